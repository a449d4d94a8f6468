/*
 * Contract exposing a c_study table, a linked IStudyContainer and a read-only PrimaryStudy row.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces.DataSetInterfaces
{
    public interface IStudyDS
    {
        DataTable c_study { get; set; }

        IStudyContainer StudyContainer { get; set; }

        DataRow PrimaryStudy { get; }
    }
}
