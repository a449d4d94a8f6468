using System;
using System.Data;
using System.IO;
using System.Net;
using System.Security;
using System.ServiceModel;
using WCFClient.ServiceReference;
using Xunit;

namespace WCFClient.Tests
{
    [Collection("RisServer")]
    public class DataStoreTests
    {
        [Fact]
        public void LookupDataSetIsFetchedFromTheServerOnceAndThenCached()
        {
            Modality wModalities = DataStoreBase.GetLookupDataSet<Modality>();

            Assert.Equal("NORTH", wModalities.l_modality.FindBymodality_code("US2").site_code);
            Assert.Same(wModalities, DataStoreBase.GetLookupDataSet<Modality>());
            Assert.Same(wModalities, DataStoreBase.GetLookupDataSet("Modality").Data);
            Assert.NotSame(wModalities, DataStoreBase.GetLookupDataSet<Modality>(true));
        }

        [Fact]
        public void OperationArgumentsReachTheServerAndItsResultComesBack()
        {
            // The MRI code has one fee until 2024 and another from then on.
            Assert.Equal("610.00", DataStore.GetFeeValue("MAIN", "2056BC", "70551", "0", new DateTime(2023, 6, 1)));
            Assert.Null(DataStore.GetFeeValue("NORTH", "2056BC", "70551", "0", new DateTime(2023, 6, 1)));
        }

        [Fact]
        public void InactiveCarriersAreAddedToTheCarrierLookupByCode()
        {
            Carrier wCarriers = DataStoreBase.GetLookupDataSet<Carrier>();
            Assert.Null(wCarriers.l_carrier.FindBycarrier_code("0777OLD"));

            Carrier.InitCarriersByCarrierCode(wCarriers, new string[] { "0777OLD", "2056BC" });

            Assert.Equal("900", wCarriers.l_carrier.FindBycarrier_code("0777OLD").alternate_usual_and_customary_ins_number);
        }

        [Fact]
        public void ServiceFaultReachesTheCallerWithoutRetry()
        {
            Assert.ThrowsAny<FaultException>(() => DataStore.GetLookupData("NoSuchDataSet"));
        }

        [Fact]
        public void CredentialsAreAppliedToTheClients()
        {
            SecureString wPassword = new SecureString();
            foreach (char c in "secret")
            {
                wPassword.AppendChar(c);
            }
            try
            {
                DataStore.SetCredentials("tech1", wPassword);
                DataStore.GetLookupDataLastUpdated("Modality");

                StudyServiceClient wClient = (StudyServiceClient)ClientProbe.Client(typeof(StudyServiceClient));
                Assert.Equal("tech1", wClient.ClientCredentials.Windows.ClientCredential.UserName);
                Assert.Equal("secret", wClient.ClientCredentials.Windows.ClientCredential.Password);
                Assert.Equal("tech1", DataStoreBase.LoginCredentials.mNetworkCredential[typeof(StudyServiceClient)].UserName);
            }
            finally
            {
                DataStore.ResetCredentials();
            }
            Assert.Null(DataStoreBase.LoginCredentials);
        }

        private class ClientProbe : DataStoreBase
        {
            public static ICommunicationObject Client(Type aClientType)
            {
                return GetClient(aClientType);
            }
        }

        [Fact]
        public void GeneratedWrapperIsTheCommittedDataStore()
        {
            string wFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string wPath = Path.Combine(wFolder, "DataStore.cs");
            Directory.CreateDirectory(wFolder);
            try
            {
                DataStoreBase.GenerateCodeForPrimaryDataStore(wPath, "WCFClient", "DataStore", typeof(StudyServiceClient), "using WCFClient.ServiceReference;");

                string wCommitted = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataStore.committed.cs.txt"));
                Assert.Equal(wCommitted.Replace("\r\n", "\n"), File.ReadAllText(wPath).Replace("\r\n", "\n"));
            }
            finally
            {
                Directory.Delete(wFolder, true);
            }
        }
    }
}
