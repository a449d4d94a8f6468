/*
 * Serves translated portal text as read-only static string properties of Lang. Each getter passes
 * one fixed key, in most cases spelled exactly like the property name, together with
 * resourceCulture to ResourceManager.GetString, and returns the result without caching, trimming
 * or formatting. The properties share only those two members and never call one another, so they
 * can be read in any order. A read made after resourceCulture changes can return different text
 * from an earlier read of the same property.
 */
namespace Localization {
    public partial class Lang {
        
        /// <summary>
        /// The getter looks up the entry named "_Portal_Createddate" each time it runs. Nothing is
        /// stored, so a caller that keeps the returned string keeps the text of the culture that
        /// applied at the moment of that read.
        /// </summary>
        public static string _Portal_Createddate {
            get {
                // GetString walks the resource fallback chain for the given culture: first the
                // specific culture, then its neutral parent, then the default resources. It
                // returns null if no entry with this exact name exists anywhere along that chain.
                return ResourceManager.GetString("_Portal_Createddate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The string literal, not the property name, decides which entry is read. Renaming the
        /// property with a refactoring tool leaves the key untouched. Editing the key alone, with
        /// no matching resource entry, makes GetString return null.
        /// </summary>
        public static string _Portal_CreateFullOrderMyReviewNotRequired {
            get {
                return ResourceManager.GetString("_Portal_CreateFullOrderMyReviewNotRequired", resourceCulture);
            }
        }
        
        /// <summary>
        /// Static and getter-only, so callers need no Lang instance and cannot assign text here.
        /// Changing what this returns means editing the resource entry for the culture concerned.
        /// </summary>
        public static string _Portal_CreateNewButton {
            get {
                return ResourceManager.GetString("_Portal_CreateNewButton", resourceCulture);
            }
        }
        
        public static string _Portal_CreateNewInline {
            get {
                return ResourceManager.GetString("_Portal_CreateNewInline", resourceCulture);
            }
        }
        
        /// <summary>
        /// When resourceCulture holds null, ResourceManager.GetString uses the reading thread's
        /// current UI culture. Two threads with different UI cultures can then get different text
        /// from this same property.
        /// </summary>
        public static string _Portal_CreateNewMessage {
            get {
                return ResourceManager.GetString("_Portal_CreateNewMessage", resourceCulture);
            }
        }
        
        public static string _Portal_CreateNewOrder {
            get {
                return ResourceManager.GetString("_Portal_CreateNewOrder", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the resource entry exists but holds a non-string object, GetString throws
        /// InvalidOperationException rather than returning it. Every property here relies on its
        /// entry being stored as a string.
        /// </summary>
        public static string _Portal_CreateNewUser {
            get {
                return ResourceManager.GetString("_Portal_CreateNewUser", resourceCulture);
            }
        }
        
        public static string _Portal_CreatePasswordPageTitle {
            get {
                return ResourceManager.GetString("_Portal_CreatePasswordPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_CreatePendingOrderNeedingMyReview {
            get {
                return ResourceManager.GetString("_Portal_CreatePendingOrderNeedingMyReview", resourceCulture);
            }
        }
        
        /// <summary>
        /// The identifier and the key match character for character, including their spelling as
        /// written. Lookup does not depend on key length, only on an exact match with the entry
        /// name.
        /// </summary>
        public static string _Portal_CreateTheOrderAndSendAnInvitationToThePatientToMakeAnAppoinmentThroughThePatientPortal {
            get {
                return ResourceManager.GetString("_Portal_CreateTheOrderAndSendAnInvitationToThePatientToMakeAnAppoinmentThroughThePatientPortal", resourceCulture);
            }
        }
        
        public static string _Portal_CreateYourUserID {
            get {
                return ResourceManager.GetString("_Portal_CreateYourUserID", resourceCulture);
            }
        }
        
        public static string _Portal_CreateYourUserIDPageTitle {
            get {
                return ResourceManager.GetString("_Portal_CreateYourUserIDPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key passed below is the same text as this identifier, even though it is written
        /// across two source lines.
        /// </summary>
        public static string _Portal_CreatingACustomTabCreateANewTabOnTheHomePageThatShowsResultsTheWayYouLikeToSeeThem {
            get {
                // The two adjacent literals joined with + are folded by the compiler into one
                // constant. The entry name is the unbroken text, with no space or separator at the
                // join.
                return ResourceManager.GetString("_Portal_CreatingACustomTabCreateANewTabOnTheHomePageThatShowsResultsTheWayY" +
                        "ouLikeToSeeThem", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key ends in "Col"; it is still an ordinary exact-match name, with no special
        /// handling of the suffix in this getter.
        /// </summary>
        public static string _Portal_CurrentAccessCol {
            get {
                return ResourceManager.GetString("_Portal_CurrentAccessCol", resourceCulture);
            }
        }
        
        public static string _Portal_CurrentFolder {
            get {
                return ResourceManager.GetString("_Portal_CurrentFolder", resourceCulture);
            }
        }
        
        public static string _Portal_CurrentPassword {
            get {
                return ResourceManager.GetString("_Portal_CurrentPassword", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every property here, this one only returns text. Any comparison or validation
        /// happens wherever the string is used, not in this getter.
        /// </summary>
        public static string _Portal_CurrentPasswordDoesNotMatch {
            get {
                return ResourceManager.GetString("_Portal_CurrentPasswordDoesNotMatch", resourceCulture);
            }
        }
        
        public static string _Portal_CustomQuestion {
            get {
                return ResourceManager.GetString("_Portal_CustomQuestion", resourceCulture);
            }
        }
        
        public static string _Portal_CustomQuestionIsRequired {
            get {
                return ResourceManager.GetString("_Portal_CustomQuestionIsRequired", resourceCulture);
            }
        }
        
        public static string _Portal_CustomTabs {
            get {
                return ResourceManager.GetString("_Portal_CustomTabs", resourceCulture);
            }
        }
        
        /// <summary>
        /// A single short key. The same name in another culture's resources supplies the
        /// translation, and the default resources supply the text when no culture-specific entry
        /// exists.
        /// </summary>
        public static string _Portal_Daily {
            get {
                return ResourceManager.GetString("_Portal_Daily", resourceCulture);
            }
        }
        
        public static string _Portal_Date {
            get {
                return ResourceManager.GetString("_Portal_Date", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_Portal_Date" and "_Portal_DateCol" are separate entries. GetString never matches on a
        /// prefix, so each of the two properties reads only its own entry.
        /// </summary>
        public static string _Portal_DateCol {
            get {
                return ResourceManager.GetString("_Portal_DateCol", resourceCulture);
            }
        }
        
        public static string _Portal_DateOfBirth {
            get {
                return ResourceManager.GetString("_Portal_DateOfBirth", resourceCulture);
            }
        }
        
        public static string _Portal_DateOfBirthCol {
            get {
                return ResourceManager.GetString("_Portal_DateOfBirthCol", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is matched with the letter case shown. ResourceManager name matching is
        /// case-sensitive unless its IgnoreCase flag is set, so a differently cased entry would not
        /// be found by this lookup.
        /// </summary>
        public static string _Portal_dateofinjury {
            get {
                return ResourceManager.GetString("_Portal_dateofinjury", resourceCulture);
            }
        }
        
        public static string _Portal_DatePicker {
            get {
                return ResourceManager.GetString("_Portal_DatePicker", resourceCulture);
            }
        }
        
        public static string _Portal_Decision {
            get {
                return ResourceManager.GetString("_Portal_Decision", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_Portal_Decision0" is its own entry, distinct from "_Portal_Decision" above. A missing
        /// entry for one is never filled in from the other.
        /// </summary>
        public static string _Portal_Decision0 {
            get {
                return ResourceManager.GetString("_Portal_Decision0", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_Portal_DecrementHours" and "_Portal_DecrementMinutes" below are independent lookups.
        /// Adding one to a culture's resources does not supply the other.
        /// </summary>
        public static string _Portal_DecrementHours {
            get {
                return ResourceManager.GetString("_Portal_DecrementHours", resourceCulture);
            }
        }
        
        public static string _Portal_DecrementMinutes {
            get {
                return ResourceManager.GetString("_Portal_DecrementMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_Portal_Default" is not a fallback for the Default-prefixed keys that follow. If, say,
        /// "_Portal_DefaultFolder" is missing on the whole chain, that property yields null, not
        /// this text.
        /// </summary>
        public static string _Portal_Default {
            get {
                return ResourceManager.GetString("_Portal_Default", resourceCulture);
            }
        }
        
        public static string _Portal_DefaultFolder {
            get {
                return ResourceManager.GetString("_Portal_DefaultFolder", resourceCulture);
            }
        }
        
        public static string _Portal_DefaultImageViewer {
            get {
                return ResourceManager.GetString("_Portal_DefaultImageViewer", resourceCulture);
            }
        }
        
        public static string _Portal_DefaultLandingPage {
            get {
                return ResourceManager.GetString("_Portal_DefaultLandingPage", resourceCulture);
            }
        }
        
        public static string _Portal_DefaultOrderingProvider {
            get {
                return ResourceManager.GetString("_Portal_DefaultOrderingProvider", resourceCulture);
            }
        }
        
        public static string _Portal_DefaultPage {
            get {
                return ResourceManager.GetString("_Portal_DefaultPage", resourceCulture);
            }
        }
        
        public static string _Portal_DefaultProvider {
            get {
                return ResourceManager.GetString("_Portal_DefaultProvider", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns whatever string the resources hold for this key. The getter does not parse or
        /// validate the value.
        /// </summary>
        public static string _Portal_DefaultProviderAddress {
            get {
                return ResourceManager.GetString("_Portal_DefaultProviderAddress", resourceCulture);
            }
        }
        
        public static string _Portal_DefinePersonalSecurityQuestions {
            get {
                return ResourceManager.GetString("_Portal_DefinePersonalSecurityQuestions", resourceCulture);
            }
        }
        
        /// <summary>
        /// Several keys below start with "_Portal_Delete". Each reads its own entry by full name,
        /// so translating this one leaves the others unchanged.
        /// </summary>
        public static string _Portal_Delete {
            get {
                return ResourceManager.GetString("_Portal_Delete", resourceCulture);
            }
        }
        
        public static string _Portal_DeleteAppointment {
            get {
                return ResourceManager.GetString("_Portal_DeleteAppointment", resourceCulture);
            }
        }
        
        public static string _Portal_DeleteAuthorizedUser {
            get {
                return ResourceManager.GetString("_Portal_DeleteAuthorizedUser", resourceCulture);
            }
        }
        
        public static string _Portal_DeleteFolder {
            get {
                return ResourceManager.GetString("_Portal_DeleteFolder", resourceCulture);
            }
        }
        
        public static string _Portal_DeleteTab {
            get {
                return ResourceManager.GetString("_Portal_DeleteTab", resourceCulture);
            }
        }
        
        public static string _Portal_Delivery {
            get {
                return ResourceManager.GetString("_Portal_Delivery", resourceCulture);
            }
        }
        
        public static string _Portal_Descending {
            get {
                return ResourceManager.GetString("_Portal_Descending", resourceCulture);
            }
        }
        
        public static string _Portal_Description {
            get {
                return ResourceManager.GetString("_Portal_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing "0" is part of the key name as written. Lookup treats it like any other
        /// character, so "_Portal_DescriptionCol0" must exist under exactly that name.
        /// </summary>
        public static string _Portal_DescriptionCol0 {
            get {
                return ResourceManager.GetString("_Portal_DescriptionCol0", resourceCulture);
            }
        }
        
        public static string _Portal_DesignatedStaffAuthorizedToSubmitOrdersWithoutMyReviewforselectedLocations {
            get {
                // The split between "Lo" and "cations" falls inside a word but changes nothing.
                // The compile-time join produces one key ending in "forselectedLocations".
                return ResourceManager.GetString("_Portal_DesignatedStaffAuthorizedToSubmitOrdersWithoutMyReviewforselectedLo" +
                        "cations", resourceCulture);
            }
        }
        
        public static string _Portal_Detail {
            get {
                return ResourceManager.GetString("_Portal_Detail", resourceCulture);
            }
        }
        
        public static string _Portal_DetailPageTitle {
            get {
                return ResourceManager.GetString("_Portal_DetailPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_Details {
            get {
                return ResourceManager.GetString("_Portal_Details", resourceCulture);
            }
        }
        
        public static string _Portal_DetailsCol {
            get {
                return ResourceManager.GetString("_Portal_DetailsCol", resourceCulture);
            }
        }
        
        /// <summary>
        /// The uppercase run in this key is matched as written. A resource entry spelled with
        /// different casing would make this return null under default matching.
        /// </summary>
        public static string _Portal_DEXAExamLocationSelectionAlertTitle {
            get {
                return ResourceManager.GetString("_Portal_DEXAExamLocationSelectionAlertTitle", resourceCulture);
            }
        }
        
        public static string _Portal_DiagnosticReport {
            get {
                return ResourceManager.GetString("_Portal_DiagnosticReport", resourceCulture);
            }
        }
        
        /// <summary>
        /// "colon" is spelled out in the key; the getter returns the entry's text as stored,
        /// whatever punctuation that text itself contains.
        /// </summary>
        public static string _Portal_DictatedBycolon {
            get {
                return ResourceManager.GetString("_Portal_DictatedBycolon", resourceCulture);
            }
        }
        
        public static string _Portal_DidntRecieveTheEmail {
            get {
                return ResourceManager.GetString("_Portal_DidntRecieveTheEmail", resourceCulture);
            }
        }
        
        public static string _Portal_DirectAddress {
            get {
                return ResourceManager.GetString("_Portal_DirectAddress", resourceCulture);
            }
        }
        
        public static string _Portal_Directions0 {
            get {
                return ResourceManager.GetString("_Portal_Directions0", resourceCulture);
            }
        }
        
        public static string _Portal_DirectionsCol0 {
            get {
                return ResourceManager.GetString("_Portal_DirectionsCol0", resourceCulture);
            }
        }
        
        public static string _Portal_DirectMessageAddress {
            get {
                return ResourceManager.GetString("_Portal_DirectMessageAddress", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_Portal_DirectMessageAddress", "...Asterisks" and "...PlaceHolder" are three distinct
        /// entries. The shared stem links them only by name, not in the lookup.
        /// </summary>
        public static string _Portal_DirectMessageAddressAsterisks {
            get {
                return ResourceManager.GetString("_Portal_DirectMessageAddressAsterisks", resourceCulture);
            }
        }
        
        public static string _Portal_DirectMessageAddressPlaceHolder {
            get {
                return ResourceManager.GetString("_Portal_DirectMessageAddressPlaceHolder", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_Portal_Disabled" and "_Portal_Enabled" further down are looked up independently.
        /// Neither is derived from the other.
        /// </summary>
        public static string _Portal_Disabled {
            get {
                return ResourceManager.GetString("_Portal_Disabled", resourceCulture);
            }
        }
        
        public static string _Portal_DiscardChanges {
            get {
                return ResourceManager.GetString("_Portal_DiscardChanges", resourceCulture);
            }
        }
        
        public static string _Portal_Dismiss {
            get {
                return ResourceManager.GetString("_Portal_Dismiss", resourceCulture);
            }
        }
        
        public static string _Portal_DisplayEvidence {
            get {
                return ResourceManager.GetString("_Portal_DisplayEvidence", resourceCulture);
            }
        }
        
        public static string _Portal_DisplayMessageOnThisSecureSiteRecommended {
            get {
                return ResourceManager.GetString("_Portal_DisplayMessageOnThisSecureSiteRecommended", resourceCulture);
            }
        }
        
        public static string _Portal_DisplayOrder {
            get {
                return ResourceManager.GetString("_Portal_DisplayOrder", resourceCulture);
            }
        }
        
        public static string _Portal_DisputeRecommendation {
            get {
                return ResourceManager.GetString("_Portal_DisputeRecommendation", resourceCulture);
            }
        }
        
        public static string _Portal_Distancefrom0 {
            get {
                return ResourceManager.GetString("_Portal_Distancefrom0", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_Portal_DOBCol01" and "_Portal_DOBCol012" below differ only by a final digit. An
        /// exact-name lookup keeps them apart, so each needs its own resource entry.
        /// </summary>
        public static string _Portal_DOBCol01 {
            get {
                return ResourceManager.GetString("_Portal_DOBCol01", resourceCulture);
            }
        }
        
        public static string _Portal_DOBCol012 {
            get {
                return ResourceManager.GetString("_Portal_DOBCol012", resourceCulture);
            }
        }
        
        public static string _Portal_Doctor {
            get {
                return ResourceManager.GetString("_Portal_Doctor", resourceCulture);
            }
        }
        
        public static string _Portal_DocumentDownload {
            get {
                return ResourceManager.GetString("_Portal_DocumentDownload", resourceCulture);
            }
        }
        
        public static string _Portal_DocumentTitle {
            get {
                return ResourceManager.GetString("_Portal_DocumentTitle", resourceCulture);
            }
        }
        
        public static string _Portal_DocumentTypeCol0 {
            get {
                return ResourceManager.GetString("_Portal_DocumentTypeCol0", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscores inside "_Portal_Does_Not_Adhere" are part of the key. An entry named
        /// without them would not be matched.
        /// </summary>
        public static string _Portal_Does_Not_Adhere {
            get {
                return ResourceManager.GetString("_Portal_Does_Not_Adhere", resourceCulture);
            }
        }
        
        public static string _Portal_DoesThePatientRequireAnySpecialAccommodations {
            get {
                return ResourceManager.GetString("_Portal_DoesThePatientRequireAnySpecialAccommodations", resourceCulture);
            }
        }
        
        public static string _Portal_DoesTheSelectedExamAdhereToTheAppropriateUseCriteria {
            get {
                return ResourceManager.GetString("_Portal_DoesTheSelectedExamAdhereToTheAppropriateUseCriteria", resourceCulture);
            }
        }
        
        public static string _Portal_Done {
            get {
                return ResourceManager.GetString("_Portal_Done", resourceCulture);
            }
        }
        
        public static string _Portal_DoNotShowDialogImage {
            get {
                return ResourceManager.GetString("_Portal_DoNotShowDialogImage", resourceCulture);
            }
        }
        
        /// <summary>
        /// Long keys are handled the same way as short ones. The whole literal is one name, and a
        /// single changed letter makes the lookup miss.
        /// </summary>
        public static string _Portal_DoNotUseThisEmailAddressToSendProtectedHealthInformation {
            get {
                return ResourceManager.GetString("_Portal_DoNotUseThisEmailAddressToSendProtectedHealthInformation", resourceCulture);
            }
        }
        
        public static string _Portal_DontReschedule {
            get {
                return ResourceManager.GetString("_Portal_DontReschedule", resourceCulture);
            }
        }
        
        public static string _Portal_Download {
            get {
                return ResourceManager.GetString("_Portal_Download", resourceCulture);
            }
        }
        
        public static string _Portal_DownloadandprinttheseformsSomeformsmayhaveinformationalreadycompleted {
            get {
                // Joined at compile time, "...alreadycomplet" + "ed" becomes one key ending in
                // "alreadycompleted". Lowercase runs in the key must match the entry exactly.
                return ResourceManager.GetString("_Portal_DownloadandprinttheseformsSomeformsmayhaveinformationalreadycomplet" +
                        "ed", resourceCulture);
            }
        }
        
        public static string _Portal_DownloadCCDASystemFriendlyFormat {
            get {
                return ResourceManager.GetString("_Portal_DownloadCCDASystemFriendlyFormat", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the stored text unchanged. Filling in any placeholder the text may
        /// contain is left to the caller.
        /// </summary>
        public static string _Portal_DownloadedPatientPortalCheckinFormsForAppointment0 {
            get {
                return ResourceManager.GetString("_Portal_DownloadedPatientPortalCheckinFormsForAppointment0", resourceCulture);
            }
        }
        
        public static string _Portal_DownloadFullViewer {
            get {
                return ResourceManager.GetString("_Portal_DownloadFullViewer", resourceCulture);
            }
        }
        
        public static string _Portal_DownloadHTMLHumanFriendlyFormat {
            get {
                return ResourceManager.GetString("_Portal_DownloadHTMLHumanFriendlyFormat", resourceCulture);
            }
        }
        
        public static string _Portal_DownloadingActivity {
            get {
                return ResourceManager.GetString("_Portal_DownloadingActivity", resourceCulture);
            }
        }
        
        public static string _Portal_DownloadingScanDocument {
            get {
                return ResourceManager.GetString("_Portal_DownloadingScanDocument", resourceCulture);
            }
        }
        
        public static string _Portal_DownloadReport {
            get {
                return ResourceManager.GetString("_Portal_DownloadReport", resourceCulture);
            }
        }
        
        public static string _Portal_Downloads {
            get {
                return ResourceManager.GetString("_Portal_Downloads", resourceCulture);
            }
        }
        
        public static string _Portal_DownloadToCalendar {
            get {
                return ResourceManager.GetString("_Portal_DownloadToCalendar", resourceCulture);
            }
        }
        
        public static string _Portal_DoYouHaveAPrescriptionlparenReferralRxOrOrderrparenForThisExamqmark {
            get {
                // The trailing + "" adds nothing. The compiler folds it away, and the key is
                // exactly the first literal, ending in "qmark".
                return ResourceManager.GetString("_Portal_DoYouHaveAPrescriptionlparenReferralRxOrOrderrparenForThisExamqmark" +
                        "", resourceCulture);
            }
        }
        
        /// <summary>
        /// The identifier ends in "_" because "?" cannot appear in a C# identifier. The key, unlike
        /// the name, keeps the question mark.
        /// </summary>
        public static string _Portal_DoYouHaveAReferenceNumberThatValidatesThatAuthorizationIsNotRequired_ {
            get {
                // The joined key ends with "?". Searching the code for the property name therefore
                // does not find the resource key text, and the reverse holds as well.
                return ResourceManager.GetString("_Portal_DoYouHaveAReferenceNumberThatValidatesThatAuthorizationIsNotRequired" +
                        "?", resourceCulture);
            }
        }
        
        public static string _Portal_Doyouhaveauthorization {
            get {
                return ResourceManager.GetString("_Portal_Doyouhaveauthorization", resourceCulture);
            }
        }
        
        public static string _Portal_DoYouHaveClinicalDocumentationForThisExam_ {
            get {
                // A single literal ending in "?", while the property above ends in "_". The
                // resource entry must be named with the question mark.
                return ResourceManager.GetString("_Portal_DoYouHaveClinicalDocumentationForThisExam?", resourceCulture);
            }
        }
        
        public static string _Portal_Doyouneedhelpcompletingyourappointment {
            get {
                return ResourceManager.GetString("_Portal_Doyouneedhelpcompletingyourappointment", resourceCulture);
            }
        }
        
        public static string _Portal_DoYouRequireSpecialAccommodations {
            get {
                return ResourceManager.GetString("_Portal_DoYouRequireSpecialAccommodations", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns only text; no choice or action is tied to the string here.
        /// </summary>
        public static string _Portal_DoYouWantToSaveChanges {
            get {
                return ResourceManager.GetString("_Portal_DoYouWantToSaveChanges", resourceCulture);
            }
        }
        
        public static string _Portal_DrivingDirection {
            get {
                return ResourceManager.GetString("_Portal_DrivingDirection", resourceCulture);
            }
        }
        
        public static string _Portal_Duetotheinformationyouprovidedtheearliestdateyoucanschedule {
            get {
                return ResourceManager.GetString("_Portal_Duetotheinformationyouprovidedtheearliestdateyoucanschedule", resourceCulture);
            }
        }
        
        /// <summary>
        /// Any check for duplicate names happens where this text is used. The getter itself only
        /// fetches the string.
        /// </summary>
        public static string _Portal_DuplicateTabNamePleaseCreateUniqueTabName {
            get {
                return ResourceManager.GetString("_Portal_DuplicateTabNamePleaseCreateUniqueTabName", resourceCulture);
            }
        }
        
        public static string _Portal_EarliestAvailability {
            get {
                return ResourceManager.GetString("_Portal_EarliestAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        /// A short key read like the rest. The Edit-prefixed properties after it are each looked up
        /// under their full names.
        /// </summary>
        public static string _Portal_Edit {
            get {
                return ResourceManager.GetString("_Portal_Edit", resourceCulture);
            }
        }
        
        public static string _Portal_EditDefaultFolder {
            get {
                return ResourceManager.GetString("_Portal_EditDefaultFolder", resourceCulture);
            }
        }
        
        public static string _Portal_EditFolder {
            get {
                return ResourceManager.GetString("_Portal_EditFolder", resourceCulture);
            }
        }
        
        public static string _Portal_EditOrder {
            get {
                return ResourceManager.GetString("_Portal_EditOrder", resourceCulture);
            }
        }
        
        public static string _Portal_EditTabs {
            get {
                return ResourceManager.GetString("_Portal_EditTabs", resourceCulture);
            }
        }
        
        public static string _Portal_ElectronicallySignedcolon {
            get {
                return ResourceManager.GetString("_Portal_ElectronicallySignedcolon", resourceCulture);
            }
        }
        
        public static string _Portal_Email {
            get {
                return ResourceManager.GetString("_Portal_Email", resourceCulture);
            }
        }
        
        public static string _Portal_EmailAddress {
            get {
                return ResourceManager.GetString("_Portal_EmailAddress", resourceCulture);
            }
        }
        
        public static string _Portal_EmailAddress0 {
            get {
                return ResourceManager.GetString("_Portal_EmailAddress0", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_Portal_EmailAddress", "...0" and "...1" are three separate entries. Reading one never
        /// falls back to another when it is missing.
        /// </summary>
        public static string _Portal_EmailAddress1 {
            get {
                return ResourceManager.GetString("_Portal_EmailAddress1", resourceCulture);
            }
        }
        
        public static string _Portal_EmailAddressAsterisks {
            get {
                return ResourceManager.GetString("_Portal_EmailAddressAsterisks", resourceCulture);
            }
        }
        
        public static string _Portal_EmailAddressCol01 {
            get {
                return ResourceManager.GetString("_Portal_EmailAddressCol01", resourceCulture);
            }
        }
        
        public static string _Portal_EmailAddressEnteredIsInvalid {
            get {
                return ResourceManager.GetString("_Portal_EmailAddressEnteredIsInvalid", resourceCulture);
            }
        }
        
        public static string _Portal_EmailAddressesDoNotMatchPleaseTryAgain {
            get {
                return ResourceManager.GetString("_Portal_EmailAddressesDoNotMatchPleaseTryAgain", resourceCulture);
            }
        }
        
        public static string _Portal_Emailaddressisrequired {
            get {
                return ResourceManager.GetString("_Portal_Emailaddressisrequired", resourceCulture);
            }
        }
        
        public static string _Portal_EmailAddressPlaceHolder {
            get {
                return ResourceManager.GetString("_Portal_EmailAddressPlaceHolder", resourceCulture);
            }
        }
        
        public static string _Portal_Emailcol0 {
            get {
                return ResourceManager.GetString("_Portal_Emailcol0", resourceCulture);
            }
        }
        
        public static string _Portal_EmailConfirmation {
            get {
                return ResourceManager.GetString("_Portal_EmailConfirmation", resourceCulture);
            }
        }
        
        public static string _Portal_EmailDoesNotMatch {
            get {
                return ResourceManager.GetString("_Portal_EmailDoesNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the stored text as is. No length value is supplied here, so whatever fills that
        /// in is the caller's job.
        /// </summary>
        public static string _Portal_Emailhasamaximumlengthof0 {
            get {
                return ResourceManager.GetString("_Portal_Emailhasamaximumlengthof0", resourceCulture);
            }
        }
        
        public static string _Portal_EmailHasBeenSentSuccessfully {
            get {
                return ResourceManager.GetString("_Portal_EmailHasBeenSentSuccessfully", resourceCulture);
            }
        }
        
        public static string _Portal_EmailIcon {
            get {
                return ResourceManager.GetString("_Portal_EmailIcon", resourceCulture);
            }
        }
        
        public static string _Portal_EmphasizeLast {
            get {
                return ResourceManager.GetString("_Portal_EmphasizeLast", resourceCulture);
            }
        }
        
        public static string _Portal_Employer {
            get {
                return ResourceManager.GetString("_Portal_Employer", resourceCulture);
            }
        }
        
        public static string _Portal_EmployerCitycolon {
            get {
                return ResourceManager.GetString("_Portal_EmployerCitycolon", resourceCulture);
            }
        }
        
        public static string _Portal_EmployerStatecolon {
            get {
                return ResourceManager.GetString("_Portal_EmployerStatecolon", resourceCulture);
            }
        }
        
        public static string _Portal_EnableAutomaticPasswordReset {
            get {
                return ResourceManager.GetString("_Portal_EnableAutomaticPasswordReset", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_Portal_EnableAutomticPasswordReset" and "_Portal_EnableAutomaticPasswordReset" above
        /// are different keys. Each property reads only the entry spelled like its own literal.
        /// </summary>
        public static string _Portal_EnableAutomticPasswordReset {
            get {
                return ResourceManager.GetString("_Portal_EnableAutomticPasswordReset", resourceCulture);
            }
        }
        
        public static string _Portal_Enabled {
            get {
                return ResourceManager.GetString("_Portal_Enabled", resourceCulture);
            }
        }
        
        public static string _Portal_EndDate {
            get {
                return ResourceManager.GetString("_Portal_EndDate", resourceCulture);
            }
        }
        
        public static string _Portal_EndTime {
            get {
                return ResourceManager.GetString("_Portal_EndTime", resourceCulture);
            }
        }
        
        public static string _Portal_EnterAUserIDThatIsUniqueToYouYouWillUseYourUserIDToAccessYourAccountEnterYourEmailAddressAnEmailWillBeSentToYourEmailAccountWithAVerificationCodeUseThisCodeToContinueSettingUpYourAccountAllFieldsAreRequired {
            get {
                // Three literals are folded into one constant key with no separators at either
                // join. Every character, including letter case, must match the resource entry
                // name.
                return ResourceManager.GetString("_Portal_EnterAUserIDThatIsUniqueToYouYouWillUseYourUserIDToAccessYourAccoun" +
                        "tEnterYourEmailAddressAnEmailWillBeSentToYourEmailAccountWithAVerificationCode" +
                        "UseThisCodeToContinueSettingUpYourAccountAllFieldsAreRequired", resourceCulture);
            }
        }
        
        public static string _Portal_EnterDecisionSupportNumberPlaceHolder {
            get {
                return ResourceManager.GetString("_Portal_EnterDecisionSupportNumberPlaceHolder", resourceCulture);
            }
        }
        
        public static string _Portal_EnterInformationForNewPateintRequiredFieldsAreIndicatedByA0 {
            get {
                return ResourceManager.GetString("_Portal_EnterInformationForNewPateintRequiredFieldsAreIndicatedByA0", resourceCulture);
            }
        }
        
        public static string _Portal_EnterNewAddress {
            get {
                return ResourceManager.GetString("_Portal_EnterNewAddress", resourceCulture);
            }
        }
        
        public static string _Portal_EnterNewZIP {
            get {
                return ResourceManager.GetString("_Portal_EnterNewZIP", resourceCulture);
            }
        }
        
        public static string _Portal_EnterPrimaryDiagnosisCodeICD10 {
            get {
                return ResourceManager.GetString("_Portal_EnterPrimaryDiagnosisCodeICD10", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_Portal_EnterThe16DigitVerificationCodeProvided" and the next key share a stem. They
        /// are still two independent lookups.
        /// </summary>
        public static string _Portal_EnterThe16DigitVerificationCodeProvided {
            get {
                return ResourceManager.GetString("_Portal_EnterThe16DigitVerificationCodeProvided", resourceCulture);
            }
        }
        
        public static string _Portal_EnterThe16DigitVerificationCodeToAccessThePortal {
            get {
                return ResourceManager.GetString("_Portal_EnterThe16DigitVerificationCodeToAccessThePortal", resourceCulture);
            }
        }
        
        public static string _Portal_EnterTheAdherenceScoreReportedByTheAUCMechanismPlaceHolder {
            get {
                return ResourceManager.GetString("_Portal_EnterTheAdherenceScoreReportedByTheAUCMechanismPlaceHolder", resourceCulture);
            }
        }
        
        public static string _Portal_EnterTheCodeProvided {
            get {
                return ResourceManager.GetString("_Portal_EnterTheCodeProvided", resourceCulture);
            }
        }
        
        public static string _Portal_Enterthepasswordprovidedtoyoubytheaccountedholder {
            get {
                return ResourceManager.GetString("_Portal_Enterthepasswordprovidedtoyoubytheaccountedholder", resourceCulture);
            }
        }
        
        public static string _Portal_EnterTheReasonForTheExamPlaceHolder {
            get {
                return ResourceManager.GetString("_Portal_EnterTheReasonForTheExamPlaceHolder", resourceCulture);
            }
        }
        
        public static string _Portal_EnterTheVerificationCodeToAccessThePortal {
            get {
                return ResourceManager.GetString("_Portal_EnterTheVerificationCodeToAccessThePortal", resourceCulture);
            }
        }
        
        public static string _Portal_EnterUniqueConsultationIdentifierPlaceHolder {
            get {
                return ResourceManager.GetString("_Portal_EnterUniqueConsultationIdentifierPlaceHolder", resourceCulture);
            }
        }
        
        public static string _Portal_EnterYourAccountsPrimaryEmailAddressAndWellSendYouAnEmail {
            get {
                return ResourceManager.GetString("_Portal_EnterYourAccountsPrimaryEmailAddressAndWellSendYouAnEmail", resourceCulture);
            }
        }
        
        public static string _Portal_EnterYourDateOfBirthToVerifyYourIdentityAndMakeSureYourAreAuthorizedToAccessThisExam {
            get {
                // The break between "Authorize" and "dToAccessThisExam" disappears at compile
                // time, leaving one key ending in "AuthorizedToAccessThisExam".
                return ResourceManager.GetString("_Portal_EnterYourDateOfBirthToVerifyYourIdentityAndMakeSureYourAreAuthorize" +
                        "dToAccessThisExam", resourceCulture);
            }
        }
        
        public static string _Portal_Enteryouremailaddress {
            get {
                return ResourceManager.GetString("_Portal_Enteryouremailaddress", resourceCulture);
            }
        }
        
        public static string _Portal_EnteryouremailAnemailwillbesenttoyouremailaccountwithaverificationcode {
            get {
                // The lowercase-heavy key is joined from two literals at "verification" + "code".
                // The entry must be named with that exact casing.
                return ResourceManager.GetString("_Portal_EnteryouremailAnemailwillbesenttoyouremailaccountwithaverification" +
                        "code", resourceCulture);
            }
        }
        
        public static string _Portal_EnterYourUserIDAndWellSendAnEmailToTheAccountsPrimaryEmailAddress {
            get {
                return ResourceManager.GetString("_Portal_EnterYourUserIDAndWellSendAnEmailToTheAccountsPrimaryEmailAddress", resourceCulture);
            }
        }
        
        public static string _Portal_EquivalentProcedure {
            get {
                return ResourceManager.GetString("_Portal_EquivalentProcedure", resourceCulture);
            }
        }
        
        /// <summary>
        /// These keys continue with a lowercase letter right after "_Portal_". Default
        /// case-sensitive matching keeps that casing significant.
        /// </summary>
        public static string _Portal_jalreVelFullViewer {
            get {
                return ResourceManager.GetString("_Portal_jalreVelFullViewer", resourceCulture);
            }
        }
        
        public static string _Portal_jalreVelFullViewerv1 {
            get {
                return ResourceManager.GetString("_Portal_jalreVelFullViewerv1", resourceCulture);
            }
        }
        
        public static string _Portal_jalreVelFullViwerDocumentation {
            get {
                return ResourceManager.GetString("_Portal_jalreVelFullViwerDocumentation", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_Portal_eRADPACSAccount" and "_Portal_eRADPACSPassword" are plain text lookups. The
        /// getters return only the resource string and read no other data.
        /// </summary>
        public static string _Portal_eRADPACSAccount {
            get {
                return ResourceManager.GetString("_Portal_eRADPACSAccount", resourceCulture);
            }
        }
        
        public static string _Portal_eRADPACSPassword {
            get {
                return ResourceManager.GetString("_Portal_eRADPACSPassword", resourceCulture);
            }
        }
        
        public static string _Portal_jalreVelPACSUserID {
            get {
                return ResourceManager.GetString("_Portal_jalreVelPACSUserID", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_Portal_jalreVelWebViewerv1" and "_Portal_jalreVelFullViewerv1" are distinct names.
        /// Each needs its own entry in every culture's resources that should translate it.
        /// </summary>
        public static string _Portal_jalreVelWebViewerv1 {
            get {
                return ResourceManager.GetString("_Portal_jalreVelWebViewerv1", resourceCulture);
            }
        }
        
        public static string _Portal_jalreVelWebViwerDocumentation {
            get {
                return ResourceManager.GetString("_Portal_jalreVelWebViwerDocumentation", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "0" sits in the middle of this key rather than at its end. It is matched literally,
        /// like every other character.
        /// </summary>
        public static string _Portal_Error0PageNotFound {
            get {
                return ResourceManager.GetString("_Portal_Error0PageNotFound", resourceCulture);
            }
        }
        
        public static string _Portal_ErrorAtLeastOneOfTheAnswersDoesntMatchOurRercords {
            get {
                return ResourceManager.GetString("_Portal_ErrorAtLeastOneOfTheAnswersDoesntMatchOurRercords", resourceCulture);
            }
        }
        
        public static string _Portal_ErrorCodeGraphic {
            get {
                return ResourceManager.GetString("_Portal_ErrorCodeGraphic", resourceCulture);
            }
        }
        
        public static string _Portal_ErrorCol {
            get {
                return ResourceManager.GetString("_Portal_ErrorCol", resourceCulture);
            }
        }
        
        public static string _Portal_ErrorInternalServerError {
            get {
                return ResourceManager.GetString("_Portal_ErrorInternalServerError", resourceCulture);
            }
        }
        
        /// <summary>
        /// If no resources for the neutral culture can be found at all, GetString throws
        /// MissingManifestResourceException instead of returning null. That failure would reach the
        /// first caller of any property here.
        /// </summary>
        public static string _Portal_ErrorLoadingPage {
            get {
                return ResourceManager.GetString("_Portal_ErrorLoadingPage", resourceCulture);
            }
        }
        
        public static string _Portal_ErrorPageTitle {
            get {
                return ResourceManager.GetString("_Portal_ErrorPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_ErrorWeDoNotHaveAnEmailAddressOnRecordForThisAccountPleaseContactUsToAddYourEmailAddress {
            get {
                // This long key is written as one literal rather than being split. The join style
                // has no effect on the lookup, only on how the source line is laid out.
                return ResourceManager.GetString("_Portal_ErrorWeDoNotHaveAnEmailAddressOnRecordForThisAccountPleaseContactUsToAddYourEmailAddress", resourceCulture);
            }
        }
        
        public static string _Portal_ErrorWereSorryForTheBrokenLink {
            get {
                return ResourceManager.GetString("_Portal_ErrorWereSorryForTheBrokenLink", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Error-prefixed keys are read exactly like the others. Nothing in these getters
        /// reacts to errors; they only supply text.
        /// </summary>
        public static string _Portal_ErrorWereSorrySomethingWentWrongAndWereWorkingOnIt {
            get {
                return ResourceManager.GetString("_Portal_ErrorWereSorrySomethingWentWrongAndWereWorkingOnIt", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this returns null if the key is missing on the whole fallback
        /// chain, so callers that format or measure the text must allow for null.
        /// </summary>
        public static string _Portal_ErrorWereSorrySomethingWentWrongTryAgain {
            get {
                return ResourceManager.GetString("_Portal_ErrorWereSorrySomethingWentWrongTryAgain", resourceCulture);
            }
        }
    }
}
