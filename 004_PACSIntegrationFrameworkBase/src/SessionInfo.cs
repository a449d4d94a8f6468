using System;

namespace PACSIntegrationFramework.Base
{
    /// <summary>
    /// Identifies a view session by the accession number of its primary study.
    /// </summary>
    public class SessionKey
    {
        public string AccessionNumber { get; private set; }

        public SessionKey(string aAccessionNumber)
        {
            AccessionNumber = aAccessionNumber;
        }

        public override bool Equals(object obj)
        {
            SessionKey other = obj as SessionKey;
            return other != null && other.AccessionNumber == AccessionNumber;
        }

        public override int GetHashCode()
        {
            return (AccessionNumber ?? "").GetHashCode();
        }
    }

    /// <summary>
    /// One element of the RIS (usually a form) that shows a study in the archive's viewer, with
    /// the view session it has there and the studies that view holds.
    /// </summary>
    public class SessionInfo
    {
        public object Form { get; set; }
        public string PatientID { get; set; }
        public string AccessionNumber { get; set; }
        public string PACSServerCode { get; set; }
        public object ViewSessionId { get; set; }
        public string BookmarkID { get; set; }
        public StatusFlags Status { get; set; }
        public PACSStudyIDsList OpenedCurrentStudies { get; set; } = new PACSStudyIDsList();
        public PACSStudyIDsList OpenedPriorStudies { get; set; } = new PACSStudyIDsList();
        public PACSStudyIDsList OpenedOtherPriors { get; set; } = new PACSStudyIDsList();

        public SessionKey Key
        {
            get { return new SessionKey(AccessionNumber); }
        }

        public PACSStudyIDsList AllOpenedStudies
        {
            get { return PACSStudyIDsList.Combine(OpenedCurrentStudies, OpenedPriorStudies, OpenedOtherPriors); }
        }

        public SessionInfo(object aForm, string aPatientID, string aAccessionNumber)
        {
            Form = aForm;
            PatientID = aPatientID;
            AccessionNumber = aAccessionNumber;
        }
    }
}
