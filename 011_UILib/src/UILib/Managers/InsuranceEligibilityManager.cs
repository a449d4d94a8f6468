/*
 * Enriches insurance eligibility flag tooltips and handles flag clicks in worklist grids, through
 * static handlers attached to GridFlagCellElement events in the static constructor. When a flag
 * tooltip appears, at most one tracked background thread fetches the row's study or order data
 * through a cache keyed by fill mode and key. It then marshals back to the UI thread to build an
 * HTML summary and show the tooltip again. The row's DataTable ExtendedProperties "tooltip" and
 * "tooltipText" record which row already has detailed text, so later show events reuse it until
 * the hide handler clears both. Clicking a flag fetches fresh data and passes the eligibility
 * responses of the primary insurance and its request group to DisplayDetails.
 */
#define UI
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using TheArtOfDev.HtmlRenderer.WinForms;
using CommonLib;
using CommonLib.Interfaces;
using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;
using MainApp.Content.Registration.Insurance;

namespace UILib.Managers
{
    public partial class InsuranceEligibilityManager
    {
        /// <summary>
        /// Worker thread fetching data for the tooltip being shown; FlagTooltipShown aborts any
        /// earlier one before starting a new one, and the worker sets this field to null when it
        /// ends.
        /// </summary>
        static Thread mFlagTooltipShownGetData = null;
        /// <summary>
        /// Last-updated lookup memo used by GetStudyContainer, keyed as "s" or "o" plus the number
        /// so study 42 and order 42 stay distinct; the stored stamp is reused for 15 seconds after
        /// the check time.
        /// </summary>
        static string mLastKey = "";
        static DateTime mLastKeyCheck = DateTime.Now;
        static DateTimeOffset mLastKeyCheckResult = DateTimeOffset.Now;
        /// <summary>
        /// Maps "FillBy_key" strings to DTOCacheObject entries; writes and eviction happen under a
        /// lock on this table, and CleanUpOldItems trims it once it holds more than 30 entries.
        /// </summary>
        static Hashtable mHashOfStudyContainerDTOs = new Hashtable();

        static List<QueuedSubmitInsuranceCheck> wQueuedSubmitInsuranceCheck = new List<QueuedSubmitInsuranceCheck>();
        static bool mBlnInSubmitInsurance = false;

        static Hashtable wKeysToMonitor = new Hashtable();
        static Hashtable wKeysToMonitorDt = new Hashtable();

        static Hashtable wKeysStillActive = new Hashtable();

        static Hashtable wKeysToMonitorWithContainer = new Hashtable();
        static Thread wCheckingForResponseThread = null;

        public static Hashtable mKeysWeAreWaitingOn = new Hashtable();

        static Hashtable mRegOfChangeListeners = new Hashtable();

        static Hashtable sListOfCriticalColumnsByTableName = new Hashtable();

        static Hashtable wRowByThreadAboutToStart = new Hashtable();
        static System.Windows.Forms.Timer mDelayRowChangedTimer = new System.Windows.Forms.Timer();

        static bool mBlnInRowChangeTimmer = false;

        public static bool SusspendCheckingForResults = false;

        public static bool SusspendReverifyAll = false;

        /// <summary>
        /// Runs once when the type is first used, so each of the four handlers is attached a single
        /// time before the critical column list is built.
        /// </summary>
        static InsuranceEligibilityManager()
        {
            MainApp.WLFlags.GridColumn.GridFlagCellElement.BeforeFlagTooltipShown += GridFlagCellElement_BeforeFlagTooltipShown;
            MainApp.WLFlags.GridColumn.GridFlagCellElement.FlagClicked += GridFlagCellElement_FlagClicked;
            MainApp.WLFlags.GridColumn.GridFlagCellElement.FlagTooltipShown += GridFlagCellElement_FlagTooltipShown;
            MainApp.WLFlags.GridColumn.GridFlagCellElement.FlagTooltipHidden += GridFlagCellElement_FlagTooltipHidden;


            CreateListOfCriticalColumnsForInsuranceRelatedChanges();
        }

        /// <summary>
        /// Adjusts the text about to be shown: an unknown status clears the row markers and leaves
        /// the text alone, a row that already has detailed text gets that text back, and otherwise
        /// the quick first display is marked as pending.
        /// </summary>
        private static void GridFlagCellElement_BeforeFlagTooltipShown(HtmlToolTip aTooltip, Control aGrid, DataRow aWlDataRow, MainApp.WLFlags.GridColumn.GridFlagCellElement.AltToolTipDesc wAltDesc)
        {
            InsuranceEligiblityStatus wCurrentState = GetEligiblityStatusFromFlagTooltip(aTooltip);
            if (wCurrentState == InsuranceEligiblityStatus.NotKnown)
            {
                GridFlagCellElement_FlagTooltipHidden(aTooltip, aGrid, aWlDataRow);
                return;
            }

            // The stored detailed text is used only when the table's "tooltip" marker is this very
            // row, compared by reference, so hovering another row of the same table falls through.
            if (aWlDataRow.Table.ExtendedProperties.Contains("tooltip") && aWlDataRow.Table.ExtendedProperties["tooltip"] == aWlDataRow && aWlDataRow.Table.ExtendedProperties.Contains("tooltipText"))
            {
                wAltDesc.TooltipDesc = aWlDataRow.Table.ExtendedProperties["tooltipText"] as string;
                return;
            }

            string wBaseMsg = wAltDesc.TooltipDesc;
            // Quick display is detected as a first line containing a parenthesis and no bold tag;
            // e.g. "Status (2)" becomes "Status  ..." because (1) through (5) are removed and "
            // ..." appended. Those trailing dots are trimmed again by the post-thread display when
            // no summary can be built.
            if (wBaseMsg.Split('\n')[0].Contains("(") && !wBaseMsg.Contains("<b>"))
            {
                //we are the quick inital display, so remove the (1), (2) etc.  and at the ... at the end
                string wStripped = wBaseMsg.Replace("(1)", "").Replace("(2)", "").Replace("(3)", "").Replace("(4)", "").Replace("(5)", "");
                wAltDesc.TooltipDesc = wStripped + " ...";
            }

        }

        /// <summary>
        /// Dropping both markers makes the next FlagTooltipShown for the row start a new fetch
        /// instead of returning early.
        /// </summary>
        static void GridFlagCellElement_FlagTooltipHidden(HtmlToolTip aTooltip, Control aGrid, DataRow aWlDataRow)
        {
            if (aWlDataRow.Table.ExtendedProperties.Contains("tooltip"))
                aWlDataRow.Table.ExtendedProperties.Remove("tooltip");
            if (aWlDataRow.Table.ExtendedProperties.Contains("tooltipText"))
                aWlDataRow.Table.ExtendedProperties.Remove("tooltipText");
        }

        /// <summary>
        /// Runs on the worker thread; data is the object array built in FlagTooltipShown, in the
        /// order tooltip, grid, row, location. The slow fetch happens here and only the display
        /// step is marshalled to the grid's UI thread.
        /// </summary>
        private static void FlagTooltipShownGetDataThread(object data)
        {
            HtmlToolTip mHTT = null;

            try
            {
                mHTT = ((object[])data)[0] as HtmlToolTip;
                Control wGrid = ((object[])data)[1] as Control;
                DataRow wWlDataRow = ((object[])data)[2] as DataRow;
                Point wLocation = (Point)((object[])data)[3];

                WCFClient.ServiceReference.StudyContainer wStudyContainer = GetStudyContainer(wWlDataRow);

                // Invoke runs the display on the thread that owns the grid and waits for it to
                // finish, so the finally block runs only after the tooltip has been updated or the
                // call has failed.
                wGrid.Invoke(new Action<HtmlToolTip, Control, DataRow, Point, WCFClient.ServiceReference.StudyContainer>(GridFlagCellElement_FlagTooltipShownPostThreadDisplay), new object[] { mHTT, wGrid, wWlDataRow, wLocation, wStudyContainer});
            }
            catch (ThreadAbortException)
            {
                //Exit thread
                return;
            }
            catch (Exception e)
            {
                // An abort can also arrive wrapped as an inner exception; those are ignored and
                // only other failures are logged.
                if ((e.InnerException == null) || ((e.InnerException is ThreadAbortException) == false))
                {
                    Logger.WriteError("Unable to get Eligibility Tooltip Data: " + e.ToString());
                }
            }
            finally
            {
                mFlagTooltipShownGetData = null;
            }

        }

        /// <summary>
        /// Builds the detailed HTML for the row, shows it for 30000 ms (30 seconds) at the original
        /// location and records it on the row's table so the Before and Shown handlers reuse it for
        /// this row.
        /// </summary>
        static void GridFlagCellElement_FlagTooltipShownPostThreadDisplay(HtmlToolTip aTooltip, Control aGrid, DataRow aWlDataRow, Point wLocation, WCFClient.ServiceReference.StudyContainer wStudyContainer)
        {
            //making sure we didn't get here on a closed tooltip
            if (!(aTooltip.Tag.ToString().Equals("1") || aTooltip.Tag.ToString().Equals("2") || aTooltip.Tag.ToString().Equals("3") || aTooltip.Tag.ToString().Equals("4") || aTooltip.Tag.ToString().Equals("5") || aTooltip.Tag.ToString().Equals("6")))
            {
                return;
            }
            string wExistingToolTip = aTooltip.GetToolTip(aGrid);
            // An empty current tooltip also ends here, leaving nothing to enrich.
            if (wExistingToolTip.Length == 0)
            {
                return;
            }

            StringBuilder wSb = new StringBuilder();
            // The quick text is kept inside an HTML comment so it is carried in the markup without
            // being rendered; nothing is added for text that already starts with "<!--".
            if (!wExistingToolTip.StartsWith("<!--"))
            {
                wSb.Append("<!--");
                wSb.Append(wExistingToolTip);
                wSb.Append("-->\n");
            }

            // Only the lowest sequence_id link is summarised: the empty filter selects every link
            // row and sorting by sequence_id puts the first-ranked insurance at index 0. With no
            // link rows the result is just the wrapped quick text.
            DataRow[] wVisitXInsuranceRows = wStudyContainer.visit.c_visit_x_patient_insurance.Select("", "sequence_id");
            if (wVisitXInsuranceRows.Length > 0)
            {
                WCFClient.ServiceReference.Visit.c_visit_x_patient_insuranceRow wRow = (WCFClient.ServiceReference.Visit.c_visit_x_patient_insuranceRow)wVisitXInsuranceRows[0];
                foreach (WCFClient.ServiceReference.Patient.c_patient_insuranceRow wTableRow in wStudyContainer.patient.c_patient_insurance.Select("patient_insurance_key = " + wRow.patient_insurance_key))
                {
                    string wHtml = GetHtmlSummary(wTableRow, wStudyContainer);
                    // An empty summary discards everything built so far and falls back to the
                    // quick text with spaces and dots trimmed from both ends, e.g. "Status  ..."
                    // becomes "Status", and no further rows are read.
                    if (wHtml == "")
                    {
                        wSb.Clear();
                        wSb.Append(wExistingToolTip.Trim(' ', '.'));
                        break;
                    }

                    wSb.Append(wHtml);
                }
            }

            // The text is stored before the tooltip is shown again and the row marker is set
            // after, so the Before handler can return this text for this row on later shows.
            if (aWlDataRow.Table.ExtendedProperties.Contains("tooltipText"))
                aWlDataRow.Table.ExtendedProperties.Remove("tooltipText");
            aWlDataRow.Table.ExtendedProperties.Add("tooltipText", wSb.ToString());

            aTooltip.Hide(aGrid);
            aTooltip.Show(wSb.ToString(), aGrid, wLocation.X, wLocation.Y, 30000);

            if (aWlDataRow.Table.ExtendedProperties.Contains("tooltip"))
                aWlDataRow.Table.ExtendedProperties.Remove("tooltip");
            aWlDataRow.Table.ExtendedProperties.Add("tooltip", aWlDataRow);
        }

        /// <summary>
        /// Entry point when a flag tooltip appears: returns at once if this row already has
        /// detailed text, clears markers on an unknown status, and otherwise replaces any running
        /// fetch with a new worker.
        /// </summary>
        private static void GridFlagCellElement_FlagTooltipShown(HtmlToolTip aTooltip, Control aGrid, DataRow aWlDataRow, Point wLocation)
        {
            if (aWlDataRow.Table.ExtendedProperties.Contains("tooltip") && aWlDataRow.Table.ExtendedProperties["tooltip"] == aWlDataRow)
            {
                return;
            }

            InsuranceEligiblityStatus wCurrentState = GetEligiblityStatusFromFlagTooltip(aTooltip);
            if (wCurrentState == InsuranceEligiblityStatus.NotKnown)
            {
                GridFlagCellElement_FlagTooltipHidden(aTooltip, aGrid, aWlDataRow);
                return;
            }

            if (mFlagTooltipShownGetData != null)
            {
                // Aborting the older worker keeps only the latest hover's fetch running.
                mFlagTooltipShownGetData.Abort();
                mFlagTooltipShownGetData = null;
            }

            mFlagTooltipShownGetData = new Thread(FlagTooltipShownGetDataThread);
            mFlagTooltipShownGetData.Start(new object[] { aTooltip, aGrid, aWlDataRow, wLocation});
        }

        /// <summary>
        /// Loads the row's study container, preferring study_key when the column exists, is not
        /// null and is above -1, otherwise order_key; a row with neither gets a new empty
        /// StudyContainer. The DataStore last-updated stamp decides whether the cached DTO is still
        /// current.
        /// </summary>
        private static WCFClient.ServiceReference.StudyContainer GetStudyContainer(DataRow aWlDataRow)
        {
            string[] wTables = new string[] { "c_patient", "c_patient_phone", "c_patient_email", "c_user", "c_patient_security_question", "c_patient_insurance", "c_visit", "c_visit_x_patient_insurance", "c_eligibility_request", "c_eligibility_response", "c_order", "c_order_item", "c_study", "c_study_item" };

            int wKey = -1;
            string wKeyStr = "";

            WCFClient.ServiceReference.ActionTypesMainAction wMainAction = ActionTypesMainAction.RetrieveStudy;
            FillBy wFillBy = FillBy.StudyKey;

            DateTimeOffset wLastUpdated = DateTimeOffset.MinValue;

            if (aWlDataRow.Table.Columns.Contains("study_key") && aWlDataRow.IsNull("study_key") == false && ((int)aWlDataRow["study_key"]) > -1)
            {
                wKey = (int)aWlDataRow["study_key"];
                wKeyStr = "study_key";
                wMainAction = ActionTypesMainAction.RetrieveStudy;
                wFillBy = FillBy.StudyKey;

                // Within 15 seconds of the last check for the same key the stored stamp is reused
                // instead of asking DataStore again; e.g. hovering study 42 at t=0 and t=10s makes
                // one lookup, and at t=20s a second one.
                if (mLastKey.Equals("s" + wKey.ToString()) && DateTime.Now.Subtract(mLastKeyCheck).TotalSeconds < 15)
                {
                    wLastUpdated = mLastKeyCheckResult;
                }
                else
                {
                    wLastUpdated = DataStore.GetLastUpdatedByStudy(wKey).ToSystemDateTimeOffset();
                    mLastKey = "s" + wKey.ToString();
                    mLastKeyCheck = DateTime.Now;
                    mLastKeyCheckResult = wLastUpdated;
                }

            }
            else if (aWlDataRow.Table.Columns.Contains("order_key") && aWlDataRow.IsNull("order_key") == false)
            {
                wKey = (int)aWlDataRow["order_key"];
                wKeyStr = "order_key";

                wMainAction = ActionTypesMainAction.StudyCenterRetrieveOrder;
                wFillBy = FillBy.Order;

                if (mLastKey.Equals("o" + wKey.ToString()) && DateTime.Now.Subtract(mLastKeyCheck).TotalSeconds < 15)
                {
                    wLastUpdated = mLastKeyCheckResult;
                }
                else
                {
                    wLastUpdated = DataStore.GetLastUpdatedByOrder(wKey).ToSystemDateTimeOffset();

                    mLastKey = "o" + wKey.ToString();
                    mLastKeyCheck = DateTime.Now;
                    mLastKeyCheckResult = wLastUpdated;
                }

            }

            if (wKeyStr != "")
            {
                // The key joins the fill mode name and the number, so FillBy.StudyKey with 42
                // gives "StudyKey_42".
                string wHashKey = wFillBy.ToString() + "_" + wKey.ToString();
                DTOCacheObject wFoundInCache = (DTOCacheObject)mHashOfStudyContainerDTOs[wHashKey];
                if (wFoundInCache != null)
                {
                    lock (mHashOfStudyContainerDTOs)
                    {
                        // A stamp that differs from the one recorded at load time means the data
                        // changed, so the entry is dropped and fetched again below.
                        if (wFoundInCache.mLastUpdated != wLastUpdated)
                        {
                            mHashOfStudyContainerDTOs.Remove(wHashKey);
                            wFoundInCache = null;
                        }
                    }
                }

                if (wFoundInCache == null)
                {
                    // The fetch runs outside the lock; the lock is taken only to store the new
                    // entry and trim the table.
                    StudyContainerDTO wContainerToCheck = DataStore.GetBinaryStudyDataByKey(wMainAction, wFillBy, wKey.ToString(), wTables, false, Environment.MachineName);
                    wFoundInCache = new DTOCacheObject();
                    wFoundInCache.mStudyContainerDTO = wContainerToCheck;
                    wFoundInCache.mLastAccessed = DateTime.Now;
                    wFoundInCache.mLastUpdated = wLastUpdated;
                    wFoundInCache.mHashKey = wHashKey;

                    lock (mHashOfStudyContainerDTOs)
                    {
                        mHashOfStudyContainerDTOs[wFoundInCache.mHashKey] = wFoundInCache;
                        CleanUpOldItems();
                    }
                }

                wFoundInCache.mLastAccessed = DateTime.Now;
                // mLastAccessed is refreshed so eviction treats this entry as recent, and the
                // caller gets a container converted from DataStoreBase.MakeByteLevelCopyForCaching
                // of the cached DTO rather than from the cached DTO itself.
                return DataStoreBase.ConvertToStudyContainer(DataStoreBase.MakeByteLevelCopyForCaching(wFoundInCache.mStudyContainerDTO));
            }
            else
            {
                WCFClient.ServiceReference.StudyContainer wContainerToCheck = new WCFClient.ServiceReference.StudyContainer();
                return wContainerToCheck;
            }

        }

        /// <summary>
        /// Called with the cache lock held. Past 30 entries it gathers the distinct mLastAccessed
        /// times in ascending order, takes the time at index floor(distinct * 2 / 3) as the cutoff,
        /// and removes every entry accessed at or before that time.
        /// </summary>
        private static void CleanUpOldItems()
        {
            if (mHashOfStudyContainerDTOs.Count > 30)
            {
                //sorted by date
                SortedSet<DateTime> wItemsByDate = new SortedSet<DateTime>();

                foreach (string wHashKey in mHashOfStudyContainerDTOs.Keys)
                {
                    DTOCacheObject wFoundInCache = (DTOCacheObject)mHashOfStudyContainerDTOs[wHashKey];
                    if (wItemsByDate.Contains(wFoundInCache.mLastAccessed) == false)
                        wItemsByDate.Add(wFoundInCache.mLastAccessed);
                }

                //lets remove the 2/3rds of the oldest items
                int wItemsToKeep = (int)((double)wItemsByDate.Count * 2.0 / 3.0);
                int wCountToCheck = 0;

                // Example: 31 distinct times give index 20, so the 21st oldest time is the cutoff,
                // 21 entries go and 10 remain; if every entry shares one time the index is 0 and
                // all entries are removed.
                DateTime wLastDateToRemove = DateTime.MaxValue;
                foreach (DateTime wDtValue in wItemsByDate)
                {
                    if (wCountToCheck == wItemsToKeep)
                        wLastDateToRemove = wDtValue;
                    wCountToCheck++;
                }

                List<string> wHashValuesRemove = new List<string>();
                foreach (string wHashKey in mHashOfStudyContainerDTOs.Keys)
                {
                    DTOCacheObject wFoundInCache = (DTOCacheObject)mHashOfStudyContainerDTOs[wHashKey];
                    if (wFoundInCache.mLastAccessed <= wLastDateToRemove)
                    {
                        wHashValuesRemove.Add(wHashKey);
                    }
                }

                foreach (string wHashKey in wHashValuesRemove)
                {
                    mHashOfStudyContainerDTOs.Remove(wHashKey);
                }

            }
        }

        /// <summary>
        /// Replaces the whole table, so every DTO is fetched again on its next use.
        /// </summary>
        public static void ClearTooltipCache()
        {
            mHashOfStudyContainerDTOs = new Hashtable();
        }

        /// <summary>
        /// Opens the eligibility details for a clicked flag, fetching a fresh container straight
        /// from DataStore without the tooltip cache; the wait cursor stays until the finally block
        /// restores the default, including on each early return.
        /// </summary>
        static void GridFlagCellElement_FlagClicked(HtmlToolTip aTooltip, Control aGrid, DataRow aWlDataRow)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                InsuranceEligiblityStatus wCurrentState = GetEligiblityStatusFromFlagTooltip(aTooltip);
                if (wCurrentState == InsuranceEligiblityStatus.NotKnown)
                {
                    return;
                }

                // Same tables as the tooltip fetch, without c_user and
                // c_patient_security_question.
                string[] wTables = new string[] { "c_patient", "c_patient_phone", "c_patient_email", "c_patient_insurance", "c_visit", "c_visit_x_patient_insurance", "c_eligibility_request", "c_eligibility_response", "c_order", "c_order_item", "c_study", "c_study_item" };

                int wKey = -1;
                string wKeyStr = "";

                WCFClient.ServiceReference.ActionTypesMainAction wMainAction = ActionTypesMainAction.RetrieveStudy;
                FillBy wFillBy = FillBy.StudyKey;

                // Key choice matches GetStudyContainer: a valid study_key wins, otherwise
                // order_key; with neither, nothing is shown.
                if (aWlDataRow.Table.Columns.Contains("study_key") && aWlDataRow.IsNull("study_key") == false && ((int)aWlDataRow["study_key"]) > -1)
                {
                    wKey = (int)aWlDataRow["study_key"];
                    wKeyStr = "study_key";

                    wMainAction = ActionTypesMainAction.RetrieveStudy;
                    wFillBy = FillBy.StudyKey;

                }
                else if (aWlDataRow.Table.Columns.Contains("order_key") && aWlDataRow.IsNull("order_key") == false)
                {
                    wKey = (int)aWlDataRow["order_key"];
                    wKeyStr = "order_key";

                    wMainAction = ActionTypesMainAction.StudyCenterRetrieveOrder;
                    wFillBy = FillBy.Order;
                }

                if (wKeyStr != "")
                {

                    WCFClient.ServiceReference.StudyContainer wContainerToCheck = DataStoreBase.ConvertToStudyContainer(
                    DataStore.GetBinaryStudyDataByKey(wMainAction, wFillBy, wKey.ToString(), wTables, false, Environment.MachineName));

                    MultiStudyContainer wMultiContainerToCheck = new MultiStudyContainer();
                    wMultiContainerToCheck.Add(wContainerToCheck, false);

                    WCFClient.ServiceReference.Visit wVisitToCheck = wContainerToCheck.visit;
                    // Each following check ends quietly when a link in the chain is missing:
                    // visit, sequence 1 insurance link, patient insurance, request key, and a
                    // response with raw_result.
                    if (wVisitToCheck == null || wVisitToCheck.c_visit.Count == 0)
                        return;

                    // Only the insurance linked with sequence_id 1 is used, matched against the
                    // first visit row's key.
                    DataRow[] wFoundRows = wVisitToCheck.c_visit_x_patient_insurance.Select("visit_key = " + wVisitToCheck.c_visit[0].visit_key + " and sequence_id = 1");
                    if (wFoundRows == null || wFoundRows.Length == 0)
                        return;

                    var wVisitXPatientInsRow = wFoundRows[0] as WCFClient.ServiceReference.Visit.c_visit_x_patient_insuranceRow;
                    if (wVisitXPatientInsRow == null)
                        return;

                    WCFClient.ServiceReference.Patient.c_patient_insuranceRow wPatientInsRow = wContainerToCheck.patient.c_patient_insurance.FindBypatient_insurance_key(wVisitXPatientInsRow.patient_insurance_key);
                    if (wPatientInsRow == null)
                        return;

                    if (PFRHelper.HasEligiblityRequestKey(wVisitXPatientInsRow) == false)
                        return;

                    WCFClient.ServiceReference.Visit.c_eligibility_responseRow wEligibilityResponse = wVisitToCheck.c_eligibility_response.FindByeligibility_request_key(PFRHelper.GetEligiblityRequestKey(wVisitXPatientInsRow, DataRowVersion.Current));
                    if (wEligibilityResponse == null || wEligibilityResponse.Israw_resultNull())
                        return;

                    string wHTML = wEligibilityResponse.raw_result;
                    List<Tuple<string, DataRow, DataRow>> wAllRows = new List<Tuple<string, DataRow, DataRow>>();
                    // The primary response goes first; each tuple holds the raw result text, the
                    // request row and the response row.
                    wAllRows.Add(new Tuple<string, DataRow, DataRow>(wHTML, wEligibilityResponse.c_eligibility_requestRow, wEligibilityResponse));

                    // Group members are appended in display_order; a member whose request has no
                    // response row is skipped, while one with a null raw_result is added with an
                    // empty string because DBNull.ToString returns empty.
                    foreach (DataRow wEligibilityRequestGroupXRow in ((DataRow)wVisitXPatientInsRow).Table.DataSet.Tables["c_eligibility_request_group"].Select("eligibility_request_group_key = " + wVisitXPatientInsRow.eligibility_request_group_key, "display_order"))
                    {
                        var wEligibilityRequestRow = wVisitToCheck.c_eligibility_request.FindByeligibility_request_key((int)wEligibilityRequestGroupXRow["eligibility_request_key"]);
                        var wResponseRow = wVisitToCheck.c_eligibility_response.FindByeligibility_request_key((int)wEligibilityRequestGroupXRow["eligibility_request_key"]);
                        if (wResponseRow != null)
                        {
                            string wHtmlSub = wResponseRow["raw_result"].ToString();

                            wAllRows.Add(new Tuple<string, DataRow, DataRow>(wHtmlSub, wEligibilityRequestRow, wResponseRow));
                        }
                    }

                    DisplayDetails(wAllRows, aGrid, "", wContainerToCheck.visit.c_visit[0].visit_key);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }


    }
}
