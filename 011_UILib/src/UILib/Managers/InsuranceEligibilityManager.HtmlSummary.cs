/*
 * Turns the result of an insurance eligibility check into an HTML fragment, and can put a
 * "Modified" block of override values in front of it. The status text is first mapped to display
 * text through the eligibility-message lookup. Short mode then gives a single line, while full
 * mode renders plan details from the first response and a section for each response. Along the way
 * it writes the co-pay, co-insurance and remaining deductible back through ref parameters. After
 * the longest warning is added and trailing breaks are removed, override values from the visit's
 * financial groups are compared with the parsed values to decide on the Modified block.
 */
using CommonLib;
using CommonLib.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using WCFClient;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.Patient;
using static WCFClient.ServiceReference.Visit;

namespace UILib.Managers
{
    public partial class InsuranceEligibilityManager
    {

        /// <summary>
        /// The ref parameters are assigned only in full mode when there is at least one response
        /// and the status is neither Unresolvable nor NotEligible; on every other path they keep
        /// the caller's values. In short mode the later detail, warning and Modified blocks all
        /// require full mode, so the result is just the one-line header.
        /// </summary>
        public static string GetHtmlSummaryImp(String wStatusText, InsuranceEligiblityStatus wStatus, List<RequestResponse> wResponses, bool aBlnShorter, ref string wCoPayRef, ref string wCoInsuranceRef, ref string wRemainingDeductableRef
            , c_patient_insuranceRow wPatientIns = null, StudyContainer aStudyContainer = null)
        {
            // Both strings start as the raw status and are translated by the same loop; the short
            // header uses one and the full header the other.
            string wCheckWarningString = "";
            wCheckWarningString = wStatusText;
            EligibilityMessage wEligMessages = DataStoreBase.GetLookupDataSet<EligibilityMessage>();
            // Each lookup row is compared with the current, already translated value, so a later
            // row whose key equals an earlier display_message translates the text again.
            foreach (DataRow dr in wEligMessages.l_eligibility_message.Select())
            {
                EligibilityMessage.l_eligibility_messageRow msg = (EligibilityMessage.l_eligibility_messageRow)dr;

                if (msg.eligibility_message.Trim().Equals(wStatusText))
                {
                    wStatusText = msg.display_message;

                }
                if (msg.eligibility_message.Trim().Equals(wCheckWarningString))
                {
                    wCheckWarningString = msg.display_message;
                }
            }
            StringBuilder sb = new StringBuilder();

            // A failed check in short mode puts a line break and three non-breaking spaces before
            // the status text, so the break is not trailing and survives the strip at the end.
            if (aBlnShorter)
            {
                if (wStatus == InsuranceEligiblityStatus.Eligible)
                {
                    sb.Append("Insurance " + wCheckWarningString);
                }
                else
                {
                    sb.Append("Insurance check failed: <br><br>&nbsp;&nbsp;&nbsp;" + wCheckWarningString);
                }
            }
            else
            {
                // An empty status in full mode returns at once, before any ref parameter is
                // touched.
                if (wStatusText == "")
                {
                    return "";
                }
                sb.Append("<table cellspacing=0 width=230 cellpadding=0 border=0><tr><td><b>" + wStatusText + "</b></td><td align=right>");
                sb.Append("</td></tr><tr><td height=7></td><td></td></tr></table>");
            }






            // These hold DBNull until a value parses as a double; the Modified block later tests
            // them for equality against the override strings.
            object wCoPay = DBNull.Value;
            object wCoIsurance = DBNull.Value;
            object wDeductablesRemaining = DBNull.Value;


            // The inner full-mode checks below are always true inside this block, because this
            // condition already excludes short mode.
            if (wStatus != InsuranceEligiblityStatus.Unresolvable &&
                !aBlnShorter && wStatus != InsuranceEligiblityStatus.NotEligible)
            {
                EligibilityRequest wEligReq = new EligibilityRequest();
                EligibilityRequest.c_eligibility_requestDataTable c_eligibility_request = wEligReq.c_eligibility_request;
                EligibilityRequest.c_eligibility_responseDataTable c_eligibility_responsedataTable = wEligReq.c_eligibility_response;

                if (wResponses.Count > 0)
                {
                    // Plan dates, waiting period and deductibles come from the first response
                    // only; the later loop covers every response.
                    string wStart = GetValue(wResponses[0].mRes, c_eligibility_responsedataTable.plan_startColumn);
                    string wEnd = GetValue(wResponses[0].mRes, c_eligibility_responsedataTable.plan_endColumn);
                    string wWait = GetValue(wResponses[0].mRes, c_eligibility_responsedataTable.waiting_periodColumn);
                    string wTotalDue = GetValue(wResponses[0].mRes, c_eligibility_responsedataTable.total_deductableColumn);
                    string wDue = GetValue(wResponses[0].mRes, c_eligibility_responsedataTable.remaining_deductableColumn);

                    // The caller gets the raw first-response text, e.g. "$250", not a number.
                    wRemainingDeductableRef = wDue;


                    if (!aBlnShorter)
                    {
                        sb.Append("<table width=230 cellspacing=0 cellpadding=0 border=0>");
                    }





                    AddHtml(sb, "Plan start", wStart);
                    AddHtml(sb, "Plan end", wEnd);
                    AddHtml(sb, "Waiting period", wWait);
                    bool blnFoundDeductableInServiceType = false;
                    bool blnFoundCoPayInServiceTypes = false;
                    // Searches the raw JSON for the remaining deductible as a quoted string,
                    // either as given or with ".0" added. For example, a wDue of "250" matches
                    // "\"250\"" or "\"250.0\"", so a value stored as a bare JSON number does not
                    // match.
                    if (wResponses[0].mRes["raw_result"].ToString().Trim().Length > 0) //this may be 'bad' but it measn we cannot show the value that came from the overall inquiry
                    {
                        try
                        {//if the deductible is in the services section then skip adding it
                            dynamic wResult = JsonConvert.DeserializeObject(wResponses[0].mRes["raw_result"].ToString());
                            // Despite its name, the first flag is set from the plan-level
                            // deductible object.
                            if (wResult != null && wResult.plan != null && wResult.plan.financials != null && wResult.plan.financials.deductible != null)
                            {
                                string wTmpS = ((JObject)wResult.plan.financials.deductible).ToString();
                                string wRemainingSingleQuotes = wDue + ".0";
                                if (wTmpS.Contains("\"" + wDue + "\"") || wTmpS.Contains("\"" + wRemainingSingleQuotes + "\""))
                                {
                                    blnFoundDeductableInServiceType = true;
                                }
                            }
                            // The second flag is set when the deductible of any service entry
                            // contains the value.
                            if (wResult != null && wResult.services != null)
                            {
                                for (int i = 0; i < ((JArray)wResult.services).Count; i++)
                                {
                                    if (wResult.services[i].financials != null && wResult.services[i].financials.deductible != null)
                                    {

                                        string wTmpS = ((JObject)wResult.services[i].financials.deductible).ToString();

                                        string wRemainingSingleQuotes = wDue + ".0";
                                        if (wTmpS.Contains("\"" + wDue + "\"") || wTmpS.Contains("\"" + wRemainingSingleQuotes + "\""))
                                        {
                                            blnFoundCoPayInServiceTypes = true;
                                        }
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // If parsing or casting throws, the flags keep whatever was set before
                            // the failure and rendering goes on.
                            Logger.WriteError("unable to determin if deductible is in the service type section for display: " + ex.ToString());
                        }




                    }
                    // This reduces to: show the top-level deductible unless only the service-level
                    // flag is set. If the plan-level flag is true, or neither flag is true, it is
                    // shown; it is left out only when the plan-level flag is false and the
                    // service-level flag is true.
                    if (blnFoundDeductableInServiceType == true || ((blnFoundDeductableInServiceType != true && blnFoundCoPayInServiceTypes != true)))  //as long as at least one of these was not found in the response we will show the first (top level) deductable.. New behevior 4/17/2019
                    {
                        // Spaces and dollar signs are trimmed before one "$" is added, so "$ 250"
                        // becomes "$250".
                        AddHtml(sb, "Remaining deductible", "$" + wDue.Trim(' ', '$'));
                    }

                    if (!aBlnShorter)
                    {
                        sb.Append("</table>");
                    }

                    // The out-of-pocket message gets its own table only when the first response's
                    // flag is exactly "Y".
                    if (wResponses[0].mRes.oop_max_reached_flag == "Y")
                    {
                        sb.Append("<table width=230 cellspacing=0 cellpadding=0>");
                        AddHtmlMessage(sb, "Plan pays all costs due to out-of-pocket maximum.");
                        sb.Append("</table>");
                    }
                    else
                    {
                        AddHtmlMessage(sb, "");
                    }

                    InsuranceServiceType wInsServ = DataStoreBase.GetLookupDataSet<InsuranceServiceType>();

                    // Each response adds its own section, with a spacer, a bold service heading
                    // when the type is known, and a table.
                    foreach (var rr in wResponses)
                    {
                        if (!aBlnShorter)
                        {
                            sb.Append("<table cellspacing=0 cellpadding=0 border=0><tr><td height=10></td></tr></table>");
                        }
                        // Asterisks are trimmed from both ends of the code before the lookup; an
                        // unknown code gives no heading but the table is still written.
                        InsuranceServiceType.l_insurance_service_typeRow wServType = wInsServ.l_insurance_service_type.FindByinsurance_service_type_code(rr.mReq.insurance_service_type_code.Trim('*'));

                        if (!aBlnShorter)
                        {
                            if (wServType != null)
                            {
                                sb.Append("<b>" + wServType.description + "</b>");
                            }
                            sb.Append("<table  width=230  cellspacing=0 cellpadding=0 border=0>");
                        }
                        string wCoverage = GetValue(rr.mRes, c_eligibility_responsedataTable.coverage_statusColumn);
                        // The text always starts with "$", so an empty co-pay renders as "$"
                        // alone.
                        string wCoPayText = "$" + GetValue(rr.mRes, c_eligibility_responsedataTable.co_payColumn).Trim(' ', '$');
                        string wService = GetValue(rr.mRes, c_eligibility_responsedataTable.remaining_deductableColumn);
                        // wPar1 is reused for every parse. Each success overwrites the outer
                        // value, so after the loop the co-pay and co-insurance come from the last
                        // response that parsed; e.g. "$25.00" parses to 25.0.
                        double wPar1 = 0;
                        if (double.TryParse(GetValue(rr.mRes, c_eligibility_responsedataTable.co_payColumn).Trim(' ', '$'), out wPar1))
                        {
                            wCoPay = wPar1;
                        }
                        string wCoIsuran = GetValue(rr.mRes, c_eligibility_responsedataTable.co_insuranceColumn) + "%";
                        if (double.TryParse(GetValue(rr.mRes, c_eligibility_responsedataTable.co_insuranceColumn), out wPar1))
                        {
                            wCoIsurance = wPar1;
                        }
                        // The deductible is parsed from the first response's wDue each time, so
                        // every pass gives the same value.
                        if (double.TryParse(wDue.Trim(' ', '$'), out wPar1))
                        {
                            wDeductablesRemaining = wPar1;
                        }
                        // The coverage status is shown only when it is present and is something
                        // other than "Active Coverage".
                        if (wCoverage.Length > 0 && wCoverage != "Active Coverage")
                        {
                            AddHtml(sb, "", wCoverage);
                        }
                        // This complements the top-level check. The per-service deductible appears
                        // when the top-level one was held back, or when this response's value
                        // differs from the first response's.
                        if ((blnFoundDeductableInServiceType != true && blnFoundCoPayInServiceTypes == true) || wService != wDue)
                        {
                            AddHtml(sb, "Remaining deductible", "$" + wService.Trim(' ', '$'));
                        }
                        AddHtml(sb, "Co-pay", wCoPayText);
                        AddHtml(sb, "Co-insurance", wCoIsuran);
                        // The co-pay text always contains "$" and the co-insurance text always
                        // contains "%", so both conditions hold and the refs end up with the last
                        // response's texts.
                        if (wCoPayText != null && wCoPayText.Trim().Length > 0)
                        {
                            wCoPayRef = wCoPayText;
                        }
                        if (wCoIsuran != null && wCoIsuran.Trim().Length > 0)
                        {
                            wCoInsuranceRef = wCoIsuran;
                        }

                        if (!aBlnShorter)
                        {
                            sb.Append("</table>");
                        }
                    }


                }
            }

            // Picks the response with the longest non-empty warning; when two are equally long,
            // the earlier one is kept.
            bool wBlnFoundWarning = false;
            RequestResponse wWarnRes = null;
            foreach (var rr in wResponses)
            {
                if (!rr.mRes.IswarningNull())
                {
                    if (rr.mRes.warning.Length > 0)
                    {
                        if (wWarnRes == null)
                        {
                            wWarnRes = rr;
                        }
                        else
                        {
                            if (rr.mRes.warning.Length > wWarnRes.mRes.warning.Length)
                            {
                                wWarnRes = rr;
                            }

                        }
                        wBlnFoundWarning = true;
                    }
                }
            }

            // The warning is appended as raw markup, and only in full mode.
            if (wBlnFoundWarning)
            {
                if (!aBlnShorter)
                {
                    sb.Append("<table cellspacing=0 cellpadding=0 border=0><tr><td height=10></td></tr></table>");
                    sb.Append(wWarnRes.mRes.warning);
                }
            }
            string wText = sb.ToString();

            // Removes every trailing "<br>", e.g. "x<br><br>" becomes "x".
            while (wText.EndsWith("<br>"))
            {
                wText = wText.Substring(0, wText.Length - "<br>".Length);
            }
            // The override comparison runs only when both the study container and the patient
            // insurance are supplied.
            if (aStudyContainer != null && wPatientIns != null)
            {
                //find overrides

                List<decimal> wCoPaysFromOverrides = new List<decimal>();
                List<decimal> wCoInsFromOverrides = new List<decimal>();
                List<decimal> wRemainingDeductablesFromOverrides = new List<decimal>();

                List<string> wCoPaysFromOverridesStr = new List<string>();
                List<string> wCoInsFromOverridesStr = new List<string>();
                List<string> wRemainingDeductablesFromOverridesStr = new List<string>();

                // Only the visit insurance with the lowest sequence_id is used, and its financial
                // groups are taken in copay_portion order.
                DataRow[] wPatInss = aStudyContainer.visit.c_visit_x_patient_insurance.Select("", "sequence_id");
                if (wPatInss.Length > 0)
                {
                    c_visit_x_patient_insuranceRow wPatInss0 = (c_visit_x_patient_insuranceRow)wPatInss[0];
                    DataRow[] wFinGroups = aStudyContainer.visit.c_financial_group.Select("patient_insurance_key = " + wPatInss0.patient_insurance_key.ToString(), "copay_portion");

                    foreach (c_financial_groupRow r in wFinGroups)
                    {
                        // Null overrides are skipped and repeated values are added once, so each
                        // list holds distinct values.
                        decimal? wPay = MainApp.Content.Registration.Insurance.PFRHelper.GetNonEligibleOverrideValueDec(r, "co_pay");
                        if (wPay != null && !wCoPaysFromOverrides.Contains(wPay.Value))
                        {
                            wCoPaysFromOverrides.Add(wPay.Value);
                        }

                        wPay = MainApp.Content.Registration.Insurance.PFRHelper.GetNonEligibleOverrideValueDec(r, "co_insurance");
                        if (wPay != null && !wCoInsFromOverrides.Contains(wPay.Value))
                        {
                            wCoInsFromOverrides.Add(wPay.Value); ;
                        }

                        wPay = MainApp.Content.Registration.Insurance.PFRHelper.GetNonEligibleOverrideValueDec(r, "remaining_deductable");
                        if (wPay != null && !wRemainingDeductablesFromOverrides.Contains(wPay.Value))
                        {
                            wRemainingDeductablesFromOverrides.Add(wPay.Value);
                        }

                    }


                }
                // Sort then Reverse gives descending order. For example, overrides 10, 25, 10
                // become [10, 25] and then [25, 10], joined as "$25.00 | $10.00" in a dollar
                // culture, since "C" follows the current culture.
                wCoPaysFromOverrides.Sort();
                wCoPaysFromOverrides.Reverse();
                wCoInsFromOverrides.Sort();
                wCoInsFromOverrides.Reverse();
                wRemainingDeductablesFromOverrides.Sort();
                wRemainingDeductablesFromOverrides.Reverse();

                foreach (var i in wCoPaysFromOverrides)
                {
                    wCoPaysFromOverridesStr.Add(i.ToString("C"));
                }
                foreach (var i in wCoInsFromOverrides)
                {
                    // Co-insurance uses the default decimal format with "%" added, e.g. 20 becomes
                    // "20%".
                    wCoInsFromOverridesStr.Add(i.ToString("") + "%");
                }
                foreach (var i in wRemainingDeductablesFromOverrides)
                {
                    wRemainingDeductablesFromOverridesStr.Add(i.ToString("C"));
                }
                object wCoPayTemp = string.Join(" | ", wCoPaysFromOverridesStr.ToArray<string>());
                object wCoInsTemp = string.Join(" | ", wCoInsFromOverridesStr.ToArray<string>());
                object wRemainingTemp = string.Join(" | ", wRemainingDeductablesFromOverridesStr.ToArray<string>());
                // An empty join means no overrides of that kind, so it becomes DBNull and all
                // three are tested the same way below.
                if (wCoPayTemp.ToString().Length == 0)
                {
                    wCoPayTemp = DBNull.Value;
                }
                if (wCoInsTemp.ToString().Length == 0)
                {
                    wCoInsTemp = DBNull.Value;
                }
                if (wRemainingTemp.ToString().Length == 0)
                {
                    wRemainingTemp = DBNull.Value;
                }
                if (wPatientIns != null) //this has already been done above but we will make sure again.
                {
                    // If this patient insurance sits on the visit with a sequence_id above 1, all
                    // three overrides are cleared, so no Modified block is built for it.
                    DataRow[] wPatInssSq2 = aStudyContainer.visit.c_visit_x_patient_insurance.Select("sequence_id > 1 and patient_insurance_key = " + wPatientIns.patient_insurance_key.ToString());
                    if (wPatInssSq2.Length > 0)
                    {
                        wCoPayTemp = DBNull.Value;
                        wCoInsTemp = DBNull.Value;
                        wRemainingTemp = DBNull.Value;
                    }
                }



                // At least one kind of override must remain for the Modified block to be built.
                if ((wCoPayTemp != DBNull.Value || wCoInsTemp != DBNull.Value || wRemainingTemp != DBNull.Value))
                {

                    if (!aBlnShorter)
                    {
                        // The builder is replaced, but the earlier summary is already held in
                        // wText, and the Modified block is put in front of it with a "<br>"
                        // between them.
                        sb = new StringBuilder();
                        sb.Append("<table cellspacing=0 width=230 cellpadding=0 border=0><tr><td><b>Modified</b></td><td align=right>");
                        sb.Append("</td></tr><tr><td height=4></td><td></td></tr></table>");
                        sb.Append("<table width=230 cellspacing=0 cellpadding=0 border=0>");

                        // Equals also compares runtime types, so an override string never equals a
                        // parsed double. A row is left out only when both sides are DBNull, and a
                        // row whose override is DBNull is still written when a parsed value
                        // exists.
                        if (!wRemainingTemp.Equals(wDeductablesRemaining))
                        {
                            AddHtml(sb, "Remaining deductible", wRemainingTemp, "remaining_deductable", "", "");
                        }
                        if (!wCoIsurance.Equals(wCoInsTemp))
                        {
                            AddHtml(sb, "Co-insurance", wCoInsTemp, "co_insurance", "", "");
                        }
                        if (!wCoPayTemp.Equals(wCoPay))
                        {
                            AddHtml(sb, "Co-pay", wCoPayTemp, "co_pay", "", "");
                        }

                        sb.Append("</table>");
                        sb.Append("<table cellspacing=0 width=230 cellpadding=0 border=0><tr><td height=7></td><td></td></tr></table>");
                        sb.Append("<table cellspacing=0 width=400 cellpadding=0 border=0><tr><td>");
                        sb.Append("</td></tr></table>");
                        sb.Append("<hr>");
                        wText = sb.ToString() + "<br>" + wText;
                    }
                }


            }
            // The result is the summary, with the Modified block in front when one was built.
            return wText;
        }
    }
}
