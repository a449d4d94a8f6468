/*
 * Tests that load studies from the shared server fixture through DataStore and check what UILib's
 * managers and helpers derive from them. The first test builds an insurance eligibility request,
 * the second sets the verification and pre-cert flags, and the third refetches a worklist row.
 * FetchWorklist acts as the load method that the worklist DataSet records and the refetch replays.
 * Its filters choose among the fixed keys 3, 5 and 7.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UILib.Helpers;
using UILib.Managers;
using WCFClient;
using WCFClient.ServiceReference;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// Jobs run on the DataSets exactly as WCFClient gets them from the server's data.
    /// </summary>
    [Collection("RisServer")]
    public class DataSetTests
    {
        /// <summary>
        /// Takes the collection's fixture but does not keep it, because these tests reach the
        /// server only through DataStore.
        /// </summary>
        public DataSetTests(RisServerFixture aServer)
        {
        }

        /// <summary>
        /// Fetches a whole study by the text of its key with the retrieve-study action, passing
        /// this machine's name.
        /// </summary>
        private static StudyContainer Load(int aStudyKey)
        {
            return DataStore.GetStudyDataByKey(ActionTypesMainAction.RetrieveStudy, FillBy.StudyKey, aStudyKey.ToString(), null, false, Environment.MachineName);
        }

        [Fact]
        public void EligibilityRequestIsBuiltForTheServedInsurance()
        {
            StudyContainer wContainer = Load(501);

            // Only the patient's first insurance row is passed. The two Single calls then require
            // exactly one request DataSet holding exactly one request row.
            var wRequests = InsuranceEligibilityManager.GetRequestDataSets(wContainer, wContainer.patient.c_patient_insurance[0]);

            var wRequest = wRequests.Single().c_eligibility_request.Single();
            Assert.Equal("2056BC", wRequest["carrier_code"]);
            Assert.Equal("Eligible", wRequest["processing_engine"]);
            Assert.Equal("1234567893", wRequest["npi"]);
            Assert.Equal("XBP100200", wRequest["member_id"]);
        }

        [Fact]
        public void PreCertIsRequiredForTheMrItemUnderTheCarriersContract()
        {
            StudyContainer wContainer = Load(502);

            // The assertions require this call to mark the visit as Required and to mark only the
            // item billed as 70551 as needing pre-cert, while the item billed as 74160 stays "N".
            IVTHelper.SetIVAndPreCertRequired(wContainer, true, null);

            Assert.Equal("Required", wContainer.visit.c_visit[0]["insurance_verification_status"]);
            Assert.Equal("Required", wContainer.order.c_order_item_certification.Single(x => x.billing_code == "70551").pre_cert_status);
            Assert.Equal("N", wContainer.order.c_order_item_certification.Single(x => x.billing_code == "74160").pre_cert_status);
        }

        /// <summary>
        /// Serves those of the worklist rows 3, 5 and 7 that meet every filter.
        /// </summary>
        public static DataContainer FetchWorklist(GridWSColumnFilter[] aFilters)
        {
            var wData = new DataSet();
            DataTable wTable = wData.Tables.Add("c_client_worklist");
            wTable.Columns.Add("worklist_item_key", typeof(int));
            foreach (int wKey in new[] { 3, 5, 7 })
            {
                // A key is kept only if every filter has some value that matches it: an equal
                // match for Equal, otherwise key >= value. For example, Equal 5 keeps only 5, a
                // non-Equal filter of 5 keeps 5 and 7, and an empty filter array keeps all three
                // keys, because All is true on no filters.
                if (aFilters.All(f => f.Values.Cast<int>().Any(v => f.Operation == Operation.Equal ? wKey == v : wKey >= v)))
                {
                    wTable.Rows.Add(wKey);
                }
            }
            return new DataContainer { Data = wData };
        }

        [Fact]
        public void WorklistRowIsRefetchedByItsOwnKey()
        {
            var wWorklist = new DataSet();
            DataTable wTable = wWorklist.Tables.Add("c_client_worklist");
            // The primary key on worklist_item_key lets the refetched rows be matched by their
            // key.
            wTable.PrimaryKey = new[] { wTable.Columns.Add("worklist_item_key", typeof(int)) };
            // The load's method and arguments, which the refetch replays for the rows' keys.
            wWorklist.ExtendedProperties["params"] = new object[] { typeof(DataSetTests).GetMethod("FetchWorklist"), new object[] { new GridWSColumnFilter[0] } };
            DataRow wRow = wTable.Rows.Add(5);

            // Only the row with key 5 is passed. The stored call has no filters and on its own
            // would serve 3, 5 and 7, so the single-key result shows that the refetch narrows the
            // replay to the given rows' keys.
            DataSet wCurrent = DataHelper.GetCurrentWLRows(new List<DataRow> { wRow }, false);

            Assert.Equal(new[] { 5 }, wCurrent.Tables[0].Rows.Cast<DataRow>().Select(x => (int)x["worklist_item_key"]).ToArray());
        }
    }
}
