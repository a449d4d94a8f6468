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
		public static ServiceReference.Carrier FindCarriersByCarrierCode(string[] aCarrierCodes)
		{
			return (ServiceReference.Carrier)Execute(typeof(StudyServiceClient), "FindCarriersByCarrierCode", (object)aCarrierCodes);
		}
		public static string GetFeeValue(string aSite, string aCarrierCode, string aBillingCode, string aModifier, System.DateTime aDOS)
		{
			return (string)Execute(typeof(StudyServiceClient), "GetFeeValue", aSite, aCarrierCode, aBillingCode, aModifier, aDOS);
		}
		public static System.Data.DataSet GetLookupData(string aDataSetName)
		{
			return (System.Data.DataSet)Execute(typeof(StudyServiceClient), "GetLookupData", aDataSetName);
		}
		public static ServiceReference.DateTimeOffset GetLookupDataLastUpdated(string aDataSetName)
		{
			return (ServiceReference.DateTimeOffset)Execute(typeof(StudyServiceClient), "GetLookupDataLastUpdated", aDataSetName);
		}
		public static void ReportPriceUnavailable(int aEligibilityRequestKey, string aSiteCode, string aCarrierCode, string aBillingCode, string aModifier, decimal aFoundCost)
		{
			Execute(typeof(StudyServiceClient), "ReportPriceUnavailable", aEligibilityRequestKey, aSiteCode, aCarrierCode, aBillingCode, aModifier, aFoundCost);
		}
		static DataStore()
		{
			addCredentialAssigner(typeof(StudyServiceClient), new StudyServiceCredentialAssigner());
			addEndpointString(typeof(StudyServiceClient), "NetTcpBinding_IStudyService");
		}
		public new static void ResetCredentials()
		{
			DataStoreBase.ResetCredentials(typeof(StudyServiceClient), false);
		}
		public static void DumpConectionsDueToApplicationExit()
		{
			if (mEnablePooling)
			{
				mEnablePooling = false;
				DataStoreBase.ResetCredentials(typeof(StudyServiceClient), true);
			}
		}
		public new static void SetCredentials(string aUserName, System.Security.SecureString aPassword)
		{
			DataStoreBase.SetCredentials(typeof(StudyServiceClient), aUserName, aPassword, false);
		}
		public class StudyServiceCredentialAssigner : ICredentialAssigner
		{
			public bool AssignCredentials(ICommunicationObject aCommunicationObject, System.Net.NetworkCredential aCredential)
			{
				if (aCommunicationObject is ClientBase<IStudyService>)
				{
					ClientBase<IStudyService> client = aCommunicationObject as ClientBase<IStudyService>;
					if (client.ClientCredentials.Windows.ClientCredential.UserName != aCredential.UserName
						|| !client.ClientCredentials.Windows.ClientCredential.SecurePassword.IsEqual(aCredential.SecurePassword))
					{
						client.ClientCredentials.Windows.ClientCredential.UserName = aCredential.UserName;
						client.ClientCredentials.Windows.ClientCredential.Domain = aCredential.Domain;
						client.ClientCredentials.Windows.ClientCredential.SecurePassword = aCredential.SecurePassword;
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
					if (client.ClientCredentials.UserName.UserName == string.Empty || client.ClientCredentials.UserName.UserName == null)
					{
						client.ClientCredentials.UserName.UserName = aUserName;
						client.ClientCredentials.UserName.Password = aPassword;
						return true;
					}
				}
				return false;
			}
		}
	}
}
