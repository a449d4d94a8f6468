// Stand-in for the application server's operations that WCFClient calls, over the tables of
// RisData.
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace RisServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class StudyService : IStudyService
    {
        private readonly RisData mData;
        private readonly DataTable mPricesUnavailable = new DataTable("price_unavailable");

        public StudyService(RisData aData)
        {
            mData = aData;
            mPricesUnavailable.Columns.Add("eligibility_request_key", typeof(int));
            mPricesUnavailable.Columns.Add("site_code", typeof(string));
            mPricesUnavailable.Columns.Add("carrier_code", typeof(string));
            mPricesUnavailable.Columns.Add("billing_code", typeof(string));
            mPricesUnavailable.Columns.Add("modifier_code", typeof(string));
            mPricesUnavailable.Columns.Add("found_cost", typeof(decimal));
            mPricesUnavailable.Columns.Add("reported", typeof(DateTime));
        }

        public DataTable PricesUnavailable { get { return mPricesUnavailable; } }

        /// <summary>
        /// A lookup DataSet whole, except that the carrier lookup leaves out inactive carriers
        /// (the client fetches those by code).
        /// </summary>
        public DataSet GetLookupData(string aDataSetName)
        {
            lock (mData.SyncRoot)
            {
                if (aDataSetName == "Carrier")
                {
                    return mData.Select("Carrier", "l_carrier", x => !"N".Equals(x["active_flag"] as string));
                }
                return mData.Get(aDataSetName).Copy();
            }
        }

        public DateTimeOffsetValue GetLookupDataLastUpdated(string aDataSetName)
        {
            lock (mData.SyncRoot)
            {
                return DateTimeOffsetValue.From(mData.GetLastUpdated(aDataSetName));
            }
        }

        public DataSet FindCarriersByCarrierCode(string[] aCarrierCodes)
        {
            lock (mData.SyncRoot)
            {
                return mData.Select("Carrier", "l_carrier", x => aCarrierCodes.Contains(x["carrier_code"] as string));
            }
        }

        /// <summary>
        /// The fee of the billing code for the site and carrier in force on the date of service;
        /// no modifier matches a row without one (or "0"). Null when there is none.
        /// </summary>
        public string GetFeeValue(string aSite, string aCarrierCode, string aBillingCode, string aModifier, DateTime aDOS)
        {
            string wModifier = string.IsNullOrEmpty(aModifier) || aModifier == "0" ? "" : aModifier;
            lock (mData.SyncRoot)
            {
                DataRow wFee = mData.Get("FeeSchedule").Tables["l_fee_schedule"].Rows.Cast<DataRow>().FirstOrDefault(x =>
                    Equals(x["site_code"], aSite)
                    && Equals(x["carrier_code"], aCarrierCode)
                    && Equals(x["billing_code"], aBillingCode)
                    && ((x["modifier_code"] as string) ?? "").Replace("0", "") == wModifier.Replace("0", "")
                    && (x.IsNull("effective_date") || (DateTime)x["effective_date"] <= aDOS)
                    && (x.IsNull("expiration_date") || aDOS < (DateTime)x["expiration_date"]));
                if (wFee == null || wFee.IsNull("fee_amount"))
                {
                    return null;
                }
                return ((decimal)wFee["fee_amount"]).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public void ReportPriceUnavailable(int aEligibilityRequestKey, string aSiteCode, string aCarrierCode, string aBillingCode, string aModifier, decimal aFoundCost)
        {
            lock (mPricesUnavailable)
            {
                mPricesUnavailable.Rows.Add(aEligibilityRequestKey, aSiteCode, aCarrierCode, aBillingCode, aModifier, aFoundCost, DateTime.Now);
            }
            Console.WriteLine("Price unavailable: site {0}, carrier {1}, code {2}, modifier {3}, found {4}", aSiteCode, aCarrierCode, aBillingCode, aModifier, aFoundCost);
        }
    }
}
