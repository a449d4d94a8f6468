/*
 * Gives static per-user get, set and clone access to signing, PACS, theme, worklist and
 * study-display settings held in a caller-supplied user configuration DataTable. Every method
 * follows one pattern. It takes the simple name of a nested class under UserSettings as the key
 * string and passes it, with the table and one or two user keys, to GetUserConfigValue,
 * SetUserConfigValue or CloneUserConfig. Getters wrap the returned string in a new typed setting
 * object by assigning CurrentValue through a ConfigSettingBase reference and casting back. The
 * class keeps no state of its own, so all reads and writes go through the table argument.
 */
using System.Data;

using CommonLib;
using CommonLib.Configuration;

namespace CommonLib.Configuration
{
    public partial class Config
    {
        /// <summary>
        /// Copies this user's PACSShowCommunicationDialog entry to another user through
        /// CloneUserConfig. The source key is passed before the destination key, matching this
        /// method's parameter order, so a call with 5 and 9 copies from user 5 to user 9.
        /// </summary>
        public static void ClonePACSShowCommunicationDialog(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // typeof(...).Name gives the class name without its namespace, here
            // "PACSShowCommunicationDialog". Renaming the nested class changes this key, and with
            // it which stored entry is read or written.
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.PACSShowCommunicationDialog).Name);
        }

        /// <summary>
        /// aSetting is passed to SetUserConfigValue exactly as given, with no parsing or format
        /// check in this method. Any check of the value belongs to the caller or to that helper.
        /// </summary>
        public static void SetPACSShowCommunicationDialog(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PACSShowCommunicationDialog).Name, aSetting);
        }

        /// <summary>
        /// Reads the raw string stored for the user under "PACSServerOverride" and returns it
        /// wrapped in a typed setting object rather than as a bare string.
        /// </summary>
        public static UserSettings.PACSServerOverride GetPACSServerOverride(DataTable aUserConfigTable, int aUserKey)
        {
            // The value from GetUserConfigValue is used unchanged. No null or empty check happens
            // here, so the setting object sees whatever the helper returns.
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PACSServerOverride).Name);
            // The object is built as its concrete type but held through a ConfigSettingBase
            // reference. The assignment on the next line therefore uses the base type's
            // CurrentValue member; if the subclass overrides it, the override still runs.
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.PACSServerOverride();
            setting.CurrentValue = settingValue;
            // This cast cannot fail, because the instance created two lines above is exactly this
            // type. Each call builds a new instance, so two calls never return the same object.
            return (CommonLib.Configuration.UserSettings.PACSServerOverride)setting;
        }

        /// <summary>
        /// Same clone pattern, keyed by "PACSServerOverride". Only that one setting name is handed
        /// to CloneUserConfig; other settings of the two users are passed to no helper by this
        /// call.
        /// </summary>
        public static void ClonePACSServerOverride(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.PACSServerOverride).Name);
        }

        /// <summary>
        /// Writes the override string for one user under the "PACSServerOverride" key. Reading it
        /// back through GetPACSServerOverride uses the same key, so the two methods stay paired as
        /// long as both use this class name.
        /// </summary>
        public static void SetPACSServerOverride(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PACSServerOverride).Name, aSetting);
        }

        /// <summary>
        /// Typed read of the "ExternalResultHighlightEnabled" entry for aUserKey. The flag arrives
        /// as a string and is only stored in CurrentValue here. Any conversion to a boolean happens
        /// in the setting class, not in this method.
        /// </summary>
        public static UserSettings.ExternalResultHighlightEnabled GetExternalResultHighlightEnabled(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ExternalResultHighlightEnabled).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.ExternalResultHighlightEnabled();
            setting.CurrentValue = settingValue;
            // The downcast returns the same object whose CurrentValue was just set, not a copy.
            return (CommonLib.Configuration.UserSettings.ExternalResultHighlightEnabled)setting;
        }

        /// <summary>
        /// The copy from aSrcUserKey to aDstUserKey is keyed by "ExternalResultHighlightEnabled".
        /// The two keys may be equal; this method passes them through without comparing them.
        /// </summary>
        public static void CloneExternalResultHighlightEnabled(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ExternalResultHighlightEnabled).Name);
        }

        /// <summary>
        /// Stores the highlight-enabled value as text. This method accepts any string, including
        /// one that the setting class may later fail to read as a flag.
        /// </summary>
        public static void SetExternalResultHighlightEnabled(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ExternalResultHighlightEnabled).Name, aSetting);
        }

        /// <summary>
        /// Builds an ExternalResultHighlightColor from the stored string. The colour text goes into
        /// CurrentValue unparsed, so the format depends on what the setting class accepts.
        /// </summary>
        public static UserSettings.ExternalResultHighlightColor GetExternalResultHighlightColor(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ExternalResultHighlightColor).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.ExternalResultHighlightColor();
            setting.CurrentValue = settingValue;
            // The cast back to ExternalResultHighlightColor restores the concrete type, so callers
            // can use members defined only on that class.
            return (CommonLib.Configuration.UserSettings.ExternalResultHighlightColor)setting;
        }

        /// <summary>
        /// Clones the colour entry keyed by "ExternalResultHighlightColor" from the source user to
        /// the destination user.
        /// </summary>
        public static void CloneExternalResultHighlightColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ExternalResultHighlightColor).Name);
        }

        /// <summary>
        /// Stores the colour text for the user without changing it. The matching getter hands the
        /// same string to the setting object unchanged.
        /// </summary>
        public static void SetExternalResultHighlightColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ExternalResultHighlightColor).Name, aSetting);
        }

        /// <summary>
        /// Wraps the user's "DefaultSupervisingRadiologist" entry in its typed setting. The stored
        /// string is whatever a setter supplied; this method does not look it up or check it.
        /// </summary>
        public static UserSettings.DefaultSupervisingRadiologist GetDefaultSupervisingRadiologist(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.DefaultSupervisingRadiologist).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.DefaultSupervisingRadiologist();
            setting.CurrentValue = settingValue;
            // Returns the new instance. Callers that change it are only changing this object; this
            // method writes nothing back to the table.
            return (CommonLib.Configuration.UserSettings.DefaultSupervisingRadiologist)setting;
        }

        /// <summary>
        /// Passes the source key, then the destination key, and then the
        /// "DefaultSupervisingRadiologist" key to CloneUserConfig.
        /// </summary>
        public static void CloneDefaultSupervisingRadiologist(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.DefaultSupervisingRadiologist).Name);
        }

        /// <summary>
        /// Saves the default supervising radiologist value as text for aUserKey.
        /// </summary>
        public static void SetDefaultSupervisingRadiologist(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.DefaultSupervisingRadiologist).Name, aSetting);
        }

        /// <summary>
        /// Typed getter for "ShowSupervisorsPendingDictations". The pattern is the same as the
        /// others: read the string, assign CurrentValue, cast back.
        /// </summary>
        public static UserSettings.ShowSupervisorsPendingDictations GetShowSupervisorsPendingDictations(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ShowSupervisorsPendingDictations).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.ShowSupervisorsPendingDictations();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.ShowSupervisorsPendingDictations)setting;
        }

        /// <summary>
        /// Copies the pending-dictations display entry from the source user to the destination
        /// user.
        /// </summary>
        public static void CloneShowSupervisorsPendingDictations(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ShowSupervisorsPendingDictations).Name);
        }

        /// <summary>
        /// Writes the pending-dictations value under the key produced by typeof(...).Name, which is
        /// "ShowSupervisorsPendingDictations".
        /// </summary>
        public static void SetShowSupervisorsPendingDictations(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ShowSupervisorsPendingDictations).Name, aSetting);
        }

        /// <summary>
        /// The key comes from the nested class name UseSupRadsTemp, so the getter, the clone and
        /// the setter for it all address the same stored entry.
        /// </summary>
        public static UserSettings.UseSupRadsTemp GetUseSupRadsTemp(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.UseSupRadsTemp).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.UseSupRadsTemp();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.UseSupRadsTemp)setting;
        }

        /// <summary>
        /// Clones the UseSupRadsTemp entry, with the source key before the destination key.
        /// </summary>
        public static void CloneUseSupRadsTemp(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.UseSupRadsTemp).Name);
        }

        /// <summary>
        /// Stores the UseSupRadsTemp string for one user unchanged.
        /// </summary>
        public static void SetUseSupRadsTemp(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.UseSupRadsTemp).Name, aSetting);
        }

        /// <summary>
        /// Reads the "UseReportRecovery" entry and returns a new UseReportRecovery object whose
        /// CurrentValue holds the raw string.
        /// </summary>
        public static UserSettings.UseReportRecovery GetUseReportRecovery(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.UseReportRecovery).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.UseReportRecovery();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.UseReportRecovery)setting;
        }

        /// <summary>
        /// Copies the report recovery entry to another user.
        /// </summary>
        public static void CloneUseReportRecovery(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.UseReportRecovery).Name);
        }

        /// <summary>
        /// Writes the report recovery value. Changing this entry does not touch any other key in
        /// the table through this method.
        /// </summary>
        public static void SetUseReportRecovery(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.UseReportRecovery).Name, aSetting);
        }

        /// <summary>
        /// Typed read of the "PlaySTATAudio" entry. The name of the key follows the class name
        /// exactly, including its letter case.
        /// </summary>
        public static UserSettings.PlaySTATAudio GetPlaySTATAudio(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PlaySTATAudio).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.PlaySTATAudio();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.PlaySTATAudio)setting;
        }

        /// <summary>
        /// Clones the PlaySTATAudio entry from aSrcUserKey to aDstUserKey.
        /// </summary>
        public static void ClonePlaySTATAudio(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.PlaySTATAudio).Name);
        }

        /// <summary>
        /// Saves the PlaySTATAudio string for the given user.
        /// </summary>
        public static void SetPlaySTATAudio(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PlaySTATAudio).Name, aSetting);
        }

        /// <summary>
        /// Wraps the "UseDictationLayoutForFinalSign" string in its typed setting for the caller.
        /// </summary>
        public static UserSettings.UseDictationLayoutForFinalSign GetUseDictationLayoutForFinalSign(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.UseDictationLayoutForFinalSign).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.UseDictationLayoutForFinalSign();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.UseDictationLayoutForFinalSign)setting;
        }

        /// <summary>
        /// Copies the final-sign layout choice to the destination user through CloneUserConfig.
        /// </summary>
        public static void CloneUseDictationLayoutForFinalSign(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.UseDictationLayoutForFinalSign).Name);
        }

        /// <summary>
        /// Stores the final-sign layout value as given.
        /// </summary>
        public static void SetUseDictationLayoutForFinalSign(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.UseDictationLayoutForFinalSign).Name, aSetting);
        }

        /// <summary>
        /// Typed getter keyed by "UseSupRadsMacros". This key is separate from "UseSupRadsTemp", so
        /// the two entries are read and written on their own.
        /// </summary>
        public static UserSettings.UseSupRadsMacros GetUseSupRadsMacros(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.UseSupRadsMacros).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.UseSupRadsMacros();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.UseSupRadsMacros)setting;
        }

        /// <summary>
        /// Clones only the UseSupRadsMacros entry.
        /// </summary>
        public static void CloneUseSupRadsMacros(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.UseSupRadsMacros).Name);
        }

        /// <summary>
        /// Writes the UseSupRadsMacros value for the user.
        /// </summary>
        public static void SetUseSupRadsMacros(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.UseSupRadsMacros).Name, aSetting);
        }

        /// <summary>
        /// Reads the "UseDarkTheme" entry. For example,
        /// typeof(CommonLib.Configuration.UserSettings.UseDarkTheme).Name gives "UseDarkTheme", and
        /// that string is the key passed with aUserKey.
        /// </summary>
        public static UserSettings.UseDarkTheme GetUseDarkTheme(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.UseDarkTheme).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.UseDarkTheme();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.UseDarkTheme)setting;
        }

        /// <summary>
        /// Copies the dark-theme choice from one user to another.
        /// </summary>
        public static void CloneUseDarkTheme(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.UseDarkTheme).Name);
        }

        /// <summary>
        /// Stores the dark-theme value as text.
        /// </summary>
        public static void SetUseDarkTheme(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.UseDarkTheme).Name, aSetting);
        }

        /// <summary>
        /// Builds a CustomThemeFile setting from the stored string. The path text is neither opened
        /// nor checked here.
        /// </summary>
        public static UserSettings.CustomThemeFile GetCustomThemeFile(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.CustomThemeFile).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.CustomThemeFile();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.CustomThemeFile)setting;
        }

        /// <summary>
        /// Clones the custom theme file entry. The destination user then holds the same text as the
        /// source; no file is copied.
        /// </summary>
        public static void CloneCustomThemeFile(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.CustomThemeFile).Name);
        }

        /// <summary>
        /// Saves the theme file string for the user exactly as supplied.
        /// </summary>
        public static void SetCustomThemeFile(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.CustomThemeFile).Name, aSetting);
        }

        /// <summary>
        /// Typed read of "AllowSignAtLesserLevel". The raw string is assigned unchanged; how it is
        /// read as a permission is up to the setting class.
        /// </summary>
        public static UserSettings.AllowSignAtLesserLevel GetAllowSignAtLesserLevel(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.AllowSignAtLesserLevel).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.AllowSignAtLesserLevel();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.AllowSignAtLesserLevel)setting;
        }

        /// <summary>
        /// Copies the sign-at-lesser-level entry from the source user to the destination user.
        /// </summary>
        public static void CloneAllowSignAtLesserLevel(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.AllowSignAtLesserLevel).Name);
        }

        /// <summary>
        /// Writes the AllowSignAtLesserLevel value. This method applies no extra check to this
        /// entry beyond what it does for any other setting.
        /// </summary>
        public static void SetAllowSignAtLesserLevel(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.AllowSignAtLesserLevel).Name, aSetting);
        }

        /// <summary>
        /// Wraps the "SignSubmitWarning" string in its typed setting.
        /// </summary>
        public static UserSettings.SignSubmitWarning GetSignSubmitWarning(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.SignSubmitWarning).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.SignSubmitWarning();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.SignSubmitWarning)setting;
        }

        /// <summary>
        /// Clones the SignSubmitWarning entry to another user.
        /// </summary>
        public static void CloneSignSubmitWarning(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.SignSubmitWarning).Name);
        }

        /// <summary>
        /// Stores the sign/submit warning value for the user.
        /// </summary>
        public static void SetSignSubmitWarning(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.SignSubmitWarning).Name, aSetting);
        }

        /// <summary>
        /// Typed getter for "ReportingIntegration". The string is stored as-is; this method does
        /// not map it to any integration choice.
        /// </summary>
        public static UserSettings.ReportingIntegration GetReportingIntegration(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportingIntegration).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.ReportingIntegration();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.ReportingIntegration)setting;
        }

        /// <summary>
        /// Copies the reporting integration entry from aSrcUserKey to aDstUserKey.
        /// </summary>
        public static void CloneReportingIntegration(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportingIntegration).Name);
        }

        /// <summary>
        /// Writes the reporting integration string.
        /// </summary>
        public static void SetReportingIntegration(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportingIntegration).Name, aSetting);
        }

        /// <summary>
        /// Reads the "PowerScribeAutofeed" entry into a new typed setting object.
        /// </summary>
        public static UserSettings.PowerScribeAutofeed GetPowerScribeAutofeed(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PowerScribeAutofeed).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.PowerScribeAutofeed();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.PowerScribeAutofeed)setting;
        }

        /// <summary>
        /// Clones the autofeed entry between users.
        /// </summary>
        public static void ClonePowerScribeAutofeed(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.PowerScribeAutofeed).Name);
        }

        /// <summary>
        /// Stores the autofeed value as text.
        /// </summary>
        public static void SetPowerScribeAutofeed(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PowerScribeAutofeed).Name, aSetting);
        }

        /// <summary>
        /// Typed read of "WorklistOvernightMode", following the same read, assign and cast steps as
        /// every other getter.
        /// </summary>
        public static UserSettings.WorklistOvernightMode GetWorklistOvernightMode(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.WorklistOvernightMode).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.WorklistOvernightMode();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.WorklistOvernightMode)setting;
        }

        /// <summary>
        /// Copies the overnight mode entry to the destination user.
        /// </summary>
        public static void CloneWorklistOvernightMode(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.WorklistOvernightMode).Name);
        }

        /// <summary>
        /// Saves the overnight mode string.
        /// </summary>
        public static void SetWorklistOvernightMode(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.WorklistOvernightMode).Name, aSetting);
        }

        /// <summary>
        /// Wraps the "PowerScribeLaunchAtLogin" entry. This key is separate from
        /// "PowerScribeAutofeed", so each is stored on its own.
        /// </summary>
        public static UserSettings.PowerScribeLaunchAtLogin GetPowerScribeLaunchAtLogin(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PowerScribeLaunchAtLogin).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.PowerScribeLaunchAtLogin();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.PowerScribeLaunchAtLogin)setting;
        }

        /// <summary>
        /// Clones the launch-at-login entry.
        /// </summary>
        public static void ClonePowerScribeLaunchAtLogin(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.PowerScribeLaunchAtLogin).Name);
        }

        /// <summary>
        /// Writes the launch-at-login value for one user.
        /// </summary>
        public static void SetPowerScribeLaunchAtLogin(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PowerScribeLaunchAtLogin).Name, aSetting);
        }

        /// <summary>
        /// Typed getter for "SelectCurrentStudyInitially".
        /// </summary>
        public static UserSettings.SelectCurrentStudyInitially GetSelectCurrentStudyInitially(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.SelectCurrentStudyInitially).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.SelectCurrentStudyInitially();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.SelectCurrentStudyInitially)setting;
        }

        /// <summary>
        /// Copies the initial-selection entry to another user.
        /// </summary>
        public static void CloneSelectCurrentStudyInitially(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.SelectCurrentStudyInitially).Name);
        }

        /// <summary>
        /// Stores the initial-selection value as given.
        /// </summary>
        public static void SetSelectCurrentStudyInitially(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.SelectCurrentStudyInitially).Name, aSetting);
        }

        /// <summary>
        /// Reads the current-study border colour string into a CurrentStudyBorderColor setting. It
        /// is keyed apart from the prior-study colour, so the two can differ per user.
        /// </summary>
        public static UserSettings.CurrentStudyBorderColor GetCurrentStudyBorderColor(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.CurrentStudyBorderColor).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.CurrentStudyBorderColor();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.CurrentStudyBorderColor)setting;
        }

        /// <summary>
        /// Clones only the current-study colour entry. The thickness entry is a separate key and
        /// needs its own clone call.
        /// </summary>
        public static void CloneCurrentStudyBorderColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.CurrentStudyBorderColor).Name);
        }

        /// <summary>
        /// Writes the current-study border colour text.
        /// </summary>
        public static void SetCurrentStudyBorderColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.CurrentStudyBorderColor).Name, aSetting);
        }

        /// <summary>
        /// Typed read of "CurrentStudyBorderThickness". The thickness is still a string at this
        /// point, and no numeric range is enforced here.
        /// </summary>
        public static UserSettings.CurrentStudyBorderThickness GetCurrentStudyBorderThickness(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.CurrentStudyBorderThickness).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.CurrentStudyBorderThickness();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.CurrentStudyBorderThickness)setting;
        }

        /// <summary>
        /// Copies the current-study thickness entry between users.
        /// </summary>
        public static void CloneCurrentStudyBorderThickness(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.CurrentStudyBorderThickness).Name);
        }

        /// <summary>
        /// Stores the thickness as text, so a value such as "2" is saved without being parsed into
        /// a number.
        /// </summary>
        public static void SetCurrentStudyBorderThickness(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.CurrentStudyBorderThickness).Name, aSetting);
        }

        /// <summary>
        /// Builds a PriorStudyBorderColor setting from the stored string.
        /// </summary>
        public static UserSettings.PriorStudyBorderColor GetPriorStudyBorderColor(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PriorStudyBorderColor).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.PriorStudyBorderColor();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.PriorStudyBorderColor)setting;
        }

        /// <summary>
        /// Clones the prior-study colour entry.
        /// </summary>
        public static void ClonePriorStudyBorderColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.PriorStudyBorderColor).Name);
        }

        /// <summary>
        /// Saves the prior-study border colour.
        /// </summary>
        public static void SetPriorStudyBorderColor(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PriorStudyBorderColor).Name, aSetting);
        }

        /// <summary>
        /// Reads "PriorStudyBorderThickness" into its typed setting, following the same pattern as
        /// the current-study thickness.
        /// </summary>
        public static UserSettings.PriorStudyBorderThickness GetPriorStudyBorderThickness(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PriorStudyBorderThickness).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.PriorStudyBorderThickness();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.PriorStudyBorderThickness)setting;
        }

        /// <summary>
        /// Copies the prior-study thickness entry from the source user to the destination user.
        /// </summary>
        public static void ClonePriorStudyBorderThickness(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.PriorStudyBorderThickness).Name);
        }

        /// <summary>
        /// Stores the prior-study thickness string unchanged.
        /// </summary>
        public static void SetPriorStudyBorderThickness(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.PriorStudyBorderThickness).Name, aSetting);
        }

        /// <summary>
        /// Typed getter for the filter bar visibility entry, keyed by
        /// "ShowFilterBarInPatientHistory".
        /// </summary>
        public static UserSettings.ShowFilterBarInPatientHistory GetShowFilterBarInPatientHistory(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ShowFilterBarInPatientHistory).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.ShowFilterBarInPatientHistory();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.ShowFilterBarInPatientHistory)setting;
        }

        /// <summary>
        /// Clones the filter bar entry.
        /// </summary>
        public static void CloneShowFilterBarInPatientHistory(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ShowFilterBarInPatientHistory).Name);
        }

        /// <summary>
        /// Writes the filter bar value for the user.
        /// </summary>
        public static void SetShowFilterBarInPatientHistory(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ShowFilterBarInPatientHistory).Name, aSetting);
        }

        /// <summary>
        /// Reads the column header visibility entry. Its key, "ShowColumnHeadersInPatientHistory",
        /// is distinct from the filter bar key, so the two can be set independently.
        /// </summary>
        public static UserSettings.ShowColumnHeadersInPatientHistory GetShowColumnHeadersInPatientHistory(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ShowColumnHeadersInPatientHistory).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.ShowColumnHeadersInPatientHistory();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.ShowColumnHeadersInPatientHistory)setting;
        }

        /// <summary>
        /// Copies the column header entry to another user.
        /// </summary>
        public static void CloneShowColumnHeadersInPatientHistory(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ShowColumnHeadersInPatientHistory).Name);
        }

        /// <summary>
        /// Stores the column header value as given.
        /// </summary>
        public static void SetShowColumnHeadersInPatientHistory(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ShowColumnHeadersInPatientHistory).Name, aSetting);
        }

        /// <summary>
        /// Typed read of the "CurrentStudyBackground" entry. It uses the same steps as the other
        /// getters: look up the string, assign it to CurrentValue, then cast back to the concrete
        /// type.
        /// </summary>
        public static UserSettings.CurrentStudyBackground GetCurrentStudyBackground(DataTable aUserConfigTable, int aUserKey)
        {
            string settingValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.CurrentStudyBackground).Name);
            ConfigSettingBase setting = new CommonLib.Configuration.UserSettings.CurrentStudyBackground();
            setting.CurrentValue = settingValue;
            return (CommonLib.Configuration.UserSettings.CurrentStudyBackground)setting;
        }

    }
}
