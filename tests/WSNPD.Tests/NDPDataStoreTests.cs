/*
 * Tests NDPDataStore's pricing of study items against two in-process hosts: the application server
 * over net.tcp, and the NPD pricing service fed from fees.csv. All tests share both hosts through
 * the PricingServers class fixture. Each test builds a certification row, puts its filler site in
 * a one-column order row and calls SetExpectedAmount. That call writes the price into the row's
 * cost and returns it, or clears the cost and returns -1. Several tests clear NDPDataStore's
 * static cache or set its static mIP, so results depend on that shared state.
 */
extern alias stub;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using RisServer;
using WSNPD;
using Xunit;

namespace WSNPD.Tests
{
    /// <summary>
    /// Hosts the application-server and NPD pricing stand-ins at the addresses the test config
    /// names, with sites, a modality, carriers, a billing code and a fee of the tests' own added to
    /// the server's data.
    /// </summary>
    public class PricingServers : IDisposable
    {
        /// <summary>
        /// This is the same RisData object that the StudyService below serves, so tests can change
        /// served rows directly.
        /// </summary>
        public readonly RisData Data = new RisData(AppDomain.CurrentDomain.BaseDirectory);
        readonly ServiceHost mRisHost;
        readonly ServiceHost mNpdHost;

        public PricingServers()
        {
            // Rows are added before the host opens, so the first request already sees them. NPD1
            // and NPD2 carry the NPD identifiers pricing needs. NPDX has none, and in these tests
            // it is priced only through the fee schedule.
            AddRow("Organization", "l_site", "site_code", "NPD1", "npd_client_id", "313", "npd_hospital_group", "1", "npd_site_code", "HW");
            AddRow("Organization", "l_site", "site_code", "NPD2", "default_npd_insurance_number", "555", "npd_client_id", "313", "npd_hospital_group", "1", "npd_site_code", "HW");
            AddRow("Organization", "l_site", "site_code", "NPDX");
            AddRow("Modality", "l_modality", "modality_code", "NPDCT", "site_code", "NPD2");
            AddRow("Carrier", "l_carrier", "carrier_code", "2056NP", "active_flag", "Y", "self_pay_flag", "N", "allow_no_payment_due_to_cpt_flag", "N", "npd_insurance_co_number", "2056");
            AddRow("Carrier", "l_carrier", "carrier_code", "0777NP", "active_flag", "N", "self_pay_flag", "N", "allow_no_payment_due_to_cpt_flag", "Y", "alternate_usual_and_customary_ins_number", "900");
            AddRow("BillingCode", "l_billing_code", "billing_code", "74160NP", "allow_amount_to_collect_with_valid_insurance_flag", "N");
            // Fee row 1201 is fetched again by key in the cache test, which changes its amount.
            AddRow("FeeSchedule", "l_fee_schedule", "fee_schedule_key", 1201, "site_code", "NPDX", "carrier_code", "2056NP", "billing_code", "74160", "fee_amount", 205.00m);

            mRisHost = new ServiceHost(new StudyService(Data));
            // Security is off and the message and array quotas are raised to int.MaxValue so that
            // large DataSet replies fit.
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            mRisHost.AddServiceEndpoint(typeof(IStudyService), binding, "net.tcp://127.0.0.1:18212/RisServer/StudyService");
            mRisHost.Open();
            // The pricing host comes from the assembly under the "stub" extern alias and reads
            // fees.csv from the test output folder.
            mNpdHost = stub::NPDService.NPDServiceStub.Start("http://127.0.0.1:18112/NPDService/NPDService.asmx",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fees.csv"));
        }

        /// <summary>
        /// aNamesAndValues alternates column name and value. An odd count throws
        /// IndexOutOfRangeException when it reads the missing last value.
        /// </summary>
        void AddRow(string aDataSet, string aTable, params object[] aNamesAndValues)
        {
            DataTable table = Data.Get(aDataSet).Tables[aTable];
            DataRow row = table.NewRow();
            for (int i = 0; i < aNamesAndValues.Length; i += 2)
            {
                row[(string)aNamesAndValues[i]] = aNamesAndValues[i + 1];
            }
            table.Rows.Add(row);
            // AcceptChanges leaves the row Unchanged, like loaded data, rather than as a pending
            // insert.
            table.AcceptChanges();
        }

        public void Dispose()
        {
            // The hosts close in the reverse of their start order.
            mNpdHost.Close();
            mRisHost.Close();
        }
    }

    public class NDPDataStoreTests : IClassFixture<PricingServers>
    {
        /// <summary>
        /// One Control is shared by every call as SetExpectedAmount's control argument.
        /// </summary>
        static readonly Control sMainCtr = new Control();
        readonly PricingServers mServers;

        public NDPDataStoreTests(PricingServers aServers)
        {
            mServers = aServers;
        }

        /// <summary>
        /// A certification row of a study scheduled on 2 June 2025, on the modality when given.
        /// </summary>
        static DataRow StudyItem(string aBillingCode, string aModalityCode = null)
        {
            WCFClient.ServiceReference.Study study = new WCFClient.ServiceReference.Study();
            // Study key 1 and item key 1 tie the certification row to its study, whose scheduled
            // start and modality the pricing reads.
            DataRow s = study.Tables["c_study"].NewRow();
            s["study_key"] = 1;
            s["scheduled_start_date"] = new DateTimeOffset(2025, 6, 2, 9, 0, 0, TimeSpan.Zero);
            // A missing modality is stored as DBNull, the DataRow form of no value.
            s["scheduled_modality_code"] = (object)aModalityCode ?? DBNull.Value;
            study.Tables["c_study"].Rows.Add(s);
            DataRow i = study.Tables["c_study_item"].NewRow();
            i["study_item_key"] = 1;
            i["study_key"] = 1;
            i["billing_code"] = aBillingCode;
            study.Tables["c_study_item"].Rows.Add(i);
            DataRow c = study.Tables["c_study_item_certification"].NewRow();
            c["study_item_key"] = 1;
            c["billing_code"] = aBillingCode;
            // Cost starts at 1, so tests can see it replaced by a price or cleared to DBNull.
            c["cost"] = 1m;
            study.Tables["c_study_item_certification"].Rows.Add(c);
            return c;
        }

        static decimal Price(bool aUsingFeeSchedule, string aFillerSite, string aCarrierCode, DataRow aItem, string aUsualInsuranceNumber = null, int aEligibilityRequestKey = 0, string aAltIP = "")
        {
            // The order needs only filler_site_code, and Rows.Add returns the new row that is
            // passed on.
            DataTable order = new DataTable("c_order");
            order.Columns.Add("filler_site_code");
            return NDPDataStore.SetExpectedAmount(aUsingFeeSchedule, order.Rows.Add(aFillerSite), sMainCtr, aEligibilityRequestKey, aCarrierCode, aItem, aUsualInsuranceNumber, aAltIP);
        }

        [Fact]
        public void TestCaseGivesTheFeeTablesAmount()
        {
            Assert.Equal("412.35", NDPDataStore.GetExpectedAllowedAmountTestCase());
        }

        [Fact]
        public void ItemIsPricedAtItsModalitysSiteWithTheUsualAndCustomaryRate()
        {
            DataRow item = StudyItem("74160", "NPDCT");

            // Filler site NPDX has no NPD identifiers, yet a price comes back: the item is priced
            // at NPD2, the site of modality NPDCT, and the row also gets the usual and customary
            // rate.
            Assert.Equal(412.35m, Price(false, "NPDX", "2056NP", item, "900"));
            Assert.Equal(412.35m, item["cost"]);
            Assert.Equal(500.00m, item["usual_and_customary_rate"]);
        }

        [Fact]
        public void ItemOfAnotherTableWithAStudyItemKeyIsPriced()
        {
            // A plain table with only study_item_key, billing_code and cost is priced too, so the
            // study DataSet's other tables are not required.
            DataTable items = new DataTable("items");
            items.Columns.Add("study_item_key", typeof(int));
            items.Columns.Add("billing_code");
            items.Columns.Add("cost", typeof(decimal));
            DataRow item = items.Rows.Add(1, "74160", 1m);

            Assert.Equal(412.35m, Price(false, "NPD2", "2056NP", item));
            Assert.Equal(412.35m, item["cost"]);
        }

        [Theory]
        [InlineData("NPD1", null, "365.00")]      // the literal 100
        [InlineData("NPD2", null, "310.00")]      // the site's default number
        [InlineData("NPD2", "2056NP", "412.35")]  // the carrier's own number
        [InlineData("NPD2", "0777NP", "300.00")]  // inactive carrier fetched by code, no number: its leading digits
        [InlineData("NPD2", "0123X", "333.00")]   // unknown carrier: leading digits, zeros trimmed
        [InlineData("NPD2", "0000Z", "310.00")]   // leading digits all zero: the site default stays
        [InlineData("NPD2", "AB", "310.00")]      // too short for digits: the site default stays
        public void InsuranceNumberFallsBackFromCarrierToSite(string aSite, string aCarrierCode, string aExpected)
        {
            // The inline comments give the order of fallback for the insurance number. The
            // carrier's own number wins. Otherwise the leading digits of the carrier code are
            // used, with zeros trimmed. When those are zero or too few, the site default stays,
            // and with no site default the literal 100 is used.
            Assert.Equal(decimal.Parse(aExpected), Price(false, aSite, aCarrierCode, StudyItem("74160")));
        }

        [Theory]
        [InlineData("", null, "74160")]           // no site
        [InlineData("NPDX", null, "74160")]       // site without NPD identifiers
        [InlineData("NPD2", "0777NP", "74160NP")] // carrier allows no payment for this code
        public void UnpricedItemReturnsEarlyAndClearsTheCost(string aSite, string aCarrierCode, string aBillingCode)
        {
            DataRow item = StudyItem(aBillingCode);

            // A return of -1 means no price, and the early return also sets cost to DBNull,
            // leaving no amount on the row.
            Assert.Equal(-1m, Price(false, aSite, aCarrierCode, item));
            Assert.Equal(DBNull.Value, item["cost"]);
        }

        [Fact]
        public void AlternateAddressForcesTheServiceAndIsDialledOnlyWithMIPSet()
        {
            string alt = "http://127.0.0.1:18399/NPDService/NPDService.asmx"; // nothing listens here
            // Clearing the cache first keeps a price cached by an earlier test from answering
            // without a call.
            NDPDataStore.ClearCache();

            // NPD2 has no fee schedule row: the configured service prices it.
            Assert.Equal(310.00m, Price(true, "NPD2", null, StudyItem("74160"), null, 0, alt));

            NDPDataStore.ClearCache();
            // Once mIP is set, the alternate address is dialled and the refused connection
            // surfaces as a CommunicationException. The finally block puts mIP back to empty for
            // other tests.
            NDPDataStore.mIP = "http://127.0.0.1:18112/NPDService/NPDService.asmx";
            try
            {
                Assert.ThrowsAny<CommunicationException>(() => Price(true, "NPD2", null, StudyItem("74160"), null, 0, alt));
            }
            finally
            {
                NDPDataStore.mIP = "";
            }
        }

        [Fact]
        public void FeeSchedulePriceIsCachedUntilTheScheduleChanges()
        {
            NDPDataStore.ClearCache();
            // The fixture's row 1201 is taken from the server's live data so its amount can be
            // changed under the server.
            DataRow fee = mServers.Data.Get("FeeSchedule").Tables["l_fee_schedule"].Select("fee_schedule_key = 1201")[0];

            // NPDX has no NPD identifiers, which the fee schedule does not need.
            Assert.Equal(205.00m, Price(true, "NPDX", "2056NP", StudyItem("74160")));
            // Changes to the served data are made while holding Data.SyncRoot.
            lock (mServers.Data.SyncRoot)
            {
                fee["fee_amount"] = 215.00m;
            }
            // The price is still 205 after the amount changed, so the client's cached price
            // answered.
            Assert.Equal(205.00m, Price(true, "NPDX", "2056NP", StudyItem("74160")));

            lock (mServers.Data.SyncRoot)
            {
                // After Touch marks FeeSchedule as changed, the next price shows 215, so touching
                // the schedule drops the cached price.
                mServers.Data.Touch("FeeSchedule");
            }
            Assert.Equal(215.00m, Price(true, "NPDX", "2056NP", StudyItem("74160")));
        }

        [Fact]
        public void MissingPriceIsReportedOncePerProcess()
        {
            // The server logs each report on its console.
            StringWriter log = new StringWriter();
            // The in-process server writes to this same Console from its service calls, so the
            // capture writer is synchronized.
            TextWriter console = Console.Out;
            Console.SetOut(TextWriter.Synchronized(log));
            try
            {
                // 70450 has no price for the carrier's number 2056, only for the default 100.
                Assert.Equal(150.00m, Price(false, "NPD1", "2056NP", StudyItem("70450"), null, 77));
                // The cache is cleared between the two 70450 requests, and the eligibility keys
                // differ, so the second request reaches the server. Still only one report appears
                // for 70450.
                NDPDataStore.ClearCache();
                Assert.Equal(150.00m, Price(false, "NPD1", "2056NP", StudyItem("70450"), null, 78));
                // 70460 has no price at all.
                Assert.Equal(-1m, Price(false, "NPD1", "2056NP", StudyItem("70460"), null, 79));
            }
            finally
            {
                Console.SetOut(console);
            }

            // Only lines for carrier 2056NP are counted, which leaves out reports caused by other
            // tests.
            string[] reports = log.ToString().Split('\n').Where(x => x.StartsWith("Price unavailable:") && x.Contains("carrier 2056NP")).ToArray();
            // There are two reports: one for 70450 despite its two requests, and one for 70460.
            Assert.Equal(2, reports.Length);
            Assert.Equal("Price unavailable: site NPD1, carrier 2056NP, code 70450, modifier 0, found 150.00", reports[0]);
            Assert.StartsWith("Price unavailable: site NPD1, carrier 2056NP, code 70460, modifier ", reports[1]);
            Assert.EndsWith(", found -1", reports[1]);
        }
    }
}
