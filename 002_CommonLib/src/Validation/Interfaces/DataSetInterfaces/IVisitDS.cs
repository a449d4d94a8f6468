/*
 * Contract exposing a c_visit DataTable and a linked IStudyContainer, both settable.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces.DataSetInterfaces
{
    public interface IVisitDS
    {
        DataTable c_visit { get; set; }

        IStudyContainer StudyContainer { get; set; }
    }
}
