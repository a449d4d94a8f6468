namespace ReportServer
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer", ConfigurationName="ReportServer.ReportingService2010Soap")]
    public interface ReportingService2010Soap
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CancelJob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.CancelJobResponse CancelJob(ReportServer.CancelJobRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CancelJob", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.CancelJobResponse> CancelJobAsync(ReportServer.CancelJobRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CreateCacheRefreshPlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.CreateCacheRefreshPlanResponse CreateCacheRefreshPlan(ReportServer.CreateCacheRefreshPlanRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CreateCacheRefreshPlan", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.CreateCacheRefreshPlanResponse> CreateCacheRefreshPlanAsync(ReportServer.CreateCacheRefreshPlanRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CreateItemHistorySnapshot", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.CreateItemHistorySnapshotResponse CreateItemHistorySnapshot(ReportServer.CreateItemHistorySnapshotRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CreateItemHistorySnapshot", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.CreateItemHistorySnapshotResponse> CreateItemHistorySnapshotAsync(ReportServer.CreateItemHistorySnapshotRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CreateLinkedItem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.CreateLinkedItemResponse CreateLinkedItem(ReportServer.CreateLinkedItemRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CreateLinkedItem", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.CreateLinkedItemResponse> CreateLinkedItemAsync(ReportServer.CreateLinkedItemRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CreateReportEditSession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.CreateReportEditSessionResponse CreateReportEditSession(ReportServer.CreateReportEditSessionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CreateReportEditSession", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.CreateReportEditSessionResponse> CreateReportEditSessionAsync(ReportServer.CreateReportEditSessionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CreateRole", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.CreateRoleResponse CreateRole(ReportServer.CreateRoleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CreateRole", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.CreateRoleResponse> CreateRoleAsync(ReportServer.CreateRoleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CreateSchedule", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.CreateScheduleResponse CreateSchedule(ReportServer.CreateScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/CreateSchedule", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.CreateScheduleResponse> CreateScheduleAsync(ReportServer.CreateScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/DeleteCacheRefreshPlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.DeleteCacheRefreshPlanResponse DeleteCacheRefreshPlan(ReportServer.DeleteCacheRefreshPlanRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/DeleteCacheRefreshPlan", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.DeleteCacheRefreshPlanResponse> DeleteCacheRefreshPlanAsync(ReportServer.DeleteCacheRefreshPlanRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/DeleteItemHistorySnapshot", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.DeleteItemHistorySnapshotResponse DeleteItemHistorySnapshot(ReportServer.DeleteItemHistorySnapshotRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/DeleteItemHistorySnapshot", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.DeleteItemHistorySnapshotResponse> DeleteItemHistorySnapshotAsync(ReportServer.DeleteItemHistorySnapshotRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/DeleteRole", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.DeleteRoleResponse DeleteRole(ReportServer.DeleteRoleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/DeleteRole", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.DeleteRoleResponse> DeleteRoleAsync(ReportServer.DeleteRoleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/DeleteSchedule", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.DeleteScheduleResponse DeleteSchedule(ReportServer.DeleteScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/DeleteSchedule", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.DeleteScheduleResponse> DeleteScheduleAsync(ReportServer.DeleteScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/FireEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.FireEventResponse FireEvent(ReportServer.FireEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/FireEvent", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.FireEventResponse> FireEventAsync(ReportServer.FireEventRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/FlushCache", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.FlushCacheResponse FlushCache(ReportServer.FlushCacheRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/FlushCache", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.FlushCacheResponse> FlushCacheAsync(ReportServer.FlushCacheRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GenerateModel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GenerateModelResponse GenerateModel(ReportServer.GenerateModelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GenerateModel", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GenerateModelResponse> GenerateModelAsync(ReportServer.GenerateModelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetCacheOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetCacheOptionsResponse GetCacheOptions(ReportServer.GetCacheOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetCacheOptions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetCacheOptionsResponse> GetCacheOptionsAsync(ReportServer.GetCacheOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetCacheRefreshPlanProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetCacheRefreshPlanPropertiesResponse GetCacheRefreshPlanProperties(ReportServer.GetCacheRefreshPlanPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetCacheRefreshPlanProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetCacheRefreshPlanPropertiesResponse> GetCacheRefreshPlanPropertiesAsync(ReportServer.GetCacheRefreshPlanPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetDataSourceContents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetDataSourceContentsResponse GetDataSourceContents(ReportServer.GetDataSourceContentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetDataSourceContents", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetDataSourceContentsResponse> GetDataSourceContentsAsync(ReportServer.GetDataSourceContentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetExecutionOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetExecutionOptionsResponse GetExecutionOptions(ReportServer.GetExecutionOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetExecutionOptions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetExecutionOptionsResponse> GetExecutionOptionsAsync(ReportServer.GetExecutionOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemDataSourcePrompts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetItemDataSourcePromptsResponse GetItemDataSourcePrompts(ReportServer.GetItemDataSourcePromptsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemDataSourcePrompts", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetItemDataSourcePromptsResponse> GetItemDataSourcePromptsAsync(ReportServer.GetItemDataSourcePromptsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemDataSources", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetItemDataSourcesResponse GetItemDataSources(ReportServer.GetItemDataSourcesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemDataSources", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetItemDataSourcesResponse> GetItemDataSourcesAsync(ReportServer.GetItemDataSourcesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemDefinition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetItemDefinitionResponse GetItemDefinition(ReportServer.GetItemDefinitionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemDefinition", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetItemDefinitionResponse> GetItemDefinitionAsync(ReportServer.GetItemDefinitionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemHistoryLimit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetItemHistoryLimitResponse GetItemHistoryLimit(ReportServer.GetItemHistoryLimitRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemHistoryLimit", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetItemHistoryLimitResponse> GetItemHistoryLimitAsync(ReportServer.GetItemHistoryLimitRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemHistoryOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetItemHistoryOptionsResponse GetItemHistoryOptions(ReportServer.GetItemHistoryOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemHistoryOptions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetItemHistoryOptionsResponse> GetItemHistoryOptionsAsync(ReportServer.GetItemHistoryOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemLink", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetItemLinkResponse GetItemLink(ReportServer.GetItemLinkRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemLink", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetItemLinkResponse> GetItemLinkAsync(ReportServer.GetItemLinkRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemParameters", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetItemParametersResponse GetItemParameters(ReportServer.GetItemParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetItemParameters", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetItemParametersResponse> GetItemParametersAsync(ReportServer.GetItemParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetModelItemPermissions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetModelItemPermissionsResponse GetModelItemPermissions(ReportServer.GetModelItemPermissionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetModelItemPermissions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetModelItemPermissionsResponse> GetModelItemPermissionsAsync(ReportServer.GetModelItemPermissionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetModelItemPolicies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetModelItemPoliciesResponse GetModelItemPolicies(ReportServer.GetModelItemPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetModelItemPolicies", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetModelItemPoliciesResponse> GetModelItemPoliciesAsync(ReportServer.GetModelItemPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetPermissions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetPermissionsResponse GetPermissions(ReportServer.GetPermissionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetPermissions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetPermissionsResponse> GetPermissionsAsync(ReportServer.GetPermissionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetPolicies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetPoliciesResponse GetPolicies(ReportServer.GetPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetPolicies", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetPoliciesResponse> GetPoliciesAsync(ReportServer.GetPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetReportServerConfigInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetReportServerConfigInfoResponse GetReportServerConfigInfo(ReportServer.GetReportServerConfigInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetReportServerConfigInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetReportServerConfigInfoResponse> GetReportServerConfigInfoAsync(ReportServer.GetReportServerConfigInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetRoleProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetRolePropertiesResponse GetRoleProperties(ReportServer.GetRolePropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetRoleProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetRolePropertiesResponse> GetRolePropertiesAsync(ReportServer.GetRolePropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetScheduleProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetSchedulePropertiesResponse GetScheduleProperties(ReportServer.GetSchedulePropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetScheduleProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetSchedulePropertiesResponse> GetSchedulePropertiesAsync(ReportServer.GetSchedulePropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetSystemPermissions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetSystemPermissionsResponse GetSystemPermissions(ReportServer.GetSystemPermissionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetSystemPermissions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetSystemPermissionsResponse> GetSystemPermissionsAsync(ReportServer.GetSystemPermissionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetSystemPolicies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetSystemPoliciesResponse GetSystemPolicies(ReportServer.GetSystemPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetSystemPolicies", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetSystemPoliciesResponse> GetSystemPoliciesAsync(ReportServer.GetSystemPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetSystemProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetSystemPropertiesResponse GetSystemProperties(ReportServer.GetSystemPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetSystemProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetSystemPropertiesResponse> GetSystemPropertiesAsync(ReportServer.GetSystemPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetUserModel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetUserModelResponse GetUserModel(ReportServer.GetUserModelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetUserModel", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetUserModelResponse> GetUserModelAsync(ReportServer.GetUserModelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetUserSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.GetUserSettingsResponse GetUserSettings(ReportServer.GetUserSettingsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/GetUserSettings", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.GetUserSettingsResponse> GetUserSettingsAsync(ReportServer.GetUserSettingsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/InheritModelItemParentSecurity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.InheritModelItemParentSecurityResponse InheritModelItemParentSecurity(ReportServer.InheritModelItemParentSecurityRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/InheritModelItemParentSecurity", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.InheritModelItemParentSecurityResponse> InheritModelItemParentSecurityAsync(ReportServer.InheritModelItemParentSecurityRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/IsSSLRequired", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.IsSSLRequiredResponse IsSSLRequired(ReportServer.IsSSLRequiredRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/IsSSLRequired", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.IsSSLRequiredResponse> IsSSLRequiredAsync(ReportServer.IsSSLRequiredRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListCacheRefreshPlans", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListCacheRefreshPlansResponse ListCacheRefreshPlans(ReportServer.ListCacheRefreshPlansRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListCacheRefreshPlans", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListCacheRefreshPlansResponse> ListCacheRefreshPlansAsync(ReportServer.ListCacheRefreshPlansRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListDatabaseCredentialRetrievalOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListDatabaseCredentialRetrievalOptionsResponse ListDatabaseCredentialRetrievalOptions(ReportServer.ListDatabaseCredentialRetrievalOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListDatabaseCredentialRetrievalOptions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListDatabaseCredentialRetrievalOptionsResponse> ListDatabaseCredentialRetrievalOptionsAsync(ReportServer.ListDatabaseCredentialRetrievalOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListEvents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListEventsResponse ListEvents(ReportServer.ListEventsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListEvents", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListEventsResponse> ListEventsAsync(ReportServer.ListEventsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListExecutionSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListExecutionSettingsResponse ListExecutionSettings(ReportServer.ListExecutionSettingsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListExecutionSettings", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListExecutionSettingsResponse> ListExecutionSettingsAsync(ReportServer.ListExecutionSettingsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListExtensionTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListExtensionTypesResponse ListExtensionTypes(ReportServer.ListExtensionTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListExtensionTypes", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListExtensionTypesResponse> ListExtensionTypesAsync(ReportServer.ListExtensionTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListExtensions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListExtensionsResponse ListExtensions(ReportServer.ListExtensionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListExtensions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListExtensionsResponse> ListExtensionsAsync(ReportServer.ListExtensionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListJobActions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListJobActionsResponse ListJobActions(ReportServer.ListJobActionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListJobActions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListJobActionsResponse> ListJobActionsAsync(ReportServer.ListJobActionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListJobStates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListJobStatesResponse ListJobStates(ReportServer.ListJobStatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListJobStates", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListJobStatesResponse> ListJobStatesAsync(ReportServer.ListJobStatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListJobTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListJobTypesResponse ListJobTypes(ReportServer.ListJobTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListJobTypes", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListJobTypesResponse> ListJobTypesAsync(ReportServer.ListJobTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListJobs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListJobsResponse ListJobs(ReportServer.ListJobsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListJobs", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListJobsResponse> ListJobsAsync(ReportServer.ListJobsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListModelDrillthroughReports", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListModelDrillthroughReportsResponse ListModelDrillthroughReports(ReportServer.ListModelDrillthroughReportsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListModelDrillthroughReports", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListModelDrillthroughReportsResponse> ListModelDrillthroughReportsAsync(ReportServer.ListModelDrillthroughReportsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListModelItemChildren", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListModelItemChildrenResponse ListModelItemChildren(ReportServer.ListModelItemChildrenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListModelItemChildren", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListModelItemChildrenResponse> ListModelItemChildrenAsync(ReportServer.ListModelItemChildrenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListModelItemTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListModelItemTypesResponse ListModelItemTypes(ReportServer.ListModelItemTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListModelItemTypes", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListModelItemTypesResponse> ListModelItemTypesAsync(ReportServer.ListModelItemTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListModelPerspectives", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListModelPerspectivesResponse ListModelPerspectives(ReportServer.ListModelPerspectivesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListModelPerspectives", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListModelPerspectivesResponse> ListModelPerspectivesAsync(ReportServer.ListModelPerspectivesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListParameterStates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListParameterStatesResponse ListParameterStates(ReportServer.ListParameterStatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListParameterStates", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListParameterStatesResponse> ListParameterStatesAsync(ReportServer.ListParameterStatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListParameterTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListParameterTypesResponse ListParameterTypes(ReportServer.ListParameterTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListParameterTypes", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListParameterTypesResponse> ListParameterTypesAsync(ReportServer.ListParameterTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListRoles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListRolesResponse ListRoles(ReportServer.ListRolesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListRoles", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListRolesResponse> ListRolesAsync(ReportServer.ListRolesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListScheduleStates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListScheduleStatesResponse ListScheduleStates(ReportServer.ListScheduleStatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListScheduleStates", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListScheduleStatesResponse> ListScheduleStatesAsync(ReportServer.ListScheduleStatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListScheduledItems", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListScheduledItemsResponse ListScheduledItems(ReportServer.ListScheduledItemsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListScheduledItems", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListScheduledItemsResponse> ListScheduledItemsAsync(ReportServer.ListScheduledItemsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListSchedules", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListSchedulesResponse ListSchedules(ReportServer.ListSchedulesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListSchedules", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListSchedulesResponse> ListSchedulesAsync(ReportServer.ListSchedulesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListSecurityScopes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListSecurityScopesResponse ListSecurityScopes(ReportServer.ListSecurityScopesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListSecurityScopes", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListSecurityScopesResponse> ListSecurityScopesAsync(ReportServer.ListSecurityScopesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListTasks", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ListTasksResponse ListTasks(ReportServer.ListTasksRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ListTasks", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ListTasksResponse> ListTasksAsync(ReportServer.ListTasksRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/Logoff", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.LogoffResponse Logoff(ReportServer.LogoffRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/Logoff", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.LogoffResponse> LogoffAsync(ReportServer.LogoffRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/LogonUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.LogonUserResponse LogonUser(ReportServer.LogonUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/LogonUser", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.LogonUserResponse> LogonUserAsync(ReportServer.LogonUserRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/PauseSchedule", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.PauseScheduleResponse PauseSchedule(ReportServer.PauseScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/PauseSchedule", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.PauseScheduleResponse> PauseScheduleAsync(ReportServer.PauseScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/RegenerateModel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.RegenerateModelResponse RegenerateModel(ReportServer.RegenerateModelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/RegenerateModel", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.RegenerateModelResponse> RegenerateModelAsync(ReportServer.RegenerateModelRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/RemoveAllModelItemPolicies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.RemoveAllModelItemPoliciesResponse RemoveAllModelItemPolicies(ReportServer.RemoveAllModelItemPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/RemoveAllModelItemPolicies", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.RemoveAllModelItemPoliciesResponse> RemoveAllModelItemPoliciesAsync(ReportServer.RemoveAllModelItemPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ResumeSchedule", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.ResumeScheduleResponse ResumeSchedule(ReportServer.ResumeScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/ResumeSchedule", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.ResumeScheduleResponse> ResumeScheduleAsync(ReportServer.ResumeScheduleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetCacheOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetCacheOptionsResponse SetCacheOptions(ReportServer.SetCacheOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetCacheOptions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetCacheOptionsResponse> SetCacheOptionsAsync(ReportServer.SetCacheOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetCacheRefreshPlanProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetCacheRefreshPlanPropertiesResponse SetCacheRefreshPlanProperties(ReportServer.SetCacheRefreshPlanPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetCacheRefreshPlanProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetCacheRefreshPlanPropertiesResponse> SetCacheRefreshPlanPropertiesAsync(ReportServer.SetCacheRefreshPlanPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetDataSourceContents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetDataSourceContentsResponse SetDataSourceContents(ReportServer.SetDataSourceContentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetDataSourceContents", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetDataSourceContentsResponse> SetDataSourceContentsAsync(ReportServer.SetDataSourceContentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetExecutionOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetExecutionOptionsResponse SetExecutionOptions(ReportServer.SetExecutionOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetExecutionOptions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetExecutionOptionsResponse> SetExecutionOptionsAsync(ReportServer.SetExecutionOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetItemDataSources", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetItemDataSourcesResponse SetItemDataSources(ReportServer.SetItemDataSourcesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetItemDataSources", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetItemDataSourcesResponse> SetItemDataSourcesAsync(ReportServer.SetItemDataSourcesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetItemHistoryLimit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetItemHistoryLimitResponse SetItemHistoryLimit(ReportServer.SetItemHistoryLimitRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetItemHistoryLimit", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetItemHistoryLimitResponse> SetItemHistoryLimitAsync(ReportServer.SetItemHistoryLimitRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetItemHistoryOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetItemHistoryOptionsResponse SetItemHistoryOptions(ReportServer.SetItemHistoryOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetItemHistoryOptions", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetItemHistoryOptionsResponse> SetItemHistoryOptionsAsync(ReportServer.SetItemHistoryOptionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetItemLink", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetItemLinkResponse SetItemLink(ReportServer.SetItemLinkRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetItemLink", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetItemLinkResponse> SetItemLinkAsync(ReportServer.SetItemLinkRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetItemParameters", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetItemParametersResponse SetItemParameters(ReportServer.SetItemParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetItemParameters", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetItemParametersResponse> SetItemParametersAsync(ReportServer.SetItemParametersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetModelDrillthroughReports", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetModelDrillthroughReportsResponse SetModelDrillthroughReports(ReportServer.SetModelDrillthroughReportsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetModelDrillthroughReports", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetModelDrillthroughReportsResponse> SetModelDrillthroughReportsAsync(ReportServer.SetModelDrillthroughReportsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetModelItemPolicies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetModelItemPoliciesResponse SetModelItemPolicies(ReportServer.SetModelItemPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetModelItemPolicies", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetModelItemPoliciesResponse> SetModelItemPoliciesAsync(ReportServer.SetModelItemPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetPolicies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetPoliciesResponse SetPolicies(ReportServer.SetPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetPolicies", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetPoliciesResponse> SetPoliciesAsync(ReportServer.SetPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetRoleProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetRolePropertiesResponse SetRoleProperties(ReportServer.SetRolePropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetRoleProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetRolePropertiesResponse> SetRolePropertiesAsync(ReportServer.SetRolePropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetScheduleProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetSchedulePropertiesResponse SetScheduleProperties(ReportServer.SetSchedulePropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetScheduleProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetSchedulePropertiesResponse> SetSchedulePropertiesAsync(ReportServer.SetSchedulePropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetSystemPolicies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetSystemPoliciesResponse SetSystemPolicies(ReportServer.SetSystemPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetSystemPolicies", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetSystemPoliciesResponse> SetSystemPoliciesAsync(ReportServer.SetSystemPoliciesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetSystemProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetSystemPropertiesResponse SetSystemProperties(ReportServer.SetSystemPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetSystemProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetSystemPropertiesResponse> SetSystemPropertiesAsync(ReportServer.SetSystemPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetUserSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.SetUserSettingsResponse SetUserSettings(ReportServer.SetUserSettingsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/SetUserSettings", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.SetUserSettingsResponse> SetUserSettingsAsync(ReportServer.SetUserSettingsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/TestConnectForDataSourceDefinition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.TestConnectForDataSourceDefinitionResponse TestConnectForDataSourceDefinition(ReportServer.TestConnectForDataSourceDefinitionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/TestConnectForDataSourceDefinition", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.TestConnectForDataSourceDefinitionResponse> TestConnectForDataSourceDefinitionAsync(ReportServer.TestConnectForDataSourceDefinitionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/TestConnectForItemDataSource", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.TestConnectForItemDataSourceResponse TestConnectForItemDataSource(ReportServer.TestConnectForItemDataSourceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/TestConnectForItemDataSource", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.TestConnectForItemDataSourceResponse> TestConnectForItemDataSourceAsync(ReportServer.TestConnectForItemDataSourceRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/UpdateItemExecutionSnapshot", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReportServer.UpdateItemExecutionSnapshotResponse UpdateItemExecutionSnapshot(ReportServer.UpdateItemExecutionSnapshotRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer/UpdateItemExecutionSnapshot", ReplyAction="*")]
        System.Threading.Tasks.Task<ReportServer.UpdateItemExecutionSnapshotResponse> UpdateItemExecutionSnapshotAsync(ReportServer.UpdateItemExecutionSnapshotRequest request);
    }
}
