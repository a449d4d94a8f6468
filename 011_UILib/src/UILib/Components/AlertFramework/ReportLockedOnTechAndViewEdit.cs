using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;
using static WCFClient.ServiceReference.Personnel;

namespace UILib.Components.AlertFramework
{
    /// <summary>
    /// Defines an alert for when another user already has the report for a study open.
    /// </summary>
    public class ReportLockedOnTechAndViewEdit : AlertBase
    {

        /// <summary>
        /// Set by Execute when a foreign lock is found and read by GetDefaultDescription. It is not
        /// cleared when no lock is found.
        /// </summary>
        private string mLockHolder;
		/// <summary>
		/// Main execution method for this alert.  All alert subclasses must override this method
		/// with your desired logic handling.  This method should return true if the alert should
		/// be invoked, false otherwise.
		/// </summary>
		/// <param name="aStudyContainer">The study container that defines the current page's dataset context,
		/// may be null when invoked for the tech worklist.</param>
		/// <param name="aContentBase">The control that this alert is targeted to be displayed for.</param>
		/// <returns>true if the alert should be invoked</returns>
        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow)
        {
            // Matched by type-name suffix, so any control class ending in PerformExam or ViewEdit
            // qualifies.
            if (aContentBase.GetType().ToString().EndsWith("PerformExam") || aContentBase.GetType().ToString().EndsWith("ViewEdit"))
            {
                // Missing study or order rows suppress the alert instead of failing.
                if (aStudyContainer == null || aStudyContainer.study == null || aStudyContainer.study.c_study.Count == 0 || aStudyContainer.order == null || aStudyContainer.order.c_order.Count == 0)
                {
                    return false;
                }



                // Deleted studies are excluded from the lock comparison.
                List<int> studyKeys = aStudyContainer.study.c_study.Where(x => x.RowState != DataRowState.Deleted).Select(x => x.study_key).ToList();

                if (studyKeys.Count > 0 && aStudyContainer.order.c_locked_item.Count > 0)
                {
                    foreach (WCFClient.ServiceReference.Order.c_locked_itemRow row in aStudyContainer.order.c_locked_item)
                    {
                        // The first lock whose code ends in "ReportStudy", names one of these
                        // studies and was last updated by another user wins. The user check
                        // ignores case.
                        if (row.locked_item_code.EndsWith("ReportStudy") &&
                            row.Isstudy_keyNull() == false &&
                            studyKeys.Contains(row.study_key) &&
                            row.last_updated_by_user_id.Equals(DataStoreBase.UserNameToDisplay, StringComparison.CurrentCultureIgnoreCase) == false
                            )
                        {
                            mLockHolder = row.last_updated_by_user_id;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public override bool IsConfigurable()
        {
            return false;
        }

        public override string GetDefaultDescription()
        {
            string template = GetMessageTemplate();
            WCFClient.ServiceReference.Personnel personnel = DataStore.GetLookupDataSet<WCFClient.ServiceReference.Personnel>();
            l_userRow currentRow = personnel.l_user.FirstOrDefault((x) => x.user_id.Equals(mLockHolder, StringComparison.CurrentCultureIgnoreCase));
            if (currentRow == null)
            {
                // A holder missing from the cached personnel lookup is loaded by user ID, then
                // searched again.
                personnel.InitPersonnelLookupByUserID(mLockHolder);
                currentRow = personnel.l_user.FirstOrDefault((x) => x.user_id.Equals(mLockHolder, StringComparison.CurrentCultureIgnoreCase));
            }


            String friendlyName = GetFriendlyUsername(currentRow);
        
            return string.Format(template, friendlyName);
        }

        private static string GetMessageTemplate()
        {
            string template = @"{0} already has the report for this study open.  You may make changes, but your change will not be seen by that user." + Environment.NewLine + Environment.NewLine +
            @"If your changes will impact patient care, you must notify that user immediately.";
            return template;
        }

        private static string GetFriendlyUsername(l_userRow wUserRow)
        {
            // Used when the lock holder cannot be found, so the message still reads naturally.
            string friendlyName = "Another user";
            if (wUserRow != null)
            {
                // Produces "First Last (userid)".
                friendlyName = wUserRow.l_personRow.first_name + " " + wUserRow.l_personRow.last_name + " (" + wUserRow.user_id + ")";
            }
            return friendlyName;
        }
    }
}
