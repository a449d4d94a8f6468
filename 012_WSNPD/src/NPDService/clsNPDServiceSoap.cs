namespace WSNPD.NPDService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="NPDService.clsNPDServiceSoap")]
    public interface clsNPDServiceSoap {
        
        // CODEGEN: Generating message contract since element name ClientID from namespace http://tempuri.org/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetExpectedAllowedAmount", ReplyAction="*")]
        WSNPD.NPDService.GetExpectedAllowedAmountResponse GetExpectedAllowedAmount(WSNPD.NPDService.GetExpectedAllowedAmountRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetExpectedAllowedAmountRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetExpectedAllowedAmount", Namespace="http://tempuri.org/", Order=0)]
        public WSNPD.NPDService.GetExpectedAllowedAmountRequestBody Body;
        
        public GetExpectedAllowedAmountRequest() {
        }
            }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetExpectedAllowedAmountRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ClientID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string INSCO;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string HospitalGrpNum;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string SiteCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Nullable<System.DateTime> DOS;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ChargeCPTCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string ChargeModifier1;
        
        public GetExpectedAllowedAmountRequestBody() {
        }
            }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetExpectedAllowedAmountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetExpectedAllowedAmountResponse", Namespace="http://tempuri.org/", Order=0)]
        public WSNPD.NPDService.GetExpectedAllowedAmountResponseBody Body;
        
        public GetExpectedAllowedAmountResponse() {
        }
            }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetExpectedAllowedAmountResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetExpectedAllowedAmountResult;
        
        public GetExpectedAllowedAmountResponseBody() {
        }
            }
}
