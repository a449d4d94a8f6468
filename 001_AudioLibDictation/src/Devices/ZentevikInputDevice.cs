/*
 * Connects a dictation-device SDK control to the dictation application. The SDK's button, barcode
 * and connection callbacks arrive through the interface methods, and SPMEventButton maps each
 * button event to a static Send method, which logs and then calls a delegate held in a static
 * field. SetUserConfigSpeechMikeButtonFunctions, SetUserConfigBarCodeMode and
 * SetUserConfigFootPedalFunctions fill those delegates from the user's configuration, and each
 * Pressed setter also picks the matching Released action. The handler fields, the pedal events and
 * the SDK control are all static, so every instance shares them. A 100 ms timer reads the audio
 * control's state and shows recording, standby and insert/overwrite mode on the device LEDs.
 */
using PIA.SpMikeCtrl;
using WCFClient;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Configuration;
using System.IO.Ports;
using System.Data;
using Telerik.WinControls;


namespace AudioLib.Dictation.Devices
{
  /// <summary>
  /// Acts as the event sink for the SDK control. Initialize subscribes four instance methods to its
  /// events: button, barcode, connected and disconnected. The other interface methods have empty
  /// bodies.
  /// </summary>
  public class ZentevikInputDevice : BaseAudioInputDevice, PIA.SpMikeCtrl._DSpeechMikeControlEvents
  {

    public static ArrayList mZentevikDevices = new ArrayList();
    public static string mFirmwareVersionInfo = "";
    public delegate void BarCodeEventHandler(string aBarCode);
    public enum BarCodeMode
    {
      Event,
      Text
    };

    /// <summary>
    /// Pressed codes are odd and each release is the next even number, for example RecordPressed 5
    /// and RecordReleased 6. Disabled is 0.
    /// </summary>
    private enum ZentevikEventCodes
    {
      Disabled = 0,
      PlayPressed = 1,
      PlayReleased = 2,
      StopPressed = 3,
      StopReleased = 4,
      RecordPressed = 5,
      RecordReleased = 6,
      RwdPressed = 7,
      RwdReleased = 8,
      FwdPressed = 9,
      FwdReleased = 10,
      EolPressed = 11,
      EolReleased = 12,
      InstructionPressed = 13,
      InstructionReleased = 14,
      InsertOverwritePressed = 15,
      InsertOverwriteReleased = 16,
      Function1Pressed = 17,
      Function1Released = 18,
      Function2Pressed = 19,
      Function2Released = 20,
      Function3Pressed = 21,
      Function3Released = 22,
      Function4Pressed = 23,
      Function4Released = 24,
      CommandPressed = 25,
      CommandReleased = 26,
      PedalLeftPressed = 27,
      PedalLeftReleased = 28,
      PedalCenterPressed = 29,
      PedalCenterReleased = 30,
      PedalRightPressed = 31,
      PedalRightReleased = 32
    }

    /// <summary>
    /// Writes one verbose line. For example, aDevice "Pedal" and aMsg "LeftPressed" produce "User:
    /// &lt;user&gt;  - ZentevikInputDevice: Pedal  Event: LeftPressed", using the current
    /// DataStoreBase.UserName.
    /// </summary>
    public static void logZentevikInputDeviceTraceMessage(string aDevice, string aMsg)
    {
      string msg = string.Format("User: {0}  - ZentevikInputDevice: {1}  Event: {2}", DataStoreBase.UserName, aDevice, aMsg);
      Logger.WriteVerbose(msg);
    }
    #region Event Handling
    public delegate void ZentevikDeviceEvents();
    /// <summary>
    /// These events are static, so a handler added here fires for a connect or disconnect seen by
    /// any instance.
    /// </summary>
    public static event ZentevikDeviceEvents DeviceConnectedEvent;
    public static event ZentevikDeviceEvents DeviceDisconnectedEvent;

    /// <summary>
    /// SetUserConfigBarCodeMode sets this field. It is null when the configured name matches no
    /// method, and barcodes that arrive then are dropped without a trace line.
    /// </summary>
    public static BarCodeDeviceInvocableEventHandler mBarCodeEvent;
    public static BarCodeDeviceInvocableEventHandler BarCodeEvent
    {
      get { return mBarCodeEvent; }
      set { mBarCodeEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mEolPressedEvent;
    static public InputDeviceInvocableEventHandler EolPressedEvent
    {
      get { return mEolPressedEvent; }
      set
      {
        mEolPressedEvent = value;
        // Assigning a pressed action also replaces the released action with the one
        // GetMatchingReleasedEvent returns. A custom release must therefore be assigned after the
        // press. Every Pressed property below follows the same pattern.
        EolReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mEolPressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mEolReleasedEvent;
    /// <summary>
    /// Plain setter. Any value set here is overwritten the next time EolPressedEvent is assigned.
    /// </summary>
    static public InputDeviceInvocableEventHandler EolReleasedEvent
    {
      get { return mEolReleasedEvent; }
      set { mEolReleasedEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mInstructionPressedEvent;
    static public InputDeviceInvocableEventHandler InstructionPressedEvent
    {
      get { return mInstructionPressedEvent; }
      set
      {
        mInstructionPressedEvent = value;
        InstructionReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mInstructionPressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mInstructionReleasedEvent;
    static public InputDeviceInvocableEventHandler InstructionReleasedEvent
    {
      get { return mInstructionReleasedEvent; }
      set { mInstructionReleasedEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mFunction1PressedEvent;
    static public InputDeviceInvocableEventHandler Function1PressedEvent
    {
      get { return mFunction1PressedEvent; }
      set
      {
        mFunction1PressedEvent = value;
        Function1ReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mFunction1PressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mFunction1ReleasedEvent;
    static public InputDeviceInvocableEventHandler Function1ReleasedEvent
    {
      get { return mFunction1ReleasedEvent; }
      set { mFunction1ReleasedEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mFunction2PressedEvent;
    static public InputDeviceInvocableEventHandler Function2PressedEvent
    {
      get { return mFunction2PressedEvent; }
      set
      {
        mFunction2PressedEvent = value;
        Function2ReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mFunction2PressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mFunction2ReleasedEvent;
    static public InputDeviceInvocableEventHandler Function2ReleasedEvent
    {
      get { return mFunction2ReleasedEvent; }
      set { mFunction2ReleasedEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mFunction3PressedEvent;
    static public InputDeviceInvocableEventHandler Function3PressedEvent
    {
      get { return mFunction3PressedEvent; }
      set
      {
        mFunction3PressedEvent = value;
        Function3ReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mFunction3PressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mFunction3ReleasedEvent;
    static public InputDeviceInvocableEventHandler Function3ReleasedEvent
    {
      get { return mFunction3ReleasedEvent; }
      set { mFunction3ReleasedEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mFunction4PressedEvent;
    static public InputDeviceInvocableEventHandler Function4PressedEvent
    {
      get { return mFunction4PressedEvent; }
      set
      {
        mFunction4PressedEvent = value;
        Function4ReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mFunction4PressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mFunction4ReleasedEvent;
    static public InputDeviceInvocableEventHandler Function4ReleasedEvent
    {
      get { return mFunction4ReleasedEvent; }
      set { mFunction4ReleasedEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mCommandPressedEvent;
    static public InputDeviceInvocableEventHandler CommandPressedEvent
    {
      get { return mCommandPressedEvent; }
      set
      {
        mCommandPressedEvent = value;
        CommandReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mCommandPressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mCommandReleasedEvent;
    static public InputDeviceInvocableEventHandler CommandReleasedEvent
    {
      get { return mCommandReleasedEvent; }
      set { mCommandReleasedEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mTriggerPressedEvent;
    /// <summary>
    /// SetUserConfigSpeechMikeButtonFunctions does not assign this pair, so it keeps whatever value
    /// other code gives it.
    /// </summary>
    static public InputDeviceInvocableEventHandler TriggerPressedEvent
    {
      get { return mTriggerPressedEvent; }
      set
      {
        mTriggerPressedEvent = value;
        TriggerReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mTriggerPressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mTriggerReleasedEvent;
    static public InputDeviceInvocableEventHandler TriggerReleasedEvent
    {
      get { return mTriggerReleasedEvent; }
      set { mTriggerReleasedEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mRwdPressedEvent;
    static public InputDeviceInvocableEventHandler RwdPressedEvent
    {
      get { return mRwdPressedEvent; }
      set
      {
        mRwdPressedEvent = value;
        RwdReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mRwdPressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mRwdReleasedEvent;
    static public InputDeviceInvocableEventHandler RwdReleasedEvent
    {
      get { return mRwdReleasedEvent; }
      set { mRwdReleasedEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mFwdPressedEvent;
    static public InputDeviceInvocableEventHandler FwdPressedEvent
    {
      get { return mFwdPressedEvent; }
      set
      {
        mFwdPressedEvent = value;
        FwdReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mFwdPressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mFwdReleasedEvent;
    static public InputDeviceInvocableEventHandler FwdReleasedEvent
    {
      get { return mFwdReleasedEvent; }
      set { mFwdReleasedEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mRecordPressedEvent;
    static public InputDeviceInvocableEventHandler RecordPressedEvent
    {
      get { return mRecordPressedEvent; }
      set
      {
        mRecordPressedEvent = value;
        RecordReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mRecordPressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mRecordReleasedEvent;
    static public InputDeviceInvocableEventHandler RecordReleasedEvent
    {
      get { return mRecordReleasedEvent; }
      set { mRecordReleasedEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mPlayPressedEvent;
    static public InputDeviceInvocableEventHandler PlayPressedEvent
    {
      get { return mPlayPressedEvent; }
      set
      {
        mPlayPressedEvent = value;
        PlayReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mPlayPressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mPlayReleasedEvent;
    static public InputDeviceInvocableEventHandler PlayReleasedEvent
    {
      get { return mPlayReleasedEvent; }
      set { mPlayReleasedEvent = value; }
    }

    static private InputDeviceInvocableEventHandler mInsOvrPressedEvent;
    static public InputDeviceInvocableEventHandler InsOvrPressedEvent
    {
      get { return mInsOvrPressedEvent; }
      set
      {
        mInsOvrPressedEvent = value;
        InsOvrReleasedEvent = DictationEvents.GetMatchingReleasedEvent(mInsOvrPressedEvent);
      }
    }
    static private InputDeviceInvocableEventHandler mInsOvrReleasedEvent;
    static public InputDeviceInvocableEventHandler InsOvrReleasedEvent
    {
      get { return mInsOvrReleasedEvent; }
      set { mInsOvrReleasedEvent = value; }
    }


    /// <summary>
    /// The pedal events are ordinary static events, not configurable delegate pairs. Nothing in
    /// this class subscribes to them, and SPMEventButton does not raise them.
    /// </summary>
    static public event AudioInputEvent PedalLeftPressed;
    static public event AudioInputEvent PedalLeftReleased;

    static public event AudioInputEvent PedalCenterPressed;
    static public event AudioInputEvent PedalCenterReleased;

    static public event AudioInputEvent PedalRightPressed;
    static public event AudioInputEvent PedalRightReleased;
    #endregion

    #region ZentevikButtonEvents
    #endregion

    #region Devices

    #region Construstor

    public ZentevikInputDevice()
    {
      // The DesignMode guard stops the forms designer from creating the SDK control or hooking its
      // events.
      if (!DesignMode)
      {
        // Each construction outside design mode overwrites the shared static field. The static Set
        // and Send methods then talk to the newest control.
        mSpeechMikeControl = new SpeechMikeControlClass();

        Initialize();

        // Interval is in milliseconds for this Tick-based timer, so the LEDs refresh about ten
        // times a second. The handler is attached here, but this constructor does not start the
        // timer.
        wUpdateTimer.Interval = 100;
        wUpdateTimer.Tick += new EventHandler(wUpdateTimer_Tick);
      }
    }

    /// <summary>
    /// Static and shared. Every static configuration method uses it, so it must be constructed
    /// before any of them runs.
    /// </summary>
    internal static SpeechMikeControlClass mSpeechMikeControl;

    /// <summary>
    /// Joins this device to the SDK control's button, barcode and connection events.
    /// </summary>
    private void Initialize()
    {
      mSpeechMikeControl.SPMEventButton += SPMEventButton;
      mSpeechMikeControl.SPMEventBarcode += mSpeechMikeControl_SPMEventBarcode;
      mSpeechMikeControl.SPMEventDeviceConnected += SPMEventDeviceConnected;
      mSpeechMikeControl.SPMEventDeviceDisconnected += SPMEventDeviceDisconnected;
    }

    #endregion Construstor

    #region Methods

    private void wUpdateTimer_Tick(object sender, EventArgs e)
    {
      // With no devices the tick returns before Stop, so the timer keeps running and checks again
      // on the next tick until a device appears.
      if (mSpeechMikeControl.get_NumberOfDevices(0) == 0)
        return;

      // The timer is stopped here and restarted in finally, so polling resumes on every path
      // below: the early return, a normal finish and an exception.
      wUpdateTimer.Stop();
      try
      {
        // If there is no audio control, or it has neither audio loaded nor command-and-control on,
        // the main LED is switched off. Only the red colour is cleared on this path.
        if (AudioControl == null || (!AudioControl.IsAudioLoaded && !AudioControl.IsCommandAndControlOn))
        {
          mSpeechMikeControl.SetLED(0, (int)SpeechMikeDevice.SpeechMike, spmLEDColor.spmLEDColorRed, spmLEDState.spmLEDStateOff);
          return;
        }

        // Colour shows the mode and the LED state shows the activity. Recording in Insert gives
        // steady red, and recording in any other mode gives steady green. Standby in Insert gives
        // slow-blinking red, and standby otherwise gives slow-blinking green.
        if (AudioControl.IsRecording)
        {
          mSpeechMikeControl.SetLED(0, (int)SpeechMikeDevice.SpeechMike,
            AudioControl.RecordingMode == RecordingMode.Insert ? spmLEDColor.spmLEDColorRed : spmLEDColor.spmLEDColorGreen,
            spmLEDState.spmLEDStateOn);
        }
        else if (AudioControl.mRecordInStandby)
        {
          mSpeechMikeControl.SetLED(0, (int)SpeechMikeDevice.SpeechMike,
            AudioControl.RecordingMode == RecordingMode.Insert ? spmLEDColor.spmLEDColorRed : spmLEDColor.spmLEDColorGreen,
            spmLEDState.spmLEDStateSlowBlink);
        }
        else
        {
          // Idle: each colour is switched off by its own call.
          mSpeechMikeControl.SetLED(0, (int)SpeechMikeDevice.SpeechMike, spmLEDColor.spmLEDColorRed, spmLEDState.spmLEDStateOff);
          mSpeechMikeControl.SetLED(0, (int)SpeechMikeDevice.SpeechMike, spmLEDColor.spmLEDColorGreen, spmLEDState.spmLEDStateOff);
        }

        // The insert/overwrite button LED is set independently of the main LED. With None both
        // colours are off, with Insert it ends red on, and with any other mode it ends green on.
        // The opposite colour is always cleared before the new one is lit.
        if (AudioControl.RecordingMode == RecordingMode.None)
        {
          mSpeechMikeControl.SetLED(0, (int)SpeechMikeDevice.SpeechMikeInsOvrButton, spmLEDColor.spmLEDColorRed, spmLEDState.spmLEDStateOff);
          mSpeechMikeControl.SetLED(0, (int)SpeechMikeDevice.SpeechMikeInsOvrButton, spmLEDColor.spmLEDColorGreen, spmLEDState.spmLEDStateOff);
        }
        else
        {
          if (AudioControl.RecordingMode == RecordingMode.Insert)
          {
            mSpeechMikeControl.SetLED(0, (int)SpeechMikeDevice.SpeechMikeInsOvrButton, spmLEDColor.spmLEDColorGreen, spmLEDState.spmLEDStateOff);
            mSpeechMikeControl.SetLED(0, (int)SpeechMikeDevice.SpeechMikeInsOvrButton, spmLEDColor.spmLEDColorRed, spmLEDState.spmLEDStateOn);
          }
          else
          {
            mSpeechMikeControl.SetLED(0, (int)SpeechMikeDevice.SpeechMikeInsOvrButton, spmLEDColor.spmLEDColorRed, spmLEDState.spmLEDStateOff);
            mSpeechMikeControl.SetLED(0, (int)SpeechMikeDevice.SpeechMikeInsOvrButton, spmLEDColor.spmLEDColorGreen, spmLEDState.spmLEDStateOn);
          }
        }
      }
      catch
      {
        // A failed SDK call ends this tick without logging. The finally block still restarts the
        // timer.
        int NumberOfDevice = mSpeechMikeControl.get_NumberOfDevices(0);
        return;
      }
      finally
      {
        wUpdateTimer.Start();
      }
    }


    /// <summary>
    /// Applies the barcode mode, then the foot pedal settings, then the button settings.
    /// SPMEventDeviceConnected calls this when a foot pedal is counted.
    /// </summary>
    public static void SetAllUserConfigFunctions()
    {
      SetUserConfigBarCodeMode();
      SetUserConfigFootPedalFunctions();
      SetUserConfigSpeechMikeButtonFunctions();

    }

    public static void SetUserConfigBarCodeMode()
    {

      try
      {
        // Each device type has its own try block, so a failure on one still lets the other be set.
        // set_BarcodeMode is called only when at least one device of that type is counted.
        if (mSpeechMikeControl.get_NumberOfDevices((int)DataDeviceType.SpeechMikeII) > 0)
        {
          mSpeechMikeControl.set_BarcodeMode((int)DataDeviceType.SpeechMikeII, spmBarcodeMode.spmBarcodeModeEvent);
        }
      }
      catch (Exception ex)
      {
        Logger.WriteError("Error setting barcode mode on Speech Mike II with exception:" + ex.ToString());
      }

      try
      {
        if (mSpeechMikeControl.get_NumberOfDevices((int)DataDeviceType.SpeechMikeIII) > 0)
        {
          mSpeechMikeControl.set_BarcodeMode((int)DataDeviceType.SpeechMikeIII, spmBarcodeMode.spmBarcodeModeEvent);
        }
      }
      catch (Exception ex)
      {
        Logger.WriteError("Error setting barcode mode on Speech Mike III with exception:" + ex.ToString());
      }





      // BarCodeEvent is reassigned from the user's setting even when no barcode-capable device is
      // counted.
      BarCodeEvent = AssignSpeechMikeBarCodeEvents(((AConfigSettingString)CommonLib.Configuration.Config
        .GetSpeechMikeBarCodeEvent((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);

    }


    public static void SetUserConfigSpeechMikeButtonFunctions()
    {
      // Each assignment goes through a Pressed property setter, which also fills the matching
      // Released handler. The values come from DataStoreBase.UserConfig, so that table must be
      // loaded before this runs.
      EolPressedEvent = CommonLib.InputDeviceInvocableEvents.AssignButtonEvents(
        ((AConfigSettingString)CommonLib.Configuration.Config.GetSpeechMikeEOL((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);


      InstructionPressedEvent = CommonLib.InputDeviceInvocableEvents.AssignButtonEvents(
         ((AConfigSettingString)CommonLib.Configuration.Config.GetSpeechMikeInstr((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);


      InsOvrPressedEvent = CommonLib.InputDeviceInvocableEvents.AssignButtonEvents(
        ((AConfigSettingString)CommonLib.Configuration.Config.GetSpeechMikeInsOvr((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);


      RecordPressedEvent = CommonLib.InputDeviceInvocableEvents.AssignButtonEvents(
        ((AConfigSettingString)CommonLib.Configuration.Config.GetSpeechMikeRecord((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);


      PlayPressedEvent = CommonLib.InputDeviceInvocableEvents.AssignButtonEvents(
        ((AConfigSettingString)CommonLib.Configuration.Config.GetSpeechMikePlay((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);



      RwdPressedEvent = CommonLib.InputDeviceInvocableEvents.AssignButtonEvents(
        ((AConfigSettingString)CommonLib.Configuration.Config.GetSpeechMikeRWD((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);


      FwdPressedEvent = CommonLib.InputDeviceInvocableEvents.AssignButtonEvents(
        ((AConfigSettingString)CommonLib.Configuration.Config.GetSpeechMikeFWD((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);


      Function1PressedEvent = CommonLib.InputDeviceInvocableEvents.AssignButtonEvents(
        ((AConfigSettingString)CommonLib.Configuration.Config.GetSpeechMikeFunction1((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);


      Function2PressedEvent = CommonLib.InputDeviceInvocableEvents.AssignButtonEvents(
        ((AConfigSettingString)CommonLib.Configuration.Config.GetSpeechMikeFunction2((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);


      Function3PressedEvent = CommonLib.InputDeviceInvocableEvents.AssignButtonEvents(
        ((AConfigSettingString)CommonLib.Configuration.Config.GetSpeechMikeFunction3((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);


      Function4PressedEvent = CommonLib.InputDeviceInvocableEvents.AssignButtonEvents(
        ((AConfigSettingString)CommonLib.Configuration.Config.GetSpeechMikeFunction4((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);


      // The Command button's action is taken from the setting that GetSpeechMikeTrigger reads. The
      // Trigger pair is left as it is.
      CommandPressedEvent = CommonLib.InputDeviceInvocableEvents.AssignButtonEvents(
        ((AConfigSettingString)CommonLib.Configuration.Config.GetSpeechMikeTrigger((DataTable)DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
    }


    private static BarCodeDeviceInvocableEventHandler AssignSpeechMikeBarCodeEvents(string aConfigValue)
    {
      // GetMethod looks up a public method by exact name on CommonLib.BarCodeEvents. It throws
      // AmbiguousMatchException if that name is overloaded and ArgumentNullException for a null
      // value.
      System.Reflection.MethodInfo lMethodInfo = typeof(CommonLib.BarCodeEvents).GetMethod(aConfigValue);
      if (lMethodInfo == null)
      {
        // A setting that names no such method is reported to the user without blocking. The null
        // result clears BarCodeEvent.
        RadMessageBoxHelper.BeginShowMessageBox("Value " + aConfigValue + " is not a value for Speech Mic barcode events", (System.Collections.Hashtable)null);
        return null;
      }


      // CreateDelegate without a target binds a static method. A method whose signature does not
      // fit BarCodeDeviceInvocableEventHandler makes it throw ArgumentException, and this method
      // does not catch that.
      return (BarCodeDeviceInvocableEventHandler)System.Delegate.CreateDelegate(typeof(BarCodeDeviceInvocableEventHandler), lMethodInfo);
    }

    public static void SetUserConfigFootPedalFunctions()
    {
      // Skipped entirely when no foot pedal is counted.
      if (mSpeechMikeControl.get_NumberOfDevices((int)DataDeviceType.FootPedal) > 0)
      {
        // Reads the user's config through WCFClient.rRisData by user key instead of using
        // DataStoreBase.UserConfig, and does so on every call.
        WCFClient.ServiceReference.UserConfig lUC = WCFClient.rRisData.GetUserConfigDetailsbyUserKey(DataStoreBase.UserKey);
        // Pedals 1 to 3 are mapped by parsing each setting as an spmControlDeviceEvent name.
        // Enum.Parse throws ArgumentException for an unknown name, which leaves this method and
        // skips the later pedals. The SDK then reports a press on that pedal to SPMEventButton as
        // the configured event.
        mSpeechMikeControl.SetFootControlPedalMessage((spmDeviceID)DataDeviceType.FootPedal, 1, (spmControlDeviceEvent)Enum.Parse(typeof(spmControlDeviceEvent), ((AConfigSettingString)CommonLib.Configuration.Config.GetFootPedalFunction1((DataTable)lUC.l_user_config, DataStoreBase.UserKey)).CurrentValue));
        mSpeechMikeControl.SetFootControlPedalMessage((spmDeviceID)DataDeviceType.FootPedal, 2, (spmControlDeviceEvent)Enum.Parse(typeof(spmControlDeviceEvent), ((AConfigSettingString)CommonLib.Configuration.Config.GetFootPedalFunction2((DataTable)lUC.l_user_config, DataStoreBase.UserKey)).CurrentValue));
        mSpeechMikeControl.SetFootControlPedalMessage((spmDeviceID)DataDeviceType.FootPedal, 3, (spmControlDeviceEvent)Enum.Parse(typeof(spmControlDeviceEvent), ((AConfigSettingString)CommonLib.Configuration.Config.GetFootPedalFunction3((DataTable)lUC.l_user_config, DataStoreBase.UserKey)).CurrentValue));

        // A failure on the fourth pedal is swallowed, so a missing or invalid fourth setting
        // leaves pedals 1 to 3 as they were set.
        try
        {
          mSpeechMikeControl.SetFootControlPedalMessage((spmDeviceID)DataDeviceType.FootPedal, 4, (spmControlDeviceEvent)Enum.Parse(typeof(spmControlDeviceEvent), ((AConfigSettingString)CommonLib.Configuration.Config.GetFootPedalFunction4((DataTable)lUC.l_user_config, DataStoreBase.UserKey)).CurrentValue));
        }
        catch
        { }

      }
    }


    /// <summary>
    /// Initialize hooks this handler to the SDK control's barcode event; the public
    /// SPMEventBarcode further down has an empty body.
    /// </summary>
    private void mSpeechMikeControl_SPMEventBarcode(int lDeviceID, ref string lPtr)
    {
      // Logs only when a handler is set. The referenced string is passed on as the barcode text.
      if (BarCodeEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "SPMEventBarcode");
        BarCodeEvent(lPtr);
      }

    }

    public void Deinitialize()
    {
      // Releases only the SDK control. The timer and the event subscriptions stay in place.
      mSpeechMikeControl.Deinitialize();
    }

    public override void Activate(BaseAudioControl aAudioControl)
    {
      // The SDK control is activated before base.Activate runs. Deactivate reverses that order and
      // deactivates the SDK first.
      mSpeechMikeControl.Activate();

      base.Activate(aAudioControl);
    }

    public override void ReActivate()
    {
      mSpeechMikeControl.Activate();
      base.ReActivate();
    }

    public override void Deactivate()
    {
      mSpeechMikeControl.Deactivate();

      base.Deactivate();


    }
    #endregion Methods

    #region Action Handling


    public static void SendEolPressed()
    {
      // Every Send method below follows this pattern: it does nothing when no action is assigned,
      // and otherwise writes a trace line and then calls the delegate synchronously on the
      // caller's thread.
      if (mEolPressedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "EolPressed");
        mEolPressedEvent();
      }
    }

    public static void SendEolReleased()
    {
      // This delegate is the one GetMatchingReleasedEvent chose when EolPressedEvent was last set,
      // unless EolReleasedEvent was assigned after that.
      if (mEolReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "EolReleased");
        mEolReleasedEvent();
      }
    }

    public static void SendInstructionPressed()
    {
      if (mInstructionPressedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "InstructionPressed");
        mInstructionPressedEvent();
      }
    }

    public static void SendInstructionReleased()
    {
      if (mInstructionReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "InstructionReleased");
        mInstructionReleasedEvent();
      }
    }

    public static void SendFunction1Pressed()
    {
      if (mFunction1PressedEvent != null)
      {
        // Trace lines for the function buttons use the short labels F1 to F4.
        logZentevikInputDeviceTraceMessage("SpeechMike", "F1Pressed");
        mFunction1PressedEvent();
      }
    }

    public static void SendFunction1Released()
    {
      if (mFunction1ReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "F1Released");
        mFunction1ReleasedEvent();
      }
    }

    public static void SendFunction2Pressed()
    {
      if (mFunction2PressedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "F2Pressed");
        mFunction2PressedEvent();
      }
    }

    public static void SendFunction2Released()
    {
      if (mFunction2ReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "F2Released");
        mFunction2ReleasedEvent();
      }
    }

    public static void SendFunction3Pressed()
    {
      if (mFunction3PressedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "F3Pressed");
        mFunction3PressedEvent();
      }
    }

    public static void SendFunction3Released()
    {
      if (mFunction3ReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "F3Released");
        mFunction3ReleasedEvent();
      }
    }

    public static void SendFunction4Pressed()
    {
      if (mFunction4PressedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "F4Pressed");
        mFunction4PressedEvent();
      }
    }

    public static void SendFunction4Released()
    {
      if (mFunction4ReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "F4Released");
        mFunction4ReleasedEvent();
      }
    }

    public static void SendCommandPressed()
    {
      if (mCommandPressedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "CommandPressed");
        mCommandPressedEvent();
      }
    }

    public static void SendCommandReleased()
    {
      if (mCommandReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "CommandReleased");
        mCommandReleasedEvent();
      }
    }

    public static void SendTriggerPressed()
    {
      // Reached only from spmEventTrigger in SPMEventButton. It stays silent unless
      // TriggerPressedEvent has been set by code outside the config loader.
      if (mTriggerPressedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "TriggerPressed");
        mTriggerPressedEvent();
      }
    }

    public static void SendTriggerReleased()
    {
      if (mTriggerReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "TriggerReleased");
        mTriggerReleasedEvent();
      }
    }

    public static void SendRwdPressed()
    {
      if (mRwdPressedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "RwdPressed");
        mRwdPressedEvent();
      }
    }

    public static void SendRwdReleased()
    {
      if (mRwdReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "RwdReleased");
        mRwdReleasedEvent();
      }
    }

    public static void SendFwdPressed()
    {
      if (mFwdPressedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "FwdPressed");
        mFwdPressedEvent();
      }
    }

    public static void SendFwdReleased()
    {
      if (mFwdReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "FwdReleased");
        mFwdReleasedEvent();
      }
    }

    public static void SendRecordPressed()
    {
      if (mRecordPressedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "RecordPressed");
        mRecordPressedEvent();
      }
    }

    public static void SendRecordReleased()
    {
      if (mRecordReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "RecordReleased");
        mRecordReleasedEvent();
      }
    }

    public static void SendPlayPressed()
    {
      if (mPlayPressedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "PlayPressed");
        mPlayPressedEvent();
      }
    }

    public static void SendPlayReleased()
    {
      if (mPlayReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "PlayReleased");
        mPlayReleasedEvent();
      }
    }

    public static void SendInsertOverwritePressed()
    {
      // The insert/overwrite LED in the timer reflects AudioControl.RecordingMode, not this call
      // directly.
      if (mInsOvrPressedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "InsOvrPressed");
        mInsOvrPressedEvent();
      }
    }

    public static void SendInsertOverwriteReleased()
    {
      if (mInsOvrReleasedEvent != null)
      {
        logZentevikInputDeviceTraceMessage("SpeechMike", "InsOvrReleased");
        mInsOvrReleasedEvent();
      }
    }

    public static void SendPedalLeftPressed()
    {
      // The pedal Send methods raise the public static events directly and log with the device
      // label "Pedal". The left, centre and right pairs differ only in the event they raise.
      if (PedalLeftPressed != null)
      {
        logZentevikInputDeviceTraceMessage("Pedal", "LeftPressed");
        PedalLeftPressed();
      }
    }

    public static void SendPedalLeftReleased()
    {
      if (PedalLeftReleased != null)
      {
        logZentevikInputDeviceTraceMessage("Pedal", "LeftReleased");
        PedalLeftReleased();
      }
    }

    public static void SendPedalCenterPressed()
    {
      if (PedalCenterPressed != null)
      {
        logZentevikInputDeviceTraceMessage("Pedal", "CenterPressed");
        PedalCenterPressed();
      }
    }

    public static void SendPedalCenterReleased()
    {
      if (PedalCenterReleased != null)
      {
        logZentevikInputDeviceTraceMessage("Pedal", "CenterReleased");
        PedalCenterReleased();
      }
    }

    public static void SendPedalRightPressed()
    {
      if (PedalRightPressed != null)
      {
        logZentevikInputDeviceTraceMessage("Pedal", "RightPressed");
        PedalRightPressed();
      }
    }

    public static void SendPedalRightReleased()
    {
      if (PedalRightReleased != null)
      {
        logZentevikInputDeviceTraceMessage("Pedal", "RightReleased");
        PedalRightReleased();
      }
    }
    #endregion Action Handling

    #region InitializeComponent
    private System.Windows.Forms.Label label1;


    /// <summary>
    /// Designer layout: a single auto-sized label on a control that grows and shrinks to fit it.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(3, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(103, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "SpeechMike Control";
      // 
      // ZentevikInputDevice
      // 
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.label1);
      this.Name = "ZentevikInputDevice";
      this.Size = new System.Drawing.Size(109, 13);
      this.Load += new System.EventHandler(this.ZentevikInputDevice_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Empty Load handler, attached by InitializeComponent.
    /// </summary>
    private void ZentevikInputDevice_Load(object sender, EventArgs e)
    {

    }

    protected override void Dispose(bool disposing)
    {
      // The timer is unhooked, disposed and set to null, so a second Dispose call skips this
      // block. base.Dispose runs in every case.
      if (wUpdateTimer != null)
      {
        wUpdateTimer.Tick -= new System.EventHandler(this.wUpdateTimer_Tick);
        wUpdateTimer.Dispose();
        wUpdateTimer = null;
      }
      base.Dispose(disposing);
    }

    #endregion InitializeComponent



    public void SPMEventBarcode(int lDeviceID, ref string lPtr)
    {
    }

    /// <summary>
    /// This and the other empty interface methods below ignore battery, dock, firmware, USB gap,
    /// wireless and motion events.
    /// </summary>
    public void SPMEventBatteryStatusChanged(int lDeviceID, spmBatteryStatus enBatteryStatus)
    {
    }

    /// <summary>
    /// Every button event is first passed raw to the base class and then mapped to a specific
    /// action. Events with no case in the switch reach only the base class.
    /// </summary>
    public void SPMEventButton(int lDeviceID, spmControlDeviceEvent EventId)
    {
      BaseAudioInputDevice.SendSpeechMikeEventButton(EventId, null);

      // Several SDK events can share one action. For example, spmEventPlay and spmcPLAY_START both
      // call SendPlayPressed, so a pedal set to spmcPLAY_START behaves like the device's play
      // button.
      switch (EventId)
      {

        case spmControlDeviceEvent.spmEventEOL:
          SendEolPressed();
          break;
        case spmControlDeviceEvent.spmEventEOLRelease:
          SendEolReleased();
          break;
        case spmControlDeviceEvent.spmEventFunction1:
          SendFunction1Pressed();
          break;
        case spmControlDeviceEvent.spmEventFunction1Release:
          SendFunction1Released();
          break;
        case spmControlDeviceEvent.spmEventFunction2:
          SendFunction2Pressed();
          break;
        case spmControlDeviceEvent.spmEventFunction2Release:
          SendFunction2Released();
          break;
        case spmControlDeviceEvent.spmEventFunction3:
          SendFunction3Pressed();
          break;
        case spmControlDeviceEvent.spmEventFunction3Release:
          SendFunction3Released();
          break;
        case spmControlDeviceEvent.spmEventFunction4:
          SendFunction4Pressed();
          break;
        case spmControlDeviceEvent.spmEventFunction4Release:
          SendFunction4Released();
          break;
        case spmControlDeviceEvent.spmEventCommand:
          SendCommandPressed();
          break;
        case spmControlDeviceEvent.spmEventCommandRelease:
          SendCommandReleased();
          break;
        case spmControlDeviceEvent.spmEventPlay:
        case spmControlDeviceEvent.spmcPLAY_START:
          SendPlayPressed();
          break;
        case spmControlDeviceEvent.spmEventPlayRelease:
        case spmControlDeviceEvent.spmcPLAY_STARTReleased:
          SendPlayReleased();
          break;
        case spmControlDeviceEvent.spmEventTrigger:
          SendTriggerPressed();
          break;
        case spmControlDeviceEvent.spmEventTriggerRelease:
          SendTriggerReleased();
          break;
        case spmControlDeviceEvent.spmEventInstr:
          SendInstructionPressed();
          break;
        case spmControlDeviceEvent.spmEventInstrRelease:
          SendInstructionReleased();
          break;
        case spmControlDeviceEvent.spmEventStop: //stop
        case spmControlDeviceEvent.spmcESTOP:
        case spmControlDeviceEvent.spmcESTOP_TOGGLE:
          // All three stop events go to the base class's stop handler instead of a delegate in
          // this class. The toggle variant has no release case.
          BaseAudioInputDevice.SendStopPressed();
          break;
        case spmControlDeviceEvent.spmEventStopRelease:
        case spmControlDeviceEvent.spmcESTOPReleased:
          BaseAudioInputDevice.SendStopReleased();
          break;
        case spmControlDeviceEvent.spmEventRec:
        case spmControlDeviceEvent.spmcRECORD_START:
          // Both the button event and the pedal message go to the same record delegate, so one
          // configured action serves both.
          SendRecordPressed();
          break;
        case spmControlDeviceEvent.spmEventRecRelease:
        case spmControlDeviceEvent.spmcRECORD_STARTReleased:
          SendRecordReleased();
          break;
        case spmControlDeviceEvent.spmEventInsOvr:
          SendInsertOverwritePressed();
          break;
        case spmControlDeviceEvent.spmEventInsOvrRelease:
          SendInsertOverwriteReleased();
          break;

        case spmControlDeviceEvent.spmEventRw:
          SendRwdPressed();
          break;
        case spmControlDeviceEvent.spmEventRwRelease:
          SendRwdReleased();
          break;
        case spmControlDeviceEvent.spmEventFf:
          SendFwdPressed();
          break;
        case spmControlDeviceEvent.spmEventFfRelease:
          SendFwdReleased();
          break;
        // Messages a foot-controller pedal is set to send (FootPedalAssignment).
        case spmControlDeviceEvent.spmcRECORD_TOGGLE:
          // The toggle messages go to base-class handlers and have no matching release cases here.
          BaseAudioInputDevice.SendToggleRecordStop();
          break;
        case spmControlDeviceEvent.spmcREWIND_TOGGLE:
          BaseAudioInputDevice.SendToggleRwdPressed();
          break;
      }

    }

    public void SPMEventDeviceConnected(int lDeviceID)
    {

      logZentevikInputDeviceTraceMessage(lDeviceID.ToString(), "SPMEventDeviceConnected");
      // The whole user config, buttons and barcode included, is reapplied on a connect only while
      // a foot pedal is counted. Connecting any other device type alone does not reapply it.
      if (mSpeechMikeControl.get_NumberOfDevices((int)DataDeviceType.FootPedal) > 0)
      {
        SetAllUserConfigFunctions();
      }

      if (DeviceConnectedEvent != null)
      {
        // Listeners run only after any config reapply has finished.
        DeviceConnectedEvent();
      }

    }

    public void SPMEventDeviceDisconnected(int lDeviceID)
    {
      // A disconnect changes no configuration. It only logs and notifies listeners.
      logZentevikInputDeviceTraceMessage(lDeviceID.ToString(), "SPMEventDeviceDisconnected");
      if (DeviceDisconnectedEvent != null)
      {
        DeviceDisconnectedEvent();
      }

    }

    public void SPMEventDockStatusChanged(int lDeviceID, spmDockStatus enDockStatus)
    {
    }

    public void SPMEventFirmwareTransferError(int lDeviceID, spmFirmwareTransferError enFirmwareTransferError)
    {
    }

    public void SPMEventFirmwareUpgradeProgress(int lDeviceID, int lPercent)
    {
    }

    public void SPMEventUSBGapDetected(int lDeviceID)
    {
    }

    public void SPMEventWirelessStatusChanged(int lDeviceID, spmWirelessStatus enWirelessStatus)
    {
    }

    public void SPMEventMotionControl(int lDeviceID, spmMotionControlEvent enMotionControl)
    {
    }

    public void SPMEventUSBGap(int lDeviceID, int lGaps)
    {
    }
    #endregion Devices
  }


}
