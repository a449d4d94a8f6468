/*
 * Bridges dictation hardware input to the application. Static Send methods turn button presses
 * into static events that forms subscribe to. Some of them choose between play, record, rewind or
 * stop by looking at the current audio control's state. The audio control is held in one static
 * field shared by every instance, so assigning it through any instance moves the event
 * registration to the new control. Activate stores the control and starts the update timer,
 * Deactivate stops any playback or recording and then the timer, and Dispose releases the timer.
 */
using System;
using System.Windows.Forms;

namespace AudioLib.Dictation
{
	public class BaseAudioInputDevice : BaseInputDevice
	{
		/// <summary>
		/// Local half of the recording permission; AllowRecording combines it with the audio
		/// control's own flag.
		/// </summary>
		internal bool mAllowRecording = true;
		/// <summary>
		/// Started by Activate and ReActivate and stopped by Deactivate. It is set to null on
		/// Dispose, so the null checks in Activate and Deactivate skip it afterwards.
		/// </summary>
		internal Timer wUpdateTimer = new Timer();
		/// <summary>
		/// Static, so every device instance and all the static Send methods see the same control.
		/// </summary>
		private static BaseAudioControl mAudioControl;

		//---------------------------------------constructor/dispose------------------------------
		public BaseAudioInputDevice() {}

		/// <summary>
		/// Disposes the timer before the base control and nulls it, so a second Dispose finds
		/// nothing to release.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (wUpdateTimer != null)
			{
				wUpdateTimer.Dispose();
				wUpdateTimer = null;
			}

			base.Dispose(disposing);
		}

		public virtual void logBaseAudioeDeviceTraceMessage(string aMsg)
		{
			string msg;

			// Prefixes the message with the current user name before writing it as a verbose log
			// entry.
			msg = string.Format("User: {0}  - BaseAudioDeviceEvent: {1}", WCFClient.DataStoreBase.UserName, aMsg);
			CommonLib.Logger.WriteVerbose(msg);
		}

		public bool AllowRecording
		{
			get
			{
				// Recording is allowed only when both the control and this device allow it; for
				// example, control false and local true gives false. Without a control, only the
				// local flag counts.
				if (AudioControl != null)
					return AudioControl.AllowRecording && mAllowRecording;
				else
					return mAllowRecording;
			}
			set
			{
				// The setter writes the same value to both flags, so they agree after any
				// assignment.
				if (AudioControl != null)
					AudioControl.AllowRecording = value;
				mAllowRecording = value;
			}
		}

		//-----------------------------Input device properties------------------------- 
		public BaseAudioControl AudioControl
		{
			get { return mAudioControl; }
			set
			{
				// Unregistering the old control before registering the new one keeps input events
				// wired to at most one control. Assigning the same control again unregisters it
				// and then re-registers it.
				if (mAudioControl != null)
					mAudioControl.UnregisterAudioInputEvents();

				mAudioControl = value;

				if (mAudioControl != null)
					mAudioControl.RegisterAudioInputEvents();
			}
		}

		public virtual void Activate(BaseAudioControl aAudioControl)
		{
			AudioControl = aAudioControl;

			// The timer starts only when a control is present. Activating with null clears the
			// shared control and leaves the timer as it was.
			if ((wUpdateTimer != null) && (AudioControl != null))
				wUpdateTimer.Start();
		}

		public virtual void ReActivate()
		{
			wUpdateTimer.Start();
		}

		public virtual void Deactivate()
		{
			// Stop failures are written to the console and swallowed, so the timer below is still
			// stopped.
			try
			{
				if (AudioControl != null)
				{
					if (AudioControl.IsRecording || AudioControl.IsPlaying)
						AudioControl.Stop();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Failed to deactivate" + ex.Message);
			}

			if (wUpdateTimer != null)
				wUpdateTimer.Stop();
		}

		//----------------------------input device events-----------------------------
		public delegate void AudioInputEvent();
		/// <summary>
		/// All events are static, so handlers attach once for the whole application. Each Send
		/// method checks for subscribers before raising.
		/// </summary>
		public static event EventHandler AudioInputEventButton;
		public static event EventHandler AudioInputStartScreenLock;
		public static event EventHandler AudioInputStopScreenLock; 
		public static event AudioInputEvent PlayPressed;
		public static event AudioInputEvent PlayReleased;
		public static event AudioInputEvent StopPressed;
		public static event AudioInputEvent StopReleased;
		public static event AudioInputEvent RecordPressed;
		public static event AudioInputEvent RecordReleased;
		public static event AudioInputEvent InsertOverwritePressed;
		public static event AudioInputEvent InsertOverwriteReleased;
		public static event AudioInputEvent RwdPressed;
		public static event AudioInputEvent RwdReleased;
		public static event AudioInputEvent FwdPressed;
		public static event AudioInputEvent FwdReleased;
		public static event AudioInputEvent GoToStartPressed;
		public static event AudioInputEvent GoToStartReleased;
		public static event AudioInputEvent GoToEndPressed;
		public static event AudioInputEvent GoToEndReleased;

		//---------------------------Input device on events-------------------------
		public void SendPlayPressed()
		{
			SendTogglePlayStop();
		}

		public static void SendTogglePlayStop()
		{
			// Toggle rule: with a control that is not playing, a press means play. When it is
			// playing, or when no control is set, the press raises StopPressed instead.
			if (mAudioControl != null && mAudioControl.IsPlaying == false)
			{
                if (PlayPressed != null)
				PlayPressed();
			}
			else
			{
				if (StopPressed != null)
					StopPressed();
			}
		}

		/// <summary>
		/// Forwards the original sender and arguments unchanged to AudioInputEventButton
		/// subscribers.
		/// </summary>
		public static void SendSpeechMikeEventButton(object aSender, EventArgs aArgs)
		{
            if (AudioInputEventButton != null)
                AudioInputEventButton(aSender, aArgs);
		}

		public static void SendAudioInputStopScreenLock(object aSender, EventArgs aArgs)
		{
            if (AudioInputStopScreenLock != null)
                AudioInputStopScreenLock(aSender, aArgs);
		}
		public static void SendAudioInputStartScreenLock(object aSender, EventArgs aArgs)
		{
            if (AudioInputStartScreenLock != null)
                AudioInputStartScreenLock(aSender, aArgs);
		}

		//---------------------------Input device off events------------------------
		public void SendPlayReleased()
		{
		}

		public static void SendStopPressed()
		{
			//Stop cannot be a toggle since the spec says stop can intentionally
            //abort a recording.  I.e. Stop while recording state is inactive.
			if (StopPressed != null)
				StopPressed();
		}

		public static void SendStopReleased()
		{
			if (StopReleased != null)
				StopReleased();
		}

		public void SendRecordPressed()
		{
			SendToggleRecordStop();
		}

		/// <summary>
		/// Same toggle as play but keyed on IsRecording. A control that is not recording starts
		/// recording; a recording control, or no control, raises StopPressed.
		/// </summary>
		public static void SendToggleRecordStop()
		{
			//Commands to raise play and record events in the active form of the app
			if (mAudioControl != null && mAudioControl.IsRecording == false)
			{
                if (RecordPressed != null)
				RecordPressed();
			}
			else
			{
				if (StopPressed != null)
					StopPressed();
			}
		}

		public void SendRecordReleased()
		{
		}

		public static void SendInsertOverwritePressed()
		{
			if (InsertOverwritePressed != null)
				InsertOverwritePressed();
		}

		public static void SendInsertOverwriteReleased()
		{
			if (InsertOverwriteReleased != null)
				InsertOverwriteReleased();
		}

		public static void SendRwdPressed()
		{
			if (RwdPressed != null)
				RwdPressed();
		}

		public static void SendToggleRwdPressed()
		{
			// Compares the control's playback speed to the user's configured rewind/forward speed
			// by exact float equality. When they already match, the press raises StopPressed,
			// otherwise RwdPressed; with no control it also raises StopPressed.
			if (mAudioControl != null && mAudioControl.PlaybackSpeed != (float)CommonLib.Configuration.Config.GetRwdFwdSpeed(WCFClient.DataStoreBase.UserConfig, WCFClient.DataStoreBase.UserKey).CurrentValue)
			{
				if (RwdPressed != null)
					RwdPressed();
			}
			else
			{
				if (StopPressed != null)
					StopPressed();
			}
		}
		public static void SendRwdReleased()
		{
			if (RwdReleased != null)
				RwdReleased();
		}

		public static void SendFwdPressed()
		{
			if (FwdPressed != null)
				FwdPressed();
		}

		public static void SendToggleFwdPressed()
		{
			// Unlike the rewind toggle, forward is chosen by IsPlaying rather than by speed, so a
			// press while playing raises StopPressed.
			if (mAudioControl != null && mAudioControl.IsPlaying == false)
			{
				if (FwdPressed != null)
					FwdPressed();
			}
			else
			{
				if (StopPressed != null)
					StopPressed();
			}
		}

		public static void SendFwdReleased()
		{
			if (FwdReleased != null)
				FwdReleased();
		}

		public static void SendGoToStartPressed()
		{
			if (GoToStartPressed != null)
				GoToStartPressed();
		}

		public static void SendGoToStartReleased()
		{
			if (GoToStartReleased != null)
				GoToStartReleased();
		}

		public static void SendGoToEndPressed()
		{
			if (GoToEndPressed != null)
				GoToEndPressed();
		}

		public static void SendGoToEndReleased()
		{
			if (GoToEndReleased != null)
				GoToEndReleased();
		}

		/// <summary>
		/// Designer layout setup: sets the control's name and a 102 by 23 size while layout is
		/// suspended.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BaseAudioInputDevice
			// 
			this.Name = "BaseAudioInputDevice";
			this.Size = new System.Drawing.Size(102, 23);
			this.ResumeLayout(false);

		}
	}
}
