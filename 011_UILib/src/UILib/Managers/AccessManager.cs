/*
 * Answers permission questions for the signed-in user or for an explicit network credential, and
 * pins WinForms and Telerik controls into a disabled, read-only or hidden state. Access levels
 * come from the personnel, user-group, group-permission and access-string lookup data sets. They
 * are folded into one static, case-insensitive table, cached until either permission data set
 * changes or the user changes. Administrators get full access to every string except the listed
 * super-access strings, which are always evaluated from group permissions. Event handlers keep
 * locked controls from being re-enabled, made editable or shown again, until the matching Remove
 * method unhooks them.
 */
using CommonLib.FlagValues;
using MainApp.WLFlags.FlageValues;
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using UILib.Controls;
using UILib.Helpers;
using WCFClient;
using WCFClient.ModelExtensions;
using WCFClient.ServiceReference;
using static WCFClient.DataStoreBase;

namespace UILib.Managers
{
    public class AccessManager
    {
        /// <summary>
        /// Cache of resolved levels keyed by access-string code, case-insensitive. Init swaps in a
        /// fresh instance when the data or user changes, and GetAccessLevelImp fills it lazily.
        /// </summary>
        private static Hashtable HashOfAccessByString = new Hashtable(new CaseInsensitiveHashCodeProvider(), new CaseInsensitiveComparer());
        /// <summary>
        /// Set once the proxy and flag authorization events are hooked, so they are subscribed only
        /// once per process.
        /// </summary>
        static bool blnInit = false;
        /// <summary>
        /// Tri-state: null means not yet computed for the current user; Init resets it to null
        /// whenever the cache is invalidated.
        /// </summary>
        static bool? mIsRISAdministrator = null;

        /// <summary>
        /// This is a collection of access strings that allow for superuser access to certain tasks.
        /// In particular, these strings allow changes to security during the editing of lookup values.
        /// </summary>
        static readonly string[] SuperAccessStrings = new string[]
        {
            "Config.LookupEditor.Personnel.ConfirmedRadiologistFlag"
        };

        /// <summary>
        /// Returns the access level for the user of the explicit credentials.
        /// </summary>
        /// <param name="aAccessString"></param>
        /// <returns></returns>
        public static Level GetAccessLevelForExplicitCredentials(string aAccessString)
        {
            string wUserId = GetCredentialsExplicit().mNetworkCredential[typeof(StudyServiceClient)].UserName;
            if (wUserId.Contains('\\'))
            {
                wUserId = wUserId.Split(new char[] { '\\' })[1];
            }
            Personnel wPersonnel = GetLookupDataSet<Personnel>();
            wPersonnel.InitPersonnelLookupByUserID(wUserId);
            int wPersonKey = 0;
            // Matches user_id case-insensitively; if no row matches, the key stays 0.
            Personnel.l_userRow wUserRow = wPersonnel.l_user.FirstOrDefault(x => x.user_id.Equals(wUserId, StringComparison.OrdinalIgnoreCase));
            if (wUserRow != null)
            {
                wPersonKey = wUserRow.user_key;
            }
            // An unknown user or a non-positive user_key falls through to Full rather than to a
            // restricted level.
            if (wPersonKey > 0)
            {
                return GetAccessLevel(aAccessString, wUserId, wPersonKey);
            }
            else
            {
                return Level.Full;
            }
        }

        /// <summary>
        /// Returns the given access level for the username and person key passed
        /// </summary>
        /// <param name="aAccessString"></param>
        /// <param name="wUserName"></param>
        /// <param name="aPersonKey"></param>
        /// <returns></returns>
        public static Level GetAccessLevel(string aAccessString, string wUserName, int aPersonKey)
        {
            if (DesignerMode.IsDesignerMode)
                return Level.Full;

            // Reloads the personnel lookup when the stale-cache helper reports it out of date,
            // before searching it.
            Personnel wPersonnel = (Personnel)GetLookupDataSet(DSRef.Personnel.DataSetName, StaleCacheHelper.IsStale("Personnel")).Data;
            wPersonnel.InitPersonnelLookupByUserID(wUserName);
            // The lookup is primed with both the raw and the domain-stripped name, then by person
            // key, so the row can be found by the stripped name below.
            if (wUserName.Contains('\\'))
            {
                wUserName = wUserName.Split(new char[] { '\\' })[1];
            }
            wPersonnel.InitPersonnelLookupByUserID(wUserName);
            wPersonnel.InitPersonnelLookupByPersonKey(aPersonKey);

            // Compares lower-cased ids, so "DOMAIN\User" and "user" end up matching the same row;
            // with no match the caller gets Full.
            DataRow[] wUsers = wPersonnel.l_user.Where(x => x.user_id.ToLower() == wUserName.ToLower()).ToArray();
            if (wUsers.Length == 0)
                return Level.Full;

            return GetAccessLevelImp(aAccessString, (Personnel.l_userRow)wUsers[0]);
        }

        /// <summary>
        /// This method returns the Level of access for the given access string for the current user ID (typically based
        /// on the AD ID).
        /// </summary>
        /// <param name="aAccessString"></param>
        /// <returns></returns>
        public static Level GetAccessLevel(string aAccessString)
        {
            // No user name means no session, so every check is granted.
            if (DesignerMode.IsDesignerMode || DataStore.UserName == null)
                return Level.Full;
            return GetAccessLevelImp(aAccessString, GetCurrentUser());
        }

        /// <summary>
        /// Resolves a level for one access string and user row. The steps run in a fixed order:
        /// refresh or invalidate the cache, settle the administrator flag, take the administrator
        /// shortcut, build the table if it is empty, then look up and patch missing entries.
        /// </summary>
        private static Level GetAccessLevelImp(string aAccessString, Personnel.l_userRow wUserRow)
        {
            if (DesignerMode.IsDesignerMode)
                return Level.Full;

            // An empty or null access string, or no signed-in user, is treated as unrestricted.
            if (aAccessString == null
                || aAccessString.Length == 0
                || DataStore.UserName == null)
            {
                return Level.Full;
            }

            // Init must run before the administrator check, because it may reset
            // mIsRISAdministrator to null for a new user or newer data.
            Init(wUserRow);
            InitIsRISAdministrator(wUserRow);
            // Administrators skip the permission table for all but the super-access strings and
            // always receive Full.
            if (mIsRISAdministrator.Value && !SuperAccessStrings.Contains(aAccessString))
            {
                // A cache miss only triggers a check that the string exists in the access-string
                // lookup. Unknown strings are logged unless they are dynamic
                // "Custom.Visibility.Data." codes or one of the two generic clinical names; either
                // way Full is cached.
                Level wLevel = (Level)HashOfAccessByString[aAccessString];
                if (wLevel == null)
                {
                    AccessString wAccessString = (AccessString)DataStore.GetLookupDataSet(DSRef.AccessString.DataSetName).Data;
                    if (wAccessString.l_access_string.FindByaccess_string_code(aAccessString) == null
                        && !aAccessString.StartsWith("Custom.Visibility.Data.")
                        && aAccessString != "Clinical.GenericWL"
                        && aAccessString != "Clinical.{0}"
                        )
                    {
                        Console.WriteLine("*** DataStore is missing the access string '" + aAccessString + "'");
                    }
                    HashOfAccessByString[aAccessString] = Level.Full;
                }
                return Level.Full;
            }
            // For a super-access string an administrator's cached levels are discarded, so the
            // lookup below rebuilds them from the real group permissions.
            if (mIsRISAdministrator.Value && SuperAccessStrings.Contains(aAccessString))
            {
                HashOfAccessByString.Clear();
            }
            // Double-checked emptiness test: the count is checked again inside the lock, so only
            // one thread builds the table while others wait and then reuse it.
            if (HashOfAccessByString.Count == 0)
            {
                lock (HashOfAccessByString)
                {
                    if (HashOfAccessByString.Count == 0)
                    {
                        UserGroupPermission wGroupPermissionDB = (UserGroupPermission)GetLookupDataSet(DSRef.UserGroupPermission.DataSetName, StaleCacheHelper.IsStale("UserGroupPermission")).Data;

                        if (wUserRow != null)
                        {
                            Personnel wPersonnlelDB = (Personnel)wUserRow.Table.DataSet;
                            UserXUserGroup wUserXGroupDB = GetLookupDataSet<UserXUserGroup>();
                            // Merges the user's group memberships into the shared lookup before
                            // filtering rows by user_key.
                            rRisData.MergeIn(wUserXGroupDB, wUserRow.user_key);

                            UserXUserGroup.l_user_x_user_groupRow[] wGroups = (UserXUserGroup.l_user_x_user_groupRow[])wUserXGroupDB.l_user_x_user_group.Select("user_key = " + wUserRow.user_key.ToString());
                            foreach (UserXUserGroup.l_user_x_user_groupRow wGroupType in wGroups)
                            {
                                // For each group the user belongs to, selects that group's
                                // permission rows by user_group_key.
                                UserGroupPermission.l_user_group_permissionRow[] wUserPermissions = (UserGroupPermission.l_user_group_permissionRow[])wGroupPermissionDB.l_user_group_permission.Select(wGroupPermissionDB.l_user_group_permission.user_group_keyColumn.ToString() + " = " + wGroupType.user_group_key.ToString());
                                foreach (UserGroupPermission.l_user_group_permissionRow wPerm in wUserPermissions)
                                {
                                    // A code not yet in the table starts at None, so the first
                                    // group's level always gets stored.
                                    Level wCurrent = Level.None;
                                    if (HashOfAccessByString.Contains(wPerm.access_string_code.Trim()))
                                    {
                                        wCurrent = (Level)HashOfAccessByString[wPerm.access_string_code.Trim()];
                                    }
                                    Level wGroupLevel = Level.Parse(wPerm.access_level_code);
                                    // Across several groups the level that compares highest wins;
                                    // if group A grants a lower level and group B a higher one for
                                    // the same code, B's level is kept whichever group comes
                                    // first.
                                    if (wGroupLevel.CompareTo(wCurrent) >= 0)
                                    {
                                        HashOfAccessByString[wPerm.access_string_code.Trim()] = wGroupLevel;
                                    }
                                }
                            }
                        }

                        // Only logs codes whose merged level is not Full; nothing is changed here.
                        foreach (string access in HashOfAccessByString.Keys)
                        {
                            Level access_level = (Level)HashOfAccessByString[access];
                            if (access_level != Level.Full)
                            {
                                Console.WriteLine(string.Format("#Alternate Permission on '{0}' of {1}", access, access_level));
                            }
                        }

                        //  Override permissions - Then set to template level incase nothing there
                        AccessString wAccessStringDB = new AccessString();
                        wAccessStringDB = (AccessString)DataStore.GetLookupDataSet(wAccessStringDB.DataSetName).Data;
                        foreach (AccessString.l_access_stringRow wPerm in wAccessStringDB.l_access_string)
                        {
                            // Inactive access strings are forced to Full, overriding any group
                            // permission.
                            if (wPerm.active_flag == "N")
                            {
                                HashOfAccessByString[wPerm.access_string_code.Trim()] = Level.Full;
                            }
                            else if (HashOfAccessByString[wPerm.access_string_code.Trim()] == null)
                            {
                                HashOfAccessByString[wPerm.access_string_code.Trim()] = Level.Parse(wPerm.default_access_level_code);
                            }
                        }
                    }
                }
            }
            // else HashOfAccessByString has already been initialized

            Level wThisLevel = (Level)HashOfAccessByString[aAccessString];
            // A null result means the code is in neither the permission rows nor the access-string
            // lookup.
            if (wThisLevel == null)
            {
                // Dynamic visibility codes are granted Full and cached without logging.
                if (aAccessString.StartsWith("Custom.Visibility.Data."))
                {
                    HashOfAccessByString[aAccessString] = Level.Full;
                    wThisLevel = Level.Full;
                }
                else
                {
                    if (aAccessString != "Clinical.GenericWL"
                        && aAccessString != "Clinical.{0}"
                        )
                    {
                        Console.WriteLine("*** DataStore is missing the access string '" + aAccessString + "'");
                    }
                    // Non-super strings are cached as Full. A missing super-access string is not
                    // cached, and the null result is returned as-is.
                    if (!SuperAccessStrings.Contains(aAccessString))
                    {
                        HashOfAccessByString[aAccessString] = Level.Full;
                        wThisLevel = Level.Full;
                    }
                }
            }

            // For patient search only, ReadOnly is translated to Disabled; every other level
            // passes through unchanged.
            if (aAccessString == "Clinical.PatientSearch")
            {
                if (wThisLevel == Level.ReadOnly)
                    return Level.Disabled;
            }

            return wThisLevel;
        }

        /// <summary>
        /// Lazily built, case-insensitive set of active "Custom." codes; null until first use and
        /// set back to null by Init.
        /// </summary>
        private static Hashtable HashOfCustomAccessStrings = null;

        /// <summary>
        /// Checks whether the access string is one of the active custom access strings.
        /// </summary>
        /// <param name="aAccessString"></param>
        /// <returns></returns>
        public static bool IsCustomAccessStringDefined(string aAccessString)
        {
            // Fills the set from the access-string lookup on first call. Hashtable.Add throws if
            // two active codes differ only by letter case, because the keys compare
            // case-insensitively.
            if (HashOfCustomAccessStrings == null)
            {
                HashOfCustomAccessStrings = new Hashtable(new CaseInsensitiveHashCodeProvider(), new CaseInsensitiveComparer());

                // Initialize live from DB.
                AccessString wAccessStringDB = GetLookupDataSet<AccessString>();
                wAccessStringDB.l_access_string
                    .Where(x => x.active_flag == "Y" && x.access_string_code.StartsWith("Custom.")).ToList()
                    .ForEach(x => HashOfCustomAccessStrings.Add(x.access_string_code, null));
            }

            // Values are stored as null, so only key presence matters.
            return HashOfCustomAccessStrings.ContainsKey(aAccessString);
        }

        /// <summary>
        /// Checks if the user belongs to the RIS Administrator group and caches the result.
        /// </summary>
        /// <param name="wUserRow"></param>
        private static void InitIsRISAdministrator(Personnel.l_userRow wUserRow)
        {
            // With no user row there is nothing to look up, so the flag is settled to false.
            if (mIsRISAdministrator == null && wUserRow == null)
                mIsRISAdministrator = false;
            if (mIsRISAdministrator == null)
            {
                UserGroup wGroupDB = GetLookupDataSet<UserGroup>();
                // The administrator group is found by its name, compared in upper case; if no such
                // group exists the loop below can never match.
                UserGroup.l_user_groupRow wRISAdministratorGroupRow = wGroupDB.l_user_group.FirstOrDefault(x => x.group_name.ToUpper() == "RIS ADMINISTRATOR");

                UserXUserGroup wUserXGroupDB = GetLookupDataSet<UserXUserGroup>();
                // Merges the user's memberships into the lookup before the user_key filter, as the
                // permission build does.
                rRisData.MergeIn(wUserXGroupDB, wUserRow.user_key);

                DataRow[] wUserGroups = wUserXGroupDB.l_user_x_user_group.Select("user_key = " + wUserRow.user_key.ToString());
                foreach (UserXUserGroup.l_user_x_user_groupRow wGroupType in wUserGroups)
                {
                    if (wRISAdministratorGroupRow != null && wGroupType.user_group_key == wRISAdministratorGroupRow.user_group_key)
                    {
                        mIsRISAdministrator = true;
                        break;
                    }
                }
                // Stays false if no membership matched; the result is kept until Init resets it.
                if (mIsRISAdministrator == null)
                    mIsRISAdministrator = false;
            }
        }

        /// <summary>
        /// Combined freshness stamp of the permission and access-string lookups, compared in ticks.
        /// </summary>
        static long mLastUpdatedStamp = 0;
        /// <summary>
        /// User id the current cache was built for; a different id invalidates it.
        /// </summary>
        static string mUserID = "";
        /// <summary>
        /// Cached row for the signed-in user, filled by GetCurrentUser and cleared by Init.
        /// </summary>
        static Personnel.l_userRow mCurrentUser = null;

        private static void Init(Personnel.l_userRow wUserRow)
        {
            // Uses the later of the two last-updated times; a change to either data set moves the
            // stamp and forces a rebuild.
            long wUpdatedPerm = GetLookupDataSetLastUpdated(DSRef.UserGroupPermission.DataSetName).Ticks;
            long wUpdatedAccessString = GetLookupDataSetLastUpdated(DSRef.AccessString.DataSetName).Ticks;

            long wUpdatedStamp = Math.Max(wUpdatedPerm, wUpdatedAccessString);
            // Invalidates every per-user cache together: access levels, custom strings,
            // administrator flag and current user row.
            if (wUpdatedStamp != mLastUpdatedStamp || mUserID != wUserRow?.user_id)
            {
                HashOfAccessByString = new Hashtable(new CaseInsensitiveHashCodeProvider(), new CaseInsensitiveComparer());
                HashOfCustomAccessStrings = null; // reset for when needed
                mLastUpdatedStamp = wUpdatedStamp;
                mUserID = wUserRow?.user_id;
                mIsRISAdministrator = null;
                mCurrentUser = null;
            }
            // Hooks runs only once a user key exists; the handlers are attached before the flag
            // lists are initialised.
            if (!blnInit && DataStore.UserKey > 0)
            {
                WCFClient.ModelExtensions.AccessManagerProxy.AccessLevelRequired += AccessManagerProxy_AccessLevelRequired;

                FlagValuesBase.AuthRequest += FlagValue_AuthRequest;
                blnInit = true;

                FlagValue.InitFlags();
                DataNuggetFlags.InitFlags();
            }
        }

        /// <summary>
        /// Gives the members of flag lists access to their flags
        /// </summary>
        /// <param name="authString">Flag authorization</param>
        /// <returns></returns>
        private static bool FlagValue_AuthRequest(string authString)
        {
            // Flag members are authorized only when the level is exactly Full; any lower level
            // denies.
            return GetAccessLevel(authString) == Level.Full;
        }

        private static void AccessManagerProxy_AccessLevelRequired(string aAccessLevel, out WCFClient.ModelExtensions.Level aLevel)
        {
            // Converts between the two Level types by name: this class's level is turned into a
            // string and parsed into the proxy's type.
            aLevel = WCFClient.ModelExtensions.Level.Parse(GetAccessLevel(aAccessLevel).ToString());
        }

        /// <summary>
        /// This method returns the Physicain for the Windows domain user logged into the application
        /// </summary>
        /// <returns></returns>
        public static Personnel.l_userRow GetCurrentUser()
        {
            // Caches the found row. When no row matches, null is returned without caching, so the
            // next call searches again.
            if (mCurrentUser == null)
            {
                Personnel wPersonnel = (Personnel)DataStore.GetLookupDataSet(DSRef.Personnel.DataSetName).Data;
                wPersonnel.InitPersonnelLookupByUserID(DataStore.UserName);
                wPersonnel.InitPersonnelLookupByPersonKey(DataStore.UserKey);
                string wUserName = DataStore.UserName;
                if (wUserName.Contains('\\'))
                {
                    wUserName = wUserName.Split(new char[] { '\\' })[1];
                }
                DataRow[] wUsers = wPersonnel.l_user.Where(x => x.user_id.ToLower() == wUserName.ToLower()).ToArray();
                if (wUsers.Length == 0)
                    return null;
                mCurrentUser = (Personnel.l_userRow)wUsers[0];
            }
            return mCurrentUser;
        }

        /// <summary>
        /// This method returns the user for the explicit credentials
        /// </summary>
        /// <returns></returns>
        public static Personnel.l_userRow GetExplicitCredentialsUser()
        {
            OurCredential wCred = GetCredentialsExplicit();

            // Reads the user name from the credential stored for StudyServiceClient; the same
            // domain stripping is applied.
            string wUserId = wCred.mNetworkCredential[typeof(StudyServiceClient)].UserName.ToString();
            if (wUserId.Contains('\\'))
            {
                wUserId = wUserId.Split(new char[] { '\\' })[1];
            }

            Personnel wPersonnel = GetLookupDataSet<Personnel>(StaleCacheHelper.IsStale("Personnel"));
            wPersonnel.InitPersonnelLookupByUserID(wUserId);
            // Returns null when no personnel row matches the name, ignoring case.
            Personnel.l_userRow wUserRow = wPersonnel.l_user.FirstOrDefault(x => x.user_id.Equals(wUserId, StringComparison.OrdinalIgnoreCase));

            return wUserRow;
        }

        /// <summary>
        /// This methods inhibits the user from enabling the menu item
        /// </summary>
        /// <param name="wItem"></param>
        public static void KeepDisabled(RadItem wItem)
        {
            // Calling the handler directly both disables the item now and subscribes it, so later
            // attempts to enable it are undone.
            wItem_KeepDisabled(wItem, null);
        }

        /// <summary>
        /// This methods inhibits the user from enabling the control - This is readonly in nature
        /// </summary>
        /// <param name="wItem"></param>
        public static void KeepDisabled(Control wItem)
        {
            wItem_KeepDisabled(wItem, null);
        }

        /// <summary>
        /// Unsubscribes before setting Enabled so the change does not re-enter this handler, then
        /// resubscribes. Removing before adding also keeps at most one subscription per item.
        /// </summary>
        private static void wItem_KeepDisabled(object sender, EventArgs e)
        {
            if (sender is Control control)
            {
                control.EnabledChanged -= wItem_KeepDisabled;
                control.Enabled = false;
                control.EnabledChanged += wItem_KeepDisabled;
            }
            else if (sender is RadItem item)
            {
                item.EnabledChanged -= wItem_KeepDisabled;
                item.Enabled = false;
                // Menu items are also tagged "NA" while forced disabled.
                item.Tag = "NA";
                item.EnabledChanged += wItem_KeepDisabled;
            }
        }

        /// <summary>
        /// Only RadTextBox is watched through ReadOnlyChanged. The date picker, log box and
        /// type-ahead are set read-only once without a watcher, and any other type is disabled
        /// instead.
        /// </summary>
        private static void wItem_KeepReadOnly(object sender, EventArgs e)
        {
            if (sender is RadTextBox)
            {
                RadTextBox wItem = (RadTextBox)sender;
                wItem.ReadOnlyChanged -= AccessManager_ReadOnlyChanged;
                wItem.ReadOnly = true;
                wItem.ReadOnlyChanged += AccessManager_ReadOnlyChanged;
            }
            else if (sender is DtPicker picker)
            {
                picker.ReadOnly = true;
            }
            else if (sender is LogTextBox box)
            {
                box.ReadOnly = true;
            }
            else if (sender is MultiTypeAhead ahead)
            {
                ahead.ReadOnly = true;
            }
            else
            {
                wItem_KeepDisabled(sender, e);
            }
        }

        /// <summary>
        /// Re-applies read-only whenever a watched text box changes its ReadOnly flag.
        /// </summary>
        private static void AccessManager_ReadOnlyChanged(object sender, EventArgs e)
        {
            wItem_KeepReadOnly(sender, null);
        }

        /// <summary>
        /// Keeps the control read-only
        /// </summary>
        public static void KeepReadOnly(Control aCtr)
        {
            wItem_KeepReadOnly(aCtr, null);
        }

        /// <summary>
        /// Mirrors wItem_KeepReadOnly: the text box watcher is removed before clearing ReadOnly,
        /// and unsupported types are re-enabled through RemoveDisabled.
        /// </summary>
        public static void RemoveReadOnly(object sender)
        {
            if (sender is RadTextBox)
            {
                RadTextBox wItem = (RadTextBox)sender;
                wItem.ReadOnlyChanged -= AccessManager_ReadOnlyChanged;
                wItem.ReadOnly = false;
            }
            else if (sender is DtPicker picker)
            {
                picker.ReadOnly = false;
            }
            else if (sender is LogTextBox box)
            {
                box.ReadOnly = false;
            }
            else if (sender is MultiTypeAhead ahead)
            {
                ahead.ReadOnly = false;
            }
            else
            {
                RemoveDisabled(sender);
            }
        }

        public static void RemoveDisabled(object sender)
        {
            if (sender is Control wItem)
            {
                // Unhooks the keep-disabled handler first; otherwise setting Enabled to true would
                // be reverted at once.
                wItem.EnabledChanged -= wItem_KeepDisabled;
                wItem.Enabled = true;
            }
            else if (sender is RadItem item)
            {
                item.EnabledChanged -= wItem_KeepDisabled;
                item.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps the item hidden for the duration of the lifetime of the object
        /// </summary>
        /// <param name="wItem"></param>
        public static void KeepHidden(Control wItem)
        {
            // Hides the control now and subscribes it, so any later attempt to show it is
            // reverted.
            wItem_KeepHidden(wItem, null);
        }

        /// <summary>
        /// Local event procedure to keep the object hidden.  Inhibits the change the hidden property to visible.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void wItem_KeepHidden(object sender, EventArgs e)
        {
            if (sender is Control wItem)
            {
                // Same unsubscribe-set-resubscribe pattern as the disable handler, to avoid
                // re-entry and duplicate subscriptions.
                wItem.VisibleChanged -= wItem_KeepHidden;
                wItem.Visible = false;
                wItem.VisibleChanged += wItem_KeepHidden;
            }
        }

        /// <summary>
        /// Cached once positive and never reset, including by Init.
        /// </summary>
        private static int wMaxTabsCount = 0;

        /// <summary>
        /// Takes the largest maximum_open_tabs over all the user's groups; a group without a value
        /// sets a floor of 2. For example, groups with 5 and no value give 5; a single group
        /// without a value gives 2.
        /// </summary>
        public static int GetMaxiumumOpenTabs()
        {
            if (wMaxTabsCount > 0)
                return wMaxTabsCount;

            UserGroup wGroupDB = (UserGroup)DataStore.GetLookupDataSet(DSRef.UserGroup.DataSetName).Data;
            Personnel.l_userRow wLoggedInUser = GetCurrentUser();
            if (wLoggedInUser != null)
            {
                Personnel wPersonnelDB = (Personnel)wLoggedInUser.Table.DataSet;
                UserXUserGroup wUserGroup = GetLookupDataSet<UserXUserGroup>();
                rRisData.MergeIn(wUserGroup, wLoggedInUser.user_key);

                UserXUserGroup.l_user_x_user_groupRow[] wUserGroups = (UserXUserGroup.l_user_x_user_groupRow[])wUserGroup.l_user_x_user_group.Select("user_key = " + wLoggedInUser.user_key.ToString());
                foreach (UserXUserGroup.l_user_x_user_groupRow wGroupType in wUserGroups)
                {
                    // Each membership's group key is expected to have a row in the group table;
                    // indexing [0] throws if the select returns nothing.
                    UserGroup.l_user_groupRow[] wGroupRows = (UserGroup.l_user_groupRow[])wGroupDB.Tables[0].Select("user_group_key = " + wGroupType.user_group_key.ToString());
                    if (!wGroupRows[0].IsNull("maximum_open_tabs"))
                    {
                        int wNewMax = wGroupRows[0].maximum_open_tabs;
                        if (wNewMax > wMaxTabsCount)
                            wMaxTabsCount = wNewMax;
                    }
                    else if (wMaxTabsCount < 2)
                        wMaxTabsCount = 2;
                }
            }
            // With no user or no groups the limit defaults to 2.
            if (wMaxTabsCount == 0)
                wMaxTabsCount = 2;
            return wMaxTabsCount;
        }

        /// <summary>
        /// Cached like the tab limit, but for patient tabs, whose floor and default are 1.
        /// </summary>
        private static int wMaxPatientTabsCount = 0;

        /// <summary>
        /// Same rule as GetMaxiumumOpenTabs using maximum_open_patient_tabs: e.g. groups with 3 and
        /// no value give 3, and no values at all give 1.
        /// </summary>
        public static int GetMaxiumumOpenPatientTabs()
        {
            if (wMaxPatientTabsCount > 0)
                return wMaxPatientTabsCount;

            UserGroup wGroupDB = (UserGroup)DataStore.GetLookupDataSet(DSRef.UserGroup.DataSetName).Data;
            Personnel.l_userRow wLoggedInUser = GetCurrentUser();
            if (wLoggedInUser != null)
            {
                Personnel wPersonnelDB = (Personnel)wLoggedInUser.Table.DataSet;
                UserXUserGroup wUserGroup = GetLookupDataSet<UserXUserGroup>();
                rRisData.MergeIn(wUserGroup, wLoggedInUser.user_key);

                UserXUserGroup.l_user_x_user_groupRow[] wUserGroups = (UserXUserGroup.l_user_x_user_groupRow[])wUserGroup.l_user_x_user_group.Select("user_key = " + wLoggedInUser.user_key.ToString());
                foreach (UserXUserGroup.l_user_x_user_groupRow wGroupType in wUserGroups)
                {
                    UserGroup.l_user_groupRow[] wGroupRows = (UserGroup.l_user_groupRow[])wGroupDB.Tables[0].Select("user_group_key = " + wGroupType.user_group_key.ToString());
                    if (!wGroupRows[0].IsNull("maximum_open_patient_tabs"))
                    {
                        int wNewMax = wGroupRows[0].maximum_open_patient_tabs;
                        if (wNewMax > wMaxPatientTabsCount)
                            wMaxPatientTabsCount = wNewMax;
                    }
                    else if (wMaxPatientTabsCount < 1)
                        wMaxPatientTabsCount = 1;
                }
            }
            // Defaults to one patient tab when no group supplies a value or the user is unknown.
            if (wMaxPatientTabsCount == 0)
                wMaxPatientTabsCount = 1;
            return wMaxPatientTabsCount;
        }
    }
}
