/*
 * Shows one drop-down list per dictation-device button and writes each user choice into the user
 * configuration table through the Config setters. The caller must assign PersonnelDS before the
 * control loads, and may call SetUserKey to choose the user. On load, BindDropDownLists fills
 * every list from one shared lookup built by reflection, then SelectDropDownValues shows the
 * stored values. The mIsLoading flag is raised around both steps so that setting values in code is
 * not written back. After that, each user selection passes through one handler, which picks the
 * matching Config setter from the sending control's Name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Configuration;
using Telerik.WinControls.UI;
using UILib.Controls;
using UILib.Helpers;
using static WCFClient.ServiceReference.UserConfig;
using Telerik.WinControls.UI.Data;

namespace AudioLib.Dictation.Controls
{
  /// <summary>Lets the user assign a function to each Speech Mike button.</summary>
  public partial class SpeechMikeButtonAssignment : UserControl
  {
    /// <summary>We are holding a copy of the master data table for either your local user data configuration or the WCF datatable. This reference is used only in GUI procedures.</summary>
    protected l_user_configDataTable mMasterPersonnelDS;

    /// <summary>The key of the user whose settings are shown and saved.</summary>
    private int mTargetUserKey;

    /// <summary>true while the drop downs are being filled, so value changes are not saved</summary>
    private bool mIsLoading;

    /// <summary>the default list of values for speech mike buttons</summary>
    private UILib.Helpers.LookupValuesCollection mBindableEnum;

    /// <summary>Sets the user key and, outside the designer, selects that user's values when the data table is set.</summary>
    public void SetUserKey(int aUserKey)
    {
      // The key is stored even when values are not refreshed, so a later Load uses it.
      mTargetUserKey = aUserKey;
      // Refreshing needs the data table, so a key set before PersonnelDS is assigned only takes
      // effect at Load.
      if (!DesignerMode.IsDesignerMode && (this.PersonnelDS != null))
      {
        this.SelectDropDownValues();
      }
    }

    /// <summary>
    /// Hidden from the property grid; the table has to be assigned in code before the control
    /// loads.
    /// </summary>
    [Browsable(false)]
    public l_user_configDataTable PersonnelDS
    {
      get { return mMasterPersonnelDS; }
      set { mMasterPersonnelDS = value; }
    }

    private bool mSaveToCurrentUser = true;
    public bool SaveToCurrentUser
    {
      get { return (mSaveToCurrentUser); }
      set 
      { 
        mSaveToCurrentUser = value;
      }
    }


    /// <summary>allows the control to bind initial data, and participate in interaction events.</summary>
    public SpeechMikeButtonAssignment()
    {
      // Only builds the child controls; binding waits for Load, because PersonnelDS is usually
      // assigned after construction.
      InitializeComponent();
    }

    private void SpeechMikeButtonAssignment_Load(object sender, EventArgs e)
    {
      // At design time there is no data table, so the control is left empty instead of throwing.
      if (!DesignerMode.IsDesignerMode)
      {
        if (this.PersonnelDS == null)
        {
          // Failing here makes the missing setup visible at once, instead of letting it surface
          // later as a null table passed to every Config getter.
          throw new System.Exception("UserDetailDS cannot be null, pass in your values in code before loading this control");
        }
        else
        {
          // Runs only when the data table is present, so both binding and selection can read it.
          this.Initialize();
        }
      }
    }

    /// <summary>Listens for drop down list changes and saves them to the user configuration</summary>
    private void mButtonDropDownList_SelectedValueChanged(object sender, EventArgs e)
    {
      Telerik.WinControls.UI.RadDropDownListElement senderAsElement;

      // The event can arrive from a list element or from the list control itself; both are reduced
      // to the element so the code below can reach its selected value and owning control.
      senderAsElement = sender as RadDropDownListElement;
      if (sender is Telerik.WinControls.UI.RadDropDownList)
      {
        senderAsElement = ((Telerik.WinControls.UI.RadDropDownList)sender).DropDownListElement;
      }


      // Values set by BindDropDownLists or SelectDropDownValues arrive here too; the flag stops
      // them from being saved back.
      if (!mIsLoading)
      {
        ValueChangedEventArgs vce;

        vce = e as ValueChangedEventArgs;
        // The values are compared as object references, so equal values held in different objects
        // still pass. Clearing a list leaves SelectedValue null, and that case is not saved.
        if ((object)vce.NewValue != (object)vce.OldValue && senderAsElement.SelectedValue != null)
        {
          // The setter is chosen by the designer Name of the owning control, so renaming a list in
          // the designer silently sends its changes to the default branch.
          switch ((senderAsElement.ElementTree.Control as RDropDownBox).Name)
          {
            case "mFunction1DropDownList":
              // The selected value is saved as its string form, which is the method-name key from
              // GetEnumForBind.
              Config.SetSpeechMikeFunction1(PersonnelDS, mTargetUserKey, this.mFunction1DropDownList.SelectedValue.ToString());
              break;
            case "mFunction2DropDownList":
              Config.SetSpeechMikeFunction2(PersonnelDS, mTargetUserKey, this.mFunction2DropDownList.SelectedValue.ToString());
              break;
            case "mFunction3DropDownList":
              Config.SetSpeechMikeFunction3(PersonnelDS, mTargetUserKey, this.mFunction3DropDownList.SelectedValue.ToString());
              break;
            case "mFunction4DropDownList":
              Config.SetSpeechMikeFunction4(PersonnelDS, mTargetUserKey, this.mFunction4DropDownList.SelectedValue.ToString());
              break;
            case "mEOLDropDownList":
              Config.SetSpeechMikeEOL(PersonnelDS, mTargetUserKey, this.mEOLDropDownList.SelectedValue.ToString());
              break;
            case "mInstrDropDownList":
              Config.SetSpeechMikeInstr(PersonnelDS, mTargetUserKey, this.mInstrDropDownList.SelectedValue.ToString());
              break;
            case "mTriggerDropDownList":
              Config.SetSpeechMikeTrigger(PersonnelDS, mTargetUserKey, this.mTriggerDropDownList.SelectedValue.ToString());
              break;
            case "mRwdDropDownList":
              Config.SetSpeechMikeRWD(PersonnelDS, mTargetUserKey, this.mRwdDropDownList.SelectedValue.ToString());
              break;
            case "mFwdDropDownList":
              Config.SetSpeechMikeFWD(PersonnelDS, mTargetUserKey, this.mFwdDropDownList.SelectedValue.ToString());
              break;
            case "mRecordDropDownList":
              Config.SetSpeechMikeRecord(PersonnelDS, mTargetUserKey, this.mRecordDropDownList.SelectedValue.ToString());
              break;
            case "mPlayDropDownList":
              Config.SetSpeechMikePlay(PersonnelDS, mTargetUserKey, this.mPlayDropDownList.SelectedValue.ToString());
              break;
            case "mInsOvrDropDownList":
              Config.SetSpeechMikeInsOvr(PersonnelDS, mTargetUserKey, this.mInsOvrDropDownList.SelectedValue.ToString());
              break;
            // A list not named in this switch only writes a debug message; its change is not
            // saved.
            default:
              Debug.Write("Invalid button drop down name");
              break;
          }
        }
      }
    }

   

    /// <summary>
    /// The order matters: the lists must hold their items before a stored value can be selected in
    /// them.
    /// </summary>
    private void Initialize()
    {
      this.BindDropDownLists();
      this.SelectDropDownValues();
    }

    private void SelectDropDownValues() 
    {
     
      // Raised so the SelectedValueChanged handler ignores the twelve assignments below.
      this.mIsLoading = true;
      // CurrentValue is the stored key for this user; it is matched against the list item keys, so
      // a key that no longer appears in the lookup does not select any item.
      this.mFunction1DropDownList.SelectedValue = Config.GetSpeechMikeFunction1(PersonnelDS, mTargetUserKey).CurrentValue;     
      this.mFunction2DropDownList.SelectedValue = Config.GetSpeechMikeFunction2(PersonnelDS, mTargetUserKey).CurrentValue;
      this.mFunction3DropDownList.SelectedValue = Config.GetSpeechMikeFunction3(PersonnelDS, mTargetUserKey).CurrentValue;
      this.mFunction4DropDownList.SelectedValue = Config.GetSpeechMikeFunction4(PersonnelDS, mTargetUserKey).CurrentValue;

      this.mEOLDropDownList.SelectedValue = Config.GetSpeechMikeEOL(PersonnelDS, mTargetUserKey).CurrentValue;
      this.mInstrDropDownList.SelectedValue = Config.GetSpeechMikeInstr(PersonnelDS, mTargetUserKey).CurrentValue;
      this.mTriggerDropDownList.SelectedValue = Config.GetSpeechMikeTrigger(PersonnelDS, mTargetUserKey).CurrentValue;

      this.mRwdDropDownList.SelectedValue = Config.GetSpeechMikeRWD(PersonnelDS, mTargetUserKey).CurrentValue;
      this.mFwdDropDownList.SelectedValue = Config.GetSpeechMikeFWD(PersonnelDS, mTargetUserKey).CurrentValue;
      this.mRecordDropDownList.SelectedValue = Config.GetSpeechMikeRecord(PersonnelDS, mTargetUserKey).CurrentValue;
      this.mPlayDropDownList.SelectedValue = Config.GetSpeechMikePlay(PersonnelDS, mTargetUserKey).CurrentValue;
      this.mInsOvrDropDownList.SelectedValue = Config.GetSpeechMikeInsOvr(PersonnelDS, mTargetUserKey).CurrentValue;

      // Cleared only after every list is set; an exception above would leave the flag raised, and
      // later user changes would then not be saved.
      this.mIsLoading = false;
    }

    private void BindDropDownLists()
    {
      // Filling a list can raise SelectedValueChanged, so saving is suspended for the whole
      // binding.
      this.mIsLoading = true;

      // The lookup is built once and kept in mBindableEnum as the source for all twelve lists.
      this.mBindableEnum = this.GetEnumForBind();
      BindingHelper lBindingHelper;

      lBindingHelper = new BindingHelper();
      // Only the first list gets the shared collection itself.
      lBindingHelper.PopulateListOnly(this.mFunction1DropDownList, mBindableEnum);
      this.mFunction1DropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mFunction1DropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

      // Each other list gets its own new collection built from the shared one, so the lists do not
      // all bind to the same collection object.
      lBindingHelper.PopulateListOnly(this.mFunction2DropDownList, new LookupValuesCollection(mBindableEnum));
      this.mFunction2DropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mFunction2DropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

      lBindingHelper.PopulateListOnly(this.mFunction3DropDownList, new LookupValuesCollection(mBindableEnum));
      this.mFunction3DropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mFunction3DropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

      lBindingHelper.PopulateListOnly(this.mFunction4DropDownList, new LookupValuesCollection(mBindableEnum));
      this.mFunction4DropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mFunction4DropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

      lBindingHelper.PopulateListOnly(this.mEOLDropDownList, new LookupValuesCollection(mBindableEnum));
      this.mEOLDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mEOLDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

      lBindingHelper.PopulateListOnly(this.mInstrDropDownList, new LookupValuesCollection(mBindableEnum));
      this.mInstrDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mInstrDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

      lBindingHelper.PopulateListOnly(this.mTriggerDropDownList, new LookupValuesCollection(mBindableEnum));
      this.mTriggerDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mTriggerDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

      lBindingHelper.PopulateListOnly(this.mRwdDropDownList, new LookupValuesCollection(mBindableEnum));
      this.mRwdDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mRwdDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

      lBindingHelper.PopulateListOnly(this.mFwdDropDownList, new LookupValuesCollection(mBindableEnum));
      this.mFwdDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mFwdDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

      lBindingHelper.PopulateListOnly(this.mRecordDropDownList, new LookupValuesCollection(mBindableEnum));
      this.mRecordDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mRecordDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

      lBindingHelper.PopulateListOnly(this.mPlayDropDownList, new LookupValuesCollection(mBindableEnum));
      this.mPlayDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mPlayDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

      lBindingHelper.PopulateListOnly(this.mInsOvrDropDownList, new LookupValuesCollection(mBindableEnum));
      this.mInsOvrDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mInsOvrDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

      this.mIsLoading = false;
    }

    /// <summary>
    /// Builds the selectable functions by reflection over the public static methods declared on two
    /// event classes. Each matching method name becomes an item key, and its label comes from a
    /// LocalizationAttribute or, when there is none, from a formatted version of the name.
    /// </summary>
    private LookupValuesCollection GetEnumForBind() 
    {
      LookupValuesCollection lLookupValuesCollection; 
      MethodInfo[] D_methodList;
      MethodInfo[] A_methodList;

      lLookupValuesCollection = new LookupValuesCollection();

      // DeclaredOnly leaves out inherited static members, so only methods written on these classes
      // are offered.
      D_methodList = typeof(DictationEvents).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
      A_methodList = typeof(ApplicationEvents).GetMethods(
        BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);

      foreach (var m in D_methodList)
      {
        // Both the prefix and the suffix are required: a method named SendPlay is skipped because
        // it does not end with "Event".
        if (m.Name.StartsWith("Send") && m.Name.EndsWith("Event"))
        {
          // Only the first LocalizationAttribute found supplies the label; the key is still the
          // raw method name, because that is what gets stored.
          var localizedNameAttribute = m.GetCustomAttributes(typeof(LocalizationAttribute), false);
          if (localizedNameAttribute.Length > 0)
          {
            lLookupValuesCollection.Add(new LookupEntry
            {
              Key = m.Name,
              LongDesc = (localizedNameAttribute[0] as LocalizationAttribute).LocalizedName
            });
          }
          else
          {
            lLookupValuesCollection.Add(new LookupEntry
            {
              Key = m.Name,
              LongDesc = InputDeviceInvocableEvents.TranslateEventToFormatedString(m.Name)
            });
          }
        }
      }

      // Items from the second class are appended after those of the first, with no check for a key
      // already present, so a name declared in both classes appears twice.
      foreach (var m in A_methodList)
      {
        if (m.Name.StartsWith("Send") && m.Name.EndsWith("Event"))
        {
          var localizedNameAttribute = m.GetCustomAttributes(typeof(LocalizationAttribute), false);
          if (localizedNameAttribute.Length > 0)
          {
            lLookupValuesCollection.Add(new LookupEntry
            {
              Key = m.Name,
              LongDesc = (localizedNameAttribute[0] as LocalizationAttribute).LocalizedName
            });
          }
          else
          {
            lLookupValuesCollection.Add(new LookupEntry
            {
              Key = m.Name,
              LongDesc = InputDeviceInvocableEvents.TranslateEventToFormatedString(m.Name)
            });
          }
        }
      }

      // The order of items here does not set the display order, because every list is set to sort
      // ascending.
      return (lLookupValuesCollection);
    }

    public void SaveFunctionsToDevice()
    {
      // A static call with no arguments; none of this control's fields or selections are passed to
      // it.
      AudioLib.Dictation.Devices.ZentevikInputDevice.SetUserConfigSpeechMikeButtonFunctions();
    }
  }
}
