/*
 * Runs the client's data-store calls against the in-process server shared through the "RisServer"
 * xUnit collection. Lookup DataSets are fetched once and then served from a cache. Operation
 * arguments and results cross the wire. Inactive carriers are merged into the carrier lookup by
 * code. A service fault reaches the caller as a FaultException.
 */
using System;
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
            // The second generic call returns the same instance, so the first call cached it. The
            // by-name overload reaches that same cache entry through its Data property.
            Assert.Same(wModalities, DataStoreBase.GetLookupDataSet<Modality>());
            Assert.Same(wModalities, DataStoreBase.GetLookupDataSet("Modality").Data);
            // Passing true returns a different instance, so the flag bypasses the cached DataSet.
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
            // The cached lookup starts without the inactive carrier, so the row found below can
            // only come from InitCarriersByCarrierCode.
            Assert.Null(wCarriers.l_carrier.FindBycarrier_code("0777OLD"));

            Carrier.InitCarriersByCarrierCode(wCarriers, new string[] { "0777OLD", "2056BC" });

            Assert.Equal("900", wCarriers.l_carrier.FindBycarrier_code("0777OLD").alternate_usual_and_customary_ins_number);
        }

        [Fact]
        public void ServiceFaultReachesTheCallerWithoutRetry()
        {
            Assert.ThrowsAny<FaultException>(() => DataStore.GetLookupData("NoSuchDataSet"));
        }
    }
}
