/*
 * Adds convenience wrappers to a WCF client for a report server SOAP interface. Each public
 * overload packs a TrustedUserHeader into a request message, calls the explicit interface member,
 * which forwards to base.Channel, and unpacks the response. OpenAsync and CloseAsync turn the
 * communication object's Begin/End pairs into tasks. Two private helpers map an
 * EndpointConfiguration value to a binding and an address, with SOAP 1.1 using BasicHttpBinding
 * and SOAP 1.2 a custom text-over-HTTP binding. Any other value throws InvalidOperationException.
 */
namespace ReportServer {
    
    
    public partial class ReportingService2010SoapClient : System.ServiceModel.ClientBase<ReportingService2010Soap>, ReportingService2010Soap {
        
        /// <summary>
        /// Returns the channel's task directly. The response message is not unpacked, unlike the
        /// synchronous overload.
        /// </summary>
        public System.Threading.Tasks.Task<GetSystemPermissionsResponse> GetSystemPermissionsAsync(TrustedUserHeader TrustedUserHeader) {
            GetSystemPermissionsRequest inValue = new GetSystemPermissionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportingService2010Soap)(this)).GetSystemPermissionsAsync(inValue);
        }
        
        /// <summary>
        /// The explicit implementation is hidden from normal IntelliSense and only forwards the
        /// request message to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ListSecurityScopesResponse ReportingService2010Soap.ListSecurityScopes(ListSecurityScopesRequest request) {
            return base.Channel.ListSecurityScopes(request);
        }
        
        /// <summary>
        /// Returns the server info header and passes the scope names back through the out
        /// parameter.
        /// </summary>
        public ServerInfoHeader ListSecurityScopes(TrustedUserHeader TrustedUserHeader, out string[] ListSecurityScopesResult) {
            ListSecurityScopesRequest inValue = new ListSecurityScopesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            ListSecurityScopesResponse retVal = ((ReportingService2010Soap)(this)).ListSecurityScopes(inValue);
            ListSecurityScopesResult = retVal.ListSecurityScopesResult;
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ListSecurityScopesResponse> ReportingService2010Soap.ListSecurityScopesAsync(ListSecurityScopesRequest request) {
            return base.Channel.ListSecurityScopesAsync(request);
        }
        
        /// <summary>
        /// Builds the request message the same way as the synchronous overload.
        /// </summary>
        public System.Threading.Tasks.Task<ListSecurityScopesResponse> ListSecurityScopesAsync(TrustedUserHeader TrustedUserHeader) {
            ListSecurityScopesRequest inValue = new ListSecurityScopesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportingService2010Soap)(this)).ListSecurityScopesAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            // FromAsync wraps BeginOpen/EndOpen with no callback or state, so the task completes
            // when EndOpen returns.
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.ReportingService2010Soap)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                // Buffer, message-size and reader-quota limits are raised to their maximums so
                // large responses are not rejected by the default quotas.
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                // Allowing cookies lets the binding keep cookies the server sets across calls.
                result.AllowCookies = true;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.ReportingService2010Soap12)) {
                System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
                System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                // A SOAP 1.2 envelope without WS-Addressing headers, carried over plain HTTP by
                // the transport element added next.
                textBindingElement.MessageVersion = System.ServiceModel.Channels.MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, System.ServiceModel.Channels.AddressingVersion.None);
                result.Elements.Add(textBindingElement);
                System.ServiceModel.Channels.HttpTransportBindingElement httpBindingElement = new System.ServiceModel.Channels.HttpTransportBindingElement();
                httpBindingElement.AllowCookies = true;
                httpBindingElement.MaxBufferSize = int.MaxValue;
                httpBindingElement.MaxReceivedMessageSize = 2147483647;
                result.Elements.Add(httpBindingElement);
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.ReportingService2010Soap)) {
                return new System.ServiceModel.EndpointAddress("http://localhost:86/ReportServer/ReportService2010.asmx");
            }
            if ((endpointConfiguration == EndpointConfiguration.ReportingService2010Soap12)) {
                // Both configurations use the same address; only the binding built above differs.
                return new System.ServiceModel.EndpointAddress("http://localhost:86/ReportServer/ReportService2010.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        /// <summary>
        /// Chooses the binding and address pair returned by the helpers above.
        /// </summary>
        public enum EndpointConfiguration {
            
            ReportingService2010Soap,
            
            ReportingService2010Soap12,
        }
    }
}
