/*
 * Wraps the capture library's recorder for dictation. newJob builds a capture processor, recorder,
 * audio event source and a capture job that writes to a local file, optionally loading existing
 * audio bytes first. The transport methods afterwards work through the recorder it created.
 * Recorder callbacks feed audio levels and live-upload drafts back to BaseAudioControl's static
 * events. Rewind and forward begin with a nonzero reposition rate and end by repositioning at
 * zero. Fields set in newJob, such as the recorder, the event source and the output file name, are
 * shared by the rest of the class, so newJob must succeed before they are used.
 */
using System;
using System.IO;

namespace AudioLib.Dictation.MModal
{
	public partial class CdsCaptureCtrlProxy
	{
		/// <summary>
		/// Recorder state values compared against getState(). IsPlaying, IsRecording and IsReady
		/// each test one of them, and PlaybackStart checks the recording and playing values
		/// directly.
		/// </summary>
		public const int RECORDERSTATE_INACTIVE = 1;
		public const int RECORDERSTATE_IDLE = 2;
		public const int RECORDERSTATE_RECORDING = 3;
		public const int RECORDERSTATE_PLAYING = 4;
		public const int RECORDTYPE_OVERWRITE = 0;
		public const int RECORDTYPE_INSERT = 1;
		public const int RECORDTYPE_TRUNCATE = 2;
		private const int RECORDERMODE_PLAYBACK = 1;
		private const int RECORDERMODE_RECORD = 2;
		private const int WINDOWS_DEFAULT = -1;
		private const int CAPTURE_PREFERED = -3;
		private const int NONE = -1;
		private const int NORMAL = 0;
		private const int INTERRUPT = 1;
		private const int RETRY = 2;
		private const int FILE = 3;
		private ANYMODALCAPTURECTRLLib.CaptureRecorder aCaptureRecorder;
		private ANYMODALCAPTURECTRLLib.CaptureProcessor aCaptureProcessor;
		private ANYMODALCAPTURECTRLLib.ILocalStorageAction aLocalStorageAction;

		private ANYMODALCAPTURECTRLLib.CaptureJob aCaptureJob;
		private ANYMODALCAPTURECTRLLib.CaptureFactory aCaptureFactory = new ANYMODALCAPTURECTRLLib.CaptureFactoryClass();
		private ANYMODALCAPTURECTRLLib.ICaptureStream mEditStream;
		private ANYMODALCAPTURECTRLLib.ICaptureStream mAudioStream;
		private ANYMODALCAPTURECTRLLib.AudioEventSource audioSource;
		/// <summary>
		/// Both values are handed to the audio event source in newJob: the first to
		/// requireAudioLevelEvents, the second to setAlertExpiration.
		/// </summary>
		private int audioLevelEventsPeriod = 50;
		private int audioEventsExpiration = 1000;
		public ANYMODALCAPTURECTRLLib.AsyncRecognizerFactory mASyncRecFactory;
		protected bool mUserServerConnection;
		private ANYMODALCAPTURECTRLLib.serverConnection mServerConnection;
		private ANYMODALCAPTURECTRLLib.EditStreamLiveUploadAction mLiveAction;
		/// <summary>
		/// Output edit-stream file set by newJob; the local storage action writes to it and
		/// GetWavPath converts it.
		/// </summary>
		private string mFileName;
		private ANYMODALCAPTURECTRLLib.CaptureJob mInterruptedJob;

		private void setUploadStatus(string text)
		{
			Console.WriteLine(text);
		}

		private bool examineErrorCode(string code)
		{
			// A blank or whitespace-only code returns false without showing anything. Every other
			// code shows a message box with the action's error detail.
			if (code.Trim().Length <= 0)
			{
				return false;
			}

			bool result = false;

			// Returns true for an unauthorized code, and for a communication error only when the
			// detail begins with the endpoint-unreachable text. Any other code returns false.
			if (code == "UNAUTHORIZED")
			{
				CommonLib.RadMessageBoxHelper.BeginShowMessageBox(code + ": \n" + mLiveAction.getErrorDetail(), "TestAnyModalCaptureCtrl Warning");
				result = true;
			}
			else if (code == "COMMUNICATION_ERROR")
			{
				CommonLib.RadMessageBoxHelper.BeginShowMessageBox(code + ": \n" + mLiveAction.getErrorDetail(), "TestAnyModalCaptureCtrl Warning");
				if (mLiveAction.getErrorDetail().StartsWith("Endpoint does not exist or server not reacheable"))
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				CommonLib.RadMessageBoxHelper.BeginShowMessageBox(code + ": \n" + mLiveAction.getErrorDetail(), "TestAnyModalCaptureCtrl Warning");
				Console.WriteLine(mLiveAction.getErrorDetail());
			}

			return result;
		}

		private void mLiveAction_stateChanged(ANYMODALCAPTURECTRLLib.action sender)
		{
			Console.WriteLine("live upload action, state changed event. state: " + sender.getState().ToString());

			// Every state is logged above. The numbered states below also update the upload status
			// text, and state 4 additionally reads the action's error code and passes it to
			// examineErrorCode.
			if (sender.getState() == 0)
			{
				//ever created
				setUploadStatus("Upload is created");
			}

			if (sender.getState() == 2)
			{
				//ever processing
				setUploadStatus("Upload is processing");
				ANYMODALCAPTURECTRLLib.EditStreamLiveUploadAction action = (ANYMODALCAPTURECTRLLib.EditStreamLiveUploadAction)sender;
				Console.WriteLine("live upload action, endpoint: " + action.getLiveActionEndpoint(null));
			}

			if (sender.getState() == 3)
			{
				//ever done
				setUploadStatus("Upload is done");
			}

			if (sender.getState() == 4)
			{
				//ever failed
				setUploadStatus("Upload is failed: " + sender.getFailureReason());
				ANYMODALCAPTURECTRLLib.EditStreamLiveUploadAction action = (ANYMODALCAPTURECTRLLib.EditStreamLiveUploadAction)sender;
				string code = action.getErrorCode();
				examineErrorCode(code);
			}

			if (sender.getState() == 5)
			{
				//ever canceled
				setUploadStatus("Upload is canceled");
			}

			if (sender.getState() == 6)
			{
				//ever abandoned
				setUploadStatus("Upload is abandoned");
			}

			if (sender.getState() == 7)
			{
				//ever interrupted
				setUploadStatus("Upload is interrupted");
			}
		}

		private void mLiveAction_draftAvailable(ANYMODALCAPTURECTRLLib.EditStreamLiveUploadAction sender, string draft)
		{
			Console.WriteLine("live upload action, draft available event");
			setUploadStatus("Upload draft available");

			// Forwards the drafted text to listeners through BaseAudioControl's static
			// report-drafted event.
			BaseAudioControl.RaiseReportDraftedEvent(draft);

			Console.WriteLine(draft);
		}

		private void mLiveAction_waitingForDraft(ANYMODALCAPTURECTRLLib.EditStreamLiveUploadAction sender)
		{
			Console.WriteLine("live upload action, waiting for draft event");
			setUploadStatus("Upload waiting for draft");
		}

		private void mLiveAction_jobReady(ANYMODALCAPTURECTRLLib.EditStreamLiveUploadAction sender, string joId)
		{
			Console.WriteLine("live upload aciton, job ready event. cds job id: " + joId);
		}

		public CdsCaptureCtrlProxy()
		{

		}

		public void newJob(string aOutFilename, byte[] aAudio, bool aNewJob)
		{
			// Stored before the try, so the name is kept even if the setup below throws.
			mFileName = aOutFilename;
			try
			{

				aCaptureProcessor = aCaptureFactory.constructCaptureProcessor2(CAPTURE_PREFERED, CAPTURE_PREFERED);

				aLocalStorageAction = (ANYMODALCAPTURECTRLLib.ILocalStorageAction)aCaptureFactory.constructLocalStorageAction3(mFileName, //must not be nul
								 null, //can be null
								 null //can be null
							);

				// The recording device comes from the interactive device singleton, which also
				// supplies the playback device and level thresholds below.
				aCaptureFactory.setRecordingDevices(new string[] { Dictation.Devices.InteractiveDevice.Instance.RecordingDevice });
				aCaptureRecorder = aCaptureProcessor.getRecorder();

				aCaptureRecorder.audioAvailable += aCapture_audioAvailable;
				audioSource = aCaptureRecorder.getAudioEventSource();
				audioSource.audioLevel += CdsCaptureCtrlProxy_audioLevel;
				audioSource.audioAlert += CdsCaptureCtrlProxy_audioAlert;
				// Level events arrive at the interval in audioLevelEventsPeriod and go to
				// CdsCaptureCtrlProxy_audioLevel.
				audioSource.requireAudioLevelEvents(audioLevelEventsPeriod);
				audioSource.setAlertExpiration(audioEventsExpiration);

				audioSource.setPlaybackDevice(Dictation.Devices.InteractiveDevice.Instance.PlaybackDevice);
				audioSource.setRecordingDevice(Dictation.Devices.InteractiveDevice.Instance.RecordingDevice);

				audioSource.setAudioThresholds(Dictation.Devices.InteractiveDevice.Instance.SilenceLevel, Dictation.Devices.InteractiveDevice.Instance.InputLevel, Dictation.Devices.InteractiveDevice.Instance.SnrLevel);

				// The job has one action, the local storage action, so the recording is saved to
				// mFileName.
				ANYMODALCAPTURECTRLLib.IAction[] actions = null;

				actions = new ANYMODALCAPTURECTRLLib.IAction[1];
				actions[0] = aLocalStorageAction;

				// Both branches build the same job with fresh random external and report ids. Only
				// the new-job branch sets it as the processor's current job directly; the other
				// loads the supplied audio into it from a file.
				if (aNewJob)
				{
					aCaptureJob = null;
					aCaptureJob = aCaptureFactory.constructJob(actions);
					aCaptureJob.stateChanged += captureJob_stateChanged;
					aCaptureJob.retryCountExceeded += captureJob_retryCountExceeded;
					aCaptureJob.setExternalId(System.Guid.NewGuid().ToString());
					aCaptureJob.setReportId(System.Guid.NewGuid().ToString());
					aCaptureJob.setAuthorId("2.16.840.1.113883.3.21.11740.11831.117499.3264141/A~Author");
					aCaptureProcessor.setCurrentJob(aCaptureJob);

					// When a live upload action exists, it is bound to this job and told setup is
					// complete.
					if (mLiveAction != null)
					{
						mLiveAction.setJobDefinition(aCaptureJob);
						mLiveAction.setupComplete();
					}

				}
				else
				{
					aCaptureJob = null;
					aCaptureJob = aCaptureFactory.constructJob(actions);
					aCaptureJob.stateChanged += captureJob_stateChanged;
					aCaptureJob.retryCountExceeded += captureJob_retryCountExceeded;
					aCaptureJob.setExternalId(System.Guid.NewGuid().ToString());
					aCaptureJob.setReportId(System.Guid.NewGuid().ToString());
					aCaptureJob.setAuthorId("2.16.840.1.113883.3.21.11740.11831.117499.3264141/A~Author");
					// GetTempFileName creates a uniquely named file. It is deleted and only its
					// name is reused with an es extension, so tmp1A2B.tmp becomes tmp1A2B.es,
					// which then receives aAudio.
					String lTempFileName = Path.GetTempFileName();
					File.Delete(lTempFileName);
					String lTempEditStreamFile = Path.ChangeExtension(lTempFileName, "es");
					File.WriteAllBytes(lTempEditStreamFile, aAudio);
					aCaptureProcessor.loadJobFromFile3(aCaptureJob, lTempEditStreamFile, true, true);

					if (mLiveAction != null)
					{
						mLiveAction.setJobDefinition(aCaptureJob);
						mLiveAction.setupComplete();
					}
				}

			}
			catch (System.Runtime.InteropServices.COMException ex)
			{
				// COM failures are reported as audio device problems with a localized prompt.
				// Neither catch rethrows, so the caller gets no exception and fields may be left
				// from a partial setup.
				CommonLib.RadMessageBoxHelper.BeginShowMessageBox(Localization.Lang.MmodalFailedToActivateYourSpeakerOrMicrophonePleaseVerifyYourAudioDevicesAreConnectedAndTryAgain, Localization.Lang.MmodalCaptureError);
				CommonLib.Logger.WriteError(ex.ToString());
			}
			catch (Exception ex)
			{
				CommonLib.RadMessageBoxHelper.BeginShowMessageBox(ex.ToString(), "TestAnyModalCaptureCtrl Exception");
				CommonLib.Logger.WriteError(ex.ToString());
			}

		}

		private void CdsCaptureCtrlProxy_audioLevel(ANYMODALCAPTURECTRLLib.AudioEventSource source, float level)
		{
			// Truncates the level toward zero and adds 90; for example, -35.6 becomes -35 and is
			// reported as 55.
			BaseAudioControl.RaiseAudioLevelEvent((int)level + 90);
		}

		private void captureJob_stateChanged(ANYMODALCAPTURECTRLLib.CaptureJob sender)
		{
			string theId;

			// Check the ExternalID to see what we are dealing with here.
			// String.Empy, set theID to the old jobid because we can not do anything with an empty id.
			// Set the id to whatever is in the external ID.

			string extid = sender.getExternalId();
			bool isSet = extid.Length > 0;
			if (isSet)
			{
				theId = extid;
			}
			else
			{
				theId = sender.getJobId();
			}


			// Translated with client numbering, so state 4 gives COMPLETE.
			String jobstate = translateJobState(sender.getState(), true);
			if ((jobstate == "COMPLETE") || (jobstate == "ACTION FAILED") || (jobstate == "ABANDONED"))
			{
			}
			else
			{
				if (jobstate == "INTERRUPTED")
				{

				}
			}
		}

		private void captureJob_retryCountExceeded(ANYMODALCAPTURECTRLLib.CaptureJob sender)
		{
			CommonLib.RadMessageBoxHelper.BeginShowMessageBox("Retry count has exceeded recommended maximum", "TestAnyModalCaptureCtrl Warning");
		}

		private int generateJobInfo()
		{
			return 0;
		}

		private string translateJobState(int jstate, bool client)
		{
			// Client and server numbering differ. Client 1 to 8 run from CREATED to INTERRUPTED,
			// and server -1 to 8 run from ERROR to INTERRUPTED; anything else is UNKNOWN. Only 5
			// and 8 give the same text in both.
			if (client)
			{
				switch (jstate)
				{
					case 1:
						return "CREATED";
					case 2:
						return "INCOMPLETE";
					case 3:
						return "DATA COMPLETE";
					case 4:
						return "COMPLETE";
					case 5:
						return "CANCELED";
					case 6:
						return "ACTION FAILED";
					case 7:
						return "ABANDONED";
					case 8:
						return "INTERRUPTED";
					default:
						return "UNKNOWN";
				}
			}
			else  // Server Side
			{
				switch (jstate)
				{
					case -1:
						return "ERROR";
					case 0:
						return "UNDEFINED";
					case 1:
						return "DEFINED";
					case 2:
						return "SCHEDULE";
					case 3:
						return "PROCESSED";
					case 4:
						return "REVIEWED";
					case 5:
						return "CANCELED";
					case 6:
						return "FINALIZED";
					case 7:
						return "SPLIT";
					case 8:
						return "INTERRUPTED";
					default:
						return "UNKNOWN";
				}
			}
		}

		public void selectDevice(string deviceId, int typeOfDevice)
		{
			string[] selectedDevice = new string[1];
			selectedDevice[0] = deviceId;

			// Type 0 selects the recording device; any other value selects playback. Needs the
			// event source created by newJob.
			if (typeOfDevice == 0)
			{
				audioSource.setRecordingDevice(selectedDevice[0]);
			}
			else
			{
				audioSource.setPlaybackDevice(selectedDevice[0]);
			}
		}

		private void aCapture_audioAvailable(ANYMODALCAPTURECTRLLib.RecorderEventData data)
		{
			// Keeps the latest streams delivered by the recorder in mEditStream and mAudioStream.
			if (data.hasEditStream())
			{
				mEditStream = data.getEditStream();
			}

			if (data.hasEditStream())
			{
				mAudioStream = data.getWavStream();
			}
		}

		public void PlaybackStart(float aPlaybackSpeed)
		{
			if (aCaptureRecorder != null)
			{
				int lState = aCaptureRecorder.getState();
				// States 3 and 4 are the recording and playing constants; either one is stopped
				// before playback starts at the requested speed.
				if ((lState == 4) || (lState == 3))
					Stop();

				aCaptureRecorder.startPlayback2(aPlaybackSpeed);
			}
		}

		private void CdsCaptureCtrlProxy_audioAlert(ANYMODALCAPTURECTRLLib.AudioEventSource source, int alert)
		{
		}

		public int GetMaxPosition()
		{
			// Both position getters return 0 when no recorder exists yet.
			if (aCaptureRecorder != null)
				return aCaptureRecorder.getMaxPos();
			else
				return 0;
		}

		public int GetCurrentPos()
		{
			if (aCaptureRecorder != null)
				return aCaptureRecorder.getCurrentPos();
			else
				return 0;
		}

		public void SetPosition(int aPosition)
		{
			if (aCaptureRecorder != null)
			{
				// At the end of the audio, a rewind at the configured speed followed by a
				// zero-rate reposition moves the recorder off the end before setCurrentPos is
				// applied.
				Stop();
				if (aCaptureRecorder.getCurrentPos() == aCaptureRecorder.getMaxPos())
				{ //This is a workaround to the issue in which AnyModal doesn't respond to the setCurrentPost
					//How to reproduce this:
					// 1- Start a Voice Memo by pressing Record or pressing play button twice which sets position to the end. 
					// 2- You move the mouse wheel down to get back the postion to equal 0
					aCaptureRecorder.rePosition((-1 * (float)CommonLib.Configuration.Config.GetRwdFwdSpeed(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey).CurrentValue));
					aCaptureRecorder.rePosition(0);
				}
				aCaptureRecorder.setCurrentPos(aPosition);
			}
		}

		public bool IsPlaying
		{
			get
			{
				if (aCaptureRecorder == null)
					return false;
				else
					return (aCaptureRecorder.getState() == RECORDERSTATE_PLAYING);
			}
		}

		public bool IsRecording
		{
			get
			{
				if (aCaptureRecorder == null)
					return false;
				else
					return (aCaptureRecorder.getState() == RECORDERSTATE_RECORDING);
			}
		}

		public bool IsReady
		{
			get
			{
				// Reads the recorder without a null check, so newJob must have created it first.
				return (aCaptureRecorder.getState() == RECORDERSTATE_IDLE);
			}
		}

		internal void RwdStart()
		{
			if (aCaptureRecorder != null)
			{
				Stop();
				// The configured rewind/forward speed is negated for rewind and used as is for
				// forward. With a configured 4, this repositions at -4 or 4 until the matching
				// stop call repositions at 0.
				aCaptureRecorder.rePosition((-1 * (float)CommonLib.Configuration.Config.GetRwdFwdSpeed(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey).CurrentValue));
			}
		}

		internal void RwdStop()
		{
			if (aCaptureRecorder != null)
			{
				aCaptureRecorder.rePosition(0);
			}
		}

		internal void FFwdStart()
		{
			if (aCaptureRecorder != null)
			{
				Stop();
				aCaptureRecorder.rePosition((1 * (float)CommonLib.Configuration.Config.GetRwdFwdSpeed(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey).CurrentValue));
			}
		}

		internal void FFwdStop()
		{
			if (aCaptureRecorder != null)
			{
				aCaptureRecorder.rePosition(0);
			}
		}

		public void ConcludeRecording()
		{
			// Needs the recorder created by newJob.
			aCaptureRecorder.concludeRecording();
		}

		internal string GetWavPath()
		{
			//This functionality allows to playback audio while recording
			//Given that saving a file while recording is running generates an error
			//playback while recording was not working either. 
			//We create a Temp File with .wav extension and save edit .es strem as .wav in order to playback audio while recording.
			string tmpWavFile = Path.GetTempFileName();
			// Converts only when the recorder holds audio. With max position 0 it returns an empty
			// string instead of a path.
			if (aCaptureRecorder.getMaxPos() > 0)
			{
				aCaptureFactory.convertEditStreamFile(mFileName, tmpWavFile, true);
				return tmpWavFile;
			}
			return "";
		}
	}
}
