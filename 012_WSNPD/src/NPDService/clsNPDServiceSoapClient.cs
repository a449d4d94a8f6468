namespace WSNPD.NPDService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class clsNPDServiceSoapClient : System.ServiceModel.ClientBase<clsNPDServiceSoap>, clsNPDServiceSoap {
        
        public clsNPDServiceSoapClient() {
        }
        
        public clsNPDServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public clsNPDServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public clsNPDServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public clsNPDServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        WSNPD.NPDService.GetExpectedAllowedAmountResponse WSNPD.NPDService.clsNPDServiceSoap.GetExpectedAllowedAmount(WSNPD.NPDService.GetExpectedAllowedAmountRequest request) {
            return base.Channel.GetExpectedAllowedAmount(request);
        }
        
        public string GetExpectedAllowedAmount(string ClientID, string INSCO, string HospitalGrpNum, string SiteCode, System.Nullable<System.DateTime> DOS, string ChargeCPTCode, string ChargeModifier1) {
            WSNPD.NPDService.GetExpectedAllowedAmountRequest inValue = new WSNPD.NPDService.GetExpectedAllowedAmountRequest();
            inValue.Body = new WSNPD.NPDService.GetExpectedAllowedAmountRequestBody();
            inValue.Body.ClientID = ClientID;
            inValue.Body.INSCO = INSCO;
            inValue.Body.HospitalGrpNum = HospitalGrpNum;
            inValue.Body.SiteCode = SiteCode;
            inValue.Body.DOS = DOS;
            inValue.Body.ChargeCPTCode = ChargeCPTCode;
            inValue.Body.ChargeModifier1 = ChargeModifier1;
            WSNPD.NPDService.GetExpectedAllowedAmountResponse retVal = ((WSNPD.NPDService.clsNPDServiceSoap)(this)).GetExpectedAllowedAmount(inValue);
            return retVal.Body.GetExpectedAllowedAmountResult;
        }
    }
}
