using System;
using System.ServiceModel;
using WCFClient;
using System.Net;

using CommonLib;
using CDSJobManagerConsoleClient.CDSConsoleService;

namespace CDSJobManagerConsoleClient
{
	/// <summary>
	/// Static wrapper over the service client: each method forwards its name and arguments to
	/// Execute, so the name string must match the service operation exactly.
	/// </summary>
	public class DataStore : DataStoreBase
	{
		public static void BypassCDSForJobs(bool aDummyValue, string[] aJobs)
		{
			// aDummyValue is forwarded unchanged so the argument list matches the service
			// operation.
			Execute(typeof(CDSServiceClient), "BypassCDSForJobs", aDummyValue, aJobs);
		}
		public static void EnableOfflineWorkflow(bool aEnableOnlineWorkflow)
		{
			Execute(typeof(CDSServiceClient), "EnableOfflineWorkflow", aEnableOnlineWorkflow);
		}
		public static void ForcePoll(bool aForcePoll)
		{
			Execute(typeof(CDSServiceClient), "ForcePoll", aForcePoll);
		}
		public static CDSConsoleService.RetrieveState GetRetrieveState()
		{
			// The cast only works if the service operation returns a RetrieveState; a different
			// return type throws InvalidCastException.
			return (CDSConsoleService.RetrieveState)Execute(typeof(CDSServiceClient), "GetRetrieveState");
		}
		public static CDSConsoleService.CDSState GetStatus(bool getDictatedItems, bool getDefinedItems, bool getScheduledItems, bool getProcessedItems, bool getTranscribedItems, bool getReviewedItems, bool getFailedItems)
		{
			return (CDSConsoleService.CDSState)Execute(typeof(CDSServiceClient), "GetStatus", getDictatedItems, getDefinedItems, getScheduledItems, getProcessedItems, getTranscribedItems, getReviewedItems, getFailedItems);
		}
		public static void ResetQueues()
		{
			Execute(typeof(CDSServiceClient), "ResetQueues");
		}
		public static void StartAll()
		{
			Execute(typeof(CDSServiceClient), "StartAll");
		}
		public static void StartDictationSubmitter()
		{
			Execute(typeof(CDSServiceClient), "StartDictationSubmitter");
		}
		public static void StartDispatcher()
		{
			Execute(typeof(CDSServiceClient), "StartDispatcher");
		}
		public static void StartDocumentSubmitter()
		{
			Execute(typeof(CDSServiceClient), "StartDocumentSubmitter");
		}
		public static void StartErrorHandler()
		{
			Execute(typeof(CDSServiceClient), "StartErrorHandler");
		}
		public static void StartFinalizer()
		{
			Execute(typeof(CDSServiceClient), "StartFinalizer");
		}
		public static void StartMonitor()
		{
			Execute(typeof(CDSServiceClient), "StartMonitor");
		}
		public static void StartSaveDocumentThread()
		{
			Execute(typeof(CDSServiceClient), "StartSaveDocumentThread");
		}
		public static void StartSaveMacroThread()
		{
			Execute(typeof(CDSServiceClient), "StartSaveMacroThread");
		}
		public static void StartScheduler()
		{
			Execute(typeof(CDSServiceClient), "StartScheduler");
		}
		public static void StopAll()
		{
			Execute(typeof(CDSServiceClient), "StopAll");
		}
		public static void StopDictationSubmitter()
		{
			Execute(typeof(CDSServiceClient), "StopDictationSubmitter");
		}
		public static void StopDispatcher()
		{
			Execute(typeof(CDSServiceClient), "StopDispatcher");
		}
		public static void StopDocumentSubmitter()
		{
			Execute(typeof(CDSServiceClient), "StopDocumentSubmitter");
		}
		public static void StopErrorHandler()
		{
			Execute(typeof(CDSServiceClient), "StopErrorHandler");
		}
		public static void StopFinalizer()
		{
			Execute(typeof(CDSServiceClient), "StopFinalizer");
		}
		public static void StopMonitor()
		{
			Execute(typeof(CDSServiceClient), "StopMonitor");
		}
		public static void StopScheduler()
		{
			Execute(typeof(CDSServiceClient), "StopScheduler");
		}
		// Static constructor.  Add the extra class information since we do not know how to call WCF based on the function call
		// because ICDSService is the interface and CDSServiceClient is the class.  We need to work with the class and
		// the class is defined in the client code since with WCF you need to define a directive for ICDSService.
		static DataStore()
		{
			// Registers the assigner and endpoint name for CDSServiceClient before any wrapper
			// method runs Execute.
			addCredentialAssigner(typeof(CDSServiceClient), new CDSServiceCredentialAssigner());
			// This must match an endpoint name in the client configuration, or no client can be
			// built.
			addEndpointString(typeof(CDSServiceClient), "NetTcpBinding_ICDSService");
		}
		// CDSServiceClient needs its own version of ResetCredentials because that is how the class is setup.
		public new static void ResetCredentials()
		{
			DataStoreBase.ResetCredentials(typeof(CDSServiceClient), false);
		}
		// Called during the application exit event to drop pooled connections.
		public static void DumpConectionsDueToApplicationExit()
		{
            // Clearing the flag first makes a second call do nothing, so pooled connections are
            // dropped only once.
            if (mEnablePooling)
			{
                mEnablePooling = false;
				// Unlike ResetCredentials, this passes true to drop the pooled connections too.
				DataStoreBase.ResetCredentials(typeof(CDSServiceClient), true);
			}
		}
		// CDSServiceClient needs its own version of SetCredentials because that is how the class is setup.
		public new static void SetCredentials(string aUserName, System.Security.SecureString aPassword)
		{
			DataStoreBase.SetCredentials(typeof(CDSServiceClient), aUserName, aPassword, false);
		}
		// The ICredentialAssigner Interface is attached to a class instance so credentials can be assigned to the client.
		public class CDSServiceCredentialAssigner : ICredentialAssigner
		{
			public bool AssignCredentials(ICommunicationObject aCommunicationObject, System.Net.NetworkCredential aCredential)
			{
				// Any other client type is rejected here with an exception, whereas the user-name
				// overload just returns false.
				if (aCommunicationObject is ClientBase<ICDSService>)
				{
					ClientBase<ICDSService> client = aCommunicationObject as ClientBase<ICDSService>;
					// Only a change in user name or password causes reassignment, and true then
					// tells the caller the credentials changed. A domain-only change is not
					// detected.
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

			/// <summary>
			/// Sets user-name credentials only when none are set yet; credentials already on the
			/// client are never overwritten.
			/// </summary>
			public bool AssignCredentials(ICommunicationObject aCommunicationObject, string aUserName, string aPassword)
			{
				if (aCommunicationObject is ClientBase<ICDSService>)
				{
					ClientBase<ICDSService> client = aCommunicationObject as ClientBase<ICDSService>;
					// Both null and empty count as unset.
					if (client.ClientCredentials.UserName.UserName == string.Empty || client.ClientCredentials.UserName.UserName == null)
					{
						client.ClientCredentials.UserName.UserName = aUserName;
						client.ClientCredentials.UserName.Password = aPassword;
						return true;
					}
				}
				// Returns false both for an unknown client type and for a client that already has
				// a user name.
				return false;
			}
		}
	}
}
