/*
 * Raises an alert listing the patient's and order's flags that apply to the current screen, and
 * supplies that list as the alert text. Execute reads flag rows from the patient table and, when
 * an order exists, from the order table. A flag passes when the user's access level for
 * "Custom.Alert.<code>" is not None or that access string is not defined, its lookup row lists the
 * control's full type name among its screens, and the lookup's active flag is "Y". Passing flags
 * are sorted by the lookup's display order and written into mSB, which GetDefaultDescription
 * returns, so the description reflects the most recent Execute call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;

using System.Text;
using UILib.Managers;

namespace UILib.Components.AlertFramework
{
    internal class PatientFlagAlert : AlertBase
    {
        /// <summary>
        /// Flag lookup, reloaded only when a different container object is passed.
        /// </summary>
        private PatientFlag mFlagLookup;
        /// <summary>
        /// Compared by reference, not by content, to decide when to reload the lookup.
        /// </summary>
        private StudyContainer mLastContainer;

        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow)
        {
            // Either list having rows is enough to continue; if both are empty the method goes to
            // the final clear and returns false.
            if (((aStudyContainer.patient != null && aStudyContainer.patient.c_patient_x_flag != null) && (aStudyContainer.patient.c_patient_x_flag.Count > 0))
                ||
                (aStudyContainer.order != null && aStudyContainer.order.c_order_x_patient_flag != null && aStudyContainer.order.c_order_x_patient_flag.Count > 0))
            {
                // The same container object with changed rows keeps using the cached lookup.
                if (!Object.ReferenceEquals(mLastContainer, aStudyContainer))
                {
                    mFlagLookup = DataStore.GetLookupDataSet<PatientFlag>();
                    mLastContainer = aStudyContainer;
                    if (mSB.IsValueCreated)
                    {
                        mSB.Value.Clear();
                    }
                }

                mSB.Value.Clear();
                bool hasFlag = false;
                // Each flag's text paired with its display order, kept apart so patient and order
                // flags can be sorted together before writing.
                List<KeyValuePair<StringBuilder, int>> displayOrderBuildup = new List<KeyValuePair<StringBuilder, int>>();
                //existing flags
                if (aStudyContainer.patient != null && aStudyContainer.patient.c_patient_x_flag != null)
                foreach (WCFClient.ServiceReference.Patient.c_patient_x_flagRow row in aStudyContainer.patient.c_patient_x_flag.Rows)
                {
                    // Reading columns of a deleted row would throw
                    // DeletedRowInaccessibleException, so such rows are skipped.
                    if (row.RowState != DataRowState.Deleted)
                    {
                        // A code with no access string defined is shown to everyone; a defined one
                        // is hidden only from users whose level is None.
                        if (   Managers.AccessManager.GetAccessLevel("Custom.Alert." + row.patient_flag_code) != Managers.Level.None
                            || !Managers.AccessManager.IsCustomAccessStringDefined("Custom.Alert." + row.patient_flag_code)
                            )
                        {
                            WCFClient.ServiceReference.PatientFlag.l_patient_flagRow lookupRow = mFlagLookup.l_patient_flag.FindBypatient_flag_code(row.patient_flag_code);
                            bool showAlert = false;
                            // The screen value must equal the control's full type name including
                            // its namespace; further matches after the first change nothing.
                            foreach (WCFClient.ServiceReference.PatientFlag.l_patient_flag_x_screenRow screen in lookupRow.Getl_patient_flag_x_screenRows())
                            {
                                if (aContentBase.GetType().FullName.Equals(screen.screen))
                                {
                                    showAlert = true;
                                }
                            }
                            // A flag linked to this screen but inactive in the lookup stays
                            // hidden.
                            if (showAlert && lookupRow.active_flag == "Y")
                            {
                                hasFlag = true;
                                StringBuilder sb = new StringBuilder();
                                // Falls back to the flag code when the lookup has no description;
                                // a non-blank note is added as an indented second line.
                                sb.AppendLine(lookupRow.IsdescriptionNull() ? lookupRow.patient_flag_code : lookupRow.description);
                                if (row.IsnoteNull() == false && row.note.Trim().Length > 0)
                                {
                                    sb.AppendLine("   - " + row.note);
                                }
                                // OrderBy is stable, so flags with equal display order keep this
                                // order, patient flags before order flags.
                                displayOrderBuildup.Add(new KeyValuePair<StringBuilder, int>(sb, lookupRow.display_order));
                            }
                        }
                    }
                }
                //order flags
                if (aStudyContainer.order != null)
                {
                    foreach (WCFClient.ServiceReference.Order.c_order_x_patient_flagRow row in aStudyContainer.order.c_order_x_patient_flag.Rows)
                    {
                        if (row.RowState != DataRowState.Deleted)
                        {
                            // Same access rule as for patient flags.
                            if (
                                Managers.AccessManager.GetAccessLevel("Custom.Alert." + row.patient_flag_code) != Managers.Level.None
                                || !Managers.AccessManager.IsCustomAccessStringDefined("Custom.Alert." + row.patient_flag_code)
                                )
                            {
                                WCFClient.ServiceReference.PatientFlag.l_patient_flagRow lookupRow = mFlagLookup.l_patient_flag.FindBypatient_flag_code(row.patient_flag_code);
                                bool showAlert = false;
                                foreach (WCFClient.ServiceReference.PatientFlag.l_patient_flag_x_screenRow screen in lookupRow.Getl_patient_flag_x_screenRows())
                                {
                                    if (aContentBase.GetType().FullName.Equals(screen.screen))
                                    {
                                        showAlert = true;
                                    }
                                }
                                if (showAlert && lookupRow.active_flag == "Y")
                                {
                                    hasFlag = true;
                                    StringBuilder sb = new StringBuilder();
                                    sb.AppendLine(lookupRow.IsdescriptionNull() ? lookupRow.patient_flag_code : lookupRow.description);
                                    if (row.IsnoteNull() == false && row.note.Trim().Length > 0)
                                    {
                                        sb.AppendLine("   - " + row.note);
                                    }

                                    displayOrderBuildup.Add(new KeyValuePair<StringBuilder, int>(sb, lookupRow.display_order));
                                }
                            }
                        }
                    }

                    // When an order exists and a flag passed, the result is written and returned
                    // here, so the loop below runs only when there is no order or nothing passed.
                    if (hasFlag)
                    {
                        // The builder was cleared above, so it holds only this call's text.
                        foreach (KeyValuePair<StringBuilder, int> kvp in displayOrderBuildup.OrderBy((x) => x.Value))
                        {
                            mSB.Value.Append(kvp.Key);
                            mSB.Value.AppendLine(); //add an extra blank line between details so the box doesn't get cramped
                        }
                        return true;
                    }
                    
                }

                // With no order, this writes the patient flags; when nothing passed the list is
                // empty and nothing is written.
                foreach (KeyValuePair<StringBuilder, int> kvp in displayOrderBuildup.OrderBy((x) => x.Value))
                {
                    mSB.Value.Append(kvp.Key);
                    mSB.Value.AppendLine(); //add an extra blank line between details so the box doesn't get cramped
                }
                if (hasFlag)
                {
                    return true;
                }
            }

           
            // Reached when no flag applies, so GetDefaultDescription then returns empty text.
            if (mSB.IsValueCreated)
            {
                mSB.Value.Clear();
            }
            return false;
        }

        public override bool IsConfigurable()
        {
            return false;
        }

        /// <summary>
        /// Created on first use of Value; Execute fills it and GetDefaultDescription reads it.
        /// </summary>
        private Lazy<StringBuilder> mSB = new Lazy<StringBuilder>();

        public override bool IsACustomDescriptionAllowed()
        {
            return true;
        }

        public override string GetDefaultDescription()
        {
            // Calling this before any Execute creates an empty builder and returns "".
            return mSB.Value.ToString();
        }
    }
}
