/*
 * Contract for a bundle of per-table dataset wrappers covering patient, visit, order, study, scan
 * documents, contact log and image requests. The bundle converts to and from a DataSet array and
 * links to a multi-study container.
 */
using System.Data;
using CommonLib.Validation.Interfaces.DataSetInterfaces;

namespace CommonLib.Validation.Interfaces
{
    public interface IStudyContainer
    {
        DataSet[] ToArray();
        IStudyContainer FromArray(DataSet[] aArray);

        string IntendedUIAction { get; set; }

        IMultiStudyContainer MultiStudyContainer { get; set; }

        void SetStudyContainerReferences(IStudyContainer aContainer);

        IPatientDS patient { get; set; }
        IVisitDS visit { get; set; }
        IOrderDS order { get; set; }
        IStudyDS study { get; set; }
        IScanDocumentDS scanDocument { get; set; }
        IScanDocumentListDS scanDocumentList { get; set; }
        IContactLogDS contactLog { get; set; }
        IImageRequestDS imageRequest { get; set; }

    }

}
