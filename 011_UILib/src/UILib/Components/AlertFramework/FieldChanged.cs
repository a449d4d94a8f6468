/*
 * Shared helpers for the field-change alerts: a guard that a patient row exists, and a test of
 * whether one column differs from its original version.
 */
using WCFClient.ServiceReference;
using System.Data;

namespace UILib.Components.AlertFramework
    {
    class FieldChanged
        {
        public static bool Execute ( System.Data.DataRow dr, string columnName )
            {
            // Only Modified rows carry both a current and an original value to compare, so Added,
            // Unchanged and Deleted rows report no change.
            if ( dr.RowState != DataRowState.Modified )
                {
                return false;
                }
            if ( dr[columnName].Equals(dr[columnName,DataRowVersion.Original]))
                {
                return false;
                }
            return true;
            }

        public static bool PatientExists ( StudyContainer aStudyContainer )
            {
            if ( aStudyContainer == null || aStudyContainer.patient == null || aStudyContainer.patient.c_patient == null || aStudyContainer.patient.c_patient.Count == 0  )
                {
                return false;
                }
            return true;
            }
        }
    }
