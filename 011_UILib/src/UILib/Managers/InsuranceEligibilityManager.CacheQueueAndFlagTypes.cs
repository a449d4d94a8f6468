/*
 * Holds the cache entry type for study data, a queue of pending insurance-eligibility submissions,
 * and two mutable flag holders that can be passed by reference. QueuedSubmitInsuranceCheck.Add
 * works with the shared list wQueuedSubmitInsuranceCheck under a lock. It drops requests that
 * duplicate an entry already waiting and starts a DelayQueedSumbit thread only when the list goes
 * from empty to one entry.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;
using UILib.Helpers;
using Localization;
using UILib.FormUI.Insurance;
using UILib.FormUI;


namespace UILib.Managers
{
	public partial class InsuranceEligibilityManager
	{

		/// <summary>
		/// A cached study container, stamped with when it was last updated and last accessed, and
		/// the hash key it is stored under.
		/// </summary>
		public class DTOCacheObject
		{
			public StudyContainerDTO mStudyContainerDTO;
			public DateTimeOffset    mLastUpdated;
			public DateTime          mLastAccessed;
			public string            mHashKey;
		}

		public class QueuedSubmitInsuranceCheck
		{
			public EligibilityRequest       mReqeustDS;
			public StudyContainer           mStudyContainer;
			public bool                     mBlnForceCheck;
			public Control                  mMainShell;
			public Control                  mInsuranceControl;		

			/// <summary>
			/// Two requests are treated as the same when the request, study container and main
			/// shell are the same instances and the force flag matches. The insurance control is
			/// left out of the comparison, so a repeat call that differs only in that control is
			/// dropped.
			/// </summary>
			internal static void Add( EligibilityRequest    aReqeustDS        , 
																StudyContainer        aStudyContainer   ,
																bool                  aBlnForceCheck    , 
																Control               aMainShell        , 
																Control               aInsuranceControl )
			{
				lock ( wQueuedSubmitInsuranceCheck )
				{
					foreach ( QueuedSubmitInsuranceCheck lCheck in wQueuedSubmitInsuranceCheck )
					{
						if (  object.ReferenceEquals( lCheck.mReqeustDS     , aReqeustDS     )
							 && object.ReferenceEquals( lCheck.mStudyContainer, aStudyContainer )
							 && ( lCheck.mBlnForceCheck == aBlnForceCheck ) 
							 && object.ReferenceEquals( lCheck.mMainShell    , aMainShell     ) )
							return;
					}
		
					QueuedSubmitInsuranceCheck lQueuedSubmitInsuranceCheck = new QueuedSubmitInsuranceCheck();
					lQueuedSubmitInsuranceCheck.mReqeustDS      = aReqeustDS    ;
					lQueuedSubmitInsuranceCheck.mStudyContainer = aStudyContainer;
					lQueuedSubmitInsuranceCheck.mBlnForceCheck  = aBlnForceCheck;
					lQueuedSubmitInsuranceCheck.mMainShell      = aMainShell;
					lQueuedSubmitInsuranceCheck.mInsuranceControl = aInsuranceControl;

					wQueuedSubmitInsuranceCheck.Add( lQueuedSubmitInsuranceCheck );
					// A count of one means this entry found the list empty, so it starts the
					// single worker thread. Later calls only append while that first entry is
					// still in the list.
					if ( wQueuedSubmitInsuranceCheck.Count == 1 )
					{
						Thread lThread = new Thread( DelayQueedSumbit );
						lThread.Start();
					}
				}
			}
		}
	}

	public class HandledFlag
	{
		public bool Handled;
		public HandledFlag()
		{
		}
	}

	public class IsSavingFlag
	{
		public bool IsSaving;
		public IsSavingFlag()
		{
		}
	}

}
