/*
 * Reads, writes and copies per-user settings kept in a DataTable, with one group of static methods
 * per setting class. Each Get method asks GetUserConfigValue for a string by user key and by the
 * setting class's simple type name, stores it in the CurrentValue of a new instance of that class,
 * and returns the instance. Each Set method passes the caller's raw string straight to
 * SetUserConfigValue under the same name. Each Clone method asks CloneUserConfig to copy that one
 * named entry from a source user key to a destination user key. These methods keep no state of
 * their own; the table and the three shared helpers hold it, and the matching typeof(...).Name is
 * what ties a Get, Set and Clone of one setting together.
 */
using System.Configuration;
using System.Data;

using Common;

using CommonLib.Configuration;
using CommonLib.Configuration.UserSettings;
using CommonLib.DataProvider;
using CommonLib.DataProvider.dsHermesTableAdapters;


namespace CommonLib.Configuration
{
	#region userSettings (in database table )
	/// <summary>
	/// The Config module is a collection of methods to access both config file and database config settings.
	/// </summary>
	public partial class Config
	{
		//--------------------------------------------------
		// DefaultPACSViewerType
		//--------------------------------------------------
		public static void SetDefaultPACSViewerType(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Writes under "DefaultPACSViewerType", the simple type name without its namespace, so
			// two setting classes with the same simple name in different namespaces would share
			// one key. aSetting is passed as given; any format rule for it lies in
			// SetUserConfigValue or in the code that reads the value back.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPACSViewerType).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// FenveVexScanDocumentTypePreference
		//--------------------------------------------------
		public static FenveVexScanDocumentTypePreference GetFenveVexScanDocumentTypePreference(DataTable aUserConfigTable, int aUserKey)
        {
			// The lookup key is typeof(FenveVexScanDocumentTypePreference).Name, so the stored key
			// and the class name must match exactly. A rename of the class silently orphans every
			// row already stored for users.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(FenveVexScanDocumentTypePreference).Name);
			// A new instance is built on every call and nothing is cached here, so each call
			// rereads the table and no two callers share one returned object.
			FenveVexScanDocumentTypePreference nsRtn = new FenveVexScanDocumentTypePreference();
			// CurrentValue receives the string exactly as GetUserConfigValue returned it. How that
			// text becomes a typed value, and what an absent entry yields, is decided by the
			// setting class and that helper, not by this method.
			nsRtn.CurrentValue = strUserConfigValue;
			// The reference returned is never null, because the object is created unconditionally
			// above. Callers should inspect CurrentValue rather than test the reference.
			return nsRtn;
		}
		/// <summary>
		/// Copies this one setting from aSrcUserKey to aDstUserKey. The argument order sets the
		/// direction, so swapping the two keys copies the other way.
		/// </summary>
		public static void CloneFenveVexScanDocumentTypePreference(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(FenveVexScanDocumentTypePreference).Name);
		}
		/// <summary>
		/// To store a value, call this with the same table and user key the getter used. The key
		/// matches the getter's because both use typeof(FenveVexScanDocumentTypePreference).Name.
		/// </summary>
		public static void SetFenveVexScanDocumentTypePreference(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(FenveVexScanDocumentTypePreference).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// DefaultPortalModalityTypeFilters
		//--------------------------------------------------
		public static DefaultPortalModalityTypeFilters GetDefaultPortalModalityTypeFilters(DataTable aUserConfigTable, int aUserKey)
        {
			// Example: for user key 12 this asks the table for the entry named
			// "DefaultPortalModalityTypeFilters". Whatever string comes back, including whatever
			// the helper returns when no entry exists, becomes CurrentValue two lines down.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalModalityTypeFilters).Name);
			DefaultPortalModalityTypeFilters nsRtn = new DefaultPortalModalityTypeFilters();
			// Assigned through the derived-type reference. Many getters further down cast to
			// ConfigSettingBase first, and with that cast the compiler binds to the member
			// declared on ConfigSettingBase even if a derived class declares its own CurrentValue.
			nsRtn.CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		/// <summary>
		/// Takes the two user keys in source-then-destination order, the same shape as every Clone
		/// method in this class.
		/// </summary>
		public static void CloneDefaultPortalModalityTypeFilters(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultPortalModalityTypeFilters).Name);
		}
		/// <summary>
		/// The setting is passed as a string. The caller must supply the same text form that
		/// DefaultPortalModalityTypeFilters reads back through CurrentValue, since nothing here
		/// converts it.
		/// </summary>
		public static void SetDefaultPortalModalityTypeFilters(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalModalityTypeFilters).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// DefaultPortalIncludeIfCCed
		//--------------------------------------------------
		public static DefaultPortalIncludeIfCCed GetDefaultPortalIncludeIfCCed(DataTable aUserConfigTable, int aUserKey)
        {
			// Looks up the entry named "DefaultPortalIncludeIfCCed" for aUserKey in
			// aUserConfigTable.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalIncludeIfCCed).Name);
			// The cast on the following line makes the assignment bind to ConfigSettingBase's
			// CurrentValue. If this class hid that member with one of its own, a plain assignment
			// would set the hiding member instead, so removing the cast could change which value
			// later code reads. The cast also requires the class to convert to ConfigSettingBase
			// at compile time.
			DefaultPortalIncludeIfCCed nsRtn = new DefaultPortalIncludeIfCCed();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		/// <summary>
		/// Copies the "DefaultPortalIncludeIfCCed" entry between two users. It is a single-key
		/// call; other keys need their own Clone method.
		/// </summary>
		public static void CloneDefaultPortalIncludeIfCCed(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultPortalIncludeIfCCed).Name);
		}
		/// <summary>
		/// The text in aSetting is stored as given, with no check here that it is a valid flag
		/// value.
		/// </summary>
		public static void SetDefaultPortalIncludeIfCCed(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalIncludeIfCCed).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// MiMAccountCreatedFlag
		//--------------------------------------------------
		public static MiMAccountCreatedFlag GetMiMAccountCreatedFlag(DataTable aUserConfigTable, int aUserKey)
        {
			// The name passed here must equal the one used by SetMiMAccountCreatedFlag below. Both
			// come from typeof(MiMAccountCreatedFlag).Name, so they stay in step as long as both
			// keep that expression.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(MiMAccountCreatedFlag).Name);
			// Built fresh for each lookup, like every getter in this class, and then filled
			// through the base-class CurrentValue.
			MiMAccountCreatedFlag nsRtn = new MiMAccountCreatedFlag();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		/// <summary>
		/// Copies the stored flag string from one user key to another for this key only.
		/// </summary>
		public static void CloneMiMAccountCreatedFlag(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(MiMAccountCreatedFlag).Name);
		}
		/// <summary>
		/// A flag is still written as a string. The caller must use the text form the flag class's
		/// reader expects.
		/// </summary>
		public static void SetMiMAccountCreatedFlag(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(MiMAccountCreatedFlag).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// DefaultPortalMimViewerFlag
		//--------------------------------------------------
		public static DefaultPortalMimViewerFlag GetDefaultPortalMimViewerFlag(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads the "DefaultPortalMimViewerFlag" entry for aUserKey. The table is whichever
			// DataTable the caller passes, so reading and writing must use the same table instance
			// for a write to be visible to a read.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalMimViewerFlag).Name);
			// The base-class cast below follows the same binding rule as the other
			// ConfigSettingBase-cast getters.
			DefaultPortalMimViewerFlag nsRtn = new DefaultPortalMimViewerFlag();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneDefaultPortalMimViewerFlag(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Clone direction is aSrcUserKey into aDstUserKey.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultPortalMimViewerFlag).Name);
		}
		public static void SetDefaultPortalMimViewerFlag(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Stores the raw text under "DefaultPortalMimViewerFlag".
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalMimViewerFlag).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// DefaultPortalHermesFlag
		//--------------------------------------------------
		public static DefaultPortalHermesFlag GetDefaultPortalHermesFlag(DataTable aUserConfigTable, int aUserKey)
        {
			// Looks up the key "DefaultPortalHermesFlag" for this user; the result is wrapped, not
			// parsed, here.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalHermesFlag).Name);
			DefaultPortalHermesFlag nsRtn = new DefaultPortalHermesFlag();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneDefaultPortalHermesFlag(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies only the "DefaultPortalHermesFlag" entry between the two user keys.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultPortalHermesFlag).Name);
		}
		public static void SetDefaultPortalHermesFlag(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Writes the caller's string unchanged through SetUserConfigValue.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalHermesFlag).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// LocalizationHelpers
		//--------------------------------------------------
		public static LocalizationHelpers GetLocalizationHelpers(DataTable aUserConfigTable, int aUserKey)
        {
			// The stored key is "LocalizationHelpers", taken from the type name. The class name,
			// not the section heading, decides which row is read.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(LocalizationHelpers).Name);
			// A fresh LocalizationHelpers object per call receives the raw string through
			// ConfigSettingBase.CurrentValue.
			LocalizationHelpers nsRtn = new LocalizationHelpers();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneLocalizationHelpers(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies the "LocalizationHelpers" entry from the source user to the destination user.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(LocalizationHelpers).Name);
		}
		public static void SetLocalizationHelpers(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// aSetting goes through unchanged; this method does no validation or trimming.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(LocalizationHelpers).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// DefaultPortalOrderEntryFlag
		//--------------------------------------------------
		public static DefaultPortalOrderEntryFlag GetDefaultPortalOrderEntryFlag(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads the "DefaultPortalOrderEntryFlag" entry; the result depends only on the table,
			// the user key and this name.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalOrderEntryFlag).Name);
			DefaultPortalOrderEntryFlag nsRtn = new DefaultPortalOrderEntryFlag();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneDefaultPortalOrderEntryFlag(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies this flag between users with the same helper every Clone method uses.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultPortalOrderEntryFlag).Name);
		}
		public static void SetDefaultPortalOrderEntryFlag(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// The key written matches the getter's, so a value set here is what
			// GetDefaultPortalOrderEntryFlag looks up for the same user.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalOrderEntryFlag).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// DefaultPortalRaderNotificationsFlag
		//--------------------------------------------------
		public static DefaultPortalRaderNotificationsFlag GetDefaultPortalRaderNotificationsFlag(DataTable aUserConfigTable, int aUserKey)
        {
			// The key is the class's own spelling, "DefaultPortalRaderNotificationsFlag". Any
			// reader or writer elsewhere must use that exact spelling to find this entry.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalRaderNotificationsFlag).Name);
			DefaultPortalRaderNotificationsFlag nsRtn = new DefaultPortalRaderNotificationsFlag();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneDefaultPortalRaderNotificationsFlag(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies the "DefaultPortalRaderNotificationsFlag" entry from aSrcUserKey to
			// aDstUserKey.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultPortalRaderNotificationsFlag).Name);
		}
		public static void SetDefaultPortalRaderNotificationsFlag(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Stores the text as given under the same key the getter reads.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalRaderNotificationsFlag).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// add_nudge_portal_link_default
		//--------------------------------------------------
		public static AddNudgePortalLinkDefault GetAddNudgePortalLinkDefault(DataTable aUserConfigTable, int aUserKey)
        {
			// The heading above says add_nudge_portal_link_default, but the key actually looked up
			// is typeof(AddNudgePortalLinkDefault).Name, that is "AddNudgePortalLinkDefault". The
			// heading's spelling is not used by the code.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(AddNudgePortalLinkDefault).Name);
			AddNudgePortalLinkDefault nsRtn = new AddNudgePortalLinkDefault();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneAddNudgePortalLinkDefault(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies the "AddNudgePortalLinkDefault" entry, the class-name key rather than the
			// heading's snake_case form.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(AddNudgePortalLinkDefault).Name);
		}
		public static void SetAddNudgePortalLinkDefault(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Writes under "AddNudgePortalLinkDefault", the same key the getter reads.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(AddNudgePortalLinkDefault).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// add_nudge_ris_link_default
		//--------------------------------------------------
		public static AddNudgeRisLinkDefault GetAddNudgeRisLinkDefault(DataTable aUserConfigTable, int aUserKey)
        {
			// As with the group above, the key is "AddNudgeRisLinkDefault" from the type name; the
			// snake_case heading does not reach the table.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(AddNudgeRisLinkDefault).Name);
			AddNudgeRisLinkDefault nsRtn = new AddNudgeRisLinkDefault();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneAddNudgeRisLinkDefault(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Single-key copy of "AddNudgeRisLinkDefault" between two user keys.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(AddNudgeRisLinkDefault).Name);
		}
		public static void SetAddNudgeRisLinkDefault(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Stores the raw text; any conversion to a boolean or other type happens in the
			// setting class, not here.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(AddNudgeRisLinkDefault).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// OpenInRadarNudgeMainWindowDefault
		//--------------------------------------------------
		public static OpenInRadarNudgeMainWindowDefault GetOpenInRadarNudgeMainWindowDefault(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads the "OpenInRadarNudgeMainWindowDefault" entry for aUserKey.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(OpenInRadarNudgeMainWindowDefault).Name);
			OpenInRadarNudgeMainWindowDefault nsRtn = new OpenInRadarNudgeMainWindowDefault();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneOpenInRadarNudgeMainWindowDefault(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Source and destination keys follow the same order as every Clone method in this
			// class.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(OpenInRadarNudgeMainWindowDefault).Name);
		}
		public static void SetOpenInRadarNudgeMainWindowDefault(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Writes the string under the same key the getter reads.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(OpenInRadarNudgeMainWindowDefault).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// default_referring_portal_exam_filter_tab
		//--------------------------------------------------
		public static DefaultReferringPortalExamFilterTab GetDefaultReferringPortalExamFilterTab(DataTable aUserConfigTable, int aUserKey)
        {
			// The key is "DefaultReferringPortalExamFilterTab", not the heading's
			// default_referring_portal_exam_filter_tab. This getter assigns CurrentValue without
			// the ConfigSettingBase cast.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultReferringPortalExamFilterTab).Name);
			DefaultReferringPortalExamFilterTab nsRtn = new DefaultReferringPortalExamFilterTab();
			// Direct assignment through the derived type, so if this class declares its own
			// CurrentValue, that member is the one set.
			nsRtn.CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneDefaultReferringPortalExamFilterTab(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies the exam filter tab entry from one user key to another.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultReferringPortalExamFilterTab).Name);
		}
		public static void SetDefaultReferringPortalExamFilterTab(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Stores the text under "DefaultReferringPortalExamFilterTab".
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultReferringPortalExamFilterTab).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// default_referring_portal_order_filter_tab
		//--------------------------------------------------
		public static DefaultReferringPortalOrderFilterTab GetDefaultReferringPortalOrderFilterTab(DataTable aUserConfigTable, int aUserKey)
        {
			// Key "DefaultReferringPortalOrderFilterTab", taken from the type name; the snake_case
			// heading is not used.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultReferringPortalOrderFilterTab).Name);
			DefaultReferringPortalOrderFilterTab nsRtn = new DefaultReferringPortalOrderFilterTab();
			// No cast here, unlike the flag getters, so the assignment binds to whatever
			// CurrentValue this class exposes.
			nsRtn.CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneDefaultReferringPortalOrderFilterTab(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies only the order filter tab entry between users.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultReferringPortalOrderFilterTab).Name);
		}
		public static void SetDefaultReferringPortalOrderFilterTab(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// The raw text is stored under the same key the getter reads.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultReferringPortalOrderFilterTab).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// default_utilization_manager_portal_order_filter_tab
		//--------------------------------------------------
		public static DefaultUtilizationManagerPortalOrderFilterTab GetDefaultUtilizationManagerPortalOrderFilterTab(DataTable aUserConfigTable, int aUserKey)
        {
			// Key "DefaultUtilizationManagerPortalOrderFilterTab", from the type name. The
			// heading's snake_case form plays no part in the lookup.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultUtilizationManagerPortalOrderFilterTab).Name);
			DefaultUtilizationManagerPortalOrderFilterTab nsRtn = new DefaultUtilizationManagerPortalOrderFilterTab();
			// Assigned without a base-class cast, as in the other filter-tab getters.
			nsRtn.CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneDefaultUtilizationManagerPortalOrderFilterTab(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies this entry from aSrcUserKey to aDstUserKey.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultUtilizationManagerPortalOrderFilterTab).Name);
		}
		public static void SetDefaultUtilizationManagerPortalOrderFilterTab(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Writes the string as given; it must be readable later by the same class's
			// CurrentValue handling.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultUtilizationManagerPortalOrderFilterTab).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// DefaultPortalReferringFilters
		//--------------------------------------------------
		public static DefaultPortalReferringFilters GetDefaultPortalReferringFilters(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads the "DefaultPortalReferringFilters" entry for the user.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalReferringFilters).Name);
			DefaultPortalReferringFilters nsRtn = new DefaultPortalReferringFilters();
			// Assigned without the ConfigSettingBase cast.
			nsRtn.CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneDefaultPortalReferringFilters(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies the referring filters entry between two users.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultPortalReferringFilters).Name);
		}
		public static void SetDefaultPortalReferringFilters(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Stores aSetting unchanged.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalReferringFilters).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// DefaultPortalPracticeFilters
		//--------------------------------------------------
		public static DefaultPortalPracticeFilters GetDefaultPortalPracticeFilters(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads the "DefaultPortalPracticeFilters" entry for the user.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalPracticeFilters).Name);
			DefaultPortalPracticeFilters nsRtn = new DefaultPortalPracticeFilters();
			// Direct assignment, with the same binding as the other filter getters.
			nsRtn.CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneDefaultPortalPracticeFilters(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies the practice filters entry from the source user to the destination user.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(DefaultPortalPracticeFilters).Name);
		}
		public static void SetDefaultPortalPracticeFilters(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Writes under "DefaultPortalPracticeFilters".
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPortalPracticeFilters).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// CloneSettingPreferences
		//--------------------------------------------------
		public static CloneSettingPreferences GetCloneSettingPreferences(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads the entry keyed "CloneSettingPreferences". It is handled like any other
			// setting here, with no special link to the Clone methods in this class.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(CloneSettingPreferences).Name);
			CloneSettingPreferences nsRtn = new CloneSettingPreferences();
			nsRtn.CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		/// <summary>
		/// Copies the "CloneSettingPreferences" entry itself from aSrcUserKey to aDstUserKey
		/// through CloneUserConfig.
		/// </summary>
		public static void CloneCloneSettingPreferences(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(CloneSettingPreferences).Name);
		}
		public static void SetCloneSettingPreferences(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Stores the raw string under "CloneSettingPreferences".
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(CloneSettingPreferences).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// PlaybackAudioRewind
		//--------------------------------------------------
		public static PlaybackAudioRewind GetPlaybackAudioRewind(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads "PlaybackAudioRewind" for the user. Any numeric meaning of the string is
			// applied by the setting class, not here.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(PlaybackAudioRewind).Name);
			PlaybackAudioRewind nsRtn = new PlaybackAudioRewind();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void ClonePlaybackAudioRewind(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies the playback rewind entry between users.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(PlaybackAudioRewind).Name);
		}
		public static void SetPlaybackAudioRewind(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Stores the text as given, with no range check in this method.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(PlaybackAudioRewind).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// ReattachCaretOnPlay
		//--------------------------------------------------
		public static ReattachCaretOnPlay GetReattachCaretOnPlay(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads the "ReattachCaretOnPlay" entry for aUserKey.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReattachCaretOnPlay).Name);
			ReattachCaretOnPlay nsRtn = new ReattachCaretOnPlay();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneReattachCaretOnPlay(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies this entry from the source user key to the destination user key.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(ReattachCaretOnPlay).Name);
		}
		public static void SetReattachCaretOnPlay(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Writes the string under "ReattachCaretOnPlay".
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(ReattachCaretOnPlay).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// MTPollingWorkflowEnabled
		//--------------------------------------------------
		public static MTPollingWorkflowEnabled GetMTPollingWorkflowEnabled(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads the "MTPollingWorkflowEnabled" entry and wraps it through the base-class
			// CurrentValue.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(MTPollingWorkflowEnabled).Name);
			MTPollingWorkflowEnabled nsRtn = new MTPollingWorkflowEnabled();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneMTPollingWorkflowEnabled(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies the workflow flag entry between users.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(MTPollingWorkflowEnabled).Name);
		}
		public static void SetMTPollingWorkflowEnabled(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Stores aSetting unchanged under the same key the getter reads.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(MTPollingWorkflowEnabled).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// UILockTimeoutMin
		//--------------------------------------------------
		public static UILockTimeoutMin GetUILockTimeoutMin(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads the "UILockTimeoutMin" string. Turning it into a number, and handling empty or
			// malformed text, is up to the setting class.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UILockTimeoutMin).Name);
			UILockTimeoutMin nsRtn = new UILockTimeoutMin();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneUILockTimeoutMin(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies the timeout entry from aSrcUserKey to aDstUserKey.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UILockTimeoutMin).Name);
		}
		/// <summary>
		/// Example: SetUILockTimeoutMin(table, 7, "15") writes the text "15" for user key 7 under
		/// "UILockTimeoutMin". A later GetUILockTimeoutMin(table, 7) puts whatever
		/// GetUserConfigValue returns for that pair into CurrentValue, and this file does no
		/// parsing or range checks.
		/// </summary>
		public static void SetUILockTimeoutMin(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UILockTimeoutMin).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// UserMaxRelevantPriors
		//--------------------------------------------------
		public static UserMaxRelevantPriors GetUserMaxRelevantPriors(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads "UserMaxRelevantPriors" as text for the user. A count held as a string is
			// parsed elsewhere.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserMaxRelevantPriors).Name);
			UserMaxRelevantPriors nsRtn = new UserMaxRelevantPriors();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void CloneUserMaxRelevantPriors(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies the relevant-priors limit entry between users.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(UserMaxRelevantPriors).Name);
		}
		public static void SetUserMaxRelevantPriors(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Stores the count as the caller's string, with no check here that it is numeric or
			// non-negative.
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(UserMaxRelevantPriors).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// PACSNumCachedStudies
		//--------------------------------------------------
		public static PACSNumCachedStudies GetPACSNumCachedStudies(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads "PACSNumCachedStudies" for the user and wraps the raw string.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(PACSNumCachedStudies).Name);
			PACSNumCachedStudies nsRtn = new PACSNumCachedStudies();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			return nsRtn;
		}
		public static void ClonePACSNumCachedStudies(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
			// Copies this entry from the source user to the destination user.
			CloneUserConfig(aUserConfigTable, aSrcUserKey, aDstUserKey, typeof(PACSNumCachedStudies).Name);
		}
		public static void SetPACSNumCachedStudies(DataTable aUserConfigTable, int aUserKey, string aSetting)
        {
			// Writes the text under "PACSNumCachedStudies".
			SetUserConfigValue(aUserConfigTable, aUserKey, typeof(PACSNumCachedStudies).Name, aSetting);
		}
		//--------------------------------------------------

		//--------------------------------------------------
		// PACSShowCommunicationDialog
		//--------------------------------------------------
		public static PACSShowCommunicationDialog GetPACSShowCommunicationDialog(DataTable aUserConfigTable, int aUserKey)
        {
			// Reads "PACSShowCommunicationDialog" for the user. A write to this key from elsewhere
			// must use the same name, "PACSShowCommunicationDialog", for this getter to see it.
			string strUserConfigValue = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(PACSShowCommunicationDialog).Name);
			// Filled through ConfigSettingBase.CurrentValue like the other cast getters.
			PACSShowCommunicationDialog nsRtn = new PACSShowCommunicationDialog();
			((ConfigSettingBase)nsRtn).CurrentValue = strUserConfigValue;
			// Returns the fresh, never-null wrapper around the stored string.
			return nsRtn;
		}
		//--------------------------------------------------
	}
	#endregion
}
