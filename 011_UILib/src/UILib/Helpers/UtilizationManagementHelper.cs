/*
 * Decides and records utilization-management (UM) state for the orders in a StudyContainer's typed
 * DataSets: which items need review, which are finalized at once by the STAT bypass or a
 * gold-carded requester, and when an order counts as complete, cancelled or schedulable.
 * SetupOrderForUtilizationManagement drives this. DoesCarrierRequireUM stores the primary
 * carrier's medical group code in a static field, and DoesProcedureCodeRequireUM then reads it to
 * match authorization rules per billing code and patient age. Static fields also hold lookups and
 * a shared rule DataView whose RowFilter each caller rewrites. The other methods read the flags
 * Setup writes, build display text and check configured default codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;
using CommonLib;
using CommonLib.Exceptions;
using CommonLib.Configuration;
using CommonLib.Helpers;

using Localization;

namespace UILib.Helpers
{
    /// <summary>
    /// Every member is static, so what one call leaves in the static fields stays there for the
    /// next call in the process. In particular, the medical group code and the rule-view filter set
    /// while one container is evaluated are still there when another container is evaluated later.
    /// </summary>
    public class UtilizationManagementHelper
    {
        /// <summary>
        /// Carrier lookup last loaded by DoesCarrierRequireUM. It is reassigned on every call and
        /// read nowhere else in this class.
        /// </summary>
        private static Carrier aCarrier = null;
        /// <summary>
        /// Loaded together with aAuthRules on first need, by SetupOrderForUtilizationManagement or
        /// DoesProcedureCodeRequireUM, and then reused. aAuthRules is one view over
        /// l_authorization_rules whose RowFilter each caller overwrites before reading.
        /// GetUMCoverageDetails replaces the view with a new one.
        /// </summary>
        private static MedicalGroup aMedicalGroup = null;
        private static DataView aAuthRules = null;
        /// <summary>
        /// DoesCarrierRequireUM sets this to the primary carrier's medical group code, or to an
        /// empty string when there is none. DoesProcedureCodeRequireUM builds its rule filter from
        /// it, so the carrier check for a container must run before its procedures are evaluated.
        /// </summary>
        private static string aMedicalGroupCode = null;

        /// <summary>
        /// Scratch references. The lookup helpers below reload each one from DataStore before every
        /// use, so nothing relies on their values between calls.
        /// </summary>
        private static UMStatus aUMStatus = null;
        private static UMCoverage aUMCoverage = null;
        private static UMResolution aUMResolution = null;
        private static BodyPart aBodyPart = null;
        private static Laterality aLaterality = null;
        private static ProcedureCode aProcedureCode = null;
        private static CanceledStudyReason aCanceledStudyReason = null;

        /// <summary>
        /// While true, C_order_item_ColumnChanged shows no coverage warning, whatever value is
        /// written. It is set only through the IsSenderScheduleFrom property.
        /// </summary>
        private static bool mIsSenderScheduleFrom = false;

        /// <summary>
        /// Bookkeeping for GetStudyContainerByOrderKey: the last order key checked (stored with an
        /// "o" prefix), when it was checked, and the last-updated stamp the server returned. The
        /// stamp is reused for the same key for up to 15 seconds.
        /// </summary>
        private static string mLastKey = "";
        private static DateTime mLastKeyCheck = DateTime.Now;
        private static DateTimeOffset mLastKeyCheckResult = DateTimeOffset.Now;

        public static bool IsSenderScheduleFrom
        {
            get { return mIsSenderScheduleFrom; }
            set { mIsSenderScheduleFrom = value; }
        }

        /// <summary>
        /// Flags each order item for UM review or finalizes it automatically, then stamps the
        /// order-level required, complete and date fields. Orders already UM-complete only have
        /// their still-open items re-evaluated; other orders are fully evaluated when the carrier
        /// requires UM, and are cleared of UM data when it does not.
        /// </summary>
        public static void SetupOrderForUtilizationManagement(StudyContainer aStudyContainer)
        {
            // With no order DataSet there is nothing to evaluate, and no handler is attached.
            if (aStudyContainer.order == null)
                return;

            // Removing the handler before adding it keeps exactly one subscription, however many
            // times this method runs on the same table. Removing a handler that is not attached
            // does nothing.
            aStudyContainer.order.c_order_item.ColumnChanged -= C_order_item_ColumnChanged;
            aStudyContainer.order.c_order_item.ColumnChanged += C_order_item_ColumnChanged;

            // Must run before anything below reads aMedicalGroupCode, because it resets that
            // static field and fills it for this container's primary carrier.
            bool wCarrierRequiresUM = DoesCarrierRequireUM(aStudyContainer);

            // initialize previously completed order
            if (aStudyContainer.order.c_order[0].um_complete_flag == "Y")
            {
                // Only items that are active, not yet finalized and carry a procedure code are
                // re-evaluated. If there are none, the method returns and leaves the order as it
                // is.
                DataRow[] wOpenOrderItemRows = aStudyContainer.order.c_order_item.Select("active_flag = 'Y' and um_finalized_date is null and procedure_code is not null");
                if (wOpenOrderItemRows.Count() == 0)
                    return;

                // Extra untyped column used as a per-item marker. It is added on first use so that
                // the indexer writes below do not fail on a table that lacks it.
                if (!aStudyContainer.order.c_order_item.Columns.Contains("UMGoldCardAutoApproveFlag"))
                    aStudyContainer.order.c_order_item.Columns.Add("UMGoldCardAutoApproveFlag");

                foreach (Order.c_order_itemRow wOrderItemRow in wOpenOrderItemRows)
                {
                    // Reset first, so an item ends with Y only when the gold-card path below
                    // actually applies the gold-card default to it.
                    wOrderItemRow["UMGoldCardAutoApproveFlag"] = "N";
                    Tuple<bool, string> wProcedureCodeRequiresUM = DoesProcedureCodeRequireUM(wOrderItemRow.procedure_code, aStudyContainer);
                    if (wProcedureCodeRequiresUM.Item1)
                    {
                        // STAT bypass: with the bypass setting on, a STAT order's item is
                        // finalized by "system" at once. This needs the configured default STAT
                        // status to exist and be active; otherwise the item is left untouched in
                        // this pass.
                        if (wOrderItemRow.c_orderRow.exam_stat_flag == "Y" && Config.UMBypassSTAT.CurrentValue)
                        {
                            if (Config.UMDefaultSTATStatusCode != null && VerifyUMDefaultSTATStatusCode())
                            {
                                wOrderItemRow.um_flag = "Y";
                                if (wOrderItemRow.Isum_status_codeNull())
                                {
                                    // Only a null status is filled, so a status a reviewer already
                                    // set is kept.
                                    wOrderItemRow.um_status_code = Config.UMDefaultSTATStatusCode.CurrentValue;
                                }
                                if (wOrderItemRow.Isum_resolution_codeNull() && VerifyUMDefaultSTATResolutionCode())
                                {
                                    wOrderItemRow.um_resolution_code = Config.UMDefaultSTATResolutionCode.CurrentValue;
                                }
                                wOrderItemRow.um_finalized_date = DateTime.Now;

                                // The finalizing-user column is read-only in the table, and
                                // writing to it would throw. The flag is lifted just for this
                                // write and then restored to its earlier value.
                                bool wOrigReadOnly = aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly;
                                aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly = false;
                                wOrderItemRow.um_finalized_by_user_id = "system";
                                aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly = wOrigReadOnly;

                                // Zero hours marks an automatic finalization. MarkOrderUMComplete
                                // computes review hours only while this field is still null, so
                                // the item keeps zero.
                                wOrderItemRow.um_final_status_hours = 0;
                            }
                        }
                        else if (!wOrderItemRow.c_orderRow.IsNull(aStudyContainer.order.c_order.requested_by_person_keyColumn.ColumnName) && IsProviderGoldCarded(wOrderItemRow.c_orderRow.requested_by_person_key) && Config.UMGoldCardAutoApprove.CurrentValue)
                        {
                            // Gold-card path: the order's requesting person key must be non-null,
                            // that person's gold_card_flag must be Y, and the auto-approve setting
                            // must be on. The default gold-card status must also verify before
                            // anything is written.
                            if (Config.UMDefaultGoldCardStatusCode != null && VerifyUMDefaultGoldCardStatusCode())
                            {
                                wOrderItemRow.um_flag = "Y";
                                // Besides filling a null status, this replaces a status still
                                // equal to GetInitialUMStatus(). An item that was only waiting at
                                // the initial status therefore takes the gold-card default, while
                                // any other status set earlier is kept.
                                if (wOrderItemRow.Isum_status_codeNull() || wOrderItemRow.um_status_code == GetInitialUMStatus())
                                {
                                    wOrderItemRow.um_status_code = Config.UMDefaultGoldCardStatusCode.CurrentValue;
                                }
                                if (wOrderItemRow.Isum_resolution_codeNull() && VerifyUMDefaultGoldCardResolutionCode())
                                {
                                    wOrderItemRow.um_resolution_code = Config.UMDefaultGoldCardResolutionCode.CurrentValue;
                                }
                                wOrderItemRow.um_finalized_date = DateTime.Now;

                                bool wOrigReadOnly = aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly;
                                aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly = false;
                                wOrderItemRow.um_finalized_by_user_id = "system";
                                aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly = wOrigReadOnly;

                                wOrderItemRow.um_final_status_hours = 0;
                                // This is the only place in this pass that sets the marker to Y.
                                wOrderItemRow["UMGoldCardAutoApproveFlag"] = "Y";
                            }
                        }
                        else
                        {
                            // Manual review path. The item is flagged, and it gets the initial
                            // status and a received date only where these are missing. The
                            // required and request-received dates come from now unless an earlier
                            // date is already stored.
                            wOrderItemRow.um_flag = "Y";
                            if (wOrderItemRow.Isum_status_codeNull())
                            {
                                wOrderItemRow.um_status_code = GetInitialUMStatus();
                            }
                            if (wOrderItemRow.Isum_received_dateNull())
                            {
                                wOrderItemRow.um_received_date = DateTime.Now;
                            }

                            // DateTime.Now converts implicitly to the DateTimeOffset the date
                            // setters take, using the local offset.
                            DateTime wUMRequiredDate = DateTime.Now;
                            SetUMRequiredDate(wOrderItemRow.c_orderRow, wUMRequiredDate);
                            SetRequestReceivedDate(wOrderItemRow, wUMRequiredDate);
                        }
                    }
                }
            }
            else
            {
                // If no order row is complete, and none is pending with flagged items, the order's
                // required flag and every item's received date are cleared before re-evaluation.
                if (!ConfirmUMRequiredFlag(aStudyContainer.order))
                {
                    ResetOrderForUtilizationManagement(aStudyContainer);
                }

                // After DoesCarrierRequireUM the group code is a string, possibly empty, so in
                // practice this branch depends on the carrier's um_required_flag.
                if (wCarrierRequiresUM && aMedicalGroupCode != null)
                {
                    if (aMedicalGroup == null || aAuthRules == null)
                    {
                        aMedicalGroup = (MedicalGroup)DataStore.GetLookupDataSet(DSRef.MedicalGroup.DataSetName).Data;
                        aAuthRules = new DataView(aMedicalGroup.l_authorization_rules);
                    }
                    // Filters the shared rule view to this medical group. Quotes in the code are
                    // doubled so the filter expression stays valid. DoesProcedureCodeRequireUM
                    // replaces this filter for each billing code anyway.
                    aAuthRules.RowFilter = aMedicalGroup.l_authorization_rules.medical_group_codeColumn.ColumnName.ToString() + " = '" + aMedicalGroupCode.Replace("'", "''") + "'";

                    int wNumberOfOrderItems = 0;
                    // Items are walked by index over the whole item table, which holds the items
                    // of every order in the container.
                    wNumberOfOrderItems = aStudyContainer.order.c_order_item.Count;

                    if (!aStudyContainer.order.c_order_item.Columns.Contains("UMGoldCardAutoApproveFlag"))
                        aStudyContainer.order.c_order_item.Columns.Add("UMGoldCardAutoApproveFlag");

                    for (int wIndex = 0; wIndex < wNumberOfOrderItems; wIndex++)
                    {
                        // Deleted rows, inactive items, and items linked to an active study item
                        // whose study is discontinued, cancelled or complete are not changed.
                        if (aStudyContainer.order.c_order_item[wIndex].RowState != DataRowState.Deleted && 
                            aStudyContainer.order.c_order_item[wIndex].active_flag.ToString() != ReferenceValues.No &&
                            !IsStudyFinished(aStudyContainer, aStudyContainer.order.c_order_item[wIndex]))
                        {
                            // The EMR check is made per order: it is true when any active item of
                            // the order has a procedure_description. It decides both the
                            // procedure-code fallback and which date starts the UM clock.
                            bool wIsEMR_Order = IsEMR_Order(aStudyContainer.order.c_order_item[wIndex].c_orderRow);

                            // Empty when the item has no code and, for EMR orders, no active
                            // linked study item has one either. Such an item gets no UM evaluation
                            // and no coverage code.
                            string wProcedureCode = GetProcedureCode(aStudyContainer, aStudyContainer.order.c_order_item[wIndex], wIsEMR_Order);

                            aStudyContainer.order.c_order_item[wIndex]["UMGoldCardAutoApproveFlag"] = "N";

                            if (wProcedureCode != "")
                            {
                                // Item1 tells whether a matching rule requires authorization.
                                // Item2 is the coverage code to store, and it is used below even
                                // when Item1 is false.
                                Tuple<bool, string> wProcedureCodeRequiresUM = DoesProcedureCodeRequireUM(wProcedureCode, aStudyContainer);

                                if (wProcedureCodeRequiresUM.Item1)
                                {
                                    // emergency bypass...
                                    if (aStudyContainer.order.c_order_item[wIndex].c_orderRow.exam_stat_flag == "Y" && Config.UMBypassSTAT.CurrentValue)
                                    {
                                        // The order is marked as requiring UM and is then
                                        // completed in the same pass. A STAT bypass therefore
                                        // leaves both um_required_flag and um_complete_flag at Y.
                                        aStudyContainer.order.c_order_item[wIndex].c_orderRow.um_required_flag = ReferenceValues.Yes;

                                        // The UM clock starts now, or at the order's
                                        // requested_date for EMR orders. SetUMRequiredDate keeps
                                        // whichever of the stored and new dates is earlier.
                                        DateTimeOffset wUMRequiredDate = DateTimeOffset.Now;
                                        if (wIsEMR_Order)
                                        {
                                            wUMRequiredDate = aStudyContainer.order.c_order_item[wIndex].c_orderRow.requested_date;
                                        }
                                        // SetUMRequiredDate gives an item its own required date
                                        // only if the item's um_flag is already Y. In this path
                                        // um_flag is set afterwards, so an item that was not
                                        // flagged before gets only the order-level date.
                                        SetUMRequiredDate(aStudyContainer.order.c_order_item[wIndex].c_orderRow, wUMRequiredDate);
                                        SetRequestReceivedDate(aStudyContainer.order.c_order_item[wIndex], wUMRequiredDate);

                                        if (Config.UMDefaultSTATStatusCode != null && VerifyUMDefaultSTATStatusCode())
                                        {
                                            aStudyContainer.order.c_order_item[wIndex].um_flag = "Y";
                                            if (aStudyContainer.order.c_order_item[wIndex].Isum_status_codeNull())
                                            {
                                                aStudyContainer.order.c_order_item[wIndex].um_status_code = Config.UMDefaultSTATStatusCode.CurrentValue;
                                            }
                                            if (aStudyContainer.order.c_order_item[wIndex].Isum_resolution_codeNull() && VerifyUMDefaultSTATResolutionCode())
                                            {
                                                aStudyContainer.order.c_order_item[wIndex].um_resolution_code = Config.UMDefaultSTATResolutionCode.CurrentValue;
                                            }
                                            aStudyContainer.order.c_order_item[wIndex].um_finalized_date = DateTime.Now;

                                            // The finalizing-user column is read-only in the
                                            // table; the flag is lifted for the "system" write and
                                            // then restored.
                                            bool wOrigReadOnly = aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly;
                                            aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly = false;
                                            aStudyContainer.order.c_order_item[wIndex].um_finalized_by_user_id = "system";
                                            aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly = wOrigReadOnly;

                                            // The order's UM owner also becomes "system", the same
                                            // id that getReviewers adds as the last reviewer
                                            // entry.
                                            aStudyContainer.order.c_order_item[wIndex].c_orderRow.um_owner_user_id = "system";

                                            aStudyContainer.order.c_order_item[wIndex].um_final_status_hours = 0;
                                        }

                                        // Set even when the default STAT status did not verify and
                                        // the item stayed unfinalized. A STAT bypass therefore
                                        // always closes UM at the order level.
                                        aStudyContainer.order.c_order_item[wIndex].c_orderRow.um_complete_flag = "Y";
                                    }
                                    else if (!aStudyContainer.order.c_order_item[wIndex].c_orderRow.IsNull(aStudyContainer.order.c_order.requested_by_person_keyColumn.ColumnName) && 
                                            IsProviderGoldCarded(aStudyContainer.order.c_order_item[wIndex].c_orderRow.requested_by_person_key) &&
                                            Config.UMGoldCardAutoApprove.CurrentValue)
                                    {
                                        // The gold-card path stamps the order the same way as the
                                        // STAT path: required flag, clock start, and the
                                        // request-received date.
                                        aStudyContainer.order.c_order_item[wIndex].c_orderRow.um_required_flag = ReferenceValues.Yes;

                                        DateTimeOffset wUMRequiredDate = DateTimeOffset.Now;
                                        if (wIsEMR_Order)
                                        {
                                            wUMRequiredDate = aStudyContainer.order.c_order_item[wIndex].c_orderRow.requested_date;
                                        }
                                        SetUMRequiredDate(aStudyContainer.order.c_order_item[wIndex].c_orderRow, wUMRequiredDate);
                                        SetRequestReceivedDate(aStudyContainer.order.c_order_item[wIndex], wUMRequiredDate);

                                        if (Config.UMDefaultGoldCardStatusCode != null && VerifyUMDefaultGoldCardStatusCode())
                                        {
                                            aStudyContainer.order.c_order_item[wIndex].um_flag = "Y";
                                            // As in the completed-order pass, a status still equal
                                            // to the initial status is replaced by the gold-card
                                            // default, and a status changed earlier is kept.
                                            if (aStudyContainer.order.c_order_item[wIndex].Isum_status_codeNull() || aStudyContainer.order.c_order_item[wIndex].um_status_code == GetInitialUMStatus())
                                            {
                                                aStudyContainer.order.c_order_item[wIndex].um_status_code = Config.UMDefaultGoldCardStatusCode.CurrentValue;
                                            }
                                            if (aStudyContainer.order.c_order_item[wIndex].Isum_resolution_codeNull() && VerifyUMDefaultGoldCardResolutionCode())
                                            {
                                                aStudyContainer.order.c_order_item[wIndex].um_resolution_code = Config.UMDefaultGoldCardResolutionCode.CurrentValue;
                                            }
                                            aStudyContainer.order.c_order_item[wIndex].um_finalized_date = DateTime.Now;

                                            bool wOrigReadOnly = aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly;
                                            aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly = false;
                                            aStudyContainer.order.c_order_item[wIndex].um_finalized_by_user_id = "system";
                                            aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly = wOrigReadOnly;

                                            aStudyContainer.order.c_order_item[wIndex].c_orderRow.um_owner_user_id = "system"; 
                                            
                                            aStudyContainer.order.c_order_item[wIndex].um_final_status_hours = 0;
                                            aStudyContainer.order.c_order_item[wIndex]["UMGoldCardAutoApproveFlag"] = "Y";
                                        }

                                        // The gold-card path closes UM at the order level
                                        // unconditionally, like STAT, and sets the Routine
                                        // priority if none is set.
                                        aStudyContainer.order.c_order_item[wIndex].c_orderRow.um_complete_flag = "Y";

                                        if (aStudyContainer.order.c_order_item[wIndex].c_orderRow.Isum_priorityNull())
                                        {
                                            aStudyContainer.order.c_order_item[wIndex].c_orderRow.um_priority = "Routine";
                                        }
                                    }
                                    else
                                    {
                                        // Manual review: the item keeps any status or received
                                        // date it already has. Only missing values are filled
                                        // before the order is marked as requiring UM.
                                        aStudyContainer.order.c_order_item[wIndex].um_flag = "Y";
                                        if (aStudyContainer.order.c_order_item[wIndex].Isum_status_codeNull())
                                        {
                                            aStudyContainer.order.c_order_item[wIndex].um_status_code = GetInitialUMStatus();
                                        }
                                        if (aStudyContainer.order.c_order_item[wIndex].Isum_received_dateNull())
                                        {
                                            aStudyContainer.order.c_order_item[wIndex].um_received_date = DateTime.Now;
                                        }

                                        aStudyContainer.order.c_order_item[wIndex].c_orderRow.um_required_flag = ReferenceValues.Yes;

                                        DateTimeOffset wUMRequiredDate = DateTimeOffset.Now;
                                        if (wIsEMR_Order)
                                        {
                                            wUMRequiredDate = aStudyContainer.order.c_order_item[wIndex].c_orderRow.requested_date;
                                        }
                                        SetUMRequiredDate(aStudyContainer.order.c_order_item[wIndex].c_orderRow, wUMRequiredDate);
                                        SetRequestReceivedDate(aStudyContainer.order.c_order_item[wIndex], wUMRequiredDate);

                                        // Routine is the default priority; GetUMTurnAroundTime
                                        // maps it to the medical group's routine review time.
                                        if (aStudyContainer.order.c_order_item[wIndex].c_orderRow.Isum_priorityNull())
                                        {
                                            aStudyContainer.order.c_order_item[wIndex].c_orderRow.um_priority = "Routine";
                                        }
                                    }
                                }
                                // The coverage code is stored even when authorization is not
                                // required. Each write to this column goes through
                                // C_order_item_ColumnChanged, which can show a coverage warning,
                                // so the code writes only when the stored value is null or
                                // different.
                                if (wProcedureCodeRequiresUM.Item2 != null && wProcedureCodeRequiresUM.Item2 != "")
                                {
                                    if (aStudyContainer.order.c_order_item[wIndex]["um_coverage_code"] == DBNull.Value)
                                    {
                                        aStudyContainer.order.c_order_item[wIndex].um_coverage_code = wProcedureCodeRequiresUM.Item2;
                                    }
                                    else if (aStudyContainer.order.c_order_item[wIndex].um_coverage_code != wProcedureCodeRequiresUM.Item2)
                                    {
                                        aStudyContainer.order.c_order_item[wIndex].um_coverage_code = wProcedureCodeRequiresUM.Item2;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The carrier needs no UM. The first order row is marked not required, and
                    // every item's coverage code is cleared, so no coverage left from an earlier
                    // evaluation can block ScheduleUtilizationManagementOrder.
                    DataSetHelper.SetValue(aStudyContainer.order.c_order[0], "um_required_flag", ReferenceValues.No);

                    //
                    // Reset UM Coverage Code - start
                    //
                    foreach (Order.c_order_itemRow wOrderItemRow in aStudyContainer.order.c_order_item.Select())
                    {
                        if(!wOrderItemRow.Isum_coverage_codeNull())
                        { wOrderItemRow.Setum_coverage_codeNull(); }
                    }
                    //
                    // Reset UM Coverage Code - end
                    //
                }
            }
        }

        /// <summary>
        /// Shows an information box when an active row in Added or Modified state gets a coverage
        /// code whose lookup schedule_warning_type is error or warning. Changes to other columns,
        /// null coverage codes, and writes made while IsSenderScheduleFrom is true show nothing.
        /// </summary>
        private static void C_order_item_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Row.RowState == DataRowState.Modified || e.Row.RowState == DataRowState.Added)
            {
                if (!mIsSenderScheduleFrom && e.Column.ToString() == DSRef.Order.c_order_item.um_coverage_codeColumn.ColumnName && e.Row[DSRef.Order.c_order_item.um_coverage_codeColumn.ColumnName] != DBNull.Value && 
                    e.Row[DSRef.Order.c_order_item.active_flagColumn.ColumnName].ToString() == ReferenceValues.Yes && DoesUMCoverageCodeRequireWarning(e.Row[DSRef.Order.c_order_item.um_coverage_codeColumn.ColumnName].ToString()))
                {
                    // Code and description stay null when their columns are null.
                    // GetUMCoverageCodeWarning then uses the description; if both are null, the
                    // text is just the coverage warning followed by a newline.
                    string wProcedureCode = null;
                    string wProcedureDescription = null;
                    if (!e.Row.IsNull(DSRef.Order.c_order_item.procedure_codeColumn.ColumnName))
                        wProcedureCode = e.Row[DSRef.Order.c_order_item.procedure_codeColumn.ColumnName].ToString();

                    if (!e.Row.IsNull(DSRef.Order.c_order_item.procedure_descriptionColumn.ColumnName))
                        wProcedureDescription = e.Row[DSRef.Order.c_order_item.procedure_descriptionColumn.ColumnName].ToString();

                    RadMessageBoxHelper.ShowMessageBox(GetUMCoverageCodeWarning(e.Row[DSRef.Order.c_order_item.um_coverage_codeColumn.ColumnName].ToString(), wProcedureCode, wProcedureDescription), 
                                                    Application.ProductName, MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Info);
                }
            }
        }

        /// <summary>
        /// Returns the item's own procedure code. For EMR orders without one, it looks through the
        /// linked study items. It returns an empty string, not null, when no code is found, and
        /// callers test for that empty string.
        /// </summary>
        private static string GetProcedureCode(StudyContainer aStudyContainer, Order.c_order_itemRow aOrderItemRow, bool aIsEMR = false)
        {
            string wProcedureCode = "";
            if (!aOrderItemRow.Isprocedure_codeNull())
            {
                wProcedureCode = aOrderItemRow.procedure_code.ToString();
            }
            else if (aIsEMR)
            {
                // Links are scanned in the order FindByorder_item_key returns them. The first
                // active link whose study item has a procedure code wins, and the loop breaks
                // there.
                Study.c_order_item_x_study_itemRow[] wOrderItemXStudyItemRows = aStudyContainer.study.c_order_item_x_study_item.FindByorder_item_key(aOrderItemRow.order_item_key);
                foreach (Study.c_order_item_x_study_itemRow wOrderItemXStudyItemRow in wOrderItemXStudyItemRows)
                {
                    if (wOrderItemXStudyItemRow.active_flag == ReferenceValues.Yes)
                    {
                        Study.c_study_itemRow wStudyItemRow = aStudyContainer.study.c_study_item.FindBystudy_item_key(wOrderItemXStudyItemRow.study_item_key);

                        if (!wStudyItemRow.IsNull(DSRef.Study.c_study_item.procedure_codeColumn.ColumnName))
                        {
                            wProcedureCode = wStudyItemRow.procedure_code.ToString();
                            break;
                        }
                    }
                }
            }

            return wProcedureCode;
        }

        /// <summary>
        /// Clears UM from a container. Every order row gets um_required_flag N, and for each order
        /// row the received date is cleared on all item rows in the table, not only on that order's
        /// items.
        /// </summary>
        public static void ResetOrderForUtilizationManagement(StudyContainer aStudyContainer)
        {
            foreach (Order.c_orderRow wOrderRow in aStudyContainer.order.c_order)
            {
                // Convert.ToString turns DBNull into an empty string, so a null flag is replaced
                // as well. A flag already N is not written again.
                if (Convert.ToString(wOrderRow["um_required_flag"]) != "N") wOrderRow.um_required_flag = "N";

                foreach (Order.c_order_itemRow wOrderItemRow in aStudyContainer.order.c_order_item.Select())
                {
                    if (!wOrderItemRow.Isum_received_dateNull())
                    { wOrderItemRow.Setum_received_dateNull(); }
                }
            }
        }

        /// <summary>
        /// Confirm whether there are order items that require UM checks.
        /// </summary>
        /// <param name="aOrder"></param>
        /// <returns></returns>
        public static bool ConfirmUMRequiredFlag(Order aOrder)
        {
            // True as soon as any order row is UM-complete. Also true when an order row is
            // required and not complete while at least one item anywhere in the table has um_flag
            // Y. An empty order table gives false.
            bool wResult = false;
            foreach (Order.c_orderRow wOrderRow in aOrder.c_order)
            {
                if (wOrderRow.um_complete_flag == ReferenceValues.Yes)
                    wResult = true;

                if (wOrderRow.um_required_flag == ReferenceValues.Yes && wOrderRow.um_complete_flag == ReferenceValues.No && aOrder.c_order_item.Select(DSRef.Order.c_order_item.um_flagColumn.ColumnName + " = '" + ReferenceValues.Yes + "'").Length != 0)
                    wResult = true;
            }
            return wResult;
        }

        /// <summary>
        /// Evaluate emergency bypass, and mark UM completed if UM is required and not completed.
        /// </summary>
        /// <param name="aStudyContainer"></param>
        /// <param name="statValue"></param>
        public static void UpdateSTATOrderForUtilizationManagement(StudyContainer aStudyContainer, string statValue)
        {
            // Nothing happens unless the STAT bypass setting is on and statValue is Yes. Only
            // orders that require UM and are not yet complete are changed.
            if (Config.UMBypassSTAT.CurrentValue)
            {
                foreach (Order.c_orderRow wOrderRow in aStudyContainer.order.c_order)
                {
                    if (wOrderRow.um_required_flag == ReferenceValues.Yes && wOrderRow.um_complete_flag == ReferenceValues.No
                        && statValue == ReferenceValues.Yes)
                    {
                        // The order is marked complete before its items are processed. Items
                        // without um_flag Y are skipped, and so are all items when the default
                        // STAT status is missing or inactive; they stay unfinalized under a
                        // completed order.
                        wOrderRow.um_complete_flag = ReferenceValues.Yes;
                        foreach (Order.c_order_itemRow wOrderItemRow in wOrderRow.Getc_order_itemRows())
                        {
                            if (wOrderItemRow.um_flag == "Y" && Config.UMDefaultSTATStatusCode != null && VerifyUMDefaultSTATStatusCode())
                            {
                                // Unlike the setup path, a status still at an initial status is
                                // replaced too, and the resolution is overwritten whenever the
                                // default STAT resolution verifies. The finalized date, user and
                                // hours only fill null fields.
                                if (wOrderItemRow.Isum_status_codeNull() || IsUMStatusInitial(wOrderItemRow.um_status_code))
                                {
                                    wOrderItemRow.um_status_code = Config.UMDefaultSTATStatusCode.CurrentValue;
                                }
                                if (VerifyUMDefaultSTATResolutionCode())
                                {
                                    wOrderItemRow.um_resolution_code = Config.UMDefaultSTATResolutionCode.CurrentValue;
                                }
                                if (wOrderItemRow.Isum_finalized_dateNull())
                                {
                                    wOrderItemRow.um_finalized_date = DateTime.Now;
                                }
                                if (wOrderItemRow.Isum_finalized_by_user_idNull())
                                {
                                    bool wOrigReadOnly = aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly;
                                    aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly = false;
                                    wOrderItemRow.um_finalized_by_user_id = "system";
                                    aStudyContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly = wOrigReadOnly;
                                }
                                if (wOrderItemRow.Isum_final_status_hoursNull())
                                {
                                    wOrderItemRow.um_final_status_hours = 0;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evaluate UM rules, defaults, and warnings to determine if visit scheduled for visit should be enabled.
        /// </summary>
        /// <param name="aStudyContainer"></param>
        /// <returns></returns>
        public static bool ScheduleUtilizationManagementOrder(StudyContainer aStudyContainer)
        {
            // Only the first order row is examined. The method returns false at the first reason
            // to block: UM required but not complete, a medical group marked um_review_only_flag
            // Y, an active item still waiting for UM confirmation, or an active item whose
            // coverage has schedule_warning_type error.
            bool wIsOrderActive = true;

            // if UM requested 
            if (aStudyContainer.order.c_order[0].um_required_flag == ReferenceValues.Yes)
            {
                // if UM not done, return using default order action
                if (aStudyContainer.order.c_order[0].um_complete_flag == ReferenceValues.No)
                {
                    return wIsOrderActive = false;
                }

                // The group comes from the carrier of the primary insurance. With no primary
                // insurance, or no group on that carrier, the review-only check is skipped.
                string wMedicalGroupCode = GetMedicalGroupCodeForOrder(aStudyContainer);
                if (wMedicalGroupCode != null)
                {
                    MedicalGroup wMedicalGroup = (MedicalGroup)DataStore.GetLookupDataSet(DSRef.MedicalGroup.DataSetName).Data;


                    if (wMedicalGroup.l_medical_group.FindBymedical_group_code(wMedicalGroupCode).um_review_only_flag == "Y")
                    {
                        return wIsOrderActive = false;
                    }
                }

                // The order cannot be scheduled while an active order item still awaits UM confirmation.
                foreach (Order.c_order_itemRow wOrderItemRow in aStudyContainer.order.c_order_item.Select(DSRef.Order.c_order_item.order_keyColumn.ColumnName + " = " + aStudyContainer.order.c_order[0].order_key.ToString()))
                {
                    if (wOrderItemRow.RowState != DataRowState.Deleted || wOrderItemRow.RowState != DataRowState.Detached)
                    {
                        // Blocks only while confirmation is required and its flag reads exactly N;
                        // any other value of the received flag lets this item pass.
                        if (wOrderItemRow.active_flag == "Y" && wOrderItemRow.um_confirmation_required_flag == "Y" && wOrderItemRow.um_confirmation_received_flag == "N")
                        {
                            return wIsOrderActive = false;
                        }
                    }
                }
            }

            // check for restricted coverages
            foreach (Order.c_order_itemRow wOrderItemRow in aStudyContainer.order.c_order_item.Select(DSRef.Order.c_order_item.order_keyColumn.ColumnName + " = " + aStudyContainer.order.c_order[0].order_key.ToString()))
            {
                if (wOrderItemRow.RowState != DataRowState.Deleted || wOrderItemRow.RowState != DataRowState.Detached)
                {
                    // This coverage check runs for every order, even one not marked as requiring
                    // UM, because it sits outside the required-flag block.
                    if (wOrderItemRow["um_coverage_code"] != DBNull.Value && wOrderItemRow.active_flag == "Y" && !CanUMCoverageBeScheduled(wOrderItemRow.um_coverage_code))
                    {
                        return wIsOrderActive = false;
                    }
                }
            }

            return wIsOrderActive;
        }

        /// <summary>
        /// Get the final_flag from the UM Status lookup based off the value of aUMStatusCode that is passed in.
        /// </summary>
        /// <param name="aUMStatusCode"></param>
        /// <returns></returns>
        public static bool IsUMStatusFinal(string aUMStatusCode)
        {
            // Looks up the status row for the code. Only a final_flag equal to ReferenceValues.Yes
            // gives true; any other value gives false.
            aUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
            bool wFinalFlag;

            string wFlagString = aUMStatus.l_um_status.FindByum_status_code(aUMStatusCode).final_flag;
            if (wFlagString == ReferenceValues.Yes)
            {
                wFinalFlag = true;
            }
            else
            {
                wFinalFlag = false;
            }
            return wFinalFlag;
        }

        /// <summary>
        /// Get the initial_flag from the UM Status lookup based off the value of aUMStatusCode that is passed in.
        /// </summary>
        /// <param name="aUMStatusCode"></param>
        /// <returns></returns>
        public static bool IsUMStatusInitial(string aUMStatusCode)
        {
            // Same lookup as IsUMStatusFinal, reading initial_flag.
            // UpdateSTATOrderForUtilizationManagement and MarkOrderUMComplete use it to tell an
            // untouched item from one already being reviewed.
            aUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
            bool wInitialFlag;

            string wFlagString = aUMStatus.l_um_status.FindByum_status_code(aUMStatusCode).initial_flag;
            if (wFlagString == ReferenceValues.Yes)
            {
                wInitialFlag = true;
            }
            else
            {
                wInitialFlag = false;
            }
            return wInitialFlag;
        }

        /// <summary>
        /// Get the confirmation_required_flag from the UM Resolution lookup based off the value of aUMResolutionCode that is passed in.
        /// </summary>
        /// <param name="aUMResolutionCode"></param>
        /// <returns></returns>
        public static bool IsUMResolutionConfirmationRequired(string aUMResolutionCode)
        {
            // Reads confirmation_required_flag for the resolution code. MarkOrderUMComplete copies
            // the result into the item's um_confirmation_required_flag as Y or N.
            aUMResolution = (UMResolution)DataStore.GetLookupDataSet(DSRef.UMResolution.DataSetName).Data;
            bool wUMResolutionConfirmationRequired;

            string wFlagString = aUMResolution.l_um_resolution.FindByum_resolution_code(aUMResolutionCode).confirmation_required_flag;
            if (wFlagString == ReferenceValues.Yes)
            {
                wUMResolutionConfirmationRequired = true;
            }
            else
            {
                wUMResolutionConfirmationRequired = false;
            }
            return wUMResolutionConfirmationRequired;
        }

        /// <summary>
        /// Evaluates the UM Status that is passed in, and returns true if this status is considered 'final', but is not to be scheduled yet (ex. Cancelled, Pending Cancelled, Call to Schedule)
        ///  - schedule_flag should be 'N', and final_flag should be 'Y'.
        /// </summary>
        public static bool IsUMStatusFinalButNotToBeScheduled(string aUMStatusCode)
        {
            // True only for a status that is final and also has schedule_flag No.
            // MarkOrderUMComplete uses it to deactivate such items, or to cancel the order when
            // nothing else stays active.
            aUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;

            bool wFinalButNotToBeScheduledFlag;

            UMStatus.l_um_statusRow wUMStatusRow = aUMStatus.l_um_status.FindByum_status_code(aUMStatusCode);

            string wScheduleFlagString = wUMStatusRow.schedule_flag;
            string wFinalFlagString = wUMStatusRow.final_flag;

            if (wScheduleFlagString == ReferenceValues.No && wFinalFlagString == ReferenceValues.Yes)
            {
                wFinalButNotToBeScheduledFlag = true;
            }
            else
            {
                wFinalButNotToBeScheduledFlag = false;
            }

            return wFinalButNotToBeScheduledFlag;
        }

        /// <summary>
        /// Evaluate whether UM criteria is satisfied.  This is determined with a combination of 
        /// patient age < maximum years old if > 0
        /// patient age >= minimum years old if > 0
        /// </summary>
        /// <param name="aAuthRow"></param>
        /// <returns></returns>
        public static bool UMCoverageAgeValidForAuthRule(DataRow aAuthRow, DataTable aPatientDT)
        {
            // The age stays -1 when there is no patient table, no row, or a null birth_date in the
            // first row.
            int age = -1;
            DateTime dtNow = DateTime.Today;

            if (aPatientDT != null && aPatientDT.Select().Length > 0 && aPatientDT.Select()[0]["birth_date"] != DBNull.Value)
            {
                DateTime dtBirth = (DateTime)aPatientDT.Select()[0]["birth_date"];
                // Whole-year age: the difference in years, minus one if this year's birthday is
                // still ahead. Example: someone born in June, checked in March 24 calendar years
                // later, gets 24 - 1 = 23.
                age = dtNow.Year - dtBirth.Year;
                if (dtBirth > dtNow.AddYears(-age)) age--;
            }

            // A rule with neither limit applies to everyone, even when the age is unknown.
            if (aAuthRow["less_than_age_in_years"] == DBNull.Value && aAuthRow["min_patient_age_in_years"] == DBNull.Value)
                return true;

            // When a rule has any limit, an unknown age fails it.
            if (age < 0)
                return false;

            // A limit of zero or less is ignored. With a minimum of 18 and less_than 65: age 40
            // passes, 17 fails the minimum, and 65 fails because the upper bound is exclusive.
            bool wResultMin = aAuthRow["min_patient_age_in_years"] == DBNull.Value || Convert.ToInt32(aAuthRow["min_patient_age_in_years"]) <= 0 || age >= Convert.ToInt32(aAuthRow["min_patient_age_in_years"]);
            bool wResultMax = aAuthRow["less_than_age_in_years"] == DBNull.Value || Convert.ToInt32(aAuthRow["less_than_age_in_years"]) <= 0 || age < Convert.ToInt32(aAuthRow["less_than_age_in_years"]);

            return wResultMin && wResultMax;
        }

        /// <summary>
        /// Evaluate whether authorization is required:  return result from authorization_flag from the um coverage lookup based off aUMCoverageCode.
        /// </summary>
        /// <param name="aUMCoverageCode"></param>
        /// <returns></returns>
        public static bool DoesUMCoverageRequireAuthorization(DataRow aAuthRow, string aUMCoverageCode, StudyContainer aStudyContainer)
        {
            // A rule whose age limits exclude the patient never requires authorization, whatever
            // its coverage says. Otherwise the coverage's authorization_flag decides.
            if (!UMCoverageAgeValidForAuthRule(aAuthRow, aStudyContainer.patient.c_patient))
                return false;

            aUMCoverage = (UMCoverage)DataStore.GetLookupDataSet(DSRef.UMCoverage.DataSetName).Data;
            bool wRequireAuthorization;

            string wFlagString = aUMCoverage.l_um_coverage.FindByum_coverage_code(aUMCoverageCode).authorization_flag;
            if (wFlagString == ReferenceValues.Yes)
            {
                wRequireAuthorization = true;
            }
            else
            {
                wRequireAuthorization = false;
            }

            return wRequireAuthorization;
        }

        /// <summary>
        /// Evaluate whether um coverage can be scheduled: return result from schedule flag from the um coverage lookup based off aUMCoverageCode
        /// </summary>
        /// <param name="aUMCoverageCode"></param>
        /// <returns></returns>
        public static bool CanUMCoverageBeScheduled(string aUMCoverageCode)
        {
            // Only a schedule_warning_type equal to the name of the error member blocks
            // scheduling. Warning, any other value, and a null type all allow it.
            bool wResult = true;
            string wScheduleWarningType = "";
            aUMCoverage = (UMCoverage)DataStore.GetLookupDataSet(DSRef.UMCoverage.DataSetName).Data;
            if (!aUMCoverage.l_um_coverage.FindByum_coverage_code(aUMCoverageCode).Isschedule_warning_typeNull())
            {
                wScheduleWarningType = aUMCoverage.l_um_coverage.FindByum_coverage_code(aUMCoverageCode).schedule_warning_type;
            }

            if (wScheduleWarningType == DSRef.ScheduleWarningType.error.ToString())
            {
                wResult = false;
            }
            return wResult;
        }

        /// <summary>
        /// Evaluate whether um coverage needs to dispaly warning/error: return result from schedule flag from the um coverage lookup based off aUMCoverageCode
        /// </summary>
        /// <param name="aUMCoverageCode"></param>
        /// <returns></returns>
        public static bool DoesUMCoverageCodeRequireWarning(string aUMCoverageCode)
        {
            // Error and warning types both need a warning; a null or other type does not.
            // C_order_item_ColumnChanged uses this to decide whether to show a box.
            bool wResult = false;
            aUMCoverage = (UMCoverage)DataStore.GetLookupDataSet(DSRef.UMCoverage.DataSetName).Data;
            if (!aUMCoverage.l_um_coverage.FindByum_coverage_code(aUMCoverageCode).Isschedule_warning_typeNull())
            {
                string wScheduleWarningType = aUMCoverage.l_um_coverage.FindByum_coverage_code(aUMCoverageCode).schedule_warning_type;
                if (wScheduleWarningType == DSRef.ScheduleWarningType.error.ToString() || wScheduleWarningType == DSRef.ScheduleWarningType.warning.ToString())
                {
                    wResult = true;
                }
            }
            return wResult;
        }

        /// <summary>
        /// Get the schedule_warning_content from the um coverage lookup based off aUMCoverageCode
        /// </summary>
        /// <param name="aUMCoverageCode"></param>
        /// <param name="aProcedureCode"></param>
        /// <param name="aProcedureDesc"></param>
        /// <returns></returns>
        public static string GetUMCoverageCodeWarning(string aUMCoverageCode, string aProcedureCode, string aProcedureDesc)
        {
            // With a procedure code, the description comes from the procedure lookup and the line
            // ends with the code in brackets. Example: content W, code C, description D give "W",
            // a newline, then "D [C]". Without a code, the description passed in is used as is.
            string wResult;
            string wFullProcedureDescription = "";

            if (string.IsNullOrEmpty(aProcedureCode))
            {
                wFullProcedureDescription = aProcedureDesc;
            }
            else
            {
                ProcedureCode wProcedureCode = (ProcedureCode)DataStore.GetLookupDataSet(DSRef.ProcedureCode.DataSetName).Data;
                wFullProcedureDescription = wProcedureCode.l_procedure_code.FindByprocedure_code(aProcedureCode).description;
            }

            aUMCoverage = (UMCoverage)DataStore.GetLookupDataSet(DSRef.UMCoverage.DataSetName).Data;
            if (!aUMCoverage.l_um_coverage.FindByum_coverage_code(aUMCoverageCode).Isschedule_warning_contentNull())
            {
                if (string.IsNullOrEmpty(aProcedureCode))
                {
                    wResult = aUMCoverage.l_um_coverage.FindByum_coverage_code(aUMCoverageCode).schedule_warning_content + Environment.NewLine + aProcedureDesc;
                }
                else
                {
                    wResult = aUMCoverage.l_um_coverage.FindByum_coverage_code(aUMCoverageCode).schedule_warning_content + Environment.NewLine + wFullProcedureDescription + " [" + aProcedureCode + "]";
                }
            }
            else
            {
                // A coverage with no warning content gives an empty string, which callers treat as
                // "nothing to show".
                wResult = "";
            }

            return wResult;
        }

        /// <summary>
        /// Get the schedule_warning_content based off aUMCoverageCode
        /// </summary>
        public static StringBuilder GetUMCoverageCodeWarning(StudyContainer aStudyContainer)
        {
            // Only rows in Added state are reported, so items loaded unchanged produce no text.
            // Each item also needs a procedure code, a non-empty coverage code and an active flag,
            // and each non-empty warning becomes its own line.
            StringBuilder wResult = new StringBuilder();
            int wNumberOfOrderItems = 0;
            wNumberOfOrderItems = aStudyContainer.order.c_order_item.Count;

            for (int wIndex = 0; wIndex < wNumberOfOrderItems; wIndex++)
            {
                if (aStudyContainer.order.c_order_item[wIndex].RowState == DataRowState.Added && !aStudyContainer.order.c_order_item[wIndex].Isprocedure_codeNull() &&
                    !aStudyContainer.order.c_order_item[wIndex].Isum_coverage_codeNull() && aStudyContainer.order.c_order_item[wIndex].um_coverage_code != "" &&
                    aStudyContainer.order.c_order_item[wIndex].active_flag.ToString() == ReferenceValues.Yes)
                {
                    string wWarningContent;

                    string wProcedureCode = null;
                    string wProcedureDescription = null;
                    if (!aStudyContainer.order.c_order_item[wIndex].Isprocedure_codeNull())
                        wProcedureCode = aStudyContainer.order.c_order_item[wIndex].procedure_code;

                    if (aStudyContainer.order.c_order_item[wIndex].IsEMROrderItem())
                        wProcedureDescription = aStudyContainer.order.c_order_item[wIndex].OrderedProcedureDescription();

                    wWarningContent= GetUMCoverageCodeWarning(aStudyContainer.order.c_order_item[wIndex].um_coverage_code, wProcedureCode, wProcedureDescription);

                    if (!string.IsNullOrEmpty(wWarningContent))
                    {
                        wResult.AppendLine(wWarningContent);
                    }
                }
            }

            return wResult;
        }

        /// <summary>
        /// Returns tuple of if order can be scheduled with error message if any of selected coverages are Error type.
        /// </summary>
        /// <param name="aStudyContainer"></param>
        /// <returns></returns>
        public static Tuple<bool, string> CanUMCoverageBeScheduledWithWarning(StudyContainer aStudyContainer)
        {
            // Unlike the overload above, rows in any state are included. Warning text is collected
            // from every active item that has a procedure code and a coverage code.
            bool wResult = true;
            StringBuilder wWarningContent = new StringBuilder();

            int wNumberOfOrderItems = 0;
            wNumberOfOrderItems = aStudyContainer.order.c_order_item.Count;
            for (int wIndex = 0; wIndex < wNumberOfOrderItems; wIndex++)
            {
                if (!aStudyContainer.order.c_order_item[wIndex].Isprocedure_codeNull() &&
                    !aStudyContainer.order.c_order_item[wIndex].Isum_coverage_codeNull() && aStudyContainer.order.c_order_item[wIndex].active_flag.ToString() == ReferenceValues.Yes)
                {
                    string wResultWarningText;

                    string wProcedureCode = null;
                    string wProcedureDescription = null;
                    if (!aStudyContainer.order.c_order_item[wIndex].Isprocedure_codeNull())
                        wProcedureCode = aStudyContainer.order.c_order_item[wIndex].procedure_code;

                    if (aStudyContainer.order.c_order_item[wIndex].IsEMROrderItem())
                        wProcedureDescription = aStudyContainer.order.c_order_item[wIndex].OrderedProcedureDescription();

                    wResultWarningText = GetUMCoverageCodeWarning(aStudyContainer.order.c_order_item[wIndex].um_coverage_code, wProcedureCode, wProcedureDescription);

                    if (!string.IsNullOrEmpty(wResultWarningText))
                    {
                        wWarningContent.AppendLine(wResultWarningText);
                    }

                    // The result turns false at the first blocking coverage and stays false,
                    // because the guard skips later checks. Warnings from later items are still
                    // collected.
                    if (wResult && !aStudyContainer.order.c_order_item[wIndex].Isum_coverage_codeNull())
                    {
                        wResult = CanUMCoverageBeScheduled(aStudyContainer.order.c_order_item[wIndex].um_coverage_code);
                    }
                }
            }

            return new Tuple<bool, string>(wResult, wWarningContent.ToString());
        }

        /// <summary>
        /// Find the first UM Status for initial code from the UM Status table.
        /// </summary>
        /// <returns></returns>
        public static string GetInitialUMStatus()
        {
            // Returns the code of the first view row with initial_flag Y, or an empty string when
            // no status is marked initial. Callers compare against and store this value directly.
            string wResult = "";
            aUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
            DataView wDataView = new DataView(aUMStatus.l_um_status);
            wDataView.RowFilter = aUMStatus.l_um_status.initial_flagColumn.ColumnName.ToString() + " = '" + ReferenceValues.Yes + "'";
            if (wDataView.Count > 0)
            {
                wResult = wDataView[0][aUMStatus.l_um_status.um_status_codeColumn.ColumnName.ToString()].ToString();
            }
            return wResult;
        }

        public static double GetUMTurnAroundTime(string aMedicalGroupCode, string umPriority)
        {
            // A null medical group gives 0 without any lookup.
            double wResult = 0;
            if (aMedicalGroupCode == null)
                return wResult;

            MedicalGroup wMedicalGroup = (MedicalGroup)DataStore.GetLookupDataSet(DSRef.MedicalGroup.DataSetName).Data;
            switch (umPriority)
            {
                // Routine and Urgent read the group's review time, and a value of 0 falls back to
                // the matching configuration setting. Any other priority, such as Retro from
                // getUMPriorities, gives 0.
                case "Routine":
                    wResult = wMedicalGroup.l_medical_group.FindBymedical_group_code(aMedicalGroupCode).um_routine_review;
                    if (wResult.Equals(0))
                    {
                        wResult = Config.UMRoutineReview.CurrentValue;
                    }
                    break;
                case "Urgent":
                    wResult = wMedicalGroup.l_medical_group.FindBymedical_group_code(aMedicalGroupCode).um_urgent_review;
                    if (wResult.Equals(0))
                    {
                        wResult = Config.UMUrgentReview.CurrentValue;
                    }
                    break;
            }

            return wResult;
        }

        public static int FindPrimaryInsurance(StudyContainer aContainer)
        {
            // Returns the table index of the first non-deleted visit-insurance link with
            // sequence_id 1, or -1 if there is none. Callers index c_visit_x_patient_insurance
            // with this value.
            for (int i = 0; i < aContainer.visit.c_visit_x_patient_insurance.Count; i++)
            {
                Visit.c_visit_x_patient_insuranceRow r = aContainer.visit.c_visit_x_patient_insurance[i];
                if (r.RowState == DataRowState.Deleted)
                    continue;
                if (r.sequence_id == 1)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Obtain the um medical group code, if any, assigned to the primary patient insurance.
        /// aMedicalGroupCode is updated during DoesCarrierRequireUM().
        /// </summary>
        /// <param name="aContainer"></param>
        /// <returns></returns>
        public static string GetMedicalGroupCodeForOrder(StudyContainer aContainer)
        {
            // obtain the primary carrier
            string wResult = null;

            // Follows the primary visit link to the patient insurance row and to its carrier code,
            // then reads that carrier's medical group.
            int wIndex = FindPrimaryInsurance(aContainer);
            if (wIndex != -1)
            {
                // The key is read through the untyped indexer and cast straight to int, so the
                // primary link must have a non-null patient_insurance_key.
                int wPatientInsuranceKey = (int)aContainer.visit.c_visit_x_patient_insurance[wIndex][DSRef.Visit.c_visit_x_patient_insurance.patient_insurance_keyColumn.ColumnName];
                string wCarrierCode = aContainer.patient.c_patient_insurance.FindBypatient_insurance_key(wPatientInsuranceKey).carrier_code;
                Carrier wCarriers = (Carrier)DataStore.GetLookupDataSet(DSRef.Carrier.DataSetName).Data;
                Carrier.InitCarriersByCarrierCode(wCarriers, wCarrierCode);
                // Returns null, not an empty string, when the carrier has no group;
                // ScheduleUtilizationManagementOrder tests for null. The carrier lookup is set up
                // for this code before the row is read.
                if (!wCarriers.l_carrier.FindBycarrier_code(wCarrierCode).Ismedical_group_codeNull())
                {
                    wResult = wCarriers.l_carrier.FindBycarrier_code(wCarrierCode).medical_group_code;
                }
            }

            return wResult;
        }

        /// <summary>
        /// Returns the description of the given medical group from the lookup.
        /// </summary>
        public static string GetMedicalGroupDescription(string aMedicalGroupCode)
        {
            string wResult = "";

            MedicalGroup wMedicalGroup = (MedicalGroup)DataStore.GetLookupDataSet(DSRef.MedicalGroup.DataSetName).Data;
            wResult = wMedicalGroup.l_medical_group.FindBymedical_group_code(aMedicalGroupCode).description;

            return wResult;
        }

        /// <summary>
        /// Returns the carrier description of the primary insurance, or an empty string when the
        /// visit has no primary link.
        /// </summary>
        public static string GetPrimaryInsuranceForOrder(StudyContainer aContainer)
        {
            string wResult = "";
            int wIndex = FindPrimaryInsurance(aContainer);
            if (wIndex != -1)
            {
                int wPatientInsuranceKey = (int)aContainer.visit.c_visit_x_patient_insurance[wIndex][DSRef.Visit.c_visit_x_patient_insurance.patient_insurance_keyColumn.ColumnName];
                string wCarrierCode = aContainer.patient.c_patient_insurance.FindBypatient_insurance_key(wPatientInsuranceKey).carrier_code;
                Carrier wCarriers = (Carrier)DataStore.GetLookupDataSet(DSRef.Carrier.DataSetName).Data;
                Carrier.InitCarriersByCarrierCode(wCarriers, wCarrierCode);
                wResult = wCarriers.l_carrier.FindBycarrier_code(wCarrierCode).description;
            }
            return wResult;
        }

        /// <summary>
        /// Returns true when the primary carrier's um_required_flag is Y. As a side effect it sets
        /// aMedicalGroupCode, which DoesProcedureCodeRequireUM reads afterwards.
        /// </summary>
        private static bool DoesCarrierRequireUM(StudyContainer aContainer)
        {
            bool wResult = false;

            int wIndex = FindPrimaryInsurance(aContainer);

            //get medical group code for carrier
            aMedicalGroupCode = "";
            if (wIndex != -1)
            {
                int wPatientInsuranceKey = (int)aContainer.visit.c_visit_x_patient_insurance[wIndex][DSRef.Visit.c_visit_x_patient_insurance.patient_insurance_keyColumn.ColumnName];
                string wCarrierCode = aContainer.patient.c_patient_insurance.FindBypatient_insurance_key(wPatientInsuranceKey).carrier_code;
                aCarrier = (Carrier)DataStore.GetLookupDataSet(DSRef.Carrier.DataSetName).Data;
                Carrier.InitCarriersByCarrierCode(aCarrier, wCarrierCode);

                Carrier.l_carrierRow wCarrierRow = aCarrier.l_carrier.FindBycarrier_code(wCarrierCode);
                // An unknown carrier code leaves the result false and the group code empty.
                if (wCarrierRow != null)
                {
                    if (wCarrierRow.um_required_flag == ReferenceValues.Yes)
                    {
                        wResult = true;
                    }

                    if (!wCarrierRow.Ismedical_group_codeNull())
                    {
                        aMedicalGroupCode = wCarrierRow.medical_group_code;
                    }

                }
            }
            if (aMedicalGroupCode == null)
                aMedicalGroupCode = "";

            return wResult;
        }

        /// <summary>
        /// Matches the procedure's billing codes against the authorization rules of the current
        /// medical group. This uses the group code from the latest DoesCarrierRequireUM call;
        /// CheckForUMReopen calls this method without refreshing it first.
        /// </summary>
        private static Tuple<bool, string> DoesProcedureCodeRequireUM(string aProcedureCode, StudyContainer aStudyContainer)
        {
            bool wResult = false;
            string wLastUMCoverageCode = "";
            string wFirstUMCoverageCode = "";
            // lookup procedure code
            ProcedureCode wProcedureCodes = (ProcedureCode)DataStore.GetLookupDataSet(DSRef.ProcedureCode.DataSetName).Data;
            // Loaded only once and then reused by later calls and by
            // SetupOrderForUtilizationManagement.
            if (aMedicalGroup == null || aAuthRules == null)
            {
                aMedicalGroup = (MedicalGroup)DataStore.GetLookupDataSet(DSRef.MedicalGroup.DataSetName).Data;
                aAuthRules = new DataView(aMedicalGroup.l_authorization_rules);
            }

            DataView wProcedureCodeXBillingCode = new DataView(wProcedureCodes.l_procedure_code_x_billing_code);
            wProcedureCodeXBillingCode.RowFilter = wProcedureCodes.l_procedure_code_x_billing_code.procedure_codeColumn.ColumnName.ToString() + " = '" + aProcedureCode.Replace("'", "''") + "'";
            DataRowView wFoundRow = null;

            // When the procedure has a billing code flagged primary, only that code's rules count;
            // otherwise the rules of every billing code count.
            if (doesPrimaryExist(aProcedureCode))
            {
                // If several rows are flagged primary, the last one in view order is used.
                // doesPrimaryExist guarantees at least one, so wFoundRow is set by the end of the
                // loop.
                foreach (DataRowView wRow in wProcedureCodeXBillingCode)
                {
                    if (wRow["primary_flag"].Equals(ReferenceValues.Yes))
                    {
                        wFoundRow = wRow;
                    }
                }
                aAuthRules.RowFilter = aMedicalGroup.l_authorization_rules.billing_codeColumn.ColumnName.ToString() + " = '" + wFoundRow["billing_code"]?.ToString().Replace("'", "''") + "' AND " +
                                        aMedicalGroup.l_authorization_rules.medical_group_codeColumn.ColumnName.ToString() + " = '" + aMedicalGroupCode?.Replace("'", "''") + "'";

                // Both coverage variables take each rule's code in turn, so both end on the last
                // rule's coverage. The age check for each rule happens inside
                // DoesUMCoverageRequireAuthorization.
                foreach (DataRowView wRow in aAuthRules)
                {
                    wFirstUMCoverageCode = wRow["um_coverage_code"].ToString();
                    wLastUMCoverageCode = wFirstUMCoverageCode;
                    if (DoesUMCoverageRequireAuthorization(wRow.Row, wFirstUMCoverageCode, aStudyContainer))
                    {
                        wResult = true;
                    }
                }
            }
            else
            {
                // Each billing code re-filters the shared view. Only age-valid rules count: the
                // first such coverage is kept as the "first" value, and every later one updates
                // the "last" value.
                foreach (DataRowView wRow in wProcedureCodeXBillingCode)
                {
                    aAuthRules.RowFilter = aMedicalGroup.l_authorization_rules.billing_codeColumn.ColumnName.ToString() + " = '" + wRow["billing_code"].ToString().Replace("'", "''") + "' AND " +
                                            aMedicalGroup.l_authorization_rules.medical_group_codeColumn.ColumnName.ToString() + " = '" + aMedicalGroupCode.Replace("'", "''") + "'";

                    foreach (DataRowView wAuthRulesRow in aAuthRules)
                    {
                        if (UMCoverageAgeValidForAuthRule(wAuthRulesRow.Row, aStudyContainer.patient.c_patient))
                        {
                            wLastUMCoverageCode = wAuthRulesRow["um_coverage_code"].ToString();

                            if (wFirstUMCoverageCode == "")
                            {
                                wFirstUMCoverageCode = wLastUMCoverageCode;
                            }
                            if (DoesUMCoverageRequireAuthorization(wAuthRulesRow.Row, wLastUMCoverageCode, aStudyContainer))
                            {
                                wResult = true;
                            }
                        }
                    }
                }
            }

            // If authorization is required, the last counted coverage is returned; if not, the
            // first. Example: rules A (no authorization) then B (authorization) give (true, B); if
            // neither needs it, (false, A); with no matching rule, (false, "").
            if (wResult)
            {
                return new Tuple<bool, string>(wResult, wLastUMCoverageCode);
            }
            else
            {
                return new Tuple<bool, string>(wResult, wFirstUMCoverageCode);
            }

        }

        /// <summary>
        /// Check if there is a primary code in the given procedure code.
        /// </summary>
        /// <param name="aProcedureCode"></param>
        /// <returns></returns>
        private static bool doesPrimaryExist(string aProcedureCode)
        {
            // True when any billing-code row of this procedure has primary_flag Y. Without one,
            // callers evaluate all of the procedure's billing codes.
            ProcedureCode wProcedureCodes = (ProcedureCode)DataStore.GetLookupDataSet(DSRef.ProcedureCode.DataSetName).Data;
            DataView wProcedureCodeXBillingCode = new DataView(wProcedureCodes.l_procedure_code_x_billing_code);
            wProcedureCodeXBillingCode.RowFilter = wProcedureCodes.l_procedure_code_x_billing_code.procedure_codeColumn.ColumnName.ToString().Replace("'", "''") + " = '" + aProcedureCode.Replace("'", "''") + "'";

            foreach (DataRowView wRow in wProcedureCodeXBillingCode)
            {
                if (wRow["primary_flag"].Equals(ReferenceValues.Yes))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds one text entry per billing code of the procedure, showing the coverage of the
        /// carrier's medical group. A carrier without a group returns an empty builder before any
        /// billing lookup is done.
        /// </summary>
        public static StringBuilder GetUMCoverageDetails(string aCarrierCode, string aProcedureCode)
        {
            StringBuilder wResult = new StringBuilder();

            string wAuthCoverage = "";
            string wMedicalGroupCode = "";
            BillingCode wBillingCodes = (BillingCode)DataStore.GetLookupDataSet(DSRef.BillingCode.DataSetName).Data;
            MedicalGroup wMedicalGroups = (MedicalGroup)DataStore.GetLookupDataSet(DSRef.MedicalGroup.DataSetName).Data;
            Carrier wCarriers = (Carrier)DataStore.GetLookupDataSet(DSRef.Carrier.DataSetName).Data;
            Carrier.InitCarriersByCarrierCode(wCarriers, aCarrierCode);
            UMCoverage wCoverage = (UMCoverage)DataStore.GetLookupDataSet(DSRef.UMCoverage.DataSetName).Data;

            if (!wCarriers.l_carrier.FindBycarrier_code(aCarrierCode).Ismedical_group_codeNull())
            {
                wMedicalGroupCode = wCarriers.l_carrier.FindBycarrier_code(aCarrierCode).medical_group_code;
            }
            else
            {
                return wResult;
            }

            ProcedureCode wProcedureCodes = (ProcedureCode)DataStore.GetLookupDataSet(DSRef.ProcedureCode.DataSetName).Data;

            DataView wProcedureCodeXBillingCode = new DataView(wProcedureCodes.l_procedure_code_x_billing_code);
            wProcedureCodeXBillingCode.RowFilter = wProcedureCodes.l_procedure_code_x_billing_code.procedure_codeColumn.ColumnName.ToString() + " = '" + aProcedureCode.Replace("'", "''") + "'";

            if (doesPrimaryExist(aProcedureCode))
            {
                foreach (DataRowView wRow in wProcedureCodeXBillingCode)
                {
                    string wBillingCode = wRow["billing_code"].ToString();
                    BillingCode.l_billing_codeRow wBillingCodeRow = wBillingCodes.l_billing_code.FindBybilling_code(wBillingCode);
                    string wBillingDesc = wBillingCodeRow.IsdescriptionNull() ? "" : wBillingCodeRow.description;

                    wAuthCoverage = "";
                    // A new view replaces the shared aAuthRules field. DoesProcedureCodeRequireUM
                    // then keeps using this view, because the field is no longer null, and
                    // rewrites its filter before each read.
                    aAuthRules = new DataView(wMedicalGroups.l_authorization_rules);
                    aAuthRules.RowFilter = wMedicalGroups.l_authorization_rules.billing_codeColumn.ColumnName.ToString() + " = '" + wRow["billing_code"]?.ToString().Replace("'", "''") + "' AND " +
                                            wMedicalGroups.l_authorization_rules.medical_group_codeColumn.ColumnName.ToString() + " = '" + wMedicalGroupCode?.Replace("'", "''") + "'";

                    // There is no age check here. The last matching rule's short description is
                    // shown, or N/A when no rule matches.
                    foreach (DataRowView wAuthRow in aAuthRules)
                    {
                        wAuthCoverage = wCoverage.l_um_coverage.FindByum_coverage_code(wAuthRow["um_coverage_code"].ToString()).short_description;
                    }

                    if (wAuthCoverage == "")
                    {
                        wAuthCoverage = "N/A";
                    }

                    if (wRow["primary_flag"].Equals(ReferenceValues.Yes))
                    {
                        // Example: "Primary Billing Code: C - D Coverage: N/A". The embedded "\n"
                        // plus the newline AppendLine adds leave a blank line after each entry.
                        string wMessage = "Primary Billing Code: " + wBillingCode + " - " + wBillingDesc + " Coverage: " + wAuthCoverage + "\n";
                        wResult.AppendLine(wMessage);
                    }
                    else
                    {
                        string wMessage = "Billing Code: " + wBillingCode + " - " + wBillingDesc + " Coverage: " + wAuthCoverage + "\n";
                        wResult.AppendLine(wMessage);
                    }
                }
            }
            else
            {
                foreach (DataRowView wRow in wProcedureCodeXBillingCode)
                {
                    string wBillingCode = wRow["billing_code"].ToString();
                    BillingCode.l_billing_codeRow wBillingCodeRow = wBillingCodes.l_billing_code.FindBybilling_code(wBillingCode);
                    string wBillingDesc = wBillingCodeRow.IsdescriptionNull() ? "" : wBillingCodeRow.description;

                    wAuthCoverage = "";
                    aAuthRules = new DataView(wMedicalGroups.l_authorization_rules);
                    aAuthRules.RowFilter = wMedicalGroups.l_authorization_rules.billing_codeColumn.ColumnName.ToString() + " = '" + wRow["billing_code"].ToString().Replace("'", "''") + "' AND " +
                                            wMedicalGroups.l_authorization_rules.medical_group_codeColumn.ColumnName.ToString() + " = '" + wMedicalGroupCode.Replace("'", "''") + "'";

                    foreach (DataRowView wAuthRow in aAuthRules)
                    {
                        wAuthCoverage = wCoverage.l_um_coverage.FindByum_coverage_code(wAuthRow["um_coverage_code"].ToString()).short_description;
                    }

                    if (wAuthCoverage == "")
                    {
                        wAuthCoverage = "N/A";
                    }

                    // In this branch no billing code is primary, so every entry uses the plain
                    // "Billing Code:" prefix.
                    string wMessage = "Billing Code: " + wBillingCode + " - " + wBillingDesc + " Coverage: " + wAuthCoverage + "\n";
                    wResult.AppendLine(wMessage);
                }
            }

            wResult.AppendLine("\n");

            return wResult;
        }

        public static StringBuilder GetUMFlagDetails(int aOrderKey, string flagFilterValue)
        {
            // Builds tooltip markup from the server's UM data for the order: the header, then two
            // br tags, then the authorization details.
            UMTooltipData wUMTooltipData = DataStore.GetUMTooltipData(aOrderKey);
            
            StringBuilder wResult = new StringBuilder();
            wResult.Append(flagFilterValue + "<br/><br/>");
            // Without an authorization number, only the header and Lang.NotAvailable are shown,
            // and no item details are listed.
            if (!string.IsNullOrEmpty(wUMTooltipData.UMAuthorizationNumber))
            {
                wResult.Append("<b>" + wUMTooltipData.UMAuthorizationNumber + " - </b>");
                    if (wUMTooltipData.IsExamStat)
                    {
                        wResult.Append("<b>" + Lang.STAT + "</b>");
                    }
                    else
                    {
                        // A STAT exam shows Lang.STAT instead of the priority. An empty priority
                        // becomes a single space inside the bold tags.
                        wResult.Append("<b>" + (string.IsNullOrEmpty(wUMTooltipData.UMPriority) ? " " : wUMTooltipData.UMPriority) + "</b>");
                    }
                    
                    foreach(OrderItemData wOrderItem in wUMTooltipData.OrderItems)
                    {
                        // dont show the procedures that dont have um flag enabled
                        if (wOrderItem.HasUMFlag)
                        { 
                            string wFullProcedureDescription = GetFullProcedureDescription(wOrderItem);
                            wResult.Append("<br/>" + wFullProcedureDescription);
                            string wFullUMStatusDescription = GetFullUMStatusDescription(wOrderItem);
                            wResult.Append("<br/>" + wFullUMStatusDescription);
                            // The confirmation state is shown only for items that need
                            // confirmation: green when it was received, red when it is still
                            // required.
                            if (wOrderItem.IsUMConfirmationRequired)
                            {
                                wResult.Append(Environment.NewLine + " - ");
                                wResult.Append(wOrderItem.WasUMConfirmationReceived ? "<b style=color:Green;>" + Lang.ConfirmationReceived + "</b>" : "<b style=color:Red;>" + Lang.ConfirmationRequired + "</b>");
                            }
                            wResult.Append("<br/>");
                        }

                    }
            }
            else
            {
                wResult.Append(Lang.NotAvailable);
            }

            return wResult;
        }

        /// <summary>
        /// Gives "status - resolution" when both codes are set and both descriptions exist, the
        /// status description alone when the resolution is missing or has no description, and an
        /// empty string otherwise.
        /// </summary>
        private static string GetFullUMStatusDescription(OrderItemData aOrderItem)
        {
            string wResult = "";
            if (!string.IsNullOrEmpty(aOrderItem.UMStatusCode) && !string.IsNullOrEmpty(aOrderItem.UMResolutionCode))
            {
                UMStatus wUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
                UMResolution wUMResolution = (UMResolution)DataStore.GetLookupDataSet(DSRef.UMResolution.DataSetName).Data;
                UMStatus.l_um_statusRow wUMStatusRow = wUMStatus.l_um_status.FindByum_status_code(aOrderItem.UMStatusCode);
                UMResolution.l_um_resolutionRow wUMResolutionRow = wUMResolution.l_um_resolution.FindByum_resolution_code(aOrderItem.UMResolutionCode);
                if (wUMStatusRow != null && !wUMStatusRow.IsdescriptionNull())
                {
                    wResult = wUMStatusRow.description;
                    if (wUMResolutionRow != null && !wUMResolutionRow.IsdescriptionNull())
                    {
                        wResult = wResult + " - " + wUMResolutionRow.description;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(aOrderItem.UMStatusCode))
            {
                UMStatus wUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
                UMStatus.l_um_statusRow wUMStatusRow = wUMStatus.l_um_status.FindByum_status_code(aOrderItem.UMStatusCode);
                if (wUMStatusRow != null && !wUMStatusRow.IsdescriptionNull())
                {
                    wResult = wUMStatusRow.description;
                }
            }

            return wResult;
        }

        /// <summary>
        /// Gives "description [code]", followed by " - laterality" when a laterality code is set.
        /// Items without a code show their procedure description instead, and an empty string when
        /// they have neither.
        /// </summary>
        private static string GetFullProcedureDescription(OrderItemData aOrderItem)
        {
            string wResult = "";

            ProcedureCode wProcedureCodes = DataStore.GetLookupDataSet<ProcedureCode>();
            if (!string.IsNullOrEmpty(aOrderItem.ProcedureCode))
            {
                wResult = wProcedureCodes.l_procedure_code.FindByprocedure_code(aOrderItem.ProcedureCode).description + " [" + aOrderItem.ProcedureCode + "]";
                if (!string.IsNullOrEmpty(aOrderItem.LateralityCode))
                {
                    Laterality wLaterality = DataStore.GetLookupDataSet<Laterality>();
                    wResult = wResult + " - " + wLaterality.l_laterality.FindBylaterality_code(aOrderItem.LateralityCode).description;
                }
            }else if(!string.IsNullOrEmpty(aOrderItem.ProcedureDescription)){
                wResult = aOrderItem.ProcedureDescription;
            }

            return wResult;
        }

        /// <summary>
        /// Returns a StudyContainer with the order and order-item tables for one order key, using a
        /// DTO cache keyed by fill type and key. Cached data is used only while its last-updated
        /// stamp still matches the server's.
        /// </summary>
        private static StudyContainer GetStudyContainerByOrderKey(int aOrderKey)
        {
            string[] wDependencies = new string[] { "c_order", "c_order_item" };
            int wDataKeyValue = -1;
            string wDataKeyField = "";
            ActionTypesMainAction wMainAction = ActionTypesMainAction.view;
            FillBy wDataSet = FillBy.OrderKey;
            DateTimeOffset wLastUpdated = DateTimeOffset.MinValue;

            wDataKeyValue = aOrderKey;
            wDataKeyField = "order_key";
            wMainAction = ActionTypesMainAction.view;
            wDataSet = FillBy.OrderKey;

            // check if we already have the data cached, and how long ago did we check the last update....
            if (mLastKey.Equals("o" + wDataKeyValue.ToString()))
            {
                // Within 15 seconds of the last check for the same order, the stored last-updated
                // stamp is reused instead of asking DataStore again.
                if (DateTime.Now.Subtract(mLastKeyCheck).TotalSeconds < 15)
                {
                    wLastUpdated = mLastKeyCheckResult;
                }
            }
            if (wLastUpdated == DateTimeOffset.MinValue)
            {
                wLastUpdated = DataStore.GetLastUpdatedByOrderUM(wDataKeyValue).ToSystemDateTimeOffset();
                mLastKey = "o" + wDataKeyValue.ToString();
                mLastKeyCheck = DateTime.Now;
                mLastKeyCheckResult = wLastUpdated;
            }

            if (wDataKeyField != "")
            {
                StudyContainerDTO wDTO = null;
                // The key looks like "OrderKey_42": the FillBy name, an underscore, and the order
                // key.
                string wHashOfKey = wDataSet.ToString() + "_" + wDataKeyValue.ToString();
                DTOCacheObject wCacheDTO = (DTOCacheObject)mHashOfStudyContainerDTOs[wHashOfKey];
                if (wCacheDTO != null)
                {
                    lock (mHashOfStudyContainerDTOs)
                    {
                        if (wCacheDTO.mLastUpdated != wLastUpdated)
                        {
                            mHashOfStudyContainerDTOs.Remove(wCacheDTO);
                            wCacheDTO = null;
                        }
                    }
                }

                if (wCacheDTO == null)
                {
                    // On a miss, the study data is fetched, stored together with its stamp and
                    // access time under a lock on the table, and old entries are trimmed.
                    wDTO = DataStore.GetBinaryStudyDataByKey(wMainAction, wDataSet, wDataKeyValue.ToString(), wDependencies, false, Environment.MachineName);
                    wCacheDTO = new DTOCacheObject();
                    wCacheDTO.mStudyContainerDTO = wDTO;
                    wCacheDTO.mLastAccessed = DateTime.Now;
                    wCacheDTO.mLastUpdated = wLastUpdated;
                    wCacheDTO.mHashKey = wHashOfKey;
                    lock (mHashOfStudyContainerDTOs)
                    {
                        mHashOfStudyContainerDTOs[wCacheDTO.mHashKey] = wCacheDTO;
                        CleanUpOldItems();
                    }
                }
                wCacheDTO.mLastAccessed = DateTime.Now;
                return DataStore.ConvertToStudyContainer(DataStore.MakeByteLevelCopyForCaching(wCacheDTO.mStudyContainerDTO));
            }
            else
            {
                return new StudyContainer();
            }
        }

        /// <summary>
        /// Holds DTOCacheObject entries under keys built as FillBy name, "_", and key value.
        /// </summary>
        private static Hashtable mHashOfStudyContainerDTOs = new Hashtable();

        private static void CleanUpOldItems()
        {
            // Trimming starts only above 30 entries. The keep count is two thirds of the distinct
            // last-access times; for example, 31 distinct times give (int)20.67 = 20.
            if (mHashOfStudyContainerDTOs.Count > 30)
            {
                SortedSet<DateTime> wSortedSet = new SortedSet<DateTime>();
                foreach (var wKey in mHashOfStudyContainerDTOs.Keys)
                {
                    DTOCacheObject wCachedDTO = (DTOCacheObject)mHashOfStudyContainerDTOs[wKey];
                    if (!wSortedSet.Contains(wCachedDTO.mLastAccessed))
                    {
                        wSortedSet.Add(wCachedDTO.mLastAccessed);
                    }
                }

                int wNumberOfItemsToKeep = (int)(wSortedSet.Count * 2d / 3d);

                int wCurrentNumberOfItems = 0;
                DateTime wMaxDateToClean = DateTime.MaxValue;
                foreach (var wSortedInValue in wSortedSet)
                {
                    if (wCurrentNumberOfItems == wNumberOfItemsToKeep)
                    {
                        wMaxDateToClean = wSortedInValue;
                    }
                }

                List<string> wKeysToRemove = new List<string>();

                foreach (var wKey in mHashOfStudyContainerDTOs.Keys)
                {
                    DTOCacheObject wCachedDTO = (DTOCacheObject)mHashOfStudyContainerDTOs[wKey];
                    if (wCachedDTO.mLastAccessed <= wMaxDateToClean)
                    {
                        wKeysToRemove.Add((string)wKey);
                    }
                }

                foreach (var wKey in wKeysToRemove)
                {
                    mHashOfStudyContainerDTOs.Remove(wKey);
                }
            }
        }

        /// <summary>
        /// A cached study DTO with the server stamp it was fetched under, the last time it was read
        /// (used when trimming the cache), and its own cache key.
        /// </summary>
        public class DTOCacheObject
        {
            public StudyContainerDTO mStudyContainerDTO;
            public DateTimeOffset mLastUpdated;
            public DateTime mLastAccessed;
            public string mHashKey;
        }

        /// <summary>
        /// Formats an indication as "Code Type: scheme - code - description" followed by CRLF. The
        /// indication lookup is set up for the key before the row is read.
        /// </summary>
        public static string GetIndicationDetails(int aIndicationKey)
        {
            string wResult = "";

            Indication wIndications = (Indication)DataStore.GetLookupDataSet(DSRef.Indication.DataSetName).Data;
            Indication.InitIndicationByKey(wIndications, aIndicationKey);
            Indication.l_indicationRow wIndicationRow = wIndications.l_indication.FindByindication_key(aIndicationKey);
            wResult = "Code Type: " + wIndicationRow.coding_scheme + " - " + wIndicationRow.indication_code + " - " + wIndicationRow.description + "\r\n";

            return wResult;
        }

        /// <summary>
        /// Same rules as the OrderItemData overload, read from the item row. Empty strings count as
        /// missing, like DBNull.
        /// </summary>
        public static string GetFullUMStatusDescription(Order.c_order_itemRow aOrderItemRow)
        {
            string wResult = "";
            if (aOrderItemRow["um_status_code"] != DBNull.Value && aOrderItemRow.um_status_code != "" &&
                aOrderItemRow["um_resolution_code"] != DBNull.Value && aOrderItemRow.um_resolution_code != "")
            {
                aUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
                aUMResolution = (UMResolution)DataStore.GetLookupDataSet(DSRef.UMResolution.DataSetName).Data;
                UMStatus.l_um_statusRow wUMStatusRow = aUMStatus.l_um_status.FindByum_status_code(aOrderItemRow.um_status_code);
                UMResolution.l_um_resolutionRow wUMResolutionRow = aUMResolution.l_um_resolution.FindByum_resolution_code(aOrderItemRow.um_resolution_code);
                if (wUMStatusRow != null && !wUMStatusRow.IsdescriptionNull())
                {
                    wResult = wUMStatusRow.description;
                    if (wUMResolutionRow != null && !wUMResolutionRow.IsdescriptionNull())
                    {
                        wResult = wResult + " - " + wUMResolutionRow.description;
                    }
                }
            }
            else if (aOrderItemRow["um_status_code"] != DBNull.Value && aOrderItemRow.um_status_code != "")
            {
                aUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
                UMStatus.l_um_statusRow wUMStatusRow = aUMStatus.l_um_status.FindByum_status_code(aOrderItemRow.um_status_code);
                if (wUMStatusRow != null && !wUMStatusRow.IsdescriptionNull())
                {
                    wResult = wUMStatusRow.description;
                }
            }
            return wResult;
        }

        /// <summary>
        /// When a resolution code is set, its form content is used even if that content is null,
        /// which gives an empty string. The status form is used only when there is no resolution
        /// code.
        /// </summary>
        public static string GetUMFormContent(Order.c_order_itemRow aOrderItemRow)
        {
            string wResult = "";
            if (aOrderItemRow["um_resolution_code"] != DBNull.Value && aOrderItemRow.um_resolution_code != "")
            {
                aUMResolution = (UMResolution)DataStore.GetLookupDataSet(DSRef.UMResolution.DataSetName).Data;
                if (!aUMResolution.l_um_resolution.FindByum_resolution_code(aOrderItemRow.um_resolution_code).Isform_contentNull())
                {
                    wResult = aUMResolution.l_um_resolution.FindByum_resolution_code(aOrderItemRow.um_resolution_code).form_content;
                }
            }
            else
            {
                aUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
                if (!aUMStatus.l_um_status.FindByum_status_code(aOrderItemRow.um_status_code).Isform_contentNull())
                {
                    wResult = aUMStatus.l_um_status.FindByum_status_code(aOrderItemRow.um_status_code).form_content;
                }
            }

            return wResult;
        }

        /// <summary>
        /// Example: "D [C] - body part - laterality". The body part appears only when
        /// includeBodyPart is true, and the laterality whenever its code is set.
        /// </summary>
        public static string GetFullProcedureDescription(DataRow aOrderItemRow, bool includeBodyPart)
        {
            string wResult = "";

            aProcedureCode = (ProcedureCode)DataStore.GetLookupDataSet(DSRef.ProcedureCode.DataSetName).Data;
            if (aOrderItemRow["procedure_code"] != DBNull.Value)
            {
                wResult = aProcedureCode.l_procedure_code.FindByprocedure_code((string)aOrderItemRow["procedure_code"]).description + " [" + (string)aOrderItemRow["procedure_code"] + "]";
                if (aOrderItemRow["body_part_code"] != DBNull.Value && includeBodyPart)
                {
                    aBodyPart = (BodyPart)DataStore.GetLookupDataSet(DSRef.BodyPart.DataSetName).Data;
                    wResult = wResult + " - " + aBodyPart.l_body_part.FindBybody_part_code((string)aOrderItemRow["body_part_code"]).description;
                }
                if (aOrderItemRow["laterality_code"] != DBNull.Value)
                {
                    aLaterality = (Laterality)DataStore.GetLookupDataSet(DSRef.Laterality.DataSetName).Data;
                    wResult = wResult + " - " + aLaterality.l_laterality.FindBylaterality_code((string)aOrderItemRow["laterality_code"]).description;
                }
            }
            else if (aOrderItemRow is Order.c_order_itemRow)
            {
                // Typed item rows without a procedure code use the EMR ordered-procedure
                // description when the item is an EMR item.
                Order.c_order_itemRow orderItem = (Order.c_order_itemRow)aOrderItemRow;
                if (orderItem.IsEMROrderItem())
                    wResult = orderItem.OrderedProcedureDescription();
            }

            // Last fallback: a procedure_description column, when the table has one and it is not
            // null.
            if (string.IsNullOrEmpty(wResult) && aOrderItemRow.Table.Columns.Contains("procedure_description") && aOrderItemRow["procedure_description"] != DBNull.Value)
            {
                wResult = (string)aOrderItemRow["procedure_description"];
            }

            return wResult;
        }

        /// <summary>
        /// Same format as GetFullProcedureDescription, using the um_original_* columns. The body
        /// part is always included, and the result is empty when no original code is stored.
        /// </summary>
        public static string GetFullOriginalProcedureDescription(Order.c_order_itemRow aOrderItemRow)
        {
            string wResult = "";

            aProcedureCode = (ProcedureCode)DataStore.GetLookupDataSet(DSRef.ProcedureCode.DataSetName).Data;
            if (aOrderItemRow["um_original_procedure_code"] != DBNull.Value)
            {
                wResult = aProcedureCode.l_procedure_code.FindByprocedure_code(aOrderItemRow.um_original_procedure_code).description + " [" + aOrderItemRow.um_original_procedure_code + "]";
                if (aOrderItemRow["um_original_body_part_code"] != DBNull.Value)
                {
                    aBodyPart = (BodyPart)DataStore.GetLookupDataSet(DSRef.BodyPart.DataSetName).Data;
                    wResult = wResult + " - " + aBodyPart.l_body_part.FindBybody_part_code(aOrderItemRow.um_original_body_part_code).description;
                }
                if (aOrderItemRow["um_original_laterality_code"] != DBNull.Value)
                {
                    aLaterality = (Laterality)DataStore.GetLookupDataSet(DSRef.Laterality.DataSetName).Data;
                    wResult = wResult + " - " + aLaterality.l_laterality.FindBylaterality_code(aOrderItemRow.um_original_laterality_code).description;
                }
            }

            return wResult;
        }

        /// <summary>
        /// For each order, works out whether every active UM-flagged item has reached a final
        /// status. It stamps the review and finalize fields, deactivates items whose final status
        /// may not be scheduled, and sets um_complete_flag to match.
        /// </summary>
        public static void MarkOrderUMComplete(StudyContainer aContainer)
        {
            // This method sets the order level um_complete_flag and deactivates activities with a completed um_confirmation_flag
            foreach (Order.c_orderRow wOrderRow in aContainer.order.c_order)
            {
                bool wAllOrderItemsHaveStatusAndResolutionCodes = true;

                // A STAT order with the bypass on counts as complete without looking at its items.
                if (wOrderRow.exam_stat_flag == ReferenceValues.Yes && Config.UMBypassSTAT.CurrentValue)
                {
                    wAllOrderItemsHaveStatusAndResolutionCodes = true;
                }
                else
                {
                    bool wSomeUMStatusCodesAreIncomplete = false;

                    List<int> wDeactivatedOrderItems = new List<int>();

                     foreach (Order.c_order_itemRow wOrderItemRow in aContainer.order.c_order_item.Select(DSRef.Order.c_order_item.order_keyColumn.ColumnName + " = " + wOrderRow.order_key.ToString()))
                    {
                        if (wOrderItemRow.RowState != DataRowState.Detached && wOrderItemRow.RowState != DataRowState.Deleted && 
                            wOrderItemRow.active_flag == "Y" && wOrderItemRow.um_flag == "Y")
                        {
                            if (IsUMStatusFinal(wOrderItemRow.um_status_code))
                            {
                                // The finalized date and user are stamped only while the hours are
                                // null. Items finalized automatically already carry 0 and keep
                                // their stamps.
                                if (wOrderItemRow.Isum_final_status_hoursNull())
                                {
                                    wOrderItemRow.um_finalized_date = DateTime.Now;
                                    bool wOrigReadOnly = aContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly;
                                    aContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly = false;
                                    wOrderItemRow.um_finalized_by_user_id = DataStore.UserName;
                                    aContainer.order.c_order_item.um_finalized_by_user_idColumn.ReadOnly = wOrigReadOnly;

                                    IEnumerable<DataRow> wHolidays = ((UMHoliday)DataStore.GetLookupDataSet("UMHoliday").Data).l_um_holiday.Where(x => x.active_flag == ReferenceValues.Yes);
                                    if (!wOrderItemRow.c_orderRow.Isum_required_dateNull())
                                    {
                                        // The review clock starts at the later of the order's and
                                        // the item's um_required_date. Example: order 08:00 and
                                        // item 10:00 start it at 10:00. Without an order-level
                                        // date, the hours stay null.
                                        DateTimeOffset wStartDate = wOrderItemRow.c_orderRow.um_required_date;
                                        if (!wOrderItemRow.Isum_required_dateNull())
                                        {
                                            if (DateTime.Compare(wStartDate.DateTime, wOrderItemRow.um_required_date.DateTime) < 0)
                                            {
                                                wStartDate = wOrderItemRow.um_required_date;
                                            }
                                        }

                                        wOrderItemRow.um_final_status_hours = Convert.ToInt32(UtilizationManagementClock.CalculateElapsedReviewHours(wStartDate, DateTime.Now, wHolidays));
                                    }
                                }

                                // The reviewed date and user are set only once; a later call keeps
                                // the first reviewer.
                                if (wOrderItemRow.Isum_reviewed_dateNull())
                                {
                                    wOrderItemRow.um_reviewed_date = DateTime.Now;
                                    bool wOrigReadOnly = aContainer.order.c_order_item.um_reviewed_by_user_idColumn.ReadOnly;
                                    aContainer.order.c_order_item.um_reviewed_by_user_idColumn.ReadOnly = false;
                                    wOrderItemRow.um_reviewed_by_user_id = DataStore.UserName;
                                    aContainer.order.c_order_item.um_reviewed_by_user_idColumn.ReadOnly = wOrigReadOnly;
                                }

                                // Confirmation need is taken from the resolution code. An item
                                // without a resolution keeps its current confirmation flag.
                                if (!wOrderItemRow.Isum_resolution_codeNull())
                                {
                                    if (IsUMResolutionConfirmationRequired(wOrderItemRow.um_resolution_code))
                                    {
                                        wOrderItemRow.um_confirmation_required_flag = "Y";
                                    }
                                    else
                                    {
                                        wOrderItemRow.um_confirmation_required_flag = "N";
                                    }
                                }

                                // Such items are collected here and deactivated only after the
                                // loop, because the decision depends on whether any other active
                                // item remains.
                                if (IsUMStatusFinalButNotToBeScheduled(wOrderItemRow.um_status_code))
                                {
                                    wSomeUMStatusCodesAreIncomplete = true;
                                    wDeactivatedOrderItems.Add(wOrderItemRow.order_item_key);
                                }
                            }
                            else if(!IsUMStatusFinal(wOrderItemRow.um_status_code) && !IsUMStatusInitial(wOrderItemRow.um_status_code)){
                                // A status that is neither final nor initial counts as reviewed
                                // but still leaves the order incomplete. An initial status, in the
                                // else branch below, simply leaves it incomplete.
                                if (wOrderItemRow.Isum_reviewed_dateNull())
                                {
                                    wOrderItemRow.um_reviewed_date = DateTime.Now;
                                    bool wOrigReadOnly = aContainer.order.c_order_item.um_reviewed_by_user_idColumn.ReadOnly;
                                    aContainer.order.c_order_item.um_reviewed_by_user_idColumn.ReadOnly = false;
                                    wOrderItemRow.um_reviewed_by_user_id = DataStore.UserName;
                                    aContainer.order.c_order_item.um_reviewed_by_user_idColumn.ReadOnly = wOrigReadOnly;
                                }

                                wAllOrderItemsHaveStatusAndResolutionCodes = false;
                            }
                            else
                            {
                                wAllOrderItemsHaveStatusAndResolutionCodes = false;
                            }
                        }
                    }

                    if (wSomeUMStatusCodesAreIncomplete)
                    {
                        // If another active item remains, only the collected items are
                        // deactivated. Otherwise, an order with no study gets the cancelled
                        // status, and its items keep their active flag.
                        if (wOrderRow.Getc_order_itemRows().Any(x => x.active_flag == "Y" && !wDeactivatedOrderItems.Contains(x.order_item_key)))
                        {
                            foreach (int wOrderItemKey in wDeactivatedOrderItems)
                            {
                                Order.c_order_itemRow wOrderItemRow = aContainer.order.c_order_item.FindByorder_item_key(wOrderItemKey);
                                if (wOrderItemRow != null)
                                { wOrderItemRow.active_flag = "N"; }
                            }
                        }
                        else if (aContainer.study == null || aContainer.study.c_study == null || aContainer.study.c_study.Select("order_key = " + wOrderRow.order_key.ToString()).Length == 0)
                        {
                            // The status column is read-only in the table; the flag is lifted for
                            // this write and restored afterwards.
                            DataColumn wStatusCodeColumn = wOrderRow.Table.Columns[aContainer.order.c_order.status_codeColumn.ColumnName];
                            var wOrigReadOnly = wStatusCodeColumn.ReadOnly;
                            wStatusCodeColumn.ReadOnly = false;
                            wOrderRow.status_code = StatusTypesStatus.cancelled.ToString();
                            wStatusCodeColumn.ReadOnly = wOrigReadOnly;
                        }
                    }
                }

                // MarkOrderUMCancelled checks every order in the container, not only this one,
                // each time an order completes.
                if (wAllOrderItemsHaveStatusAndResolutionCodes)
                {
                    wOrderRow.um_complete_flag = ReferenceValues.Yes;
                    MarkOrderUMCancelled(aContainer);
                }
                else
                {
                    wOrderRow.um_complete_flag = ReferenceValues.No;
                }
            }
        }

        /// <summary>
        /// Fixed list of the priorities Routine, Urgent and Retro. The keys are the same strings
        /// that GetUMTurnAroundTime switches on and that the setup path writes as its default.
        /// </summary>
        public static LookupValuesCollection getUMPriorities()
        {
            LookupValuesCollection wLookupValuesCollection = new LookupValuesCollection();

            LookupEntry wRoutine = new LookupEntry();
            wRoutine.Key = "Routine";
            wRoutine.Active = true;
            wRoutine.LongDesc = Lang.Routine;
            wRoutine.ShortDesc = "Routine";
            wLookupValuesCollection.Add(wRoutine);

            LookupEntry wUrgent = new LookupEntry();
            wUrgent.Key = "Urgent";
            wUrgent.Active = true;
            wUrgent.LongDesc = Lang.Urgent;
            wUrgent.ShortDesc = "Urgent";
            wLookupValuesCollection.Add(wUrgent);

            LookupEntry wRetro = new LookupEntry();
            wRetro.Key = "Retro";
            wRetro.Active = true;
            wRetro.LongDesc = Lang.Retro;
            wRetro.ShortDesc = "Retro";
            wLookupValuesCollection.Add(wRetro);

            return wLookupValuesCollection;
        }

        /// <summary>
        /// Starts with an empty entry keyed DBNull for "no reviewer", then lists reviewers sorted
        /// by last name and then first name, and ends with the "system" id that automatic
        /// finalization writes.
        /// </summary>
        public static LookupValuesCollection getReviewers()
        {
            Dictionary<string, Personnel.l_userRow> aDictionary = PersonnelHelper.GetPersonnelyByRoleOnly(PersonnelHelper.PersonnelRole.um_reviewer);
            LookupValuesCollection wLookupValuesCollection = new LookupValuesCollection();

            wLookupValuesCollection.Add(new LookupEntry()
            {
                Key = DBNull.Value,
                ShortDesc = string.Empty,
                LongDesc = string.Empty,
            });

            foreach (KeyValuePair<string, Personnel.l_userRow> wUserRow in aDictionary.OrderBy(x => x.Value.l_personRow["last_name"]).ThenBy(x => x.Value.l_personRow["first_name"]))
            {
                Personnel.l_personRow wPersonRow = wUserRow.Value.l_personRow;
                // A null first name becomes empty, so the entry reads "Last, " rather than
                // failing.
                string wFirstName = wPersonRow.Isfirst_nameNull() ? "" : wPersonRow.first_name;

                LookupEntry wLookUpEntry = new LookupEntry() { Key = wUserRow.Key, ShortDesc = wPersonRow.last_name + ", " + wFirstName , LongDesc = wPersonRow.last_name + ", " + wFirstName };
                wLookupValuesCollection.Add(wLookUpEntry);
            }

            LookupEntry wLookUpSystem = new LookupEntry("system");
            wLookupValuesCollection.Add(wLookUpSystem);
            return wLookupValuesCollection;
        }

        /// <summary>
        /// Example: "Last, First | birth date  (age) | gender | #id". The gender part is left out
        /// when the gender has no description, and a patient_key of -1 gives an empty string.
        /// </summary>
        public static string GetPatientSummary(Patient.c_patientRow aPatientRow)
        {
            string wResult = "";

            string wFirstName = "";
            if (aPatientRow.patient_key != -1)
            {
                if (!aPatientRow.Isfirst_nameNull())
                {
                    wFirstName = aPatientRow.first_name;
                }
                wResult = aPatientRow.last_name + ", " + wFirstName + " | " + DTHelper.DateToString(aPatientRow.birth_date) + "  (" + DTHelper.GetAgeString(aPatientRow.birth_date) + ")";

                Gender wGenders = DataStore.GetLookupDataSet<Gender>();
                Gender.l_genderRow wGenderRow = wGenders.l_gender.FindBygender_code(aPatientRow.gender_code);
                if (!wGenderRow.IsdescriptionNull())
                {
                    wResult = wResult + " | " + wGenderRow.description;
                }
                wResult = wResult + " | #" + aPatientRow.patient_id;
            }

            return wResult;
        }

        /// <summary>
        /// The user id is lowercased for the match. If no user or person row is found, the id is
        /// returned unchanged; otherwise the result is "First Last (id)".
        /// </summary>
        public static string GetUMOwnerFullname(string aUserId)
        {
            string wUserName = aUserId;
            Personnel wPersonnel = (Personnel)DataStore.GetLookupDataSet(DSRef.Personnel.DataSetName).Data;
            Personnel.l_userRow wUserRow = wPersonnel.l_user.FirstOrDefault(e => (e.user_id == aUserId.ToLower()));
            if (wUserRow != null && wUserRow.l_personRow != null)
            {
                wUserName = wUserRow.l_personRow.first_name + " " + wUserRow.l_personRow.last_name + " (" + aUserId + ")";
            }

            return wUserName;
        }

        /// <summary>
        /// Each Verify method returns true only when its configured code is found in the matching
        /// lookup with active_flag Y. Callers write a configured default only after it verifies, so
        /// an unknown or inactive code is never stored.
        /// </summary>
        public static bool VerifyUMDefaultRecommendedStatusCode()
        {
            bool wResult = false;
            aUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
            string wCode = Config.UMDefaultRecommendedStatusCode.CurrentValue;
            UMStatus.l_um_statusRow wCodeLookup = aUMStatus.l_um_status.FindByum_status_code(wCode.Replace("'", "''"));
            if (wCodeLookup != null && wCodeLookup.active_flag == "Y")
            {
                wResult = true;
            }
            return wResult;
        }

        public static bool VerifyUMDefaultAdditionalResolutionCode()
        {
            bool wResult = false;
            aUMResolution = (UMResolution)DataStore.GetLookupDataSet(DSRef.UMResolution.DataSetName).Data;
            string wCode = Config.UMDefaultAdditionalResolutionCode.CurrentValue;
            UMResolution.l_um_resolutionRow wCodeLookup = aUMResolution.l_um_resolution.FindByum_resolution_code(wCode.Replace("'", "''"));
            if (wCodeLookup != null && wCodeLookup.active_flag == "Y")
            {
                wResult = true;
            }
            return wResult;
        }

        public static bool VerifyUMDefaultAlternativeResolutionCode()
        {
            bool wResult = false;
            aUMResolution = (UMResolution)DataStore.GetLookupDataSet(DSRef.UMResolution.DataSetName).Data;
            string wCode = Config.UMDefaultAlternativeResolutionCode.CurrentValue;
            UMResolution.l_um_resolutionRow wCodeLookup = aUMResolution.l_um_resolution.FindByum_resolution_code(wCode.Replace("'", "''"));
            if (wCodeLookup != null && wCodeLookup.active_flag == "Y")
            {
                wResult = true;
            }
            return wResult;
        }

        /// <summary>
        /// Checked by the STAT paths before the default STAT status is applied; if it fails, no
        /// item is finalized by the bypass.
        /// </summary>
        public static bool VerifyUMDefaultSTATStatusCode()
        {
            bool wResult = false;
            aUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
            string wCode = Config.UMDefaultSTATStatusCode.CurrentValue;
            UMStatus.l_um_statusRow wCodeLookup = aUMStatus.l_um_status.FindByum_status_code(wCode.Replace("'", "''"));
            if (wCodeLookup != null && wCodeLookup.active_flag == "Y")
            {
                wResult = true;
            }
            return wResult;
        }

        /// <summary>
        /// Checked by the gold-card paths before anything is written. The resolution default is
        /// checked separately, so a status can be applied without a resolution.
        /// </summary>
        public static bool VerifyUMDefaultGoldCardStatusCode()
        {
            bool wResult = false;
            aUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
            string wCode = Config.UMDefaultGoldCardStatusCode.CurrentValue;
            UMStatus.l_um_statusRow wCodeLookup = aUMStatus.l_um_status.FindByum_status_code(wCode.Replace("'", "''"));
            if (wCodeLookup != null && wCodeLookup.active_flag == "Y")
            {
                wResult = true;
            }
            return wResult;
        }

        /// <summary>
        /// On its own failure, the STAT paths still finalize the item but leave the resolution as
        /// it was.
        /// </summary>
        public static bool VerifyUMDefaultSTATResolutionCode()
        {
            bool wResult = false;
            aUMResolution = (UMResolution)DataStore.GetLookupDataSet(DSRef.UMResolution.DataSetName).Data;
            string wCode = Config.UMDefaultSTATResolutionCode.CurrentValue;
            UMResolution.l_um_resolutionRow wCodeLookup = aUMResolution.l_um_resolution.FindByum_resolution_code(wCode.Replace("'", "''"));
            if (wCodeLookup != null && wCodeLookup.active_flag == "Y")
            {
                wResult = true;
            }
            return wResult;
        }

        public static bool VerifyUMDefaultGoldCardResolutionCode()
        {
            bool wResult = false;
            aUMResolution = (UMResolution)DataStore.GetLookupDataSet(DSRef.UMResolution.DataSetName).Data;
            string wCode = Config.UMDefaultGoldCardResolutionCode.CurrentValue;
            UMResolution.l_um_resolutionRow wCodeLookup = aUMResolution.l_um_resolution.FindByum_resolution_code(wCode.Replace("'", "''"));
            if (wCodeLookup != null && wCodeLookup.active_flag == "Y")
            {
                wResult = true;
            }
            return wResult;
        }

        /// <summary>
        /// MarkOrderUMCancelled sets the cancel reason only when this code verifies. Otherwise the
        /// order is still cancelled, without a reason code.
        /// </summary>
        public static bool VerifyUMDefaultCancelledReasonCode()
        {
            bool wResult = false;
            aCanceledStudyReason = (CanceledStudyReason)DataStore.GetLookupDataSet(DSRef.CanceledStudyReason.DataSetName).Data;
            string wCode = Config.UMDefaultCancelledReasonCode.CurrentValue;
            CanceledStudyReason.l_canceled_reasonRow wCodeLookup = aCanceledStudyReason.l_canceled_reason.FindBycanceled_reason_code(wCode.Replace("'", "''"));
            if (wCodeLookup != null && wCodeLookup.active_flag == "Y")
            {
                wResult = true;
            }
            return wResult;
        }

        public static bool VerifyUMDefaultResolutionCode()
        {
            bool wResult = false;
            aUMResolution = (UMResolution)DataStore.GetLookupDataSet(DSRef.UMResolution.DataSetName).Data;
            string wCode = Config.UMDefaultResolutionCode.CurrentValue;
            UMResolution.l_um_resolutionRow wCodeLookup = aUMResolution.l_um_resolution.FindByum_resolution_code(wCode.Replace("'", "''"));
            if (wCodeLookup != null && wCodeLookup.active_flag == "Y")
            {
                wResult = true;
            }
            return wResult;
        }

        public static bool VerifyUMDefaultStatusCode()
        {
            bool wResult = false;
            aUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
            string wCode = Config.UMDefaultStatusCode.CurrentValue;
            UMStatus.l_um_statusRow wCodeLookup = aUMStatus.l_um_status.FindByum_status_code(wCode.Replace("'", "''"));
            if (wCodeLookup != null && wCodeLookup.active_flag == "Y")
            {
                wResult = true;
            }
            return wResult;
        }

        public static bool VerifyUMBypassResolutionCode()
        {
            bool wResult = false;
            aUMResolution = (UMResolution)DataStore.GetLookupDataSet(DSRef.UMResolution.DataSetName).Data;
            string wCode = Config.UMBypassResolutionCode.CurrentValue;
            UMResolution.l_um_resolutionRow wCodeLookup = aUMResolution.l_um_resolution.FindByum_resolution_code(wCode.Replace("'", "''"));
            if (wCodeLookup != null && wCodeLookup.active_flag == "Y")
            {
                wResult = true;
            }
            return wResult;
        }

        public static bool VerifyUMBypassStatusCode()
        {
            bool wResult = false;
            aUMStatus = (UMStatus)DataStore.GetLookupDataSet(DSRef.UMStatus.DataSetName).Data;
            string wCode = Config.UMBypassStatusCode.CurrentValue;
            UMStatus.l_um_statusRow wCodeLookup = aUMStatus.l_um_status.FindByum_status_code(wCode.Replace("'", "''"));
            if (wCodeLookup != null && wCodeLookup.active_flag == "Y")
            {
                wResult = true;
            }
            return wResult;
        }

        /// <summary>
        /// True only when the person's gold_card_flag is Y. The person row is found by key through
        /// FindByperson_key_WithCheck.
        /// </summary>
        public static bool IsProviderGoldCarded(int aPersonKey)
        {
            bool wResult = false;
            Personnel wPersonnel = (Personnel)DataStore.GetLookupDataSet(DSRef.Personnel.DataSetName).Data;
            Personnel.l_personRow wPersonRow = wPersonnel.l_person.FindByperson_key_WithCheck(aPersonKey);
            if (wPersonRow.gold_card_flag == ReferenceValues.Yes)
            {
                wResult = true;
            }
            return wResult;
        }

        /// <summary>
        /// An order is cancelled when it has no study and every one of its items is inactive with
        /// um_flag Y. An order without any items also matches, because both counts are zero.
        /// </summary>
        private static void MarkOrderUMCancelled(StudyContainer aContainer)
        {
            // mark the order as cancelled if there are no studies and the order items have deactivations due to UM
            foreach (Order.c_orderRow wOrderRow in aContainer.order.c_order)
            {
                if (aContainer.study != null && aContainer.study.c_study != null)
                {
                    if (aContainer.study.c_study.Select("order_key = " + wOrderRow.order_key.ToString()).Count() > 0)
                        continue;
                }
                DataRow[] wCancelOrderItems = aContainer.order.c_order_item.Select("order_key = " + wOrderRow.order_key.ToString() +
                                                                                    " and active_flag = 'N' and um_flag = 'Y'");

                if (wCancelOrderItems.Length == aContainer.order.c_order_item.Select("order_key = " + wOrderRow.order_key.ToString()).Length)
                {
                    if (wOrderRow.status_code != StatusTypesStatus.cancelled.ToString())
                    {
                        // Both the status and cancelled-by columns are read-only in the table;
                        // each flag is lifted for its write and restored afterwards.
                        DataColumn wColumn = aContainer.order.c_order.status_codeColumn;
                        var wOrigValue = wColumn.ReadOnly;
                        wColumn.ReadOnly = false;
                        wOrderRow.status_code = StatusTypesStatus.cancelled.ToString();
                        wColumn .ReadOnly = wOrigValue;
                        var wOrigValue1 = aContainer.order.c_order.cancelled_by_user_idColumn.ReadOnly;
                        aContainer.order.c_order.cancelled_by_user_idColumn.ReadOnly = false;
                        aContainer.order.c_order.FindByorder_key(wOrderRow.order_key).cancelled_by_user_id = "system";
                        aContainer.order.c_order.cancelled_by_user_idColumn.ReadOnly = wOrigValue1;
                        aContainer.order.c_order.FindByorder_key(wOrderRow.order_key).cancelled_date = DateTime.Now;
                        if (VerifyUMDefaultCancelledReasonCode())
                        {
                            aContainer.order.c_order.FindByorder_key(wOrderRow.order_key).cancelled_reason_code = Config.UMDefaultCancelledReasonCode.CurrentValue;
                        }
                    }
                    // After the status check, every item of the matched order is set back to
                    // active, whether or not the status had to change.
                    foreach (Order.c_order_itemRow wOrderItem in wOrderRow.Getc_order_itemRows())
                    {
                        wOrderItem.active_flag = "Y";
                    }
                }
            }
        }

        /// <summary>
        /// For orders with um_bypassed_flag Y, puts items back to the status and resolution they
        /// had before the bypass. aRescheduling also resets items with no saved status, giving them
        /// the initial status and a fresh received date.
        /// </summary>
        public static void ResetBypassValues(StudyContainer aStudyContainer, bool aRescheduling = false)
        {
            foreach (Order.c_orderRow wOrderRow in aStudyContainer.order.c_order)
            {
                if (wOrderRow.um_bypassed_flag == ReferenceValues.Yes)
                {
                    bool wFlag = false;
                    foreach (Order.c_order_itemRow wOrderItemRow in wOrderRow.Getc_order_itemRows())
                    {
                        // An item needs a current status, and either a saved pre-bypass status or
                        // a reschedule request.
                        if (!wOrderItemRow.Isum_status_codeNull() && (!wOrderItemRow.Isum_status_code_before_bypassNull() | aRescheduling))
                        {
                            wFlag = true;
                            // A final status is being undone, so the finalize stamps and hours are
                            // cleared and the order is reopened.
                            if (IsUMStatusFinal(wOrderItemRow.um_status_code))
                            {
                                Order.c_order_itemDataTable wOrderItemTable = (Order.c_order_itemDataTable)wOrderItemRow.Table;
                                bool wOrigReadOnly = wOrderItemTable.um_finalized_by_user_idColumn.ReadOnly;
                                wOrderItemTable.um_finalized_by_user_idColumn.ReadOnly = false;
                                wOrderItemRow.Setum_finalized_by_user_idNull();
                                wOrderItemTable.um_finalized_by_user_idColumn.ReadOnly = wOrigReadOnly;
                                wOrderItemRow.Setum_finalized_dateNull();
                                wOrderItemRow.c_orderRow.um_complete_flag = ReferenceValues.No;
                                wOrderItemRow.Setum_final_status_hoursNull();
                            }
                            // With a saved status, the saved resolution is restored, or the
                            // resolution is cleared if none was saved. With no saved status, the
                            // item returns to the initial status with no resolution.
                            if (!wOrderItemRow.Isum_status_code_before_bypassNull())
                            {
                                wOrderItemRow.um_status_code = wOrderItemRow.um_status_code_before_bypass;
                                if (!wOrderItemRow.Isum_resolution_code_before_bypassNull())
                                {
                                    wOrderItemRow.um_resolution_code = wOrderItemRow.um_resolution_code_before_bypass;
                                }
                                else
                                {
                                    wOrderItemRow.Setum_resolution_codeNull();
                                }
                            }
                            else
                            {
                                wOrderItemRow.um_status_code = GetInitialUMStatus();
                                wOrderItemRow.Setum_resolution_codeNull();
                            }
                            if (aRescheduling)
                            {
                                wOrderItemRow.um_received_date = DateTime.Now;
                            }

                            // The saved values are cleared so a second call does not restore them
                            // again.
                            wOrderItemRow.Setum_status_code_before_bypassNull();
                            wOrderItemRow.Setum_resolution_code_before_bypassNull();
                        }
                    }
                    // The order's bypass flag is cleared only when at least one item was
                    // processed.
                    if (wFlag)
                    {
                        wOrderRow.um_bypassed_flag = ReferenceValues.No;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the single-container reset to every container from ToFullArray.
        /// </summary>
        public static void ResetBypassValues(MultiStudyContainer aStudyContainers, bool aRescheduling = false)
        {
            foreach (StudyContainer wStudyContainer in aStudyContainers.ToFullArray())
            {
                ResetBypassValues(wStudyContainer, aRescheduling);
            }
        }

        /// <summary>
        /// True when the document type appears in the comma-separated UMDocumentTypes setting,
        /// compared case-insensitively, is active in the lookup, and at least one scan type is a
        /// referral type.
        /// </summary>
        public static bool CheckIfDocumentTypeForUM(string aDocumentTypeCode, List<string> aScanTypeCodes)
        {
            bool wResult = false;

            if (Config.UMDocumentTypes.CurrentValue.Length > 0 && HasReferralScanType(aScanTypeCodes))
            {
                DocumentType wDocumentTypes = DataStore.GetLookupDataSet<DocumentType>();
                // Empty entries are dropped, so "A,,B" gives A and B. Entries are not trimmed, so
                // " B" will not match "B".
                foreach (string wCurrentUMDocumentType in Config.UMDocumentTypes.CurrentValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if ( wCurrentUMDocumentType.ToLower() == aDocumentTypeCode.ToLower())
                    {
                        // The lookup uses the spelling from the setting, so that spelling must
                        // match the lookup's key.
                        var wDocumentTypeRow = wDocumentTypes.l_document_type.FindBydocument_type_code(wCurrentUMDocumentType);
                        if (wDocumentTypeRow != null && wDocumentTypeRow.active_flag == "Y")
                        {
                            wResult = true;
                            break;
                        }
                    }
                }
            }

            return wResult;
        }

        /// <summary>
        /// True as soon as a listed scan type has referral_flag Y. Unknown codes are ignored, and
        /// an empty list gives false.
        /// </summary>
        public static bool HasReferralScanType(List<string> aScanTypeCodes)
        {
            ScanType wScanTypes = DataStore.GetLookupDataSet<ScanType>();

            bool wResult = false;

            foreach (string wScanTypeCode in aScanTypeCodes)
            {
                ScanType.l_scan_typeRow wScanType = wScanTypes.l_scan_type.FindByscan_type_code(wScanTypeCode);

                if (wScanType != null && !wScanType.Isreferral_flagNull() && wScanType.referral_flag == ReferenceValues.Yes)
                {
                    wResult = true;
                    break;
                }
            }

            return wResult;
        }

        /// <summary>
        /// Sets the order's um_required_date, keeping the earlier of the stored and new dates, and
        /// passes the same date on to newly added UM items.
        /// </summary>
        private static void SetUMRequiredDate(Order.c_orderRow aOrderRow, DateTimeOffset aUMRequiredDate)
        {
            DateTimeOffset wMaxDateTimeOffset = aUMRequiredDate;

            // When a document is attached and some item already has a request-received date, the
            // earliest of those dates replaces the date passed in.
            if (!aOrderRow.Isum_document_attached_flagNull() && aOrderRow.um_document_attached_flag == ReferenceValues.Yes)
            {
                DateTimeOffset wEarliestOrderItemDate = GetEarliestRequestReceivedDate(aOrderRow);
                if (DateTime.Compare(wEarliestOrderItemDate.Date, DateTime.MaxValue.Date) < 0)
                {
                    wMaxDateTimeOffset = wEarliestOrderItemDate;
                }
            }

            DateTimeOffset wMinDateTimeOffset = DateTimeOffset.MinValue;
            // A date equal to DateTimeOffset.MinValue is ignored entirely.
            if (wMinDateTimeOffset.CompareTo(wMaxDateTimeOffset) < 0)
            {

                if (aOrderRow.Isum_required_dateNull())
                {
                    aOrderRow.um_required_date = wMaxDateTimeOffset;
                }
                else
                {
                    // Only an earlier date replaces the stored one. Example: stored 10:00 and new
                    // 09:00 give 09:00; new 11:00 keeps 10:00.
                    if (DateTime.Compare(wMaxDateTimeOffset.DateTime, aOrderRow.um_required_date.DateTime) < 0)
                    {
                        aOrderRow.um_required_date = wMaxDateTimeOffset;
                    }
                }

                // The items receive the computed date, not the order's stored one. The two differ
                // when the stored date was already earlier.
                foreach (Order.c_order_itemRow wOrderItemRow in aOrderRow.Getc_order_itemRows())
                {
                    SetUMRequiredDate(wOrderItemRow, wMaxDateTimeOffset);
                }
            }
        }

        /// <summary>
        /// Only items with um_flag Y, a NewlyAddedProcedure value of Y and no date of their own are
        /// dated. The NewlyAddedProcedure column is not added here, so it must already exist on the
        /// item table.
        /// </summary>
        private static void SetUMRequiredDate(Order.c_order_itemRow aOrderItemRow, DateTimeOffset aUMRequiredDate)
        {
            if (aOrderItemRow.um_flag == "Y" && aOrderItemRow["NewlyAddedProcedure"].ToString() == "Y" && aOrderItemRow.Isum_required_dateNull())
                aOrderItemRow.um_required_date = aUMRequiredDate;
        }

        /// <summary>
        /// Returns DateTimeOffset.MaxValue when no item has a request-received date;
        /// SetUMRequiredDate tests for this value.
        /// </summary>
        private static DateTimeOffset GetEarliestRequestReceivedDate(Order.c_orderRow aOrderRow)
        {
            DateTimeOffset wEarliestDateTimeOffset = DateTimeOffset.MaxValue;
            foreach (Order.c_order_itemRow wOrderItemRow in aOrderRow.Getc_order_itemRows())
            {
                if (!wOrderItemRow.Isum_request_received_dateNull())
                {
                    // Dates are compared by calendar day only. Two dates on the same day keep the
                    // one found first, even if it is later in the day.
                    if ((DateTime.Compare(wOrderItemRow.um_request_received_date.Date, wEarliestDateTimeOffset.Date) < 0))
                    {
                        wEarliestDateTimeOffset = wOrderItemRow.um_request_received_date;
                    }
                }
            }
            return wEarliestDateTimeOffset;
        }

        /// <summary>
        /// Applies the request-received date to every item of the order, whatever its UM flag.
        /// </summary>
        public static void SetRequestReceivedDate(Order.c_orderRow aOrderRow, DateTimeOffset aRequestReceivedDate)
        {
            foreach (Order.c_order_itemRow wOrderItemRow in aOrderRow.Getc_order_itemRows())
            {
                SetRequestReceivedDate(wOrderItemRow, aRequestReceivedDate);
            }
        }

        private static void SetRequestReceivedDate(Order.c_order_itemRow aOrderItemRow, DateTimeOffset aRequestReceivedDate)
        {
            // A MinValue date is ignored. Otherwise the earlier of the stored and new dates is
            // kept, as in SetUMRequiredDate.
            DateTimeOffset wMaxDateTimeOffset = DateTimeOffset.MinValue;
            if (wMaxDateTimeOffset.CompareTo(aRequestReceivedDate) < 0)
            {

                if (aOrderItemRow.Isum_request_received_dateNull())
                {
                    aOrderItemRow.um_request_received_date = aRequestReceivedDate;
                }
                else
                {
                    if (DateTime.Compare(aRequestReceivedDate.DateTime, aOrderItemRow.um_request_received_date.DateTime) < 0)
                    {
                        aOrderItemRow.um_request_received_date = aRequestReceivedDate;
                    }
                }
            }
        }

        /// <summary>
        /// True when any active item of the order has a non-null procedure_description.
        /// </summary>
        private static bool IsEMR_Order(Order.c_orderRow aOrderRow)
        {
            bool wIsEMR_Order = false;

            foreach (Order.c_order_itemRow wOrderItemRow in aOrderRow.Getc_order_itemRows())
            {
                if (wOrderItemRow.active_flag == ReferenceValues.Yes && !wOrderItemRow.Isprocedure_descriptionNull())
                {
                    wIsEMR_Order = true;
                }
            }

            return wIsEMR_Order;
        }

        /// <summary>
        /// For a completed order, reopens UM when an open UM item (active, flagged, not finalized,
        /// with a procedure code) now requires authorization. It uses the group code from the
        /// latest DoesCarrierRequireUM call.
        /// </summary>
        public static void CheckForUMReopen(StudyContainer aStudyContainer)
        {
            if (aStudyContainer.order.c_order[0].um_complete_flag == ReferenceValues.Yes)
            {
                DataRow[] wOpenOrderItemRows = aStudyContainer.order.c_order_item.Select("active_flag = 'Y' and um_flag = 'Y' and um_finalized_date is null and procedure_code is not null");
                if (wOpenOrderItemRows.Count() == 0)
                    return;

                foreach (Order.c_order_itemRow wOrderItemRow in wOpenOrderItemRows)
                {
                    Tuple<bool, string> wProcedureCodeRequiresUM = DoesProcedureCodeRequireUM(wOrderItemRow.procedure_code, aStudyContainer);

                    if (wProcedureCodeRequiresUM.Item1)
                    {
                        wOrderItemRow.c_orderRow.um_complete_flag = ReferenceValues.No;

                        // The UMReopenFlag column is not added here, so it must already exist on
                        // c_order. Marking the first item found is enough, so the loop stops
                        // there.
                        wOrderItemRow.c_orderRow["UMReopenFlag"] = ReferenceValues.Yes;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Closes UM again for a reopened order once no open UM item remains. UMReopenFlag stays Y
        /// afterwards.
        /// </summary>
        public static void CheckForUMReclose(StudyContainer aStudyContainer)
        {
            if (aStudyContainer.order.c_order[0].um_required_flag == ReferenceValues.Yes &&
                aStudyContainer.order.c_order[0].um_complete_flag == ReferenceValues.No &&
                aStudyContainer.order.c_order[0]["UMReopenFlag"].ToString() == ReferenceValues.Yes)
            {
                DataRow[] wOpenOrderItemRows = aStudyContainer.order.c_order_item.Select("active_flag = 'Y' and um_flag = 'Y' and um_finalized_date is null and procedure_code is not null");
                if (wOpenOrderItemRows.Count() == 0)
                    aStudyContainer.order.c_order[0].um_complete_flag = ReferenceValues.Yes;
            }
        }

        /// <summary>
        /// True when an active study item linked to this order item belongs to a study whose status
        /// is discontinued, cancelled or complete. A container without study data gives false.
        /// </summary>
        private static bool IsStudyFinished(StudyContainer aStudyContainer, Order.c_order_itemRow aOrderItemRow)
        {
            bool wResult = false;

            if (aStudyContainer.study != null)
            {
                foreach (Study.c_study_itemRow wStudyItemRow in aStudyContainer.study.c_study_item)
                {
                    if (wStudyItemRow.active_flag != ReferenceValues.Yes)
                    {
                        continue;
                    }

                    foreach (Study.c_order_item_x_study_itemRow wOrderItemXStudyItemRow in wStudyItemRow.Getc_order_item_x_study_itemRows())
                    {
                        if (wOrderItemXStudyItemRow.order_item_key == aOrderItemRow.order_item_key)
                        {
                            Study.c_studyRow wStudyRow = aStudyContainer.study.c_study.FindBystudy_key(wStudyItemRow.study_key);
                            if (wStudyRow.status_code == StatusTypesStatus.discontinued.ToString() ||
                                wStudyRow.status_code == StatusTypesStatus.cancelled.ToString() ||
                                wStudyRow.status_code == StatusTypesStatus.complete.ToString())
                            {
                                wResult = true;
                                break;
                            }
                        }
                    }
                }
            }

            return wResult;
        }
    }
}
