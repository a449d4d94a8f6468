namespace ReportServer
{
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelJob", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CancelJobRequest
    {
        /// <summary>
        /// Sent as a SOAP header rather than inside the CancelJob wrapper element; with no Name
        /// given, the header element takes the field name, so renaming this field changes what goes
        /// on the wire.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body member, placed inside the CancelJob wrapper at Order 0; its element is
        /// called JobID after the field, so the field name must match what the service expects.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string JobID;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelJobResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CancelJobResponse
    {
        /// <summary>
        /// Filled from the SOAP header of the CancelJobResponse reply; replies carry
        /// ServerInfoHeader where requests carry TrustedUserHeader.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Boolean outcome read from the reply wrapper at Order 0; element and field share the name
        /// CancelJobResult.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public bool CancelJobResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateCacheRefreshPlan", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CreateCacheRefreshPlanRequest
    {
        /// <summary>
        /// Header member; it lies outside the CreateCacheRefreshPlan wrapper, so it takes no part
        /// in the body Order numbering below.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Orders 0 to 4 fix the body sequence ItemPath, Description, EventType, MatchData,
        /// Parameters; changing any Order value reorders the XML inside the wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1 places Description directly after ItemPath in the request body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string Description;
        /// <summary>
        /// Third body element; the class does no checking, so whatever string the caller assigns is
        /// what gets serialized.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public string EventType;
        /// <summary>
        /// Order 3 puts MatchData after EventType; SetCacheRefreshPlanPropertiesRequest carries the
        /// same pair in the same relative order.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=3)]
        public string MatchData;
        /// <summary>
        /// Last body element, an array of ParameterValue, placed after MatchData by Order 4.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=4)]
        public ParameterValue[] Parameters;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateCacheRefreshPlanResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CreateCacheRefreshPlanResponse
    {
        /// <summary>
        /// Read from the header of the CreateCacheRefreshPlanResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// String ID of the created plan; the request messages that delete, read or set a plan each
        /// carry a field of this same name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string CacheRefreshPlanID;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateItemHistorySnapshot", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CreateItemHistorySnapshotRequest
    {
        /// <summary>
        /// Header member of the CreateItemHistorySnapshot request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Sole body element; the wrapper holds nothing but this path.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateItemHistorySnapshotResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CreateItemHistorySnapshotResponse
    {
        /// <summary>
        /// Read from the header of the CreateItemHistorySnapshotResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// First reply element; DeleteItemHistorySnapshotRequest and GetItemParametersRequest also
        /// carry a HistoryID string.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string HistoryID;
        /// <summary>
        /// Order 1 places the Warning array after HistoryID in the reply wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public Warning[] Warnings;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateLinkedItem", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CreateLinkedItemRequest
    {
        /// <summary>
        /// Header member of the CreateLinkedItem request, outside the body wrapper.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0, so ItemPath opens the CreateLinkedItem wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1 puts Parent second; GenerateModelRequest and CreateReportEditSessionRequest
        /// carry a Parent string too.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string Parent;
        /// <summary>
        /// Order 2: Link follows Parent; SetItemLinkRequest sends a Link of the same name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public string Link;
        /// <summary>
        /// Order 3 makes the Property array the last element of the request body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=3)]
        public Property[] Properties;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateLinkedItemResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CreateLinkedItemResponse
    {
        /// <summary>
        /// The CreateLinkedItemResponse wrapper has no body members, so this header is all the
        /// reply maps onto the class.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateReportEditSession", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CreateReportEditSessionRequest
    {
        /// <summary>
        /// Header member of the CreateReportEditSession request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: the Report string is the first element in the wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Report;
        /// <summary>
        /// Order 1 places Parent after Report.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string Parent;
        /// <summary>
        /// Last body element; a byte array is written as base64 text by the serializer, and the
        /// field holds the array the caller assigned.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public byte[] Definition;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateReportEditSessionResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CreateReportEditSessionResponse
    {
        /// <summary>
        /// Read from the header of the CreateReportEditSessionResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the string ID of the edit session comes first in the reply body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string EditSessionID;
        /// <summary>
        /// Order 1: any Warning array follows EditSessionID.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public Warning[] Warnings;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRole", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CreateRoleRequest
    {
        /// <summary>
        /// Header member of the CreateRole request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: the role Name opens the body; DeleteRoleRequest and GetRolePropertiesRequest
        /// key on a Name string as well.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Name;
        /// <summary>
        /// Order 1 places Description after Name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string Description;
        /// <summary>
        /// Order 2: the TaskIDs string array ends the body; SetRolePropertiesRequest uses the same
        /// three members in the same order.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public string[] TaskIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRoleResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CreateRoleResponse
    {
        /// <summary>
        /// The CreateRoleResponse wrapper carries no body members; only this header is read.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateSchedule", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CreateScheduleRequest
    {
        /// <summary>
        /// Header member of the CreateSchedule request; the constructor below takes it as its first
        /// argument.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: Name is the first element of the CreateSchedule body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Name;
        /// <summary>
        /// Order 1: the ScheduleDefinition object follows Name; field and type share one name here.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public ScheduleDefinition ScheduleDefinition;
        /// <summary>
        /// Order 2: SiteUrl is the final body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public string SiteUrl;

        /// <summary>
        /// Declaring the parameterized constructor below removes the implicit default one, so this
        /// empty constructor keeps new CreateScheduleRequest() and field-by-field setup working.
        /// </summary>
        public CreateScheduleRequest()
        {
        }

        /// <summary>
        /// Fills all four fields in one call; the parameters run header first, then the body
        /// members in Order 0 to 2.
        /// </summary>
        public CreateScheduleRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string Name, ScheduleDefinition ScheduleDefinition, string SiteUrl)
        {
            // this. is required because each parameter shares its field's name; without it the
            // parameter would be assigned to itself and the field left null.
            this.TrustedUserHeader = TrustedUserHeader;
            // No null or empty check; Name is stored exactly as passed.
            this.Name = Name;
            // Stores a reference, so changes the caller later makes to that ScheduleDefinition are
            // seen through this field.
            this.ScheduleDefinition = ScheduleDefinition;
            // SiteUrl is stored last, matching its Order 2 position in the body.
            this.SiteUrl = SiteUrl;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateScheduleResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class CreateScheduleResponse
    {
        /// <summary>
        /// Read from the header of the CreateScheduleResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the string ID of the new schedule; several schedule request messages in this
        /// namespace carry a ScheduleID field.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ScheduleID;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteCacheRefreshPlan", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class DeleteCacheRefreshPlanRequest
    {
        /// <summary>
        /// Header member of the DeleteCacheRefreshPlan request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element: the plan ID, the same name CreateCacheRefreshPlanResponse
        /// returns.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string CacheRefreshPlanID;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteCacheRefreshPlanResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class DeleteCacheRefreshPlanResponse
    {
        /// <summary>
        /// The DeleteCacheRefreshPlanResponse wrapper has no body members; this header is all it
        /// maps.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteItemHistorySnapshot", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class DeleteItemHistorySnapshotRequest
    {
        /// <summary>
        /// Header member of the DeleteItemHistorySnapshot request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: ItemPath comes first in the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1: HistoryID follows ItemPath, the same name CreateItemHistorySnapshotResponse
        /// returns.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string HistoryID;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteItemHistorySnapshotResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class DeleteItemHistorySnapshotResponse
    {
        /// <summary>
        /// Read from the DeleteItemHistorySnapshotResponse header; the reply wrapper has no body
        /// members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteRole", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class DeleteRoleRequest
    {
        /// <summary>
        /// Header member of the DeleteRole request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The role Name is the only element of the DeleteRole body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Name;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteRoleResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class DeleteRoleResponse
    {
        /// <summary>
        /// Only the header is read from the DeleteRoleResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteSchedule", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class DeleteScheduleRequest
    {
        /// <summary>
        /// Header member of the DeleteSchedule request, first argument of the constructor below.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The single body element, so its Order 0 is the only position in the wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ScheduleID;

        /// <summary>
        /// Kept so the type can still be built with no arguments once the two-argument constructor
        /// exists.
        /// </summary>
        public DeleteScheduleRequest()
        {
        }

        /// <summary>
        /// Sets the header and the schedule ID together.
        /// </summary>
        public DeleteScheduleRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            // The explicit this. separates the field from the same-named parameter.
            this.TrustedUserHeader = TrustedUserHeader;
            // Assigned as given; no check is made on the ID string.
            this.ScheduleID = ScheduleID;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteScheduleResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class DeleteScheduleResponse
    {
        /// <summary>
        /// The DeleteScheduleResponse reply carries nothing but this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="FireEvent", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class FireEventRequest
    {
        /// <summary>
        /// Header member of the FireEvent request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: EventType opens the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string EventType;
        /// <summary>
        /// Order 1: EventData follows EventType.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string EventData;
        /// <summary>
        /// Order 2: SiteUrl closes the FireEvent body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public string SiteUrl;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="FireEventResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class FireEventResponse
    {
        /// <summary>
        /// Only the header maps from the FireEventResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="FlushCache", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class FlushCacheRequest
    {
        /// <summary>
        /// Header member of the FlushCache request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The sole body element of the FlushCache wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="FlushCacheResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class FlushCacheResponse
    {
        /// <summary>
        /// The FlushCacheResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GenerateModel", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GenerateModelRequest
    {
        /// <summary>
        /// Header member of the GenerateModel request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: the DataSource string is first in the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string DataSource;
        /// <summary>
        /// Order 1: Model follows DataSource.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string Model;
        /// <summary>
        /// Order 2: Parent comes after Model.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public string Parent;
        /// <summary>
        /// Order 3: the Property array ends the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=3)]
        public Property[] Properties;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GenerateModelResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GenerateModelResponse
    {
        /// <summary>
        /// Read from the header of the GenerateModelResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: a CatalogItem describing the result; ListScheduledItemsResponse returns an
        /// array of the same type.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public CatalogItem ItemInfo;
        /// <summary>
        /// Order 1: the Warning array follows ItemInfo.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public Warning[] Warnings;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCacheOptions", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetCacheOptionsRequest
    {
        /// <summary>
        /// Header member of the GetCacheOptions request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element, naming the item whose cache options are read.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCacheOptionsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetCacheOptionsResponse
    {
        /// <summary>
        /// Read from the header of the GetCacheOptionsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: a boolean; SetCacheOptionsRequest sends a CacheItem of the same type, so a read
        /// can be written back member for member.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public bool CacheItem;
        /// <summary>
        /// Order 1: an ExpirationDefinition named Item, matching the Item member of
        /// SetCacheOptionsRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public ExpirationDefinition Item;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCacheRefreshPlanProperties", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetCacheRefreshPlanPropertiesRequest
    {
        /// <summary>
        /// Header member of the GetCacheRefreshPlanProperties request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The plan ID is the only body element of this request.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string CacheRefreshPlanID;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCacheRefreshPlanPropertiesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetCacheRefreshPlanPropertiesResponse
    {
        /// <summary>
        /// Read from the header of the GetCacheRefreshPlanPropertiesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0 here, but Order 1 in SetCacheRefreshPlanPropertiesRequest, where the plan ID
        /// comes first; positions differ between the two messages.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Description;
        /// <summary>
        /// Order 1: a status string that the set message has no member for.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string LastRunStatus;
        /// <summary>
        /// Order 2: a CacheRefreshPlanState value, also absent from the set message.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public CacheRefreshPlanState State;
        /// <summary>
        /// Order 3 here; the set message places EventType at Order 2.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=3)]
        public string EventType;
        /// <summary>
        /// Order 4: MatchData follows EventType in both this reply and the set request.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=4)]
        public string MatchData;
        /// <summary>
        /// Order 5: the ParameterValue array is last, as it is in the set request.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=5)]
        public ParameterValue[] Parameters;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSourceContents", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetDataSourceContentsRequest
    {
        /// <summary>
        /// Header member of the GetDataSourceContents request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The DataSource string is the only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string DataSource;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSourceContentsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetDataSourceContentsResponse
    {
        /// <summary>
        /// Read from the header of the GetDataSourceContentsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: a DataSourceDefinition, the same type SetDataSourceContentsRequest sends as its
        /// Definition.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public DataSourceDefinition Definition;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetExecutionOptions", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetExecutionOptionsRequest
    {
        /// <summary>
        /// Header member of the GetExecutionOptions request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element of the request.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetExecutionOptionsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetExecutionOptionsResponse
    {
        /// <summary>
        /// Read from the header of the GetExecutionOptionsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the setting as a string; SetExecutionOptionsRequest sends an ExecutionSetting
        /// string at Order 1, after ItemPath.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ExecutionSetting;
        /// <summary>
        /// Order 1: a ScheduleDefinitionOrReference, matching the Item that
        /// SetExecutionOptionsRequest sends at Order 2.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public ScheduleDefinitionOrReference Item;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemDataSourcePrompts", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemDataSourcePromptsRequest
    {
        /// <summary>
        /// Header member of the GetItemDataSourcePrompts request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemDataSourcePromptsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemDataSourcePromptsResponse
    {
        /// <summary>
        /// Read from the header of the GetItemDataSourcePromptsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an array of DataSourcePrompt, the sole body member of the reply.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public DataSourcePrompt[] DataSourcePrompts;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemDataSources", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemDataSourcesRequest
    {
        /// <summary>
        /// Header member of the GetItemDataSources request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The path of the item whose data sources are returned.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemDataSourcesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemDataSourcesResponse
    {
        /// <summary>
        /// Read from the header of the GetItemDataSourcesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an array of DataSource, the same element type SetItemDataSourcesRequest sends.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public DataSource[] DataSources;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemDefinition", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemDefinitionRequest
    {
        /// <summary>
        /// Header member of the GetItemDefinition request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemDefinitionResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemDefinitionResponse
    {
        /// <summary>
        /// Read from the header of the GetItemDefinitionResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the definition as bytes, carried as base64 text in the XML.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public byte[] Definition;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemHistoryLimit", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemHistoryLimitRequest
    {
        /// <summary>
        /// Header member of the GetItemHistoryLimit request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemHistoryLimitResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemHistoryLimitResponse
    {
        /// <summary>
        /// Read from the header of the GetItemHistoryLimitResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an int limit; SetItemHistoryLimitRequest sends a HistoryLimit int at Order 2.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public int HistoryLimit;
        /// <summary>
        /// Order 1: a boolean; the set message has a UseSystem boolean instead, under a different
        /// name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public bool IsSystem;
        /// <summary>
        /// Order 2: a second int; the set message has no counterpart for it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public int SystemLimit;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemHistoryOptions", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemHistoryOptionsRequest
    {
        /// <summary>
        /// Header member of the GetItemHistoryOptions request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemHistoryOptionsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemHistoryOptionsResponse
    {
        /// <summary>
        /// Read from the header of the GetItemHistoryOptionsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0 here; SetItemHistoryOptionsRequest places this boolean at Order 1, after
        /// ItemPath.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public bool EnableManualSnapshotCreation;
        /// <summary>
        /// Order 1 here, Order 2 in the set message.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public bool KeepExecutionSnapshots;
        /// <summary>
        /// Order 2 here, Order 3 in the set message; both use ScheduleDefinitionOrReference named
        /// Item.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public ScheduleDefinitionOrReference Item;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemLink", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemLinkRequest
    {
        /// <summary>
        /// Header member of the GetItemLink request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemLinkResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemLinkResponse
    {
        /// <summary>
        /// Read from the header of the GetItemLinkResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the link string, the same name SetItemLinkRequest and CreateLinkedItemRequest
        /// send.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Link;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemParameters", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemParametersRequest
    {
        /// <summary>
        /// Header member of the GetItemParameters request, first argument of its constructor.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: ItemPath comes first in the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1: HistoryID follows; it takes the same string name used by the history snapshot
        /// messages.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string HistoryID;
        /// <summary>
        /// Order 2: a boolean flag between the two strings and the two arrays.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public bool ForRendering;
        /// <summary>
        /// Order 3: an array of ParameterValue.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=3)]
        public ParameterValue[] Values;
        /// <summary>
        /// Order 4: the DataSourceCredentials array is the last body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=4)]
        public DataSourceCredentials[] Credentials;

        /// <summary>
        /// Retains a parameterless way to build the request now that the six-argument constructor
        /// exists.
        /// </summary>
        public GetItemParametersRequest()
        {
        }

        /// <summary>
        /// Fills all six fields; parameter order is the header, then body Order 0 to 4.
        /// </summary>
        public GetItemParametersRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, string HistoryID, bool ForRendering, ParameterValue[] Values, DataSourceCredentials[] Credentials)
        {
            // this. tells each field from its same-named parameter throughout this constructor.
            this.TrustedUserHeader = TrustedUserHeader;
            // Stored as given, with no check.
            this.ItemPath = ItemPath;
            // Stored as given; no default is supplied when it is null.
            this.HistoryID = HistoryID;
            // A bool is copied by value, unlike the array arguments that follow.
            this.ForRendering = ForRendering;
            // Holds the caller's array reference; later changes to its elements are seen through
            // this field.
            this.Values = Values;
            // Also holds the caller's array reference rather than a new array.
            this.Credentials = Credentials;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetItemParametersResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetItemParametersResponse
    {
        /// <summary>
        /// Read from the header of the GetItemParametersResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an ItemParameter array, the same element type SetItemParametersRequest sends.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public ItemParameter[] Parameters;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetModelItemPermissions", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetModelItemPermissionsRequest
    {
        /// <summary>
        /// Header member of the GetModelItemPermissions request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: Model comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Model;
        /// <summary>
        /// Order 1: ModelItemID follows Model, the same pair the other model item messages use.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string ModelItemID;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetModelItemPermissionsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetModelItemPermissionsResponse
    {
        /// <summary>
        /// Read from the header of the GetModelItemPermissionsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: permission names as a string array.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] Permissions;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetModelItemPolicies", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetModelItemPoliciesRequest
    {
        /// <summary>
        /// Header member of the GetModelItemPolicies request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: Model opens the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Model;
        /// <summary>
        /// Order 1: ModelItemID follows.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string ModelItemID;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetModelItemPoliciesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetModelItemPoliciesResponse
    {
        /// <summary>
        /// Read from the header of the GetModelItemPoliciesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: a Policy array; SetModelItemPoliciesRequest sends a Policy array under the same
        /// name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Policy[] Policies;
        /// <summary>
        /// Order 1: a boolean that the set message has no member for.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public bool InheritParent;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPermissions", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetPermissionsRequest
    {
        /// <summary>
        /// Header member of the GetPermissions request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPermissionsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetPermissionsResponse
    {
        /// <summary>
        /// Read from the header of the GetPermissionsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the permission names as strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] Permissions;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPolicies", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetPoliciesRequest
    {
        /// <summary>
        /// Header member of the GetPolicies request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPoliciesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetPoliciesResponse
    {
        /// <summary>
        /// Read from the header of the GetPoliciesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: a Policy array; SetPoliciesRequest sends one under the same name, after
        /// ItemPath.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Policy[] Policies;
        /// <summary>
        /// Order 1: a boolean that SetPoliciesRequest does not carry.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public bool InheritParent;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReportServerConfigInfo", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetReportServerConfigInfoRequest
    {
        /// <summary>
        /// Header member of the GetReportServerConfigInfo request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element, a boolean rather than a path.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public bool ScaleOut;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReportServerConfigInfoResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetReportServerConfigInfoResponse
    {
        /// <summary>
        /// Read from the header of the GetReportServerConfigInfoResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the configuration comes back as a single string.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ServerConfigInfo;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRoleProperties", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetRolePropertiesRequest
    {
        /// <summary>
        /// Header member of the GetRoleProperties request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: the role Name, as in CreateRoleRequest and DeleteRoleRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Name;
        /// <summary>
        /// Order 1: SiteUrl follows Name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string SiteUrl;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRolePropertiesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetRolePropertiesResponse
    {
        /// <summary>
        /// Read from the header of the GetRolePropertiesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0 here; CreateRoleRequest and SetRolePropertiesRequest place TaskIDs at Order 2.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] TaskIDs;
        /// <summary>
        /// Order 1: Description comes after TaskIDs in this reply, the reverse of the create and
        /// set requests.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string Description;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetScheduleProperties", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetSchedulePropertiesRequest
    {
        /// <summary>
        /// Header member of the GetScheduleProperties request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element, named as in the other schedule messages.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ScheduleID;

        /// <summary>
        /// Keeps no-argument construction available beside the two-argument constructor.
        /// </summary>
        public GetSchedulePropertiesRequest()
        {
        }

        /// <summary>
        /// Sets the header and schedule ID in one call.
        /// </summary>
        public GetSchedulePropertiesRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            // this. is needed since the parameter shares the field's name.
            this.TrustedUserHeader = TrustedUserHeader;
            // The ID is stored without any check.
            this.ScheduleID = ScheduleID;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSchedulePropertiesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetSchedulePropertiesResponse
    {
        /// <summary>
        /// Read from the header of the GetSchedulePropertiesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: a single Schedule; ListSchedulesResponse returns an array of the same type.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Schedule Schedule;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemPermissions", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetSystemPermissionsRequest
    {
        /// <summary>
        /// The GetSystemPermissions request has no body members; the header is its whole content.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemPermissionsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetSystemPermissionsResponse
    {
        /// <summary>
        /// Read from the header of the GetSystemPermissionsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the system permission names as strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] Permissions;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemPolicies", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetSystemPoliciesRequest
    {
        /// <summary>
        /// The GetSystemPolicies request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemPoliciesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetSystemPoliciesResponse
    {
        /// <summary>
        /// Read from the header of the GetSystemPoliciesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: a Policy array, the type SetSystemPoliciesRequest sends back.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Policy[] Policies;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemProperties", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetSystemPropertiesRequest
    {
        /// <summary>
        /// Header member of the GetSystemProperties request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: a Property array naming what to read.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Property[] Properties;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemPropertiesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetSystemPropertiesResponse
    {
        /// <summary>
        /// Read from the header of the GetSystemPropertiesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the result array is named Values, not Properties as in the request.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Property[] Values;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserModel", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetUserModelRequest
    {
        /// <summary>
        /// Header member of the GetUserModel request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: Model comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Model;
        /// <summary>
        /// Order 1: Perspective follows Model.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string Perspective;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserModelResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetUserModelResponse
    {
        /// <summary>
        /// Read from the header of the GetUserModelResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the model definition as bytes, carried as base64 text.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public byte[] Definition;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserSettings", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetUserSettingsRequest
    {
        /// <summary>
        /// Header member of the GetUserSettings request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: a Property array naming what to read, as in GetSystemPropertiesRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Property[] Properties;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserSettingsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class GetUserSettingsResponse
    {
        /// <summary>
        /// Read from the header of the GetUserSettingsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the result array is named Values, mirroring GetSystemPropertiesResponse.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Property[] Values;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="InheritModelItemParentSecurity", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class InheritModelItemParentSecurityRequest
    {
        /// <summary>
        /// Header member of the InheritModelItemParentSecurity request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: Model comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Model;
        /// <summary>
        /// Order 1: ModelItemID follows Model.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string ModelItemID;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="InheritModelItemParentSecurityResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class InheritModelItemParentSecurityResponse
    {
        /// <summary>
        /// The InheritModelItemParentSecurityResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="IsSSLRequired", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class IsSSLRequiredRequest
    {
        /// <summary>
        /// The IsSSLRequired request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="IsSSLRequiredResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class IsSSLRequiredResponse
    {
        /// <summary>
        /// Read from the header of the IsSSLRequiredResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: a boolean named after the operation with a Result suffix.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public bool IsSSLRequiredResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListCacheRefreshPlans", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListCacheRefreshPlansRequest
    {
        /// <summary>
        /// Header member of the ListCacheRefreshPlans request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element, naming the item whose plans are listed.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListCacheRefreshPlansResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListCacheRefreshPlansResponse
    {
        /// <summary>
        /// Read from the header of the ListCacheRefreshPlansResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an array of CacheRefreshPlan.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public CacheRefreshPlan[] CacheRefreshPlans;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListDatabaseCredentialRetrievalOptions", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListDatabaseCredentialRetrievalOptionsRequest
    {
        /// <summary>
        /// The ListDatabaseCredentialRetrievalOptions request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListDatabaseCredentialRetrievalOptionsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListDatabaseCredentialRetrievalOptionsResponse
    {
        /// <summary>
        /// Read from the header of the ListDatabaseCredentialRetrievalOptionsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: option names as strings, the field named after the operation with a Result
        /// suffix.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] ListDatabaseCredentialRetrievalOptionsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListEvents", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListEventsRequest
    {
        /// <summary>
        /// The ListEvents request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListEventsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListEventsResponse
    {
        /// <summary>
        /// Read from the header of the ListEventsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an array of Event.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Event[] Events;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListExecutionSettings", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListExecutionSettingsRequest
    {
        /// <summary>
        /// The ListExecutionSettings request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListExecutionSettingsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListExecutionSettingsResponse
    {
        /// <summary>
        /// Read from the header of the ListExecutionSettingsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: setting names as strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] ListExecutionSettingsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListExtensionTypes", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListExtensionTypesRequest
    {
        /// <summary>
        /// The ListExtensionTypes request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListExtensionTypesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListExtensionTypesResponse
    {
        /// <summary>
        /// Read from the header of the ListExtensionTypesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: extension type names as strings, usable as ExtensionType in
        /// ListExtensionsRequest since both are plain strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] ListExtensionTypesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListExtensions", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListExtensionsRequest
    {
        /// <summary>
        /// Header member of the ListExtensions request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element, a type name string.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ExtensionType;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListExtensionsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListExtensionsResponse
    {
        /// <summary>
        /// Read from the header of the ListExtensionsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an array of Extension.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Extension[] Extensions;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListJobActions", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListJobActionsRequest
    {
        /// <summary>
        /// The ListJobActions request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListJobActionsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListJobActionsResponse
    {
        /// <summary>
        /// Read from the header of the ListJobActionsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: action names as strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] ListJobActionsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListJobStates", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListJobStatesRequest
    {
        /// <summary>
        /// The ListJobStates request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListJobStatesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListJobStatesResponse
    {
        /// <summary>
        /// Read from the header of the ListJobStatesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: state names as strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] ListJobStatesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListJobTypes", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListJobTypesRequest
    {
        /// <summary>
        /// The ListJobTypes request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListJobTypesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListJobTypesResponse
    {
        /// <summary>
        /// Read from the header of the ListJobTypesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: type names as strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] ListJobTypesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListJobs", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListJobsRequest
    {
        /// <summary>
        /// The ListJobs request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListJobsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListJobsResponse
    {
        /// <summary>
        /// Read from the header of the ListJobsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an array of Job; each job's ID would be the string CancelJobRequest takes as
        /// JobID.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Job[] Jobs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListModelDrillthroughReports", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListModelDrillthroughReportsRequest
    {
        /// <summary>
        /// Header member of the ListModelDrillthroughReports request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: Model comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Model;
        /// <summary>
        /// Order 1: ModelItemID follows Model.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string ModelItemID;

        /// <summary>
        /// Keeps a parameterless constructor beside the three-argument one.
        /// </summary>
        public ListModelDrillthroughReportsRequest()
        {
        }

        /// <summary>
        /// Sets the header and both body strings in Order sequence.
        /// </summary>
        public ListModelDrillthroughReportsRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID)
        {
            // this. separates each field from the parameter of the same name.
            this.TrustedUserHeader = TrustedUserHeader;
            // Stored as passed, with no check.
            this.Model = Model;
            // Stored as passed; null is not replaced.
            this.ModelItemID = ModelItemID;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListModelDrillthroughReportsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListModelDrillthroughReportsResponse
    {
        /// <summary>
        /// Read from the header of the ListModelDrillthroughReportsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: a ModelDrillthroughReport array, the type SetModelDrillthroughReportsRequest
        /// sends.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public ModelDrillthroughReport[] Reports;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListModelItemChildren", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListModelItemChildrenRequest
    {
        /// <summary>
        /// Header member of the ListModelItemChildren request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: Model comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Model;
        /// <summary>
        /// Order 1: ModelItemID follows.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string ModelItemID;
        /// <summary>
        /// Order 2: a boolean ends the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public bool Recursive;

        /// <summary>
        /// Keeps parameterless construction available once the four-argument constructor exists.
        /// </summary>
        public ListModelItemChildrenRequest()
        {
        }

        /// <summary>
        /// Sets the header and the three body members in their Order sequence.
        /// </summary>
        public ListModelItemChildrenRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID, bool Recursive)
        {
            // this. is needed because the parameter hides the field of the same name.
            this.TrustedUserHeader = TrustedUserHeader;
            // Stored as given.
            this.Model = Model;
            // Stored as given, without validation.
            this.ModelItemID = ModelItemID;
            // The boolean is copied by value.
            this.Recursive = Recursive;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListModelItemChildrenResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListModelItemChildrenResponse
    {
        /// <summary>
        /// Read from the header of the ListModelItemChildrenResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an array of ModelItem.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public ModelItem[] ModelItems;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListModelItemTypes", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListModelItemTypesRequest
    {
        /// <summary>
        /// The ListModelItemTypes request carries only this header, so the header is all its
        /// constructor sets.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;

        /// <summary>
        /// Needed alongside the one-argument constructor, which would otherwise remove the default
        /// one.
        /// </summary>
        public ListModelItemTypesRequest()
        {
        }

        /// <summary>
        /// Sets the only member the request has.
        /// </summary>
        public ListModelItemTypesRequest(ReportServer.TrustedUserHeader TrustedUserHeader)
        {
            // this. separates field and parameter, which share the name.
            this.TrustedUserHeader = TrustedUserHeader;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListModelItemTypesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListModelItemTypesResponse
    {
        /// <summary>
        /// Read from the header of the ListModelItemTypesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: type names as strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] ListModelItemTypesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListModelPerspectives", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListModelPerspectivesRequest
    {
        /// <summary>
        /// Header member of the ListModelPerspectives request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The Model string is the only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Model;

        /// <summary>
        /// Keeps no-argument construction possible beside the two-argument constructor.
        /// </summary>
        public ListModelPerspectivesRequest()
        {
        }

        /// <summary>
        /// Sets the header and Model together.
        /// </summary>
        public ListModelPerspectivesRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string Model)
        {
            // this. resolves the clash between parameter and field names.
            this.TrustedUserHeader = TrustedUserHeader;
            // Model is stored without a check.
            this.Model = Model;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListModelPerspectivesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListModelPerspectivesResponse
    {
        /// <summary>
        /// Read from the header of the ListModelPerspectivesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an array of ModelCatalogItem.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public ModelCatalogItem[] ModelCatalogItems;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListParameterStates", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListParameterStatesRequest
    {
        /// <summary>
        /// The ListParameterStates request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;

        /// <summary>
        /// Kept so the type still has a parameterless constructor.
        /// </summary>
        public ListParameterStatesRequest()
        {
        }

        /// <summary>
        /// Sets the header, the request's sole member.
        /// </summary>
        public ListParameterStatesRequest(ReportServer.TrustedUserHeader TrustedUserHeader)
        {
            // this. is needed because the parameter has the field's name.
            this.TrustedUserHeader = TrustedUserHeader;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListParameterStatesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListParameterStatesResponse
    {
        /// <summary>
        /// Read from the header of the ListParameterStatesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: state names as strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] ListParameterStatesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListParameterTypes", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListParameterTypesRequest
    {
        /// <summary>
        /// The ListParameterTypes request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;

        /// <summary>
        /// Kept so the type still has a parameterless constructor.
        /// </summary>
        public ListParameterTypesRequest()
        {
        }

        /// <summary>
        /// Sets the header, the request's sole member.
        /// </summary>
        public ListParameterTypesRequest(ReportServer.TrustedUserHeader TrustedUserHeader)
        {
            // this. tells the field from the same-named parameter.
            this.TrustedUserHeader = TrustedUserHeader;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListParameterTypesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListParameterTypesResponse
    {
        /// <summary>
        /// Read from the header of the ListParameterTypesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: type names as strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] ListParameterTypesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListRoles", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListRolesRequest
    {
        /// <summary>
        /// Header member of the ListRoles request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: SecurityScope comes first; ListTasksRequest sends a string of the same name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string SecurityScope;
        /// <summary>
        /// Order 1: SiteUrl follows SecurityScope.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string SiteUrl;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListRolesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListRolesResponse
    {
        /// <summary>
        /// Read from the header of the ListRolesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an array of Role.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Role[] Roles;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListScheduleStates", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListScheduleStatesRequest
    {
        /// <summary>
        /// The ListScheduleStates request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;

        /// <summary>
        /// Kept so the type still has a parameterless constructor.
        /// </summary>
        public ListScheduleStatesRequest()
        {
        }

        /// <summary>
        /// Sets the header, the request's sole member.
        /// </summary>
        public ListScheduleStatesRequest(ReportServer.TrustedUserHeader TrustedUserHeader)
        {
            // this. is needed since parameter and field share the name.
            this.TrustedUserHeader = TrustedUserHeader;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListScheduleStatesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListScheduleStatesResponse
    {
        /// <summary>
        /// Read from the header of the ListScheduleStatesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: state names as strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] ListScheduleStatesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListScheduledItems", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListScheduledItemsRequest
    {
        /// <summary>
        /// Header member of the ListScheduledItems request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element: the schedule whose items are listed.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ScheduleID;

        /// <summary>
        /// Keeps a no-argument constructor beside the two-argument one.
        /// </summary>
        public ListScheduledItemsRequest()
        {
        }

        /// <summary>
        /// Sets the header and schedule ID together.
        /// </summary>
        public ListScheduledItemsRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            // this. keeps the assignment on the field rather than the parameter.
            this.TrustedUserHeader = TrustedUserHeader;
            // Stored as given, with no check on the ID string.
            this.ScheduleID = ScheduleID;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListScheduledItemsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListScheduledItemsResponse
    {
        /// <summary>
        /// Read from the header of the ListScheduledItemsResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an array of CatalogItem, the type GenerateModelResponse returns singly.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public CatalogItem[] Items;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListSchedules", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListSchedulesRequest
    {
        /// <summary>
        /// Header member of the ListSchedules request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element, a site URL string.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string SiteUrl;

        /// <summary>
        /// Keeps a parameterless constructor beside the two-argument one.
        /// </summary>
        public ListSchedulesRequest()
        {
        }

        /// <summary>
        /// Sets the header and SiteUrl in one call.
        /// </summary>
        public ListSchedulesRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string SiteUrl)
        {
            // this. separates field from same-named parameter.
            this.TrustedUserHeader = TrustedUserHeader;
            // Stored without a check.
            this.SiteUrl = SiteUrl;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListSchedulesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListSchedulesResponse
    {
        /// <summary>
        /// Read from the header of the ListSchedulesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an array of Schedule.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Schedule[] Schedules;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListSecurityScopes", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListSecurityScopesRequest
    {
        /// <summary>
        /// The ListSecurityScopes request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListSecurityScopesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListSecurityScopesResponse
    {
        /// <summary>
        /// Read from the header of the ListSecurityScopesResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: scope names as strings, the kind of value ListRolesRequest and ListTasksRequest
        /// take as SecurityScope.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string[] ListSecurityScopesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListTasks", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListTasksRequest
    {
        /// <summary>
        /// Header member of the ListTasks request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element, a scope name string.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string SecurityScope;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ListTasksResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ListTasksResponse
    {
        /// <summary>
        /// Read from the header of the ListTasksResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: an array whose element type is named Task.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Task[] Tasks;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="Logoff", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class LogoffRequest
    {
        /// <summary>
        /// The Logoff request carries only this header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LogoffResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class LogoffResponse
    {
        /// <summary>
        /// The LogoffResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LogonUser", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class LogonUserRequest
    {
        /// <summary>
        /// Header member of the LogonUser request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0; unlike the other fields here the name is lower camel case, and it becomes the
        /// element name exactly as written, so the casing must not change.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string userName;
        /// <summary>
        /// Order 1: password follows userName, also lower case in the XML.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string password;
        /// <summary>
        /// Order 2: authority closes the body, lower case like the other two.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public string authority;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LogonUserResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class LogonUserResponse
    {
        /// <summary>
        /// The LogonUserResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="PauseSchedule", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class PauseScheduleRequest
    {
        /// <summary>
        /// Header member of the PauseSchedule request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The schedule ID is the only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ScheduleID;

        /// <summary>
        /// Keeps a parameterless constructor beside the two-argument one.
        /// </summary>
        public PauseScheduleRequest()
        {
        }

        /// <summary>
        /// Sets the header and schedule ID together.
        /// </summary>
        public PauseScheduleRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            // this. is needed because parameter and field share a name.
            this.TrustedUserHeader = TrustedUserHeader;
            // Stored as given.
            this.ScheduleID = ScheduleID;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="PauseScheduleResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class PauseScheduleResponse
    {
        /// <summary>
        /// The PauseScheduleResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RegenerateModel", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class RegenerateModelRequest
    {
        /// <summary>
        /// Header member of the RegenerateModel request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The Model string is the only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Model;

        /// <summary>
        /// Keeps no-argument construction possible.
        /// </summary>
        public RegenerateModelRequest()
        {
        }

        /// <summary>
        /// Sets the header and Model together.
        /// </summary>
        public RegenerateModelRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string Model)
        {
            // this. keeps the value on the field.
            this.TrustedUserHeader = TrustedUserHeader;
            // Stored without a check.
            this.Model = Model;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RegenerateModelResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class RegenerateModelResponse
    {
        /// <summary>
        /// Read from the header of the RegenerateModelResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the Warning array is the reply's only body member.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Warning[] Warnings;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveAllModelItemPolicies", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class RemoveAllModelItemPoliciesRequest
    {
        /// <summary>
        /// Header member of the RemoveAllModelItemPolicies request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The Model string is the only body element; no ModelItemID is sent.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Model;

        /// <summary>
        /// Keeps a parameterless constructor beside the two-argument one.
        /// </summary>
        public RemoveAllModelItemPoliciesRequest()
        {
        }

        /// <summary>
        /// Sets the header and Model in one call.
        /// </summary>
        public RemoveAllModelItemPoliciesRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string Model)
        {
            // this. separates field from the same-named parameter.
            this.TrustedUserHeader = TrustedUserHeader;
            // Stored as given.
            this.Model = Model;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveAllModelItemPoliciesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class RemoveAllModelItemPoliciesResponse
    {
        /// <summary>
        /// The RemoveAllModelItemPoliciesResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ResumeSchedule", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ResumeScheduleRequest
    {
        /// <summary>
        /// Header member of the ResumeSchedule request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The schedule ID is the only body element, as in PauseScheduleRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ScheduleID;

        /// <summary>
        /// Keeps a parameterless constructor beside the two-argument one.
        /// </summary>
        public ResumeScheduleRequest()
        {
        }

        /// <summary>
        /// Sets the header and schedule ID together.
        /// </summary>
        public ResumeScheduleRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string ScheduleID)
        {
            // this. is needed since parameter and field share a name.
            this.TrustedUserHeader = TrustedUserHeader;
            // Stored as given, with no check.
            this.ScheduleID = ScheduleID;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ResumeScheduleResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class ResumeScheduleResponse
    {
        /// <summary>
        /// The ResumeScheduleResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetCacheOptions", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetCacheOptionsRequest
    {
        /// <summary>
        /// Header member of the SetCacheOptions request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: ItemPath comes first, ahead of the two members GetCacheOptionsResponse returns.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1: the boolean follows ItemPath.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public bool CacheItem;
        /// <summary>
        /// Order 2: the ExpirationDefinition ends the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public ExpirationDefinition Item;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetCacheOptionsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetCacheOptionsResponse
    {
        /// <summary>
        /// The SetCacheOptionsResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetCacheRefreshPlanProperties", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetCacheRefreshPlanPropertiesRequest
    {
        /// <summary>
        /// Header member of the SetCacheRefreshPlanProperties request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: the plan ID leads, which shifts the members after it one place later than in
        /// the get reply.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string CacheRefreshPlanID;
        /// <summary>
        /// Order 1: Description follows the ID.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string Description;
        /// <summary>
        /// Order 2: EventType follows Description.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public string EventType;
        /// <summary>
        /// Order 3: MatchData follows EventType.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=3)]
        public string MatchData;
        /// <summary>
        /// Order 4: the ParameterValue array is last.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=4)]
        public ParameterValue[] Parameters;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetCacheRefreshPlanPropertiesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetCacheRefreshPlanPropertiesResponse
    {
        /// <summary>
        /// The SetCacheRefreshPlanPropertiesResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDataSourceContents", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetDataSourceContentsRequest
    {
        /// <summary>
        /// Header member of the SetDataSourceContents request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: the DataSource string comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string DataSource;
        /// <summary>
        /// Order 1: the DataSourceDefinition follows, the type GetDataSourceContentsResponse
        /// returns.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public DataSourceDefinition Definition;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDataSourceContentsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetDataSourceContentsResponse
    {
        /// <summary>
        /// The SetDataSourceContentsResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetExecutionOptions", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetExecutionOptionsRequest
    {
        /// <summary>
        /// Header member of the SetExecutionOptions request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: ItemPath comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1: the setting string follows.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string ExecutionSetting;
        /// <summary>
        /// Order 2: the ScheduleDefinitionOrReference ends the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public ScheduleDefinitionOrReference Item;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetExecutionOptionsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetExecutionOptionsResponse
    {
        /// <summary>
        /// The SetExecutionOptionsResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetItemDataSources", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetItemDataSourcesRequest
    {
        /// <summary>
        /// Header member of the SetItemDataSources request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: ItemPath comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1: the DataSource array follows.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public DataSource[] DataSources;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetItemDataSourcesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetItemDataSourcesResponse
    {
        /// <summary>
        /// The SetItemDataSourcesResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetItemHistoryLimit", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetItemHistoryLimitRequest
    {
        /// <summary>
        /// Header member of the SetItemHistoryLimit request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: ItemPath comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1: a boolean placed before the limit.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public bool UseSystem;
        /// <summary>
        /// Order 2: the int limit ends the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public int HistoryLimit;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetItemHistoryLimitResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetItemHistoryLimitResponse
    {
        /// <summary>
        /// The SetItemHistoryLimitResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetItemHistoryOptions", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetItemHistoryOptionsRequest
    {
        /// <summary>
        /// Header member of the SetItemHistoryOptions request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: ItemPath comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1: first of the two booleans.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public bool EnableManualSnapshotCreation;
        /// <summary>
        /// Order 2: second boolean.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public bool KeepExecutionSnapshots;
        /// <summary>
        /// Order 3: the ScheduleDefinitionOrReference ends the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=3)]
        public ScheduleDefinitionOrReference Item;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetItemHistoryOptionsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetItemHistoryOptionsResponse
    {
        /// <summary>
        /// The SetItemHistoryOptionsResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetItemLink", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetItemLinkRequest
    {
        /// <summary>
        /// Header member of the SetItemLink request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: ItemPath comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1: the Link string follows.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string Link;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetItemLinkResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetItemLinkResponse
    {
        /// <summary>
        /// The SetItemLinkResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetItemParameters", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetItemParametersRequest
    {
        /// <summary>
        /// Header member of the SetItemParameters request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: ItemPath comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1: an ItemParameter array, the element type GetItemParametersResponse returns.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public ItemParameter[] Parameters;

        /// <summary>
        /// Keeps a parameterless constructor beside the three-argument one.
        /// </summary>
        public SetItemParametersRequest()
        {
        }

        /// <summary>
        /// Sets the header, path and parameter array in Order sequence.
        /// </summary>
        public SetItemParametersRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string ItemPath, ItemParameter[] Parameters)
        {
            // this. separates each field from its same-named parameter.
            this.TrustedUserHeader = TrustedUserHeader;
            // Stored as given.
            this.ItemPath = ItemPath;
            // Holds the caller's array reference rather than a new array.
            this.Parameters = Parameters;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetItemParametersResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetItemParametersResponse
    {
        /// <summary>
        /// The SetItemParametersResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetModelDrillthroughReports", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetModelDrillthroughReportsRequest
    {
        /// <summary>
        /// Header member of the SetModelDrillthroughReports request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: Model comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Model;
        /// <summary>
        /// Order 1: ModelItemID follows.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string ModelItemID;
        /// <summary>
        /// Order 2: the ModelDrillthroughReport array ends the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public ModelDrillthroughReport[] Reports;

        /// <summary>
        /// Keeps a parameterless constructor beside the four-argument one.
        /// </summary>
        public SetModelDrillthroughReportsRequest()
        {
        }

        /// <summary>
        /// Sets the header and the three body members in Order sequence.
        /// </summary>
        public SetModelDrillthroughReportsRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string Model, string ModelItemID, ModelDrillthroughReport[] Reports)
        {
            // this. is needed because each parameter hides its field.
            this.TrustedUserHeader = TrustedUserHeader;
            // Stored as given.
            this.Model = Model;
            // Stored as given, without a check.
            this.ModelItemID = ModelItemID;
            // Holds the caller's array reference.
            this.Reports = Reports;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetModelDrillthroughReportsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetModelDrillthroughReportsResponse
    {
        /// <summary>
        /// The SetModelDrillthroughReportsResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetModelItemPolicies", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetModelItemPoliciesRequest
    {
        /// <summary>
        /// Header member of the SetModelItemPolicies request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: Model comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Model;
        /// <summary>
        /// Order 1: ModelItemID follows.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string ModelItemID;
        /// <summary>
        /// Order 2: the Policy array ends the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public Policy[] Policies;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetModelItemPoliciesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetModelItemPoliciesResponse
    {
        /// <summary>
        /// The SetModelItemPoliciesResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetPolicies", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetPoliciesRequest
    {
        /// <summary>
        /// Header member of the SetPolicies request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: ItemPath comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1: the Policy array follows.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public Policy[] Policies;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetPoliciesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetPoliciesResponse
    {
        /// <summary>
        /// The SetPoliciesResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetRoleProperties", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetRolePropertiesRequest
    {
        /// <summary>
        /// Header member of the SetRoleProperties request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: the role Name comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Name;
        /// <summary>
        /// Order 1: Description follows Name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string Description;
        /// <summary>
        /// Order 2: TaskIDs ends the body, the same layout as CreateRoleRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public string[] TaskIDs;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetRolePropertiesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetRolePropertiesResponse
    {
        /// <summary>
        /// The SetRolePropertiesResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetScheduleProperties", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetSchedulePropertiesRequest
    {
        /// <summary>
        /// Header member of the SetScheduleProperties request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: Name comes before the ID here.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string Name;
        /// <summary>
        /// Order 1: ScheduleID follows Name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string ScheduleID;
        /// <summary>
        /// Order 2: the ScheduleDefinition ends the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public ScheduleDefinition ScheduleDefinition;

        /// <summary>
        /// Keeps a parameterless constructor beside the four-argument one.
        /// </summary>
        public SetSchedulePropertiesRequest()
        {
        }

        /// <summary>
        /// Sets the header, then Name, ScheduleID and ScheduleDefinition in Order sequence.
        /// </summary>
        public SetSchedulePropertiesRequest(ReportServer.TrustedUserHeader TrustedUserHeader, string Name, string ScheduleID, ScheduleDefinition ScheduleDefinition)
        {
            // this. is needed because each parameter shares its field's name.
            this.TrustedUserHeader = TrustedUserHeader;
            // Stored as given.
            this.Name = Name;
            // Stored as given, with no check.
            this.ScheduleID = ScheduleID;
            // Holds a reference to the caller's ScheduleDefinition.
            this.ScheduleDefinition = ScheduleDefinition;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetSchedulePropertiesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetSchedulePropertiesResponse
    {
        /// <summary>
        /// The SetSchedulePropertiesResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetSystemPolicies", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetSystemPoliciesRequest
    {
        /// <summary>
        /// Header member of the SetSystemPolicies request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The Policy array is the only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Policy[] Policies;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetSystemPoliciesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetSystemPoliciesResponse
    {
        /// <summary>
        /// The SetSystemPoliciesResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetSystemProperties", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetSystemPropertiesRequest
    {
        /// <summary>
        /// Header member of the SetSystemProperties request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The Property array is the only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Property[] Properties;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetSystemPropertiesResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetSystemPropertiesResponse
    {
        /// <summary>
        /// The SetSystemPropertiesResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetUserSettings", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetUserSettingsRequest
    {
        /// <summary>
        /// Header member of the SetUserSettings request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The Property array is the only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public Property[] Properties;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SetUserSettingsResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class SetUserSettingsResponse
    {
        /// <summary>
        /// The SetUserSettingsResponse wrapper has no body members.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="TestConnectForDataSourceDefinition", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class TestConnectForDataSourceDefinitionRequest
    {
        /// <summary>
        /// Header member of the TestConnectForDataSourceDefinition request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: the DataSourceDefinition comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public DataSourceDefinition DataSourceDefinition;
        /// <summary>
        /// Order 1: UserName follows the definition.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string UserName;
        /// <summary>
        /// Order 2: Password ends the body, capitalized unlike the password field of
        /// LogonUserRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public string Password;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="TestConnectForDataSourceDefinitionResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class TestConnectForDataSourceDefinitionResponse
    {
        /// <summary>
        /// Read from the header of the TestConnectForDataSourceDefinitionResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the boolean outcome.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public bool TestConnectForDataSourceDefinitionResult;
        /// <summary>
        /// Order 1: an error text string after the outcome.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string ConnectError;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="TestConnectForItemDataSource", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class TestConnectForItemDataSourceRequest
    {
        /// <summary>
        /// Header member of the TestConnectForItemDataSource request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// Order 0: ItemPath comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
        /// <summary>
        /// Order 1: DataSourceName follows.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string DataSourceName;
        /// <summary>
        /// Order 2: UserName follows.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=2)]
        public string UserName;
        /// <summary>
        /// Order 3: Password ends the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=3)]
        public string Password;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="TestConnectForItemDataSourceResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class TestConnectForItemDataSourceResponse
    {
        /// <summary>
        /// Read from the header of the TestConnectForItemDataSourceResponse reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
        /// <summary>
        /// Order 0: the boolean outcome.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public bool TestConnectForItemDataSourceResult;
        /// <summary>
        /// Order 1: the error string, laid out as in the definition test reply.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=1)]
        public string ConnectError;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateItemExecutionSnapshot", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class UpdateItemExecutionSnapshotRequest
    {
        /// <summary>
        /// Header member of the UpdateItemExecutionSnapshot request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.TrustedUserHeader TrustedUserHeader;
        /// <summary>
        /// The only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", Order=0)]
        public string ItemPath;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateItemExecutionSnapshotResponse", WrapperNamespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", IsWrapped=true)]
    public partial class UpdateItemExecutionSnapshotResponse
    {
        /// <summary>
        /// The UpdateItemExecutionSnapshotResponse wrapper has no body members, so only this header
        /// is read.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer")]
        public ReportServer.ServerInfoHeader ServerInfoHeader;
    }
}
