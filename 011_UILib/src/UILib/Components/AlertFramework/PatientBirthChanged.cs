/*
 * Raises the alert when the first c_patient row's birth_date differs from its original DataRow
 * version.
 */
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;
using System.Windows.Forms;

namespace UILib.Components.AlertFramework
    {
    class PatientBirthChanged : AlertBase
        {
        public override bool Execute ( StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow )
            {
            // PatientExists runs first, so row 0 is never read from an empty table.
            return FieldChanged.PatientExists ( aStudyContainer ) && FieldChanged.Execute ( aStudyContainer.patient.c_patient [ 0 ], aStudyContainer.patient.c_patient.birth_dateColumn.ColumnName );
            }
        }
    }
