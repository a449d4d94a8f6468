/*
 * Works out the eligibility status of one patient insurance for a study container, checks whether
 * eligibility checking is possible, and builds HTML summary rows from stored request and response
 * rows. GetResponseStatus calls HasSufficientInfo first, then IsInProgress, then GetResponses. It
 * walks the returned pairs in three passes: errors, coverage and date of service, then warnings.
 * GetResponses reads the container's visit dataset, may fetch request data from the server and
 * merge it in, and GetResponseStatus may rewrite internal_status and warning on those response
 * rows. The GetHtmlSummary overloads run the status check, collect the responses again and hand
 * both to GetHtmlSummaryImp, while the AddHtml helpers append table rows to a StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using MainApp.Content;
using MainApp.Content.Order;
using MainApp.Common;
using MainApp.Content.Study.Exam;
using MainApp.Content.Procedures;
using MainApp.Content.Admin;
using MainApp.Forms.Admin;
using MainApp.Content.Clinical;
using MainApp.Common.Properties;
using MainApp.Common.Controls.Telerik;
using System.Windows.Forms;
using MainApp.Content.Study;
using MainApp.Content.Worflow;
using MainApp.Routines;
using MainApp.Content.Registration.Insurance;

using CommonLib;
using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;
using CommonLib.Router;
using MainApp.Content.Registration;
using Telerik.WinControls.UI;
using CommonLib.Interfaces;

using c_patient_insuranceRow = WCFClient.ServiceReference.Patient.c_patient_insuranceRow;
using c_visit_x_patient_insuranceRow = WCFClient.ServiceReference.Visit.c_visit_x_patient_insuranceRow;
using c_eligibility_responseRow = WCFClient.ServiceReference.Visit.c_eligibility_responseRow;
using c_eligibility_requestRow = WCFClient.ServiceReference.Visit.c_eligibility_requestRow;
using c_eligibility_request_groupRow = WCFClient.ServiceReference.Visit.c_eligibility_request_groupRow;
using c_orderRow = WCFClient.ServiceReference.Order.c_orderRow;

namespace UILib.Managers
{
    public partial class InsuranceEligibilityManager
    {
        /// <summary>
        /// Returns the first status that applies, in a fixed order: null insurance gives noReturn,
        /// insufficient info gives Error or noReturn, then InProgress, then ReverifyNeeded or Error
        /// from any response, then coverage and date-of-service exceptions, then Warning, then
        /// noReturn when there are no responses, and otherwise Approved. aProcessedBy is ref, so it
        /// keeps the caller's value on every path that does not assign it.
        /// </summary>
        public static InsuranceEligiblityStatus GetResponseStatus(c_patient_insuranceRow wPatientIns, StudyContainer aStudyContainer, out string wStatusText, ref string aProcessedBy)
        {
            // The out parameter must be set before the early return below.
            wStatusText = "";
            if (wPatientIns == null)
            {
                return InsuranceEligiblityStatus.noReturn;
            }

            bool isCritical = false;
            // isCritical picks between Error and noReturn below, and the status text filled by
            // HasSufficientInfo is kept as the returned text.
            if (!HasSufficientInfo(wPatientIns, aStudyContainer, out wStatusText, out isCritical))
            {
                // Every response already linked to this insurance through a request group is
                // marked Error, so results from earlier checks stop showing as valid once the data
                // no longer suffices.
                foreach (c_visit_x_patient_insuranceRow pr in aStudyContainer.visit.c_visit_x_patient_insurance.Select("patient_insurance_key = " + wPatientIns.patient_insurance_key + " and eligibility_request_group_key is not null"))
                {
                    if (PFRHelper.HasEligiblityRequestKey(pr))
                    {
                        c_eligibility_responseRow req = aStudyContainer.visit.c_eligibility_response.FindByeligibility_request_key(PFRHelper.GetEligiblityRequestKey(pr));
                        // Rows already marked Error are skipped so repeated calls do not prefix
                        // the warning again. For example, status text "A" and warning "B" give
                        // "AB", while a null warning contributes "" through DBNull's text.
                        if (req != null && req.internal_status != (short)InsuranceEligiblityStatus.Error)
                        {
                            req.internal_status = (short)InsuranceEligiblityStatus.Error;
                            req.warning = wStatusText + req["warning"].ToString();
                            req.exception_details = "PatientDataChangedAndRISNoLongerHasSufficientInfo";
                        }
                    }
                }


                if (isCritical)
                {
                    return InsuranceEligiblityStatus.Error;   //Caused something not silent.
                }
                else
                {
                    return InsuranceEligiblityStatus.noReturn;
                }
            }


            // The in-progress check runs before any response is read.
            if (IsInProgress(wPatientIns, aStudyContainer))
            {
                wStatusText = "In Progress";
                return InsuranceEligiblityStatus.InProgress;
            }
            // This may fetch request data from the server and merge it into aStudyContainer.visit.
            List<RequestResponse> responses = GetResponses(wPatientIns, aStudyContainer);

            // First pass: the first response with neither raw_result nor exception_message counts
            // as pending and ends the method, so the list order decides which response wins.
            foreach (RequestResponse ReqRes in responses)
            {
                if (ReqRes.mRes.Israw_resultNull() && ReqRes.mRes.Isexception_messageNull()) // still waiting for a response
                {
                    wStatusText = "In Progress";
                    return InsuranceEligiblityStatus.InProgress;
                }
                if (ReqRes.mRes.internal_status == (int)InsuranceEligiblityStatus.ReverifyNeeded)
                {
                    if (!ReqRes.mRes.Isexception_messageNull())
                    {
                        wStatusText = ReqRes.mRes.exception_message;
                    }
                    else
                    {
                        wStatusText = "...";
                    }
                    return InsuranceEligiblityStatus.ReverifyNeeded;
                }
                if (!ReqRes.mRes.Isexception_messageNull())
                {
                    wStatusText = ReqRes.mRes.exception_message;
                    // A details value such as "-abc" loses its dash and is appended after two HTML
                    // line breaks, giving the message followed by "<br><br>abc".
                    if (!ReqRes.mRes.Isexception_detailsNull() && ReqRes.mRes.exception_details.StartsWith("-")) //for verifyAdvancedBenefits API
                    {
                        wStatusText += "<br><br>" + ReqRes.mRes.exception_details.Substring(1);
                    }
                    aProcessedBy = ReqRes.mReq.processing_engine;
                    return InsuranceEligiblityStatus.Error;
                }
            }

            // Second pass: reached only when no response was pending, needed reverification or
            // carried an exception message.
            foreach (RequestResponse ReqRes in responses)
            {
                if (ReqRes.mRes.Iscoverage_status_codeNull())
                {
                    wStatusText = "Coverage status is unknown";
                    aProcessedBy = ReqRes.mReq.processing_engine;
                    return InsuranceEligiblityStatus.ExceptionFromInsurance;
                }
                int wCode = 0;

                // A coverage code that is not an integer is reported using the response's
                // coverage_status text.
                if (!int.TryParse(ReqRes.mRes.coverage_status_code, out wCode))
                {
                    wStatusText = ReqRes.mRes.coverage_status;
                    aProcessedBy = ReqRes.mReq.processing_engine;
                    return InsuranceEligiblityStatus.ExceptionFromInsurance;
                }
                // Any parsed code above 5 is an exception, so "6" returns here while "1" (or a
                // negative value) goes on to the date checks.
                if (wCode > 5)
                {
                    wStatusText = ReqRes.mRes.coverage_status;
                    aProcessedBy = ReqRes.mReq.processing_engine;
                    return InsuranceEligiblityStatus.ExceptionFromInsurance;
                }

                // Only the first active study's scheduled start date is tested. On a failure the
                // response row's internal_status is changed as well as the return value.
                if (aStudyContainer != null && aStudyContainer.patient != null && aStudyContainer.patient.c_patient_insurance != null && aStudyContainer.visit != null && aStudyContainer.visit.c_visit_x_patient_insurance != null && aStudyContainer.study != null && aStudyContainer.study != null && aStudyContainer.study.c_study_item != null && GetActiveStudys(aStudyContainer.study).Count > 0 && (!GetActiveStudys(aStudyContainer.study)[0].Isscheduled_start_dateNull()) && (!IsEligibleDOS(GetActiveStudys(aStudyContainer.study)[0].scheduled_start_date, ReqRes.mRes)))
                {
                    wStatusText = string.Format("Denied due to date of service ({0})", DTHelper.DateToString(GetActiveStudys(aStudyContainer.study)[0].scheduled_start_date.Date));
                    ReqRes.mRes.internal_status = (int)InsuranceEligiblityStatus.ExceptionFromInsurance;
                    aProcessedBy = ReqRes.mReq.processing_engine;
                    return InsuranceEligiblityStatus.ExceptionFromInsurance;
                }
                // Each order that has no study is checked against its requested_date, and every
                // order is tested against the same response.
                if (aStudyContainer != null && aStudyContainer.patient != null && aStudyContainer.patient.c_patient_insurance != null && aStudyContainer.visit != null && aStudyContainer.visit.c_visit_x_patient_insurance != null && aStudyContainer.order != null && aStudyContainer.order.c_order.Count > 0)
                {
                    foreach (c_orderRow oOrder in aStudyContainer.order.c_order.Select())
                    {
                        if (aStudyContainer.study == null || aStudyContainer.study.c_study.Select("order_key = " + oOrder.order_key).Length == 0)//If there is no study for that order, then check if eligibility checked on requested date.
                        {
                            if (!IsEligibleDOS(oOrder.requested_date, ReqRes.mRes)) //requested_date is not null in database.
                            {
                                wStatusText = string.Format("Denied due to date of service ({0})", DTHelper.DateToString(oOrder.requested_date.Date));
                                ReqRes.mRes.internal_status = (int)InsuranceEligiblityStatus.ExceptionFromInsurance;
                                aProcessedBy = ReqRes.mReq.processing_engine;
                                return InsuranceEligiblityStatus.ExceptionFromInsurance;
                            }
                        }
                    }
                }
            }

            // Third pass: aProcessedBy is overwritten for each response visited, so when no
            // warning is found it holds the engine of the last response, which the Approved result
            // then carries.
            foreach (RequestResponse ReqRes in responses)
            {
                aProcessedBy = ReqRes.mReq.processing_engine;
                if (ReqRes.mRes.internal_status == (int)InsuranceEligiblityStatus.Warning)
                {
                    wStatusText = "Warning";
                    return InsuranceEligiblityStatus.Warning;
                }
            }

            // With an empty list all three passes do nothing and aProcessedBy stays as the caller
            // passed it.
            if (responses.Count == 0)
            {
                wStatusText = "";
                return InsuranceEligiblityStatus.noReturn;
            }
            wStatusText = "Approved";
            return InsuranceEligiblityStatus.Approved;
        }

        /// <summary>
        /// Builds a coverage window whose start is the later of plan_start and waiting_period
        /// (default DateTime.MinValue) and whose end is plan_end plus one day (default
        /// DateTime.MaxValue). The date of service is compared through dateTimeOffset.DateTime, so
        /// its offset is ignored.
        /// </summary>
        private static bool IsEligibleDOS(DateTimeOffset dateTimeOffset, DataRow wReq)
        {
            DateTime planStart = DateTime.MinValue;
            DateTime planEnd = DateTime.MaxValue;
            if (wReq["plan_start"] != DBNull.Value)
            {
                planStart = (DateTime)wReq["plan_start"];
            }
            if (wReq["waiting_period"] != DBNull.Value)
            {
                // Only the date part of waiting_period is compared, but the full value, with its
                // time, becomes the new start.
                if (((DateTime)wReq["waiting_period"]).Date.CompareTo(planStart) > 0)
                {
                    planStart = (DateTime)wReq["waiting_period"];
                }
            }
            if (wReq["plan_end"] != DBNull.Value)
            {
                planEnd = (DateTime)wReq["plan_end"];
            }
            // A plan end on the maximum date is left unchanged because adding a day would
            // overflow; this also covers the default DateTime.MaxValue. The try/catch covers any
            // other value that cannot take one more day.
            DateTime maxDate = new DateTime(9999, 12, 31);
            if (!planEnd.Date.Equals(maxDate.Date))//If the end date is the maximum date, then don't add 1 day.
            {
                try
                {
                    // If plan_end is midnight of day D it becomes midnight of D+1, so any time on
                    // day D passes and any time after midnight of D+1 fails.
                    planEnd = planEnd.AddDays(1);
                }
                catch { }
            }
            if (planStart.CompareTo(dateTimeOffset.DateTime) > 0 || planEnd.CompareTo(dateTimeOffset.DateTime) < 0)
            {
                // Exemption: a plan starting at midnight on the first of the current month and
                // ending, after undoing the added day, on the last day of that month counts as
                // eligible even if the date of service lies outside it. The result therefore
                // depends on DateTime.Now.
                DateTime cMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                DateTime cMonthEnd = (new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1)).AddDays(-1);
                if (planStart.Equals(cMonth) && planEnd.AddDays(-1).Equals(cMonthEnd))
                {
                    //exemption if the plan covers exactly the current month
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Loads request datasets through GetRequestDataSets and, for each request row, defers to
        /// the IsInProgress overload that takes an object, returning true at the first request in
        /// progress. Only the first visit-insurance row of this insurance is looked up, and its
        /// request key presence gates every check.
        /// </summary>
        public static bool IsInProgress(c_patient_insuranceRow wPatientIns, StudyContainer aStudyContainer)
        {
            List<WCFClient.ServiceReference.EligibilityRequest> wReqList = GetRequestDataSets(aStudyContainer, wPatientIns);
            foreach (WCFClient.ServiceReference.EligibilityRequest res in wReqList)
            {
                DataRow[] rows = aStudyContainer.visit.c_visit_x_patient_insurance.Select("patient_insurance_key = " + wPatientIns.patient_insurance_key.ToString());
                c_visit_x_patient_insuranceRow pr = rows.Length > 0 ? rows[0] as c_visit_x_patient_insuranceRow : null;
                if (pr != null)
                {
                    for (int i = 0; i < res.c_eligibility_request.Rows.Count; i++)
                    {
                        if (PFRHelper.HasEligiblityRequestKey(pr))
                        {
                            DataRow[] r = new DataRow[] { res.c_eligibility_request[i] };
                            if (r.Length > 0 && IsInProgress(r[0] as WCFClient.ServiceReference.EligibilityRequest.c_eligibility_requestRow, (object)aStudyContainer))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the eligibility config has a non-blank group NPI and API string,
        /// the carrier exists, its auto-check flag is not "N", and it has at least one non-blank
        /// payer ID.
        /// </summary>
        public static bool IsLocationEligibilityEnabled(c_patient_insuranceRow wPatientIns, StudyContainer aStudyContainer)
        {

            #region local variables
            var patIns = wPatientIns;
            var patRel = DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.PatientRelation>();
            var carrierDS = DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Carrier>();

            // Called before the FindBycarrier_code lookup on the same carrierDS, with the one
            // carrier code of this insurance.
            Carrier.
                InitCarriersByCarrierCode(carrierDS, new[] { patIns.carrier_code });
            var insuranceOfPatient = carrierDS.l_carrier.
                FindBycarrier_code(patIns.carrier_code);

            var elegConfig = GetElitibleConfig(aStudyContainer, patIns.carrier_code);
            #endregion

            // Values made only of spaces, tabs or line breaks count as empty, the same as "".
            if (elegConfig.group_npi.Trim(new char[] { '\n', '\r', '\t', ' ' }) == "")
                return false; //Group NPI needed for Eligibility API
            if (elegConfig.Iseligible_api_stringNull() || elegConfig.eligible_api_string.Trim(new char[] { '\n', '\r', '\t', ' ' }) == "")
                return false; //Eligibility API string needed
            if (insuranceOfPatient == null)
                return false; //Carrier not found

            if (insuranceOfPatient.insurance_auto_check_flag == "N")
                return false; //Auto check disabled
            // Either the eligibility payer ID or the availity payer ID is enough, and false is
            // returned only when both are null or blank.
            if ((insuranceOfPatient.Iseligibility_payer_idNull()
                    || insuranceOfPatient.eligibility_payer_id.Trim().Length == 0) &&
                (insuranceOfPatient.Isavaility_payer_idNull() ||
                    insuranceOfPatient.availity_payer_id.Trim().Length == 0))
                return false; //No payer ID
            return true;
        }

        /// <summary>
        /// Builds an EligibilityHelper from the lookup datasets and delegates to it, passing the
        /// current site and practice codes. The eligibility config dataset is handed over as a
        /// Copy, so the helper works on its own copy, while the other lookups are passed as the
        /// shared instances.
        /// </summary>
        public static bool HasSufficientInfo(c_patient_insuranceRow wPatientIns,
            StudyContainer aStudyContainer,
            out string wStatusText,
            out bool wBlnIsError)
        {
            #region local variables
            var carrierDS = DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Carrier>();

            Carrier.
                InitCarriersByCarrierCode(carrierDS, new[] { wPatientIns.carrier_code });
            var insuranceOfPatient = carrierDS.l_carrier.
                FindBycarrier_code(wPatientIns.carrier_code);

            // Every dataset in the container is packed into one DataSetList for the helper.
            CommonLib.DataSetList _dataSetList = new CommonLib.DataSetList(aStudyContainer.ToArray());

            EligibilityHelper eligibilityHelper = new EligibilityHelper();
            eligibilityHelper.mEligibilityConfigDS = DataStoreBase.GetLookupDataSet<EligibleConfig>().Copy();
            eligibilityHelper.mInsuranceServiceTypeDS = DataStoreBase.GetLookupDataSet<InsuranceServiceType>();
            eligibilityHelper.mCarrierDS = DataStoreBase.GetLookupDataSet<Carrier>();
            eligibilityHelper.mModalityDS = DataStoreBase.GetLookupDataSet<Modality>();
            eligibilityHelper.mModalityTypeDS = DataStoreBase.GetLookupDataSet<ModalityType>();
            eligibilityHelper.mProcedureCodeDS = DataStoreBase.GetLookupDataSet<ProcedureCode>();
            eligibilityHelper.mOrganizationDS = DataStoreBase.GetLookupDataSet<Organization>();
            eligibilityHelper.mPatientRelationDS = DataStoreBase.GetLookupDataSet<PatientRelation>();
            #endregion

            return eligibilityHelper.HasSufficientInfo(wPatientIns, _dataSetList, insuranceOfPatient, DataStoreBase.GetLookupDataSet<CarrierType>(),
                OrgManager.CurrentSiteCode,
                OrgManager.CurrentPracticeCode,
                out wStatusText, out wBlnIsError);
        }


        /// <summary>
        /// Delegates to the static EligibilityHelper lookup with the container's datasets, the
        /// config, modality and organization lookups and the current site and practice codes, then
        /// casts the result to the typed config row.
        /// </summary>
        public static EligibleConfig.l_eligible_configRow GetElitibleConfig(StudyContainer aStudyContainer, string aCarrier)
        {
            return (EligibleConfig.l_eligible_configRow)EligibilityHelper.GetElitibleConfig(new CommonLib.DataSetList(aStudyContainer.ToArray()),
                DataStoreBase.GetLookupDataSet<EligibleConfig>(), DataStoreBase.GetLookupDataSet<Modality>(),
                DataStoreBase.GetLookupDataSet<Organization>(), OrgManager.CurrentSiteCode, OrgManager.CurrentPracticeCode,
                aCarrier);
        }

        /// <summary>
        /// Pairs an eligibility request row with its response row; GetResponses fills mReq and
        /// mRes.
        /// </summary>
        public class RequestResponse
        {
            public c_visit_x_patient_insuranceRow mPVI = null;
            public c_eligibility_requestRow mReq = null;
            public c_eligibility_responseRow mRes = null;
        }

        /// <summary>
        /// For each visit-insurance row of this insurance that has a request group key, and each
        /// group row, finds the request row locally. If it is missing, the request is loaded from
        /// the server: a response already at InProgress or a higher enum value goes to
        /// MonitorRequest and adds nothing to the list, and otherwise the request and response
        /// tables are merged into the visit dataset and looked up again by the key taken from the
        /// visit-insurance row.
        /// </summary>
        public static List<RequestResponse> GetResponses(c_patient_insuranceRow wPatientIns, StudyContainer aStudyContainer)
        {
            List<RequestResponse> wResList = new List<RequestResponse>();

            // Returns an empty list when the container, or either insurance table, is null.
            if (aStudyContainer == null || aStudyContainer.patient.c_patient_insurance == null || aStudyContainer.visit.c_visit_x_patient_insurance == null)
                return wResList;

            foreach (c_visit_x_patient_insuranceRow pr in aStudyContainer.visit.c_visit_x_patient_insurance.Select("eligibility_request_group_key is not null" + " and patient_insurance_key = " + wPatientIns.patient_insurance_key))
            {
                foreach (c_eligibility_request_groupRow pReqGroup in aStudyContainer.visit.c_eligibility_request_group.Select("eligibility_request_group_key = " + pr.eligibility_request_group_key))
                {
                    DataRow[] reqRows = aStudyContainer.visit.c_eligibility_request.Select("eligibility_request_key = " + pReqGroup.eligibility_request_key);
                    if (reqRows.Length == 0)
                    {
                        WCFClient.ServiceReference.EligibilityRequest req = DataStore.GetEligibilityByKeys(PFRHelper.GetEligiblityRequestKey(pr).ToString(), 1);
                        // The >= test relies on the numeric order of the InsuranceEligiblityStatus
                        // values.
                        if (req != null && req.c_eligibility_response.Count > 0 && req.c_eligibility_response[0].internal_status >= (short)InsuranceEligiblityStatus.InProgress)// returned response. get the req from server
                        {
                            MonitorRequest(PFRHelper.GetEligiblityRequestKey(pr), req.c_eligibility_request[0], aStudyContainer);
                        }
                        else if (req != null)
                        {
                            aStudyContainer.visit.c_eligibility_request.Merge(req.c_eligibility_request);
                            aStudyContainer.visit.c_eligibility_response.Merge(req.c_eligibility_response);   

                            reqRows = aStudyContainer.visit.c_eligibility_request.Select("eligibility_request_key = " + PFRHelper.GetEligiblityRequestKey(pr));
                        }
                    }
                    if (reqRows.Length > 0)
                    {
                        InsuranceEligibilityManager.RequestResponse reqResponse = new InsuranceEligibilityManager.RequestResponse();
                        reqResponse.mReq = reqRows[0] as c_eligibility_requestRow;
                        var respRows = reqResponse.mReq.Getc_eligibility_responseRows();
                        // Only the first response row is used, so later responses for the same
                        // request are ignored.
                        if (respRows.Length > 0) //should only be one response
                        {
                            reqResponse.mRes = respRows[0];
                        }
                        if (reqResponse.mRes == null)
                        {
                            // The new row comes from NewRow, so it stays detached from the table
                            // and changes made to it are not stored there.
                            reqResponse.mRes = aStudyContainer.visit.c_eligibility_response.Newc_eligibility_responseRow();
                            // The ReadOnly change stays on the table's column after this method
                            // returns.
                            aStudyContainer.visit.c_eligibility_response.eligibility_request_keyColumn.ReadOnly = false;
                            reqResponse.mRes.eligibility_request_key = reqResponse.mReq.eligibility_request_key;
                        }
                        wResList.Add(reqResponse);
                    }
                }
            }
            return wResList;
        }

        /// <summary>
        /// Gets the value of given datacolumn from given row. It converts to correct format.
        /// </summary>
        private static string GetValue(DataRow wReq, DataColumn dataColumn)
        {
            // A null cell is tested by column name and returns "" before any cast is tried.
            if (wReq.IsNull(dataColumn.ColumnName))
            {
                return "";
            }
            else if (dataColumn.DataType == typeof(DateTime))
            {
                return DTHelper.DateToString((DateTime)wReq[dataColumn.ColumnName]);
            }
            else
            {
                return wReq[dataColumn.ColumnName].ToString();
            }
        }

        /// <summary>
        /// Skips null and DBNull values. For the internal_status column the numeric text is turned
        /// into the enum member's name. With aName null the value fills one row spanning all three
        /// cells; otherwise it is shown as a label plus a bold value wrapped in aPre and aSuf, so
        /// "$", 25 and "" give "$25".
        /// </summary>
        private static void AddHtml(StringBuilder wTooltipHtml, string aName, object value, string aColName, string aPre, string aSuf)
        {
            if (value == null || value == DBNull.Value)
            {
                return;
            }
            if (aColName == "internal_status" && value.ToString().Length > 0)
            {
                InsuranceEligiblityStatus wStatus = (InsuranceEligiblityStatus)Enum.Parse(typeof(InsuranceEligiblityStatus), value.ToString());
                value = Enum.GetName(typeof(InsuranceEligiblityStatus), wStatus);
            }

            if (aName == null)
            {
                wTooltipHtml.Append(string.Format("<tr><td colspan=3 align=left>{0}</td></tr>", value.ToString()));
            }
            else
            {
                wTooltipHtml.Append( //Tip: if bold tag is there, then copy only text to clipboard doesnt work bold
                    string.Format(@"<tr><td width=6></td><td width=135>{0}&nbsp;&nbsp;</td><td align=left><b>{1}</b></td></tr>", aName,
                        aPre + value.ToString() + aSuf));

            }
        }

        private static void AddHtml(StringBuilder wTooltipHtml, string aName, string aValue)
        {
            // Appends only when something remains after trimming whitespace, '$' and '%': "$" or "
            // % " adds nothing, while "$0" is kept.
            if (aValue.Trim(new char[] { ' ', '\n', '\t', '\r', '$', '%' }).Length > 0)
            {
                wTooltipHtml.Append(string.Format("<tr><td width=6></td><td width=135>{0}&nbsp;&nbsp;</td><td align=left><b>{1}</b></td></tr>", aName, aValue));
            }
        }

        /// <summary>
        /// Adds a two-cell message row with no emptiness check, so an empty aValue still adds a
        /// row.
        /// </summary>
        private static void AddHtmlMessage(StringBuilder wTooltipHtml, string aValue)
        {
            wTooltipHtml.Append(string.Format("<tr><td width=6></td><td>{0}</td></tr>", aValue));
        }

        /// <summary>
        /// The convenience overloads pass aBlnShorter as false when it is not given and use locals
        /// for the ref values the caller does not need.
        /// </summary>
        public static string GetHtmlSummary(c_patient_insuranceRow wPatientIns, StudyContainer aStudyContainer)
        {
            string wCoPay = "";
            string wCoInsurance = "";
            string wRemainingDeductable = "";

            return GetHtmlSummary(wPatientIns, aStudyContainer, false, ref wCoPay, ref wCoInsurance, ref wRemainingDeductable);
        }
        public static string GetHtmlSummary(c_patient_insuranceRow wPatientIns, StudyContainer aStudyContainer, bool aBlnShorter)
        {
            string wCoPay = "";
            string wCoInsurance = "";
            string wRemainingDeductable = "";

            return GetHtmlSummary(wPatientIns, aStudyContainer, aBlnShorter, ref wCoPay, ref wCoInsurance, ref wRemainingDeductable);
        }

        public static string GetHtmlSummary(c_patient_insuranceRow wPatientIns, StudyContainer aStudyContainer, ref string wCoPay, ref string wCoInsurance, ref string wRemainingDeductable)
        {
            return GetHtmlSummary(wPatientIns, aStudyContainer, false, ref wCoPay, ref wCoInsurance, ref wRemainingDeductable);
        }

        /// <summary>
        /// Computes the status first and then calls GetResponses again, which can reach the server
        /// a second time. Changes GetResponseStatus made to response rows held in the visit table
        /// are visible in this second list, and the ref strings are passed on to GetHtmlSummaryImp
        /// together with the status and list.
        /// </summary>
        public static string GetHtmlSummary(c_patient_insuranceRow wPatientIns, StudyContainer aStudyContainer, bool aBlnShorter, ref string wCoPayRef, ref string wCoInsuranceRef, ref string wRemainingDeductableRef)
        {
            string wStatusText = "";
            string aProcessedBy = "";
            InsuranceEligiblityStatus wStatus = GetResponseStatus(wPatientIns, aStudyContainer, out wStatusText, ref aProcessedBy);
            List<RequestResponse> wResList = GetResponses(wPatientIns, aStudyContainer);
            return GetHtmlSummaryImp(wStatusText, wStatus, wResList, aBlnShorter, ref wCoPayRef, ref wCoInsuranceRef, ref wRemainingDeductableRef, wPatientIns, aStudyContainer);
        }
    }
}
