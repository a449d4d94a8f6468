/*
 * Exposes the report-server SOAP operations for models, schedules and item parameters as methods
 * on a WCF client. Most operations appear in four forms. An explicit interface member takes a
 * request message and hands it to the channel that ClientBase owns. A public synchronous wrapper
 * builds that request from loose arguments, calls the explicit member through an interface cast,
 * copies the response's payload fields into out parameters and returns the response's
 * ServerInfoHeader. A matching pair of Task-returning members does the same without unpacking, so
 * callers get the whole response message. No state is kept here beyond what ClientBase holds, so
 * every call goes straight to the channel.
 */
namespace ReportServer
{
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using System.ServiceModel;
    using System.ComponentModel;


    public partial class ReportingService2010SoapClient : System.ServiceModel.ClientBase<ReportingService2010Soap>, ReportingService2010Soap
    {

        /// <summary>
        /// The arguments are packed positionally into the request constructor. Model and
        /// ModelItemID are both strings, so their order must be kept: swapping them still compiles,
        /// but each value would then travel in the other field.
        /// </summary>
        public ReportServer.ServerInfoHeader SetModelDrillthroughReports(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID, ReportServer.ModelDrillthroughReport[] Reports)
        {
            // The interface cast is what reaches the explicit member below. A plain call on this
            // binds only to the public overloads, and none of them takes a request message. This
            // wrapper surfaces only the ServerInfoHeader of the response.
            return ((ReportServer.ReportingService2010Soap)(this)).SetModelDrillthroughReports(new ReportServer.SetModelDrillthroughReportsRequest(TrustedUserHeader, Model, ModelItemID, Reports)).ServerInfoHeader;
        }

        /// <summary>
        /// The Advanced editor-browsable state keeps this request-message form out of ordinary
        /// member listings, so the argument-list overloads show first. It is still callable by code
        /// that holds the client as ReportingService2010Soap.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetModelDrillthroughReportsResponse> ReportServer.ReportingService2010Soap.SetModelDrillthroughReportsAsync(ReportServer.SetModelDrillthroughReportsRequest request)
        {
            // base.Channel is the proxy ClientBase creates for the contract. Nothing is added to
            // or changed in the request here; it reaches the channel exactly as the caller or
            // wrapper built it.
            return base.Channel.SetModelDrillthroughReportsAsync(request);
        }

        /// <summary>
        /// Returns the channel's task without awaiting it. The caller receives the full
        /// SetModelDrillthroughReportsResponse and reads ServerInfoHeader from it once the task
        /// completes.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.SetModelDrillthroughReportsResponse> SetModelDrillthroughReportsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID, ReportServer.ModelDrillthroughReport[] Reports)
        {
            return ((ReportServer.ReportingService2010Soap)(this)).SetModelDrillthroughReportsAsync(new ReportServer.SetModelDrillthroughReportsRequest(TrustedUserHeader, Model, ModelItemID, Reports));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListModelDrillthroughReportsResponse ReportServer.ReportingService2010Soap.ListModelDrillthroughReports(ReportServer.ListModelDrillthroughReportsRequest request)
        {
            // The synchronous ListModelDrillthroughReports wrapper and any code using the
            // interface directly both end up in this one forwarding call.
            return base.Channel.ListModelDrillthroughReports(request);
        }

        /// <summary>
        /// Reports is assigned only after the round trip returns. If the channel call throws, the
        /// exception propagates before the out parameter is written.
        /// </summary>
        public ReportServer.ServerInfoHeader ListModelDrillthroughReports(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID, out ReportServer.ModelDrillthroughReport[] Reports)
        {
            // For example, a model "Sales" with item ID "E1" becomes a request carrying the header
            // and those two strings. The single response then supplies both the Reports array and
            // the ServerInfoHeader.
            ReportServer.ListModelDrillthroughReportsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListModelDrillthroughReports(new ReportServer.ListModelDrillthroughReportsRequest(TrustedUserHeader, Model, ModelItemID));
            // The array reference from the response is handed over as is. An empty or null result
            // from the server reaches the caller unchanged, with no filtering in between.
            Reports = retVal.Reports;
            // The header is returned separately from the payload, so a caller gets server
            // information alongside the out result from one call.
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListModelDrillthroughReportsResponse> ReportServer.ReportingService2010Soap.ListModelDrillthroughReportsAsync(ReportServer.ListModelDrillthroughReportsRequest request)
        {
            // Async counterpart of the forwarding member above; it returns the channel's task
            // directly rather than wrapping it.
            return base.Channel.ListModelDrillthroughReportsAsync(request);
        }

        /// <summary>
        /// There is no out parameter here, because a Task-returning method cannot deliver a value
        /// that only arrives later. Reports is read from the completed response instead.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.ListModelDrillthroughReportsResponse> ListModelDrillthroughReportsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID)
        {
            return ((ReportServer.ReportingService2010Soap)(this)).ListModelDrillthroughReportsAsync(new ReportServer.ListModelDrillthroughReportsRequest(TrustedUserHeader, Model, ModelItemID));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListModelItemChildrenResponse ReportServer.ReportingService2010Soap.ListModelItemChildren(ReportServer.ListModelItemChildrenRequest request)
        {
            // Explicit forwarding member for the child-listing operation, called by both
            // ListModelItemChildren overloads below.
            return base.Channel.ListModelItemChildren(request);
        }

        /// <summary>
        /// Recursive is passed through untouched as the fourth request field. Whether it widens the
        /// listing beyond direct children is decided on the server, not in this method.
        /// </summary>
        public ReportServer.ServerInfoHeader ListModelItemChildren(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID, bool Recursive, out ReportServer.ModelItem[] ModelItems)
        {
            // For example, Recursive = true with model "Sales" and item "E1" yields a request
            // holding the header, "Sales", "E1" and true, in that order. ModelItems is then taken
            // from the response.
            ReportServer.ListModelItemChildrenResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListModelItemChildren(new ReportServer.ListModelItemChildrenRequest(TrustedUserHeader, Model, ModelItemID, Recursive));
            ModelItems = retVal.ModelItems;
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListModelItemChildrenResponse> ReportServer.ReportingService2010Soap.ListModelItemChildrenAsync(ReportServer.ListModelItemChildrenRequest request)
        {
            return base.Channel.ListModelItemChildrenAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.ListModelItemChildrenResponse> ListModelItemChildrenAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID, bool Recursive)
        {
            // Same argument order as the synchronous overload, so ModelItems must be read from the
            // returned ListModelItemChildrenResponse after awaiting.
            return ((ReportServer.ReportingService2010Soap)(this)).ListModelItemChildrenAsync(new ReportServer.ListModelItemChildrenRequest(TrustedUserHeader, Model, ModelItemID, Recursive));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListModelItemTypesResponse ReportServer.ReportingService2010Soap.ListModelItemTypes(ReportServer.ListModelItemTypesRequest request)
        {
            // Forwarding member for the item-type listing; the request it receives carries only
            // the trusted-user header.
            return base.Channel.ListModelItemTypes(request);
        }

        /// <summary>
        /// Only the header is needed. The list of type names comes back as the string array
        /// ListModelItemTypesResult, while the return value stays the ServerInfoHeader, as in the
        /// other wrappers.
        /// </summary>
        public ReportServer.ServerInfoHeader ListModelItemTypes(ReportServer.TrustedUserHeader TrustedUserHeader, out string[] ListModelItemTypesResult)
        {
            ReportServer.ListModelItemTypesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListModelItemTypes(new ReportServer.ListModelItemTypesRequest(TrustedUserHeader));
            ListModelItemTypesResult = retVal.ListModelItemTypesResult;
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListModelItemTypesResponse> ReportServer.ReportingService2010Soap.ListModelItemTypesAsync(ReportServer.ListModelItemTypesRequest request)
        {
            return base.Channel.ListModelItemTypesAsync(request);
        }

        /// <summary>
        /// With no inputs besides the header, this builds the smallest request in this group and
        /// returns the raw response task.
        /// </summary>
        public System.Threading.Tasks.Task<ReportServer.ListModelItemTypesResponse> ListModelItemTypesAsync(ReportServer.TrustedUserHeader TrustedUserHeader)
        {
            return ((ReportServer.ReportingService2010Soap)(this)).ListModelItemTypesAsync(new ReportServer.ListModelItemTypesRequest(TrustedUserHeader));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListModelPerspectivesResponse ReportServer.ReportingService2010Soap.ListModelPerspectives(ReportServer.ListModelPerspectivesRequest request)
        {
            // Forwarding member for the perspective listing of one model.
            return base.Channel.ListModelPerspectives(request);
        }

        /// <summary>
        /// Model is the only input after the header. The perspectives arrive as ModelCatalogItem
        /// entries in the ModelCatalogItems out parameter.
        /// </summary>
        public ReportServer.ServerInfoHeader ListModelPerspectives(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, out ReportServer.ModelCatalogItem[] ModelCatalogItems)
        {
            ReportServer.ListModelPerspectivesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListModelPerspectives(new ReportServer.ListModelPerspectivesRequest(TrustedUserHeader, Model));
            ModelCatalogItems = retVal.ModelCatalogItems;
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListModelPerspectivesResponse> ReportServer.ReportingService2010Soap.ListModelPerspectivesAsync(ReportServer.ListModelPerspectivesRequest request)
        {
            return base.Channel.ListModelPerspectivesAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.ListModelPerspectivesResponse> ListModelPerspectivesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Model)
        {
            // The caller reads ModelCatalogItems from the awaited response, because this overload
            // has no out parameter.
            return ((ReportServer.ReportingService2010Soap)(this)).ListModelPerspectivesAsync(new ReportServer.ListModelPerspectivesRequest(TrustedUserHeader, Model));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.RegenerateModelResponse ReportServer.ReportingService2010Soap.RegenerateModel(ReportServer.RegenerateModelRequest request)
        {
            // Forwarding member for model regeneration; both RegenerateModel overloads route
            // through here or its async twin.
            return base.Channel.RegenerateModel(request);
        }

        /// <summary>
        /// Warnings come back as an out array rather than as an exception. Whatever warnings the
        /// response holds are handed back while the call still returns the header normally.
        /// </summary>
        public ReportServer.ServerInfoHeader RegenerateModel(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, out ReportServer.Warning[] Warnings)
        {
            ReportServer.RegenerateModelResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).RegenerateModel(new ReportServer.RegenerateModelRequest(TrustedUserHeader, Model));
            // The warnings array is passed on exactly as the response holds it; callers that need
            // to act on warnings must inspect it themselves.
            Warnings = retVal.Warnings;
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.RegenerateModelResponse> ReportServer.ReportingService2010Soap.RegenerateModelAsync(ReportServer.RegenerateModelRequest request)
        {
            return base.Channel.RegenerateModelAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.RegenerateModelResponse> RegenerateModelAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Model)
        {
            // The awaited RegenerateModelResponse carries the same Warnings array that the
            // synchronous overload moves into its out parameter.
            return ((ReportServer.ReportingService2010Soap)(this)).RegenerateModelAsync(new ReportServer.RegenerateModelRequest(TrustedUserHeader, Model));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.RemoveAllModelItemPoliciesResponse ReportServer.ReportingService2010Soap.RemoveAllModelItemPolicies(ReportServer.RemoveAllModelItemPoliciesRequest request)
        {
            return base.Channel.RemoveAllModelItemPolicies(request);
        }

        /// <summary>
        /// Only the model name is sent. The wrapper surfaces nothing from the response except its
        /// header.
        /// </summary>
        public ReportServer.ServerInfoHeader RemoveAllModelItemPolicies(ReportServer.TrustedUserHeader TrustedUserHeader, string Model)
        {
            return ((ReportServer.ReportingService2010Soap)(this)).RemoveAllModelItemPolicies(new ReportServer.RemoveAllModelItemPoliciesRequest(TrustedUserHeader, Model)).ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.RemoveAllModelItemPoliciesResponse> ReportServer.ReportingService2010Soap.RemoveAllModelItemPoliciesAsync(ReportServer.RemoveAllModelItemPoliciesRequest request)
        {
            return base.Channel.RemoveAllModelItemPoliciesAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.RemoveAllModelItemPoliciesResponse> RemoveAllModelItemPoliciesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Model)
        {
            // Returns the response task directly, so policy removal is complete only once that
            // task finishes.
            return ((ReportServer.ReportingService2010Soap)(this)).RemoveAllModelItemPoliciesAsync(new ReportServer.RemoveAllModelItemPoliciesRequest(TrustedUserHeader, Model));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.CreateScheduleResponse ReportServer.ReportingService2010Soap.CreateSchedule(ReportServer.CreateScheduleRequest request)
        {
            return base.Channel.CreateSchedule(request);
        }

        /// <summary>
        /// Name and SiteUrl are both strings, sitting at positions two and four of the request
        /// constructor with the ScheduleDefinition between them. Reordering the arguments would
        /// misplace them silently.
        /// </summary>
        public ReportServer.ServerInfoHeader CreateSchedule(ReportServer.TrustedUserHeader TrustedUserHeader, string Name, ReportServer.ScheduleDefinition ScheduleDefinition, string SiteUrl, out string ScheduleID)
        {
            ReportServer.CreateScheduleResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).CreateSchedule(new ReportServer.CreateScheduleRequest(TrustedUserHeader, Name, ScheduleDefinition, SiteUrl));
            // ScheduleID is the identifier later passed to DeleteSchedule, GetScheduleProperties,
            // PauseSchedule, ResumeSchedule, SetScheduleProperties and ListScheduledItems, which
            // all select a schedule by this string.
            ScheduleID = retVal.ScheduleID;
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.CreateScheduleResponse> ReportServer.ReportingService2010Soap.CreateScheduleAsync(ReportServer.CreateScheduleRequest request)
        {
            return base.Channel.CreateScheduleAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.CreateScheduleResponse> CreateScheduleAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Name, ReportServer.ScheduleDefinition ScheduleDefinition, string SiteUrl)
        {
            // The new schedule's ID is read from the completed CreateScheduleResponse, since this
            // overload has no out parameter.
            return ((ReportServer.ReportingService2010Soap)(this)).CreateScheduleAsync(new ReportServer.CreateScheduleRequest(TrustedUserHeader, Name, ScheduleDefinition, SiteUrl));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.DeleteScheduleResponse ReportServer.ReportingService2010Soap.DeleteSchedule(ReportServer.DeleteScheduleRequest request)
        {
            return base.Channel.DeleteSchedule(request);
        }

        /// <summary>
        /// Takes the ScheduleID produced by CreateSchedule or found through ListSchedules. Only the
        /// header is returned.
        /// </summary>
        public ReportServer.ServerInfoHeader DeleteSchedule(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            return ((ReportServer.ReportingService2010Soap)(this)).DeleteSchedule(new ReportServer.DeleteScheduleRequest(TrustedUserHeader, ScheduleID)).ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.DeleteScheduleResponse> ReportServer.ReportingService2010Soap.DeleteScheduleAsync(ReportServer.DeleteScheduleRequest request)
        {
            return base.Channel.DeleteScheduleAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.DeleteScheduleResponse> DeleteScheduleAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            // The deletion request carries just the header and the schedule ID, in that order.
            return ((ReportServer.ReportingService2010Soap)(this)).DeleteScheduleAsync(new ReportServer.DeleteScheduleRequest(TrustedUserHeader, ScheduleID));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListSchedulesResponse ReportServer.ReportingService2010Soap.ListSchedules(ReportServer.ListSchedulesRequest request)
        {
            return base.Channel.ListSchedules(request);
        }

        /// <summary>
        /// SiteUrl is the same kind of value CreateSchedule accepts, so schedules created with a
        /// given SiteUrl can be listed by passing it here. The results fill the Schedules out
        /// array.
        /// </summary>
        public ReportServer.ServerInfoHeader ListSchedules(ReportServer.TrustedUserHeader TrustedUserHeader, string SiteUrl, out ReportServer.Schedule[] Schedules)
        {
            ReportServer.ListSchedulesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListSchedules(new ReportServer.ListSchedulesRequest(TrustedUserHeader, SiteUrl));
            // Each Schedule in this array is the same type that GetScheduleProperties returns for
            // a single ID.
            Schedules = retVal.Schedules;
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListSchedulesResponse> ReportServer.ReportingService2010Soap.ListSchedulesAsync(ReportServer.ListSchedulesRequest request)
        {
            return base.Channel.ListSchedulesAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.ListSchedulesResponse> ListSchedulesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string SiteUrl)
        {
            // Callers read Schedules from the awaited ListSchedulesResponse.
            return ((ReportServer.ReportingService2010Soap)(this)).ListSchedulesAsync(new ReportServer.ListSchedulesRequest(TrustedUserHeader, SiteUrl));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetSchedulePropertiesResponse ReportServer.ReportingService2010Soap.GetScheduleProperties(ReportServer.GetSchedulePropertiesRequest request)
        {
            return base.Channel.GetScheduleProperties(request);
        }

        /// <summary>
        /// Unlike the list operations, this returns a single Schedule object through the out
        /// parameter, not an array.
        /// </summary>
        public ReportServer.ServerInfoHeader GetScheduleProperties(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID, out ReportServer.Schedule Schedule)
        {
            ReportServer.GetSchedulePropertiesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetScheduleProperties(new ReportServer.GetSchedulePropertiesRequest(TrustedUserHeader, ScheduleID));
            Schedule = retVal.Schedule;
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.GetSchedulePropertiesResponse> ReportServer.ReportingService2010Soap.GetSchedulePropertiesAsync(ReportServer.GetSchedulePropertiesRequest request)
        {
            return base.Channel.GetSchedulePropertiesAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.GetSchedulePropertiesResponse> GetSchedulePropertiesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            // The awaited GetSchedulePropertiesResponse carries the Schedule that the synchronous
            // overload would move into its out parameter.
            return ((ReportServer.ReportingService2010Soap)(this)).GetSchedulePropertiesAsync(new ReportServer.GetSchedulePropertiesRequest(TrustedUserHeader, ScheduleID));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListScheduleStatesResponse ReportServer.ReportingService2010Soap.ListScheduleStates(ReportServer.ListScheduleStatesRequest request)
        {
            return base.Channel.ListScheduleStates(request);
        }

        /// <summary>
        /// The available schedule state names arrive as a string array in ListScheduleStatesResult,
        /// with only the header sent.
        /// </summary>
        public ReportServer.ServerInfoHeader ListScheduleStates(ReportServer.TrustedUserHeader TrustedUserHeader, out string[] ListScheduleStatesResult)
        {
            ReportServer.ListScheduleStatesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListScheduleStates(new ReportServer.ListScheduleStatesRequest(TrustedUserHeader));
            ListScheduleStatesResult = retVal.ListScheduleStatesResult;
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListScheduleStatesResponse> ReportServer.ReportingService2010Soap.ListScheduleStatesAsync(ReportServer.ListScheduleStatesRequest request)
        {
            return base.Channel.ListScheduleStatesAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.ListScheduleStatesResponse> ListScheduleStatesAsync(ReportServer.TrustedUserHeader TrustedUserHeader)
        {
            // Header-only request; the state names are read from the completed response.
            return ((ReportServer.ReportingService2010Soap)(this)).ListScheduleStatesAsync(new ReportServer.ListScheduleStatesRequest(TrustedUserHeader));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.PauseScheduleResponse ReportServer.ReportingService2010Soap.PauseSchedule(ReportServer.PauseScheduleRequest request)
        {
            return base.Channel.PauseSchedule(request);
        }

        /// <summary>
        /// PauseSchedule and ResumeSchedule form a pair: each sends only the header and a
        /// ScheduleID and returns only the header, so the schedule's resulting state must be
        /// queried separately, for example through GetScheduleProperties.
        /// </summary>
        public ReportServer.ServerInfoHeader PauseSchedule(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            return ((ReportServer.ReportingService2010Soap)(this)).PauseSchedule(new ReportServer.PauseScheduleRequest(TrustedUserHeader, ScheduleID)).ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.PauseScheduleResponse> ReportServer.ReportingService2010Soap.PauseScheduleAsync(ReportServer.PauseScheduleRequest request)
        {
            return base.Channel.PauseScheduleAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.PauseScheduleResponse> PauseScheduleAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            // Returns the pause task untouched; the schedule counts as paused only after the
            // server has answered.
            return ((ReportServer.ReportingService2010Soap)(this)).PauseScheduleAsync(new ReportServer.PauseScheduleRequest(TrustedUserHeader, ScheduleID));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ResumeScheduleResponse ReportServer.ReportingService2010Soap.ResumeSchedule(ReportServer.ResumeScheduleRequest request)
        {
            return base.Channel.ResumeSchedule(request);
        }

        /// <summary>
        /// The counterpart to PauseSchedule, with the same request shape of header plus ScheduleID.
        /// </summary>
        public ReportServer.ServerInfoHeader ResumeSchedule(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            return ((ReportServer.ReportingService2010Soap)(this)).ResumeSchedule(new ReportServer.ResumeScheduleRequest(TrustedUserHeader, ScheduleID)).ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ResumeScheduleResponse> ReportServer.ReportingService2010Soap.ResumeScheduleAsync(ReportServer.ResumeScheduleRequest request)
        {
            return base.Channel.ResumeScheduleAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.ResumeScheduleResponse> ResumeScheduleAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            return ((ReportServer.ReportingService2010Soap)(this)).ResumeScheduleAsync(new ReportServer.ResumeScheduleRequest(TrustedUserHeader, ScheduleID));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.SetSchedulePropertiesResponse ReportServer.ReportingService2010Soap.SetScheduleProperties(ReportServer.SetSchedulePropertiesRequest request)
        {
            return base.Channel.SetScheduleProperties(request);
        }

        /// <summary>
        /// The argument order here puts Name before ScheduleID, both strings. This differs from
        /// DeleteSchedule and the other ID-only calls, where ScheduleID follows the header
        /// directly, so take care when moving arguments between these methods.
        /// </summary>
        public ReportServer.ServerInfoHeader SetScheduleProperties(ReportServer.TrustedUserHeader TrustedUserHeader, string Name, string ScheduleID, ReportServer.ScheduleDefinition ScheduleDefinition)
        {
            // The request fields follow the same order as the parameters, so the wrapper
            // introduces no reordering between the signature and the message.
            return ((ReportServer.ReportingService2010Soap)(this)).SetScheduleProperties(new ReportServer.SetSchedulePropertiesRequest(TrustedUserHeader, Name, ScheduleID, ScheduleDefinition)).ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetSchedulePropertiesResponse> ReportServer.ReportingService2010Soap.SetSchedulePropertiesAsync(ReportServer.SetSchedulePropertiesRequest request)
        {
            return base.Channel.SetSchedulePropertiesAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.SetSchedulePropertiesResponse> SetSchedulePropertiesAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string Name, string ScheduleID, ReportServer.ScheduleDefinition ScheduleDefinition)
        {
            // Same positional packing as the synchronous form; Name and ScheduleID must not be
            // swapped here either.
            return ((ReportServer.ReportingService2010Soap)(this)).SetSchedulePropertiesAsync(new ReportServer.SetSchedulePropertiesRequest(TrustedUserHeader, Name, ScheduleID, ScheduleDefinition));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListScheduledItemsResponse ReportServer.ReportingService2010Soap.ListScheduledItems(ReportServer.ListScheduledItemsRequest request)
        {
            return base.Channel.ListScheduledItems(request);
        }

        /// <summary>
        /// Lists the catalog entries attached to one schedule. The results come back as CatalogItem
        /// entries in Items.
        /// </summary>
        public ReportServer.ServerInfoHeader ListScheduledItems(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID, out ReportServer.CatalogItem[] Items)
        {
            ReportServer.ListScheduledItemsResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListScheduledItems(new ReportServer.ListScheduledItemsRequest(TrustedUserHeader, ScheduleID));
            Items = retVal.Items;
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListScheduledItemsResponse> ReportServer.ReportingService2010Soap.ListScheduledItemsAsync(ReportServer.ListScheduledItemsRequest request)
        {
            return base.Channel.ListScheduledItemsAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.ListScheduledItemsResponse> ListScheduledItemsAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            // Items is read from the awaited ListScheduledItemsResponse.
            return ((ReportServer.ReportingService2010Soap)(this)).ListScheduledItemsAsync(new ReportServer.ListScheduledItemsRequest(TrustedUserHeader, ScheduleID));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.SetItemParametersResponse ReportServer.ReportingService2010Soap.SetItemParameters(ReportServer.SetItemParametersRequest request)
        {
            return base.Channel.SetItemParameters(request);
        }

        /// <summary>
        /// ItemPath identifies the target and Parameters holds the values to store. As with the
        /// other setters, only the header comes back.
        /// </summary>
        public ReportServer.ServerInfoHeader SetItemParameters(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, ReportServer.ItemParameter[] Parameters)
        {
            return ((ReportServer.ReportingService2010Soap)(this)).SetItemParameters(new ReportServer.SetItemParametersRequest(TrustedUserHeader, ItemPath, Parameters)).ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.SetItemParametersResponse> ReportServer.ReportingService2010Soap.SetItemParametersAsync(ReportServer.SetItemParametersRequest request)
        {
            return base.Channel.SetItemParametersAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.SetItemParametersResponse> SetItemParametersAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, ReportServer.ItemParameter[] Parameters)
        {
            // The Parameters array goes into the request in the third position, after ItemPath.
            return ((ReportServer.ReportingService2010Soap)(this)).SetItemParametersAsync(new ReportServer.SetItemParametersRequest(TrustedUserHeader, ItemPath, Parameters));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.GetItemParametersResponse ReportServer.ReportingService2010Soap.GetItemParameters(ReportServer.GetItemParametersRequest request)
        {
            return base.Channel.GetItemParameters(request);
        }

        /// <summary>
        /// This has the widest request in this group, with six fields after the header. ItemPath
        /// and HistoryID are both strings, and Values and Credentials are both arrays, so the
        /// positional order in the constructor call must match this signature.
        /// </summary>
        public ReportServer.ServerInfoHeader GetItemParameters(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string HistoryID, bool ForRendering, ReportServer.ParameterValue[] Values, ReportServer.DataSourceCredentials[] Credentials, out ReportServer.ItemParameter[] Parameters)
        {
            // For example, ForRendering = false with null Values and Credentials still produces a
            // full request: every field is set from the arguments, and null simply travels as
            // null.
            ReportServer.GetItemParametersResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).GetItemParameters(new ReportServer.GetItemParametersRequest(TrustedUserHeader, ItemPath, HistoryID, ForRendering, Values, Credentials));
            // Parameters is the ItemParameter array from the response, the same element type
            // SetItemParameters accepts. Results read here can therefore be changed and sent back
            // through that setter.
            Parameters = retVal.Parameters;
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.GetItemParametersResponse> ReportServer.ReportingService2010Soap.GetItemParametersAsync(ReportServer.GetItemParametersRequest request)
        {
            return base.Channel.GetItemParametersAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.GetItemParametersResponse> GetItemParametersAsync(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string HistoryID, bool ForRendering, ReportServer.ParameterValue[] Values, ReportServer.DataSourceCredentials[] Credentials)
        {
            // Same six-field packing as the synchronous overload; Parameters is read from the
            // completed response.
            return ((ReportServer.ReportingService2010Soap)(this)).GetItemParametersAsync(new ReportServer.GetItemParametersRequest(TrustedUserHeader, ItemPath, HistoryID, ForRendering, Values, Credentials));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListParameterTypesResponse ReportServer.ReportingService2010Soap.ListParameterTypes(ReportServer.ListParameterTypesRequest request)
        {
            return base.Channel.ListParameterTypes(request);
        }

        /// <summary>
        /// The parameter type names come back as a string array in ListParameterTypesResult, with
        /// only the header sent.
        /// </summary>
        public ReportServer.ServerInfoHeader ListParameterTypes(ReportServer.TrustedUserHeader TrustedUserHeader, out string[] ListParameterTypesResult)
        {
            ReportServer.ListParameterTypesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListParameterTypes(new ReportServer.ListParameterTypesRequest(TrustedUserHeader));
            ListParameterTypesResult = retVal.ListParameterTypesResult;
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListParameterTypesResponse> ReportServer.ReportingService2010Soap.ListParameterTypesAsync(ReportServer.ListParameterTypesRequest request)
        {
            return base.Channel.ListParameterTypesAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.ListParameterTypesResponse> ListParameterTypesAsync(ReportServer.TrustedUserHeader TrustedUserHeader)
        {
            // Header-only request that returns the raw response task.
            return ((ReportServer.ReportingService2010Soap)(this)).ListParameterTypesAsync(new ReportServer.ListParameterTypesRequest(TrustedUserHeader));
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.ListParameterStatesResponse ReportServer.ReportingService2010Soap.ListParameterStates(ReportServer.ListParameterStatesRequest request)
        {
            return base.Channel.ListParameterStates(request);
        }

        /// <summary>
        /// Mirrors ListParameterTypes but fills ListParameterStatesResult with the parameter state
        /// names.
        /// </summary>
        public ReportServer.ServerInfoHeader ListParameterStates(ReportServer.TrustedUserHeader TrustedUserHeader, out string[] ListParameterStatesResult)
        {
            ReportServer.ListParameterStatesResponse retVal = ((ReportServer.ReportingService2010Soap)(this)).ListParameterStates(new ReportServer.ListParameterStatesRequest(TrustedUserHeader));
            ListParameterStatesResult = retVal.ListParameterStatesResult;
            return retVal.ServerInfoHeader;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReportServer.ListParameterStatesResponse> ReportServer.ReportingService2010Soap.ListParameterStatesAsync(ReportServer.ListParameterStatesRequest request)
        {
            return base.Channel.ListParameterStatesAsync(request);
        }

        public System.Threading.Tasks.Task<ReportServer.ListParameterStatesResponse> ListParameterStatesAsync(ReportServer.TrustedUserHeader TrustedUserHeader)
        {
            // Callers read ListParameterStatesResult from the awaited response.
            return ((ReportServer.ReportingService2010Soap)(this)).ListParameterStatesAsync(new ReportServer.ListParameterStatesRequest(TrustedUserHeader));
        }

        /// <summary>
        /// This forwarding member for edit-session creation follows the same request-to-channel
        /// pattern as every explicit member above.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        ReportServer.CreateReportEditSessionResponse ReportServer.ReportingService2010Soap.CreateReportEditSession(ReportServer.CreateReportEditSessionRequest request)
        {
            // The request reaches the channel unchanged, and the typed
            // CreateReportEditSessionResponse is returned exactly as the channel produces it.
            return base.Channel.CreateReportEditSession(request);
        }
    }
}
