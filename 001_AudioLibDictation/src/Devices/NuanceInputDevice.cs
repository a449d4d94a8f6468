/*
 * Connects a USB dictation microphone to the program's dictation actions. Button press and release
 * codes from the device object go through two switches to static Send methods, and each of these
 * logs a verbose trace and then calls a static handler if one is set. Those handlers are built
 * from per-user config strings, and setting a pressed handler also sets its matching released
 * handler. A 100 ms timer drives the microphone LED from the attached audio control's recording
 * state. Barcode scan text goes to a handler found by reflection from a configured method name,
 * and because all handlers are static, every instance shares them.
 */
using CommonLib;
using CommonLib.Configuration;
using System;
using System.Reflection;
using System.Windows.Forms;
using UILib;
using USBMGRLib;
using WCFClient;
using static AudioLib.Dictation.BaseAudioInputDevice;

namespace AudioLib.Dictation.Devices
{
	public partial class NuanceInputDevice : BaseAudioInputDevice
	{
    
    #region Event Handlers

    /// <summary>
    /// Delegate taking the scanned barcode text; the handler stored and called here is of
    /// CommonLib's BarCodeDeviceInvocableEventHandler type instead.
    /// </summary>
    public delegate void BarCodeEventHandler(string aBarCode);

    #endregion Event Handlers

    #region Vars

    public static System.Collections.ArrayList mNuanceDevices = null;
    /// <summary>
    /// Device manager whose DeviceCount is polled by the timer and walked by StartMicrophone;
    /// StartMicrophone returns false while it is null.
    /// </summary>
    private USBDeviceMgr mNuanceUSBDeviceMgr;
		/// <summary>
		/// Microphone object whose LED the timer sets; the timer leaves the LED alone while this is
		/// null.
		/// </summary>
		private PowerMic2Obj mPowerMic;
    private string mManufacturer;
    private string mProduct;
    private string mProductString;
    private string mVendor;
    private string mVersion;

    /// <summary>
    /// Public static field also exposed through BarCodeEvent; SetUserConfigBarCodeMode writes it
    /// directly, and a finished scan calls it with the scanned text.
    /// </summary>
    public static CommonLib.BarCodeDeviceInvocableEventHandler mBarCodeEvent;

    /// <summary>
    /// Pressed and released handler pairs, one pair per logical button, shared by all instances and
    /// called by the Send methods; a null entry means that button action does nothing.
    /// </summary>
    private static InputDeviceInvocableEventHandler mDictatePressedEvent;
    private static InputDeviceInvocableEventHandler mDictateReleasedEvent;
    private static InputDeviceInvocableEventHandler mStopPlayPressedEvent;
    private static InputDeviceInvocableEventHandler mStopPlayReleasedEvent;
    private static InputDeviceInvocableEventHandler mRewindPressedEvent;
    private static InputDeviceInvocableEventHandler mRewindReleasedEvent;
    private static InputDeviceInvocableEventHandler mFastForwardPressedEvent;
    private static InputDeviceInvocableEventHandler mFastForwardReleasedEvent;
    private static InputDeviceInvocableEventHandler mTabForwardPressedEvent;
    private static InputDeviceInvocableEventHandler mTabForwardReleasedEvent;
    private static InputDeviceInvocableEventHandler mTabBackwardPressedEvent;
    private static InputDeviceInvocableEventHandler mTabBackwardReleasedEvent;
    private static InputDeviceInvocableEventHandler mTranscribePressedEvent;
    private static InputDeviceInvocableEventHandler mTranscribeReleasedEvent;
    private static InputDeviceInvocableEventHandler mCustomLeftPressedEvent;
    private static InputDeviceInvocableEventHandler mCustomLeftReleasedEvent;
    private static InputDeviceInvocableEventHandler mCustomRightPressedEvent;
    private static InputDeviceInvocableEventHandler mCustomRightReleasedEvent;
    private static InputDeviceInvocableEventHandler mEnterSelectPressedEvent;
    private static InputDeviceInvocableEventHandler mEnterSelectReleasedEvent;
    private static InputDeviceInvocableEventHandler mScanPressedEvent;
    private static InputDeviceInvocableEventHandler mScanReleasedEvent;
    

    #endregion Vars

    /// <summary>
    /// Initialize runs before the timer is configured; the interval and Tick handler are set here,
    /// but the timer is not started in this constructor.
    /// </summary>
    public NuanceInputDevice() : base ()
		{
      Initialize();
      // Each tick refreshes the LED, so a change in recording state shows within about 100 ms; one
      // Tick handler is added per constructed instance.
      wUpdateTimer.Interval = 100;
			wUpdateTimer.Tick += new EventHandler(wUpdateTimer_Tick);
		}

    void wUpdateTimer_Tick(object sender, EventArgs e)
    {
      // With no connected device or no microphone object the tick does nothing and the timer is
      // not stopped, so the LED gets set as soon as both exist.
      if ((mNuanceUSBDeviceMgr.DeviceCount > 0) && (mPowerMic != null))
      {
        // The timer is stopped for the LED update and restarted in the finally block, which runs
        // after the return below and after a caught exception alike, so polling resumes either
        // way.
        wUpdateTimer.Stop();
        try
        {
          // LED choice, traced: with audio loaded or command-and-control on, recording in Insert
          // mode gives blue and recording in any other mode gives red; not recording, neither flag
          // set, or no audio control at all turns every LED off.
          if (AudioControl != null && (AudioControl.IsAudioLoaded || AudioControl.IsCommandAndControlOn))
          {
            if (AudioControl.IsRecording)
            {
              mPowerMic.SetLedState(AudioControl.RecordingMode == RecordingMode.Insert ? MicLedStateType.mlsCleBlueON : MicLedStateType.mlsCleRedON);
            }
            else
            {
              mPowerMic.SetLedState(MicLedStateType.mlsCleAllOFF);
            }
          }
          else
          {
            mPowerMic.SetLedState(MicLedStateType.mlsCleAllOFF);
          }
          return;
        }
        catch (Exception)
        {
          // An exception from the LED call is caught here and not rethrown, so one failed update
          // does not stop the polling.
          ushort cnt = mNuanceUSBDeviceMgr.DeviceCount;
        }
        finally
        {
          wUpdateTimer.Start();
        }
      }
    }

    /// <summary>
    /// Called with each newly connected USB device; only a device whose object is of the
    /// PowerMic2Obj type is logged, announced in a message box and passed to InitializePowerMic,
    /// and other devices are ignored.
    /// </summary>
    private void mNuanceUSBDeviceMgr_DeviceConnected(IUSBDevice pDevice)
    {
      if (pDevice.USBDeviceObject is PowerMic2Obj)
      {
        logNuanceInputDeviceTraceMessage(pDevice.ToString(), "NuanceUSBDeviceConnected");
        RadMessageBoxHelper.BeginShowMessageBox("Power Mic II detected", Application.ProductName, MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Info, MessageBoxDefaultButton.Button1, null);
        InitializePowerMic(pDevice);
      }
    }

    public override void Activate(BaseAudioControl aAudioControl)
    {

      base.Activate(aAudioControl);
    }

    public override void Deactivate()
    {
      base.Deactivate();
    }

    /// <summary>
    /// Walks device indices 0 to DeviceCount-1 and stops at the first device InitializePowerMic
    /// accepts. It returns false only when there is no device manager; with a manager it returns
    /// true whether or not a device was initialized, including when the count is zero.
    /// </summary>
    private bool StartMicrophone()
		{
      if (mNuanceUSBDeviceMgr == null) return false;
			for (ushort cnt = 0; cnt < mNuanceUSBDeviceMgr.DeviceCount; ++cnt)
      {
        IUSBDevice uSBDevice = mNuanceUSBDeviceMgr.get_Device(cnt);
					if (InitializePowerMic(uSBDevice))
					{
            return true;
					}
			}
      return true;
    }

    #region Properties

    /// <summary>
    /// Assigning a pressed handler also replaces the released handler with the one DictationEvents
    /// pairs with it, so a different released handler must be set after the pressed one; assigning
    /// null passes null to the pairing call.
    /// </summary>
    public static InputDeviceInvocableEventHandler DictatePressedEvent
    {
      get { return mDictatePressedEvent; }
      set
      {
        mDictatePressedEvent = value;
        DictateReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mDictatePressedEvent);
      }
    }

    /// <summary>
    /// Plain setter with no pairing; a later assignment to DictatePressedEvent overwrites whatever
    /// is stored here.
    /// </summary>
    public static InputDeviceInvocableEventHandler DictateReleasedEvent
    {
      get { return mDictateReleasedEvent; }
      set { mDictateReleasedEvent = value; }
    }

    public static InputDeviceInvocableEventHandler StopPlayPressedEvent
    {
      get { return mStopPlayPressedEvent; }
      set
      {
        mStopPlayPressedEvent = value;
        StopPlayReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mStopPlayPressedEvent);
      }
    }

    public static InputDeviceInvocableEventHandler StopPlayReleasedEvent
    {
      get { return mStopPlayReleasedEvent; }
      set { mStopPlayReleasedEvent = value; }
    }

    public static InputDeviceInvocableEventHandler RewindPressedEvent
    {
      get { return mRewindPressedEvent; }
      set
      {
        mRewindPressedEvent = value;
        RewindReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mRewindPressedEvent);
      }
    }

    public static InputDeviceInvocableEventHandler RewindReleasedEvent
    {
      get { return mRewindReleasedEvent; }
      set { mRewindReleasedEvent = value; }
    }

    public static InputDeviceInvocableEventHandler FastForwardPressedEvent
    {
      get { return mFastForwardPressedEvent; }
      set
      {
        mFastForwardPressedEvent = value;
        FastForwardReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mFastForwardPressedEvent);
      }
    }

    public static InputDeviceInvocableEventHandler FastForwardReleasedEvent
    {
      get { return mFastForwardReleasedEvent; }
      set { mFastForwardReleasedEvent = value; }
    }

    public static InputDeviceInvocableEventHandler TabForwardPressedEvent
    {
      get { return mTabForwardPressedEvent; }
      set
      {
        mTabForwardPressedEvent = value;
        TabForwardReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mTabForwardPressedEvent);
      }
    }

    public static InputDeviceInvocableEventHandler TabForwardReleasedEvent
    {
      get { return mTabForwardReleasedEvent; }
      set { mTabForwardReleasedEvent = value; }
    }

    public static InputDeviceInvocableEventHandler TabBackwardPressedEvent
    {
      get { return mTabBackwardPressedEvent; }
      set
      {
        mTabBackwardPressedEvent = value;
        TabBackwardReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mTabBackwardPressedEvent);
      }
    }

    public static InputDeviceInvocableEventHandler TabBackwardReleasedEvent
    {
      get { return mTabBackwardReleasedEvent; }
      set { mTabBackwardReleasedEvent = value; }
    }

    public static InputDeviceInvocableEventHandler TranscribePressedEvent
    {
      get { return mTranscribePressedEvent; }
      set
      {
        mTranscribePressedEvent = value;
        TranscribeReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mTranscribePressedEvent);
      }
    }

    public static InputDeviceInvocableEventHandler TranscribeReleasedEvent
    {
      get { return mTranscribeReleasedEvent; }
      set { mTranscribeReleasedEvent = value; }
    }

    public static InputDeviceInvocableEventHandler CustomLeftPressedEvent
    {
      get { return mCustomLeftPressedEvent; }
      set
      {
        mCustomLeftPressedEvent = value;
        CustomLeftReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mCustomLeftPressedEvent);
      }
    }

    public static InputDeviceInvocableEventHandler CustomLeftReleasedEvent
    {
      get { return mCustomLeftReleasedEvent; }
      set { mCustomLeftReleasedEvent = value; }
    }

    public static InputDeviceInvocableEventHandler CustomRightPressedEvent
    {
      get { return mCustomRightPressedEvent; }
      set
      {
        mCustomRightPressedEvent = value;
        CustomRightReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mCustomRightPressedEvent);
      }
    }

    public static InputDeviceInvocableEventHandler CustomRightReleasedEvent
    {
      get { return mCustomRightReleasedEvent; }
      set { mCustomRightReleasedEvent = value; }
    }

    public static InputDeviceInvocableEventHandler EnterSelectPressedEvent
    {
      get { return mEnterSelectPressedEvent; }
      set
      {
        mEnterSelectPressedEvent = value;
        EnterSelectReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mEnterSelectPressedEvent);
      }
    }

    public static InputDeviceInvocableEventHandler EnterSelectReleasedEvent
    {
      get { return mEnterSelectReleasedEvent; }
      set { mEnterSelectReleasedEvent = value; }
    }

    /// <summary>
    /// Same pairing rule as the other pressed properties; the scan button's press and release are
    /// separate from the barcode text delivered through BarCodeEvent.
    /// </summary>
    public static InputDeviceInvocableEventHandler ScanPressedEvent
    {
      get { return mScanPressedEvent; }
      set
      {
        mScanPressedEvent = value;
        ScanReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mScanPressedEvent);
      }
    }

    public static InputDeviceInvocableEventHandler ScanReleasedEvent
    {
      get { return mScanReleasedEvent; }
      set { mScanReleasedEvent = value; }
    }

    /// <summary>
    /// Reads and writes the same static field as mBarCodeEvent.
    /// </summary>
    public static BarCodeDeviceInvocableEventHandler BarCodeEvent
    {
      get { return mBarCodeEvent; }
      set { mBarCodeEvent = value; }
    }

    #endregion Properties

    #region Config Methods

    /// <summary>
    /// Rebuilds every button's pressed and released handlers from the current user's config. Each
    /// setting is cast to AConfigSettingString, so a setting of another type throws
    /// InvalidCastException and the buttons after it keep their earlier handlers. Each CurrentValue
    /// is turned into a handler by InputDeviceInvocableEvents.AssignButtonEvents, and each pressed
    /// assignment also resets its paired released handler. The assignments are independent, so
    /// their order does not change the result.
    /// </summary>
    public static void SetUserConfigPowerMicIIButtonFunctions()
    {
      NuanceInputDevice.DictatePressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(((AConfigSettingString)Config.GetNunacePowerMicIIDictate(WCFClient.DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
      NuanceInputDevice.StopPlayPressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(((AConfigSettingString)Config.GetNunacePowerMicIIStopPlay(WCFClient.DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
      NuanceInputDevice.RewindPressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(((AConfigSettingString)Config.GetNunacePowerMicIIRewind(WCFClient.DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
      NuanceInputDevice.FastForwardPressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(((AConfigSettingString)Config.GetNunacePowerMicIIFastForward(WCFClient.DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
      NuanceInputDevice.TabBackwardPressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(((AConfigSettingString)Config.GetNunacePowerMicIITabBackward(WCFClient.DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
      NuanceInputDevice.TabForwardPressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(((AConfigSettingString)Config.GetNunacePowerMicIITabForward(WCFClient.DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
      NuanceInputDevice.TranscribePressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(((AConfigSettingString)Config.GetNunacePowerMicIITranscribe(WCFClient.DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
      NuanceInputDevice.CustomLeftPressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(((AConfigSettingString)Config.GetNunacePowerMicIICustomgLeft(WCFClient.DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
      NuanceInputDevice.EnterSelectPressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(((AConfigSettingString)Config.GetNunacePowerMicIIEnterSelect(WCFClient.DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
      NuanceInputDevice.CustomRightPressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(((AConfigSettingString)Config.GetNunacePowerMicIICustomRight(WCFClient.DataStoreBase.UserConfig,DataStoreBase.UserKey)).CurrentValue);
      NuanceInputDevice.ScanPressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(((AConfigSettingString)Config.GetNunacePowerMicIIScan(WCFClient.DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
    }
    /// <summary>
    /// Resolves the barcode handler from the user's barcode config setting by method name; an
    /// unknown name leaves the handler null, so later scans reach no handler.
    /// </summary>
    public static void SetUserConfigBarCodeMode()
    {
      NuanceInputDevice.mBarCodeEvent = NuanceInputDevice.AssignSpeechMikeBarCodeEvents(((AConfigSettingString)Config.GetSpeechMikeBarCodeEvent(WCFClient.DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
    }

    #endregion Config Methods

    /// <summary>
    /// Handler for finished scans from the microphone; only the scanned text is forwarded, and with
    /// no barcode handler set nothing is logged or called.
    /// </summary>
    private void mPowerMic_ScanFinished(string pbstrData, int pbSuccess)
    {
      if (NuanceInputDevice.BarCodeEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PowerMicII", "ScanFinished");
        NuanceInputDevice.BarCodeEvent(pbstrData);
      }
    }

    /// <summary>
    /// Looks up a public method of CommonLib.BarCodeEvents whose name equals the config value and
    /// wraps it as a barcode handler. A name that is not found shows a message box and returns
    /// null. GetMethod throws for a null name or when the name matches several overloads, and
    /// CreateDelegate throws when the found method does not fit the delegate type.
    /// </summary>
    private static BarCodeDeviceInvocableEventHandler AssignSpeechMikeBarCodeEvents(string aConfigValue)
    {
      MethodInfo aMethodInfo = typeof(CommonLib.BarCodeEvents).GetMethod(aConfigValue);
      if (aMethodInfo == null) { RadMessageBoxHelper.BeginShowMessageBox("Value " + aConfigValue + " is not a value for Speech Mic barcode events"); return null; }
      return (BarCodeDeviceInvocableEventHandler)Delegate.CreateDelegate(typeof(BarCodeDeviceInvocableEventHandler), aMethodInfo);
    }

    /// <summary>
    /// Maps each microphone button code to the Send method for its logical action, for example the
    /// insert button to tab forward and the command button to tab backward; codes not listed are
    /// ignored.
    /// </summary>
    private void mPowerMic_ButtonPress(PMII_MICBUTTONS btncode)
    {
      switch (btncode)
      {
        case PMII_MICBUTTONS.pmbtnSTOP_PLAY: SendStopPlayPressed(); break;
        case PMII_MICBUTTONS.pmbtnBACKWARD: SendRewindPressed(); break;
        case PMII_MICBUTTONS.pmbtnRECORD_PAUSE: SendDictatePressed(); break;
        case PMII_MICBUTTONS.pmbtnFORWARD: SendFastForwardPressed(); break;
        case PMII_MICBUTTONS.pmbtnINSERT_ISRT: SendTabForwardPressed(); break;
        case PMII_MICBUTTONS.pmbtnCMD_OVRWRT: SendTabBackwardPressed(); break;
        case PMII_MICBUTTONS.pmbnSPEECH_TRANSCRIBE: SendTranscribePressed(); break;
        case PMII_MICBUTTONS.pmbtnCUSTOM_LEFT: SendCustomLeftPressed(); break;
        case PMII_MICBUTTONS.pmbtnCUSTOM_RIGHT: SendCustomRightPressed(); break;
        case PMII_MICBUTTONS.pmbtnENTER_SELECT: SendEnterSelectPressed(); break;
        case PMII_MICBUTTONS.pmbtnSCAN: SendScanPressed(); break;
      }
    }

    /// <summary>
    /// Must map every code to the same action as mPowerMic_ButtonPress, so that a release reaches
    /// the same action whose press came before it.
    /// </summary>
    private void mPowerMic_ButtonRelease(PMII_MICBUTTONS btncode)
    {
      switch (btncode)
      {
        case PMII_MICBUTTONS.pmbtnSTOP_PLAY: SendStopPlayReleased(); break;
        case PMII_MICBUTTONS.pmbtnBACKWARD: SendRewindReleased(); break;
        case PMII_MICBUTTONS.pmbtnRECORD_PAUSE: SendDictateReleased(); break;
        case PMII_MICBUTTONS.pmbtnFORWARD: SendFastForwardReleased(); break;
        case PMII_MICBUTTONS.pmbtnINSERT_ISRT: SendTabForwardReleased(); break;
        case PMII_MICBUTTONS.pmbtnCMD_OVRWRT: SendTabBackwardReleased(); break;
        case PMII_MICBUTTONS.pmbnSPEECH_TRANSCRIBE: SendTranscribeReleased(); break;
        case PMII_MICBUTTONS.pmbtnCUSTOM_LEFT: SendCustomLeftReleased(); break;
        case PMII_MICBUTTONS.pmbtnCUSTOM_RIGHT: SendCustomRightReleased(); break;
        case PMII_MICBUTTONS.pmbtnENTER_SELECT: SendEnterSelectReleased(); break;
        case PMII_MICBUTTONS.pmbtnSCAN: SendScanReleased(); break;
      }
    }

    #region Send Nuance Mic Events

    /// <summary>
    /// Every Send method follows this shape: with no handler set it returns without logging;
    /// otherwise it writes a verbose trace and calls the handler synchronously, letting any
    /// exception from the handler propagate to the caller.
    /// </summary>
    public static void SendDictatePressed()
    {
      if (mDictatePressedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "DictatePressed");
        mDictatePressedEvent();
      }
    }

    /// <summary>
    /// The released handler here is the one paired by the DictatePressedEvent setter, unless
    /// DictateReleasedEvent was assigned after it.
    /// </summary>
    public static void SendDictateReleased()
    {
      if (mDictateReleasedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "DictateReleased");
        mDictateReleasedEvent();
      }
    }

    public static void SendStopPlayPressed()
    {
      if (mStopPlayPressedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "StopPlayPressed");
        mStopPlayPressedEvent();
      }
    }

    public static void SendStopPlayReleased()
    {
      if (mStopPlayReleasedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "StopPlayReleased");
        mStopPlayReleasedEvent();
      }
    }

    public static void SendRewindPressed()
    {
      if (mRewindPressedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "RewindPressed");
        mRewindPressedEvent();
      }
    }

    public static void SendRewindReleased()
    {
      if (mRewindReleasedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "RewindReleased");
        mRewindReleasedEvent();
      }
    }

    public static void SendFastForwardPressed()
    {
      if (mFastForwardPressedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "FastForwardPressed");
        mFastForwardPressedEvent();
      }
    }

    public static void SendFastForwardReleased()
    {
      if (mFastForwardReleasedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "FastForwardReleased");
        mFastForwardReleasedEvent();
      }
    }

    public static void SendTabForwardPressed()
    {
      if (mTabForwardPressedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "TabForwardPressed");
        mTabForwardPressedEvent();
      }
    }

    public static void SendTabForwardReleased()
    {
      if (mTabForwardReleasedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "TabForwardReleased");
        mTabForwardReleasedEvent();
      }
    }

    public static void SendTabBackwardPressed()
    {
      if (mTabBackwardPressedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "TabBackwardPressed");
        mTabBackwardPressedEvent();
      }
    }

    public static void SendTabBackwardReleased()
    {
      if (mTabBackwardReleasedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "TabBackwardReleased");
        mTabBackwardReleasedEvent();
      }
    }

    public static void SendTranscribePressed()
    {
      if (mTranscribePressedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "TranscribePressed");
        mTranscribePressedEvent();
      }
    }

    public static void SendTranscribeReleased()
    {
      if (mTranscribeReleasedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "TranscribeReleased");
        mTranscribeReleasedEvent();
      }
    }

    public static void SendCustomLeftPressed()
    {
      if (mCustomLeftPressedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "CustomLeftPressed");
        mCustomLeftPressedEvent();
      }
    }

    public static void SendCustomLeftReleased()
    {
      if (mCustomLeftReleasedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "CustomLeftReleased");
        mCustomLeftReleasedEvent();
      }
    }

    public static void SendCustomRightPressed()
    {
      if (mCustomRightPressedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "CustomRightPressed");
        mCustomRightPressedEvent();
      }
    }

    public static void SendCustomRightReleased()
    {
      if (mCustomRightReleasedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "CustomRightReleased");
        mCustomRightReleasedEvent();
      }
    }

    public static void SendEnterSelectPressed()
    {
      if (mEnterSelectPressedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "EnterSelectPressed");
        mEnterSelectPressedEvent();
      }
    }

    public static void SendEnterSelectReleased()
    {
      if (mEnterSelectReleasedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "EnterSelectReleased");
        mEnterSelectReleasedEvent();
      }
    }

    /// <summary>
    /// Scan button press, which is distinct from the barcode text that mPowerMic_ScanFinished
    /// delivers.
    /// </summary>
    public static void SendScanPressed()
    {
      if (mScanPressedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "ScanPressed");
        mScanPressedEvent();
      }
    }

    public static void SendScanReleased()
    {
      if (mScanReleasedEvent != null)
      {
        logNuanceInputDeviceTraceMessage("PoweMicII", "ScanReleased");
        mScanReleasedEvent();
      }
    }

    /// <summary>
    /// Prefixes each trace with the current user name and the device label passed in; for example,
    /// device "PowerMicII" with message "ScanFinished" gives one verbose line holding both after
    /// the user name.
    /// </summary>
    private static void logNuanceInputDeviceTraceMessage(string aDevice, string aMsg)
    {
      string aTrace = string.Format("User: {0}  - NuanceInputDevice: {1}  Event: {2}", WCFClient.DataStoreBase.UserName, aDevice, aMsg);
      Logger.WriteVerbose(aTrace);
    }

    #endregion Send Nuance Mic Events

  }
}
