/*
 * Abstract base for calls that open a patient's studies in a PACS viewer for a session. The
 * constructor registers the session as open-requested, fills in its missing patient ID and server
 * code, stores the requested current, prior and relevant studies, and picks a primary study.
 * Subclasses must override Call and Reply, which throw here, and report results through the
 * three-list FireCallSuccess. That method records what was opened on the session before notifying
 * listeners. The sub-login handlers chain a login call into a fresh show-study call from the
 * IntegrationManager and pass its outcome on as this call's own.
 */
using System;
using System.Collections.Generic;
using CommonLib.ControlFramework;
using WCFClient.ServiceReference;
using CommonLib.Configuration;

namespace PACSIntegrationFramework.Base
{
	public abstract class ShowStudyCall : BaseCall
	{


		public PACSStudyIDsList OpenedStudyIds
		{
			get { return mOpenedStudyIds; }
		}
		public PACSStudyIDsList FoundStudyIds
		{
			get { return mFoundStudyIds; }
		}
		public PACSStudyIDs PrimaryStudyId
		{
			get { return mPrimaryStudyId; }
		}
		public PACSStudyIDsList CurrentStudyIds
		{
			get { return mCurrentStudyIds; }
		}
		public PACSStudyIDsList PriorStudyIds
		{
			get { return mPriorStudyIds; }
		}
		public PACSStudyIDsList RelevantStudyIds
		{
			get { return mRelevantStudyIds; }
		}
		public object ViewSessiondId
		{
			get { return mViewSessiondId; }
			set { mViewSessiondId = value; }
		}
		public bool LoadFromBookmark
		{
			get { return mLoadFromBookmark; }
		}
		#region Local Variables
		protected object mViewSessiondId = "";
		protected SessionInfo mPreviousSessionInfo;
		protected PACSStudyIDs mPrimaryStudyId;
		protected string mBookmark = "";
		protected PACSStudyIDsList mOpenedStudyIds = new PACSStudyIDsList();
		protected PACSStudyIDsList mFoundStudyIds = new PACSStudyIDsList();
		protected PACSStudyIDsList mCurrentStudyIds = new PACSStudyIDsList();
		protected PACSStudyIDsList mPriorStudyIds = new PACSStudyIDsList();
		protected PACSStudyIDsList mRelevantStudyIds = new PACSStudyIDsList();
		protected bool mLoadFromBookmark = false;
		#endregion

		public ShowStudyCall(IntegrationManager aIM, SessionInfo aForm, string aPatientID,
			PACSStudyIDsList aPrimaryStudies, PACSStudyIDsList aPriorsToLoad,
			PACSStudyIDsList aOtherRelevantPriors)
			: base(aIM)
		{
			mIntegrationManager.AddOpenRequested(aForm);
			SynchronizedCall = true;

			mSessionInfo = aForm;
			// The caller's patient ID is used only when the session has none.
			if (String.IsNullOrEmpty(aForm.PatientID))
				mSessionInfo.PatientID = aPatientID;
			// A null server code defaults to the IntegrationManager's current server; an empty one
			// is kept.
			if (mSessionInfo.PACSServerCode == null)
				mSessionInfo.PACSServerCode = aIM.CurrentPACSServer;
			mCurrentStudyIds.Add(aPrimaryStudies);
			mPriorStudyIds.Add(aPriorsToLoad);
			mRelevantStudyIds.Add(aOtherRelevantPriors);
			// The first requested current study is the primary; with none, it is looked up by the
			// session's accession number.
			if (mCurrentStudyIds.List.Count != 0)
			{
				mPrimaryStudyId = mCurrentStudyIds.List[0];
			}
			else
			{
				mPrimaryStudyId = mCurrentStudyIds.getByAccessionNumber(mSessionInfo.AccessionNumber);
			}

		}

		/// <summary>
		/// Always throws; every concrete show-study call must override it, and Reply below
		/// likewise.
		/// </summary>
		public override string Call(object aViewSessionId)
		{
			throw new Exception("PACSIntegrationBase.ShowStudyCall.Call: This method must be overridden");
		}

				public override void Reply(Dictionary<string, object> aArgs)
		{
			throw new Exception("PACSIntegrationBase.ShowStudyCall.Call: This method must be overridden");
		}
		/// <summary>
		/// Reports the requested lists as if all of them opened.
		/// </summary>
		[Obsolete]
		protected override void FireCallSuccess()
		{
			FireCallSuccess(mCurrentStudyIds, mPriorStudyIds, mRelevantStudyIds);
		}

		/// <summary>
		/// When order-level accession numbers are on, the studiesMatch flag is set only when every
		/// current study shares the first one's accession number. When they all match, the requested
		/// currents are reported instead of the opened ones. With the setting on and no opened
		/// currents, OpenedCurrentStudies and mOpenedStudyIds are left unchanged.
		/// </summary>
		protected virtual void FireCallSuccess(PACSStudyIDsList aOpenedCurrents, PACSStudyIDsList aOpenedPriors, PACSStudyIDsList aRelevantStudies)
		{
            // With the setting off, the opened currents are recorded exactly as given.
            if (!Config.OrderLevelAccessionNumber.CurrentValue)
            {
                mSessionInfo.OpenedCurrentStudies = aOpenedCurrents;
                mOpenedStudyIds = PACSStudyIDsList.Combine(aOpenedCurrents, aOpenedPriors);
            }
            else if(aOpenedCurrents.List.Count > 0)
            {
                // Example: requested currents with accessions A, A, B stop at B with studiesMatch
                // false, so the opened list is used, while A, A reports the requested list. With
                // no requested currents the loop never runs and the opened list is used.
                bool studiesMatch = false;
                foreach (PACSStudyIDs pacs in mCurrentStudyIds.List)
                {
                    // Each requested current needs a non-null accession number, since Equals is
                    // called on it.
                    if (pacs.AccessionNumber.Equals(mCurrentStudyIds.List[0].AccessionNumber))
                    {
                        studiesMatch = true;
                    }
                    else
                    {
                        studiesMatch = false;
                        break;
                    }
                }
                if (studiesMatch)
                {
                    mSessionInfo.OpenedCurrentStudies = mCurrentStudyIds;
                    mOpenedStudyIds = PACSStudyIDsList.Combine(mCurrentStudyIds, aOpenedPriors);
                }
                else
                {
                    mSessionInfo.OpenedCurrentStudies = aOpenedCurrents;

                    mOpenedStudyIds = PACSStudyIDsList.Combine(aOpenedCurrents, aOpenedPriors);
                }
            }
			// Priors and other relevant studies are stored on the session in every branch, before
			// listeners are told.
			mSessionInfo.OpenedPriorStudies = aOpenedPriors;
			mSessionInfo.OpenedOtherPriors = aRelevantStudies;
			base.FireCallSuccess();
		}

		protected override void FireCallFailure(string aErrorCode = "")
		{
			// Clears the IntegrationManager's current session before listeners hear of the
			// failure.
			mIntegrationManager.CurrentSessionInfo = null;
			base.FireCallFailure(aErrorCode);
		}

		#region Sub Login Calls
		protected virtual void wSubLogin_CallCancelled(object aSender)
		{
			// Unhooks this call's handlers from the finished login call, then fails this call.
			LoginCall _l = aSender as LoginCall;
			_l.CallSuccess -= new BaseCall.CallFinishedHandler(wSubLogin_CallSuccess);
			_l.CallCancelled -= new BaseCall.CallFinishedHandler(wSubLogin_CallCancelled);
			PACSLogger.Log("Sub-login call cancelled", PACSLogger.Origin.RIS, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
			FireCallFailure();
		}

		protected virtual void wSubLogin_CallFailure(object aSender)
		{
			LoginCall _l = aSender as LoginCall;
			_l.CallSuccess -= new BaseCall.CallFinishedHandler(wSubLogin_CallSuccess);
			_l.CallCancelled -= new BaseCall.CallFinishedHandler(wSubLogin_CallCancelled);
			_l.CallFailure -= new BaseCall.CallFinishedHandler(wSubLogin_CallFailure);
			PACSLogger.Log("Sub-login call Failed", PACSLogger.Origin.RIS, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
			FireCallFailure();
		}

		protected virtual void wSubLogin_CallSuccess(object aSender)
		{
			LoginCall _call = aSender as LoginCall;
			_call.CallSuccess -= new BaseCall.CallFinishedHandler(wSubLogin_CallSuccess);
			_call.CallCancelled -= new BaseCall.CallFinishedHandler(wSubLogin_CallCancelled);
			// The follow-up call reuses this call's session and requested lists, and it runs under
			// this call's TransactionID.
			ShowStudyCall showStudyCall = mIntegrationManager.createShowStudyCall(mSessionInfo,
				mSessionInfo.PatientID,
				mCurrentStudyIds,
				mPriorStudyIds,
				mRelevantStudyIds);
			showStudyCall.CallSuccess += new BaseCall.CallFinishedHandler(wSubShowStudyCall_CallSuccess);
			showStudyCall.CallFailure += new BaseCall.CallFinishedHandler(wSubShowStudyCall_CallFailure);
			PACSLogger.Log("Sub-login call succeeded, now calling sub-open", PACSLogger.Origin.RIS, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
			mIntegrationManager.Call(mSessionInfo, showStudyCall, this.TransactionID, false);
		}
		protected virtual void wSubShowStudyCall_CallFailure(object aSender)
		{
			PACSLogger.Log("Sub-open call failed, firing failure", PACSLogger.Origin.RIS, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
			FireCallFailure(); 
		}

		protected virtual void wSubShowStudyCall_CallSuccess(object aSender)
		{
			PACSLogger.Log("Sub-open call succeeded, firing success", PACSLogger.Origin.RIS, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
			ShowStudyCall sSSender = aSender as ShowStudyCall;
			// Copies the sub-call's results and calls base.FireCallSuccess directly, so this call
			// does not update the session's opened-study lists.
			mOpenedStudyIds = sSSender.OpenedStudyIds;
			mFoundStudyIds = sSSender.FoundStudyIds;
			base.FireCallSuccess();
		}
		#endregion
	}
}
