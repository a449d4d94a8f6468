/*
 * Raises an alert when the first patient row, if it is not newly added, has no mobile, home or
 * work phone left after trimming and removing the mask with PhoneMasker.StripMask.
 */
using System;
using System.Windows.Forms;
using CommonLib;
using WCFClient;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;
using UILib.Helpers;

namespace UILib.Components.AlertFramework
{
    internal class PatientMissingPhoneInfo : AlertBase
    {
        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow)
        {

            if (aStudyContainer.patient != null && aStudyContainer.patient.c_patient != null && aStudyContainer.patient.c_patient.Count > 0)
            {
                // Rows in the Added state are skipped, so a patient not yet saved never triggers
                // the alert.
                if (aStudyContainer.patient.c_patient[0].RowState != System.Data.DataRowState.Added )
                {
                    // DBNull.ToString() gives "", so a null column is treated the same as a blank
                    // one.
                    object mobilePhone = PhoneMasker.StripMask(aStudyContainer.patient.c_patient[0]["mobile_phone_number"].ToString().Trim());
                    object homePhone = PhoneMasker.StripMask(aStudyContainer.patient.c_patient[0]["home_phone_number"].ToString().Trim());
                    object workPhone = PhoneMasker.StripMask(aStudyContainer.patient.c_patient[0]["work_phone_number"].ToString().Trim());
                    // All three must be empty; any single number suppresses the alert.
                    if (mobilePhone.ToString() == "" && workPhone.ToString() == "" && homePhone.ToString() == "")
                    {
                        return true;
                    }
                }
            }

            return false;
        }


    }
}
