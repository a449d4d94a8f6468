/*
 * Runs insurance-verification and pre-certification checks for study containers on the app side.
 * It builds an IVTCommonHelper from cached lookup data sets and settings, and that helper applies
 * the actual rules. The main SetIVAndPreCertRequired path also handles auto-authorization: it
 * saves the requests the helper created and rewrites the temporary negative request keys in the
 * container to the saved keys. It then checks for responses, either through a SignalR registration
 * plus a one-shot timer or through a repeating five-second timer per container.
 * CheckForLatestAutoCerts is the shared step that fetches missing responses, copies their results
 * onto certification rows and marks requests past the timeout. Lookups live in static fields that
 * InitLookups refreshes when their last-updated stamp changes; GetAllStudyCertRowsForTheVisit
 * gathers certification rows for the whole visit and caches the visit's studies in extended
 * properties.
 */
using CommonLib;
using CommonLib.Configuration;
using MainApp.Controls.SignalR;
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;

namespace UILib.Helpers
{
    public class IVTHelper
    {
        /// <summary>
        /// Static flag copied onto every helper that the SetIVAndPreCertRequired overloads build.
        /// Because it is static, a value set by one caller applies to every later call in the
        /// process until it is reset.
        /// </summary>
        public static bool SkipSetupOfChildRows = false;
        /// <summary>
        /// Re-entrancy guard keyed by container. It holds "Y" while SetIVAndPreCertRequired runs
        /// for that container, so a nested call for the same container returns at once. The finally
        /// block removes the entry.
        /// </summary>
        private static Hashtable mSetIVAndPreCertRequired = new Hashtable();

        /// <summary>
        /// Signal the need for IV, also for stuff like ANS processing
        /// </summary>
        /// <param name="aContainer"></param>
        public static void SetInsuranceVerificationRequired(StudyContainer aContainer)
        {
            var wCommonIVT = NewCommonIVT(aContainer);
            // Passes the container's ToArray() result with three positional flags; IVTCommonHelper
            // defines what those flags mean, so reorder them only against that method's signature.
            wCommonIVT.SetInsuranceVerificationRequired(aContainer.ToArray(), false, false, true);
        }


        /// <summary>
        /// This method will show the IVT and Precert Work list for the patient in aContainer passed
        /// </summary>
        /// <param name="aContainer"></param>
        public static void SetIVAndPreCertRequiredForSkipHasChangesCheck(StudyContainer aContainer)
        {
            // The third argument is a bool, so this resolves to the StudyContainer, bool, bool
            // overload. That overload sets up no auto-auth request saving, SignalR registration or
            // polling timers.
            SetIVAndPreCertRequired(aContainer, false, true);
        }

        /// <summary>
        /// Called from various users when changes have been made to studies
        /// </summary>
        public static void SetIVAndPreCertRequired(StudyContainer aContainer, System.Windows.Forms.Control wParentControl)
        {
            // Forwards with aForceOrderLevel false, so the helper decides the level itself rather
            // than being forced to order level.
            SetIVAndPreCertRequired(aContainer, false, wParentControl);
        }

        /// <summary>
        /// Maps a container to its repeating five-second timer, used when the patient has no saved
        /// key. A later call for the same container can find the earlier timer and dispose it
        /// instead of leaving two running.
        /// </summary>
        private static Hashtable wTimersByContainer = new Hashtable();
        /// <summary>
        /// Called from various users when changes have been made to studies
        /// </summary>
        public static void SetIVAndPreCertRequired(StudyContainer aContainer, bool aForceOrderLevel, System.Windows.Forms.Control wParentControl)
        {
            // When CtrHelper.GetContentBase returns a control, that control replaces the one
            // passed in. The SignalR registration and timer weak references below then bind to it;
            // on null the original control is kept.
            var wTmpControl = CtrHelper.GetContentBase(wParentControl);

            if (wTmpControl != null)
                wParentControl = wTmpControl;


            // A second call for a container already in progress, for example one triggered from
            // inside the helper, returns without doing anything.
            if ("Y".Equals(mSetIVAndPreCertRequired[aContainer]))
                return;

            mSetIVAndPreCertRequired[aContainer] = "Y";
            try
            {
                var wCommonIVT = NewCommonIVT(aContainer);
                // Unlike the bool overload, this path always has the helper run its has-changes
                // check.
                wCommonIVT.SkipHasChangedCheck = false;
                wCommonIVT.SkipSetupOfChildRows = SkipSetupOfChildRows;
                wCommonIVT.ProtocolEnabled = Config.ProtocolEnabled.CurrentValue;
                var wBlnStudyLevelTestsOnOrder = false;
                // Example: with any c_study row in status "?" or "Scheduled" the flag becomes
                // true. StudyStatusInScheduled below is still false unless AutoAuthEnabled is also
                // on.
                foreach (Study.c_studyRow wRow in aContainer.study.c_study.Select())
                {
                    if (wRow.status_code == "?" || wRow.status_code == "Scheduled")
                        wBlnStudyLevelTestsOnOrder = true;
                }
                wCommonIVT.AutoCertEnabled = Config.AutoAuthEnabled.CurrentValue;
                wCommonIVT.StudyStatusInScheduled = Config.AutoAuthEnabled.CurrentValue && wBlnStudyLevelTestsOnOrder;
                wCommonIVT.AutoCertStatus = Config.AutoAuthStatus.CurrentValue;
                wCommonIVT.AutoCertTimeout = Config.AutoAuthTimeout.CurrentValue;
                wCommonIVT.AutoCertEligibilityStatus = Config.AutoAuthEligibilityStatus.CurrentValue;
                var wLookupDataset = DataStoreBase.GetLookupDataSet<ParagraphConfig>();
                // The timeout message text comes from the paragraph config lookup. It is the same
                // text CheckForLatestAutoCerts writes into rows whose request timed out.
                wCommonIVT.AutoAuthTimeoutMessage = wLookupDataset.l_paragraph_config.FindByparagraph_config_code("AutoAuthTimeoutMessage").value;

                // Runs only when auto-auth is on, the order has no filler site, the patient has a
                // saved key (not negative) and the order has no LastSiteReferenced property yet.
                // Storing the property means the patient folder is read at most once per order
                // data set.
                if (Config.AutoAuthEnabled.CurrentValue && aContainer.order.c_order[0].Isfiller_site_codeNull() && (aContainer.patient.c_patient[0].patient_key > -1) && (!aContainer.order.ExtendedProperties.Contains("LastSiteReferenced")))
                {
                    var wTmpSet = WCFClient.DataStore.GetPatientFolder(aContainer.patient.c_patient[0].patient_key, new string[] { "site_code", "visit_key" }, true).Data;
                    // Keeps rows with a non-empty site_code and sorts them by visit_key
                    // descending, so element zero comes from the highest visit key that has a
                    // site.
                    var wPreviousSite = wTmpSet.Tables[0].Select("site_code is not null and len(site_code) > 0", "visit_key desc");
                    if (wPreviousSite.Length > 0)
                    {
                        aContainer.order.ExtendedProperties.Add("LastSiteReferenced", wPreviousSite[0]["site_code"].ToString());
                    }
                }

                // The request/response data set is assigned only when auto-auth is on. Every later
                // step that saves requests or polls for responses is guarded by a null test on it.
                if (Config.AutoAuthEnabled.CurrentValue)
                    wCommonIVT.AutoCertRequestResponseDS = new AutoCertRequestResponse();

                // The helper applies its rules to every data set of the container; any auto-auth
                // requests it creates land in AutoCertRequestResponseDS.
                wCommonIVT.SetIVAndPreCertRequired(aContainer.ToArray(), aForceOrderLevel);

                // Follow-up work runs only when the helper queued at least one request and there
                // is a control to tie listeners and timers to.
                if (wCommonIVT.AutoCertRequestResponseDS != null && wCommonIVT.AutoCertRequestResponseDS.Tables["c_auto_cert_request"].Rows.Count > 0 && wParentControl != null)
                {
                    // Patients with a saved key get a SignalR registration for
                    // "AutoCertResultCreated", which calls ProcessAutoCertResponse when results
                    // are pushed. Unsaved patients rely on the five-second polling timer below
                    // instead.
                    if (aContainer.patient.c_patient[0].patient_key > -1)
                        SignalRHelper.Register(wParentControl, aContainer.patient.c_patient[0].patient_key, aContainer.patient.c_patient[0].patient_id, aContainer.patient.c_patient[0].issuer_of_patient_id, "AutoCertResultCreated", -1, -1, "", ProcessAutoCertResponse, false);
                    // Saves the requests. The loops below treat each returned item's key as the
                    // temporary key used in the container and its value as the saved key. Example:
                    // key -3 with value 1207 turns every auto_cert_request_key of -3 into 1207.
                    var wListOfReqResp = DataStore.SaveAutoCertRequestResponse((AutoCertRequestResponse)wCommonIVT.AutoCertRequestResponseDS);

                    //Fix quickref table to replace temp negative keys with the actual auto auth key
                    if (aContainer.study.Tables.Contains("_PrevAutoCertsQuickRef"))
                    {
                        // Only negative keys are rewritten in the quick-ref table; other keys
                        // already refer to saved requests.
                        foreach (var wItem in wListOfReqResp)
                        {
                            if (wItem.key < 0)
                            {
                                // The filter is built by concatenating the integer key, so "-3"
                                // gives "auto_cert_request_key = -3".
                                foreach (DataRow wQuickRow in aContainer.study.Tables["_PrevAutoCertsQuickRef"].Select("auto_cert_request_key = " + wItem.key.ToString()))
                                {
                                    wQuickRow["auto_cert_request_key"] = wItem.value;
                                }
                            }
                        }
                    }

                    // The same rewrite is applied to the order data set's quick-ref table, which
                    // can exist alongside the study one or instead of it.
                    if (aContainer.order.Tables.Contains("_PrevAutoCertsQuickRef"))
                    {
                        foreach (var wItem in wListOfReqResp)
                        {
                            if (wItem.key < 0)
                            {
                                foreach (DataRow wQuickRow in aContainer.order.Tables["_PrevAutoCertsQuickRef"].Select("auto_cert_request_key = " + wItem.key.ToString()))
                                {
                                    wQuickRow["auto_cert_request_key"] = wItem.value;
                                }
                            }
                        }
                    }

                    // Certification rows in both the study and order data sets are rewritten for
                    // every returned item, not only negative ones. An item whose key equals its
                    // value leaves rows unchanged.
                    foreach (var wItem in wListOfReqResp)
                    {
                        foreach (DataRow wStudyRow in aContainer.study.c_study_item_certification.Select("auto_cert_request_key = " + wItem.key.ToString()))
                        {
                            wStudyRow["auto_cert_request_key"] = wItem.value;
                        }
                        foreach (DataRow wStudyRow in aContainer.order.c_order_item_certification.Select("auto_cert_request_key = " + wItem.key.ToString()))
                        {
                            wStudyRow["auto_cert_request_key"] = wItem.value;
                        }
                    }
                    // False means at least one request is still waiting for a response, so a timer
                    // is started to check again later.
                    if (!CheckForLatestAutoCerts(aContainer))
                    {
                        if (aContainer.patient.c_patient[0].patient_key > -1)
                        {
                            // One-shot timer, because Tmr_Tick disposes it on its first tick. It
                            // fires just after the configured timeout: a 30 second timeout gives
                            // 30*1000+200 = 30200 ms, so the final check sees requests already
                            // past their timeout.
                            var wTmr = new Timer();
                            // Weak references let the control and container be collected while the
                            // timer waits. The tick handlers stop when either target is gone.
                            wTmr.Tag = new object[] { new WeakReference(wParentControl), new WeakReference(aContainer) };
                            wTmr.Interval = Config.AutoAuthTimeout.CurrentValue * 1000 + 200;
                            wTmr.Tick += Tmr_Tick;
                            wTmr.Enabled = true;
                            wTmr.Start();
                        }
                        else
                        {
                            if (wParentControl != null)
                            {
                                //Check the start to see if this timer has already been created. This happens for bulk validate when validating across multiple studies directly.
                                if (wTimersByContainer[aContainer] != null)
                                {
                                    // Disposing the earlier timer stops its ticks, so only the new
                                    // timer keeps checking this container.
                                    var wOldTmr = (wTimersByContainer[aContainer]) as System.Windows.Forms.Timer;
                                    wOldTmr.Dispose();
                                    wTimersByContainer.Remove(wOldTmr);
                                }

                                var wTmr = new Timer();
                                wTmr.Tag = new object[] { new WeakReference(wParentControl), new WeakReference(aContainer) };
                                // Repeats every five seconds until the tick handler finds nothing
                                // pending, or finds that the control or container is gone.
                                wTmr.Interval = 5000;
                                wTmr.Tick += TmrNonPatientKeyVersionOfResponseCheck_Tick;
                                wTmr.Enabled = true;
                                wTmr.Start();

                                // Recorded so the tick handler can drop its own entry and a later
                                // call can find and replace this timer.
                                wTimersByContainer[aContainer] = wTmr;
                            }
                        }
                    }
                }
                else if (wCommonIVT.AutoCertRequestResponseDS != null)
                {
                    // No new request was queued, but earlier requests held in the container may
                    // have responses waiting. One check runs with no timer.
                    CheckForLatestAutoCerts(aContainer);
                }
            }
            finally
            {
                // Always clears the guard, even when the body threw, so later calls for this
                // container are not blocked. Any error from Remove is swallowed.
                try
                {
                    mSetIVAndPreCertRequired.Remove(aContainer);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// This timer is started if we dont have the patient key set and we try to validate. 
        /// This won't return date to us directly when the user is on the front application until they open the tab in the front app.
        /// But the application will look directly in the tables to see when the user opens the tab.
        /// This just looks to see if the response had been found yet or not.
        /// </summary>
        private static void TmrNonPatientKeyVersionOfResponseCheck_Tick(object sender, EventArgs e)
        {
            // The Tag holds the weak references to the control and the container, set when the
            // timer was created.
            var wTmr = (Timer)sender;
            var wData = (object[])wTmr.Tag;
            var wCtr = (((WeakReference)wData[0]).Target) as System.Windows.Forms.Control;
            var wSc = (((WeakReference)wData[1]).Target) as StudyContainer;
            // When the control is disposing or disposed, or either target was collected, the timer
            // is disposed and stops polling.
            if (wCtr == null || wCtr.IsDisposed || wCtr.Disposing || wSc == null)
            {
                // ReferenceEquals keeps a timer from removing a newer timer that replaced it for
                // the same container.
                if (wSc != null && ReferenceEquals(wTimersByContainer[wSc], wTmr))
                {
                    wTimersByContainer.Remove(wSc);
                }
                wTmr.Dispose();
                return;
            }

            // Polling stops once CheckForLatestAutoCerts reports nothing pending; otherwise the
            // timer ticks again five seconds later.
            if (CheckForLatestAutoCerts(wSc))
            {
                if (ReferenceEquals(wTimersByContainer[wSc], wTmr))
                {
                    wTimersByContainer.Remove(wSc);
                }
                wTmr.Dispose();
            }
        }

        /// <summary>
        /// Raised by the timer Did we receive results in the time alotted.  If we didnt receive results then throw up the error message box
        /// </summary>
        private static void Tmr_Tick(object sender, EventArgs e)
        {
            var wTmr = (Timer)sender;
            var wData = (object[])wTmr.Tag;
            // Disposing first makes this timer fire once at most, whatever the checks below
            // decide.
            wTmr.Dispose();
            //This has to come after the dispose so that the second timer gets stopped even if the control is disposed.
            var wCtr = (((WeakReference)wData[0]).Target) as System.Windows.Forms.Control;
            if (wCtr == null || wCtr.IsDisposed || wCtr.Disposing)
                return;

            var wSc = (((WeakReference)wData[1]).Target) as StudyContainer;
            if (wSc == null)
                return;
            // Final check after the timeout. Requests still without a response get the timeout
            // message, and the result is ignored because no further check is scheduled.
            CheckForLatestAutoCerts(wSc);
        }

        /// <summary>
        /// Makes the one-time fetch of a visit's studies in GetAllStudyCertRowsForTheVisit run
        /// serially; being public, other code can share the same lock.
        /// </summary>
        public static object mRetrievalLock = new object();
        /// <summary>
        /// Refreshes auto-auth results on the container's certification rows from local and service
        /// data. Returns false while any row with a known request still lacks a response, whether
        /// or not that request is past the timeout.
        /// </summary>
        private static bool CheckForLatestAutoCerts(StudyContainer aStudyContainer)
        {
            var wKeys = new List<int>();
            // The order data set is used when it carries an "order_level" extended property,
            // otherwise the study data set. The table name is derived by replacement, so at order
            // level c_study_item_certification becomes c_order_item_certification.
            System.Data.DataSet wDataset = aStudyContainer.order;
            string wOrderLevel = "order";
            if (!wDataset.ExtendedProperties.Contains("order_level"))
            {
                wOrderLevel = "study";
                wDataset = aStudyContainer.study;
            }
            var wTable = wDataset.Tables["c_study_item_certification".Replace("study", wOrderLevel)];

            var wRowsByReqKey = new Hashtable();

            // Adds an untyped "Auto Auth" display column on first use, so results and timeout
            // messages have somewhere to go.
            if (!wTable.Columns.Contains("Auto Auth"))
                wTable.Columns.Add("Auto Auth");
            // Rows already marked "Timed Out" are skipped. The rest are indexed by request key,
            // and keys with no local response are collected for one batch fetch.
            foreach (var wRow in wTable.Select("auto_cert_request_key is not null and ([Auto Auth] <> 'Timed Out' or [Auto Auth] is null)"))
            {
                // The cast requires auto_cert_request_key to hold an int; the filter above has
                // already excluded nulls.
                var wKey = (int)wRow["auto_cert_request_key"];
                if (wDataset.Tables["c_auto_cert_response"].Select("auto_cert_request_key = " + wKey).Length == 0)
                {
                    wKeys.Add(wKey);
                }
                // When several rows share a request key, the later row replaces the earlier one in
                // the index, so only that row receives the response below.
                wRowsByReqKey[wKey] = wRow;
            }

            var wIsTimed = true;
            // The service is called only when some request has no response locally.
            if (wKeys.Count > 0)
            {
                var wLookup = DataStoreBase.GetLookupDataSet<PreCertDetails>();
                var wNewData = (AutoCertRequestResponse)WCFClient.DataStore.GetAutoCertRequestResponseByKeys(wKeys.ToArray()).Data;
                foreach (AutoCertRequestResponse.c_auto_cert_requestRow wReqRow in wNewData.c_auto_cert_request.Select())
                {
                    // Each fetched request, indication and response row is loaded only if no row
                    // with the same keys exists. LoadDataRow with true accepts the row, so loaded
                    // rows are not treated as pending edits.
                    if (wDataset.Tables["c_auto_cert_request"].Select("auto_cert_request_key = " + wReqRow.auto_cert_request_key.ToString()).Length == 0)
                    {
                        wDataset.Tables["c_auto_cert_request"].LoadDataRow(wReqRow.ItemArray, true);
                    }

                    foreach (var wIndicationRow in wReqRow.Getc_auto_cert_request_indicationRows())
                    {
                        if (wDataset.Tables["c_auto_cert_request_indication"].Select("auto_cert_request_key = " + wIndicationRow.auto_cert_request_key.ToString()
                            + " and indication_key = " + wIndicationRow.indication_key.ToString()).Length == 0)
                        {
                            wDataset.Tables["c_auto_cert_request_indication"].LoadDataRow(wIndicationRow.ItemArray, true);
                        }
                    }

                    foreach (var wRespRow in wReqRow.Getc_auto_cert_responseRows())
                    {
                        if (wDataset.Tables["c_auto_cert_response"].Select("auto_cert_request_key = " + wRespRow.auto_cert_request_key.ToString()).Length == 0)
                        {
                            wDataset.Tables["c_auto_cert_response"].LoadDataRow(wRespRow.ItemArray, true);
                        }

                        // Finds the certification row indexed above under this response's request
                        // key.
                        var wStudyRow = (DataRow)wRowsByReqKey[wRespRow.auto_cert_request_key];
                        //Only touch the row if we got a result back for that tests precert
                        if (wStudyRow["precert_detail_code"].ToString().Length == 0 || wLookup.l_precert_detail.FindByprecert_detail_code(wStudyRow["precert_detail_code"].ToString()).used_for_auto_cert_flag == "Y")
                        {
                            // The verification notes become the visible Auto Auth text whenever
                            // the row's detail code is empty or is flagged for auto cert.
                            DataSetHelper.SetValue(wStudyRow, "Auto Auth", wRespRow["verification_notes"]);
                            // A response counts as a result when it was sent or carries a precert
                            // detail code. Otherwise the row's detail code is cleared and its
                            // status set to the first AutoAuthStatus entry.
                            if (wRespRow.sent_flag == "Y" || !wRespRow.Isprecert_detail_codeNull())
                            {
                                if (wRespRow["expiration_date"].ToString().Length > 0)
                                {
                                    DataSetHelper.SetValue(wStudyRow, "expiration_date", wRespRow.expiration_date);
                                }
                                if (wRespRow["precert_number"].ToString().Length > 0)
                                {
                                    DataSetHelper.SetValue(wStudyRow, "pre_certification_number", wRespRow.precert_number);
                                }
                                // Detail codes the lookup does not know leave the row's detail
                                // code and status untouched; only the expiration date and number
                                // are copied.
                                if (wLookup.l_precert_detail.FindByprecert_detail_code(wRespRow["precert_detail_code"].ToString()) != null)
                                {
                                    if (wStudyRow.Table.Columns.Contains("PrevPreCertStatusToApplyingPrecertDetails"))
                                        DataSetHelper.SetValue(wStudyRow, "PrevPreCertStatusToApplyingPrecertDetails", DBNull.Value);
                                    string wPreCertStatusToAssign = "";
                                    if (wLookup.l_precert_detail.FindByprecert_detail_code(wRespRow["precert_detail_code"].ToString())["precert_status_to_assign_on_save"].ToString().Length > 0)
                                    {
                                        wPreCertStatusToAssign = wLookup.l_precert_detail.FindByprecert_detail_code(wRespRow["precert_detail_code"].ToString())["precert_status_to_assign_on_save"].ToString();
                                    }

                                    // AutoAuthStatus is treated as a comma-separated list, and
                                    // wrapping both sides in commas matches whole entries only.
                                    // Example: "Pending,Submitted" becomes ",Pending,Submitted,";
                                    // status "Pending" matches ",Pending,", so the detail code is
                                    // cleared, while "Pend" does not match and the code is copied.
                                    if (("," + Config.AutoAuthStatus.CurrentValue.Trim() + ",").Contains("," + wPreCertStatusToAssign + ","))
                                    {
                                        DataSetHelper.SetValue(wStudyRow, "precert_detail_code", DBNull.Value);
                                    }
                                    else
                                    {
                                        DataSetHelper.SetValue(wStudyRow, "precert_detail_code", wRespRow["precert_detail_code"]);
                                    }

                                    // An empty status-to-assign leaves pre_cert_status as it was.
                                    if (wPreCertStatusToAssign.Length > 0)
                                    {
                                        DataSetHelper.SetValue(wStudyRow, "pre_cert_status", wPreCertStatusToAssign);
                                    }
                                    if (wStudyRow.Table.Columns.Contains("PrevPreCertStatusToApplyingPrecertDetails"))
                                        DataSetHelper.SetValue(wStudyRow, "PrevPreCertStatusToApplyingPrecertDetails", DBNull.Value);
                                }
                            }
                            else
                            {
                                DataSetHelper.SetValue(wStudyRow, "precert_detail_code", DBNull.Value);
                                // Example: a setting of ",Pending,Submitted" splits to "Pending"
                                // and "Submitted" once empty entries are removed, so the row gets
                                // "Pending".
                                DataSetHelper.SetValue(wStudyRow, "pre_cert_status", Config.AutoAuthStatus.CurrentValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0]);
                            }
                        }
                    }
                }
            }

            // A second pass over every row with a request key, including timed-out ones, decides
            // the return value and refreshes the display text. Rows whose text contains "missing"
            // or "failed to submit", in any case, are left alone.
            foreach (var wStudyRow in wTable.Select("auto_cert_request_key is not null"))
            {
                if (!wStudyRow["Auto Auth"].ToString().ToLower().Contains("missing")
                    && !wStudyRow["Auto Auth"].ToString().ToLower().Contains("failed to submit"))
                {
                    var wKey = (int)wStudyRow["auto_cert_request_key"];
                    // No response yet. If the request row is loaded, its age decides between
                    // timing out and waiting; a request row that is not loaded leaves the result
                    // unchanged.
                    if (wDataset.Tables["c_auto_cert_response"].Select("auto_cert_request_key = " + wKey.ToString()).Length == 0)
                    {
                        if (wDataset.Tables["c_auto_cert_request"].Select("auto_cert_request_key = " + wKey.ToString()).Length > 0)
                        {
                            var wRequestRow = wDataset.Tables["c_auto_cert_request"].Select("auto_cert_request_key = " + wKey.ToString())[0];
                            // Example: with a 30 second timeout, a request last updated 45 seconds
                            // ago gets the timeout message, while one updated 20 seconds ago is
                            // left as is. Both still count as waiting. The cast requires
                            // last_updated to hold a DateTimeOffset.
                            if (DateTimeOffset.Now.Subtract((DateTimeOffset)wRequestRow["last_updated"]).TotalSeconds > Config.AutoAuthTimeout.CurrentValue)
                            {
                                if (!wStudyRow["Auto Auth"].ToString().ToLower().Contains("missing")
                                    && !wStudyRow["Auto Auth"].ToString().ToLower().Contains("failed to submit"))
                                {
                                    var wLookup = DataStoreBase.GetLookupDataSet<ParagraphConfig>();
                                    var wAuthStatus = wLookup.l_paragraph_config.FindByparagraph_config_code("AutoAuthTimeoutMessage").value;
                                    DataSetHelper.SetValue(wStudyRow, "Auto Auth", wAuthStatus);
                                }
                                wIsTimed = false;
                            }
                            else
                            {
                                wIsTimed = false;
                            }
                        }
                    }
                    else
                    {
                        // A response exists locally, so its verification notes replace the display
                        // text, even if another path loaded the response.
                        if (!wStudyRow["Auto Auth"].ToString().ToLower().Contains("missing")
                            && !wStudyRow["Auto Auth"].ToString().ToLower().Contains("failed to submit"))
                        {
                            DataSetHelper.SetValue(wStudyRow, "Auto Auth", wDataset.Tables["c_auto_cert_response"].Select("auto_cert_request_key = " + wKey.ToString())[0]["verification_notes"]);
                        }
                    }
                }
            }
            // True only if no row with a loaded request was found without a response.
            return wIsTimed;
        }
       
        /// <summary>
        /// When a new auto cert response/request set is recieved, update the containers with the data
        /// </summary>
        private static void ProcessAutoCertResponse(SignalRHelper.RegistrationStruct arg1, List<string> arg2)
        {
            // The registration carries the control that was passed to SignalRHelper.Register; the
            // string list is not used here.
            var wCtr = arg1.mCtr;
            if (wCtr == null || wCtr.IsDisposed || wCtr.Disposing)
                return;

            // Checks every container reachable from that control, so pushed results land in the
            // same data sets the screen displays.
            foreach (var wSc in GetStudyContainers(wCtr))
            {
                CheckForLatestAutoCerts(wSc);
            }
        }

        /// <summary>
        /// Uses reflection on the control's runtime type to read the studyContainer,
        /// StudyContainerFromDB and MultiStudyContainer properties, collecting each distinct
        /// container once. Missing properties and null values are skipped, so a control with none
        /// of them yields an empty array.
        /// </summary>
        private static StudyContainer[] GetStudyContainers(Control ctr)
        {
            var wListOfStudyCont = new List<StudyContainer>();
            //Find the parent control that has the studycontainer so we have a reference to it so we can modify its columns. We cant modify it from this thread since it is filled on the UI thread.
            var wPropertyInfo = ctr.GetType().GetProperty("studyContainer", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if (wPropertyInfo != null)
            {
                var wTmpSc = wPropertyInfo.GetValue(ctr, null) as StudyContainer;
                if (wTmpSc != null && !wListOfStudyCont.Contains(wTmpSc))
                {
                    wListOfStudyCont.Add(wTmpSc);
                }
            }
            wPropertyInfo = ctr.GetType().GetProperty("StudyContainerFromDB", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if (wPropertyInfo != null)
            {
                var wTmpSc = wPropertyInfo.GetValue(ctr, null) as StudyContainer;
                if (wTmpSc != null && !wListOfStudyCont.Contains(wTmpSc))
                {
                    wListOfStudyCont.Add(wTmpSc);
                }
            }
            // With no binding flags, GetProperty searches public properties, both instance and
            // static.
            wPropertyInfo = ctr.GetType().GetProperty("MultiStudyContainer");
            if (wPropertyInfo != null)
            {
                var wMulti = wPropertyInfo.GetValue(ctr) as MultiStudyContainer;
                if (wMulti != null)
                {
                    foreach (var wTmpSc in wMulti.ToArray())
                    {
                        if (!wListOfStudyCont.Contains(wTmpSc))
                        {
                            wListOfStudyCont.Add(wTmpSc);
                        }
                    }
                }
            }

            return wListOfStudyCont.ToArray();
        }

        /// <summary>
        /// Lighter path: sets the protocol, has-changes and child-row flags and runs the helper. No
        /// auto-auth requests are saved and no listeners or timers are set up.
        /// </summary>
        public static void SetIVAndPreCertRequired(WCFClient.ServiceReference.StudyContainer aContainer, bool aForceOrderLevel, bool aSkipHasChanged)
        {
            var wCommonIVT = NewCommonIVT(aContainer);

            wCommonIVT.ProtocolEnabled = Config.ProtocolEnabled.CurrentValue;
            wCommonIVT.SkipHasChangedCheck = aSkipHasChanged;
            wCommonIVT.SkipSetupOfChildRows = SkipSetupOfChildRows;

            wCommonIVT.SetIVAndPreCertRequired(aContainer.ToArray(), aForceOrderLevel);
        }

        /// <summary>
        /// Create a new instance of common IVT to use from app side
        /// </summary>
        public static CommonLib.IVTCommonHelper NewCommonIVT(WCFClient.ServiceReference.StudyContainer aStudyContainer)
        {
            // Refreshes the cached lookups first, so every helper receives data sets matching the
            // store's latest stamps.
            InitLookups();
            var wCommonIVT = new IVTCommonHelper();
            // A static handler is attached to each new helper, and its warnings are shown in a
            // message box.
            wCommonIVT.Warning += wCommonIVT_Warning;
            wCommonIVT.mScheduleGroup = mScheduleGroup;
            wCommonIVT.mOrganization = mOrganization;
            wCommonIVT.mModality = mModality;
            //We dont currently have patient insurance names in the app, so we need to make sure that the insurance for at least the given patient is available for the onscreen portion of validation.
            if (aStudyContainer != null && aStudyContainer.patient != null && aStudyContainer.patient.c_patient_insurance.Count > 0)
            {
                // Loads carrier rows into the shared mCarrier data set one carrier code at a time,
                // so the helper can resolve this patient's insurances.
                foreach (Patient.c_patient_insuranceRow wRow in aStudyContainer.patient.c_patient_insurance.Select())
                {
                    WCFClient.ServiceReference.Carrier.InitCarriersByCarrierCode(mCarrier, new string[] { wRow.carrier_code });
                }
            }
            wCommonIVT.mCarrierDS = mCarrier;
            wCommonIVT.mDSProcedures = mProcedureCode;
            wCommonIVT.mBillingCode = mBillingCode;
            wCommonIVT.mPreCertDetails = mPreCertDetails;
            wCommonIVT.mPreCertContract = mPrecertContract;
            wCommonIVT.mProtocolRules = mProtocolRules;
            wCommonIVT.mProtocolStatus = mProtocolStatus;
            // Visit-wide certification rows. On first use this can fetch all studies of the visit
            // from the service and cache them on the container.
            wCommonIVT.mPrecertDataRows = GetAllStudyCertRowsForTheVisit(aStudyContainer);
            // Reads the study data set that GetAllStudyCertRowsForTheVisit, called just above, may
            // have cached; it is null when nothing was cached.
            wCommonIVT.mAllOtherStudies = aStudyContainer.study.ExtendedProperties["wScAllStudiesDS"] as DataSet;
            // Unlike the static lookups, this data set is requested from the store on every call.
            wCommonIVT.mInsuranceVerificationRequired = (InsuranceVerificationRequired)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.InsuranceVerificationRequired.DataSetName).Data;
            wCommonIVT.mAlreadyWarnedofNonBillingCodeProcedures = aStudyContainer.mAlreadyWarnedofNonBillingCodeProcedures;
            wCommonIVT.SelfPayAppearOnIVTWL = Config.SelfPayAppearOnIVTWL.CurrentValue;

            // Repeats the carrier load without the count test; with no insurance rows the loop
            // does nothing.
            if (aStudyContainer != null && aStudyContainer.patient != null)
            {
                foreach (Patient.c_patient_insuranceRow wRow in aStudyContainer.patient.c_patient_insurance.Select())
                {
                    WCFClient.ServiceReference.Carrier.InitCarriersByCarrierCode(mCarrier, new string[] { wRow.carrier_code });
                }
            }

            return wCommonIVT;
        }

        /// <summary>
        /// Receives helper warnings and passes them to RadMessageBoxHelper with an OK button and an
        /// exclamation icon.
        /// </summary>
        static void wCommonIVT_Warning(string aMessage)
        {
            RadMessageBoxHelper.BeginShowMessageBox(aMessage, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Exclamation, null);
        }


        /// <summary>
        /// Each lookup is cached with the last-updated stamp it was loaded at; MinValue with null
        /// means not loaded yet. The caches are static, so every helper in the process shares the
        /// same instances.
        /// </summary>
        private static DateTimeOffset mLastUpdatedScheduleGroup = DateTimeOffset.MinValue;
        private static ScheduleGroup mScheduleGroup = null;
        private static DateTimeOffset mLastUpdatedModality = DateTimeOffset.MinValue;
        private static Modality mModality = null;
        private static DateTimeOffset mLastUpdatedOrganization = DateTimeOffset.MinValue;
        private static Organization mOrganization = null;
        private static DateTimeOffset mLastUpdatedCarrier = DateTimeOffset.MinValue;
        private static Carrier mCarrier = null;
        private static DateTimeOffset mLastUpdatedProcedureCode = DateTimeOffset.MinValue;
        private static ProcedureCode mProcedureCode = null;
        private static DateTimeOffset mLastUpdatedPreCertContract = DateTimeOffset.MinValue;
        private static PreCertContract mPrecertContract = null;
        private static DateTimeOffset mLastUpdatedProtocolRules = DateTimeOffset.MinValue;
        private static ProtocolRules mProtocolRules = null;
        private static DateTimeOffset mLastUpdatedProtocolStatus = DateTimeOffset.MinValue;
        private static ProtocolStatus mProtocolStatus = null;
        private static DateTimeOffset mLastUpdatedBillingCode = DateTimeOffset.MinValue;
        private static BillingCode mBillingCode = null;
        private static DateTimeOffset mLastUpdatedPreCertDetails = DateTimeOffset.MinValue;
        private static PreCertDetails mPreCertDetails= null;

        /// <summary>
        /// Ensure our lookup sets are all up-to-date.
        /// </summary>
        private static void InitLookups()
        {
            // Each block reloads when the store's stamp differs from the cached one in either
            // direction, or when nothing is cached yet. Equal stamps keep the existing instance.
            var wDateTimeNew = DataStoreBase.GetLookupDataSetLastUpdated(WCFClient.DSRef.Modality.DataSetName);
            if (wDateTimeNew.CompareTo(mLastUpdatedModality) != 0 || mModality == null)
            {
                mLastUpdatedModality = wDateTimeNew;
                mModality = (WCFClient.ServiceReference.Modality)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.Modality.DataSetName).Data;
            }

            wDateTimeNew = DataStoreBase.GetLookupDataSetLastUpdated(WCFClient.DSRef.Organization.DataSetName);
            if (wDateTimeNew.CompareTo(mLastUpdatedOrganization) != 0 || mOrganization == null)
            {
                mLastUpdatedOrganization = wDateTimeNew;
                mOrganization = (WCFClient.ServiceReference.Organization)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.Organization.DataSetName).Data;
            }

            wDateTimeNew = DataStoreBase.GetLookupDataSetLastUpdated(WCFClient.DSRef.ScheduleGroup.DataSetName);
            if (wDateTimeNew.CompareTo(mLastUpdatedScheduleGroup) != 0 || mScheduleGroup == null)
            {
                mLastUpdatedScheduleGroup = wDateTimeNew;
                mScheduleGroup = (WCFClient.ServiceReference.ScheduleGroup)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.ScheduleGroup.DataSetName).Data;
            }

            wDateTimeNew = DataStoreBase.GetLookupDataSetLastUpdated(WCFClient.DSRef.Carrier.DataSetName);
            if (wDateTimeNew.CompareTo(mLastUpdatedCarrier) != 0 || mCarrier == null)
            {
                mLastUpdatedCarrier = wDateTimeNew;
                mCarrier = (WCFClient.ServiceReference.Carrier)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.Carrier.DataSetName).Data;
            }

            wDateTimeNew = DataStoreBase.GetLookupDataSetLastUpdated(WCFClient.DSRef.ProcedureCode.DataSetName);
            if (wDateTimeNew.CompareTo(mLastUpdatedProcedureCode) != 0 || mProcedureCode == null)
            {
                mLastUpdatedProcedureCode = wDateTimeNew;
                mProcedureCode = (WCFClient.ServiceReference.ProcedureCode)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.ProcedureCode.DataSetName).Data;
            }

            // These five lookups use the type name as the data set name and load through the
            // generic getter.
            wDateTimeNew = DataStoreBase.GetLookupDataSetLastUpdated(typeof(WCFClient.ServiceReference.PreCertContract).Name);
            if (wDateTimeNew.CompareTo(mLastUpdatedPreCertContract) != 0 || mPrecertContract == null)
            {
                mLastUpdatedPreCertContract = wDateTimeNew;
                mPrecertContract = DataStoreBase.GetLookupDataSet<PreCertContract>();
            }

            wDateTimeNew = DataStoreBase.GetLookupDataSetLastUpdated(typeof(WCFClient.ServiceReference.ProtocolRules).Name);
            if (wDateTimeNew.CompareTo(mLastUpdatedProtocolRules) != 0 || mProtocolRules == null)
            {
                mLastUpdatedProtocolRules = wDateTimeNew;
                mProtocolRules = DataStoreBase.GetLookupDataSet<ProtocolRules>();
            }

            wDateTimeNew = DataStoreBase.GetLookupDataSetLastUpdated(typeof(WCFClient.ServiceReference.ProtocolStatus).Name);
            if (wDateTimeNew.CompareTo(mLastUpdatedProtocolStatus) != 0 || mProtocolStatus == null)
            {
                mLastUpdatedProtocolStatus = wDateTimeNew;
                mProtocolStatus = DataStoreBase.GetLookupDataSet<ProtocolStatus>();
            }

            wDateTimeNew = DataStoreBase.GetLookupDataSetLastUpdated(typeof(WCFClient.ServiceReference.BillingCode).Name);
            if (wDateTimeNew.CompareTo(mLastUpdatedBillingCode) != 0 || mBillingCode == null)
            {
                mLastUpdatedBillingCode = wDateTimeNew;
                mBillingCode = DataStoreBase.GetLookupDataSet<BillingCode>();
            }

            wDateTimeNew = DataStoreBase.GetLookupDataSetLastUpdated(typeof(WCFClient.ServiceReference.PreCertDetails).Name);
            if (wDateTimeNew.CompareTo(mLastUpdatedPreCertDetails) != 0 || mPreCertDetails == null)
            {
                mLastUpdatedPreCertDetails = wDateTimeNew;
                mPreCertDetails = DataStoreBase.GetLookupDataSet<PreCertDetails>();
            }
            
        }


        /// <summary>
        /// Modify or create a new table for display/reference purposes on an order level for what IVT and precert administrative information is required for the order.
        /// 
        /// Modify or create a new table for display/reference purposes on a study level for what IVT and precert administrative information is required for the order.
        /// </summary>
        /// <param name="aContainer"></param>
        public static void SetupStudyOrOrderItemTables(StudyContainer aContainer)
        {
            // The helper builds the tables for every data set of the container, with its flag
            // false and no extra argument.
            var wCommonIVT = NewCommonIVT(aContainer);
            wCommonIVT.SetupStudyOrOrderItemTables(aContainer.ToArray(), false, null);
        }

        /// <summary>
        /// Updates the parent precert field when someone modifies the precert of a child row,  Will only update the precertificaiton code or status if they are null
        /// or when localMyStudiesOnly is false, if we didnt find a precert for one of the studies that was not added in this session.
        /// </summary>
        public static void UpdateParentPreCertField(StudyContainer aContainer, bool mStudyLevel)
        {

            // The container's data sets and the level flag go straight to the helper, which
            // performs the update.
            var commonIVT = NewCommonIVT(aContainer);
            commonIVT.UpdateParentPreCertField(aContainer.ToArray(), mStudyLevel);
        }

        /// <summary>
        /// Get all the precert data for all the other studies for this visit
        /// </summary>
        public static List<DataRow> GetAllStudyCertRowsForTheVisit(WCFClient.ServiceReference.StudyContainer sc)
        {
            var wCertRows = new List<DataRow>();
            // The container's own rows come first; with no base container they are added directly,
            // not copied to the external table.
            PopulateStudyItemRows(sc, wCertRows, null);
            // Lookup ancillaries needed.
            // No orders to merge (nothing to show)
            if (sc != null && sc.visit.c_visit[0].visit_key > -1)
            {
                StudyContainer wAllStudySc = null;
                // Ancilliaries can't be part of the same group as the studies.
                //
                // Note: we use the c_visit table here because the c_study and h_visit are blank sometimes.
                if (sc.study != null && sc.study.ExtendedProperties.Contains("wScAllStudies"))
                {
                    //Use current stored copy of studies since we made changes to it in ordering. Is this seriously fast enough every time through??
                    wAllStudySc = (StudyContainer)sc.study.ExtendedProperties["wScAllStudies"];
                }
                else if (sc.GetExtendedPropertyDS("wScAllStudies") != null)
                {
                    //Use current stored copy of studies since we made changes to it in ordering. Is this seriously fast enough every time through??
                    wAllStudySc = new WCFClient.ServiceReference.StudyContainer();
                    // Wraps a data set returned by GetExtendedPropertyDS in a new container that
                    // holds only the study data set.
                    wAllStudySc.study = (WCFClient.ServiceReference.Study)sc.GetExtendedPropertyDS("wScAllStudies");
                }
                else
                {
                    // The check is repeated inside the lock, so two callers racing here fetch the
                    // visit's studies only once.
                    lock (mRetrievalLock)
                    {
                        if (sc.study != null && sc.study.ExtendedProperties.Contains("wScAllStudies"))//Only retrieve once
                        {
                            //Use current stored copy of studies since we made changes to it in ordering. Is this seriously fast enough every time through??
                            wAllStudySc = (StudyContainer)sc.study.ExtendedProperties["wScAllStudies"];
                        }
                        else
                        {
                            // Only these tables are requested for the visit's studies.
                            var wOrderChildTables = new string[] { "c_patient", "c_visit", "c_order", "c_study", "c_study_item", "c_study_item_certification" };
                            wAllStudySc = WCFClient.DataStore.GetStudyDataByKey(WCFClient.ServiceReference.ActionTypesMainAction.SetVisitIVTAndPreCertRequired, WCFClient.ServiceReference.FillBy.VisitKey, sc.visit.c_visit[0].visit_key.ToString(), wOrderChildTables, false, Environment.MachineName);
                            if (sc.study == null)
                                sc.study = new WCFClient.ServiceReference.Study();
                            // Both the data set and the container are cached on sc.study. Later
                            // calls reuse them, and NewCommonIVT reads the data set.
                            sc.study.ExtendedProperties["wScAllStudiesDS"] = wAllStudySc.study;
                            sc.study.ExtendedProperties["wScAllStudies"] = wAllStudySc;
                        }
                    }
                }

                // Studies in the multi-container's negative-keyed containers are set to Cancelled
                // in the visit copy, so PopulateStudyItemRows skips them. ReadOnly is cleared
                // first so the write is allowed; the change persists in the cached copy.
                if (wAllStudySc != null && sc.MultiStudyContainer != null && sc.MultiStudyContainer.NegativeCount() > 0)
                {
                    foreach (var wTmpSc in sc.MultiStudyContainer.ToNegativeArray())
                    {
                        if (wTmpSc.study != null)
                        {
                            foreach (Study.c_studyRow wStudy in wTmpSc.study.c_study.Select())
                            {
                                foreach (Study.c_studyRow wVisStudyRows in wAllStudySc.study.c_study.Select("study_key = " + wStudy.study_key.ToString()))
                                {
                                    wVisStudyRows.Table.Columns["status_code"].ReadOnly = false;
                                    DataSetHelper.SetValue(wVisStudyRows, "status_code", "Cancelled");
                                }
                            }
                        }
                    }
                }

                // Adds the visit's other studies as external rows, with sc as the base so studies
                // already in sc are skipped.
                PopulateStudyItemRows(wAllStudySc, wCertRows, sc);
            }

            // Fallback: when nothing was collected and the container has no studies, every
            // order-level certification row is used, without an active filter.
            if (wCertRows.Count == 0)
            {
                if (sc.study == null || sc.study.c_study.Rows.Count == 0)
                {
                    if (sc.order != null && sc.order.c_order_item_certification != null)
                    {
                        foreach (var wOrderCertRow in sc.order.c_order_item_certification.Select())
                        {
                            wCertRows.Add(wOrderCertRow);
                        }
                    }
                }
            }
            return wCertRows;
        }

        /// <summary>
        /// Step thru the order and study for certification rows to be processed by IVT and Precert methods .
        /// </summary>
        public static void PopulateStudyItemRows(WCFClient.ServiceReference.StudyContainer aSc, List<DataRow> wCertRows, WCFClient.ServiceReference.StudyContainer aBaseStudyContainer)
        {
            //We shouldn't be here without a study
            if (aSc == null || aSc.study == null)
                return;
            // Only active certification rows whose study item is not marked "N" are considered.
            foreach (Study.c_study_item_certificationRow wRow in aSc.study.c_study_item_certification.Select("active_flag = 'Y'"))
            {
                if (wRow != null)
                {
                    var wItemRow = aSc.study.c_study_item.FindBystudy_item_key(wRow.study_item_key);
                    if (wItemRow != null && wItemRow.active_flag != "N")
                    {
                        var wStudyRow = wItemRow.c_studyRow;
                        var wSkipStudyRow = false;
                        // With a base container, studies the base already holds are skipped,
                        // matched by study_key or by a base row's original_study_key, because the
                        // base supplies those rows itself.
                        if (aBaseStudyContainer != null)
                        {
                            //If this study is from one of the studies for the order, and it hasn't been removed, skip it.  By passing in the same study twice during merge orders, this was readding all procedures for all studies a second time.
                            //  It is possible that there are new procedures for this study that will be added when the order is saved.
                            foreach (Study.c_studyRow wRowFromCurrentStudies in aBaseStudyContainer.study.c_study.Select())
                            {
                                // Example: base rows with study keys 10 and 11, where 11 has
                                // original_study_key 7. A visit study with key 7 or 10 is skipped,
                                // and key 12 is kept.
                                if (!wStudyRow.study_key.Equals(wRowFromCurrentStudies.study_key))
                                {
                                    if (wRowFromCurrentStudies.Isoriginal_study_keyNull())
                                    {
                                        continue;
                                    }
                                    else if (!wStudyRow.study_key.Equals(wRowFromCurrentStudies.original_study_key))
                                    {
                                        continue;
                                    }
                                }
                                wSkipStudyRow = true;
                            }

                            // The same match is run against the containers stored under
                            // NegMultiStudyArray on the base study data set.
                            if (aBaseStudyContainer.study.ExtendedProperties.Contains("NegMultiStudyArray"))//Check the visits too
                            {
                                foreach (var wCont in (StudyContainer[])aBaseStudyContainer.study.ExtendedProperties["NegMultiStudyArray"])
                                {
                                    foreach (Study.c_studyRow wRowFromCurrentStudies in wCont.study.c_study.Select())
                                    {
                                        if (!wStudyRow.study_key.Equals(wRowFromCurrentStudies.study_key))
                                        {
                                            if (wRowFromCurrentStudies.Isoriginal_study_keyNull())
                                            {
                                                continue;
                                            }
                                            else if (!wStudyRow.study_key.Equals(wRowFromCurrentStudies.original_study_key))
                                            {
                                                continue;
                                            }
                                        }
                                        wSkipStudyRow = true;
                                    }
                                }
                            }
                        }
                        if (!wSkipStudyRow)
                        {
                            //We dont care about studies in these statuses
                            if (!wStudyRow.status_code.StartsWith("Cancel") && wStudyRow.status_code != "Discontinued" && wStudyRow.status_code != "Void")
                            {
                                // Studies held by another container in the base's multi-container
                                // are skipped as well, since that container contributes them.
                                if (aBaseStudyContainer != null && aBaseStudyContainer.MultiStudyContainer != null)
                                {
                                    var wShouldSkip = false;
                                    foreach (var wMultiStudyCont in aBaseStudyContainer.MultiStudyContainer.ToArray())
                                    {
                                        if (!ReferenceEquals(wMultiStudyCont, aBaseStudyContainer) && wMultiStudyCont.study != null)
                                        {
                                            foreach (Study.c_studyRow wMultiStudyRow in wMultiStudyCont.study.c_study.Select())
                                            {
                                                if (wMultiStudyRow.study_key == wStudyRow.study_key)
                                                {
                                                    wShouldSkip = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (wShouldSkip)
                                        continue;
                                }
                                // Rows reached through a base container are external and are
                                // copied into the visit's ExternalStudyItemCertifications table;
                                // the container's own rows are collected as they are.
                                var wExternal = false;
                                if (aBaseStudyContainer != null)
                                {
                                    wExternal = true;
                                }
                                AddStudyItemCertRow(wCertRows, wRow, wExternal, aBaseStudyContainer);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts a copy in the given container's external table without collecting it. wSrcVisit,
        /// when given, replaces the base visit key on the copy.
        /// </summary>
        public static void AddStudyItemCertRowToExternalStudyTempTable(WCFClient.ServiceReference.Study.c_study_item_certificationRow wRow, WCFClient.ServiceReference.StudyContainer aStudyContainerWithExternalStudyTempTable, WCFClient.ServiceReference.Visit.c_visitRow wSrcVisit = null)
        {
            AddStudyItemCertRow(null, wRow, true, aStudyContainerWithExternalStudyTempTable, wSrcVisit);
        }

        public static void AddStudyItemCertRow(List<DataRow> wCertRows, WCFClient.ServiceReference.Study.c_study_item_certificationRow wRow, bool aBlnExternalRow, WCFClient.ServiceReference.StudyContainer aBaseStudyContainer, WCFClient.ServiceReference.Visit.c_visitRow wSrcVisit = null)
        {
            if (aBlnExternalRow)
            {
                DataTable wTable = null;
                // Created on first use with the source row's columns plus study_key, modality,
                // procedure and visit key, keyed on study_item_key and billing_code. Its
                // wStudyItemCertRows property collects the source rows behind the copies.
                if (!aBaseStudyContainer.visit.Tables.Contains("ExternalStudyItemCertifications"))
                {
                    wTable = new DataTable("ExternalStudyItemCertifications");
                    wTable.ExtendedProperties.Add("wStudyItemCertRows", new List<WCFClient.ServiceReference.Study.c_study_item_certificationRow>());
                    aBaseStudyContainer.visit.Tables.Add(wTable);
                    foreach (DataColumn wCol in wRow.Table.Columns)
                    {
                        wTable.Columns.Add(wCol.ColumnName, wCol.DataType);
                    }
                    wTable.Columns.Add("study_key", typeof(Int32));
                    wTable.Columns.Add("scheduled_modality_code");
                    wTable.Columns.Add("procedure_code");
                    wTable.Columns.Add("visit_key", typeof(Int32));
                    wTable.PrimaryKey = new DataColumn[] { wTable.Columns["study_item_key"], wTable.Columns["billing_code"] };
                }
                else
                {
                    wTable = aBaseStudyContainer.visit.Tables["ExternalStudyItemCertifications"];
                }


                // A new copy is made when the study item has no "orig:" marker or no row matches
                // its item key and billing code; otherwise the existing copy is reused. Example:
                // item 42 with code "A1" is copied on the first call and reused on the next.
                // Quotes in the code are doubled for the filter.
                if (!wTable.ExtendedProperties.Contains("orig:" + wRow["study_item_key"].ToString()) || wTable.Select("study_item_key = " + wRow["study_item_key"]?.ToString() + " and billing_code = '" + wRow["billing_code"].ToString().Replace("'", "''") + "'").Length == 0)
                {
                    // A marker left without a matching row is removed, so it can be set again for
                    // the new copy.
                    if (wTable.ExtendedProperties.Contains("orig:" + wRow["study_item_key"].ToString()))
                    {
                        wTable.ExtendedProperties.Remove("orig:" + wRow["study_item_key"].ToString());
                    }
                    // Adds any columns the source table has gained since the external table was
                    // created.
                    foreach (DataColumn wCol in wRow.Table.Columns)
                    {
                        if (!wTable.Columns.Contains(wCol.ColumnName))
                        {
                            wTable.Columns.Add(wCol.ColumnName, wCol.DataType);
                        }
                    }
                    var wMyNewRow = wTable.NewRow();
                    foreach (DataColumn wCol in wRow.Table.Columns)
                    {
                        wMyNewRow[wCol.ColumnName] = wRow[wCol.ColumnName];
                    }

                    // Study key, procedure and modality come from the parent study item and study
                    // rows. The visit key defaults to the base visit unless wSrcVisit is given.
                    wMyNewRow["study_key"] = wRow.c_study_itemRow.study_key;
                    wMyNewRow["procedure_code"] = wRow.c_study_itemRow["procedure_code"];
                    wMyNewRow["scheduled_modality_code"] = wRow.c_study_itemRow.c_studyRow["scheduled_modality_code"];
                    wMyNewRow["visit_key"] = aBaseStudyContainer.visit.c_visit[0].visit_key;
                    if (wSrcVisit != null)
                    {
                        wMyNewRow["visit_key"] = wSrcVisit.visit_key;
                    }


                    wTable.Rows.Add(wMyNewRow);
                    // The marker maps the item key to its source study item row and signals later
                    // calls that the copy exists.
                    if (!wTable.ExtendedProperties.Contains("orig:" + wMyNewRow["study_item_key"].ToString()))
                    {
                        wTable.ExtendedProperties.Add("orig:" + wMyNewRow["study_item_key"].ToString(), wRow.c_study_itemRow);
                    }
                    // AcceptChanges leaves the copies Unchanged, so they do not show up as pending
                    // edits of the visit data set.
                    wTable.AcceptChanges();
                    if (wCertRows != null)
                    {
                        var wListOfCertRows = (List<WCFClient.ServiceReference.Study.c_study_item_certificationRow>)wTable.ExtendedProperties["wStudyItemCertRows"];
                        if (!wListOfCertRows.Contains(wRow))
                        {
                            wListOfCertRows.Add(wRow);
                        }
                        wCertRows.Add(wMyNewRow);
                    }
                }
                else
                {
                    // Reuse path: finds the existing copy for this item key and billing code.
                    if (wTable.Select("study_item_key = " + wRow["study_item_key"]?.ToString() + " and billing_code = '" + wRow["billing_code"].ToString().Replace("'", "''") + "'").Length > 0)
                    {
                        var wInnerRow = wTable.Select("study_item_key = " + wRow["study_item_key"]?.ToString() + " and billing_code = '" + wRow["billing_code"].ToString().Replace("'", "''") + "'")[0];
                        // When the copy has a cost, it is written back to the source row and to
                        // matching rows in both cached all-studies copies, along with service type
                        // and taxonomy. An empty cost changes nothing.
                        if (wInnerRow["cost"].ToString().Length > 0)
                        {
                            wRow["cost"] = wInnerRow["cost"];
                            if (aBaseStudyContainer.study.ExtendedProperties.Contains("wScAllStudiesDS"))
                            {
                                var wAllStudies = (WCFClient.ServiceReference.Study)aBaseStudyContainer.study.ExtendedProperties["wScAllStudiesDS"];
                                var wRows = wAllStudies.c_study_item_certification.Select("study_item_key = " + wInnerRow["study_item_key"]?.ToString() + " and billing_code = '" + wInnerRow["billing_code"].ToString().Replace("'", "''") + "'");
                                if (wRows.Length > 0)
                                {
                                    foreach (var wMyRow in wRows)
                                    {
                                        DataSetHelper.SetValue(wMyRow, "cost", wInnerRow["cost"]);
                                        DataSetHelper.SetValue(wMyRow, "insurance_service_type_code", wInnerRow["insurance_service_type_code"]);
                                        DataSetHelper.SetValue(wMyRow, "taxonomy", wInnerRow["taxonomy"]);
                                    }
                                }
                            }
                            if (aBaseStudyContainer.study.ExtendedProperties.Contains("wScAllStudies"))
                            {
                                var wAllStudies = (StudyContainer)aBaseStudyContainer.study.ExtendedProperties["wScAllStudies"];
                                var wRows = wAllStudies.study.c_study_item_certification.Select("study_item_key = " + wInnerRow["study_item_key"]?.ToString() + " and billing_code = '" + wInnerRow["billing_code"].ToString().Replace("'", "''") + "'");
                                if (wRows.Length > 0)
                                {
                                    foreach (var wMyRow in wRows)
                                    {
                                        DataSetHelper.SetValue(wMyRow, "cost", wInnerRow["cost"]);
                                        DataSetHelper.SetValue(wMyRow, "insurance_service_type_code", wInnerRow["insurance_service_type_code"]);
                                        DataSetHelper.SetValue(wMyRow, "taxonomy", wInnerRow["taxonomy"]);
                                    }
                                }
                            }
                        }
                        // The existing copy is collected, not the source row.
                        if (wCertRows != null)
                        {
                            wCertRows.Add(wInnerRow);
                        }
                    }
                }
            }
            else
            {
                // Non-external rows are collected unchanged; with a null list nothing happens.
                if (wCertRows != null)
                    wCertRows.Add(wRow);
            }
        }

        /// <summary>
        /// Certification rows for this order
        /// </summary>
        private static List<DataRow> GetOrderLevelPrecertDataRows(StudyContainer aContainer)
        {
            // Collects order-level rows whose certification and parent order item are both active.
            // ReviewPrecertStatus uses them when the container has no studies.
            var wCertRows = new List<DataRow>();
            foreach (Order.c_order_item_certificationRow wRow in aContainer.order.c_order_item_certification.Select("active_flag = 'Y'")) // 9.13.2008(I added : where active_flag='Y'. When an StudyItem was set to 'N', it was still considered and has become required. My solution was to Avoid Disabled)
            {
                if (wRow.c_order_itemRow.active_flag == "Y")// 9.13.08: if active_flag='N', it has to be avoided.
                {
                    wCertRows.Add(wRow);
                }
            }
            return wCertRows;
        }

        /// <summary>
        /// After slightly rewriting this method(which has been rarely requested, thus potentially unused), the ProcEditor method has been replaced with the wlstprecert one in As.HandleProcWorkListEvents()
        /// </summary>
        /// <param name="wStudyContainer"></param>
        internal static void ReviewPrecertStatus(WCFClient.ServiceReference.StudyContainer wStudyContainer)
        {
            // Derives the primary insurance's pre_cert_status from the helper.
            var wCommonIVT = NewCommonIVT(wStudyContainer);

            var wMultiStudyContainer = new CommonLib.DataSetList(wStudyContainer.ToArray());
            // The result is used as an index into the c_visit_x_patient_insurance rows; a negative
            // value leaves them untouched.
            var wIndex = CommonLib.IVTCommonHelper.FindPrimaryInsurance(wMultiStudyContainer);
            if (wIndex > -1)
            {
                // With studies present, the helper's study-level rows are used and true is passed.
                // Otherwise order-level rows replace the helper's precert rows and false is
                // passed.
                if (wStudyContainer.study != null && wStudyContainer.study.c_study != null && wStudyContainer.study.c_study.Select().Length > 0)
                {
                    wStudyContainer.visit.c_visit_x_patient_insurance.Select()[wIndex]["pre_cert_status"] = wCommonIVT.GetMostSignificantPreCertStatus(wMultiStudyContainer, true);
                }
                else
                {
                    wCommonIVT.mPrecertDataRows = IVTHelper.GetOrderLevelPrecertDataRows(wStudyContainer);
                    wStudyContainer.visit.c_visit_x_patient_insurance.Select()[wIndex]["pre_cert_status"] = wCommonIVT.GetMostSignificantPreCertStatus(wMultiStudyContainer, false);
                }
            }
        }
    }
}
