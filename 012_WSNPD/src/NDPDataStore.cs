/*
 * Prices a study item for a carrier and writes the result onto its DataRow. SetExpectedAmount
 * resolves the site, insurance number and NPD site identifiers from lookup data sets, then asks
 * GetExpectedAllowedAmount for the expected cost and a usual-and-customary rate. That wrapper
 * normalizes the string that GetExpectedAllowedAmountImp returns, either from the NPD SOAP service
 * or from the local fee schedule. Results are cached in a static Hashtable keyed on every input,
 * guarded by a lock on mKeysQueue, and discarded when the day or the fee schedule's last-updated
 * time changes. SetCost and SetUISetCost write to the row on the UI thread of the given control,
 * posting themselves there when called from another thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

using WSNPD.NPDService;

using WCFClient;

namespace WSNPD
{
    public class NDPDataStore
    {
        /// <summary>
        /// Default NPD service address used when no alternate IP is given; the endpoint override in
        /// GetExpectedAllowedAmountImp applies only while this is non-blank.
        /// </summary>
        public static string mIP = "";

        /// <summary>
        /// Returns the expected cost, or -1 when no price is found; cases that clear cost to DBNull
        /// also return -1 through SetCost. Off the UI thread the value is returned before the
        /// posted row update runs.
        /// </summary>
        public static decimal SetExpectedAmount(bool blnUsingFeeSchedule, DataRow aOrderDr, Control aMainCtr, int aEligibilityRequestKey, string aCarrierCode, DataRow wStudyItem, string aUsualAndSustomaryInsuranceNumber, string aAltIP = "")
        {
            string wCPTCode = null;
            // The order's filler site is the default; a scheduled modality on the linked study
            // overrides it.
            string wSiteCode = aOrderDr["filler_site_code"].ToString();

            WCFClient.ServiceReference.Modality Modalities = WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Modality>();
            // GetStudyItemRow is re-evaluated on each check, and all three conditions must hold
            // before the modality's site replaces the order's.
            if (GetStudyItemRow(wStudyItem) != null
                && ((DataRow)GetStudyItemRow(wStudyItem).c_studyRow)["scheduled_modality_code"] != DBNull.Value
                && GetStudyItemRow(wStudyItem).c_studyRow.scheduled_modality_code.Trim() != "")
            {                
                wSiteCode = Modalities.l_modality.FindBymodality_code(GetStudyItemRow(wStudyItem).c_studyRow.scheduled_modality_code).site_code;
            }

            // Without a site nothing can be priced, so cost is cleared to DBNull and -1 is
            // returned.
            if (string.IsNullOrEmpty(wSiteCode))
            {
                return SetCost(aMainCtr, wStudyItem, DBNull.Value, DBNull.Value);
            }

            string wInsco = "100";//first priority is the site defined default npd_insurance_number

            // The site row supplies the default insurance number and the NPD client, hospital
            // group and site identifiers used below.
            WCFClient.ServiceReference.Organization.l_siteRow ldt = WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Organization>().l_site.FindBysite_code(wSiteCode);
            if (!ldt.Isdefault_npd_insurance_numberNull())
            {
                wInsco = ldt.default_npd_insurance_number.ToString();   // else attempt to use it from db as carrier may not be specified
            }
            // Kept so a failed carrier-specific lookup can be retried with the site's number.
            string wDefaultInsco = wInsco;

            WCFClient.ServiceReference.Carrier.l_carrierRow wCarrier = null;
            if (aCarrierCode != null && aCarrierCode.Trim().Length > 0)//use it if specified by carrier code
            {
                WCFClient.ServiceReference.Carrier Carriers = WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Carrier>();
                wCarrier = Carriers.l_carrier.FindBycarrier_code(aCarrierCode);
                // Not in the cached lookup, so this carrier code is loaded and searched again.
                if (wCarrier == null)
                {
                    WCFClient.ServiceReference.Carrier.InitCarriersByCarrierCode(Carriers, new String[] { aCarrierCode });
                    wCarrier = Carriers.l_carrier.FindBycarrier_code(aCarrierCode);
                }

                if (wCarrier != null && !wCarrier.Isnpd_insurance_co_numberNull() ) {
                    wInsco = wCarrier.npd_insurance_co_number.ToString();
                }
                else if (aCarrierCode.Length >= 4)
                {
                    // Fallback when the carrier has no NPD number: e.g. "0042AB" gives "0042",
                    // then "42"; if the digits don't parse ("0000" trims to empty), the previous
                    // number stays.
                    int result = 0;
                    if (int.TryParse(aCarrierCode.Substring(0, 4).TrimStart('0'), out result))
                    {
                        wInsco = result.ToString();
                    }
                }
            }

            // NPD mode needs all three site identifiers non-blank; the fee-schedule path does not
            // need them for the lookup itself.
            if (!blnUsingFeeSchedule) 
            {
                if (ldt.Isnpd_client_idNull() || ldt.Isnpd_hospital_groupNull() || ldt.Isnpd_site_codeNull()
                    || ldt.npd_client_id.Trim().Length ==0 || ldt.npd_hospital_group.Trim().Length  == 0 || ldt.npd_site_code.Trim().Length == 0)
                {
                    return SetCost(aMainCtr, wStudyItem, DBNull.Value, DBNull.Value);
                }
            }

            WCFClient.ServiceReference.BillingCode.l_billing_codeRow wBillingCodeRow = WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.BillingCode>().l_billing_code.FindBybilling_code(wStudyItem["billing_code"].ToString());
            // Pricing is skipped, leaving cost DBNull, when a non-self-pay carrier allows no
            // payment for the CPT and this billing code disallows collecting with valid insurance.
            if (wBillingCodeRow != null && wCarrier != null)
            {
                if (wCarrier.self_pay_flag == "N" && wCarrier.allow_no_payment_due_to_cpt_flag == "Y" && wBillingCodeRow.allow_amount_to_collect_with_valid_insurance_flag == "N")
                {
                    return SetCost(aMainCtr, wStudyItem, DBNull.Value, DBNull.Value); //Allow The Epic AR Plugin to be the single source of determining Self Pay
                }
            }

            // Read through the untyped indexer so a DBNull becomes an empty string instead of
            // throwing, which matters in fee-schedule mode.
            string wClientID = ((DataRow)ldt)["npd_client_id"].ToString();
            string wHospitalGroupNum = ((DataRow)ldt)["npd_hospital_group"].ToString();
            string wNpdSiteCode = ((DataRow)ldt)["npd_site_code"].ToString();

            if (wCPTCode == null)
                wCPTCode = wStudyItem["billing_code"].ToString();

            // "0" is sent when the row has no first CPT modifier.
            string wModifier = "0";
            if (wStudyItem.Table.Columns.Contains("cpt_modifier1_code") && !wStudyItem.IsNull("cpt_modifier1_code"))
            {
                wModifier = wStudyItem["cpt_modifier1_code"].ToString();
            }
            // Date of service defaults to now unless the linked study has a scheduled start date;
            // it is also part of the cache key.
            DateTime dt = DateTime.Now;
            if (wStudyItem.Table.Columns.Contains("study_item_key") && GetStudyItemRow(wStudyItem) != null && !GetStudyItemRow(wStudyItem).c_studyRow.Isscheduled_start_dateNull())
            {
                dt = GetStudyItemRow(wStudyItem).c_studyRow.scheduled_start_date.DateTime;
            }
            // GetExpectedAllowedAmount returns only "-1", "0" or a string that already passed
            // TryParse with these styles and culture, so this Parse does not fail.
            decimal wCost = decimal.Parse(GetExpectedAllowedAmount(blnUsingFeeSchedule, aCarrierCode, 
                wSiteCode, wClientID, wInsco, wHospitalGroupNum, wNpdSiteCode, dt, wCPTCode, wModifier, aAltIP)
                , NumberStyles.Currency, mParsingCulture);

            // Usual-and-customary stays DBNull unless a lookup below yields a price; a carrier's
            // non-blank alternate number takes precedence over the passed one.
            object wUsual = DBNull.Value;
            string useCarrierCode = aUsualAndSustomaryInsuranceNumber;
            if (wCarrier != null && !wCarrier.Isalternate_usual_and_customary_ins_numberNull())
            {
                if (wCarrier.alternate_usual_and_customary_ins_number.ToString().Trim().Length > 0)
                    useCarrierCode = wCarrier.alternate_usual_and_customary_ins_number.ToString();
            }

            // Order of attempts: the chosen number through aAltIP (or mIP), then the passed number
            // if different; if both fail and an alternate IP was given, the same two again with an
            // empty alternate IP.
            if (!string.IsNullOrEmpty(useCarrierCode))
            {
                wUsual = decimal.Parse(GetExpectedAllowedAmount(blnUsingFeeSchedule, useCarrierCode, wSiteCode, wClientID, useCarrierCode, wHospitalGroupNum, wNpdSiteCode, dt, wCPTCode, wModifier, aAltIP), NumberStyles.Currency, mParsingCulture);
                // A failed lookup parses to -1m, whose ToString is "-1".
                if (wUsual.ToString().Equals("-1") || wUsual.ToString().Trim().Equals(""))
                {
                    if (!useCarrierCode.Equals(aUsualAndSustomaryInsuranceNumber))
                    {
                        wUsual = decimal.Parse(GetExpectedAllowedAmount(blnUsingFeeSchedule, aUsualAndSustomaryInsuranceNumber, wSiteCode, wClientID, aUsualAndSustomaryInsuranceNumber, wHospitalGroupNum, wNpdSiteCode, dt, wCPTCode, wModifier, aAltIP), NumberStyles.Currency, mParsingCulture);
                        if (wUsual.ToString().Equals("-1") || wUsual.ToString().Trim().Equals(""))
                            wUsual = DBNull.Value;
                    }
                    else
                        wUsual = DBNull.Value;
                }

                //now do the alt if we really need to

                if (wUsual == DBNull.Value && !string.IsNullOrEmpty(aAltIP))
                {
                    // Same arguments as before but an empty alternate IP, so the lookup goes
                    // through mIP and keeps the fee-schedule flag.
                    wUsual = decimal.Parse(GetExpectedAllowedAmount(blnUsingFeeSchedule, aCarrierCode, wSiteCode, wClientID, useCarrierCode, wHospitalGroupNum, wNpdSiteCode, dt, wCPTCode, wModifier, ""), NumberStyles.Currency, mParsingCulture);
                    if (wUsual.ToString().Equals("-1") || wUsual.ToString().Trim().Equals(""))
                    {
                        if (!useCarrierCode.Equals(aUsualAndSustomaryInsuranceNumber))
                        {
                            wUsual = decimal.Parse(GetExpectedAllowedAmount(blnUsingFeeSchedule, aUsualAndSustomaryInsuranceNumber, wSiteCode, wClientID, aUsualAndSustomaryInsuranceNumber, wHospitalGroupNum, wNpdSiteCode, dt, wCPTCode, wModifier, ""), NumberStyles.Currency, mParsingCulture);
                            if (wUsual.ToString().Equals("-1") || wUsual.ToString().Trim().Equals(""))
                                wUsual = DBNull.Value;
                        }
                        else
                            wUsual = DBNull.Value;
                    }
                }

            }

            // No price for the resolved insurance number: retry with the site default held in
            // wDefaultInsco, then report the gap.
            if (wCost == -1m)
            {
                wCost = decimal.Parse(GetExpectedAllowedAmount(blnUsingFeeSchedule, wDefaultInsco, wSiteCode, wClientID, wDefaultInsco, wHospitalGroupNum, wNpdSiteCode, dt, wCPTCode, wModifier, aAltIP)
                    , NumberStyles.Currency, mParsingCulture);

                // Each combination such as "S1,C9,12345,0" is reported at most once per process,
                // since ClearCache does not empty this table.
                string cpsMemory = wSiteCode + "," + aCarrierCode + "," + wCPTCode + "," + wModifier;
                if (!mPreviouslyReportedPricesUnavailable.Contains(cpsMemory))
                {
                    mPreviouslyReportedPricesUnavailable[cpsMemory] = "";
                    // Reports -1 when the default number also failed, otherwise the price found
                    // with it.
                    if (wCost == -1m)
                    {
                        WCFClient.DataStore.ReportPriceUnavailable(aEligibilityRequestKey, wSiteCode, aCarrierCode, wCPTCode, wModifier, -1m);
                    }
                    else
                    {
                        WCFClient.DataStore.ReportPriceUnavailable(aEligibilityRequestKey, wSiteCode, aCarrierCode, wCPTCode, wModifier, wCost);
                    }
                }
            }
            // A price marks the row as UI-set and stores cost with the usual rate; otherwise only
            // a found usual rate is written, with cost cleared, and -1 is returned.
            if (wCost != -1m)
            {
                SetUISetCost(aMainCtr, wStudyItem);
                return SetCost(aMainCtr, wStudyItem, wCost, wUsual);
            }
            else
            {
                //try to reset cost even if wCost == -1 (need to for non contracted Fee Schedule CPTs)
                if (wUsual != DBNull.Value)
                {
                    SetCost(aMainCtr, wStudyItem, DBNull.Value, wUsual);
                }
                return -1m;
            }
        }

        /// <summary>
        /// Signature matches SetCost so it can post itself to the UI thread.
        /// </summary>
        delegate decimal SetCostDel(Control aMainCtr, DataRow wStudyItem, object wCost, object aUsualRate);

        /// <summary>
        /// Finds the typed study item behind a row: a certification row's parent item, or the row
        /// stored in the table's ExtendedProperties under "orig:" plus the study_item_key; null
        /// otherwise.
        /// </summary>
        public static WCFClient.ServiceReference.Study.c_study_itemRow GetStudyItemRow(DataRow wStudyItem)
        {
            if (wStudyItem is WCFClient.ServiceReference.Study.c_study_item_certificationRow)
            {
                return ((WCFClient.ServiceReference.Study.c_study_item_certificationRow)wStudyItem).c_study_itemRow;
            }
            else if (wStudyItem.Table.Columns.Contains("study_item_key") && wStudyItem.Table.ExtendedProperties.Contains("orig:" + wStudyItem["study_item_key"].ToString()))
            {
                return wStudyItem.Table.ExtendedProperties["orig:" + wStudyItem["study_item_key"].ToString()] as WCFClient.ServiceReference.Study.c_study_itemRow;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a UISetCost column on first use and flags the row "Y"; off the UI thread it posts
        /// itself with BeginInvoke and returns at once, so the flag is set later.
        /// </summary>
        private static void SetUISetCost(Control aMainCtr, DataRow wStudyItem)
        {
            if (aMainCtr.InvokeRequired)
            {
                aMainCtr.BeginInvoke(new System.Action<Control, DataRow>(SetUISetCost)
                    , new object [] { aMainCtr, wStudyItem});
                return;
            }
            
            if(!wStudyItem.Table.Columns.Contains("UISetCost"))
            {
                wStudyItem.Table.Columns.Add("UISetCost");
            }
            wStudyItem["UISetCost"] = "Y";
        }

        /// <summary>
        /// Writes cost and usual rate on the UI thread. When posting from another thread it returns
        /// immediately, before the row changes, with wCost if it is a decimal or -1 otherwise.
        /// </summary>
        private static decimal SetCost(Control aMainCtr, DataRow wStudyItem, object wCost, object aUsualRate)
        {
            if (aMainCtr.InvokeRequired)
            {
                aMainCtr.BeginInvoke(new SetCostDel(SetCost), new object[] { aMainCtr, wStudyItem, wCost, aUsualRate });
                if (wCost is decimal)
                {
                    return (decimal)wCost;
                }
                return -1m;
            }

            if (!wCost.Equals(wStudyItem["cost"]))
            {
                wStudyItem["cost"] = wCost;
            }
            // A DBNull usual rate never overwrites an existing one, and tables without the column
            // are skipped.
            if (wStudyItem.Table.Columns.Contains("usual_and_customary_rate") && !aUsualRate.Equals(wStudyItem["usual_and_customary_rate"]) && aUsualRate != DBNull.Value)
            {
                wStudyItem["usual_and_customary_rate"] = aUsualRate;
            }

            // A DBNull cost yields -1, matching the not-found value used elsewhere.
            if (wCost is decimal)
            {
                return (decimal)wCost;
            }

            return -1;
        }

        /// <summary>
        /// Set of "site,carrier,CPT,modifier" strings already passed to ReportPriceUnavailable; the
        /// stored values are always empty strings.
        /// </summary>
        static Hashtable mPreviouslyReportedPricesUnavailable = new Hashtable();

        /// <summary>
        /// Empties the lookup cache under the same lock used by readers; the reported-unavailable
        /// set and fee-schedule timestamp are kept.
        /// </summary>
        public static void ClearCache()
        {
            lock (mKeysQueue)
            {
                mKeysQueue.Clear();
                mPreviousCachedLookup.Clear();
            }
        }

        /// <summary>
        /// Normalizes a raw result: any string with a minus sign other than exactly "-1" becomes
        /// "0" (e.g. "-12.50" gives "0"), anything not parseable as en-US currency becomes "-1",
        /// and an amount such as "$1,234.50" is returned unchanged.
        /// </summary>
        private static string GetExpectedAllowedAmount(bool blnUsingFeeSchedule, string aCarrierCode, string aSiteCode, string wClientID, string wInsCo, string wHospitalGroupNum, string wNPDSiteCode, DateTime dt, string wCPTCode, string wModifier, string aAltIP = "")
        {
            string result = GetExpectedAllowedAmountImp(blnUsingFeeSchedule, aCarrierCode, aSiteCode, wClientID, wInsCo, wHospitalGroupNum, wNPDSiteCode, dt, wCPTCode, wModifier, aAltIP);
            if (result.Contains("-") && result != "-1")
            {
                return "0";
            }
            decimal dummy = -1;
            if (!decimal.TryParse(result, NumberStyles.Currency, mParsingCulture, out dummy))
            {
                return "-1";
            }
            return result;
        }


        /// <summary>
        /// Fixed culture so currency strings parse the same regardless of machine settings.
        /// </summary>
        static CultureInfo mParsingCulture = new CultureInfo("en-US");
        /// <summary>
        /// Suppresses slow-call logging for the first timed lookup; public and static, so shared by
        /// all callers.
        /// </summary>
        public static bool blnFirst = true;

        /// <summary>
        /// Lock object for the cache; each stored key is also appended here, and only ClearCache
        /// empties it.
        /// </summary>
        static List<string> mKeysQueue = new List<string>();
        static Hashtable mPreviousCachedLookup = new Hashtable();
        /// <summary>
        /// Day the cache belongs to, as a short date string; once today's date differs, the cache
        /// is discarded.
        /// </summary>
        static string mCurrentDay = DateTime.Today.ToShortDateString();
        /// <summary>
        /// Starts at MinValue, so the first fee-schedule lookup resets the cache unless the stored
        /// timestamp is also MinValue.
        /// </summary>
        static DateTimeOffset mLastFeeScheduleChange = DateTimeOffset.MinValue;

        /// <summary>
        /// Returns a raw amount string or "-1", from the cache when possible. An alternate IP
        /// forces NPD mode and requires all three NPD site identifiers. Fee-schedule keys add
        /// carrier and site because GetFeeValue is keyed on them.
        /// </summary>
        private static string GetExpectedAllowedAmountImp(bool blnUsingFeeSchedule, string aCarrierCode, string aSiteCode, string wClientID, string wInsCo, string wHospitalGroupNum, string wNpdSiteCode, DateTime dt, string wCPTCode, string wModifier, string aAltIP = "")
        {
            string localIP = mIP;

            if (!string.IsNullOrEmpty(aAltIP))
            {
                localIP = aAltIP.Trim();
                blnUsingFeeSchedule = false; //NPD doesn't exist for cit

                if (string.IsNullOrEmpty(wHospitalGroupNum) || string.IsNullOrEmpty(wNpdSiteCode) || string.IsNullOrEmpty(wClientID))
                {
                    return "-1"; //cit is local but this needs a delegate call, default
                }

            }

            // The inputs that can change the answer are in the key, including the date of
            // service's short date and the endpoint address.
            string nonCarrierKey = aAltIP + "clientID: " + wClientID
                + " hospitalGroup:" + wHospitalGroupNum
                + " npdSiteCode:" + wNpdSiteCode
                + " InsNo:" + wInsCo
                + " billingCode:" + wCPTCode
                + " modifier:" + wModifier
                + " date:" + dt.ToShortDateString()
                + " IP:" + localIP
                ;
            string key = nonCarrierKey;
            if (blnUsingFeeSchedule)
            {
                key = key +  " carrier_code:" + aCarrierCode + " site_code:" + aSiteCode;
                // A newer fee-schedule update replaces the whole cache, NPD results included.
                DateTimeOffset currentFeeScheduleUpdated = GetLastFeeScheduleChange();
                if (!currentFeeScheduleUpdated.Equals(mLastFeeScheduleChange))
                {
                    mPreviousCachedLookup = new Hashtable();
                    mCurrentDay = DateTime.Today.ToShortDateString();
                    mLastFeeScheduleChange = currentFeeScheduleUpdated;
                }
            }
            lock (mKeysQueue)
            {
                // Cached amounts are kept for one calendar day only.
                if (!mCurrentDay.Equals( DateTime.Today.ToShortDateString()))
                {
                    mPreviousCachedLookup = new Hashtable();
                    mCurrentDay = DateTime.Today.ToShortDateString();
                }
                if (mPreviousCachedLookup.Contains(key))
                {
					string cachedLookup = mPreviousCachedLookup[key].ToString();
                    if (blnUsingFeeSchedule)
                    {
                        WCFClient.ConsoleMessageQueue.AddMessageToQueue("Fee from cache: " + cachedLookup + "  " + key);
                    }
                    else
                    {
                        WCFClient.ConsoleMessageQueue.AddMessageToQueue("NPD from cache: " + cachedLookup + "  " + key);
                    }
					return cachedLookup;
                }
            }
            

            // Created only for NPD lookups and closed in the finally block.
            clsNPDServiceSoapClient wNPDSCC = null;
            Stopwatch sw = Stopwatch.StartNew();

            try
            {
                string wStrCarrierAmount = "-1";

                if (!blnUsingFeeSchedule)
                {

                    wNPDSCC = new clsNPDServiceSoapClient();

                    // The configured endpoint is replaced only when localIP is non-empty and mIP
                    // is non-blank.
                    if (!string.IsNullOrEmpty(localIP) && mIP.Trim().Length > 0)
                    {
                        wNPDSCC.Endpoint.Address = new System.ServiceModel.EndpointAddress(localIP);
                    }

                    // Each binding timeout is 30 seconds.
                    wNPDSCC.Endpoint.Binding.OpenTimeout = new TimeSpan(0, 0, 30);
                    wNPDSCC.Endpoint.Binding.CloseTimeout = new TimeSpan(0, 0, 30);
                    wNPDSCC.Endpoint.Binding.SendTimeout = new TimeSpan(0, 0, 30);
                    wNPDSCC.Endpoint.Binding.ReceiveTimeout = new TimeSpan(0, 0, 30);

                    wStrCarrierAmount = wNPDSCC.GetExpectedAllowedAmount(wClientID, wInsCo, wHospitalGroupNum, wNpdSiteCode, dt, wCPTCode, wModifier);
                }
                else {
                    // A null fee value is stored as "-1", so misses are cached too.
                    string wFeeAmountStr = NDPDataStore.GetFeeValue(aSiteCode, aCarrierCode, wCPTCode, wModifier, dt);
					if (wFeeAmountStr == null)
                    {
                        wStrCarrierAmount = "-1";
                    }
                    else
                    {
                        wStrCarrierAmount = wFeeAmountStr;
                    }
                }

                // Hits and misses are both cached; an exception skips this, so a failed call is
                // tried again next time.
                lock (mKeysQueue)
                {
                    mPreviousCachedLookup[key] = wStrCarrierAmount;
                    mKeysQueue.Add(key);
                }

                if (blnUsingFeeSchedule)
                {
                    WCFClient.ConsoleMessageQueue.AddMessageToQueue("Fee result: " + wStrCarrierAmount + "  " + key);
                }
                else
                {
                    WCFClient.ConsoleMessageQueue.AddMessageToQueue("NPD result: " + wStrCarrierAmount + "  " + key);
                }

                return wStrCarrierAmount;
            }
            finally
            {
                if (wNPDSCC != null)
                {
                    wNPDSCC.Close();
                }

                // Calls over one second are printed to the console, except the first timed call,
                // which only clears blnFirst.
                if (!blnFirst && sw.ElapsedMilliseconds > 1000)
                {
                    if (blnUsingFeeSchedule)
                    {
                        Console.WriteLine("Fee call took: " + sw.ElapsedMilliseconds);
                    }
                    else
                    {
                        Console.WriteLine("NPD call took: " + sw.ElapsedMilliseconds);
                    }
                } else {
                    blnFirst = false;
                }
            }
        }

        /// <summary>
        /// Fee-schedule cache invalidation compares this timestamp with mLastFeeScheduleChange.
        /// </summary>
        public static DateTimeOffset GetLastFeeScheduleChange()
        {
            return WCFClient.DataStoreBase.GetLookupDataSetLastUpdated("FeeSchedule");
        }

        /// <summary>
        /// A null result is treated as "-1" by GetExpectedAllowedAmountImp.
        /// </summary>
        public static string GetFeeValue(string aSite, string aCarrierCode, string aBillingCode, string aModifier, DateTime aDOS)
        {
            return WCFClient.DataStore.GetFeeValue(aSite, aCarrierCode, aBillingCode, aModifier, aDOS);
        }

		/// <summary>
		/// Calls the NPD service directly with fixed inputs and the current time, bypassing the
		/// cache, normalization and endpoint override, and returns the raw string.
		/// </summary>
		public static string GetExpectedAllowedAmountTestCase()
        {

            clsNPDServiceSoapClient wNPDSCC = new clsNPDServiceSoapClient();
            string wClientID = "313";
            string wHospitalGroupNum = "1";
            string wNpdSiteCode = "HW";
            string wInsCo = "2056";
			string wCPTCode = "74160";
			return wNPDSCC.GetExpectedAllowedAmount(wClientID, wInsCo, wHospitalGroupNum, wNpdSiteCode, DateTime.Now, wCPTCode, "0");
        }

        /// <summary>
        /// Looks up a usual-and-customary rate for a modality's site, dated now; returns the
        /// decimal, or DBNull for a blank modality, for missing NPD identifiers in NPD mode, or
        /// when no price is found.
        /// </summary>
        public static object GetUsualAndCustomary(bool blnUsingFeeSchedule, string aUsualAndCustomaryInsuranceNumber, string aModalityCode, string wBillingCode, string wModifier, string aAltIP = "")
        {
            WCFClient.ServiceReference.Modality Modalities = WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Modality>();
            if (aModalityCode.Trim() == "")
            {
                return DBNull.Value;
            }
            string wSiteCode = Modalities.l_modality.FindBymodality_code(aModalityCode).site_code;

            WCFClient.ServiceReference.Organization.l_siteRow ldt = WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Organization>().l_site.FindBysite_code(wSiteCode);
            WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.FeeSchedule>();

            if (!blnUsingFeeSchedule)
            {
                if (ldt.Isnpd_client_idNull() || ldt.Isnpd_hospital_groupNull() || ldt.Isnpd_site_codeNull()
                    || ldt.npd_client_id.Trim().Length == 0 || ldt.npd_hospital_group.Trim().Length == 0 || ldt.npd_site_code.Trim().Length == 0)
                {
                    return DBNull.Value;
                }
            }

            string wClientID = ((DataRow)ldt)["npd_client_id"].ToString();
            string wHospitalGroupNum = ((DataRow)ldt)["npd_hospital_group"].ToString();
            string wNpdSiteCode = ((DataRow)ldt)["npd_site_code"].ToString();
            string wCPTCode = wBillingCode;
            DateTime dt = DateTime.Now;

            decimal wUsual = decimal.Parse(GetExpectedAllowedAmount(blnUsingFeeSchedule, aUsualAndCustomaryInsuranceNumber, wSiteCode, wClientID, aUsualAndCustomaryInsuranceNumber, wHospitalGroupNum, wNpdSiteCode, dt, wCPTCode, wModifier, aAltIP)
                , NumberStyles.Currency, mParsingCulture);
            // A not-found lookup parses to -1m, which prints as "-1".
            if (wUsual.ToString().Equals("-1") || wUsual.ToString().Trim().Equals(""))
            {
                return DBNull.Value;
            }
            return wUsual;
        }
    }
}
