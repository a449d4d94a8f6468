/*
 * Carries one notification payload with patient, accession, action and key fields. The numeric
 * keys default to -1 and MainActions to an empty list, so a new instance has no null list.
 */
using System.Collections.Generic;

namespace CommonLib.SignalR
{
    public class SignalRNotification
    {
        public string DbAction { get; set; }
        public string PatientId { get; set; }
        public string IssuerOfPatientId { get; set; }
        public string AccessionNumber { get; set; }
        public List<string> MainActions { get; set; } = new List<string>();
        public long LatestActionKey { get; set; } = -1;
        public int OrderKey { get; set; } = -1;
        public int StudyKey { get; set; } = -1;
    }
}
