// Stand-in for the application server's service contract, as WCFClient's StudyServiceClient calls
// it; DataSets travel untyped here and are read into the client's typed DataSets, enums travel as
// their names.
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RisServer
{
    [ServiceContract(Name = "IStudyService", Namespace = "http://tempuri.org/")]
    public interface IStudyService
    {
        [OperationContract]
        DataContainer FindIcdByIds(int[] aIndicationKeys);

        [OperationContract]
        int FindIcd10IdByName(string aName, DateTime aDate);

        [OperationContract]
        int FindIcdCodeIdByNameAndScheme(string aCode, string aScheme, DateTime aDate);

        [OperationContract]
        string FindIcdDescriptionById(int aIndicationKey);

        [OperationContract]
        DataSet FindCarriersByCarrierCode(string[] aCarrierCodes);

        [OperationContract]
        DataSet FindPersonnel(int[] aPersonKeys, string[] aUserIDs);

        [OperationContract]
        bool CanRowBeDeleted(string aTableName, ColumnDetail[] aKeyColumns);

        [OperationContract]
        long CreateInterpreationBody(string aConfigData);

        [OperationContract]
        DataContainer GetAddressFromCityState(string aCity, string aState, string aCountry);

        [OperationContract]
        DataContainer GetAddressFromZipcode(string aZipCode);

        [OperationContract]
        DataContainer GetAllCarriers();

        [OperationContract]
        DataContainer GetAllCounties();

        [OperationContract]
        DataContainer GetAllZipCodes(string aCounty);

        [OperationContract]
        AppointmentConflictTooltipData GetAppointmentConflictTooltipData(int aStudyKey);

        [OperationContract]
        AUCTooltipData[] GetAUCTooltipData(int aOrderKey, int aStudyKey);

        [OperationContract]
        DataContainer GetAutoCertRequestResponseByKeys(int[] aAutoCertRequestKeys);

        [OperationContract]
        StudyContainerDTO GetBinaryStudyDataByKey(string aMainAction, string aFillBy, string aKey, string[] aTables, bool aLock, string aMachineName);

        [OperationContract]
        DataContainer GetConfigFile(string aNameSpace, string aFileName);

        [OperationContract]
        DataContainer GetCounties(string aZipCode);

        [OperationContract]
        string GetDBActionSignalRServiceAPIKey();

        [OperationContract]
        byte[] GetDictation(int aDictationKey);

        [OperationContract]
        DataSet GetEligibilityByAPIKey(string aAPIKey);

        [OperationContract]
        DataSet GetEligibilityByKeys(string aEligibilityRequestKeys, int aWaitSeconds);

        [OperationContract]
        DataSet GetEligibilityByVisitKey(int aVisitKey);

        [OperationContract]
        string GetFeeValue(string aSite, string aCarrierCode, string aBillingCode, string aModifier, DateTime aDOS);

        [OperationContract]
        int GetIcdForSnomedMapValue(string aSnomedCode);

        [OperationContract]
        DataContainer GetIndicationByKey(int aIndicationKey);

        [OperationContract]
        DateTimeOffsetValue GetLastUpdatedByOrder(int aOrderKey);

        [OperationContract]
        DateTimeOffsetValue GetLastUpdatedByOrderUM(int aOrderKey);

        [OperationContract]
        DateTimeOffsetValue GetLastUpdatedByStudy(int aStudyKey);

        [OperationContract]
        StudyContainer GetLinkedStudyRows(string aStudyKey);

        [OperationContract]
        LinkedStudyTooltipData[] GetLinkedStudyTooltipData(int aStudyKey);

        [OperationContract]
        DataSet GetLookupData(string aDataSetName);

        [OperationContract]
        DateTimeOffsetValue GetLookupDataLastUpdated(string aDataSetName);

        [OperationContract]
        DataContainer GetMyFolderItem(int aMyFolderKey, int aPatientKey, int aOrderKey, int aStudyKey);

        [OperationContract]
        PatientAlertInfo[] GetPatientAlertInfo(int aPatientKey, int aOrderKey);

        [OperationContract]
        DataContainer GetPatientFolder(int aPatientKey, string[] aColumns, bool aIncludeAll);

        [OperationContract(Name = "GetPatientFolderByOrder")]
        DataContainer GetPatientFolderByOrder(int aPatientKey, int aOrderKey, string[] aColumns, bool aIncludeAll);

        [OperationContract(Name = "GetPatientFolderByStudy")]
        DataContainer GetPatientFolderByStudy(int aPatientKey, int aOrderKey, int aStudyKey, string[] aColumns, bool aIncludeAll);

        [OperationContract]
        string[] GetPatientModifications(long aEarliestActionKey, long aLatestActionKey, string aPatientId, string aIssuerOfPatientId, int aOrderKey, int aStudyKey);

        [OperationContract]
        DataContainer GetScanDocumentListByOrderKey(int aPatientKey, int aOrderKey);

        [OperationContract]
        StudyContainer GetStudyDataByKey(string aMainAction, string aFillBy, string aKey, string[] aTables, bool aLock, string aMachineName);

        [OperationContract]
        void UpdateStudyData(string aMainAction, StudyContainer aStudyData);

        [OperationContract]
        UMTooltipData GetUMTooltipData(int aOrderKey);

        [OperationContract]
        DataSet GetUserConfigByUserKey(int aUserKey);

        [OperationContract]
        DataSet GetUserGroupsByUserKey(int aUserKey);

        [OperationContract]
        void InsertIntoUserTable(DataSet aData, bool aReplace);

        [OperationContract]
        bool IsAUCRequired(string aCarrierCode, string[] aBillingCodes);

        [OperationContract]
        void ReportPriceUnavailable(int aEligibilityRequestKey, string aSiteCode, string aCarrierCode, string aBillingCode, string aModifier, decimal aFoundCost);

        [OperationContract]
        KeyValuePairOfintint[] SaveAutoCertRequestResponse(DataSet aAutoCertRequestResponse);

        [OperationContract]
        int[] SubmitEligiblityRequest(DataSet aEligibilityRequest);

        [OperationContract]
        void UpdateChairOccupants(ChairOccupancy[] aChairOccupancies);

        [OperationContract]
        void UpdateConfigFile(DataSet aConfigFile);

        [OperationContract]
        void UpdateTraceData(TraceInfo[] aTraceInfo);

        [OperationContract]
        void WriteAuditLogMessage(string aMessage, string aNotes, int aPatientKey, int aVisitKey, int aOrderKey, int aStudyKey, bool aAlert);
    }
}
