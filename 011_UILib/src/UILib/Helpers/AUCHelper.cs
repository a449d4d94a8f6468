/*
 * Keeps the order and study rows of a StudyContainer consistent for AUC handling. It derives an
 * AUC status per order or study from the visit's carriers, the billing codes of active
 * certifications, and the order's mechanism and hardship codes. It also mirrors adherence codes,
 * scores, uci values, indications and reason-for-study text between order items and study items
 * through their active join rows. Whether AUC is required comes from DataStore.IsAUCRequired per
 * carrier, memoized in a static table that is dropped whenever the AUCConfig, Carrier or
 * BillingCode lookups report a newer update time. Other entry points decide whether a status
 * change should stop for AUC or for a missing reason for study, compare row versions to detect
 * AUC-relevant edits, apply a referring address's AUC preferences to an order, and build tooltip
 * text for the study list flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CommonLib.Configuration;
using Localization;
using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;

namespace UILib.Helpers
{
    /// <summary>
    /// All members are static and the class keeps no instance state; the only shared state is the
    /// three static fields below, which every caller in the process sees.
    /// </summary>
    public class AUCHelper
    {
        /// <summary>
        /// Memoizes DataStore.IsAUCRequired answers. The key is a carrier code followed by the
        /// billing codes, all joined with "~", and the value is a boxed bool.
        /// InitmHashOfIsAUCRequired replaces the whole table with an empty one, so code must read
        /// it through this field after that call rather than hold on to an earlier reference.
        /// </summary>
        private static Hashtable mHashOfIsAUCRequired = new Hashtable();
        /// <summary>
        /// Largest Ticks value seen among the three lookup update times. Starting at 0 means the
        /// first check with any later timestamp swaps in a fresh cache, and because the value only
        /// ever grows, an older timestamp never clears the cache.
        /// </summary>
        private static long mMaxLastUpdatedForAUCRequired = 0L;
        /// <summary>
        /// Adherence codes paired with their localized display text. AddAdherence walks this list
        /// in order and stops at the first code found in the tooltip data, so this order decides
        /// which adherence is shown when entries disagree, with "Adheres" taking precedence over
        /// every other code.
        /// </summary>
        private static List<KeyValuePair<string, string>> sAUCAdherenceList = new List<KeyValuePair<string, string>>(new KeyValuePair<string, string>[]
        {
            new KeyValuePair<string, string>("Adheres", Lang.AUCCompletecolonAdhereslparen8rparen),
            new KeyValuePair<string, string>("Provided", Lang.AUCCompletecolonProvidedlparen8rparen),
            new KeyValuePair<string, string>("Does Not Adhere", Lang.AUCCompletecolonDoesNotAdherelparen8rparen),
            new KeyValuePair<string, string>("Not Provided", Lang.AUCCompletecolonNotProvidedlparen8rparen),
            new KeyValuePair<string, string>("Not Applicable", Lang.AUCCompletecolonNotApplicablelparen8rparen),
            new KeyValuePair<string, string>("Not Required", Lang.AUCCompletecolonNotRequiredlparen8rparen)
        });

        /// <summary>
        /// Returns the order associated with the first active study item for a given study container and study item.
        /// If no active study item is found, the first order associated is returned.
        /// </summary>
        /// <param name="aStudyContainer">Container that includes orders</param>
        /// <param name="aStudyItemRow">Study item with the relationship we are trying to find.</param>
        /// <returns></returns>
        public static Order.c_orderRow GetOrder(StudyContainer aStudyContainer, Study.c_study_itemRow aStudyItemRow)
        {
            // Stays null unless an active join leads to an existing order item and order; the
            // fallback after the loop may still fill it.
            Order.c_orderRow result = null;

            // A null container, a null order set or a null study item yields null without touching
            // any rows.
            if (aStudyContainer == null || aStudyContainer.order == null || aStudyItemRow == null)
            {
                return null;
            }

            // Join rows are visited in the order the relation returns them, and the first active
            // one that resolves wins, so with several active joins the result depends on that
            // order.
            foreach (Study.c_order_item_x_study_itemRow joinRow in aStudyItemRow.Getc_order_item_x_study_itemRows())
            {
                if (joinRow.active_flag != "Y")
                {
                    continue;
                }

                // Both lookups must succeed; a join whose order item or order is not loaded in
                // this container is skipped and the next join is tried.
                Order.c_order_itemRow orderItemRow = aStudyContainer.order.c_order_item.FindByorder_item_key(joinRow.order_item_key);
                if (orderItemRow != null)
                {
                    Order.c_orderRow orderRow = aStudyContainer.order.c_order.FindByorder_key(orderItemRow.order_key);
                    if (orderRow != null)
                    {
                        result = orderRow;
                        break;
                    }
                }
            }

            // Falls back to the order named by the study's own order_key. The RowState checks come
            // first because reading columns of a deleted row throws and a detached row has no
            // parent study; the parent study must not be deleted either.
            if (result == null &&
                aStudyItemRow.RowState != DataRowState.Deleted &&
                aStudyItemRow.RowState != DataRowState.Detached &&
                aStudyItemRow.c_studyRow != null &&
                aStudyItemRow.c_studyRow.RowState != DataRowState.Deleted)
            {
                int orderKey = aStudyItemRow.c_studyRow.order_key;
                // Can still be null when the study's order is not loaded in this container.
                result = aStudyContainer.order.c_order.FindByorder_key(orderKey);
            }

            return result;
        }

        /// <summary>
        /// Returns the study associated with the first active order item for a given study container and order item.
        /// If no active order item is found, the first study associated is returned.
        /// </summary>
        /// <param name="aStudyContainer">Container that includes studies</param>
        /// <param name="aOrderItemRow">Order item with the relationship we are trying to find.</param>
        /// <returns></returns>
        public static Study.c_studyRow GetStudy(StudyContainer aStudyContainer, Order.c_order_itemRow aOrderItemRow)
        {
            // Unlike GetOrder there is no fallback here: when no active join resolves to an
            // existing study item and study, null is returned.
            Study.c_studyRow result = null;

            if (aStudyContainer == null || aStudyContainer.study == null || aStudyContainer.order == null || aOrderItemRow == null)
            {
                return null;
            }

            // Scans every join row in the study set and keeps those pointing at this order item,
            // because the join table lives in the Study set while the order item lives in the
            // Order set, so no child relation connects them.
            foreach (Study.c_order_item_x_study_itemRow joinRow in aStudyContainer.study.c_order_item_x_study_item.Where(x => x.order_item_key == aOrderItemRow.order_item_key))
            {
                if (joinRow.active_flag != "Y")
                {
                    continue;
                }

                // The study item and then its study must both be loaded; otherwise the next
                // matching join is tried.
                Study.c_study_itemRow studyItemRow = aStudyContainer.study.c_study_item.FindBystudy_item_key(joinRow.study_item_key);
                if (studyItemRow != null)
                {
                    Study.c_studyRow studyRow = aStudyContainer.study.c_study.FindBystudy_key(studyItemRow.study_key);
                    if (studyRow != null)
                    {
                        result = studyRow;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Writes auc_status_code as "Pending", "Required", "Complete" or "Not Required" on each
        /// order row when aSetOrderStatus is true, or otherwise on each study whose site needs a
        /// reason for study. Without any carrier the status is "Pending". If no carrier requires
        /// AUC for the collected billing codes it is "Not Required". If AUC is required it is
        /// "Complete" when the order has a hardship code, or has a mechanism code and every checked
        /// active certification has an adherence; otherwise it is "Required".
        /// </summary>
        public static void SetAUCStatuses(StudyContainer aStudyContainer, bool aSetOrderStatus = false)
        {
            // All five data sets must be present; otherwise no status is touched.
            if (aStudyContainer == null || aStudyContainer.patient == null || aStudyContainer.order == null || aStudyContainer.visit == null || aStudyContainer.study == null)
            {
                return;
            }

            // Carriers are computed once for the whole container and shared by every order or
            // study below, since they come from the visit's insurance links.
            List<string> carriers = GetCarriers(aStudyContainer);

            if (aSetOrderStatus)
            {
                foreach (Order.c_orderRow orderRow in aStudyContainer.order.c_order)
                {
                    if (carriers.Count == 0)
                    {
                        orderRow.auc_status_code = "Pending";
                    }
                    else
                    {
                        // Starts true and can only flip to false. Once a hardship code exists,
                        // adherences are never inspected, because the hardship alone makes the row
                        // complete.
                        bool adherencesComplete = true;
                        // Empty strings count as missing, the same as DBNull, so a cleared text
                        // field does not satisfy the completeness rule.
                        bool mechanismFilled = !orderRow.Isauc_mechanism_codeNull() && !string.IsNullOrEmpty(orderRow.auc_mechanism_code);
                        bool hardshipFilled = !orderRow.Isauc_hardship_codeNull() && !string.IsNullOrEmpty(orderRow.auc_hardship_code);
                        List<string> billingCodes = new List<string>();
                        foreach (Order.c_order_itemRow orderItemRow in orderRow.Getc_order_itemRows())
                        {
                            if (orderItemRow.active_flag != "Y")
                            {
                                continue;
                            }

                            foreach (Order.c_order_item_certificationRow itemCert in orderItemRow.Getc_order_item_certificationRows())
                            {
                                if (itemCert.active_flag == "Y")
                                {
                                    // Every active certification's billing code is collected,
                                    // duplicates included, and the list order becomes part of the
                                    // cache key in IsAUCRequired.
                                    billingCodes.Add(itemCert.billing_code);
                                    if (!hardshipFilled && adherencesComplete)
                                    {
                                        if (itemCert.Isauc_adherence_codeNull() || string.IsNullOrEmpty(itemCert.auc_adherence_code))
                                        {
                                            adherencesComplete = false;
                                        }
                                    }
                                }
                            }

                            // Stopping at the first item with a missing adherence means later
                            // items add no billing codes, so IsAUCRequired sees only the codes
                            // gathered up to that point.
                            if (!adherencesComplete)
                            {
                                break;
                            }
                        }

                        // Example: no hardship, mechanism "M", one active certification with
                        // adherence "Adheres", and a carrier the lookup marks as required.
                        // adherencesComplete stays true, so the status is "Complete"; with that
                        // adherence blank, the status becomes "Required" instead.
                        if (IsAUCRequired(carriers, billingCodes))
                        {
                            if (hardshipFilled || (mechanismFilled && adherencesComplete))
                            {
                                orderRow.auc_status_code = "Complete";
                            }
                            else
                            {
                                orderRow.auc_status_code = "Required";
                            }
                        }
                        else
                        {
                            // When AUC is not required, every active certification on active items
                            // is stamped "Not Required", so IsOrderComplete and the completeness
                            // check above find them filled on a later pass.
                            orderRow.auc_status_code = "Not Required";
                            SetAllAdherences(orderRow, "Not Required");
                        }
                    }
                }
            }
            else
            {
                // Study path: the status is stored on each qualifying study, while mechanism and
                // hardship still come from the study's order.
                foreach (Study.c_studyRow studyRow in aStudyContainer.study.c_study)
                {
                    //We only need studies with an associated reason for study.
                    if (!ReasonForStudyEnabledForSite(studyRow))
                    {
                        continue;
                    }

                    // The study's order is found by order_key; its mechanism and hardship codes
                    // decide completeness for the study exactly as in the order branch.
                    Order.c_orderRow orderRow = aStudyContainer.order.c_order.FindByorder_key(studyRow.order_key);
                    if (carriers.Count == 0)
                    {
                        studyRow.auc_status_code = "Pending";
                    }
                    else
                    {
                        bool adherencesComplete = true;
                        bool mechanismFilled = !orderRow.Isauc_mechanism_codeNull() && !string.IsNullOrEmpty(orderRow.auc_mechanism_code);
                        bool hardshipFilled = !orderRow.Isauc_hardship_codeNull() && !string.IsNullOrEmpty(orderRow.auc_hardship_code);
                        List<string> billingCodes = new List<string>();
                        foreach (Study.c_study_itemRow studyItemRow in studyRow.Getc_study_itemRows())
                        {
                            // Deleted items are skipped because their columns cannot be read,
                            // detached items are not part of the set, and inactive items do not
                            // count toward AUC.
                            if (studyItemRow.RowState == DataRowState.Deleted ||
                                studyItemRow.RowState == DataRowState.Detached ||
                                studyItemRow.active_flag != "Y")
                            {
                                continue;
                            }

                            foreach (Study.c_study_item_certificationRow itemCert in studyItemRow.Getc_study_item_certificationRows())
                            {
                                if (itemCert.active_flag == "Y")
                                {
                                    billingCodes.Add(itemCert.billing_code);
                                    if (!hardshipFilled && adherencesComplete)
                                    {
                                        if (itemCert.Isauc_adherence_codeNull() || string.IsNullOrEmpty(itemCert.auc_adherence_code))
                                        {
                                            adherencesComplete = false;
                                        }
                                    }
                                }
                            }

                            if (!adherencesComplete)
                            {
                                break;
                            }
                        }

                        if (IsAUCRequired(carriers, billingCodes))
                        {
                            if (hardshipFilled || (mechanismFilled && adherencesComplete))
                            {
                                studyRow.auc_status_code = "Complete";
                            }
                            else
                            {
                                studyRow.auc_status_code = "Required";
                            }
                        }
                        else
                        {
                            studyRow.auc_status_code = "Not Required";
                            SetAllAdherences(studyRow, "Not Required");
                        }

                        // Once the study carries the status, any status left on its order is
                        // cleared, so DoesOrderRequireAUC recomputes instead of trusting a stale
                        // stored value.
                        if (!orderRow.Isauc_status_codeNull())
                        {
                            orderRow.Setauc_status_codeNull();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the carrier codes to test for AUC. When Config.AUCCheckAllCarriers is on it
        /// returns every insurance linked to the visit; otherwise it returns only the primary
        /// carrier. It returns an empty list, never null, when patient or visit data is missing,
        /// and an empty list makes SetAUCStatuses write "Pending" and IsAUCRequired return false.
        /// </summary>
        private static List<string> GetCarriers(StudyContainer aStudyContainer)
        {
            List<string> carriers = new List<string>();
            if (aStudyContainer == null || aStudyContainer.patient == null || aStudyContainer.visit == null)
            {
                return carriers;
            }

            if (Config.AUCCheckAllCarriers.CurrentValue)
            {
                // Links are taken in table order and a carrier appears once per linked insurance,
                // so two insurances with the same carrier give a duplicate entry, which
                // IsAUCRequired then answers from its cache.
                foreach (Visit.c_visit_x_patient_insuranceRow visitXPatientInsuranceRow in aStudyContainer.visit.c_visit_x_patient_insurance)
                {
                    if (visitXPatientInsuranceRow.RowState != DataRowState.Deleted &&
                        visitXPatientInsuranceRow.RowState != DataRowState.Detached &&
                        visitXPatientInsuranceRow != null)
                    {
                        // A link whose insurance row is not loaded in the patient set adds
                        // nothing.
                        Patient.c_patient_insuranceRow patientInsuranceRow = aStudyContainer.patient.c_patient_insurance.FindBypatient_insurance_key(visitXPatientInsuranceRow.patient_insurance_key);
                        if (patientInsuranceRow != null)
                        {
                            carriers.Add(patientInsuranceRow.carrier_code);
                        }
                    }
                }
            }
            else
            {
                // A null primary carrier is left out rather than added, so the list never holds
                // nulls.
                string primaryCarrier = GetPrimaryCarrier(aStudyContainer);
                if (primaryCarrier != null)
                {
                    carriers.Add(primaryCarrier);
                }
            }

            return carriers;
        }

        /// <summary>
        /// Treats the live visit insurance link with the smallest sequence_id as primary. Example:
        /// links with sequence_id 2 and 1 pick the one with 1; if that link's insurance row is not
        /// loaded, the result is null even when the other link has one.
        /// </summary>
        private static string GetPrimaryCarrier(StudyContainer aStudyContainer)
        {
            if (aStudyContainer == null || aStudyContainer.patient == null || aStudyContainer.visit == null)
            {
                return null;
            }

            string carrierCode = null;
            Visit.c_visit_x_patient_insuranceRow visitXPatientInsuranceRow =
                aStudyContainer.visit.c_visit_x_patient_insurance
                    .Where(x => x.RowState != DataRowState.Deleted && x.RowState != DataRowState.Detached)
                    .OrderBy(x => x.sequence_id)
                    .FirstOrDefault();

            if (visitXPatientInsuranceRow != null)
            {
                Patient.c_patient_insuranceRow patientInsuranceRow = aStudyContainer.patient.c_patient_insurance.FindBypatient_insurance_key(visitXPatientInsuranceRow.patient_insurance_key);
                if (patientInsuranceRow != null)
                {
                    carrierCode = patientInsuranceRow.carrier_code;
                }
            }

            return carrierCode;
        }

        /// <summary>
        /// Initializes the dictionary used to store the results of IsAUCRequired. This will clear out the dictionary whenever a time stamp is found that is more recent than the one stored.
        /// This is because the new time stamp will signify updates on one of the required lookup tables, meaning we no longer recognize the stored results.
        /// </summary>
        private static void InitmHashOfIsAUCRequired()
        {
            // Example: the cache was built at ticks 500, and the lookups now report 400, 700 and
            // 300. The maximum is 700, which is greater than 500, so an empty table replaces the
            // cache; a later call that sees 700 again keeps the new table.
            DateTimeOffset aUCConfigLastUpdated = DataStore.GetLookupDataSetLastUpdated("AUCConfig");
            DateTimeOffset carrierLastUpdated = DataStore.GetLookupDataSetLastUpdated("Carrier");
            DateTimeOffset billingCodeLastUpdated = DataStore.GetLookupDataSetLastUpdated("BillingCode");

            long maxLastUpdated = Math.Max(Math.Max(aUCConfigLastUpdated.Ticks, carrierLastUpdated.Ticks), billingCodeLastUpdated.Ticks);
            if (maxLastUpdated > mMaxLastUpdatedForAUCRequired)
            {
                mMaxLastUpdatedForAUCRequired = maxLastUpdated;
                // A new table is assigned instead of clearing the old one, so any reference taken
                // earlier still sees the old entries.
                mHashOfIsAUCRequired = new Hashtable();
            }
        }

        /// <summary>
        /// Returns true as soon as any one carrier requires AUC for the whole billing code list. It
        /// returns false, without calling DataStore, when Config.AUCEnabled is off or the carrier
        /// list is empty.
        /// </summary>
        private static bool IsAUCRequired(List<string> aCarrierCodes, List<string> aBillingCodes)
        {
            bool aucRequired = false;

            if (Config.AUCEnabled.CurrentValue)
            {
                foreach (string carrierCode in aCarrierCodes)
                {
                    // Example: carrier "C1" with codes ["A","B"] gives the key "C1~A~B", and an
                    // empty code list gives "C1~". The key follows list order, so ["B","A"] is
                    // cached separately even though the same codes are sent.
                    string storedProcedureArgs = carrierCode + "~" + string.Join("~", aBillingCodes.ToArray());
                    // Runs before each carrier's lookup, so a lookup-table update between two
                    // carriers discards the cache mid-loop and the next lookup refills it.
                    InitmHashOfIsAUCRequired();
                    if (!mHashOfIsAUCRequired.ContainsKey(storedProcedureArgs))
                    {
                        // Only a cache miss reaches DataStore. The answer is stored even when it
                        // is false, so negative results are reused too.
                        mHashOfIsAUCRequired[storedProcedureArgs] = DataStore.IsAUCRequired(carrierCode, aBillingCodes.ToArray());
                    }

                    if ((bool)mHashOfIsAUCRequired[storedProcedureArgs])
                    {
                        aucRequired = true;
                        break;
                    }
                }
            }

            return aucRequired;
        }

        /// <summary>
        /// Pushes certification AUC data, indications and reason for study from each active study
        /// item to every order item reached through an active join. When the order item has no
        /// certifications at all, copies of the study item's active certifications are created.
        /// Otherwise the existing order certifications are updated wherever a study certification
        /// with the same billing code exists.
        /// </summary>
        public static void CopyValuesFromStudyToOrder(StudyContainer aStudyContainer)
        {
            if (aStudyContainer == null || aStudyContainer.order == null || aStudyContainer.study == null)
            {
                return;
            }

            foreach (Study.c_study_itemRow studyItemRow in aStudyContainer.study.c_study_item)
            {
                if (studyItemRow.RowState == DataRowState.Deleted ||
                    studyItemRow.RowState == DataRowState.Detached ||
                    studyItemRow.active_flag != "Y")
                {
                    continue;
                }

                foreach (Study.c_order_item_x_study_itemRow joinRow in studyItemRow.Getc_order_item_x_study_itemRows())
                {
                    if (joinRow.active_flag != "Y")
                    {
                        continue;
                    }

                    Order.c_order_itemRow orderItemRow = aStudyContainer.order.c_order_item.FindByorder_item_key(joinRow.order_item_key);
                    if (orderItemRow != null)
                    {
                        // Creation happens only when the order item has no certifications; if it
                        // already has some, billing codes that exist only on the study side are
                        // not added here.
                        if (orderItemRow.Getc_order_item_certificationRows().Length == 0)
                        {
                            // Create missing certifications.
                            foreach (Study.c_study_item_certificationRow studyItemCertRow in studyItemRow.Getc_study_item_certificationRows())
                            {
                                if (studyItemCertRow.active_flag != "Y")
                                {
                                    continue;
                                }

                                // Each new row copies the identifying fields directly; nullable
                                // columns are copied only when set, leaving the new row's column
                                // defaults in place otherwise.
                                Order.c_order_item_certificationRow orderItemCertRow = aStudyContainer.order.c_order_item_certification.Newc_order_item_certificationRow();
                                orderItemCertRow.order_item_key = orderItemRow.order_item_key;
                                orderItemCertRow.active_flag = "Y";
                                orderItemCertRow.billing_code = studyItemCertRow.billing_code;
                                orderItemCertRow.pre_cert_status = studyItemCertRow.pre_cert_status;

                                orderItemCertRow.last_updated_by_user_id = studyItemCertRow.last_updated_by_user_id;
                                if (!studyItemCertRow.Islast_updatedNull())
                                {
                                    orderItemCertRow.last_updated = studyItemCertRow.last_updated;
                                }

                                if (!studyItemCertRow.Isexpiration_dateNull())
                                {
                                    orderItemCertRow.expiration_date = studyItemCertRow.expiration_date;
                                }

                                if (!studyItemCertRow.Ispre_certification_numberNull())
                                {
                                    orderItemCertRow.pre_certification_number = studyItemCertRow.pre_certification_number;
                                }

                                if (!studyItemCertRow.Isprecert_detail_codeNull())
                                {
                                    orderItemCertRow.precert_detail_code = studyItemCertRow.precert_detail_code;
                                }

                                if (!studyItemCertRow.Isauto_cert_request_keyNull())
                                {
                                    orderItemCertRow.auto_cert_request_key = studyItemCertRow.auto_cert_request_key;
                                }

                                // An empty adherence string is treated as absent and is not
                                // copied.
                                if (!studyItemCertRow.Isauc_adherence_codeNull() && !string.IsNullOrEmpty(studyItemCertRow.auc_adherence_code))
                                {
                                    orderItemCertRow.auc_adherence_code = studyItemCertRow.auc_adherence_code;
                                }

                                if (!studyItemCertRow.IsscoreNull())
                                {
                                    orderItemCertRow.score = studyItemCertRow.score;
                                }

                                if (!studyItemCertRow.IsuciNull())
                                {
                                    orderItemCertRow.uci = studyItemCertRow.uci;
                                }

                                // The new rows enter the order set with RowState Added.
                                aStudyContainer.order.c_order_item_certification.Addc_order_item_certificationRow(orderItemCertRow);
                            }
                        }
                        else
                        {
                            // Matching is by study item key and billing code, so an order
                            // certification without a same-coded study certification keeps all its
                            // values.
                            foreach (Order.c_order_item_certificationRow orderItemCertRow in orderItemRow.Getc_order_item_certificationRows())
                            {
                                Study.c_study_item_certificationRow studyItemCertRow = aStudyContainer.study.c_study_item_certification.FindBystudy_item_keybilling_code(studyItemRow.study_item_key, orderItemCertRow.billing_code);
                                if (studyItemCertRow != null)
                                {
                                    if (!studyItemCertRow.Isauc_adherence_codeNull() && !string.IsNullOrEmpty(studyItemCertRow.auc_adherence_code))
                                    {
                                        orderItemCertRow.auc_adherence_code = studyItemCertRow.auc_adherence_code;
                                    }
                                    else
                                    {
                                        // A blank study adherence clears the order's adherence, so
                                        // the order mirrors the study; the reverse copy in
                                        // CopyValuesFromOrderToStudy never clears a value.
                                        orderItemCertRow.Setauc_adherence_codeNull();
                                    }

                                    // Score and uci are copied only when set on the study; a null
                                    // on the study side leaves the order value as it was.
                                    if (!studyItemCertRow.IsscoreNull())
                                    {
                                        orderItemCertRow.score = studyItemCertRow.score;
                                    }

                                    if (!studyItemCertRow.IsuciNull())
                                    {
                                        orderItemCertRow.uci = studyItemCertRow.uci;
                                    }
                                }
                            }
                        }

                        // Indications are synchronized before the reason for study is copied, and
                        // a null reason on the study clears the order item's reason.
                        CopyIndicationRows(aStudyContainer, studyItemRow, orderItemRow);

                        if (studyItemRow.Isreason_for_studyNull())
                        {
                            orderItemRow.Setreason_for_studyNull();
                        }
                        else
                        {
                            orderItemRow.reason_for_study = studyItemRow.reason_for_study;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used to clear out any clutter that might have been left behind after server manipulated the data.
        /// </summary>
        /// <param name="aOrders"></param>
        public static void ClearEmptyReferences(Order[] aOrders)
        {
            // Turns empty strings in the mechanism, hardship and adherence columns into DBNull, so
            // both forms of "no value" end up the same. Deleted rows are skipped because reading
            // their columns throws.
            foreach (Order orderStudy in aOrders)
            {
                foreach (Order.c_orderRow orderRow in orderStudy.c_order.Rows)
                {
                    if (orderRow.RowState != DataRowState.Deleted)
                    {
                        if (!orderRow.Isauc_mechanism_codeNull() && orderRow.auc_mechanism_code == "")
                        {
                            orderRow.Setauc_mechanism_codeNull();
                        }

                        if (!orderRow.Isauc_hardship_codeNull() && orderRow.auc_hardship_code == "")
                        {
                            orderRow.Setauc_hardship_codeNull();
                        }
                    }
                }

                // Certifications are scanned across the whole table rather than per order, and
                // inactive ones are included.
                foreach (Order.c_order_item_certificationRow orderItemCertRow in orderStudy.c_order_item_certification)
                {
                    if (orderItemCertRow.RowState != DataRowState.Deleted)
                    {
                        if (!orderItemCertRow.Isauc_adherence_codeNull() && orderItemCertRow.auc_adherence_code == "")
                        {
                            orderItemCertRow.Setauc_adherence_codeNull();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same empty-to-DBNull conversion for study certification adherence codes, skipping
        /// deleted rows.
        /// </summary>
        public static void ClearEmptyReferences(Study aStudyDS)
        {
            foreach (Study.c_study_item_certificationRow studyItemCertRow in aStudyDS.c_study_item_certification)
            {
                if (studyItemCertRow.RowState != DataRowState.Deleted)
                {
                    if (!studyItemCertRow.Isauc_adherence_codeNull() && studyItemCertRow.auc_adherence_code == "")
                    {
                        studyItemCertRow.Setauc_adherence_codeNull();
                    }
                }
            }
        }

        /// <summary>
        /// Reverse of CopyValuesFromStudyToOrder, driven by the same study items and active joins.
        /// There are three differences: a blank order adherence leaves the study's value unchanged,
        /// indications are not synchronized, and the reason for study is copied only when the order
        /// item has one, so a null never clears the study item.
        /// </summary>
        public static void CopyValuesFromOrderToStudy(StudyContainer aStudyContainer)
        {
            if (aStudyContainer == null || aStudyContainer.order == null || aStudyContainer.study == null)
            {
                return;
            }

            foreach (Study.c_study_itemRow studyItemRow in aStudyContainer.study.c_study_item)
            {
                if (studyItemRow.RowState == DataRowState.Deleted ||
                    studyItemRow.RowState == DataRowState.Detached ||
                    studyItemRow.active_flag != "Y")
                {
                    continue;
                }

                foreach (Study.c_order_item_x_study_itemRow joinRow in studyItemRow.Getc_order_item_x_study_itemRows())
                {
                    if (joinRow.active_flag != "Y")
                    {
                        continue;
                    }

                    Order.c_order_itemRow orderItemRow = aStudyContainer.order.c_order_item.FindByorder_item_key(joinRow.order_item_key);
                    if (orderItemRow != null)
                    {
                        // Creation happens only when the study item has no certifications at all;
                        // otherwise only matching rows are updated.
                        if (studyItemRow.Getc_study_item_certificationRows().Length == 0)
                        {
                            // Create missing certifications.
                            foreach (Order.c_order_item_certificationRow orderItemCertRow in orderItemRow.Getc_order_item_certificationRows())
                            {
                                if (orderItemCertRow.active_flag != "Y")
                                {
                                    continue;
                                }

                                Study.c_study_item_certificationRow studyItemCertRow = aStudyContainer.study.c_study_item_certification.Newc_study_item_certificationRow();
                                studyItemCertRow.study_item_key = studyItemRow.study_item_key;
                                studyItemCertRow.active_flag = "Y";
                                studyItemCertRow.billing_code = orderItemCertRow.billing_code;
                                studyItemCertRow.pre_cert_status = orderItemCertRow.pre_cert_status;

                                studyItemCertRow.last_updated_by_user_id = orderItemCertRow.last_updated_by_user_id;
                                if (!orderItemCertRow.Islast_updatedNull())
                                {
                                    studyItemCertRow.last_updated = orderItemCertRow.last_updated;
                                }

                                if (!orderItemCertRow.Isexpiration_dateNull())
                                {
                                    studyItemCertRow.expiration_date = orderItemCertRow.expiration_date;
                                }

                                if (!orderItemCertRow.Ispre_certification_numberNull())
                                {
                                    studyItemCertRow.pre_certification_number = orderItemCertRow.pre_certification_number;
                                }

                                if (!orderItemCertRow.Isprecert_detail_codeNull())
                                {
                                    studyItemCertRow.precert_detail_code = orderItemCertRow.precert_detail_code;
                                }

                                if (!orderItemCertRow.Isauto_cert_request_keyNull())
                                {
                                    studyItemCertRow.auto_cert_request_key = orderItemCertRow.auto_cert_request_key;
                                }

                                if (!orderItemCertRow.Isauc_adherence_codeNull() && !string.IsNullOrEmpty(orderItemCertRow.auc_adherence_code))
                                {
                                    studyItemCertRow.auc_adherence_code = orderItemCertRow.auc_adherence_code;
                                }

                                if (!orderItemCertRow.IsscoreNull())
                                {
                                    studyItemCertRow.score = orderItemCertRow.score;
                                }

                                if (!orderItemCertRow.IsuciNull())
                                {
                                    studyItemCertRow.uci = orderItemCertRow.uci;
                                }

                                aStudyContainer.study.c_study_item_certification.Addc_study_item_certificationRow(studyItemCertRow);
                            }
                        }
                        else
                        {
                            foreach (Study.c_study_item_certificationRow studyItemCertRow in studyItemRow.Getc_study_item_certificationRows())
                            {
                                // Looked up by order item key and billing code; a study
                                // certification with no matching order certification keeps its
                                // values.
                                Order.c_order_item_certificationRow orderItemCertRow = aStudyContainer.order.c_order_item_certification.FindByorder_item_keybilling_code(orderItemRow.order_item_key, studyItemCertRow.billing_code);
                                if (orderItemCertRow != null)
                                {
                                    if (!orderItemCertRow.Isauc_adherence_codeNull() && !string.IsNullOrEmpty(orderItemCertRow.auc_adherence_code))
                                    {
                                        studyItemCertRow.auc_adherence_code = orderItemCertRow.auc_adherence_code;
                                    }

                                    if (!orderItemCertRow.IsscoreNull())
                                    {
                                        studyItemCertRow.score = orderItemCertRow.score;
                                    }

                                    if (!orderItemCertRow.IsuciNull())
                                    {
                                        studyItemCertRow.uci = orderItemCertRow.uci;
                                    }
                                }
                            }
                        }

                        // A null reason on the order item leaves the study item's reason
                        // untouched.
                        if (!orderItemRow.Isreason_for_studyNull())
                        {
                            studyItemRow.reason_for_study = orderItemRow.reason_for_study;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an integer that represents a hierarchy for adherences. Higher numbers mean more precendence.
        /// </summary>
        /// <param name="aAdherenceCode"></param>
        /// <returns></returns>
        private static int GetAdherenceSequence(string aAdherenceCode)
        {
            // Codes are matched exactly and case-sensitively. Anything else, including null, falls
            // through to 1, which ranks above "Not Required" (0) but below "Not Applicable" (5).
            switch (aAdherenceCode)
            {
                    case "Not Required":
                        return 0;
                    case "Not Applicable":
                        return 5;
                    case "Not Provided":
                        return 10;
                    case "Does Not Adhere":
                        return 15;
                    case "Provided":
                        return 20;
                    case "Adheres":
                        return 25;
            }

            return 1; //Meaning invalid.
        }

        /// <summary>
        /// Example: ("Provided", "Adheres") compares 20 with 25 and returns "Adheres". On a tie,
        /// such as two unknown codes that both rank 1, the first argument is kept.
        /// </summary>
        private static string ChooseHighestAdherence(string aAdherence1, string aAdherence2)
        {
            string result = aAdherence1;

            int sequence1 = GetAdherenceSequence(aAdherence1);
            int sequence2 = GetAdherenceSequence(aAdherence2);
            if (sequence2 > sequence1)
            {
                result = aAdherence2;
            }

            return result;
        }

        /// <summary>
        /// Gets a phrase that contains information about the flags shown on study list, primarily AUC and hardship.
        /// </summary>
        /// <param name="aOrderKey"></param>
        /// <param name="aStudyKey"></param>
        /// <returns></returns>
        public static string GetAUCFlagDetails(int aOrderKey, int aStudyKey, string aFlagFilterValue)
        {
            // All text building happens in GetTextFromTooltipData; this public entry point only
            // forwards its arguments.
            return GetTextFromTooltipData(aOrderKey, aStudyKey, aFlagFilterValue);
        }

        /// <summary>
        /// Formats the result as the lookup description followed by the code in square brackets; a
        /// code missing from the lookup is returned unchanged.
        /// </summary>
        private static string GetProcedureDescription(ProcedureCode aLookup, string aCode)
        {
            string result = null;

            ProcedureCode.l_procedure_codeRow procedureCodeRow = aLookup.l_procedure_code.FindByprocedure_code(aCode);
            if (procedureCodeRow != null)
            {
                result = string.Format("{0} [{1}]", procedureCodeRow.description, procedureCodeRow.procedure_code);
            }
            else
            {
                result = aCode;
            }

            return result;
        }

        /// <summary>
        /// Gets auc status for an order based on existing aorder keys
        /// </summary>
        /// <param name="aOrderKey">parent order key for sorder (or the order key of a testing order)</param>
        /// <param name="aStudyKey">key for the sorder</param>
        /// <returns></returns>
        private static string GetTextFromTooltipData(int aOrderKey, int aStudyKey, string aFlagFilterValue)
        {
            // Builds a fragment marked up with <b> and <br> tags. The flag text decides the
            // leading part: a value starting with the localized AUCRequired text gets the
            // review-required line, and one starting with AUCComplete gets the hardship line and
            // then the adherence line. Any other value gets neither, and procedure descriptions
            // are appended in every case.
            StringBuilder text = new StringBuilder();
            // Both lookups are fetched from DataStore on each call; this method keeps no cache of
            // its own.
            ProcedureCode wProcedureDS = DataStore.GetLookupDataSet<ProcedureCode>();
            AUCTooltipData[] wAucTooltipData = DataStore.GetAUCTooltipData(aOrderKey, aStudyKey);

            // Required is tested first, so a flag value that starts with both localized prefixes
            // is treated as required.
            if (aFlagFilterValue.StartsWith(Lang.AUCRequired))
            {
                text.Append("<b>" + Lang.AUCReviewRequiredlparen6rparen + "</b>" );
            }
            else if (aFlagFilterValue.StartsWith(Lang.AUCComplete))
            {
                AddHardship(text, wAucTooltipData);
                AddAdherence(text, wAucTooltipData);
            }
            string wProcedureDescriptions = AddProcedureDescription(text, wProcedureDS, wAucTooltipData);

            return text.ToString();
        }

        /// <summary>
        /// Joins one description per tooltip entry with &lt;br&gt; and appends the block after two
        /// &lt;br&gt; tags, but only when the block is not empty. Example: two entries produce
        /// "&lt;br&gt;&lt;br&gt;", the first description, "&lt;br&gt;" and then the second
        /// description. The joined text is also returned.
        /// </summary>
        private static string AddProcedureDescription(StringBuilder wText, ProcedureCode wProcedureDS, AUCTooltipData[] wAucTooltipData )
        {
            string wProcedureText = "";
            foreach (AUCTooltipData data in wAucTooltipData)
            {
                if (!string.IsNullOrEmpty(wProcedureText))
                {
                    wProcedureText += "<br>";
                }
                wProcedureText += GetProcedureDescription(wProcedureDS, data.ProcedureCode);
                
            }

            if (!string.IsNullOrEmpty(wProcedureText))
            {
                wText.Append("<br><br>" + wProcedureText);
            }
            return wProcedureText;
        }

        /// <summary>
        /// Only the first tooltip entry's hardship code is considered, and the null-conditional
        /// chain makes a null or empty array add nothing. The lookup's short description is
        /// preferred, with the plain description column used when it is null; a code missing from
        /// the lookup adds nothing.
        /// </summary>
        private static void AddHardship(StringBuilder wText, AUCTooltipData[] wAucTooltipData)
        {
            AUCHardship wAUCHardshipDS = DataStore.GetLookupDataSet<AUCHardship>();

            if (!string.IsNullOrEmpty(wAucTooltipData?.FirstOrDefault()?.HardshipCode))
            {
               var wHardShipLookup = wAUCHardshipDS.l_auc_hardship.FindByauc_hardship_code(wAucTooltipData[0].HardshipCode);
               if (wHardShipLookup != null)
               {
                    string hardship = !wHardShipLookup.Isshort_descriptionNull() ? wHardShipLookup.short_description : Convert.ToString(wHardShipLookup["description"]);
                    wText.Append(string.Format("<b>" + Lang.AUCCompletecolonHardship0lparen8rparen + "</b>", hardship));
               }
            }
        }

        /// <summary>
        /// Adds at most one adherence line. Example: entries carrying ["Not Provided"] and
        /// ["Adheres"] produce the "Adheres" text, because the list is walked from "Adheres"
        /// downward and the scan stops at the first code present in any entry.
        /// </summary>
        private static void AddAdherence(StringBuilder wText, AUCTooltipData[] wAucTooltipData)
        {
            bool found = false;
            foreach (KeyValuePair<string, string> kvp in sAUCAdherenceList)
            {
                found = AppendTextIfContainsAdherenceCode(wText, wAucTooltipData, kvp.Key, "<b>" + kvp.Value + "</b>");
                if (found) break;
            }
        }

        /// <summary>
        /// Uses an exact, case-sensitive match against every adherence code of every entry; entries
        /// whose code array is null or empty are passed over.
        /// </summary>
        private static bool AppendTextIfContainsAdherenceCode(StringBuilder aStringBuilder, AUCTooltipData[] aAucTooltipData, string aTextToMatch, string aTextToAppend)
        {
            if (aAucTooltipData != null && aAucTooltipData.Any(x => x.AdherenceCodes != null && x.AdherenceCodes.Length > 0 && x.AdherenceCodes.Any(y => { return y.Equals(aTextToMatch); })))
            {
                aStringBuilder.Append(aTextToAppend);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads only the three order tables for the given order key; the action type and the
        /// machine name are passed through to DataStore.
        /// </summary>
        private static StudyContainer GetStudyContainerByOrderKey(int aOrderKey)
        {
            string[] includeSchemasOrderOnly = { "c_order", "c_order_item", "c_order_item_certification" };
            StudyContainer wDS = DataStore.GetStudyDataByKey(ActionTypesMainAction.GenerateNotesFromAUCOverrides, FillBy.OrderKey, aOrderKey.ToString(), includeSchemasOrderOnly, false, Environment.MachineName);
            return wDS;
        }
        /// <summary>
        /// Loads order and study tables, including the order-to-study join, for the given study
        /// key.
        /// </summary>
        private static StudyContainer GetStudyContainerByStudyKey(int aStudyKey)
        {
            string[] includeSchemasOrderStudy = { "c_order", "c_order_item", "c_study", "c_study_item", "c_study_item_certification", "c_order_item_x_study_item" };
            StudyContainer wDS = DataStore.GetStudyDataByKey(ActionTypesMainAction.DiscontinueStudy, FillBy.StudyKey, aStudyKey.ToString(), includeSchemasOrderStudy, false, Environment.MachineName);
            return wDS;
        }

        /// <summary>
        /// Checks to see if any study in the passed in container would stop for AUC
        /// </summary>
        /// <param name="aStudyContainer">Studies container</param>
        /// <param name="aNewStatusCode">status you are wanting to set aUC to</param>
        /// <returns></returns>
        public static bool ShouldStopForAUC(StudyContainer aStudyContainer, string aNewStatusCode)
        {
            // Passing a null local means the first study that would stop is written into it and
            // then dropped.
            Study.c_studyRow studyHit = null;
            return ShouldStopForAUC(aStudyContainer, aNewStatusCode, ref studyHit);
        }

        /// <summary>
        /// Returns true when some study that has an AUC status and a site needing a reason for
        /// study would cross the configured stop status on its way to aNewStatusCode while its AUC
        /// status is not final. A blank Config.AUCRequiredStatus turns the whole check off.
        /// </summary>
        public static bool ShouldStopForAUC(StudyContainer aStudyContainer, string aNewStatusCode, ref Study.c_studyRow aStudyRowHit)
        {
            if (aStudyContainer == null || aStudyContainer.study == null || string.IsNullOrEmpty(Config.AUCRequiredStatus.CurrentValue))
            {
                return false;
            }

            bool result = false;

            // Both the configured and the requested status go through GetStatusSequence, so an
            // unlisted code ranks 25, just before "Scheduled".
            int aucStopSequence = GetStatusSequence(Config.AUCRequiredStatus.CurrentValue);
            int currentSequence = GetStatusSequence(aNewStatusCode);

            //find first result where this study needs to stop for AUC
            foreach (Study.c_studyRow studyRow in aStudyContainer.study.c_study)
            {
                //We only need studies with an associated reason for study
                if (studyRow.Isauc_status_codeNull() || string.IsNullOrEmpty(studyRow.auc_status_code) || !ReasonForStudyEnabledForSite(studyRow))
                {
                    continue;
                }

                ///Compare statuses. For a study to stop, the status we're setting to must not be final, and the status the AUC requires stopping at must be in between the old status and new status
                int currentStudyStatusSequence = GetStatusSequence(studyRow.status_code);
                // Example: stop status "Arrived" (40), study at "Scheduled" (30), new status
                // "Started" (45). Since 40>=30, 30<45 and 40<=45, the study stops unless its AUC
                // status is final. A move only to "CheckingIn" (35) fails 40<=35, and a study
                // already at "Started" fails 40>=45.
                if (aucStopSequence >= currentStudyStatusSequence && currentStudyStatusSequence < currentSequence && aucStopSequence <= currentSequence && !HasFinalStatus(studyRow.auc_status_code))
                {
                    result = true;
                    // A non-null row passed by the caller is left unchanged, and only a null one
                    // receives the matched study. Both paths stop at the first hit, so at most one
                    // study is reported.
                    if (aStudyRowHit != null)
                    {
                        //we are only here to check if any study would stop, no need to find all studies that would stop
                        //therefore, once we get a hit, we can break out of the loop
                        break;
                    }
                    else
                    {
                        //if user has requested to return the study row that we hit, then let's return it
                        //and break out, because retrieving any items after matching a hit would be a waste of time
                        aStudyRowHit = studyRow;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets an integer sequence for each status. A bigger number means a later spot in the workflow.
        /// </summary>
        /// <param name="aStatusCode"></param>
        /// <returns></returns>
        private static int GetStatusSequence(string aStatusCode)
        {
            // Higher values are later in the workflow. Terminal and cancelled states rank 0, below
            // everything else, and unknown codes rank 25. "TentativelySigned1" and "Billed" share
            // 75, so a move between them never counts as a crossing in ShouldStopForAUC, which
            // needs a strictly larger new value.
            switch (aStatusCode)
            {
                case "ActionComplete":
                case "Cancelled":
                case "Discontinued":
                case "PendingCancellation":
                case "RepeatDone":
                case "Void":
                    return 0;
                case "Scheduled":
                    return 30;
                case "CheckingIn":
                    return 35;
                case "Arrived":
                    return 40;
                case "Started":
                    return 45;
                case "ExamDoneTechOnly":
                    return 50;
                case "HoldCodeCompleted":
                    return 51;
                case "ExamDone":
                    return 55;
                case "ExtReportVerified":
                    return 56;
                case "Dictated":
                    return 60;
                case "ReportDrafted":
                    return 65;
                case "Transcribed":
                    return 70;
                case "Billed":
                    return 75;
                case "TentativelySigned1":
                    return 75; //same as Billed
                case "Signed1":
                    return 80;
                default:
                    return 25;
            }
        }

        /// <summary>
        /// Reads final_flag from the AUCStatus lookup. A code missing from the lookup counts as not
        /// final, and only an exact "Y" counts as final.
        /// </summary>
        private static bool HasFinalStatus(string aAUCStatusCode)
        {
            AUCStatus wAUCStatusDS = DataStore.GetLookupDataSet<AUCStatus>();

            //early out: order cannot be in a state that requires AUC
            AUCStatus.l_auc_statusRow statusRow = wAUCStatusDS.l_auc_status.FindByauc_status_code(aAUCStatusCode);
            if (statusRow != null && statusRow.final_flag == "Y")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether this order is required for AUC. We can't always count on the auc_status to be properly set yet.
        /// </summary>
        /// <param name="aOrderRow"></param>
        /// <returns></returns>
        public static bool DoesOrderRequireAUC(StudyContainer aStudyContainer, Order.c_orderRow aOrderRow)
        {
            // With AUC enabled and a stored status other than "Pending", that status answers
            // directly: "Not Required" gives false, and any other value, such as "Required" or
            // "Complete", gives true.
            if (Config.AUCEnabled.CurrentValue && !aOrderRow.Isauc_status_codeNull() && !aOrderRow.auc_status_code.Equals("Pending"))
            {
                if (aOrderRow.auc_status_code.Equals("Not Required"))
                    return false;
                else
                    return true;
            }


            //AUC Not enabled or status is not already set, do full checks
            List<string> carrierCodes = GetCarriers(aStudyContainer);
            // Collects the billing codes of active certifications on active items without stopping
            // at a missing adherence. When AUC is disabled, IsAUCRequired returns false, so the
            // method then always returns false.
            List<string> billingCodes = new List<string>();
            foreach (Order.c_order_itemRow orderItemRow in aOrderRow.Getc_order_itemRows())
            {
                if (orderItemRow.active_flag == "Y")
                {
                    foreach (Order.c_order_item_certificationRow itemCert in orderItemRow.Getc_order_item_certificationRows())
                    {
                        if (itemCert.active_flag == "Y")
                            billingCodes.Add(itemCert.billing_code);
                    }
                }
            }

            if (IsAUCRequired(carrierCodes, billingCodes)) return true;

            return false;
        }

        /// <summary>
        /// Determines whether this study is required for AUC. We can't always count on the auc_status to be properly set yet.
        /// </summary>
        /// <param name="aStudyRow"></param>
        /// <returns></returns>
        public static bool DoesStudyRequireAUC(StudyContainer aStudyContainer, Study.c_studyRow aStudyRow)
        {
            // Same shortcut as DoesOrderRequireAUC, but based on the study's own stored status;
            // the order's status is not consulted.
            if (Config.AUCEnabled.CurrentValue && !aStudyRow.Isauc_status_codeNull() && !aStudyRow.auc_status_code.Equals("Pending"))
            {
                if (aStudyRow.auc_status_code.Equals("Not Required"))
                    return false;
                else
                    return true;
            }

            //AUC Not enabled or status is not already set, do full checks

            List<string> carrierCodes = GetCarriers(aStudyContainer);
            List<string> billingCodes = new List<string>();
            // Deleted, detached and inactive items are skipped, as in SetAUCStatuses.
            foreach (Study.c_study_itemRow studyItemRow in aStudyRow.Getc_study_itemRows())
            {
                if (studyItemRow.RowState == DataRowState.Deleted ||
                    studyItemRow.RowState == DataRowState.Detached ||
                    studyItemRow.active_flag != "Y")
                {
                    continue;
                }

                foreach (Study.c_study_item_certificationRow itemCert in studyItemRow.Getc_study_item_certificationRows())
                {
                    if (itemCert.active_flag == "Y")
                        billingCodes.Add(itemCert.billing_code);
                }
            }

            if (IsAUCRequired(carrierCodes, billingCodes)) return true;

            return false;
        }

        /// <summary>
        /// This determines if a study or one of its study items needs a reason for study. This uses data from a Study/Order and its corresponding procedure codes and site settings to
        /// determine if this order requires a Reason for study. The required check uses 2 aspects from one another by going to the modality of the study or order to the site code. So the order
        /// and its study must be in the same site.
        /// </summary>
        /// <param name="aStudyRow"></param>
        /// <returns>True if an RFS is required, false otherwise</returns>
        public static bool ReasonForStudyEnabledForSite(Study.c_studyRow aStudyRow, StudyContainer aStudyContainer = null)
        {
            // Resolves a site, a date and a procedure code for the study and defers to the string
            // overload. The modality comes from performed_modality_code, or else from a non-empty
            // scheduled_modality_code. With a modality, the method uses that modality's site, the
            // study's scheduled start date and the first active study item's procedure code.
            // Without one, it uses the order's filler site, requested date and first active order
            // item's procedure code, but only when a container is given.
            Modality wModalityDS = (Modality)DataStore.GetLookupDataSet(DSRef.Modality.DataSetName).Data;
            Organization wOrganizationDS = (Organization)DataStore.GetLookupDataSet(DSRef.Organization.DataSetName).Data;
            string wModalityCode = "";
            //Get Study Modilities
            if (!aStudyRow.Isperformed_modality_codeNull())
            {
                wModalityCode = aStudyRow.performed_modality_code;
            }
            else if (!aStudyRow.IsNull(DSRef.Study.c_study.scheduled_modality_codeColumn.ColumnName) && aStudyRow.scheduled_modality_code != "")
            {
                wModalityCode = aStudyRow.scheduled_modality_code;
            }

            // No modality and no container, or an order that is missing or has no filler site, all
            // fall through to false.
            if (String.IsNullOrEmpty(wModalityCode) && aStudyContainer != null)
            {
                Order.c_orderRow wOrderRow = aStudyContainer.order.c_order.FindByorder_key(aStudyRow.order_key);
                if (wOrderRow != null && !wOrderRow.Isfiller_site_codeNull())
                {
                    string wProcedureCode = null;
                    Order.c_order_itemRow wOrderItemRow = wOrderRow.Getc_order_itemRows().Where(x => x.active_flag.Equals("Y", StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    if (wOrderItemRow != null && !wOrderItemRow.Isprocedure_codeNull())
                    {
                        wProcedureCode = wOrderItemRow.procedure_code;
                    }
                    return ReasonForStudyEnabledForSite(wOrderRow.filler_site_code, wOrderRow.requested_date, wProcedureCode);
                }
            }
            else
            {
                //check site settings
                Modality.l_modalityRow wModRow = wModalityDS.l_modality.FindBymodality_code(wModalityCode);
                // A modality code missing from the lookup gives false. A null scheduled start date
                // becomes DateTimeOffset.MinValue, so only a site whose effective date is null or
                // equal to MinValue passes the date check in the string overload.
                if (wModRow != null)
                {
                    //Study only requires an rfs if order is of a certain procedure code
                    return ReasonForStudyEnabledForSite(wModRow.site_code, aStudyRow.Isscheduled_start_dateNull() ? DateTimeOffset.MinValue : aStudyRow.scheduled_start_date, aStudyRow.Getc_study_itemRows().Where(x => x.active_flag.Equals("Y", StringComparison.OrdinalIgnoreCase)).FirstOrDefault()?.procedure_code);
                }
            }

            return false;
        }

        /// <summary>
        /// Reason for study code that determines the site is enabled and procedure code is require
        /// </summary>
        /// <param name="aSiteCode">site code</param>
        /// <param name="aDateOfService">date of service</param>
        /// <param name="aProcedureCode">procedure code for requiring RFS flag</param>
        /// <returns></returns>
        public static bool ReasonForStudyEnabledForSite(string aSiteCode, DateTimeOffset aDateOfService, string aProcedureCode = null)
        {
            // Without a procedure code only the site decides. With one, the code must exist in the
            // lookup with require_reason_for_study_flag "Y" in any letter case, and a code missing
            // from the lookup yields false.
            bool procCodeRequiresRfs = true;

            if (!string.IsNullOrEmpty(aProcedureCode))
            {
                ProcedureCode wProcedureCodeLkup = DataStore.GetLookupDataSet<ProcedureCode>();
                // The == true comparison turns the null produced by ?. for a missing lookup row
                // into false.
                procCodeRequiresRfs = wProcedureCodeLkup.l_procedure_code.FindByprocedure_code(aProcedureCode)?.require_reason_for_study_flag.Equals("Y", StringComparison.OrdinalIgnoreCase) == true;
            }

            if (procCodeRequiresRfs)
            {
                Organization wOrganizationDS = DataStore.GetLookupDataSet<Organization>();
                Organization.l_siteRow wSiteRow = wOrganizationDS.l_site.FindBysite_code(aSiteCode);

                // The site flag must be exactly "Y". No effective date means the site is enabled
                // for every date of service; otherwise the date of service must be on or after the
                // effective date.
                if (wSiteRow.enable_reason_for_study_flag == "Y")
                {
                    if (wSiteRow.Isenable_reason_for_study_effective_dateNull() || wSiteRow.enable_reason_for_study_effective_date <= aDateOfService)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Applies preferences to the first order row only, and only when CanOverwritePreferences
        /// allows it. When that call reports that a hardship was removed, every study and order AUC
        /// status is nulled, so SetAUCStatuses or the Does...RequireAUC checks recompute it.
        /// </summary>
        public static void SetAUCPreferences(StudyContainer aStudyContainer)
        {
            if (CanOverwritePreferences(aStudyContainer) && aStudyContainer != null && aStudyContainer.order.c_order.Rows.Count > 0 && SetAUCPreferences(aStudyContainer.order.c_order[0]))
            {
                ClearAUCStatus(aStudyContainer); //so it will be recalculated later
            }
        }

        /// <summary>
        /// Automatically sets the AUC overrides if the site has some set. This should be called after the requested_by has been chosen.
        /// </summary>
        /// <param name="aOrderRow"></param>
        public static bool SetAUCPreferences(Order.c_orderRow aOrderRow)
        {
            // A missing address key, or neither a positive person key nor a positive address key,
            // leaves the order untouched and returns false.
            if(aOrderRow.Isrequested_by_address_keyNull() || (aOrderRow.requested_by_person_key <= 0 && aOrderRow.requested_by_address_key <= 0 ))
            {
                return false;
            }

            //This event is fired multiple times before and after a save. If we see that the requested by address key have not changed after refreshing the AUC preferences,
            //we don't need to rebuild them. If the the update status is added, that mean we are adding a new order
            if (aOrderRow.RowState == DataRowState.Added &&
                aOrderRow["LastReferringAddressKeyForAUCPreferences"] != System.DBNull.Value &&
                aOrderRow["requested_by_address_key"].Equals(aOrderRow["LastReferringAddressKeyForAUCPreferences"]))
            {
                // Added rows have no Original version, so the address key saved by the previous
                // run in the LastReferringAddressKeyForAUCPreferences column is the comparison
                // point; DBNull there means no previous run.
                return false;
            }

            //This event is fired multiple times before and after a save. If we see that the requested by address key have not changed after refrehing the AUC preferences,
            //we don't need to rebuild them.
            if (aOrderRow.RowState != DataRowState.Added &&
                aOrderRow["requested_by_address_key"].Equals(aOrderRow["requested_by_address_key", DataRowVersion.Original]))
            {
                // For rows already loaded, the Original version is the comparison point, so
                // preferences are reapplied only while the current address key differs from the
                // loaded one.
                return false;
            }

            ///Now we're updating everything
            Personnel wPersonnelDS = new Personnel();
            // Loads the requesting person's personnel data; the order's address must belong to
            // this set to be found.
            wPersonnelDS.InitPersonnelLookupByPersonKey(aOrderRow.requested_by_person_key);

            bool orderUpdated = false;
            bool resetAdherences = false;
            if (wPersonnelDS.l_person.Rows.Count > 0 && wPersonnelDS.l_person_address.Rows.Count > 0)
            {
                Personnel.l_person_addressRow addressRow = wPersonnelDS.l_person_address.FindByperson_address_key(aOrderRow.requested_by_address_key);
                if (addressRow != null)
                {
                    // Only the first preference row is used. orderUpdated records that such a row
                    // existed, even if neither code ends up set.
                    foreach (Personnel.l_person_address_auc_preferenceRow aucPreferenceAddressRow in addressRow.Getl_person_address_auc_preferenceRows())
                    {
                        orderUpdated = true;
                        // A mechanism code applies when today falls inside its optional window: no
                        // dates; only an expiry on or after today; only an effective date on or
                        // before today; or both, with today between them inclusive. Example: an
                        // expiry of yesterday clears the mechanism, while an effective date of
                        // today with no expiry applies it.
                        if (!aucPreferenceAddressRow.Isauc_mechanism_codeNull() &&
                            (
                                (aucPreferenceAddressRow.Isauc_mechanism_effective_dateNull() && aucPreferenceAddressRow.Isauc_mechanism_expiry_dateNull()) ||
                                (aucPreferenceAddressRow.Isauc_mechanism_effective_dateNull() && !aucPreferenceAddressRow.Isauc_mechanism_expiry_dateNull() && DateTime.Today.CompareTo(aucPreferenceAddressRow.auc_mechanism_expiry_date) <= 0) ||
                                (!aucPreferenceAddressRow.Isauc_mechanism_effective_dateNull() && aucPreferenceAddressRow.Isauc_mechanism_expiry_dateNull() && aucPreferenceAddressRow.auc_mechanism_effective_date.CompareTo(DateTime.Today) <= 0) ||
                                (!aucPreferenceAddressRow.Isauc_mechanism_effective_dateNull() && !aucPreferenceAddressRow.Isauc_mechanism_expiry_dateNull() && IsDateBetween(DateTime.Today, aucPreferenceAddressRow.auc_mechanism_effective_date, aucPreferenceAddressRow.auc_mechanism_expiry_date))
                            )
                        )
                        {
                            aOrderRow.auc_mechanism_code = aucPreferenceAddressRow.auc_mechanism_code;
                        }
                        else
                        {
                            aOrderRow.Setauc_mechanism_codeNull();
                        }

                        // Hardship uses the same window rules as the mechanism code above.
                        if (!aucPreferenceAddressRow.Isauc_hardship_codeNull() &&
                            (
                                (aucPreferenceAddressRow.Isauc_hardship_effective_dateNull() && aucPreferenceAddressRow.Isauc_hardship_expiry_dateNull()) ||
                                (aucPreferenceAddressRow.Isauc_hardship_effective_dateNull() && !aucPreferenceAddressRow.Isauc_hardship_expiry_dateNull() && DateTime.Today.CompareTo(aucPreferenceAddressRow.auc_hardship_expiry_date) <= 0) ||
                                (!aucPreferenceAddressRow.Isauc_hardship_effective_dateNull() && aucPreferenceAddressRow.Isauc_hardship_expiry_dateNull() && aucPreferenceAddressRow.auc_hardship_effective_date.CompareTo(DateTime.Today) <= 0) ||
                                (!aucPreferenceAddressRow.Isauc_hardship_effective_dateNull() && !aucPreferenceAddressRow.Isauc_hardship_expiry_dateNull() && IsDateBetween(DateTime.Today, aucPreferenceAddressRow.auc_hardship_effective_date, aucPreferenceAddressRow.auc_hardship_expiry_date))
                            )
                        )
                        {
                            aOrderRow.auc_hardship_code = aucPreferenceAddressRow.auc_hardship_code;
                        }
                        else
                        {
                            // Removing a hardship that was set is what makes the method return
                            // true, because adherences that the hardship made unnecessary in
                            // SetAUCStatuses matter again.
                            if (!aOrderRow.Isauc_hardship_codeNull())
                            {
                                resetAdherences = true;
                            }
                            aOrderRow.Setauc_hardship_codeNull();
                        }

                        break; //will only have one row retrieved. No point in iterating unless that changes.
                    }
                }
            }

            // With no preference row at all, both codes are cleared, again reporting true only if
            // a hardship was removed.
            if (!orderUpdated)
            {
                if (!aOrderRow.Isauc_hardship_codeNull())
                { 
                    resetAdherences = true;
                }
                aOrderRow.Setauc_mechanism_codeNull();
                aOrderRow.Setauc_hardship_codeNull();
            }

            //Save the last refererence address key for next time the method for checking purpose.
            aOrderRow["LastReferringAddressKeyForAUCPreferences"] = aOrderRow.requested_by_address_key;

            // True means a hardship was removed, not merely that the codes changed; setting or
            // replacing codes alone returns false.
            return resetAdherences;
        }

        /// <summary>
        /// Inclusive at both ends, and it compares full DateTime values, time of day included.
        /// </summary>
        private static bool IsDateBetween(DateTime aDateToCheck, DateTime aDateRangeStart, DateTime aDateRangeEnd)
        {
            return aDateToCheck >= aDateRangeStart && aDateToCheck <= aDateRangeEnd;
        }

        /// <summary>
        /// Overwrites the adherence on every active certification of every active item; a null row
        /// or an empty code changes nothing.
        /// </summary>
        private static void SetAllAdherences(Order.c_orderRow aOrderRow, string aAdherenceCode)
        {
            if (aOrderRow == null || string.IsNullOrEmpty(aAdherenceCode))
            {
                return;
            }

            foreach (Order.c_order_itemRow orderItemRow in aOrderRow.Getc_order_itemRows())
            {
                if (orderItemRow.active_flag != "Y")
                {
                    continue;
                }

                foreach (Order.c_order_item_certificationRow orderItemCertRow in orderItemRow.Getc_order_item_certificationRows())
                {
                    if (orderItemCertRow.active_flag != "Y")
                    {
                        continue;
                    }

                    orderItemCertRow.auc_adherence_code = aAdherenceCode;
                }
            }
        }

        /// <summary>
        /// Same as the order overload, but it also skips deleted and detached study items.
        /// </summary>
        private static void SetAllAdherences(Study.c_studyRow aStudyRow, string aAdherenceCode)
        {
            if (aStudyRow == null || string.IsNullOrEmpty(aAdherenceCode))
            {
                return;
            }

            foreach (Study.c_study_itemRow studyItemRow in aStudyRow.Getc_study_itemRows())
            {
                if (studyItemRow.RowState == DataRowState.Deleted ||
                    studyItemRow.RowState == DataRowState.Detached ||
                    studyItemRow.active_flag != "Y")
                {
                    continue;
                }

                foreach (Study.c_study_item_certificationRow studyItemCertRow in studyItemRow.Getc_study_item_certificationRows())
                {
                    if (studyItemCertRow.active_flag != "Y")
                    {
                        continue;
                    }

                    studyItemCertRow.auc_adherence_code = aAdherenceCode;
                }
            }
        }

        /// <summary>
        /// Reports whether anything feeding the AUC status may have changed. It checks, in order: a
        /// new order, or an edited order hardship or mechanism; a new or re-pointed visit insurance
        /// link; a new or edited certification; and a study that is new, still "Pending" or has a
        /// changed scheduled modality. It stops at the first hit. Any exception is swallowed and
        /// the result gathered so far is returned.
        /// </summary>
        public static bool HasAUCChanges(StudyContainer aStudyContainer)
        {
            bool result = false;

            try
            {
                if (aStudyContainer != null)
                {
                    // Select with an empty filter and sort plus the Added|ModifiedCurrent state
                    // filter is a quick test for any pending change before the rows themselves are
                    // walked.
                    if (aStudyContainer.order != null &&
                        aStudyContainer.order.c_order.Select(string.Empty, string.Empty, DataViewRowState.Added | DataViewRowState.ModifiedCurrent).Length > 0)
                    {
                        foreach (Order.c_orderRow orderRow in aStudyContainer.order.c_order)
                        {
                            if (orderRow.RowState == DataRowState.Added)
                            {
                                result = true;
                                break;
                            }

                            if (orderRow.RowState == DataRowState.Modified)
                            {
                                if (orderRow["auc_hardship_code"] != orderRow["auc_hardship_code", DataRowVersion.Original])
                                {
                                    result = true;
                                    break;
                                }

                                if (orderRow["auc_mechanism_code"] != orderRow["auc_mechanism_code", DataRowVersion.Original])
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (!result && aStudyContainer.visit != null &&
                        aStudyContainer.visit.c_visit_x_patient_insurance.Select(string.Empty, string.Empty, DataViewRowState.Added | DataViewRowState.ModifiedCurrent).Length > 0)
                    {
                        foreach (Visit.c_visit_x_patient_insuranceRow vxpiRow in aStudyContainer.visit.c_visit_x_patient_insurance)
                        {
                            if (vxpiRow.RowState == DataRowState.Added)
                            {
                                result = true;
                                break;
                            }

                            // Only a changed patient_insurance_key counts; edits to other link
                            // columns do not.
                            if (vxpiRow.RowState == DataRowState.Modified &&
                                !vxpiRow["patient_insurance_key"].Equals(vxpiRow["patient_insurance_key", DataRowVersion.Original]))
                            {
                                result = true;
                                break;
                            }
                        }
                    }

                    if (!result)
                    {
                        // Which certifications are scanned depends on whether any study
                        // certification is added or modified; when none is, the order
                        // certifications are scanned instead, even if a study set exists.
                        if (aStudyContainer.study != null &&
                            aStudyContainer.study.c_study_item_certification.Select(string.Empty, string.Empty, DataViewRowState.Added | DataViewRowState.ModifiedCurrent).Length > 0)
                        {
                            foreach (Study.c_study_itemRow studyItemRow in aStudyContainer.study.c_study_item)
                            {
                                if (studyItemRow.RowState == DataRowState.Deleted ||
                                    studyItemRow.RowState == DataRowState.Detached ||
                                    studyItemRow.active_flag != "Y")
                                {
                                    continue;
                                }

                                foreach (Study.c_study_item_certificationRow studyItemCertRow in studyItemRow.Getc_study_item_certificationRows())
                                {
                                    if (studyItemCertRow.active_flag != "Y")
                                    {
                                        continue;
                                    }

                                    if (studyItemCertRow.RowState == DataRowState.Added)
                                    {
                                        result = true;
                                        break;
                                    }

                                    if (studyItemCertRow.RowState == DataRowState.Modified)
                                    {
                                        if (studyItemCertRow["auc_adherence_code"] != studyItemCertRow["auc_adherence_code", DataRowVersion.Original])
                                        {
                                            result = true;
                                            break;
                                        }

                                        if (!studyItemCertRow["score"].Equals(studyItemCertRow["score", DataRowVersion.Original]))
                                        {
                                            result = true;
                                            break;
                                        }

                                        if (studyItemCertRow["uci"] != studyItemCertRow["uci", DataRowVersion.Original])
                                        {
                                            result = true;
                                            break;
                                        }
                                    }
                                }

                                if (result)
                                {
                                    break;
                                }
                            }

                        }
                        else
                        {
                            foreach (Order.c_order_itemRow orderItemRow in aStudyContainer.order.c_order_item)
                            {
                                if (orderItemRow.active_flag != "Y")
                                {
                                    continue;
                                }

                                foreach (Order.c_order_item_certificationRow orderItemCertRow in orderItemRow.Getc_order_item_certificationRows())
                                {
                                    if (orderItemCertRow.active_flag != "Y")
                                    {
                                        continue;
                                    }

                                    if (orderItemCertRow.RowState == DataRowState.Added)
                                    {
                                        result = true;
                                        break;
                                    }

                                    if (orderItemCertRow.RowState == DataRowState.Modified)
                                    {
                                        if (orderItemCertRow["auc_adherence_code"] != orderItemCertRow["auc_adherence_code", DataRowVersion.Original])
                                        {
                                            result = true;
                                            break;
                                        }

                                        if (!orderItemCertRow["score"].Equals(orderItemCertRow["score", DataRowVersion.Original]))
                                        {
                                            result = true;
                                            break;
                                        }

                                        if (orderItemCertRow["uci"] != orderItemCertRow["uci", DataRowVersion.Original])
                                        {
                                            result = true;
                                            break;
                                        }
                                    }
                                }

                                if (result)
                                {
                                    break;
                                }
                            }
                        }

                        // Study rows are checked last, and this includes unchanged studies whose
                        // stored status is still "Pending".
                        if (!result && aStudyContainer.study != null)
                        {
                            foreach (Study.c_studyRow studyRow in aStudyContainer.study.c_study)
                            {
                                if (studyRow.RowState == DataRowState.Deleted)
                                {
                                    continue;
                                }

                                if (!studyRow.Isauc_status_codeNull() && studyRow.auc_status_code == "Pending")
                                {
                                    result = true;
                                    break;
                                }

                                // Scheduled_modality_code can change a study's orderability.
                                if (studyRow.RowState == DataRowState.Added ||
                                    (!studyRow.IsNull("scheduled_modality_code") && studyRow["scheduled_modality_code"] != studyRow["scheduled_modality_code", DataRowVersion.Original]))
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Copies the value(s) in Order Items Studies and Order items to the Study and Study Items for
        /// Reason for Study Per RDS
        /// </summary>
        /// <param name="aStudyContainer">study container in where desired values are given and copied to</param>
        public static void CopyReasonForStudy(StudyContainer aStudyContainer, bool aCopyOrder = false)
        {
            // Appends a block listing each procedure's reason for study to the order's indication
            // text. The block holds a divider line, the localized header, one "description [code]:
            // reason" line per qualifying item and a closing divider, each line ending in
            // Environment.NewLine. The block is appended only when at least one line qualifies and
            // the indication does not already contain the header, so repeated calls add it only
            // once.
            ProcedureCode wProcedureCodeLkup = DataStore.GetLookupDataSet<ProcedureCode>();
            string indicationStart = Lang.OtherReasonForStudycolon;
            string indicationDivider = "-------------------------------------";
            //Copy no matter what. If you're scheduling, recalculate, if someone is editing the reason for studies, recalc, if the site was just turned on, recalc
            if (aStudyContainer.study.c_study.Count > 0 && !aCopyOrder)
            {
                // Study path: each order gathers lines from its studies for which
                // ReasonForStudyEnabledForSite returns false. Each item must be live, active and
                // have a reason, and its procedure code must be in the lookup.
                foreach (Order.c_orderRow sOrderRow in aStudyContainer.order.c_order)
                {
                    if (sOrderRow.IsindicationNull() || !sOrderRow.indication.Contains(indicationStart))
                    {
                        StringBuilder wResult = new StringBuilder();
                        wResult.AppendLine(indicationDivider);
                        wResult.AppendLine(indicationStart);
                        bool hasRFS = false;
                        // Studies are matched to the order by order_key across the whole study
                        // table.
                        var wStudyForOrderRows = aStudyContainer.study.c_study.Where(x => x.order_key == sOrderRow.order_key);
                        foreach (Study.c_studyRow sStudyRow in wStudyForOrderRows)
                        {
                            if (!ReasonForStudyEnabledForSite(sStudyRow))
                            {
                                foreach (Study.c_study_itemRow sStudyItemRow in sStudyRow.Getc_study_itemRows())
                                {
                                    if (sStudyItemRow.RowState != DataRowState.Deleted && sStudyItemRow.RowState != DataRowState.Detached
                                        && sStudyItemRow.active_flag == "Y" && !sStudyItemRow.Isreason_for_studyNull())
                                    {
                                        //append procedure/rfs only if procedure CODE is correct and there is a value in the rns field
                                        ProcedureCode.l_procedure_codeRow wProcCodeRow =wProcedureCodeLkup.l_procedure_code.FindByprocedure_code(sStudyItemRow.procedure_code);
                                        if (wProcCodeRow != null)
                                        {
                                            string wProcTemp = string.Format("{0} [{1}]: {2}", wProcCodeRow.description, wProcCodeRow.procedure_code, sStudyItemRow.reason_for_study);
                                            wResult.Append(wProcTemp);
                                            wResult.AppendLine("");
                                            hasRFS = true;
                                        }
                                    }
                                }
                            }
                        }
                        wResult.AppendLine(indicationDivider);
                        if (hasRFS)
                        {
                            if (sOrderRow.IsindicationNull())
                            {
                                sOrderRow.indication = wResult.ToString();
                            }
                            else
                            {
                                // An existing indication keeps its text, and the block follows it
                                // after a line break.
                                sOrderRow.indication = sOrderRow.indication + Environment.NewLine + wResult.ToString();
                            }
                        }
                    }
                }
            }
            else
            {
                // Order path, taken when there are no studies or aCopyOrder is set: orders that
                // have a filler site for which the site check, run without a procedure code,
                // returns false gather lines from their active order items.
                foreach (Order.c_orderRow wOrder in aStudyContainer.order.c_order)
                {
                    if (!wOrder.Isfiller_site_codeNull() && !ReasonForStudyEnabledForSite(wOrder.filler_site_code, wOrder.requested_date))
                    {
                        //append procedure/rfs only if procedure CODE is correct and there is a value in the rns field
                        if (wOrder.IsindicationNull() || !wOrder.indication.Contains(indicationStart))
                        {
                            bool hasRFS = false;
                            StringBuilder wResult = new StringBuilder();
                            wResult.AppendLine(indicationDivider);
                            wResult.AppendLine(indicationStart);
                            foreach (Order.c_order_itemRow wOrderItemRow in wOrder.Getc_order_itemRows())
                            {
                                if (wOrderItemRow.active_flag == "Y" && !wOrderItemRow.Isreason_for_studyNull())
                                {
                                    // A procedure code missing from the lookup contributes no
                                    // line, even when the item has a reason.
                                    ProcedureCode.l_procedure_codeRow wProcCodeRow =  wProcedureCodeLkup.l_procedure_code.FindByprocedure_code(wOrderItemRow.procedure_code);
                                    if (wProcCodeRow != null)
                                    {
                                        string wProcTemp = string.Format("{0} [{1}]: {2}", wProcCodeRow.description, wProcCodeRow.procedure_code, wOrderItemRow.reason_for_study);
                                        wResult.Append(wProcTemp);
                                        wResult.AppendLine("");
                                        hasRFS = true;
                                    }
                                }
                            }
                            wResult.AppendLine(indicationDivider);
                            if (hasRFS)
                            {
                                if (wOrder.IsindicationNull())
                                {
                                    wOrder.indication = wResult.ToString();
                                }
                                else
                                {
                                    wOrder.indication = wOrder.indication + Environment.NewLine + wResult.ToString();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when at least one study (through its order) or, when there are no studies,
        /// one order either has a hardship code or still has an active certification without an
        /// adherence. It returns false when every checked row is complete without a hardship, and
        /// also when no study finds its order.
        /// </summary>
        private static bool CanOverwritePreferences(StudyContainer aStudyContainer)
        {
            bool result = false;

            if (aStudyContainer.study != null && aStudyContainer.study.c_study.Count > 0)
            {
                foreach (Study.c_studyRow studyRow in aStudyContainer.study.c_study)
                {
                    Order.c_orderRow orderRow = aStudyContainer.order.c_order.FindByorder_key(studyRow.order_key);
                    if (orderRow != null)
                    {
                        bool hardshipFilled = !orderRow.Isauc_hardship_codeNull() && !string.IsNullOrEmpty(orderRow.auc_hardship_code);
                        // With a hardship filled, the completeness test is never evaluated because
                        // the first operand already gives true.
                        if (hardshipFilled || !IsStudyComplete(studyRow, hardshipFilled))
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (Order.c_orderRow orderRow in aStudyContainer.order.c_order)
                {
                    bool hardshipFilled = !orderRow.Isauc_hardship_codeNull() && !string.IsNullOrEmpty(orderRow.auc_hardship_code);
                    if (hardshipFilled || !IsOrderComplete(orderRow, hardshipFilled))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// True when every active certification on active items has a non-empty adherence. With
        /// aHasHardship true, nothing is checked and the result is true, and an order with no
        /// active certifications also counts as complete.
        /// </summary>
        private static bool IsOrderComplete(Order.c_orderRow aOrderRow, bool aHasHardship)
        {
            bool adherenceComplete = true;

            foreach (Order.c_order_itemRow orderItemRow in aOrderRow.Getc_order_itemRows())
            {
                if (orderItemRow.active_flag != "Y")
                {
                    continue;
                }

                foreach (Order.c_order_item_certificationRow orderItemCertRow in orderItemRow.Getc_order_item_certificationRows())
                {
                    if (orderItemCertRow.active_flag != "Y")
                    {
                        continue;
                    }

                    if (!aHasHardship && adherenceComplete)
                    {
                        if (orderItemCertRow.Isauc_adherence_codeNull() ||
                            string.IsNullOrEmpty(orderItemCertRow.auc_adherence_code))
                        {
                            adherenceComplete = false;
                        }
                    }
                }

                if (!adherenceComplete)
                {
                    break;
                }
            }

            return adherenceComplete;
        }

        /// <summary>
        /// Same rule as IsOrderComplete, also skipping deleted and detached study items.
        /// </summary>
        private static bool IsStudyComplete(Study.c_studyRow aStudyRow, bool aHasHardship)
        {
            bool adherenceComplete = true;

            foreach (Study.c_study_itemRow studyItemRow in aStudyRow.Getc_study_itemRows())
            {
                if (studyItemRow.RowState == DataRowState.Deleted ||
                    studyItemRow.RowState == DataRowState.Detached ||
                    studyItemRow.active_flag != "Y")
                {
                    continue;
                }

                foreach (Study.c_study_item_certificationRow studyItemCertRow in studyItemRow.Getc_study_item_certificationRows())
                {
                    if (studyItemCertRow.active_flag != "Y")
                    {
                        continue;
                    }

                    if (!aHasHardship && adherenceComplete)
                    {
                        if (studyItemCertRow.Isauc_adherence_codeNull() ||
                            string.IsNullOrEmpty(studyItemCertRow.auc_adherence_code))
                        {
                            adherenceComplete = false;
                        }
                    }
                }

                if (!adherenceComplete)
                {
                    break;
                }
            }

            return adherenceComplete;
        }

        /// <summary>
        /// Nulls the AUC status on every study and order, so the next recalculation starts fresh
        /// and the stored-status shortcut in DoesOrderRequireAUC and DoesStudyRequireAUC does not
        /// apply.
        /// </summary>
        private static void ClearAUCStatus(StudyContainer aStudyContainer)
        {
            if (aStudyContainer.study != null && aStudyContainer.study.c_study.Count > 0)
            {
                foreach (Study.c_studyRow studyRow in aStudyContainer.study.c_study)
                {
                    studyRow.Setauc_status_codeNull();
                }
            }

            foreach (Order.c_orderRow orderRow in aStudyContainer.order.c_order)
            {
                orderRow.Setauc_status_codeNull();
            }
        }

        /// <summary>
        /// Puts back the indications from the study into the order.
        /// </summary>
        /// <param name="aStudyContainer"></param>
        public static void CopyRFSFromStudyToOrder(StudyContainer aStudyContainer)
        {
            // Same traversal as CopyValuesFromStudyToOrder, but only indications and reason for
            // study are copied; certifications are left untouched.
            if (aStudyContainer == null || aStudyContainer.order == null || aStudyContainer.study == null)
            {
                return;
            }

            //Bring back the indications
            foreach (Study.c_study_itemRow studyItemRow in aStudyContainer.study.c_study_item)
            {
                if (studyItemRow.RowState == DataRowState.Deleted ||
                    studyItemRow.RowState == DataRowState.Detached ||
                    studyItemRow.active_flag != "Y")
                {
                    continue;
                }

                foreach (Study.c_order_item_x_study_itemRow joinRow in studyItemRow.Getc_order_item_x_study_itemRows())
                {
                    if (joinRow.active_flag != "Y")
                    {
                        continue;
                    }

                    Order.c_order_itemRow orderItemRow = aStudyContainer.order.c_order_item.FindByorder_item_key(joinRow.order_item_key);
                    if (orderItemRow != null)
                    {
                        CopyIndicationRows(aStudyContainer, studyItemRow, orderItemRow);

                        if (studyItemRow.Isreason_for_studyNull())
                        {
                            orderItemRow.Setreason_for_studyNull();
                        }
                        else
                        {
                            orderItemRow.reason_for_study = studyItemRow.reason_for_study;
                        }
                    }
                }
            }
        }

        public static bool ShouldStopForReasonForStudy(StudyContainer aStudyContainer)
        {
            // The null local receives the first study found, which is then discarded.
            Study.c_studyRow studyHit = null;
            return ShouldStopForReasonForStudy(aStudyContainer, ref studyHit);
        }

        /// <summary>
        /// Returns true when a study (or, with no live studies, an order) at a site needing a
        /// reason for study lacks both a reason and an indication. With live studies it first
        /// copies study indications and reasons to the order items, so calling it changes the
        /// container.
        /// </summary>
        public static bool ShouldStopForReasonForStudy(StudyContainer aStudyContainer, ref Study.c_studyRow aStudyRowHit)
        {
            bool result = false;

            if (aStudyContainer.study != null && aStudyContainer.study.c_study.Any(x => x.RowState != DataRowState.Deleted))
            {
                CopyRFSFromStudyToOrder(aStudyContainer);

                foreach (Study.c_studyRow sStudyRow in aStudyContainer.study.c_study)
                {
                    // A study passes as a whole if any one of its active items has a non-empty
                    // reason or any indication row; the order path below instead requires each
                    // active item to have one.
                    if (sStudyRow.RowState != DataRowState.Deleted && ReasonForStudyEnabledForSite(sStudyRow))
                    {
                        bool hasRFS = false;
                        bool hasIndication = false;
                        foreach (Study.c_study_itemRow wStudyItemRow in sStudyRow.Getc_study_itemRows())
                        {
                            if (wStudyItemRow.RowState != DataRowState.Deleted && wStudyItemRow.RowState != DataRowState.Detached
                                && wStudyItemRow.active_flag == "Y")
                            {
                                if (!wStudyItemRow.Isreason_for_studyNull() && wStudyItemRow.reason_for_study.Length > 0)
                                {
                                    hasRFS = true;
                                }

                                // Any indication row counts, whatever its contents.
                                Study.c_study_item_indicationRow indicationRow = wStudyItemRow.Getc_study_item_indicationRows().FirstOrDefault();
                                if (indicationRow != null)
                                {
                                    hasIndication = true;
                                }
                            }
                        }
                        if (!hasIndication && !hasRFS)
                        {
                            result = true;
                            // As in ShouldStopForAUC, a non-null row passed by the caller is kept,
                            // and only a null one receives this study.
                            if (aStudyRowHit != null)
                            {
                                break;
                            }
                            else
                            {
                                aStudyRowHit = sStudyRow;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // The order path reports only true or false and never sets aStudyRowHit.
                foreach (Order.c_orderRow wOrderRow in aStudyContainer.order.c_order)
                {
                    // The first active order item's procedure code decides whether the site check
                    // applies to this order at all.
                    string wProcedureCode = wOrderRow.Getc_order_itemRows().Where(x => x.active_flag.Equals("Y", StringComparison.OrdinalIgnoreCase)).FirstOrDefault()?.procedure_code;

                    if (!wOrderRow.Isfiller_site_codeNull() && ReasonForStudyEnabledForSite(wOrderRow.filler_site_code, wOrderRow.requested_date, wProcedureCode))
                    {
                        foreach (Order.c_order_itemRow wOrderItemRow in wOrderRow.Getc_order_itemRows())
                        {
                            if (wOrderItemRow.active_flag != "Y")
                            {
                                continue;
                            }

                            bool hasRfs = !wOrderItemRow.Isreason_for_studyNull() && wOrderItemRow.reason_for_study.Length > 0;

                            bool hasIndication = false;
                            {
                                Order.c_order_item_indicationRow wOrderItemIndicationRow = wOrderItemRow.Getc_order_item_indicationRows().FirstOrDefault();
                                if (wOrderItemIndicationRow != null)
                                {
                                    hasIndication = true;
                                }
                            }

                            // Example: item A has the reason "x", while item B has neither a
                            // reason nor an indication; B alone makes the order stop.
                            if (!hasIndication && !hasRfs)
                            {
                                result = true;
                                break;
                            }
                        }

                        if (result)
                        {
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Makes the order item's indication links match the study item's by indication_key. Order
        /// links that the study lacks are removed first, then study links that the order lacks are
        /// added. Deleted and detached rows are ignored when matching.
        /// </summary>
        private static void CopyIndicationRows(StudyContainer aStudyContainer, Study.c_study_itemRow aStudyItemRow, Order.c_order_itemRow aOrderItemRow)
        {
            //check for deleted indications on study/studyItem

            Study.c_study_item_indicationRow[] studyItemIndicationRows = aStudyItemRow.Getc_study_item_indicationRows();
            Order.c_order_item_indicationRow[] orderItemIndicationRows = aOrderItemRow.Getc_order_item_indicationRows();


            foreach (Order.c_order_item_indicationRow wOrderItemIndicationRow in orderItemIndicationRows)
            {
                if (studyItemIndicationRows.Length == 0 || !studyItemIndicationRows.Any(x => x.RowState != DataRowState.Deleted && x.RowState != DataRowState.Detached && x.indication_key == wOrderItemIndicationRow.indication_key))
                {
                    //This code deletes links on the order that are not being used

                    if (wOrderItemIndicationRow.RowState == DataRowState.Added)
                    {
                        // A row still in the Added state is taken out of the table, which leaves
                        // nothing to save; a row that was already loaded is marked Deleted
                        // instead, so the removal is saved.
                        aStudyContainer.order.c_order_item_indication.Removec_order_item_indicationRow(wOrderItemIndicationRow);
                    }
                    else
                    {
                        wOrderItemIndicationRow.Delete();
                    }
                }
            }

            // Re-read so the removals above are reflected before checking for links the order is
            // missing.
            orderItemIndicationRows = aOrderItemRow.Getc_order_item_indicationRows();

            //check for new indications. If the order doesn't have an indication but the study does, we need to add it.
            foreach (Study.c_study_item_indicationRow wStudyItemIndicationRow in studyItemIndicationRows)
            {
                if (orderItemIndicationRows.Length == 0 || !orderItemIndicationRows.Any(x => x.RowState != DataRowState.Deleted && x.RowState != DataRowState.Detached && x.indication_key == wStudyItemIndicationRow.indication_key))
                {
                    // The new link copies only the order item key and the indication key; it
                    // enters the order set with RowState Added.
                    Order.c_order_item_indicationRow wOrderItemIndicationRow = aStudyContainer.order.c_order_item_indication.Newc_order_item_indicationRow();
                    wOrderItemIndicationRow.order_item_key = aOrderItemRow.order_item_key;
                    wOrderItemIndicationRow.indication_key = wStudyItemIndicationRow.indication_key;
                    aStudyContainer.order.c_order_item_indication.Addc_order_item_indicationRow(wOrderItemIndicationRow);
                }
            }
        }
    }
}
