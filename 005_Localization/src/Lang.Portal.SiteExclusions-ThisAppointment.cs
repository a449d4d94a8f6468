namespace Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Lang {
        
        public static string _Portal_SiteExclusions {
            get {
                return ResourceManager.GetString("_Portal_SiteExclusions", resourceCulture);
            }
        }
        
        public static string _Portal_SiteLogo {
            get {
                return ResourceManager.GetString("_Portal_SiteLogo", resourceCulture);
            }
        }
        
        public static string _Portal_Skip {
            get {
                return ResourceManager.GetString("_Portal_Skip", resourceCulture);
            }
        }
        
        public static string _Portal_SkipContiueToLogIn {
            get {
                return ResourceManager.GetString("_Portal_SkipContiueToLogIn", resourceCulture);
            }
        }
        
        public static string _Portal_SKIPDONTREVIEWNOW {
            get {
                return ResourceManager.GetString("_Portal_SKIPDONTREVIEWNOW", resourceCulture);
            }
        }
        
        public static string _Portal_SkipToContent {
            get {
                return ResourceManager.GetString("_Portal_SkipToContent", resourceCulture);
            }
        }
        
        public static string _Portal_Someexamsrequireauthorizationfromyourinsuranceproviderpriortotheexam {
            get {
                return ResourceManager.GetString("_Portal_Someexamsrequireauthorizationfromyourinsuranceproviderpriortotheexam", resourceCulture);
            }
        }
        
        public static string _Portal_SorryanErrorOccurredWhileProcessingYourRequest {
            get {
                return ResourceManager.GetString("_Portal_SorryanErrorOccurredWhileProcessingYourRequest", resourceCulture);
            }
        }
        
        public static string _Portal_Sortby {
            get {
                return ResourceManager.GetString("_Portal_Sortby", resourceCulture);
            }
        }
        
        public static string _Portal_Sortby0 {
            get {
                return ResourceManager.GetString("_Portal_Sortby0", resourceCulture);
            }
        }
        
        public static string _Portal_SortbyReportsAndImages {
            get {
                return ResourceManager.GetString("_Portal_SortbyReportsAndImages", resourceCulture);
            }
        }
        
        public static string _Portal_SortLocationsBycolon {
            get {
                return ResourceManager.GetString("_Portal_SortLocationsBycolon", resourceCulture);
            }
        }
        
        public static string _Portal_SortOrder {
            get {
                return ResourceManager.GetString("_Portal_SortOrder", resourceCulture);
            }
        }
        
        public static string _Portal_SpecialAccommodations {
            get {
                return ResourceManager.GetString("_Portal_SpecialAccommodations", resourceCulture);
            }
        }
        
        public static string _Portal_SpecialAccommodationscol {
            get {
                return ResourceManager.GetString("_Portal_SpecialAccommodationscol", resourceCulture);
            }
        }
        
        public static string _Portal_Staff {
            get {
                return ResourceManager.GetString("_Portal_Staff", resourceCulture);
            }
        }
        
        public static string _Portal_StaffAvailableForSelectedLocations {
            get {
                return ResourceManager.GetString("_Portal_StaffAvailableForSelectedLocations", resourceCulture);
            }
        }
        
        public static string _Portal_StaffLocationExclusion {
            get {
                return ResourceManager.GetString("_Portal_StaffLocationExclusion", resourceCulture);
            }
        }
        
        public static string _Portal_StaffProvider {
            get {
                return ResourceManager.GetString("_Portal_StaffProvider", resourceCulture);
            }
        }
        
        public static string _Portal_StaffSettings {
            get {
                return ResourceManager.GetString("_Portal_StaffSettings", resourceCulture);
            }
        }
        
        public static string _Portal_StaffUser {
            get {
                return ResourceManager.GetString("_Portal_StaffUser", resourceCulture);
            }
        }
        
        public static string _Portal_StandardBlue {
            get {
                return ResourceManager.GetString("_Portal_StandardBlue", resourceCulture);
            }
        }
        
        public static string _Portal_StandardMessage {
            get {
                return ResourceManager.GetString("_Portal_StandardMessage", resourceCulture);
            }
        }
        
        public static string _Portal_Start {
            get {
                return ResourceManager.GetString("_Portal_Start", resourceCulture);
            }
        }
        
        public static string _Portal_StartampEnd {
            get {
                return ResourceManager.GetString("_Portal_StartampEnd", resourceCulture);
            }
        }
        
        public static string _Portal_StartDate {
            get {
                return ResourceManager.GetString("_Portal_StartDate", resourceCulture);
            }
        }
        
        public static string _Portal_StartMustBeBeforeTheExpiryTime {
            get {
                return ResourceManager.GetString("_Portal_StartMustBeBeforeTheExpiryTime", resourceCulture);
            }
        }
        
        public static string _Portal_StartTime {
            get {
                return ResourceManager.GetString("_Portal_StartTime", resourceCulture);
            }
        }
        
        public static string _Portal_STAT {
            get {
                return ResourceManager.GetString("_Portal_STAT", resourceCulture);
            }
        }
        
        public static string _Portal_State {
            get {
                return ResourceManager.GetString("_Portal_State", resourceCulture);
            }
        }
        
        public static string _Portal_StatReport {
            get {
                return ResourceManager.GetString("_Portal_StatReport", resourceCulture);
            }
        }
        
        public static string _Portal_Status {
            get {
                return ResourceManager.GetString("_Portal_Status", resourceCulture);
            }
        }
        
        public static string _portal_statusApproved {
            get {
                return ResourceManager.GetString("_portal_statusApproved", resourceCulture);
            }
        }
        
        public static string _Portal_StatusCompleted {
            get {
                return ResourceManager.GetString("_Portal_StatusCompleted", resourceCulture);
            }
        }
        
        public static string _Portal_StatusInProgress {
            get {
                return ResourceManager.GetString("_Portal_StatusInProgress", resourceCulture);
            }
        }
        
        public static string _Portal_StatusIsRequired {
            get {
                return ResourceManager.GetString("_Portal_StatusIsRequired", resourceCulture);
            }
        }
        
        public static string _Portal_StatusOrderSigned {
            get {
                return ResourceManager.GetString("_Portal_StatusOrderSigned", resourceCulture);
            }
        }
        
        public static string _Portal_StatusPendingApproval {
            get {
                return ResourceManager.GetString("_Portal_StatusPendingApproval", resourceCulture);
            }
        }
        
        public static string _Portal_StatusScheduled {
            get {
                return ResourceManager.GetString("_Portal_StatusScheduled", resourceCulture);
            }
        }
        
        public static string _Portal_StatusToBeScheduled {
            get {
                return ResourceManager.GetString("_Portal_StatusToBeScheduled", resourceCulture);
            }
        }
        
        public static string _Portal_SteetAddressNumberCol {
            get {
                return ResourceManager.GetString("_Portal_SteetAddressNumberCol", resourceCulture);
            }
        }
        
        public static string _Portal_Step0 {
            get {
                return ResourceManager.GetString("_Portal_Step0", resourceCulture);
            }
        }
        
        public static string _Portal_StreetNumber {
            get {
                return ResourceManager.GetString("_Portal_StreetNumber", resourceCulture);
            }
        }
        
        public static string _Portal_StudyDetailColOpenMiMViewerForStudy {
            get {
                return ResourceManager.GetString("_Portal_StudyDetailColOpenMiMViewerForStudy", resourceCulture);
            }
        }
        
        public static string _Portal_StudyDetailPrintOrder {
            get {
                return ResourceManager.GetString("_Portal_StudyDetailPrintOrder", resourceCulture);
            }
        }
        
        public static string _Portal_StudyDetailPrintReport {
            get {
                return ResourceManager.GetString("_Portal_StudyDetailPrintReport", resourceCulture);
            }
        }
        
        public static string _Portal_Subject {
            get {
                return ResourceManager.GetString("_Portal_Subject", resourceCulture);
            }
        }
        
        public static string _Portal_SubjectCol {
            get {
                return ResourceManager.GetString("_Portal_SubjectCol", resourceCulture);
            }
        }
        
        public static string _Portal_SubjectCol0 {
            get {
                return ResourceManager.GetString("_Portal_SubjectCol0", resourceCulture);
            }
        }
        
        public static string _Portal_Submit {
            get {
                return ResourceManager.GetString("_Portal_Submit", resourceCulture);
            }
        }
        
        public static string _Portal_Submittedcolon {
            get {
                return ResourceManager.GetString("_Portal_Submittedcolon", resourceCulture);
            }
        }
        
        public static string _Portal_SubscriberBirthDate {
            get {
                return ResourceManager.GetString("_Portal_SubscriberBirthDate", resourceCulture);
            }
        }
        
        public static string _Portal_SubscriberFirstName {
            get {
                return ResourceManager.GetString("_Portal_SubscriberFirstName", resourceCulture);
            }
        }
        
        public static string _Portal_SubscriberLastName {
            get {
                return ResourceManager.GetString("_Portal_SubscriberLastName", resourceCulture);
            }
        }
        
        public static string _Portal_SubscriberRelation {
            get {
                return ResourceManager.GetString("_Portal_SubscriberRelation", resourceCulture);
            }
        }
        
        public static string _Portal_SuccessExplanation {
            get {
                return ResourceManager.GetString("_Portal_SuccessExplanation", resourceCulture);
            }
        }
        
        public static string _Portal_SuccessfullySaved {
            get {
                return ResourceManager.GetString("_Portal_SuccessfullySaved", resourceCulture);
            }
        }
        
        public static string _Portal_Suffix {
            get {
                return ResourceManager.GetString("_Portal_Suffix", resourceCulture);
            }
        }
        
        public static string _Portal_SwitchToFullViewer {
            get {
                return ResourceManager.GetString("_Portal_SwitchToFullViewer", resourceCulture);
            }
        }
        
        public static string _Portal_SwitchToWebViewer {
            get {
                return ResourceManager.GetString("_Portal_SwitchToWebViewer", resourceCulture);
            }
        }
        
        public static string _Portal_SysCacheInfo {
            get {
                return ResourceManager.GetString("_Portal_SysCacheInfo", resourceCulture);
            }
        }
        
        public static string _Portal_SysCacheInfoPageTitle {
            get {
                return ResourceManager.GetString("_Portal_SysCacheInfoPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_SysMessages {
            get {
                return ResourceManager.GetString("_Portal_SysMessages", resourceCulture);
            }
        }
        
        public static string _Portal_SystemConfig {
            get {
                return ResourceManager.GetString("_Portal_SystemConfig", resourceCulture);
            }
        }
        
        public static string _Portal_Tab {
            get {
                return ResourceManager.GetString("_Portal_Tab", resourceCulture);
            }
        }
        
        public static string _Portal_TabCriteriaHasBeenDeleted {
            get {
                return ResourceManager.GetString("_Portal_TabCriteriaHasBeenDeleted", resourceCulture);
            }
        }
        
        public static string _Portal_TabCriteriaHasBeenUpadated {
            get {
                return ResourceManager.GetString("_Portal_TabCriteriaHasBeenUpadated", resourceCulture);
            }
        }
        
        public static string _Portal_TabName {
            get {
                return ResourceManager.GetString("_Portal_TabName", resourceCulture);
            }
        }
        
        public static string _Portal_TabResultLoading {
            get {
                return ResourceManager.GetString("_Portal_TabResultLoading", resourceCulture);
            }
        }
        
        public static string _Portal_TabSettings {
            get {
                return ResourceManager.GetString("_Portal_TabSettings", resourceCulture);
            }
        }
        
        public static string _Portal_TeachingToolAlreadyInUse {
            get {
                return ResourceManager.GetString("_Portal_TeachingToolAlreadyInUse", resourceCulture);
            }
        }
        
        public static string _Portal_TechnicalAssistance {
            get {
                return ResourceManager.GetString("_Portal_TechnicalAssistance", resourceCulture);
            }
        }
        
        public static string _Portal_TelCol0 {
            get {
                return ResourceManager.GetString("_Portal_TelCol0", resourceCulture);
            }
        }
        
        public static string _Portal_Tellusaboutyourself {
            get {
                return ResourceManager.GetString("_Portal_Tellusaboutyourself", resourceCulture);
            }
        }
        
        public static string _Portal_TermsAndConditions {
            get {
                return ResourceManager.GetString("_Portal_TermsAndConditions", resourceCulture);
            }
        }
        
        public static string _Portal_TertiaryInsurance {
            get {
                return ResourceManager.GetString("_Portal_TertiaryInsurance", resourceCulture);
            }
        }
        
        public static string _Portal_Text {
            get {
                return ResourceManager.GetString("_Portal_Text", resourceCulture);
            }
        }
        
        public static string _Portal_TextMessageConfirmation {
            get {
                return ResourceManager.GetString("_Portal_TextMessageConfirmation", resourceCulture);
            }
        }
        
        public static string _Portal_TextMessageIcon {
            get {
                return ResourceManager.GetString("_Portal_TextMessageIcon", resourceCulture);
            }
        }
        
        public static string _Portal_TextShouldBeLessThan1000Characters {
            get {
                return ResourceManager.GetString("_Portal_TextShouldBeLessThan1000Characters", resourceCulture);
            }
        }
        
        public static string _Portal_ThankYouForChoosing0 {
            get {
                return ResourceManager.GetString("_Portal_ThankYouForChoosing0", resourceCulture);
            }
        }
        
        public static string _Portal_ThankYouForChoosing0YouHaveBeenScheduledForTheFollowingExam {
            get {
                return ResourceManager.GetString("_Portal_ThankYouForChoosing0YouHaveBeenScheduledForTheFollowingExam", resourceCulture);
            }
        }
        
        public static string _Portal_ThankYouForMakingAnAppointment {
            get {
                return ResourceManager.GetString("_Portal_ThankYouForMakingAnAppointment", resourceCulture);
            }
        }
        
        public static string _Portal_ThankyouMessagehasbeensent {
            get {
                return ResourceManager.GetString("_Portal_ThankyouMessagehasbeensent", resourceCulture);
            }
        }
        
        public static string _Portal_ThankYouTheOrderHasBeenSentToTheOrderingProviderForReviewAndApproval {
            get {
                return ResourceManager.GetString("_Portal_ThankYouTheOrderHasBeenSentToTheOrderingProviderForReviewAndApproval", resourceCulture);
            }
        }
        
        public static string _Portal_ThankYouThisAppointmentHasBeenSuccessfullyRescheduled {
            get {
                return ResourceManager.GetString("_Portal_ThankYouThisAppointmentHasBeenSuccessfullyRescheduled", resourceCulture);
            }
        }
        
        public static string _Portal_ThankYouYourCCDAhasbeensentto0 {
            get {
                return ResourceManager.GetString("_Portal_ThankYouYourCCDAhasbeensentto0", resourceCulture);
            }
        }
        
        public static string _Portal_ThankYouYourmessagehasbeensecurelysent {
            get {
                return ResourceManager.GetString("_Portal_ThankYouYourmessagehasbeensecurelysent", resourceCulture);
            }
        }
        
        public static string _Portal_ThatAuthorizationCodeCouldNotBeFoundPleaseTryAgain {
            get {
                return ResourceManager.GetString("_Portal_ThatAuthorizationCodeCouldNotBeFoundPleaseTryAgain", resourceCulture);
            }
        }
        
        public static string _Portal_ThatVerificationCodeDoesntMatch {
            get {
                return ResourceManager.GetString("_Portal_ThatVerificationCodeDoesntMatch", resourceCulture);
            }
        }
        
        public static string _Portal_The0fieldisrequired {
            get {
                return ResourceManager.GetString("_Portal_The0fieldisrequired", resourceCulture);
            }
        }
        
        public static string _Portal_The0FieldWasInvalid {
            get {
                return ResourceManager.GetString("_Portal_The0FieldWasInvalid", resourceCulture);
            }
        }
        
        public static string _Portal_TheAccountHasBeenDisabled {
            get {
                return ResourceManager.GetString("_Portal_TheAccountHasBeenDisabled", resourceCulture);
            }
        }
        
        public static string _Portal_TheAnswersDontMatchYourAccountSettingsPleaseTryAgain {
            get {
                return ResourceManager.GetString("_Portal_TheAnswersDontMatchYourAccountSettingsPleaseTryAgain", resourceCulture);
            }
        }
        
        public static string _Portal_TheAppointmentHasBeenSuccessfullyCancelled {
            get {
                return ResourceManager.GetString("_Portal_TheAppointmentHasBeenSuccessfullyCancelled", resourceCulture);
            }
        }
        
        public static string _Portal_TheCancelReasonIsRequired {
            get {
                return ResourceManager.GetString("_Portal_TheCancelReasonIsRequired", resourceCulture);
            }
        }
        
        public static string _Portal_TheCCDAdocumenthasbeenupdated {
            get {
                return ResourceManager.GetString("_Portal_TheCCDAdocumenthasbeenupdated", resourceCulture);
            }
        }
        
        public static string _Portal_TheCredentialsDoToMatchTheExpectedProvider0 {
            get {
                return ResourceManager.GetString("_Portal_TheCredentialsDoToMatchTheExpectedProvider0", resourceCulture);
            }
        }
        
        public static string _Portal_Theearliestdateyoucanscheduleanexamis0 {
            get {
                return ResourceManager.GetString("_Portal_Theearliestdateyoucanscheduleanexamis0", resourceCulture);
            }
        }
        
        public static string _Portal_TheEmailFieldIsRequired {
            get {
                return ResourceManager.GetString("_Portal_TheEmailFieldIsRequired", resourceCulture);
            }
        }
        
        public static string _Portal_TheEmailsDoNotMatch {
            get {
                return ResourceManager.GetString("_Portal_TheEmailsDoNotMatch", resourceCulture);
            }
        }
        
        public static string _Portal_TheeRADFullViewerIsaFullFeaturedApplicationThatDisplaysDiagnosticQualityDICOMMedicalImages {
            get {
                return ResourceManager.GetString("_Portal_TheeRADFullViewerIsaFullFeaturedApplicationThatDisplaysDiagnosticQualityDICOMMedicalImages", resourceCulture);
            }
        }
        
        public static string _Portal_Theestimatedamountforthisexamis {
            get {
                return ResourceManager.GetString("_Portal_Theestimatedamountforthisexamis", resourceCulture);
            }
        }
        
        public static string _Portal_TheExamHasBeenAddedToTheSelectedFolder {
            get {
                return ResourceManager.GetString("_Portal_TheExamHasBeenAddedToTheSelectedFolder", resourceCulture);
            }
        }
        
        public static string _Portal_TheExamHasBeenRemovedFromTheSelectedFolder {
            get {
                return ResourceManager.GetString("_Portal_TheExamHasBeenRemovedFromTheSelectedFolder", resourceCulture);
            }
        }
        
        public static string _Portal_TheFileIsTooLargeMaxSizeAllowedForAnUploadIs0MB {
            get {
                return ResourceManager.GetString("_Portal_TheFileIsTooLargeMaxSizeAllowedForAnUploadIs0MB", resourceCulture);
            }
        }
        
        public static string _Portal_TheFirstNameFieldIsRequired {
            get {
                return ResourceManager.GetString("_Portal_TheFirstNameFieldIsRequired", resourceCulture);
            }
        }
        
        public static string _Portal_Thefollowingerrorsmustbecorrected {
            get {
                return ResourceManager.GetString("_Portal_Thefollowingerrorsmustbecorrected", resourceCulture);
            }
        }
        
        public static string _Portal_TheformcouldnotbesavedPleasechecktheformfieldsforerrors {
            get {
                return ResourceManager.GetString("_Portal_TheformcouldnotbesavedPleasechecktheformfieldsforerrors", resourceCulture);
            }
        }
        
        public static string _Portal_TheImageAccessRequestHasBeenSubmitted {
            get {
                return ResourceManager.GetString("_Portal_TheImageAccessRequestHasBeenSubmitted", resourceCulture);
            }
        }
        
        public static string _Portal_TheInsurancePolicyIsNotListed {
            get {
                return ResourceManager.GetString("_Portal_TheInsurancePolicyIsNotListed", resourceCulture);
            }
        }
        
        public static string _Portal_TheInviteHasBeenCreated {
            get {
                return ResourceManager.GetString("_Portal_TheInviteHasBeenCreated", resourceCulture);
            }
        }
        
        public static string _Portal_TheInviteHasBeenSaved {
            get {
                return ResourceManager.GetString("_Portal_TheInviteHasBeenSaved", resourceCulture);
            }
        }
        
        public static string _Portal_TheInviteHasBeenSent {
            get {
                return ResourceManager.GetString("_Portal_TheInviteHasBeenSent", resourceCulture);
            }
        }
        
        public static string _Portal_TheIsMobileFieldisRequired {
            get {
                return ResourceManager.GetString("_Portal_TheIsMobileFieldisRequired", resourceCulture);
            }
        }
        
        public static string _Portal_Themessagewssuccessfullysent {
            get {
                return ResourceManager.GetString("_Portal_Themessagewssuccessfullysent", resourceCulture);
            }
        }
        
        public static string _Portal_TheOrderHasBeenApprovedAndSentThankYouForYourOrder {
            get {
                return ResourceManager.GetString("_Portal_TheOrderHasBeenApprovedAndSentThankYouForYourOrder", resourceCulture);
            }
        }
        
        public static string _Portal_TheOrderHasBeenSentToTheOrderingProviderForReviewAndApproval {
            get {
                return ResourceManager.GetString("_Portal_TheOrderHasBeenSentToTheOrderingProviderForReviewAndApproval", resourceCulture);
            }
        }
        
        public static string _Portal_TheOrderHasBeenSuccessfullyCancelled {
            get {
                return ResourceManager.GetString("_Portal_TheOrderHasBeenSuccessfullyCancelled", resourceCulture);
            }
        }
        
        public static string _Portal_ThePasswordsDoNotMatch {
            get {
                return ResourceManager.GetString("_Portal_ThePasswordsDoNotMatch", resourceCulture);
            }
        }
        
        public static string _Portal_ThePatientIsAbleToCreateAnAccountNow {
            get {
                return ResourceManager.GetString("_Portal_ThePatientIsAbleToCreateAnAccountNow", resourceCulture);
            }
        }
        
        public static string _Portal_ThePhoneFieldIsRequired {
            get {
                return ResourceManager.GetString("_Portal_ThePhoneFieldIsRequired", resourceCulture);
            }
        }
        
        public static string _Portal_ThePhoneNumbersDoNotMatch {
            get {
                return ResourceManager.GetString("_Portal_ThePhoneNumbersDoNotMatch", resourceCulture);
            }
        }
        
        public static string _Portal_ThePolicyNameFieldIsRequired {
            get {
                return ResourceManager.GetString("_Portal_ThePolicyNameFieldIsRequired", resourceCulture);
            }
        }
        
        public static string _Portal_ThePolicyNumberFieldIsRequired {
            get {
                return ResourceManager.GetString("_Portal_ThePolicyNumberFieldIsRequired", resourceCulture);
            }
        }
        
        public static string _Portal_ThePortalAccountForThisPatientHasBeenDisabled {
            get {
                return ResourceManager.GetString("_Portal_ThePortalAccountForThisPatientHasBeenDisabled", resourceCulture);
            }
        }
        
        public static string _Portal_TherearecurrentlynoFailedattemptsforthisICode {
            get {
                return ResourceManager.GetString("_Portal_TherearecurrentlynoFailedattemptsforthisICode", resourceCulture);
            }
        }
        
        public static string _Portal_Therearecurrentlynorowstodisplay {
            get {
                return ResourceManager.GetString("_Portal_Therearecurrentlynorowstodisplay", resourceCulture);
            }
        }
        
        public static string _Portal_ThereAreMoreThan0RowsAvailable {
            get {
                return ResourceManager.GetString("_Portal_ThereAreMoreThan0RowsAvailable", resourceCulture);
            }
        }
        
        public static string _Portal_ThereAreMoreThat0MessagesWouldYouLikeTo1 {
            get {
                return ResourceManager.GetString("_Portal_ThereAreMoreThat0MessagesWouldYouLikeTo1", resourceCulture);
            }
        }
        
        public static string _Portal_Therearenoavailabletimeslotsforyourappointmentinthenext0days {
            get {
                return ResourceManager.GetString("_Portal_Therearenoavailabletimeslotsforyourappointmentinthenext0days", resourceCulture);
            }
        }
        
        public static string _Portal_Therearenoavailabletimeslotsforyourappointmentinthenext0daysThatMatchSelectedSearchAndProviderPreferences {
            get {
                return ResourceManager.GetString("_Portal_Therearenoavailabletimeslotsforyourappointmentinthenext0daysThatMatchSelectedSearchAndProviderPreferences", resourceCulture);
            }
        }
        
        public static string _Portal_ThereAreNoExamsInThisFolder {
            get {
                return ResourceManager.GetString("_Portal_ThereAreNoExamsInThisFolder", resourceCulture);
            }
        }
        
        public static string _Portal_ThereAreNoExamsInYourFolder {
            get {
                return ResourceManager.GetString("_Portal_ThereAreNoExamsInYourFolder", resourceCulture);
            }
        }
        
        public static string _Portal_Therearenopatientsfound {
            get {
                return ResourceManager.GetString("_Portal_Therearenopatientsfound", resourceCulture);
            }
        }
        
        public static string _Portal_Therearenopendingappointments {
            get {
                return ResourceManager.GetString("_Portal_Therearenopendingappointments", resourceCulture);
            }
        }
        
        public static string _Portal_Therearenoprovidersfound {
            get {
                return ResourceManager.GetString("_Portal_Therearenoprovidersfound", resourceCulture);
            }
        }
        
        public static string _Portal_ThereAreNoRecordsThatMatchedTheCurrentFilterSettings {
            get {
                return ResourceManager.GetString("_Portal_ThereAreNoRecordsThatMatchedTheCurrentFilterSettings", resourceCulture);
            }
        }
        
        public static string _Portal_ThereAreNoRecordsThatMatchedYourSearch_PleaseContactTheWebTeam0 {
            get {
                return ResourceManager.GetString("_Portal_ThereAreNoRecordsThatMatchedYourSearch_PleaseContactTheWebTeam0", resourceCulture);
            }
        }
        
        public static string _Portal_Therearenoresultsfor0 {
            get {
                return ResourceManager.GetString("_Portal_Therearenoresultsfor0", resourceCulture);
            }
        }
        
        public static string _Portal_ThereAreNoStudiesToDisplayFor0 {
            get {
                return ResourceManager.GetString("_Portal_ThereAreNoStudiesToDisplayFor0", resourceCulture);
            }
        }
        
        public static string _Portal_Thereareunsavedchanges {
            get {
                return ResourceManager.GetString("_Portal_Thereareunsavedchanges", resourceCulture);
            }
        }
        
        public static string _Portal_ThereIsAProblemDisplayingThisPagePortalConfigurationErrorHasBeenLoggedPleaseContactTheWebTeam0ToReportTheProblem {
            get {
                return ResourceManager.GetString("_Portal_ThereIsAProblemDisplayingThisPagePortalConfigurationErrorHasBeenLoggedPleaseContactTheWebTeam0ToReportTheProblem", resourceCulture);
            }
        }
        
        public static string _Portal_TheRequestedFormWasNotFound {
            get {
                return ResourceManager.GetString("_Portal_TheRequestedFormWasNotFound", resourceCulture);
            }
        }
        
        public static string _Portal_ThereWasaCommunicationIssueWithTheServerPleaseHoldOffOnAnySaves {
            get {
                return ResourceManager.GetString("_Portal_ThereWasaCommunicationIssueWithTheServerPleaseHoldOffOnAnySaves", resourceCulture);
            }
        }
        
        public static string _Portal_TherewasanissueloadingtheConfiguredHomeTabs {
            get {
                return ResourceManager.GetString("_Portal_TherewasanissueloadingtheConfiguredHomeTabs", resourceCulture);
            }
        }
        
        public static string _Portal_TherewasanissueloadingtheConfiguredOrderTabs {
            get {
                return ResourceManager.GetString("_Portal_TherewasanissueloadingtheConfiguredOrderTabs", resourceCulture);
            }
        }
        
        public static string _Portal_Therewasanissueloadingthepage {
            get {
                return ResourceManager.GetString("_Portal_Therewasanissueloadingthepage", resourceCulture);
            }
        }
        
        public static string _Portal_Therewasanissueresendingthevalidationcode {
            get {
                return ResourceManager.GetString("_Portal_Therewasanissueresendingthevalidationcode", resourceCulture);
            }
        }
        
        public static string _Portal_ThereWasAnIssueSendingYourAppointmentConfirmation {
            get {
                return ResourceManager.GetString("_Portal_ThereWasAnIssueSendingYourAppointmentConfirmation", resourceCulture);
            }
        }
        
        public static string _Portal_ThereWasAnUnexpectedError {
            get {
                return ResourceManager.GetString("_Portal_ThereWasAnUnexpectedError", resourceCulture);
            }
        }
        
        public static string _Portal_ThereWasAProblemCancellingTheAppointmentPleaseTryAgainLater {
            get {
                return ResourceManager.GetString("_Portal_ThereWasAProblemCancellingTheAppointmentPleaseTryAgainLater", resourceCulture);
            }
        }
        
        public static string _Portal_ThereWasAProblemSearchForYourRecord {
            get {
                return ResourceManager.GetString("_Portal_ThereWasAProblemSearchForYourRecord", resourceCulture);
            }
        }
        
        public static string _Portal_ThereWasAProblemUserIsNotConfiguredWithAnyValidReferringPhysician {
            get {
                return ResourceManager.GetString("_Portal_ThereWasAProblemUserIsNotConfiguredWithAnyValidReferringPhysician", resourceCulture);
            }
        }
        
        public static string _Portal_Therewasaproblemwithsavingthedata {
            get {
                return ResourceManager.GetString("_Portal_Therewasaproblemwithsavingthedata", resourceCulture);
            }
        }
        
        public static string _Portal_TheSelectPreferredLocationFieldIsRequired {
            get {
                return ResourceManager.GetString("_Portal_TheSelectPreferredLocationFieldIsRequired", resourceCulture);
            }
        }
        
        public static string _Portal_TheSystemIsUnableToProcessTheRequest0 {
            get {
                return ResourceManager.GetString("_Portal_TheSystemIsUnableToProcessTheRequest0", resourceCulture);
            }
        }
        
        public static string _Portal_TheTabSuccessfullyRestored {
            get {
                return ResourceManager.GetString("_Portal_TheTabSuccessfullyRestored", resourceCulture);
            }
        }
        
        public static string _Portal_Thevalidationcodehassuccessfullyresent {
            get {
                return ResourceManager.GetString("_Portal_Thevalidationcodehassuccessfullyresent", resourceCulture);
            }
        }
        
        public static string _Portal_TheValueForPortalSessionPersonalUserExperiencePracticeCodeis0 {
            get {
                return ResourceManager.GetString("_Portal_TheValueForPortalSessionPersonalUserExperiencePracticeCodeis0", resourceCulture);
            }
        }
        
        public static string _Portal_TheValueForPortalSessionPersonalUserExperiencePracticeCodeisNull {
            get {
                return ResourceManager.GetString("_Portal_TheValueForPortalSessionPersonalUserExperiencePracticeCodeisNull", resourceCulture);
            }
        }
        
        public static string _Portal_TheWebTeamWillRetrieveTheImagesForTheExamShownAboveYouWillBeAlertedAsSoonAsTheyAreAvailableWithinThePortalTypicallyWithin2BusinessHours {
            get {
                return ResourceManager.GetString("_Portal_TheWebTeamWillRetrieveTheImagesForTheExamShownAboveYouWillBeAlertedAsSoonAsTheyAreAvailableWithinThePortalTypicallyWithin2BusinessHours", resourceCulture);
            }
        }
        
        public static string _Portal_ThisaccountcantbeaccessedPleaseGetHelpforAssistance {
            get {
                return ResourceManager.GetString("_Portal_ThisaccountcantbeaccessedPleaseGetHelpforAssistance", resourceCulture);
            }
        }
        
        public static string _Portal_ThisaccountcantbecreatedPleaseGetHelpforAssistance {
            get {
                return ResourceManager.GetString("_Portal_ThisaccountcantbecreatedPleaseGetHelpforAssistance", resourceCulture);
            }
        }
        
        public static string _Portal_ThisAccountHasAlreadyBeenMigrated {
            get {
                return ResourceManager.GetString("_Portal_ThisAccountHasAlreadyBeenMigrated", resourceCulture);
            }
        }
        
        public static string _Portal_ThisAppointmentCantBeRescheduledOrCanceledOnlinePleaseContactUs {
            get {
                return ResourceManager.GetString("_Portal_ThisAppointmentCantBeRescheduledOrCanceledOnlinePleaseContactUs", resourceCulture);
            }
        }
    }
}
