/*
 * Gives per-user read, copy and write access to a set of notification, dictation, editor and audio
 * settings held in a DataTable that the caller supplies, with one Get, Clone and Set method per
 * setting. Each setting is keyed by the simple name of its nested UserSettings type, taken from
 * typeof(...).Name, and that string goes to the helpers GetUserConfigValue, CloneUserConfig and
 * SetUserConfigValue along with the user key or keys. Get methods wrap the stored string in a new
 * setting object through CurrentValue, Set methods write a raw string, and Clone methods copy one
 * user's entry to another user. The passed table is the only state these methods share; none of
 * them keeps anything between calls.
 */
using System.Data;

namespace CommonLib.Configuration
{
    public partial class Config
    {
        /// <summary>
        /// Reads the stored string for this user and setting, then returns a new
        /// NotificationPendingBiopsy whose CurrentValue holds it. Each call builds a separate
        /// object, and nothing here refreshes an earlier result after a later Set.
        /// </summary>
        public static UserSettings.NotificationPendingBiopsy GetNotificationPendingBiopsy(DataTable aUserConfigTable, int aUserKey)
        {
            // typeof(...).Name gives only the simple class name, "NotificationPendingBiopsy", with
            // neither namespace nor the enclosing UserSettings, so renaming the nested class
            // changes the key used for every lookup.
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationPendingBiopsy).Name);
            // The object is created empty and then filled through its ConfigSettingBase view. The
            // string from the table is passed on with no parsing, default or null check, so
            // reading its meaning is left to the setting type.
            UserSettings.NotificationPendingBiopsy result = new UserSettings.NotificationPendingBiopsy();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies this setting from one user to another. For example, source 5 and destination 9
        /// call CloneUserConfig with (table, 5, 9, "NotificationPendingBiopsy"); what happens to an
        /// entry the destination already has is decided there.
        /// </summary>
        public static void CloneNotificationPendingBiopsy(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.NotificationPendingBiopsy).Name);
        }

        /// <summary>
        /// Writes aSetting exactly as given, with no check that the setting type accepts it, so the
        /// caller must pass the format that the matching Get's object expects.
        /// </summary>
        public static void SetNotificationPendingBiopsy(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationPendingBiopsy).Name, aSetting);
        }

        /// <summary>
        /// Same read pattern keyed by "NotificationSuspendedExams"; whatever GetUserConfigValue
        /// returns for a user with no entry is what ends up in CurrentValue.
        /// </summary>
        public static UserSettings.NotificationSuspendedExams GetNotificationSuspendedExams(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationSuspendedExams).Name);
            UserSettings.NotificationSuspendedExams result = new UserSettings.NotificationSuspendedExams();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// The source and destination keys are passed in that order; swapping them would copy the
        /// destination user's value over the source user's.
        /// </summary>
        public static void CloneNotificationSuspendedExams(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.NotificationSuspendedExams).Name);
        }

        /// <summary>
        /// The stored key is "NotificationSuspendedExams"; a matching read happens only through
        /// GetNotificationSuspendedExams, which builds its key the same way.
        /// </summary>
        public static void SetNotificationSuspendedExams(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationSuspendedExams).Name, aSetting);
        }

        /// <summary>
        /// Returns a fresh NotificationOutstandingExams for the user; the table is only read here,
        /// never changed.
        /// </summary>
        public static UserSettings.NotificationOutstandingExams GetNotificationOutstandingExams(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationOutstandingExams).Name);
            UserSettings.NotificationOutstandingExams result = new UserSettings.NotificationOutstandingExams();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies only the "NotificationOutstandingExams" entry; other settings of the source user
        /// are left to their own Clone methods.
        /// </summary>
        public static void CloneNotificationOutstandingExams(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.NotificationOutstandingExams).Name);
        }

        /// <summary>
        /// The user key and setting name together pick the entry that SetUserConfigValue writes.
        /// </summary>
        public static void SetNotificationOutstandingExams(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationOutstandingExams).Name, aSetting);
        }

        /// <summary>
        /// Reads the pending-signature setting. It is stored under its own key, separate from the
        /// ...Login and ...Count settings that follow, so each of the three is read and written on
        /// its own.
        /// </summary>
        public static UserSettings.NotificationPendingSignature GetNotificationPendingSignature(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationPendingSignature).Name);
            UserSettings.NotificationPendingSignature result = new UserSettings.NotificationPendingSignature();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies "NotificationPendingSignature" only; copying a user's whole pending-signature
        /// group takes this call plus the Login and Count clone calls.
        /// </summary>
        public static void CloneNotificationPendingSignature(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.NotificationPendingSignature).Name);
        }

        /// <summary>
        /// Writes the raw string under "NotificationPendingSignature".
        /// </summary>
        public static void SetNotificationPendingSignature(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationPendingSignature).Name, aSetting);
        }

        /// <summary>
        /// Key "NotificationPendingSignatureLogin" comes from the class name, so it differs from
        /// the plain pending-signature key even though the names share a prefix.
        /// </summary>
        public static UserSettings.NotificationPendingSignatureLogin GetNotificationPendingSignatureLogin(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationPendingSignatureLogin).Name);
            UserSettings.NotificationPendingSignatureLogin result = new UserSettings.NotificationPendingSignatureLogin();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies this one entry between the two user keys through CloneUserConfig.
        /// </summary>
        public static void CloneNotificationPendingSignatureLogin(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.NotificationPendingSignatureLogin).Name);
        }

        /// <summary>
        /// No conversion of aSetting happens here; the string goes to SetUserConfigValue unchanged.
        /// </summary>
        public static void SetNotificationPendingSignatureLogin(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationPendingSignatureLogin).Name, aSetting);
        }

        /// <summary>
        /// Reads the count setting as a string. Any numeric reading of it would be done by
        /// NotificationPendingSignatureCount, since this method only stores the text in
        /// CurrentValue.
        /// </summary>
        public static UserSettings.NotificationPendingSignatureCount GetNotificationPendingSignatureCount(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationPendingSignatureCount).Name);
            UserSettings.NotificationPendingSignatureCount result = new UserSettings.NotificationPendingSignatureCount();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies "NotificationPendingSignatureCount" from the source user to the destination user.
        /// </summary>
        public static void CloneNotificationPendingSignatureCount(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.NotificationPendingSignatureCount).Name);
        }

        /// <summary>
        /// A number must already be in string form here; for example a count of 10 would be passed
        /// as "10", and no range check happens in this method.
        /// </summary>
        public static void SetNotificationPendingSignatureCount(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationPendingSignatureCount).Name, aSetting);
        }

        /// <summary>
        /// Reads the timeout as the raw stored string and wraps it in a new NotificationTimeout;
        /// units and limits are not applied here.
        /// </summary>
        public static UserSettings.NotificationTimeout GetNotificationTimeout(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationTimeout).Name);
            UserSettings.NotificationTimeout result = new UserSettings.NotificationTimeout();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies the timeout entry under key "NotificationTimeout".
        /// </summary>
        public static void CloneNotificationTimeout(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.NotificationTimeout).Name);
        }

        /// <summary>
        /// Writes the timeout text as given, with no range or unit check.
        /// </summary>
        public static void SetNotificationTimeout(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.NotificationTimeout).Name, aSetting);
        }

        /// <summary>
        /// Same read pattern, keyed by the full class name "BringEditorToFrontWhenDraftIsReceived".
        /// </summary>
        public static UserSettings.BringEditorToFrontWhenDraftIsReceived GetBringEditorToFrontWhenDraftIsReceived(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.BringEditorToFrontWhenDraftIsReceived).Name);
            UserSettings.BringEditorToFrontWhenDraftIsReceived result = new UserSettings.BringEditorToFrontWhenDraftIsReceived();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies this editor setting between the two user keys.
        /// </summary>
        public static void CloneBringEditorToFrontWhenDraftIsReceived(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.BringEditorToFrontWhenDraftIsReceived).Name);
        }

        /// <summary>
        /// Stores the string under "BringEditorToFrontWhenDraftIsReceived".
        /// </summary>
        public static void SetBringEditorToFrontWhenDraftIsReceived(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.BringEditorToFrontWhenDraftIsReceived).Name, aSetting);
        }

        /// <summary>
        /// Reads the threshold as text; turning it into a number and any bounds are left to
        /// ConfidenceHighlightingThreshold.
        /// </summary>
        public static UserSettings.ConfidenceHighlightingThreshold GetConfidenceHighlightingThreshold(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.ConfidenceHighlightingThreshold).Name);
            UserSettings.ConfidenceHighlightingThreshold result = new UserSettings.ConfidenceHighlightingThreshold();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies the threshold entry from source user to destination user.
        /// </summary>
        public static void CloneConfidenceHighlightingThreshold(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.ConfidenceHighlightingThreshold).Name);
        }

        /// <summary>
        /// No numeric validation is done; a value outside the range the setting class expects is
        /// stored as given.
        /// </summary>
        public static void SetConfidenceHighlightingThreshold(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.ConfidenceHighlightingThreshold).Name, aSetting);
        }

        /// <summary>
        /// The key is "DisplayTemplateDuringDication", spelled as the class name is, so the stored
        /// key and the class name must stay identical.
        /// </summary>
        public static UserSettings.DisplayTemplateDuringDication GetDisplayTemplateDuringDication(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.DisplayTemplateDuringDication).Name);
            UserSettings.DisplayTemplateDuringDication result = new UserSettings.DisplayTemplateDuringDication();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies this template-display entry using the same class-derived key.
        /// </summary>
        public static void CloneDisplayTemplateDuringDication(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.DisplayTemplateDuringDication).Name);
        }

        /// <summary>
        /// Writes under "DisplayTemplateDuringDication" for the given user.
        /// </summary>
        public static void SetDisplayTemplateDuringDication(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.DisplayTemplateDuringDication).Name, aSetting);
        }

        /// <summary>
        /// Reads the hold-to-record setting for the user into a new HoldButtonToRecord.
        /// </summary>
        public static UserSettings.HoldButtonToRecord GetHoldButtonToRecord(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.HoldButtonToRecord).Name);
            UserSettings.HoldButtonToRecord result = new UserSettings.HoldButtonToRecord();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies "HoldButtonToRecord" from the source user key to the destination user key.
        /// </summary>
        public static void CloneHoldButtonToRecord(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.HoldButtonToRecord).Name);
        }

        /// <summary>
        /// Writes the raw text for this user's hold-to-record setting.
        /// </summary>
        public static void SetHoldButtonToRecord(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.HoldButtonToRecord).Name, aSetting);
        }

        /// <summary>
        /// Reads the submission mode; the returned object is built the same way as the others apart
        /// from how CurrentValue is assigned below.
        /// </summary>
        public static UserSettings.AudioSubmissionMode GetAudioSubmissionMode(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.AudioSubmissionMode).Name);
            UserSettings.AudioSubmissionMode result = new UserSettings.AudioSubmissionMode();
            // Unlike most Get methods in this class, the value is assigned through
            // AudioSubmissionMode's own type instead of a ConfigSettingBase cast, so if that class
            // declares its own CurrentValue, that member is the one set.
            result.CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies the "AudioSubmissionMode" entry between users.
        /// </summary>
        public static void CloneAudioSubmissionMode(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.AudioSubmissionMode).Name);
        }

        /// <summary>
        /// Writes the mode string as given; the writing side does not differ from the other
        /// settings even though the reading side does.
        /// </summary>
        public static void SetAudioSubmissionMode(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.AudioSubmissionMode).Name, aSetting);
        }

        /// <summary>
        /// Reads the tooltip setting for the user under key "ShowReportFieldToolTips".
        /// </summary>
        public static UserSettings.ShowReportFieldToolTips GetShowReportFieldToolTips(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.ShowReportFieldToolTips).Name);
            UserSettings.ShowReportFieldToolTips result = new UserSettings.ShowReportFieldToolTips();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies the tooltip entry from source to destination user.
        /// </summary>
        public static void CloneShowReportFieldToolTips(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.ShowReportFieldToolTips).Name);
        }

        /// <summary>
        /// Stores aSetting unchanged for this user.
        /// </summary>
        public static void SetShowReportFieldToolTips(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.ShowReportFieldToolTips).Name, aSetting);
        }

        /// <summary>
        /// Wraps the stored "ShowAllowableSections" string in a new setting object.
        /// </summary>
        public static UserSettings.ShowAllowableSections GetShowAllowableSections(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.ShowAllowableSections).Name);
            UserSettings.ShowAllowableSections result = new UserSettings.ShowAllowableSections();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies this entry; the other users in the table are not named in the call.
        /// </summary>
        public static void CloneShowAllowableSections(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.ShowAllowableSections).Name);
        }

        public static void SetShowAllowableSections(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.ShowAllowableSections).Name, aSetting);
        }

        /// <summary>
        /// Reads "OptimizePlayback" for the user into a new OptimizePlayback object.
        /// </summary>
        public static UserSettings.OptimizePlayback GetOptimizePlayback(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.OptimizePlayback).Name);
            UserSettings.OptimizePlayback result = new UserSettings.OptimizePlayback();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies the playback-optimisation entry between the two user keys.
        /// </summary>
        public static void CloneOptimizePlayback(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.OptimizePlayback).Name);
        }

        public static void SetOptimizePlayback(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.OptimizePlayback).Name, aSetting);
        }

        /// <summary>
        /// Reads the paragraph-break setting under key "EmptyLineAtParagraphBreak".
        /// </summary>
        public static UserSettings.EmptyLineAtParagraphBreak GetEmptyLineAtParagraphBreak(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.EmptyLineAtParagraphBreak).Name);
            UserSettings.EmptyLineAtParagraphBreak result = new UserSettings.EmptyLineAtParagraphBreak();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies this formatting entry from source user to destination user.
        /// </summary>
        public static void CloneEmptyLineAtParagraphBreak(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.EmptyLineAtParagraphBreak).Name);
        }

        public static void SetEmptyLineAtParagraphBreak(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.EmptyLineAtParagraphBreak).Name, aSetting);
        }

        /// <summary>
        /// Reads the text-expander setting; like AudioSubmissionMode, its value is assigned without
        /// the base-class cast.
        /// </summary>
        public static UserSettings.TextExpander GetTextExpander(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.TextExpander).Name);
            UserSettings.TextExpander result = new UserSettings.TextExpander();
            // The assignment binds to the CurrentValue visible on TextExpander itself, which is
            // the ConfigSettingBase member only if TextExpander does not declare its own.
            result.CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies the "TextExpander" entry between users.
        /// </summary>
        public static void CloneTextExpander(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.TextExpander).Name);
        }

        /// <summary>
        /// Writes the text-expander string as given.
        /// </summary>
        public static void SetTextExpander(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.TextExpander).Name, aSetting);
        }

        /// <summary>
        /// Reads the field-bracket setting under key "MaintainFieldBrackets".
        /// </summary>
        public static UserSettings.MaintainFieldBrackets GetMaintainFieldBrackets(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.MaintainFieldBrackets).Name);
            UserSettings.MaintainFieldBrackets result = new UserSettings.MaintainFieldBrackets();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies this editor setting from the source user key to the destination user key.
        /// </summary>
        public static void CloneMaintainFieldBrackets(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.MaintainFieldBrackets).Name);
        }

        public static void SetMaintainFieldBrackets(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.MaintainFieldBrackets).Name, aSetting);
        }

        /// <summary>
        /// Reads "InsertTemplateWithMarkers" into a new setting object for the user.
        /// </summary>
        public static UserSettings.InsertTemplateWithMarkers GetInsertTemplateWithMarkers(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.InsertTemplateWithMarkers).Name);
            UserSettings.InsertTemplateWithMarkers result = new UserSettings.InsertTemplateWithMarkers();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies the template-marker entry between users.
        /// </summary>
        public static void CloneInsertTemplateWithMarkers(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.InsertTemplateWithMarkers).Name);
        }

        public static void SetInsertTemplateWithMarkers(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.InsertTemplateWithMarkers).Name, aSetting);
        }

        /// <summary>
        /// Reads the one-click sign-and-release setting under key "OneClickSignRelease".
        /// </summary>
        public static UserSettings.OneClickSignRelease GetOneClickSignRelease(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.OneClickSignRelease).Name);
            UserSettings.OneClickSignRelease result = new UserSettings.OneClickSignRelease();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies this entry from source to destination user.
        /// </summary>
        public static void CloneOneClickSignRelease(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.OneClickSignRelease).Name);
        }

        public static void SetOneClickSignRelease(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.OneClickSignRelease).Name, aSetting);
        }

        /// <summary>
        /// Reads the overwrite-mode recording setting for the user.
        /// </summary>
        public static UserSettings.RecordInOverwriteMode GetRecordInOverwriteMode(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.RecordInOverwriteMode).Name);
            UserSettings.RecordInOverwriteMode result = new UserSettings.RecordInOverwriteMode();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies "RecordInOverwriteMode" between the two user keys.
        /// </summary>
        public static void CloneRecordInOverwriteMode(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.RecordInOverwriteMode).Name);
        }

        public static void SetRecordInOverwriteMode(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.RecordInOverwriteMode).Name, aSetting);
        }

        /// <summary>
        /// Reads the playback speed as text; any numeric meaning is applied by PlayBackSpeed, not
        /// here.
        /// </summary>
        public static UserSettings.PlayBackSpeed GetPlayBackSpeed(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.PlayBackSpeed).Name);
            UserSettings.PlayBackSpeed result = new UserSettings.PlayBackSpeed();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies the speed entry under the key "PlayBackSpeed", whose capitalisation follows the
        /// class name.
        /// </summary>
        public static void ClonePlayBackSpeed(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.PlayBackSpeed).Name);
        }

        /// <summary>
        /// Writes the speed string as given, with no range check.
        /// </summary>
        public static void SetPlayBackSpeed(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.PlayBackSpeed).Name, aSetting);
        }

        /// <summary>
        /// Reads the output-device setting; its value is assigned without the ConfigSettingBase
        /// cast.
        /// </summary>
        public static UserSettings.MciOutputDevice GetMciOutputDevice(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.MciOutputDevice).Name);
            UserSettings.MciOutputDevice result = new UserSettings.MciOutputDevice();
            // Binds to the CurrentValue visible on MciOutputDevice; if that class hides the base
            // member, the base one is not set here.
            result.CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies the output-device entry between users under key "MciOutputDevice".
        /// </summary>
        public static void CloneMciOutputDevice(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.MciOutputDevice).Name);
        }

        public static void SetMciOutputDevice(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.MciOutputDevice).Name, aSetting);
        }

        /// <summary>
        /// Reads the input-device setting, which is filled the same way as the output device.
        /// </summary>
        public static UserSettings.MciInputDevice GetMciInputDevice(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.MciInputDevice).Name);
            UserSettings.MciInputDevice result = new UserSettings.MciInputDevice();
            // Direct assignment, as for MciOutputDevice, so MciInputDevice's own CurrentValue
            // member, if it declares one, receives the string.
            result.CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies "MciInputDevice" from the source user key to the destination user key.
        /// </summary>
        public static void CloneMciInputDevice(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.MciInputDevice).Name);
        }

        public static void SetMciInputDevice(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.MciInputDevice).Name, aSetting);
        }

        /// <summary>
        /// Reads the indicator-sound setting under key "ReadyToRecordIndictatorSound", spelled
        /// exactly as the class name.
        /// </summary>
        public static UserSettings.ReadyToRecordIndictatorSound GetReadyToRecordIndictatorSound(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.ReadyToRecordIndictatorSound).Name);
            UserSettings.ReadyToRecordIndictatorSound result = new UserSettings.ReadyToRecordIndictatorSound();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies this sound entry between users with the same class-derived key.
        /// </summary>
        public static void CloneReadyToRecordIndictatorSound(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.ReadyToRecordIndictatorSound).Name);
        }

        public static void SetReadyToRecordIndictatorSound(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.ReadyToRecordIndictatorSound).Name, aSetting);
        }

        /// <summary>
        /// Reads the relevance-highlighting setting for the user into a new RelevanceHighlighting.
        /// </summary>
        public static UserSettings.RelevanceHighlighting GetRelevanceHighlighting(DataTable aUserConfigTable, int aUserKey)
        {
            string userConfig = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.RelevanceHighlighting).Name);
            UserSettings.RelevanceHighlighting result = new UserSettings.RelevanceHighlighting();
            ((ConfigSettingBase)result).CurrentValue = userConfig;
            return result;
        }

        /// <summary>
        /// Copies the "RelevanceHighlighting" entry from source user to destination user.
        /// </summary>
        public static void CloneRelevanceHighlighting(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserSettings.RelevanceHighlighting).Name);
        }

        /// <summary>
        /// Writes the raw string under "RelevanceHighlighting"; as with every Set here, checking
        /// the value is left to the caller.
        /// </summary>
        public static void SetRelevanceHighlighting(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserSettings.RelevanceHighlighting).Name, aSetting);
        }
    }
}
