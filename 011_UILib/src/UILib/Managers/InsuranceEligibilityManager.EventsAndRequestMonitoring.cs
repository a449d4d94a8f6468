/*
 * Tracks insurance eligibility requests from submission to response and re-triggers checks when
 * insurance-related data changes. MonitorRequest records a request key under the wKeysToMonitor
 * lock and starts one background thread running CheckForResponse. That thread polls DataStore for
 * the monitored keys, moves finished requests into mKeysWeAreWaitingOn, and raises the IsSaving,
 * Completed and WLShouldRefresh events. ListenForChanges maps a control, its StudyContainer and
 * that container's tables to each other in mRegOfChangeListeners and hooks row events.
 * InsuranceRelatedRowChangedThread uses that map to find the control and container for a changed
 * row and resubmit the insurance check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;
using WCFClient;
using MainApp.Content.Registration.Insurance;
using System.Windows.Forms;
using CommonLib.Configuration;
using CommonLib;
using MainApp.UserControls.Worklist;
using UILib.Helpers;

namespace UILib.Managers
{
    public partial class InsuranceEligibilityManager
    {
        /// <summary>
        /// Raised by MonitorRequest after a key is queued; the sender is the request row with its
        /// eligibility_request_key already set, and the event args are null.
        /// </summary>
        public static event EventHandler InsuranceEligiblityRequestInProgress;
        /// <summary>
        /// Raised once per returned request row, guarded by the row's ProcessedFlag column, with
        /// wKeysStillActive as the third argument; a handler sets HandledFlag.Handled, otherwise
        /// ReportUnHandled runs for that row.
        /// </summary>
        public static event Action<object, HandledFlag, Hashtable> InsuranceEligiblityRequestCompleted;

        /// <summary>
        /// Raised for each returned row that is still monitored; a handler that sets
        /// IsSavingFlag.IsSaving keeps the key in wKeysToMonitor, so the same request is fetched
        /// again on the next poll.
        /// </summary>
        public static event Action<object, IsSavingFlag> InsuranceEligiblityRequestIsSaving;
        public static event Action<object, string, bool> InsuranceEligiblityRequestIncompleteInfo;

        /// <summary>
        /// Carries patient keys, with no duplicates, collected from MultiStudyContainer requests in
        /// one poll; during a poll it can also fire with a list that is still being built.
        /// </summary>
        public static event Action<List<int>> EligiblityWLShouldRefresh;

        /// <summary>
        /// Returns false when a cached response row must be replaced by a new request. The
        /// "exception_details" marker forces a refresh, and a completion older than the re-verify
        /// window is stale. For a date of service from today through tomorrow at midnight, the
        /// window shrinks to the minutes since 22:00 yesterday. A response older than that stays
        /// usable only if it is eligible now and carries a qualifying override for this month. Rows
        /// with no completed_date are treated as current.
        /// </summary>
        static bool IsCachedResponseUpToDate(DataRow aDr, DateTime wDateOfService, StudyContainer aStudyContainer, Patient.c_patient_insuranceRow wPatientIns)
        {
            if (aDr["exception_details"].ToString().Equals("PatientDataChangedAndRISNoLongerHasSufficientInfo"))
                return false;//we found an old one that isn't valid so we need a new one. 

            // The window is 1440 times the configured interval, with at least 1 as the multiplier,
            // and is compared with elapsed minutes; a setting of 0 or 3 gives 1440 or 4320.
            double wSecMax = 1440 * Math.Max(1, Config.InsuranceReVerifyInterval.CurrentValue);
            double wSecTillCacheExpire = wSecMax;
            // Both bounds are inclusive, so today at midnight and tomorrow at midnight both count
            // as near-term dates of service.
            if (DateTime.Today.CompareTo(wDateOfService) <= 0 &&
                DateTime.Today.AddDays(1).CompareTo(wDateOfService) >= 0)
            {
                // Measured from 22:00 yesterday: at 08:00 this gives 600 minutes, so a response
                // completed at 21:00 yesterday (660 minutes old) falls into the stricter check
                // below.
                wSecTillCacheExpire = DateTime.Now.Subtract(DateTime.Today.AddHours(-2)).TotalMinutes;
            }
            if (aDr["completed_date"] != DBNull.Value)
            {
                DateTime wCompletedDate = ((DateTimeOffset)aDr["completed_date"]).DateTime;
                {
                    TimeSpan span = DateTime.Now.Subtract(wCompletedDate);
                    if (span.TotalMinutes > wSecMax)
                    {
                        return false;
                    }
                    // Only reached when the age is within wSecMax but past the near-term limit;
                    // for other dates wSecTillCacheExpire equals wSecMax, so this branch cannot
                    // run.
                    if (span.TotalMinutes > wSecTillCacheExpire)
                    {
                        if (!IsEligibleDOS(DateTimeOffset.Now, aDr))
                            return false;
                        object WInternalOverride = DBNull.Value;
                        // Links the visit to this patient insurance row to find its eligibility
                        // request group, if one is set.
                        WCFClient.ServiceReference.Visit.c_visit_x_patient_insuranceRow rowAdded = aStudyContainer.visit.c_visit_x_patient_insurance.FindByvisit_keypatient_insurance_key(aStudyContainer.visit.c_visit[0].visit_key, wPatientIns.patient_insurance_key);
                        if (!rowAdded.Iseligibility_request_group_keyNull())
                        {
                            // When several group rows match, they are visited in display_order,
                            // and the last one with a non-null override wins.
                            foreach (WCFClient.ServiceReference.Visit.c_eligibility_request_groupRow wEligibility_request_group in aStudyContainer.visit.c_eligibility_request_group.Select("eligibility_request_group_key = " + rowAdded["eligibility_request_group_key"].ToString(), "display_order"))
                            {
                                if (!wEligibility_request_group.Isinternal_status_overrideNull())
                                {
                                    WInternalOverride = wEligibility_request_group["internal_status_override"];
                                }
                            }
                        }
                        // The deductible override comes from PFRHelper; it counts as empty when it
                        // is DBNull or holds only zeros and dots, e.g. "0.00" or "0".
                        object wRemainingDeductible = MainApp.Content.Registration.Insurance.PFRHelper.GetOverride(aStudyContainer, wPatientIns, "remaining_deductable", null);
                        // The stale response is kept only when the group override is 1 or 3, the
                        // remaining deductible is empty, and the response was completed in the
                        // same month as today.
                        if (WInternalOverride != DBNull.Value && (((int)WInternalOverride == 1) || ((int)WInternalOverride == 3)) && (wRemainingDeductible == DBNull.Value || wRemainingDeductible.ToString().Trim().Replace(".", "").Replace("0", "").Equals("")) && wCompletedDate.Month == DateTime.Today.Month)
                        {
                            return true;
                        }
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Registers a submitted request key for polling and announces it. The key, its time, its
        /// comparison string and its container go into three lookups under the wKeysToMonitor lock.
        /// A repeated key is left as first recorded, but the event below still fires again.
        /// </summary>
        static void MonitorRequest(int key, EligibilityRequest.c_eligibility_requestRow aReq, StudyContainer aStudyContainer)
        {
            {
                    lock (wKeysToMonitor)
                    {
                        if (!wKeysToMonitor.Contains(key))
                        {
                            wKeysToMonitorDt.Add(key, DateTime.Now);
                            wKeysToMonitor.Add(key, CommonLib.EligibilityHelper.EligibilityRequestToString(aReq, WCFClient.DSRef.Visit.c_eligibility_request, aStudyContainer));
                            wKeysToMonitorWithContainer.Add(key, aStudyContainer);
                        }
                        // Removing before adding keeps exactly one ApplicationExit subscription no
                        // matter how often requests are monitored.
                        Application.ApplicationExit -= Application_ApplicationExit;
                        Application.ApplicationExit += Application_ApplicationExit;
                        // A new polling thread starts only when the field is null;
                        // CheckForResponse clears it under this same lock once every key is
                        // resolved, so the next request starts a fresh thread.
                        if (wKeysToMonitor.Count > 0 && wCheckingForResponseThread == null)
                        {
                            wCheckingForResponseThread = new Thread(CheckForResponse);//we can call this multiple times but only spin up a new thread if our event queue is outdated
                            wCheckingForResponseThread.Start();
                        }
                    }
                if (InsuranceEligiblityRequestInProgress != null)
                {
                    // The key column is read-only, so it is unlocked just long enough to stamp the
                    // server key onto the row handed to subscribers.
                    aReq.Table.Columns["eligibility_request_key"].ReadOnly = false;
                    aReq.eligibility_request_key = key;
                    aReq.Table.Columns["eligibility_request_key"].ReadOnly = true;
                    try
                    {
                        // Subscriber exceptions are logged and swallowed so that one failing
                        // listener does not undo the monitoring already set up above.
                        InsuranceEligiblityRequestInProgress(aReq, null);
                    }
                    catch (Exception ex)
                    {
                        CommonLib.Logger.WriteError("Error processing InsuranceEligibilityRequestStarting: " + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Aborts a live polling thread at shutdown; CheckForResponse catches ThreadAbortException
        /// at every level and returns quietly.
        /// </summary>
        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (wCheckingForResponseThread != null && wCheckingForResponseThread.IsAlive)
            {
                wCheckingForResponseThread.Abort();
            }
        }

        /// <summary>
        /// Reports whether an equivalent request has already returned at least once but is still
        /// being saved. It compares the request's string form with each entry in wKeysStillActive
        /// through IsSameRequestString.
        /// </summary>
        public static bool IsActive(WCFClient.ServiceReference.EligibilityRequest.c_eligibility_requestRow wReq, object aStudyContainer)
        {
            String wStringReq = CommonLib.EligibilityHelper.EligibilityRequestToString(wReq, WCFClient.DSRef.Visit.c_eligibility_request, aStudyContainer);
            foreach (int wkey in wKeysStillActive.Keys)
            {
                if (CommonLib.EligibilityHelper.IsSameRequestString(wStringReq, ((string)wKeysStillActive[wkey])))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when an equivalent request is either still being polled (wKeysToMonitor) or has
        /// returned and is waiting for its Completed handling (mKeysWeAreWaitingOn). Both lookups
        /// are read under the same lock that the polling thread uses.
        /// </summary>
        static bool IsInProgress(EligibilityRequest.c_eligibility_requestRow wReq, object aStudyContainer)
        {
            String wStringReq = CommonLib.EligibilityHelper.EligibilityRequestToString(wReq, WCFClient.DSRef.Visit.c_eligibility_request, aStudyContainer);
            lock (wKeysToMonitor)
            {
                foreach (int wkey in wKeysToMonitor.Keys)
                {
                    if (CommonLib.EligibilityHelper.IsSameRequestString(wStringReq, ((string)wKeysToMonitor[wkey])))
                    {
                        return true;
                    }
                }
                foreach (int wkey in mKeysWeAreWaitingOn.Keys)
                {
                    if (CommonLib.EligibilityHelper.IsSameRequestString(wStringReq, ((string)mKeysWeAreWaitingOn[wkey])))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Polling loop for the monitoring thread. Each pass collects the monitored keys and
        /// fetches their requests from DataStore. Rows not being saved are moved out of monitoring,
        /// and then the completion, unhandled and refresh steps run for every returned row. The
        /// loop ends when the main shell is disposed, the thread is aborted, or another thread (or
        /// none) owns wCheckingForResponseThread.
        /// </summary>
        static void CheckForResponse()
        {
            try
            {
                // Passed to GetEligibilityByKeys, dropping by 2 per poll and staying at 0: 14, 12,
                // 10 and so on down to 0 from the eighth poll onward.
                int wSleepcount = 16;

                // The first pass sleeps a single 300 ms tick before polling; later passes sleep
                // ten ticks, 3 seconds, and check for a disposed main shell on each tick.
                bool skipSleep = true;
                while (true)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        if (UILib.Helpers.CtrHelper.MainShell.IsDisposed)
                            return;
                        System.Threading.Thread.Sleep(300);
                        if (skipSleep)
                        {
                            skipSleep = false;
                            break;
                        }
                    }
                    try
                    {
                        string wKeys = "";
                        // Keys become a comma-separated list, e.g. 12 and 15 give "12,15"; the
                        // list is built under the lock because MonitorRequest may add keys at the
                        // same time.
                        lock (wKeysToMonitor)
                        {
                            foreach (int wKey in wKeysToMonitor.Keys)
                            {
                                if (wKeys.Length > 0)
                                    wKeys += ",";
                                wKeys += wKey.ToString();
                            }
                        }
                        // While suspended, the loop keeps sleeping without polling or lowering
                        // wSleepcount; the continue still runs the finally block, which resets
                        // mKeysWeAreWaitingOn.
                        if (SusspendCheckingForResults)
                            continue;
                        wSleepcount -= 2;
                        if (wSleepcount < 0)
                            wSleepcount = 0;
                        EligibilityRequest wEligibilityRequest = DataStore.GetEligibilityByKeys(wKeys, wSleepcount);
                        if (UILib.Helpers.CtrHelper.MainShell.IsDisposed)
                            return;

                        // Maps each request row to the StudyContainer it was submitted with, so
                        // later steps can reach the container after the key has left
                        // wKeysToMonitorWithContainer.
                        Hashtable wHashOfDrsToFireEventsFor = new Hashtable();
                        mKeysWeAreWaitingOn = new Hashtable();
                        lock (wKeysToMonitor)
                        {
                            foreach (WCFClient.ServiceReference.EligibilityRequest.c_eligibility_requestRow wReq in wEligibilityRequest.c_eligibility_request)
                            {
                                // Only returned rows whose keys are still monitored are moved; the
                                // events below run for every returned row, and for a row kept back
                                // by IsSaving the container lookup gives null.
                                if (wKeysToMonitor.Contains(wReq.eligibility_request_key))
                                {
                                    IsSavingFlag wSavingFlag = new IsSavingFlag();
                                    wSavingFlag.IsSaving = false;
                                    // The request string is copied into wKeysStillActive before
                                    // IsSaving is raised, so IsActive sees the request while a
                                    // subscriber is saving.
                                    if (!wKeysStillActive.ContainsKey(wReq.eligibility_request_key))
                                        wKeysStillActive.Add(wReq.eligibility_request_key, wKeysToMonitor[wReq.eligibility_request_key]);
                                    if (InsuranceEligiblityRequestIsSaving != null)
                                    {
                                        InsuranceEligiblityRequestIsSaving(wReq, wSavingFlag);
                                    }

                                    // A finished row leaves all four monitoring lookups and goes
                                    // to mKeysWeAreWaitingOn until its Completed event is about to
                                    // run, so IsInProgress stays true in the gap.
                                    if (!wSavingFlag.IsSaving)
                                    {
                                        wHashOfDrsToFireEventsFor[wReq] = wKeysToMonitorWithContainer[wReq.eligibility_request_key];
                                        if (!mKeysWeAreWaitingOn.ContainsKey(wReq.eligibility_request_key))
                                            mKeysWeAreWaitingOn.Add(wReq.eligibility_request_key, wKeysToMonitor[wReq.eligibility_request_key]);
                                        wKeysToMonitorWithContainer.Remove(wReq.eligibility_request_key);
                                        wKeysToMonitor.Remove(wReq.eligibility_request_key);
                                        wKeysStillActive.Remove(wReq.eligibility_request_key);
                                        wKeysToMonitorDt.Remove(wReq.eligibility_request_key);
                                    }
                                }
                            }
                            // Clearing the field here, under the lock, is what later makes the
                            // loop exit and lets MonitorRequest start a fresh thread.
                            if (wKeysToMonitor.Count == 0)
                                wCheckingForResponseThread = null;
                        }
                        List<int> patientsToRefresh = new List<int>();
                        foreach (WCFClient.ServiceReference.EligibilityRequest.c_eligibility_requestRow wReq in wEligibilityRequest.c_eligibility_request)
                        {
                            HandledFlag wHandledFlag = new HandledFlag();
                            if (InsuranceEligiblityRequestCompleted != null)
                            {
                                try
                                {
                                    // The container DTO cache is replaced with an empty table
                                    // before each Completed event.
                                    mHashOfStudyContainerDTOs = new System.Collections.Hashtable();
                                    lock (wKeysToMonitor)
                                    {
                                        mKeysWeAreWaitingOn.Remove(wReq.eligibility_request_key);
                                    }

                                    // ProcessedFlag is added to the row's table once and marks
                                    // rows already reported, so a row seen again does not raise
                                    // Completed twice.
                                    if (!wReq.Table.Columns.Contains("ProcessedFlag"))
                                        wReq.Table.Columns.Add("ProcessedFlag");

                                    if (!"Y".Equals(wReq["ProcessedFlag"]))
                                    {
                                        wReq["ProcessedFlag"] = "Y";
                                        InsuranceEligiblityRequestCompleted(wReq, wHandledFlag, wKeysStillActive);
                                    }
                                }
                                catch (ThreadAbortException)
                                {
                                    return;
                                }
                                catch (Exception ex)
                                {
                                    CommonLib.Logger.WriteError("Error processing InsuranceEligibilityRequestStarting: " + ex.ToString());
                                }
                            }
                            // A row no handler claimed is passed to ReportUnHandled with its first
                            // response row, or null when it has none, and its submitted container.
                            if (!wHandledFlag.Handled)
                            {
                                DataRow wDr = null;
                                if (wReq.Getc_eligibility_responseRows().Length > 0)
                                    wDr = wReq.Getc_eligibility_responseRows()[0];
                                ReportUnHandled(wReq, wDr, (StudyContainer)wHashOfDrsToFireEventsFor[wReq]);
                                if (EligiblityWLShouldRefresh != null)
                                    EligiblityWLShouldRefresh(patientsToRefresh);
                            }
                            // Only MultiStudyContainer requests add a patient key, taken from the
                            // first c_patient row; duplicates are skipped so each patient is
                            // refreshed once.
                            if (wHashOfDrsToFireEventsFor[wReq] is MultiStudyContainer)
                            {
                                MultiStudyContainer wMsc = wHashOfDrsToFireEventsFor[wReq] as MultiStudyContainer;
                                if (wMsc.patient() != null && wMsc.patient().c_patient.Count > 0)
                                {
                                    int wPatKey = wMsc.patient().c_patient[0].patient_key;
                                    if (!patientsToRefresh.Contains(wPatKey))
                                        patientsToRefresh.Add(wPatKey);
                                }
                            }


                        }
                        // One refresh is raised for the whole poll once every row has been
                        // handled.
                        if (patientsToRefresh.Count > 0 && EligiblityWLShouldRefresh != null)
                            EligiblityWLShouldRefresh(patientsToRefresh);

                        // The thread ends once nothing is left to monitor, that is once
                        // wCheckingForResponseThread no longer refers to this thread.
                        lock (wKeysToMonitor)
                        {
                            if (wCheckingForResponseThread != Thread.CurrentThread)
                                return;
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        return;
                    }
                    catch (Exception ex)
                    {
                        CommonLib.Logger.WriteError("Error checking for insurance eligibility response: " + ex.ToString());
                    }
                    finally
                    {
                        // The waiting set is emptied after every pass, whether it succeeded,
                        // failed or was skipped, so IsInProgress never keeps reporting a request
                        // that has already been handled.
                        mKeysWeAreWaitingOn = new Hashtable();
                    }
                }
            }
            catch (ThreadAbortException)//ignore it, thread intentionally killed
            {
                return;
            }
        }

        /// <summary>
        /// Binds a control to its StudyContainer so that edits to insurance-relevant rows resubmit
        /// the insurance check. The control's earlier registrations are cleared first. Nothing is
        /// hooked unless the container has patient insurance, the visit-insurance link table, and
        /// either order items or study items. Each handler is removed before it is added, so
        /// calling this again does not double-subscribe.
        /// </summary>
        public static void ListenForChanges(System.Windows.Forms.Control aControl, WCFClient.ServiceReference.StudyContainer aStudyContainer)
        {
            // Re-subscribing Disposed this way leaves exactly one handler, so a disposed control
            // runs its cleanup once.
            aControl.Disposed -= aControl_Disposed;
            aControl.Disposed += aControl_Disposed;
            UnRegisterListeners(aControl);
            if (aStudyContainer != null && aStudyContainer.patient != null && aStudyContainer.patient.c_patient_insurance != null && aStudyContainer.visit != null && aStudyContainer.visit.c_visit_x_patient_insurance != null
                && ((aStudyContainer.order != null && aStudyContainer.order.c_order_item != null)
                    || (aStudyContainer.study != null && aStudyContainer.study.c_study_item != null))
                )
            {
                // The map goes both ways: a table leads to its control, and the control leads to
                // its container, which InsuranceRelatedRowChangedThread uses to rebuild the call.
                mRegOfChangeListeners[aControl] = aStudyContainer;
                mRegOfChangeListeners[aStudyContainer] = aControl;                
                mRegOfChangeListeners[aStudyContainer.patient.c_patient_insurance] = aControl;
                mRegOfChangeListeners[aStudyContainer.visit.c_visit_x_patient_insurance] = aControl;

                // Scan document links are watched for both changes and deletes; they are also the
                // only deleted rows InsuranceRelatedRowChangedThread acts on.
                if (aStudyContainer != null && aStudyContainer.scanDocument != null && aStudyContainer.scanDocument.c_patient_insurance_x_scan_document != null)
                {
                    mRegOfChangeListeners[aStudyContainer.scanDocument.c_patient_insurance_x_scan_document] = aControl;
                    aStudyContainer.scanDocument.c_patient_insurance_x_scan_document.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.scanDocument.c_patient_insurance_x_scan_document.RowDeleted -= InsuranceRelatedRowChanged;
                    aStudyContainer.scanDocument.c_patient_insurance_x_scan_document.RowChanged += InsuranceRelatedRowChanged;
                    aStudyContainer.scanDocument.c_patient_insurance_x_scan_document.RowDeleted += InsuranceRelatedRowChanged;
                }

                // In the study-based case, order, patient, financial group and eligibility
                // response tables are also mapped; order and patient rows trigger on changes only.
                if (aStudyContainer.study != null && aStudyContainer.study.c_study_item != null)
                {                                 
                    mRegOfChangeListeners[aStudyContainer.study.c_study_item] = aControl;                 
                    mRegOfChangeListeners[aStudyContainer.study.c_study_item_certification] = aControl;
                    mRegOfChangeListeners[aStudyContainer.study.c_study_item_indication] = aControl;
                    mRegOfChangeListeners[aStudyContainer.study.c_study] = aControl;
                    mRegOfChangeListeners[aStudyContainer.order.c_order] = aControl;
                    mRegOfChangeListeners[aStudyContainer.patient.c_patient] = aControl;
                    mRegOfChangeListeners[aStudyContainer.visit.c_financial_group] = aControl;
                    mRegOfChangeListeners[aStudyContainer.visit.c_eligibility_response] = aControl;

                    aStudyContainer.patient.c_patient.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.order.c_order.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.patient.c_patient.RowChanged += InsuranceRelatedRowChanged;
                    aStudyContainer.order.c_order.RowChanged += InsuranceRelatedRowChanged;                  

                    aStudyContainer.visit.c_financial_group.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.visit.c_eligibility_response.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.visit.c_eligibility_response.RowChanged += InsuranceRelatedRowChanged;
                    

                    aStudyContainer.study.c_study_item_indication.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study_item_indication.RowDeleted -= InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study_item_indication.RowChanged += InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study_item_indication.RowDeleted += InsuranceRelatedRowChanged;                   

                    aStudyContainer.study.c_study_item.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study_item.RowDeleted -= InsuranceRelatedRowChanged;                    
                    aStudyContainer.study.c_study.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study.RowDeleted -= InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study_item_certification.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study_item_certification.RowDeleted -= InsuranceRelatedRowChanged;

                    aStudyContainer.study.c_study.RowDeleted += InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study.RowChanged += InsuranceRelatedRowChanged;                    
                    aStudyContainer.study.c_study_item.RowChanged += InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study_item_certification.RowChanged += InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study_item.RowDeleted += InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study_item_certification.RowDeleted += InsuranceRelatedRowChanged;
                    
                }
                // Order-item tables are hooked only when there is no study, or when the study has
                // no c_study rows.
                if (aStudyContainer.study == null || (aStudyContainer.study != null && aStudyContainer.study.c_study.Rows.Count <= 0))
                {
                    if (aStudyContainer.order != null && aStudyContainer.order.c_order_item != null)
                    {                        
                        mRegOfChangeListeners[aStudyContainer.order.c_order_item] = aControl;                        
                        mRegOfChangeListeners[aStudyContainer.order.c_order_item_certification] = aControl;
                        mRegOfChangeListeners[aStudyContainer.order.c_order_item_indication] = aControl;

                        aStudyContainer.order.c_order_item_indication.RowChanged -= InsuranceRelatedRowChanged;
                        aStudyContainer.order.c_order_item_indication.RowChanged += InsuranceRelatedRowChanged;
                        aStudyContainer.order.c_order_item_indication.RowDeleted -= InsuranceRelatedRowChanged;
                        aStudyContainer.order.c_order_item_indication.RowDeleted += InsuranceRelatedRowChanged;
                        

                        aStudyContainer.order.c_order_item.RowChanged -= InsuranceRelatedRowChanged;
                        aStudyContainer.order.c_order_item.RowDeleted -= InsuranceRelatedRowChanged;
                        aStudyContainer.order.c_order_item_certification.RowChanged -= InsuranceRelatedRowChanged;
                        aStudyContainer.order.c_order_item_certification.RowDeleted -= InsuranceRelatedRowChanged;

                        aStudyContainer.order.c_order_item.RowChanged += InsuranceRelatedRowChanged;                                               
                        aStudyContainer.order.c_order_item_certification.RowChanged += InsuranceRelatedRowChanged;

                        aStudyContainer.order.c_order_item.RowDeleted += InsuranceRelatedRowChanged;
                        aStudyContainer.order.c_order_item_certification.RowDeleted += InsuranceRelatedRowChanged;                    
                    }                    
                }
            }
        }

        /// <summary>
        /// Undoes ListenForChanges for a control. It runs the same handler used on disposal, drops
        /// the Disposed subscription, and removes row handlers along the same study and order
        /// branches. It finishes with UnRegisterListeners. The container tests here match
        /// ListenForChanges, so a container that failed those tests had no row handlers to remove.
        /// </summary>
        public static void DeRegisterListeners(System.Windows.Forms.Control aControl, WCFClient.ServiceReference.StudyContainer aStudyContainer)
        {
            aControl_Disposed(aControl, null);
            aControl.Disposed -= aControl_Disposed;
            if (aStudyContainer != null && aStudyContainer.patient != null && aStudyContainer.patient.c_patient_insurance != null && aStudyContainer.visit != null && aStudyContainer.visit.c_visit_x_patient_insurance != null
                && ((aStudyContainer.order != null && aStudyContainer.order.c_order_item != null)
                    || (aStudyContainer.study != null && aStudyContainer.study.c_study_item != null))
                )
            {
                if (aStudyContainer.study != null && aStudyContainer.study.c_study_item != null)
                {
                                        
                    aStudyContainer.patient.c_patient.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.order.c_order.RowChanged -= InsuranceRelatedRowChanged;
                    
                    aStudyContainer.visit.c_financial_group.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.visit.c_eligibility_response.RowChanged -= InsuranceRelatedRowChanged;
                    
                    aStudyContainer.study.c_study_item_indication.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study_item_indication.RowDeleted -= InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study_item_certification.RowChanged -= InsuranceRelatedRowChanged;
                                        
                    aStudyContainer.study.c_study_item.RowChanged -= InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study.RowChanged -= InsuranceRelatedRowChanged;                    
                    aStudyContainer.study.c_study.RowDeleted -= InsuranceRelatedRowChanged;
                    aStudyContainer.study.c_study_item.RowDeleted -= InsuranceRelatedRowChanged;                    
                }
                if (aStudyContainer.study == null || (aStudyContainer.study != null && aStudyContainer.study.c_study.Rows.Count <= 0))
                {
                    if (aStudyContainer.order != null && aStudyContainer.order.c_order_item != null)
                    {
                        
                        aStudyContainer.order.c_order_item_certification.RowChanged -= InsuranceRelatedRowChanged;
                        aStudyContainer.order.c_order_item.RowChanged -= InsuranceRelatedRowChanged;
                        aStudyContainer.order.c_order_item.RowDeleted -= InsuranceRelatedRowChanged;
                        aStudyContainer.order.c_order_item_indication.RowChanged -= InsuranceRelatedRowChanged;
                        aStudyContainer.order.c_order_item_indication.RowDeleted -= InsuranceRelatedRowChanged;
                    }
                    
                }
            }
            UnRegisterListeners(aControl);
        }


        /// <summary>
        /// Takes an object[] of {sender, DataRowChangeEventArgs} and resubmits the insurance check
        /// for the control registered for the changed row's table. It drops rows of four types,
        /// states other than Added, Modified or Detached (except deleted scan document links),
        /// tables that are not registered, PerformExam content, and disposed controls. Any
        /// exception is logged and swallowed.
        /// </summary>
        private static void InsuranceRelatedRowChangedThread(object aData)
        {
            try
            {
                object[] wData = (object[])aData;
                object sender = wData[0];
                DataRowChangeEventArgs e = ((DataRowChangeEventArgs)wData[1]);

                // Eligibility response, financial group, study item indication and order rows are
                // skipped so that these changes never start another check.
                if (e.Row is WCFClient.ServiceReference.Visit.c_eligibility_responseRow || e.Row is WCFClient.ServiceReference.Visit.c_financial_groupRow || e.Row is WCFClient.ServiceReference.Study.c_study_item_indicationRow || e.Row is WCFClient.ServiceReference.Order.c_orderRow)
                    return;//Ignore these changes (only change these will be made when eligibility stuff is being processed

                if (e.Row != null)
                {
                    if (e.Row.RowState == DataRowState.Added || e.Row.RowState == DataRowState.Modified || e.Row.RowState == DataRowState.Detached || (e.Row.RowState == DataRowState.Deleted && e.Row is WCFClient.ServiceReference.ScanDocument.c_patient_insurance_x_scan_documentRow))
                    {
                        // Looks the control up by the row's table, then uses the control key that
                        // ListenForChanges stored to get the StudyContainer that is passed on.
                        if (mRegOfChangeListeners.Contains(e.Row.Table))
                        {
                            Control wCtrl = mRegOfChangeListeners[e.Row.Table] as Control;
                            // No resubmission happens when the control's content base type name
                            // contains "PerformExam".
                            if (UILib.Helpers.CtrHelper.GetContentBase(wCtrl).GetType().FullName.Contains("PerformExam"))
                                return;

                            if (wCtrl == null || wCtrl.IsDisposed)
                                return;

                            SubmitInsuranceCheck(wCtrl, (WCFClient.ServiceReference.StudyContainer)mRegOfChangeListeners[wCtrl], wCtrl, wCtrl);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.Logger.WriteError("Submitting insurance due to change failed: " + ex.ToString());
            }
        }
        /// <summary>
        /// Fills sListOfCriticalColumnsByTableName with the columns of each table by DataTable
        /// name, e.g. "c_patient" maps to name, gender, birth date and primary address columns.
        /// Assigning through the indexer replaces any earlier list, so calling this again does not
        /// add duplicate entries.
        /// </summary>
        private static void CreateListOfCriticalColumnsForInsuranceRelatedChanges()
        {            
            sListOfCriticalColumnsByTableName["c_order"] = new List<string>(new string[] { "requested_by_person_key", "requested_by_address_key", "filler_practice_code", "filler_site_code" });
            sListOfCriticalColumnsByTableName["c_study"] = new List<string>(new string[] { "scheduled_modality_code", "scheduled_start_date" });
            sListOfCriticalColumnsByTableName["c_visit"] = new List<string>(new string[] { "patient_class_code", "historical_carriers_processed_flag" });
            sListOfCriticalColumnsByTableName["c_patient"] = new List<string>(new string[] { "last_name", "first_name", "gender_code", "birth_date", "primary_address_line1", "primary_address_city", "primary_address_state", "primary_address_zipcode" });
            sListOfCriticalColumnsByTableName["c_patient_insurance"] = new List<string>(new string[] { "carrier_code", "policy_number", "group_name", "sequence_id", "subscriber_first_name", "subscriber_last_name", "subscriber_birth_date", "subscriber_gender_code", "subscriber_relation_code", "subscriber_address_line1", "subscriber_address_city", "subscriber_address_state", "subscriber_address_zipcode" });
            sListOfCriticalColumnsByTableName["c_order_item"] = new List<string>(new string[] { "procedure_plan_code", "procedure_code", "body_part_code", "laterality_code", "active_flag" });
            sListOfCriticalColumnsByTableName["c_study_item"] = new List<string>(new string[] { "procedure_code", "body_part_code", "laterality_code", "insurance_service_type_code", "active_flag" });
        }
    }
}
