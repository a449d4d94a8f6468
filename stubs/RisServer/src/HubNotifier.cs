// Tells the DB action notification hub (stubs/SignalRHub, the address in the appSettings key
// SignalRHubUrl) of a change stored to a study: the change is recorded as the patient's latest
// DB action (PatientAction, which GetPatientModifications reads back) and the hub pushes it, as
// PatientModified, to the clients registered for that patient.
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net;
using System.Threading;

namespace RisServer
{
    public static class HubNotifier
    {
        /// <summary>
        /// Records the change of the study row and posts it to the hub without waiting; the
        /// caller holds the data's lock.
        /// </summary>
        public static void StudyChanged(RisData aData, DataRow aStudy, string aMainAction, string aApiKey)
        {
            DataRow wOrder = aData.Get("Order").Tables["c_order"].Rows.Cast<DataRow>().FirstOrDefault(x => Equals(x["order_key"], aStudy["order_key"]));
            DataRow wPatient = wOrder == null ? null : aData.Get("Patient").Tables["c_patient"].Rows.Cast<DataRow>().FirstOrDefault(x => Equals(x["patient_key"], wOrder["patient_key"]));
            if (wPatient == null)
            {
                return;
            }
            DataTable wActions = aData.Get("PatientAction").Tables["c_patient_action"];
            DataRow wAction = wActions.NewRow();
            wAction["action_key"] = aData.NextKey("PatientAction", "c_patient_action", "action_key");
            wAction["patient_id"] = wPatient["patient_id"];
            wAction["issuer_of_patient_id"] = wPatient["issuer_of_patient_id"];
            wAction["order_key"] = aStudy["order_key"];
            wAction["study_key"] = aStudy["study_key"];
            wAction["command"] = aMainAction + " " + aStudy["accession_number"];
            wActions.Rows.Add(wAction);
            aData.Touch("PatientAction");

            string wUrl = ConfigurationManager.AppSettings["SignalRHubUrl"];
            if (string.IsNullOrEmpty(wUrl))
            {
                return;
            }
            wUrl += string.Format("notify?db_action=PatientModified&patient_id={0}&issuer_of_patient_id={1}&order_key={2}&study_key={3}&accession_number={4}&action_key={5}",
                Uri.EscapeDataString(wAction["patient_id"].ToString()), Uri.EscapeDataString(wAction["issuer_of_patient_id"].ToString()), wAction["order_key"], wAction["study_key"],
                Uri.EscapeDataString(aStudy["accession_number"].ToString()), wAction["action_key"]);
            ThreadPool.QueueUserWorkItem(x =>
            {
                try
                {
                    using (WebClient wClient = new WebClient())
                    {
                        wClient.Headers["Authorization"] = "BearerToken " + aApiKey;
                        Console.WriteLine("Told the hub of {0}: {1} client(s)", wAction["command"], wClient.UploadString(wUrl, ""));
                    }
                }
                catch (Exception wException)
                {
                    Console.WriteLine("The hub was not told of " + wAction["command"] + ": " + wException.Message);
                }
            });
        }
    }
}
