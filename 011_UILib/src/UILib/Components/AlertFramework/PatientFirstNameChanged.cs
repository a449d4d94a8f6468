/*
 * Raises the alert when the first c_patient row's first_name differs from its original DataRow
 * version.
 */
using System.Windows.Forms;
using static WCFClient.ServiceReference.AlertConfiguration;
using WCFClient.ServiceReference;

namespace UILib.Components.AlertFramework
    {
    class PatientFirstNameChanged : AlertBase
        {
        public override bool Execute ( StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow )
            {
            // PatientExists runs first, so row 0 is never read from an empty table.
            return FieldChanged.PatientExists ( aStudyContainer ) && FieldChanged.Execute ( aStudyContainer.patient.c_patient [ 0 ], aStudyContainer.patient.c_patient.first_nameColumn.ColumnName );
            }
        }
    }
