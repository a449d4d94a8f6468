/*
 * Reads, writes and copies per-user setting values kept in a DataTable that the caller passes in.
 * Most settings have a get, a clone and a set method. Each method turns its setting class into a
 * string key with typeof(...).Name, then passes the table, the user key or keys and that key to
 * GetUserConfigValue, SetUserConfigValue or CloneUserConfig. Getters wrap the value they read in a
 * new instance of the setting class through its CurrentValue. Setters take the value already in
 * string form. These methods keep no state of their own, so a later read sees a write only if both
 * calls use the same table.
 */
using System.Data;
using System.Windows.Forms;
using CommonLib.Configuration.UserSettings;

namespace CommonLib.Configuration
{
    public partial class Config
    {
        /************************/
        #region UI Colors Settings
        /************************/
        #region copy

        public static void CloneCurrentStudyBackground(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // The key is the simple class name. Type.Name leaves out the namespace, so
            // typeof(CurrentStudyBackground).Name yields "CurrentStudyBackground". Renaming the
            // class therefore changes the key and detaches it from values already stored under the
            // old name. Two setting classes with the same name in different namespaces would also
            // share one key.
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CurrentStudyBackground).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// aSetting goes to SetUserConfigValue exactly as given. Nothing in this method parses,
        /// trims or checks it against the setting's type, so the caller must already hold the
        /// string form that readers of this key expect.
        /// </summary>
        public static void SetCurrentStudyBackground(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CurrentStudyBackground).Name, aSetting);
        }

        #endregion


        #region get

        /// <summary>
        /// Builds the result in three steps: look up the stored value for this user under the class
        /// name, create a new SelectedStudyBackground, then put the value in its CurrentValue. A
        /// new object is made on every call, so two calls return distinct instances even when the
        /// stored value is the same.
        /// </summary>
        public static SelectedStudyBackground GetSelectedStudyBackground(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(SelectedStudyBackground);
            // lType serves only for its Name. The key must match the one
            // SetSelectedStudyBackground writes, which uses the same typeof(...).Name expression.
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new SelectedStudyBackground();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        /// <summary>
        /// Both user keys are forwarded in the same order, source then destination, so swapping
        /// them at the call site swaps which user CloneUserConfig treats as the source. Only this
        /// one setting's key is passed, so copying all of a user's settings takes one Clone call
        /// per setting.
        /// </summary>
        public static void CloneSelectedStudyBackground(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(SelectedStudyBackground).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// Writes under the same key that GetSelectedStudyBackground reads. That shared key is what
        /// links a value set here to the object returned there.
        /// </summary>
        public static void SetSelectedStudyBackground(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SelectedStudyBackground).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// The value from GetUserConfigValue is assigned to CurrentValue with no conversion in this
        /// method. The caller therefore receives it in whatever form it has in the table.
        /// </summary>
        public static LoadedInPacsBackground GetLoadedInPacsBackground(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(LoadedInPacsBackground);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new LoadedInPacsBackground();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        /// <summary>
        /// Only one table is passed, so the copy runs between two user keys inside the same
        /// DataTable, never from one table to another.
        /// </summary>
        public static void CloneLoadedInPacsBackground(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(LoadedInPacsBackground).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// Only the user given by aUserKey and the key "LoadedInPacsBackground" are passed on.
        /// Other users and other settings are not named in this call.
        /// </summary>
        public static void SetLoadedInPacsBackground(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(LoadedInPacsBackground).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Unlike the background getters above, this getter assigns CurrentValue through a cast to
        /// ConfigSettingBase.
        /// </summary>
        public static TentativeSigning GetTentativeSigning(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(TentativeSigning);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            // The cast binds the assignment to the CurrentValue declared on ConfigSettingBase. If
            // TentativeSigning hides that member with its own CurrentValue, for example one of
            // another type, the base member is the one written here. Removing the cast would bind
            // to the derived member instead and could change the type the assignment needs.
            var ret = new TentativeSigning();
            ((ConfigSettingBase)ret).CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        /// <summary>
        /// No check compares aSrcUserKey with aDstUserKey here, so equal keys reach CloneUserConfig
        /// like any other pair.
        /// </summary>
        public static void CloneTentativeSigning(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(TentativeSigning).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// The value travels as a string even though GetTentativeSigning returns a typed object. To
        /// store a value taken from that object, the caller must first convert it back to its
        /// string form.
        /// </summary>
        public static void SetTentativeSigning(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(TentativeSigning).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Reads the key "ShowFloatingWindowFormHeaders". As in GetTentativeSigning, the value goes
        /// onto the base-class CurrentValue through the cast, not onto any same-named member of
        /// this class.
        /// </summary>
        public static ShowFloatingWindowFormHeaders GetShowFloatingWindowFormHeaders(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(ShowFloatingWindowFormHeaders);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new ShowFloatingWindowFormHeaders();
            ((ConfigSettingBase)ret).CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        /// <summary>
        /// Copies this key between users. It has no effect on the headers setting of any user other
        /// than aDstUserKey.
        /// </summary>
        public static void CloneShowFloatingWindowFormHeaders(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ShowFloatingWindowFormHeaders).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// Whatever string is passed here is what the header setting's key holds afterward, as far
        /// as this method is concerned. No flag parsing happens in this method.
        /// </summary>
        public static void SetShowFloatingWindowFormHeaders(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ShowFloatingWindowFormHeaders).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Reads the key "AutoSignTime" and hands the value over unparsed. Turning it into a number
        /// or a time is not done in this method.
        /// </summary>
        public static AutoSignTime GetAutoSignTime(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(AutoSignTime);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new AutoSignTime();
            ((ConfigSettingBase)ret).CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        /// <summary>
        /// Copies only the auto-sign key. Other signing-related settings such as TentativeSigning
        /// need their own Clone calls.
        /// </summary>
        public static void CloneAutoSignTime(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(AutoSignTime).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// A numeric or time value must be formatted as a string before this call, because aSetting
        /// is passed through unchanged. For example, a number has to go through ToString() first.
        /// </summary>
        public static void SetAutoSignTime(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(AutoSignTime).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// There is one key, "ListOfTabsToAutoOpen", for the whole setting, so the list is read
        /// here as a single value. Any splitting into items is left to whatever reads CurrentValue.
        /// </summary>
        public static ListOfTabsToAutoOpen GetListOfTabsToAutoOpen(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(ListOfTabsToAutoOpen);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new ListOfTabsToAutoOpen();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        /// <summary>
        /// Works on this one key as a whole. No item-level merging of the list happens in this
        /// method.
        /// </summary>
        public static void CloneListOfTabsToAutoOpen(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ListOfTabsToAutoOpen).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// aSetting is the complete value for the key, and this method takes no single item to add
        /// or remove. Changing one entry therefore means building the full string and passing it
        /// here.
        /// </summary>
        public static void SetListOfTabsToAutoOpen(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ListOfTabsToAutoOpen).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Follows the same single-key list pattern as GetListOfTabsToAutoOpen but under its own
        /// key, so the two lists are read independently.
        /// </summary>
        public static ListOfVisibleCCDASections GetListOfVisibleCCDASections(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(ListOfVisibleCCDASections);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new ListOfVisibleCCDASections();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        /// <summary>
        /// Copies the visible-sections list for one user pair. The tabs list is unaffected and has
        /// its own Clone method.
        /// </summary>
        public static void CloneListOfVisibleCCDASections(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ListOfVisibleCCDASections).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// As with SetListOfTabsToAutoOpen, the full list string goes in one call under this
        /// setting's key.
        /// </summary>
        public static void SetListOfVisibleCCDASections(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ListOfVisibleCCDASections).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Uses the ConfigSettingBase cast when filling the result, like the other flag-style
        /// getters in this file.
        /// </summary>
        public static DoubleClickToMaxAttachments GetDoubleClickToMaxAttachments(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(DoubleClickToMaxAttachments);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new DoubleClickToMaxAttachments();
            ((ConfigSettingBase)ret).CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        /// <summary>
        /// Copies one key. The source and destination keys keep the order the caller gives them.
        /// </summary>
        public static void CloneDoubleClickToMaxAttachments(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DoubleClickToMaxAttachments).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// Writes the raw string under "DoubleClickToMaxAttachments". Callers choose the string
        /// that readers of this flag understand.
        /// </summary>
        public static void SetDoubleClickToMaxAttachments(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DoubleClickToMaxAttachments).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Goes through the cast to ConfigSettingBase, so the value lands on the base CurrentValue
        /// even if this class declares a member of the same name.
        /// </summary>
        public static ShowMemoryUsageWarningIcon GetShowMemoryUsageWarningIcon(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(ShowMemoryUsageWarningIcon);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new ShowMemoryUsageWarningIcon();
            ((ConfigSettingBase)ret).CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneShowMemoryUsageWarningIcon(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ShowMemoryUsageWarningIcon).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// Sets only this user's value for the key. Users copied from this one with
        /// CloneShowMemoryUsageWarningIcon before the change are not touched by this call.
        /// </summary>
        public static void SetShowMemoryUsageWarningIcon(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ShowMemoryUsageWarningIcon).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Reads the sign-button enhancement setting under its own key. The button colors below are
        /// stored under separate keys, so this getter does not read them.
        /// </summary>
        public static VisuallyEnhanceSignButton GetVisuallyEnhanceSignButton(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(VisuallyEnhanceSignButton);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new VisuallyEnhanceSignButton();
            ((ConfigSettingBase)ret).CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneVisuallyEnhanceSignButton(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(VisuallyEnhanceSignButton).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// Changing this setting leaves SignButtonBackColor and SignButtonForeColor as they are,
        /// because each has its own key.
        /// </summary>
        public static void SetVisuallyEnhanceSignButton(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(VisuallyEnhanceSignButton).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// The back and fore colors of the sign button are separate keys, so reading one never
        /// returns the other. Unlike the flag getters, this one assigns CurrentValue without the
        /// base-class cast.
        /// </summary>
        public static SignButtonBackColor GetSignButtonBackColor(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(SignButtonBackColor);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new SignButtonBackColor();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        /// <summary>
        /// Copies only the back color. To move a full color pair to another user, call
        /// CloneSignButtonForeColor as well.
        /// </summary>
        public static void CloneSignButtonBackColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(SignButtonBackColor).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// Setting the back color leaves the key for SignButtonForeColor untouched, so callers that
        /// want a matching pair update both.
        /// </summary>
        public static void SetSignButtonBackColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SignButtonBackColor).Name, aSetting);
        }

        #endregion

        #region get

        public static SignButtonForeColor GetSignButtonForeColor(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(SignButtonForeColor);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new SignButtonForeColor();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneSignButtonForeColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(SignButtonForeColor).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// Writes the fore color only. The color string is stored as given and is not checked here
        /// against the back color.
        /// </summary>
        public static void SetSignButtonForeColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(SignButtonForeColor).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// The key is "MRIMagnetTypepreference", spelled exactly as the class is. Values stored
        /// under any other spelling are not the ones read here.
        /// </summary>
        public static MRIMagnetTypepreference GetMRIMagnetTypepreference(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(MRIMagnetTypepreference);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new MRIMagnetTypepreference();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneMRIMagnetTypepreference(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(MRIMagnetTypepreference).Name);
        }

        #endregion


        #region set
        
        public static void SetMRIMagnetTypepreference(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(MRIMagnetTypepreference).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Reads the header-protection setting and assigns it through the ConfigSettingBase cast,
        /// like the other getters in this file that use the cast.
        /// </summary>
        public static ProtectSectionHeaders GetProtectSectionHeaders(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(ProtectSectionHeaders);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new ProtectSectionHeaders();
            ((ConfigSettingBase)ret).CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneProtectSectionHeaders(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ProtectSectionHeaders).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// Stores the string for this user only. Other users keep their own value unless they are
        /// copied with CloneProtectSectionHeaders.
        /// </summary>
        public static void SetProtectSectionHeaders(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ProtectSectionHeaders).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// The font size comes back unparsed on the base CurrentValue through the cast. Any
        /// conversion to a numeric size is not done in this method.
        /// </summary>
        public static ReportEditorSectionFontSize GetReportEditorSectionFontSize(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(ReportEditorSectionFontSize);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new ReportEditorSectionFontSize();
            ((ConfigSettingBase)ret).CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneReportEditorSectionFontSize(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ReportEditorSectionFontSize).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// A size must be passed in its string form, for example a number already turned into text.
        /// This method forwards it without checking the range.
        /// </summary>
        public static void SetReportEditorSectionFontSize(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReportEditorSectionFontSize).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Each report editor text color in this file has its own class and therefore its own key.
        /// Reading the hidden-text color touches none of the others.
        /// </summary>
        public static ReportEditorHiddenTextColor GetReportEditorHiddenTextColor(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(ReportEditorHiddenTextColor);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new ReportEditorHiddenTextColor();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneReportEditorHiddenTextColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ReportEditorHiddenTextColor).Name);
        }

        #endregion


        #region set
        
        public static void SetReportEditorHiddenTextColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReportEditorHiddenTextColor).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Reads the interactive-text color under its own class-name key, independent of the other
        /// report editor colors.
        /// </summary>
        public static ReportEditorInteractiveTextColor GetReportEditorInteractiveTextColor(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(ReportEditorInteractiveTextColor);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new ReportEditorInteractiveTextColor();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneReportEditorInteractiveTextColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ReportEditorInteractiveTextColor).Name);
        }

        #endregion


        #region set
        
        public static void SetReportEditorInteractiveTextColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReportEditorInteractiveTextColor).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Reads the QA text color the same way, under the key "ReportEditorQATextColor".
        /// </summary>
        public static ReportEditorQATextColor GetReportEditorQATextColor(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(ReportEditorQATextColor);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new ReportEditorQATextColor();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneReportEditorQATextColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ReportEditorQATextColor).Name);
        }

        #endregion


        #region set
        
        public static void SetReportEditorQATextColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReportEditorQATextColor).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Reads the MT text color under the key "ReportEditorMTTextColor", kept separate from the
        /// other report editor colors.
        /// </summary>
        public static ReportEditorMTTextColor GetReportEditorMTTextColor(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(ReportEditorMTTextColor);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new ReportEditorMTTextColor();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneReportEditorMTTextColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ReportEditorMTTextColor).Name);
        }

        #endregion


        #region set
        
        public static void SetReportEditorMTTextColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReportEditorMTTextColor).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Reads the template text color under its own key, with the direct CurrentValue assignment
        /// used by the color getters.
        /// </summary>
        public static ReportEditorTemplateTextColor GetReportEditorTemplateTextColor(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(ReportEditorTemplateTextColor);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new ReportEditorTemplateTextColor();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneReportEditorTemplateTextColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ReportEditorTemplateTextColor).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// Writes the template text color only. To change several report editor colors, call each
        /// matching Set method.
        /// </summary>
        public static void SetReportEditorTemplateTextColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReportEditorTemplateTextColor).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// The voice popup border, background and font colors are three separate keys. Each getter
        /// reads one of them, so a popup's full styling needs three reads.
        /// </summary>
        public static VoicePopupMsgBorderColor GetVoicePopupMsgBorderColor(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(VoicePopupMsgBorderColor);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new VoicePopupMsgBorderColor();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneVoicePopupMsgBorderColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(VoicePopupMsgBorderColor).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// Writes the border color only. The background and font colors keep their stored values.
        /// </summary>
        public static void SetVoicePopupMsgBorderColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(VoicePopupMsgBorderColor).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Reads the popup background color under its own key, independent of the border and font
        /// colors.
        /// </summary>
        public static VoicePopupMsgBackgroundColor GetVoicePopupMsgBackgroundColor(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(VoicePopupMsgBackgroundColor);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new VoicePopupMsgBackgroundColor();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneVoicePopupMsgBackgroundColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(VoicePopupMsgBackgroundColor).Name);
        }

        #endregion


        #region set
        
        public static void SetVoicePopupMsgBackgroundColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(VoicePopupMsgBackgroundColor).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// Reads the popup font color under its own key. No contrast with the background color is
        /// computed here.
        /// </summary>
        public static VoicePopupMsgFontColor GetVoicePopupMsgFontColor(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(VoicePopupMsgFontColor);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new VoicePopupMsgFontColor();
            ret.CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneVoicePopupMsgFontColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(VoicePopupMsgFontColor).Name);
        }

        #endregion


        #region set
        
        public static void SetVoicePopupMsgFontColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(VoicePopupMsgFontColor).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// The display duration goes onto the base CurrentValue through the cast and is not parsed
        /// in this method, so its unit and format depend on whatever reads the object.
        /// </summary>
        public static VoicePopupMsgDisplayDuration GetVoicePopupMsgDisplayDuration(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(VoicePopupMsgDisplayDuration);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new VoicePopupMsgDisplayDuration();
            ((ConfigSettingBase)ret).CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneVoicePopupMsgDisplayDuration(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(VoicePopupMsgDisplayDuration).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// The duration must arrive as a string. Numbers need formatting by the caller because
        /// aSetting is forwarded unchanged.
        /// </summary>
        public static void SetVoicePopupMsgDisplayDuration(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(VoicePopupMsgDisplayDuration).Name, aSetting);
        }

        #endregion

        #region get

        /// <summary>
        /// The fade-out rate uses the same cast-based read as the display duration but its own key,
        /// so the two timing values are stored apart.
        /// </summary>
        public static VoicePopupMsgFadeOutRate GetVoicePopupMsgFadeOutRate(DataTable aUserConfigTable, int aUserKey)
        {
            var lType = typeof(VoicePopupMsgFadeOutRate);
            var lColorValue = GetUserConfigValue(aUserConfigTable, aUserKey, lType.Name);
            var ret = new VoicePopupMsgFadeOutRate();
            ((ConfigSettingBase)ret).CurrentValue = lColorValue;
            return ret;
        }

        #endregion

        #region copy

        public static void CloneVoicePopupMsgFadeOutRate(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(VoicePopupMsgFadeOutRate).Name);
        }

        #endregion


        #region set
        
        /// <summary>
        /// Writes the fade-out rate for one user under "VoicePopupMsgFadeOutRate". The display
        /// duration is a separate key and does not change here.
        /// </summary>
        public static void SetVoicePopupMsgFadeOutRate(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(VoicePopupMsgFadeOutRate).Name, aSetting);
        }

        #endregion


        #endregion

    }
}
