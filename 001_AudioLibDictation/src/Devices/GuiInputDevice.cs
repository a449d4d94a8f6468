/*
 * Mirrors the dictation transport state on on-screen buttons, a track bar and a position label. A
 * 100 ms timer polls the AudioControl and sets which buttons show, which are lit, the track bar
 * range and position, and the time label. On Load the buttons are wired to static Send methods of
 * BaseAudioInputDevice. Pressed and released events, from this device and from the shared
 * DictationEvents, light the matching buttons. Activate registers those handlers only when a
 * parent form exists, and Deactivate and Dispose remove them. mIsGuiUpdating stops the timer's own
 * track bar writes from being taken as user seeks.
 */
using System;
using System.Windows.Forms;
using CommonLib;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using WCFClient;
using AudioLib.Dictation.Devices;

namespace AudioLib.Dictation.Devices
{
    public partial class GuiInputDevice : BaseAudioInputDevice
	{
        /// <summary>
        /// True for the whole of each timer tick, so trackBar1_ValueChanged ignores value changes
        /// made by the tick itself rather than by the user dragging the bar.
        /// </summary>
        private bool mIsGuiUpdating = false;
        /// <summary>
        /// Recording mode for which the record button images were last chosen. The images are
        /// swapped only when the current mode differs from this and nothing is recording.
        /// </summary>
        private RecordingMode mPreviousRecordingMode;

		public GuiInputDevice()
		{
			InitializeComponent();

			btnLoadAudio.Text = Localization.Lang.LoadAudio;

			// Ten ticks a second; each tick refreshes buttons, track bar and label from
			// AudioControl.
			wUpdateTimer.Interval = 100;
			wUpdateTimer.Tick += new System.EventHandler(this.wUpdateTimer_Tick);
		}

		#region Event Registration Methods

		/// <summary>
		/// Unregisters first, so repeated activation never adds a second copy of a handler;
		/// removing a delegate that is not subscribed has no effect. Device events and
		/// DictationEvents route to the same handlers, so a button lights whichever source raised
		/// the press.
		/// </summary>
		private void RegisterBaseAudioInputevents()
		{
			UnRegisterBaseAudioInputEvents();

			StopPressed += BaseAudioInputDevice_StopPressed;
			StopReleased += BaseAudioInputDevice_StopReleased;
			RwdPressed += BaseAudioInputDevice_RwdPressed;
			RwdReleased += BaseAudioInputDevice_RwdReleased;
			FwdPressed += BaseAudioInputDevice_FwdPressed;
			FwdReleased += BaseAudioInputDevice_FwdReleased;
			PlayPressed += BaseAudioInputDevice_PlayPressed;
            PlayReleased += BaseAudioInputDevice_PlayReleased;
			RecordPressed += BaseAudioInputDevice_RecordPressed;
			RecordReleased += BaseAudioInputDevice_RecordReleased;

			/* For gui devices we want to listen to the same events as everyone else
			 * for play, record, ffwd, etc 
			 */
			DictationEvents.Rewind += BaseAudioInputDevice_RwdPressed;
			DictationEvents.RewindStop += BaseAudioInputDevice_RwdReleased;
			DictationEvents.FastForward += BaseAudioInputDevice_FwdPressed;
			DictationEvents.FastForwardStop += BaseAudioInputDevice_FwdReleased;
			DictationEvents.Play += BaseAudioInputDevice_PlayPressed;
			DictationEvents.PlayReleased += BaseAudioInputDevice_PlayReleased;
			DictationEvents.Record += BaseAudioInputDevice_RecordPressed;
			DictationEvents.RecordReleased += BaseAudioInputDevice_RecordReleased;
			DictationEvents.RecordCommandsOnly += BaseAudioInputDevice_RecordCommandsOnlyPressed;
			DictationEvents.RecordCommandsOnlyReleased += BaseAudioInputDevice_RecordCommandsOnlyReleased;

			/* Start and End don't have messages defined so use DicationDeviceEvents messages
			 * for send/receive for start and end.
			 */
			GoToStartPressed += BaseAudioInputDevice_GoToStartPressed;
			GoToStartReleased += BaseAudioInputDevice_GoToStartReleased;
            GoToEndPressed += BaseAudioInputDevice_GoToEndPressed;
            GoToEndReleased += BaseAudioInputDevice_GoToEndReleased;
		}
		
		/// <summary>
		/// Must remove exactly the pairs added in RegisterBaseAudioInputevents; a handler left on
		/// DictationEvents would keep updating this control after deactivation or disposal.
		/// </summary>
		private void UnRegisterBaseAudioInputEvents()
		{
			StopPressed -= BaseAudioInputDevice_StopPressed;
			StopReleased -= BaseAudioInputDevice_StopReleased;
			RwdPressed -= BaseAudioInputDevice_RwdPressed;
			RwdReleased -= BaseAudioInputDevice_RwdReleased;
			FwdPressed -= BaseAudioInputDevice_FwdPressed;
			FwdReleased -= BaseAudioInputDevice_FwdReleased;
			PlayPressed -= BaseAudioInputDevice_PlayPressed;
			PlayReleased -= BaseAudioInputDevice_PlayReleased;
			RecordPressed -= BaseAudioInputDevice_RecordPressed;
			RecordReleased -= BaseAudioInputDevice_RecordReleased;
			
			/* For gui devices we want to listen to the same events as everyone else
			 * for play, record, ffwd, etc 
			 */
			DictationEvents.Rewind -= BaseAudioInputDevice_RwdPressed;
			DictationEvents.RewindStop -= BaseAudioInputDevice_RwdReleased;
			DictationEvents.FastForward -= BaseAudioInputDevice_FwdPressed;
			DictationEvents.FastForwardStop -= BaseAudioInputDevice_FwdReleased;
			DictationEvents.Play -= BaseAudioInputDevice_PlayPressed;
			DictationEvents.PlayReleased -= BaseAudioInputDevice_PlayReleased;
			DictationEvents.Record -= BaseAudioInputDevice_RecordPressed;
			DictationEvents.RecordReleased -= BaseAudioInputDevice_RecordReleased;
			DictationEvents.RecordCommandsOnly -= BaseAudioInputDevice_RecordCommandsOnlyPressed;
			DictationEvents.RecordCommandsOnlyReleased -= BaseAudioInputDevice_RecordCommandsOnlyReleased;

			/* Start and End don't have messages defined so use DicationDeviceEvents messages
			 * for send/receive for start and end.
			 */
			GoToStartPressed -= BaseAudioInputDevice_GoToStartPressed;
			GoToStartReleased -= BaseAudioInputDevice_GoToStartReleased;
			GoToEndPressed -= BaseAudioInputDevice_GoToEndPressed;
			GoToEndReleased -= BaseAudioInputDevice_GoToEndReleased;

		}
		#endregion

		public void logGuiDeviceTraceMessage(string aMsg)
		{
			// Produces lines such as "User: {name}  - GuiInputDeviceEvent: PlayPressed" at verbose
			// level.
			string msg = string.Format("User: {0}  - GuiInputDeviceEvent: {1}", DataStoreBase.UserName, aMsg);
			Logger.WriteVerbose(msg);
		}

		#region Event Handlers

		private void BaseAudioInputDevice_GoToEndReleased()
		{
			logGuiDeviceTraceMessage("GoToEndReleased");
			btnEnd.SetActiveState(false);
		}

		private void BaseAudioInputDevice_GoToEndPressed()
		{
			logGuiDeviceTraceMessage("GoToEndPressed");
			btnEnd.SetActiveState(true);
		}

		private void BaseAudioInputDevice_GoToStartReleased()
		{
			logGuiDeviceTraceMessage("GoToStartReleased");
			btnStart.SetActiveState(false);
		}

		private void BaseAudioInputDevice_GoToStartPressed()
		{
			logGuiDeviceTraceMessage("GoToStartPressed");
			btnStart.SetActiveState(true);
		}

        /// <summary>
        /// Stop release changes nothing here; the timer tick recomputes btnStop from the state of
        /// the other buttons.
        /// </summary>
        private void BaseAudioInputDevice_StopReleased()
        {
        }

		void BaseAudioInputDevice_StopPressed()
		{
			logGuiDeviceTraceMessage("StopPressed");
			btnStop.SetActiveState(true);
		}

		private void BaseAudioInputDevice_FwdReleased()
		{
			logGuiDeviceTraceMessage("FwdReleased");
			btnFwd.SetActiveState(false);
		}

		/// <summary>
		/// Forward and rewind exclude each other: pressing one clears the other, so both never show
		/// active together.
		/// </summary>
		private void BaseAudioInputDevice_FwdPressed()
		{
			logGuiDeviceTraceMessage("FwdPressed");
			if (btnRwd.IsActive)
				btnRwd.SetActiveState(false);
			btnFwd.SetActiveState(true);
		}

		private void BaseAudioInputDevice_RwdReleased()
		{
			logGuiDeviceTraceMessage("RwdReleased");
			btnRwd.SetActiveState(false);
		}

		private void BaseAudioInputDevice_RwdPressed()
		{
			logGuiDeviceTraceMessage("RwdPressed");
			if (btnFwd.IsActive)
				btnFwd.SetActiveState(false);
			btnRwd.SetActiveState(true);
		}

		private void BaseAudioInputDevice_RecordReleased()
		{
		}

		void BaseAudioInputDevice_RecordPressed()
		{
			// Record lights only when recording is allowed; while audio is loaded the tick later
			// overwrites btnRec with AudioControl.IsRecording anyway.
			if (mAllowRecording)
			{
				logGuiDeviceTraceMessage("RecordPressed");
				btnRec.SetActiveState(true);
			}
		}

		private void BaseAudioInputDevice_RecordCommandsOnlyReleased()
		{
		}

		private void BaseAudioInputDevice_RecordCommandsOnlyPressed()
		{
			if (mAllowRecording)
			{
				logGuiDeviceTraceMessage("RecordCommandsOnlyPressed");
				btnRec.SetActiveState(true);
			}
		}

		private void BaseAudioInputDevice_InsertOverwriteReleased()
		{
		}

		private void BaseAudioInputDevice_InsertOverwritePressed()
		{
		}

		/// <summary>
		/// Play release sets nothing; the tick derives btnPlay from AudioControl.IsPlaying.
		/// </summary>
		private void BaseAudioInputDevice_PlayReleased()
		{
		}
		#endregion

		#region Class Overrides
		public override void Activate(BaseAudioControl aAudioControl)
		{
			// Without a parent form neither the base activation nor handler registration happens,
			// so the control stays inert.
			if (this.ParentForm != null)
			{
				base.Activate(aAudioControl);
				RegisterBaseAudioInputevents();
			}
		}
		
		public override void Deactivate()
		{
			base.Deactivate();
			UnRegisterBaseAudioInputEvents();
		}
		#endregion

        #region other stuff
		void BaseAudioInputDevice_PlayPressed()
		{
			logGuiDeviceTraceMessage("PlayPressed");
			btnPlay.SetActiveState(true);
		}

		private void wUpdateTimer_Tick(object sender, EventArgs e)
		{
            // A control that has lost its form disposes itself; Dispose stops and detaches this
            // timer.
            if (this.ParentForm == null)
            {
                this.Dispose();
                return;
            }
			if (this.IsDisposed || this.Disposing)
			{
				wUpdateTimer.Stop();
				return;
			}
			if (this.AudioControl == null)
			{
				return;
			}

			// Set before any track bar write so the ValueChanged handler does not seek;
			// SuspendLayout batches the many visibility changes into one layout pass.
			mIsGuiUpdating = true;
			this.SuspendLayout();
			try
			{
				// Branches are checked in order: no devices at all, no playback device, dictation
				// present but not loaded or loading, then everything else.
				if (!AudioControl.HasPlayBackDevices && !AudioControl.HasRecordingDevices)
				{
					btnLoadAudio.Text = Localization.Lang.NoAudioDevices;
					btnLoadAudio.Enabled = false;
					trackBar1.Enabled = false;
				}
				else if (AudioControl.HasPlayBackDevices == false)
				{
					btnLoadAudio.Text = Localization.Lang.NoPlaybackDevices;
					btnLoadAudio.Enabled = false;
					trackBar1.Enabled = false;
				}
				else if (AudioControl.IsAudioLoaded == false && AudioControl.IsAudioLoading == false && AudioControl.DictationKey > 0)
				{
					btnLoadAudio.Image = null;
					btnLoadAudio.Text = Localization.Lang.LoadAudio;
					btnLoadAudio.Visible = true;
					btnStart.Visible = false;
					btnRwd.Visible = false;
					btnPlay.Visible = false;
					btnStop.Visible = false;
					btnRec.Visible = false;
					btnFwd.Visible = false;
					btnEnd.Visible = false;
					trackBar1.Enabled = false;
					btnLoadAudio.Enabled = true;
					lblPositionAndTime.Text = "00:00/00:00";
				}
				else
				{
					// if we allow recording but the recording device fails the loader will be null
					if (AudioControl.DictationKey <= 0 && 
						(!AllowRecording || !AudioControl.HasRecordingDevices))
					{
						if (AudioControl.AllowRecording && !AudioControl.HasRecordingDevices)
						{
							btnLoadAudio.Text = Localization.Lang.NoRecordingDevices;
						}
						else
						{
							btnLoadAudio.Text = Localization.Lang.NoAudioAvailable;
						}
						btnLoadAudio.Enabled = false;
						trackBar1.Enabled = false;
					}
					else if (AudioControl.IsAudioLoaded)
					{
						// Old record images are disposed before replacement. A mode other than
						// Insert or Overwrite leaves ImageActive and ImageInactive null.
						if (AudioControl.IsRecording == false &&
							mPreviousRecordingMode != AudioControl.RecordingMode)
						{
							mPreviousRecordingMode = AudioControl.RecordingMode;
							if (btnRec.Image != null)
							{
								btnRec.Image.Dispose();
								btnRec.Image = null;
							}
							if (btnRec.ImageActive != null)
							{
								btnRec.ImageActive.Dispose();
								btnRec.ImageActive = null;
							}
							if (btnRec.ImageInactive != null)
							{
								btnRec.ImageInactive.Dispose();
								btnRec.ImageInactive = null;
							}
							if (AudioControl.RecordingMode == RecordingMode.Insert)
							{
								btnRec.ImageInactive = Properties.Resources.record_inactive_insert;
								btnRec.ImageActive = Properties.Resources.record_active_insert;
							}
							else if (AudioControl.RecordingMode == RecordingMode.Overwrite)
							{
								btnRec.ImageInactive = Properties.Resources.record_inactive_overwrite;
								btnRec.ImageActive = Properties.Resources.record_active_overwrite;
							}
						}

						btnRec.SetActiveState(AudioControl.IsRecording);
						// Play shows active only while playing and not while forward or rewind is
						// held.
						btnPlay.SetActiveState(AudioControl.IsPlaying && !btnRwd.IsActive && !btnFwd.IsActive);

						// The stop lock message is sent while playing or recording, and the start
						// lock message when idle, on every tick.
						if (AudioControl.IsPlaying)
						{
							SendAudioInputStopScreenLock(null, null);
						}
						else if (AudioControl.IsRecording)
						{
							SendAudioInputStopScreenLock(null, null);
						}
						else
						{
							SendAudioInputStartScreenLock(null, null);
						}

						// Stop lights only when no other AudioControlButton in flowLayoutPanel1 is
						// active. For example, if only btnPlay is active the loop ends with false
						// and Stop goes dark.
						bool recioButtonsAreInActive = true;
						foreach (Control c in flowLayoutPanel1.Controls)
						{
							if (c is Controls.AudioControlButton && c.Name != btnStop.Name)
							{
								if (((Controls.AudioControlButton)c).IsActive)
								{
									recioButtonsAreInActive = false;
									break;
								}
							}
						}

						btnStop.SetActiveState(recioButtonsAreInActive);

						// Each visibility or enabled flag is assigned only when it differs,
						// avoiding needless property changes on every tick.
						if (btnLoadAudio.Visible == true)
						{
							btnLoadAudio.Visible = false;
						}
						if (btnStart.Visible == false)
						{
							btnStart.Visible = true;
						}
						if (btnRwd.Visible == false)
						{
							btnRwd.Visible = true;
						}
						if (btnPlay.Visible == false)
						{
							btnPlay.Visible = true;
						}
						if (btnStop.Visible == false)
						{
							btnStop.Visible = true;
						}
						// Record is shown only when the control has recording capability,
						// recording is allowed here and a recording device exists.
						if (AudioControl.HasRecordingCapability && mAllowRecording && AudioControl.HasRecordingDevices)
						{
							if (btnRec.Visible == false)
							{
								btnRec.Visible = true;
							}
						}
						else
						{
							if (btnRec.Visible == true)
							{
								btnRec.Visible = false;
							}
						}
						if (btnFwd.Visible == false)
						{
							btnFwd.Visible = true;
						}
						if (btnEnd.Visible == false)
						{
							btnEnd.Visible = true;
						}
						if (trackBar1.Enabled == false)
						{
							trackBar1.Enabled = true;
						}

						if (AudioControl != null && AudioControl.AudioControlProxy != null && AudioControl.IsAudioLoaded)
						{
							// The handler is detached while Maximum and Value change, as a second
							// guard beside mIsGuiUpdating against a seek being issued.
							trackBar1.ValueChanged -= new EventHandler(this.trackBar1_ValueChanged);
							trackBar1.Maximum = AudioControl.AudioLenght;

							int pos = AudioControl.Position;
							// TrackBar rejects values outside Minimum..Maximum, so the position is
							// clamped. With length 60000 and position 61000 the bar is set to
							// 60000.
							if (pos > trackBar1.Maximum)
							{
								trackBar1.Value = trackBar1.Maximum;
							}
							else if (pos < trackBar1.Minimum)
							{
								trackBar1.Value = trackBar1.Minimum;
							}
							else
							{
								trackBar1.Value = pos;
							}

							trackBar1.ValueChanged += new EventHandler(this.trackBar1_ValueChanged);
							// For value 65000 and maximum 600000 the label reads "01:05/10:00".
							lblPositionAndTime.Text = ConvertMSToReadableString(trackBar1.Value) + "/" + ConvertMSToReadableString(trackBar1.Maximum);
						}
					}
					else if (AudioControl.IsAudioLoading && btnLoadAudio.Text != Localization.Lang.LoadingAudio)
					{
						btnLoadAudio.Image = Properties.Resources.Loading7;
						btnLoadAudio.Text = Localization.Lang.LoadingAudio;
					}
				}
				return;
			}
			catch
			{
				return;
			}
			finally
			{
				this.ResumeLayout();
				mIsGuiUpdating = false;
			}
		}


		private string ConvertMSToReadableString(int aMS)
		{
			int minutes=0;
			int seconds=0;
			int milliseconds=0;
			string minutesString, secondsString;
			// Only the minutes and seconds components are shown, each padded to two digits, and
			// whole hours are not included. So 3,725,000 ms (1 h 2 min 5 s) gives "02:05".
			TimeSpan t = new TimeSpan(0, 0, 0, 0, aMS);
			minutes = t.Minutes;
			seconds = t.Seconds;
			milliseconds = t.Milliseconds;

			minutesString = minutes < 10 ? "0" + minutes.ToString() : minutes.ToString();
			secondsString = seconds < 10 ? "0" + seconds.ToString() : seconds.ToString();
			return minutesString + ":" + secondsString;
		}


		private void AudioControlGui_Load(object sender, EventArgs e)
		{
			// Rewind, forward, start and end send on press and again on release. Stop and play act
			// on release only, play as a play/stop toggle. Record toggles on press and has no
			// release action.
			this.btnRwd.PressedEvent = new AudioInputEvent(BaseAudioInputDevice.SendRwdPressed);
			this.btnRwd.ReleasedEvent = new AudioInputEvent(BaseAudioInputDevice.SendRwdReleased);
			this.btnStop.ReleasedEvent = new AudioInputEvent(BaseAudioInputDevice.SendStopPressed);
			this.btnPlay.ReleasedEvent = new AudioInputEvent(BaseAudioInputDevice.SendTogglePlayStop);
			this.btnRec.PressedEvent = new AudioInputEvent(BaseAudioInputDevice.SendToggleRecordStop);
			this.btnFwd.PressedEvent = new AudioInputEvent(BaseAudioInputDevice.SendFwdPressed);
			this.btnFwd.ReleasedEvent = new AudioInputEvent(BaseAudioInputDevice.SendFwdReleased);
			this.btnStart.PressedEvent = new AudioInputEvent(BaseAudioInputDevice.SendGoToStartPressed);
			this.btnStart.ReleasedEvent = new AudioInputEvent(BaseAudioInputDevice.SendGoToStartReleased);
			this.btnEnd.PressedEvent = new AudioInputEvent(BaseAudioInputDevice.SendGoToEndPressed);
			this.btnEnd.ReleasedEvent = new AudioInputEvent(BaseAudioInputDevice.SendGoToEndReleased);
		}

		private void trackBar1_ValueChanged(object sender, EventArgs e)
		{
			// Only user-driven changes seek; writes made by the tick return here early.
			if (this.mIsGuiUpdating)
			{
				return;
			}
            AudioControl.SeekToPosition(trackBar1.Value);
		}

		private void btnLoadAudio_Click(object sender, EventArgs e)
		{
            if (this.AudioControl != null)
            {
                this.AudioControl.LoadAudio();
            }
        }
		#endregion
		#region boilerplate
		protected override void Dispose(bool disposing)
		{
			// The timer is stopped and its Tick detached before disposal, so no tick runs against
			// a disposed control. The tick itself can reach here when the parent form is gone.
			if (wUpdateTimer != null)
			{
				wUpdateTimer.Stop();
				wUpdateTimer.Tick -= new System.EventHandler(this.wUpdateTimer_Tick);
				wUpdateTimer.Dispose();
				wUpdateTimer = null;
			}
			UnRegisterBaseAudioInputEvents();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}//End of class GuiInputDevice
}//End of namespace
