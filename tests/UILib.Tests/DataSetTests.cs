using System;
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
        /// Taking the fixture makes xUnit set up the shared server before these tests; nothing else
        /// is needed from it.
        /// </summary>
        public DataSetTests(RisServerFixture aServer)
        {
        }

        /// <summary>
        /// Loads through the same DataStore call the client uses, so the jobs get server-shaped
        /// DataSets.
        /// </summary>
        private static StudyContainer Load(int aStudyKey)
        {
            return DataStore.GetStudyDataByKey(ActionTypesMainAction.RetrieveStudy, FillBy.StudyKey, aStudyKey.ToString(), null, false, Environment.MachineName);
        }

        [Fact]
        public void EligibilityRequestIsBuiltForTheServedInsurance()
        {
            StudyContainer wContainer = Load(501);

            var wRequests = InsuranceEligibilityManager.GetRequestDataSets(wContainer, wContainer.patient.c_patient_insurance[0]);

            // Single requires exactly one request set, holding one request row, for this
            // insurance.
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

            IVTHelper.SetIVAndPreCertRequired(wContainer, true, null);

            Assert.Equal("Required", wContainer.visit.c_visit[0]["insurance_verification_status"]);
            Assert.Equal("Required", wContainer.order.c_order_item_certification.Single(x => x.billing_code == "70551").pre_cert_status);
            // Under the same contract the 74160 item stays "N", so only 70551 needs pre-cert.
            Assert.Equal("N", wContainer.order.c_order_item_certification.Single(x => x.billing_code == "74160").pre_cert_status);
        }
    }
}
