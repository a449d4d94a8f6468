/*
 * Contract exposing a c_scan_document DataTable and a linked IStudyContainer, both settable.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces.DataSetInterfaces
{
    public interface IScanDocumentDS
    {
        DataTable c_scan_document { get; set; }

        IStudyContainer StudyContainer { get; set; }
    }
}
