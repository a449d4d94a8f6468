/*
 * Contract exposing a c_image_request DataTable and a linked IStudyContainer, both settable.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces.DataSetInterfaces
{
    public interface IImageRequestDS
    {
        DataTable c_image_request { get; set; }

        IStudyContainer StudyContainer { get; set; }
    }
}
