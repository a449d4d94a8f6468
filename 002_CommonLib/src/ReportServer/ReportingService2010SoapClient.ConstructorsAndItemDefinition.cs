/*
 * Wraps the ReportingService2010Soap channel. Each explicit interface member passes its request
 * object unchanged to base.Channel. The public GetItemDefinition overload builds the request from
 * separate arguments and unpacks the response. Both constructors end by calling ConfigureEndpoint,
 * so any endpoint behaviors it adds are attached before the channel is first used.
 */
namespace ReportServer
{
    public partial class ReportingService2010SoapClient : System.ServiceModel.ClientBase<ReportServer.ReportingService2010Soap>, ReportServer.ReportingService2010Soap
    {

        /// <summary>
        /// Implement this partial method to configure the service endpoint.
        /// </summary>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials);

        /// <summary>
        /// Binding and address are both resolved from the same endpointConfiguration value before
        /// the base constructor runs.
        /// </summary>
        public ReportingService2010SoapClient(EndpointConfiguration endpointConfiguration) :
                base(ReportingService2010SoapClient.GetBindingForEndpoint(endpointConfiguration), ReportingService2010SoapClient.GetEndpointAddress(endpointConfiguration))
        {
            // Names the endpoint after the enum member's name, as ToString returns it.
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public ReportingService2010SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
            // Same hook as the other constructor, so a caller-supplied binding still gets whatever
            // behaviors ConfigureEndpoint adds.
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetItemDefinitionResponse ReportServer.ReportingService2010Soap.GetItemDefinition(ReportServer.GetItemDefinitionRequest request)
        {
            return base.Channel.GetItemDefinition(request);
        }

        /// <summary>
        /// Out-parameter form: Definition receives the item's bytes from the response, and the
        /// response's server info header is the return value.
        /// </summary>
        public ReportServer.ServerInfoHeader GetItemDefinition(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, out byte[] Definition)
        {
            ReportServer.GetItemDefinitionRequest inValue = new ReportServer.GetItemDefinitionRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            // The cast is needed to reach the explicit interface implementation, which forwards to
            // base.Channel.
            ReportServer.GetItemDefinitionResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetItemDefinition(inValue);
            Definition = retVal.Definition;
            return retVal.ServerInfoHeader;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.GetItemDefinitionResponse> ReportServer.ReportingService2010Soap.GetItemDefinitionAsync(ReportServer.GetItemDefinitionRequest request)
        {
            // The task-based variant does no unpacking, so callers read Definition and
            // ServerInfoHeader from the response themselves.
            return base.Channel.GetItemDefinitionAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.SetDataSourceContentsResponse ReportServer.ReportingService2010Soap.SetDataSourceContents(ReportServer.SetDataSourceContentsRequest request)
        {
            // The caller builds the request object, and the response comes back as the channel
            // returns it.
            return base.Channel.SetDataSourceContents(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetDataSourceContentsResponse> ReportServer.ReportingService2010Soap.SetDataSourceContentsAsync(ReportServer.SetDataSourceContentsRequest request)
        {
            return base.Channel.SetDataSourceContentsAsync(request);
        }
    }
}
