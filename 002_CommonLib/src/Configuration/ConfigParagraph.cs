/*
 * Loads paragraph text settings from a data table into one object per settings class and exposes
 * each object through a static typed property. InitializeParagraph takes a lock and calls
 * BuildParagraphConfigList, which scans this assembly and creates a fresh instance of every
 * concrete type whose full name contains the ParagraphSettings namespace text, keyed by simple
 * type name. It then copies each row's value into the instance whose key equals the row's
 * paragraph_config_code. Only after every row is applied does the new dictionary replace the
 * published one and the initialized flag become true. The properties read the published dictionary
 * without locking, using a string key equal to their type name, and cast the result back to that
 * type.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Reflection;

namespace CommonLib.Configuration {
    /// <summary>
    /// Every member is static, so the whole process shares one published set of paragraph settings
    /// objects; the class holds no per-instance state.
    /// </summary>
    public class ConfigParagraph {

        /// <summary>
        /// This is initial load the setting into the object based on paragraph config code and value
        /// </summary>
        public static void InitializeParagraph(DataTable aParagraphConfig) {
            // Serializes rebuilds so two concurrent loads cannot interleave.
            // The getters below do not take this lock; they keep reading the previous dictionary
            // until the rebuilt one has all rows applied and is swapped in.
            lock (wLockParagraphObj) {
                // A null table does nothing. The published dictionary, the staging dictionary and
                // IsParagraphConfigInitialized keep their previous values, so passing null cannot
                // clear or reset settings. A table with zero rows still rebuilds, publishing fresh
                // instances that no row has touched, and marks the settings initialized.
                if (aParagraphConfig != null) {
                    // This must run before the row loop, because the loop only assigns values into
                    // instances already in mLoadingParagraphConfigSettings. A row whose code has
                    // no matching type is never added, so the set of keys comes only from the
                    // assembly scan, never from the data.
                    BuildParagraphConfigList();

                    // Rows are applied in table order, so when two rows carry the same
                    // paragraph_config_code, the later row's value is the one left in
                    // CurrentValue. Example: rows (GoToMessage, A) then (GoToMessage, B) leave B.
                    // A DBNull in the value column becomes an empty string through DBNull.ToString
                    // and is still assigned.
                    foreach (var vParagraphConfigSetting in aParagraphConfig.Rows) {
                        // The dictionary's default comparer is ordinal and case-sensitive, so a
                        // code must match the class name character for character. A DBNull code
                        // becomes an empty string and matches nothing. A missing
                        // paragraph_config_code or value column makes the DataRow indexer throw
                        // ArgumentException. The cast to ConfigSettingBase throws
                        // InvalidCastException if the matched instance does not derive from it.
                        // Any such exception stops the method before the swap below, so readers
                        // keep the previous settings.
                        if (mLoadingParagraphConfigSettings.ContainsKey(((System.Data.DataRow)vParagraphConfigSetting)["paragraph_config_code"].ToString())) {
                            ((ConfigSettingBase)mLoadingParagraphConfigSettings[((System.Data.DataRow)vParagraphConfigSetting)["paragraph_config_code"].ToString()]).CurrentValue =
                                                                                                                                ((System.Data.DataRow)vParagraphConfigSetting)["value"].ToString();
                        }
                    }
                    // After this assignment, mLoadingParagraphConfigSettings and
                    // mParagraphConfigSettings refer to the same dictionary until the next rebuild
                    // replaces the staging reference. Objects in the previous dictionary are not
                    // touched by the reload, so any reference a caller already holds keeps its old
                    // value.
                    mParagraphConfigSettings = mLoadingParagraphConfigSettings;
                    // This is written after the swap, and only on a pass that reaches this line.
                    // It is never set back to false, so a later reload that throws leaves it true
                    // while readers continue on the last dictionary that was fully applied.
                    IsParagraphConfigInitialized = true;
                }
            }
        }

        /// <summary>
        /// This is the dictionary every getter reads. It starts empty, so any getter called before
        /// the first completed InitializeParagraph throws KeyNotFoundException from the indexer.
        /// The volatile modifier makes each getter read the reference most recently published under
        /// the lock without taking the lock itself. Entries are only added while a dictionary is
        /// still the staging copy; once published, this class does not write to it again.
        /// </summary>
        private static volatile ConcurrentDictionary<string, object> mParagraphConfigSettings = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// This staging dictionary is filled by BuildParagraphConfigList and then by the row loop.
        /// It is assigned and written only inside the lock, and it is null until the first load
        /// with a non-null table.
        /// </summary>
        private static ConcurrentDictionary<string, object> mLoadingParagraphConfigSettings;
        /// <summary>
        /// This guards only the rebuild path. Because it is private, no outside code can lock on it
        /// and hold up a reload.
        /// </summary>
        private static object wLockParagraphObj = new object();
        /// <summary>
        /// Only InitializeParagraph can set this, and it stays false until a non-null table has
        /// been fully applied. Callers can test it to avoid the KeyNotFoundException that getters
        /// throw before then.
        /// </summary>
        public static bool IsParagraphConfigInitialized { get; private set; } = false;

        /// <summary>
        /// Build the nessary paragraph config settings
        /// (We need to map paragraph to this class wiht settings)
        /// </summary>
        private static void BuildParagraphConfigList() {
            // Built into a new dictionary so that types removed from the assembly do not keep stale instances.
            mLoadingParagraphConfigSettings = new ConcurrentDictionary<string, object>();

            // Only the assembly that contains ConfigParagraph is scanned, so settings types
            // defined in any other assembly are never instantiated even if their namespace
            // matches. GetTypes throws ReflectionTypeLoadException if a type in the assembly
            // cannot be loaded, and that ends the load before anything is published.
            foreach (Type type in Assembly.GetAssembly(typeof(ConfigParagraph)).GetTypes()) {
                // This is a substring test on the full name, not an exact namespace check. Types
                // in deeper namespaces under ParagraphSettings also qualify, and so do nested
                // types, whose FullName joins the outer and inner names with a plus sign. Example:
                // a type CommonLib.Configuration.ParagraphSettings.Sub.GoToMessage would pass this
                // test and compete for the key GoToMessage.
                if (type.FullName.Contains("CommonLib.Configuration.ParagraphSettings")) {
                    // Abstract types and interfaces cannot be created, so they are left out. A
                    // static class is skipped too, because it is compiled as abstract and sealed.
                    // Any other matched type, value types included, reaches CreateInstance.
                    if (!type.IsAbstract && !type.IsInterface) {
                        // Activator.CreateInstance needs a public parameterless constructor for a
                        // class. A matched class without one throws MissingMethodException, which
                        // ends the load with nothing published. The constructor runs again on
                        // every reload, so each load works on new objects.
                        object vSettingInstance = Activator.CreateInstance(type);
                        // The key is the simple name, not the full name. When two matched types
                        // share a simple name, TryAdd keeps whichever comes first in the order
                        // GetTypes yields and ignores the other.
                        mLoadingParagraphConfigSettings.TryAdd(type.Name, vSettingInstance);
                    }
                }
            }
        }

        /// <summary>
        /// Each getter looks up the published dictionary by a string literal. That literal must
        /// equal the settings class's simple name, because that is the key BuildParagraphConfigList
        /// stores. A data row's paragraph_config_code must carry the same text for a value to
        /// arrive. For example, a row with code PendingNotificationEmailSubjectDaily sets
        /// CurrentValue on the object this property returns.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PendingNotificationEmailSubjectDaily PendingNotificationEmailSubjectDaily {
            get {
                // The indexer throws KeyNotFoundException rather than returning null when the key
                // is absent. That happens before the first completed load, or when the scan did
                // not find a class with this simple name.
                return (CommonLib.Configuration.ParagraphSettings.PendingNotificationEmailSubjectDaily)mParagraphConfigSettings["PendingNotificationEmailSubjectDaily"];
            }
        }

        /// <summary>
        /// This is a separate key and object from the Daily variant above; a row for one code never
        /// changes the other.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PendingNotificationEmailSubjectOnDemand PendingNotificationEmailSubjectOnDemand {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PendingNotificationEmailSubjectOnDemand)mParagraphConfigSettings["PendingNotificationEmailSubjectOnDemand"];
            }
        }

        /// <summary>
        /// Each call reads mParagraphConfigSettings afresh without the lock, so the object returned
        /// comes from whichever load was published at that moment. Concurrent reads of the
        /// dictionary need no lock.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PendingNotificationRALBETOOnDemand PendingNotificationRALBETOOnDemand {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PendingNotificationRALBETOOnDemand)mParagraphConfigSettings["PendingNotificationRALBETOOnDemand"];
            }
        }

        /// <summary>
        /// A later InitializeParagraph builds new instances and does not update the object returned
        /// here. Code that keeps this reference across a reload keeps reading the old value, while
        /// calling the property again picks up the new one.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PortalContinueToSearchButton PortalContinueToSearchButton {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalContinueToSearchButton)mParagraphConfigSettings["PortalContinueToSearchButton"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalNoAvailableTimeSlotsCallUs PortalNoAvailableTimeSlotsCallUs {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalNoAvailableTimeSlotsCallUs)mParagraphConfigSettings["PortalNoAvailableTimeSlotsCallUs"];
            }
        }

        /// <summary>
        /// Keys are matched whole, not by prefix, so a row for PortalNoAvailableTimeSlotsCallUs
        /// does not fill this ForMRI variant. Each of the two needs its own row.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PortalNoAvailableTimeSlotsCallUsForMRI PortalNoAvailableTimeSlotsCallUsForMRI {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalNoAvailableTimeSlotsCallUsForMRI)mParagraphConfigSettings["PortalNoAvailableTimeSlotsCallUsForMRI"];
            }
        }

        /// <summary>
        /// If the table has no row for this code, the getter still returns an instance holding
        /// whatever state its constructor gave it. The scan adds every qualifying type whether or
        /// not data exists for it.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PendingNotificationEmailOnDemand PendingNotificationEmailOnDemand {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PendingNotificationEmailOnDemand)mParagraphConfigSettings["PendingNotificationEmailOnDemand"];
            }
        }

        /// <summary>
        /// Between two reloads, repeated calls return the same object, because a published
        /// dictionary is never written again. Any state one caller changes on it is therefore seen
        /// by every other caller until the next swap.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PendingNotificationRALBETODaily PendingNotificationRALBETODaily {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PendingNotificationRALBETODaily)mParagraphConfigSettings["PendingNotificationRALBETODaily"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PendingNotificationEmailDaily PendingNotificationEmailDaily {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PendingNotificationEmailDaily)mParagraphConfigSettings["PendingNotificationEmailDaily"];
            }
        }

        /// <summary>
        /// The RALBETO, text and HTML variants of this message are three distinct classes and keys,
        /// so the table needs one row per variant for each to be filled.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.LayLetterRALBETOMessage LayLetterRALBETOMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.LayLetterRALBETOMessage)mParagraphConfigSettings["LayLetterRALBETOMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.LayLetterTextEmailMessage LayLetterTextEmailMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.LayLetterTextEmailMessage)mParagraphConfigSettings["LayLetterTextEmailMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.LayLetterHTMLEmailMessage LayLetterHTMLEmailMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.LayLetterHTMLEmailMessage)mParagraphConfigSettings["LayLetterHTMLEmailMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.GoodFaithEstimateRALBETOMessage GoodFaithEstimateRALBETOMessage {
            get {
                // The cast succeeds because the stored object was created from the type whose
                // simple name is this key. It throws InvalidCastException only if a different type
                // with the same simple name, found elsewhere under the ParagraphSettings name
                // text, had been added first by TryAdd.
                return (CommonLib.Configuration.ParagraphSettings.GoodFaithEstimateRALBETOMessage)mParagraphConfigSettings["GoodFaithEstimateRALBETOMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.GoodFaithEstimateTextEmailMessage GoodFaithEstimateTextEmailMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.GoodFaithEstimateTextEmailMessage)mParagraphConfigSettings["GoodFaithEstimateTextEmailMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.GoodFaithEstimateHTMLEmailMessage GoodFaithEstimateHTMLEmailMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.GoodFaithEstimateHTMLEmailMessage)mParagraphConfigSettings["GoodFaithEstimateHTMLEmailMessage"];
            }
        }

        /// <summary>
        /// The text and HTML email variants below are read independently. If a reload is published
        /// between the two calls, one may come from the older load and the other from the newer
        /// one.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.AppointmentSummaryNotificationTextEmailMessage AppointmentSummaryNotificationTextEmailMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.AppointmentSummaryNotificationTextEmailMessage)mParagraphConfigSettings["AppointmentSummaryNotificationTextEmailMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.AppointmentSummaryNotificationHTMLEmailMessage AppointmentSummaryNotificationHTMLEmailMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.AppointmentSummaryNotificationHTMLEmailMessage)mParagraphConfigSettings["AppointmentSummaryNotificationHTMLEmailMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.ExamAccessInvitationTextEmailMessage ExamAccessInvitationTextEmailMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.ExamAccessInvitationTextEmailMessage)mParagraphConfigSettings["ExamAccessInvitationTextEmailMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.ExamAccessInvitationHTMLEmailMessage ExamAccessInvitationHTMLEmailMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.ExamAccessInvitationHTMLEmailMessage)mParagraphConfigSettings["ExamAccessInvitationHTMLEmailMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.AppointmentSummaryMessageExpires AppointmentSummaryMessageExpires {
            get {
                return (CommonLib.Configuration.ParagraphSettings.AppointmentSummaryMessageExpires)mParagraphConfigSettings["AppointmentSummaryMessageExpires"];
            }
        }

        /// <summary>
        /// If InitializeParagraph is called with null after a successful load, this still returns
        /// the object from that earlier load, because the null path leaves the published dictionary
        /// as it was.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.AutoAuthTimeoutMessage AutoAuthTimeoutMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.AutoAuthTimeoutMessage)mParagraphConfigSettings["AutoAuthTimeoutMessage"];
            }
        }

        /// <summary>
        /// With rows (GoToMessage, A) and (gotomessage, B), only A is applied and this returns the
        /// object holding A, because the row loop matches codes case-sensitively.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.GoToMessage GoToMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.GoToMessage)mParagraphConfigSettings["GoToMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.AppointmentSummaryNotificationRALBETOMessage AppointmentSummaryNotificationRALBETOMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.AppointmentSummaryNotificationRALBETOMessage)mParagraphConfigSettings["AppointmentSummaryNotificationRALBETOMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.ExamAccessInvitationRALBETOMessage ExamAccessInvitationRALBETOMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.ExamAccessInvitationRALBETOMessage)mParagraphConfigSettings["ExamAccessInvitationRALBETOMessage"];
            }
        }

        /// <summary>
        /// Adding a property like this one needs a matching class in the scanned namespace with a
        /// public parameterless constructor. Renaming that class needs this literal changed as
        /// well, because the compiler checks the type in the cast but not the string key.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PortalFollowUpToSchedule PortalFollowUpToSchedule {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalFollowUpToSchedule)mParagraphConfigSettings["PortalFollowUpToSchedule"];
            }
        }

        /// <summary>
        /// The underscore is part of the key, so the row code must be
        /// Portal_EmailConfidentialityFooter, underscore included, to be applied.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.Portal_EmailConfidentialityFooter Portal_EmailConfidentialityFooter {
            get {
                return (CommonLib.Configuration.ParagraphSettings.Portal_EmailConfidentialityFooter)mParagraphConfigSettings["Portal_EmailConfidentialityFooter"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPPreparePatientInsuranceResponsibility RPPreparePatientInsuranceResponsibility {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPPreparePatientInsuranceResponsibility)mParagraphConfigSettings["RPPreparePatientInsuranceResponsibility"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPPatientSelectedInsurancePayment RPPatientSelectedInsurancePayment {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPPatientSelectedInsurancePayment)mParagraphConfigSettings["RPPatientSelectedInsurancePayment"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPPatientSelectedNoInsurancePayment RPPatientSelectedNoInsurancePayment {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPPatientSelectedNoInsurancePayment)mParagraphConfigSettings["RPPatientSelectedNoInsurancePayment"];
            }
        }

        /// <summary>
        /// If a reload throws partway through its rows, this keeps returning the object from the
        /// last completed load. Readers never see a mixture of old and new values within one
        /// dictionary.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PPPrepareInsuranceResponsibility PPPrepareInsuranceResponsibility {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPPrepareInsuranceResponsibility)mParagraphConfigSettings["PPPrepareInsuranceResponsibility"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPPatientSelfPayMessage RPPatientSelfPayMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPPatientSelfPayMessage)mParagraphConfigSettings["RPPatientSelfPayMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPPatientSelfPayMessage PPPatientSelfPayMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPPatientSelfPayMessage)mParagraphConfigSettings["PPPatientSelfPayMessage"];
            }
        }

        /// <summary>
        /// The property type is fixed at compile time. A row whose code names a class that does not
        /// exist is ignored by the loader, so new data alone cannot add a getter or change what
        /// this one returns.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PortalPatientSelfPayForNPDSite PortalPatientSelfPayForNPDSite {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalPatientSelfPayForNPDSite)mParagraphConfigSettings["PortalPatientSelfPayForNPDSite"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalClaimsWorkersPersonalInjury PortalClaimsWorkersPersonalInjury {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalClaimsWorkersPersonalInjury)mParagraphConfigSettings["PortalClaimsWorkersPersonalInjury"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPEMRURLExamDetailsGetHelpMessage RPEMRURLExamDetailsGetHelpMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPEMRURLExamDetailsGetHelpMessage)mParagraphConfigSettings["RPEMRURLExamDetailsGetHelpMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPSelectTypeOfExamToOrder RPSelectTypeOfExamToOrder {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPSelectTypeOfExamToOrder)mParagraphConfigSettings["RPSelectTypeOfExamToOrder"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalSelectedLocationForDEXANotMatch PortalSelectedLocationForDEXANotMatch {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalSelectedLocationForDEXANotMatch)mParagraphConfigSettings["PortalSelectedLocationForDEXANotMatch"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalSelectedLocationForDEXAMatch PortalSelectedLocationForDEXAMatch {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalSelectedLocationForDEXAMatch)mParagraphConfigSettings["PortalSelectedLocationForDEXAMatch"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPTypeOfExamReviewPrescription PPTypeOfExamReviewPrescription {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPTypeOfExamReviewPrescription)mParagraphConfigSettings["PPTypeOfExamReviewPrescription"];
            }
        }

        /// <summary>
        /// Each call costs one hash lookup in the dictionary and one cast; nothing is cached in a
        /// field, which is what lets a reload take effect on the next call.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PortalReportInvalidUserAccessMessage PortalReportInvalidUserAccessMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalReportInvalidUserAccessMessage)mParagraphConfigSettings["PortalReportInvalidUserAccessMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalMedicalEmergency PortalMedicalEmergency {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalMedicalEmergency)mParagraphConfigSettings["PortalMedicalEmergency"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPImmediateSTATAppointment RPImmediateSTATAppointment {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPImmediateSTATAppointment)mParagraphConfigSettings["RPImmediateSTATAppointment"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPSelectTheProvider PPSelectTheProvider {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPSelectTheProvider)mParagraphConfigSettings["PPSelectTheProvider"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPSelectTheProvider RPSelectTheProvider {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPSelectTheProvider)mParagraphConfigSettings["RPSelectTheProvider"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPImmediateAppointment PPImmediateAppointment {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPImmediateAppointment)mParagraphConfigSettings["PPImmediateAppointment"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPHavePrescription PPHavePrescription {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPHavePrescription)mParagraphConfigSettings["PPHavePrescription"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPLayLetterSmartLinkExpiryMessage PPLayLetterSmartLinkExpiryMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPLayLetterSmartLinkExpiryMessage)mParagraphConfigSettings["PPLayLetterSmartLinkExpiryMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalLayLetterUnavailableMessage PortalLayLetterUnavailableMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalLayLetterUnavailableMessage)mParagraphConfigSettings["PortalLayLetterUnavailableMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalAdditionalInfoToCall PortalAdditionalInfoToCall {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalAdditionalInfoToCall)mParagraphConfigSettings["PortalAdditionalInfoToCall"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPYesPrescription PPYesPrescription {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPYesPrescription)mParagraphConfigSettings["PPYesPrescription"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPNoPrescription PPNoPrescription {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPNoPrescription)mParagraphConfigSettings["PPNoPrescription"];
            }
        }

        /// <summary>
        /// The key is spelled exactly as the class name, PPSelectedInsuraceCallCenterInfo, and the
        /// row code must use that same spelling to be applied.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PPSelectedInsuraceCallCenterInfo PPSelectedInsuraceCallCenterInfo {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPSelectedInsuraceCallCenterInfo)mParagraphConfigSettings["PPSelectedInsuraceCallCenterInfo"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPCCDAPreLoadPrompt PPCCDAPreLoadPrompt {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPCCDAPreLoadPrompt)mParagraphConfigSettings["PPCCDAPreLoadPrompt"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalLayLetterReportSummary PortalLayLetterReportSummary {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalLayLetterReportSummary)mParagraphConfigSettings["PortalLayLetterReportSummary"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalLayLetterReportAcknowledgement PortalLayLetterReportAcknowledgement {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalLayLetterReportAcknowledgement)mParagraphConfigSettings["PortalLayLetterReportAcknowledgement"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalLayLetterViewedMyReportSummary PortalLayLetterViewedMyReportSummary {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalLayLetterViewedMyReportSummary)mParagraphConfigSettings["PortalLayLetterViewedMyReportSummary"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalLayLetterWillReceiveAPaperCopy PortalLayLetterWillReceiveAPaperCopy {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalLayLetterWillReceiveAPaperCopy)mParagraphConfigSettings["PortalLayLetterWillReceiveAPaperCopy"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalCallCenterInfowithID PortalCallCenterInfowithID {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalCallCenterInfowithID)mParagraphConfigSettings["PortalCallCenterInfowithID"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPUMReviewBeforeScheduled RPUMReviewBeforeScheduled {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPUMReviewBeforeScheduled)mParagraphConfigSettings["RPUMReviewBeforeScheduled"];
            }
        }

        /// <summary>
        /// With rows (RPExamAuthorization, A) and (PPExamAuthorization, B), this returns the object
        /// holding A and PPExamAuthorization returns the one holding B; the shared suffix does not
        /// link the two keys.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.RPExamAuthorization RPExamAuthorization {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPExamAuthorization)mParagraphConfigSettings["RPExamAuthorization"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPExamAuthorization PPExamAuthorization {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPExamAuthorization)mParagraphConfigSettings["PPExamAuthorization"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalWithoutaprescriptiontheearliestdate PortalWithoutaprescriptiontheearliestdate {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalWithoutaprescriptiontheearliestdate)mParagraphConfigSettings["PortalWithoutaprescriptiontheearliestdate"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalSelectedInsuranceNotVerified PortalSelectedInsuranceNotVerified {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalSelectedInsuranceNotVerified)mParagraphConfigSettings["PortalSelectedInsuranceNotVerified"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPPrepInstructionsNotAvailable PPPrepInstructionsNotAvailable {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPPrepInstructionsNotAvailable)mParagraphConfigSettings["PPPrepInstructionsNotAvailable"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalReviewExam PortalReviewExam {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalReviewExam)mParagraphConfigSettings["PortalReviewExam"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPPaymentPlanDiscussion RPPaymentPlanDiscussion {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPPaymentPlanDiscussion)mParagraphConfigSettings["RPPaymentPlanDiscussion"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPPaymentPlanDiscussion PPPaymentPlanDiscussion {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPPaymentPlanDiscussion)mParagraphConfigSettings["PPPaymentPlanDiscussion"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPFullPaymentResponsible RPFullPaymentResponsible {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPFullPaymentResponsible)mParagraphConfigSettings["RPFullPaymentResponsible"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPFullPaymentResponsible PPFullPaymentResponsible {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPFullPaymentResponsible)mParagraphConfigSettings["PPFullPaymentResponsible"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPScheduleExamOpenTimeSlot PPScheduleExamOpenTimeSlot {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPScheduleExamOpenTimeSlot)mParagraphConfigSettings["PPScheduleExamOpenTimeSlot"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPScheduleExamOpenTimeSlot RPScheduleExamOpenTimeSlot {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPScheduleExamOpenTimeSlot)mParagraphConfigSettings["RPScheduleExamOpenTimeSlot"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPConfirmAppointmentDetails RPConfirmAppointmentDetails {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPConfirmAppointmentDetails)mParagraphConfigSettings["RPConfirmAppointmentDetails"];
            }
        }

        /// <summary>
        /// Reading this and RPConfirmAppointmentDetails in the same operation can return objects
        /// from different loads if a swap happens between the two calls, because each getter reads
        /// the volatile field on its own.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PPConfirmAppointmentDetails PPConfirmAppointmentDetails {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPConfirmAppointmentDetails)mParagraphConfigSettings["PPConfirmAppointmentDetails"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalEarliestDateAdviceBasedOnPolicy PortalEarliestDateAdviceBasedOnPolicy {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalEarliestDateAdviceBasedOnPolicy)mParagraphConfigSettings["PortalEarliestDateAdviceBasedOnPolicy"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalUnscheduledOrderSubmitted PortalUnscheduledOrderSubmitted {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalUnscheduledOrderSubmitted)mParagraphConfigSettings["PortalUnscheduledOrderSubmitted"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPScheduleBehalfPatient RPScheduleBehalfPatient {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPScheduleBehalfPatient)mParagraphConfigSettings["RPScheduleBehalfPatient"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPSendInvitationToPatientPortal RPSendInvitationToPatientPortal {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPSendInvitationToPatientPortal)mParagraphConfigSettings["RPSendInvitationToPatientPortal"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPOrderRequireUtilizationReview RPOrderRequireUtilizationReview {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPOrderRequireUtilizationReview)mParagraphConfigSettings["RPOrderRequireUtilizationReview"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPStaffNotDesignatedSubmitOrders RPStaffNotDesignatedSubmitOrders {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPStaffNotDesignatedSubmitOrders)mParagraphConfigSettings["RPStaffNotDesignatedSubmitOrders"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPStaffDesignatedSubmitOrders RPStaffDesignatedSubmitOrders {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPStaffDesignatedSubmitOrders)mParagraphConfigSettings["RPStaffDesignatedSubmitOrders"];
            }
        }

        /// <summary>
        /// The key is the class name exactly as written, RPStaffForwardApporval. A row must use
        /// that spelling, since no comparison here ignores case or spelling differences.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.RPStaffForwardApporval RPStaffForwardApporval {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPStaffForwardApporval)mParagraphConfigSettings["RPStaffForwardApporval"];
            }
        }

        /// <summary>
        /// This follows the same exact-match rule as the forward variant above, with its own key
        /// RPStaffQuickApporval and its own row.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.RPStaffQuickApporval RPStaffQuickApporval {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPStaffQuickApporval)mParagraphConfigSettings["RPStaffQuickApporval"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPSimilarExamExistsSystem PPSimilarExamExistsSystem {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPSimilarExamExistsSystem)mParagraphConfigSettings["PPSimilarExamExistsSystem"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPPrepInstruction PPPrepInstruction {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPPrepInstruction)mParagraphConfigSettings["PPPrepInstruction"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPSelectedExamContinueMakeAppointment PPSelectedExamContinueMakeAppointment {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPSelectedExamContinueMakeAppointment)mParagraphConfigSettings["PPSelectedExamContinueMakeAppointment"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPHowScheduleTheExamOrder RPHowScheduleTheExamOrder {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPHowScheduleTheExamOrder)mParagraphConfigSettings["RPHowScheduleTheExamOrder"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPExistingExamContinueMakeAppointment PPExistingExamContinueMakeAppointment {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPExistingExamContinueMakeAppointment)mParagraphConfigSettings["PPExistingExamContinueMakeAppointment"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalEarliestScheduleDateScheduleTab PortalEarliestScheduleDateScheduleTab {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalEarliestScheduleDateScheduleTab)mParagraphConfigSettings["PortalEarliestScheduleDateScheduleTab"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalZipCodeQuestionFieldText PortalZipCodeQuestionFieldText {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalZipCodeQuestionFieldText)mParagraphConfigSettings["PortalZipCodeQuestionFieldText"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalZipCodeFieldText PortalZipCodeFieldText {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalZipCodeFieldText)mParagraphConfigSettings["PortalZipCodeFieldText"];
            }
        }

        /// <summary>
        /// Lookup cost and key rules do not depend on where a property sits in this class. A getter
        /// works as soon as the loader has stored an instance under its key.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.UnderUMReview UnderUMReview {
            get {
                return (CommonLib.Configuration.ParagraphSettings.UnderUMReview)mParagraphConfigSettings["UnderUMReview"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalAttachmentInvalidUserAccessMessage PortalAttachmentInvalidUserAccessMessage {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalAttachmentInvalidUserAccessMessage)mParagraphConfigSettings["PortalAttachmentInvalidUserAccessMessage"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.UMOrderRequiredReceived UMOrderRequiredReceived {
            get {
                return (CommonLib.Configuration.ParagraphSettings.UMOrderRequiredReceived)mParagraphConfigSettings["UMOrderRequiredReceived"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPExtrnlAptSummaryNoLongerAvailable PPExtrnlAptSummaryNoLongerAvailable {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPExtrnlAptSummaryNoLongerAvailable)mParagraphConfigSettings["PPExtrnlAptSummaryNoLongerAvailable"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPExtrnlAptSummaryMessageContainsPHI PPExtrnlAptSummaryMessageContainsPHI {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPExtrnlAptSummaryMessageContainsPHI)mParagraphConfigSettings["PPExtrnlAptSummaryMessageContainsPHI"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPExtrnlAptSummaryMessageSecureSite PPExtrnlAptSummaryMessageSecureSite {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPExtrnlAptSummaryMessageSecureSite)mParagraphConfigSettings["PPExtrnlAptSummaryMessageSecureSite"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPExtrnlAptSummaryMessageEmail PPExtrnlAptSummaryMessageEmail {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPExtrnlAptSummaryMessageEmail)mParagraphConfigSettings["PPExtrnlAptSummaryMessageEmail"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPExtrnlAptSummaryMessageDOB PPExtrnlAptSummaryMessageDOB {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPExtrnlAptSummaryMessageDOB)mParagraphConfigSettings["PPExtrnlAptSummaryMessageDOB"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPAppointmentSummaryClosingMsg PPAppointmentSummaryClosingMsg {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPAppointmentSummaryClosingMsg)mParagraphConfigSettings["PPAppointmentSummaryClosingMsg"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPEmailingAppointmentSummaryClosingMsg PPEmailingAppointmentSummaryClosingMsg {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPEmailingAppointmentSummaryClosingMsg)mParagraphConfigSettings["PPEmailingAppointmentSummaryClosingMsg"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPiCodeAuthorizeMessageForyou PPiCodeAuthorizeMessageForyou {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPiCodeAuthorizeMessageForyou)mParagraphConfigSettings["PPiCodeAuthorizeMessageForyou"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPiCodeAuthorizeMessageDOB PPiCodeAuthorizeMessageDOB {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPiCodeAuthorizeMessageDOB)mParagraphConfigSettings["PPiCodeAuthorizeMessageDOB"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPPrepInstructionsComePrepared PPPrepInstructionsComePrepared {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPPrepInstructionsComePrepared)mParagraphConfigSettings["PPPrepInstructionsComePrepared"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPBringPrescriptionFromProvider PPBringPrescriptionFromProvider {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPBringPrescriptionFromProvider)mParagraphConfigSettings["PPBringPrescriptionFromProvider"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPArriveEarlyPaperWork PPArriveEarlyPaperWork {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPArriveEarlyPaperWork)mParagraphConfigSettings["PPArriveEarlyPaperWork"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPAdditionalAptSummaryNotes PPAdditionalAptSummaryNotes {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPAdditionalAptSummaryNotes)mParagraphConfigSettings["PPAdditionalAptSummaryNotes"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPGoodFaithEstimateExtraInfo PPGoodFaithEstimateExtraInfo {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPGoodFaithEstimateExtraInfo)mParagraphConfigSettings["PPGoodFaithEstimateExtraInfo"];
            }
        }

        /// <summary>
        /// The digit 0 is part of both the class name and the key, so the row code must include it
        /// at the same position to reach this object.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PPThanksForChoosing0ThisIsASummaryOfYourUpcomingAppointments PPThanksForChoosing0ThisIsASummaryOfYourUpcomingAppointments {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPThanksForChoosing0ThisIsASummaryOfYourUpcomingAppointments)mParagraphConfigSettings["PPThanksForChoosing0ThisIsASummaryOfYourUpcomingAppointments"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalDoYouHaveInsuranceAuthorization PortalDoYouHaveInsuranceAuthorization {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalDoYouHaveInsuranceAuthorization)mParagraphConfigSettings["PortalDoYouHaveInsuranceAuthorization"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPThanksForScheduledExams PPThanksForScheduledExams {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPThanksForScheduledExams)mParagraphConfigSettings["PPThanksForScheduledExams"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPReviewModifyApnt PPReviewModifyApnt {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPReviewModifyApnt)mParagraphConfigSettings["PPReviewModifyApnt"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPReviewModifyApntfor PPReviewModifyApntfor {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPReviewModifyApntfor)mParagraphConfigSettings["PPReviewModifyApntfor"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalSelectCDSMechanism PortalSelectCDSMechanism {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalSelectCDSMechanism)mParagraphConfigSettings["PortalSelectCDSMechanism"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalSelectCDSAppropriateCriteria PortalSelectCDSAppropriateCriteria {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalSelectCDSAppropriateCriteria)mParagraphConfigSettings["PortalSelectCDSAppropriateCriteria"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalCDSAlreadyHaveDecisionNumber PortalCDSAlreadyHaveDecisionNumber {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalCDSAlreadyHaveDecisionNumber)mParagraphConfigSettings["PortalCDSAlreadyHaveDecisionNumber"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPAUCSkipDontConsultAUC RPAUCSkipDontConsultAUC {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPAUCSkipDontConsultAUC)mParagraphConfigSettings["RPAUCSkipDontConsultAUC"];
            }
        }

        /// <summary>
        /// The key is taken verbatim from the class name, RPAUCAonsultedAppropriateUseCriteria, so
        /// the row code must carry those exact letters.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.RPAUCAonsultedAppropriateUseCriteria RPAUCAonsultedAppropriateUseCriteria {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPAUCAonsultedAppropriateUseCriteria)mParagraphConfigSettings["RPAUCAonsultedAppropriateUseCriteria"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPAUCHardshipExemption RPAUCHardshipExemption {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPAUCHardshipExemption)mParagraphConfigSettings["RPAUCHardshipExemption"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPAUCConsultAUC RPAUCConsultAUC {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPAUCConsultAUC)mParagraphConfigSettings["RPAUCConsultAUC"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalAUCPleaseselectReasonForExemption PortalAUCPleaseselectReasonForExemption {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalAUCPleaseselectReasonForExemption)mParagraphConfigSettings["PortalAUCPleaseselectReasonForExemption"];
            }
        }

        /// <summary>
        /// Each of these AUC and CDS properties has its own class, key and row; no row applies to
        /// more than one of them.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PPCDSOrderingProviderConsultAUC PPCDSOrderingProviderConsultAUC {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPCDSOrderingProviderConsultAUC)mParagraphConfigSettings["PPCDSOrderingProviderConsultAUC"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPCheckBoxHaveAUCConsultationInfo PPCheckBoxHaveAUCConsultationInfo {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPCheckBoxHaveAUCConsultationInfo)mParagraphConfigSettings["PPCheckBoxHaveAUCConsultationInfo"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalWhichQCDSMConsulted PortalWhichQCDSMConsulted {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalWhichQCDSMConsulted)mParagraphConfigSettings["PortalWhichQCDSMConsulted"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPCPTCodeText PPCPTCodeText {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPCPTCodeText)mParagraphConfigSettings["PPCPTCodeText"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PPAdherence PPAdherence {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPAdherence)mParagraphConfigSettings["PPAdherence"];
            }
        }
        public static CommonLib.Configuration.ParagraphSettings.PortalUCI PortalUCI {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalUCI)mParagraphConfigSettings["PortalUCI"];
            }
        }

        /// <summary>
        /// As with every getter here, the value comes only from the table passed to the most recent
        /// completed InitializeParagraph. Nothing in this class reads the data source on its own.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PortalCPTCodeScore PortalCPTCodeScore {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalCPTCodeScore)mParagraphConfigSettings["PortalCPTCodeScore"];
            }
        }


        public static CommonLib.Configuration.ParagraphSettings.PortalAUCAdherence PortalAUCAdherence {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalAUCAdherence)mParagraphConfigSettings["PortalAUCAdherence"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalAUCDoesNotAdherence PortalAUCDoesNotAdherence {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalAUCDoesNotAdherence)mParagraphConfigSettings["PortalAUCDoesNotAdherence"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalAUCAdherenceNotApplicable PortalAUCAdherenceNotApplicable {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalAUCAdherenceNotApplicable)mParagraphConfigSettings["PortalAUCAdherenceNotApplicable"];
            }
        }

        /// <summary>
        /// The insurance authorization properties from here down differ only in their suffixes.
        /// Because keys are matched whole, each suffix needs a row whose code spells out the full
        /// class name.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PortalInsuranceAuthNoDoYouHaveReferenceNumber PortalInsuranceAuthNoDoYouHaveReferenceNumber {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalInsuranceAuthNoDoYouHaveReferenceNumber)mParagraphConfigSettings["PortalInsuranceAuthNoDoYouHaveReferenceNumber"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalInsuranceAuthNoDoYouClinicalDoc PortalInsuranceAuthNoDoYouClinicalDoc {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalInsuranceAuthNoDoYouClinicalDoc)mParagraphConfigSettings["PortalInsuranceAuthNoDoYouClinicalDoc"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalInsuranceAuthNoClinicalDocsProvided PortalInsuranceAuthNoClinicalDocsProvided {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalInsuranceAuthNoClinicalDocsProvided)mParagraphConfigSettings["PortalInsuranceAuthNoClinicalDocsProvided"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalInsuranceAuthNoCannotBeScheduled PortalInsuranceAuthNoCannotBeScheduled {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalInsuranceAuthNoCannotBeScheduled)mParagraphConfigSettings["PortalInsuranceAuthNoCannotBeScheduled"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.PortalInsuranceAuthNoMayBeScheduled PortalInsuranceAuthNoMayBeScheduled {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalInsuranceAuthNoMayBeScheduled)mParagraphConfigSettings["PortalInsuranceAuthNoMayBeScheduled"];
            }
        }

        /// <summary>
        /// A row meant for this property must carry the full name
        /// PortalInsuranceAuthYesAuthNotRequiredCPT. A shorter code such as PortalInsuranceAuthYes
        /// matches no key and is skipped.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PortalInsuranceAuthYesAuthNotRequiredCPT PortalInsuranceAuthYesAuthNotRequiredCPT {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PortalInsuranceAuthYesAuthNotRequiredCPT)mParagraphConfigSettings["PortalInsuranceAuthYesAuthNotRequiredCPT"];
            }
        }

        public static CommonLib.Configuration.ParagraphSettings.RPDisputeRecommendation RPDisputeRecommendation {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPDisputeRecommendation)mParagraphConfigSettings["RPDisputeRecommendation"];
            }
        }

        /// <summary>
        /// PPErrorOccurred and RPErrorOccurred are looked up by different keys, so each has its own
        /// object and its own row; a value loaded for one is never seen through the other.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.PPErrorOccurred PPErrorOccurred {
            get {
                return (CommonLib.Configuration.ParagraphSettings.PPErrorOccurred)mParagraphConfigSettings["PPErrorOccurred"];
            }
        }

        /// <summary>
        /// Like every getter, reading this before IsParagraphConfigInitialized becomes true throws
        /// KeyNotFoundException. Code that can run before the first load, such as an error path
        /// during startup, can test that flag first to avoid the exception.
        /// </summary>
        public static CommonLib.Configuration.ParagraphSettings.RPErrorOccurred RPErrorOccurred {
            get {
                return (CommonLib.Configuration.ParagraphSettings.RPErrorOccurred)mParagraphConfigSettings["RPErrorOccurred"];
            }
        }


    }
}
