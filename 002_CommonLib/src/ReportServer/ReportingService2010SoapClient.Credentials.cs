/*
 * On Mono, attaches an endpoint behavior that holds the client's ClientCredentials by reference.
 * When the client runtime is applied, that behavior copies the Windows credential into the
 * UserName credential. Callers can therefore set ClientCredentials.Windows.ClientCredential on
 * either runtime, and on .NET the hook adds nothing.
 */
namespace ReportServer
{
    public partial class ReportingService2010SoapClient
    {
        /// <summary>
        /// Under Mono the HTTP channel takes the credential for Ntlm (and Basic, Digest, Negotiate)
        /// transport authentication from ClientCredentials.UserName, where .NET takes it from
        /// ClientCredentials.Windows.ClientCredential: hand the Windows one on when the channel opens.
        /// </summary>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials)
        {
            // Mono is detected by whether the Mono.Runtime type can be found; on .NET the lookup
            // returns null.
            if (System.Type.GetType("Mono.Runtime") != null)
            {
                serviceEndpoint.Behaviors.Add(new WindowsToUserNameCredential(clientCredentials));
            }
        }

        private class WindowsToUserNameCredential : System.ServiceModel.Description.IEndpointBehavior
        {
            /// <summary>
            /// This is the same ClientCredentials instance the client exposes, so credentials set
            /// after construction are still seen when the behavior applies.
            /// </summary>
            private readonly System.ServiceModel.Description.ClientCredentials mCredentials;

            public WindowsToUserNameCredential(System.ServiceModel.Description.ClientCredentials aCredentials)
            {
                mCredentials = aCredentials;
            }

            public void ApplyClientBehavior(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.ClientRuntime clientRuntime)
            {
                System.Net.NetworkCredential wCredential = mCredentials.Windows.ClientCredential;
                // A UserName that is already set is kept and never overwritten. Nothing is copied
                // when the Windows credential is null or has no user name.
                if (string.IsNullOrEmpty(mCredentials.UserName.UserName) && wCredential != null && !string.IsNullOrEmpty(wCredential.UserName))
                {
                    mCredentials.UserName.UserName = string.IsNullOrEmpty(wCredential.Domain) ? wCredential.UserName : wCredential.Domain + "\\" + wCredential.UserName;
                    mCredentials.UserName.Password = wCredential.Password;
                }
            }

            /// <summary>
            /// These members are left empty because only the client runtime setup is changed.
            /// </summary>
            public void AddBindingParameters(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters) { }
            public void ApplyDispatchBehavior(System.ServiceModel.Description.ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.EndpointDispatcher endpointDispatcher) { }
            public void Validate(System.ServiceModel.Description.ServiceEndpoint endpoint) { }
        }
    }
}
