/*
 * Builds a snapshot DataSet of the current study, visit, patient, insurance, eligibility and scan
 * data, trims it to serializable column types and passes it to an arbitration DLL. That DLL is
 * loaded from bytes into a separate AppDomain and called by reflection through the nested
 * MarshalByRefObject loader. Alongside each snapshot a tilde-joined key string is built; callers
 * compare it with the key stored on the StudyContainer, so the DLL reruns only when that key or
 * the configuration timestamp changes. The DLL bytes come from the newest matching file under
 * common application data, or else from system-level configuration. All state is static and shared
 * by every caller in the process, and only Analyze takes the lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Text;
using System.Windows.Forms;

using CommonLib;
using CommonLib.Configuration;
using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;

namespace UILib.Helpers
{
    /// <summary>
    /// AI Arbitrator Helper class
    /// This is the only class that can deal with the appdomain
    /// everything from here MUST BE SERIALIZABLE
    /// </summary>
    public class AIArbitrationHelper
    {
        /// <summary>
        /// Held by Analyze around its compare, run and store sequence, so two callers cannot both
        /// run the DLL and interleave writes to a container's previous key and result. No other
        /// entry point takes this lock.
        /// </summary>
        private static object LockObjOnlyOneFromUIAtATime = new object();
        /// <summary>
        /// Last-updated timestamp of the configuration most recently loaded by GetLatestConfig.
        /// Analyze compares it with the timestamp stored on each StudyContainer and forces a rerun
        /// when the two differ.
        /// </summary>
        private static DateTimeOffset mLastConfigChange = DateTimeOffset.MinValue;

        /// <summary>
        /// Whitelist used by IsSerializable, which needs an exact type match. Any column type not
        /// listed here, for example bool or float, is stripped from the study details before they
        /// cross into the arbitration domain.
        /// </summary>
        private static List<Type> wTypesSupported = new List<Type>(new Type[] {typeof(Guid),
                                                                    typeof(TimeSpan),
                                                                    typeof(short),
                                                                    typeof(long),
                                                                    typeof(int),
                                                                    typeof(decimal),
                                                                    typeof(double),
                                                                    typeof(string),
                                                                    typeof(DateTime),
                                                                    typeof(DateTimeOffset),
                                                                    typeof(byte[]),
                                                                    typeof(char)});
        /// <summary>
        /// App domain used to call into the AI DLL
        /// </summary>
        static AppDomain mDomain = null;

        /// <summary>
        /// Loader living inside the app domain
        /// </summary>
        static AssemblyLoader mLoader = null;

        /// <summary>
        /// Bytes of current dll
        /// </summary>
        static byte[] mDll = null;
        
        /// <summary>
        /// Previous configuration
        /// </summary>
        static DataSet mPrevConfig = null;

        /// <summary>
        /// regenerate appdomain and load library after some time
        /// just to make sure we don't run into memory problems (memory leaks inside the dll)
        /// </summary>
        static int mDomainCounter = 0;

        /// <summary>
        /// Filename of the loaded dll
        /// </summary>
        public static string AIArbitrationDLLFileName = "";

        /// <summary>
        /// Hashtable for is Auto Add Select Enabled 
        /// </summary>
        static Hashtable mPrevIsAutoAddSelectEnabled = new Hashtable();

        /// <summary>
        /// Hashtable for Carrier suggestions
        /// </summary>
        static Hashtable mPrevGetCarrierSuggestions = new Hashtable();

        /// <summary>
        /// Last update time of the carrier lookup
        /// </summary>
        static DateTimeOffset mLastCarrierChange = new DateTimeOffset(2000, 10, 10, 10, 10, 10, TimeSpan.FromHours(1));

        /// <summary>
        /// Reduced carrier lookup without payer ids
        /// </summary>
        static DataSet mCarrierLookupCache = null;


        /// <summary>
        /// Reduced carrier lookup including payer ids
        /// </summary>
        static DataSet mCarrierLookupCacheWithPayerIDs = null; 

        #region InitAI
        /// <summary>
        /// Function to enable the AI arbitration system
        /// Currently we just load some of the data we use for the arbitration.
        /// Failure/timeout of this should not cause an error
        /// Enough has to be loaded to detect differences in the key data on subsquent calls
        /// </summary>
        /// <param name="aSc"></param>
        public static void Init(StudyContainer aSc)
        {
            // no study loaded
            if (aSc.study == null)
            {
                // Returns without touching mAIPreviousKeyData, so the first Analyze for such a
                // container always runs the DLL.
                return;
            }

            // GetStudyDetails catches its own errors, but the reads of aSc before it and the
            // assignment can still throw; any such failure is swallowed here and leaves the
            // previous key unchanged.
            try
            {
                string wKeyData;
                // Only the key string is wanted here; the snapshot DataSet is discarded. The key
                // is empty when GetStudyDetails bails out early because no insurance table was
                // merged.
                DataSet wStudyDetails = GetStudyDetails(aSc, out wKeyData);
                // Seeding the key means a later GetKeyDataChange or Analyze on unchanged data
                // finds the same key and reports no change instead of rerunning.
                aSc.mAIPreviousKeyData = wKeyData;
            }
            catch
            {
                //blank catch for things that we cannot load for this AI type
            }
        }

        /// <summary>
        /// Get key data changes...
        /// </summary>
        /// <param name="aSc"></param>
        /// <param name="aPrevKeyData"></param>
        /// <returns></returns>
        public static string GetKeyDataChange(StudyContainer aSc, string aPrevKeyData)
        {
            // Equals is called on this value below, so it must not be null. An empty string can
            // still match an empty key produced when GetStudyDetails returns early.
            if (aPrevKeyData == null)
            {
                aPrevKeyData = ""; //force not found
            }

            // Null is this method's answer for "nothing to report". It is returned both when the
            // data is not ready and when the key has not changed.
            string wKeyData = "";
        
            // Same readiness gate as Analyze: at least one study must not be Cancelled,
            // Discontinued or Voided, and the first such row must have a scheduled modality. The
            // Select runs twice, once for the count and once for the row.
            if (aSc.study == null || aSc.study.c_study.Select("status_code not in  ('Cancelled', 'Discontinued', 'Voided')").Length == 0 || aSc.study.c_study.Select("status_code not in  ('Cancelled', 'Discontinued', 'Voided')")[0]["scheduled_modality_code"] == DBNull.Value)
            {
                return null;
            }

            // No row with sequence_id 1 means there is no primary insurance on the visit, so
            // nothing is compared yet.
            if (aSc.visit.c_visit_x_patient_insurance.Select("sequence_id = 1").Length == 0)
            {
                return null;
            }

            // skip if any does not have results...
            // we don't run the AI until Primary insurance is done.
            // do not want n/a of results to effect anything
            foreach (WCFClient.ServiceReference.Visit.c_visit_x_patient_insuranceRow dr in aSc.visit.c_visit_x_patient_insurance.Select("eligibility_request_group_key is not null and sequence_id = 1"))
            {
                // Only primary rows that carry an eligibility request key are checked. Rows with a
                // group key but no request key pass straight through.
                if (MainApp.Content.Registration.Insurance.PFRHelper.HasEligiblityRequestKey(dr))
                {
                    // A request with no response row yet means eligibility has not come back, so
                    // the check is deferred.
                    if (aSc.visit.c_eligibility_response.Select("eligibility_request_key = " + MainApp.Content.Registration.Insurance.PFRHelper.GetEligiblityRequestKey(dr, DataRowVersion.Current).ToString()).Length == 0)
                    {
                        return null;
                    }
                    // Every response for the request is inspected; a single pending one is enough
                    // to defer.
                    foreach (DataRow dr2 in aSc.visit.c_eligibility_response.Select("eligibility_request_key = " + MainApp.Content.Registration.Insurance.PFRHelper.GetEligiblityRequestKey(dr, DataRowVersion.Current).ToString()))
                    {
                        if ("5".Equals(dr2["internal_status"]))//In Process/waiting
                        {
                            return null;
                        }
                    }
                }
            }

            // The snapshot is built only to obtain the current key, and the DataSet itself is
            // dropped.
            DataSet wStudyDetails = GetStudyDetails(aSc, out wKeyData);

            // The key is returned but not stored here. The caller must save it, for example into
            // mAIPreviousKeyData, or every later call will report the same change again.
            if (aPrevKeyData.Equals(wKeyData))
            {
                return null;
            }
            else
            {
                // A non-null return is the new key. Example: previous "A~1~" and current "A~2~"
                // gives "A~2~"; equal keys give null.
                return wKeyData;
            }
        }
        #endregion

        /// <summary>
        /// Local function to get the most recent configuration for the AI and update it if it is different
        /// </summary>
        public static DataSet GetLatestConfig()
        {
            // Starts null but is always assigned below, so callers never receive null from this
            // method.
            DataSet wConfig = null;

            // Reading the last-updated timestamp avoids loading the whole configuration file on
            // every call.
            DateTimeOffset wDateTime = ConfigFileHelper.GetSystemLevelConfigurationFileLastUpdated("AIArbitratorConfig");

            // mPrevConfig is assigned only by InitDomianLoader and the Imp methods. Until a
            // configuration has been handed to the loader, every call reloads the file, even when
            // the timestamp is unchanged.
            if (mPrevConfig == null || !mLastConfigChange.Equals(wDateTime))
            {
                // The as cast turns a stored value that is not a DataSet into null, and that null
                // is handled like a missing file.
                wConfig = ConfigFileHelper.GetSystemLevelConfigurationFile("AIArbitratorConfig") as DataSet;
                // An empty DataSet lets the Imp methods run; their GeneralConfig checks then find
                // no table and leave extreme logging off.
                if (wConfig == null) // welp guess we gotta make our own!
                {
                    wConfig = new DataSet();
                }
                // Both result caches hold answers computed under the previous configuration, so
                // they are replaced whenever a new configuration is loaded.
                mPrevGetCarrierSuggestions = new Hashtable();
                mPrevIsAutoAddSelectEnabled = new Hashtable();
                // Analyze reads this right after calling here, to see whether a container last ran
                // against an older configuration.
                mLastConfigChange = wDateTime;
            }
            else
            {
                // The same instance is returned on purpose. InitDomianLoader and the Imp methods
                // compare by reference, and an identical instance means the configuration is not
                // sent across the domain again.
                wConfig = mPrevConfig;
            }
            return wConfig;
        }

        #region Analyze
        /// <summary>
        /// This is the public function to call to run the AI ment for the add study screen
        /// The result could contain multiple tables, if you see something in the result named "z_confirmed" or "z_rules_used"
        /// they have to be passed into the InsertAIResult function if the confirm button is clicked.. or passed into the
        /// AddRowToNewList function if the radio button is selected but not confirmed.
        /// </summary>
        /// <param name="aSc"></param>
        public static DataSet Analyze(StudyContainer aSc)
        {
            // Any exception, including one thrown by the DLL through reflection, is logged below
            // and turned into a null result.
            try
            {
                string wKeyData = "";

                // Readiness gate: the first study that is not cancelled, discontinued or voided
                // must have a scheduled modality. Otherwise no arbitration is attempted.
                if (aSc.study == null || aSc.study.c_study.Select("status_code not in  ('Cancelled', 'Discontinued', 'Voided')").Length == 0 || aSc.study.c_study.Select("status_code not in  ('Cancelled', 'Discontinued', 'Voided')")[0]["scheduled_modality_code"] == DBNull.Value)
                {
                    return null;
                }

                // Arbitration waits until a primary insurance (sequence_id 1) is on the visit.
                if (aSc.visit.c_visit_x_patient_insurance.Select("sequence_id = 1").Length == 0)
                {
                    return null;
                }

                // skip if any does not have results...
                // we don't run the AI until Primary insurance is done.
                // do not want n/a of results to effect anything
                foreach (WCFClient.ServiceReference.Visit.c_visit_x_patient_insuranceRow dr in aSc.visit.c_visit_x_patient_insurance.Select("eligibility_request_group_key is not null and sequence_id = 1"))
                {
                    // Same pending-eligibility check as GetKeyDataChange. A missing response, or
                    // one whose internal_status marks it as still in process, stops the run.
                    if (MainApp.Content.Registration.Insurance.PFRHelper.HasEligiblityRequestKey(dr))
                    {
                        if (aSc.visit.c_eligibility_response.Select("eligibility_request_key = " + MainApp.Content.Registration.Insurance.PFRHelper.GetEligiblityRequestKey(dr, DataRowVersion.Current).ToString()).Length == 0)
                        {
                            return null;
                        }
                        foreach (DataRow dr2 in aSc.visit.c_eligibility_response.Select("eligibility_request_key = " + MainApp.Content.Registration.Insurance.PFRHelper.GetEligiblityRequestKey(dr, DataRowVersion.Current).ToString()))
                        {
                            if ("5".Equals(dr2["internal_status"]))//In Process/waiting
                            {
                                return null;
                            }
                        }
                    }
                }

                // The same builder as Init and GetKeyDataChange, so all three produce comparable
                // keys for the same data.
                DataSet wStudyDetails = GetStudyDetails(aSc, out wKeyData);

                // Null comes back when no insurance rows were merged, or when building the
                // snapshot threw.
                if (wStudyDetails == null)
                {
                    return null;
                }

                // Mutates the snapshot in place. It must run before the DataSet is marshalled to
                // the other domain, where non-whitelisted column types are not wanted.
                RemoveInvalidColumnTypes(wStudyDetails);

                lock (LockObjOnlyOneFromUIAtATime)
                {
                    // Called inside the lock so the configuration check, the cache reset it may
                    // trigger and the run that follows happen as one step.
                    DataSet wConfig = GetLatestConfig();

                    // The container records the configuration timestamp it last ran with. When
                    // that differs, clearing the previous key forces the rerun below, even though
                    // the study data itself is unchanged.
                    if (aSc.mAIPreviousKeyData != null && !aSc.mAIConfigLastChangeDate.Equals(mLastConfigChange))
                    {
                        //config has changed... need to clear previousKeyData to force a rerun
                        aSc.mAIPreviousKeyData = null;
                        aSc.mAIConfigLastChangeDate = mLastConfigChange;
                    }

                    // The DLL runs only when there is no previous key or the snapshot key differs.
                    // Otherwise the stored result is returned as is.
                    if (aSc.mAIPreviousKeyData == null || !aSc.mAIPreviousKeyData.Equals(wKeyData))
                    {
                        aSc.mAIPreviousKeyData = wKeyData;
                        // Application.ProductVersion is passed through to the DLL along with the
                        // snapshot and the configuration.
                        aSc.mAIPreviousResult = AnalyzeImp(wStudyDetails, Application.ProductVersion, wConfig);

                        //Inserts into table if there is user supplied entry
                        bool wAnyZTables = false;
                        // Tables whose names start with "z_" are the user-supplied entries
                        // described in the summary, and they are persisted below.
                        if (aSc.mAIPreviousResult != null)
                        {
                            foreach (DataTable wTable in aSc.mAIPreviousResult.Tables)
                            {
                                if (wTable.TableName.StartsWith("z_"))
                                {
                                    wAnyZTables = true;
                                }
                            }
                        }

                        // A failed insert is only logged; the result stays cached on the container
                        // and is still returned.
                        if (wAnyZTables)
                        {
                            try
                            {
                                // The whole result DataSet is handed to
                                // DataStore.InsertIntoUserTable, not only the "z_" tables.
                                DataStore.InsertIntoUserTable(aSc.mAIPreviousResult, false);
                            }
                            catch (Exception)
                            {
                                Logger.WriteError("Error inserting AI Result");
                            }
                        }
                    }

                    // The cached DataSet instance itself is returned, so a caller that changes it
                    // also changes what later calls with the same key receive.
                    return aSc.mAIPreviousResult;
                }
            }
            catch (Exception e)
            {
                // The full exception text is logged, and null tells the caller no arbitration
                // result is available.
                Logger.WriteError("Error executing AI Arbitration: " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Removed columns that would not be serializable on other side...
        /// </summary>
        /// <param name="wStudyDetails"></param>
        private static void RemoveInvalidColumnTypes(DataSet wStudyDetails)
        {
            // The tables are the snapshot's own copies, so removing columns does not affect the
            // StudyContainer's tables.
            foreach (DataTable dt in wStudyDetails.Tables)
            {
                // Iterating from the last index down keeps RemoveAt from shifting columns that
                // have not been checked yet. Example: removing index 2 of 5 leaves indexes 0 and 1
                // still to visit, unchanged.
                for (int i = dt.Columns.Count - 1; i >= 0; i--)
                {
                    if (!IsSerializable(dt.Columns[i].DataType))
                    {
                        dt.Columns.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Uses List.Contains on Type, which is an exact match. A derived or otherwise related type
        /// is not accepted.
        /// </summary>
        private static bool IsSerializable(Type type)
        {
            if (!wTypesSupported.Contains(type))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region DLLCode
        /// <summary>
        /// Load the app domain and the AI DLL into it
        /// mDomain will be null if we do not need to load the dll 
        /// this fucntion may throw an error on failure
        /// </summary>
        /// <returns></returns>
        public static bool InitDomianLoader(DataSet aConfig)
        {
            // Incremented on every call, even when no DLL is found. Only UnloadDLL resets it, so
            // the domain is rebuilt once 101 calls have passed since the last unload.
            mDomainCounter++;

            // The DLL bytes are re-read on every call so a newer file or configuration entry
            // replaces the loaded assembly.
            byte[] dll = GetDLL();

            // Without a DLL, any loaded domain is torn down and false is returned; each Imp method
            // then returns null.
            if (dll == null)
            {
                UnloadDLL();

                return false;
            }

            try
            {
                // Conditions for a rebuild: no domain yet, the call counter passed 100, the bytes
                // differ from the loaded ones, or the loader's lease is missing or no longer
                // active. The || order keeps mLoader from being touched when mDomain is null.
                if (mDomain == null || mDomainCounter > 100 || !dll.SequenceEqual(mDll) || !(mLoader.InitializeLifetimeService() is ILease) || (mLoader.InitializeLifetimeService() as ILease).CurrentState != LeaseState.Active)
                {
                    // Unloading clears mDomain, which sends execution into the creation branch
                    // below with the new bytes.
                    UnloadDLL();

                    mDll = dll;
                }
            }
            catch (RemotingException)
            {
                // A RemotingException from the lease check means the proxy no longer reaches a
                // live object, so the domain is rebuilt the same way.
                UnloadDLL();
                mDll = dll;
            }

            // mDomain is null here on first use, after UnloadDLL, or after a failed lease check.
            if (mDomain == null)
            {
                // Cleared before LoadConfig so a fresh domain never appears to already hold a
                // configuration. If LoadConfig finds no such method, it stays null and the Imp
                // methods send the configuration with each call instead.
                mPrevConfig = null;
                mDomain = AppDomain.CreateDomain("ArbitratorDomain");
                // CreateInstanceAndUnwrap returns a proxy to a loader living in the new domain.
                // Every call on mLoader crosses the domain boundary, which is why arguments and
                // results must be serializable.
                mLoader = (mDomain.CreateInstanceAndUnwrap(typeof(AssemblyLoader).Assembly.GetName().FullName, typeof(AssemblyLoader).FullName)) as AssemblyLoader;
                // The assembly is loaded from the byte array rather than a path, into the
                // arbitration domain only.
                mLoader.LoadAssembly(mDll);
                (mLoader.InitializeLifetimeService() as ILease).Renew(new TimeSpan(1, 1, 1, 1)); // tried setting "Timeout" in the exe.config file, but it did not work.  This is 1 day + 1 hour + 1 minute + 1 second
                // mPrevConfig is recorded only when the DLL exposes LoadConfig(DataSet), meaning
                // the DLL now holds this configuration.
                if (mLoader.LoadConfig("AIArbitrator.AIArbitrator", aConfig))
                {
                    mPrevConfig = aConfig;
                }
            }
            else if(mPrevConfig != null && aConfig != mPrevConfig)
            {
                // Reached for an existing domain whose recorded configuration is a different
                // instance, as after GetLatestConfig reloaded the file. The new configuration is
                // pushed once through LoadConfig.
                if (mLoader.LoadConfig("AIArbitrator.AIArbitrator", aConfig))
                {
                    mPrevConfig = aConfig;
                }
            }

            // True whenever a domain exists, whether or not LoadConfig succeeded.
            return mDomain != null;
        }

        /// <summary>
        /// UnLoad the current dll
        /// </summary>
        private static void UnloadDLL()
        {
            // Resetting the counter starts the next domain's count of calls at zero.
            mDomainCounter = 0;
            // Cached suggestions and the auto-add value came from the DLL being unloaded, so they
            // are dropped with it.
            mPrevGetCarrierSuggestions = new Hashtable();
            mPrevIsAutoAddSelectEnabled = new Hashtable();

            if (mDomain != null)
            {
                try
                {
                    // Lets the DLL run its own Dispose before its domain goes away. Failures are
                    // ignored so the unload is still attempted.
                    mLoader.Dispose("AIArbitrator.AIArbitrator");
                }
                catch
                {
                }
                try
                {
                    // Unloading the domain releases the assembly and everything the DLL allocated
                    // inside it.
                    AppDomain.Unload(mDomain);
                }
                catch (Exception e)
                {
                    // An unload failure is only logged. The fields are still cleared below, so the
                    // next call builds a new domain regardless.
                    Logger.WriteError("AI Gateway app domain failed to unload" + e.ToString());
                }
            }

            // mDll is left as it is, so the next InitDomianLoader still compares fresh bytes
            // against the last loaded ones.
            mDomain = null;
            mLoader = null;
        }

        /// <summary>
        /// Execute the analysis in the appdomain
        /// </summary>
        /// <param name="wStudyDetails"></param>
        /// <param name="product_version"></param>
        /// <param name="aConfig"></param>
        private static DataSet AnalyzeImp(DataSet wStudyDetails, string product_version, DataSet aConfig)
        {
            // False means no DLL could be found, and the method falls through to return null.
            if (InitDomianLoader(aConfig))
            {
                bool wBlnExtremeLogging = false;


                // Extreme logging is on when the uppercased machine name equals the first
                // GeneralConfig row's value exactly, so that value must be stored in upper case.
                // The flag only decides whether the loader writes its timing trace.
                if (aConfig.Tables.Contains("GeneralConfig") &&
                    aConfig.Tables["GeneralConfig"].Columns.Contains("extreme_logging_computer_name") &&
                    Environment.MachineName.ToUpper().Equals(aConfig.Tables["GeneralConfig"].Rows[0]["extreme_logging_computer_name"].ToString()))
                {   //Extreme Logging is turned on
                    wBlnExtremeLogging = true;
                }

                // Reference comparison. After InitDomianLoader has pushed this instance through
                // LoadConfig, null is sent and the DLL works from what it already holds.
                if (mPrevConfig == aConfig)
                {
                    // no sense in transmitting the config since it didn't change
                    return mLoader.Analyze("AIArbitrator.AIArbitrator", wStudyDetails, product_version, Config.AIServiceEndpoint.CurrentValue, null, wBlnExtremeLogging);
                }
                else
                {
                    // Recording the instance means the next call with the same configuration sends
                    // null instead of the full DataSet.
                    mPrevConfig = aConfig;
                    return mLoader.Analyze("AIArbitrator.AIArbitrator", wStudyDetails, product_version, Config.AIServiceEndpoint.CurrentValue, aConfig, wBlnExtremeLogging);
                }
            }
            // Reached only when no DLL was found.
            return null;
        }
        #endregion

        #region configure
        /// <summary>
        /// The funciton to construct a study details table from the current study being configured
        /// </summary>
        /// <param name="aSc"></param>
        /// <param name="wKeyData"></param>
        /// <returns></returns>
        private static DataSet GetStudyDetails(StudyContainer aSc, out string wKeyData)
        {
            // The key has two parts: wKeyData gathers carrier, policy and eligibility warning
            // text, and wKeyBuilder is appended to it at the end.
            wKeyData = "";

            // with out study and study.c_study we return blank study details
            if (aSc == null || aSc.study == null || aSc.study.c_study == null || aSc.study.c_study.Count == 0)
            {
                // Returns before anything is added to the key, so the out value is empty.
                return null;
            }

            // Any exception while building the snapshot makes the method return null. The out key
            // keeps whatever text had been added to wKeyData before the failure.
            try
            {
                // Collects the record keys and codes whose changes should trigger a rerun, each
                // value followed by "~".
                StringBuilder wKeyBuilder = new StringBuilder();
                // The "StudyDetails" DataSet is what crosses into the arbitration domain after
                // untyped columns are stripped.
                DataSet dataSet = new DataSet("StudyDetails");

                // Copy takes the schema and rows, so the columns added and values cleared later
                // change only the snapshot, not the container.
                dataSet.Tables.Add(aSc.patient.c_patient.Copy());
                dataSet.Tables.Add(aSc.visit.c_visit.Copy());
                dataSet.Tables.Add(aSc.visit.c_visit_x_patient_insurance.Copy());
                dataSet.Tables.Add(aSc.order.c_order.Copy());

                // Scan recognition tables are included only when the document has recognition
                // rows.
                if (aSc.scanDocument != null && aSc.scanDocument.c_scan_document_page_image_recognition.Select().Length != 0)
                {
                    // Merging into an empty untyped DataTable copies both the columns and the
                    // rows, giving a detached table with the source's name.
                    DataTable tblRemove = new DataTable("c_scan_document_page_image_recognition");
                    tblRemove.Merge(aSc.scanDocument.c_scan_document_page_image_recognition);
                    dataSet.Tables.Add(tblRemove);
                    foreach (DataRow dr in tblRemove.Select())
                    {
                        // Each recognition key goes into the key, so a new recognition result
                        // triggers a rerun.
                        wKeyBuilder.Append(dr["scan_document_page_image_recognition_key"].ToString());
                        wKeyBuilder.Append("~");
                    }

                    tblRemove = new DataTable("c_scan_document_page_image_recognition_metadata");
                    tblRemove.Merge(aSc.scanDocument.c_scan_document_page_image_recognition_metadata);
                    dataSet.Tables.Add(tblRemove);

                    tblRemove = new DataTable("c_patient_insurance_x_scan_document");
                    tblRemove.Merge(aSc.scanDocument.c_patient_insurance_x_scan_document);
                    dataSet.Tables.Add(tblRemove);
                }

                // The scan document list comes from the first source available: scanDocumentList,
                // scanDocumentListForAI, the container's extended property, and finally DataStore
                // by patient and order key.
                ScanDocumentList wList = aSc.scanDocumentList;
                if (wList == null)
                {
                    wList = aSc.scanDocumentListForAI;

                    if (wList == null)  // Loaded in AddExtraData, may not be loaded at first call
                    {
                        wList = (ScanDocumentList)aSc.GetExtendedPropertyDS("StudyContainerScanDocumentList");
                        
                        if (wList == null)
                        {
                            // Uses the container's first order row for both the patient key and
                            // the order key.
                            wList = (ScanDocumentList)DataStore.GetScanDocumentListByOrderKey(aSc.order.c_order[0].patient_key,
                                                                                              aSc.order.c_order[0].order_key).Data;
                        }
                    }

                    // Caching the fallback list on the container keeps later snapshots from
                    // fetching it again.
                    aSc.scanDocumentListForAI = wList;
                }
                // A null wList here throws, and the outer catch turns that into a null snapshot.
                dataSet.Tables.Add(wList.c_vw_scan_document_list.Copy());

                // These three columns are added untyped (string) only when the order table lacks
                // them, then filled per row below.
                if (!dataSet.Tables["c_order"].Columns.Contains("RequestingFirstName"))
                {
                    dataSet.Tables["c_order"].Columns.Add("RequestingFirstName");
                }
                if (!dataSet.Tables["c_order"].Columns.Contains("RequestingLastName"))
                {
                    dataSet.Tables["c_order"].Columns.Add("RequestingLastName");
                }
                if (!dataSet.Tables["c_order"].Columns.Contains("RequestingNPI"))
                {
                    dataSet.Tables["c_order"].Columns.Add("RequestingNPI");
                }

                // Orders with a requesting person start with blank name and NPI values, which are
                // replaced from the personnel lookup when it has that person.
                foreach (DataRow dr in dataSet.Tables["c_order"].Select())
                {
                    if (dr["requested_by_person_key"] != DBNull.Value)
                    {
                        dr["RequestingFirstName"] = "";
                        dr["RequestingLastName"] = "";
                        dr["RequestingNPI"] = "";

                        // The cast requires requested_by_person_key to hold a boxed int.
                        int read_by_person_key = (int)dr["requested_by_person_key"];
                        var lookups = DataStoreBase.GetLookupDataSet<Personnel>();
                        // The lookup is loaded for this person before the Find below, so the row
                        // can be found.
                        lookups.InitPersonnelLookupByPersonKey(read_by_person_key);
                        Personnel.l_personRow requestedbyrow = lookups.l_person.FindByperson_key_WithCheck(read_by_person_key);

                        // A person missing from the lookup leaves the three blank strings set
                        // above.
                        if (requestedbyrow != null)
                        {
                            dr["RequestingLastName"] = requestedbyrow.last_name;
                            if (!requestedbyrow.Isfirst_nameNull())
                            {
                                dr["RequestingFirstName"] = requestedbyrow.first_name;
                            }
                            if (!requestedbyrow.IsnpiNull())
                            {
                                dr["RequestingNPI"] = requestedbyrow.npi;
                            }

                        }

                    }

                }

                // wInsurances gets every visit insurance key, whatever its sequence.
                // wEligibilityRequests gets only the ones with an eligibility request.
                List<int> wInsurances = new List<int>();
                List<int> wEligibilityRequests = new List<int>();

                foreach (WCFClient.ServiceReference.Visit.c_visit_x_patient_insuranceRow dr in aSc.visit.c_visit_x_patient_insurance.Select())
                {
                    wInsurances.Add(dr.patient_insurance_key);
                    if (MainApp.Content.Registration.Insurance.PFRHelper.HasEligiblityRequestKey(dr))
                    {
                        wEligibilityRequests.Add(MainApp.Content.Registration.Insurance.PFRHelper.GetEligiblityRequestKey(dr, DataRowVersion.Current));
                        // Finds the snapshot's copy of the join row so the request key can be
                        // written onto it.
                        DataRow[] wJoinRows = dataSet.Tables["c_visit_x_patient_insurance"].Select("patient_insurance_key = " + dr.patient_insurance_key.ToString());
                        if (wJoinRows.Length > 0)
                        {
                            // The eligibility_request_key column is added the first time it is
                            // needed; rows without a request keep DBNull.
                            if (!dataSet.Tables["c_visit_x_patient_insurance"].Columns.Contains("eligibility_request_key"))
                            {
                                dataSet.Tables["c_visit_x_patient_insurance"].Columns.Add("eligibility_request_key");
                            }
                            wJoinRows[0]["eligibility_request_key"] = MainApp.Content.Registration.Insurance.PFRHelper.GetEligiblityRequestKey(dr, DataRowVersion.Current);
                        }

                        // Per insurance the builder receives the request key and "~" when one
                        // exists, then the patient insurance key and "~". Example: request 40 on
                        // insurance 12 gives "40~12~".
                        wKeyBuilder.Append(MainApp.Content.Registration.Insurance.PFRHelper.GetEligiblityRequestKey(dr, DataRowVersion.Current));
                        wKeyBuilder.Append("~");

                    }
                    wKeyBuilder.Append(dr.patient_insurance_key);                    
                    wKeyBuilder.Append("~");

                }
    
                // Constraints are switched off before merging row subsets, so relations to tables
                // or rows the snapshot lacks do not raise errors.
                if (wInsurances.Count > 0)
                {
                    dataSet.EnforceConstraints = false;
                    // Merging a DataRow array adds a table with the rows' table name and schema.
                    // Example: keys 12 and 15 select with "patient_insurance_key in (12,15)".
                    dataSet.Merge(aSc.patient.c_patient_insurance.Select("patient_insurance_key in (" + String.Join(",", wInsurances) + ")"));
                }

                if (wEligibilityRequests.Count > 0)
                {
                    // Brings in the eligibility responses for the collected request keys.
                    dataSet.Merge(aSc.visit.c_eligibility_response.Select("eligibility_request_key in (" + string.Join(",", wEligibilityRequests) + ")"));
                }
                
                if (wEligibilityRequests.Count > 0)
                {
                    // Brings in the matching eligibility requests, which NewLimitCollections later
                    // looks up through a response's DataSet.
                    dataSet.Merge(aSc.visit.c_eligibility_request.Select("eligibility_request_key in (" + String.Join(",", wEligibilityRequests) + ")"));
                }               
                // With no insurance rows merged there is no c_patient_insurance table, so there is
                // nothing to arbitrate and the key is reset to empty.
                if (!dataSet.Tables.Contains("c_patient_insurance"))
                {
                    wKeyData = "";
                    return null;
                }
                // Both added columns are filled per insurance below: cap_flag as "Y" or "N" and
                // carrier_description from the carrier lookup.
                dataSet.Tables["c_patient_insurance"].Columns.Add("cap_flag");                
                dataSet.Tables["c_patient_insurance"].Columns.Add("carrier_description");

                Carrier wLookups = DataStoreBase.GetLookupDataSet<Carrier>();

                // The check against wInsurances limits the loop to the insurances attached to this
                // visit.
                foreach (DataRow dr in dataSet.Tables["c_patient_insurance"].Select())
                {
                    if (wInsurances.Contains((int)dr["patient_insurance_key"]))
                    {
                        dr["cap_flag"] = "N";
                        // wKeyData gets "carrier~policy~" per insurance, so changing either value
                        // triggers a rerun.
                        wKeyData = wKeyData + dr["carrier_code"].ToString() + "~";
                        wKeyData = wKeyData + dr["policy_number"].ToString() + "~";
                        
                        // Loads this carrier into the lookup so the Find below can see it.
                        Carrier.InitCarriersByCarrierCode(wLookups, new string[] { dr["carrier_code"].ToString() });

                        // An unknown carrier code leaves carrier_description null and cap_flag
                        // "N", and adds no description to the key.
                        if (wLookups.l_carrier.FindBycarrier_code(dr["carrier_code"].ToString()) is Carrier.l_carrierRow wCarrierRow)
                        {
                            dr["carrier_description"] = wCarrierRow["description"];
                            // The description is appended with no separator, so it runs into the
                            // policy number that follows.
                            wKeyBuilder.Append(dr["carrier_description"].ToString());

                            // The carrier type code is trimmed and uppercased before the
                            // comparison, so padded or lowercase values still set the flag.
                            if (wCarrierRow.carrier_type_code.Trim().ToUpper().Equals("CAP"))  {
                                dr["cap_flag"] = "Y";
                            }

                        }                      


                        // sequence_id is taken from the visit's join row, found by the first
                        // visit's key and this insurance key. A missing join row throws and the
                        // snapshot comes back null.
                        dr["sequence_id"] = aSc.visit.c_visit_x_patient_insurance.FindByvisit_keypatient_insurance_key(aSc.visit.c_visit[0].visit_key, (int)dr["patient_insurance_key"]).sequence_id;

                        // Example for carrier ABC, description Alpha, policy P1: the builder gets
                        // "AlphaP1~ABC~".
                        wKeyBuilder.Append(dr["policy_number"].ToString());
                        wKeyBuilder.Append("~");
                        wKeyBuilder.Append(dr["carrier_code"].ToString());
                        wKeyBuilder.Append("~");
                    }
                }
                

                if (dataSet.Tables.Contains("c_eligibility_response"))
                {
                    foreach (DataRow dr in dataSet.Tables["c_eligibility_response"].Select())
                    {
                        // With more than one insurance, co-insurance and remaining deductible are
                        // cleared on the merged responses that do not belong to the primary insurance.
                        bool wIsPrimaryResponse = false;
                        // A response counts as primary when it matches the request key of any
                        // sequence-1 row, compared as strings.
                        foreach (WCFClient.ServiceReference.Visit.c_visit_x_patient_insuranceRow wPrimaryRow in aSc.visit.c_visit_x_patient_insurance.Select("sequence_id = 1"))
                        {
                            if (MainApp.Content.Registration.Insurance.PFRHelper.HasEligiblityRequestKey(wPrimaryRow) &&
                                MainApp.Content.Registration.Insurance.PFRHelper.GetEligiblityRequestKey(wPrimaryRow, DataRowVersion.Current).ToString().Equals(dr["eligibility_request_key"].ToString()))
                            {
                                wIsPrimaryResponse = true;
                            }
                        }
                        // Example: with two insurances, a response for the secondary has
                        // co_insurance and remaining_deductable set to DBNull. With one insurance
                        // nothing is cleared, whichever response it is.
                        if (wInsurances.Count > 1 && !wIsPrimaryResponse)
                        {
                            //To fix dollar amounts for secondary insurance, must clear out active column of cert,
                            //But for primary, it must remain, this will only clear this column for 
                            dr[WCFClient.DSRef.Visit.c_eligibility_response.co_insuranceColumn.ColumnName] = System.DBNull.Value;
                            dr[WCFClient.DSRef.Visit.c_eligibility_response.remaining_deductableColumn.ColumnName] = System.DBNull.Value;
                        }
                        // Each response's warning text goes into wKeyData, so a changed warning
                        // triggers a rerun.
                        wKeyData = wKeyData + dr["warning"].ToString() + "~";
                    }
                }
                
                // A fresh typed c_study table with five extra string columns. Active studies are
                // copied in below, and the extras are filled in the site loop further down.
                var wCodeSeven = new Study.c_studyDataTable();
                if (!wCodeSeven.Columns.Contains("tax_id")) { wCodeSeven.Columns.Add("tax_id", typeof(string)); }
                if (!wCodeSeven.Columns.Contains("SiteCode")) { wCodeSeven.Columns.Add("SiteCode", typeof(string)); }
                if (!wCodeSeven.Columns.Contains("SiteDesc")) { wCodeSeven.Columns.Add("SiteDesc", typeof(string)); }
                if (!wCodeSeven.Columns.Contains("ModalityType")) { wCodeSeven.Columns.Add("ModalityType", typeof(string)); }
                if (!wCodeSeven.Columns.Contains("PracticeCode")) { wCodeSeven.Columns.Add("PracticeCode", typeof(string)); }


                // Organization is loaded now for the site lookup; the modality lookup is fetched
                // lazily, only when a study has a scheduled modality.
                Organization wOrgs = DataStoreBase.GetLookupDataSet<Organization>();
                Modality wModalitys = null;

                // MergeRowForColumnsThatExist fills this table from each study that is not
                // cancelled, discontinued or voided.
                foreach (DataRow dr in aSc.study.c_study.Select("status_code not in ('Cancelled', 'Discontinued', 'Voided')"))
                {
                    DTHelper.MergeRowForColumnsThatExist(wCodeSeven, dr);
                }

                // Merging makes this the snapshot's c_study table, extra columns included.
                dataSet.Merge(wCodeSeven);

                List<int> wStudyRows = new List<int>();
                List<int> wStudyItemRows = new List<int>();

                // Each active study adds "study_key~modality~" to the key. Example: study 7 with
                // MR gives "7~MR~".
                foreach (Study.c_studyRow dr in aSc.study.c_study.Select("status_code not in ('Cancelled', 'Discontinued', 'Voided')"))
                {
                    wKeyBuilder.Append(dr.study_key);
                    wKeyBuilder.Append("~");
                    wKeyBuilder.Append(dr["scheduled_modality_code"]);
                    wKeyBuilder.Append("~");

                    // Collected keys drive the item query below; the cast requires an int
                    // study_key.
                    wStudyRows.Add((int)dr["study_key"]);

                }

                if (wStudyRows.Count > 0)
                {
                    // Sorting by study_item_key keeps the key text stable across calls for the
                    // same items.
                    foreach (Study.c_study_itemRow dr in aSc.study.c_study_item.Select("active_flag = 'Y' and study_key in (" + String.Join(",", wStudyRows) + ")", "study_item_key"))
                    {
                        wKeyBuilder.Append(dr["laterality_code"]);
                        wKeyBuilder.Append("~");
                        wKeyBuilder.Append(dr["body_part_code"]);
                        wKeyBuilder.Append("~");
                        wKeyBuilder.Append(dr["procedure_code"]);
                        wKeyBuilder.Append("~");

                        wStudyItemRows.Add((int)dr["study_item_key"]);

                    }
                }
                
                if (wStudyRows.Count > 0)
                {
                    // The same active-item filter and order as above, merged into the snapshot.
                    dataSet.Merge(aSc.study.c_study_item.Select("active_flag = 'Y' and study_key in (" + String.Join(",", wStudyRows) + ")", "study_item_key"));
                }

                if (wStudyItemRows.Count > 0)
                {
                    // Active certifications for those items are merged and added to the key as
                    // "billing_code~units~", sorted by item then billing code.
                    dataSet.Merge(aSc.study.c_study_item_certification.Select("active_flag = 'Y' and study_item_key in (" + String.Join(",", wStudyItemRows) + ")", "study_item_key, billing_code"));
                    foreach (Study.c_study_item_certificationRow dr in aSc.study.c_study_item_certification.Select("active_flag = 'Y' and study_item_key in (" + String.Join(",", wStudyItemRows) + ")", "study_item_key, billing_code"))
                    {
                        wKeyBuilder.Append(dr["billing_code"]);
                        wKeyBuilder.Append("~");
                        wKeyBuilder.Append(dr["units"]);
                        wKeyBuilder.Append("~");
        
                    }
                }


                // An ExternalStudyItemCertifications table on the visit brings extra
                // certifications into the snapshot. Their rows are not added to the key.
                if (aSc.visit.Tables.Contains("ExternalStudyItemCertifications"))
                {
                    DataTable dtExternal = aSc.visit.Tables["ExternalStudyItemCertifications"];
                    List<Study.c_studyRow> externalStudyRows = new List<Study.c_studyRow>();
                    List<Study.c_study_itemRow> externalStudyItemRows = new List<Study.c_study_itemRow>();
                    // The ExtendedProperties list supplies certification rows, whose parent item
                    // and study rows are collected without duplicates.
                    if (dtExternal.ExtendedProperties.Contains("wStudyItemCertRows"))
                    {
                        List<Study.c_study_item_certificationRow> rows = (List<Study.c_study_item_certificationRow>)dtExternal.ExtendedProperties["wStudyItemCertRows"];
                        foreach (Study.c_study_item_certificationRow dr in rows)
                        {
                            if (!externalStudyItemRows.Contains(dr.c_study_itemRow)) { externalStudyItemRows.Add(dr.c_study_itemRow); }
                            if (!externalStudyRows.Contains(dr.c_study_itemRow.c_studyRow)) { externalStudyRows.Add(dr.c_study_itemRow.c_studyRow); }
                        }
                    }

                    // With no active certifications merged, an empty table with the container's
                    // column names and types is created so the external rows have somewhere to go.
                    if (aSc.study.c_study_item_certification != null && dataSet.Tables["c_study_item_certification"] == null)
                    {
                        DataTable dtCert = new DataTable("c_study_item_certification");
                        foreach (DataColumn dc  in aSc.study.c_study_item_certification.Columns)
                        {
                            dtCert.Columns.Add(dc.ColumnName, dc.DataType);
                        }
                        dataSet.Tables.Add(dtCert);
                    }

                    // An external row is added only when no row with the same item key and billing
                    // code exists. Apostrophes are doubled for the filter, so O'X becomes 'O''X'.
                    foreach (DataRow dr in dtExternal.Select())
                    {
                        if (dataSet.Tables["c_study_item_certification"].Select("study_item_key = " + dr["study_item_key"]?.ToString() +
                                                                                " and billing_code = '" + dr["billing_code"].ToString().Replace("'", "''") + "'", "study_item_key, billing_code").Length == 0)
                        {
                            DTHelper.MergeRowForColumnsThatExist(dataSet.Tables["c_study_item_certification"], dr); 
                        }
                    }

                    // Parent studies of external certifications are added when the snapshot lacks
                    // them, so the site loop below also fills their columns.
                    foreach (DataRow dr in externalStudyRows)
                    {
                        if (dataSet.Tables["c_study"].Select("study_key = " + dr["study_key"]?.ToString()).Length == 0)
                        {
                            DTHelper.MergeRowForColumnsThatExist(dataSet.Tables["c_study"], dr);
                        }
                    }

                    // Parent study items are added the same way. The ?. on the table keeps a
                    // missing c_study_item table from throwing, and the item is then skipped.
                    foreach (DataRow dr in externalStudyItemRows)
                    {
                        if (dataSet.Tables["c_study_item"]?.Select("study_item_key = " + dr["study_item_key"]?.ToString()).Length == 0)
                        {
                            DTHelper.MergeRowForColumnsThatExist(dataSet.Tables["c_study_item"], dr); 
                        }
                    }
                }

                // Every study row, external ones included, gets ModalityType, SiteCode, SiteDesc,
                // PracticeCode and tax_id where they can be resolved.
                foreach (DataRow dr in dataSet.Tables["c_study"].Select())
                {
                    string wSiteCode = null;
                    string wModality = null;

                    //get modality info
                    if (!dr.IsNull("scheduled_modality_code"))
                    {
                        // The modality lookup is fetched only once per snapshot, on the first
                        // study that needs it.
                        if (wModalitys == null) { wModalitys = DataStoreBase.GetLookupDataSet<Modality>(); }
                        var wModalityRow = wModalitys.l_modality.FindBymodality_code(dr["scheduled_modality_code"].ToString());

                        if (wModalityRow != null)
                        {
                            // The site comes first from the modality; only when that yields none
                            // is the order's filler site used.
                            dr["ModalityType"] = wModalityRow.modality_type_code;
                            wSiteCode = wModalityRow.site_code;
                        }
                    }

                    //get site info
                    if (wSiteCode == null)
                    {
                        // Looks the order up in the container by the study's order_key. An
                        // external study whose order is not there gets no fallback site.
                        var wOrder = aSc.order.c_order.FindByorder_key((int)dr["order_key"]);
                        if (wOrder != null && !wOrder.Isfiller_site_codeNull())
                        {
                            wSiteCode = wOrder.filler_site_code;
                        }

                    }
                    if (wSiteCode != null)
                    {
                        // A site code missing from the lookup leaves all four site-related columns
                        // empty.
                        Organization.l_siteRow wSite = wOrgs.l_site.FindBysite_code(wSiteCode);
                        if (wSite != null)
                        {
                            dr["SiteDesc"] = wSite.description;

                            // The site's own tax id is used unless it is null or equal to the
                            // literal mask compared here. Otherwise the practice's tax id is tried
                            // under the same test.
                            if (!wSite.Istax_id_numberNull() && wSite.tax_id_number != "__-_______")
                            {
                                dr["tax_id"] = wSite.tax_id_number;
                            }
                            else if (!wSite.l_practiceRow.Istax_id_numberNull() && wSite.l_practiceRow.tax_id_number != "__-_______")
                            {
                                dr["tax_id"] = wSite.l_practiceRow.tax_id_number;
                            }

                            // PracticeCode and SiteCode are set whenever the site was found,
                            // whether or not a tax id was.
                            dr["PracticeCode"] = wSite.practice_code;
                            dr["SiteCode"] = wSite.site_code;
                        }
                    }
                }


                // AcceptChanges marks every row Unchanged, so the snapshot crosses the boundary
                // without pending row states.
                dataSet.AcceptChanges();

                //Adding in patient age for AI 
                wKeyBuilder.Append(aSc.patient.c_patient[0]["gender_code"]);
                // Gender and birth date close the key, so a change to either triggers a rerun.
                wKeyBuilder.Append("~");
                wKeyBuilder.Append(aSc.patient.c_patient[0]["birth_date"]);
                wKeyBuilder.Append("~");

                // Example: one insurance 12 without a request, carrier ABC "Alpha", policy P1,
                // study 7 with MR gives "ABC~P1~12~AlphaP1~ABC~7~MR~" followed by gender and birth
                // date.
                wKeyData = wKeyData + wKeyBuilder.ToString();

                return dataSet;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region IsAutoAddSelectEnabled
        /// <summary>
        /// A single cached value under "value". GetLatestConfig runs first so a configuration
        /// change clears the cache before it is read. A null answer is cached too, so the DLL is
        /// not asked again until a reset.
        /// </summary>
        public static string IsAutoAddSelectEnabled()
        {
            string wRet = null;

            try
            {
                // Called for its side effect of resetting the caches on a configuration change,
                // and for the configuration handed to the Imp method.
                DataSet config = GetLatestConfig();

                if (mPrevIsAutoAddSelectEnabled.ContainsKey("value"))
                {
                    // just return the previous value...
                    return mPrevIsAutoAddSelectEnabled["value"] as string;
                }

                //else we are loading this for the first time...
                wRet = IsAutoAddSelectEnabledImp(config);

                // Stored even when null, which ContainsKey above then treats as a cached answer.
                mPrevIsAutoAddSelectEnabled["value"] = wRet;

                return wRet;
            }
            catch (Exception e)
            {
                // Failures are logged and yield null, and nothing is cached, so the next call
                // tries again.
                Logger.WriteError("Error executing AI for GetCarrierSuggestions: " + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Follows AnalyzeImp: load or refresh the domain, work out the extreme-logging flag, and
        /// send the configuration only when it is a different instance from the one recorded.
        /// </summary>
        private static string IsAutoAddSelectEnabledImp(DataSet aConfig)
        {
            // False means no DLL, and null is returned.
            if (InitDomianLoader(aConfig))
            {
                bool wBlnExtremeLogging = false;

                // Same exact-match rule as AnalyzeImp: the first GeneralConfig row must hold the
                // machine name in upper case.
                if (aConfig.Tables.Contains("GeneralConfig") &&
                    aConfig.Tables["GeneralConfig"].Columns.Contains("extreme_logging_computer_name") &&
                    Environment.MachineName.ToUpper().Equals(aConfig.Tables["GeneralConfig"].Rows[0]["extreme_logging_computer_name"].ToString()))
                {   //Extreme Logging is turned on
                    wBlnExtremeLogging = true;
                }

                // null is sent when the DLL already holds this configuration instance.
                if (mPrevConfig == aConfig)
                {
                    // no sense in transmitting the config since it didn't change
                    return mLoader.IsAutoAddSelectEnabled("AIArbitrator.AIArbitrator", Config.AIServiceEndpoint.CurrentValue, null, wBlnExtremeLogging);
                }
                else
                {
                    // Recorded so the next call with the same instance sends null.
                    mPrevConfig = aConfig;
                    return mLoader.IsAutoAddSelectEnabled("AIArbitrator.AIArbitrator", Config.AIServiceEndpoint.CurrentValue, aConfig, wBlnExtremeLogging);
                }
            }
            // Reached only when no DLL was found.
            return null;
        }
        #endregion

        #region GetCarrierSuggestions
        /// <summary>
        /// The front recognition row is required and the back one is optional. Both rows and their
        /// metadata rows are merged into one DataSet, and that DataSet's XML is used as the cache
        /// key.
        /// </summary>
        public static List<KeyValuePair<string, decimal>> GetCarrierSuggestions(WCFClient.ServiceReference.ScanDocument.c_scan_document_page_image_recognitionRow wFrontData, WCFClient.ServiceReference.ScanDocument.c_scan_document_page_image_recognitionRow wBackData)
        {
            List<KeyValuePair<string, decimal>> wRet = null;

            try
            {
                DataSet wImageRecData = new DataSet("ImageRecData");
                List<DataRow> wRows = new List<DataRow>();
                // With a back row the merge order is front, back, front metadata, back metadata.
                // Without one it is front, then front metadata.
                wRows.Add(wFrontData);
                if (wBackData != null)
                {
                    wRows.Add(wBackData);
                    foreach (DataRow dr in wFrontData.Getc_scan_document_page_image_recognition_metadataRows())
                    {
                        wRows.Add(dr);
                    }
                    foreach (DataRow dr in wBackData.Getc_scan_document_page_image_recognition_metadataRows())
                    {
                        wRows.Add(dr);
                    }
                }
                else
                {
                    foreach (DataRow dr in wFrontData.Getc_scan_document_page_image_recognition_metadataRows())
                    {
                        wRows.Add(dr);
                    }
                }
                // Merging the array creates one table per source table name, holding copies of the
                // rows.
                wImageRecData.Merge(wRows.ToArray());

                //check cache*************************************************************
                string wKeyData = wImageRecData.GetXml();
                // Runs before the cache lookup so a changed configuration clears the cache first.
                DataSet config = GetLatestConfig();
                // The as cast gives null for a missing entry, and a stored null looks the same, so
                // null results are recomputed on every call.
                wRet = mPrevGetCarrierSuggestions[wKeyData] as List<KeyValuePair<string, decimal>>;

                // A copy is returned so the caller cannot change the cached list.
                if (wRet != null)
                {
                    //return copy
                    return new List<KeyValuePair<string, decimal>>(wRet);
                }
                else
                {
                    // The front row's recognition key goes to the DLL alongside the merged data.
                    wRet = GetCarrierSuggestionsImp(wImageRecData, wFrontData.scan_document_page_image_recognition_key, config);
                    // Cached under the XML of the input, so identical recognition data later skips
                    // the DLL.
                    mPrevGetCarrierSuggestions[wKeyData] = wRet;
                }
                //end: check cache*********************************************************
            }
            catch (Exception e)
            {
                // Logged, and null is returned; nothing is cached for this input.
                wRet = new List<KeyValuePair<string, decimal>>();
                Logger.WriteError("Error executing AI for GetCarrierSuggestions: " + e.ToString());
                return null;
            }
            // Null here means no DLL was found, and that null was cached above.
            if (wRet == null)
            {
                return null;
            }
            //return copy
            return new List<KeyValuePair<string, decimal>>(wRet);
        }

        /// <summary>
        /// Follows AnalyzeImp's pattern of domain setup, logging flag and sending the configuration
        /// only when it is a new instance.
        /// </summary>
        private static List<KeyValuePair<string, decimal>> GetCarrierSuggestionsImp(DataSet dsForAI, int scan_document_page_image_recognition_key, DataSet aConfig)
        {
            // False means no DLL, and null is returned.
            if (InitDomianLoader(aConfig))
            {
                bool wBlnExtremeLogging = false;

                // Extreme logging only suppresses the loader's timing trace; the DLL does not
                // receive the flag.
                if (aConfig.Tables.Contains("GeneralConfig") &&
                    aConfig.Tables["GeneralConfig"].Columns.Contains("extreme_logging_computer_name") &&
                    Environment.MachineName.ToUpper().Equals(aConfig.Tables["GeneralConfig"].Rows[0]["extreme_logging_computer_name"].ToString()))
                {   //Extreme Logging is turned on
                    wBlnExtremeLogging = true;
                }

                // null is sent when the DLL already holds this configuration instance.
                if (mPrevConfig == aConfig)
                {
                    // no sense in transmitting the config since it didn't change
                    return mLoader.GetCarrierSuggestions("AIArbitrator.AIArbitrator", dsForAI, scan_document_page_image_recognition_key, Config.AIServiceEndpoint.CurrentValue, null, wBlnExtremeLogging);
                }
                else
                {
                    // Recorded so later calls with the same instance send null.
                    mPrevConfig = aConfig;

                    return mLoader.GetCarrierSuggestions("AIArbitrator.AIArbitrator", dsForAI, scan_document_page_image_recognition_key, Config.AIServiceEndpoint.CurrentValue, aConfig, wBlnExtremeLogging);
                }
            }
            // Reached only when no DLL was found.
            return null;
        }
        #endregion

        #region CalculateLimits
        /// <summary>
        /// Runs in this domain, not the arbitration one. It gathers billing modality types from the
        /// certification rows and the carrier and employer codes from the response's eligibility
        /// request, then builds a LimitCollections from the limit payment lookup.
        /// </summary>
        public static LimitCollections NewLimitCollections(DataRow mResponse, List<DataRow> mCertRows)
        {
            // A null response gives null. A null mCertRows list is not checked and would throw in
            // the loop below.
            if (mResponse == null)
            {
                return null;
            }

            // Distinct billing modality types of all certification rows; rows whose billing code
            // has no modality type add nothing.
            List<string> mBillingModalityTypes = new List<string>();
            var billingcodelookups = DataStoreBase.GetLookupDataSet<BillingCode>();

            foreach (DataRow dr in mCertRows)
            {
                var billcoderow = billingcodelookups.l_billing_code.FindBybilling_code(dr["billing_code"].ToString());
                if (!billcoderow.Isbilling_modality_type_codeNull() && !mBillingModalityTypes.Contains(billcoderow.billing_modality_type_code))
                {
                    mBillingModalityTypes.Add(billcoderow.billing_modality_type_code);
                }
            }

            EligibilityLimitPayment limitpaymentlookups = DataStoreBase.GetLookupDataSet<EligibilityLimitPayment>();

            string billing_substitution_code = null;
            string core_code_substitution_code = null; 
            string custom_substitution_code = null;

            // The request row is found in the c_eligibility_request table of the response's own
            // DataSet, so the response must belong to a DataSet holding its matching request.
            string carrier_code = mResponse.Table.DataSet.Tables["c_eligibility_request"].Select("eligibility_request_key = " + mResponse["eligibility_request_key"]?.ToString())[0]["carrier_code"].ToString();
            // Holds a prefixed payer id whichever engine is used: "A_" plus the Availity id or
            // "E_" plus the eligibility id, and stays empty when that id is null. Example:
            // Availity id 123 gives "A_123".
            string availity_payer_id = "";
            string employer_code = mResponse.Table.DataSet.Tables["c_eligibility_request"].Select("eligibility_request_key = " + mResponse["eligibility_request_key"]?.ToString())[0]["employer_direct_code"].ToString();

            Carrier carrierlookups = DataStoreBase.GetLookupDataSet<Carrier>();
            Carrier.InitCarriersByCarrierCode(carrierlookups, new string[] { carrier_code });
            // Loaded by code first, so the Find can see the carrier.
            Carrier.l_carrierRow crow = carrierlookups.l_carrier.FindBycarrier_code_WithCheck(carrier_code);

            // The request's processing_engine decides which payer id is used; any value other than
            // "Availity" takes the eligibility payer id.
            if ("Availity".Equals(mResponse.Table.DataSet.Tables["c_eligibility_request"].Select("eligibility_request_key = " + mResponse["eligibility_request_key"]?.ToString())[0]["processing_engine"].ToString()))
            {
                if (!crow.Isavaility_payer_idNull()) { availity_payer_id = "A_" + crow.availity_payer_id; }
            }
            else
            {
                if (!crow.Iseligibility_payer_idNull()) { availity_payer_id = "E_" + crow.eligibility_payer_id; }
            }

            // The last argument is always passed as null from here.
            return new LimitCollections(limitpaymentlookups.l_eligibility_limit_payment, carrier_code, employer_code, availity_payer_id, mBillingModalityTypes, mResponse, null);


        }
        #endregion

        #region Configure
        /// <summary>
        /// configure the AI... updates the config variable (AIArbitratorConfig) in systemlevelconfiguration table
        /// </summary>
        /// <param name="wImageRecDataForTesting"></param>
        /// <returns></returns>
        public static void Configure(DataSet wImageRecDataForTesting)
        {
            // Reads the stored configuration directly instead of the cached one from
            // GetLatestConfig.
            DataSet config = ConfigFileHelper.GetSystemLevelConfigurationFile("AIArbitratorConfig") as DataSet;
            if (config == null)
            {
                config = new DataSet();
            }

            // The DLL edits and returns the configuration; null means no DLL was found or the DLL
            // returned no DataSet.
            config = Configure(config, wImageRecDataForTesting);

            if (config != null)
            {
                // Saving changes the file's last-updated time, which makes GetLatestConfig reload
                // it and clear the result caches on its next call.
                ConfigFileHelper.UpdateSystemLevelConfigurationFile("AIArbitratorConfig", config, null);
            }
        }


        /// <summary>
        /// Configure the current config's changes.
        /// </summary>
        /// <param name="wConfig"></param>
        /// <returns></returns>
        public static DataSet Configure(DataSet wConfig, DataSet wImageRecDataForTesting)
        {
            // Uses the same DLL bytes as the analysis domain, but in a temporary domain of its
            // own.
            byte[] dll = GetDLL();

            if (dll != null)
            {
                // Separate from mDomain, so configuring never disturbs the running arbitration
                // domain. It is always unloaded in the finally block.
                AppDomain wDomain = null;
                try
                {
                    //Get domain
                    wDomain = AppDomain.CreateDomain("ArbitratorDomain");
                    // A new loader proxy in the temporary domain; its GetLookupList and Configure
                    // load their own copy of the assembly from the bytes.
                    AssemblyLoader loader = (wDomain.CreateInstanceAndUnwrap(typeof(AssemblyLoader).Assembly.GetName().FullName, typeof(AssemblyLoader).FullName)) as AssemblyLoader;
                    //Get Lookups
                    List<string> lookupNames = loader.GetLookupList(dll, "AIArbitrator.AIArbitrator");
                    // Lookups are collected in the order the DLL named them, with the test image
                    // data appended last.
                    List<DataSet> wLookups = new List<DataSet>();
                    foreach (string name in lookupNames)
                    {
                        DataSet wLookup = DataStore.GetLookupDataSet(name).Data;
                        // The carrier lookup is swapped for the cached reduced version without
                        // payer ids, to keep the data sent across small.
                        if (wLookup is Carrier)
                        {
                            //Reduces amount of carrier lookup sent, does override, and will not run into
                            //  any returning custom errors
                            wLookup = GetCachedCarrierLookupReducedForEligibility(false);
                        }
                        else if (wLookup is Organization)
                        {
                            //Only need site
                            wLookup = wLookup.Copy();
                            // Relations and every non-unique constraint are removed from the copy
                            // first, because tables tied to relations or foreign keys cannot be
                            // removed from a DataSet.
                            wLookup.EnforceConstraints = false;
                            wLookup.Relations.Clear();
                            for (var i = wLookup.Tables.Count - 1; i >= 0; i--)
                            {
                                for (var e = wLookup.Tables[i].Constraints.Count - 1; e >= 0; e--)
                                {
                                    if (!(wLookup.Tables[i].Constraints[e] is UniqueConstraint))
                                    {
                                        wLookup.Tables[i].Constraints.RemoveAt(e);
                                    }
                                }
                            }
                            // Iterating backwards keeps RemoveAt from skipping tables; only l_site
                            // is left.
                            for (var i = wLookup.Tables.Count - 1; i >= 0; i--)
                            {
                                if (!wLookup.Tables[i].TableName.Equals("l_site"))
                                {
                                    wLookup.Tables.RemoveAt(i);
                                }
                            }
                            // The remaining site table is cut down to key and description, active
                            // rows only.
                            wLookup = ReduceTableSizeForAppDomain(wLookup);
                        }
                        else
                        {
                            wLookup = ReduceTableSizeForAppDomain(wLookup);
                        }
                        wLookups.Add(wLookup);
                    }
                    // Test image recognition data travels as the last entry of the lookup list.
                    wLookups.Add(wImageRecDataForTesting);
                    //Configure
                    return loader.Configure(dll, "AIArbitrator.AIArbitrator", wConfig, wLookups);
                }
                finally
                {
                    // The caches are cleared whether configuring succeeds or throws, since the
                    // configuration may have changed.
                    mPrevGetCarrierSuggestions = new Hashtable();
                    mPrevIsAutoAddSelectEnabled = new Hashtable();
                    if (wDomain != null)
                    {
                        // Unloads the temporary domain and the assembly copy loaded into it.
                        AppDomain.Unload(wDomain);
                    }
                }
            }
            else
            {
                // Null tells the single-argument Configure not to save anything.
                return null;
            }

        }

        /// <summary>
        /// Both reduced carrier lookups are rebuilt only when the Carrier lookup's last-updated
        /// time differs from the one stored. The cached instances themselves are returned, so every
        /// caller shares them.
        /// </summary>
        public static DataSet GetCachedCarrierLookupReducedForEligibility(bool aBlnWithPayerIDs = false)
        {
            // Comparing timestamps avoids pulling the full carrier list on every call.
            DateTimeOffset wDateTime = DataStoreBase.GetLookupDataSetLastUpdated("Carrier");

            // The stored time starts at a fixed past value, and the null check also forces a build
            // on first use.
            if (mCarrierLookupCache == null || wDateTime.CompareTo(mLastCarrierChange) != 0)
            {
                // The full carrier list is fetched and reduced to key, description and the two
                // payer id columns.
                mCarrierLookupCacheWithPayerIDs = (Carrier)DataStore.GetAllCarriers().Data;
                mCarrierLookupCacheWithPayerIDs = ReduceTableSizeForAppDomain(mCarrierLookupCacheWithPayerIDs);

                // The reduced table is a new DataTable without a primary key, so carrier_code
                // becomes the key for lookups by code.
                if (mCarrierLookupCacheWithPayerIDs.Tables["l_carrier"].PrimaryKey.Length == 0)
                {
                    mCarrierLookupCacheWithPayerIDs.Tables["l_carrier"].PrimaryKey = new DataColumn[] { mCarrierLookupCacheWithPayerIDs.Tables["l_carrier"].Columns["carrier_code"] };
                }

                // The copy without payer ids is the default result; the copy with them is kept for
                // callers passing true.
                mCarrierLookupCache = mCarrierLookupCacheWithPayerIDs.Copy();

                mCarrierLookupCache.Tables["l_carrier"].Columns.Remove("availity_payer_id");
                mCarrierLookupCache.Tables["l_carrier"].Columns.Remove("eligibility_payer_id");
            }
            // Stored after the check, so the next call compares against the time just read.
            mLastCarrierChange = wDateTime;

            // true returns the version that still has availity_payer_id and eligibility_payer_id.
            if (aBlnWithPayerIDs)
            {
                return mCarrierLookupCacheWithPayerIDs;
            }
            else
            {
                return mCarrierLookupCache;
            }
        }

        /// <summary>
        /// Reduce each lookup table to its key and description (active rows only)
        /// </summary>
        /// <param name="mCarrierLookupCache"></param>
        private static DataSet ReduceTableSizeForAppDomain(DataSet mCarrierLookupCache)
        {
            // The result keeps the input's DataSet name.
            DataSet wRet = new DataSet(mCarrierLookupCache.DataSetName);

            foreach (DataTable dt in mCarrierLookupCache.Tables)
            {
                // Tables whose names contain "_x_" are left out of the result.
                if (!dt.TableName.Contains("_x_"))
                {
                    // Both the active flag and description columns are required. The first table
                    // lacking either makes the method return the input unchanged, dropping any
                    // tables already reduced.
                    if (dt.Columns.Contains(CommonLib.DSRef.Common.DBConstants.ACTIVE_FLAG_COLUMN) &&
                        dt.Columns.Contains(CommonLib.DSRef.Common.DBConstants.DESCRIPTION_COLUMN))
                    {
                        // Only the first primary key column is kept, so a table must have a
                        // primary key.
                        string wpkey = dt.PrimaryKey[0].ColumnName;
                        wRet.Tables.Add(new DataTable(dt.TableName));
                        wRet.Tables[dt.TableName].Columns.Add(wpkey);
                        wRet.Tables[dt.TableName].Columns.Add(CommonLib.DSRef.Common.DBConstants.DESCRIPTION_COLUMN);
                        // Carrier tables also keep both payer id columns, which are used to build
                        // the description.
                        if (dt.TableName.Equals("l_carrier"))
                        {
                            wRet.Tables[dt.TableName].Columns.Add("eligibility_payer_id");
                            wRet.Tables[dt.TableName].Columns.Add("availity_payer_id");
                        }
                        // BeginLoadData suspends notifications, index upkeep and constraints while
                        // rows are loaded, and EndLoadData restores them.
                        wRet.Tables[dt.TableName].BeginLoadData();
                        // Only rows whose active flag is 'Y' are copied.
                        foreach (DataRow dr in dt.Select(CommonLib.DSRef.Common.DBConstants.ACTIVE_FLAG_COLUMN + " = 'Y'"))
                        {
                            if (dt.TableName.Equals("l_carrier"))
                            {
                                // Carrier codes beginning with "?" are left out.
                                if (!dr[wpkey].ToString().StartsWith("?"))
                                {
                                    // The Availity id wins over the eligibility id. Example:
                                    // "Alpha" with Availity id 123 becomes "Alpha A-123 " with a
                                    // trailing space.
                                    string wDescription = dr[CommonLib.DSRef.Common.DBConstants.DESCRIPTION_COLUMN].ToString();
                                    if (dr["availity_payer_id"] != DBNull.Value)
                                    {
                                        wDescription += " A-" + dr["availity_payer_id"].ToString() + " ";
                                    }
                                    else if (dr["eligibility_payer_id"] != DBNull.Value)
                                    {
                                        wDescription += " E-" + dr["eligibility_payer_id"].ToString() + " ";
                                    }
                                    // Values are given in the order the columns were added: key,
                                    // description, eligibility payer id, Availity payer id.
                                    // Passing false leaves the rows in the Added state.
                                    wRet.Tables[dt.TableName].LoadDataRow(new object[] { dr[wpkey], wDescription, dr["eligibility_payer_id"], dr["availity_payer_id"] }, false);
                                }
                            }
                            else
                            {
                                // Other tables keep just key and description.
                                wRet.Tables[dt.TableName].LoadDataRow(new object[] { dr[wpkey], dr[CommonLib.DSRef.Common.DBConstants.DESCRIPTION_COLUMN] }, false);
                            }
                        }
                        wRet.Tables[dt.TableName].EndLoadData();
                    }
                    else
                    {
                        return mCarrierLookupCache;
                    }
                }
            }
            // Returned when every table was either skipped or reduced.
            return wRet;
        }


        private static byte[] GetDLL()
        {
            try
            {
                // The local DLL folder sits under the machine-wide application data folder.
                string wAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // A trailing backslash is ensured so the folder name can be appended by plain
                // concatenation.
                if (!wAppData.EndsWith("\\"))
                {
                    wAppData += "\\";
                }

                string wThisDLL;
                long wLength;
                byte[] wRet;

                // A local file whose name starts with "AIArbitrator" in the AIArbitrator folder
                // takes precedence over the copy stored in configuration.
                if (Directory.Exists(wAppData + "AIArbitrator") && Directory.GetFiles(wAppData + "AIArbitrator", "AIArbitrator*").Length > 0)
                {
                    // find newest AIArbitrationDLL
                    List<string> wList = new List<string>(Directory.GetFiles(wAppData + "AIArbitrator", "AIArbitrator*").OrderByDescending(x => new FileInfo(x).LastWriteTime));

                    // The most recently written file wins, and its full path goes into the public
                    // file name field.
                    if (wList.Count > 0)
                    {
                        AIArbitrationDLLFileName = wList[0];
                        return File.ReadAllBytes(wList[0]);
                    }
                }

                // Otherwise the bytes come from the "AIArbitrator.dll" system-level configuration
                // entry, together with its stored file name.
                wRet = (byte[])ConfigFileHelper.GetSystemLevelConfigurationFile("AIArbitrator.dll", out wThisDLL, out wLength);
                AIArbitrationDLLFileName = wThisDLL;


                // An empty byte array counts as no DLL, just like null.
                if (wRet != null && wRet.Length > 0)
                {
                    return wRet;
                }
            }
            catch (Exception e)
            {
                // Read errors are logged and treated as no DLL.
                Logger.WriteError("Unable to read AIArbitrationDLL: " + e.ToString());
            }

            // Clears the file name so it never points at a DLL that was not returned.
            AIArbitrationDLLFileName = "";
            return null;
        }
        #endregion

        #region GetLookupList
        /// <summary>
        /// Asks the DLL which lookups it needs, using a temporary domain that is always unloaded.
        /// Null means no DLL was found.
        /// </summary>
        public static List<string> GetLookupList()
        {
            byte[] dll = GetDLL();

            if (dll != null)
            {
                AppDomain wDomain = null;
                try
                {
                    //Get domain
                    wDomain = AppDomain.CreateDomain("ArbitratorDomain");
                    // A loader proxy in the temporary domain; GetLookupList loads the assembly
                    // from the bytes itself.
                    AssemblyLoader loader = (wDomain.CreateInstanceAndUnwrap(typeof(AssemblyLoader).Assembly.GetName().FullName, typeof(AssemblyLoader).FullName)) as AssemblyLoader;
                    //Get Lookups
                    List<string> lookupNames = loader.GetLookupList(dll, "AIArbitrator.AIArbitrator");
                    // The list is returned before the finally block unloads the domain.
                    return lookupNames;
                }
                finally
                {
                    if (wDomain != null)
                    {
                        // Unloads the temporary domain whether the call succeeded or threw.
                        AppDomain.Unload(wDomain);
                    }
                }
            }
            else
            {
                // Null tells the caller that no DLL could be found.
                return null;
            }

        }
        #endregion

        #region AssemblyLoader
        /// <summary>
        /// Lives inside the arbitration domain and is reached through a proxy. Every method looks
        /// the named type up by reflection and calls a fresh instance, so anything the DLL keeps
        /// between LoadConfig and later calls must live outside that instance.
        /// </summary>
        internal class AssemblyLoader : MarshalByRefObject
        {
            /// <summary>
            /// Set by LoadAssembly and used by Dispose, LoadConfig, GetCarrierSuggestions,
            /// IsAutoAddSelectEnabled and Analyze; Configure and GetLookupList load their own copy
            /// instead.
            /// </summary>
            public Assembly mAsm;

            /// <summary>
            /// Load a copy of the dll into this domain
            /// </summary>
            /// <param name="aDll"></param>
            public void LoadAssembly(byte[] aDll)
            {
                // Loads the assembly from the raw bytes into the domain this loader lives in.
                mAsm = Assembly.Load(aDll);
            }


            /// <summary>
            /// dispose of the main class...
            /// </summary>
            /// <param name="aTypeName"></param>
            internal void Dispose(string aTypeName)
            {
                // The named type is looked up on every call. A parameterless instance is created
                // only to call its Dispose.
                Type wObjectType = mAsm.GetType(aTypeName);
                MethodInfo wDispose = wObjectType.GetMethod("Dispose");

                if (wDispose != null)
                {
                    object wObject = Activator.CreateInstance(wObjectType);                    
                    wDispose.Invoke(wObject, null);
                    
                }
            }

            /// <summary>
            /// Call LoadConfig
            /// </summary>
            /// <param name="aTypeName"></param>
            /// <param name="aConfig"></param>
            public bool LoadConfig(string aTypeName, DataSet aConfig)
            {
                // Only the method with exactly one DataSet parameter is found.
                Stopwatch sw = Stopwatch.StartNew();
                Type wObjectType = mAsm.GetType(aTypeName);
                // A missing LoadConfig(DataSet) makes this return false, so InitDomianLoader
                // leaves mPrevConfig unset and the configuration is sent with each call instead.
                MethodInfo wAnalyze = wObjectType.GetMethod("LoadConfig", new Type[] { typeof(DataSet) });
                if (wAnalyze != null)
                {
                    object wObject = Activator.CreateInstance(wObjectType);
                    wAnalyze.Invoke(wObject, new object[] { aConfig });

                    return true;
                }
                return false;
            }

            /// <summary>
            /// Call GetCarrierSuggestions
            /// </summary>
            public List<KeyValuePair<string, decimal>> GetCarrierSuggestions(string aTypeName, DataSet aDS, int FrontImgRecKey, string aServiceEndpoint, DataSet aConfig, bool blnExtemeLogging)
            {
                // The elapsed time is recorded only after the DLL call returns.
                Stopwatch sw = Stopwatch.StartNew();
                Type wObjectType = mAsm.GetType(aTypeName);
                // The target must take a DataSet, an int, a string and a DataSet in that order;
                // the extreme-logging flag is not passed on.
                MethodInfo wGetCarrierSuggestions = wObjectType.GetMethod("GetCarrierSuggestions", new Type[] { typeof(DataSet), typeof(int), typeof(string), typeof(DataSet) });
                if (wGetCarrierSuggestions != null)
                {
                    object wObject = Activator.CreateInstance(wObjectType);
                    object wRet = wGetCarrierSuggestions.Invoke(wObject, new object[] { aDS, FrontImgRecKey, aServiceEndpoint, aConfig });
                    sw.Stop();

                    // The timing trace and console line are written only when extreme logging is
                    // off.
                    if (!blnExtemeLogging)
                    {
                        TraceHelper.AddTraceMessage("AI GetCarrierSuggestions", sw.ElapsedMilliseconds.ToString(), null);
                        Console.WriteLine(sw.ElapsedMilliseconds.ToString());
                    }
                    // Any result that is not a list of string and decimal pairs becomes an empty
                    // list. Only a missing DLL makes the helper return null.
                    if (wRet != null && wRet is List<KeyValuePair<string, decimal>>)
                    {
                        return wRet as List<KeyValuePair<string, decimal>>;
                    }
                }
                // An empty list is returned both when the method is missing and when the result
                // has the wrong type.
                return new List<KeyValuePair<string, decimal>>();
            }

            /// <summary>
            /// Call IsAutoAddSelectEnabled
            /// </summary>
            /// <param name="aTypeName"></param>
            /// <param name="aServiceEndpoint"></param>
            /// <param name="aConfig"></param>
            public string IsAutoAddSelectEnabled(string aTypeName, string aServiceEndpoint, DataSet aConfig, bool blnExtemeLogging)
            {
                // Timing covers only the reflective call to the DLL.
                Stopwatch sw = Stopwatch.StartNew();
                Type wObjectType = mAsm.GetType(aTypeName);
                // The target must take a string and a DataSet.
                MethodInfo wIsAutoAddSelectEnabled = wObjectType.GetMethod("IsAutoAddSelectEnabled", new Type[] { typeof(string), typeof(DataSet) });
                if (wIsAutoAddSelectEnabled != null)
                {
                    object wObject = Activator.CreateInstance(wObjectType);
                    object wRet = wIsAutoAddSelectEnabled.Invoke(wObject, new object[] { aServiceEndpoint, aConfig });
                    sw.Stop();

                    // The timing trace is skipped when extreme logging is on.
                    if (!blnExtemeLogging)
                    {
                        TraceHelper.AddTraceMessage("AI IsAutoAddSelectEnabled", sw.ElapsedMilliseconds.ToString(), null);
                        Console.WriteLine(sw.ElapsedMilliseconds.ToString());
                    }

                    // A result that is not a string becomes null.
                    return wRet as string;
                }

                // null also comes back when the DLL has no matching method.
                return null;
            }

            /// <summary>
            /// Call Analyze
            /// </summary>
            public DataSet Analyze(string aTypeName, DataSet aStudyDetails, string aProductVersion, string aServiceEndpoint, DataSet aConfig, bool blnExtemeLogging)
            {
                // Timing covers only the reflective call to the DLL.
                Stopwatch sw = Stopwatch.StartNew();
                Type wObjectType = mAsm.GetType(aTypeName);
                // The target must take a DataSet, two strings and a DataSet, matching the argument
                // order on the next call.
                MethodInfo wAnalyze = wObjectType.GetMethod("Analyze", new Type[] { typeof(DataSet), typeof(string), typeof(string), typeof(DataSet) });
                if (wAnalyze != null)
                {
                    object wObject = Activator.CreateInstance(wObjectType);
                    // Arguments in order: study snapshot, product version, service endpoint, and
                    // the configuration or null.
                    object wRet = wAnalyze.Invoke(wObject, new object[] { aStudyDetails, aProductVersion, aServiceEndpoint, aConfig });
                    sw.Stop();

                    // The timing trace is skipped when extreme logging is on.
                    if (!blnExtemeLogging)
                    {
                        TraceHelper.AddTraceMessage("AI Analyze", sw.ElapsedMilliseconds.ToString(), null);
                        Console.WriteLine(sw.ElapsedMilliseconds.ToString());
                    }

                    // A result that is not a DataSet becomes null.
                    if (wRet != null && wRet is DataSet)
                    {
                        return wRet as DataSet;
                    }

                }

                // null also comes back when the DLL has no matching Analyze method.
                return null;
            }

            /// <summary>
            /// Call Configure
            /// </summary>
            public DataSet Configure(byte[] aDll, string aTypeName, DataSet aConfigData, List<DataSet> wLookups)
            {
                // Loads its own copy from the bytes rather than using mAsm, since this loader
                // lives in a temporary domain where LoadAssembly was never called.
                Assembly wAssembly = Assembly.Load(aDll);
                Type wObjectType = wAssembly.GetType(aTypeName);
                // The target must take a DataSet and a List of DataSet.
                MethodInfo wConfigure = wObjectType.GetMethod("Configure", new Type[] { typeof(DataSet), typeof(List<DataSet>) });
                if (wConfigure != null)
                {
                    object wObject = Activator.CreateInstance(wObjectType);
                    object wRet = wConfigure.Invoke(wObject, new object[] { aConfigData, wLookups });

                    // A result that is not a DataSet becomes null, and nothing is then saved.
                    if (wRet != null && wRet is DataSet)
                    {
                        return wRet as DataSet;
                    }

                }

                // null also comes back when the DLL has no matching Configure method.
                return null;
            }

            /// <summary>
            /// Call GetLookupList
            /// </summary>
            /// <param name="aDll"></param>
            /// <param name="aTypeName"></param>
            public List<string> GetLookupList(byte[] aDll, string aTypeName)
            {
                // Loads its own copy from the bytes, as Configure does.
                Assembly wAssembly = Assembly.Load(aDll);
                Type wObjectType = wAssembly.GetType(aTypeName);
                // Only a parameterless GetLookupList is matched.
                MethodInfo wLookupList = wObjectType.GetMethod("GetLookupList", new Type[] { });
                if (wLookupList != null)
                {
                    object wObject = Activator.CreateInstance(wObjectType);
                    object wRet = wLookupList.Invoke(wObject, new object[] { });

                    // A result that is not a List of string becomes null.
                    if (wRet != null && wRet is List<string>)
                    {
                        return wRet as List<string>;
                    }

                }

                // null also comes back when the DLL has no matching GetLookupList method.
                return null;
            }
        }
        #endregion
    }
}
