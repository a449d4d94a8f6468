/*
 * Watches the insurance-related tables of each registered patient, visit, order, study and
 * scan-document data set and turns edits into eligibility rechecks. InsuranceRelatedRowChanged
 * runs on the main shell thread: it filters out irrelevant or suppressed changes, refreshes
 * precert and amount-to-collect state for certification edits, and queues one entry per
 * StudyContainer. A 1200 ms timer then starts background threads for the queued entries.
 * mRegOfChangeListeners is shared state mapping tables to their listening control and controls to
 * their StudyContainer; UnRegisterListeners removes those entries and detaches the handlers when a
 * control is disposed. The rest builds EligibilityRequest objects from a StudyContainer and
 * submits them.
 */
using CommonLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using UILib.Helpers;
using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;
using System.Linq;

namespace UILib.Managers
{
    public partial class InsuranceEligibilityManager
    {
        /// <summary>
        /// Row-change handler attached to the watched tables. Cheap guards run on any thread; the
        /// rest runs only on the main shell thread, so the timer and queue are only touched there.
        /// </summary>
        private static void InsuranceRelatedRowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            // Global switches that suspend rechecks entirely, for example while the procedure
            // picker is updating lock times.
            if (DataHelper.mBlnInProcedurePickerUpdateLockTime || DataHelper.mBlnSusspendEligibilityReCheck)
                return;
            // Study data sets carry this flag while a request is being populated from them, so the
            // edits that population makes don't trigger another recheck.
            if (e.Row.Table.DataSet is Study && e.Row.Table.DataSet.ExtendedProperties.Contains("InPopulateEligiblityRequest"))
                return;
            // Only rows with a pending change (added, modified, deleted or detached) are handled.
            if (e.Row.RowState == DataRowState.Unchanged)
                return;
            if (e.Row is Study.c_study_item_certificationRow && ((Study.c_study_item_certificationDataTable)e.Row.Table).SuspendCertColumnChangeListener)
                return;
            // Changes made while keys are being rewritten are ignored.
            if (e.Row.Table.DataSet.ExtendedProperties.Contains("InPKUpdater"))
                return;
            #region Checks to see if row change matters

            // Re-posts the same event to the main shell thread and stops here, so everything below
            // runs on the UI thread.
            if (CtrHelper.MainShell.InvokeRequired)
            {
                CtrHelper.MainShell.BeginInvoke(new DataRowChangeEventHandler(InsuranceRelatedRowChanged), new object[] { sender, e });
                return;
            }

            // Skips the change when none of the table's critical columns changed since the last
            // check; see HasInsuranceRelatedRowChanged.
            if (!HasInsuranceRelatedRowChanged(e.Row))
                return;

                #endregion

                // This runs on the main shell thread. For edited
                // certification rows, the precert status is reviewed right away rather than after
                // the delay.
                if ((e.Row is Study.c_study_item_certificationRow && e.Row.RowState == DataRowState.Modified)
                   || (e.Row is Order.c_order_item_certificationRow && e.Row.RowState == DataRowState.Modified))
                {
                    // The listener lookup is keyed by the row's table. An unregistered or disposed
                    // listener means nothing is shown for this data, so the change is dropped.
                    Control wRegOfChangeListener = mRegOfChangeListeners[e.Row.Table] as Control;
                    if (wRegOfChangeListener == null || wRegOfChangeListener.IsDisposed || (e.Row is Study.c_study_item_certificationRow && e.Row.RowState == DataRowState.Unchanged) || (e.Row is Order.c_order_item_certificationRow && e.Row.RowState == DataRowState.Unchanged))
                        return;
                    // The same registry also maps each listening control to the StudyContainer it
                    // displays.
                    StudyContainer wScoWrapper = (StudyContainer)mRegOfChangeListeners[wRegOfChangeListener];
                    IVTHelper.ReviewPrecertStatus(wScoWrapper);

                    // Both methods are looked up by name on the listener's runtime type. The
                    // amount to collect is refreshed only when the listener reports that billing
                    // CPTs changed.
                    MethodInfo wGetBool = wRegOfChangeListener.GetType().GetMethod("HasCPTsChangedForBilling");
                    if ((bool)wGetBool.Invoke(wRegOfChangeListener, null))
                    {
                        MethodInfo wAmtToCollectMethod = wRegOfChangeListener.GetType().GetMethod("TriggerAmountToCollectRefresh", new Type[] { typeof(bool), typeof(bool) });
                        wAmtToCollectMethod.Invoke(wRegOfChangeListener, new object[] { false, false });
                    }
                }

            // Posts to the UI thread when called off it; otherwise the change is queued and
            // handled under the queue lock.
            if (CtrHelper.MainShell.InvokeRequired)
            {
                CtrHelper.MainShell.BeginInvoke(new DataRowChangeEventHandler(InsuranceRelatedRowChanged), new object[] { sender, e });
            }
            else
            {
                // The queue lock is shared with the timer tick, so the tick can't drain the queue
                // while entries are added or processed here.
                lock (wRowByThreadAboutToStart)
                {
                    // Same listener check as above, repeated for every row type that reaches this
                    // point.
                    Control wRegOfChangeListener = mRegOfChangeListeners[e.Row.Table] as Control;
                    if (wRegOfChangeListener == null || wRegOfChangeListener.IsDisposed
                        || (e.Row is Study.c_study_item_certificationRow && e.Row.RowState == DataRowState.Unchanged)
                        || (e.Row is Order.c_order_item_certificationRow && e.Row.RowState == DataRowState.Unchanged)
                        )
                        return;

                    // The queue is keyed by StudyContainer, so only the first change per container
                    // is kept until the timer drains it. Later changes for that container are
                    // dropped here, though they are still processed in the loop below.
                    StudyContainer wScoWrapper = (StudyContainer)mRegOfChangeListeners[wRegOfChangeListener]; ;
                    //no need to recheck if exists
                    if (!wRowByThreadAboutToStart.Contains(wScoWrapper))
                        wRowByThreadAboutToStart.Add(wScoWrapper, new object[] { sender, e });

                    //speed up second attempt by doing stuff together. UI may be collected after use..to quick
                    mDelayRowChangedTimer.Stop();
                    // A new timer is created for every accepted change. A burst of edits therefore
                    // restarts the countdown, and the tick fires 1200 ms after the last edit, not
                    // the first.
                    mDelayRowChangedTimer.Dispose();
                    mDelayRowChangedTimer = new System.Windows.Forms.Timer();
                    mDelayRowChangedTimer.Enabled = true;
                    mDelayRowChangedTimer.Interval = 1200;
					mDelayRowChangedTimer.Tick -= mDelayRowChangedTimer_Tick;
                    mDelayRowChangedTimer.Tick += new EventHandler(mDelayRowChangedTimer_Tick);
                    mDelayRowChangedTimer.Start();

                    // Takes a snapshot of the queued argument arrays (sender, event args) so the
                    // loop below doesn't enumerate the Hashtable while it is being used.
                    List<object> wParamList = new List<object>();
                    List<object> wRowstoRemove = new List<object>();
                    foreach (object wKey in wRowByThreadAboutToStart.Keys)
                    {
                        wRowstoRemove.Add(wKey);
                        wParamList.Add(wRowByThreadAboutToStart[wKey]);
                    }

                    foreach (object wParam in wParamList)
                    {
                        object[] wValues = (object[])wParam;
                        DataRowChangeEventArgs wRowArg = (DataRowChangeEventArgs)wValues[1];
                        // Each queued entry is resolved against its own row's table, which may
                        // belong to a different listener than the current event.
                        wRegOfChangeListener = mRegOfChangeListeners[wRowArg.Row.Table] as Control;
                        if (wRegOfChangeListener != null)
                        {
                            // Only these row types lead to the synchronous refresh; other watched
                            // rows wait for the timer's background pass.
                            if (wRowArg.Row is Patient.c_patientRow
                                || wRowArg.Row is Visit.c_eligibility_responseRow
                                || wRowArg.Row is Visit.c_financial_groupRow
                                || wRowArg.Row is Study.c_study_item_indicationRow
                                || wRowArg.Row is Order.c_orderRow
                                || wRowArg.Row is Order.c_order_item_indicationRow
                                || wRowArg.Row is Study.c_study_item_certificationRow
                                || wRowArg.Row is Order.c_order_item_certificationRow
                                )
                            {
                                //check to see if we have any useful information
                                if (wRegOfChangeListener.Handle != null && wRegOfChangeListener.Handle != IntPtr.Zero && wRegOfChangeListener.Disposing == false && wRegOfChangeListener.IsDisposed == false)
                                {
                                     // Reassigns the container for the entry being processed,
                                     // replacing the one looked up for the triggering event.
                                     wScoWrapper = (StudyContainer)mRegOfChangeListeners[wRegOfChangeListener];

                                    // Detaches the handler from both certification tables while
                                    // the refresh writes to them, so those writes don't re-enter
                                    // this handler. The finally block reattaches it.
                                    if (wScoWrapper.study != null && wScoWrapper.study.c_study_item_certification != null)
                                        wScoWrapper.study.c_study_item_certification.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                                    if (wScoWrapper.order != null && wScoWrapper.order.c_order_item_certification != null)
                                        wScoWrapper.order.c_order_item_certification.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);

                                    try
                                    {
                                        // Runs only when the order has both a requesting person
                                        // and a requesting address set.
                                        if (wScoWrapper.order != null && wScoWrapper.order.c_order.Count > 0 && !wScoWrapper.order.c_order[0].Isrequested_by_address_keyNull() && wScoWrapper.order.c_order[0]["requested_by_person_key"].ToString().Length > 0)
                                        {
                                            //need to make sure requested by address is from same person
                                            Personnel wPersonnelDS = DataStoreBase.GetLookupDataSet<Personnel>();
                                            // Loads that person's addresses into the personnel
                                            // lookup. The address key is cleared when it isn't
                                            // found there or belongs to another person, so the
                                            // order never keeps an address from a different
                                            // requester.
                                            wPersonnelDS.InitPersonnelLookupByPersonKey((int)wScoWrapper.order.c_order[0]["requested_by_person_key"]);
                                            Personnel.l_person_addressRow wRow = wPersonnelDS.l_person_address.FindByperson_address_key(wScoWrapper.order.c_order[0].requested_by_address_key);
                                            if (wRow == null || wRow.person_key != (int)wScoWrapper.order.c_order[0]["requested_by_person_key"])
                                            {
                                                wScoWrapper.order.c_order[0].Setrequested_by_address_keyNull();
                                            }
                                        }

                                        // For a patient change, checks whether the user is still
                                        // typing in a name or address field before recomputing.
                                        if (e.Row is Patient.c_patientRow )
                                        {
                                            Control wActiveControl = wRegOfChangeListener.FindForm().ActiveControl;

                                            // Walks nested container controls down to the control
                                            // that actually has focus.
                                            while (wActiveControl is ContainerControl)
                                            {
                                                wActiveControl = ((ContainerControl)wActiveControl).ActiveControl;
                                            }

                                            // The focused control sits inside a RadTextBox; the
                                            // text box's name decides whether the edit is
                                            // deferred.
                                            if (wActiveControl != null && wActiveControl.Parent is RadTextBox)
                                            {
                                                string wTextDisplayTypeName = wActiveControl.Parent.Name.ToUpper();
                                                // Name fields matched by substring on the
                                                // upper-cased control name: ADDRESS, CITY, STATE,
                                                // ZIP, FIRST, LAST.
                                                if (wTextDisplayTypeName.Contains("ADDRESS") || wTextDisplayTypeName.Contains("CITY") || wTextDisplayTypeName.Contains("STATE") || wTextDisplayTypeName.Contains("ZIP") || wTextDisplayTypeName.Contains("FIRST") || wTextDisplayTypeName.Contains("LAST"))
                                                {
                                                    // Removes any earlier subscription from both the
                                                    // inner control and the text box, so
                                                    // Parent_LostFocus is attached only once.
                                                    wActiveControl.Disposed -= Parent_LostFocus;
                                                    wActiveControl.LostFocus -= Parent_LostFocus;
                                                    wActiveControl.Parent.Disposed -= Parent_LostFocus;
                                                    wActiveControl.Parent.LostFocus -= Parent_LostFocus;

                                                    wActiveControl.Parent.Disposed += Parent_LostFocus;
                                                    wActiveControl.Parent.LostFocus += Parent_LostFocus;
                                                    // Stores the original sender and args on the text
                                                    // box; Parent_LostFocus replays them when focus
                                                    // leaves or the box is disposed.
                                                    wActiveControl.Parent.Tag = new object[] { sender, e };

                                                    // Leaves the loop. The finally block still
                                                    // reattaches the certification handlers, but
                                                    // SetIVAndPreCertRequired, the merged-table update
                                                    // and any later queued entries are skipped for this
                                                    // pass.
                                                    break;
                                                }
                                            }

                                        }
                                        // Recomputes whether insurance verification and
                                        // precertification are required for the container, using
                                        // the listener control.
                                        IVTHelper.SetIVAndPreCertRequired(wScoWrapper, wRegOfChangeListener);
                                    }
                                    finally
                                    {

                                        if (wScoWrapper.study != null && wScoWrapper.study.c_study_item_certification != null)
                                            wScoWrapper.study.c_study_item_certification.RowChanged += new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                                        if (wScoWrapper.order != null && wScoWrapper.order.c_order_item_certification != null)
                                            wScoWrapper.order.c_order_item_certification.RowChanged += new DataRowChangeEventHandler(InsuranceRelatedRowChanged);

                                    }

								// Reads the content base's MultiStudyContainer property by
								// reflection. The merged study table is rebuilt when the property
								// is present and not null.
								Control wContentControl = CtrHelper.GetContentBase(wRegOfChangeListener);
                                    if (wContentControl != null)
                                    {
                                        MultiStudyContainer mco = wContentControl.GetType().GetProperty("MultiStudyContainer").GetValue(wContentControl) as MultiStudyContainer;

                                        if (mco != null)
                                            mco.UpdateMergedStudyTable();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Returns true when the row's critical columns differ from the values seen on the last
        /// call, and records the new values.
        /// </summary>
        static Boolean HasInsuranceRelatedRowChanged(DataRow row)
        {
            // Deleted and detached rows always count as changed; their values are not read.
            if (row.RowState == DataRowState.Deleted)
                return true;
            if (row.RowState == DataRowState.Detached)
                return true;

            // Tables with no critical-column list always count as changed.
            if (!sListOfCriticalColumnsByTableName.ContainsKey(row.Table.TableName))
                return true;

            // Builds one signature string: each critical column's text followed by a newline.
            // Example: columns carrier_code and policy_number holding "ABC" and "123" give
            // "ABC\n123\n" with Environment.NewLine as the separator. A column that can't be read
            // is logged and contributes only its newline.
            List<string> wListOfColumns = (List<string>)sListOfCriticalColumnsByTableName[row.Table.TableName];
            StringBuilder wBuilder = new StringBuilder();
            foreach (string wColumnToCheck in wListOfColumns)
            {
                try
                {
                    wBuilder.Append(row[wColumnToCheck].ToString());
                }
                catch (Exception ex)
                {
                    Logger.WriteError("Unable to get data for critical columns needed for HasInsuranceRelatedRowChanged (" + row.Table.TableName + "." + wColumnToCheck + "):" + ex.ToString());
                }
                wBuilder.Append(Environment.NewLine);
            }

            string wOldValue = "";
            // Per-table Hashtable in ExtendedProperties, keyed by the DataRow instance, holding
            // the last signature. A row seen for the first time compares against "" and so
            // normally counts as changed.
            if (!row.Table.ExtendedProperties.ContainsKey("wPrevValuesByRow"))
            {
                row.Table.ExtendedProperties.Add("wPrevValuesByRow", new Hashtable());
            }
            Hashtable wValuesByRow = (Hashtable)row.Table.ExtendedProperties["wPrevValuesByRow"];
            if (wValuesByRow.ContainsKey(row))
                wOldValue = (string)wValuesByRow[row];
            string wCheckValue = wBuilder.ToString();
            // An equal signature means only non-critical columns changed, so the stored value is
            // left as is.
            if (wOldValue.Equals(wCheckValue))
                return false;

            wValuesByRow[row] = wCheckValue;

            return true;
        }

        /// <summary>
        /// Runs when a deferred name or address text box loses focus or is disposed, and replays
        /// the stored row change once.
        /// </summary>
        static void Parent_LostFocus(object sender, EventArgs e)
        {
            ((Control)sender).Disposed -= Parent_LostFocus;
            ((Control)sender).LostFocus -= Parent_LostFocus;

            // Both handlers are detached first, so a disposed text box is simply released and
            // nothing is replayed.
            if (((Control)sender).IsDisposed) return;

            // Replays only when Tag holds exactly the two-element sender/args array set by
            // InsuranceRelatedRowChanged.
            if (
                ((Control)sender).Tag is object[] && ((object[])((Control)sender).Tag).Length == 2 &&
                ((object[])((Control)sender).Tag)[1] is DataRowChangeEventArgs
                )
            {
                DataRow wDeferredRow = (((object[])((Control)sender).Tag)[1] as DataRowChangeEventArgs).Row;
                // Forgets the row's stored signature so HasInsuranceRelatedRowChanged reports a
                // change and the replay isn't filtered out.
                Hashtable wDeferredValuesByRow = wDeferredRow.Table.ExtendedProperties["wPrevValuesByRow"] as Hashtable;
                if (wDeferredValuesByRow != null)
                    wDeferredValuesByRow.Remove(wDeferredRow);
                // Posted rather than called directly, so the replay runs after the focus change
                // has finished.
                CtrHelper.MainShell.BeginInvoke(new DataRowChangeEventHandler(InsuranceRelatedRowChanged), new object[] { ((object[])((Control)sender).Tag)[0], ((object[])((Control)sender).Tag)[1] as DataRowChangeEventArgs });
            }
        }

        /// <summary>
        /// True when procedure_code, insurance_service_type_code or active_flag differs from its
        /// previous value. Evaluation stops at the first difference, so the cached values of the
        /// remaining columns aren't refreshed on that call.
        /// </summary>
        static bool HasKeyStudyItemDataChanged(Study.c_study_itemRow row)
        {
            if (!Convert.ToString(row["procedure_code"]).Equals(GetPrevValue(row, "procedure_code")))
            {
                return true;
            }
            if (!row["insurance_service_type_code"].Equals(GetPrevValue(row, DSRef.Study.c_study_item.insurance_service_type_codeColumn.ColumnName)))
            {
                return true;
            }
            if (!row.active_flag.Equals(GetPrevValue(row, DSRef.Study.c_study_item.active_flagColumn.ColumnName)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the value last seen for the given column of this row, then records the current
        /// value as the new baseline. Example: for a modified row with original procedure_code "A"
        /// and current "B", the first call returns "A" and caches "B"; the next call returns "B" if
        /// nothing changed.
        /// </summary>
        static object GetPrevValue(DataRow row, string v)
        {
            // Locks on the table so threads reading the same table don't interleave cache creation
            // and updates.
            lock (row.Table)
            {

                // One cache per column name, stored in the table's ExtendedProperties under
                // "PrevValueCache-" plus the column name.
                if (!row.Table.ExtendedProperties.ContainsKey("PrevValueCache-" + v))
                {
                    row.Table.ExtendedProperties.Add("PrevValueCache-" + v, new Hashtable());
                }
                Hashtable wHash = (Hashtable)row.Table.ExtendedProperties["PrevValueCache-" + v];
                try
                {
                    object wPrevValue = wHash[row];
                    // Only a null cache entry means "not seen yet"; DBNull is a real cached value
                    // and is returned as is.
                    if (wPrevValue != null)
                    {
                        return wPrevValue;
                    }
                    // With no cached value, a modified row's original version is the baseline and
                    // any other row compares against its current value.
                    if (row.RowState == DataRowState.Modified)
                        return row[v, DataRowVersion.Original];
                    return row[v];
                }
                finally
                {
                    // Runs on every return path, so each call moves the baseline to the current
                    // value.
                    wHash[row] = row[v];
                }
            }
        }
        /// <summary>
        /// True when the scheduled start day, the modality or the status changed.
        /// </summary>
        static bool HasKeyStudyDataChanged(Study.c_studyRow row)
        {
            object wOldStartDateValue = GetPrevValue(row, DSRef.Study.c_study.scheduled_start_dateColumn.ColumnName);
            object wNewStartDateValue = row["scheduled_start_date"];

            // Only the date part of scheduled_start_date is compared, so moving an exam from 09:00
            // to 14:00 on the same day is not a change. DBNull is left as is on both sides.
            if (wOldStartDateValue != DBNull.Value)
            {
                wOldStartDateValue = ((DateTimeOffset)wOldStartDateValue).Date;
            }
            if (wNewStartDateValue != DBNull.Value)
            {
                wNewStartDateValue = ((DateTimeOffset)wNewStartDateValue).Date;
            }
            if (!wOldStartDateValue.Equals(wNewStartDateValue))
            {
                return true;
            }
            // A null modality is never treated as a change, and in that case its cache isn't
            // refreshed.
            if (!row.IsNull("scheduled_modality_code") && !row.scheduled_modality_code.Equals(GetPrevValue(row, DSRef.Study.c_study.scheduled_modality_codeColumn.ColumnName)))
            {
                return true;
            }
            if (!row.status_code.Equals(GetPrevValue(row, DSRef.Study.c_study.status_codeColumn.ColumnName)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Drains the queue built by InsuranceRelatedRowChanged and starts one background thread
        /// per queued entry.
        /// </summary>
        private static void mDelayRowChangedTimer_Tick(object sender, EventArgs e)
        {
            lock (wRowByThreadAboutToStart)
            {

                // Re-entry guard; together with the lock, a second tick that arrives while this
                // one is running does nothing.
                if (mBlnInRowChangeTimmer) return;
                mBlnInRowChangeTimmer = true;
                try
                {
                    ((System.Windows.Forms.Timer)sender).Stop();

                    // Snapshots keys and argument arrays before starting threads, so the Hashtable
                    // isn't changed during enumeration.
                    List<object> wParamList = new List<object>();
                    List<object> wRowstoRemove = new List<object>();
                    foreach (object wKey in wRowByThreadAboutToStart.Keys)
                    {
                        wRowstoRemove.Add(wKey);
                        wParamList.Add(wRowByThreadAboutToStart[wKey]);
                    }

                    foreach (object aParam in wParamList)
                    {
                        // Each thread gets the queued sender/args array as its parameter.
                        Thread wThread = new Thread(new ParameterizedThreadStart(InsuranceRelatedRowChangedThread));
                        wThread.Start(aParam);
                    }

                    // Removes only the snapshotted keys, after their threads have been started.
                    foreach (object wKeyToRemove in wRowstoRemove)
                    {
						if (wRowByThreadAboutToStart.Contains(wKeyToRemove))
                        wRowByThreadAboutToStart.Remove(wKeyToRemove);
                    }
                }
                finally
                {
                    // Cleared in finally, so an exception doesn't leave the guard set and block
                    // later ticks.
                    mBlnInRowChangeTimmer = false;
                }
            }
        }

        /// <summary>
        /// Disposal hook for a registered control; drops its registrations and handlers.
        /// </summary>
        private static void aControl_Disposed(object sender, EventArgs e)
        {
            UnRegisterListeners((Control)sender);
        }
        /// <summary>
        /// Reverses the registration for one control. It removes each table and data set of the
        /// control's StudyContainer from the registry and detaches InsuranceRelatedRowChanged from
        /// every table it watched.
        /// </summary>
        private static void UnRegisterListeners(Control aControl)
        {
            if (mRegOfChangeListeners.Contains(aControl))
            {
                StudyContainer wScoWrapper = (StudyContainer)mRegOfChangeListeners[aControl];
                if (wScoWrapper.patient != null)
                {
                    // Registry entries are removed whether or not the table is null; handlers are
                    // detached only from tables that exist.
                    mRegOfChangeListeners.Remove(wScoWrapper.patient);
                    mRegOfChangeListeners.Remove(wScoWrapper.patient.c_patient_insurance);
                    if (wScoWrapper.patient.c_patient_insurance != null)
                        wScoWrapper.patient.c_patient_insurance.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                    if (wScoWrapper.patient.c_patient != null)
                        wScoWrapper.patient.c_patient.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                }
                if (wScoWrapper.visit != null)
                {
                    mRegOfChangeListeners.Remove(wScoWrapper.visit);
                    mRegOfChangeListeners.Remove(wScoWrapper.visit.c_visit_x_patient_insurance);
                    mRegOfChangeListeners.Remove(wScoWrapper.visit.c_financial_group);
                    mRegOfChangeListeners.Remove(wScoWrapper.visit.c_eligibility_response);
                    if (wScoWrapper.visit.c_visit != null)
                        wScoWrapper.visit.c_visit.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);

                    // The financial group and eligibility response handlers are detached only when
                    // the visit-insurance link table exists.
                    if (wScoWrapper.visit.c_visit_x_patient_insurance != null)
                    {
                        wScoWrapper.visit.c_visit_x_patient_insurance.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                        wScoWrapper.visit.c_financial_group.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                        wScoWrapper.visit.c_eligibility_response.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                    }
                }
                if (wScoWrapper.order != null)
                {
                    mRegOfChangeListeners.Remove(wScoWrapper.order.c_order_item);
                    mRegOfChangeListeners.Remove(wScoWrapper.order.c_order_item_certification);
                    mRegOfChangeListeners.Remove(wScoWrapper.order.c_order_item_indication);
                    mRegOfChangeListeners.Remove(wScoWrapper.order);
                    if (wScoWrapper.order.c_order != null)
                        wScoWrapper.order.c_order.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                    if (wScoWrapper.order.c_order_item != null)
                    {
                        wScoWrapper.order.c_order_item.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                        wScoWrapper.order.c_order_item.RowDeleted -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                    }

                    // Indication handlers on the order are detached inside the certification-table
                    // check.
                    if (wScoWrapper.order.c_order_item_certification != null)
                    {
                        wScoWrapper.order.c_order_item_certification.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);

                        wScoWrapper.order.c_order_item_indication.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                        wScoWrapper.order.c_order_item_indication.RowDeleted -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                    }
                }
                if (wScoWrapper.study != null)
                {
                    mRegOfChangeListeners.Remove(wScoWrapper.study);
                    mRegOfChangeListeners.Remove(wScoWrapper.study.c_study);
                    mRegOfChangeListeners.Remove(wScoWrapper.study.c_study_item);
                    mRegOfChangeListeners.Remove(wScoWrapper.study.c_study_item_certification);
                    mRegOfChangeListeners.Remove(wScoWrapper.study.c_study_item_indication);

                    if (wScoWrapper.study.c_study_item_indication != null)
                    {
                        wScoWrapper.study.c_study_item_indication.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                        wScoWrapper.study.c_study_item_indication.RowDeleted -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                    }
                    if (wScoWrapper.study.c_study_item != null)
                    {
                        wScoWrapper.study.c_study_item.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                        wScoWrapper.study.c_study_item.RowDeleted -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                    }

                    if (wScoWrapper.study.c_study_item_certification != null)
                    {
                        wScoWrapper.study.c_study_item_certification.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                    }

                    if (wScoWrapper.study.c_study != null)
                    {
                        wScoWrapper.study.c_study.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                        wScoWrapper.study.c_study.RowDeleted -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                    }
                }

                // Scan documents are registered only through their insurance link table.
                if (wScoWrapper.scanDocument != null)
                {
                    mRegOfChangeListeners.Remove(wScoWrapper.scanDocument.c_patient_insurance_x_scan_document);
                    wScoWrapper.scanDocument.c_patient_insurance_x_scan_document.RowChanged -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                    wScoWrapper.scanDocument.c_patient_insurance_x_scan_document.RowDeleted -= new DataRowChangeEventHandler(InsuranceRelatedRowChanged);
                }
                // Removes the control-to-container entry and the container key itself.
                mRegOfChangeListeners.Remove(aControl);
                mRegOfChangeListeners.Remove(wScoWrapper);

                // Final sweep: any remaining key whose value is this control is removed, covering
                // tables not named above. Keys are collected first because a Hashtable can't be
                // changed while it is enumerated.
                List<object> wObjectsToKill = new List<object>();
                foreach (object wKey in mRegOfChangeListeners.Keys)
                {
                    if (mRegOfChangeListeners[wKey] == aControl)
                    {
                        wObjectsToKill.Add(wKey);
                    }
                }
                foreach (object wKey in wObjectsToKill)
                {
                    mRegOfChangeListeners.Remove(wKey);
                }
            }
        }
        /// <summary>
        /// Builds and submits one eligibility request per visit insurance, then reports each
        /// insurance that lacks enough information.
        /// </summary>
        public static void SubmitInsuranceCheck(Control aControl, StudyContainer aStudyContainer, Control aMainShell, Control aInsControl)
        {
            // Re-posts itself to the main shell thread with the same arguments when called from
            // another thread.
            if (aMainShell.InvokeRequired)
            {
                aMainShell.BeginInvoke(new Action<Control, StudyContainer, Control, Control>(SubmitInsuranceCheck), aControl, aStudyContainer, aMainShell, aInsControl);
                return;
            }
            var wRequestDataSets = GetRequestDataSets(aStudyContainer);
            foreach (EligibilityRequest wRequest in wRequestDataSets)
            {
                // Goes to the overload that takes an EligibilityRequest.
                SubmitInsuranceCheck(wRequest, aStudyContainer, aMainShell, aInsControl);
            }
            // Insurances without enough information produce no request; subscribers to
            // InsuranceEligiblityRequestIncompleteInfo receive the row, the error text and the
            // flag from HasSufficientInfo.
            if (aStudyContainer.visit != null && aStudyContainer.patient.c_patient_insurance != null)
            {
                foreach (Visit.c_visit_x_patient_insuranceRow wxInsRow in aStudyContainer.visit.c_visit_x_patient_insurance.Select())
                {
                    Patient.c_patient_insuranceRow wInsRow = aStudyContainer.patient.c_patient_insurance.FindBypatient_insurance_key(wxInsRow.patient_insurance_key);
                    string wErr;
                    bool wGoodInfo;
                    if (!HasSufficientInfo(wInsRow, aStudyContainer, out wErr, out wGoodInfo))
                    {
                        if (InsuranceEligiblityRequestIncompleteInfo != null)
                            InsuranceEligiblityRequestIncompleteInfo(wInsRow, wErr,wGoodInfo);
                    }
                }
            }
        }

        private static List<EligibilityRequest> GetRequestDataSets(StudyContainer aStudyContainer)
        {
            return GetRequestDataSets(aStudyContainer, null);
        }

        /// <summary>
        /// Collects requests for every insurance linked to the visit.
        /// </summary>
        public static List<EligibilityRequest> GetRequestDataSets(StudyContainer aStudyContainer, Patient.c_patient_insuranceRow wPatientIns)
        {
            List<EligibilityRequest> wRetval = new List<EligibilityRequest>();

            // Returns an empty list when there is no container or either insurance table is
            // missing.
            if (aStudyContainer == null || aStudyContainer.patient.c_patient_insurance == null || aStudyContainer.visit.c_visit_x_patient_insurance == null)
            {
                return wRetval;
            }

            foreach (Visit.c_visit_x_patient_insuranceRow wVxIns in aStudyContainer.visit.c_visit_x_patient_insurance.Select())
            {
                // Links whose patient insurance row can't be found are skipped.
                Patient.c_patient_insuranceRow wIns = aStudyContainer.patient.c_patient_insurance.FindBypatient_insurance_key(wVxIns.patient_insurance_key);
                if (wIns != null)
                {
                    wRetval.AddRange(GetRequestDataSets(aStudyContainer, wIns, wVxIns));
                }
            }
            return wRetval;
        }

        /// <summary>
        /// Builds the request for one patient insurance and its visit link. The list holds one
        /// request, or none when the insurance lacks information.
        /// </summary>
        static List<EligibilityRequest> GetRequestDataSets(StudyContainer aStudyContainer, Patient.c_patient_insuranceRow wIns, Visit.c_visit_x_patient_insuranceRow wXIns)
        {
            List<EligibilityRequest> wRetval = new List<EligibilityRequest>();

            string wOurInsuranceServiceType = null;

            // In view/edit and perform-exam modes, takes the service type from the first
            // eligibility request row on the visit, with asterisks removed.
            if (aStudyContainer.patient.ExtendedProperties.Contains("ViewEdit") || aStudyContainer.patient.ExtendedProperties.Contains("PerformExam"))//when submitting eligiblity
            {
                foreach (Visit.c_eligibility_requestRow wCheckEligibilityRowOrders in aStudyContainer.visit.c_eligibility_request.Select())
                {
                    wOurInsuranceServiceType = wCheckEligibilityRowOrders.insurance_service_type_code.Replace("*", "");
                    break;
                }
            }

            string wErr;
            bool wGoodInfo;
            // Insufficient information gives an empty list instead of a partial request.
            if (!HasSufficientInfo(wIns, aStudyContainer, out wErr, out wGoodInfo))
            {
                return wRetval;
            }
            // The procedure code is "*" when there is no study, no active study, or no active item
            // on the first active study; otherwise it stays "". Example: an active study whose
            // items all have active_flag 'N' gives "*".
            string wOurProcedureCode = "";

            if (aStudyContainer.study == null || GetActiveStudys(aStudyContainer.study).Count == 0 ||
                    aStudyContainer.study.c_study_item.Select("study_key = " + GetActiveStudys(aStudyContainer.study)[0].study_key + " and active_flag = 'Y'").Length == 0)
                wOurProcedureCode = "*";


            EligibilityHelper wHelper = new EligibilityHelper();
            // The eligibility config lookup is copied, so whatever the helper does to it stays off
            // the shared lookup. The other lookups are passed as the shared instances.
            wHelper.mEligibilityConfigDS = (EligibleConfig)DataStoreBase.GetLookupDataSet<EligibleConfig>().Copy();
            wHelper.mInsuranceServiceTypeDS = DataStoreBase.GetLookupDataSet<InsuranceServiceType>();
            wHelper.mModalityDS = DataStoreBase.GetLookupDataSet<Modality>();
            wHelper.mCarrierDS = DataStoreBase.GetLookupDataSet<Carrier>();
            wHelper.mModalityTypeDS = DataStoreBase.GetLookupDataSet<ModalityType>();
            wHelper.mProcedureCodeDS = DataStoreBase.GetLookupDataSet<ProcedureCode>();
            wHelper.mOrganizationDS = DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Organization>();
            wHelper.mPatientRelationDS = DataStoreBase.GetLookupDataSet<PatientRelation>();
            wHelper.mInsuranceServiceTypeRulesDS = DataStoreBase.GetLookupDataSet<InsuranceServiceTypeRule>();
            wHelper.mEligiblePayers = DataStoreBase.GetLookupDataSet<EligiblePayers>();
            wHelper.mAvailityPayers = DataStoreBase.GetLookupDataSet<AvailityPayers>();

            // Runs the carrier lookup for every insurance on the patient, not just the one being
            // requested, before the request is populated.
            foreach (Patient.c_patient_insuranceRow wInsRow in aStudyContainer.patient.c_patient_insurance.Select())
            {
                ((Carrier)wHelper.mCarrierDS).l_carrier.FindBycarrier_code_WithCheck(wInsRow.carrier_code);
            }

            EligibilityRequest wEligReq = new EligibilityRequest();
								// Fills the request from all of the container's data sets plus the
								// current practice and site codes.
								wHelper.PopulateEligiblityRequest(wEligReq, new CommonLib.DataSetList(aStudyContainer.ToArray()), wIns, wXIns, wOurProcedureCode, OrgManager.CurrentPracticeCode, OrgManager.CurrentSiteCode);
            wRetval.Add(wEligReq);

            return wRetval;
        }
    }
}
