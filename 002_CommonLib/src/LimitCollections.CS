using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace CommonLib
{
    /// <summary>
    /// The amount to collect is now the sum of the applicable money to collect as comparied from the following numbers:
    /// 1) The amount the patient's responsibility as defined on their insurance card
    /// 2) Amount of money remaining from their deductible
    /// 3) The visit cost (i.e. the actual amount that the patient should pay)
    /// </summary>
    /// <remarks></remarks>
    public class LimitCollections
    {

            DataTable mEligibilityLimitPayment;

          

        private String mCarrierCode = "";
        private String mEmployerDirectCode = "";
        private String mPayerID = "";
        private List<String> mBillingModalityTypeCodes = new List<string>();


        public bool mBlnCollectCoPay = true;
        public bool mBlnCollectCoIns = true;
        public bool mBlnCollectDeduct = true;
        public String mCollectEntireCopay = "";
        public int mAltPercentageForRepeatedBillingCode = -1;
        public LimitCollections(String aCollectEntireCopayOverride)
        {
            mCollectEntireCopay = aCollectEntireCopayOverride;
        }

        public LimitCollections(DataTable aEligibilityLimitPayment, String aCarrierCode, String wEmployerDirectCode, String aPayerID, List<String> wBillingModalityTypeCodes, DataRow wEligibilityResponseRow, String wBC = null)
        {
            LimitCollectionsImp(aEligibilityLimitPayment, aCarrierCode, wEmployerDirectCode, aPayerID, wBillingModalityTypeCodes, wEligibilityResponseRow, wBC);
        }
      
        public void LimitCollectionsImp(DataTable aEligibilityLimitPayment, String aCarrierCode, String wEmployerDirectCode, String aPayerID, List<String> wBillingModalityTypeCodes, DataRow wEligibilityResponseRow, String wBC = null)
        {
            mCarrierCode = aCarrierCode;
            mEmployerDirectCode = wEmployerDirectCode;
            mEligibilityLimitPayment = aEligibilityLimitPayment;
            mPayerID = aPayerID;
            mBillingModalityTypeCodes = wBillingModalityTypeCodes;
            String WillCollectCoPay = null;
            String WillCollectCoIns = null;
            String WillCollectDeduct = null;


            List<List<String>> query = new List<List<String>>();
            List<List<int>> queryNeedsScheduledBCCheck = new List<List<int>>();

            if (aPayerID.StartsWith("A_"))
            {
                query.Add(new List<String>() { "availity_payer_id = {0}", "billing_modality_type_code = {2}", "employer_direct_code = {3}", "carrier_code is null" });
                queryNeedsScheduledBCCheck.Add(new List<int>() { 1, 2, 3 });
                query.Add(new List<String>() { "availity_payer_id = {0}", "billing_modality_type_code = {2}", "employer_direct_code is null", "carrier_code is null" });
                queryNeedsScheduledBCCheck.Add(new List<int>() { 3 });
                query.Add(new List<String>() { "availity_payer_id = {0}", "employer_direct_code = {3}", "billing_modality_type_code is null", "carrier_code is null" });
                queryNeedsScheduledBCCheck.Add(new List<int>() { 3 });
                query.Add(new List<String>() { "availity_payer_id = {0}", "employer_direct_code is null and billing_modality_type_code is null and carrier_code is null" });
                queryNeedsScheduledBCCheck.Add(new List<int>());
                aPayerID = aPayerID.Substring(2);
            }
            else
            {
                query.Add(new List<String>() { "eligibility_payer_id = {0}", "billing_modality_type_code = {2}", "employer_direct_code = {3}", "carrier_code is null" });
                queryNeedsScheduledBCCheck.Add(new List<int>() { 1, 2, 3 });
                query.Add(new List<String>() { "eligibility_payer_id = {0}", "billing_modality_type_code = {2}", "employer_direct_code is null", "carrier_code is null" });
                queryNeedsScheduledBCCheck.Add(new List<int>() { 3 });
                query.Add(new List<String>() { "eligibility_payer_id = {0}", "employer_direct_code = {3}", "billing_modality_type_code is null", "carrier_code is null" });
                queryNeedsScheduledBCCheck.Add(new List<int>() { 3 });
                query.Add(new List<String>() { "eligibility_payer_id = {0}", "employer_direct_code is null and billing_modality_type_code is null and carrier_code is null" });
                queryNeedsScheduledBCCheck.Add(new List<int>());
                if (aPayerID.StartsWith("E_")) //account only eligibility request
                {
                    aPayerID = aPayerID.Substring(2);                    
                }
            }
            mPayerID = aPayerID;

            Int32 wEligibilityRequestKey = (Int32)wEligibilityResponseRow["eligibility_request_key"];

            DataSet wDataSetTemp = new DataSet();
            wDataSetTemp.Merge(new DataRow[] { wEligibilityResponseRow.Table.DataSet.Tables["c_eligibility_request"].Select("eligibility_request_key = " + wEligibilityRequestKey.ToString())[0] });
            wDataSetTemp.Merge(new DataRow[] { wEligibilityResponseRow.Table.DataSet.Tables["c_eligibility_response"].Select("eligibility_request_key = " + wEligibilityRequestKey.ToString())[0] });
            DataTable wEligibilityInfoResultsTable = CommonLib.Helpers.EligibilityResultConverter.GetSQLTableForWarningString(wDataSetTemp.Tables["c_eligibility_request"], wDataSetTemp.Tables["c_eligibility_response"], false, null);
            wEligibilityInfoResultsTable.CaseSensitive = false;

            query.Add(new List<String>() { "carrier_code = {1}", "billing_modality_type_code = {2}", "employer_direct_code = {3}" } );
            queryNeedsScheduledBCCheck.Add(new List<int>() { 5, 6, 7 });
            query.Add(new List<String>() { "carrier_code = {1}", "billing_modality_type_code = {2}", "employer_direct_code is null" });
            queryNeedsScheduledBCCheck.Add(new List<int>() { 7 });
            query.Add(new List<String>() { "carrier_code = {1}", "employer_direct_code = {3}", "billing_modality_type_code is null" });
            queryNeedsScheduledBCCheck.Add(new List<int>() { 7 });
            query.Add(new List<String>() { "carrier_code = {1}", "employer_direct_code is null and billing_modality_type_code is null" });
            queryNeedsScheduledBCCheck.Add(new List<int>());

            query.Add(new List<String>() { "billing_modality_type_code = {2}", "employer_direct_code = {3}", "availity_payer_id is null and eligibility_payer_id is null and carrier_code is null" });
            queryNeedsScheduledBCCheck.Add(new List<int>() { 9, 10 });
            query.Add(new List<String>() { "billing_modality_type_code = {2}", "availity_payer_id is null and eligibility_payer_id is null and carrier_code is null and employer_direct_code is null" });
            queryNeedsScheduledBCCheck.Add(new List<int>());
            query.Add(new List<String>() { "employer_direct_code = {3}", "availity_payer_id is null and eligibility_payer_id is null and carrier_code is null and billing_modality_type_code is null" });
            queryNeedsScheduledBCCheck.Add(new List<int>());
            if (wBC != null)
            {
                query.Add(new List<String>() { "", "availity_payer_id is null and eligibility_payer_id is null and carrier_code is null and billing_modality_type_code is null and employer_direct_code is null" });
                queryNeedsScheduledBCCheck.Add(new List<int>());
            }

            foreach (String wBillingModalityTypeCode in mBillingModalityTypeCodes)
            {
                HashSet<int> queryCoveredForChecks = new HashSet<int>();
                String wEligibilityLimitPaymentKeys = "-1";
                for (int i = 0; i < query.Count; i++)
                {
                    if (!queryCoveredForChecks.Contains(i))
                    {
                        String query2 = "active_flag = 'Y'";
                        foreach (String queryPart in query[i])
                        {
                            if (queryPart.Length > 0)
                            {
                                if (wBC != null)
                                { 
                                    query2 = query2 + " and " + String.Format(queryPart, "'" + mPayerID.Replace("'","''") + "'", "'" + mCarrierCode.Replace("'", "''") + "'", "'" + wBillingModalityTypeCode.Replace("'", "''") + "'", "'" + mEmployerDirectCode.Replace("'", "''") + "'");
                                }
                                else
                                {
                                    query2 = query2 + " and " + String.Format(queryPart, "'" + mPayerID.Replace("'", "''") + "'", "'" + mCarrierCode.Replace("'", "''") + "'", "'" + wBillingModalityTypeCode.Replace("'", "''") + "'", "'" + mEmployerDirectCode.Replace("'", "''") + "'");
                                }
                            }
                        }
                        foreach (DataRow dr1 in mEligibilityLimitPayment.Select(query2))
                        {
                            if (wBC != null)
                            {
                                if (dr1["exclude_billing_code_flag"].ToString().Equals("Y"))
                                {
                                    if (mEligibilityLimitPayment.DataSet.Tables["l_eligibility_limit_payment_billing_code"].Select("eligibility_limit_payment_key = " + dr1["eligibility_limit_payment_key"].ToString() + " and billing_code = '" + wBC.Replace("'", "''") + "'").Length > 0)
                                    {
                                        continue;
                                    }  
                                }
                                else
                                {
                                    if (mEligibilityLimitPayment.DataSet.Tables["l_eligibility_limit_payment_billing_code"].Select("eligibility_limit_payment_key = " + dr1["eligibility_limit_payment_key"].ToString()).Length > 0 &&
                                        mEligibilityLimitPayment.DataSet.Tables["l_eligibility_limit_payment_billing_code"].Select("eligibility_limit_payment_key = " + dr1["eligibility_limit_payment_key"].ToString() + " and billing_code = '" + wBC.Replace("'", "''") + "'").Length == 0)
                                    {
                                        continue;
                                    }
                                }
                            }
                            if (dr1["eligibility_details_sql_filter"].ToString().Length == 0 || wEligibilityInfoResultsTable.Select(dr1["eligibility_details_sql_filter"].ToString().Trim()).Length > 0)
                            {
                                wEligibilityLimitPaymentKeys = wEligibilityLimitPaymentKeys + "," + dr1["eligibility_limit_payment_key"];
                                foreach (int scheduledBCCheckTracked in queryNeedsScheduledBCCheck[i])
                                {
                                    queryCoveredForChecks.Add(scheduledBCCheckTracked);
                                }
                            }
                        }
                    }
                }


                // only do the failover when not going to alternate allowable check flow
                if (wEligibilityLimitPaymentKeys == "-1" && wBC != null)
                {
                    LimitCollectionsImp(aEligibilityLimitPayment, aCarrierCode, wEmployerDirectCode, aPayerID, wBillingModalityTypeCodes, wEligibilityResponseRow);
                    return;
                }

                DataRow[] drEligibilityLimitPayments = mEligibilityLimitPayment.Select("eligibility_limit_payment_key in (" + wEligibilityLimitPaymentKeys + ")", "display_order,  eligibility_limit_payment_key");
                if (drEligibilityLimitPayments.Length > 0)
                {                
                        WillCollectCoPay = IsApplicable(drEligibilityLimitPayments[0], "collect_co_pay_flag", WillCollectCoPay);
                        WillCollectCoIns = IsApplicable(drEligibilityLimitPayments[0], "collect_co_ins_flag", WillCollectCoIns);
                        WillCollectDeduct = IsApplicable(drEligibilityLimitPayments[0], "collect_deductible_flag", WillCollectDeduct);    
                        
                        if (mAltPercentageForRepeatedBillingCode < 0 && drEligibilityLimitPayments[0]["percentage_cost_for_repeated_billing_codes"].ToString().Length > 0)
                        {
                            mAltPercentageForRepeatedBillingCode = (int)drEligibilityLimitPayments[0]["percentage_cost_for_repeated_billing_codes"];
                        }
                        
                        if ("Y".Equals(drEligibilityLimitPayments[0]["collect_entire_co_pay_flag"]))
                        {
                            mCollectEntireCopay = "Y";
                        }
                        else if ("N".Equals(drEligibilityLimitPayments[0]["collect_entire_co_pay_flag"]) && mCollectEntireCopay == "")
                        {
                            mCollectEntireCopay = "N";
                        }
                }
            }

            if (WillCollectCoPay == "N")
            {
                mBlnCollectCoPay = false;
            }

            if (WillCollectCoIns == "N")
            {
                mBlnCollectCoIns = false;
            }

            if (WillCollectDeduct == "N")
            {
                mBlnCollectDeduct = false;
            }
           
        }

        public static DataTable InitAmountToCollectDataTable()
        {
            // initialize table to return
            DataTable dtAmountToCollect = new DataTable("dtAmountToCollectInputs");
            DataSet dsAmountToCollect = new DataSet("ATC");
            dsAmountToCollect.Tables.Add(dtAmountToCollect);

            dtAmountToCollect.Columns.Add("visit_key", typeof(Int32));
            dtAmountToCollect.Columns.Add("container_number", typeof(int));
            dtAmountToCollect.Columns.Add("sort_value", typeof(String));
            dtAmountToCollect.Columns.Add("co_pay", typeof(Double));
            dtAmountToCollect.Columns.Add("deductible", typeof(Double));
            dtAmountToCollect.Columns.Add("co_ins", typeof(Double));
            dtAmountToCollect.Columns.Add("co_ins_amt", typeof(Double));
            dtAmountToCollect.Columns.Add("visit_cost", typeof(Double));
            dtAmountToCollect.Columns.Add("multiple_ins_flag", typeof(String));
            dtAmountToCollect.Columns.Add("co_ins_with_multi_flag", typeof(String));
            dtAmountToCollect.Columns.Add("deduct_with_multi_flag", typeof(String));
            dtAmountToCollect.Columns.Add("co_pay_part", typeof(Double));
            dtAmountToCollect.Columns.Add("co_ins_part", typeof(Double));
            dtAmountToCollect.Columns.Add("deductible_part", typeof(Double));
            dtAmountToCollect.Columns.Add("amount_to_collect", typeof(Double));
            dtAmountToCollect.Columns.Add("collect_entire_co_pay_flag");
            dtAmountToCollect.Columns.Add("financial_group_key", typeof(Int32));
            dtAmountToCollect.Columns.Add("order_key", typeof(Int32));
            return dtAmountToCollect;
        }

        private String IsApplicable(DataRow dr, String wColumnName, String wBlnPrevValue)
        {
            if (wBlnPrevValue == "Y")
            {
                return wBlnPrevValue;
            }
            return dr[wColumnName].ToString();
        }

    }
}
