/*
 * Contract exposing a c_order DataTable and a linked IStudyContainer, both settable.
 */
using System.Data;
namespace CommonLib.Validation.Interfaces.DataSetInterfaces
{
    public interface IOrderDS
    {
        DataTable c_order { get; set; }

        IStudyContainer StudyContainer { get; set; }
    }
}
