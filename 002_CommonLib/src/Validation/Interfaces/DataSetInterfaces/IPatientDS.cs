/*
 * Contract exposing a c_patient DataTable and a linked IStudyContainer, both settable.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces.DataSetInterfaces
{
    public interface IPatientDS
    {
        DataTable c_patient { get; set; }

        IStudyContainer StudyContainer { get; set; }
    }
}
