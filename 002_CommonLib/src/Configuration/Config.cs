/*
 * Keeps the program's system settings as objects in a shared concurrent dictionary and loads their
 * values from a configuration DataTable. Setting objects are made by reflection from every
 * non-abstract class in this assembly whose full name contains the SystemSettings namespace text,
 * and each is keyed by its short class name. Initialize, or ReLoad (which forces it), rebuilds
 * those objects under a lock and then copies each row's value column into the setting whose name
 * equals the row's system_config_code. Reload only overwrites values on objects already present.
 * Typed static getters cast dictionary entries for callers, while private helpers read, write and
 * copy per-user values in a second table keyed by code and user_key.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Resources;      
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Configuration;

namespace CommonLib.Configuration
{
    public partial class Config
    {
        /// <summary>
        /// Reload the configuration given the system config table.
        /// </summary>
        /// <param name="aSystemConfig">Table with system configuration values</param>
        public static void Reload(DataTable aSystemConfig)
        {
            // do not update while initializing
            if (!IsInitializing)
            {
                // Reload changes values in place and never rebuilds or adds settings: a row whose
                // code is not already a key is skipped, and a setting with no row keeps its
                // current value. If two rows carry the same code, the later row wins because each
                // assignment overwrites CurrentValue. Raising IsInitializing here also makes a
                // concurrent Initialize skip its work, since Initialize tests that flag both
                // before and after taking the lock.
                IsInitializing = true;

                try
                {
                    // If no data table can be found....
                    if (aSystemConfig != null)
                    {
                        // load the settings for each row in the System Configuration table
                        foreach (DataRow row in aSystemConfig.Rows)
                        {
                            // make sure the setting exists
                            if (mSystemConfigSettings.ContainsKey(row["system_config_code"].ToString()))
                            {
                                ((ConfigSettingBase)(mSystemConfigSettings[row["system_config_code"].ToString()])).CurrentValue = row["value"].ToString();
                            }
                        }
                    }
                }
                finally
                {
                    // Cleared in finally so that an exception thrown by a setting's CurrentValue
                    // setter, or a missing system_config_code or value column, still allows later
                    // loads.
                    IsInitializing = false;
                }
            }
        }

        /// <summary>
        /// Unlike Reload, ReLoad clears IsInitialized so that Initialize passes its guard, rebuilds
        /// every setting object and then applies the table. A setting with no row in the new table
        /// therefore ends up on a fresh instance instead of keeping its old value. If another load
        /// holds IsInitializing at that moment, Initialize returns without work and IsInitialized
        /// stays false until a later call succeeds.
        /// </summary>
        public static void ReLoad(DataTable aSystemConfig)
        {
            IsInitialized = false;

            // reinitialize
            Initialize(aSystemConfig);
        }

        /// <summary>
        /// Initialize Config class settings given the system config table.
        /// </summary>
        /// <param name="aSystemConfig">Table with system configuration values</param>
        public static void Initialize(DataTable aSystemConfig)
        {
            // The unlocked test lets calls after a successful load return without contending for
            // wLockObj. The same test is repeated inside the lock because another thread may have
            // started or finished a load between this check and acquiring the lock.
            if (!IsInitializing && !IsInitialized)
            {
                lock (wLockObj)
                {
                    if (!IsInitializing && !IsInitialized)
                    {
                        // Set before any work so that Reload, and any Initialize call that reaches
                        // the inner check, sees a load in progress and backs off.
                        IsInitializing = true;

                        try
                        {
                        // With a null table, neither the dictionary nor IsInitialized changes, so
                        // the next Initialize call tries again. A non-null table with zero rows
                        // still rebuilds the list, leaving every setting on a fresh instance, and
                        // marks the class initialized.
                        if (aSystemConfig != null)
                        {
                            // make sure the list is initialized.
                            BuildSystemConfigList();

                            // load the settings for each row in the System Configuration table
                            foreach (DataRow row in aSystemConfig.Rows)
                            {
                                // make sure the setting exists
                                if (mSystemConfigSettings.ContainsKey(row["system_config_code"].ToString()))
                                {
                                    ((ConfigSettingBase)(mSystemConfigSettings[row["system_config_code"].ToString()])).CurrentValue = row["value"].ToString();
                                }
                            }

                            // IsInitialized turns true only after every row has been applied. An
                            // exception from any row skips these lines, so the class stays
                            // uninitialized and a later call repeats the whole build.
                            IsInitializing = false;
                            IsInitialized = true;
                        }
                        else
                        {
                            IsInitializing = false;
                        }
                        }
                        finally
                        {
                            // A failed load must not leave the flag set and block later calls.
                            IsInitializing = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flag that indicats if class has been initialized or not.
        /// </summary>
        public static bool IsInitialized
        {
            get;
            // Only a successful Initialize with a non-null table sets this to true, and only
            // ReLoad clears it.
            private set;
        }

        /// <summary>
        /// True while Initialize or Reload is applying a table; each of them skips its work while
        /// this is set.
        /// </summary>
        public static bool IsInitializing
        {
            get;
            private set;
        }


        /// <summary>
        /// Gets a collection of the config settings from the database
        /// </summary>
        public static ConcurrentDictionary<string, object> GetSystemConfigSettings
        {
            // Returns the shared dictionary itself rather than a copy. Callers therefore see
            // entries replaced by later rebuilds, and anything they add or remove through it
            // changes what the typed getters below find.
            get { return mSystemConfigSettings; }
        }

        /// <summary>
        /// Returns null only when no row exists for the code and user, which lets CloneUserConfig
        /// tell a missing setting from a stored one. The lookup can load rows into the table as a
        /// side effect through GetUserRowWithCode.
        /// </summary>
        private static string GetUserConfigValue(DataTable aUserConfigTable, int aUserKey, string aCode)
        {
            DataRow drFound  = GetUserRowWithCode(aUserConfigTable, aUserKey, aCode);
            if (drFound != null)
            {
                return drFound["value"].ToString();
            }

            return (null);
        }

        /// <summary>
        /// Copies one code's value from the source user to the destination user within the same
        /// table. When the source has no row, nothing is written and the destination keeps what it
        /// had. Each of the two lookups may call the Personnel loader, once for each user key.
        /// </summary>
        private static void CloneUserConfig(DataTable aUserConfigTable, int aSrcUserKey,int aDstUserKey, string aCode)
        {
            string value = GetUserConfigValue(aUserConfigTable, aSrcUserKey, aCode);
            if (value == null)
                return;

            SetUserConfigValue(aUserConfigTable, aDstUserKey, aCode, value);
        }

        /// <summary>
        /// Looks up the existing row first, which may pull the user's rows in through the Personnel
        /// loader. An update then lands on that loaded row instead of adding a second row for the
        /// same code and user.
        /// </summary>
        private static void SetUserConfigValue(DataTable aUserConfigTable, int aUserKey, string aUserConfigCode, string aUserConfigValue)
        {
            DataRow drUserConfigValues = null;

            //still have to grab the current data because we cannot find it
            drUserConfigValues = GetUserRowWithCode(aUserConfigTable, aUserKey, aUserConfigCode);


            if (drUserConfigValues != null)
            {
                // An equal non-null value returns early and leaves the row untouched, while a null
                // stored value always falls through to the assignment. The string comparison is
                // ordinal and case-sensitive, so "Y" replacing "y" is still written.
                if (!drUserConfigValues.IsNull("value"))
                {
                    if (drUserConfigValues["value"].ToString() == aUserConfigValue)
                    {
                        // no change
                        return;
                    }
                }

                // if we found the current value, update it with the new value
                drUserConfigValues["value"] = aUserConfigValue;
            }
            else
            {
                // we have no seen this defaulted user configuration so add it with the new value
                DataRow drNew = aUserConfigTable.NewRow();
                // A new row gets only code, value and user_key, so the table must have those three
                // columns and any other column takes its default. Rows.Add leaves the new row in
                // the Added state inside the table; this method stores it nowhere else.
                drNew["code"] = aUserConfigCode;
                drNew["value"] = aUserConfigValue;
                drNew["user_key"] = aUserKey;
                aUserConfigTable.Rows.Add(drNew);
            }
        }

        /// <summary>
        /// Searches the table with a DataTable filter expression in which single quotes are doubled
        /// to stay inside the literal. For example, code a'b with user key 42 becomes the filter
        /// code = 'a''b' and user_key = 42.
        /// </summary>
        private static DataRow GetUserRowWithCode(DataTable aUserConfigTable, int aUserKey, string aCode)
        {
            // Only try to find it in the table
            DataRow[] drsUserConfigValues = aUserConfigTable.Select("code = '" + aCode.Replace("'", "''") + "' and user_key = " + aUserKey.ToString());

            // If the call will now only find it in the cache, then don't try to reload the user table.  Only reload it if it is required.
            if ((drsUserConfigValues == null) || (drsUserConfigValues.Length == 0))
            {
                // On a miss, a table that belongs to a DataSet named Personnel gets one chance to
                // load the user's rows. Its public InitPersonnelLookupByPersonKey method is called
                // through reflection with the user key. A table in any other DataSet, or in none,
                // goes straight to the second Select with nothing new loaded.
                if ((aUserConfigTable.DataSet != null) && (aUserConfigTable.DataSet.DataSetName == "Personnel"))
                {
                    Type tPersonnel = aUserConfigTable.DataSet.GetType();
                    MethodInfo loader = tPersonnel.GetMethod("InitPersonnelLookupByPersonKey");

                    if (loader != null)
                    {
                        // Runs on the dataset instance with the int key boxed in the argument
                        // array. Any exception the method throws reaches the caller wrapped in a
                        // TargetInvocationException.
                        loader.Invoke(aUserConfigTable.DataSet, new Object[] { aUserKey });
                    }
                    else
                    {
                        // When the dataset type has no such public method, the lookup gives up at
                        // once and skips the second Select.
                        return null;
                    }
                }

                // get a new list of the values now that the ones from the database are in the list.
                drsUserConfigValues = aUserConfigTable.Select("code = '" + aCode.Replace("'", "''") + "' and user_key = " + aUserKey.ToString());
            }


            // When several rows match the same code and user, the first row in Select's result is
            // used and the rest are ignored.
            if ((drsUserConfigValues != null) && (drsUserConfigValues.Length > 0))
            {
                return (drsUserConfigValues[0]);
            }

            return null;
        }

        private static void BuildSystemConfigList()
        {
            Type config;

            // Each setup call builds fresh setting objects at their own defaults and then puts them
            // in place. Any value from an earlier load that the table no longer holds is dropped.
            ConcurrentDictionary<string, object> fresh = new ConcurrentDictionary<string, object>();

            // use reflection to initialize the config setting property
            foreach (Type aType in System.Reflection.Assembly.GetAssembly(typeof(Config)).GetTypes())
            {
                // instance each of the SystemSettings into the hashtable
                if (aType.FullName.Contains("CommonLib.Configuration.SystemSettings") & !aType.IsAbstract & !aType.IsInterface)
                {
                    config = (Type)(aType);

                    // The key is Type.Name, the short class name. If two matching types share a
                    // name in different namespaces, TryAdd keeps whichever GetTypes lists first.
                    // Because the test uses Contains, nested types and types in deeper namespaces
                    // also match. Each matching class needs a public parameterless constructor, or
                    // Activator.CreateInstance throws and the whole Initialize call fails.
                    fresh.TryAdd(config.Name, Activator.CreateInstance(aType));
                }
            }

            foreach (KeyValuePair<string, object> entry in fresh)
            {
                // Replacing entries key by key, instead of clearing first, means the dictionary is
                // never emptied during the rebuild. Every name that has a type receives a new
                // instance here.
                mSystemConfigSettings[entry.Key] = entry.Value;
            }

            // On ConcurrentDictionary, Keys returns a snapshot, so removing entries inside this
            // loop does not disturb the enumeration. This pass drops any key without a matching
            // type, such as one a caller added through GetSystemConfigSettings.
            foreach (string key in mSystemConfigSettings.Keys)
            {
                if (!fresh.ContainsKey(key))
                {
                    object removed;
                    mSystemConfigSettings.TryRemove(key, out removed);
                }
            }
        }

        private static void BuildUserConfigList()
        {
            Type config;

            // Unlike the system list, this list is cleared first and then refilled, so earlier
            // instances are discarded and the collection is empty while the loop runs. The same
            // Contains test, Type.Name key, first-wins TryAdd and parameterless-constructor rules
            // apply to the UserSettings types.
            mUserConfigSettings.Clear();

            // use reflection to initialize the config setting property
            foreach (Type aType in System.Reflection.Assembly.GetAssembly(typeof(Config)).GetTypes())
            {
                // instance each of the UserSettings into the hashtable
                if (aType.FullName.Contains("CommonLib.Configuration.UserSettings") & !aType.IsAbstract & !aType.IsInterface)
                {
                    config = (Type)(aType);

                    mUserConfigSettings.TryAdd(config.Name, Activator.CreateInstance(aType));
                }
            }
        }

        /// <summary>
        /// Each getter in this class looks up its key in the shared dictionary and casts the
        /// result. Before a successful Initialize, or for a key that BuildSystemConfigList did not
        /// add, the indexer throws KeyNotFoundException rather than returning a default. An object
        /// of another type under the key throws InvalidCastException.
        /// </summary>
        public static CommonLib.Configuration.SystemSettings.InterfaceResolveNoProcedureToPrimaryStudy InterfaceResolveNoProcedureToPrimaryStudy
        {
            get { return ((CommonLib.Configuration.SystemSettings.InterfaceResolveNoProcedureToPrimaryStudy)(mSystemConfigSettings["InterfaceResolveNoProcedureToPrimaryStudy"])); }
        }
        public static CommonLib.Configuration.SystemSettings.EnableAlternateAddress EnableAlternateAddress
        {
            get { return ((CommonLib.Configuration.SystemSettings.EnableAlternateAddress)(mSystemConfigSettings["EnableAlternateAddress"])); }
        }
        public static CommonLib.Configuration.SystemSettings.SAMLCertificateThumbprint SAMLCertificateThumbprint
        {
            get { return ((CommonLib.Configuration.SystemSettings.SAMLCertificateThumbprint)(mSystemConfigSettings["SAMLCertificateThumbprint"])); }
        }
        public static CommonLib.Configuration.SystemSettings.SAMLIssuer SAMLIssuer
        {
            get { return ((CommonLib.Configuration.SystemSettings.SAMLIssuer)(mSystemConfigSettings["SAMLIssuer"])); }
        }
        public static CommonLib.Configuration.SystemSettings.SAMLDomain SAMLDomain
        {
            get { return ((CommonLib.Configuration.SystemSettings.SAMLDomain)(mSystemConfigSettings["SAMLDomain"])); }
        }
        public static CommonLib.Configuration.SystemSettings.SAMLLifePeriod SAMLLifePeriod
        {
            get { return ((CommonLib.Configuration.SystemSettings.SAMLLifePeriod)(mSystemConfigSettings["SAMLLifePeriod"])); }
        }
        public static CommonLib.Configuration.SystemSettings.OrderLevelAccessionNumber OrderLevelAccessionNumber
        {
            // The string key must equal the class's short Name, because that is the key
            // BuildSystemConfigList stores. If the class is renamed without changing the literal,
            // or the reverse, this getter fails when called, not when the program is built.
            get { return ((CommonLib.Configuration.SystemSettings.OrderLevelAccessionNumber)(mSystemConfigSettings["OrderLevelAccessionNumber"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ShowRadiologistSiteAssociations ShowRadiologistSiteAssociations
        {
            get { return ((CommonLib.Configuration.SystemSettings.ShowRadiologistSiteAssociations)(mSystemConfigSettings["ShowRadiologistSiteAssociations"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PersonAuditMigrationTransactionSize PersonAuditMigrationTransactionSize
        {
            get { return ((CommonLib.Configuration.SystemSettings.PersonAuditMigrationTransactionSize)(mSystemConfigSettings["PersonAuditMigrationTransactionSize"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PatientAuditMigrationTransactionSize PatientAuditMigrationTransactionSize
        {
            get { return ((CommonLib.Configuration.SystemSettings.PatientAuditMigrationTransactionSize)(mSystemConfigSettings["PatientAuditMigrationTransactionSize"])); }
        }
        public static CommonLib.Configuration.SystemSettings.MonthsToKeepPatientMergeHistory MonthsToKeepPatientMergeHistory
        {
            get { return ((CommonLib.Configuration.SystemSettings.MonthsToKeepPatientMergeHistory)(mSystemConfigSettings["MonthsToKeepPatientMergeHistory"])); }
        }
        public static CommonLib.Configuration.SystemSettings.MinPhoneNumberSearchLength MinPhoneNumberSearchLength
        {
            get { return ((CommonLib.Configuration.SystemSettings.MinPhoneNumberSearchLength)(mSystemConfigSettings["MinPhoneNumberSearchLength"])); }
        }
        public static CommonLib.Configuration.SystemSettings.AllowZipCodeOnlyPatientSearch AllowZipCodeOnlyPatientSearch
        {
            get { return ((CommonLib.Configuration.SystemSettings.AllowZipCodeOnlyPatientSearch)(mSystemConfigSettings["AllowZipCodeOnlyPatientSearch"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PortalJalrevelPacsNewAccountUserGroup PortalJalrevelPacsNewAccountUserGroup
        {
            get { return ((CommonLib.Configuration.SystemSettings.PortalJalrevelPacsNewAccountUserGroup)(mSystemConfigSettings["PortalJalrevelPacsNewAccountUserGroup"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PersonNameInWLFormat PersonNameInWLFormat
        {
            get { return ((CommonLib.Configuration.SystemSettings.PersonNameInWLFormat)(mSystemConfigSettings["PersonNameInWLFormat"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PersonNameInWLCacheTimeToLiveMinutes PersonNameInWLCacheTimeToLiveMinutes
        {
            // The result is whatever object sits under the key at the moment of the call. Reload
            // changes that object's CurrentValue in place, but ReLoad puts a new instance under
            // the key. A caller that kept an earlier result therefore goes on reading the old
            // object.
            get { return ((CommonLib.Configuration.SystemSettings.PersonNameInWLCacheTimeToLiveMinutes)(mSystemConfigSettings["PersonNameInWLCacheTimeToLiveMinutes"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ImagineIntegrationURL ImagineIntegrationURL
        {
            get { return ((CommonLib.Configuration.SystemSettings.ImagineIntegrationURL)(mSystemConfigSettings["ImagineIntegrationURL"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PeerReviewDefaultTarget PeerReviewDefaultTarget
        {
            get { return ((CommonLib.Configuration.SystemSettings.PeerReviewDefaultTarget)(mSystemConfigSettings["PeerReviewDefaultTarget"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PeerReviewInjectCasesInReadingWorkflow PeerReviewInjectCasesInReadingWorkflow
        {
            get { return ((CommonLib.Configuration.SystemSettings.PeerReviewInjectCasesInReadingWorkflow)(mSystemConfigSettings["PeerReviewInjectCasesInReadingWorkflow"])); }
        }
        public static CommonLib.Configuration.SystemSettings.LimitAdHocPeerReviewCasesPerConfiguration LimitAdHocPeerReviewCasesPerConfiguration
        {
            get { return ((CommonLib.Configuration.SystemSettings.LimitAdHocPeerReviewCasesPerConfiguration)(mSystemConfigSettings["LimitAdHocPeerReviewCasesPerConfiguration"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PeerReviewEffectiveStartDate PeerReviewEffectiveStartDate
        {
            get { return ((CommonLib.Configuration.SystemSettings.PeerReviewEffectiveStartDate)(mSystemConfigSettings["PeerReviewEffectiveStartDate"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PeerReviewMaximumReportAgeInMonths PeerReviewMaximumReportAgeInMonths
        {
            get { return ((CommonLib.Configuration.SystemSettings.PeerReviewMaximumReportAgeInMonths)(mSystemConfigSettings["PeerReviewMaximumReportAgeInMonths"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PeerReviewNumberOfCasesBeforeWarning PeerReviewNumberOfCasesBeforeWarning
        {
            get { return ((CommonLib.Configuration.SystemSettings.PeerReviewNumberOfCasesBeforeWarning)(mSystemConfigSettings["PeerReviewNumberOfCasesBeforeWarning"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PeerReviewWarnWhenApproachingNoncompliance PeerReviewWarnWhenApproachingNoncompliance
        {
            get { return ((CommonLib.Configuration.SystemSettings.PeerReviewWarnWhenApproachingNoncompliance)(mSystemConfigSettings["PeerReviewWarnWhenApproachingNoncompliance"])); }
        }
        public static CommonLib.Configuration.SystemSettings.CountUnconfiguredPeerReviews CountUnconfiguredPeerReviews
        {
            get { return ((CommonLib.Configuration.SystemSettings.CountUnconfiguredPeerReviews)(mSystemConfigSettings["CountUnconfiguredPeerReviews"])); }
        }
        public static CommonLib.Configuration.SystemSettings.XmlIntegrationMainMenuText XmlIntegrationMainMenuText
        {
            get { return ((CommonLib.Configuration.SystemSettings.XmlIntegrationMainMenuText)(mSystemConfigSettings["XmlIntegrationMainMenuText"])); }
        }
        public static CommonLib.Configuration.SystemSettings.DaysAnOverPaymentAppliesToBalance DaysAnOverPaymentAppliesToBalance
        {
            get { return ((CommonLib.Configuration.SystemSettings.DaysAnOverPaymentAppliesToBalance)(mSystemConfigSettings["DaysAnOverPaymentAppliesToBalance"])); }
        }
        public static CommonLib.Configuration.SystemSettings.AutoInsuranceSelectionPriorVisitDaysCutoff AutoInsuranceSelectionPriorVisitDaysCutoff
        {
            get { return ((CommonLib.Configuration.SystemSettings.AutoInsuranceSelectionPriorVisitDaysCutoff)(mSystemConfigSettings["AutoInsuranceSelectionPriorVisitDaysCutoff"])); }
        }
        public static CommonLib.Configuration.SystemSettings.AutoInsuranceSelectionPriorVisitInstancesCutoff AutoInsuranceSelectionPriorVisitInstancesCutoff
        {
            get { return ((CommonLib.Configuration.SystemSettings.AutoInsuranceSelectionPriorVisitInstancesCutoff)(mSystemConfigSettings["AutoInsuranceSelectionPriorVisitInstancesCutoff"])); }
        }
        public static CommonLib.Configuration.SystemSettings.AppointmentSearchMaxResults AppointmentSearchMaxResults
        {
            get { return ((CommonLib.Configuration.SystemSettings.AppointmentSearchMaxResults)(mSystemConfigSettings["AppointmentSearchMaxResults"])); }
        }
        public static CommonLib.Configuration.SystemSettings.AppointmentSearchTimeout AppointmentSearchTimeout
        {
            get { return ((CommonLib.Configuration.SystemSettings.AppointmentSearchTimeout)(mSystemConfigSettings["AppointmentSearchTimeout"])); }
        }
        public static CommonLib.Configuration.SystemSettings.CombineExamTitle CombineExamTitle
        {
            get { return ((CommonLib.Configuration.SystemSettings.CombineExamTitle)(mSystemConfigSettings["CombineExamTitle"])); }
        }
        public static CommonLib.Configuration.SystemSettings.CombineExamTitleSeparator CombineExamTitleSeparator
        {
            get { return ((CommonLib.Configuration.SystemSettings.CombineExamTitleSeparator)(mSystemConfigSettings["CombineExamTitleSeparator"])); }
        }
        public static CommonLib.Configuration.SystemSettings.CombineTechnique CombineTechnique
        {
            get { return ((CommonLib.Configuration.SystemSettings.CombineTechnique)(mSystemConfigSettings["CombineTechnique"])); }
        }
        public static CommonLib.Configuration.SystemSettings.CombineTechniqueSeparator CombineTechniqueSeparator
        {
            get { return ((CommonLib.Configuration.SystemSettings.CombineTechniqueSeparator)(mSystemConfigSettings["CombineTechniqueSeparator"])); }
        }
        public static CommonLib.Configuration.SystemSettings.MaxLogoFileSize MaxLogoFileSize
        {
            get { return ((CommonLib.Configuration.SystemSettings.MaxLogoFileSize)(mSystemConfigSettings["MaxLogoFileSize"])); }
        }
        public static CommonLib.Configuration.SystemSettings.MaxLogoWidthOrHeight MaxLogoWidthOrHeight
        {
            get { return ((CommonLib.Configuration.SystemSettings.MaxLogoWidthOrHeight)(mSystemConfigSettings["MaxLogoWidthOrHeight"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PortalJalrevelPacsNewAccountTemplateUserID PortalJalrevelPacsNewAccountTemplateUserID
        {
            get { return ((CommonLib.Configuration.SystemSettings.PortalJalrevelPacsNewAccountTemplateUserID)(mSystemConfigSettings["PortalJalrevelPacsNewAccountTemplateUserID"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ImaginePaymentPortalURL ImaginePaymentPortalURL
        {
            get { return ((CommonLib.Configuration.SystemSettings.ImaginePaymentPortalURL)(mSystemConfigSettings["ImaginePaymentPortalURL"])); }
        }
        public static CommonLib.Configuration.SystemSettings.DaysToKeepWedgePerformanceTraceLogs DaysToKeepWedgePerformanceTraceLogs
        {
            get { return ((CommonLib.Configuration.SystemSettings.DaysToKeepWedgePerformanceTraceLogs)(mSystemConfigSettings["DaysToKeepWedgePerformanceTraceLogs"])); }
        }
        public static CommonLib.Configuration.SystemSettings.DaysToKeepWedgeInboundMessages DaysToKeepWedgeInboundMessages
        {
            get { return ((CommonLib.Configuration.SystemSettings.DaysToKeepWedgeInboundMessages)(mSystemConfigSettings["DaysToKeepWedgeInboundMessages"])); }
        }
        public static CommonLib.Configuration.SystemSettings.RelevanceWeightingFactorContrast RelevanceWeightingFactorContrast
        {
            get { return ((CommonLib.Configuration.SystemSettings.RelevanceWeightingFactorContrast)(mSystemConfigSettings["RelevanceWeightingFactorContrast"])); }
        }
        public static CommonLib.Configuration.SystemSettings.RelevanceWeightingFactorKeywords RelevanceWeightingFactorKeywords
        {
            get { return ((CommonLib.Configuration.SystemSettings.RelevanceWeightingFactorKeywords)(mSystemConfigSettings["RelevanceWeightingFactorKeywords"])); }
        }
        public static CommonLib.Configuration.SystemSettings.RelevanceWeightingFactorLaterality RelevanceWeightingFactorLaterality
        {
            get { return ((CommonLib.Configuration.SystemSettings.RelevanceWeightingFactorLaterality)(mSystemConfigSettings["RelevanceWeightingFactorLaterality"])); }
        }
        public static CommonLib.Configuration.SystemSettings.RelevanceWeightingFactorBodyPart RelevanceWeightingFactorBodyPart
        {
            get { return ((CommonLib.Configuration.SystemSettings.RelevanceWeightingFactorBodyPart)(mSystemConfigSettings["RelevanceWeightingFactorBodyPart"])); }
        }
        public static CommonLib.Configuration.SystemSettings.RelevanceWeightingFactorModality RelevanceWeightingFactorModality
        {
            get { return ((CommonLib.Configuration.SystemSettings.RelevanceWeightingFactorModality)(mSystemConfigSettings["RelevanceWeightingFactorModality"])); }
        }
        public static CommonLib.Configuration.SystemSettings.RelevanceWeightingFactorOtherWords RelevanceWeightingFactorOtherWords
        {
            get { return ((CommonLib.Configuration.SystemSettings.RelevanceWeightingFactorOtherWords)(mSystemConfigSettings["RelevanceWeightingFactorOtherWords"])); }
        }
        /// <summary>
        /// Each call repeats the dictionary lookup and cast. Code that reads a setting many times
        /// can keep the returned object in a local variable, as long as it does not need to see an
        /// instance replaced by a later ReLoad.
        /// </summary>
        public static CommonLib.Configuration.SystemSettings.PIXPDQQueryTimeout PIXPDQQueryTimeout
        {
            get { return ((CommonLib.Configuration.SystemSettings.PIXPDQQueryTimeout)(mSystemConfigSettings["PIXPDQQueryTimeout"])); }
        }
        public static CommonLib.Configuration.SystemSettings.WedgeDuplicateInboundMessagePrevention WedgeDuplicateInboundMessagePrevention
        {
            get { return ((CommonLib.Configuration.SystemSettings.WedgeDuplicateInboundMessagePrevention)(mSystemConfigSettings["WedgeDuplicateInboundMessagePrevention"])); }
        }
        public static CommonLib.Configuration.SystemSettings.DisplayImaginePaymentPortalReceiptInWorkflow DisplayImaginePaymentPortalReceiptInWorkflow
        {
            get { return ((CommonLib.Configuration.SystemSettings.DisplayImaginePaymentPortalReceiptInWorkflow)(mSystemConfigSettings["DisplayImaginePaymentPortalReceiptInWorkflow"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ImaginePaymentPortalAPIURL ImaginePaymentPortalAPIURL
        {
            get { return ((CommonLib.Configuration.SystemSettings.ImaginePaymentPortalAPIURL)(mSystemConfigSettings["ImaginePaymentPortalAPIURL"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ImagineCashPaymentTypeStrings ImagineCashPaymentTypeStrings
        {
            get { return ((CommonLib.Configuration.SystemSettings.ImagineCashPaymentTypeStrings)(mSystemConfigSettings["ImagineCashPaymentTypeStrings"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ImagineCreditCardPaymentTypeStrings ImagineCreditCardPaymentTypeStrings
        {
            get { return ((CommonLib.Configuration.SystemSettings.ImagineCreditCardPaymentTypeStrings)(mSystemConfigSettings["ImagineCreditCardPaymentTypeStrings"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ImagineCheckPaymentTypeStrings ImagineCheckPaymentTypeStrings
        {
            get { return ((CommonLib.Configuration.SystemSettings.ImagineCheckPaymentTypeStrings)(mSystemConfigSettings["ImagineCheckPaymentTypeStrings"])); }
        }
        public static CommonLib.Configuration.SystemSettings.UseUTF8ForWedgeOutboundEncoder UseUTF8ForWedgeOutboundEncoder
        {
            get { return ((CommonLib.Configuration.SystemSettings.UseUTF8ForWedgeOutboundEncoder)(mSystemConfigSettings["UseUTF8ForWedgeOutboundEncoder"])); }
        }
        public static CommonLib.Configuration.SystemSettings.MUShowCCRButton MUShowCCRButton
        {
            get { return ((CommonLib.Configuration.SystemSettings.MUShowCCRButton)(mSystemConfigSettings["MUShowCCRButton"])); }
        }
        public static CommonLib.Configuration.SystemSettings.MUShowCCDAButton MUShowCCDAButton
        {
            get { return ((CommonLib.Configuration.SystemSettings.MUShowCCDAButton)(mSystemConfigSettings["MUShowCCDAButton"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ImaginePaymentPortalClientID ImaginePaymentPortalClientID
        {
            get { return ((CommonLib.Configuration.SystemSettings.ImaginePaymentPortalClientID)(mSystemConfigSettings["ImaginePaymentPortalClientID"])); }
        }
        public static CommonLib.Configuration.SystemSettings.RISSystemID RISSystemID
        {
            get { return ((CommonLib.Configuration.SystemSettings.RISSystemID)(mSystemConfigSettings["RISSystemID"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ImaginePaymentPortalPassword ImaginePaymentPortalPassword
        {
            get { return ((CommonLib.Configuration.SystemSettings.ImaginePaymentPortalPassword)(mSystemConfigSettings["ImaginePaymentPortalPassword"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PIXPDQCurrentServer PIXPDQCurrentServer
        {
            get { return ((CommonLib.Configuration.SystemSettings.PIXPDQCurrentServer)(mSystemConfigSettings["PIXPDQCurrentServer"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ImaginePaymentPortalDataset ImaginePaymentPortalDataset
        {
            get { return ((CommonLib.Configuration.SystemSettings.ImaginePaymentPortalDataset)(mSystemConfigSettings["ImaginePaymentPortalDataset"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PromptForIdVerificationMethod PromptForIdVerificationMethod
        {
            get { return ((CommonLib.Configuration.SystemSettings.PromptForIdVerificationMethod)(mSystemConfigSettings["PromptForIdVerificationMethod"])); }
        }
        public static CommonLib.Configuration.SystemSettings.RegistrationBarcodeIDVerificationMethodCode RegistrationBarcodeIDVerificationMethodCode
        {
            get { return ((CommonLib.Configuration.SystemSettings.RegistrationBarcodeIDVerificationMethodCode)(mSystemConfigSettings["RegistrationBarcodeIDVerificationMethodCode"])); }
        }
        public static CommonLib.Configuration.SystemSettings.HeightRequiredOnArrival HeightRequiredOnArrival
        {
            get { return ((CommonLib.Configuration.SystemSettings.HeightRequiredOnArrival)(mSystemConfigSettings["HeightRequiredOnArrival"])); }
        }
        public static CommonLib.Configuration.SystemSettings.NPDServiceAddress NPDServiceAddress
        {
            get { return ((CommonLib.Configuration.SystemSettings.NPDServiceAddress)(mSystemConfigSettings["NPDServiceAddress"])); }
        }
        public static CommonLib.Configuration.SystemSettings.MaxExamSearchTimeSpan MaxExamSearchTimeSpan
        {
            // A database row reaches this setting only when its system_config_code equals the
            // class name exactly. The dictionary uses the default string comparer, so the match is
            // case-sensitive.
            get { return ((CommonLib.Configuration.SystemSettings.MaxExamSearchTimeSpan)(mSystemConfigSettings["MaxExamSearchTimeSpan"])); }
        }
        public static CommonLib.Configuration.SystemSettings.WeightRequiredOnArrival WeightRequiredOnArrival
        {
            get { return ((CommonLib.Configuration.SystemSettings.WeightRequiredOnArrival)(mSystemConfigSettings["WeightRequiredOnArrival"])); }
        }
        public static CommonLib.Configuration.SystemSettings.HeightRequiredOnSchedule HeightRequiredOnSchedule
        {
            get { return ((CommonLib.Configuration.SystemSettings.HeightRequiredOnSchedule)(mSystemConfigSettings["HeightRequiredOnSchedule"])); }
        }
        public static CommonLib.Configuration.SystemSettings.WeightRequiredOnSchedule WeightRequiredOnSchedule
        {
            get { return ((CommonLib.Configuration.SystemSettings.WeightRequiredOnSchedule)(mSystemConfigSettings["WeightRequiredOnSchedule"])); }
        }
        public static CommonLib.Configuration.SystemSettings.PortalImageMigrationToolUrl PortalImageMigrationToolUrl
        {
            get { return ((CommonLib.Configuration.SystemSettings.PortalImageMigrationToolUrl)(mSystemConfigSettings["PortalImageMigrationToolUrl"])); }
        }
        public static CommonLib.Configuration.SystemSettings.RISOutputFilePath RISOutputFilePath
        {
            get { return ((CommonLib.Configuration.SystemSettings.RISOutputFilePath)(mSystemConfigSettings["RISOutputFilePath"])); }
        }
        public static CommonLib.Configuration.SystemSettings.WordViewerPath WordViewerPath
        {
            get { return ((CommonLib.Configuration.SystemSettings.WordViewerPath)(mSystemConfigSettings["WordViewerPath"])); }
        }
        public static CommonLib.Configuration.SystemSettings.UsualAndCustomaryInsuranceNumber UsualAndCustomaryInsuranceNumber
        {
            get { return ((CommonLib.Configuration.SystemSettings.UsualAndCustomaryInsuranceNumber)(mSystemConfigSettings["UsualAndCustomaryInsuranceNumber"])); }
        }
        public static CommonLib.Configuration.SystemSettings.HeightRequiredEffectiveDate HeightRequiredEffectiveDate
        {
            get { return ((CommonLib.Configuration.SystemSettings.HeightRequiredEffectiveDate)(mSystemConfigSettings["HeightRequiredEffectiveDate"])); }
        }
        public static CommonLib.Configuration.SystemSettings.WeightRequiredEffectiveDate WeightRequiredEffectiveDate
        {
            get { return ((CommonLib.Configuration.SystemSettings.WeightRequiredEffectiveDate)(mSystemConfigSettings["WeightRequiredEffectiveDate"])); }
        }
        public static CommonLib.Configuration.SystemSettings.RegistrationRequiresSubscriberDOB RegistrationRequiresSubscriberDOB
        {
            get { return ((CommonLib.Configuration.SystemSettings.RegistrationRequiresSubscriberDOB)(mSystemConfigSettings["RegistrationRequiresSubscriberDOB"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ShowKeepSelfPayPrivate ShowKeepSelfPayPrivate
        {
            get { return ((CommonLib.Configuration.SystemSettings.ShowKeepSelfPayPrivate)(mSystemConfigSettings["ShowKeepSelfPayPrivate"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ZotecAmountPaidPrefixString ZotecAmountPaidPrefixString
        {
            get { return ((CommonLib.Configuration.SystemSettings.ZotecAmountPaidPrefixString)(mSystemConfigSettings["ZotecAmountPaidPrefixString"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ZotecTOSUrl ZotecTOSUrl
        {
            get { return ((CommonLib.Configuration.SystemSettings.ZotecTOSUrl)(mSystemConfigSettings["ZotecTOSUrl"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ZotecTOSUser ZotecTOSUser
        {
            get { return ((CommonLib.Configuration.SystemSettings.ZotecTOSUser)(mSystemConfigSettings["ZotecTOSUser"])); }
        }
        public static CommonLib.Configuration.SystemSettings.ZotecTOSPassword ZotecTOSPassword
        {
            get { return ((CommonLib.Configuration.SystemSettings.ZotecTOSPassword)(mSystemConfigSettings["ZotecTOSPassword"])); }
        }
        public static CommonLib.Configuration.SystemSettings.MUDisableFields MUDisableFields
        {
            get { return ((CommonLib.Configuration.SystemSettings.MUDisableFields)(mSystemConfigSettings["MUDisableFields"])); }
        }
        public static CommonLib.Configuration.SystemSettings.LateralitiesThatAreNotRelevant LateralitiesThatAreNotRelevant
        {
            get { return ((CommonLib.Configuration.SystemSettings.LateralitiesThatAreNotRelevant)(mSystemConfigSettings["LateralitiesThatAreNotRelevant"])); }
        }
        public static CommonLib.Configuration.SystemSettings.DefaultAlternateCALVEROMask DefaultAlternateCALVEROMask
        {
            get { return ((CommonLib.Configuration.SystemSettings.DefaultAlternateCALVEROMask)(mSystemConfigSettings["DefaultAlternateCALVEROMask"])); }
        }
        public static CommonLib.Configuration.SystemSettings.MUExportAllPath MUExportAllPath
        {
            get { return ((CommonLib.Configuration.SystemSettings.MUExportAllPath)(mSystemConfigSettings["MUExportAllPath"])); }
        }
        public static CommonLib.Configuration.SystemSettings.MaxAttachmentSizeKB MaxAttachmentSizeKB
        {
            // To add a setting, create a new non-abstract class whose full name contains the
            // SystemSettings namespace text; BuildSystemConfigList picks it up on its own. Add a
            // getter like this one if callers need typed access. For Initialize or Reload to apply
            // a stored value, the table's system_config_code must match the class name.
            get { return ((CommonLib.Configuration.SystemSettings.MaxAttachmentSizeKB)(mSystemConfigSettings["MaxAttachmentSizeKB"])); }
        }
    }
}
