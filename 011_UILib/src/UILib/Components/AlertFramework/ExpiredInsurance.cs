/*
 * Raises the alert when the visit is linked to a patient insurance that is marked inactive.
 * Insurance keys come from the visit's non-deleted link rows, and the patient's insurance rows are
 * then matched against them.
 */
using System.Linq;
using System.Windows.Forms;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;

namespace UILib.Components.AlertFramework
    {
    class ExpiredInsurance : AlertBase
        {
        public override bool Execute ( StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow )
            {
            // The patient must have a c_patient row, at least one insurance row and at least one
            // visit link; otherwise the alert stays off.
            if ( aStudyContainer != null && aStudyContainer.patient != null && aStudyContainer.patient.c_patient.Count > 0 &&
                 aStudyContainer.patient.c_patient_insurance.Count > 0 &&
                 aStudyContainer.visit != null && aStudyContainer.visit.c_visit_x_patient_insurance.Count > 0 )
                {
                var activeInsuranceListForVisit =
                    aStudyContainer.visit.c_visit_x_patient_insurance.Where ( x => x.RowState != System.Data.DataRowState.Deleted ).Select ( x => x.patient_insurance_key ).ToList ();

                // For example, if the visit links keys 5 and 7 and insurance 7 has active_flag
                // "N", the list is not empty and the alert fires.
                var expiredInsuranceListForVisit =
                    aStudyContainer.patient.c_patient_insurance.Where ( x => x.RowState != System.Data.DataRowState.Deleted && x.active_flag == "N" && activeInsuranceListForVisit.Contains ( x.patient_insurance_key ) ).ToList ();
                if ( expiredInsuranceListForVisit.Count > 0 )
                    {
                    return true;
                    }
                }
            return false;
            }
        }
    }
