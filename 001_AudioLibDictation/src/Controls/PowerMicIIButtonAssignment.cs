/*
 * Lets a user choose, for each of eleven PowerMic II buttons, which function it performs, keeping
 * each choice in Config for the person in mMasterPersonnelDS identified by mTargetUserKey.
 * BindDropDownLists fills every list with the same function set from GetEnumForBind, and
 * SelectDropDownValues then sets each list to the value Config already holds, so binding has to
 * come first for those values to find matching items. Both methods raise mIsLoading while they
 * work, so the shared SelectedValueChanged handler skips the Config writes their own changes would
 * otherwise cause. After loading, each user change goes straight to the matching Config setter,
 * while SaveFunctionsToDevice is a separate call.
 */
using System;
using System.Windows.Forms;
using AudioLib.Dictation.Devices;
using CommonLib.Configuration;
using UILib.Helpers;


namespace AudioLib.Dictation.Controls
{
    /// <summary>
    /// Nuance PowerMic II Button Assignment User Control
    /// </summary>
    public partial class PowerMicIIButtonAssignment : BaseButtonAssignment
    {
        #region Constructor

        /// <summary>
        /// Create instance of <see cref="PowerMicIIButtonAssignment" />
        /// </summary>
        public PowerMicIIButtonAssignment()
        {
            // Builds the label and drop-down rows and wires every drop-down to the one shared
            // change handler.
            InitializeComponent();
        }

        #endregion

        #region Methods

        protected override void SelectDropDownValues()
        {
            // Keeps the handler from writing each value back to Config as it is assigned below.
            mIsLoading = true;

            // Each list is set from the CurrentValue of its own Config getter, and the getter is
            // chosen by the list's button, so swapping a getter here would show one button's
            // setting on another button's row.
            this.mTranscribeDropDownList.SelectedValue = Config.GetNunacePowerMicIITranscribe(this.mMasterPersonnelDS, this.mTargetUserKey).CurrentValue;
            this.mTabBackwardDropDownList.SelectedValue = Config.GetNunacePowerMicIITabBackward(this.mMasterPersonnelDS, this.mTargetUserKey).CurrentValue;
            this.mTabForwardDropDownList.SelectedValue = Config.GetNunacePowerMicIITabForward(this.mMasterPersonnelDS, this.mTargetUserKey).CurrentValue;
            this.mDictateDropDownList.SelectedValue = Config.GetNunacePowerMicIIDictate(this.mMasterPersonnelDS, this.mTargetUserKey).CurrentValue;
            this.mStopPlayDropDownList.SelectedValue = Config.GetNunacePowerMicIIStopPlay(this.mMasterPersonnelDS, this.mTargetUserKey).CurrentValue;
            this.mRewindDropDownList.SelectedValue = Config.GetNunacePowerMicIIRewind(this.mMasterPersonnelDS, this.mTargetUserKey).CurrentValue;
            this.mFastForwardDropDownList.SelectedValue = Config.GetNunacePowerMicIIFastForward(this.mMasterPersonnelDS, this.mTargetUserKey).CurrentValue;
            this.mCustomLeftDropDownList.SelectedValue = Config.GetNunacePowerMicIICustomgLeft(this.mMasterPersonnelDS, this.mTargetUserKey).CurrentValue;
            this.mCustomRightDropDownList.SelectedValue = Config.GetNunacePowerMicIICustomRight(this.mMasterPersonnelDS, this.mTargetUserKey).CurrentValue;
            this.mEnterSelectDropDownList.SelectedValue = Config.GetNunacePowerMicIIEnterSelect(this.mMasterPersonnelDS, this.mTargetUserKey).CurrentValue;
            this.mScanDropDownList.SelectedValue = Config.GetNunacePowerMicIIScan(this.mMasterPersonnelDS, this.mTargetUserKey).CurrentValue;

            // From here on, any SelectedValueChanged is treated as a user edit and saved.
            mIsLoading = false;
        }

        protected override void BindDropDownLists()
        {
            // Populating a list can change its selection, and the flag keeps those changes from
            // reaching Config.
            this.mIsLoading = true;

            //get list of functions
            this.mBindableEnum = GetEnumForBind();

            //now bind to each dropdown
            var helper = new BindingHelper();

            // This list receives mBindableEnum itself, and the ten lists after it each receive
            // their own LookupValuesCollection built from it.
            helper.PopulateListOnly(mCustomLeftDropDownList, this.mBindableEnum);
            // DropDownList style limits input to the listed functions, so the handler only sees
            // values from the bound set.
            this.mCustomLeftDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // SortStyle None keeps the order of the bound collection rather than sorting items by
            // text.
            this.mCustomLeftDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;

            helper.PopulateListOnly(mCustomRightDropDownList, new LookupValuesCollection(this.mBindableEnum));
            this.mCustomRightDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mCustomRightDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;

            helper.PopulateListOnly(mEnterSelectDropDownList, new LookupValuesCollection(this.mBindableEnum));
            this.mEnterSelectDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mEnterSelectDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;

            helper.PopulateListOnly(mScanDropDownList, new LookupValuesCollection(this.mBindableEnum));
            this.mScanDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mScanDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;

            helper.PopulateListOnly(mTranscribeDropDownList, new LookupValuesCollection(this.mBindableEnum));
            this.mTranscribeDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mTranscribeDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;

            helper.PopulateListOnly(mTabBackwardDropDownList, new LookupValuesCollection(this.mBindableEnum));
            this.mTabBackwardDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mTabBackwardDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;

            helper.PopulateListOnly(mRewindDropDownList, new LookupValuesCollection(this.mBindableEnum));
            this.mRewindDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mRewindDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;

            helper.PopulateListOnly(mFastForwardDropDownList, new LookupValuesCollection(this.mBindableEnum));
            this.mFastForwardDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mFastForwardDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;

            helper.PopulateListOnly(mDictateDropDownList, new LookupValuesCollection(this.mBindableEnum));
            this.mDictateDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mDictateDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;

            helper.PopulateListOnly(mStopPlayDropDownList, new LookupValuesCollection(this.mBindableEnum));
            this.mStopPlayDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mStopPlayDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;

            helper.PopulateListOnly(mTabForwardDropDownList, new LookupValuesCollection(this.mBindableEnum));
            this.mTabForwardDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mTabForwardDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;

            // Cleared before SelectDropDownValues runs, which raises the flag again for its own
            // work.
            this.mIsLoading = false;
        }

        /// <summary>
        /// Nothing in this class calls it, so a caller must invoke it when the button functions
        /// should be applied to the device.
        /// </summary>
        public void SaveFunctionsToDevice()
        {
            // Takes no arguments from this control, so it relies on nothing held in its fields.
            NuanceInputDevice.SetUserConfigPowerMicIIButtonFunctions();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// One handler serves all eleven lists and finds out which list changed by reading the
        /// control's Name.
        /// </summary>
        private void mButtonDropDownList_SelectedValueChanged(object sender, EventArgs e)
        {
            // The sender may be the list element or the RadDropDownList control, so both cases are
            // reduced to the element before reading its owning control.
            var drop = sender as Telerik.WinControls.UI.RadDropDownListElement;
            if (sender is Telerik.WinControls.UI.RadDropDownList)
                drop = ((Telerik.WinControls.UI.RadDropDownList)sender).DropDownListElement;

            // While mIsLoading is true, changes come from binding or loading saved values and are
            // not saved.
            if (!mIsLoading)
            {
                var args = e as Telerik.WinControls.UI.Data.ValueChangedEventArgs;
                // A change event that keeps the same value is not written to Config.
                if (args.NewValue != args.OldValue)
                {
                    // Each case string must equal the Name the designer gives a drop-down, so
                    // renaming a control there without changing its case here means its changes
                    // stop being saved.
                    switch ((((UILib.Controls.RDropDownBox)(drop.ElementTree.Control)).Name))
                    {
                        case "mCustomLeftDropDownList":
                            // The value is read from the named field instead of the event args,
                            // and its ToString result is what Config stores for that button.
                            Config.SetNunacePowerMicIICustomgLeft(this.mMasterPersonnelDS, this.mTargetUserKey, this.mCustomLeftDropDownList.SelectedValue.ToString());
                            break;
                        case "mCustomRightDropDownList":
                            Config.SetNunacePowerMicIICustomRight(this.mMasterPersonnelDS, this.mTargetUserKey, this.mCustomRightDropDownList.SelectedValue.ToString());
                            break;
                        case "mEnterSelectDropDownList":
                            Config.SetNunacePowerMicIIEnterSelect(this.mMasterPersonnelDS, this.mTargetUserKey, this.mEnterSelectDropDownList.SelectedValue.ToString());
                            break;
                        case "mScanDropDownList":
                            Config.SetNunacePowerMicIIScan(this.mMasterPersonnelDS, this.mTargetUserKey, this.mScanDropDownList.SelectedValue.ToString());
                            break;
                        case "mTranscribeDropDownList":
                            Config.SetNunacePowerMicIITranscribe(this.mMasterPersonnelDS, this.mTargetUserKey, this.mTranscribeDropDownList.SelectedValue.ToString());
                            break;
                        case "mTabBackwardDropDownList":
                            Config.SetNunacePowerMicIITabBackward(this.mMasterPersonnelDS, this.mTargetUserKey, this.mTabBackwardDropDownList.SelectedValue.ToString());
                            break;
                        case "mRewindDropDownList":
                            Config.SetNunacePowerMicIIRewind(this.mMasterPersonnelDS, this.mTargetUserKey, this.mRewindDropDownList.SelectedValue.ToString());
                            break;
                        case "mFastForwardDropDownList":
                            Config.SetNunacePowerMicIIFastForward(this.mMasterPersonnelDS, this.mTargetUserKey, this.mFastForwardDropDownList.SelectedValue.ToString());
                            break;
                        case "mDictateDropDownList":
                            Config.SetNunacePowerMicIIDictate(this.mMasterPersonnelDS, this.mTargetUserKey, this.mDictateDropDownList.SelectedValue.ToString());
                            break;
                        case "mStopPlayDropDownList":
                            Config.SetNunacePowerMicIIStopPlay(this.mMasterPersonnelDS, this.mTargetUserKey, this.mStopPlayDropDownList.SelectedValue.ToString());
                            break;
                        case "mTabForwardDropDownList":
                            Config.SetNunacePowerMicIITabForward(this.mMasterPersonnelDS, this.mTargetUserKey, this.mTabForwardDropDownList.SelectedValue.ToString());
                            break;
                    }
                }

            }

        }

        #endregion
    }
}
