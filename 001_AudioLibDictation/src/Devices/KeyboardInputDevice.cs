using CommonLib;
using CommonLib.Configuration;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Telerik.WinControls;
using UILib;
using UILib.Helpers;
using UILib.Managers;
using WCFClient;
using GlobalHooks = UILib.GlobalHooks;

namespace AudioLib.Dictation.Devices
{
    public class KeyboardInputDevice : BaseAudioInputDevice, IDisposable
    {
        /// <summary>
        /// Arrow handlers are static, so every KeyboardInputDevice instance shares the same
        /// user-configured arrow functions.
        /// </summary>
        private static InputDeviceInvocableEventHandler mArrowLeftPressedEvent;
        private static InputDeviceInvocableEventHandler mArrowLeftReleasedEvent;
        private static InputDeviceInvocableEventHandler mArrowRightPressedEvent;
        private static InputDeviceInvocableEventHandler mArrowRightReleasedEvent;

        /// <summary>
        /// Button functions for Dictation controls.
        /// </summary>
        private RadShortcut mGoToStart = new RadShortcut(Keys.Control, Keys.F5);    // Replaces CTRL-F5 - 0x74 // GoToStart
        /// <summary>
        /// KeyMappings[0] is the only key checked by the handlers, so each shortcut here must be a
        /// single key plus optional modifiers.
        /// </summary>
        private RadShortcut mRwd = new RadShortcut(Keys.None, Keys.F5);             // Replaces F5 - 0x74     // Rwd/Rewind
        private RadShortcut mPlayStopToggle = new RadShortcut(Keys.None, Keys.F6);  // Replaces F6 - 0x75     // Player Start/Stop Toggle
        private RadShortcut mFwd = new RadShortcut(Keys.None, Keys.F7);             // Replaces F7 - 0x76     // Fwd/Forward
        private RadShortcut mGoToEnd = new RadShortcut(Keys.Control, Keys.F7);      // Replaces CTRL-F7 - 0x76 // GoToEnd
        private RadShortcut mRecordStopToggle = new RadShortcut(Keys.None, Keys.F8);// Replaces F8 - 0x77     // Record Start/Stop Toggle
        private RadShortcut mArrowLeft = new RadShortcut(Keys.None, Keys.Left);     // Arrow Left keyboard button
        private RadShortcut mArrowRight = new RadShortcut(Keys.None, Keys.Right);   // Arrow Right keyboard button

        #region Shortcut KeyDown managing

        private bool mIsKeyDownGoToStart;
        private bool mIsKeyDownRwd;
        private bool mIsKeyDownPlayStopToggle;
        private bool mIsKeyDownFwd;
        private bool mIsKeyDownGoToEnd;
        private bool mIsKeyDownRecordStopToggle;
        private bool mIsKeyDownArrowLeft;
        private bool mIsKeyDownArrowRight;

        #endregion Shortcut KeyDown managing

        #region Properties

        /// <summary>
        /// GetActiveWindow() - User32 DLL import.
        /// </summary>
        /// <returns></returns>
        [DllImport("user32.dll")]
        private static extern IntPtr GetActiveWindow();

        /// <summary>
        /// ArrowLeftPressedEvent - Sets or Gets the ArrowLeftPressed InputDeviceInvocableEvent. 
        /// Button functions can be set by changing the Event.
        /// We also use the .Set Accessor to invoke the ReleasedButtonEvent.
        /// </summary>
        public static InputDeviceInvocableEventHandler ArrowLeftPressedEvent
        {
            get
            {
                return mArrowLeftPressedEvent;
            }
            set
            {
                mArrowLeftPressedEvent = value;
                // Setting a pressed event also derives its paired released event, so press and
                // release stay in step. Setting the released property directly changes only the
                // release.
                mArrowLeftReleasedEvent = CommonLib.DictationEvents.GetMatchingReleasedEvent(mArrowLeftPressedEvent);
            }
        }

        /// <summary>
        /// ArrowLeftReleasedEvent - Sets or Gets the ArrowLeftReleasedEvent InputDeviceInvocableEvent. 
        /// Button functions can be set by changing the Event.
        /// If you directly set the ArrowLeftReleasedEvent then it will *not* invoke the ArrowLeftPressedEvent behavior.
        /// </summary>
        public static InputDeviceInvocableEventHandler ArrowLeftReleasedEvent
        {
            get
            {
                return mArrowLeftReleasedEvent;
            }
            set
            {
                mArrowLeftReleasedEvent = value;
            }
        }

        /// <summary>
        /// ArrowRightPressedEvent - Sets or Gets the ArrowRightPressed InputDeviceInvocableEvent. 
        /// Button functions can be set by changing the Event.
        /// We also use the .Set Accessor to invoke the ReleasedButtonEvent.
        /// </summary>
        public static InputDeviceInvocableEventHandler ArrowRightPressedEvent
        {
            get
            {
                return mArrowRightPressedEvent;
            }
            set
            {
                mArrowRightPressedEvent = value;
                // Same pairing as for the left arrow: the released event is recomputed from the
                // new pressed event.
                mArrowRightReleasedEvent = CommonLib.DictationEvents.GetMatchingReleasedEvent(mArrowRightPressedEvent);
            }
        }

        /// <summary>
        /// ArrowRightReleasedEvent - Sets or Gets the ArrowRightReleasedEvent InputDeviceInvocableEvent. 
        /// Button functions can be set by changing the Event.
        /// If you directly set the ArrowRightReleasedEvent then it will *not* invoke the ArrowRightPressedEvent behavior.
        /// </summary>
        public static InputDeviceInvocableEventHandler ArrowRightReleasedEvent
        {
            get
            {
                return mArrowRightReleasedEvent;
            }
            set
            {
                mArrowRightReleasedEvent = value;
            }
        }
        #endregion Properties

        /// <summary>
        /// logKeyboardDeviceTraceMessage.
        /// </summary>
        /// <param name="aMsg"></param>
        public static void logKeyboardDeviceTraceMessage(string aMsg)
        {
            // Every keyboard device trace line is prefixed with the current user name so that
            // multi-user logs can be told apart.
            string newMsg = string.Format("User: {0}  - KeyboardDeviceEvent: {1}", DataStoreBase.UserName, aMsg);
            Logger.WriteVerbose(newMsg);
        }

        /// <summary>
        /// SendArrowLeftPressed().
        /// </summary>
        public static void SendArrowLeftPressed()
        {
            // A null handler means the arrow has no assigned function, and nothing is logged or
            // invoked.
            if (mArrowLeftPressedEvent != null)
            {
                logKeyboardDeviceTraceMessage("ArrowLeftPressed");
                mArrowLeftPressedEvent.Invoke();
            }
        }

        /// <summary>
        /// SendArrowLeftReleased().
        /// </summary>
        public static void SendArrowLeftReleased()
        {
            if (mArrowLeftReleasedEvent != null)
            {
                logKeyboardDeviceTraceMessage("ArrowLeftReleased");
                mArrowLeftReleasedEvent.Invoke();
            }
        }

        /// <summary>
        /// SendArrowRightPressed().
        /// </summary>
        public static void SendArrowRightPressed()
        {
            if (mArrowRightPressedEvent != null)
            {
                logKeyboardDeviceTraceMessage("ArrowRightPressed");
                mArrowRightPressedEvent.Invoke();
            }
        }

        /// <summary>
        /// SendArrowRightReleased().
        /// </summary>
        public static void SendArrowRightReleased()
        {
            if (mArrowRightReleasedEvent != null)
            {
                logKeyboardDeviceTraceMessage("ArrowRightReleased");
                mArrowRightReleasedEvent.Invoke();
            }
        }

        /// <summary>
        /// Dispose().
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the global hook subscriptions are removed here. Reserved shortcuts stay
            // reserved unless UnReserveShortcuts was called.
            base.Dispose(disposing);
            GlobalHooks.Keyboard.KeyDown -= Keyboard_KeyDown;
            GlobalHooks.Keyboard.KeyUp -= Keyboard_KeyUp;
        }

        /// <summary>
        /// KeyboardInputDevice() constructor.
        /// </summary>
        public KeyboardInputDevice() : base()
        {
            // Returns before reading user config, which is not available in the designer.
            if (DesignerMode.IsDesignerMode) { return; }    // bail so can open Designer

            SetUserConfigKeyboardButtonFunctions();
        }

        /// <summary>
        /// SetUserConfigKeyboardButtonFunctions() can be called from Dictation/Trx to make sure the 
        /// Keyboard is up to date with the current User's Configured settings.
        /// </summary>
        public static void SetUserConfigKeyboardButtonFunctions()
        {
            // Assigning through the pressed properties also refreshes the matching released
            // events. This must be called again whenever the user or user config changes, because
            // the handlers are static and outlive any one instance.
            ArrowLeftPressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(Config.GetKeyboardArrowLeft(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue);
            ArrowRightPressedEvent = InputDeviceInvocableEvents.AssignButtonEvents(Config.GetKeyboardArrowRight(DataStoreBase.UserConfig, DataStoreBase.UserKey).CurrentValue);
        }

        /// <summary>
        /// ReserveShortcut() call back for Keyboard.KeyDown.
        /// </summary>
        public void ReserveShortcuts()
        {
            // Removing before adding keeps exactly one subscription, so repeated ReserveShortcuts
            // calls do not make each key fire its action twice.
            GlobalHooks.Keyboard.KeyDown -= Keyboard_KeyDown;
            GlobalHooks.Keyboard.KeyUp -= Keyboard_KeyUp;

            GlobalHooks.Keyboard.KeyDown += Keyboard_KeyDown;
            GlobalHooks.Keyboard.KeyUp += Keyboard_KeyUp;

            // The shortcuts are reserved with the shortcut manager as well as hooked, so other app
            // shortcuts on the same keys do not also run while the device is active.
            ShortCutManager.ReserveShortcut(mGoToStart);
            ShortCutManager.ReserveShortcut(mRwd);
            ShortCutManager.ReserveShortcut(mPlayStopToggle);
            ShortCutManager.ReserveShortcut(mFwd);
            ShortCutManager.ReserveShortcut(mGoToEnd);
            ShortCutManager.ReserveShortcut(mRecordStopToggle);
            ShortCutManager.ReserveShortcut(mArrowLeft);
            ShortCutManager.ReserveShortcut(mArrowRight);
        }

        /// <summary>
        /// UnReserveShortcut() calls unhooks for Keyboard.KeyDown.
        /// </summary>
        public void UnReserveShortcuts()
        {
            // Unhooking comes first so no further key events reach this device while the shortcuts
            // are being released. Removing a handler that was never added does nothing, so this is
            // safe to call when not reserved.
            GlobalHooks.Keyboard.KeyDown -= Keyboard_KeyDown;
            GlobalHooks.Keyboard.KeyUp -= Keyboard_KeyUp;

            ShortCutManager.UnReserveShortcut(mGoToStart);
            ShortCutManager.UnReserveShortcut(mRwd);
            ShortCutManager.UnReserveShortcut(mPlayStopToggle);
            ShortCutManager.UnReserveShortcut(mFwd);
            ShortCutManager.UnReserveShortcut(mGoToEnd);
            ShortCutManager.UnReserveShortcut(mRecordStopToggle);
            ShortCutManager.UnReserveShortcut(mArrowLeft);
            ShortCutManager.UnReserveShortcut(mArrowRight);
        }

        /// <summary>
        /// Keyboard_KeyUp().
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Keyboard_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyUp compares Control.ModifierKeys at release time, so releasing Ctrl before F5
            // matches the plain-F5 branch. GoToStart's down flag then stays set and Rwd's release
            // fires without its press.
            if (Control.ModifierKeys == mGoToStart.Modifiers && e.KeyCode == mGoToStart.KeyMappings[0])
            {
                mIsKeyDownGoToStart = false;
                SendGoToStartReleased();
                e.Handled = true;			// Block KeyUp to other Applications/HotKeys
            }
            else if (Control.ModifierKeys == mRwd.Modifiers && e.KeyCode == mRwd.KeyMappings[0])
            {
                mIsKeyDownRwd = false;
                SendRwdReleased();
                e.Handled = true;			// Block KeyUp to other Applications/HotKeys
            }
            else if (Control.ModifierKeys == mPlayStopToggle.Modifiers && e.KeyCode == mPlayStopToggle.KeyMappings[0])
            {
                mIsKeyDownPlayStopToggle = false;
                e.Handled = true;			// Block KeyUp to other Applications/HotKeys
            }
            else if (Control.ModifierKeys == mFwd.Modifiers && e.KeyCode == mFwd.KeyMappings[0])
            {
                mIsKeyDownFwd = false;
                SendFwdReleased();
                e.Handled = true;			// Block KeyUp to other Applications/HotKeys
            }
            else if (Control.ModifierKeys == mGoToEnd.Modifiers && e.KeyCode == mGoToEnd.KeyMappings[0])
            {
                mIsKeyDownGoToEnd = false;
                SendGoToEndReleased();
                e.Handled = true;			// Block KeyUp to other Applications/HotKeys
            }
            else if (Control.ModifierKeys == mRecordStopToggle.Modifiers && e.KeyCode == mRecordStopToggle.KeyMappings[0])
            {
                // This KeyUp is where record/stop actually toggles, once per press thanks to the
                // flag set on KeyDown.
                mIsKeyDownRecordStopToggle = false;
                SendToggleRecordStop();
                e.Handled = true;			// Block KeyUp to other Applications/HotKeys
            }
            else if (Control.ModifierKeys == mArrowLeft.Modifiers && e.KeyCode == mArrowLeft.KeyMappings[0])
            {
                mIsKeyDownArrowLeft = false;
                SendArrowLeftReleased();
                // Same pass-through rule as on KeyDown: a released arrow mapped to the do-nothing
                // event reaches other applications.
                if (ArrowLeftReleasedEvent.Method.Name != "SendNothingEvent") { e.Handled = true; }
            }
            else if (Control.ModifierKeys == mArrowRight.Modifiers && e.KeyCode == mArrowRight.KeyMappings[0])
            {
                mIsKeyDownArrowRight = false;
                SendArrowRightReleased();
                if (ArrowRightReleasedEvent.Method.Name != "SendNothingEvent") { e.Handled = true; }
            }
        }

        /// <summary>
        /// Keyboard_KeyDown().
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Keyboard_KeyDown(object sender, KeyEventArgs e)
		{
            // Each shortcut has a key-down flag so that auto-repeat KeyDown events while the key
            // is held fire the action only once; the flag is cleared again in Keyboard_KeyUp.
            // Matching needs the exact modifier set, so Ctrl+F5 falls through to GoToStart and
            // never reaches the plain-F5 Rwd branch.
            if (Control.ModifierKeys == mGoToStart.Modifiers && e.KeyCode == mGoToStart.KeyMappings[0] && !mIsKeyDownGoToStart)
            {
                mIsKeyDownGoToStart = true;
                SendGoToStartPressed();
                e.Handled = true;			// Block KeyDown to other Applications/HotKeys
            }
            else if (Control.ModifierKeys == mRwd.Modifiers && e.KeyCode == mRwd.KeyMappings[0] && !mIsKeyDownRwd)
            {
                mIsKeyDownRwd = true;
                SendRwdPressed();
                e.Handled = true;			// Block KeyDown to other Applications/HotKeys
            }
            else if (Control.ModifierKeys == mPlayStopToggle.Modifiers && e.KeyCode == mPlayStopToggle.KeyMappings[0] && !mIsKeyDownPlayStopToggle)
            {
                mIsKeyDownPlayStopToggle = true;
                // Play/stop toggles on KeyDown, the reverse of record/stop, and its KeyUp branch
                // sends nothing.
                SendTogglePlayStop();
                e.Handled = true;			// Block KeyDown to other Applications/HotKeys
            }
            else if (Control.ModifierKeys == mFwd.Modifiers && e.KeyCode == mFwd.KeyMappings[0] && !mIsKeyDownFwd)
            {
                mIsKeyDownFwd = true;
                SendFwdPressed();
                e.Handled = true;			// Block KeyDown to other Applications/HotKeys
            }
            else if (Control.ModifierKeys == mGoToEnd.Modifiers && e.KeyCode == mGoToEnd.KeyMappings[0] && !mIsKeyDownGoToEnd)
            {
                mIsKeyDownGoToEnd = true;
                SendGoToEndPressed();
                e.Handled = true;			// Block KeyDown to other Applications/HotKeys
            }
            else if (Control.ModifierKeys == mRecordStopToggle.Modifiers && e.KeyCode == mRecordStopToggle.KeyMappings[0] && !mIsKeyDownRecordStopToggle)
            {
                // Record/stop toggles on KeyUp, not here; the KeyDown is only swallowed and
                // latched so the toggle fires once per full press and release.
                mIsKeyDownRecordStopToggle = true;
                e.Handled = true;			// Block KeyDown to other Applications/HotKeys
            }
            else if (Control.ModifierKeys == mArrowLeft.Modifiers && e.KeyCode == mArrowLeft.KeyMappings[0] && !mIsKeyDownArrowLeft)
            {
                mIsKeyDownArrowLeft = true;
                SendArrowLeftPressed();
                // When the arrow is mapped to the do-nothing event the key is left unhandled, so
                // arrow keys keep their normal behaviour in other controls and applications. This
                // dereferences the handler, so it expects SetUserConfigKeyboardButtonFunctions to
                // have assigned a non-null event first.
                if (ArrowLeftPressedEvent.Method.Name != "SendNothingEvent") { e.Handled = true; }
            }
            else if (Control.ModifierKeys == mArrowRight.Modifiers && e.KeyCode == mArrowRight.KeyMappings[0] && !mIsKeyDownArrowRight)
            {
                mIsKeyDownArrowRight = true;
                SendArrowRightPressed();
                if (ArrowRightPressedEvent.Method.Name != "SendNothingEvent") { e.Handled = true; }
            }
        }
    }
}
