using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using PACSIntegrationFramework.Base;

namespace PACSIntegrationFramework.eRADPACS
{
    /// <summary>
    /// Sends one request of a call to the viewer on its own thread and hands the outcome to
    /// IntegrationManager.Reply under the call's transaction id: "status" "1" or "0", "reason" the
    /// viewer's error text, plus what the call's fill step takes from the rows.
    /// </summary>
    internal static class eRADRequest
    {
        public static string NewTransaction(BaseCall aCall)
        {
            aCall.TransactionID = Guid.NewGuid().ToString();
            return aCall.TransactionID;
        }

        /// <summary>
        /// The login session id every call carries (BaseCall.createDictionary), or "".
        /// </summary>
        public static string SessionId(BaseCall aCall)
        {
            object id;
            return aCall.createDictionary().TryGetValue("loginsessionid", out id) ? id.ToString() : "";
        }

        public static void Send(BaseCall aCall, string aPathAndQuery, string aContent, Action<DataTable, Dictionary<string, object>> aFill, params string[] aColumns)
        {
            eRADPACSIntegrationManager im = (eRADPACSIntegrationManager)aCall.IntegrationManager;
            string transactionId = aCall.TransactionID;
            Thread thread = new Thread(() =>
            {
                Dictionary<string, object> args = new Dictionary<string, object>();
                try
                {
                    Tuple<string, DataSet, string> result = im.Ask(aPathAndQuery, aContent, "reply", aColumns);
                    if (result.Item1.ToUpper() == "OK")
                    {
                        args["status"] = "1";
                        args["reason"] = "";
                        if (aFill != null)
                        {
                            aFill(result.Item2.Tables["reply"], args);
                        }
                    }
                    else
                    {
                        args["status"] = "0";
                        args["reason"] = result.Item3 ?? result.Item1;
                    }
                }
                catch (Exception ex)
                {
                    args["status"] = "0";
                    args["reason"] = ex.Message;
                }
                im.Reply(transactionId, args, true);
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// A reply with status "1" and no request, for a call that has nothing to ask the viewer.
        /// </summary>
        public static void ReplyDone(BaseCall aCall)
        {
            string transactionId = aCall.TransactionID;
            new Thread(() => aCall.IntegrationManager.Reply(transactionId, new Dictionary<string, object> { { "status", "1" }, { "reason", "" } }, true)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The single value of a reply without columns ("Data").
        /// </summary>
        public static string Data(DataTable aTable)
        {
            return aTable != null && aTable.Columns.Contains("Data") && aTable.Rows.Count > 0 ? aTable.Rows[0]["Data"].ToString() : null;
        }
    }
}
