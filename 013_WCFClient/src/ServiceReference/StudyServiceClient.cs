namespace WCFClient.ServiceReference {
    using System;
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference.IStudyService")]
    public interface IStudyService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetLookupData", ReplyAction="http://tempuri.org/IStudyService/GetLookupDataResponse")]
        System.Data.DataSet GetLookupData(string aDataSetName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetLookupDataLastUpdated", ReplyAction="http://tempuri.org/IStudyService/GetLookupDataLastUpdatedResponse")]
        WCFClient.ServiceReference.DateTimeOffset GetLookupDataLastUpdated(string aDataSetName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/FindCarriersByCarrierCode", ReplyAction="http://tempuri.org/IStudyService/FindCarriersByCarrierCodeResponse")]
        WCFClient.ServiceReference.Carrier FindCarriersByCarrierCode(string[] aCarrierCodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetFeeValue", ReplyAction="http://tempuri.org/IStudyService/GetFeeValueResponse")]
        string GetFeeValue(string aSite, string aCarrierCode, string aBillingCode, string aModifier, System.DateTime aDOS);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/ReportPriceUnavailable", ReplyAction="http://tempuri.org/IStudyService/ReportPriceUnavailableResponse")]
        void ReportPriceUnavailable(int aEligibilityRequestKey, string aSiteCode, string aCarrierCode, string aBillingCode, string aModifier, decimal aFoundCost);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IStudyServiceChannel : WCFClient.ServiceReference.IStudyService, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class StudyServiceClient : System.ServiceModel.ClientBase<WCFClient.ServiceReference.IStudyService>, WCFClient.ServiceReference.IStudyService {
        
        public StudyServiceClient() {
        }
        
        public StudyServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public StudyServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public StudyServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public StudyServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Data.DataSet GetLookupData(string aDataSetName) {
            return base.Channel.GetLookupData(aDataSetName);
        }
        
        public WCFClient.ServiceReference.DateTimeOffset GetLookupDataLastUpdated(string aDataSetName) {
            return base.Channel.GetLookupDataLastUpdated(aDataSetName);
        }
        
        public WCFClient.ServiceReference.Carrier FindCarriersByCarrierCode(string[] aCarrierCodes) {
            return base.Channel.FindCarriersByCarrierCode(aCarrierCodes);
        }
        
        public string GetFeeValue(string aSite, string aCarrierCode, string aBillingCode, string aModifier, System.DateTime aDOS) {
            return base.Channel.GetFeeValue(aSite, aCarrierCode, aBillingCode, aModifier, aDOS);
        }
        
        public void ReportPriceUnavailable(int aEligibilityRequestKey, string aSiteCode, string aCarrierCode, string aBillingCode, string aModifier, decimal aFoundCost) {
            base.Channel.ReportPriceUnavailable(aEligibilityRequestKey, aSiteCode, aCarrierCode, aBillingCode, aModifier, aFoundCost);
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DateTimeOffset", Namespace="http://schemas.datacontract.org/2004/07/System")]
    [System.SerializableAttribute()]
    public partial struct DateTimeOffset : System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.DateTime DateTimeField;
        
        private short OffsetMinutesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime DateTime {
            get {
                return this.DateTimeField;
            }
            set {
                this.DateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short OffsetMinutes {
            get {
                return this.OffsetMinutesField;
            }
            set {
                this.OffsetMinutesField = value;
            }
        }
    }
}
