/*
 * Answers two questions about questionnaires from the cached Questionnaire lookup data set:
 * whether one has required fields and whether it is order-level. The order-level answers come from
 * a guid-keyed hashtable built once and stored in the data set's ExtendedProperties. It also
 * probes the digital-forms web server with a HEAD request and reuses the answer for five seconds.
 * A dialog asks the user whether to keep saving when that server is down.
 */
using System;
using System.Linq;
using WCFClient.ServiceReference;
using WCFClient;
using System.Collections;
using System.Net;

namespace UILib.Helpers
{
    public class QuestionnaireHelper
    {
        /// <summary>
        /// Any failure returns false, including no matching questionnaire, which makes DS[0] throw.
        /// </summary>
        public static bool QuestionnaireHasRequiredFields(string aQuestionnaireId)
        {
            try
            {
                var dsQuestionnaire = WCFClient.DataStoreBase.GetLookupDataSet<Questionnaire>();

                // Matches on the guid's default ToString text, so aQuestionnaireId must be in that
                // form.
                var DS = dsQuestionnaire.l_questionnaire.Where(q => q.questionnaire_element_guid.ToString() == aQuestionnaireId).ToArray();

                var row = DS[0];

                return row.has_required_fields_flag == "Y";
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static Boolean QuestionnaireIsOrderLevel(Questionnaire aQuestionnaireDS, String aQuestionnaireId)
        {
            // Only rows flagged "Y" are stored, so missing ids and other flag values both give
            // false.
            Hashtable ht = GetOrderLevelCache(aQuestionnaireDS);
            var lObj = ht[aQuestionnaireId];
            return ((null != lObj) && (System.Convert.ToBoolean(lObj)));
        }

        private static Hashtable GetOrderLevelCache(Questionnaire aQuestionnaireDS)
        {
            // The table is kept under a fixed ExtendedProperties key, so it is built once per data
            // set instance; a different instance starts without it.
            var dsQuestionnaire = WCFClient.DataStoreBase.GetLookupDataSet<Questionnaire>();
            String sExtKey = "__order_level_cache__";
            if (false == dsQuestionnaire.ExtendedProperties.ContainsKey(sExtKey))
            {
                Hashtable ht = new Hashtable();
                foreach (Questionnaire.l_questionnaireRow row in dsQuestionnaire.l_questionnaire)
                {
                    if (row["order_level_flag"].ToString() == "Y")
                    {
                        ht[row.questionnaire_element_guid.ToString()] = true;
                    }
                }
                dsQuestionnaire.ExtendedProperties[sExtKey] = ht;
            }
            return (Hashtable)(dsQuestionnaire.ExtendedProperties[sExtKey]);
        }


        /// <summary>
        /// Every outcome updates both fields: success, missing URL and exception. A failure is
        /// therefore also reused for five seconds.
        /// </summary>
        private static bool mLastResult = false;
        private static DateTime mLastServerCheck = DateTime.MinValue;
        public static bool IsDigitalFormsServerRunning()
        {
            if ((DateTime.Now.Subtract(mLastServerCheck)) < TimeSpan.FromSeconds(5)) // 5-seconds I only need to ensure the server is running and can get responses.
            {
                return mLastResult;
            }

            var sURL = CommonLib.Configuration.Config.ThinBaseURL.CurrentValue;
            if (string.IsNullOrEmpty(sURL))
            {
                mLastResult = false;
                mLastServerCheck = DateTime.Now;

                return false;
            }

            // Sends a HEAD request with a 2000 ms timeout, and only status 200 counts as running.
            // HttpWebRequest throws WebException for error status codes, which lands in the catch.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(sURL);
            request.Timeout = 2000;
            request.Method = "HEAD";

            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    bool iRet = (response.StatusCode == HttpStatusCode.OK);
                    mLastResult = iRet;
                    mLastServerCheck = DateTime.Now;

                    return iRet;
                }
            }
            catch (Exception)
            {
                mLastResult = false;
                mLastServerCheck = DateTime.Now;
                return false;
            }
        }

        public static System.Windows.Forms.DialogResult ShowServerNotAvailableDialog(System.Windows.Forms.Control aControl)
        {
            // A new Control is used as the owner when none is given.
            if (aControl == null)
                aControl = new System.Windows.Forms.Control();

            return CommonLib.RadMessageBoxHelper.ShowMessageBox(aControl, Localization.Lang.TheDigitalFormcannotbesavedbecausetherequiredserverisnotavailable +
                System.Environment.NewLine + Localization.Lang.WouldYouLikeToContinueSavingTheRISDataqmark,
                                                    System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Exclamation);
        }
    }
}
