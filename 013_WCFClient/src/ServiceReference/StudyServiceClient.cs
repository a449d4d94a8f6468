namespace WCFClient.ServiceReference {
    using System;
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference.IStudyService")]
    public interface IStudyService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/FindIcdByIds", ReplyAction="http://tempuri.org/IStudyService/FindIcdByIdsResponse")]
        WCFClient.ServiceReference.DataContainer FindIcdByIds(int[] aIndicationKeys);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/FindIcd10IdByName", ReplyAction="http://tempuri.org/IStudyService/FindIcd10IdByNameResponse")]
        int FindIcd10IdByName(string aName, System.DateTime aDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/FindIcdCodeIdByNameAndScheme", ReplyAction="http://tempuri.org/IStudyService/FindIcdCodeIdByNameAndSchemeResponse")]
        int FindIcdCodeIdByNameAndScheme(string aCode, string aScheme, System.DateTime aDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/FindIcdDescriptionById", ReplyAction="http://tempuri.org/IStudyService/FindIcdDescriptionByIdResponse")]
        string FindIcdDescriptionById(int aIndicationKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/FindCarriersByCarrierCode", ReplyAction="http://tempuri.org/IStudyService/FindCarriersByCarrierCodeResponse")]
        WCFClient.ServiceReference.Carrier FindCarriersByCarrierCode(string[] aCarrierCodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/FindPersonnel", ReplyAction="http://tempuri.org/IStudyService/FindPersonnelResponse")]
        WCFClient.ServiceReference.Personnel FindPersonnel(int[] aPersonKeys, string[] aUserIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/CanRowBeDeleted", ReplyAction="http://tempuri.org/IStudyService/CanRowBeDeletedResponse")]
        bool CanRowBeDeleted(string aTableName, WCFClient.ServiceReference.ColumnDetail[] aKeyColumns);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/CreateInterpreationBody", ReplyAction="http://tempuri.org/IStudyService/CreateInterpreationBodyResponse")]
        long CreateInterpreationBody(string aConfigData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetAddressFromCityState", ReplyAction="http://tempuri.org/IStudyService/GetAddressFromCityStateResponse")]
        WCFClient.ServiceReference.DataContainer GetAddressFromCityState(string aCity, string aState, string aCountry);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetAddressFromZipcode", ReplyAction="http://tempuri.org/IStudyService/GetAddressFromZipcodeResponse")]
        WCFClient.ServiceReference.DataContainer GetAddressFromZipcode(string aZipCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetAllCarriers", ReplyAction="http://tempuri.org/IStudyService/GetAllCarriersResponse")]
        WCFClient.ServiceReference.DataContainer GetAllCarriers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetAllCounties", ReplyAction="http://tempuri.org/IStudyService/GetAllCountiesResponse")]
        WCFClient.ServiceReference.DataContainer GetAllCounties();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetAllZipCodes", ReplyAction="http://tempuri.org/IStudyService/GetAllZipCodesResponse")]
        WCFClient.ServiceReference.DataContainer GetAllZipCodes(string aCounty);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetAppointmentConflictTooltipData", ReplyAction="http://tempuri.org/IStudyService/GetAppointmentConflictTooltipDataResponse")]
        WCFClient.ServiceReference.AppointmentConflictTooltipData GetAppointmentConflictTooltipData(int aStudyKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetAUCTooltipData", ReplyAction="http://tempuri.org/IStudyService/GetAUCTooltipDataResponse")]
        WCFClient.ServiceReference.AUCTooltipData[] GetAUCTooltipData(int aOrderKey, int aStudyKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetAutoCertRequestResponseByKeys", ReplyAction="http://tempuri.org/IStudyService/GetAutoCertRequestResponseByKeysResponse")]
        WCFClient.ServiceReference.DataContainer GetAutoCertRequestResponseByKeys(int[] aAutoCertRequestKeys);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetBinaryStudyDataByKey", ReplyAction="http://tempuri.org/IStudyService/GetBinaryStudyDataByKeyResponse")]
        WCFClient.ServiceReference.StudyContainerDTO GetBinaryStudyDataByKey(WCFClient.ServiceReference.ActionTypesMainAction aMainAction, WCFClient.ServiceReference.FillBy aFillBy, string aKey, string[] aTables, bool aLock, string aMachineName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetConfigFile", ReplyAction="http://tempuri.org/IStudyService/GetConfigFileResponse")]
        WCFClient.ServiceReference.DataContainer GetConfigFile(string aNameSpace, string aFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetCounties", ReplyAction="http://tempuri.org/IStudyService/GetCountiesResponse")]
        WCFClient.ServiceReference.DataContainer GetCounties(string aZipCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetDBActionSignalRServiceAPIKey", ReplyAction="http://tempuri.org/IStudyService/GetDBActionSignalRServiceAPIKeyResponse")]
        string GetDBActionSignalRServiceAPIKey();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetDictation", ReplyAction="http://tempuri.org/IStudyService/GetDictationResponse")]
        byte[] GetDictation(int aDictationKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetEligibilityByAPIKey", ReplyAction="http://tempuri.org/IStudyService/GetEligibilityByAPIKeyResponse")]
        WCFClient.ServiceReference.EligibilityRequest GetEligibilityByAPIKey(string aAPIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetEligibilityByKeys", ReplyAction="http://tempuri.org/IStudyService/GetEligibilityByKeysResponse")]
        WCFClient.ServiceReference.EligibilityRequest GetEligibilityByKeys(string aEligibilityRequestKeys, int aWaitSeconds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetEligibilityByVisitKey", ReplyAction="http://tempuri.org/IStudyService/GetEligibilityByVisitKeyResponse")]
        WCFClient.ServiceReference.EligibilityRequest GetEligibilityByVisitKey(int aVisitKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetFeeValue", ReplyAction="http://tempuri.org/IStudyService/GetFeeValueResponse")]
        string GetFeeValue(string aSite, string aCarrierCode, string aBillingCode, string aModifier, System.DateTime aDOS);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetIcdForSnomedMapValue", ReplyAction="http://tempuri.org/IStudyService/GetIcdForSnomedMapValueResponse")]
        int GetIcdForSnomedMapValue(string aSnomedCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetIndicationByKey", ReplyAction="http://tempuri.org/IStudyService/GetIndicationByKeyResponse")]
        WCFClient.ServiceReference.DataContainer GetIndicationByKey(int aIndicationKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetLastUpdatedByOrder", ReplyAction="http://tempuri.org/IStudyService/GetLastUpdatedByOrderResponse")]
        WCFClient.ServiceReference.DateTimeOffset GetLastUpdatedByOrder(int aOrderKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetLastUpdatedByOrderUM", ReplyAction="http://tempuri.org/IStudyService/GetLastUpdatedByOrderUMResponse")]
        WCFClient.ServiceReference.DateTimeOffset GetLastUpdatedByOrderUM(int aOrderKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetLastUpdatedByStudy", ReplyAction="http://tempuri.org/IStudyService/GetLastUpdatedByStudyResponse")]
        WCFClient.ServiceReference.DateTimeOffset GetLastUpdatedByStudy(int aStudyKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetLinkedStudyRows", ReplyAction="http://tempuri.org/IStudyService/GetLinkedStudyRowsResponse")]
        WCFClient.ServiceReference.StudyContainer GetLinkedStudyRows(string aStudyKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetLinkedStudyTooltipData", ReplyAction="http://tempuri.org/IStudyService/GetLinkedStudyTooltipDataResponse")]
        WCFClient.ServiceReference.LinkedStudyTooltipData[] GetLinkedStudyTooltipData(int aStudyKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetLookupData", ReplyAction="http://tempuri.org/IStudyService/GetLookupDataResponse")]
        System.Data.DataSet GetLookupData(string aDataSetName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetLookupDataLastUpdated", ReplyAction="http://tempuri.org/IStudyService/GetLookupDataLastUpdatedResponse")]
        WCFClient.ServiceReference.DateTimeOffset GetLookupDataLastUpdated(string aDataSetName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetMyFolderItem", ReplyAction="http://tempuri.org/IStudyService/GetMyFolderItemResponse")]
        WCFClient.ServiceReference.DataContainer GetMyFolderItem(int aMyFolderKey, int aPatientKey, int aOrderKey, int aStudyKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetPatientAlertInfo", ReplyAction="http://tempuri.org/IStudyService/GetPatientAlertInfoResponse")]
        WCFClient.ServiceReference.PatientAlertInfo[] GetPatientAlertInfo(int aPatientKey, int aOrderKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetPatientFolder", ReplyAction="http://tempuri.org/IStudyService/GetPatientFolderResponse")]
        WCFClient.ServiceReference.DataContainer GetPatientFolder(int aPatientKey, string[] aColumns, bool aIncludeAll);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetPatientFolderByOrder", Action="http://tempuri.org/IStudyService/GetPatientFolderByOrder", ReplyAction="http://tempuri.org/IStudyService/GetPatientFolderByOrderResponse")]
        WCFClient.ServiceReference.DataContainer GetPatientFolder(int aPatientKey, int aOrderKey, string[] aColumns, bool aIncludeAll);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetPatientFolderByStudy", Action="http://tempuri.org/IStudyService/GetPatientFolderByStudy", ReplyAction="http://tempuri.org/IStudyService/GetPatientFolderByStudyResponse")]
        WCFClient.ServiceReference.DataContainer GetPatientFolder(int aPatientKey, int aOrderKey, int aStudyKey, string[] aColumns, bool aIncludeAll);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetPatientModifications", ReplyAction="http://tempuri.org/IStudyService/GetPatientModificationsResponse")]
        string[] GetPatientModifications(long aEarliestActionKey, long aLatestActionKey, string aPatientId, string aIssuerOfPatientId, int aOrderKey, int aStudyKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetScanDocumentListByOrderKey", ReplyAction="http://tempuri.org/IStudyService/GetScanDocumentListByOrderKeyResponse")]
        WCFClient.ServiceReference.DataContainer GetScanDocumentListByOrderKey(int aPatientKey, int aOrderKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetStudyDataByKey", ReplyAction="http://tempuri.org/IStudyService/GetStudyDataByKeyResponse")]
        WCFClient.ServiceReference.StudyContainer GetStudyDataByKey(WCFClient.ServiceReference.ActionTypesMainAction aMainAction, WCFClient.ServiceReference.FillBy aFillBy, string aKey, string[] aTables, bool aLock, string aMachineName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/UpdateStudyData", ReplyAction="http://tempuri.org/IStudyService/UpdateStudyDataResponse")]
        void UpdateStudyData(WCFClient.ServiceReference.ActionTypesMainAction aMainAction, WCFClient.ServiceReference.StudyContainer aStudyData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetUMTooltipData", ReplyAction="http://tempuri.org/IStudyService/GetUMTooltipDataResponse")]
        WCFClient.ServiceReference.UMTooltipData GetUMTooltipData(int aOrderKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetUserConfigByUserKey", ReplyAction="http://tempuri.org/IStudyService/GetUserConfigByUserKeyResponse")]
        WCFClient.ServiceReference.UserConfig GetUserConfigByUserKey(int aUserKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/GetUserGroupsByUserKey", ReplyAction="http://tempuri.org/IStudyService/GetUserGroupsByUserKeyResponse")]
        WCFClient.ServiceReference.UserXUserGroup GetUserGroupsByUserKey(int aUserKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/InsertIntoUserTable", ReplyAction="http://tempuri.org/IStudyService/InsertIntoUserTableResponse")]
        void InsertIntoUserTable(System.Data.DataSet aData, bool aReplace);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/IsAUCRequired", ReplyAction="http://tempuri.org/IStudyService/IsAUCRequiredResponse")]
        bool IsAUCRequired(string aCarrierCode, string[] aBillingCodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/ReportPriceUnavailable", ReplyAction="http://tempuri.org/IStudyService/ReportPriceUnavailableResponse")]
        void ReportPriceUnavailable(int aEligibilityRequestKey, string aSiteCode, string aCarrierCode, string aBillingCode, string aModifier, decimal aFoundCost);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/SaveAutoCertRequestResponse", ReplyAction="http://tempuri.org/IStudyService/SaveAutoCertRequestResponseResponse")]
        WCFClient.ServiceReference.KeyValuePairOfintint[] SaveAutoCertRequestResponse(WCFClient.ServiceReference.AutoCertRequestResponse aAutoCertRequestResponse);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/SubmitEligiblityRequest", ReplyAction="http://tempuri.org/IStudyService/SubmitEligiblityRequestResponse")]
        int[] SubmitEligiblityRequest(WCFClient.ServiceReference.EligibilityRequest aEligibilityRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/UpdateChairOccupants", ReplyAction="http://tempuri.org/IStudyService/UpdateChairOccupantsResponse")]
        void UpdateChairOccupants(WCFClient.ServiceReference.ChairOccupancy[] aChairOccupancies);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/UpdateConfigFile", ReplyAction="http://tempuri.org/IStudyService/UpdateConfigFileResponse")]
        void UpdateConfigFile(WCFClient.ServiceReference.ConfigFile aConfigFile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/UpdateTraceData", ReplyAction="http://tempuri.org/IStudyService/UpdateTraceDataResponse")]
        void UpdateTraceData(WCFClient.ServiceReference.TraceInfo[] aTraceInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStudyService/WriteAuditLogMessage", ReplyAction="http://tempuri.org/IStudyService/WriteAuditLogMessageResponse")]
        void WriteAuditLogMessage(string aMessage, string aNotes, int aPatientKey, int aVisitKey, int aOrderKey, int aStudyKey, bool aAlert);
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
        
        public WCFClient.ServiceReference.DataContainer FindIcdByIds(int[] aIndicationKeys) {
            return base.Channel.FindIcdByIds(aIndicationKeys);
        }
        
        public int FindIcd10IdByName(string aName, System.DateTime aDate) {
            return base.Channel.FindIcd10IdByName(aName, aDate);
        }
        
        public int FindIcdCodeIdByNameAndScheme(string aCode, string aScheme, System.DateTime aDate) {
            return base.Channel.FindIcdCodeIdByNameAndScheme(aCode, aScheme, aDate);
        }
        
        public string FindIcdDescriptionById(int aIndicationKey) {
            return base.Channel.FindIcdDescriptionById(aIndicationKey);
        }
        
        public WCFClient.ServiceReference.Carrier FindCarriersByCarrierCode(string[] aCarrierCodes) {
            return base.Channel.FindCarriersByCarrierCode(aCarrierCodes);
        }
        
        public WCFClient.ServiceReference.Personnel FindPersonnel(int[] aPersonKeys, string[] aUserIDs) {
            return base.Channel.FindPersonnel(aPersonKeys, aUserIDs);
        }
        
        public bool CanRowBeDeleted(string aTableName, WCFClient.ServiceReference.ColumnDetail[] aKeyColumns) {
            return base.Channel.CanRowBeDeleted(aTableName, aKeyColumns);
        }
        
        public long CreateInterpreationBody(string aConfigData) {
            return base.Channel.CreateInterpreationBody(aConfigData);
        }
        
        public WCFClient.ServiceReference.DataContainer GetAddressFromCityState(string aCity, string aState, string aCountry) {
            return base.Channel.GetAddressFromCityState(aCity, aState, aCountry);
        }
        
        public WCFClient.ServiceReference.DataContainer GetAddressFromZipcode(string aZipCode) {
            return base.Channel.GetAddressFromZipcode(aZipCode);
        }
        
        public WCFClient.ServiceReference.DataContainer GetAllCarriers() {
            return base.Channel.GetAllCarriers();
        }
        
        public WCFClient.ServiceReference.DataContainer GetAllCounties() {
            return base.Channel.GetAllCounties();
        }
        
        public WCFClient.ServiceReference.DataContainer GetAllZipCodes(string aCounty) {
            return base.Channel.GetAllZipCodes(aCounty);
        }
        
        public WCFClient.ServiceReference.AppointmentConflictTooltipData GetAppointmentConflictTooltipData(int aStudyKey) {
            return base.Channel.GetAppointmentConflictTooltipData(aStudyKey);
        }
        
        public WCFClient.ServiceReference.AUCTooltipData[] GetAUCTooltipData(int aOrderKey, int aStudyKey) {
            return base.Channel.GetAUCTooltipData(aOrderKey, aStudyKey);
        }
        
        public WCFClient.ServiceReference.DataContainer GetAutoCertRequestResponseByKeys(int[] aAutoCertRequestKeys) {
            return base.Channel.GetAutoCertRequestResponseByKeys(aAutoCertRequestKeys);
        }
        
        public WCFClient.ServiceReference.StudyContainerDTO GetBinaryStudyDataByKey(WCFClient.ServiceReference.ActionTypesMainAction aMainAction, WCFClient.ServiceReference.FillBy aFillBy, string aKey, string[] aTables, bool aLock, string aMachineName) {
            return base.Channel.GetBinaryStudyDataByKey(aMainAction, aFillBy, aKey, aTables, aLock, aMachineName);
        }
        
        public WCFClient.ServiceReference.DataContainer GetConfigFile(string aNameSpace, string aFileName) {
            return base.Channel.GetConfigFile(aNameSpace, aFileName);
        }
        
        public WCFClient.ServiceReference.DataContainer GetCounties(string aZipCode) {
            return base.Channel.GetCounties(aZipCode);
        }
        
        public string GetDBActionSignalRServiceAPIKey() {
            return base.Channel.GetDBActionSignalRServiceAPIKey();
        }
        
        public byte[] GetDictation(int aDictationKey) {
            return base.Channel.GetDictation(aDictationKey);
        }
        
        public WCFClient.ServiceReference.EligibilityRequest GetEligibilityByAPIKey(string aAPIKey) {
            return base.Channel.GetEligibilityByAPIKey(aAPIKey);
        }
        
        public WCFClient.ServiceReference.EligibilityRequest GetEligibilityByKeys(string aEligibilityRequestKeys, int aWaitSeconds) {
            return base.Channel.GetEligibilityByKeys(aEligibilityRequestKeys, aWaitSeconds);
        }
        
        public WCFClient.ServiceReference.EligibilityRequest GetEligibilityByVisitKey(int aVisitKey) {
            return base.Channel.GetEligibilityByVisitKey(aVisitKey);
        }
        
        public string GetFeeValue(string aSite, string aCarrierCode, string aBillingCode, string aModifier, System.DateTime aDOS) {
            return base.Channel.GetFeeValue(aSite, aCarrierCode, aBillingCode, aModifier, aDOS);
        }
        
        public int GetIcdForSnomedMapValue(string aSnomedCode) {
            return base.Channel.GetIcdForSnomedMapValue(aSnomedCode);
        }
        
        public WCFClient.ServiceReference.DataContainer GetIndicationByKey(int aIndicationKey) {
            return base.Channel.GetIndicationByKey(aIndicationKey);
        }
        
        public WCFClient.ServiceReference.DateTimeOffset GetLastUpdatedByOrder(int aOrderKey) {
            return base.Channel.GetLastUpdatedByOrder(aOrderKey);
        }
        
        public WCFClient.ServiceReference.DateTimeOffset GetLastUpdatedByOrderUM(int aOrderKey) {
            return base.Channel.GetLastUpdatedByOrderUM(aOrderKey);
        }
        
        public WCFClient.ServiceReference.DateTimeOffset GetLastUpdatedByStudy(int aStudyKey) {
            return base.Channel.GetLastUpdatedByStudy(aStudyKey);
        }
        
        public WCFClient.ServiceReference.StudyContainer GetLinkedStudyRows(string aStudyKey) {
            return base.Channel.GetLinkedStudyRows(aStudyKey);
        }
        
        public WCFClient.ServiceReference.LinkedStudyTooltipData[] GetLinkedStudyTooltipData(int aStudyKey) {
            return base.Channel.GetLinkedStudyTooltipData(aStudyKey);
        }
        
        public System.Data.DataSet GetLookupData(string aDataSetName) {
            return base.Channel.GetLookupData(aDataSetName);
        }
        
        public WCFClient.ServiceReference.DateTimeOffset GetLookupDataLastUpdated(string aDataSetName) {
            return base.Channel.GetLookupDataLastUpdated(aDataSetName);
        }
        
        public WCFClient.ServiceReference.DataContainer GetMyFolderItem(int aMyFolderKey, int aPatientKey, int aOrderKey, int aStudyKey) {
            return base.Channel.GetMyFolderItem(aMyFolderKey, aPatientKey, aOrderKey, aStudyKey);
        }
        
        public WCFClient.ServiceReference.PatientAlertInfo[] GetPatientAlertInfo(int aPatientKey, int aOrderKey) {
            return base.Channel.GetPatientAlertInfo(aPatientKey, aOrderKey);
        }
        
        public WCFClient.ServiceReference.DataContainer GetPatientFolder(int aPatientKey, string[] aColumns, bool aIncludeAll) {
            return base.Channel.GetPatientFolder(aPatientKey, aColumns, aIncludeAll);
        }
        
        public WCFClient.ServiceReference.DataContainer GetPatientFolder(int aPatientKey, int aOrderKey, string[] aColumns, bool aIncludeAll) {
            return base.Channel.GetPatientFolder(aPatientKey, aOrderKey, aColumns, aIncludeAll);
        }
        
        public WCFClient.ServiceReference.DataContainer GetPatientFolder(int aPatientKey, int aOrderKey, int aStudyKey, string[] aColumns, bool aIncludeAll) {
            return base.Channel.GetPatientFolder(aPatientKey, aOrderKey, aStudyKey, aColumns, aIncludeAll);
        }
        
        public string[] GetPatientModifications(long aEarliestActionKey, long aLatestActionKey, string aPatientId, string aIssuerOfPatientId, int aOrderKey, int aStudyKey) {
            return base.Channel.GetPatientModifications(aEarliestActionKey, aLatestActionKey, aPatientId, aIssuerOfPatientId, aOrderKey, aStudyKey);
        }
        
        public WCFClient.ServiceReference.DataContainer GetScanDocumentListByOrderKey(int aPatientKey, int aOrderKey) {
            return base.Channel.GetScanDocumentListByOrderKey(aPatientKey, aOrderKey);
        }
        
        public WCFClient.ServiceReference.StudyContainer GetStudyDataByKey(WCFClient.ServiceReference.ActionTypesMainAction aMainAction, WCFClient.ServiceReference.FillBy aFillBy, string aKey, string[] aTables, bool aLock, string aMachineName) {
            return base.Channel.GetStudyDataByKey(aMainAction, aFillBy, aKey, aTables, aLock, aMachineName);
        }
        
        public void UpdateStudyData(WCFClient.ServiceReference.ActionTypesMainAction aMainAction, WCFClient.ServiceReference.StudyContainer aStudyData) {
            base.Channel.UpdateStudyData(aMainAction, aStudyData);
        }
        
        public WCFClient.ServiceReference.UMTooltipData GetUMTooltipData(int aOrderKey) {
            return base.Channel.GetUMTooltipData(aOrderKey);
        }
        
        public WCFClient.ServiceReference.UserConfig GetUserConfigByUserKey(int aUserKey) {
            return base.Channel.GetUserConfigByUserKey(aUserKey);
        }
        
        public WCFClient.ServiceReference.UserXUserGroup GetUserGroupsByUserKey(int aUserKey) {
            return base.Channel.GetUserGroupsByUserKey(aUserKey);
        }
        
        public void InsertIntoUserTable(System.Data.DataSet aData, bool aReplace) {
            base.Channel.InsertIntoUserTable(aData, aReplace);
        }
        
        public bool IsAUCRequired(string aCarrierCode, string[] aBillingCodes) {
            return base.Channel.IsAUCRequired(aCarrierCode, aBillingCodes);
        }
        
        public void ReportPriceUnavailable(int aEligibilityRequestKey, string aSiteCode, string aCarrierCode, string aBillingCode, string aModifier, decimal aFoundCost) {
            base.Channel.ReportPriceUnavailable(aEligibilityRequestKey, aSiteCode, aCarrierCode, aBillingCode, aModifier, aFoundCost);
        }
        
        public WCFClient.ServiceReference.KeyValuePairOfintint[] SaveAutoCertRequestResponse(WCFClient.ServiceReference.AutoCertRequestResponse aAutoCertRequestResponse) {
            return base.Channel.SaveAutoCertRequestResponse(aAutoCertRequestResponse);
        }
        
        public int[] SubmitEligiblityRequest(WCFClient.ServiceReference.EligibilityRequest aEligibilityRequest) {
            return base.Channel.SubmitEligiblityRequest(aEligibilityRequest);
        }
        
        public void UpdateChairOccupants(WCFClient.ServiceReference.ChairOccupancy[] aChairOccupancies) {
            base.Channel.UpdateChairOccupants(aChairOccupancies);
        }
        
        public void UpdateConfigFile(WCFClient.ServiceReference.ConfigFile aConfigFile) {
            base.Channel.UpdateConfigFile(aConfigFile);
        }
        
        public void UpdateTraceData(WCFClient.ServiceReference.TraceInfo[] aTraceInfo) {
            base.Channel.UpdateTraceData(aTraceInfo);
        }
        
        public void WriteAuditLogMessage(string aMessage, string aNotes, int aPatientKey, int aVisitKey, int aOrderKey, int aStudyKey, bool aAlert) {
            base.Channel.WriteAuditLogMessage(aMessage, aNotes, aPatientKey, aVisitKey, aOrderKey, aStudyKey, aAlert);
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
