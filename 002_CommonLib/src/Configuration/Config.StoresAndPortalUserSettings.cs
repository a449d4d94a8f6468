/*
 * Exposes per-user settings as typed holder objects read from and written to a caller-supplied
 * user configuration DataTable. Each setting class gets three static methods. Get builds a new
 * holder and loads into it the raw string returned by GetUserConfigValue. Clone passes a source
 * and a destination user key to CloneUserConfig. Set passes a caller-supplied string to
 * SetUserConfigValue. All three use the setting class's own type name as the setting key, so the
 * class name and the stored key must stay in step, and no parsing of the value happens in these
 * methods.
 */
using System;
using System.Configuration;
using System.Collections.Concurrent;

using System.Data;
using System.ServiceModel;

using CommonLib.Configuration.SystemSettings;
using CommonLib.DataSetWSServiceRef;
using CommonLib.Configuration.UserSettings;
using CommonLib.Configuration.CDSMechanim;

namespace CommonLib.Configuration
{
    public partial class Config
    {
        #region Private Members
        /// <summary>
        /// Static, so one instance is shared by every caller in the process; keys are strings and
        /// values are untyped objects, and ConcurrentDictionary lets threads add and read entries
        /// without taking wLockObj.
        /// </summary>
        static ConcurrentDictionary<string, object> mSystemConfigSettings = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// Same shape as mSystemConfigSettings; being static, its contents outlive any single
        /// DataTable passed to the methods below, none of which read or write it.
        /// </summary>
        static ConcurrentDictionary<string, object> mUserConfigSettings = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// Static lock object shared across the whole partial Config class, so a lock on it
        /// serializes callers from every thread, not just users of one instance.
        /// </summary>
        static Object wLockObj = new object();
        #endregion Private Members

        #region User Settings

        /// <summary>
        /// Returns a new holder on every call, so two calls yield separate objects, each with its
        /// own copy of the raw value.
        /// </summary>
        public static ReferringPortalOrderAutoRefresh GetReferringPortalOrderAutoRefresh(DataTable aUserConfigTable, int aUserKey)
        {
            // typeof(...).Name gives the bare class name without namespace, so the key used here
            // is "ReferringPortalOrderAutoRefresh"; renaming the class changes the key for every
            // Get, Clone and Set of this setting.
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReferringPortalOrderAutoRefresh).Name);
            // Setting bases such as AConfigSettingInt hide CurrentValue with a typed property, so
            // assigning through the subclass would run its typed setter; the cast to
            // ConfigSettingBase writes the raw string straight into the stored field without any
            // conversion.
            var customValueHolder = new ReferringPortalOrderAutoRefresh();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            // A null or empty raw value is still returned inside the holder; falling back to a
            // default is left to the holder's typed getter.
            return customValueHolder;
        }

        /// <summary>
        /// Argument order matters: aSrcUserKey is passed before aDstUserKey to CloneUserConfig,
        /// together with the same type-name key that Get and Set use.
        /// </summary>
        public static void CloneReferringPortalOrderAutoRefresh(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ReferringPortalOrderAutoRefresh).Name);
        }

        /// <summary>
        /// aSetting goes to SetUserConfigValue as is; nothing here checks that the holder's typed
        /// getter will be able to parse it when it is next read.
        /// </summary>
        public static void SetReferringPortalOrderAutoRefresh(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReferringPortalOrderAutoRefresh).Name, aSetting);
        }

        /// <summary>
        /// Like every Get here, this calls GetUserConfigValue on the given table each time; these
        /// methods keep no cache and leave the static dictionaries above untouched.
        /// </summary>
        public static DefaultTabLoadingCriteria GetDefaultTabLoadingCriteria(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultTabLoadingCriteria).Name);
            var customValueHolder = new DefaultTabLoadingCriteria();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        /// <summary>
        /// Clone works on one setting key only, so copying all of a user's preferences takes one
        /// Clone call per setting.
        /// </summary>
        public static void CloneDefaultTabLoadingCriteria(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultTabLoadingCriteria).Name);
        }

        public static void SetDefaultTabLoadingCriteria(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultTabLoadingCriteria).Name, aSetting);
        }

        /// <summary>
        /// The exam-tab and order-tab loading criteria have distinct type names and so distinct
        /// keys, "ReferringPortalExamTabLoadingCriteria" and
        /// "ReferringPortalOrderTabLoadingCriteria".
        /// </summary>
        public static ReferringPortalExamTabLoadingCriteria GetReferringPortalExamTabLoadingCriteria(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReferringPortalExamTabLoadingCriteria).Name);
            var customValueHolder = new ReferringPortalExamTabLoadingCriteria();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void CloneReferringPortalExamTabLoadingCriteria(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ReferringPortalExamTabLoadingCriteria).Name);
        }

        public static void SetReferringPortalExamTabLoadingCriteria(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReferringPortalExamTabLoadingCriteria).Name, aSetting);
        }

        public static ReferringPortalOrderTabLoadingCriteria GetReferringPortalOrderTabLoadingCriteria(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReferringPortalOrderTabLoadingCriteria).Name);
            var customValueHolder = new ReferringPortalOrderTabLoadingCriteria();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void CloneReferringPortalOrderTabLoadingCriteria(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ReferringPortalOrderTabLoadingCriteria).Name);
        }

        /// <summary>
        /// Like every Set here, aSetting is plain text, so the caller must supply the form the
        /// holder's typed getter parses, such as "Y" or "True" for a bool-backed setting.
        /// </summary>
        public static void SetReferringPortalOrderTabLoadingCriteria(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReferringPortalOrderTabLoadingCriteria).Name, aSetting);
        }


        /// <summary>
        /// The key is the type's Name, not its FullName; several settings namespaces are imported
        /// here, and two setting classes with the same simple name in different namespaces would
        /// share one key.
        /// </summary>
        public static DisplayFilterCriteriaSentence GetDisplayFilterCriteriaSentence(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DisplayFilterCriteriaSentence).Name);
            var customValueHolder = new DisplayFilterCriteriaSentence();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void CloneDisplayFilterCriteriaSentence(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DisplayFilterCriteriaSentence).Name);
        }

        public static void SetDisplayFilterCriteriaSentence(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DisplayFilterCriteriaSentence).Name, aSetting);
        }

        /// <summary>
        /// No check on aUserKey happens here; whatever value comes back for it, known user or not,
        /// comes only from GetUserConfigValue.
        /// </summary>
        public static DefaultLandingPage GetDefaultLandingPage(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultLandingPage).Name);
            var customValueHolder = new DefaultLandingPage();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void CloneDefaultLandingPage(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultLandingPage).Name);
        }

        public static void SetDefaultLandingPage(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultLandingPage).Name, aSetting);
        }

        /// <summary>
        /// Even here the key carries no namespace: the string passed on is exactly
        /// "DefaultCDSMechanim", spelled as the class is.
        /// </summary>
        public static DefaultCDSMechanim GetDefaultCDSMechanim(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultCDSMechanim).Name);
            var customValueHolder = new DefaultCDSMechanim();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void CloneDefaultCDSMechanim(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultCDSMechanim).Name);
        }

        public static void SetDefaultCDSMechanim(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultCDSMechanim).Name, aSetting);
        }


        /// <summary>
        /// This is a different type from DefaultLandingPage, so the two landing-page settings have
        /// their own keys and can hold different values for the same user.
        /// </summary>
        public static DefaultUMPortalLandingPage GetDefaultUMPortalLandingPage(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultUMPortalLandingPage).Name);
            var customValueHolder = new DefaultUMPortalLandingPage();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void CloneDefaultUMPortalLandingPage(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultUMPortalLandingPage).Name);
        }

        public static void SetDefaultUMPortalLandingPage(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultUMPortalLandingPage).Name, aSetting);
        }

        /// <summary>
        /// DefaultOrderingProvider and DefaultOrderingProviderAddress are independent keys; nothing
        /// here keeps them consistent, so a caller who changes one must set the other too if they
        /// have to match.
        /// </summary>
        public static DefaultOrderingProvider GetDefaultOrderingProvider(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultOrderingProvider).Name);
            var customValueHolder = new DefaultOrderingProvider();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void CloneDefaultOrderingProvider(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultOrderingProvider).Name);
        }

        public static void SetDefaultOrderingProvider(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultOrderingProvider).Name, aSetting);
        }

        public static DefaultOrderingProviderAddress GetDefaultOrderingProviderAddress(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultOrderingProviderAddress).Name);
            var customValueHolder = new DefaultOrderingProviderAddress();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        /// <summary>
        /// Cloning the provider does not clone its address; each of the two needs its own Clone
        /// call.
        /// </summary>
        public static void CloneDefaultOrderingProviderAddress(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultOrderingProviderAddress).Name);
        }

        public static void SetDefaultOrderingProviderAddress(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultOrderingProviderAddress).Name, aSetting);
        }

        /// <summary>
        /// The notification type and the notification frequency are two separate settings, each
        /// read under its own key; neither holder knows anything about the other.
        /// </summary>
        public static PendingOrderNotificationType GetPendingOrderNotificationType(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(PendingOrderNotificationType).Name);
            var customValueHolder = new PendingOrderNotificationType();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void ClonePendingOrderNotificationType(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(PendingOrderNotificationType).Name);
        }

        public static void SetPendingOrderNotificationType(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(PendingOrderNotificationType).Name, aSetting);
        }

        public static PendingOrderNotificationFrequency GetPendingOrderNotificationFrequency(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(PendingOrderNotificationFrequency).Name);
            var customValueHolder = new PendingOrderNotificationFrequency();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void ClonePendingOrderNotificationFrequency(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(PendingOrderNotificationFrequency).Name);
        }

        public static void SetPendingOrderNotificationFrequency(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(PendingOrderNotificationFrequency).Name, aSetting);
        }

        /// <summary>
        /// The returned holder reflects the table only at call time; a later Set for the same user
        /// does not update holders that were already returned.
        /// </summary>
        public static PortalLoggedInSiteGroup GetPortalLoggedInSiteGroup(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(PortalLoggedInSiteGroup).Name);
            var customValueHolder = new PortalLoggedInSiteGroup();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void ClonePortalLoggedInSiteGroup(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(PortalLoggedInSiteGroup).Name);
        }

        public static void SetPortalLoggedInSiteGroup(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(PortalLoggedInSiteGroup).Name, aSetting);
        }

        /// <summary>
        /// typeof(MiMAccess).Name yields "MiMAccess" with the class's mixed case kept exactly as
        /// written.
        /// </summary>
        public static MiMAccess GetMiMAccess(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(MiMAccess).Name);
            var customValueHolder = new MiMAccess();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void CloneMiMAccess(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(MiMAccess).Name);
        }

        public static void SetMiMAccess(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(MiMAccess).Name, aSetting);
        }

        /// <summary>
        /// Get, Clone and Set all build the key the same way, from
        /// typeof(DefaultPrepInstructionType).Name, so they always agree on where this value lives.
        /// </summary>
        public static DefaultPrepInstructionType GetDefaultPrepInstructionType(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPrepInstructionType).Name);
            var customValueHolder = new DefaultPrepInstructionType();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void CloneDefaultPrepInstructionType(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultPrepInstructionType).Name);
        }

        public static void SetDefaultPrepInstructionType(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPrepInstructionType).Name, aSetting);
        }

        /// <summary>
        /// The three colors settings below have separate keys; "UseDefaultDigitalFormAnswersColors"
        /// and "UseDefaultSelectedDigitalFormAnswersColors" differ only by "Selected", so mixing up
        /// the two types reads the wrong preference.
        /// </summary>
        public static UseDefaultReportAssistantColors GetUseDefaultReportAssistantColors(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UseDefaultReportAssistantColors).Name);
            var customValueHolder = new UseDefaultReportAssistantColors();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void CloneUseDefaultReportAssistantColors(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UseDefaultReportAssistantColors).Name);
        }

        public static void SetUseDefaultReportAssistantColors(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UseDefaultReportAssistantColors).Name, aSetting);
        }

        public static UseDefaultDigitalFormAnswersColors GetUseDefaultDigitalFormAnswersColors(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UseDefaultDigitalFormAnswersColors).Name);
            var customValueHolder = new UseDefaultDigitalFormAnswersColors();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void CloneUseDefaultDigitalFormAnswersColors(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UseDefaultDigitalFormAnswersColors).Name);
        }

        public static void SetUseDefaultDigitalFormAnswersColors(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UseDefaultDigitalFormAnswersColors).Name, aSetting);
        }

        public static UseDefaultSelectedDigitalFormAnswersColors GetUseDefaultSelectedDigitalFormAnswersColors(DataTable aUserConfigTable, int aUserKey)
        {
            var currentValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UseDefaultSelectedDigitalFormAnswersColors).Name);
            var customValueHolder = new UseDefaultSelectedDigitalFormAnswersColors();
            ((ConfigSettingBase)customValueHolder).CurrentValue = currentValue;
            return customValueHolder;
        }

        public static void CloneUseDefaultSelectedDigitalFormAnswersColors(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UseDefaultSelectedDigitalFormAnswersColors).Name);
        }

        public static void SetUseDefaultSelectedDigitalFormAnswersColors(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
            // As with the other Set methods, the raw aSetting reaches SetUserConfigValue
            // unchanged, and the holder's typed setter, with its conversions, is never used on
            // this path.
            SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UseDefaultSelectedDigitalFormAnswersColors).Name, aSetting);
        }
        #endregion
    }
}
