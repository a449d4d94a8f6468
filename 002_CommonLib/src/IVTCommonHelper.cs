using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CommonLib.Configuration;
using CommonLib.Extensions;
using RALBETO.PricingRules.ContractHelper;
using RALBETO.PricingRules.HelperFunctions;

namespace CommonLib {
    public class IVTCommonHelper {
        #region Field Declarations
        /// <summary>
        /// Lookup DataSets read by table name: mScheduleGroup supplies l_procedure_x_modality,
        /// mModality supplies l_modality (modality_type_code, site_code) and mOrganization supplies
        /// l_site (practice_code, site_npi, tax_id_number). These are indexed directly, so a
        /// modality or site code that has no row here makes the calling method throw.
        /// </summary>
        public DataSet mScheduleGroup;
        public DataSet mModality;
        public DataSet mOrganization;
        /// <summary>
        /// Holds l_insurance_verification_required; an active row for a practice and modality type
        /// makes a visit's insurance verification Required.
        /// </summary>
        public DataSet mInsuranceVerificationRequired;
        /// <summary>
        /// Holds l_carrier; GetPrimaryInsCarrierCode's caller uses Rows.Find on it, so the table
        /// needs a primary key on carrier_code, and self_pay_flag 'Y' marks a self-pay carrier.
        /// </summary>
        public DataSet mCarrierDS;
        /// <summary>
        /// Holds l_procedure_code (procedure existence and description) and
        /// l_procedure_code_x_billing_code (default billing codes, units and CPT modifiers per
        /// procedure).
        /// </summary>
        public DataSet mDSProcedures;
        /// <summary>
        /// Rule set passed to PreCertContractHelper, which answers whether a carrier has rules and
        /// whether a given criteria set requires pre-certification.
        /// </summary>
        public DataSet mPreCertContract;
        /// <summary>
        /// Holds l_billing_code, looked up with Rows.Find, so it needs a primary key on
        /// billing_code; billing_modality_type_code feeds the pre-cert criteria.
        /// </summary>
        public DataSet mBillingCode;
        /// <summary>
        /// Holds l_protocol_status; the active row flagged initial with the lowest display_order
        /// becomes the order's starting protocol status.
        /// </summary>
        public DataSet mProtocolStatus;
        /// <summary>
        /// Protocol rules for ProtocolContractHelper; when null no protocol check runs and the
        /// order's protocol_status_code is cleared.
        /// </summary>
        public DataSet mProtocolRules;
        /// <summary>
        /// Holds l_precert_detail and l_precert_detail_x_practice, which map a certification's
        /// precert_detail_code to a status to assign on save and restrict it to practices.
        /// </summary>
        public DataSet mPreCertDetails;

        /// <summary>
        /// When true, an unverified self-pay visit is marked Required with intervention flag Y;
        /// when false, SetIVAndPreCertRequired clears a self-pay visit's status in its finally
        /// block.
        /// </summary>
        public bool SelfPayAppearOnIVTWL = false;
        /// <summary>
        /// When true, every procedure is rechecked against pre-cert rules even if neither the
        /// procedure nor the primary insurance changed.
        /// </summary>
        public bool SkipHasChangedCheck;
        /// <summary>
        /// When true, study-level setup neither creates nor updates certification rows and leaves
        /// IVTCurrentProcedure alone; only procedures found in l_procedure_code are noted for
        /// warnings.
        /// </summary>
        public bool SkipSetupOfChildRows = false;
        /// <summary>
        /// Copied into each ProtocolContractHelper before it decides whether protocoling is
        /// required.
        /// </summary>
        public bool ProtocolEnabled = false;

        /// <summary>
        /// Keys of the form "Order:&lt;order_item_key&gt; - &lt;procedure_code&gt;" or
        /// "Study:&lt;study_item_key&gt; - &lt;procedure_code&gt;"; a key stays here for the
        /// helper's lifetime so the missing-billing-code check records each item and procedure
        /// once.
        /// </summary>
        public List<string> mAlreadyWarnedofNonBillingCodeProcedures = new List<string>();
        /// <summary>
        /// Certification rows the helper is working on. Setup appends new and existing rows;
        /// SetIVAndPreCertRequired and GetMostSignificantPreCertStatus replace it with the
        /// order-level certification rows at order level. It must be non-null before
        /// SetIVAndPreCertRequired runs, because that method enumerates it before anything assigns
        /// it.
        /// </summary>
        public List<DataRow> mPrecertDataRows;
        /// <summary>
        /// Study DataSet used to resolve study items and studies for certification rows that live
        /// in a DataSet named "Visit"; when null those lookups return null.
        /// </summary>
        public DataSet mAllOtherStudies;
        /// <summary>
        /// Serialises the two HasChangesSinceLast overloads, which read and replace markers stored
        /// in table ExtendedProperties.
        /// </summary>
        private object wCompairLock = new object();
        #endregion Field Declarations
        #region Public Static Methods

        /// <summary>
        /// Returns the first row matching a DataTable.Select filter, or null when the table is null
        /// or nothing matches; an empty filter matches every current row.
        /// </summary>
        public static DataRow SelectFirst( DataTable dt, string wFilter) {
            if (dt != null) {
    DataRow[] selected = dt.Select(wFilter);
                if (selected.Length > 0)
                    return selected[0];
            }
            return null;
        }
        #endregion Public Static Methods
        #region Public Instance Methods

        /// <summary>
        /// Wraps the DataSet array in a DataSetList and passes a null change list, so setup
        /// considers every active item rather than only changed ones.
        /// </summary>
        public void SetInsuranceVerificationRequired(DataSet[] aStudyContainerData, bool aForceRequiredInsVerification, bool aForceOrderLevel, bool aSetupChildTables = true) {
            DataSetList wContainer = new DataSetList(aStudyContainerData);
            SetInsuranceVerificationRequired(wContainer, aForceRequiredInsVerification, aForceOrderLevel, null, aSetupChildTables);
        }

        /// <summary>
        /// Sets c_visit insurance_verification_status and ivt_intervention_required_flag. A visit
        /// that is already Verified keeps that status; otherwise the status is reset to N and
        /// raised to Required as soon as any active procedure maps to a modality type listed in
        /// l_insurance_verification_required for the visit's practice. Many early returns leave the
        /// visit as it was: no practice, missing or empty item tables, every study in a finished or
        /// cancelled state, or a cancelled order.
        /// </summary>
        public void SetInsuranceVerificationRequired(DataSetList aContainer, bool aForceRequiredInsVerification, bool aForceOrderLevel, List<DataRow> aRowsThatHaveProcedureChanges = null, bool aSetupChildTables = true) {
            // Setup runs first so newly created certification rows are in mPrecertDataRows, which
            // IsStudyLevel below also reads.
            if (aSetupChildTables) 
                SetupStudyOrOrderItemTables(aContainer, aForceOrderLevel, aRowsThatHaveProcedureChanges);
            // Takes the first c_visit row; the empty filter matches every current row.
            DataRow currentVisitRow = SelectFirst(aContainer.Get("visit", "c_visit"), "");
            if (currentVisitRow != null) {
                if (currentVisitRow.IsNull("insurance_verification_status") ||  currentVisitRow["insurance_verification_status"].ToString() != "Verified") {
                    // Self-pay short cut: when self-pay visits belong on the worklist, an
                    // unverified self-pay visit becomes Required at once and no procedure is
                    // examined.
                    if (SelfPayAppearOnIVTWL && IsSelfPayVisit(aContainer)) {
                        DataSetHelper.SetValue(currentVisitRow , "insurance_verification_status", "Required");
                        DataSetHelper.SetValue(currentVisitRow , "ivt_intervention_required_flag", "Y");
                        return;
                    }
                }
            }
            // Study level when study items exist or the tracked certification rows are external
            // study certifications; aForceOrderLevel overrides this.
            bool studyLevel = IsStudyLevel(aContainer);
            if (aForceOrderLevel)
                studyLevel = false;

            DataRow wStudyDR = null;
            DataTable wStudyDt = aContainer.Get("Study", "c_study");
            if (wStudyDt != null && wStudyDt.Select().Length > 0)
                wStudyDR = wStudyDt.Select()[0];

            // At study level the practice comes from the site of the study's scheduled modality;
            // when that yields null the order's filler_practice_code is tried, and without a
            // practice there is nothing to match rules against, so the method stops.
            string practice = GetPractice(aContainer.Get("order", "c_order"), studyLevel, wStudyDR);
            if (practice == null) {
                //Load from Order level Level - incase we have crashed back to Order level in the UI.
                practice = GetPractice(aContainer.Get("order", "c_order"), false, wStudyDR);

                if (practice == null)
                    return;
            }

            List<DataRow> wProcedureCodeList = null;
            // Study-level guards: the study DataSet, its c_study table with at least one row and
            // at least one c_study_item row must all exist.
            if (studyLevel) {
                if (aContainer.Get("study") == null)
                    return;

                if (aContainer.Get("study", "c_study") == null)
                    return;

                if (aContainer.Get("study", "c_study").Select().Length == 0)
                    return;

                if (aContainer.Get("study", "c_study_item").Select().Length == 0)
                    return;

                // Index of the first active study item in Select() order, or 0 when none is
                // active; if that item has no procedure code the whole evaluation stops, even when
                // later items have codes.
                int wActiveIndex = FindNonDeletedStudyItemRow(aContainer);
                DataTable wStudyItemDT = aContainer.Get("study", "c_study_item");
                DataRow wCurrentProcedureItem = wStudyItemDT.Select()[wActiveIndex];
                if (wCurrentProcedureItem.RowState == DataRowState.Deleted)
                    return;

                if (wCurrentProcedureItem.IsNull("Procedure_code"))
                    return;

                // Working list is every active study item; rows marked deleted are excluded by
                // Select().
                wProcedureCodeList = new List<DataRow>(wStudyItemDT.Select("active_flag = 'Y'"));

                // External study certifications belonging to the current visit (matched on
                // visit_key against the first c_visit row) are evaluated as if they were study
                // items, so they need active_flag and procedure_code columns.
                if (aContainer.Get("visit", "ExternalStudyItemCertifications") != null)
                    foreach (DataRow externalCert in aContainer.Get("visit", "ExternalStudyItemCertifications").Select())
                        if (externalCert["visit_key"].Equals(aContainer.Get("visit", "c_visit").Rows[0]["visit_key"]))
                            wProcedureCodeList.Add(externalCert);

                // Starts true whenever study rows exist and is cleared by any study whose status
                // is not Cancelled, HoldCodeCompleted, Void or Discontinued. Example: studies
                // Cancelled and Scheduled give false and evaluation continues; studies Cancelled
                // and Void give true and the method returns.
                bool hasCancelledProcedure = aContainer.Get("study", "c_study").Select().Length > 0;

                foreach (DataRow dataRow in aContainer.Get("study", "c_study").Select())
                    if (!"Cancelled".Equals(dataRow["status_code"]) && !"HoldCodeCompleted".Equals(dataRow["status_code"]) &&
                        !"Void".Equals(dataRow["status_code"]) && !"Discontinued".Equals(dataRow["status_code"]))
                        hasCancelledProcedure = false;

                if (hasCancelledProcedure)
                    return;

            } else {
                // Order-level guards: the order DataSet and a non-empty c_order_item table must
                // exist.
                if (aContainer.Get("order") == null)
                    return;

                if (aContainer.Get("order", "c_order_item") == null)
                    return;

                if (aContainer.Get("order", "c_order_item").Select().Length == 0)
                    return;

                wProcedureCodeList = new List<DataRow>(aContainer.Get("order", "c_order_item").Select("active_flag = 'Y'"));
            }

            // Checked at both levels against the first c_order row, so that row must exist even
            // for study-level work; a cancelled order leaves the visit untouched.
            if ("OrderCancelled".Equals(aContainer.Get("order").Tables["c_order"].Rows[0]["status_code"]))
                return;

            // Only unverified visits are re-evaluated: status and flag are reset to N, then each
            // procedure may raise them to Required.
            if (currentVisitRow.IsNull("insurance_verification_status") || currentVisitRow["insurance_verification_status"].ToString() != "Verified") {
                DataSetHelper.SetValue(currentVisitRow , "insurance_verification_status", "N");
                DataSetHelper.SetValue(currentVisitRow , "ivt_intervention_required_flag", "N");

                for (int i = 0; i < wProcedureCodeList.Count(); i++) {
                    string wProcedureCode = "";
                    if (studyLevel) {
                        // Skips deleted or inactive items and items whose study is Cancelled,
                        // Discontinued or Void; the study status is read only when the study table
                        // has a status_code column.
                        if (wProcedureCodeList[i].RowState == DataRowState.Deleted || wProcedureCodeList[i]["active_flag"].ToString() == "N")
                            continue;
                        if (aContainer.GetStudyRow(wProcedureCodeList[i]).Table.Columns.Contains("status_code")) {
                            string wStudyStatus = aContainer.GetStudyRow(wProcedureCodeList[i])["status_code"].ToString();
                            if (wStudyStatus == "Cancelled" || wStudyStatus == "Discontinued" || wStudyStatus == "Void")
                                continue;
                        }

                        wProcedureCode = wProcedureCodeList[i]["procedure_code"].ToString();

                    } else {
                        // Order items are skipped when deleted or inactive; an item with a null
                        // procedure code keeps an empty code and is passed over below.
                        if (wProcedureCodeList[i].RowState == DataRowState.Deleted || wProcedureCodeList[i]["active_flag"].ToString() == "N")
                            continue;

                        if (!wProcedureCodeList[i].IsNull("procedure_code"))
                            wProcedureCode = wProcedureCodeList[i]["procedure_code"].ToString();
                    }

                    string wModalityCode = "";

                    // Only study-level items can supply a scheduled modality; when it is blank,
                    // GetModalityTypes falls back to every modality mapped to the procedure.
                    if (studyLevel && !aContainer.GetStudyRow(wProcedureCodeList[i]).IsNull("scheduled_modality_code") && aContainer.GetStudyRow(wProcedureCodeList[i])["scheduled_modality_code"].ToString() != "")
                        wModalityCode = aContainer.GetStudyRow(wProcedureCodeList[i])["scheduled_modality_code"].ToString();

                    if (wProcedureCode != "") {
                        List<string> modalityTypeSetting = GetModalityTypes(wModalityCode, wProcedureCode);
                        // A procedure with no modality mapping ends the method here, after the
                        // reset to N, so later procedures are not evaluated and the final
                        // normalisation below does not run.
                        if (modalityTypeSetting.Count == 0) {
                            Logger.WriteInformation("A procedure was selected that did not have any mappings to modality types, therefore I was unable to determine modality type for pre-cert.");
                            return;
                        }

                        foreach (string wModalityType in modalityTypeSetting) {
                            // Matches active rules for this practice and modality type; single
                            // quotes are doubled so codes containing a quote stay valid inside the
                            // RowFilter literal.
                            DataView wInsuranceVerificationRequired = new DataView(mInsuranceVerificationRequired.Tables["l_insurance_verification_required"]);
                            wInsuranceVerificationRequired.RowFilter = "active_flag = 'Y' AND practice_code = '" + practice.Replace("'", "''") + "' AND modality_type_code = '" + wModalityType.Replace("'", "''") + "'";

                            if (wInsuranceVerificationRequired.Count > 0) {
                                // Because the status was reset to N just above, the non-Verified
                                // branch applies whenever the call is not forced; both branches
                                // end in Required. The break only leaves the modality-type loop,
                                // so later procedures are still checked.
                                if (currentVisitRow.IsNull("insurance_verification_status") || aForceRequiredInsVerification) {
                                    DataSetHelper.SetValue(currentVisitRow , "insurance_verification_status", "Required");
                                    DataSetHelper.SetValue(currentVisitRow , "ivt_intervention_required_flag", "Y");
                                    break;

                                } else if (currentVisitRow["insurance_verification_status"].ToString() != "Verified") {
                                    DataSetHelper.SetValue(currentVisitRow , "insurance_verification_status", "Required");
                                    DataSetHelper.SetValue(currentVisitRow , "ivt_intervention_required_flag", "Y");
                                    break;

                                }
                            }
                        }
                    }
                }
            }

            // Normalises the result: a null or blank status becomes N with flag N, and a Verified
            // visit has its intervention flag cleared.
            if (currentVisitRow.IsNull("insurance_verification_status") || currentVisitRow["insurance_verification_status"].ToString() == "") {
                DataSetHelper.SetValue(currentVisitRow , "insurance_verification_status", "N");
                DataSetHelper.SetValue(currentVisitRow , "ivt_intervention_required_flag", "N");
            } else if (!(currentVisitRow.IsNull("insurance_verification_status") || currentVisitRow["insurance_verification_status"].ToString() != "Verified"))
                DataSetHelper.SetValue(currentVisitRow , "ivt_intervention_required_flag", "N");
        }

        /// <summary>
        /// Returns the distinct modality type codes for a procedure. With a scheduled modality,
        /// only that modality's type is returned; with a blank one, every active modality mapped to
        /// the procedure in l_procedure_x_modality contributes its type. Example: a procedure
        /// mapped to two modalities of type CT gives ["CT"]. An empty list results when nothing
        /// maps or the modality code is unknown.
        /// </summary>
        private List<string> GetModalityTypes(string aModalityCode, string aProcedureCode) {
            List<string> wModalityTypes = new List<string>();

            if (aModalityCode == "") {
                DataRow[] wModalities = mScheduleGroup.Tables["l_procedure_x_modality"].Select("active_flag = 'Y' and procedure_code = '" + aProcedureCode.Replace("'", "''") + "'");
                string wModalityType = "";

                if (wModalities.Length > 0) {
                    for (int i = 0; i < wModalities.Count(); i++) {
                        DataRow[] wModalityTypeRows = mModality.Tables["l_modality"].Select("modality_code = '" + wModalities[i]["modality_code"].ToString().Replace("'", "''") + "'");
                        if (wModalityTypeRows != null && wModalityTypeRows.Length > 0) {
                            wModalityType = wModalityTypeRows[0]["modality_type_code"].ToString();
                            if (!wModalityTypes.Contains(wModalityType))
                                wModalityTypes.Add(wModalityType);
                        }
                    }
                } else {
                    // No active mapping for the procedure: this only logs, and the empty result
                    // makes SetInsuranceVerificationRequired stop.
                    Logger.WriteInformation("A procedure was selected that no schedule group had not have a mapping for, therefore I was unable to determine modality type for PreCert.");
                }
            } else {
                DataRow[] wModalityDR = mModality.Tables["l_modality"].Select("modality_code = '" + aModalityCode.Replace("'", "''") + "'");
                if (wModalityDR != null && wModalityDR.Length > 0) {
                    string wModalityType = wModalityDR[0]["modality_type_code"].ToString();

                    if (!wModalityTypes.Contains(wModalityType))
                        wModalityTypes.Add(wModalityType);
                }
            }
            return wModalityTypes;
        }

        /// <summary>
        /// Walks study items in Select() order and returns the index of the first whose active_flag
        /// is Y in any case; returns 0 when no item is active or the table is empty.
        /// </summary>
        private int FindNonDeletedStudyItemRow(DataSetList aContainer) {
            int wStudyItemIndex = 0;

            foreach (DataRow dr in aContainer.Get("study", "c_study_item").Select()) {
                if (dr["active_flag"].ToString().ToUpper() == "Y")
                    return wStudyItemIndex;

                wStudyItemIndex += 1;
            }
            return 0;
        }

        /// <summary>
        /// Instance form that supplies this helper's modality and organization lookups.
        /// </summary>
        private string GetPractice(DataTable wOrderDt, bool wStudyLevel, DataRow aStudyDR) {
            return GetPractice(wOrderDt, wStudyLevel, aStudyDR, this.mModality, this.mOrganization);
        }

        /// <summary>
        /// Resolves the practice code. At study level with a study row, a non-blank scheduled
        /// modality is followed to its l_modality row, then its site in l_site, whose practice_code
        /// is returned; both rows must exist because the results are indexed directly. A blank or
        /// null modality falls back to the first order row's filler_practice_code, returning null
        /// when the order table is null or empty or the value is null.
        /// </summary>
        private static string GetPractice(DataTable wOrderDt, bool wStudyLevel, DataRow aStudyDR, DataSet aModality, DataSet aOrganization) {
            if (wStudyLevel && aStudyDR != null) {
                string aStudyScheduleModalityCode = "";
                bool wModalityIsNull = false;
                if (!aStudyDR.IsNull("scheduled_modality_code"))
                    aStudyScheduleModalityCode = aStudyDR["scheduled_modality_code"].ToString();
                else
                    wModalityIsNull = true;

                if (aStudyScheduleModalityCode == "" || wModalityIsNull) {
                    if (wOrderDt == null || wOrderDt.Select().Length == 0) return null;
                    if (wOrderDt.Select()[0].IsNull("filler_practice_code")) return null;
                    return wOrderDt.Select()[0]["filler_practice_code"] != null ? wOrderDt.Select()[0]["filler_practice_code"].ToString() : null;
                } else {
                    DataRow wModalityDR = SelectFirst(aModality.Tables["l_modality"], "modality_code = '" + aStudyScheduleModalityCode.Replace("'", "''") + "'");
                    string wModalityType = wModalityDR["modality_type_code"].ToString();
                    string wSiteCode = wModalityDR["site_code"].ToString();
                    DataRow wOrganizationDR = aOrganization.Tables["l_site"].Select("site_code = '" + wSiteCode.Replace("'", "''") + "'")[0];
                    return wOrganizationDR["practice_code"].ToString();
                }
            }
            // Order-level path (or study level without a study row): reads filler_practice_code
            // from the first order row, so a non-null table must have at least one row here.
            if (wOrderDt == null || wOrderDt.Select()[0].IsNull("filler_practice_code")) return null;
            return wOrderDt.Select()[0]["filler_practice_code"].ToString();
        }

        /// <summary>
        /// True when current study items exist, or when the first tracked certification row comes
        /// from ExternalStudyItemCertifications; this decides study versus order processing
        /// everywhere in the class.
        /// </summary>
        private bool IsStudyLevel(DataSetList aContainer) {
            DataTable studyItems = aContainer.Get("study", "c_study_item");
            if (studyItems != null && studyItems.Select().Length > 0)
                return true;
            if (mPrecertDataRows != null && mPrecertDataRows.Count > 0 && mPrecertDataRows[0].Table.TableName.Equals("ExternalStudyItemCertifications"))
                return true;

            return false;
        }

        /// <summary>
        /// Instance form that uses this helper's carrier lookup.
        /// </summary>
        private bool IsSelfPayVisit(DataSetList aContainer) {
            return IsSelfPayVisit(aContainer, mCarrierDS);
        }

        /// <summary>
        /// Finds the visit's primary insurance link, looks up its patient insurance row and returns
        /// true when that carrier's self_pay_flag is Y. If the key is not found, the patient
        /// DataSet's PatientInsBeforeAfter extended property is searched for an entry whose value
        /// equals the visit's key, and that entry's key is tried instead. Example: the visit points
        /// to 57 and the map holds {-3: 57}, so row -3 is read. The carrier must exist in
        /// l_carrier.
        /// </summary>
        public static bool IsSelfPayVisit(DataSetList aContainer, DataSet aCarrierDS) {
            bool isSelfPayVisit = false;

            if (!isSelfPayVisit) {
                int wPrimaryInsIndex = FindPrimaryInsurance(aContainer);
                if (wPrimaryInsIndex >= 0) {
                    //Get primary ins
                    int wPrimaryInsuranceForVisit = (int)aContainer.Get("visit", "c_visit_x_patient_insurance").Select()[wPrimaryInsIndex]["patient_insurance_key"];
                    DataRow[] selOrder = aContainer.Get("patient", "c_patient_insurance").Select("patient_insurance_key = " + wPrimaryInsuranceForVisit);

                    if (selOrder.Length == 0) {
                        var wPatientInsBeforeAfter = aContainer.Get("patient")?.ExtendedProperties["PatientInsBeforeAfter"] as Dictionary<int, int>;
                        if (wPatientInsBeforeAfter is {}) {
                            var selOrder2 = wPatientInsBeforeAfter.Where(x => x.Value == wPrimaryInsuranceForVisit);
                            if (selOrder2.Count() > 0) {
                                wPrimaryInsuranceForVisit = selOrder2.First().Key;
                                selOrder = aContainer.Get("patient", "c_patient_insurance").Select("patient_insurance_key = " + wPrimaryInsuranceForVisit);
                            }
                        }
                    }

                    if (selOrder.Length >= 1) {
                        string wCarrierCode = selOrder[0]["carrier_code"].ToString();
                        if (
                            aCarrierDS.Tables["l_carrier"].Select(
                                "carrier_code = '" + wCarrierCode.Replace("'", "''") + "'")[0][
                                "self_pay_flag"].ToString() == "Y")
                            isSelfPayVisit = true;
                    }
                }
            }

            return isSelfPayVisit;
        }

        /// <summary>
        /// Returns the index, in Select() order, of the first link with sequence_id 1. Otherwise it
        /// returns the index of the lowest sequence below 0, or 0 because the best value starts at
        /// 0, and -1 when there are no links. Examples: [3, 1] gives 1; [2, 3] gives 0; [2, -1]
        /// gives 1.
        /// </summary>
        public static int FindPrimaryInsurance(DataSetList aContainer) {
            int wPrimaryInsIndex = 0;
            int wBestSeqId = 0;

            DataRow[] patientInsurances = aContainer.Get("visit", "c_visit_x_patient_insurance").Select();

            for (int i = 0; i < patientInsurances.Length; i++) {
                int wSequenceId = (int)patientInsurances[i]["sequence_id"];
                if (wSequenceId < wBestSeqId) {
                    wPrimaryInsIndex = i;
                    wBestSeqId = wSequenceId;
                }

                if (wSequenceId == 1)
                    return i;
            }

            if (patientInsurances.Length == 0)
                return -1;

            return wPrimaryInsIndex;
        }

        /// <summary>
        /// Wraps the DataSet array in a DataSetList for the setup below.
        /// </summary>
        public void SetupStudyOrOrderItemTables(DataSet[] aDataSets, bool aForceOrderLevel, List<DataRow> aRowsThatHaveProcedureChanges = null) {
            DataSetList wContainer = new DataSetList(aDataSets);
            SetupStudyOrOrderItemTables(wContainer, aForceOrderLevel, aRowsThatHaveProcedureChanges);
        }

        /// <summary>
        /// Creates missing certification rows for each active item from its procedure's default
        /// billing codes. At order level rows go into c_order_item_certification; at study level
        /// they go into c_study_item_certification with units, CPT modifiers and AUC values copied
        /// from the matching order item. A non-null aRowsThatHaveProcedureChanges limits the pass
        /// to those items. New and existing study certification rows are appended to
        /// mPrecertDataRows.
        /// </summary>
        public void SetupStudyOrOrderItemTables(DataSetList aContainer, bool aForceOrderLevel, List<DataRow> aRowsThatHaveProcedureChanges = null) {
            // Local map of procedure code to display text, used so each bad procedure is recorded
            // once per call.
            Dictionary<string, string> wBadProceduresForWarning = new Dictionary<string, string>();
            bool studyLevel = IsStudyLevel(aContainer);

            if (mPrecertDataRows == null)
                mPrecertDataRows = new List<DataRow>();

            if (aForceOrderLevel)
                studyLevel = false;

            // Both certification tables are fetched up front; the order one must exist whenever an
            // order item has default billing codes.
            DataTable wDtOrderPrecertDT = aContainer.Get("order", "c_order_item_certification");
            DataTable wDtStudyPrecertDT = aContainer.Get("study", "c_study_item_certification");

            if (!studyLevel) {
                DataTable wOrderItemDT = aContainer.Get("order", "c_order_item");
                if (wOrderItemDT != null) {
                    foreach (DataRow wOrderItem in wOrderItemDT.Select()) {
                        // Items not in the change list are skipped, so unchanged items keep their
                        // certification rows as they are.
                        if (aRowsThatHaveProcedureChanges != null && !aRowsThatHaveProcedureChanges.Contains(wOrderItem))
                            continue;

                        if (!wOrderItem.IsNull("procedure_code") && wOrderItem["active_flag"].ToString() == "Y") {

                            //get required billing codes from procedure code.
                            string encodedProcedureCode = wOrderItem["procedure_code"].ToString().Replace("'", "''");
                            DataRow wProcedureDr = SelectFirst(mDSProcedures.Tables["l_procedure_code"], "procedure_code = '" + encodedProcedureCode.Replace("'", "''") + "'");
                            if (wProcedureDr is {}) {
                                var wLProcedureCodeXBillingCode = mDSProcedures.Tables["l_procedure_code_x_billing_code"].Select("procedure_code = '" + encodedProcedureCode.Replace("'", "''") + "'");
                                foreach (DataRow proceduresXBillingCodes in wLProcedureCodeXBillingCode) {
                                    // A certification is added only for billing codes marked
                                    // add_by_default_flag Y and only when the item has none with
                                    // that billing code, so repeated runs do not create
                                    // duplicates.
                                    if ("Y".Equals(proceduresXBillingCodes["add_by_default_flag"])) {
                                        if (wDtOrderPrecertDT.Select("order_item_key = " + wOrderItem["order_item_key"] + " and billing_code = '" + proceduresXBillingCodes["billing_code"].ToString().Replace("'", "''") + "'").Length == 0) {
                                            // With UM enabled and the item flagged um_flag Y with
                                            // an original procedure code, every existing
                                            // certification of that order item is set inactive
                                            // before the new default row is added.
                                            if (CommonLib.Configuration.Config.UMEnabled.CurrentValue && wOrderItem["um_flag"].ToString() == "Y" &&
                                                !wOrderItem.IsNull("um_original_procedure_code")) {
                                                foreach (DataRow dataRow in wDtOrderPrecertDT.Rows)
                                                    if (dataRow["order_item_key"].Equals(wOrderItem["order_item_key"])) {
                                                        dataRow["active_flag"] = "N";
                                                    }
                                            }

                                            DataRow newItemCertRow = wDtOrderPrecertDT.NewRow();
                                            DataSetHelper.SetValue(newItemCertRow, "billing_code", proceduresXBillingCodes["billing_code"]);
                                            // SetParentRow links through the DataSet relation and
                                            // fills order_item_key, which the duplicate check
                                            // above relies on in later runs.
                                            newItemCertRow.SetParentRow(wOrderItem);
                                            wDtOrderPrecertDT.Rows.Add(newItemCertRow);
                                            mPrecertDataRows.Add(newItemCertRow);
                                        }
                                    }
                                }
                                // This tests the whole certification table, not just this item:
                                // only when it has no rows at all are the item and procedure
                                // noted, once per helper instance through
                                // mAlreadyWarnedofNonBillingCodeProcedures.
                                if (wDtOrderPrecertDT.Select().Length == 0) {
                                    if (!mAlreadyWarnedofNonBillingCodeProcedures.Contains("Order:" + wOrderItem["order_item_key"] + " - " + wOrderItem["procedure_code"])) {
                                        if (!wBadProceduresForWarning.ContainsKey(wOrderItem["procedure_code"].ToString())) {
                                            string wProcedureToReport = wOrderItem["procedure_code"].ToString();

                                            if (!wProcedureDr.IsNull("description") && wProcedureDr["description"].ToString() != "")
                                                wProcedureToReport = wProcedureDr["description"] + "(" + wOrderItem["procedure_code"] + ")";

                                            wBadProceduresForWarning.Add(wOrderItem["procedure_code"].ToString(), wProcedureToReport);
                                        }
                                        mAlreadyWarnedofNonBillingCodeProcedures.Add("Order:" + wOrderItem["order_item_key"] + " - " + wOrderItem["procedure_code"]);
                                    }
                                }
                            } else {
                                // The procedure code is not in l_procedure_code: it is noted once
                                // per call and the Warning event fires on every call that meets
                                // it.
                                if (!wBadProceduresForWarning.ContainsKey(wOrderItem["procedure_code"].ToString())) {
                                    string wProcedureToReport = wOrderItem["procedure_code"].ToString();

                                    if (wProcedureDr != null && !wProcedureDr.IsNull("description") && wProcedureDr["description"].ToString() != "")
                                        wProcedureToReport = wProcedureDr["description"] + "(" + wOrderItem["procedure_code"] + ")";

                                    wBadProceduresForWarning.Add(wOrderItem["procedure_code"].ToString(), wProcedureToReport);
                                }
                                FireWarning(Localization.Lang.ThereAreNoBillingCPTCodesMappedToThisProcedure);
                            }
                        }
                    }
                    // Order-level work ends here; if c_order_item is missing, control falls
                    // through and the method does nothing.
                    return;
                }
            } else {
                // Study branch: needs the c_study_item table to exist.
                foreach (DataRow studyItem in aContainer.Get("study", "c_study_item").Select()) {
                    if (aRowsThatHaveProcedureChanges != null && !aRowsThatHaveProcedureChanges.Contains(studyItem)) {
                        continue;
                    }

                    // A null procedure code becomes an empty string, finds no procedure row and so
                    // reaches the else branch, which does nothing for it.
                    if (studyItem["active_flag"].ToString() == "Y") {
                        string encodedProcedureCode = studyItem["procedure_code"].ToString().Replace("'", "''");
                        DataRow wProcedureDr = SelectFirst(mDSProcedures.Tables["l_procedure_code"], "procedure_code = '" + encodedProcedureCode.Replace("'", "''") + "'");

                        // Known procedures get default certifications unless SkipSetupOfChildRows
                        // is set.
                        if (wProcedureDr != null && !SkipSetupOfChildRows) {
                            DataRow[] wStudyItemCert;
                            foreach (DataRow proceduresXBillingCodes in mDSProcedures.Tables["l_procedure_code_x_billing_code"].Select("procedure_code = '" + encodedProcedureCode.Replace("'", "''") + "'")) {
                                if ("Y".Equals(proceduresXBillingCodes["add_by_default_flag"])) {
                                    // Looks for an existing certification for this study item and
                                    // billing code; none means a new row, one means the existing
                                    // row may be refreshed.
                                    wStudyItemCert = wDtStudyPrecertDT.Select("study_item_key = " + studyItem["study_item_key"] + " and billing_code = '" + proceduresXBillingCodes["billing_code"].ToString().Replace("'", "''") + "'");
                                    if (wStudyItemCert.Length == 0) {
                                        DataRow newItemCertRow = wDtStudyPrecertDT.NewRow();
                                        // New rows take units and any non-null CPT modifiers from
                                        // the procedure-to-billing-code mapping.
                                        DataSetHelper.SetValue(newItemCertRow, "units", proceduresXBillingCodes["units"]);
                                        if (!proceduresXBillingCodes.IsNull("cpt_modifier1_code")) {
                                            DataSetHelper.SetValue(newItemCertRow, "cpt_modifier1_code", proceduresXBillingCodes["cpt_modifier1_code"]);
                                        }
                                        if (!proceduresXBillingCodes.IsNull("cpt_modifier2_code")) {
                                            DataSetHelper.SetValue(newItemCertRow, "cpt_modifier2_code", proceduresXBillingCodes["cpt_modifier2_code"]);
                                        }
                                        DataSetHelper.SetValue(newItemCertRow, "billing_code", proceduresXBillingCodes["billing_code"]);

                                        // AUC values (score, uci, auc_adherence_code) are taken
                                        // from the matching order item or its certifications; the
                                        // order DataSet must have a c_order row.
                                        var aListOfOverrides = new List<KeyValuePair<string, object>>();

                                        DataTable wOrderDt = aContainer.Get("order", "c_order");
                                        DefaultAUCItemsFromOrderItem(aListOfOverrides, studyItem, wOrderDt.Rows[0]);

                                        // Each listed column is copied only when an override
                                        // exists for it; DefaultAUCItemsFromOrderItem adds each
                                        // key at most once, so First returns that single value.
                                        string[] wColsToOverride = { "score", "uci", "auc_adherence_code" };
                                        for (int i = 0; i < wColsToOverride.Length; i++) {
                                            string wCol = wColsToOverride[i];
                                            if (aListOfOverrides.Any(x => x.Key == wCol)) {
                                                newItemCertRow[wCol] = aListOfOverrides.First(x => x.Key == wCol).Value;
                                            }
                                        }

                                        // The parent link fills study_item_key before the row is
                                        // added to the table and tracked.
                                        newItemCertRow.SetParentRow(studyItem);
                                        mPrecertDataRows.Add(newItemCertRow);
                                        wDtStudyPrecertDT.Rows.Add(newItemCertRow);
                                    } else {
                                        //update precerts if procedure changed
                                        if (aContainer.GetStudyRow(studyItem) != null) {
                                            if (aContainer.GetStudyRow(studyItem).IsNull("cancelled_reason_code") && aContainer.GetStudyRow(studyItem).IsNull("aborted_reason_code")) {
                                                InitIVTCurrentProcedure(aContainer);
                                                // IVTCurrentProcedure holds the procedure code
                                                // recorded at the end of the previous setup. Units
                                                // are refreshed only when that differs and the item
                                                // is new or its procedure differs from the original
                                                // version. Example: recorded A, current B, original
                                                // A gives refreshed units. The Added test must stay
                                                // first, because an Added row has no Original
                                                // version and reading it would throw.
                                                if (studyItem["IVTCurrentProcedure"] == System.DBNull.Value || studyItem["procedure_code"].ToString() != studyItem["IVTCurrentProcedure"].ToString()) {
                                                    if ((studyItem.RowState == DataRowState.Added) || (studyItem["procedure_code", DataRowVersion.Current].ToString() != studyItem["procedure_code", DataRowVersion.Original].ToString())) {
                                                        wStudyItemCert[0]["units"] = proceduresXBillingCodes["units"];
                                                    }
                                                }

                                                // A newly added study item reactivates a matching
                                                // certification that had been set inactive.
                                                if (studyItem.RowState == DataRowState.Added && wStudyItemCert[0]["active_flag"].ToString() == "N") {
                                                    wStudyItemCert[0]["active_flag"] = "Y";
                                                }

                                                // Existing certifications join the tracked list
                                                // once.
                                                if (!mPrecertDataRows.Contains(wStudyItemCert[0]))
                                                    mPrecertDataRows.Add(wStudyItemCert[0]);
                                            }
                                        }
                                    }
                                }
                            }

                            // Checks the whole study certification table: when it is empty the
                            // item is noted once per helper instance, and only newly added items
                            // are recorded in the local warning map.
                            if (wDtStudyPrecertDT.Select().Length == 0) {
                                if (!mAlreadyWarnedofNonBillingCodeProcedures.Contains("Study:" + studyItem["study_item_key"] + " - " + studyItem["procedure_code"])) {
                                    if (studyItem.RowState == DataRowState.Added && !wBadProceduresForWarning.ContainsKey(studyItem["procedure_code"].ToString())) {
                                        string wProcedureToReport = studyItem["procedure_code"].ToString();

                                        if (!wProcedureDr.IsNull("description") && wProcedureDr["description"].ToString() != "")
                                            wProcedureToReport = wProcedureDr["description"] + "(" + studyItem["procedure_code"] + ")";

                                        wBadProceduresForWarning.Add(studyItem["procedure_code"].ToString(), wProcedureToReport);
                                    }
                                    mAlreadyWarnedofNonBillingCodeProcedures.Add("Study:" + studyItem["study_item_key"] + " - " + studyItem["procedure_code"]);
                                }
                            }
                            // The bookkeeping column must exist before it is written.
                            InitIVTCurrentProcedure(aContainer);

                            // Writing IVTCurrentProcedure would mark an Unchanged item as
                            // Modified; AcceptChanges restores Unchanged, so recording the
                            // procedure does not leave a pending change to save. Rows that already
                            // had changes keep their state.
                            DataRowState dataRowState = studyItem.RowState;
                            try {
                                DataSetHelper.SetValue(studyItem, "IVTCurrentProcedure", studyItem["procedure_code"]);
                            } finally {
                                if (studyItem.RowState != dataRowState) {
                                    if (dataRowState == DataRowState.Unchanged) {
                                        studyItem.AcceptChanges();
                                    }
                                }
                            }
                        } else {
                            // With setup skipped, known procedures are only noted in the local
                            // map.
                            if (wProcedureDr != null) {
                                if (!wBadProceduresForWarning.ContainsKey(studyItem["procedure_code"].ToString())) {
                                    string wProcedureToReport = studyItem["procedure_code"].ToString();

                                    if (!wProcedureDr.IsNull("description") && wProcedureDr["description"].ToString() != "")
                                        wProcedureToReport = wProcedureDr["description"] + "(" + studyItem["procedure_code"] + ")";

                                    wBadProceduresForWarning.Add(studyItem["procedure_code"].ToString(), wProcedureToReport);
                                }                           
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills aListOfOverrides with AUC values for a study item. It picks the active order item
        /// with the same procedure, or else the first active order item with no procedure. For each
        /// of auc_adherence_code, score and uci it takes the first active, non-deleted
        /// certification of that order item with a value, and falls back to the order item's own
        /// column when that column exists and is not null.
        /// </summary>
        private void DefaultAUCItemsFromOrderItem(List<KeyValuePair<string, object>> aListOfOverrides, DataRow aStudyItemRow, DataRow aOrderRow) {

            var studyDs = aStudyItemRow?.Table?.DataSet;
            var orderDs = aOrderRow?.Table?.DataSet;

            string wProcedureCode = System.Convert.ToString(aStudyItemRow["procedure_code"]);
            if (orderDs is {}) {
                // DataViewRowState.CurrentRows excludes deleted rows; the procedure code has its
                // quotes doubled for the filter literal.
                var wOrderItem = orderDs.Tables["c_order_item"].Select(
                            $"active_flag = 'Y' and procedure_code is not null and procedure_code = '{wProcedureCode.Replace("'", "''")}'",
                    "", DataViewRowState.CurrentRows).FirstOrDefault();
                if (wOrderItem == null) {
                    wOrderItem = orderDs.Tables["c_order_item"].Select("active_flag = 'Y' and procedure_code is null", "", DataViewRowState.CurrentRows).FirstOrDefault();
                }

                if (wOrderItem is {}) {
                    string[] wColsToOverride = { "auc_adherence_code", "score", "uci" };
                    for (int i = 0; i < wColsToOverride.Length; i++) {
                        string wCol = wColsToOverride[i];

                        DataRow wOveridingDataRow = null;
                        try {
                            // Children come through the relation
                            // FK_c_order_item_c_order_item_certification; if that lookup throws,
                            // the error is logged and the order item's own value is used instead.
                            wOveridingDataRow = wOrderItem.GetChildRows("FK_c_order_item_c_order_item_certification").FirstOrDefault(x =>
                                    x.RowState != DataRowState.Deleted && System.Convert.ToString(x["active_flag"]) == "Y" && !x.IsNull(wCol));
                        } catch (Exception e) {
                            Logger.WriteError($"Caught exception: {e}");
                        }

                        if (wOveridingDataRow is {} && !wOveridingDataRow.IsNull(wCol)) {
                            aListOfOverrides.Add(new KeyValuePair<string, object>(wCol, wOveridingDataRow[wCol]));
                        } else {
                            if (wOrderItem.Table.Columns.Contains(wCol) && !wOrderItem.IsNull(wCol)) {
                                aListOfOverrides.Add(new KeyValuePair<string, object>(wCol, wOrderItem[wCol]));
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Adds IVTCurrentProcedure as a string column to c_study_item when absent; the column is
        /// local bookkeeping for detecting procedure changes between runs.
        /// </summary>
        private void InitIVTCurrentProcedure(DataSetList aContainer) {
            DataTable wStudyItemDt = aContainer.Get("study", "c_study_item");
            if (wStudyItemDt != null) {
                if (!wStudyItemDt.Columns.Contains("IVTCurrentProcedure"))
                    wStudyItemDt.Columns.Add("IVTCurrentProcedure");
            }
        }

        /// <summary>
        /// Raised with a localized message when an order item's procedure is not in
        /// l_procedure_code.
        /// </summary>
        public event Action<string> Warning;

        private void FireWarning(string p) {
            if (Warning != null)
                Warning(p);
        }

        /// <summary>
        /// Main entry. It submits auto-cert requests, applies or restores pre-cert detail statuses,
        /// and for non-historical work finds changed items, sets insurance verification and
        /// protocol status, computes per-certification statuses into a dictionary, writes them, and
        /// rolls them up to the visit. The finally block runs on every path, including early
        /// returns, to handle self-pay visits and settle row states.
        /// </summary>
        public void SetIVAndPreCertRequired(DataSet[] aStudyContainerData, bool aForceOrderLevel) {
            DataSetList wContainer = new DataSetList(aStudyContainerData);
            bool wStudyLevel = IsStudyLevel(wContainer);
            try {
                // RowNotInTableException from auto-cert submission is swallowed so the rest of the
                // evaluation still runs.
                SubmitIfAutoCertIsRequired(wContainer, wStudyLevel);
            } catch (RowNotInTableException) {
                // This error comes up when you delete a row that has autocert keys associated with it.
            }
            DataTable wDtVisit = wContainer.Get("visit", "c_visit");
            // Rows that were unchanged before the run are collected so the finally block can pass
            // them to DataSetHelper.AcceptChangesIfRowHasNoRealChanges after every write.
            List<DataRow> unChangedDataRows = DataSetHelper.GetUnchangedRows(wDtVisit
                , wContainer.Get("visit", "c_visit_x_patient_insurance")
                , wContainer.Get("order", "c_order")
                , wContainer.Get("patient", "c_patient_insurance"));
            try {
                // Certification rows whose status came from a pre-cert detail, mapped to that
                // status; these rows are excluded from every later status change in this run.
                Hashtable wPrecertStatusAlreadySetBasedOnPreCertDetails = new Hashtable();
                foreach (DataRow pcRow in mPrecertDataRows) {
                    // When a detail applies, its status wins; otherwise a status saved before a
                    // detail was applied is restored and the saved copy is cleared.
                    if (SetPrecertStatusBasedOnPreCertDetails(pcRow, wContainer.Get("order", "c_order"), wStudyLevel))
                        wPrecertStatusAlreadySetBasedOnPreCertDetails[pcRow] = pcRow["pre_cert_status"];
                    else if (pcRow.Table.Columns.Contains("PrevPreCertStatusToApplyingPrecertDetails") && pcRow["PrevPreCertStatusToApplyingPrecertDetails"].ToString().Length > 0) {
                        DataSetHelper.SetValue(pcRow, "pre_cert_status", pcRow["PrevPreCertStatusToApplyingPrecertDetails"]);
                        pcRow["PrevPreCertStatusToApplyingPrecertDetails"] = DBNull.Value;
                    }
                }

                // Historical studies end the run here; the finally block still runs.
                if (IsHistoricalStudy(wStudyLevel, wDtVisit, wContainer.Get("study", "c_study")))
                    return;

                if (aForceOrderLevel)
                    wStudyLevel = false;

                // Order-level runs replace the tracked list with the active certifications of
                // active order items.
                if (!wStudyLevel)
                    mPrecertDataRows = GetOrderLevelPrecertDataRows(wContainer);

                // Carrier type stays empty when there is no carrier or the code is not in
                // l_carrier.
                string wCarrierType = "";
                string wCarrierCode = GetPrimaryInsCarrierCode(wContainer);
                if (wCarrierCode != null) {
                    DataRow carrierForKey = mCarrierDS.Tables["l_carrier"].Rows.Find(wCarrierCode);
                    if (carrierForKey != null)
                        wCarrierType = Convert.ToString(carrierForKey["carrier_type_code"]);
                }

                // Order-level item list; at study level it is replaced by items referenced from
                // tracked certifications plus every active study item with a procedure.
                List<DataRow> wProcedureCodeList = new List<DataRow>(wContainer.Get("order", "c_order_item").Select("active_flag= 'Y' and procedure_code is not null"));

                if (wStudyLevel) {
                    wProcedureCodeList = new List<DataRow>(GetStudyItemRowsFromPreCerts(mPrecertDataRows));
                    foreach (DataRow osr in wContainer.Get("study", "c_study_item").Select("active_flag= 'Y' and procedure_code is not null")) {
                        if (!wProcedureCodeList.Contains(osr))
                            wProcedureCodeList.Add(osr);
                    }
                }

                // Items whose practice, modality types or procedure changed since the last run.
                // HasChangesSinceLast stores the new marker as it compares, so it is called once
                // per item per run and a second call with the same inputs would report no change.
                var wStudyItemUtilized = new List<DataRow>();
                // If a Study Item is set with the Active Flag of 'Y' but with no procedure this will skip
                for (int i = 0; i < wProcedureCodeList.Count(); i++) {
                    DataRow wStudyRow = GetStudyRowFromStudyItem(wProcedureCodeList[i]);
                    string wStudyScheduleModalityCode1 = wStudyRow == null ? "" : Convert.ToString(wStudyRow["scheduled_modality_code"]);

                    List<string> modalityTypeSetting = GetModalityTypes(wStudyScheduleModalityCode1, wProcedureCodeList[i]["procedure_code"].ToString());
                    string practice = GetPractice(wContainer.Get("order", "c_order"), wStudyLevel, wStudyRow);

                    if (HasChangesSinceLast(wProcedureCodeList[i], "procedure_code", modalityTypeSetting, practice)) {
                        wStudyItemUtilized.Add(wProcedureCodeList[i]);
                    }
                }
                // Setup inside this call is limited to the changed items.
                SetInsuranceVerificationRequired(wContainer, false, aForceOrderLevel, wStudyItemUtilized);

                ReviewProtocoling(wContainer, wProcedureCodeList, wStudyItemUtilized, wStudyLevel);

                // No primary carrier: the unverified IV status is cleared, verification is forced
                // to Required where rules match, and the intervention flag is set to Y regardless.
                // The return skips pre-cert rules and the parent roll-up.
                if (wCarrierCode == null) {
                    ClearOldIVFlags(wContainer);
                    SetInsuranceVerificationRequired(wContainer, true, aForceOrderLevel, wStudyItemUtilized);
                    wDtVisit.Select()[0]["ivt_intervention_required_flag"] = "Y";

                    return;
                }

                // Age in whole years, -1 when no birth date. Example: born in June of year Y and
                // evaluated on a March day of year Y+14 gives 14, then 13 because the birthday has
                // not come yet.
                int wPatientAge = -1;
                DateTime today = DateTime.Today;

                DataTable patientDerived = wContainer.Get("patient", "c_patient");
                if (patientDerived != null && patientDerived.Select().Length > 0 && patientDerived.Select()[0]["birth_date"] != DBNull.Value) {
                    DateTime dob = (DateTime)patientDerived.Select()[0]["birth_date"];

                    wPatientAge = today.Year - dob.Year;
                    if (dob > today.AddYears(-wPatientAge)) wPatientAge--;
                }

                // Merged status per certification, keyed by GetBillingItemKey ("item key^billing
                // code"); setPrecertStatus combines repeated values through GetHighestPrecert.
                Dictionary<string, string> wItemCerStatus = new Dictionary<string, string>();
                // First pass seeds each certification's current status, turning expired approvals
                // into Required.
                foreach (DataRow billingItem in mPrecertDataRows) {
                    if (wPrecertStatusAlreadySetBasedOnPreCertDetails.ContainsKey(billingItem))
                        continue;

                    string pcStatus = billingItem.IsNull("pre_cert_status") ? "N" : billingItem["pre_cert_status"].ToString();

                    //Automatically switch approved pre-certs to required if they are expired.
                    DateTime wScheduledStartDate = GetSchduledStartDate(mPrecertDataRows, billingItem);
                    if (billingItem.Table.DataSet.DataSetName.Equals("Study")) {
                        DataRow studyItem = GetStudyItemRowFromPreCertRow(billingItem);
                        if (studyItem != null) {
                            DataRow studyRow = GetStudyRowFromStudyItem(studyItem);
                            if (studyRow != null && studyRow["scheduled_start_date"] != System.DBNull.Value)
                                wScheduledStartDate = ((DateTimeOffset)studyRow["scheduled_start_date"]).Date;
                        }
                    }

                    if (pcStatus == "Approved") {
                        if (billingItem["expiration_date"] != System.DBNull.Value) {
                            // Expiry strictly before the scheduled start makes the approval
                            // Required. Example: expiring the day before the start gives Required,
                            // while expiring on the start day stays Approved.
                            if (((DateTime)billingItem["expiration_date"]).CompareTo(wScheduledStartDate) < 0) {
                                billingItem["pre_cert_status"] = "Required";
                                pcStatus = billingItem.IsNull("pre_cert_status") ? "N" : billingItem["pre_cert_status"].ToString();
                            }
                        }
                    }

                    // A blank or whitespace status is treated as N.
                    if (pcStatus.Trim() == "") {
                        pcStatus = "N";
                    }

                    setPrecertStatus(billingItem, pcStatus, ref wItemCerStatus);
                }

                // Called once per run because it also replaces the stored insurance marker.
                bool hasInsuranceChanged = HasInsuranceChanged(wContainer);

                // Once any certification requires protocoling this stays true for the remaining
                // items.
                var wRestoringProtocolCriteria = false;
                DataRow orderDr = wContainer.GetOrderDr();
                for (int i = 0; i < wProcedureCodeList.Count(); i++) {
                    DataRow wStudyRow = GetStudyRowFromStudyItem(wProcedureCodeList[i]);
                    string wStudyScheduleModalityCode1 = wStudyRow == null ? "" : Convert.ToString(wStudyRow["scheduled_modality_code"]);

                    List<string> modalityTypeSetting = GetModalityTypes(wStudyScheduleModalityCode1, wProcedureCodeList[i]["procedure_code"].ToString());
                    string wPractice = GetPractice(wContainer.Get("order", "c_order"), wStudyLevel, wStudyRow);

                    if (mProtocolRules is { }) {
                        foreach (DataRow billingItem in GetPercertsForItem(wContainer, wProcedureCodeList[i], mPrecertDataRows)) {
                            if (!wRestoringProtocolCriteria) {
                                ProtocolContractHelper protocolHelper = new ProtocolContractHelper(mProtocolRules);
                                ProtocolCriteria protocolCriteria = new ProtocolCriteria {
                                    BillingCode = billingItem["billing_code"].ToString(),
                                    DepartmentCode = orderDr["ordering_department_code"].ToString()
                                };
                                protocolHelper.ProtocolEnabled = ProtocolEnabled;
                                wRestoringProtocolCriteria = protocolHelper.IsProtocolRequired(protocolCriteria);
                                orderDr = wContainer.GetOrderDr();
                            }
                        }
                    }

                    // Whether this item was one of the changed items found above.
                    bool certProcedureChange = wStudyItemUtilized.Contains(wProcedureCodeList[i]);

                    // A recheck is skipped only when no global recheck is requested, the primary
                    // insurance is unchanged, and the item either did not change or has
                    // RetainStatus Y.
                    bool RecertCheck = true;
                    if (!SkipHasChangedCheck && !hasInsuranceChanged) {
                        if (!certProcedureChange || (wProcedureCodeList[i].Table.Columns.Contains("RetainStatus") && wProcedureCodeList[i]["RetainStatus"].Equals("Y"))) {
                            RecertCheck = false;
                        }
                    }

                    // Without a practice no pre-cert rule or protocol status is applied to this
                    // item.
                    if (wPractice != null) {
                        if (RecertCheck) {
                            foreach (DataRow billingItem in GetPercertsForItem(wContainer, wProcedureCodeList[i], mPrecertDataRows)) {
                                if (!wPrecertStatusAlreadySetBasedOnPreCertDetails.ContainsKey(billingItem)) {
                                    string wItemCerKey = "";
                                    // On a recheck, statuses go back to N unless they already
                                    // contain Pending, Letter or Denied. The substring test keeps
                                    // "Pending Response", "Letter of intent", "Denied" and "Denied
                                    // (Final)", so these are not downgraded when this code runs
                                    // more than once.
                                    if (wItemCerStatus.ContainsKey(GetBillingItemKey(billingItem)))
                                        wItemCerKey = wItemCerStatus[GetBillingItemKey(billingItem)];
                                    //Must change a blank PreCert status to N so that it does not enter here going forward. 
                                    //This code can be hit more than once and we don't want to accidently change pending to N.
                                    if (!wItemCerKey.Contains("Pending") && !wItemCerKey.Contains("Letter") && !wItemCerKey.Contains("Denied"))
                                        wItemCerStatus[GetBillingItemKey(billingItem)] = "N";
                                }
                            }
                        }

                        CommonLib.PreCertContractHelper wPreCertHelper = new CommonLib.PreCertContractHelper(this.mPreCertContract);
                        // Modality-type rules are checked first: the first modality type that
                        // requires pre-cert makes the item-level result Required, otherwise it
                        // stays N.
                        if (wPreCertHelper.DoesCarrierHaveRules(wCarrierCode, wCarrierType)) {
                            string wIVPreCertStatus = "N";
                            foreach (string wModalityType in modalityTypeSetting) {
                                CommonLib.PreCertCriteria wIVPreCertCriteria = new CommonLib.PreCertCriteria();
                                wIVPreCertCriteria.CarrierCode = wCarrierCode;
                                wIVPreCertCriteria.CarrierTypeCode = wCarrierType;
                                wIVPreCertCriteria.PracticeCode = wPractice;
                                wIVPreCertCriteria.ModalityTypeCode = wModalityType;
                                wIVPreCertCriteria.PatientAge = wPatientAge;

                                if (wPreCertHelper.IsPreCertRequired(wIVPreCertCriteria)) {
                                    wIVPreCertStatus = "Required";
                                    break;
                                }
                            }

                            foreach (DataRow billingItem in GetPercertsForItem(wContainer, wProcedureCodeList[i], mPrecertDataRows)) {
                                // Certifications are evaluated on a recheck, or when their stored
                                // status is blank even without one.
                                if ((RecertCheck) || ("".Equals(billingItem["pre_cert_status"].ToString().Trim()))) {
                                    if (!wPrecertStatusAlreadySetBasedOnPreCertDetails.ContainsKey(billingItem)) {
                                        string pcBillingCode = billingItem["billing_code"].ToString();
                                        // Rows.Find on billing_code; an unknown code gives an
                                        // empty billing modality type.
                                        DataRow billingCode = mBillingCode.Tables["l_billing_code"].Rows.Find(billingItem["billing_code"].ToString());
                                        string pcBillingModalityCode = billingCode == null ? "" : Convert.ToString(billingCode["billing_modality_type_code"]);

                                        DateTime wScheduledStartDate = GetSchduledStartDate(mPrecertDataRows, billingItem);
                                        if (billingItem.Table.DataSet.DataSetName.Equals("Study")) {
                                            DataRow studyItem = GetStudyItemRowFromPreCertRow(billingItem);
                                            if (studyItem != null) {
                                                DataRow studyRow = GetStudyRowFromStudyItem(studyItem);
                                                if (studyRow != null && studyRow["scheduled_start_date"] != System.DBNull.Value)
                                                    wScheduledStartDate = ((DateTimeOffset)studyRow["scheduled_start_date"]).Date;
                                            }
                                        }
                                        // An approval that runs through the scheduled start
                                        // (expiry on or after it) is kept as Approved and the
                                        // billing-code rules are skipped.
                                        if (billingItem["pre_cert_status"].ToString() == "Approved") {
                                            if (billingItem["expiration_date"] != System.DBNull.Value) {
                                                if (((DateTime)billingItem["expiration_date"]).CompareTo(wScheduledStartDate) >= 0) {
                                                    setPrecertStatus(billingItem, "Approved", ref wItemCerStatus);
                                                    continue;
                                                }
                                            }
                                        }

                                        CommonLib.PreCertCriteria preCertCriteria = new CommonLib.PreCertCriteria();
                                        preCertCriteria.CarrierCode = wCarrierCode;
                                        preCertCriteria.CarrierTypeCode = wCarrierType;
                                        preCertCriteria.PracticeCode = wPractice;
                                        preCertCriteria.BillingCode = pcBillingCode;
                                        preCertCriteria.BillingModalityTypeCode = pcBillingModalityCode;
                                        preCertCriteria.PatientAge = wPatientAge;

                                        // A billing-code rule that requires pre-cert gives
                                        // Required; otherwise the modality-type result applies.
                                        if (wPreCertHelper.IsPreCertRequired(preCertCriteria)) {
                                            setPrecertStatus(billingItem, "Required", ref wItemCerStatus);
                                        } else {
                                            setPrecertStatus(billingItem, wIVPreCertStatus, ref wItemCerStatus);
                                        }
                                    }
                                }
                            }
                        }


                        // Protocol required: when the order has no protocol status string yet it
                        // gets the initial status; otherwise the status is cleared. This runs for
                        // each item with a practice.
                        if (wRestoringProtocolCriteria) {
                            if (!(orderDr["protocol_status_code"] is string)) {
                                DataRow[] wProtocolStatus = mProtocolStatus.Tables["l_protocol_status"].Select("initial_flag = 'Y' and active_flag = 'Y'", "display_order");
                                if (wProtocolStatus.Length > 0) {
                                    DataSetHelper.SetValue(orderDr,"protocol_status_code", wProtocolStatus[0]["protocol_status_code"]);
                                }
                            }
                        } else {
                            DataSetHelper.SetValue(orderDr,"protocol_status_code", DBNull.Value);
                        }
                    }
                }

                //Set the PreCerts after the fact to prevent any precert info from being assigned 2 wrong items.
                if (wItemCerStatus.Count() > 0) {
                    foreach (DataRow changedCertificationRow in mPrecertDataRows) {
                        if (!wPrecertStatusAlreadySetBasedOnPreCertDetails.ContainsKey(changedCertificationRow)) {
                            string wBillingItemKey = GetBillingItemKey(changedCertificationRow);
                            if (wItemCerStatus.ContainsKey(wBillingItemKey))
                                DataSetHelper.SetValue(changedCertificationRow,"pre_cert_status", wItemCerStatus[wBillingItemKey]);
                        }
                    }
                }

                // Rolls the most significant status up to the primary visit insurance link and the
                // visit flag.
                UpdateParentPreCertField(wContainer, wStudyLevel);
            } finally {
                // When self-pay visits are kept off the worklist, a self-pay visit has its
                // unverified IV status cleared and its intervention flag set to N, whatever the
                // run decided.
                if (!SelfPayAppearOnIVTWL && IsSelfPayVisit(wContainer)) {
                    ClearOldIVFlags(wContainer);
                    wDtVisit.Select()[0]["insurance_verification_status"] = null;
                    wDtVisit.Select()[0]["ivt_intervention_required_flag"] = "N";
                }
                DataSetHelper.AcceptChangesIfRowHasNoRealChanges(unChangedDataRows);
            }
        }

        /// <summary>
        /// Sets each active certification's "Auto Auth" column and, when data is complete and
        /// differs from the last request, creates request rows in AutoCertRequestResponseDS. It
        /// does nothing when auto-cert is off, AutoCertStatus is null or blank, no request DataSet
        /// is set, or the work is at study level while StudyStatusInScheduled is false.
        /// </summary>
        private void SubmitIfAutoCertIsRequired(DataSetList aContainer, bool wStudyLevel) {
            if (AutoCertStatus == null)
                return;

            if (!AutoCertEnabled || AutoCertStatus.Trim().Length == 0 || (!StudyStatusInScheduled && wStudyLevel) || AutoCertRequestResponseDS == null)
                return;

            // Starts with the order DataSet; the order_level extended property is reset each call
            // and set again only for order-level work.
            DataSet wOrderCertsDS = aContainer.Get("Order");
            DataSet wVisitDS = aContainer.Get("Visit");
            DataSet wOrderDS = aContainer.Get("Order");
            DataSet wOrderItemDS = aContainer.Get("Patient");

            if (wOrderCertsDS.ExtendedProperties.Contains("order_level"))
                wOrderCertsDS.ExtendedProperties.Remove("order_level");

            string wTableToPullFrom = "order";
            if (wStudyLevel) {
                wOrderCertsDS = aContainer.Get("Study");
                wTableToPullFrom = "study";
            } else {
                wOrderCertsDS.ExtendedProperties.Add("order_level", "true");
            }

            // Table names are built from the study names by replacing "study" with "order" or
            // "study", for example c_study_item_certification becomes c_order_item_certification.
            // The display-only "Auto Auth" column is added when missing.
            if (!wOrderCertsDS.Tables["c_study_item_certification".Replace("study", wTableToPullFrom)].Columns.Contains("Auto Auth"))
                wOrderCertsDS.Tables["c_study_item_certification".Replace("study", wTableToPullFrom)].Columns.Add("Auto Auth");

            // The patient row comes from the Patient DataSet, which must have a c_patient row.
            DataRow wPatientRow = wOrderItemDS.Tables["c_patient"].Rows[0];

            // -1 marks a missing requesting person or address; both later show as Missing entries.
            int wRequestedByPersonKey = -1;
            int wRequestedByPersonAddressKey = -1;

            // In case these are empty.
            if (wOrderDS.Tables["c_order"].Rows[0]["requested_by_person_key"] != DBNull.Value)
                wRequestedByPersonKey = (int)wOrderDS.Tables["c_order"].Rows[0]["requested_by_person_key"];

            if (wOrderDS.Tables["c_order"].Rows[0]["requested_by_address_key"] != DBNull.Value)
                wRequestedByPersonAddressKey = (int)wOrderDS.Tables["c_order"].Rows[0]["requested_by_address_key"];

            DataRow wCarrier = null;
            DataRow wPatientIns = null;
            DataRow wVisitPatienInsurance = null;

            // Here the primary insurance is the link with the lowest sequence_id, not
            // FindPrimaryInsurance's choice. Its patient insurance row and then its carrier are
            // looked up, and each stays null when not found.
            DataRow[] wPatientInsurance = wVisitDS.Tables["c_visit_x_patient_insurance"].Select("", "sequence_id");
            if (wPatientInsurance.Length > 0) {
                wVisitPatienInsurance = wPatientInsurance[0];
                wPatientInsurance = wOrderItemDS.Tables["c_patient_insurance"].Select("patient_insurance_key = " + wVisitPatienInsurance["patient_insurance_key"].ToString());

                if (wPatientInsurance.Length > 0) {
                    wPatientIns = wPatientInsurance[0];
                    wPatientInsurance = mCarrierDS.Tables["l_carrier"].Select("carrier_code = '" + wPatientIns["carrier_code"].ToString().Replace("'", "''") + "'");
                    if (wPatientInsurance.Length > 0) {
                        wCarrier = wPatientInsurance[0];
                    }
                }
            }

            foreach (DataRow wBillingItem in wOrderCertsDS.Tables["c_study_item_certification".Replace("study", wTableToPullFrom)].Select("active_flag = 'Y'")) {
                // Both start as the certification's request key; the second is replaced by the
                // request's root key when the request row is found, so a new request chains to the
                // same root.
                object wRootAutoCertRequestKey = DBNull.Value;
                wRootAutoCertRequestKey = wBillingItem["auto_cert_request_key"];
                object wAutoCertRequestKeyNotForNull = DBNull.Value;
                wAutoCertRequestKeyNotForNull = wBillingItem["auto_cert_request_key"];
                //Find latest request row
                DataRow wLastRequestRow = null;
                DataRow wLastResponseRow = null;
                DataRow[] wLastRequestIndications = new DataRow[0];

                // The last response, request and request indications are looked up in the
                // certification DataSet by the certification's request key.
                if (wRootAutoCertRequestKey != DBNull.Value) {
                    wPatientInsurance = wOrderCertsDS.Tables["c_auto_cert_response"].Select("auto_cert_request_key = " + wRootAutoCertRequestKey);
                    wLastResponseRow = wPatientInsurance.Length == 0 ? null : wPatientInsurance[0];

                    wPatientInsurance = wOrderCertsDS.Tables["c_auto_cert_request"].Select("auto_cert_request_key = " + wRootAutoCertRequestKey);
                    wLastRequestRow = wPatientInsurance.Length == 0 ? null : wPatientInsurance[0];

                    if (wLastRequestRow != null)
                        wAutoCertRequestKeyNotForNull = wLastRequestRow["root_auto_cert_request_key"];

                    wPatientInsurance = wOrderCertsDS.Tables["c_auto_cert_request_indication"].Select("auto_cert_request_key = " + wRootAutoCertRequestKey);
                    wLastRequestIndications = wPatientInsurance;
                }

                DataRow[] wIndications = wOrderCertsDS.Tables["c_study_item_indication".Replace("study", wTableToPullFrom)].Select("study_item_key = ".Replace("study", wTableToPullFrom) + wBillingItem["study_item_key".Replace("study", wTableToPullFrom)]);
                // A request with no response: a non-positive key, or a positive key with no
                // request row, is shown as failed. Otherwise the seconds since the request's
                // last_updated are compared with AutoCertTimeout. Example: timeout 120 and 90
                // seconds elapsed shows In Progress and skips the row; after 120 seconds the
                // timeout message is shown and evaluation continues.
                if (wRootAutoCertRequestKey != DBNull.Value && wLastResponseRow == null) {
                    if ((int)wRootAutoCertRequestKey <= 0 || ((int)wRootAutoCertRequestKey > -1 && wLastRequestRow == null)) {
                        //There has been an error so there is probably no response coming.
                        DataSetHelper.SetValue(wBillingItem,"Auto Auth", "Failed to submit request");
                        continue;
                    } else {
                        DateTimeOffset wLastSubmissionTime = (DateTimeOffset)wLastRequestRow["last_updated"];

                        if (DateTimeOffset.Now.Subtract(wLastSubmissionTime).TotalSeconds <= AutoCertTimeout) {
                            DataSetHelper.SetValue(wBillingItem,"Auto Auth", "In Progress");
                            continue;
                        } else {
                            DataSetHelper.SetValue(wBillingItem,"Auto Auth", AutoAuthTimeoutMessage);
                        }
                    }
                }

                // Needs the certification's active item and an item-level parent (study or order)
                // whose status is not one of the listed finished or cancelled codes; otherwise the
                // certification is left as is.
                wPatientInsurance = wOrderCertsDS.Tables["c_study_item".Replace("study", wTableToPullFrom)].Select("study_item_key = ".Replace("study", wTableToPullFrom) + wBillingItem["study_item_key".Replace("study", wTableToPullFrom)] + " and active_flag = 'Y'");
                if (wPatientInsurance.Length > 0) {
                    DataRow wAutoCertStudyRow = wPatientInsurance[0];
                    wPatientInsurance = wOrderCertsDS.Tables["c_study".Replace("study", wTableToPullFrom)].Select("study_key = ".Replace("study", wTableToPullFrom) + wPatientInsurance[0]["study_key".Replace("study", wTableToPullFrom)] + " and status_code not in ('Signed1','Void','Cancelled','CancelTechRepReqd','Discontinued','ExtReportVerified','HoldCodeCompleted')");

                    if (wPatientInsurance.Length > 0) {
                        DataRow wAutoCertStudyProcedure = wPatientInsurance[0];
                        string wScheduledModalityCode = GetScheduledModalityCode(
                            aContainer.Get("order", "c_order")
                            , wAutoCertStudyProcedure
                            , wAutoCertStudyRow);

                        // A self-pay carrier clears the Auto Auth text and nothing is submitted.
                        if (wCarrier != null && wCarrier["self_pay_flag"].ToString().Equals("Y"))
                            DataSetHelper.SetValue(wBillingItem,"Auto Auth", "");
                        else {
                            bool OverrideCheckLogic = false;
                            // A pre-cert detail flagged used_for_auto_cert_flag Y forces
                            // submission checks regardless of status.
                            if (wBillingItem["precert_detail_code"].ToString().Length > 0) {
                                wPatientInsurance = mPreCertDetails.Tables["l_precert_detail"].Select("precert_detail_code = '" + wBillingItem["precert_detail_code"].ToString().Replace("'", "''") + "'");
                                if (wPatientInsurance.Length > 0 && wPatientInsurance[0]["used_for_auto_cert_flag"].ToString().Equals("Y"))
                                    OverrideCheckLogic = true;
                            }

                            // Status membership in AutoCertStatus uses comma fences. Example:
                            // AutoCertStatus "Required,Denied" becomes ",Required,Denied," and
                            // contains ",Required,". Because && binds tighter than ||, the status
                            // test applies only to certifications without a detail code.
                            string LogicCheckString = "," + wBillingItem["pre_cert_status"].ToString() + ",";
                            if (OverrideCheckLogic || wBillingItem["precert_detail_code"].ToString().Length == 0 && ("," + AutoCertStatus.Trim() + ",").Contains(LogicCheckString)) {
                                // Collects comma-separated names of missing data; any entry blocks
                                // submission.
                                string wIsMissing = "";
                                if (wPatientRow["first_name"].ToString().Length == 0 || wPatientRow["last_name"].ToString().Length == 0)
                                    wIsMissing += "Patient Name, ";

                                if (wPatientRow["birth_date"].ToString().Length == 0)
                                    wIsMissing += "Patient DOB, ";

                                if (wPatientRow["gender_code"].ToString().Length == 0)
                                    wIsMissing += "Patient Gender, ";

                                if (wPatientRow["primary_address_line1"].ToString().Length == 0 || wPatientRow["primary_address_city"].ToString().Length == 0 || wPatientRow["primary_address_state"].ToString().Length == 0 || wPatientRow["primary_address_zipcode"].ToString().Length == 0)
                                    wIsMissing += "Patient Address, ";

                                // Policy info checks
                                if (wCarrier == null) {
                                    wIsMissing += "Carrier, ";
                                } else {
                                    // Eligibility is checked only when AutoCertEligibilityStatus
                                    // mentions approved or warning, case-insensitively; that
                                    // property must be non-null whenever a carrier exists. With
                                    // both words, internal status 1 or 3 passes; with only
                                    // approved, 1 passes; with only warning, 3 passes. A group
                                    // override of 1 counts as 1.
                                    if (AutoCertEligibilityStatus.ToLower().Contains("approved") || AutoCertEligibilityStatus.ToLower().Contains("warning")) {
                                        if (wVisitPatienInsurance["eligibility_request_group_key"].ToString().Length == 0) {
                                            wIsMissing += "Eligibility, ";
                                        } else {
                                            string wInternalStatus = "";
                                            if (wVisitDS.Tables["c_eligibility_request_group"].Select("eligibility_request_group_key = " + wVisitPatienInsurance["eligibility_request_group_key"].ToString(), "display_order").Length > 0) {
                                                DataRow wEligibilityRequestGroupDR = wVisitDS.Tables["c_eligibility_request_group"].Select("eligibility_request_group_key = " + wVisitPatienInsurance["eligibility_request_group_key"].ToString(), "display_order")[0];
                                                DataRow[] wEligibilityResponses = wVisitDS.Tables["c_eligibility_response"].Select("eligibility_request_key =" + wEligibilityRequestGroupDR["eligibility_request_key"]);
                                                if (wEligibilityResponses.Length > 0) {
                                                    wInternalStatus = wEligibilityResponses[0]["internal_status"].ToString();
                                                }

                                                if (wEligibilityRequestGroupDR["internal_status_override"].ToString() == "1")
                                                    wInternalStatus = "1";
                                            }
                                            if (AutoCertEligibilityStatus.ToLower().Contains("approved") && AutoCertEligibilityStatus.ToLower().Contains("warning")) {
                                                if (!(wInternalStatus == "1") && !(wInternalStatus == "3"))
                                                    wIsMissing += "Eligibility";
                                            } else if (AutoCertEligibilityStatus.ToLower().Contains("approved")) {
                                                if (!wInternalStatus.Equals("1"))
                                                    wIsMissing += "Eligibility Approval";
                                            } else if (AutoCertEligibilityStatus.ToLower().Contains("warning")) {
                                                if (!wInternalStatus.Equals("3"))
                                                    wIsMissing += "Eligibility Warning";
                                            }
                                        }
                                    }
                                }

                                // A missing requesting person is reported instead of a missing
                                // address.
                                if (wRequestedByPersonKey == -1) {
                                    wIsMissing += "Referring, ";
                                } else {
                                    if (wRequestedByPersonAddressKey == -1) {
                                        wIsMissing += "Referring Address, ";
                                    }
                                }


                                // Subscriber details are checked only when both carrier and
                                // patient insurance rows were found.
                                if (wCarrier != null && wPatientIns != null) {
                                    if (wPatientIns["policy_number"].ToString().Length == 0)
                                        wIsMissing += "Policy Number, ";

                                    if (wPatientIns["subscriber_first_name"].ToString().Length == 0)
                                        wIsMissing += "Subscriber First Name, ";

                                    if (wPatientIns["subscriber_last_name"].ToString().Length == 0)
                                        wIsMissing += "Subscriber Last Name, ";

                                    if (wPatientIns["subscriber_relation_code"].ToString().Length == 0)
                                        wIsMissing += "Subscriber Relation, ";

                                    if (wPatientIns["subscriber_address_line1"].ToString().Length == 0 ||
                                        wPatientIns["subscriber_address_city"].ToString().Length == 0 ||
                                        wPatientIns["subscriber_address_state"].ToString().Length == 0 ||
                                        wPatientIns["subscriber_address_zipcode"].ToString().Length == 0)
                                        wIsMissing += "Subscriber Address, ";
                                }

                                if (wIndications.Length == 0)
                                    wIsMissing += "Indications, ";

                                // The modality must exist in l_modality and its site in l_site,
                                // because both results are indexed directly; a site without
                                // site_npi is named in the message.
                                if (string.IsNullOrEmpty(wScheduledModalityCode))
                                    wIsMissing += "Modality, ";
                                else {
                                    wPatientInsurance = mModality.Tables["l_modality"].Select("modality_code = '" + wScheduledModalityCode.Replace("'", "''") + "'");
                                    string wSiteCode = wPatientInsurance[0]["site_code"].ToString();

                                    wPatientInsurance = mOrganization.Tables["l_site"].Select("site_code = '" + wSiteCode.Replace("'", "''") + "'");
                                    if (wPatientInsurance[0]["site_npi"] == DBNull.Value) {
                                        wIsMissing = wIsMissing + "Site '" + wSiteCode + "' is missing an NPI, ";
                                    }
                                }

                                if (wIsMissing.Length > 0) {
                                    // Trailing separators are trimmed, for example "Patient DOB,
                                    // Indications, " becomes "Patient DOB, Indications".
                                    wIsMissing = wIsMissing.Trim(' ', ',');
                                    DataSetHelper.SetValue(wBillingItem,"Auto Auth", "Missing: " + wIsMissing);
                                } else {
                                    DataSetHelper.SetValue(wBillingItem,"Auto Auth", "");
                                    string wKeyForStudyItem = "";
                                    string wNotSentStudyKey = "";
                                    // "na" is used when there is no previous response, so any
                                    // built key differs and a request is generated.
                                    string wKeyForLastResponse = "na";
                                    
                                    // An unsent response with no detail code is compared with the
                                    // reduced key; any other response is compared with the full
                                    // key.
                                    if (wLastResponseRow != null && wLastResponseRow["sent_flag"].ToString() == "N" && wLastResponseRow["precert_detail_code"].ToString().Length == 0) {
                                        wKeyForLastResponse = GetKeyForLastResponseNotSent(wLastRequestRow, wLastRequestIndications);
                                    } else if (wLastResponseRow != null) {
                                        wKeyForLastResponse = GetKeyForLastResponse(wLastRequestRow, wLastRequestIndications);
                                    }

                                    wKeyForStudyItem = GetKeyForStudyItem(wPatientRow, wCarrier, wRequestedByPersonKey, wRequestedByPersonAddressKey, wPatientIns, wIndications, wAutoCertStudyProcedure, wBillingItem, wScheduledModalityCode);
                                    wNotSentStudyKey = GetKeyForStudyItemNotSent(wCarrier, wRequestedByPersonKey, wRequestedByPersonAddressKey, wPatientIns, wIndications, wAutoCertStudyProcedure, wBillingItem, wScheduledModalityCode);

                                    // A request is generated only when neither the full nor the
                                    // reduced key of the current data matches the last response's
                                    // key.
                                    if (!wKeyForStudyItem.Equals(wKeyForLastResponse) && !wNotSentStudyKey.Equals(wKeyForLastResponse)) {
                                        //Remove previous request
                                        if (wBillingItem["auto_cert_request_key"].ToString().Length > 0) {
                                            RemovePreviousAutoCert(wLastRequestRow, wLastResponseRow, wLastRequestIndications);
                                        }

                                        DataTable wPreviousAutoCerts = null;
                                        // _PrevAutoCertsQuickRef in the certification DataSet
                                        // caches key to request key, so certifications with
                                        // identical data share one request for as long as that
                                        // DataSet lives.
                                        if (!wOrderCertsDS.Tables.Contains("_PrevAutoCertsQuickRef")) {
                                            wPreviousAutoCerts = new DataTable("_PrevAutoCertsQuickRef");
                                            wPreviousAutoCerts.Columns.Add("Key");
                                            wPreviousAutoCerts.Columns.Add("auto_cert_request_key", typeof(int));
                                            wOrderCertsDS.Tables.Add(wPreviousAutoCerts);
                                        }

                                        wPatientInsurance = wOrderCertsDS.Tables["_PrevAutoCertsQuickRef"].Select("Key = '" + wKeyForStudyItem.Replace("'", "''") + "'");
                                        if (wPatientInsurance.Length > 0) {
                                            DataSetHelper.SetValue(wBillingItem,"auto_cert_request_key", wPatientInsurance[0]["auto_cert_request_key"]);
                                        } else {
                                            // A fresh request is created, the certification shows
                                            // In Progress, and the key is cached for later
                                            // certifications with the same data.
                                            DataSetHelper.SetValue(wBillingItem,"auto_cert_request_key", GenerateRequestRows(wAutoCertRequestKeyNotForNull, AutoCertRequestResponseDS, wBillingItem, wPatientRow, wCarrier, wRequestedByPersonKey, wRequestedByPersonAddressKey, wPatientIns, wIndications, wAutoCertStudyRow, wAutoCertStudyProcedure, wScheduledModalityCode));
                                            DataSetHelper.SetValue(wBillingItem,"Auto Auth", "In Progress");

                                            DataRow wPreviousAutoCertRow = wOrderCertsDS.Tables["_PrevAutoCertsQuickRef"].NewRow();
                                            wPreviousAutoCertRow["Key"] = wKeyForStudyItem;
                                            wPreviousAutoCertRow["auto_cert_request_key"] = wBillingItem["auto_cert_request_key"];
                                            wOrderCertsDS.Tables["_PrevAutoCertsQuickRef"].Rows.Add(wPreviousAutoCertRow);
                                        }
                                    }
                                }
                            } else if (wBillingItem["Auto Auth"].ToString().StartsWith("Missing")) {
                                DataSetHelper.SetValue(wBillingItem,"Auto Auth", "");
                                // Clears Autocert
                                if (wBillingItem["auto_cert_request_key"].ToString().Length > 0) {
                                    if (wLastResponseRow == null) {
                                        RemovePreviousAutoCert(wLastRequestRow, wLastResponseRow, wLastRequestIndications);
                                        wBillingItem["auto_cert_request_key"] = DBNull.Value;
                                    } else {
                                        DataSetHelper.SetValue(wBillingItem,"Auto Auth", wLastResponseRow["verification_notes"]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the study's scheduled modality when set. Otherwise it takes the order's
        /// filler_site_code, or the DataSet's LastSiteReferenced extended property when that is
        /// blank, and returns the first active procedure-to-modality mapping whose modality is
        /// active at that site. Returns "" when none qualifies.
        /// </summary>
        private string GetScheduledModalityCode(DataTable aOrderDT, DataRow aStudyRow, DataRow aStudyItemRow) {
            if (aStudyRow.Table.Columns.Contains("scheduled_modality_code") && aStudyRow["scheduled_modality_code"].ToString().Length > 0) {
                return aStudyRow["scheduled_modality_code"].ToString();
            } else {
                if (aOrderDT != null && aStudyItemRow["procedure_code"] != DBNull.Value) {
                    string wLookInSite = aOrderDT.Select()[0]["filler_site_code"].ToString();

                    if (wLookInSite.Length == 0)
                        if (aOrderDT.DataSet.ExtendedProperties.Contains("LastSiteReferenced"))
                            wLookInSite = aOrderDT.DataSet.ExtendedProperties["LastSiteReferenced"].ToString();

                    if (wLookInSite.Length > 0) {
                        DataRow[] wModalities = mModality.Tables["l_modality"].Select("active_flag = 'Y' and site_code = '" + wLookInSite.Replace("'", "''") + "'");
                        Hashtable wPassingModalities = new Hashtable();
                        foreach (DataRow mod in wModalities) {
                            wPassingModalities[mod["modality_code"].ToString()] = "Y";
                        }

                        // Find what schedule group
                        wModalities = mScheduleGroup.Tables["l_procedure_x_modality"].Select("active_flag = 'Y' and procedure_code = '" + aStudyItemRow["procedure_code"].ToString().Replace("'", "''") + "'");
                        foreach (DataRow proq in wModalities) {
                            string wModalityCode = proq["modality_code"].ToString();
                            if (wPassingModalities.ContainsKey(wModalityCode))
                                return wModalityCode;
                        }
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Rows.Remove discards the rows outright rather than marking them Deleted, so no pending
        /// deletion is left for a later save.
        /// </summary>
        private void RemovePreviousAutoCert(DataRow wLastRequest, DataRow wLastResponse, DataRow[] wIndicationRows) {
            if (wLastRequest != null)
                wLastRequest.Table.Rows.Remove(wLastRequest);

            if (wLastResponse != null)
                wLastResponse.Table.Rows.Remove(wLastResponse);

            foreach (DataRow ir in wIndicationRows)
                ir.Table.Rows.Remove(ir);
        }

        /// <summary>
        /// Reduced comparison key from a stored request: billing code, carrier, requesting person
        /// and address, policy number, modality type and site tax id. The modality and site must
        /// still exist in the lookups.
        /// </summary>
        private string GetKeyForLastResponseNotSent(DataRow wLastRequest, DataRow[] wLastRequestIndications) {
            StringBuilder wBuilder = new StringBuilder();
            wBuilder.Append(wLastRequest["billing_code"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["carrier_code"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["requested_by_person_key"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["requested_by_address_key"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["subscriber_policy_number"].ToString());
            wBuilder.Append(",");

            string wModalityCode = wLastRequest["modality_code"].ToString();
            DataRow[] selectedResults = mModality.Tables["l_modality"].Select("modality_code = '" + wModalityCode.ToString().Replace("'", "''") + "'");
            string wSiteCode = selectedResults[0]["site_code"].ToString();

            wBuilder.Append(selectedResults[0]["modality_type_code"].ToString());
            wBuilder.Append(",");

            selectedResults = mOrganization.Tables["l_site"].Select("site_code = '" + wSiteCode.Replace("'", "''") + "'");
            wBuilder.Append(selectedResults[0]["tax_id_number"].ToString());

            return wBuilder.ToString();
        }

        /// <summary>
        /// Full comparison key from a stored request. Field order and separators must match
        /// GetKeyForStudyItem exactly, including indication keys in row order, for the comparison
        /// in SubmitIfAutoCertIsRequired to find a match.
        /// </summary>
        private string GetKeyForLastResponse(DataRow wLastRequest, DataRow[] wLastRequestIndications) {
            StringBuilder wBuilder = new StringBuilder();
            wBuilder.Append(wLastRequest["billing_code"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["patient_first_name"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["patient_last_name"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["patient_dob"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["patient_gender_code"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["carrier_code"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["requested_by_person_key"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["requested_by_address_key"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["subscriber_policy_number"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["subscriber_first_name"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["subscriber_last_name"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["subscriber_address_line_1"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["subscriber_address_line_2"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["subscriber_city"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["subscriber_state"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["subscriber_zip"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["patient_address_line_1"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["patient_address_line_2"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["patient_city"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["patient_state"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["patient_zip"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wLastRequest["relationship_code"].ToString());
            wBuilder.Append(",");

            foreach (DataRow ir in wLastRequestIndications) {
                wBuilder.Append(ir["indication_key"].ToString());
                wBuilder.Append(",");
            }

            string wModalityCode = wLastRequest["modality_code"].ToString();
            DataRow[] selectedResults = mModality.Tables["l_modality"].Select("modality_code = '" + wModalityCode.ToString().Replace("'", "''") + "'");
            string wSiteCode = selectedResults[0]["site_code"].ToString();

            wBuilder.Append(selectedResults[0]["modality_type_code"].ToString());
            wBuilder.Append(",");

            selectedResults = mOrganization.Tables["l_site"].Select("site_code = '" + wSiteCode.Replace("'", "''") + "'");
            wBuilder.Append(selectedResults[0]["tax_id_number"].ToString());

            return wBuilder.ToString();
        }

        /// <summary>
        /// Reduced key built from current data; it appends indication keys after the policy number,
        /// then modality type and site tax id.
        /// </summary>
        private string GetKeyForStudyItemNotSent(DataRow wCarrier, int wRequestedByPersonKey, int wRequestedByPersonAddressKey, DataRow wPatientIns, DataRow[] wIndications, DataRow wStudyRow, DataRow wCert, string wModalityCode) {
            DataRow[] wModality = null;

            StringBuilder wBuilder = new StringBuilder();
            wBuilder.Append(wCert["billing_code"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wCarrier["carrier_code"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wRequestedByPersonKey.ToString());
            wBuilder.Append(",");
            wBuilder.Append(wRequestedByPersonAddressKey.ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientIns["policy_number"].ToString());
            wBuilder.Append(",");

            foreach (DataRow ir in wIndications) {
                wBuilder.Append(ir["indication_key"].ToString());
                wBuilder.Append(",");
            }

            wModality = mModality.Tables["l_modality"].Select("modality_code = '" + wModalityCode.Replace("'", "''") + "'");
            string wSiteCode = wModality[0]["site_code"].ToString();

            wBuilder.Append(wModality[0]["modality_type_code"].ToString());
            wBuilder.Append(",");

            wModality = mOrganization.Tables["l_site"].Select("site_code = '" + wSiteCode.Replace("'", "''") + "'");
            wBuilder.Append(wModality[0]["tax_id_number"].ToString());

            return wBuilder.ToString();
        }

        /// <summary>
        /// Temporary request keys counting down from -1, shared by all instances: each call takes
        /// the current value and then decrements it.
        /// </summary>
        static int wUniqueNewAutoCertKey = -1;
        static object mLocker = new object();
        /// <summary>
        /// Adds a c_auto_cert_request row built from the patient, subscriber, carrier, referring
        /// and study data, plus one indication row per indication with display_order 0, 1, and so
        /// on, and returns the new key. When no root key is passed the request becomes its own
        /// root.
        /// </summary>
        private int GenerateRequestRows(object wRootAutoCertRequestKey, DataSet autoCertRequestResponseDS, DataRow wStudyItemCert, DataRow wPatientRow, DataRow wCarrier, int wRequestedByPersonKey, int wRequestedByPersonAddressKey, DataRow wPatientIns, DataRow[] wIndications, DataRow wStudyRow, DataRow wStudyItemRow, string wModalityCode) {
            DataRow[] wModality = null;

            int wAutoCertKey = wUniqueNewAutoCertKey--;
            DataRow wRequest = autoCertRequestResponseDS.Tables["c_auto_cert_request"].NewRow();
            
            wRequest["auto_cert_request_key"] = wAutoCertKey;
            wRequest["calvero"] = wPatientRow["patient_id"].ToString();
            wRequest["relationship_code"] = wPatientIns["subscriber_relation_code"];
            wRequest["billing_code"] = wStudyItemCert["billing_code"];
            wRequest["carrier_code"] = wCarrier["carrier_code"];
            wRequest["requested_by_person_key"] = wRequestedByPersonKey;
            wRequest["requested_by_address_key"] = wRequestedByPersonAddressKey;
            wRequest["subscriber_last_name"] = wPatientIns["subscriber_last_name"];
            wRequest["subscriber_first_name"] = wPatientIns["subscriber_first_name"];
            wRequest["subscriber_policy_number"] = wPatientIns["policy_number"];
            wRequest["subscriber_address_line_1"] = wPatientIns["subscriber_address_line1"];
            wRequest["subscriber_address_line_2"] = wPatientIns["subscriber_address_line2"];
            wRequest["subscriber_city"] = wPatientIns["subscriber_address_city"];
            wRequest["subscriber_state"] = wPatientIns["subscriber_address_state"];
            wRequest["subscriber_zip"] = wPatientIns["subscriber_address_zipcode"];
            wRequest["subscriber_dob"] = wPatientIns["subscriber_birth_date"];
            wRequest["subscriber_gender_code"] = wPatientIns["subscriber_gender_code"];
            wRequest["patient_last_name"] = wPatientRow["last_name"];
            wRequest["patient_first_name"] = wPatientRow["first_name"];
            wRequest["patient_dob"] = wPatientRow["birth_date"];
            wRequest["patient_gender_code"] = wPatientRow["gender_code"];
            wRequest["patient_address_line_1"] = wPatientRow["primary_address_line1"];
            wRequest["patient_address_line_2"] = wPatientRow["primary_address_line2"];
            wRequest["patient_city"] = wPatientRow["primary_address_city"];
            wRequest["patient_state"] = wPatientRow["primary_address_state"];
            wRequest["patient_zip"] = wPatientRow["primary_address_zipcode"];

            // accession_number is copied only when it is longer than one character.
            if (wStudyRow.Table.Columns.Contains("accession_number") && wStudyRow["accession_number"].ToString().Length > 1)
                wRequest["accession_number"] = wStudyRow["accession_number"];

            wRequest["procedure_code"] = wStudyItemRow["procedure_code"];

            wModality = mModality.Tables["l_modality"].Select("modality_code = '" + wModalityCode.Replace("'", "''") + "'");
            string wSiteCode = wModality[0]["site_code"].ToString();

            wRequest["modality_code"] = wModalityCode;
            wRequest["site_code"] = wSiteCode;
            // Uses the date part of the scheduled start when present, otherwise today.
            wRequest["scheduled_start_date"] = (wStudyRow.Table.Columns.Contains("scheduled_start_date") && wStudyRow["scheduled_start_date"] != DBNull.Value) ? ((DateTimeOffset)wStudyRow["scheduled_start_date"]).Date : DateTime.Today;
            wRequest["ris_precert_status"] = wStudyItemCert["pre_cert_status"];
            wRequest["ris_precert_detail_code"] = wStudyItemCert["precert_detail_code"];
            wRequest["root_auto_cert_request_key"] = wRootAutoCertRequestKey;

            if (wRequest["root_auto_cert_request_key"] == DBNull.Value)
                wRequest["root_auto_cert_request_key"] = wRequest["auto_cert_request_key"];

            autoCertRequestResponseDS.Tables["c_auto_cert_request"].Rows.Add(wRequest);

            int wIndicationDisplayOrder = 0;
            foreach (DataRow ir in wIndications) {
                DataRow wIndication = autoCertRequestResponseDS.Tables["c_auto_cert_request_indication"].NewRow();
                wIndication["auto_cert_request_key"] = wAutoCertKey;
                wIndication["indication_key"] = ir["indication_key"];
                wIndication["display_order"] = wIndicationDisplayOrder++;
                autoCertRequestResponseDS.Tables["c_auto_cert_request_indication"].Rows.Add(wIndication);
            }

            return wAutoCertKey;
        }

        /// <summary>
        /// Full key built from current data in the same field order as GetKeyForLastResponse, so an
        /// unchanged patient, subscriber, referrer, indication list, modality type and site produce
        /// the same string.
        /// </summary>
        private string GetKeyForStudyItem(DataRow wPatientRow, DataRow wCarrier, int wRequestedByPersonKey, int wRequestedByPersonAddressKey, DataRow wPatientIns, DataRow[] wIndications, DataRow wStudyRow, DataRow wCert, string wModalityCode) {
            DataRow[] wModality = null;

            StringBuilder wBuilder = new StringBuilder();
            wBuilder.Append(wCert["billing_code"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientRow["first_name"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientRow["last_name"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientRow["birth_date"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientRow["gender_code"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wCarrier["carrier_code"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wRequestedByPersonKey.ToString());
            wBuilder.Append(",");
            wBuilder.Append(wRequestedByPersonAddressKey.ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientIns["policy_number"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientIns["subscriber_first_name"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientIns["subscriber_last_name"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientIns["subscriber_address_line1"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientIns["subscriber_address_line2"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientIns["subscriber_address_city"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientIns["subscriber_address_state"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientIns["subscriber_address_zipcode"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientRow["primary_address_line1"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientRow["primary_address_line2"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientRow["primary_address_city"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientRow["primary_address_state"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientRow["primary_address_zipcode"].ToString());
            wBuilder.Append(",");
            wBuilder.Append(wPatientIns["subscriber_relation_code"].ToString());
            wBuilder.Append(",");

            foreach (DataRow ir in wIndications) {
                wBuilder.Append(ir["indication_key"].ToString());
                wBuilder.Append(",");
            }

            wModality = mModality.Tables["l_modality"].Select("modality_code = '" + wModalityCode.Replace("'", "''") + "'");
            string wSiteCode = wModality[0]["site_code"].ToString();

            wBuilder.Append(wModality[0]["modality_type_code"].ToString());
            wBuilder.Append(",");

            wModality = mOrganization.Tables["l_site"].Select("site_code = '" + wSiteCode.Replace("'", "''") + "'");
            wBuilder.Append(wModality[0]["tax_id_number"].ToString());

            return wBuilder.ToString();
        }

        /// <summary>
        /// Instance form that uses this helper's lookups.
        /// </summary>
        public bool SetPrecertStatusBasedOnPreCertDetails(DataRow wBillingItem, DataTable aOrderDT, bool wStudyLevel) {
            return SetPrecertStatusBasedOnPreCertDetails(wBillingItem, aOrderDT, wStudyLevel, mModality, mOrganization, mPreCertDetails);
        }

        /// <summary>
        /// Applies the status a certification's pre-cert detail assigns on save and returns true
        /// when it did. It needs a detail code found in l_precert_detail and a non-empty status to
        /// assign, and the detail must have no practice rows or a row for the resolved practice.
        /// The certification must not be in the Visit DataSet. An assigned Approved with an
        /// expiration date before today becomes Required.
        /// </summary>
        public static bool SetPrecertStatusBasedOnPreCertDetails(DataRow wBillingItem, DataTable aOrderDT, bool wStudyLevel, DataSet aModality, DataSet aOrganization, DataSet aPreCertDetails) {
            if (wBillingItem.Table.Columns.Contains("precert_detail_code") && wBillingItem["precert_detail_code"].ToString().Length > 0) {
                string wPrecertDetailCode = wBillingItem["precert_detail_code"].ToString();
                if (aPreCertDetails != null && aPreCertDetails.Tables["l_precert_detail"].Select("precert_detail_code = '" + wPrecertDetailCode.Replace("'", "''") + "'").Length > 0) {
                    if (wBillingItem.Table.DataSet.DataSetName.Equals("Visit")) {
                        return false;
                    }

                    DataRow wSelectedPreCertDetail = aPreCertDetails.Tables["l_precert_detail"].Select("precert_detail_code = '" + wPrecertDetailCode.Replace("'", "''") + "'")[0];
                    DataRow wStudyDR = null;
                    if (wBillingItem.Table.DataSet.DataSetName.Equals("Study")) {
                        // Study certifications resolve their item and study in their own DataSet;
                        // both must exist because the results are indexed directly.
                        DataRow wStudyItem = wBillingItem.Table.DataSet.Tables["c_study_item"].Select("study_item_key = " + wBillingItem["study_item_key"])[0];
                        wStudyDR = wStudyItem.Table.DataSet.Tables["c_study"].Select("study_key = " + wStudyItem["study_key"])[0];
                    }
                    string wPractice = GetPractice(aOrderDT, wStudyLevel, wStudyDR, aModality, aOrganization);
                    if (wPractice == null)
                        wPractice = "";


                    if (wSelectedPreCertDetail["precert_status_to_assign_on_save"].ToString().Length > 0) {
                        if ((aPreCertDetails.Tables["l_precert_detail_x_practice"].Select("precert_detail_code = '" + wPrecertDetailCode.Replace("'", "''") + "'").Length == 0)
                            || (aPreCertDetails.Tables["l_precert_detail_x_practice"].Select("precert_detail_code = '" + wPrecertDetailCode.Replace("'", "''") + "' and practice_code = '" + wPractice.Replace("'", "''") + "'").Length > 0)) {
                            // Save off previous status
                            string wPrecertsStatus = wBillingItem["pre_cert_status"].ToString();
                            // Before the first detail is applied, a non-empty status is saved in
                            // an added column when the detail is not an auto-cert detail;
                            // SetIVAndPreCertRequired restores it once the detail no longer
                            // applies.
                            if (wPrecertsStatus.Length > 0 && wSelectedPreCertDetail["used_for_auto_cert_flag"].ToString() == "N") {
                                if (!wBillingItem.Table.Columns.Contains("PrevPreCertStatusToApplyingPrecertDetails"))
                                    wBillingItem.Table.Columns.Add("PrevPreCertStatusToApplyingPrecertDetails");
                                if (wBillingItem["PrevPreCertStatusToApplyingPrecertDetails"] == DBNull.Value)
                                    wBillingItem["PrevPreCertStatusToApplyingPrecertDetails"] = wPrecertsStatus;
                            }

                            // Checks to see if the detail assigned PrecertStatus is approved. If it is approved. It should obey the 
                            // same logic as approved in the IVT Analyzer to switch to required.
                            if (wSelectedPreCertDetail["precert_status_to_assign_on_save"].ToString().Equals("Approved") && wBillingItem["expiration_date"] != DBNull.Value) {
                                if (((DateTime)wBillingItem["expiration_date"]).CompareTo(DateTime.Today) < 0) {
                                    DataSetHelper.SetValue(wBillingItem,"pre_cert_status", "Required");
                                } else {
                                    DataSetHelper.SetValue(wBillingItem,"pre_cert_status", wSelectedPreCertDetail["precert_status_to_assign_on_save"].ToString());
                                }
                            } else {
                                DataSetHelper.SetValue(wBillingItem,"pre_cert_status", wSelectedPreCertDetail["precert_status_to_assign_on_save"].ToString());
                            }
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the current certification first, then the tracked list, and returns the scheduled
        /// start date of the first Study certification whose study has one. A certification with no
        /// date of its own therefore takes another certification's date, and DateTime.Now, time
        /// included, is returned when none has one.
        /// </summary>
        private DateTime GetSchduledStartDate(List<DataRow> aPrecertDataRows, DataRow aCurrentCert) {
            List<DataRow> wRowsSorted = new List<DataRow>(aPrecertDataRows);
            wRowsSorted.Insert(0, aCurrentCert);
            foreach (DataRow row in wRowsSorted) {
                if (row.Table.DataSet.DataSetName.Equals("Study")) {
                    DataRow studyItem = GetStudyItemRowFromPreCertRow(row);
                    if (studyItem != null) {
                        DataRow studyRow = GetStudyRowFromStudyItem(studyItem);
                        if (studyRow != null && studyRow["scheduled_start_date"] != System.DBNull.Value) {
                            DateTimeOffset scheduled_start_date = (DateTimeOffset)studyRow["scheduled_start_date"];

                            return scheduled_start_date.Date;
                        }
                    }
                }
            }

            return DateTime.Now;
        }

        /// <summary>
        /// Sets the order's protocol status from protocol rules over every certification of the
        /// listed items. If any item's study is Cancelled, Discontinued or Void, the method returns
        /// before changing anything. The first certification that requires protocoling stops the
        /// search.
        /// </summary>
        private void ReviewProtocoling(DataSetList aContainer, List<DataRow> wProcedureCodeList, List<DataRow> wRowsThatHaveProcedureChanges, bool wStudyLevel) {
            var wRestoringProtocolCriteria = false;
            DataRow orderDr = aContainer.GetOrderDr();

            for (int i = 0; i < wProcedureCodeList.Count(); i++) {
                DataRow wStudyRow = GetStudyRowFromStudyItem(wProcedureCodeList[i]);
                if (wStudyRow != null) {
                    string[] wStudyStatusCodesWithDiscontinue = { "Cancelled", "Discontinued", "Void" };
                    if (wStudyStatusCodesWithDiscontinue.Contains(wStudyRow["status_code"].ToString()))
                        return;
                }
                string wStudyScheduleModalityCode1 = wStudyRow == null ? "" : Convert.ToString(wStudyRow["scheduled_modality_code"]);

                List<string> modalityTypeSetting = GetModalityTypes(wStudyScheduleModalityCode1, wProcedureCodeList[i]["procedure_code"].ToString());
                string wPractice = GetPractice(aContainer.Get("order", "c_order"), wStudyLevel, wStudyRow);

                bool certProcedureChange = wRowsThatHaveProcedureChanges.Contains(wProcedureCodeList[i]);

                if (mProtocolRules is { }) {
                    foreach (DataRow billingItem in GetPercertsForItem(aContainer, wProcedureCodeList[i], mPrecertDataRows)) {
                        if (!wRestoringProtocolCriteria) {
                            ProtocolContractHelper protocolHelper = new ProtocolContractHelper(mProtocolRules);
                            ProtocolCriteria protocolCriteria = new ProtocolCriteria {
                                BillingCode = billingItem["billing_code"].ToString(),
                                DepartmentCode = orderDr["ordering_department_code"].ToString()
                            };
                            protocolHelper.ProtocolEnabled = ProtocolEnabled;
                            wRestoringProtocolCriteria = protocolHelper.IsProtocolRequired(protocolCriteria);
                            if (wRestoringProtocolCriteria) {
                                break;
                            }
                        }
                    }

                }

                if (wRestoringProtocolCriteria)
                    break;
            }
            // Protocol required: the initial status is set only when the order has no status
            // string and an initial status exists; otherwise the order is left as it is. Not
            // required: the status is cleared.
            if (wRestoringProtocolCriteria) {
                    if (!(orderDr["protocol_status_code"] is string)) {
                        DataRow[] wProtocolStatus = mProtocolStatus.Tables["l_protocol_status"].Select("initial_flag = 'Y' and active_flag = 'Y'", "display_order");
                        if (wProtocolStatus.Length > 0) {
                            DataSetHelper.SetValue(orderDr,"protocol_status_code", wProtocolStatus[0]["protocol_status_code"]);
                            return;
                        }
                    }
            } else {

                DataSetHelper.SetValue(orderDr,"protocol_status_code", DBNull.Value);
            }
        }

        /// <summary>
        /// Builds "&lt;item key&gt;^&lt;billing code&gt;", using order_item_key for tables whose
        /// name contains "order". Example: study item 42 with billing code X gives "42^X".
        /// </summary>
        private static string GetBillingItemKey(DataRow wBillingItem) {
            string key = "study_item_key";
            if (wBillingItem.Table.TableName.Contains("order"))
                key = "order_item_key";
            return wBillingItem[key] + "^" + wBillingItem["billing_code"];
        }

        /// <summary>
        /// Carrier code of the primary insurance per FindPrimaryInsurance, or null when there is no
        /// link, no matching patient insurance, or a null carrier.
        /// </summary>
        private string GetPrimaryInsCarrierCode(DataSetList aContainer) {
            DataTable wDtPatientIns = aContainer.Get("patient", "c_patient_insurance");
            DataTable wDtVisitIns = aContainer.Get("visit", "c_visit_x_patient_insurance");

            int wPrimaryInsIndex = FindPrimaryInsurance(aContainer);
            if (wPrimaryInsIndex < 0)
                return null;

            if (wDtVisitIns.Select().Length < wPrimaryInsIndex + 1)
                return null;

            int wPatientInsuranceKey = (int)wDtVisitIns.Select()[wPrimaryInsIndex]["patient_insurance_key"];
            DataRow[] wFoundPatientInsurance = wDtPatientIns.Select("patient_insurance_key = " + wPatientInsuranceKey);

            if (wFoundPatientInsurance.Length == 0)
                return null;

            object wCarrierCode = wFoundPatientInsurance[0]["carrier_code"];
            if (wCarrierCode is DBNull)
                return null;

            return wCarrierCode.ToString();
        }

        /// <summary>
        /// Variant used by callers with bare tables. A later link with sequence_id 1 overrides an
        /// earlier one, so [1, 2, 1] picks index 2. It returns "" for no links or a null carrier,
        /// and the patient insurance row must exist.
        /// </summary>
        public string GetPrimaryInsCarrierCode(DataTable wDtPatientIns, DataTable wDtVisitIns) {
            int wPrimaryInsIndex = 0;
            int wBestSeqId = 0;

            object wCarrierCode = "";
            DataRow[] wVisitInsurances = wDtVisitIns.Select();
            for (int i = 0; i < wVisitInsurances.Length; i++) {
                int wSequenceId = (int)wVisitInsurances[i]["sequence_id"];
                if ((wSequenceId < wBestSeqId)) {
                    wPrimaryInsIndex = i;
                    wBestSeqId = wSequenceId;
                }

                if (wSequenceId == 1) {
                    wPrimaryInsIndex = i;
                }
            }

            if (wVisitInsurances.Length == 0)
                wPrimaryInsIndex = -1;

            if (wPrimaryInsIndex == -1)
                return wCarrierCode.ToString();

            int wInsuranceKey = (int)wDtVisitIns.Select()[wPrimaryInsIndex]["patient_insurance_key"];
            wCarrierCode = wDtPatientIns.Select("patient_insurance_key = " + wInsuranceKey)[0]["carrier_code"];
            return wCarrierCode.ToString();
        }

        /// <summary>
        /// Tracked certifications whose item key matches the given item; GetItemDR must resolve
        /// each certification to a row. The list parameter hides the field of the same name.
        /// </summary>
        private List<DataRow> GetPercertsForItem(DataSetList aContainer, DataRow wCurrentProcedureItem, List<DataRow> mPrecertDataRows) {
            List<DataRow> wPcDataRows = new List<DataRow>();
            string wLookUpKey = "study_item_key";
            if (wCurrentProcedureItem.Table.TableName.Contains("order"))
                wLookUpKey = "order_item_key";

            foreach (DataRow cert in mPrecertDataRows) {
                if (GetItemDR(aContainer, cert)[wLookUpKey].ToString() == wCurrentProcedureItem[wLookUpKey].ToString())
                    wPcDataRows.Add(cert);
            }
            return wPcDataRows;
        }

        /// <summary>
        /// At study level, a visit whose intervention flag is null or N counts as historical when
        /// any study was scheduled to start more than 14 days ago. Example: 20 days ago is
        /// historical, 10 days is not. The offset's clock time is compared with local now without
        /// conversion.
        /// </summary>
        private bool IsHistoricalStudy(bool wStudyLevel, DataTable wDtVisit, DataTable wDtStudy) {
            if (wStudyLevel) {
                if (wDtVisit.Select()[0].IsNull("ivt_intervention_required_flag") || wDtVisit.Select()[0]["ivt_intervention_required_flag"].ToString().ToUpper() == "N") {
                    foreach (DataRow studyRow in wDtStudy.Select()) {
                        if (!studyRow.IsNull("scheduled_start_date")) {
                            DateTimeOffset wScheduledDate = (DateTimeOffset)studyRow["scheduled_start_date"];
                            DateTime wStartDate = wScheduledDate.DateTime;
                            if (wStartDate.CompareTo(DateTime.Now.AddDays(-14)) < 0) {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves a certification's item row: order certifications through the container, study
        /// ones through their study DataSet or mAllOtherStudies.
        /// </summary>
        private DataRow GetItemDR(DataSetList aContainer, DataRow wBillingItem) {
            if (wBillingItem.Table.TableName.Contains("order")) {
                return aContainer.GetOrderItemRow(wBillingItem);
            } else {
                return GetStudyItemRowFromPreCertRow(wBillingItem);
            }
        }

        /// <summary>
        /// Active certifications whose order item is also active; deleted rows are left out by
        /// Select().
        /// </summary>
        private List<DataRow> GetOrderLevelPrecertDataRows(DataSetList aContainer) {
            List<DataRow> wOrderLevelPrecertDataRows = new List<DataRow>();
            foreach (DataRow dr in aContainer.Get("order", "c_order_item_certification").Select()) {
                if (dr["active_flag"].ToString().ToUpper() == "Y" && aContainer.GetOrderItemRow(dr)["active_flag"].ToString().ToUpper() == "Y")
                    wOrderLevelPrecertDataRows.Add(dr);
            }
            return wOrderLevelPrecertDataRows;
        }

        /// <summary>
        /// Reports a primary-insurance change by comparing carrier markers, in three cases: a new
        /// sequence-1 link, a modified sequence-1 link, or a sequence-1 link whose patient
        /// insurance is new or changed carrier. If none applies it returns false without touching
        /// the stored marker.
        /// </summary>
        private bool HasInsuranceChanged(DataSetList aContainer) {
            // Now we check the primary ins.
            DataTable wDtVisitIns = aContainer.Get("visit", "c_visit_x_patient_insurance");
            DataTable wDtPatientIns = aContainer.Get("patient", "c_patient_insurance");
            bool hasInsuranceChanged = false;
            int wPatientInsuranceKey = int.MinValue;
            if (wDtVisitIns != null) {
                if (wDtVisitIns.Select("sequence_id = 1", "", DataViewRowState.Added).Count() > 0) {
                    hasInsuranceChanged = HasChangesSinceLast(wDtVisitIns, wDtPatientIns);
                    wPatientInsuranceKey = (int)wDtVisitIns.Select("sequence_id = 1", "", DataViewRowState.Added)[0]["patient_insurance_key"];
                } else if ((wDtVisitIns.Select("sequence_id = 1", "", DataViewRowState.ModifiedOriginal).Length > 0)
                          || (wDtVisitIns.Select("sequence_id = 1", "", DataViewRowState.ModifiedCurrent).Length > 0)) {
                    DataRow[] wSeqOneRows = wDtVisitIns.Select("sequence_id =1 ", "");
                    if (wSeqOneRows.Count() > 0) {
                        wPatientInsuranceKey = (int)wSeqOneRows[0]["patient_insurance_key", DataRowVersion.Current];
                        hasInsuranceChanged = HasChangesSinceLast(wDtVisitIns, wDtPatientIns);
                    }
                } else {
                    foreach (DataRow visitIns in wDtVisitIns.Select("sequence_id = 1", "")) {
                        // Each sequence-1 link must have a matching patient insurance row, because
                        // the result is indexed directly.
                        DataRow patientIns = wDtPatientIns.Select("patient_insurance_key = " + visitIns["patient_insurance_key"])[0];
                        if (patientIns != null && (patientIns.RowState == DataRowState.Added ||
                            (patientIns.RowState == DataRowState.Modified && patientIns["carrier_code", DataRowVersion.Original].ToString() != patientIns["carrier_code"].ToString()))) {
                            wPatientInsuranceKey = (int)visitIns["patient_insurance_key"];
                            hasInsuranceChanged = HasChangesSinceLast(wDtVisitIns, wDtPatientIns);
                            break;
                        }
                    }
                }

                if (wPatientInsuranceKey > 0) {
                    for (int i = 0; i < wDtVisitIns.Select().Length; i++) {
                        DataRow wVisitIns = wDtVisitIns.Select()[i];
                        if ((wVisitIns.RowState != DataRowState.Deleted) && ((int)wVisitIns["patient_insurance_key"] == wPatientInsuranceKey)) {
                            break;
                        }
                    }
                }
            }
            return hasInsuranceChanged;
        }

        /// <summary>
        /// Finds a certification's study item by study_item_key in its own DataSet, or in
        /// mAllOtherStudies for Visit certifications; returns null when not found or when that
        /// DataSet is unset.
        /// </summary>
        private DataRow GetStudyItemRowFromPreCertRow(DataRow wBillingItem) {
            DataSet lookInDataSet = wBillingItem.Table.DataSet;

            if (lookInDataSet.DataSetName == "Visit") {
                if (mAllOtherStudies == null)
                    return null;
                lookInDataSet = mAllOtherStudies;
            }

            DataRow[] result = lookInDataSet.Tables["c_study_item"].Select("study_item_key = " + wBillingItem["study_item_key"]);

            if (result.Length == 0)
                return null;

            return result[0];
        }

        /// <summary>
        /// Returns the c_order row for an item in a DataSet named "Order", otherwise null.
        /// </summary>
        private DataRow GetOrderRowFromOrderItem(DataRow dataRow) {
            DataSet lookInDataSet = dataRow.Table.DataSet;

            if (lookInDataSet.DataSetName != "Order")
                return null;

            DataRow[] result = lookInDataSet.Tables["c_order"].Select("order_key = " + dataRow["order_key"]);

            if (result.Length == 0)
                return null;

            return result[0];
        }

        /// <summary>
        /// Returns the c_study row for a study item. Order items give null, so at order level
        /// modality is blank and the practice comes from the order. Visit rows are looked up in
        /// mAllOtherStudies.
        /// </summary>
        private DataRow GetStudyRowFromStudyItem(DataRow dataRow) {
            DataSet lookInDataSet = dataRow.Table.DataSet;

            if (lookInDataSet.DataSetName == "Order")
                return null;

            if (lookInDataSet.DataSetName == "Visit") {
                if (mAllOtherStudies == null)
                    return null;
                lookInDataSet = mAllOtherStudies;
            }

            DataRow[] result = lookInDataSet.Tables["c_study"].Select("study_key = " + dataRow["study_key"]);

            if (result.Length == 0)
                return null;

            return result[0];
        }

        /// <summary>
        /// Distinct study items, in first-seen order, referenced by the certifications and having a
        /// procedure code.
        /// </summary>
        private DataRow[] GetStudyItemRowsFromPreCerts(List<DataRow> mPrecertDataRows) {
            List<DataRow> wProcedures = new List<DataRow>();
            foreach (DataRow pcDataRow in mPrecertDataRows) {
                DataRow wStudyRow = GetStudyItemRowFromPreCertRow(pcDataRow);
                if (!wProcedures.Contains(wStudyRow) && (wStudyRow != null && !wStudyRow.IsNull("procedure_code"))) {
                    wProcedures.Add(wStudyRow);
                }
            }
            return wProcedures.ToArray();
        }

        /// <summary>
        /// Builds the marker "practice + each modality type + ',,,' + column value + ',,,'" and
        /// stores it per row in a Hashtable in the table's ExtendedProperties. Example: practice
        /// P1, types [CT], code A gives "P1CT,,,A,,,". A different stored marker counts as a
        /// change. With no stored marker, only Added rows count as changed. The study-item branch
        /// reads c_order_item_x_study_item, so that table must be in the study DataSet.
        /// </summary>
        private bool HasChangesSinceLast(DataRow aStudyItemRow, string aColumnToCompare, List<string> wModalities, string wPractice) {
            lock (wCompairLock) {
                Hashtable wPrevHasChangesMarker = new Hashtable();
                if (aStudyItemRow.Table.ExtendedProperties.Contains("PrevIVTHasChangesMarkerProcedure"))
                    wPrevHasChangesMarker = aStudyItemRow.Table.ExtendedProperties["PrevIVTHasChangesMarkerProcedure"] as Hashtable;
                else
                    aStudyItemRow.Table.ExtendedProperties["PrevIVTHasChangesMarkerProcedure"] = wPrevHasChangesMarker;

                string wPrevSingleHasChangesMarker = wPractice;
                if (wPrevSingleHasChangesMarker == null)
                    wPrevSingleHasChangesMarker = "";

                if (wModalities != null) {
                    foreach (String mods in wModalities) {
                        wPrevSingleHasChangesMarker = wPrevSingleHasChangesMarker + mods + ",,,";
                    }
                }

                wPrevSingleHasChangesMarker = wPrevSingleHasChangesMarker + aStudyItemRow[aColumnToCompare] + ",,,";

                string wPrevValue = wPrevHasChangesMarker[aStudyItemRow] as string;
                wPrevHasChangesMarker[aStudyItemRow] = wPrevSingleHasChangesMarker;

                if (wPrevValue == null || wPrevValue.Equals(wPrevSingleHasChangesMarker)) {
                    if (aStudyItemRow.Table.TableName.Contains("study_item")) {
                        DataRow[] wMultipartRelationshipOfStudy = aStudyItemRow.Table.DataSet.Tables["c_order_item_x_study_item"].Select("study_item_key = " + aStudyItemRow["study_item_key"] + " and order_item_key > -1");

                        if (wPrevValue == null && aStudyItemRow.RowState == DataRowState.Added && wMultipartRelationshipOfStudy.Length == 0) {
                            return true;
                        }
                    }

                    if ((wPrevValue == null && aStudyItemRow.RowState == DataRowState.Added)) {
                        return true;
                    }
                    return false;
                } else {
                    return true;
                }
            }
        }

        /// <summary>
        /// Marker is the carrier code of every visit insurance link in sequence order, each
        /// followed by ",,,". It reports a change when the marker differs from the stored one,
        /// unless nothing was stored and the sequence-1 link is neither new nor changed in carrier
        /// or sequence. Example: "C1,,,C2,,," becoming "C2,,,C1,,," counts as a change. The new
        /// marker is stored either way.
        /// </summary>
        private bool HasChangesSinceLast(DataTable aDtVisitIns, DataTable aDtPatientIns) {
            lock (wCompairLock) {
                string wPrevHasChangesMarker = "";
                if (aDtVisitIns.ExtendedProperties.Contains("PrevIVTHasChangesMarker")) {
                    wPrevHasChangesMarker = aDtVisitIns.ExtendedProperties["PrevIVTHasChangesMarker"].ToString();
                }
                bool changedInsurance = false;
                DataRow[] wSeqOneRows = aDtVisitIns.Select("sequence_id = 1", "");
                if (wSeqOneRows.Count() > 0) {
                    if (wSeqOneRows[0].RowState == DataRowState.Added) {
                        changedInsurance = true;
                    } else if (wSeqOneRows[0].RowState == DataRowState.Modified) {
                        DataRow dr = aDtPatientIns.Select("patient_insurance_key = " + wSeqOneRows[0]["patient_insurance_key"])[0];
                        if ((dr.RowState == DataRowState.Modified && (!dr["carrier_code", DataRowVersion.Original].ToString().Equals(dr["carrier_code"].ToString()))) || wSeqOneRows[0]["sequence_id", DataRowVersion.Original].ToString() != "1") {
                            changedInsurance = true;
                        }
                    }
                }
                string wPrevSingleHasChangesMarkers = "";
                foreach (DataRow dr in aDtVisitIns.Select("", "sequence_id")) {
                    foreach (DataRow dr1 in aDtPatientIns.Select("patient_insurance_key = " + dr["patient_insurance_key"])) {
                        wPrevSingleHasChangesMarkers = wPrevSingleHasChangesMarkers + dr1["carrier_code"] + ",,,";
                    }

                }

                if ((wPrevHasChangesMarker == wPrevSingleHasChangesMarkers) || (wPrevHasChangesMarker == "" && !changedInsurance)) {
                    aDtVisitIns.ExtendedProperties.Remove("PrevIVTHasChangesMarker");
                    aDtVisitIns.ExtendedProperties["PrevIVTHasChangesMarker"] = wPrevSingleHasChangesMarkers;
                    return false;
                } else {
                    aDtVisitIns.ExtendedProperties.Remove("PrevIVTHasChangesMarker");
                    aDtVisitIns.ExtendedProperties["PrevIVTHasChangesMarker"] = wPrevSingleHasChangesMarkers;
                    return true;
                }
            }
        }

        /// <summary>
        /// Folds one certification's status into a running summary and shortens "Pending Response"
        /// to Pending and "Letter of intent" to Letter. Once the summary is Required it stays.
        /// Order matters: Approved then Denied gives Denied, but Denied then Approved also stays
        /// Denied. Unknown statuses such as N leave the summary alone.
        /// </summary>
        public static void ApplyMostSignificantPreCertStatusLogic(DataRow wBillingItem, ref string wPreCertStatus) {
            if (wPreCertStatus != "Required") {
                if (!wBillingItem.IsNull("pre_cert_status")) {
                    switch (wBillingItem["pre_cert_status"].ToString()) {
                        case "Required":
                            wPreCertStatus = "Required";
                            break;
                        case "Pending Response":
                            if (wPreCertStatus != "Required")
                                wPreCertStatus = "Pending";
                            break;
                        case "Letter of intent":
                            if (wPreCertStatus != "Pending")
                                wPreCertStatus = "Letter";
                            break;
                        case "Denied":
                            if (wPreCertStatus != "Pending" && wPreCertStatus != "Letter")
                                wPreCertStatus = "Denied";
                            break;
                        case "Denied (Final)":
                            if (wPreCertStatus != "Pending" && wPreCertStatus != "Letter" && wPreCertStatus != "Denied")
                                wPreCertStatus = "Denied (Final)";
                            break;
                        case "Approved":
                            if (wPreCertStatus != "Pending" && wPreCertStatus != "Letter" && wPreCertStatus != "Denied" &&
                                wPreCertStatus != "Denied (Final)")
                                wPreCertStatus = "Approved";
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Starts at "Not Required" and folds in every active certification whose item is also
        /// active. At order level the tracked list is rebuilt when it is empty or does not hold
        /// order rows. Each certification's item must resolve.
        /// </summary>
        public string GetMostSignificantPreCertStatus(DataSetList aContainer, bool aStudyLevel) {
            DataRow wOrderItem;
            string wPreCertStatus = "Not Required";

            if (!aStudyLevel) {
                if (mPrecertDataRows == null || mPrecertDataRows.Count == 0 || !mPrecertDataRows[0].Table.TableName.Contains("order")) {
                    mPrecertDataRows = GetOrderLevelPrecertDataRows(aContainer);
                }
            }

            foreach (DataRow billingItem in mPrecertDataRows) {
                if (aStudyLevel) {
                    wOrderItem = GetStudyItemRowFromPreCertRow(billingItem);
                } else {
                    wOrderItem = aContainer.GetOrderItemRow(billingItem);
                }

                if (billingItem["active_flag"].ToString() == "Y" && wOrderItem["active_flag"].ToString() == "Y") {
                    ApplyMostSignificantPreCertStatusLogic(billingItem, ref wPreCertStatus);
                }
            }

            return wPreCertStatus;
        }

        public object SharedSchedulingLogic { get; private set; }

        /// <summary>
        /// Enables auto-cert submission in SubmitIfAutoCertIsRequired.
        /// </summary>
        public bool AutoCertEnabled { get; set; }

        /// <summary>
        /// Must be true for study-level auto-cert submission.
        /// </summary>
        public bool StudyStatusInScheduled { get; set; }

        /// <summary>
        /// Comma-separated pre-cert statuses that trigger submission, for example
        /// "Required,Denied".
        /// </summary>
        public string AutoCertStatus { get; set; }

        /// <summary>
        /// Seconds a request without a response is shown as In Progress before the timeout message
        /// appears.
        /// </summary>
        public int AutoCertTimeout { get; set; }

        /// <summary>
        /// DataSet that receives c_auto_cert_request and c_auto_cert_request_indication rows.
        /// </summary>
        public DataSet AutoCertRequestResponseDS { get; set; }

        /// <summary>
        /// Searched, case-insensitively, for "approved" and "warning" to choose the eligibility
        /// requirement.
        /// </summary>
        public string AutoCertEligibilityStatus { get; set; }

        /// <summary>
        /// Text shown in Auto Auth when a request's wait exceeds AutoCertTimeout.
        /// </summary>
        public string AutoAuthTimeoutMessage { get; set; }


        /// <summary>
        /// Wraps the DataSet array for the roll-up below.
        /// </summary>
        public void UpdateParentPreCertField(DataSet[] aDataSets, bool aStudyLevel) {
            DataSetList wContainer = new DataSetList(aDataSets);
            UpdateParentPreCertField(wContainer, aStudyLevel);
        }

        /// <summary>
        /// Writes the most significant status to the primary visit insurance link. Required,
        /// Pending, Letter or Denied set the visit's intervention flag to Y. Any other summary
        /// resets the link to "Not Required" unless it is Approved or Denied (Final), and sets the
        /// flag from the IV status. The link index comes from FindPrimaryInsurance over the same
        /// Select() order.
        /// </summary>
        private void UpdateParentPreCertField(DataSetList aContainer, bool aStudyLevel) {
            int wPrimaryInsIndex = FindPrimaryInsurance(aContainer);
            if (wPrimaryInsIndex == -1)
                return;

            DataTable wOrderCertsDT = aContainer.Get("order", "c_order_item_certification");
            string wWorstCaseSceneario;

            DataTable wVisitsDT = aContainer.Get("visit", "c_visit");
            DataTable wVisitInsDT = aContainer.Get("visit", "c_visit_x_patient_insurance");
            DataRow dr = null;
            if (wVisitsDT != null)
                dr = wVisitsDT.Select()[0];

            if (aStudyLevel) {
                wWorstCaseSceneario = GetMostSignificantPreCertStatus(aContainer, aStudyLevel);
            } else {
                wWorstCaseSceneario = GetMostSignificantPreCertStatus(aContainer, aStudyLevel);
            }

            if (wVisitInsDT.Select().Length > 0)
                wVisitInsDT.Select()[wPrimaryInsIndex]["pre_cert_status"] = wWorstCaseSceneario;

            if (wWorstCaseSceneario == "Required" || wWorstCaseSceneario == "Pending" || wWorstCaseSceneario == "Letter" || wWorstCaseSceneario == "Denied") {
                DataSetHelper.SetValue(dr,"ivt_intervention_required_flag", "Y");
            } else {
                if (wVisitInsDT.Select().Length > 0 && wWorstCaseSceneario != "Approved" && wWorstCaseSceneario != "Denied (Final)") {
                    wVisitInsDT.Select()[wPrimaryInsIndex]["pre_cert_status"] = "Not Required";
                }

                // Blank, "not required", "n" (either case) or Verified IV status means no
                // intervention; anything else, such as Required, keeps the flag at Y.
                if (dr.IsNull("insurance_verification_status") || dr["insurance_verification_status"].ToString().Equals("") || dr["insurance_verification_status"].ToString().ToLower().Equals("not required") ||
                    dr["insurance_verification_status"].ToString().ToLower().Equals("n") || dr["insurance_verification_status"].ToString().Equals("Verified")) {
                    DataSetHelper.SetValue(dr,"ivt_intervention_required_flag", "N");
                } else {
                    DataSetHelper.SetValue(dr,"ivt_intervention_required_flag", "Y");
                }
            }
        }

        /// <summary>
        /// Copies the other-studies Study DataSet and merges the current study, item and
        /// certification tables into the copy; the copy keeps the sources unchanged, and Merge
        /// matches rows by primary key.
        /// </summary>
        private DataTable CopyCurrentIntoOtherStudies(DataSetList aContainer, DataSet[] aOtherStudies) {
            DataSetList wStudyOtherContainer = new DataSetList(aOtherStudies);
            DataSet wOtherStudiesDS = wStudyOtherContainer.Get("Study");
            DataSet wCurrentStudyDS = aContainer.Get("Study");
            DataSet wAllCertificationsDS = wOtherStudiesDS.Copy();
            wAllCertificationsDS.Tables["c_study"].Merge(wCurrentStudyDS.Tables["c_study"]);
            wAllCertificationsDS.Tables["c_study_item"].Merge(wCurrentStudyDS.Tables["c_study_item"]);
            wAllCertificationsDS.Tables["c_study_item_certification"].Merge(wCurrentStudyDS.Tables["c_study_item_certification"]);
            return wAllCertificationsDS.Tables["c_study_item_certification"];
        }

        /// <summary>
        /// Merges without forcing: the first value for a key is stored as given, and later ones go
        /// through GetHighestPrecert.
        /// </summary>
        private void setPrecertStatus(DataRow wBillingItem, string aPrecertValue, ref Dictionary<string, string> aItemCerStatus) {
            setPrecertStatus(wBillingItem, aPrecertValue, ref aItemCerStatus, false);
        }

        /// <summary>
        /// With aForce the proposed value replaces the stored one after the merge.
        /// </summary>
        private void setPrecertStatus(DataRow wBillingItem, string aPrecertValue, ref Dictionary<string, string> aItemCerStatus, bool aForce) {
            string wBillingItemKey = GetBillingItemKey(wBillingItem);

            if (!aItemCerStatus.ContainsKey(wBillingItemKey)) {
                aItemCerStatus.Add(wBillingItemKey, aPrecertValue);
            } else {
                aItemCerStatus[wBillingItemKey] = GetHighestPrecert(aItemCerStatus[wBillingItemKey], aPrecertValue);
                if (aForce) {
                    aItemCerStatus[wBillingItemKey] = aPrecertValue;
                }
            }
        }

        /// <summary>
        /// Chooses the status that wins between a stored and a proposed value. Required does not
        /// replace Approved, Letter of intent, Pending Response or either Denied. N replaces only a
        /// value outside those and Required. Any other proposal replaces outright. Examples:
        /// (Approved, Required) gives Approved, (N, Required) gives Required, (Required, N) gives
        /// Required, (Required, Approved) gives Approved. An empty stored value starts as N.
        /// </summary>
        private string GetHighestPrecert(string aCurrentPrecert, string aProposedPrecert) {
            string wPreCertValue = "N";
            if (aCurrentPrecert != "" && aCurrentPrecert != "") {
                wPreCertValue = aCurrentPrecert;
            }

            switch (aProposedPrecert) {
                case "Required":
                    if (aCurrentPrecert != "Approved" &&
                        aCurrentPrecert != "Letter of intent" &&
                        aCurrentPrecert != "Pending Response" &&
                        aCurrentPrecert != "Denied" &&
                        aCurrentPrecert != "Denied (Final)") {
                        wPreCertValue = aProposedPrecert;
                    }
                    break;
                case "N":
                    if (aCurrentPrecert != "Approved" &&
                        aCurrentPrecert != "Denied" &&
                        aCurrentPrecert != "Letter of intent" &&
                        aCurrentPrecert != "Pending Response" &&
                        aCurrentPrecert != "Required" &&
                        aCurrentPrecert != "Denied (Final)") {
                        wPreCertValue = aProposedPrecert;
                    }
                    break;
                case "Pending Response":
                case "Approved":
                case "Letter of intent":
                case "Denied":
                case "Denied (Final)":
                    wPreCertValue = aProposedPrecert;
                    break;
                default:
                    wPreCertValue = aProposedPrecert;
                    break;
            }

            return wPreCertValue;
        }

        /// <summary>
        /// Index of the first non-deleted study that is not Cancelled or Discontinued, or 0 when
        /// there is none.
        /// </summary>
        private int FindNonDeletedStudyRow(DataSetList aContainer) {
            DataTable wStudyDt = aContainer.Get("study", "c_study");
            for (int i = 0; i < wStudyDt.Select().Length; i++) {
                DataRow wStudyDR = wStudyDt.Select()[i];
                if (wStudyDR.RowState != DataRowState.Deleted) {
                    if (wStudyDR["status_code"].ToString() != "Cancelled" && wStudyDR["status_code"].ToString() != "Discontinued") {
                        return i;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Clears a non-Verified IV status on the first visit row and sets its flag to N; a
        /// Verified or null status is left alone.
        /// </summary>
        private void ClearOldIVFlags(DataSetList aContainer) {
            DataTable wVisitTable = aContainer.Get("visit", "c_visit");
            if ((!(wVisitTable.Select()[0].IsNull("insurance_verification_status")) && wVisitTable.Select()[0]["insurance_verification_status"].ToString() != "Verified")) {
                wVisitTable.Select()[0]["insurance_verification_status"] = null;
                wVisitTable.Select()[0]["ivt_intervention_required_flag"] = "N";
            }
        }

        #endregion Private Instance Methods
    }
}
