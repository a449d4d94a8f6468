using System;
using System.Threading.Tasks;
using WCFClient;
using WCFClient.ServiceReference;

namespace CommonLib
{
    /// <summary>
    /// Sends a trace message to the application server's trace log in the background.
    /// </summary>
    public static class TraceHelper
    {
        /// <summary>
        /// Records the message with the machine and the signed-in user. The call returns at once,
        /// and a failure to send is dropped.
        /// </summary>
        public static void AddTraceMessage(string aDescription, string aNotes, string aMetaData)
        {
            WCFClient.ServiceReference.DateTimeOffset wNow = new WCFClient.ServiceReference.DateTimeOffset();
            wNow.DateTime = DateTime.Now;
            wNow.OffsetMinutes = (Int16)System.DateTimeOffset.Now.Offset.TotalMinutes;
            TraceInfo wInfo = new TraceInfo()
            {
                Description = aDescription,
                Notes = aNotes,
                StartDate = wNow,
                EndDate = wNow,
                SourceDescription = Environment.MachineName,
                UserID = DataStoreBase.UserNameToDisplay,
                MetaData = aMetaData
            };
            Task.Factory.StartNew(() =>
            {
                try
                {
                    DataStore.UpdateTraceData(new TraceInfo[] { wInfo });
                }
                catch (Exception ex)
                {
                    Logger.WriteError("Trace message not sent: " + ex.Message);
                }
            });
        }
    }
}
