/*
 * Plain data holders for a pre-approved payment estimate: a summary object carries totals and a
 * list of per-study-container breakdowns, and turns that list into display text. GetExplanation
 * joins the containers' distinct explanation texts with HTML line breaks. ToString reads
 * percentage columns from each container's matching rule row and describes how its default amounts
 * were reached. A small class pairs an alternate rate with a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace CommonLib.Helpers
{
    /// <summary>
    /// Totals for a whole visit, with the per-container detail that ToString and GetExplanation
    /// read kept in ChildDetails.
    /// </summary>
    public class PreApprovedPaymentSumary
    {
        public decimal VisitCost;
        public decimal CoPay;
        public decimal CoIns;
        public decimal Deductible;
        public decimal EstPatientRes;

        public bool blnIncrease_atc_to_over_financial_responsiblity_if_papa_is_reduced_flag;
        public decimal AmtToAdd;
        public decimal DefaultATC;
        public decimal DefaultPreApprovedPaymentAmount;
        public List<PreApprovedPaymentForAStudyContainer> ChildDetails;
        public Dictionary<int,string> SelectedOrders;
        public bool NoCreditCard;
        public bool NoTOSService;
        public decimal InitialCurrentDOSPayment;
        public bool EligibleForBalanceBilling;
        public decimal AdjustedATC;
        public decimal BalanceBillingAmount;
        public decimal EditedPreviousBalance;
        public decimal EditedCurrentDOSPayment;

        public double PreviousBalance { get; set; }
        public bool PreviousPreApprovedPaymentExists { get; set; }

        /// <summary>
        /// Walks ChildDetails in order and keeps only the first occurrence of each non-blank
        /// explanation. Texts "A", "A", "B" give "A&lt;br&gt;&lt;br&gt;B". A null list gives an
        /// empty string.
        /// </summary>
        public string GetExplanation(string PrefixWhenMultipleOrders)
        {
            StringBuilder sb = new StringBuilder();
            List<string> lstExplanationsAlreadyAdded = new List<string>();
            if (ChildDetails != null)
            {
                foreach (var v in ChildDetails)
                {
                    // Duplicates are compared on the untrimmed text, so two texts that differ only
                    // in surrounding whitespace are both added.
                    if (!lstExplanationsAlreadyAdded.Contains(v.ExplanationText) && v.ExplanationText.Trim().Length > 0)
                    {
                        if (sb.Length > 0) { sb.Append("<br><br>"); }
                        // Only spaces, newlines and carriage returns are trimmed here, while the
                        // blank check above trims all whitespace.
                        sb.Append(v.ExplanationText.Trim(new char[] { ' ', '\n', '\r' }));
                        lstExplanationsAlreadyAdded.Add(v.ExplanationText);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds one block per container, separated by blank lines. It mixes Environment.NewLine
        /// with HTML non-breaking spaces for indentation.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in ChildDetails)
            {
                if (sb.Length > 0) { sb.Append(Environment.NewLine); }
                sb.Append("Billing Code: " + String.Join(", ", item.BillingCodes.ToArray()));
                sb.Append(Environment.NewLine);
                // A container with no rule row gets only its billing codes and this line.
                if (item.FirstMatchingRule == null)
                {
                    sb.Append("No Payment Rule Applies");
                }
                else
                {
                    sb.Append("Matching Payment Rule: " + item.FirstMatchingRule["description"].ToString());
                    sb.Append(Environment.NewLine);
                    // These are unboxing casts, so the rule columns must hold Int32 values. Any
                    // other stored type throws InvalidCastException.
                    int coins = (Int32)item.FirstMatchingRule["default_atc_co_ins_per"];
                    int copay = (Int32)item.FirstMatchingRule["default_atc_co_pay_per"];
                    int deductible = (Int32)item.FirstMatchingRule["default_atc_deductible_per"];
                    sb.Append("Default ATC = " + item.DefaultATC.ToString("C") + " due to:");
                    sb.Append(Environment.NewLine);
                    sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
                    StringBuilder sb_temp = new StringBuilder();
                    // When all three percentages are equal, one combined phrase is shown, e.g.
                    // 50/50/50 gives "50% of Patient Financial Responsibility". Otherwise only the
                    // positive parts are listed: copay 100, co-ins 0, deductible 20 gives "100% of
                    // CoPay, 20% of Remaining Deductible".
                    if (((int)coins == (int)copay) && ((int)copay == (int)deductible))
                    {
                        sb_temp.Append(((int)coins).ToString() + "% of Patient Financial Responsibility");
                    }
                    else
                    {
                        if (copay > 0)
                        {
                            sb_temp.Append(((int)copay).ToString() + "% of CoPay");
                        }
                        if (coins > 0)
                        {
                            if (sb_temp.Length > 0) { sb_temp.Append(", "); }
                            sb_temp.Append(((int)coins).ToString() + "% of CoInsurance");
                        }
                        if (deductible > 0)
                        {
                            if (sb_temp.Length > 0) { sb_temp.Append(", "); }
                            sb_temp.Append(((int)deductible).ToString() + "% of Remaining Deductible");
                        }
                    }
                    sb.Append(sb_temp.ToString());
                    sb.Append(Environment.NewLine);
                    // The amount shown is the pre-approved amount minus the ATC, floored at zero.
                    // For example, 300 and 120 show $180.00, and 100 and 150 show $0.00. "C"
                    // formats with the current culture.
                    sb.Append("Default PreApproved Payment = " + Math.Max(0, item.DefaultPreApprovedPaymentAmount - item.DefaultATC).ToString("C") + " due to:");
                    sb.Append(Environment.NewLine);
                    sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
                    int preapproval_atc = (Int32)item.FirstMatchingRule["default_preapproval_atc_per"];
                    int preapproval_visit_cost = (Int32)item.FirstMatchingRule["default_preapproval_visit_cost_per"];
                    int preapproval_self_pay = (Int32)item.FirstMatchingRule["default_preapproval_self_pay_rate_per"];
                    // Only one basis is described. The first of the ATC and visit-cost percentages
                    // that is above -1 wins, and otherwise the self-pay percentage is shown
                    // whatever its value.
                    if (preapproval_atc > -1)
                    {
                        sb.Append(((int)preapproval_atc).ToString() + "% of Patient Financial Responsibility");
                    }
                    else if (preapproval_visit_cost > -1)
                    {
                        sb.Append(((int)preapproval_visit_cost).ToString() + "% of Visit Cost");
                    }
                    else
                    {
                        sb.Append(((int)preapproval_self_pay).ToString() + "% of Alternate Rate (npd insurance number: " + item.FirstMatchingRule["self_pay_npd_co_insurance_num"].ToString() + ")");
                    }
                    // When this percentage is above -1, its phrase is appended straight after the
                    // previous text with no separator.
                    int default_atc_self_pay_rate_per = (Int32)item.FirstMatchingRule["default_atc_self_pay_rate_per"];
                    if (default_atc_self_pay_rate_per > -1)
                    {
                        sb.Append(((int)default_atc_self_pay_rate_per).ToString() + "% of Alternate Rate (npd insurance number: " + item.FirstMatchingRule["default_atc_self_pay_npd_co_insurance_num"].ToString() + ")");
                    }
                    sb.Append("]");
                }
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
            }
            // The closing note is added even when ChildDetails is empty.
            sb.Append(Environment.NewLine);
            sb.Append(Environment.NewLine);
            sb.Append("Note: Default PreApproved Payment Amount is reduced by the amount we are collecting at the Time of Service.");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Breakdown for one study container. StudyContainerIndex starts at 1 and VisitKey at -1 until
    /// they are set.
    /// </summary>
    public class PreApprovedPaymentForAStudyContainer
    {
        public int StudyContainerIndex = 1;
        public decimal VisitCost;
        public decimal CoPay;
        public decimal CoIns;
        public decimal Deductible;
        public decimal EstPatientRes;
        public decimal AmtToAdd;
        public decimal DefaultATC;
        public decimal PerCentOfFianancialGroup;
        public decimal DefaultPreApprovedPaymentAmount;
        public decimal AddATCAmt;
        public decimal AddPAPAAmt;

        /// <summary>
        /// Left null when no rule matched, which ToString reports as "No Payment Rule Applies".
        /// </summary>
        public DataRow FirstMatchingRule;
        public List<String> BillingCodes = new List<string>();
        public String DefaultAtcReason = "";
        public String DefaultPAPAReason = "";
        public String FinancialGroup = "";
        /// <summary>
        /// Defaults to empty so that GetExplanation skips containers with no explanation.
        /// </summary>
        public String ExplanationText = "";

        public int VisitKey = -1;
    }
    
    /// <summary>
    /// Holds a rate and a number that defaults to 100, with no behaviour of its own.
    /// </summary>
    public class AltRate
    {
        public double mRate;
        public int mAltNPD = 100;
    }
}
