/*
 * Maps a fixed set of resource keys to static read-only string properties, so callers get
 * localized text through compile-checked names instead of raw key strings. Every getter works the
 * same way: it passes its own key, spelled the same as the property name, plus the shared
 * resourceCulture to ResourceManager.GetString, and returns the result unchanged. Nothing is
 * cached in these getters, so each read repeats the lookup and a change to resourceCulture shows
 * up on the next read. No call order is required; any property may be read at any time and in any
 * sequence.
 */
namespace Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Lang {
        
        /// <summary>
        /// The key string is what ties this property to its resource entry, and it is a plain
        /// literal the compiler cannot check. Changing the literal without changing the entry makes
        /// GetString find nothing and return null. Renaming only the property breaks callers at
        /// compile time but leaves the lookup itself working.
        /// </summary>
        public static string Pending {
            get {
                // GetString looks in the resource set for the requested culture first, then walks
                // up through parent cultures to the neutral resources. A key missing from one
                // translation therefore still returns the neutral text instead of failing. When
                // resourceCulture is null, the manager uses the calling thread's current UI
                // culture, so the same property can return different languages on different
                // threads.
                return ResourceManager.GetString("Pending", resourceCulture);
            }
        }
        
        /// <summary>
        /// PendingBiopsy, PendingBiopsyResult and the two WL-suffixed properties below are four
        /// separate entries. The lookup compares whole keys only, so a shorter key never matches a
        /// longer key that merely starts with it, and each of the four needs its own stored entry.
        /// </summary>
        public static string PendingBiopsy {
            get {
                return ResourceManager.GetString("PendingBiopsy", resourceCulture);
            }
        }
        
        public static string PendingBiopsyResult {
            get {
                return ResourceManager.GetString("PendingBiopsyResult", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each suffixed key needs its own entry in every translated resource set. If one culture's
        /// set lacks it, that culture falls back to parent or neutral text for this key alone,
        /// while its sibling keys stay translated, so the mix can go unnoticed in a partly
        /// translated screen.
        /// </summary>
        public static string PendingBiopsyResultWL {
            get {
                return ResourceManager.GetString("PendingBiopsyResultWL", resourceCulture);
            }
        }
        
        public static string PendingBiopsyWL {
            get {
                return ResourceManager.GetString("PendingBiopsyWL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The stored text is returned exactly as it is; this getter substitutes nothing into it. A
        /// caller that passes the result to string.Format must supply at least as many arguments as
        /// the text's highest placeholder index needs, or Format throws FormatException. A null
        /// result used as the format string throws ArgumentNullException.
        /// </summary>
        public static string PendingCompletioncolon0Completedcolon1 {
            get {
                return ResourceManager.GetString("PendingCompletioncolon0Completedcolon1", resourceCulture);
            }
        }
        
        public static string PendingDictation {
            get {
                return ResourceManager.GetString("PendingDictation", resourceCulture);
            }
        }
        
        /// <summary>
        /// This getter and the one below differ only by a trailing digit in both the property name
        /// and the key.
        /// </summary>
        public static string PendingEdit {
            get {
                return ResourceManager.GetString("PendingEdit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing digit is part of the key, not an index: PendingEdit and PendingEdit1 are
        /// two independent entries that can hold different text, and nothing in this class relates
        /// one to the other or chooses between them.
        /// </summary>
        public static string PendingEdit1 {
            get {
                return ResourceManager.GetString("PendingEdit1", resourceCulture);
            }
        }
        
        public static string PendingPACSCorrection {
            get {
                return ResourceManager.GetString("PendingPACSCorrection", resourceCulture);
            }
        }
        
        public static string PendingPACSCorrectionWL {
            get {
                return ResourceManager.GetString("PendingPACSCorrectionWL", resourceCulture);
            }
        }
        
        public static string PendingRelease {
            get {
                return ResourceManager.GetString("PendingRelease", resourceCulture);
            }
        }
        
        public static string PendingResponse {
            get {
                return ResourceManager.GetString("PendingResponse", resourceCulture);
            }
        }
        
        public static string PendingReview {
            get {
                return ResourceManager.GetString("PendingReview", resourceCulture);
            }
        }
        
        /// <summary>
        /// PendingSavescolon and PendingSavescolon0 differ only in their final character. A copy or
        /// edit that drops or adds that character still compiles and silently reads the other
        /// entry, so each literal must be checked against the property it sits in.
        /// </summary>
        public static string PendingSavescolon {
            get {
                return ResourceManager.GetString("PendingSavescolon", resourceCulture);
            }
        }
        
        public static string PendingSavescolon0 {
            get {
                return ResourceManager.GetString("PendingSavescolon0", resourceCulture);
            }
        }
        
        /// <summary>
        /// PendingSignature and PendingSignature1 are separate lookups; a caller wanting one
        /// particular text has to pick the matching property itself.
        /// </summary>
        public static string PendingSignature {
            get {
                return ResourceManager.GetString("PendingSignature", resourceCulture);
            }
        }
        
        public static string PendingSignature1 {
            get {
                return ResourceManager.GetString("PendingSignature1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Even a key that strings several words together is one lookup of one entry. This getter
        /// does not combine the texts returned by PendingSignature, PendingRelease or any other
        /// property; the whole phrase must exist as a single stored entry.
        /// </summary>
        public static string PendingSignaturePendingReleaseSuspended {
            get {
                return ResourceManager.GetString("PendingSignaturePendingReleaseSuspended", resourceCulture);
            }
        }
        
        public static string Pendingspaceestimatedspacevisitspacecost {
            get {
                return ResourceManager.GetString("Pendingspaceestimatedspacevisitspacecost", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every property is static and only reads the shared ResourceManager and resourceCulture,
        /// writing no state of its own. ResourceManager supports concurrent lookups, so several
        /// threads can read these properties at once without a lock in the getter.
        /// </summary>
        public static string Penicillin {
            get {
                return ResourceManager.GetString("Penicillin", resourceCulture);
            }
        }
        
        public static string Percent {
            get {
                return ResourceManager.GetString("Percent", resourceCulture);
            }
        }
        
        public static string PercentOfSelectedStudies {
            get {
                return ResourceManager.GetString("PercentOfSelectedStudies", resourceCulture);
            }
        }
        
        /// <summary>
        /// Performed and Performed1 below are distinct keys, each looked up on its own.
        /// </summary>
        public static string Performed {
            get {
                return ResourceManager.GetString("Performed", resourceCulture);
            }
        }
        
        public static string Performed1 {
            get {
                return ResourceManager.GetString("Performed1", resourceCulture);
            }
        }
        
        /// <summary>
        /// PerformedBy and PerformedBycolonT0 share a prefix but are unrelated entries; the longer
        /// name does not build on the shorter one's text.
        /// </summary>
        public static string PerformedBy {
            get {
                return ResourceManager.GetString("PerformedBy", resourceCulture);
            }
        }
        
        public static string PerformedBycolonT0 {
            get {
                return ResourceManager.GetString("PerformedBycolonT0", resourceCulture);
            }
        }
        
        /// <summary>
        /// PerformedDate, PerformedDate1 and PerformedDatecolonT0 are three separate entries; when
        /// adding a translation, each needs to be supplied or it falls back on its own.
        /// </summary>
        public static string PerformedDate {
            get {
                return ResourceManager.GetString("PerformedDate", resourceCulture);
            }
        }
        
        public static string PerformedDate1 {
            get {
                return ResourceManager.GetString("PerformedDate1", resourceCulture);
            }
        }
        
        public static string PerformedDatecolonT0 {
            get {
                return ResourceManager.GetString("PerformedDatecolonT0", resourceCulture);
            }
        }
        
        public static string PerformedEndDate {
            get {
                return ResourceManager.GetString("PerformedEndDate", resourceCulture);
            }
        }
        
        public static string PerformedLocation {
            get {
                return ResourceManager.GetString("PerformedLocation", resourceCulture);
            }
        }
        
        public static string Performedprocedure {
            get {
                return ResourceManager.GetString("Performedprocedure", resourceCulture);
            }
        }
        
        public static string PerformedStartDate {
            get {
                return ResourceManager.GetString("PerformedStartDate", resourceCulture);
            }
        }
        
        public static string PerformedStudyInstanceUID {
            get {
                return ResourceManager.GetString("PerformedStudyInstanceUID", resourceCulture);
            }
        }
        
        public static string PerformExam {
            get {
                return ResourceManager.GetString("PerformExam", resourceCulture);
            }
        }
        
        public static string PerformExternalSearchWithInternal {
            get {
                return ResourceManager.GetString("PerformExternalSearchWithInternal", resourceCulture);
            }
        }
        
        public static string PerformingPhysician {
            get {
                return ResourceManager.GetString("PerformingPhysician", resourceCulture);
            }
        }
        
        /// <summary>
        /// Performingradiologist and PerformingRadiologist1 differ in letter case as well as the
        /// suffix. ResourceManager compares keys case-sensitively unless its IgnoreCase property is
        /// turned on, so this literal must keep the exact casing of the stored entry.
        /// </summary>
        public static string Performingradiologist {
            get {
                return ResourceManager.GetString("Performingradiologist", resourceCulture);
            }
        }
        
        public static string PerformingRadiologist1 {
            get {
                return ResourceManager.GetString("PerformingRadiologist1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every read goes back through ResourceManager. Code that shows this text repeatedly, for
        /// example on each refresh, can keep the returned string in a local instead of reading the
        /// property again, provided it does not need to follow a later change of resourceCulture.
        /// </summary>
        public static string PerformingSearchPleaseWait {
            get {
                return ResourceManager.GetString("PerformingSearchPleaseWait", resourceCulture);
            }
        }
        
        public static string PerformingSurgeon {
            get {
                return ResourceManager.GetString("PerformingSurgeon", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString throws MissingManifestResourceException when no resource set can be found for
        /// the requested culture or any fallback, and InvalidOperationException when the stored
        /// entry is not a string. Because lookup happens only on read, such a failure surfaces at
        /// the first property read that reaches it.
        /// </summary>
        public static string PermissionError {
            get {
                return ResourceManager.GetString("PermissionError", resourceCulture);
            }
        }
        
        public static string PermissionsInherited {
            get {
                return ResourceManager.GetString("PermissionsInherited", resourceCulture);
            }
        }
        
        public static string Permitted {
            get {
                return ResourceManager.GetString("Permitted", resourceCulture);
            }
        }
        
        /// <summary>
        /// Personal and Personal01 are two keys; the digits in the second are part of its name and
        /// select nothing.
        /// </summary>
        public static string Personal {
            get {
                return ResourceManager.GetString("Personal", resourceCulture);
            }
        }
        
        public static string Personal01 {
            get {
                return ResourceManager.GetString("Personal01", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name and key match character for character, however long they are.
        /// </summary>
        public static string PersonalConceptionOfOneselfAsMaleOrFemaleMayBeTheSameOrDifferentFromGenderAssignedAtBirth {
            get {
                // The key is written as two literals joined with +. Both are constants, so the
                // compiler joins them into one string before run time and the lookup sees one
                // unbroken key. An edit must keep the halves meeting exactly, with no space or
                // character added or lost at the join.
                return ResourceManager.GetString("PersonalConceptionOfOneselfAsMaleOrFemaleMayBeTheSameOrDifferentFromGenderAssignedAtB" +
                        "irth", resourceCulture);
            }
        }
        
        public static string PersonalLayouts {
            get {
                return ResourceManager.GetString("PersonalLayouts", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key spells Colon with a capital letter, while most neighbouring keys use lower
        /// case. The literal must match the stored entry as written, so the pattern of nearby keys
        /// is no guide when editing it.
        /// </summary>
        public static string PersonalViewColon0 {
            get {
                return ResourceManager.GetString("PersonalViewColon0", resourceCulture);
            }
        }
        
        public static string PersonDetails {
            get {
                return ResourceManager.GetString("PersonDetails", resourceCulture);
            }
        }
        
        public static string PersonExtraData {
            get {
                return ResourceManager.GetString("PersonExtraData", resourceCulture);
            }
        }
        
        public static string PersonFilter {
            get {
                return ResourceManager.GetString("PersonFilter", resourceCulture);
            }
        }
        
        public static string PersonIsAlreadyAMemberOfThisMessageGroup {
            get {
                return ResourceManager.GetString("PersonIsAlreadyAMemberOfThisMessageGroup", resourceCulture);
            }
        }
        
        public static string PersonIsReferencedAndCannotBeDeleted {
            get {
                return ResourceManager.GetString("PersonIsReferencedAndCannotBeDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digit in this key does not make the getter fill in any value; any substitution is
        /// left to the caller, and the caller must also cope with null when the entry is missing.
        /// </summary>
        public static string PersonKey0NotFound {
            get {
                return ResourceManager.GetString("PersonKey0NotFound", resourceCulture);
            }
        }
        
        public static string Personnel {
            get {
                return ResourceManager.GetString("Personnel", resourceCulture);
            }
        }
        
        public static string PersonnelMerge {
            get {
                return ResourceManager.GetString("PersonnelMerge", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key carries the same WL suffix seen on several Pending keys, yet lookup treats the
        /// suffix as ordinary characters of the key.
        /// </summary>
        public static string PersonnelMergeRequestWL {
            get {
                return ResourceManager.GetString("PersonnelMergeRequestWL", resourceCulture);
            }
        }
        
        public static string PersonnelSearch {
            get {
                return ResourceManager.GetString("PersonnelSearch", resourceCulture);
            }
        }
        
        public static string PersonSearch {
            get {
                return ResourceManager.GetString("PersonSearch", resourceCulture);
            }
        }
        
        public static string PersonSelectedIsAlreadyInTheAvailableContactsList {
            get {
                return ResourceManager.GetString("PersonSelectedIsAlreadyInTheAvailableContactsList", resourceCulture);
            }
        }
        
        public static string PharmacistNotes {
            get {
                return ResourceManager.GetString("PharmacistNotes", resourceCulture);
            }
        }
        
        /// <summary>
        /// These two entries sit outside the alphabetical run of the surrounding properties. Their
        /// position in the class has no effect on lookup, since each getter names its own key
        /// directly.
        /// </summary>
        public static string ZentevikInputDeviceDetected {
            get {
                return ResourceManager.GetString("ZentevikInputDeviceDetected", resourceCulture);
            }
        }
        
        public static string ZentevikInputDeviceHasBeenDisconnected {
            get {
                return ResourceManager.GetString("ZentevikInputDeviceHasBeenDisconnected", resourceCulture);
            }
        }
        
        /// <summary>
        /// Phone through Phone4 are five unrelated keys, not a numbered list. Nothing here maps an
        /// integer to a key, so code that wants one of them by number has to choose the property
        /// itself.
        /// </summary>
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        public static string Phone1 {
            get {
                return ResourceManager.GetString("Phone1", resourceCulture);
            }
        }
        
        public static string Phone2 {
            get {
                return ResourceManager.GetString("Phone2", resourceCulture);
            }
        }
        
        public static string Phone3 {
            get {
                return ResourceManager.GetString("Phone3", resourceCulture);
            }
        }
        
        public static string Phone4 {
            get {
                return ResourceManager.GetString("Phone4", resourceCulture);
            }
        }
        
        /// <summary>
        /// Phonecolon and Phonecolon0N below are separate entries from Phone; each has its own text
        /// and its own fallback.
        /// </summary>
        public static string Phonecolon {
            get {
                return ResourceManager.GetString("Phonecolon", resourceCulture);
            }
        }
        
        public static string Phonecolon0N {
            get {
                return ResourceManager.GetString("Phonecolon0N", resourceCulture);
            }
        }
        
        public static string PhoneFlag {
            get {
                return ResourceManager.GetString("PhoneFlag", resourceCulture);
            }
        }
        
        public static string PhonelparenInOrderOfPreferencerparen {
            get {
                return ResourceManager.GetString("PhonelparenInOrderOfPreferencerparen", resourceCulture);
            }
        }
        
        /// <summary>
        /// PhoneNumber, PhoneNumber1 and PhoneNumbers are three separate entries; the plural form
        /// is a different key, not a count-based variant chosen by the lookup.
        /// </summary>
        public static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }
        
        public static string PhoneNumber1 {
            get {
                return ResourceManager.GetString("PhoneNumber1", resourceCulture);
            }
        }
        
        public static string PhoneNumbers {
            get {
                return ResourceManager.GetString("PhoneNumbers", resourceCulture);
            }
        }
        
        public static string PhoneReminder {
            get {
                return ResourceManager.GetString("PhoneReminder", resourceCulture);
            }
        }
        
        public static string Physician {
            get {
                return ResourceManager.GetString("Physician", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pickedup and Pickedup1 below follow the same pattern as the other digit-suffixed pairs:
        /// two independent entries.
        /// </summary>
        public static string Pickedup {
            get {
                return ResourceManager.GetString("Pickedup", resourceCulture);
            }
        }
        
        public static string Pickedup1 {
            get {
                return ResourceManager.GetString("Pickedup1", resourceCulture);
            }
        }
        
        public static string PickList {
            get {
                return ResourceManager.GetString("PickList", resourceCulture);
            }
        }
        
        public static string PickListOptions {
            get {
                return ResourceManager.GetString("PickListOptions", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four PinAt properties are plain separate lookups. Nothing here ties them to a value,
        /// flag or enum, so a caller that matches them to positions does that mapping on its own
        /// side.
        /// </summary>
        public static string PinAtBottom {
            get {
                return ResourceManager.GetString("PinAtBottom", resourceCulture);
            }
        }
        
        public static string PinAtLeft {
            get {
                return ResourceManager.GetString("PinAtLeft", resourceCulture);
            }
        }
        
        public static string PinAtRight {
            get {
                return ResourceManager.GetString("PinAtRight", resourceCulture);
            }
        }
        
        public static string PinAtTop {
            get {
                return ResourceManager.GetString("PinAtTop", resourceCulture);
            }
        }
        
        public static string Pingusername {
            get {
                return ResourceManager.GetString("Pingusername", resourceCulture);
            }
        }
        
        public static string PinnedState {
            get {
                return ResourceManager.GetString("PinnedState", resourceCulture);
            }
        }
        
        /// <summary>
        /// PIXAndPDQ and the PIX keys below keep their runs of capital letters exactly. Normalising
        /// the casing in a literal would miss the entry under the default case-sensitive comparison
        /// and return null.
        /// </summary>
        public static string PIXAndPDQ {
            get {
                return ResourceManager.GetString("PIXAndPDQ", resourceCulture);
            }
        }
        
        public static string PIXfwdslashPDQConfiguration {
            get {
                return ResourceManager.GetString("PIXfwdslashPDQConfiguration", resourceCulture);
            }
        }
        
        public static string PIXPDQSetup {
            get {
                return ResourceManager.GetString("PIXPDQSetup", resourceCulture);
            }
        }
        
        public static string PIXSearch {
            get {
                return ResourceManager.GetString("PIXSearch", resourceCulture);
            }
        }
        
        public static string PIXServers {
            get {
                return ResourceManager.GetString("PIXServers", resourceCulture);
            }
        }
        
        public static string Placebillingonhold {
            get {
                return ResourceManager.GetString("Placebillingonhold", resourceCulture);
            }
        }
        
        public static string Placeofbirth {
            get {
                return ResourceManager.GetString("Placeofbirth", resourceCulture);
            }
        }
        
        /// <summary>
        /// PlanEnd and PlanStart are independent entries even though they are read as a pair; one
        /// can be translated while the other falls back.
        /// </summary>
        public static string PlanEnd {
            get {
                return ResourceManager.GetString("PlanEnd", resourceCulture);
            }
        }
        
        public static string PlanOfCare {
            get {
                return ResourceManager.GetString("PlanOfCare", resourceCulture);
            }
        }
        
        public static string PlanPaysAllCostsDueToOutOfPocketMaximum {
            get {
                return ResourceManager.GetString("PlanPaysAllCostsDueToOutOfPocketMaximum", resourceCulture);
            }
        }
        
        public static string PlanProcedures {
            get {
                return ResourceManager.GetString("PlanProcedures", resourceCulture);
            }
        }
        
        public static string PlanStart {
            get {
                return ResourceManager.GetString("PlanStart", resourceCulture);
            }
        }
        
        /// <summary>
        /// PlaybackDevice and PlaybackDevice1 below are separate keys; the property a caller reads
        /// decides which text appears.
        /// </summary>
        public static string PlaybackDevice {
            get {
                return ResourceManager.GetString("PlaybackDevice", resourceCulture);
            }
        }
        
        public static string PlaybackDevice1 {
            get {
                return ResourceManager.GetString("PlaybackDevice1", resourceCulture);
            }
        }
        
        public static string PlaybackHighlighter {
            get {
                return ResourceManager.GetString("PlaybackHighlighter", resourceCulture);
            }
        }
        
        public static string PlaySpeed {
            get {
                return ResourceManager.GetString("PlaySpeed", resourceCulture);
            }
        }
        
        public static string Playstatexamaudioalert {
            get {
                return ResourceManager.GetString("Playstatexamaudioalert", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the two after it differ only in the middle of long phrases. When a getter
        /// is copied to add a similar message, the literal has to change as well, or both
        /// properties quietly return the same text.
        /// </summary>
        public static string PleaseBeAwareThat0OfTheSelectedExamsAreSequesteredDistributeCDWithCaution {
            get {
                return ResourceManager.GetString("PleaseBeAwareThat0OfTheSelectedExamsAreSequesteredDistributeCDWithCaution", resourceCulture);
            }
        }
        
        public static string PleaseBeAwareThatThisExamIsSequesteredDistributeCDWithCaution {
            get {
                return ResourceManager.GetString("PleaseBeAwareThatThisExamIsSequesteredDistributeCDWithCaution", resourceCulture);
            }
        }
        
        public static string PleaseBeAwareThatThisExamIsSequesteredDistributeReportWithCaution {
            get {
                return ResourceManager.GetString("PleaseBeAwareThatThisExamIsSequesteredDistributeReportWithCaution", resourceCulture);
            }
        }
        
        public static string PleaseChooseAReason {
            get {
                return ResourceManager.GetString("PleaseChooseAReason", resourceCulture);
            }
        }
        
        public static string PleaseChooseAStatus {
            get {
                return ResourceManager.GetString("PleaseChooseAStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits in this key are part of its name; the getter returns the stored text as is
        /// and fills in nothing.
        /// </summary>
        public static string PleaseChooseAUnique01AlreadyExists {
            get {
                return ResourceManager.GetString("PleaseChooseAUnique01AlreadyExists", resourceCulture);
            }
        }
        
        public static string PleaseCloseOneOrMorePatientTabsBeforeOpeningANewOne {
            get {
                return ResourceManager.GetString("PleaseCloseOneOrMorePatientTabsBeforeOpeningANewOne", resourceCulture);
            }
        }
        
        public static string PleaseCloseOneOrMoreReportingTabsBeforeOpeningANewOne {
            get {
                return ResourceManager.GetString("PleaseCloseOneOrMoreReportingTabsBeforeOpeningANewOne", resourceCulture);
            }
        }
        
        public static string PleaseCloseOneOrMoreTabsBeforeOpeningANewOne {
            get {
                return ResourceManager.GetString("PleaseCloseOneOrMoreTabsBeforeOpeningANewOne", resourceCulture);
            }
        }
        
        public static string PleaseCloseTheCurrentEditorBeforeChangingMode {
            get {
                return ResourceManager.GetString("PleaseCloseTheCurrentEditorBeforeChangingMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// Longer keys are looked up exactly like short ones; length does not change the cost of
        /// the lookup in any way a caller needs to handle.
        /// </summary>
        public static string PleaseConfirmPregnancyStatusWithThePatient {
            get {
                return ResourceManager.GetString("PleaseConfirmPregnancyStatusWithThePatient", resourceCulture);
            }
        }
        
        public static string PleaseContactYourAdministratorOrFollowDeterminedWorkflowForLegacyReportAddendums {
            get {
                return ResourceManager.GetString("PleaseContactYourAdministratorOrFollowDeterminedWorkflowForLegacyReportAddendums", resourceCulture);
            }
        }
        
        public static string PleaseContactYourRISAdministrator {
            get {
                return ResourceManager.GetString("PleaseContactYourRISAdministrator", resourceCulture);
            }
        }
        
        public static string PleaseCorrectTheScannerErrorAndTryAgain {
            get {
                return ResourceManager.GetString("PleaseCorrectTheScannerErrorAndTryAgain", resourceCulture);
            }
        }
        
        public static string PleaseDragTheCurrentlyScheduledStudiesToTheNewOrders {
            get {
                return ResourceManager.GetString("PleaseDragTheCurrentlyScheduledStudiesToTheNewOrders", resourceCulture);
            }
        }
        
        public static string PleaseEditTheInsuranceOrNotifyThePatientThatTheyWillBeResponsibleForPaymentOfThisExam {
            get {
                return ResourceManager.GetString("PleaseEditTheInsuranceOrNotifyThePatientThatTheyWillBeResponsibleForPaymentOfThisExam", resourceCulture);
            }
        }
        
        public static string PleaseEnsureAllImagesHaveBeenUploadedToThePACS {
            get {
                return ResourceManager.GetString("PleaseEnsureAllImagesHaveBeenUploadedToThePACS", resourceCulture);
            }
        }
        
        public static string PleaseEnsureThatThereIsTextInTheSearchBoxAndAtLeastOneTypeIsSelected {
            get {
                return ResourceManager.GetString("PleaseEnsureThatThereIsTextInTheSearchBoxAndAtLeastOneTypeIsSelected", resourceCulture);
            }
        }
        
        public static string PleaseEnterABrowserCodeAndDescription {
            get {
                return ResourceManager.GetString("PleaseEnterABrowserCodeAndDescription", resourceCulture);
            }
        }
        
        public static string PleaseEnterAContactType {
            get {
                return ResourceManager.GetString("PleaseEnterAContactType", resourceCulture);
            }
        }
        
        public static string PleaseEnterADescriptionAndType {
            get {
                return ResourceManager.GetString("PleaseEnterADescriptionAndType", resourceCulture);
            }
        }
        
        public static string PleaseEnterANameForYourLayout {
            get {
                return ResourceManager.GetString("PleaseEnterANameForYourLayout", resourceCulture);
            }
        }
        
        public static string PleaseEnterANewPassword {
            get {
                return ResourceManager.GetString("PleaseEnterANewPassword", resourceCulture);
            }
        }
        
        public static string PleaseEnterAValidUdiOrDeviceId {
            get {
                return ResourceManager.GetString("PleaseEnterAValidUdiOrDeviceId", resourceCulture);
            }
        }
        
        public static string PleaseEnterSomeSearchParameters {
            get {
                return ResourceManager.GetString("PleaseEnterSomeSearchParameters", resourceCulture);
            }
        }
        
        public static string PleaseFixAllInvalidCriteriaFirst {
            get {
                return ResourceManager.GetString("PleaseFixAllInvalidCriteriaFirst", resourceCulture);
            }
        }
        
        public static string PleaseFixErrorsBeforeSaving {
            get {
                return ResourceManager.GetString("PleaseFixErrorsBeforeSaving", resourceCulture);
            }
        }
        
        public static string PleaseFixTheFollowing {
            get {
                return ResourceManager.GetString("PleaseFixTheFollowing", resourceCulture);
            }
        }
        
        /// <summary>
        /// PleaseFixTheFollowing and PleaseFixTheFollowingcolon0 are separate entries, so switching
        /// a caller from one to the other also changes which stored text it gets.
        /// </summary>
        public static string PleaseFixTheFollowingcolon0 {
            get {
                return ResourceManager.GetString("PleaseFixTheFollowingcolon0", resourceCulture);
            }
        }
        
        public static string PleaseFixTheFollowingErrorSBeforeSaving {
            get {
                return ResourceManager.GetString("PleaseFixTheFollowingErrorSBeforeSaving", resourceCulture);
            }
        }
        
        public static string PleaseMoveTheStudy {
            get {
                return ResourceManager.GetString("PleaseMoveTheStudy", resourceCulture);
            }
        }
        
        /// <summary>
        /// The word in the name is kept as it stands; the getter returns whatever the stored entry
        /// holds, with no escaping or unescaping of its contents.
        /// </summary>
        public static string Pleasenotecolonbackslashn {
            get {
                return ResourceManager.GetString("Pleasenotecolonbackslashn", resourceCulture);
            }
        }
        
        public static string PleaseNoteStatusWillNotBeAdjusted {
            get {
                return ResourceManager.GetString("PleaseNoteStatusWillNotBeAdjusted", resourceCulture);
            }
        }
        
        public static string PleaseNoteThatThePatientHasRequestedACopyOfTheImages {
            get {
                return ResourceManager.GetString("PleaseNoteThatThePatientHasRequestedACopyOfTheImages", resourceCulture);
            }
        }
        
        public static string PleaseProvideAModalityCode {
            get {
                return ResourceManager.GetString("PleaseProvideAModalityCode", resourceCulture);
            }
        }
        
        public static string PleaseProvideAnOverbookReason {
            get {
                return ResourceManager.GetString("PleaseProvideAnOverbookReason", resourceCulture);
            }
        }
        
        public static string PleaseProvideAValidProcedurePickerGroupName {
            get {
                return ResourceManager.GetString("PleaseProvideAValidProcedurePickerGroupName", resourceCulture);
            }
        }
        
        public static string PleaseProvideAValidScheduleGroupName {
            get {
                return ResourceManager.GetString("PleaseProvideAValidScheduleGroupName", resourceCulture);
            }
        }
        
        public static string PleaseProvideThePatientsBirthDateAndFullNameOrCALVERO {
            get {
                return ResourceManager.GetString("PleaseProvideThePatientsBirthDateAndFullNameOrCALVERO", resourceCulture);
            }
        }
        
        public static string PleaseResolveTheErrorBeforeAddingANewProcedurePickerGroup {
            get {
                return ResourceManager.GetString("PleaseResolveTheErrorBeforeAddingANewProcedurePickerGroup", resourceCulture);
            }
        }
        
        public static string PleaseResolveTheErrorBeforeAddingANewScheduleGroup {
            get {
                return ResourceManager.GetString("PleaseResolveTheErrorBeforeAddingANewScheduleGroup", resourceCulture);
            }
        }
        
        public static string PleaseReviewChangesMadeToTheReport {
            get {
                return ResourceManager.GetString("PleaseReviewChangesMadeToTheReport", resourceCulture);
            }
        }
        
        public static string PleaseReviewConfigSettingsFor {
            get {
                return ResourceManager.GetString("PleaseReviewConfigSettingsFor", resourceCulture);
            }
        }
        
        /// <summary>
        /// However the key reads, it is one string compared whole against the stored keys; its
        /// parts are not split apart or interpreted during lookup.
        /// </summary>
        public static string PleaseReviewConfigSettingsForcolonRNCcrstylesheetlocation0RNCdastylesheetlocation1 {
            get {
                return ResourceManager.GetString("PleaseReviewConfigSettingsForcolonRNCcrstylesheetlocation0RNCdastylesheetlocation1", resourceCulture);
            }
        }
        
        public static string PleaseReviewInsuranceWithPatient {
            get {
                return ResourceManager.GetString("PleaseReviewInsuranceWithPatient", resourceCulture);
            }
        }
        
        public static string PleaseSaveAllYourChangesBeforeCreatingEditingMacros {
            get {
                return ResourceManager.GetString("PleaseSaveAllYourChangesBeforeCreatingEditingMacros", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name and the key agree in full, even though the key literal is broken over
        /// several lines below.
        /// </summary>
        public static string PleaseSaveAllYourChangesBeforeCreatingfwdslashEditingMacrosRNifYouDontWantToSaveTheChangesYouCanRevertThemByClosingThisWindowAndSelectingNoToSaveChangedRNThenReopenTheMacroLookupAndTryAgain {
            get {
                // The key is built from three constant literals joined with +, which the compiler
                // merges into one string. Splitting or rejoining these pieces is harmless as long
                // as every character survives; a lost or doubled character at a join silently
                // changes the key and the read returns null.
                return ResourceManager.GetString("PleaseSaveAllYourChangesBeforeCreatingfwdslashEditingMacrosRNifYouDontWantToSaveTheC" +
                        "hangesYouCanRevertThemByClosingThisWindowAndSelectingNoToSaveChangedRNThenReopenTh" +
                        "eMacroLookupAndTryAgain", resourceCulture);
            }
        }
        
        public static string PleaseSelectAChair {
            get {
                return ResourceManager.GetString("PleaseSelectAChair", resourceCulture);
            }
        }
        
        public static string PleaseSelectAContact {
            get {
                return ResourceManager.GetString("PleaseSelectAContact", resourceCulture);
            }
        }
        
        public static string PleaseSelectACounty {
            get {
                return ResourceManager.GetString("PleaseSelectACounty", resourceCulture);
            }
        }
        
        public static string PleaseSelectACountyAndZipCode {
            get {
                return ResourceManager.GetString("PleaseSelectACountyAndZipCode", resourceCulture);
            }
        }
        
        public static string PleaseSelectADocumentType {
            get {
                return ResourceManager.GetString("PleaseSelectADocumentType", resourceCulture);
            }
        }
        
        public static string PleaseSelectAPracticeAbove {
            get {
                return ResourceManager.GetString("PleaseSelectAPracticeAbove", resourceCulture);
            }
        }
        
        public static string PleaseSelectAPracticeAboveThenGoToTheResultTab {
            get {
                return ResourceManager.GetString("PleaseSelectAPracticeAboveThenGoToTheResultTab", resourceCulture);
            }
        }
        
        public static string PleaseSelectAReason {
            get {
                return ResourceManager.GetString("PleaseSelectAReason", resourceCulture);
            }
        }
        
        public static string PleaseSelectASignedExam {
            get {
                return ResourceManager.GetString("PleaseSelectASignedExam", resourceCulture);
            }
        }
        
        public static string PleaseSelectAStudyFromTheSameOrder {
            get {
                return ResourceManager.GetString("PleaseSelectAStudyFromTheSameOrder", resourceCulture);
            }
        }
        
        public static string PleaseSelectAStudyInTheArrivedStatus {
            get {
                return ResourceManager.GetString("PleaseSelectAStudyInTheArrivedStatus", resourceCulture);
            }
        }
        
        public static string PleaseSelectAStudyInTheArrivedSuspendedStartedOrAbortedStatus {
            get {
                return ResourceManager.GetString("PleaseSelectAStudyInTheArrivedSuspendedStartedOrAbortedStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// PleaseSelectAUser and the county and zip code keys that follow are read one at a time; a
        /// form that shows several of them does one lookup per property.
        /// </summary>
        public static string PleaseSelectAUser {
            get {
                return ResourceManager.GetString("PleaseSelectAUser", resourceCulture);
            }
        }
        
        public static string PleaseSelectAValidCounty {
            get {
                return ResourceManager.GetString("PleaseSelectAValidCounty", resourceCulture);
            }
        }
        
        public static string PleaseSelectAValidZipCode {
            get {
                return ResourceManager.GetString("PleaseSelectAValidZipCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is all lower case after its first letter, unlike its neighbours, and must stay
        /// that way to match the stored entry under case-sensitive lookup.
        /// </summary>
        public static string Pleaseselectavalidzipcodeandcountyperiod {
            get {
                return ResourceManager.GetString("Pleaseselectavalidzipcodeandcountyperiod", resourceCulture);
            }
        }
        
        public static string PleaseSelectAZipCode {
            get {
                return ResourceManager.GetString("PleaseSelectAZipCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// This long key is a single literal, while some longer ones above are split. Both forms
        /// give the same kind of key at run time, so the choice of layout has no effect on lookup.
        /// </summary>
        public static string PleaseSelectThePriorityClinicalAreaThatIsMostRelevantForThisPatientsAppointmentIfMultipleOptionsApplyPleaseSelectOne {
            get {
                return ResourceManager.GetString("PleaseSelectThePriorityClinicalAreaThatIsMostRelevantForThisPatientsAppointmentIfMultipleOptionsApplyPleaseSelectOne", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheStudiesToRegister {
            get {
                return ResourceManager.GetString("PleaseSelectTheStudiesToRegister", resourceCulture);
            }
        }
        
        public static string PleaseSelectTheStudy {
            get {
                return ResourceManager.GetString("PleaseSelectTheStudy", resourceCulture);
            }
        }
        
        public static string PleaseSpeakWithYourAdministratorThePermissionManuallyResolveMammoFollowUpIsRequired {
            get {
                return ResourceManager.GetString("PleaseSpeakWithYourAdministratorThePermissionManuallyResolveMammoFollowUpIsRequired", resourceCulture);
            }
        }
        
        public static string PleaseSpecifyAPrinter {
            get {
                return ResourceManager.GetString("PleaseSpecifyAPrinter", resourceCulture);
            }
        }
        
        public static string PleaseSpecifyARecipient {
            get {
                return ResourceManager.GetString("PleaseSpecifyARecipient", resourceCulture);
            }
        }
        
        public static string PleaseUseTheAssignButtonInTheAssignToPanelOrResetAssignmentChangesAndTryAgain {
            get {
                return ResourceManager.GetString("PleaseUseTheAssignButtonInTheAssignToPanelOrResetAssignmentChangesAndTryAgain", resourceCulture);
            }
        }
        
        public static string PleaseVisitManagePoliciesScreen {
            get {
                return ResourceManager.GetString("PleaseVisitManagePoliciesScreen", resourceCulture);
            }
        }
        
        public static string Pleasewait {
            get {
                return ResourceManager.GetString("Pleasewait", resourceCulture);
            }
        }
        
        public static string Pleasewaituntilallexamsaresavedbeforeexitingtheapplicationperiod {
            get {
                return ResourceManager.GetString("Pleasewaituntilallexamsaresavedbeforeexitingtheapplicationperiod", resourceCulture);
            }
        }
        
        public static string Plus {
            get {
                return ResourceManager.GetString("Plus", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore belongs to the key. Resource keys may contain characters that property
        /// names cannot, but here the name and key are identical, so the literal keeps the
        /// underscore exactly where the property name has it.
        /// </summary>
        public static string Pointer_GTLT {
            get {
                return ResourceManager.GetString("Pointer_GTLT", resourceCulture);
            }
        }
        
        public static string Policies {
            get {
                return ResourceManager.GetString("Policies", resourceCulture);
            }
        }
        
        /// <summary>
        /// Policy and Policy2 are separate keys; the digit implies no ordering or relation between
        /// them.
        /// </summary>
        public static string Policy {
            get {
                return ResourceManager.GetString("Policy", resourceCulture);
            }
        }
        
        public static string Policy2 {
            get {
                return ResourceManager.GetString("Policy2", resourceCulture);
            }
        }
        
        public static string PolicyHolderInformation {
            get {
                return ResourceManager.GetString("PolicyHolderInformation", resourceCulture);
            }
        }
        
        /// <summary>
        /// These three PolicyHolder messages are independent entries; a screen reporting several
        /// missing fields reads each property separately and gets each text in the same culture
        /// only if resourceCulture does not change between the reads.
        /// </summary>
        public static string PolicyHolderSBirthDateIsMissing {
            get {
                return ResourceManager.GetString("PolicyHolderSBirthDateIsMissing", resourceCulture);
            }
        }
        
        public static string PolicyHolderSFirstNameIsMissing {
            get {
                return ResourceManager.GetString("PolicyHolderSFirstNameIsMissing", resourceCulture);
            }
        }
        
        public static string PolicyHolderSLastNameIsMissing {
            get {
                return ResourceManager.GetString("PolicyHolderSLastNameIsMissing", resourceCulture);
            }
        }
        
        public static string PolicyNumber {
            get {
                return ResourceManager.GetString("PolicyNumber", resourceCulture);
            }
        }
        
        public static string PolicyspaceDetails {
            get {
                return ResourceManager.GetString("PolicyspaceDetails", resourceCulture);
            }
        }
        
        public static string Poorlydifferentiated {
            get {
                return ResourceManager.GetString("Poorlydifferentiated", resourceCulture);
            }
        }
        
        /// <summary>
        /// Portal, Portals and the other Portal keys are separate entries; the plural is a distinct
        /// key, not a form chosen by the lookup.
        /// </summary>
        public static string Portal {
            get {
                return ResourceManager.GetString("Portal", resourceCulture);
            }
        }
        
        public static string PortalAccessDisabled {
            get {
                return ResourceManager.GetString("PortalAccessDisabled", resourceCulture);
            }
        }
        
        public static string Portals {
            get {
                return ResourceManager.GetString("Portals", resourceCulture);
            }
        }
        
        public static string PortalVerify {
            get {
                return ResourceManager.GetString("PortalVerify", resourceCulture);
            }
        }
        
        public static string PortalViewer {
            get {
                return ResourceManager.GetString("PortalViewer", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits in this key are ordinary characters of the key string. ResourceManager
        /// compares the whole string, so every digit must match the stored entry exactly, or the
        /// read returns null.
        /// </summary>
        public static string PortalViewerPatientcolon10243 {
            get {
                return ResourceManager.GetString("PortalViewerPatientcolon10243", resourceCulture);
            }
        }
    }
}
