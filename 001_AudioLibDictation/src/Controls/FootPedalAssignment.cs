/*
 * Lets a user view and assign the function of each of up to four foot-pedal buttons, storing the
 * choices in a user configuration table and, for the current user, on the connected foot
 * controller. Initialize runs from the Load handler and from the device connect and disconnect
 * handlers. It counts foot controllers, reads each pedal's current function from the device, fills
 * the four lists with a filtered set of events, and selects the values stored for mTargetUserKey.
 * PersonnelDS must be set before the control loads, or Load throws. A pick is written to the table
 * at once by the selection handler, while SavePedalFunctionsToDevice must be called separately to
 * push changed values to the hardware.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PIA.SpMikeCtrl;
using Telerik.WinControls;
using Telerik.WinControls.UI.Data;
using static WCFClient.ServiceReference.UserConfig;
using UILib.Helpers;
using AudioLib.Dictation.Devices;
using CommonLib;
using CommonLib.Configuration;
using Localization;

#pragma warning disable 0618
#pragma warning disable CS1591
namespace AudioLib.Dictation.Controls
{
    public partial class FootPedalAssignment : UserControl
    {
        /// <summary>
        /// Number of foot controllers reported by the device control at the last Initialize; zero
        /// when no control object exists.
        /// </summary>
        private int mNumberOfDevices;
        /// <summary>
        /// Filtered list of pedal events built by GetEnumForBind; the first list binds to it
        /// directly, and the other three bind to new collections built from it.
        /// </summary>
        private LookupValuesCollection mBindableEnum;
        /// <summary>
        /// Functions read from the device for pedals 1 to 4, at indices 0 to 3. They are the
        /// baseline SavePedalFunctionsToDevice compares against, what the button handler highlights
        /// by, and what LoadEventsFromPedals puts back into the lists.
        /// </summary>
        private spmControlDeviceEvent[] mInitialPedalFunction;
        /// <summary>
        /// Configuration table supplied by the host through PersonnelDS; every read and write of
        /// stored pedal functions goes through it together with mTargetUserKey.
        /// </summary>
        private l_user_configDataTable mMasterPersonnelDS;
        private int mTargetUserKey;
        /// <summary>
        /// True while the code itself fills lists or sets selections, so
        /// mPedalDropDownList_SelectedValueChanged does not write those values back into the
        /// configuration.
        /// </summary>
        private bool mIsLoading;
        /// <summary>
        /// When true the control edits the current user's own setup: lists follow which pedals the
        /// device reports, the panel hides when no device is present, and saving to the device is
        /// allowed. When false, all four lists are filled from configuration alone.
        /// </summary>
        private bool mSaveToCurrentUser;

        /// <summary>
        /// Set by GetPedalFunctions from whether reading that pedal's function from the device
        /// succeeded.
        /// </summary>
        private bool mPedal1Exists;
        private bool mPedal2Exists;
        private bool mPedal3Exists;
        private bool mPedal4Exists;

        private System.ComponentModel.IContainer components;
        private UILib.Controls.RDropDownBox mPedal1DropDownList;
        private UILib.Controls.RDropDownBox mPedal2DropDownList;
        private UILib.Controls.RDropDownBox mPedal3DropDownList;
        private UILib.Controls.RDropDownBox mPedal4DropDownList;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadPanel pnlPedalFunctions;
        private Telerik.WinControls.UI.RadPanel pnlNoDevicePresent;
        private Telerik.WinControls.UI.RadLabel lblScreenMessage;
        private Telerik.WinControls.UI.RadButton btnGetEventsFromDevice;

        [System.ComponentModel.Browsable(false)]
        public l_user_configDataTable PersonnelDS
        {
            get
            {
                return mMasterPersonnelDS;
            }
            set
            {
                mMasterPersonnelDS = value;
            }
        }
        /// <summary>
        /// Stores the user whose settings are shown. Outside the designer, and once PersonnelDS is
        /// set, it also reselects the four lists from that user's stored values. Before PersonnelDS
        /// is set, only the key is kept for a later SelectDropDownValues call.
        /// </summary>
        public void SetUserKey(int aUserKey)
        {
            mTargetUserKey = aUserKey;
            if (UILib.Helpers.DesignerMode.IsDesignerMode == false && PersonnelDS != null)
                SelectDropDownValues();

        }

        public bool SaveToCurrentUser
        {
            get
            {
                return mSaveToCurrentUser;
            }
            set
            {
                mSaveToCurrentUser = value;
            }

        }

        /// <summary>
        /// Setting this records whether pedal 1 answered the device query. Only in current-user
        /// mode does it also enable or disable the matching list, so when another user's settings
        /// are edited every list keeps its enabled state. Pedals 2 to 4 follow the same rule.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        private bool Pedal1Exists
        {
            get
            {
                return mPedal1Exists;
            }
            set
            {
                mPedal1Exists = value;
                if (mSaveToCurrentUser == true)
                {
                    mPedal1DropDownList.Enabled = value;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        private bool Pedal2Exists
        {
            get
            {
                return mPedal2Exists;
            }
            set
            {
                mPedal2Exists = value;
                if (mSaveToCurrentUser == true)
                {
                    mPedal2DropDownList.Enabled = value;
                }

            }
        }

        [System.ComponentModel.Browsable(false)]
        private bool Pedal3Exists
        {
            get
            {
                return mPedal3Exists;
            }
            set
            {
                mPedal3Exists = value;
                if (mSaveToCurrentUser == true)
                {
                    mPedal3DropDownList.Enabled = value;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        private bool Pedal4Exists
        {
            get
            {
                return mPedal4Exists;
            }
            set
            {
                mPedal4Exists = value;
                if (mSaveToCurrentUser == true)
                {
                    mPedal4DropDownList.Enabled = value;
                }

            }
        }
        /// <summary>
        /// Sets the labels from localized strings; the lists show the fixed text "Not supported"
        /// until they are bound and a value is selected.
        /// </summary>
        private void InitializeLocalization()
        {
            radLabel1.Text = Lang.Pedal1;
            radLabel2.Text = Lang.Pedal2;
            radLabel3.Text = Lang.Pedal3;
            radLabel4.Text = Lang.Pedal4;
            mPedal1DropDownList.Text = "Not supported";
            mPedal2DropDownList.Text = "Not supported";
            mPedal3DropDownList.Text = "Not supported";
            mPedal4DropDownList.Text = "Not supported";
            lblScreenMessage.Text = Lang.NoSupportedDevicesConnected;
            btnGetEventsFromDevice.Text = Lang.GetFromDevice;
        }



        /// <summary>
        /// Highlights in light green every list whose pedal function, as read by GetPedalFunctions,
        /// equals the event just received, and resets the rest to the control color. For example,
        /// if pedal 2 was read as spmcPLAY_START and that event arrives, only the second list turns
        /// green. Lists that share a function turn green together.
        /// </summary>
        private void mSpeechMikeControl_SPMEventButton(int lDeviceID, spmControlDeviceEvent EventId)
        {
            if (EventId == mInitialPedalFunction[0])
                mPedal1DropDownList.DropDownListElement.TextBox.BackColor = System.Drawing.Color.LightGreen;
            else
                mPedal1DropDownList.DropDownListElement.TextBox.BackColor = System.Drawing.SystemColors.Control;

            if (EventId == mInitialPedalFunction[1])
                mPedal2DropDownList.DropDownListElement.TextBox.BackColor = System.Drawing.Color.LightGreen;
            else
                mPedal2DropDownList.DropDownListElement.TextBox.BackColor = System.Drawing.SystemColors.Control;

            if (EventId == mInitialPedalFunction[2])
                mPedal3DropDownList.DropDownListElement.TextBox.BackColor = System.Drawing.Color.LightGreen;
            else
                mPedal3DropDownList.DropDownListElement.TextBox.BackColor = System.Drawing.SystemColors.Control;

            if (EventId == mInitialPedalFunction[3])
                mPedal4DropDownList.DropDownListElement.TextBox.BackColor = System.Drawing.Color.LightGreen;
            else
                mPedal4DropDownList.DropDownListElement.TextBox.BackColor = System.Drawing.SystemColors.Control;
        }

        /// <summary>
        /// Unplugging or plugging in a device reruns Initialize so the lists and panels match the
        /// hardware now present.
        /// </summary>
        private void ZentevikInputDevice_DeviceDisconnectedEvent()
        {
            Initialize();
        }

        private void ZentevikInputDevice_DeviceConnectedEvent()
        {
            Initialize();
        }

        /// <summary>
        /// Skipped in the designer. At run time the host must assign PersonnelDS first, because
        /// every read and write of stored functions uses it.
        /// </summary>
        private void FootPedalAssignment_Load(object sender, EventArgs e)
        {
            if (DesignerMode.IsDesignerMode == false)
            {
                if (this.PersonnelDS == null)
                    throw new Exception("UserDetailDS cannot be null, pass in your values in code before loading this control");

                Initialize();
            }
        }

        /// <summary>
        /// Chooses among three paths. With at least one foot controller, it reads the pedals, binds
        /// and selects the lists, and shows the panel. With none, current-user mode hides the panel
        /// behind the no-device message, while editing another user still binds and selects all
        /// four lists from configuration.
        /// </summary>
        private void Initialize()
        {
            // With no device control object there is nothing to query, so the count falls back to
            // zero and the no-device path is taken.
            if (ZentevikInputDevice.mSpeechMikeControl != null)
                mNumberOfDevices = ZentevikInputDevice.mSpeechMikeControl.get_NumberOfDevices((int)spmDeviceID.spmFOOT_CONTROLLER);
            else
                mNumberOfDevices = 0;

            if (mNumberOfDevices > 0)
            {
                // Order matters: the pedal flags set here decide which lists BindDropDownLists
                // fills, and a list must be filled before SelectDropDownValues can select a value
                // in it.
                GetPedalFunctions();
                BindDropDownLists();
                SelectDropDownValues();
                ShowPedalContrl();
            }
            else
            {
                if (mSaveToCurrentUser == true)
                    HidePedalControl();
                else
                {
                    BindDropDownLists();
                    SelectDropDownValues();
                }
            }
        }
        private void HidePedalControl()
        {
            pnlPedalFunctions.Enabled = false;
            pnlPedalFunctions.Visible = false;
            pnlNoDevicePresent.Visible = true;
        }

        private void ShowPedalContrl()
        {
            pnlNoDevicePresent.Visible = false;
            pnlPedalFunctions.Enabled = true;
            pnlPedalFunctions.Visible = true;
        }

        private void SelectDropDownValues()
        {
            // Only the first list's disposal is checked before all four lists are touched.
            if (mPedal1DropDownList.IsDisposed)
                return;

            // The stored values are enum names written by the selection handler, so Enum.Parse
            // turns "spmcESTOP" back into spmControlDeviceEvent.spmcESTOP. A stored string
            // matching no name or number makes Enum.Parse throw. mIsLoading is raised around these
            // assignments so the handler does not save them straight back.
            mIsLoading = true;
            mPedal1DropDownList.SelectedValue = Enum.Parse(typeof(spmControlDeviceEvent), Config.GetFootPedalFunction1(mMasterPersonnelDS, mTargetUserKey).CurrentValue);
            mPedal2DropDownList.SelectedValue = Enum.Parse(typeof(spmControlDeviceEvent), Config.GetFootPedalFunction2(mMasterPersonnelDS, mTargetUserKey).CurrentValue);
            mPedal3DropDownList.SelectedValue = Enum.Parse(typeof(spmControlDeviceEvent), Config.GetFootPedalFunction3(mMasterPersonnelDS, mTargetUserKey).CurrentValue);
            mPedal4DropDownList.SelectedValue = Enum.Parse(typeof(spmControlDeviceEvent), Config.GetFootPedalFunction4(mMasterPersonnelDS, mTargetUserKey).CurrentValue);
            mIsLoading = false;
        }

        /// <summary>
        /// Copies the functions read from the device into the lists. mIsLoading is not raised here,
        /// so the selection handler treats each change as a user edit and stores it in the
        /// configuration table.
        /// </summary>
        private void LoadEventsFromPedals()
        {
            mPedal1DropDownList.SelectedValue = mInitialPedalFunction[0];
            mPedal2DropDownList.SelectedValue = mInitialPedalFunction[1];
            mPedal3DropDownList.SelectedValue = mInitialPedalFunction[2];
            mPedal4DropDownList.SelectedValue = mInitialPedalFunction[3];
        }

        /// <summary>
        /// Queries pedals 1 to 4 one at a time, each in its own try block, so a pedal the device
        /// cannot report is marked missing without stopping the others. In current-user mode each
        /// result also enables or disables its list through the PedalNExists setters.
        /// </summary>
        private void GetPedalFunctions()
        {
            try
            {
                ZentevikInputDevice.mSpeechMikeControl.GetFootControlPedalMessage(spmDeviceID.spmFOOT_CONTROLLER, 1, out mInitialPedalFunction[0]);
                Pedal1Exists = true;
            }
            catch
            {
                Pedal1Exists = false;
            }

            try
            {
                ZentevikInputDevice.mSpeechMikeControl.GetFootControlPedalMessage(spmDeviceID.spmFOOT_CONTROLLER, 2, out mInitialPedalFunction[1]);
                Pedal2Exists = true;
            }

            catch
            {
                Pedal2Exists = false;
            }

            try
            {
                ZentevikInputDevice.mSpeechMikeControl.GetFootControlPedalMessage(spmDeviceID.spmFOOT_CONTROLLER, 3, out mInitialPedalFunction[2]);
                Pedal3Exists = true;
            }
            catch
            {
                Pedal3Exists = false;
            }

            try
            {
                ZentevikInputDevice.mSpeechMikeControl.GetFootControlPedalMessage(spmDeviceID.spmFOOT_CONTROLLER, 4, out mInitialPedalFunction[3]);
                Pedal4Exists = true;
            }
            catch
            {
                Pedal4Exists = false;
            }

        }

        /// <summary>
        /// Each list is filled when its pedal exists or when another user's settings are edited. In
        /// current-user mode a missing pedal's list therefore stays unfilled and keeps its earlier
        /// text. mIsLoading is held for the whole method so filling lists saves nothing.
        /// </summary>
        private void BindDropDownLists()
        {
            mIsLoading = true;
            mBindableEnum = GetEnumForBind(typeof(spmControlDeviceEvent));
            BindingHelper BindHelper = new BindingHelper();

            if (mPedal1Exists == true || mSaveToCurrentUser == false)
            {
                BindHelper.PopulateListOnly(mPedal1DropDownList, mBindableEnum);
                // DropDownList style limits the choice to the listed events, and sorting is turned
                // off so entries keep the order GetEnumForBind produced.
                mPedal1DropDownList.DropDownStyle = RadDropDownStyle.DropDownList;
                mPedal1DropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            }

            if (mPedal2Exists == true || mSaveToCurrentUser == false)
            {
                BindHelper.PopulateListOnly(mPedal2DropDownList, new LookupValuesCollection(mBindableEnum));
                mPedal2DropDownList.DropDownStyle = RadDropDownStyle.DropDownList;
                mPedal2DropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            }

            if (mPedal3Exists == true || mSaveToCurrentUser == false)
            {
                BindHelper.PopulateListOnly(mPedal3DropDownList, new LookupValuesCollection(mBindableEnum));
                mPedal3DropDownList.DropDownStyle = RadDropDownStyle.DropDownList;
                mPedal3DropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            }

            if (mPedal4Exists == true || mSaveToCurrentUser == false)
            {
                BindHelper.PopulateListOnly(mPedal4DropDownList, new LookupValuesCollection(mBindableEnum));
                mPedal4DropDownList.DropDownStyle = RadDropDownStyle.DropDownList;
                mPedal4DropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            }

            mIsLoading = false;
        }

        /// <summary>
        /// Builds the choices from the event enum. Names and values are both returned in ascending
        /// value order, so index i pairs a name with its value. Names containing "Released" are
        /// dropped, and of the rest only value 0 and the listed stop, record, rewind and play
        /// events are kept.
        /// </summary>
        private LookupValuesCollection GetEnumForBind(Type enumeration)
        {

            string[] names = Enum.GetNames(enumeration);
            Array values = Enum.GetValues(typeof(spmControlDeviceEvent));

            LookupValuesCollection loookUpValues = new LookupValuesCollection();
            for (int i = 0; i < names.Length; i = i + 1)
            {

                if (!names[i].Contains("Released"))
                {
                    if ((spmControlDeviceEvent)values.GetValue(i) == spmControlDeviceEvent.spmcESTOP ||
                        (spmControlDeviceEvent)values.GetValue(i) == spmControlDeviceEvent.spmcRECORD_START ||
                        (spmControlDeviceEvent)values.GetValue(i) == spmControlDeviceEvent.spmcESTOP_TOGGLE ||
                        (spmControlDeviceEvent)values.GetValue(i) == spmControlDeviceEvent.spmcREWIND_TOGGLE ||
                        (spmControlDeviceEvent)values.GetValue(i) == spmControlDeviceEvent.spmcRECORD_TOGGLE ||
                        (int)((spmControlDeviceEvent)values.GetValue(i)) == 0 ||
                        (spmControlDeviceEvent)values.GetValue(i) == spmControlDeviceEvent.spmcPLAY_START)
                    {
                        LookupEntry entry = new LookupEntry();
                        // The key is the boxed enum value, which is what the lists' SelectedValue
                        // returns and what SelectDropDownValues and LoadEventsFromPedals assign.
                        entry.Key = (values.GetValue(i));
                        // Substring(4) drops the first four characters of the enum name before
                        // translation, so "spmcESTOP" is passed on as "ESTOP".
                        entry.LongDesc = InputDeviceInvocableEvents.TranslateEventToFormatedString(names[i].Substring(4));
                        loookUpValues.Add(entry);
                    }
                }
            }
            return loookUpValues;
        }

        /// <summary>
        /// Pushes choices to the foot controller only in current-user mode, only for pedals the
        /// device reported, and only where a list's value differs from the one read at the last
        /// Initialize. Unchanged pedals cause no device call. The host must call this itself, since
        /// picking a value only updates the configuration table.
        /// </summary>
        public void SavePedalFunctionsToDevice()
        {
            if (mPedal1Exists && (int)mInitialPedalFunction[0] != (int)mPedal1DropDownList.SelectedValue && mSaveToCurrentUser)
            {
                ZentevikInputDevice.mSpeechMikeControl.SetFootControlPedalMessage(spmDeviceID.spmFOOT_CONTROLLER, 1, (spmControlDeviceEvent)mPedal1DropDownList.SelectedValue);
            }
            if (mPedal2Exists && (int)mInitialPedalFunction[1] != (int)mPedal2DropDownList.SelectedValue && mSaveToCurrentUser)
            {
                ZentevikInputDevice.mSpeechMikeControl.SetFootControlPedalMessage(spmDeviceID.spmFOOT_CONTROLLER, 2, (spmControlDeviceEvent)mPedal2DropDownList.SelectedValue);
            }
            if (mPedal3Exists && (int)mInitialPedalFunction[2] != (int)mPedal3DropDownList.SelectedValue && mSaveToCurrentUser)
            {
                ZentevikInputDevice.mSpeechMikeControl.SetFootControlPedalMessage(spmDeviceID.spmFOOT_CONTROLLER, 3, (spmControlDeviceEvent)mPedal3DropDownList.SelectedValue);
            }
            if (mPedal4Exists && (int)mInitialPedalFunction[3] != (int)mPedal4DropDownList.SelectedValue && mSaveToCurrentUser)
            {
                ZentevikInputDevice.mSpeechMikeControl.SetFootControlPedalMessage(spmDeviceID.spmFOOT_CONTROLLER, 4, (spmControlDeviceEvent)mPedal4DropDownList.SelectedValue);
            }
        }
        /// <summary>
        /// Resets the four lists to the functions read from the device at the last Initialize,
        /// which the selection handler then stores.
        /// </summary>
        private void btnGetEventsFromDevice_Click(object sender, EventArgs e)
        {
            LoadEventsFromPedals();
        }

        private void mPedalDropDownList_SelectedValueChanged(object sender, EventArgs e)
        {
            // The handler may be raised by the list control or by its inner element, so the
            // element is resolved for both cases before use.
            Telerik.WinControls.UI.RadDropDownListElement radDropDownListElement = sender as Telerik.WinControls.UI.RadDropDownListElement;
            if (sender is Telerik.WinControls.UI.RadDropDownList)
                radDropDownListElement = (sender as Telerik.WinControls.UI.RadDropDownList).DropDownListElement;

            // Selections made while mIsLoading is set are ignored; only other changes are saved.
            if (mIsLoading == false)
            {
                ValueChangedEventArgs args = e as ValueChangedEventArgs;
                if (args.NewValue != args.OldValue)
                {
                    string Name = (radDropDownListElement.ElementTree.Control as UILib.Controls.RDropDownBox).Name;//we can identify the dropdown by its name
                    // The case strings must match the controls' Name values; a list whose name
                    // matches no case has its changes left unsaved.
                    switch (Name)
                    {
                        case "mPedal1DropDownList":
                            // Calling ToString on the enum value stores its name, such as
                            // "spmcRECORD_TOGGLE", which SelectDropDownValues parses back.
                            Config.SetFootPedalFunction1(mMasterPersonnelDS, mTargetUserKey, mPedal1DropDownList.SelectedValue.ToString());
                            break;
                        case "mPedal2DropDownList":
                            Config.SetFootPedalFunction2(mMasterPersonnelDS, mTargetUserKey, mPedal2DropDownList.SelectedValue.ToString());
                            break;
                        case "mPedal3DropDownList":
                            Config.SetFootPedalFunction3(mMasterPersonnelDS, mTargetUserKey, mPedal3DropDownList.SelectedValue.ToString());
                            break;
                        case "mPedal4DropDownList":
                            Config.SetFootPedalFunction4(mMasterPersonnelDS, mTargetUserKey, mPedal4DropDownList.SelectedValue.ToString());
                            break;
                    }

                }

            }
        }
    }
}
#pragma warning restore CS1591
#pragma warning restore 0618
