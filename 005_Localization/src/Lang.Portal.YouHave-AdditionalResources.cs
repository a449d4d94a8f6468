#pragma warning disable 1591

namespace Localization {
    public partial class Lang {
        public static string _Portal_YouHaveBeenProvidedAuthorizedAccessToAnAccountOnConnectToAccessThisAccountPlease0AndWnterTheVerificationCodeBelow {
            get {
                return ResourceManager.GetString("_Portal_YouHaveBeenProvidedAuthorizedAccessToAnAccountOnConnectToAccessThisAccountPleas" +
                        "e0AndWnterTheVerificationCodeBelow", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveBeenScheduledForTheFollowingExam {
            get {
                return ResourceManager.GetString("_Portal_YouHaveBeenScheduledForTheFollowingExam", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveBeenScheduledForTheFollowingExams {
            get {
                return ResourceManager.GetString("_Portal_YouHaveBeenScheduledForTheFollowingExams", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveNotBeenDesignatedToSubmitOrdersOnBehalfOfThisProviderYouCanCreateTheOrderAndForwardItToTheProviderForReviewAndApproval {
            get {
                return ResourceManager.GetString("_Portal_YouHaveNotBeenDesignatedToSubmitOrdersOnBehalfOfThisProviderYouCanCreateTheOrd" +
                        "erAndForwardItToTheProviderForReviewAndApproval", resourceCulture);
            }
        }
        
        public static string _Portal_YouHavePendingApprovalNotification01 {
            get {
                return ResourceManager.GetString("_Portal_YouHavePendingApprovalNotification01", resourceCulture);
            }
        }
        
        public static string _Portal_YouHavePendingApprovalNotificationByOrderingProviders01 {
            get {
                return ResourceManager.GetString("_Portal_YouHavePendingApprovalNotificationByOrderingProviders01", resourceCulture);
            }
        }
        
        public static string _Portal_Youhavereachedthemaximumnumberofexamsthatcanbescheduledonline {
            get {
                return ResourceManager.GetString("_Portal_Youhavereachedthemaximumnumberofexamsthatcanbescheduledonline", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveSelectedToDisplayZeroReturnedResultsToChangeTheNumberOfRowsDisplayedGoToAccountPageAndChangeSettingsForThisTab {
            get {
                return ResourceManager.GetString("_Portal_YouHaveSelectedToDisplayZeroReturnedResultsToChangeTheNumberOfRowsDisplayedGo" +
                        "ToAccountPageAndChangeSettingsForThisTab", resourceCulture);
            }
        }
        
        public static string _Portal_YoullReceiveTestingStreamingSocketMessageOnAnOtherwiseBlankPageCloseThePage {
            get {
                return ResourceManager.GetString("_Portal_YoullReceiveTestingStreamingSocketMessageOnAnOtherwiseBlankPageCloseThePage", resourceCulture);
            }
        }
        
        public static string _Portal_YouMayContinueToCreateThisOrderButItCannotBeSchedulUntilInsuranceAuthorizationIsObtained {
            get {
                return ResourceManager.GetString("_Portal_YouMayContinueToCreateThisOrderButItCannotBeSchedulUntilInsuranceAuthorizatio" +
                        "nIsObtained", resourceCulture);
            }
        }
        
        public static string _Portal_YouMustHaveAdministrativeRightsToThisPCToInstallTheSoftwareMustInstallTheFullViewerOnEachPCThatYouViewImagesFromPortal {
            get {
                return ResourceManager.GetString("_Portal_YouMustHaveAdministrativeRightsToThisPCToInstallTheSoftwareMustInstallTheFull" +
                        "ViewerOnEachPCThatYouViewImagesFromPortal", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountHasBeenActivatedIfYouDidNotInitiateThisActivityPleaseContactTheWebTeamImmediately {
            get {
                return ResourceManager.GetString("_Portal_YourAccountHasBeenActivatedIfYouDidNotInitiateThisActivityPleaseContactTheWebT" +
                        "eamImmediately", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountHasBeenActivatedIfYouFidNotInitiateThisActivityPlease0Immediately {
            get {
                return ResourceManager.GetString("_Portal_YourAccountHasBeenActivatedIfYouFidNotInitiateThisActivityPlease0Immediately", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountHasBeenDisabledIfYouDidNotInitiateThisActivityPlease0Immediately {
            get {
                return ResourceManager.GetString("_Portal_YourAccountHasBeenDisabledIfYouDidNotInitiateThisActivityPlease0Immediately", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountHasBeenDisabledIfYouDidNotInitiateThisActivityPleaseAontactTtheWebTeamImmediately {
            get {
                return ResourceManager.GetString("_Portal_YourAccountHasBeenDisabledIfYouDidNotInitiateThisActivityPleaseAontactTtheWebTe" +
                        "amImmediately", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountHasBeenLockedBecauseOfUnsuccessfulLoginAttemptsUsingAnInvalidPasswordIfYouDidNotInitiateThisActivityPlease0ImmediatelyYouCanUnlockYourAccountByResettingYourPassword {
            get {
                return ResourceManager.GetString("_Portal_YourAccountHasBeenLockedBecauseOfUnsuccessfulLoginAttemptsUsingAnInvalidPasswo" +
                        "rdIfYouDidNotInitiateThisActivityPlease0ImmediatelyYouCanUnlockYourAccountByReset" +
                        "tingYourPassword", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountHasBeenLockedBecauseOfUnsuccessfulLoginAttemptsUsingAnInvalidPasswordIfYouDidNotInitiateThisActivityPleaseContactTheWebTeamImmediatelyYouCanUnlockYourAccountByResettingYourPassword {
            get {
                return ResourceManager.GetString("_Portal_YourAccountHasBeenLockedBecauseOfUnsuccessfulLoginAttemptsUsingAnInvalidPasswo" +
                        "rdIfYouDidNotInitiateThisActivityPleaseContactTheWebTeamImmediatelyYouCanUnloc" +
                        "kYourAccountByResettingYourPassword", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountHasBeenRecentlyUpdatedIfYouDidNotInitiateThisActivityPlease0Immediately {
            get {
                return ResourceManager.GetString("_Portal_YourAccountHasBeenRecentlyUpdatedIfYouDidNotInitiateThisActivityPlease0Immedia" +
                        "tely", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountHasBeenRecentlyUpdatedIfYouDidNotInitiateThisActivityPleaseContactTheWebTeamImmediately {
            get {
                return ResourceManager.GetString("_Portal_YourAccountHasBeenRecentlyUpdatedIfYouDidNotInitiateThisActivityPleaseContactT" +
                        "heWebTeamImmediately", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountHasBeenRemovedIfYouDidNotInitiateThisActivityPlease0Immediately {
            get {
                return ResourceManager.GetString("_Portal_YourAccountHasBeenRemovedIfYouDidNotInitiateThisActivityPlease0Immediately", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountHasBeenRemovedIfYouDidNotInitiateThisActivityPleaseContactTheWebTeamImmediately {
            get {
                return ResourceManager.GetString("_Portal_YourAccountHasBeenRemovedIfYouDidNotInitiateThisActivityPleaseContactTheWebTea" +
                        "mImmediately", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountHasBeenSuccesfullyMigratedToTheNewConnectClickCONTINUEToLogIntoConnectPleaseRememberToBookmarkTheNewLoginPageForQuickAndConvenientAccessInTheFuture {
            get {
                return ResourceManager.GetString("_Portal_YourAccountHasBeenSuccesfullyMigratedToTheNewConnectClickCONTINUEToLogIntoConne" +
                        "ctPleaseRememberToBookmarkTheNewLoginPageForQuickAndConvenientAccessInTheFuture", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountPasswordHasBeenResetIfYouDidNotInitiateThisActivityPlease0Immediately {
            get {
                return ResourceManager.GetString("_Portal_YourAccountPasswordHasBeenResetIfYouDidNotInitiateThisActivityPlease0Immediatel" +
                        "y", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountPasswordHasBeenResetIfYouDidNotInitiateThisActivityPleaseContactTheWebTeamImmediately {
            get {
                return ResourceManager.GetString("_Portal_YourAccountPasswordHasBeenResetIfYouDidNotInitiateThisActivityPleaseContactTheWe" +
                        "bTeamImmediately", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountRequestHasBeenSubmittedWeWillBeInContactWithYou {
            get {
                return ResourceManager.GetString("_Portal_YourAccountRequestHasBeenSubmittedWeWillBeInContactWithYou", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountSecurityIsImportantToUsPleaseAnswerYourSecurityQuestionsToRecoverYourUserID {
            get {
                return ResourceManager.GetString("_Portal_YourAccountSecurityIsImportantToUsPleaseAnswerYourSecurityQuestionsToRecoverYou" +
                        "rUserID", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountSecurityIsImportantToUsPleaseAnswerYourSecurityQuestionsToResetYourPassword {
            get {
                return ResourceManager.GetString("_Portal_YourAccountSecurityIsImportantToUsPleaseAnswerYourSecurityQuestionsToResetYour" +
                        "Password", resourceCulture);
            }
        }
        
        public static string _Portal_YourAccountSecurityIsImportantToUsRecoveryProcessNotCompletedPleaseUseGetHelp {
            get {
                return ResourceManager.GetString("_Portal_YourAccountSecurityIsImportantToUsRecoveryProcessNotCompletedPleaseUseGetHelp", resourceCulture);
            }
        }
        
        public static string _Portal_YouraccountsecurityisimportanttousSelectthreepersonalsecurityquestionsandanswereachquestion {
            get {
                return ResourceManager.GetString("_Portal_YouraccountsecurityisimportanttousSelectthreepersonalsecurityquestionsandanswe" +
                        "reachquestion", resourceCulture);
            }
        }
        
        public static string _Portal_YourAppointmentConfirmationHasBeenEmailedTo0 {
            get {
                return ResourceManager.GetString("_Portal_YourAppointmentConfirmationHasBeenEmailedTo0", resourceCulture);
            }
        }
        
        public static string _Portal_YourAppointmentConfirmationHasBeenTextedTo0 {
            get {
                return ResourceManager.GetString("_Portal_YourAppointmentConfirmationHasBeenTextedTo0", resourceCulture);
            }
        }
        
        public static string _Portal_YourappointmentwillnotberescheduledTheoriginalappointmentdateandtimewillremainthesame {
            get {
                return ResourceManager.GetString("_Portal_YourappointmentwillnotberescheduledTheoriginalappointmentdateandtimewillremain" +
                        "thesame", resourceCulture);
            }
        }
        
        public static string _Portal_Yourappointmentwillnotbesaved {
            get {
                return ResourceManager.GetString("_Portal_Yourappointmentwillnotbesaved", resourceCulture);
            }
        }
        
        public static string _Portal_YourAttachmentHaveBeenUploadedButFailedToReload {
            get {
                return ResourceManager.GetString("_Portal_YourAttachmentHaveBeenUploadedButFailedToReload", resourceCulture);
            }
        }
        
        public static string _Portal_YourChangesHaveNotBeenSaved {
            get {
                return ResourceManager.GetString("_Portal_YourChangesHaveNotBeenSaved", resourceCulture);
            }
        }
        
        public static string _Portal_YourConfirmationNumberIs {
            get {
                return ResourceManager.GetString("_Portal_YourConfirmationNumberIs", resourceCulture);
            }
        }
        
        public static string _Portal_YoureDone {
            get {
                return ResourceManager.GetString("_Portal_YoureDone", resourceCulture);
            }
        }
        
        public static string _Portal_YourExamMayRequireAPrescriptionOurStaffWillContactYourPhysiciansOfficeToObtainOneIfRequired {
            get {
                return ResourceManager.GetString("_Portal_YourExamMayRequireAPrescriptionOurStaffWillContactYourPhysiciansOfficeToObtainO" +
                        "neIfRequired", resourceCulture);
            }
        }
        
        public static string _Portal_YourFolderHasBeenDeleted {
            get {
                return ResourceManager.GetString("_Portal_YourFolderHasBeenDeleted", resourceCulture);
            }
        }
        
        public static string _Portal_YourFolderHasBeenUpdatedSuccessfully {
            get {
                return ResourceManager.GetString("_Portal_YourFolderHasBeenUpdatedSuccessfully", resourceCulture);
            }
        }
        
        public static string _Portal_Yourhealthcareproviderhasorderedaradiologyexamforyou {
            get {
                return ResourceManager.GetString("_Portal_Yourhealthcareproviderhasorderedaradiologyexamforyou", resourceCulture);
            }
        }
        
        public static string _Portal_YourICodeIs0 {
            get {
                return ResourceManager.GetString("_Portal_YourICodeIs0", resourceCulture);
            }
        }
        
        public static string _Portal_YourImageAccessRequestIsStillInProgress {
            get {
                return ResourceManager.GetString("_Portal_YourImageAccessRequestIsStillInProgress", resourceCulture);
            }
        }
        
        public static string _Portal_YourNewFolderHasBeenCreatedSuccessfully {
            get {
                return ResourceManager.GetString("_Portal_YourNewFolderHasBeenCreatedSuccessfully", resourceCulture);
            }
        }
        
        public static string _Portal_YourOrderWillNotBeRescheduledTheOriginalOrderDateAndTimeWillRemainTheSame {
            get {
                return ResourceManager.GetString("_Portal_YourOrderWillNotBeRescheduledTheOriginalOrderDateAndTimeWillRemainTheSame", resourceCulture);
            }
        }
        
        public static string _Portal_YourOrderWillNotBeSaved {
            get {
                return ResourceManager.GetString("_Portal_YourOrderWillNotBeSaved", resourceCulture);
            }
        }
        
        public static string _Portal_YourPortalUserIDHasBeenChangedToMatchYourRISUserID {
            get {
                return ResourceManager.GetString("_Portal_YourPortalUserIDHasBeenChangedToMatchYourRISUserID", resourceCulture);
            }
        }
        
        public static string _Portal_Yourselectedappointmentlockwillbereleasedin {
            get {
                return ResourceManager.GetString("_Portal_Yourselectedappointmentlockwillbereleasedin", resourceCulture);
            }
        }
        
        public static string _Portal_Yourselectedappointmenttimewillbereleasedin {
            get {
                return ResourceManager.GetString("_Portal_Yourselectedappointmenttimewillbereleasedin", resourceCulture);
            }
        }
        
        public static string _Portal_YourSessionOnTheServerTimedOutPleaseTryAgain {
            get {
                return ResourceManager.GetString("_Portal_YourSessionOnTheServerTimedOutPleaseTryAgain", resourceCulture);
            }
        }
        
        public static string _Portal_YourUserIDIscolon {
            get {
                return ResourceManager.GetString("_Portal_YourUserIDIscolon", resourceCulture);
            }
        }
        
        public static string _Portal_YouWillBePresentedWithAMessagePromptingYouToClickToConnectThisCanBeAvoidedInTheFutureByAddingTheWebsiteToYourBrowsersTrustedSites {
            get {
                return ResourceManager.GetString("_Portal_YouWillBePresentedWithAMessagePromptingYouToClickToConnectThisCanBeAvoidedInThe" +
                        "FutureByAddingTheWebsiteToYourBrowsersTrustedSites", resourceCulture);
            }
        }
        
        public static string _Portal_YouWillBePresentedWithTheFollowingMIMLoadingScreenThenTheViewerWillLaunch {
            get {
                return ResourceManager.GetString("_Portal_YouWillBePresentedWithTheFollowingMIMLoadingScreenThenTheViewerWillLaunch", resourceCulture);
            }
        }
        
        public static string _Portal_Youwillberesponsibletopaythefullamount {
            get {
                return ResourceManager.GetString("_Portal_Youwillberesponsibletopaythefullamount", resourceCulture);
            }
        }
        
        public static string _Portal_YouWillNeedToHaveTheCitrixReceiverInstalledWhichCanBeFoundHere {
            get {
                return ResourceManager.GetString("_Portal_YouWillNeedToHaveTheCitrixReceiverInstalledWhichCanBeFoundHere", resourceCulture);
            }
        }
        
        public static string _Portal_Zip {
            get {
                return ResourceManager.GetString("_Portal_Zip", resourceCulture);
            }
        }
        
        public static string _Portal_ZipCode {
            get {
                return ResourceManager.GetString("_Portal_ZipCode", resourceCulture);
            }
        }
        
        public static string _Portal_Zipcode1 {
            get {
                return ResourceManager.GetString("_Portal_Zipcode1", resourceCulture);
            }
        }
        
        public static string _Portal_ZipCodeCol {
            get {
                return ResourceManager.GetString("_Portal_ZipCodeCol", resourceCulture);
            }
        }
        
        public static string _Portal_ZipCodeCol0 {
            get {
                return ResourceManager.GetString("_Portal_ZipCodeCol0", resourceCulture);
            }
        }
        
        public static string _Portal_ZipCodeExtension {
            get {
                return ResourceManager.GetString("_Portal_ZipCodeExtension", resourceCulture);
            }
        }
        
        public static string _Portal_ZipCol0 {
            get {
                return ResourceManager.GetString("_Portal_ZipCol0", resourceCulture);
            }
        }
        
        public static string _PortalEMRAccessionNumberInThe_0_IsNotInOurRecordsAndExceptionIs_1_ {
            get {
                return ResourceManager.GetString("_PortalEMRAccessionNumberInThe{0}IsNotInOurRecordsAndExceptionIs{1}", resourceCulture);
            }
        }
        
        public static string _PortalProcedureCode {
            get {
                return ResourceManager.GetString("_PortalProcedureCode", resourceCulture);
            }
        }
        
        public static string _PortalProcedurePlanCode {
            get {
                return ResourceManager.GetString("_PortalProcedurePlanCode", resourceCulture);
            }
        }
        
        public static string A0On1At2 {
            get {
                return ResourceManager.GetString("A0On1At2", resourceCulture);
            }
        }
        
        public static string Abbreviate {
            get {
                return ResourceManager.GetString("Abbreviate", resourceCulture);
            }
        }
        
        public static string Abbreviatemeasurements {
            get {
                return ResourceManager.GetString("Abbreviatemeasurements", resourceCulture);
            }
        }
        
        public static string AbbreviationRules {
            get {
                return ResourceManager.GetString("AbbreviationRules", resourceCulture);
            }
        }
        
        public static string ABirthdateIsRequiredForThePolicyHolder0OnTheInsurancePolicy1 {
            get {
                return ResourceManager.GetString("ABirthdateIsRequiredForThePolicyHolder0OnTheInsurancePolicy1", resourceCulture);
            }
        }
        
        public static string ABN {
            get {
                return ResourceManager.GetString("ABN", resourceCulture);
            }
        }
        
        public static string Abnormal {
            get {
                return ResourceManager.GetString("Abnormal", resourceCulture);
            }
        }
        
        public static string Abort {
            get {
                return ResourceManager.GetString("Abort", resourceCulture);
            }
        }
        
        public static string AbortedExam {
            get {
                return ResourceManager.GetString("AbortedExam", resourceCulture);
            }
        }
        
        public static string AbortedStudy {
            get {
                return ResourceManager.GetString("AbortedStudy", resourceCulture);
            }
        }
        
        public static string AbortExam {
            get {
                return ResourceManager.GetString("AbortExam", resourceCulture);
            }
        }
        
        public static string AbortReason {
            get {
                return ResourceManager.GetString("AbortReason", resourceCulture);
            }
        }
        
        public static string About0HoursAgo {
            get {
                return ResourceManager.GetString("About0HoursAgo", resourceCulture);
            }
        }
        
        public static string AboutAnHourAgo {
            get {
                return ResourceManager.GetString("AboutAnHourAgo", resourceCulture);
            }
        }
        
        public static string ACandidateForPeerReviewHasBeenOpenedForYou {
            get {
                return ResourceManager.GetString("ACandidateForPeerReviewHasBeenOpenedForYou", resourceCulture);
            }
        }
        
        public static string ACC {
            get {
                return ResourceManager.GetString("ACC", resourceCulture);
            }
        }
        
        public static string Acccolon {
            get {
                return ResourceManager.GetString("Acccolon", resourceCulture);
            }
        }
        
        public static string ACCcolon0 {
            get {
                return ResourceManager.GetString("ACCcolon0", resourceCulture);
            }
        }
        
        public static string AcceptSignature {
            get {
                return ResourceManager.GetString("AcceptSignature", resourceCulture);
            }
        }
        
        public static string Accession {
            get {
                return ResourceManager.GetString("Accession", resourceCulture);
            }
        }
        
        public static string Accession1 {
            get {
                return ResourceManager.GetString("Accession1", resourceCulture);
            }
        }
        
        public static string Accession2 {
            get {
                return ResourceManager.GetString("Accession2", resourceCulture);
            }
        }
        
        public static string Accession4 {
            get {
                return ResourceManager.GetString("Accession4", resourceCulture);
            }
        }
        
        public static string Accessioncolon0 {
            get {
                return ResourceManager.GetString("Accessioncolon0", resourceCulture);
            }
        }
        
        public static string Accessioncolon0BrPatientcolon1 {
            get {
                return ResourceManager.GetString("Accessioncolon0BrPatientcolon1", resourceCulture);
            }
        }
        
        public static string Accessioncolon0N {
            get {
                return ResourceManager.GetString("Accessioncolon0N", resourceCulture);
            }
        }
        
        public static string AccessioncolonT0 {
            get {
                return ResourceManager.GetString("AccessioncolonT0", resourceCulture);
            }
        }
        
        public static string AccessionNumberCannotBeEmpty {
            get {
                return ResourceManager.GetString("AccessionNumberCannotBeEmpty", resourceCulture);
            }
        }
        
        public static string AccessionNumberNotFound {
            get {
                return ResourceManager.GetString("AccessionNumberNotFound", resourceCulture);
            }
        }
        
        public static string AccessionNumberNotFoundcolon0 {
            get {
                return ResourceManager.GetString("AccessionNumberNotFoundcolon0", resourceCulture);
            }
        }
        
        public static string AccessionSearchAction {
            get {
                return ResourceManager.GetString("AccessionSearchAction", resourceCulture);
            }
        }
        
        public static string AccessLevel {
            get {
                return ResourceManager.GetString("AccessLevel", resourceCulture);
            }
        }
        
        public static string accesslevellc {
            get {
                return ResourceManager.GetString("accesslevellc", resourceCulture);
            }
        }
        
        public static string AccessStringstobeadded {
            get {
                return ResourceManager.GetString("AccessStringstobeadded", resourceCulture);
            }
        }
        
        public static string acclc {
            get {
                return ResourceManager.GetString("acclc", resourceCulture);
            }
        }
        
        public static string Account {
            get {
                return ResourceManager.GetString("Account", resourceCulture);
            }
        }
        
        public static string AccountInformation {
            get {
                return ResourceManager.GetString("AccountInformation", resourceCulture);
            }
        }
        
        public static string AccountLocked {
            get {
                return ResourceManager.GetString("AccountLocked", resourceCulture);
            }
        }
        
        public static string AccountSpecifications {
            get {
                return ResourceManager.GetString("AccountSpecifications", resourceCulture);
            }
        }
        
        public static string ACDwithimageswasnotfound {
            get {
                return ResourceManager.GetString("ACDwithimageswasnotfound", resourceCulture);
            }
        }
        
        public static string Acknowledge {
            get {
                return ResourceManager.GetString("Acknowledge", resourceCulture);
            }
        }
        
        public static string AcknowledgeAndContinue {
            get {
                return ResourceManager.GetString("AcknowledgeAndContinue", resourceCulture);
            }
        }
        
        public static string AcknowledgedByReferringPhysicianOrTheirRepresentative {
            get {
                return ResourceManager.GetString("AcknowledgedByReferringPhysicianOrTheirRepresentative", resourceCulture);
            }
        }
        
        public static string AcquiringImage {
            get {
                return ResourceManager.GetString("AcquiringImage", resourceCulture);
            }
        }
        
        public static string ACreditCardTypeIsRequired {
            get {
                return ResourceManager.GetString("ACreditCardTypeIsRequired", resourceCulture);
            }
        }
        
        public static string ACRSelect {
            get {
                return ResourceManager.GetString("ACRSelect", resourceCulture);
            }
        }
        
        public static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }
        
        public static string ActionComplete {
            get {
                return ResourceManager.GetString("ActionComplete", resourceCulture);
            }
        }
        
        public static string ActionPending {
            get {
                return ResourceManager.GetString("ActionPending", resourceCulture);
            }
        }
        
        public static string ActionRequiredInPACSBeforeContinuing {
            get {
                return ResourceManager.GetString("ActionRequiredInPACSBeforeContinuing", resourceCulture);
            }
        }
        
        public static string Activate {
            get {
                return ResourceManager.GetString("Activate", resourceCulture);
            }
        }
        
        public static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }
        
        public static string ActiveAccount {
            get {
                return ResourceManager.GetString("ActiveAccount", resourceCulture);
            }
        }
        
        public static string ActiveDocuments {
            get {
                return ResourceManager.GetString("ActiveDocuments", resourceCulture);
            }
        }
        
        public static string Activeperson {
            get {
                return ResourceManager.GetString("Activeperson", resourceCulture);
            }
        }
        
        public static string ActiveStatusCannotHaveAnEndDate {
            get {
                return ResourceManager.GetString("ActiveStatusCannotHaveAnEndDate", resourceCulture);
            }
        }
        
        public static string ActiveStatusMustHaveAStartDate {
            get {
                return ResourceManager.GetString("ActiveStatusMustHaveAStartDate", resourceCulture);
            }
        }
        
        public static string ActivityWL {
            get {
                return ResourceManager.GetString("ActivityWL", resourceCulture);
            }
        }
        
        public static string ActoplusMet {
            get {
                return ResourceManager.GetString("ActoplusMet", resourceCulture);
            }
        }
        
        public static string ActualRate {
            get {
                return ResourceManager.GetString("ActualRate", resourceCulture);
            }
        }
        
        public static string ADateFilterIsRequired {
            get {
                return ResourceManager.GetString("ADateFilterIsRequired", resourceCulture);
            }
        }
        
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        public static string Add1 {
            get {
                return ResourceManager.GetString("Add1", resourceCulture);
            }
        }
        
        public static string Add2 {
            get {
                return ResourceManager.GetString("Add2", resourceCulture);
            }
        }
        
        public static string AddAddress {
            get {
                return ResourceManager.GetString("AddAddress", resourceCulture);
            }
        }
        
        public static string AddCallbackLinkForJalrevelConnectPortalToRADARNudgeConversation {
            get {
                return ResourceManager.GetString("AddCallbackLinkForJalrevelConnectPortalToRADARNudgeConversation", resourceCulture);
            }
        }
        
        public static string AddCallbackLinkForJalrevelRISToRADARNudgeConversation {
            get {
                return ResourceManager.GetString("AddCallbackLinkForJalrevelRISToRADARNudgeConversation", resourceCulture);
            }
        }
        
        public static string AddConditionalTab {
            get {
                return ResourceManager.GetString("AddConditionalTab", resourceCulture);
            }
        }
        
        public static string Added {
            get {
                return ResourceManager.GetString("Added", resourceCulture);
            }
        }
        
        public static string AddedByBilling {
            get {
                return ResourceManager.GetString("AddedByBilling", resourceCulture);
            }
        }
        
        public static string AddedByInterface {
            get {
                return ResourceManager.GetString("AddedByInterface", resourceCulture);
            }
        }
        
        public static string AddedContact {
            get {
                return ResourceManager.GetString("AddedContact", resourceCulture);
            }
        }
        
        public static string AddedGroup {
            get {
                return ResourceManager.GetString("AddedGroup", resourceCulture);
            }
        }
        
        public static string AddEditPractice {
            get {
                return ResourceManager.GetString("AddEditPractice", resourceCulture);
            }
        }
        
        public static string AddEditRegion {
            get {
                return ResourceManager.GetString("AddEditRegion", resourceCulture);
            }
        }
        
        public static string AddedRows {
            get {
                return ResourceManager.GetString("AddedRows", resourceCulture);
            }
        }
        
        public static string AddedRows1 {
            get {
                return ResourceManager.GetString("AddedRows1", resourceCulture);
            }
        }
        
        public static string Addendum {
            get {
                return ResourceManager.GetString("Addendum", resourceCulture);
            }
        }
        
        public static string Addendum0 {
            get {
                return ResourceManager.GetString("Addendum0", resourceCulture);
            }
        }
        
        public static string Addendum0OnAcc {
            get {
                return ResourceManager.GetString("Addendum0OnAcc", resourceCulture);
            }
        }
        
        public static string ADDENDUM1 {
            get {
                return ResourceManager.GetString("ADDENDUM1", resourceCulture);
            }
        }
        
        public static string ADDENDUMBaseTemplateIsNotDefined {
            get {
                return ResourceManager.GetString("ADDENDUMBaseTemplateIsNotDefined", resourceCulture);
            }
        }
        
        public static string AddendumDocumentModelIsNotDefined {
            get {
                return ResourceManager.GetString("AddendumDocumentModelIsNotDefined", resourceCulture);
            }
        }
        
        public static string AddendumException {
            get {
                return ResourceManager.GetString("AddendumException", resourceCulture);
            }
        }
        
        public static string AddendumNo {
            get {
                return ResourceManager.GetString("AddendumNo", resourceCulture);
            }
        }
        
        public static string AddendumRequest {
            get {
                return ResourceManager.GetString("AddendumRequest", resourceCulture);
            }
        }
        
        public static string AddendumRequested {
            get {
                return ResourceManager.GetString("AddendumRequested", resourceCulture);
            }
        }
        
        public static string AddExamToCurrentOrder {
            get {
                return ResourceManager.GetString("AddExamToCurrentOrder", resourceCulture);
            }
        }
        
        public static string AddExamToCurrentOrder1 {
            get {
                return ResourceManager.GetString("AddExamToCurrentOrder1", resourceCulture);
            }
        }
        
        public static string AddFilter {
            get {
                return ResourceManager.GetString("AddFilter", resourceCulture);
            }
        }
        
        public static string Addfilter1 {
            get {
                return ResourceManager.GetString("Addfilter1", resourceCulture);
            }
        }
        
        public static string AddFormat {
            get {
                return ResourceManager.GetString("AddFormat", resourceCulture);
            }
        }
        
        public static string AddFormat1 {
            get {
                return ResourceManager.GetString("AddFormat1", resourceCulture);
            }
        }
        
        public static string AddGroup {
            get {
                return ResourceManager.GetString("AddGroup", resourceCulture);
            }
        }
        
        public static string AddImagesOrPdfDocumentsAsAttachments {
            get {
                return ResourceManager.GetString("AddImagesOrPdfDocumentsAsAttachments", resourceCulture);
            }
        }
        
        public static string AddingInjuryFailed {
            get {
                return ResourceManager.GetString("AddingInjuryFailed", resourceCulture);
            }
        }
        
        public static string AddingMember {
            get {
                return ResourceManager.GetString("AddingMember", resourceCulture);
            }
        }
        
        public static string AddingMembership {
            get {
                return ResourceManager.GetString("AddingMembership", resourceCulture);
            }
        }
        
        public static string AddingMessageGroupMembership {
            get {
                return ResourceManager.GetString("AddingMessageGroupMembership", resourceCulture);
            }
        }
        
        public static string Additional {
            get {
                return ResourceManager.GetString("Additional", resourceCulture);
            }
        }
        
        public static string AdditionalData {
            get {
                return ResourceManager.GetString("AdditionalData", resourceCulture);
            }
        }
        
        public static string AdditionalPathologyResults {
            get {
                return ResourceManager.GetString("AdditionalPathologyResults", resourceCulture);
            }
        }
        
        public static string AdditionalProcedureConfirmed {
            get {
                return ResourceManager.GetString("AdditionalProcedureConfirmed", resourceCulture);
            }
        }
        
        public static string AdditionalResources {
            get {
                return ResourceManager.GetString("AdditionalResources", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
