/*
 * A client-side facade over the study service. Each public static method passes the
 * StudyServiceClient type, the operation name as a string and its own arguments to the inherited
 * Execute, then casts the returned object to its result type. The static constructor registers a
 * credential assigner and an endpoint name for that client type with DataStoreBase before any of
 * these calls run. The nested assigner puts Windows or user-name credentials onto a client.
 * ResetCredentials, SetCredentials and the exit method all go through the base with the same
 * client type and differ in the flag they pass.
 */
using System;
using System.ServiceModel;
using WCFClient;
using System.Net;

using CommonLib;
using WCFClient.ServiceReference;

namespace WCFClient
{
	public class DataStore : DataStoreBase
	{
		/// <summary>
		/// Operation names are plain strings, so the compiler does not check them against the
		/// service. Each must match the operation as it stands, e.g. "CreateInterpreationBody" and
		/// "SubmitEligiblityRequest" below. The casts to bool here, and to int and long below,
		/// unbox the result: a null result throws NullReferenceException, and a result of another
		/// type throws InvalidCastException.
		/// </summary>
		public static bool CanRowBeDeleted(string aTableName, ServiceReference.ColumnDetail[] aKeyColumns)
		{
			return (bool)Execute(typeof(StudyServiceClient), "CanRowBeDeleted", aTableName, aKeyColumns);
		}
		public static long CreateInterpreationBody(string aConfigData)
		{
			return (long)Execute(typeof(StudyServiceClient), "CreateInterpreationBody", aConfigData);
		}
		public static ServiceReference.Carrier FindCarriersByCarrierCode(string[] aCarrierCodes)
		{
			// The cast to object keeps the string array as one argument. Passed on its own, a
			// reference-type array converts to object[], and a params object[] parameter would
			// then receive one argument per code instead of the array.
			return (ServiceReference.Carrier)Execute(typeof(StudyServiceClient), "FindCarriersByCarrierCode", (object)aCarrierCodes);
		}
		public static int FindIcd10IdByName(string aName, System.DateTime aDate)
		{
			return (int)Execute(typeof(StudyServiceClient), "FindIcd10IdByName", aName, aDate);
		}
		public static ServiceReference.DataContainer FindIcdByIds(int[] aIndicationKeys)
		{
			// No cast is needed here: an int[] does not convert to object[], so it always travels
			// as a single argument.
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "FindIcdByIds", aIndicationKeys);
		}
		public static int FindIcdCodeIdByNameAndScheme(string aCode, string aScheme, System.DateTime aDate)
		{
			return (int)Execute(typeof(StudyServiceClient), "FindIcdCodeIdByNameAndScheme", aCode, aScheme, aDate);
		}
		public static string FindIcdDescriptionById(int aIndicationKey)
		{
			return (string)Execute(typeof(StudyServiceClient), "FindIcdDescriptionById", aIndicationKey);
		}
		public static ServiceReference.Personnel FindPersonnel(int[] aPersonKeys, string[] aUserIDs)
		{
			// With two arrays in the call, neither one can be taken as the whole argument list.
			return (ServiceReference.Personnel)Execute(typeof(StudyServiceClient), "FindPersonnel", aPersonKeys, aUserIDs);
		}
		public static ServiceReference.AUCTooltipData[] GetAUCTooltipData(int aOrderKey, int aStudyKey)
		{
			return (ServiceReference.AUCTooltipData[])Execute(typeof(StudyServiceClient), "GetAUCTooltipData", aOrderKey, aStudyKey);
		}
		public static ServiceReference.DataContainer GetAddressFromCityState(string aCity, string aState, string aCountry)
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetAddressFromCityState", aCity, aState, aCountry);
		}
		public static ServiceReference.DataContainer GetAddressFromZipcode(string aZipCode)
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetAddressFromZipcode", aZipCode);
		}
		public static ServiceReference.DataContainer GetAllCarriers()
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetAllCarriers");
		}
		public static ServiceReference.DataContainer GetAllCounties()
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetAllCounties");
		}
		public static ServiceReference.DataContainer GetAllZipCodes(string aCounty)
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetAllZipCodes", aCounty);
		}
		public static ServiceReference.AppointmentConflictTooltipData GetAppointmentConflictTooltipData(int aStudyKey)
		{
			return (ServiceReference.AppointmentConflictTooltipData)Execute(typeof(StudyServiceClient), "GetAppointmentConflictTooltipData", aStudyKey);
		}
		public static ServiceReference.DataContainer GetAutoCertRequestResponseByKeys(int[] aAutoCertRequestKeys)
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetAutoCertRequestResponseByKeys", aAutoCertRequestKeys);
		}
		/// <summary>
		/// Takes the same arguments as GetStudyDataByKey below but names a different operation and
		/// casts to StudyContainerDTO instead of StudyContainer.
		/// </summary>
		public static ServiceReference.StudyContainerDTO GetBinaryStudyDataByKey(ServiceReference.ActionTypesMainAction aMainAction, ServiceReference.FillBy aFillBy, string aKey, string[] aTables, bool aLock, string aMachineName)
		{
			return (ServiceReference.StudyContainerDTO)Execute(typeof(StudyServiceClient), "GetBinaryStudyDataByKey", aMainAction, aFillBy, aKey, aTables, aLock, aMachineName);
		}
		public static ServiceReference.DataContainer GetConfigFile(string aNameSpace, string aFileName)
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetConfigFile", aNameSpace, aFileName);
		}
		public static ServiceReference.DataContainer GetCounties(string aZipCode)
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetCounties", aZipCode);
		}
		public static string GetDBActionSignalRServiceAPIKey()
		{
			return (string)Execute(typeof(StudyServiceClient), "GetDBActionSignalRServiceAPIKey");
		}
		public static byte[] GetDictation(int aDictationKey)
		{
			return (byte[])Execute(typeof(StudyServiceClient), "GetDictation", aDictationKey);
		}
		public static ServiceReference.EligibilityRequest GetEligibilityByAPIKey(string aAPIKey)
		{
			return (ServiceReference.EligibilityRequest)Execute(typeof(StudyServiceClient), "GetEligibilityByAPIKey", aAPIKey);
		}
		public static ServiceReference.EligibilityRequest GetEligibilityByKeys(string aEligibilityRequestKeys, int aWaitSeconds)
		{
			return (ServiceReference.EligibilityRequest)Execute(typeof(StudyServiceClient), "GetEligibilityByKeys", aEligibilityRequestKeys, aWaitSeconds);
		}
		public static ServiceReference.EligibilityRequest GetEligibilityByVisitKey(int aVisitKey)
		{
			return (ServiceReference.EligibilityRequest)Execute(typeof(StudyServiceClient), "GetEligibilityByVisitKey", aVisitKey);
		}
		public static string GetFeeValue(string aSite, string aCarrierCode, string aBillingCode, string aModifier, System.DateTime aDOS)
		{
			return (string)Execute(typeof(StudyServiceClient), "GetFeeValue", aSite, aCarrierCode, aBillingCode, aModifier, aDOS);
		}
		public static int GetIcdForSnomedMapValue(string aSnomedCode)
		{
			return (int)Execute(typeof(StudyServiceClient), "GetIcdForSnomedMapValue", aSnomedCode);
		}
		public static ServiceReference.DataContainer GetIndicationByKey(int aIndicationKey)
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetIndicationByKey", aIndicationKey);
		}
		/// <summary>
		/// The qualifier picks the service's DateTimeOffset type. Both System and ServiceReference
		/// are imported, so an unqualified name could be ambiguous or resolve to the wrong type.
		/// </summary>
		public static ServiceReference.DateTimeOffset GetLastUpdatedByOrder(int aOrderKey)
		{
			return (ServiceReference.DateTimeOffset)Execute(typeof(StudyServiceClient), "GetLastUpdatedByOrder", aOrderKey);
		}
		public static ServiceReference.DateTimeOffset GetLastUpdatedByOrderUM(int aOrderKey)
		{
			return (ServiceReference.DateTimeOffset)Execute(typeof(StudyServiceClient), "GetLastUpdatedByOrderUM", aOrderKey);
		}
		public static ServiceReference.DateTimeOffset GetLastUpdatedByStudy(int aStudyKey)
		{
			return (ServiceReference.DateTimeOffset)Execute(typeof(StudyServiceClient), "GetLastUpdatedByStudy", aStudyKey);
		}
		public static ServiceReference.StudyContainer GetLinkedStudyRows(string aStudyKey)
		{
			return (ServiceReference.StudyContainer)Execute(typeof(StudyServiceClient), "GetLinkedStudyRows", aStudyKey);
		}
		public static ServiceReference.LinkedStudyTooltipData[] GetLinkedStudyTooltipData(int aStudyKey)
		{
			return (ServiceReference.LinkedStudyTooltipData[])Execute(typeof(StudyServiceClient), "GetLinkedStudyTooltipData", aStudyKey);
		}
		public static System.Data.DataSet GetLookupData(string aDataSetName)
		{
			return (System.Data.DataSet)Execute(typeof(StudyServiceClient), "GetLookupData", aDataSetName);
		}
		public static ServiceReference.DateTimeOffset GetLookupDataLastUpdated(string aDataSetName)
		{
			return (ServiceReference.DateTimeOffset)Execute(typeof(StudyServiceClient), "GetLookupDataLastUpdated", aDataSetName);
		}
		public static ServiceReference.DataContainer GetMyFolderItem(int aMyFolderKey, int aPatientKey, int aOrderKey, int aStudyKey)
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetMyFolderItem", aMyFolderKey, aPatientKey, aOrderKey, aStudyKey);
		}
		public static ServiceReference.PatientAlertInfo[] GetPatientAlertInfo(int aPatientKey, int aOrderKey)
		{
			return (ServiceReference.PatientAlertInfo[])Execute(typeof(StudyServiceClient), "GetPatientAlertInfo", aPatientKey, aOrderKey);
		}
		public static ServiceReference.DataContainer GetPatientFolder(int aPatientKey, string[] aColumns, bool aIncludeAll)
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetPatientFolder", aPatientKey, aColumns, aIncludeAll);
		}
		/// <summary>
		/// The three GetPatientFolder overloads send the same operation name. Only the number and
		/// types of the arguments tell them apart.
		/// </summary>
		public static ServiceReference.DataContainer GetPatientFolder(int aPatientKey, int aOrderKey, string[] aColumns, bool aIncludeAll)
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetPatientFolder", aPatientKey, aOrderKey, aColumns, aIncludeAll);
		}
		public static ServiceReference.DataContainer GetPatientFolder(int aPatientKey, int aOrderKey, int aStudyKey, string[] aColumns, bool aIncludeAll)
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetPatientFolder", aPatientKey, aOrderKey, aStudyKey, aColumns, aIncludeAll);
		}
		public static string[] GetPatientModifications(long aEarliestActionKey, long aLatestActionKey, string aPatientId, string aIssuerOfPatientId, int aOrderKey, int aStudyKey)
		{
			return (string[])Execute(typeof(StudyServiceClient), "GetPatientModifications", aEarliestActionKey, aLatestActionKey, aPatientId, aIssuerOfPatientId, aOrderKey, aStudyKey);
		}
		public static ServiceReference.DataContainer GetScanDocumentListByOrderKey(int aPatientKey, int aOrderKey)
		{
			return (ServiceReference.DataContainer)Execute(typeof(StudyServiceClient), "GetScanDocumentListByOrderKey", aPatientKey, aOrderKey);
		}
		public static ServiceReference.StudyContainer GetStudyDataByKey(ServiceReference.ActionTypesMainAction aMainAction, ServiceReference.FillBy aFillBy, string aKey, string[] aTables, bool aLock, string aMachineName)
		{
			return (ServiceReference.StudyContainer)Execute(typeof(StudyServiceClient), "GetStudyDataByKey", aMainAction, aFillBy, aKey, aTables, aLock, aMachineName);
		}
		public static ServiceReference.UMTooltipData GetUMTooltipData(int aOrderKey)
		{
			return (ServiceReference.UMTooltipData)Execute(typeof(StudyServiceClient), "GetUMTooltipData", aOrderKey);
		}
		public static ServiceReference.UserConfig GetUserConfigByUserKey(int aUserKey)
		{
			return (ServiceReference.UserConfig)Execute(typeof(StudyServiceClient), "GetUserConfigByUserKey", aUserKey);
		}
		public static ServiceReference.UserXUserGroup GetUserGroupsByUserKey(int aUserKey)
		{
			return (ServiceReference.UserXUserGroup)Execute(typeof(StudyServiceClient), "GetUserGroupsByUserKey", aUserKey);
		}
		/// <summary>
		/// Nothing is returned, so a failure reaches the caller only if Execute throws. The same
		/// holds for the other void methods below.
		/// </summary>
		public static void InsertIntoUserTable(System.Data.DataSet aData, bool aReplace)
		{
			Execute(typeof(StudyServiceClient), "InsertIntoUserTable", aData, aReplace);
		}
		public static bool IsAUCRequired(string aCarrierCode, string[] aBillingCodes)
		{
			return (bool)Execute(typeof(StudyServiceClient), "IsAUCRequired", aCarrierCode, aBillingCodes);
		}
		public static void ReportPriceUnavailable(int aEligibilityRequestKey, string aSiteCode, string aCarrierCode, string aBillingCode, string aModifier, decimal aFoundCost)
		{
			Execute(typeof(StudyServiceClient), "ReportPriceUnavailable", aEligibilityRequestKey, aSiteCode, aCarrierCode, aBillingCode, aModifier, aFoundCost);
		}
		public static ServiceReference.KeyValuePairOfintint[] SaveAutoCertRequestResponse(ServiceReference.AutoCertRequestResponse aAutoCertRequestResponse)
		{
			return (ServiceReference.KeyValuePairOfintint[])Execute(typeof(StudyServiceClient), "SaveAutoCertRequestResponse", aAutoCertRequestResponse);
		}
		public static int[] SubmitEligiblityRequest(ServiceReference.EligibilityRequest aEligibilityRequest)
		{
			return (int[])Execute(typeof(StudyServiceClient), "SubmitEligiblityRequest", aEligibilityRequest);
		}
		public static void UpdateChairOccupants(ServiceReference.ChairOccupancy[] aChairOccupancies)
		{
			// Cast to object for the same reason as FindCarriersByCarrierCode, as is
			// UpdateTraceData below.
			Execute(typeof(StudyServiceClient), "UpdateChairOccupants", (object)aChairOccupancies);
		}
		public static void UpdateConfigFile(ServiceReference.ConfigFile aConfigFile)
		{
			Execute(typeof(StudyServiceClient), "UpdateConfigFile", aConfigFile);
		}
		public static void UpdateStudyData(ServiceReference.ActionTypesMainAction aMainAction, ServiceReference.StudyContainer aStudyData)
		{
			Execute(typeof(StudyServiceClient), "UpdateStudyData", aMainAction, aStudyData);
		}
		public static void UpdateTraceData(ServiceReference.TraceInfo[] aTraceInfo)
		{
			Execute(typeof(StudyServiceClient), "UpdateTraceData", (object)aTraceInfo);
		}
		public static void WriteAuditLogMessage(string aMessage, string aNotes, int aPatientKey, int aVisitKey, int aOrderKey, int aStudyKey, bool aAlert)
		{
			Execute(typeof(StudyServiceClient), "WriteAuditLogMessage", aMessage, aNotes, aPatientKey, aVisitKey, aOrderKey, aStudyKey, aAlert);
		}
		/// <summary>
		/// Runs before the first use of a static member declared in DataStore. A static member
		/// inherited from DataStoreBase, even when written as DataStore.X, binds to the base class
		/// and does not trigger this constructor. That matters because every Execute call above
		/// relies on this registration being in place.
		/// </summary>
		static DataStore()
		{
			addCredentialAssigner(typeof(StudyServiceClient), new StudyServiceCredentialAssigner());
			addEndpointString(typeof(StudyServiceClient), "NetTcpBinding_IStudyService");
		}
		/// <summary>
		/// Declared with new, so it hides the base member rather than overriding it. A call made
		/// through DataStoreBase does not reach this version.
		/// </summary>
		public new static void ResetCredentials()
		{
			DataStoreBase.ResetCredentials(typeof(StudyServiceClient), false);
		}
		/// <summary>
		/// The check makes this run at most once. It clears mEnablePooling first, so a later call
		/// finds pooling off and does nothing, and pooling stays off unless something sets the flag
		/// again. Otherwise it differs from ResetCredentials only in passing true.
		/// </summary>
		public static void DumpConectionsDueToApplicationExit()
		{
			if (mEnablePooling)
			{
				mEnablePooling = false;
				DataStoreBase.ResetCredentials(typeof(StudyServiceClient), true);
			}
		}
		/// <summary>
		/// Also hides the base member with new, passing this client type and false.
		/// </summary>
		public new static void SetCredentials(string aUserName, System.Security.SecureString aPassword)
		{
			DataStoreBase.SetCredentials(typeof(StudyServiceClient), aUserName, aPassword, false);
		}
		/// <summary>
		/// Puts credentials onto a study-service client. The Windows overload replaces credentials
		/// only when they differ; the user-name overload fills them only when the client has no
		/// user name yet.
		/// </summary>
		public class StudyServiceCredentialAssigner : ICredentialAssigner
		{
			public bool AssignCredentials(ICommunicationObject aCommunicationObject, System.Net.NetworkCredential aCredential)
			{
				// Any client that is not a ClientBase<IStudyService> throws here. The user-name
				// overload below returns false for such a client instead.
				if (aCommunicationObject is ClientBase<IStudyService>)
				{
					ClientBase<IStudyService> client = aCommunicationObject as ClientBase<IStudyService>;
					// Only the user name and password are compared, the password through IsEqual.
					// A change of domain alone, with the same user name and password, returns
					// false and leaves the old domain on the client.
					if (client.ClientCredentials.Windows.ClientCredential.UserName != aCredential.UserName
						|| !client.ClientCredentials.Windows.ClientCredential.SecurePassword.IsEqual(aCredential.SecurePassword))
					{
						client.ClientCredentials.Windows.ClientCredential.UserName = aCredential.UserName;
						client.ClientCredentials.Windows.ClientCredential.Domain = aCredential.Domain;
						client.ClientCredentials.Windows.ClientCredential.SecurePassword = aCredential.SecurePassword;
						// true means the credentials on the client were changed; false below means
						// they already matched and nothing was touched.
						return true;
					}
				}
				else
				{
					throw new ArgumentException("Unknown client type");
				}
				return false;
			}

			public bool AssignCredentials(ICommunicationObject aCommunicationObject, string aUserName, string aPassword)
			{
				if (aCommunicationObject is ClientBase<IStudyService>)
				{
					ClientBase<IStudyService> client = aCommunicationObject as ClientBase<IStudyService>;
					// Credentials are written only while the client's user name is null or empty.
					// Once one is set, later calls leave it in place and return false, even when
					// given a different user.
					if (client.ClientCredentials.UserName.UserName == string.Empty || client.ClientCredentials.UserName.UserName == null)
					{
						client.ClientCredentials.UserName.UserName = aUserName;
						client.ClientCredentials.UserName.Password = aPassword;
						return true;
					}
				}
				// Also reached for a client of any other type, which this overload does not
				// reject.
				return false;
			}
		}
	}
}
