/*
 * Exposes the report server SOAP operations for user settings, system policies, extensions,
 * events, jobs, cache refresh plans, logon and permissions through a WCF client built on
 * ClientBase. Most operations come in two forms: an explicit interface member that takes a ready
 * request message and passes it to the channel the base class holds, and a public overload that
 * takes the message fields as separate arguments. That overload copies its arguments into a new
 * request object and calls the explicit member through a cast of this to the service interface, so
 * each such overload reaches the channel by that one path. Synchronous overloads unpack the
 * response into out parameters and return its ServerInfoHeader. Asynchronous overloads return the
 * task for the whole response message. This part keeps no state of its own between calls; the only
 * shared piece is the channel that ClientBase provides.
 */
namespace ReportServer {
    public partial class ReportingService2010SoapClient : System.ServiceModel.ClientBase<ReportServer.ReportingService2010Soap>, ReportServer.ReportingService2010Soap {
        /// <summary>
        /// The Advanced EditorBrowsable setting keeps this request-message form out of default
        /// IntelliSense lists. As an explicit interface member, it can only be called through a
        /// ReportingService2010Soap reference, which is how the overload below reaches it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.SetUserSettingsResponse> ReportServer.ReportingService2010Soap.SetUserSettingsAsync(ReportServer.SetUserSettingsRequest request) {
            // The channel's task is returned as it is, with no await here, so its completion and
            // any fault are seen by whoever awaits it.
            return base.Channel.SetUserSettingsAsync(request);
        }
        
        /// <summary>
        /// Builds a SetUserSettingsRequest from the two arguments and sends it. Both values are
        /// stored as given, so a null header or a null property array goes into the request
        /// unchanged; this overload makes no checks of its own.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.SetUserSettingsResponse> SetUserSettingsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, ReportServer.Property[] Properties) {
            ReportServer.SetUserSettingsRequest inValue = new ReportServer.SetUserSettingsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Properties = Properties;
            // The cast is needed because the request-taking SetUserSettingsAsync is an explicit
            // interface member and can't be named through the class type. Without the cast, this
            // call would not bind to the member that forwards to the channel.
            return ((ReportServer.ReportingService2010Soap)(this)).SetUserSettingsAsync(inValue);
        }
        
        /// <summary>
        /// Sends a complete GetUserSettingsRequest to the channel. It is the point where the
        /// synchronous user-settings read leaves the client.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetUserSettingsResponse ReportServer.ReportingService2010Soap.GetUserSettings(ReportServer.GetUserSettingsRequest request) {
            return base.Channel.GetUserSettings(request);
        }
        
        /// <summary>
        /// The caller names properties in Properties. After the call, Values holds the array taken
        /// from the response, and the return value is the response's ServerInfoHeader. If two
        /// properties are asked for, Values is whatever array the server put in the response; the
        /// method doesn't match it against the request or check its length.
        /// </summary>
        public ReportServer.ServerInfoHeader GetUserSettings(ReportServer.TrustedUserHeader TrustedUserHeader, ReportServer.Property[] Properties, out ReportServer.Property[] Values) {
            ReportServer.GetUserSettingsRequest inValue = new ReportServer.GetUserSettingsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Properties = Properties;
            // Blocks until the channel returns or throws. Nothing is caught here, so a
            // communication or SOAP fault goes straight to the caller, and the out parameter is
            // then never seen as assigned.
            ReportServer.GetUserSettingsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetUserSettings(inValue);
            // Values gets the response's array reference itself, not a copy.
            Values = retVal.Values;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Async form of the request-message read. It forwards to the channel without touching the
        /// request.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.GetUserSettingsResponse> ReportServer.ReportingService2010Soap.GetUserSettingsAsync(ReportServer.GetUserSettingsRequest request) {
            return base.Channel.GetUserSettingsAsync(request);
        }
        
        /// <summary>
        /// Unlike the synchronous read, this has no out parameter. The awaited
        /// GetUserSettingsResponse carries both Values and ServerInfoHeader, and the caller reads
        /// them from it.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.GetUserSettingsResponse> GetUserSettingsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, ReportServer.Property[] Properties) {
            ReportServer.GetUserSettingsRequest inValue = new ReportServer.GetUserSettingsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Properties = Properties;
            return ((ReportServer.ReportingService2010Soap)(this)).GetUserSettingsAsync(inValue);
        }
        
        /// <summary>
        /// Sends a complete SetSystemPoliciesRequest through the channel and returns the raw
        /// response message.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.SetSystemPoliciesResponse ReportServer.ReportingService2010Soap.SetSystemPolicies(ReportServer.SetSystemPoliciesRequest request) {
            return base.Channel.SetSystemPolicies(request);
        }
        
        /// <summary>
        /// Sends the given policy array to the server as one request. The caller gets back only the
        /// ServerInfoHeader; no other part of the response is read here.
        /// </summary>
        public ReportServer.ServerInfoHeader SetSystemPolicies(ReportServer.TrustedUserHeader TrustedUserHeader, ReportServer.Policy[] Policies) {
            ReportServer.SetSystemPoliciesRequest inValue = new ReportServer.SetSystemPoliciesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Policies = Policies;
            // Nothing is caught, so a fault from the server surfaces as an exception before the
            // header is read.
            ReportServer.SetSystemPoliciesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetSystemPolicies(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.SetSystemPoliciesResponse> ReportServer.ReportingService2010Soap.SetSystemPoliciesAsync(ReportServer.SetSystemPoliciesRequest request) {
            return base.Channel.SetSystemPoliciesAsync(request);
        }
        
        /// <summary>
        /// Async form of the policy write. The task yields the full SetSystemPoliciesResponse, and
        /// the caller takes the header from it.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.SetSystemPoliciesResponse> SetSystemPoliciesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, ReportServer.Policy[] Policies) {
            ReportServer.SetSystemPoliciesRequest inValue = new ReportServer.SetSystemPoliciesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.Policies = Policies;
            return ((ReportServer.ReportingService2010Soap)(this)).SetSystemPoliciesAsync(inValue);
        }
        
        /// <summary>
        /// Passes the GetSystemPoliciesRequest to the channel unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetSystemPoliciesResponse ReportServer.ReportingService2010Soap.GetSystemPolicies(ReportServer.GetSystemPoliciesRequest request) {
            return base.Channel.GetSystemPolicies(request);
        }
        
        /// <summary>
        /// The request carries only the header. The policies come back through the out parameter,
        /// and the ServerInfoHeader is the return value.
        /// </summary>
        public ReportServer.ServerInfoHeader GetSystemPolicies(ReportServer.TrustedUserHeader TrustedUserHeader, out ReportServer.Policy[] Policies) {
            ReportServer.GetSystemPoliciesRequest inValue = new ReportServer.GetSystemPoliciesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            ReportServer.GetSystemPoliciesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetSystemPolicies(inValue);
            // The same array reference held by the response is handed to the caller.
            Policies = retVal.Policies;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Async request-message form that forwards to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.GetSystemPoliciesResponse> ReportServer.ReportingService2010Soap.GetSystemPoliciesAsync(ReportServer.GetSystemPoliciesRequest request) {
            return base.Channel.GetSystemPoliciesAsync(request);
        }
        
        /// <summary>
        /// Async policy read that returns the whole response. Policies must be read from the
        /// awaited GetSystemPoliciesResponse, because there is no out parameter here.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.GetSystemPoliciesResponse> GetSystemPoliciesAsync(ReportServer.TrustedUserHeader TrustedUserHeader) {
            ReportServer.GetSystemPoliciesRequest inValue = new ReportServer.GetSystemPoliciesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportServer.ReportingService2010Soap)(this)).GetSystemPoliciesAsync(inValue);
        }
        
        /// <summary>
        /// Sends the ListExtensionsRequest straight to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListExtensionsResponse ReportServer.ReportingService2010Soap.ListExtensions(ReportServer.ListExtensionsRequest request) {
            return base.Channel.ListExtensions(request);
        }
        
        /// <summary>
        /// The ExtensionType string is put into the request as given, and the server's Extension
        /// array comes back through the out parameter. A null or empty ExtensionType is not checked
        /// here; the server alone decides what it means.
        /// </summary>
        public ReportServer.ServerInfoHeader ListExtensions(ReportServer.TrustedUserHeader TrustedUserHeader, string ExtensionType, out ReportServer.Extension[] Extensions) {
            ReportServer.ListExtensionsRequest inValue = new ReportServer.ListExtensionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ExtensionType = ExtensionType;
            // Blocking call through the explicit member. The out value is assigned only once this
            // returns normally.
            ReportServer.ListExtensionsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListExtensions(inValue);
            Extensions = retVal.Extensions;
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.ListExtensionsResponse> ReportServer.ReportingService2010Soap.ListExtensionsAsync(ReportServer.ListExtensionsRequest request) {
            // Async request-message form that forwards to the channel.
            return base.Channel.ListExtensionsAsync(request);
        }
        
        /// <summary>
        /// Same inputs as the synchronous listing, but the Extensions array stays inside the
        /// awaited response.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.ListExtensionsResponse> ListExtensionsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ExtensionType) {
            ReportServer.ListExtensionsRequest inValue = new ReportServer.ListExtensionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ExtensionType = ExtensionType;
            return ((ReportServer.ReportingService2010Soap)(this)).ListExtensionsAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the ListExtensionTypesRequest to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListExtensionTypesResponse ReportServer.ReportingService2010Soap.ListExtensionTypes(ReportServer.ListExtensionTypesRequest request) {
            return base.Channel.ListExtensionTypes(request);
        }
        
        /// <summary>
        /// The header is the only input. The string array of extension types is copied out from the
        /// response's ListExtensionTypesResult.
        /// </summary>
        public ReportServer.ServerInfoHeader ListExtensionTypes(ReportServer.TrustedUserHeader TrustedUserHeader, out string[] ListExtensionTypesResult) {
            ReportServer.ListExtensionTypesRequest inValue = new ReportServer.ListExtensionTypesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            ReportServer.ListExtensionTypesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListExtensionTypes(inValue);
            ListExtensionTypesResult = retVal.ListExtensionTypesResult;
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.ListExtensionTypesResponse> ReportServer.ReportingService2010Soap.ListExtensionTypesAsync(ReportServer.ListExtensionTypesRequest request) {
            return base.Channel.ListExtensionTypesAsync(request);
        }
        
        /// <summary>
        /// Async form. The result array is read from the awaited ListExtensionTypesResponse.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.ListExtensionTypesResponse> ListExtensionTypesAsync(ReportServer.TrustedUserHeader TrustedUserHeader) {
            ReportServer.ListExtensionTypesRequest inValue = new ReportServer.ListExtensionTypesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportServer.ReportingService2010Soap)(this)).ListExtensionTypesAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the ListEventsRequest to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListEventsResponse ReportServer.ReportingService2010Soap.ListEvents(ReportServer.ListEventsRequest request) {
            return base.Channel.ListEvents(request);
        }
        
        /// <summary>
        /// Returns the server's Event array through the out parameter and the ServerInfoHeader as
        /// the result. The request needs nothing but the header.
        /// </summary>
        public ReportServer.ServerInfoHeader ListEvents(ReportServer.TrustedUserHeader TrustedUserHeader, out ReportServer.Event[] Events) {
            ReportServer.ListEventsRequest inValue = new ReportServer.ListEventsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            ReportServer.ListEventsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListEvents(inValue);
            Events = retVal.Events;
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.ListEventsResponse> ReportServer.ReportingService2010Soap.ListEventsAsync(ReportServer.ListEventsRequest request) {
            return base.Channel.ListEventsAsync(request);
        }
        
        /// <summary>
        /// Async form. Events are read from the awaited response rather than from an out parameter.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.ListEventsResponse> ListEventsAsync(ReportServer.TrustedUserHeader TrustedUserHeader) {
            ReportServer.ListEventsRequest inValue = new ReportServer.ListEventsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportServer.ReportingService2010Soap)(this)).ListEventsAsync(inValue);
        }
        
        /// <summary>
        /// Sends a complete FireEventRequest through the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.FireEventResponse ReportServer.ReportingService2010Soap.FireEvent(ReportServer.FireEventRequest request) {
            return base.Channel.FireEvent(request);
        }
        
        /// <summary>
        /// Copies the event type, event data and site URL strings into the request exactly as
        /// passed, with no checks or trimming. Only the ServerInfoHeader is read from the response.
        /// </summary>
        public ReportServer.ServerInfoHeader FireEvent(ReportServer.TrustedUserHeader TrustedUserHeader, string EventType, string EventData, string SiteUrl) {
            ReportServer.FireEventRequest inValue = new ReportServer.FireEventRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.EventType = EventType;
            inValue.EventData = EventData;
            inValue.SiteUrl = SiteUrl;
            // A fault from the server comes up here as an exception, so a normal return means the
            // channel delivered a response.
            ReportServer.FireEventResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).FireEvent(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.FireEventResponse> ReportServer.ReportingService2010Soap.FireEventAsync(ReportServer.FireEventRequest request) {
            return base.Channel.FireEventAsync(request);
        }
        
        /// <summary>
        /// Async form of firing an event. It sets the same four request fields in the same way, and
        /// the task yields the whole FireEventResponse.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.FireEventResponse> FireEventAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string EventType, string EventData, string SiteUrl) {
            ReportServer.FireEventRequest inValue = new ReportServer.FireEventRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.EventType = EventType;
            inValue.EventData = EventData;
            inValue.SiteUrl = SiteUrl;
            return ((ReportServer.ReportingService2010Soap)(this)).FireEventAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the ListJobsRequest to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListJobsResponse ReportServer.ReportingService2010Soap.ListJobs(ReportServer.ListJobsRequest request) {
            return base.Channel.ListJobs(request);
        }
        
        /// <summary>
        /// Returns the server's Job array through the out parameter. The header is the only input.
        /// </summary>
        public ReportServer.ServerInfoHeader ListJobs(ReportServer.TrustedUserHeader TrustedUserHeader, out ReportServer.Job[] Jobs) {
            ReportServer.ListJobsRequest inValue = new ReportServer.ListJobsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            ReportServer.ListJobsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListJobs(inValue);
            Jobs = retVal.Jobs;
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.ListJobsResponse> ReportServer.ReportingService2010Soap.ListJobsAsync(ReportServer.ListJobsRequest request) {
            return base.Channel.ListJobsAsync(request);
        }
        
        /// <summary>
        /// Async form. The Jobs array stays inside the awaited ListJobsResponse.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.ListJobsResponse> ListJobsAsync(ReportServer.TrustedUserHeader TrustedUserHeader) {
            ReportServer.ListJobsRequest inValue = new ReportServer.ListJobsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportServer.ReportingService2010Soap)(this)).ListJobsAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the ListJobTypesRequest to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListJobTypesResponse ReportServer.ReportingService2010Soap.ListJobTypes(ReportServer.ListJobTypesRequest request) {
            return base.Channel.ListJobTypes(request);
        }
        
        /// <summary>
        /// The job-type names come back as a string array from the response's ListJobTypesResult.
        /// </summary>
        public ReportServer.ServerInfoHeader ListJobTypes(ReportServer.TrustedUserHeader TrustedUserHeader, out string[] ListJobTypesResult) {
            ReportServer.ListJobTypesRequest inValue = new ReportServer.ListJobTypesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            ReportServer.ListJobTypesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListJobTypes(inValue);
            ListJobTypesResult = retVal.ListJobTypesResult;
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.ListJobTypesResponse> ReportServer.ReportingService2010Soap.ListJobTypesAsync(ReportServer.ListJobTypesRequest request) {
            return base.Channel.ListJobTypesAsync(request);
        }
        
        /// <summary>
        /// Async form that returns the full ListJobTypesResponse.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.ListJobTypesResponse> ListJobTypesAsync(ReportServer.TrustedUserHeader TrustedUserHeader) {
            ReportServer.ListJobTypesRequest inValue = new ReportServer.ListJobTypesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportServer.ReportingService2010Soap)(this)).ListJobTypesAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the ListJobActionsRequest to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListJobActionsResponse ReportServer.ReportingService2010Soap.ListJobActions(ReportServer.ListJobActionsRequest request) {
            return base.Channel.ListJobActions(request);
        }
        
        /// <summary>
        /// Same shape as the job-type listing: the header goes in, a string array comes out, and
        /// the ServerInfoHeader is returned.
        /// </summary>
        public ReportServer.ServerInfoHeader ListJobActions(ReportServer.TrustedUserHeader TrustedUserHeader, out string[] ListJobActionsResult) {
            ReportServer.ListJobActionsRequest inValue = new ReportServer.ListJobActionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            ReportServer.ListJobActionsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListJobActions(inValue);
            ListJobActionsResult = retVal.ListJobActionsResult;
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.ListJobActionsResponse> ReportServer.ReportingService2010Soap.ListJobActionsAsync(ReportServer.ListJobActionsRequest request) {
            return base.Channel.ListJobActionsAsync(request);
        }
        
        /// <summary>
        /// Async form. The action names are read from the awaited response.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.ListJobActionsResponse> ListJobActionsAsync(ReportServer.TrustedUserHeader TrustedUserHeader) {
            ReportServer.ListJobActionsRequest inValue = new ReportServer.ListJobActionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportServer.ReportingService2010Soap)(this)).ListJobActionsAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the ListJobStatesRequest to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListJobStatesResponse ReportServer.ReportingService2010Soap.ListJobStates(ReportServer.ListJobStatesRequest request) {
            return base.Channel.ListJobStates(request);
        }
        
        /// <summary>
        /// Returns the job-state names as a string array through the out parameter.
        /// </summary>
        public ReportServer.ServerInfoHeader ListJobStates(ReportServer.TrustedUserHeader TrustedUserHeader, out string[] ListJobStatesResult) {
            ReportServer.ListJobStatesRequest inValue = new ReportServer.ListJobStatesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            ReportServer.ListJobStatesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListJobStates(inValue);
            ListJobStatesResult = retVal.ListJobStatesResult;
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.ListJobStatesResponse> ReportServer.ReportingService2010Soap.ListJobStatesAsync(ReportServer.ListJobStatesRequest request) {
            return base.Channel.ListJobStatesAsync(request);
        }
        
        /// <summary>
        /// Async form that returns the whole ListJobStatesResponse.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.ListJobStatesResponse> ListJobStatesAsync(ReportServer.TrustedUserHeader TrustedUserHeader) {
            ReportServer.ListJobStatesRequest inValue = new ReportServer.ListJobStatesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportServer.ReportingService2010Soap)(this)).ListJobStatesAsync(inValue);
        }
        
        /// <summary>
        /// Sends the CancelJobRequest through the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.CancelJobResponse ReportServer.ReportingService2010Soap.CancelJob(ReportServer.CancelJobRequest request) {
            return base.Channel.CancelJob(request);
        }
        
        /// <summary>
        /// JobID is passed through unchanged. The server's boolean answer lands in CancelJobResult,
        /// and the ServerInfoHeader is returned, so the caller must look at the out value to see
        /// what the server reported.
        /// </summary>
        public ReportServer.ServerInfoHeader CancelJob(ReportServer.TrustedUserHeader TrustedUserHeader, string JobID, out bool CancelJobResult) {
            ReportServer.CancelJobRequest inValue = new ReportServer.CancelJobRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.JobID = JobID;
            ReportServer.CancelJobResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).CancelJob(inValue);
            // The bool is copied from the response. Its value is whatever the server returned;
            // this code doesn't check it.
            CancelJobResult = retVal.CancelJobResult;
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.CancelJobResponse> ReportServer.ReportingService2010Soap.CancelJobAsync(ReportServer.CancelJobRequest request) {
            return base.Channel.CancelJobAsync(request);
        }
        
        /// <summary>
        /// Async form. CancelJobResult must be read from the awaited CancelJobResponse, because
        /// there is no out parameter.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.CancelJobResponse> CancelJobAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string JobID) {
            ReportServer.CancelJobRequest inValue = new ReportServer.CancelJobRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.JobID = JobID;
            return ((ReportServer.ReportingService2010Soap)(this)).CancelJobAsync(inValue);
        }
        
        /// <summary>
        /// Sends a complete CreateCacheRefreshPlanRequest through the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.CreateCacheRefreshPlanResponse ReportServer.ReportingService2010Soap.CreateCacheRefreshPlan(ReportServer.CreateCacheRefreshPlanRequest request) {
            return base.Channel.CreateCacheRefreshPlan(request);
        }
        
        /// <summary>
        /// Copies the six inputs into the request field by field. The identifier the server gives
        /// the new plan comes back in CacheRefreshPlanID. That ID is what the set, get and delete
        /// calls for cache refresh plans take later.
        /// </summary>
        public ReportServer.ServerInfoHeader CreateCacheRefreshPlan(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string Description, string EventType, string MatchData, ReportServer.ParameterValue[] Parameters, out string CacheRefreshPlanID) {
            ReportServer.CreateCacheRefreshPlanRequest inValue = new ReportServer.CreateCacheRefreshPlanRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.Description = Description;
            inValue.EventType = EventType;
            inValue.MatchData = MatchData;
            inValue.Parameters = Parameters;
            // Blocking call. If it throws, no plan ID reaches the caller.
            ReportServer.CreateCacheRefreshPlanResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).CreateCacheRefreshPlan(inValue);
            CacheRefreshPlanID = retVal.CacheRefreshPlanID;
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.CreateCacheRefreshPlanResponse> ReportServer.ReportingService2010Soap.CreateCacheRefreshPlanAsync(ReportServer.CreateCacheRefreshPlanRequest request) {
            return base.Channel.CreateCacheRefreshPlanAsync(request);
        }
        
        /// <summary>
        /// Async form. It fills the request the same way, and the new plan's ID is read from the
        /// awaited response.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.CreateCacheRefreshPlanResponse> CreateCacheRefreshPlanAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string Description, string EventType, string MatchData, ReportServer.ParameterValue[] Parameters) {
            ReportServer.CreateCacheRefreshPlanRequest inValue = new ReportServer.CreateCacheRefreshPlanRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            inValue.Description = Description;
            inValue.EventType = EventType;
            inValue.MatchData = MatchData;
            inValue.Parameters = Parameters;
            return ((ReportServer.ReportingService2010Soap)(this)).CreateCacheRefreshPlanAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the SetCacheRefreshPlanPropertiesRequest to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.SetCacheRefreshPlanPropertiesResponse ReportServer.ReportingService2010Soap.SetCacheRefreshPlanProperties(ReportServer.SetCacheRefreshPlanPropertiesRequest request) {
            return base.Channel.SetCacheRefreshPlanProperties(request);
        }
        
        /// <summary>
        /// Names the plan by CacheRefreshPlanID and sends the new description, event type, match
        /// data and parameters. Each value is stored as given, so a null passes through and the
        /// server decides what it means.
        /// </summary>
        public ReportServer.ServerInfoHeader SetCacheRefreshPlanProperties(ReportServer.TrustedUserHeader TrustedUserHeader, string CacheRefreshPlanID, string Description, string EventType, string MatchData, ReportServer.ParameterValue[] Parameters) {
            ReportServer.SetCacheRefreshPlanPropertiesRequest inValue = new ReportServer.SetCacheRefreshPlanPropertiesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.CacheRefreshPlanID = CacheRefreshPlanID;
            inValue.Description = Description;
            inValue.EventType = EventType;
            inValue.MatchData = MatchData;
            inValue.Parameters = Parameters;
            // Only the header is read back. No updated plan data comes out of this overload.
            ReportServer.SetCacheRefreshPlanPropertiesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).SetCacheRefreshPlanProperties(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.SetCacheRefreshPlanPropertiesResponse> ReportServer.ReportingService2010Soap.SetCacheRefreshPlanPropertiesAsync(ReportServer.SetCacheRefreshPlanPropertiesRequest request) {
            return base.Channel.SetCacheRefreshPlanPropertiesAsync(request);
        }
        
        /// <summary>
        /// Async form of the update. It sets the same six fields, and the task yields the whole
        /// response.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.SetCacheRefreshPlanPropertiesResponse> SetCacheRefreshPlanPropertiesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string CacheRefreshPlanID, string Description, string EventType, string MatchData, ReportServer.ParameterValue[] Parameters) {
            ReportServer.SetCacheRefreshPlanPropertiesRequest inValue = new ReportServer.SetCacheRefreshPlanPropertiesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.CacheRefreshPlanID = CacheRefreshPlanID;
            inValue.Description = Description;
            inValue.EventType = EventType;
            inValue.MatchData = MatchData;
            inValue.Parameters = Parameters;
            return ((ReportServer.ReportingService2010Soap)(this)).SetCacheRefreshPlanPropertiesAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the GetCacheRefreshPlanPropertiesRequest to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetCacheRefreshPlanPropertiesResponse ReportServer.ReportingService2010Soap.GetCacheRefreshPlanProperties(ReportServer.GetCacheRefreshPlanPropertiesRequest request) {
            return base.Channel.GetCacheRefreshPlanProperties(request);
        }
        
        /// <summary>
        /// The only request inputs are the header and the plan ID. Six out parameters receive the
        /// description, last run status, state, event type, match data and parameters from that one
        /// response.
        /// </summary>
        public ReportServer.ServerInfoHeader GetCacheRefreshPlanProperties(ReportServer.TrustedUserHeader TrustedUserHeader, string CacheRefreshPlanID, out string Description, out string LastRunStatus, out ReportServer.CacheRefreshPlanState State, out string EventType, out string MatchData, out ReportServer.ParameterValue[] Parameters) {
            ReportServer.GetCacheRefreshPlanPropertiesRequest inValue = new ReportServer.GetCacheRefreshPlanPropertiesRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.CacheRefreshPlanID = CacheRefreshPlanID;
            // One round trip fills every out value below. Each is copied from the same response
            // object, so they all describe the plan at a single moment.
            ReportServer.GetCacheRefreshPlanPropertiesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetCacheRefreshPlanProperties(inValue);
            // The out parameters are assigned in a fixed order, all before the return. Each one
            // refers to the response's own value, so the Parameters array is not copied.
            Description = retVal.Description;
            LastRunStatus = retVal.LastRunStatus;
            State = retVal.State;
            EventType = retVal.EventType;
            MatchData = retVal.MatchData;
            Parameters = retVal.Parameters;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// A public async method that takes a prepared request and calls the channel directly,
        /// without the cast used elsewhere. The caller must fill in the header and
        /// CacheRefreshPlanID on the request before calling.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.GetCacheRefreshPlanPropertiesResponse> GetCacheRefreshPlanPropertiesAsync(ReportServer.GetCacheRefreshPlanPropertiesRequest request) {
            return base.Channel.GetCacheRefreshPlanPropertiesAsync(request);
        }
        
        /// <summary>
        /// Sends the DeleteCacheRefreshPlanRequest through the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.DeleteCacheRefreshPlanResponse ReportServer.ReportingService2010Soap.DeleteCacheRefreshPlan(ReportServer.DeleteCacheRefreshPlanRequest request) {
            return base.Channel.DeleteCacheRefreshPlan(request);
        }
        
        /// <summary>
        /// Names the plan to remove by CacheRefreshPlanID and returns only the ServerInfoHeader.
        /// The ID is not checked here.
        /// </summary>
        public ReportServer.ServerInfoHeader DeleteCacheRefreshPlan(ReportServer.TrustedUserHeader TrustedUserHeader, string CacheRefreshPlanID) {
            ReportServer.DeleteCacheRefreshPlanRequest inValue = new ReportServer.DeleteCacheRefreshPlanRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.CacheRefreshPlanID = CacheRefreshPlanID;
            ReportServer.DeleteCacheRefreshPlanResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).DeleteCacheRefreshPlan(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.DeleteCacheRefreshPlanResponse> ReportServer.ReportingService2010Soap.DeleteCacheRefreshPlanAsync(ReportServer.DeleteCacheRefreshPlanRequest request) {
            return base.Channel.DeleteCacheRefreshPlanAsync(request);
        }
        
        /// <summary>
        /// Async form of the delete. The task yields the whole DeleteCacheRefreshPlanResponse.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.DeleteCacheRefreshPlanResponse> DeleteCacheRefreshPlanAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string CacheRefreshPlanID) {
            ReportServer.DeleteCacheRefreshPlanRequest inValue = new ReportServer.DeleteCacheRefreshPlanRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.CacheRefreshPlanID = CacheRefreshPlanID;
            return ((ReportServer.ReportingService2010Soap)(this)).DeleteCacheRefreshPlanAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the ListCacheRefreshPlansRequest to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListCacheRefreshPlansResponse ReportServer.ReportingService2010Soap.ListCacheRefreshPlans(ReportServer.ListCacheRefreshPlansRequest request) {
            return base.Channel.ListCacheRefreshPlans(request);
        }
        
        /// <summary>
        /// Asks for the plans attached to the item at ItemPath. The CacheRefreshPlan array comes
        /// back through the out parameter.
        /// </summary>
        public ReportServer.ServerInfoHeader ListCacheRefreshPlans(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, out ReportServer.CacheRefreshPlan[] CacheRefreshPlans) {
            ReportServer.ListCacheRefreshPlansRequest inValue = new ReportServer.ListCacheRefreshPlansRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            ReportServer.ListCacheRefreshPlansResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListCacheRefreshPlans(inValue);
            CacheRefreshPlans = retVal.CacheRefreshPlans;
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.ListCacheRefreshPlansResponse> ReportServer.ReportingService2010Soap.ListCacheRefreshPlansAsync(ReportServer.ListCacheRefreshPlansRequest request) {
            return base.Channel.ListCacheRefreshPlansAsync(request);
        }
        
        /// <summary>
        /// Async form. The plan array is read from the awaited response.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.ListCacheRefreshPlansResponse> ListCacheRefreshPlansAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath) {
            ReportServer.ListCacheRefreshPlansRequest inValue = new ReportServer.ListCacheRefreshPlansRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            return ((ReportServer.ReportingService2010Soap)(this)).ListCacheRefreshPlansAsync(inValue);
        }
        
        /// <summary>
        /// Sends the LogonUserRequest through the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.LogonUserResponse ReportServer.ReportingService2010Soap.LogonUser(ReportServer.LogonUserRequest request) {
            return base.Channel.LogonUser(request);
        }
        
        /// <summary>
        /// Copies the user name, password and authority into the request, sends it, and returns
        /// only the ServerInfoHeader. None of the three strings is checked or changed.
        /// </summary>
        public ReportServer.ServerInfoHeader LogonUser(ReportServer.TrustedUserHeader TrustedUserHeader, string userName, string password, string authority) {
            ReportServer.LogonUserRequest inValue = new ReportServer.LogonUserRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.userName = userName;
            // The password goes into the request object exactly as passed. How it is carried on
            // the wire depends on the binding this client is set up with, not on this method.
            inValue.password = password;
            inValue.authority = authority;
            ReportServer.LogonUserResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).LogonUser(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.LogonUserResponse> ReportServer.ReportingService2010Soap.LogonUserAsync(ReportServer.LogonUserRequest request) {
            return base.Channel.LogonUserAsync(request);
        }
        
        /// <summary>
        /// Async logon. It fills the same three request fields, and the task yields the full
        /// LogonUserResponse.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.LogonUserResponse> LogonUserAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string userName, string password, string authority) {
            ReportServer.LogonUserRequest inValue = new ReportServer.LogonUserRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.userName = userName;
            inValue.password = password;
            inValue.authority = authority;
            return ((ReportServer.ReportingService2010Soap)(this)).LogonUserAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the LogoffRequest to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.LogoffResponse ReportServer.ReportingService2010Soap.Logoff(ReportServer.LogoffRequest request) {
            return base.Channel.Logoff(request);
        }
        
        /// <summary>
        /// The header is the only input, and the ServerInfoHeader is the only output.
        /// </summary>
        public ReportServer.ServerInfoHeader Logoff(ReportServer.TrustedUserHeader TrustedUserHeader) {
            ReportServer.LogoffRequest inValue = new ReportServer.LogoffRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            ReportServer.LogoffResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).Logoff(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.LogoffResponse> ReportServer.ReportingService2010Soap.LogoffAsync(ReportServer.LogoffRequest request) {
            return base.Channel.LogoffAsync(request);
        }
        
        /// <summary>
        /// Async form. The task yields the whole LogoffResponse.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.LogoffResponse> LogoffAsync(ReportServer.TrustedUserHeader TrustedUserHeader) {
            ReportServer.LogoffRequest inValue = new ReportServer.LogoffRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            return ((ReportServer.ReportingService2010Soap)(this)).LogoffAsync(inValue);
        }
        
        /// <summary>
        /// Sends the GetPermissionsRequest through the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetPermissionsResponse ReportServer.ReportingService2010Soap.GetPermissions(ReportServer.GetPermissionsRequest request) {
            return base.Channel.GetPermissions(request);
        }
        
        /// <summary>
        /// Returns, as a string array, the permissions the server reports for the item at ItemPath.
        /// The path goes into the request unchanged.
        /// </summary>
        public ReportServer.ServerInfoHeader GetPermissions(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, out string[] Permissions) {
            ReportServer.GetPermissionsRequest inValue = new ReportServer.GetPermissionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            ReportServer.GetPermissionsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetPermissions(inValue);
            Permissions = retVal.Permissions;
            return retVal.ServerInfoHeader;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.GetPermissionsResponse> ReportServer.ReportingService2010Soap.GetPermissionsAsync(ReportServer.GetPermissionsRequest request) {
            return base.Channel.GetPermissionsAsync(request);
        }
        
        /// <summary>
        /// Async form. The Permissions array is read from the awaited GetPermissionsResponse.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReportServer.GetPermissionsResponse> GetPermissionsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath) {
            ReportServer.GetPermissionsRequest inValue = new ReportServer.GetPermissionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            inValue.ItemPath = ItemPath;
            return ((ReportServer.ReportingService2010Soap)(this)).GetPermissionsAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the GetSystemPermissionsRequest to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetSystemPermissionsResponse ReportServer.ReportingService2010Soap.GetSystemPermissions(ReportServer.GetSystemPermissionsRequest request) {
            return base.Channel.GetSystemPermissions(request);
        }
        
        /// <summary>
        /// Like the item-level permissions read, but the request carries no path; only the header
        /// goes into it.
        /// </summary>
        public ReportServer.ServerInfoHeader GetSystemPermissions(ReportServer.TrustedUserHeader TrustedUserHeader, out string[] Permissions) {
            ReportServer.GetSystemPermissionsRequest inValue = new ReportServer.GetSystemPermissionsRequest();
            inValue.TrustedUserHeader = TrustedUserHeader;
            ReportServer.GetSystemPermissionsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetSystemPermissions(inValue);
            Permissions = retVal.Permissions;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Async request-message form that passes the request to the channel and returns its task
        /// unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReportServer.GetSystemPermissionsResponse> ReportServer.ReportingService2010Soap.GetSystemPermissionsAsync(ReportServer.GetSystemPermissionsRequest request) {
            return base.Channel.GetSystemPermissionsAsync(request);
        }
    }
}
