/*
 * Contract exposing a c_vw_scan_document_list DataTable and a linked IStudyContainer, both
 * settable.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces.DataSetInterfaces
{
    public interface IScanDocumentListDS
    {
        DataTable c_vw_scan_document_list { get; set; }
        IStudyContainer StudyContainer { get; set; }
    }
}
