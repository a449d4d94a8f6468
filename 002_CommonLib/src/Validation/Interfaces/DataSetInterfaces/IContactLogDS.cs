/*
 * Contract exposing a c_contact_log DataTable and a linked IStudyContainer, both settable.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces.DataSetInterfaces
{
    public interface IContactLogDS
    {
        DataTable c_contact_log { get; set; }

        IStudyContainer StudyContainer { get; set; }
    }
}
