/*
 * Serves a block of localized user-interface strings as static read-only properties of the partial
 * class Lang, from EnterFieldSDefaultValue through FieldCue. Each getter passes one fixed key and
 * the shared resourceCulture to ResourceManager.GetString and returns the result unchanged, with
 * no caching, trimming, formatting or null check. Nothing is stored between calls, so every read
 * is a new lookup that uses whatever resourceCulture holds at that moment. Callers bind to the
 * property names, but the link to the stored text is the key literal inside each getter, and in
 * every getter here that literal repeats the property name character for character.
 */
namespace Localization {
    public partial class Lang {
        
        /// <summary>
        /// Like every property in this block, this one has no backing field. Two reads of it can
        /// return different text if resourceCulture is changed between them, because the culture is
        /// passed on each call rather than captured once.
        /// </summary>
        public static string EnterFieldSDefaultValue {
            get {
                // The key literal has to match the stored entry name exactly, including the
                // capital S in the middle. Renaming the property affects only its callers, but
                // changing this literal without changing the stored entry points the getter at a
                // different or absent entry.
                return ResourceManager.GetString("EnterFieldSDefaultValue", resourceCulture);
            }
        }
        
        public static string EnterGrammarData {
            get {
                // No check follows the lookup. Whatever GetString yields for an absent key, null
                // included, goes straight to the caller, so a caller that concatenates or measures
                // the text has to handle that case itself.
                return ResourceManager.GetString("EnterGrammarData", resourceCulture);
            }
        }
        
        public static string EnterLeftContext {
            get {
                // EnterLeftContext and EnterRightContext further down read two separate entries.
                // Updating the translation of one leaves the other unchanged, and neither getter
                // falls back to the other when its own entry is missing.
                return ResourceManager.GetString("EnterLeftContext", resourceCulture);
            }
        }
        
        public static string EnterName {
            get {
                // EnterName and EnterNotes share a prefix but resolve on their own. A stored entry
                // for one does nothing for the other.
                return ResourceManager.GetString("EnterName", resourceCulture);
            }
        }
        
        public static string EnterNotes {
            get {
                return ResourceManager.GetString("EnterNotes", resourceCulture);
            }
        }
        
        public static string EnterRightContext {
            get {
                return ResourceManager.GetString("EnterRightContext", resourceCulture);
            }
        }
        
        public static string EnterSearchText {
            get {
                // The getter returns only the prompt text. Any search behaviour that uses this
                // prompt belongs to the caller, since nothing here reads or filters data.
                return ResourceManager.GetString("EnterSearchText", resourceCulture);
            }
        }
        
        public static string EnterTheAdherenceScoreReportedByTheAUCMechanismOptional {
            get {
                // The trailing word Optional is only part of the key. The getter applies no
                // optional or required rule and returns the same kind of lookup result as its
                // neighbours.
                return ResourceManager.GetString("EnterTheAdherenceScoreReportedByTheAUCMechanismOptional", resourceCulture);
            }
        }
        
        public static string EnterTheUniqueConsultationIdentifierlparenUCIrparenReportedByTheAUCMechanismAsEvidenceThatAUCWasPerformedOptional {
            get {
                // The key is written as two string literals joined with +. Both are constants, so
                // C# treats the sum as one constant key that equals the property name. When
                // editing, change either piece only so that the joined text still equals the
                // stored entry name.
                return ResourceManager.GetString("EnterTheUniqueConsultationIdentifierlparenUCIrparenReportedByTheAUCMechanismAsEvidenceTha" +
                        "tAUCWasPerformedOptional", resourceCulture);
            }
        }
        
        public static string Enterunlistedexamleftparensrightparen {
            // Words such as leftparen and rightparen are spelled out inside the key itself. The
            // getter does not turn them into any other characters, so the literal must keep those
            // words exactly as the stored entry has them.
            get {
                return ResourceManager.GetString("Enterunlistedexamleftparensrightparen", resourceCulture);
            }
        }
        
        public static string EnterVoiceNavigationCue {
            // EnterVoiceNavigationCue and FieldCue at the end of this block are unrelated keys,
            // even though both end in Cue. Each getter reads only its own entry.
            get {
                return ResourceManager.GetString("EnterVoiceNavigationCue", resourceCulture);
            }
        }
        
        public static string EntryDoesNotExist {
            get {
                return ResourceManager.GetString("EntryDoesNotExist", resourceCulture);
            }
        }
        
        public static string EPrescribingNotConfigured {
            // The text describes a configuration state, but this getter reads no configuration. It
            // returns the message whether or not that state actually holds.
            get {
                return ResourceManager.GetString("EPrescribingNotConfigured", resourceCulture);
            }
        }
        
        public static string Equal {
            // Equal and Equals on the next property are two keys one letter apart. Each getter
            // names its own key, so merging them would send one group of callers to the other's
            // text.
            get {
                return ResourceManager.GetString("Equal", resourceCulture);
            }
        }
        
        public static string Equals {
            get {
                return ResourceManager.GetString("Equals", resourceCulture);
            }
        }
        
        public static string EqualsTolsqbrktValue1rsqbrkt {
            // The digit and the bracket words in this key are key text only. The getter returns
            // the stored string without substituting any value, so filling in a value, if the text
            // expects one, is left to the caller.
            get {
                return ResourceManager.GetString("EqualsTolsqbrktValue1rsqbrkt", resourceCulture);
            }
        }
        
        public static string Jalrevel {
            // Jalrevel is the shortest of the Jalrevel-prefixed keys. A shared prefix does not
            // link entries, so this text is not a base for JalrevelReport, JalrevelProviderPortal
            // or any of the others.
            get {
                return ResourceManager.GetString("Jalrevel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "jalreVelBatchReport" differs in case from the property names around it. It must
        /// match the resource entry exactly as written. Renaming it to look like its neighbours
        /// would make the lookup return null unless IgnoreCase is set.
        /// </summary>
        public static string jalreVelBatchReport {
            get {
                return ResourceManager.GetString("jalreVelBatchReport", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a separate entry from "jalreVelBatchReport" above. The two keys differ in more
        /// than case, so each resolves on its own.
        /// </summary>
        public static string JalrevelBatchReporting {
            get {
                return ResourceManager.GetString("JalrevelBatchReporting", resourceCulture);
            }
        }
        
        public static string JalrevelConnectProviderPortal {
            // JalrevelConnectProviderPortal and JalrevelProviderPortal further down differ only by
            // the word Connect. They are separate entries, and a caller that picks the wrong one
            // gets the other label without any error.
            get {
                return ResourceManager.GetString("JalrevelConnectProviderPortal", resourceCulture);
            }
        }
        
        public static string ERADPACSStandby {
            // ERADPACSStandby sits among the Jalrevel properties, but order has no effect on
            // lookup. The getters share no state apart from ResourceManager and resourceCulture,
            // so reordering them changes no returned text.
            get {
                return ResourceManager.GetString("ERADPACSStandby", resourceCulture);
            }
        }
        
        public static string JalrevelProviderPortal {
            get {
                return ResourceManager.GetString("JalrevelProviderPortal", resourceCulture);
            }
        }
        
        public static string JalrevelReport {
            // JalrevelReport is distinct from JalrevelBatchReporting and the longer
            // JalrevelReporting... key below. Each resolves through its own literal only.
            get {
                return ResourceManager.GetString("JalrevelReport", resourceCulture);
            }
        }
        
        public static string JalrevelReportingModeIsNoLongerPermittedRRpleaseGoToUserPreferencesAndChangeReportingModeToAnotherOptionOrContactYourAdministrator {
            get {
                // This key is also split into two constant literals that join to the full property
                // name. The break falls inside the word Another, so a search of this source for
                // the whole key finds it in neither piece alone.
                return ResourceManager.GetString("JalrevelReportingModeIsNoLongerPermittedRRpleaseGoToUserPreferencesAndChangeReportingModeToAn" +
                        "otherOptionOrContactYourAdministrator", resourceCulture);
            }
        }
        
        public static string ERADRIS {
            // ERADRIS, eRADRIS01, eRADRIS012, ERADRIS0As12 and ERADRISDevelopmentAs01 are five
            // distinct keys that also differ in the case of their first letter. The digits in them
            // are key text, since none of these getters formats anything.
            get {
                return ResourceManager.GetString("ERADRIS", resourceCulture);
            }
        }
        
        public static string eRADRIS01 {
            get {
                return ResourceManager.GetString("eRADRIS01", resourceCulture);
            }
        }
        
        public static string eRADRIS012 {
            // eRADRIS012 differs from eRADRIS01 only by the trailing 2. A key that is a prefix of
            // another key still resolves to its own entry and never to the longer one.
            get {
                return ResourceManager.GetString("eRADRIS012", resourceCulture);
            }
        }
        
        public static string ERADRIS0As12 {
            // This key begins with a capital E and contains a capital As. eRADRIS012 above differs
            // in both respects, so copying either form onto the other property would break its
            // match.
            get {
                return ResourceManager.GetString("ERADRIS0As12", resourceCulture);
            }
        }
        
        public static string ERADRISDevelopmentAs01 {
            get {
                return ResourceManager.GetString("ERADRISDevelopmentAs01", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the longer one below share a prefix but are different entries. The shorter
        /// key is also spelled "JalreVel" with a capital R, which must stay as is for the lookup to
        /// hit.
        /// </summary>
        public static string JalreVelRISHasSomeAssignmentsInTheAssignToControl {
            get {
                return ResourceManager.GetString("JalreVelRISHasSomeAssignmentsInTheAssignToControl", resourceCulture);
            }
        }
        
        /// <summary>
        /// The long key is read in one piece with no split. Its text is independent of the shorter
        /// "JalreVelRIS..." entry above, so editing one entry's translation does not change the
        /// other.
        /// </summary>
        public static string JalrevelRISHasSomeAssignmentsInTheAssignToControlNforTheseChangesToBeSavedYouNeedToUseTheAssignToButtonNcontinuingWithThePS360ActionWillNotSaveThoseAssignments {
            get {
                return ResourceManager.GetString("JalrevelRISHasSomeAssignmentsInTheAssignToControlNforTheseChangesToBeSavedYouNeedToUseTheAssi" +
                        "gnToButtonNcontinuingWithThePS360ActionWillNotSaveThoseAssignments", resourceCulture);
            }
        }
        
        /// <summary>
        /// eRADRISleftparen, eRADRISleftparenas and eRADRISleftparenDevelopmentas form a prefix
        /// chain of three separate entries. The lowercase as at the end of the latter two is part
        /// of their keys, unlike the capital As in the keys above.
        /// </summary>
        public static string eRADRISleftparen {
            get {
                return ResourceManager.GetString("eRADRISleftparen", resourceCulture);
            }
        }
        
        public static string eRADRISleftparenas {
            get {
                return ResourceManager.GetString("eRADRISleftparenas", resourceCulture);
            }
        }
        
        public static string eRADRISleftparenDevelopmentas {
            get {
                return ResourceManager.GetString("eRADRISleftparenDevelopmentas", resourceCulture);
            }
        }
        
        public static string ERADRISLogin {
            // ERADRISLogin, eRADRISServerStatus and ERADRISUser mix a leading E and e. The literal
            // in each getter decides the match, so giving one the casing of its neighbour would
            // point it at a different or absent entry.
            get {
                return ResourceManager.GetString("ERADRISLogin", resourceCulture);
            }
        }
        
        public static string eRADRISServerStatus {
            get {
                return ResourceManager.GetString("eRADRISServerStatus", resourceCulture);
            }
        }
        
        public static string ERADRISUser {
            get {
                return ResourceManager.GetString("ERADRISUser", resourceCulture);
            }
        }
        
        public static string Error {
            // Error is the plain entry. None of the many Error... keys after it is built from it,
            // so changing its translation leaves ErrorBurningStudies and the rest unchanged.
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string ErrorBurningStudies {
            get {
                return ResourceManager.GetString("ErrorBurningStudies", resourceCulture);
            }
        }
        
        public static string ErrorChangingStatus {
            get {
                return ResourceManager.GetString("ErrorChangingStatus", resourceCulture);
            }
        }
        
        public static string ErrorCreatingAStudyContainerForAccession {
            get {
                return ResourceManager.GetString("ErrorCreatingAStudyContainerForAccession", resourceCulture);
            }
        }
        
        public static string ErrorCreatingNewHost {
            get {
                return ResourceManager.GetString("ErrorCreatingNewHost", resourceCulture);
            }
        }
        
        public static string ErrorDeletingRow {
            get {
                return ResourceManager.GetString("ErrorDeletingRow", resourceCulture);
            }
        }
        
        public static string ErrorDeterminingTableUpdateOrder {
            get {
                return ResourceManager.GetString("ErrorDeterminingTableUpdateOrder", resourceCulture);
            }
        }
        
        public static string ErrorDisplayingErrorMessage {
            // This is an ordinary lookup like the others. If it runs inside a caller's error path,
            // it can itself return null for a missing entry, because nothing here substitutes a
            // default.
            get {
                return ResourceManager.GetString("ErrorDisplayingErrorMessage", resourceCulture);
            }
        }
        
        public static string ErrorHandling {
            get {
                return ResourceManager.GetString("ErrorHandling", resourceCulture);
            }
        }
        
        public static string ErrorInsertingFieldIntoReport {
            get {
                return ResourceManager.GetString("ErrorInsertingFieldIntoReport", resourceCulture);
            }
        }
        
        public static string ErrorLoadingAccession {
            get {
                return ResourceManager.GetString("ErrorLoadingAccession", resourceCulture);
            }
        }
        
        public static string ErrorLoadingInboundMessage {
            get {
                return ResourceManager.GetString("ErrorLoadingInboundMessage", resourceCulture);
            }
        }
        
        public static string ErrorMessagecolon {
            // The word colon is part of the key. The getter adds and removes no punctuation, so
            // whatever the stored entry holds is exactly what the caller receives.
            get {
                return ResourceManager.GetString("ErrorMessagecolon", resourceCulture);
            }
        }
        
        public static string ErrorOnGetdatafwdslashDisplaydata {
            // fwdslash is spelled out as a word inside the key. The literal contains no slash
            // character, and the getter passes it to GetString exactly as written.
            get {
                return ResourceManager.GetString("ErrorOnGetdatafwdslashDisplaydata", resourceCulture);
            }
        }
        
        public static string ErrorOpeningURL {
            get {
                return ResourceManager.GetString("ErrorOpeningURL", resourceCulture);
            }
        }
        
        public static string ErrorpopulatingautomacrofieldleftparensrightpareninreportperiodFieldsmaynothavepopulatedcorrectlyandlimitedfieldfunctionalityislikelyperiod {
            get {
                // Here too the key is two constant literals joined by +, with the break between
                // populate and dcorrectly. When editing, keep the join so that the combined text
                // still equals the property name.
                return ResourceManager.GetString("ErrorpopulatingautomacrofieldleftparensrightpareninreportperiodFieldsmaynothavepopulate" +
                        "dcorrectlyandlimitedfieldfunctionalityislikelyperiod", resourceCulture);
            }
        }
        
        public static string ErrorPopulatingTheJobPanel {
            // ErrorPopulatingTheJobPanel and ErrorPopulatingTheJobPanelcolon0 are two entries. The
            // caller chooses between them, and neither getter falls back to the other when one
            // entry is missing.
            get {
                return ResourceManager.GetString("ErrorPopulatingTheJobPanel", resourceCulture);
            }
        }
        
        public static string ErrorPopulatingTheJobPanelcolon0 {
            get {
                return ResourceManager.GetString("ErrorPopulatingTheJobPanelcolon0", resourceCulture);
            }
        }
        
        public static string ErrorProcessingAnImage {
            get {
                return ResourceManager.GetString("ErrorProcessingAnImage", resourceCulture);
            }
        }
        
        public static string ErrorReference01 {
            // The digits in ErrorReference01 and in ErrorRetrieving0 below are key text only.
            // Neither getter receives arguments, so any value the text needs is supplied by the
            // caller after the lookup.
            get {
                return ResourceManager.GetString("ErrorReference01", resourceCulture);
            }
        }
        
        public static string ErrorRetrieving0 {
            get {
                return ResourceManager.GetString("ErrorRetrieving0", resourceCulture);
            }
        }
        
        public static string ErrorSavingChanges {
            get {
                return ResourceManager.GetString("ErrorSavingChanges", resourceCulture);
            }
        }
        
        public static string ErrorSavingWorklistView {
            get {
                return ResourceManager.GetString("ErrorSavingWorklistView", resourceCulture);
            }
        }
        
        public static string ErrorSendingAccession0ToPACS {
            // The getter only returns message text. It neither sends anything nor checks whether a
            // send failed, and any value placed into the message is supplied by the caller.
            get {
                return ResourceManager.GetString("ErrorSendingAccession0ToPACS", resourceCulture);
            }
        }
        
        public static string ErrorStartingInboundReportingCheckToMakeSureRISIsNotAlreadyRunning {
            // Unlike the longest keys in this class, this literal stays on one line. Splitting a
            // key literal or joining its pieces changes only the source layout, as long as the
            // joined text stays the same.
            get {
                return ResourceManager.GetString("ErrorStartingInboundReportingCheckToMakeSureRISIsNotAlreadyRunning", resourceCulture);
            }
        }
        
        public static string ErrorWithConfigurationsReviewDefaultUMStatusAndUMResolutionCodes {
            get {
                return ResourceManager.GetString("ErrorWithConfigurationsReviewDefaultUMStatusAndUMResolutionCodes", resourceCulture);
            }
        }
        
        public static string Errorwithoutputfilepathbackslashn {
            // backslashn is written out as letters in the key. The key literal contains no escape
            // sequence, and the getter does no escape handling on either the key or the returned
            // text.
            get {
                return ResourceManager.GetString("Errorwithoutputfilepathbackslashn", resourceCulture);
            }
        }
        
        public static string eRx {
            // The lowercase eRx key resolves separately from the capitalized keys around it. Its
            // literal must keep the lowercase first letter.
            get {
                return ResourceManager.GetString("eRx", resourceCulture);
            }
        }
        
        public static string Estimatedvisitcost {
            // Estimatedvisitcost and EstimatedVisitCost1 further down differ in both case and the
            // trailing 1. They are two entries, so a call site that swaps one for the other may
            // show different text.
            get {
                return ResourceManager.GetString("Estimatedvisitcost", resourceCulture);
            }
        }
        
        public static string EstimatedVisitCost1 {
            get {
                return ResourceManager.GetString("EstimatedVisitCost1", resourceCulture);
            }
        }
        
        public static string EstPatientResponsibility {
            get {
                return ResourceManager.GetString("EstPatientResponsibility", resourceCulture);
            }
        }
        
        public static string Estrogenreceptor {
            get {
                return ResourceManager.GetString("Estrogenreceptor", resourceCulture);
            }
        }
        
        public static string Ethnicity {
            get {
                return ResourceManager.GetString("Ethnicity", resourceCulture);
            }
        }
        
        public static string Evening {
            get {
                return ResourceManager.GetString("Evening", resourceCulture);
            }
        }
        
        public static string Event {
            get {
                return ResourceManager.GetString("Event", resourceCulture);
            }
        }
        
        public static string EventTimecolon {
            get {
                return ResourceManager.GetString("EventTimecolon", resourceCulture);
            }
        }
        
        public static string ExactDate {
            get {
                return ResourceManager.GetString("ExactDate", resourceCulture);
            }
        }
        
        public static string Exam {
            get {
                return ResourceManager.GetString("Exam", resourceCulture);
            }
        }
        
        public static string ExamAccessByIcodeInvitationNotYetSent {
            // The four ExamAccessByIcode keys differ only in their endings: NotYetSent,
            // SentByEmail, SentByEmailByRALBETO and SentByRALBETO. Each is its own entry, and the
            // shared prefix gives no fallback between them.
            get {
                return ResourceManager.GetString("ExamAccessByIcodeInvitationNotYetSent", resourceCulture);
            }
        }
        
        public static string ExamAccessByIcodeInvitationSentByEmail {
            get {
                return ResourceManager.GetString("ExamAccessByIcodeInvitationSentByEmail", resourceCulture);
            }
        }
        
        public static string ExamAccessByIcodeInvitationSentByEmailByRALBETO {
            get {
                return ResourceManager.GetString("ExamAccessByIcodeInvitationSentByEmailByRALBETO", resourceCulture);
            }
        }
        
        public static string ExamAccessByIcodeInvitationSentByRALBETO {
            get {
                return ResourceManager.GetString("ExamAccessByIcodeInvitationSentByRALBETO", resourceCulture);
            }
        }
        
        public static string ExamCannotBeCompletedBeforeItIsStarted {
            // This text and the next one are only looked up here. The getters enforce no order
            // between starting an exam, completing it and the patient's arrival; any such rule
            // lives with the caller.
            get {
                return ResourceManager.GetString("ExamCannotBeCompletedBeforeItIsStarted", resourceCulture);
            }
        }
        
        public static string ExamCannotBeStartedBeforeThePatientHasArrived {
            get {
                return ResourceManager.GetString("ExamCannotBeStartedBeforeThePatientHasArrived", resourceCulture);
            }
        }
        
        public static string ExamDate {
            get {
                return ResourceManager.GetString("ExamDate", resourceCulture);
            }
        }
        
        public static string ExamDetails {
            get {
                return ResourceManager.GetString("ExamDetails", resourceCulture);
            }
        }
        
        public static string ExamDone {
            get {
                return ResourceManager.GetString("ExamDone", resourceCulture);
            }
        }
        
        public static string ExamDoneTechOnly {
            get {
                return ResourceManager.GetString("ExamDoneTechOnly", resourceCulture);
            }
        }
        
        public static string Examduration {
            get {
                return ResourceManager.GetString("Examduration", resourceCulture);
            }
        }
        
        public static string ExamDurationOnTime_GTLT {
            // The underscore and GTLT are part of the key. The literal must keep them exactly,
            // because a key without the underscore is a different key.
            get {
                return ResourceManager.GetString("ExamDurationOnTime_GTLT", resourceCulture);
            }
        }
        
        public static string ExamInformation {
            get {
                return ResourceManager.GetString("ExamInformation", resourceCulture);
            }
        }
        
        public static string ExamInformationforthisorder {
            get {
                return ResourceManager.GetString("ExamInformationforthisorder", resourceCulture);
            }
        }
        
        public static string ExamRelated {
            get {
                return ResourceManager.GetString("ExamRelated", resourceCulture);
            }
        }
        
        public static string ExamRequested {
            get {
                return ResourceManager.GetString("ExamRequested", resourceCulture);
            }
        }
        
        public static string Exams {
            get {
                return ResourceManager.GetString("Exams", resourceCulture);
            }
        }
        
        public static string ExamsChangedTo {
            get {
                return ResourceManager.GetString("ExamsChangedTo", resourceCulture);
            }
        }
        
        public static string ExamSearch {
            get {
                return ResourceManager.GetString("ExamSearch", resourceCulture);
            }
        }
        
        public static string ExamSearchFilters {
            get {
                return ResourceManager.GetString("ExamSearchFilters", resourceCulture);
            }
        }
        
        public static string ExamSearchleftparen {
            // ExamSearchleftparen and ExamSearchlparen0rparen on the next property spell their
            // bracket words differently. Both spellings have to stay exactly as stored, because
            // normalizing one to the other changes which entry is read.
            get {
                return ResourceManager.GetString("ExamSearchleftparen", resourceCulture);
            }
        }
        
        public static string ExamSearchlparen0rparen {
            get {
                return ResourceManager.GetString("ExamSearchlparen0rparen", resourceCulture);
            }
        }
        
        public static string ExamSearchViews {
            get {
                return ResourceManager.GetString("ExamSearchViews", resourceCulture);
            }
        }
        
        public static string ExamSelectionIsRequiredForAScanDocumentAtTheExamLevel {
            get {
                return ResourceManager.GetString("ExamSelectionIsRequiredForAScanDocumentAtTheExamLevel", resourceCulture);
            }
        }
        
        public static string Examslparen0rparen {
            // Examslparen0rparen resolves separately from Exams. The two keys share only their
            // first five letters.
            get {
                return ResourceManager.GetString("Examslparen0rparen", resourceCulture);
            }
        }
        
        public static string ExamsOrdered {
            get {
                return ResourceManager.GetString("ExamsOrdered", resourceCulture);
            }
        }
        
        public static string ExamsOrdered1 {
            // ExamsOrdered1 is separate from ExamsOrdered above. The numeric suffix makes a
            // distinct key, so the two entries can hold different text for the same culture.
            get {
                return ResourceManager.GetString("ExamsOrdered1", resourceCulture);
            }
        }
        
        public static string ExamStatus {
            get {
                return ResourceManager.GetString("ExamStatus", resourceCulture);
            }
        }
        
        public static string ExamSummary {
            get {
                return ResourceManager.GetString("ExamSummary", resourceCulture);
            }
        }
        
        public static string Examtitle {
            get {
                return ResourceManager.GetString("Examtitle", resourceCulture);
            }
        }
        
        public static string ExcludeFromBothPendingDictationWLUntilCompleted {
            // These exclusion labels are text only. The getters do not exclude anything from a
            // worklist or from statistics, and they read no exam state.
            get {
                return ResourceManager.GetString("ExcludeFromBothPendingDictationWLUntilCompleted", resourceCulture);
            }
        }
        
        public static string ExcludeFromPendingDictationWLUntilCompleted {
            get {
                return ResourceManager.GetString("ExcludeFromPendingDictationWLUntilCompleted", resourceCulture);
            }
        }
        
        public static string ExcludeFromStatistics {
            get {
                return ResourceManager.GetString("ExcludeFromStatistics", resourceCulture);
            }
        }
        
        public static string Exiprydate {
            // The key is spelled exactly like the property name. Renaming either the property or
            // the literal on its own breaks the link between them.
            get {
                return ResourceManager.GetString("Exiprydate", resourceCulture);
            }
        }
        
        public static string Existing {
            get {
                return ResourceManager.GetString("Existing", resourceCulture);
            }
        }
        
        public static string ExistingExpiredPolicySubscriberN0N12NN {
            // The letters and digits at the end belong to the key. The getter passes no arguments,
            // so nothing is substituted into the returned text.
            get {
                return ResourceManager.GetString("ExistingExpiredPolicySubscriberN0N12NN", resourceCulture);
            }
        }
        
        public static string ExistingOrders {
            get {
                return ResourceManager.GetString("ExistingOrders", resourceCulture);
            }
        }
        
        public static string ExistingReportError {
            get {
                return ResourceManager.GetString("ExistingReportError", resourceCulture);
            }
        }
        
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        public static string ExitApplication {
            get {
                return ResourceManager.GetString("ExitApplication", resourceCulture);
            }
        }
        
        public static string ExitingRISwillcancelthestudiesthatareexportingperiodWouldyouliketocontinuequestion {
            // The long key is stored on one line, and its trailing words are part of the name. The
            // getter returns text only and does not ask or cancel anything.
            get {
                return ResourceManager.GetString("ExitingRISwillcancelthestudiesthatareexportingperiodWouldyouliketocontinuequestion", resourceCulture);
            }
        }
        
        public static string Expand {
            get {
                return ResourceManager.GetString("Expand", resourceCulture);
            }
        }
        
        public static string ExpectedEMRReplacmentOrder {
            // As with every key here, the literal must keep its exact spelling to match the stored
            // entry, whatever the spelling of its words.
            get {
                return ResourceManager.GetString("ExpectedEMRReplacmentOrder", resourceCulture);
            }
        }
        
        public static string Expiration {
            // Expiration, ExpirationDate, Expireson, Expiry, Expiry1, ExpiryDate and
            // ExpiryDatecolon are seven distinct keys. Picking one over another at a call site
            // selects a different entry and possibly a different translation.
            get {
                return ResourceManager.GetString("Expiration", resourceCulture);
            }
        }
        
        public static string ExpirationDate {
            get {
                return ResourceManager.GetString("ExpirationDate", resourceCulture);
            }
        }
        
        public static string Expired {
            get {
                return ResourceManager.GetString("Expired", resourceCulture);
            }
        }
        
        public static string ExpiredMedicalRecordAccessPreviouslyApproved {
            get {
                return ResourceManager.GetString("ExpiredMedicalRecordAccessPreviouslyApproved", resourceCulture);
            }
        }
        
        public static string Expireson {
            get {
                return ResourceManager.GetString("Expireson", resourceCulture);
            }
        }
        
        public static string Expiry {
            get {
                return ResourceManager.GetString("Expiry", resourceCulture);
            }
        }
        
        public static string Expiry1 {
            get {
                return ResourceManager.GetString("Expiry1", resourceCulture);
            }
        }
        
        public static string ExpiryDate {
            get {
                return ResourceManager.GetString("ExpiryDate", resourceCulture);
            }
        }
        
        public static string ExpiryDatecolon {
            get {
                return ResourceManager.GetString("ExpiryDatecolon", resourceCulture);
            }
        }
        
        public static string ExpiryDateMustBeInTheFuture {
            // The key names a rule, but the getter checks no date. It only returns the message for
            // a caller that has done the check.
            get {
                return ResourceManager.GetString("ExpiryDateMustBeInTheFuture", resourceCulture);
            }
        }
        
        public static string Explanation {
            get {
                return ResourceManager.GetString("Explanation", resourceCulture);
            }
        }
        
        public static string Export {
            // Export is the plain entry. The Export... keys below are each resolved on their own
            // and never derived from this one.
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        public static string ExportAllAs {
            get {
                return ResourceManager.GetString("ExportAllAs", resourceCulture);
            }
        }
        
        public static string ExportAllPatientCCDA {
            get {
                return ResourceManager.GetString("ExportAllPatientCCDA", resourceCulture);
            }
        }
        
        public static string ExportAudioandReportperiodperiodperiod {
            get {
                return ResourceManager.GetString("ExportAudioandReportperiodperiodperiod", resourceCulture);
            }
        }
        
        public static string ExportCCDAAsHTML {
            get {
                return ResourceManager.GetString("ExportCCDAAsHTML", resourceCulture);
            }
        }
        
        public static string ExportCCDAAsXML {
            get {
                return ResourceManager.GetString("ExportCCDAAsXML", resourceCulture);
            }
        }
        
        public static string ExportClinicalRecordXMLFile {
            get {
                return ResourceManager.GetString("ExportClinicalRecordXMLFile", resourceCulture);
            }
        }
        
        public static string ExportCompleted {
            get {
                return ResourceManager.GetString("ExportCompleted", resourceCulture);
            }
        }
        
        public static string ExportCSV {
            get {
                return ResourceManager.GetString("ExportCSV", resourceCulture);
            }
        }
        
        public static string ExportCustomArea {
            get {
                return ResourceManager.GetString("ExportCustomArea", resourceCulture);
            }
        }
        
        public static string ExportDocumentAs {
            get {
                return ResourceManager.GetString("ExportDocumentAs", resourceCulture);
            }
        }
        
        public static string ExportDocumentModel {
            get {
                return ResourceManager.GetString("ExportDocumentModel", resourceCulture);
            }
        }
        
        public static string ExportedTocolon {
            get {
                return ResourceManager.GetString("ExportedTocolon", resourceCulture);
            }
        }
        
        public static string ExportError {
            get {
                return ResourceManager.GetString("ExportError", resourceCulture);
            }
        }
        
        public static string ExportFailed {
            get {
                return ResourceManager.GetString("ExportFailed", resourceCulture);
            }
        }
        
        public static string ExportFailedcolon0 {
            // The trailing colon0 makes this a separate key from ExportFailed above. Neither
            // getter fills in a value, so formatting, if any, is the caller's job.
            get {
                return ResourceManager.GetString("ExportFailedcolon0", resourceCulture);
            }
        }
        
        public static string ExportFailedPACSServerDoesNotSupportAnonymization {
            get {
                return ResourceManager.GetString("ExportFailedPACSServerDoesNotSupportAnonymization", resourceCulture);
            }
        }
        
        public static string ExportFailedUnableToDownloadCDImageFromPACS {
            get {
                return ResourceManager.GetString("ExportFailedUnableToDownloadCDImageFromPACS", resourceCulture);
            }
        }
        
        public static string ExportHL7 {
            get {
                return ResourceManager.GetString("ExportHL7", resourceCulture);
            }
        }
        
        public static string ExportHTML {
            get {
                return ResourceManager.GetString("ExportHTML", resourceCulture);
            }
        }
        
        public static string ExportImage {
            get {
                return ResourceManager.GetString("ExportImage", resourceCulture);
            }
        }
        
        public static string ExportListToExcel {
            get {
                return ResourceManager.GetString("ExportListToExcel", resourceCulture);
            }
        }
        
        public static string ExportPDF {
            get {
                return ResourceManager.GetString("ExportPDF", resourceCulture);
            }
        }
        
        public static string ExportQRDA {
            get {
                return ResourceManager.GetString("ExportQRDA", resourceCulture);
            }
        }
        
        public static string ExportQRDACategory1 {
            // ExportQRDACategory1 ends in the digit 1, and ExportQRDACategoryI on the next
            // property ends in the letter I. They are different keys, and swapping the two
            // characters in a literal would read the other entry.
            get {
                return ResourceManager.GetString("ExportQRDACategory1", resourceCulture);
            }
        }
        
        public static string ExportQRDACategoryI {
            get {
                return ResourceManager.GetString("ExportQRDACategoryI", resourceCulture);
            }
        }
        
        public static string ExportQRDACategoryIII {
            get {
                return ResourceManager.GetString("ExportQRDACategoryIII", resourceCulture);
            }
        }
        
        public static string ExportQRDAI {
            // ExportQRDAI and ExportQRDAIII are separate from the Category keys above. Each of
            // these six QRDA keys names its own entry.
            get {
                return ResourceManager.GetString("ExportQRDAI", resourceCulture);
            }
        }
        
        public static string ExportQRDAIII {
            get {
                return ResourceManager.GetString("ExportQRDAIII", resourceCulture);
            }
        }
        
        public static string ExportSelectedItems {
            get {
                return ResourceManager.GetString("ExportSelectedItems", resourceCulture);
            }
        }
        
        public static string ExportToCSV {
            get {
                return ResourceManager.GetString("ExportToCSV", resourceCulture);
            }
        }
        
        public static string ExportToExcel {
            get {
                return ResourceManager.GetString("ExportToExcel", resourceCulture);
            }
        }
        
        public static string ExportXML {
            get {
                return ResourceManager.GetString("ExportXML", resourceCulture);
            }
        }
        
        public static string ExportXMLFileYouSeeThisMessageBecauseMedlinePlusConnectIsSetToY {
            // This key and the next share a long prefix and differ only after it. Each getter
            // reads its own entry, and a shared beginning gives no fallback between them.
            get {
                return ResourceManager.GetString("ExportXMLFileYouSeeThisMessageBecauseMedlinePlusConnectIsSetToY", resourceCulture);
            }
        }
        
        public static string ExportXMLFileYouSeeThisMessageBecauseNewCropDebugModeIsSetToY {
            get {
                return ResourceManager.GetString("ExportXMLFileYouSeeThisMessageBecauseNewCropDebugModeIsSetToY", resourceCulture);
            }
        }
        
        public static string Expression {
            get {
                return ResourceManager.GetString("Expression", resourceCulture);
            }
        }
        
        public static string Expression2 {
            // Expression2 is a separate key from Expression. There is no Expression1 in this
            // block, so a number suffix does not imply a numbered series.
            get {
                return ResourceManager.GetString("Expression2", resourceCulture);
            }
        }
        
        public static string ExpressionBuilder {
            get {
                return ResourceManager.GetString("ExpressionBuilder", resourceCulture);
            }
        }
        
        public static string Extaccession {
            get {
                return ResourceManager.GetString("Extaccession", resourceCulture);
            }
        }
        
        public static string External {
            get {
                return ResourceManager.GetString("External", resourceCulture);
            }
        }
        
        public static string ExternalFacility {
            get {
                return ResourceManager.GetString("ExternalFacility", resourceCulture);
            }
        }
        
        public static string ExternalIdentifierQuery {
            get {
                return ResourceManager.GetString("ExternalIdentifierQuery", resourceCulture);
            }
        }
        
        public static string ExternalNotes {
            get {
                return ResourceManager.GetString("ExternalNotes", resourceCulture);
            }
        }
        
        public static string ExternalPatientIdNeedsToBeMatchedToInternalPatient {
            get {
                return ResourceManager.GetString("ExternalPatientIdNeedsToBeMatchedToInternalPatient", resourceCulture);
            }
        }
        
        public static string ExternalPatientIdNeedsToBeMatchedToInternalPatient1 {
            // The trailing 1 makes a distinct key from the property above. Both entries have to
            // exist for both getters to return text.
            get {
                return ResourceManager.GetString("ExternalPatientIdNeedsToBeMatchedToInternalPatient1", resourceCulture);
            }
        }
        
        public static string ExternalReport {
            get {
                return ResourceManager.GetString("ExternalReport", resourceCulture);
            }
        }
        
        public static string ExternalReporting {
            get {
                return ResourceManager.GetString("ExternalReporting", resourceCulture);
            }
        }
        
        public static string ExternalReportingSystemCode {
            get {
                return ResourceManager.GetString("ExternalReportingSystemCode", resourceCulture);
            }
        }
        
        public static string ExternalReportVerified {
            get {
                return ResourceManager.GetString("ExternalReportVerified", resourceCulture);
            }
        }
        
        public static string Externalreportworkflow {
            get {
                return ResourceManager.GetString("Externalreportworkflow", resourceCulture);
            }
        }
        
        public static string ExternalSearch {
            get {
                return ResourceManager.GetString("ExternalSearch", resourceCulture);
            }
        }
        
        public static string ExternalSearchResultCustomization {
            get {
                return ResourceManager.GetString("ExternalSearchResultCustomization", resourceCulture);
            }
        }
        
        public static string ExternalSearchResults {
            get {
                return ResourceManager.GetString("ExternalSearchResults", resourceCulture);
            }
        }
        
        public static string ExternalSearchResultslsqbrkt0rsqbrkt {
            // The bracket words in this key and the next one are part of the names. Neither getter
            // inserts a count or a loading state; it returns only the stored string.
            get {
                return ResourceManager.GetString("ExternalSearchResultslsqbrkt0rsqbrkt", resourceCulture);
            }
        }
        
        public static string ExternalSearchResultslsqbrktLoadingrsqbrkt {
            get {
                return ResourceManager.GetString("ExternalSearchResultslsqbrktLoadingrsqbrkt", resourceCulture);
            }
        }
        
        public static string ExternalUpdate {
            get {
                return ResourceManager.GetString("ExternalUpdate", resourceCulture);
            }
        }
        
        public static string ExtCALVERO {
            // ExtCALVERO keeps its capital letters exactly, because the literal must match the
            // stored entry name as written.
            get {
                return ResourceManager.GetString("ExtCALVERO", resourceCulture);
            }
        }
        
        /// <summary>
        /// "ExtCALVERO1" resolves separately from "ExtCALVERO". Both names must match their stored entries
        /// exactly.
        /// </summary>
        public static string ExtCALVERO1 {
            get {
                return ResourceManager.GetString("ExtCALVERO1", resourceCulture);
            }
        }
        
        public static string ExtOrder {
            get {
                return ResourceManager.GetString("ExtOrder", resourceCulture);
            }
        }
        
        public static string ExtraCompression {
            get {
                return ResourceManager.GetString("ExtraCompression", resourceCulture);
            }
        }
        
        public static string ExtractingPage0Of1 {
            // The digits are key text only. No page numbers are passed to GetString, so any
            // numbers in the displayed message come from the caller.
            get {
                return ResourceManager.GetString("ExtractingPage0Of1", resourceCulture);
            }
        }
        
        public static string ExtraData {
            get {
                return ResourceManager.GetString("ExtraData", resourceCulture);
            }
        }
        
        public static string ExtraLarge {
            get {
                return ResourceManager.GetString("ExtraLarge", resourceCulture);
            }
        }
        
        public static string Facility {
            get {
                return ResourceManager.GetString("Facility", resourceCulture);
            }
        }
        
        public static string FacilityType {
            get {
                return ResourceManager.GetString("FacilityType", resourceCulture);
            }
        }
        
        public static string Fadeoutspeed0100 {
            // The digits in this key are part of its name. The getter enforces no range and
            // returns only text.
            get {
                return ResourceManager.GetString("Fadeoutspeed0100", resourceCulture);
            }
        }
        
        public static string FailedToConnectToTheReportingSolutionViaTCP {
            get {
                return ResourceManager.GetString("FailedToConnectToTheReportingSolutionViaTCP", resourceCulture);
            }
        }
        
        public static string FailedToDownloadTheFullImage {
            get {
                return ResourceManager.GetString("FailedToDownloadTheFullImage", resourceCulture);
            }
        }
        
        public static string FAILEDTOLOAD {
            // FAILEDTOLOAD in capitals is a different key from FailedToLoadReport. The all-capital
            // literal has to stay that way to keep matching its entry.
            get {
                return ResourceManager.GetString("FAILEDTOLOAD", resourceCulture);
            }
        }
        
        public static string FailedToLoadReport {
            get {
                return ResourceManager.GetString("FailedToLoadReport", resourceCulture);
            }
        }
        
        public static string FailedToMoveToReportDraftedForStudyKey {
            get {
                return ResourceManager.GetString("FailedToMoveToReportDraftedForStudyKey", resourceCulture);
            }
        }
        
        public static string Failedtoprocessstudylinking {
            get {
                return ResourceManager.GetString("Failedtoprocessstudylinking", resourceCulture);
            }
        }
        
        public static string FailedToSave {
            get {
                return ResourceManager.GetString("FailedToSave", resourceCulture);
            }
        }
        
        public static string FailedToUpdateMedications {
            get {
                return ResourceManager.GetString("FailedToUpdateMedications", resourceCulture);
            }
        }
        
        public static string FailedToUploadReportForStudyKey {
            get {
                return ResourceManager.GetString("FailedToUploadReportForStudyKey", resourceCulture);
            }
        }
        
        public static string False {
            // False returns localized text, not a bool. For a culture whose entry is translated,
            // the result need not equal the text produced by bool.ToString.
            get {
                return ResourceManager.GetString("False", resourceCulture);
            }
        }
        
        public static string FamilyHistory {
            get {
                return ResourceManager.GetString("FamilyHistory", resourceCulture);
            }
        }
        
        public static string FathersName {
            get {
                return ResourceManager.GetString("FathersName", resourceCulture);
            }
        }
        
        public static string Fax {
            get {
                return ResourceManager.GetString("Fax", resourceCulture);
            }
        }
        
        public static string Fax1 {
            // Fax1 is a separate key from Fax. The two can hold different text, so which one a
            // call site uses matters.
            get {
                return ResourceManager.GetString("Fax1", resourceCulture);
            }
        }
        
        public static string FaxNumber {
            get {
                return ResourceManager.GetString("FaxNumber", resourceCulture);
            }
        }
        
        public static string Feedback {
            get {
                return ResourceManager.GetString("Feedback", resourceCulture);
            }
        }
        
        public static string Female {
            get {
                return ResourceManager.GetString("Female", resourceCulture);
            }
        }
        
        public static string FieldBackground {
            get {
                return ResourceManager.GetString("FieldBackground", resourceCulture);
            }
        }
        
        public static string FieldCue {
            // FieldCue closes this block the same way as the rest: one fixed key, the current
            // resourceCulture, and the lookup result returned unchanged.
            get {
                return ResourceManager.GetString("FieldCue", resourceCulture);
            }
        }
    }
}
