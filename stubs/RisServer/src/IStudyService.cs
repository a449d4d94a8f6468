// Stand-in for the application server's service contract, as WCFClient's StudyServiceClient calls
// it; DataSets travel untyped here and are read into the client's typed DataSets.
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RisServer
{
    [ServiceContract(Name = "IStudyService", Namespace = "http://tempuri.org/")]
    public interface IStudyService
    {
        [OperationContract]
        DataSet GetLookupData(string aDataSetName);

        [OperationContract]
        DateTimeOffsetValue GetLookupDataLastUpdated(string aDataSetName);

        [OperationContract]
        DataSet FindCarriersByCarrierCode(string[] aCarrierCodes);

        [OperationContract]
        string GetFeeValue(string aSite, string aCarrierCode, string aBillingCode, string aModifier, DateTime aDOS);

        [OperationContract]
        void ReportPriceUnavailable(int aEligibilityRequestKey, string aSiteCode, string aCarrierCode, string aBillingCode, string aModifier, decimal aFoundCost);
    }

    /// <summary>
    /// A DateTimeOffset in the service's wire form: local time and offset in minutes.
    /// </summary>
    [DataContract(Name = "DateTimeOffset", Namespace = "http://schemas.datacontract.org/2004/07/System")]
    public struct DateTimeOffsetValue
    {
        [DataMember(IsRequired = true)]
        public DateTime DateTime { get; set; }

        [DataMember(IsRequired = true)]
        public short OffsetMinutes { get; set; }

        public static DateTimeOffsetValue From(DateTimeOffset aValue)
        {
            return new DateTimeOffsetValue() { DateTime = aValue.DateTime, OffsetMinutes = (short)aValue.Offset.TotalMinutes };
        }
    }
}
