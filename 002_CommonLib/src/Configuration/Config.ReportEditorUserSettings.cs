/*
 * Reads, writes and copies per-user settings kept in a DataTable, with one Get, Clone and Set
 * method for each setting class in CommonLib.Configuration.UserSettings. Each method names its
 * setting by the simple name of that setting class, taken with typeof(...).Name, and hands the
 * table work to GetUserConfigValue, CloneUserConfig or SetUserConfigValue of Config. Get wraps the
 * raw string it receives in a new instance of the setting class through the CurrentValue property
 * of ConfigSettingBase. Set passes the caller's string on as given, and Clone passes a source and
 * a destination user key. No method here keeps state of its own; every call works only on the
 * table and keys the caller passes in.
 */
using System.Data;

namespace CommonLib.Configuration {
    public partial class Config {
        
        
        /// <summary>
        /// Looks up the stored string for aUserKey under the name "VoicePopupMsgPinX", then builds
        /// a new VoicePopupMsgPinX and sets its CurrentValue to that string. A new instance is made
        /// on every call, and nothing here links it back to the table, so a changed value must be
        /// written with SetVoicePopupMsgPinX.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.VoicePopupMsgPinX GetVoicePopupMsgPinX(DataTable aUserConfigTable, int aUserKey) {
            // typeof(...).Name gives the class name without its namespace, here
            // "VoicePopupMsgPinX", so renaming the setting class changes the string handed to
            // GetUserConfigValue and with it which entry is read.
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.VoicePopupMsgPinX).Name);
            // The local is typed as ConfigSettingBase, so the next line assigns through the base
            // class property; the return cast always succeeds because the object was created as
            // VoicePopupMsgPinX just here.
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.VoicePopupMsgPinX();
            // Whatever string comes back, null included if the lookup yields one, goes to
            // CurrentValue unchanged; this method does no parsing or checking of its own.
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.VoicePopupMsgPinX)(tmpConfig));
        }
        /// <summary>
        /// Forwards both user keys to CloneUserConfig in the order source, then destination, with
        /// "VoicePopupMsgPinX" as the one setting name; swapping the two key arguments here would
        /// reverse which user is copied onto which.
        /// </summary>
        public static void CloneVoicePopupMsgPinX(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.VoicePopupMsgPinX).Name);
        }
        /// <summary>
        /// Hands aSetting on as a raw string under the name "VoicePopupMsgPinX"; unlike the getter,
        /// no setting object is built, so no checking through the setting class happens on this
        /// path and any checking is left to SetUserConfigValue or the caller.
        /// </summary>
        public static void SetVoicePopupMsgPinX(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.VoicePopupMsgPinX).Name, aSetting);
        }
        /// <summary>
        /// Same steps as GetVoicePopupMsgPinX but under the name "VoicePopupMsgPinY"; X and Y are
        /// separate entries, so reading both coordinates takes two lookups, one per call.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.VoicePopupMsgPinY GetVoicePopupMsgPinY(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.VoicePopupMsgPinY).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.VoicePopupMsgPinY();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.VoicePopupMsgPinY)(tmpConfig));
        }
        /// <summary>
        /// Copies only the entry named "VoicePopupMsgPinY" from aSrcUserKey to aDstUserKey; the X
        /// value and the flag each need their own Clone call.
        /// </summary>
        public static void CloneVoicePopupMsgPinY(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.VoicePopupMsgPinY).Name);
        }
        /// <summary>
        /// Writes the Y entry alone; a caller moving the pin sets X and Y with two separate calls,
        /// and nothing here ties the two writes together.
        /// </summary>
        public static void SetVoicePopupMsgPinY(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.VoicePopupMsgPinY).Name, aSetting);
        }
        /// <summary>
        /// Reads the entry named "VoicePopupMsgPinFlag" for aUserKey and returns it wrapped in a
        /// new VoicePopupMsgPinFlag; the string is passed on as found, and what counts as set or
        /// unset is decided by the setting class, not here.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.VoicePopupMsgPinFlag GetVoicePopupMsgPinFlag(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.VoicePopupMsgPinFlag).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.VoicePopupMsgPinFlag();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.VoicePopupMsgPinFlag)(tmpConfig));
        }
        /// <summary>
        /// Forwards the two keys to CloneUserConfig with "VoicePopupMsgPinFlag" as the name, source
        /// before destination as in every Clone method of this class.
        /// </summary>
        public static void CloneVoicePopupMsgPinFlag(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.VoicePopupMsgPinFlag).Name);
        }
        /// <summary>
        /// Takes the flag as a string, not a bool, so the caller supplies the text form that is
        /// stored; this method does not convert or check it.
        /// </summary>
        public static void SetVoicePopupMsgPinFlag(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.VoicePopupMsgPinFlag).Name, aSetting);
        }
        /// <summary>
        /// Reads "ReportEditorNormalTextColor" for aUserKey and returns it wrapped in a new
        /// ReportEditorNormalTextColor; the getter only transfers text, and any reading of it as a
        /// colour happens in the setting class.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorNormalTextColor GetReportEditorNormalTextColor(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorNormalTextColor).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorNormalTextColor();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorNormalTextColor)(tmpConfig));
        }
        /// <summary>
        /// Copies the "ReportEditorNormalTextColor" entry from the source key to the destination
        /// key; when both keys are equal, the same key is passed twice and the result is left to
        /// CloneUserConfig.
        /// </summary>
        public static void CloneReportEditorNormalTextColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorNormalTextColor).Name);
        }
        /// <summary>
        /// Stores aSetting under "ReportEditorNormalTextColor" without building a
        /// ReportEditorNormalTextColor, so a value in a form the getter's class cannot read is not
        /// caught here.
        /// </summary>
        public static void SetReportEditorNormalTextColor(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorNormalTextColor).Name, aSetting);
        }
        /// <summary>
        /// Same read, wrap and cast as the other getters, under the name
        /// "ReportEditorSectionBackgroundColor".
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorSectionBackgroundColor GetReportEditorSectionBackgroundColor(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionBackgroundColor).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorSectionBackgroundColor();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorSectionBackgroundColor)(tmpConfig));
        }
        /// <summary>
        /// Copies the section background colour entry between the two user keys; the colour entries
        /// in this class are each cloned separately.
        /// </summary>
        public static void CloneReportEditorSectionBackgroundColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionBackgroundColor).Name);
        }
        /// <summary>
        /// Writes the raw string for "ReportEditorSectionBackgroundColor"; a caller holding a
        /// ReportEditorSectionBackgroundColor object must turn it back into a string before
        /// calling.
        /// </summary>
        public static void SetReportEditorSectionBackgroundColor(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionBackgroundColor).Name, aSetting);
        }
        /// <summary>
        /// Reads "ReportEditorPlaybackHighlighterColor" and returns a fresh
        /// ReportEditorPlaybackHighlighterColor holding that string; two calls give two distinct
        /// objects even when the stored value has not changed.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorPlaybackHighlighterColor GetReportEditorPlaybackHighlighterColor(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorPlaybackHighlighterColor).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorPlaybackHighlighterColor();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorPlaybackHighlighterColor)(tmpConfig));
        }
        /// <summary>
        /// Forwards to CloneUserConfig with "ReportEditorPlaybackHighlighterColor" as the setting
        /// name.
        /// </summary>
        public static void CloneReportEditorPlaybackHighlighterColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorPlaybackHighlighterColor).Name);
        }
        /// <summary>
        /// Hands the playback highlighter colour to SetUserConfigValue as given.
        /// </summary>
        public static void SetReportEditorPlaybackHighlighterColor(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorPlaybackHighlighterColor).Name, aSetting);
        }
        /// <summary>
        /// Reads the entry named "DictationLocationMarkerColor"; this name has no ReportEditor
        /// prefix, and the stored name is exactly the class name, so a prefix is neither added nor
        /// expected by this method.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.DictationLocationMarkerColor GetDictationLocationMarkerColor(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.DictationLocationMarkerColor).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.DictationLocationMarkerColor();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.DictationLocationMarkerColor)(tmpConfig));
        }
        /// <summary>
        /// Copies "DictationLocationMarkerColor" from aSrcUserKey to aDstUserKey.
        /// </summary>
        public static void CloneDictationLocationMarkerColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.DictationLocationMarkerColor).Name);
        }
        /// <summary>
        /// Stores aSetting under "DictationLocationMarkerColor", a name that differs from the
        /// ReportEditor colour names and so is written as its own entry.
        /// </summary>
        public static void SetDictationLocationMarkerColor(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.DictationLocationMarkerColor).Name, aSetting);
        }
        /// <summary>
        /// Reads "ReportEditorSectionFontColor"; this and "ReportEditorSectionBackgroundColor" are
        /// passed as different names, so each section colour is fetched by its own call.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorSectionFontColor GetReportEditorSectionFontColor(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionFontColor).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorSectionFontColor();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorSectionFontColor)(tmpConfig));
        }
        /// <summary>
        /// Copies the section font colour entry only; the section background colour needs
        /// CloneReportEditorSectionBackgroundColor.
        /// </summary>
        public static void CloneReportEditorSectionFontColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionFontColor).Name);
        }
        /// <summary>
        /// Writes the section font colour string as given.
        /// </summary>
        public static void SetReportEditorSectionFontColor(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionFontColor).Name, aSetting);
        }
        /// <summary>
        /// Reads "ReportEditorFieldBackgroundColor" for aUserKey and wraps it in a new
        /// ReportEditorFieldBackgroundColor, using the same pattern as the section colour getters.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorFieldBackgroundColor GetReportEditorFieldBackgroundColor(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorFieldBackgroundColor).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorFieldBackgroundColor();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorFieldBackgroundColor)(tmpConfig));
        }
        /// <summary>
        /// Forwards the source and destination keys with "ReportEditorFieldBackgroundColor" as the
        /// name.
        /// </summary>
        public static void CloneReportEditorFieldBackgroundColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorFieldBackgroundColor).Name);
        }
        /// <summary>
        /// Stores the field background colour string without checking it.
        /// </summary>
        public static void SetReportEditorFieldBackgroundColor(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorFieldBackgroundColor).Name, aSetting);
        }
        /// <summary>
        /// Reads "ReportEditorContentParagraphMargin"; although the name suggests a number, the
        /// method receives and passes on a string, and any numeric reading belongs to the setting
        /// class.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorContentParagraphMargin GetReportEditorContentParagraphMargin(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorContentParagraphMargin).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorContentParagraphMargin();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorContentParagraphMargin)(tmpConfig));
        }
        /// <summary>
        /// Copies the paragraph margin entry between the two user keys.
        /// </summary>
        public static void CloneReportEditorContentParagraphMargin(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorContentParagraphMargin).Name);
        }
        /// <summary>
        /// Takes the margin as a string, so a number must be turned into text by the caller; no
        /// range is checked here.
        /// </summary>
        public static void SetReportEditorContentParagraphMargin(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorContentParagraphMargin).Name, aSetting);
        }
        /// <summary>
        /// Reads "ReportEditorRadiologistFontColor" and returns it in a new
        /// ReportEditorRadiologistFontColor.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorRadiologistFontColor GetReportEditorRadiologistFontColor(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorRadiologistFontColor).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorRadiologistFontColor();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorRadiologistFontColor)(tmpConfig));
        }
        /// <summary>
        /// Forwards to CloneUserConfig with the name "ReportEditorRadiologistFontColor".
        /// </summary>
        public static void CloneReportEditorRadiologistFontColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorRadiologistFontColor).Name);
        }
        /// <summary>
        /// Writes the raw string for "ReportEditorRadiologistFontColor".
        /// </summary>
        public static void SetReportEditorRadiologistFontColor(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorRadiologistFontColor).Name, aSetting);
        }
        /// <summary>
        /// Reads "ReportEditorSectionValidColor"; this and "ReportEditorSectionInvalidColor" below
        /// are separate names, so each state's colour is read by its own call.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorSectionValidColor GetReportEditorSectionValidColor(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionValidColor).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorSectionValidColor();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorSectionValidColor)(tmpConfig));
        }
        /// <summary>
        /// Copies only the valid colour entry; the invalid colour is cloned by
        /// CloneReportEditorSectionInvalidColor.
        /// </summary>
        public static void CloneReportEditorSectionValidColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionValidColor).Name);
        }
        /// <summary>
        /// Stores the valid colour string as given.
        /// </summary>
        public static void SetReportEditorSectionValidColor(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionValidColor).Name, aSetting);
        }
        /// <summary>
        /// Same read, wrap and cast under the name "ReportEditorSectionInvalidColor".
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorSectionInvalidColor GetReportEditorSectionInvalidColor(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionInvalidColor).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorSectionInvalidColor();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorSectionInvalidColor)(tmpConfig));
        }
        /// <summary>
        /// Forwards the two keys, source first, with "ReportEditorSectionInvalidColor" as the name.
        /// </summary>
        public static void CloneReportEditorSectionInvalidColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionInvalidColor).Name);
        }
        /// <summary>
        /// Writes the invalid colour string without checking it.
        /// </summary>
        public static void SetReportEditorSectionInvalidColor(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionInvalidColor).Name, aSetting);
        }
        /// <summary>
        /// For example, a call with aUserKey 7 asks GetUserConfigValue for the entry named
        /// "ReportEditorBodyFontSize" under key 7, sets that string as CurrentValue of a new
        /// ReportEditorBodyFontSize, and returns it; any reading of the text as a size happens in
        /// the setting class.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorBodyFontSize GetReportEditorBodyFontSize(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorBodyFontSize).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorBodyFontSize();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorBodyFontSize)(tmpConfig));
        }
        /// <summary>
        /// Copies "ReportEditorBodyFontSize" from the source key to the destination key.
        /// </summary>
        public static void CloneReportEditorBodyFontSize(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorBodyFontSize).Name);
        }
        /// <summary>
        /// Takes the font size as a string, so a numeric size must be formatted by the caller
        /// before it is stored.
        /// </summary>
        public static void SetReportEditorBodyFontSize(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorBodyFontSize).Name, aSetting);
        }
        /// <summary>
        /// Reads "ReportEditorBodyFontColor" for aUserKey and returns a new
        /// ReportEditorBodyFontColor holding it.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorBodyFontColor GetReportEditorBodyFontColor(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorBodyFontColor).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorBodyFontColor();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorBodyFontColor)(tmpConfig));
        }
        /// <summary>
        /// Forwards to CloneUserConfig with the body font colour name.
        /// </summary>
        public static void CloneReportEditorBodyFontColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorBodyFontColor).Name);
        }
        /// <summary>
        /// Stores the body font colour string as given.
        /// </summary>
        public static void SetReportEditorBodyFontColor(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorBodyFontColor).Name, aSetting);
        }
        /// <summary>
        /// Reads "ReportEditorBodyBackgroundColor"; the body background and body font colours are
        /// separate names and are read by separate calls.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorBodyBackgroundColor GetReportEditorBodyBackgroundColor(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorBodyBackgroundColor).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorBodyBackgroundColor();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorBodyBackgroundColor)(tmpConfig));
        }
        /// <summary>
        /// Copies the body background colour entry between the two keys.
        /// </summary>
        public static void CloneReportEditorBodyBackgroundColor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorBodyBackgroundColor).Name);
        }
        /// <summary>
        /// Writes the body background colour string unchanged.
        /// </summary>
        public static void SetReportEditorBodyBackgroundColor(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorBodyBackgroundColor).Name, aSetting);
        }
        /// <summary>
        /// Reads "ReportEditorSectionUnderline" and wraps it in a new ReportEditorSectionUnderline;
        /// the on or off text is passed on as found, and this method reads nothing from it.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorSectionUnderline GetReportEditorSectionUnderline(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionUnderline).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorSectionUnderline();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorSectionUnderline)(tmpConfig));
        }
        /// <summary>
        /// Forwards the keys with "ReportEditorSectionUnderline" as the name.
        /// </summary>
        public static void CloneReportEditorSectionUnderline(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionUnderline).Name);
        }
        /// <summary>
        /// Stores the underline setting as the string the caller gives, not as a bool.
        /// </summary>
        public static void SetReportEditorSectionUnderline(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorSectionUnderline).Name, aSetting);
        }
        /// <summary>
        /// Reads "ReportEditorShowTools" for aUserKey and returns it in a new
        /// ReportEditorShowTools.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorShowTools GetReportEditorShowTools(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorShowTools).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorShowTools();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorShowTools)(tmpConfig));
        }
        /// <summary>
        /// Copies the "ReportEditorShowTools" entry from source to destination.
        /// </summary>
        public static void CloneReportEditorShowTools(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorShowTools).Name);
        }
        /// <summary>
        /// Writes the show-tools string as given.
        /// </summary>
        public static void SetReportEditorShowTools(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorShowTools).Name, aSetting);
        }
        /// <summary>
        /// Reads "ReportEditorShowOutOfFocusCursor" and returns a fresh
        /// ReportEditorShowOutOfFocusCursor holding that string.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ReportEditorShowOutOfFocusCursor GetReportEditorShowOutOfFocusCursor(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorShowOutOfFocusCursor).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ReportEditorShowOutOfFocusCursor();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ReportEditorShowOutOfFocusCursor)(tmpConfig));
        }
        /// <summary>
        /// Forwards to CloneUserConfig with the out-of-focus cursor name.
        /// </summary>
        public static void CloneReportEditorShowOutOfFocusCursor(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorShowOutOfFocusCursor).Name);
        }
        /// <summary>
        /// Stores the out-of-focus cursor string without checking it.
        /// </summary>
        public static void SetReportEditorShowOutOfFocusCursor(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ReportEditorShowOutOfFocusCursor).Name, aSetting);
        }
        /// <summary>
        /// Reads "OpenAtEndOfDictation" for aUserKey; like DictationLocationMarkerColor, this name
        /// has no ReportEditor prefix and is used exactly as the class name.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.OpenAtEndOfDictation GetOpenAtEndOfDictation(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.OpenAtEndOfDictation).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.OpenAtEndOfDictation();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.OpenAtEndOfDictation)(tmpConfig));
        }
        /// <summary>
        /// Copies the "OpenAtEndOfDictation" entry between the two user keys.
        /// </summary>
        public static void CloneOpenAtEndOfDictation(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.OpenAtEndOfDictation).Name);
        }
        /// <summary>
        /// Writes the OpenAtEndOfDictation string as given.
        /// </summary>
        public static void SetOpenAtEndOfDictation(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.OpenAtEndOfDictation).Name, aSetting);
        }
        /// <summary>
        /// Reads "ShowNativeEditorForReadOnly" and returns it wrapped in a new
        /// ShowNativeEditorForReadOnly.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.ShowNativeEditorForReadOnly GetShowNativeEditorForReadOnly(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ShowNativeEditorForReadOnly).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.ShowNativeEditorForReadOnly();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.ShowNativeEditorForReadOnly)(tmpConfig));
        }
        /// <summary>
        /// Forwards the keys with "ShowNativeEditorForReadOnly" as the setting name.
        /// </summary>
        public static void CloneShowNativeEditorForReadOnly(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.ShowNativeEditorForReadOnly).Name);
        }
        /// <summary>
        /// Stores the ShowNativeEditorForReadOnly string unchanged.
        /// </summary>
        public static void SetShowNativeEditorForReadOnly(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.ShowNativeEditorForReadOnly).Name, aSetting);
        }
        /// <summary>
        /// Reads "WLUserRISFontSize"; this and "UserRISFontSize" below are passed as different
        /// names, so setting one does not change what the other getter asks for.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.WLUserRISFontSize GetWLUserRISFontSize(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.WLUserRISFontSize).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.WLUserRISFontSize();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.WLUserRISFontSize)(tmpConfig));
        }
        /// <summary>
        /// Copies only "WLUserRISFontSize"; cloning "UserRISFontSize" takes its own call.
        /// </summary>
        public static void CloneWLUserRISFontSize(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.WLUserRISFontSize).Name);
        }
        /// <summary>
        /// Takes this font size as a string, so the caller formats any number first; no range is
        /// checked here.
        /// </summary>
        public static void SetWLUserRISFontSize(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.WLUserRISFontSize).Name, aSetting);
        }
        /// <summary>
        /// Same read, wrap and cast under the name "UserRISFontSize".
        /// </summary>
        public static CommonLib.Configuration.UserSettings.UserRISFontSize GetUserRISFontSize(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.UserRISFontSize).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.UserRISFontSize();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.UserRISFontSize)(tmpConfig));
        }
        /// <summary>
        /// Forwards source and destination keys with "UserRISFontSize" as the name.
        /// </summary>
        public static void CloneUserRISFontSize(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.UserRISFontSize).Name);
        }
        /// <summary>
        /// Writes the UserRISFontSize string as given.
        /// </summary>
        public static void SetUserRISFontSize(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.UserRISFontSize).Name, aSetting);
        }
        /// <summary>
        /// Reads "AutomaticSpellChecking" for aUserKey and returns a new AutomaticSpellChecking
        /// whose CurrentValue is the string found.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.AutomaticSpellChecking GetAutomaticSpellChecking(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.AutomaticSpellChecking).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.AutomaticSpellChecking();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.AutomaticSpellChecking)(tmpConfig));
        }
        /// <summary>
        /// Copies the "AutomaticSpellChecking" entry from the source key to the destination key.
        /// </summary>
        public static void CloneAutomaticSpellChecking(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.AutomaticSpellChecking).Name);
        }
        /// <summary>
        /// Stores the spell-checking setting as the caller's string, with no conversion.
        /// </summary>
        public static void SetAutomaticSpellChecking(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.AutomaticSpellChecking).Name, aSetting);
        }
        /// <summary>
        /// Reads "NotificationSTATPendingSignature" and returns it in a new
        /// NotificationSTATPendingSignature, through the same steps as every other getter in this
        /// class.
        /// </summary>
        public static CommonLib.Configuration.UserSettings.NotificationSTATPendingSignature GetNotificationSTATPendingSignature(DataTable aUserConfigTable, int aUserKey) {
            string tmpSetting = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.NotificationSTATPendingSignature).Name);
            ConfigSettingBase tmpConfig = new CommonLib.Configuration.UserSettings.NotificationSTATPendingSignature();
            tmpConfig.CurrentValue = tmpSetting;
            return ((CommonLib.Configuration.UserSettings.NotificationSTATPendingSignature)(tmpConfig));
        }
        /// <summary>
        /// Forwards the two keys, source before destination, with
        /// "NotificationSTATPendingSignature" as the name.
        /// </summary>
        public static void CloneNotificationSTATPendingSignature(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey) {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CommonLib.Configuration.UserSettings.NotificationSTATPendingSignature).Name);
        }
        /// <summary>
        /// Writes the NotificationSTATPendingSignature string as given, with no checking through
        /// the setting class.
        /// </summary>
        public static void SetNotificationSTATPendingSignature(DataTable aUserConfigTable, int aUserKey, string aSetting) {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CommonLib.Configuration.UserSettings.NotificationSTATPendingSignature).Name, aSetting);
        }
    }
}
