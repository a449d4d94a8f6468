namespace Localization {
    public partial class Lang {
        
        public static string WaitingforPowerScribe360 {
            get {
                return ResourceManager.GetString("WaitingforPowerScribe360", resourceCulture);
            }
        }
        
        public static string WaitingforPowerScribe3601 {
            get {
                return ResourceManager.GetString("WaitingforPowerScribe3601", resourceCulture);
            }
        }
        
        public static string WaitingPeriod {
            get {
                return ResourceManager.GetString("WaitingPeriod", resourceCulture);
            }
        }
        
        public static string WalkIn {
            get {
                return ResourceManager.GetString("WalkIn", resourceCulture);
            }
        }
        
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        public static string Warning0Selected {
            get {
                return ResourceManager.GetString("Warning0Selected", resourceCulture);
            }
        }
        
        public static string WarningcolonTheSystemHasAutomaticallySwitchedYouToAPreviouslyOpenedWindowNNDueToInactivityYourAppointmentTimeWillBeReleasedIn1MinuteNWouldYouLikeToKeepYourAppointmentTimeqmark {
            get {
                return ResourceManager.GetString("WarningcolonTheSystemHasAutomaticallySwitchedYouToAPreviouslyOpenedWindowNNDueToInac" +
                        "tivityYourAppointmentTimeWillBeReleasedIn1MinuteNWouldYouLikeToKeepYourAppointm" +
                        "entTimeqmark", resourceCulture);
            }
        }
        
        public static string WarningMemoryUsageHasExceeded0MBUserHasCompletedWorkOn1Screens2AndFirstCacheAccessIncreasedMemoryBy3MB {
            get {
                return ResourceManager.GetString("WarningMemoryUsageHasExceeded0MBUserHasCompletedWorkOn1Screens2AndFirstCacheAccessInc" +
                        "reasedMemoryBy3MB", resourceCulture);
            }
        }
        
        public static string Warningnopageswereaquiredduringthescanoperationperiod {
            get {
                return ResourceManager.GetString("Warningnopageswereaquiredduringthescanoperationperiod", resourceCulture);
            }
        }
        
        public static string WarningPACSViewSessionDidNotCloseAppropriately {
            get {
                return ResourceManager.GetString("WarningPACSViewSessionDidNotCloseAppropriately", resourceCulture);
            }
        }
        
        public static string WarningTheSelectedRequestsHaveDifferentDeliveryInformation {
            get {
                return ResourceManager.GetString("WarningTheSelectedRequestsHaveDifferentDeliveryInformation", resourceCulture);
            }
        }
        
        public static string WarningTheSystemHasAutomaticallySwitchedYouToAPreviouslyOpenedWindow {
            get {
                return ResourceManager.GetString("WarningTheSystemHasAutomaticallySwitchedYouToAPreviouslyOpenedWindow", resourceCulture);
            }
        }
        
        public static string WarningThisWillDeleteThisImageFromTheDatabaseAreYouSure {
            get {
                return ResourceManager.GetString("WarningThisWillDeleteThisImageFromTheDatabaseAreYouSure", resourceCulture);
            }
        }
        
        public static string WarningthiswilldeletethisimagefromthedatabaseperiodAreyousurequestion {
            get {
                return ResourceManager.GetString("WarningthiswilldeletethisimagefromthedatabaseperiodAreyousurequestion", resourceCulture);
            }
        }
        
        public static string Warnmeaboutmyoutstandingstudies {
            get {
                return ResourceManager.GetString("Warnmeaboutmyoutstandingstudies", resourceCulture);
            }
        }
        
        public static string Warnonsubmit {
            get {
                return ResourceManager.GetString("Warnonsubmit", resourceCulture);
            }
        }
        
        public static string Was {
            get {
                return ResourceManager.GetString("Was", resourceCulture);
            }
        }
        
        public static string WAScolon0NOWcolon1 {
            get {
                return ResourceManager.GetString("WAScolon0NOWcolon1", resourceCulture);
            }
        }
        
        public static string WeAreUnableToOpenThePatientFolderOfANonRISPatient {
            get {
                return ResourceManager.GetString("WeAreUnableToOpenThePatientFolderOfANonRISPatient", resourceCulture);
            }
        }
        
        public static string WebViewer {
            get {
                return ResourceManager.GetString("WebViewer", resourceCulture);
            }
        }
        
        public static string WeCouldNotCopyOurDependenciesToTheNewInstallLocation {
            get {
                return ResourceManager.GetString("WeCouldNotCopyOurDependenciesToTheNewInstallLocation", resourceCulture);
            }
        }
        
        public static string Wednesday {
            get {
                return ResourceManager.GetString("Wednesday", resourceCulture);
            }
        }
        
        public static string WeDoNotHaveWritePermissionToTheProgramdataDirectory {
            get {
                return ResourceManager.GetString("WeDoNotHaveWritePermissionToTheProgramdataDirectory", resourceCulture);
            }
        }
        
        public static string Week {
            get {
                return ResourceManager.GetString("Week", resourceCulture);
            }
        }
        
        public static string Week1 {
            get {
                return ResourceManager.GetString("Week1", resourceCulture);
            }
        }
        
        public static string WeekDay {
            get {
                return ResourceManager.GetString("WeekDay", resourceCulture);
            }
        }
        
        public static string Weekend {
            get {
                return ResourceManager.GetString("Weekend", resourceCulture);
            }
        }
        
        public static string Weeks {
            get {
                return ResourceManager.GetString("Weeks", resourceCulture);
            }
        }
        
        public static string WeFoundTheFollowingResultlparenSrparenMatchingPatientDemographicsPleaseSelectOne {
            get {
                return ResourceManager.GetString("WeFoundTheFollowingResultlparenSrparenMatchingPatientDemographicsPleaseSelectOne", resourceCulture);
            }
        }
        
        public static string Weight {
            get {
                return ResourceManager.GetString("Weight", resourceCulture);
            }
        }
        
        public static string WeightForLengthPercentile {
            get {
                return ResourceManager.GetString("WeightForLengthPercentile", resourceCulture);
            }
        }
        
        public static string WelcomeToNudge {
            get {
                return ResourceManager.GetString("WelcomeToNudge", resourceCulture);
            }
        }
        
        public static string WelcomeToPing {
            get {
                return ResourceManager.GetString("WelcomeToPing", resourceCulture);
            }
        }
        
        public static string Welldifferentiated {
            get {
                return ResourceManager.GetString("Welldifferentiated", resourceCulture);
            }
        }
        
        public static string WeWereUnableToDownloadTheBuildUpdateFileFromTheServer {
            get {
                return ResourceManager.GetString("WeWereUnableToDownloadTheBuildUpdateFileFromTheServer", resourceCulture);
            }
        }
        
        public static string WeWereUnableToDownloadTheLatestConfigurationFile {
            get {
                return ResourceManager.GetString("WeWereUnableToDownloadTheLatestConfigurationFile", resourceCulture);
            }
        }
        
        public static string WeWereUnableToFindThePatientUsingOtherPatientInformation {
            get {
                return ResourceManager.GetString("WeWereUnableToFindThePatientUsingOtherPatientInformation", resourceCulture);
            }
        }
        
        public static string WhatDoesColonRepresentInTheCue0Colon {
            get {
                return ResourceManager.GetString("WhatDoesColonRepresentInTheCue0Colon", resourceCulture);
            }
        }
        
        public static string WhenAUCCannotBePerformedDueToAOneTimeOrOngoingIssueIndicateTheHardshipReason {
            get {
                return ResourceManager.GetString("WhenAUCCannotBePerformedDueToAOneTimeOrOngoingIssueIndicateTheHardshipReason", resourceCulture);
            }
        }
        
        public static string Whileloggedin {
            get {
                return ResourceManager.GetString("Whileloggedin", resourceCulture);
            }
        }
        
        public static string WhitePoint0 {
            get {
                return ResourceManager.GetString("WhitePoint0", resourceCulture);
            }
        }
        
        public static string Whitepoint245 {
            get {
                return ResourceManager.GetString("Whitepoint245", resourceCulture);
            }
        }
        
        public static string Width {
            get {
                return ResourceManager.GetString("Width", resourceCulture);
            }
        }
        
        public static string Widthinches {
            get {
                return ResourceManager.GetString("Widthinches", resourceCulture);
            }
        }
        
        public static string WillRefresh {
            get {
                return ResourceManager.GetString("WillRefresh", resourceCulture);
            }
        }
        
        public static string WindowCaption {
            get {
                return ResourceManager.GetString("WindowCaption", resourceCulture);
            }
        }
        
        public static string WindowState {
            get {
                return ResourceManager.GetString("WindowState", resourceCulture);
            }
        }
        
        public static string With {
            get {
                return ResourceManager.GetString("With", resourceCulture);
            }
        }
        
        public static string WLFontSize {
            get {
                return ResourceManager.GetString("WLFontSize", resourceCulture);
            }
        }
        
        public static string Wordwrap {
            get {
                return ResourceManager.GetString("Wordwrap", resourceCulture);
            }
        }
        
        public static string Work {
            get {
                return ResourceManager.GetString("Work", resourceCulture);
            }
        }
        
        public static string WorkerThreads {
            get {
                return ResourceManager.GetString("WorkerThreads", resourceCulture);
            }
        }
        
        public static string Workflow {
            get {
                return ResourceManager.GetString("Workflow", resourceCulture);
            }
        }
        
        public static string WorkflowOptions {
            get {
                return ResourceManager.GetString("WorkflowOptions", resourceCulture);
            }
        }
        
        public static string Worklist {
            get {
                return ResourceManager.GetString("Worklist", resourceCulture);
            }
        }
        
        public static string Worklist1 {
            get {
                return ResourceManager.GetString("Worklist1", resourceCulture);
            }
        }
        
        public static string WorklistBaseDoesNotSupportTheParameter {
            get {
                return ResourceManager.GetString("WorklistBaseDoesNotSupportTheParameter", resourceCulture);
            }
        }
        
        public static string WorklistbaseDoesNotSupportTheParametercolon0 {
            get {
                return ResourceManager.GetString("WorklistbaseDoesNotSupportTheParametercolon0", resourceCulture);
            }
        }
        
        public static string WorklistIsNullOrEmpty {
            get {
                return ResourceManager.GetString("WorklistIsNullOrEmpty", resourceCulture);
            }
        }
        
        public static string WorklistName {
            get {
                return ResourceManager.GetString("WorklistName", resourceCulture);
            }
        }
        
        public static string WorklistViews {
            get {
                return ResourceManager.GetString("WorklistViews", resourceCulture);
            }
        }
        
        public static string WorkPhone {
            get {
                return ResourceManager.GetString("WorkPhone", resourceCulture);
            }
        }
        
        public static string Workphone1 {
            get {
                return ResourceManager.GetString("Workphone1", resourceCulture);
            }
        }
        
        public static string WorkPhone2 {
            get {
                return ResourceManager.GetString("WorkPhone2", resourceCulture);
            }
        }
        
        public static string WorkPhone3 {
            get {
                return ResourceManager.GetString("WorkPhone3", resourceCulture);
            }
        }
        
        public static string WorkPhonecolon0 {
            get {
                return ResourceManager.GetString("WorkPhonecolon0", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToContinueqmark {
            get {
                return ResourceManager.GetString("WouldYouLikeToContinueqmark", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToContinueSavingTheRISDataqmark {
            get {
                return ResourceManager.GetString("WouldYouLikeToContinueSavingTheRISDataqmark", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToCopyTheAddressFromAnotherPersonAtThe0Practiceqmark {
            get {
                return ResourceManager.GetString("WouldYouLikeToCopyTheAddressFromAnotherPersonAtThe0Practiceqmark", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToCreateAnAddendum {
            get {
                return ResourceManager.GetString("WouldYouLikeToCreateAnAddendum", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToDeleteAllTheAutosavedReports {
            get {
                return ResourceManager.GetString("WouldYouLikeToDeleteAllTheAutosavedReports", resourceCulture);
            }
        }
        
        public static string Wouldyouliketodeletealltheautosavedreportsquestion {
            get {
                return ResourceManager.GetString("Wouldyouliketodeletealltheautosavedreportsquestion", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToEditTheDictation {
            get {
                return ResourceManager.GetString("WouldYouLikeToEditTheDictation", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToKeepYourAppointmentTime {
            get {
                return ResourceManager.GetString("WouldYouLikeToKeepYourAppointmentTime", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToManuallySelectADICOMDIR {
            get {
                return ResourceManager.GetString("WouldYouLikeToManuallySelectADICOMDIR", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToMoveTheseStudies {
            get {
                return ResourceManager.GetString("WouldYouLikeToMoveTheseStudies", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToOpenTheReportInReadOnlyMode {
            get {
                return ResourceManager.GetString("WouldYouLikeToOpenTheReportInReadOnlyMode", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToScanAnotherPage {
            get {
                return ResourceManager.GetString("WouldYouLikeToScanAnotherPage", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToSendThisToTheOrdersToScheduleWL {
            get {
                return ResourceManager.GetString("WouldYouLikeToSendThisToTheOrdersToScheduleWL", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToSimulateInteractiveDictationFromThisAudioFileqmark {
            get {
                return ResourceManager.GetString("WouldYouLikeToSimulateInteractiveDictationFromThisAudioFileqmark", resourceCulture);
            }
        }
        
        public static string WouldYouStillLikeToUseThisTime {
            get {
                return ResourceManager.GetString("WouldYouStillLikeToUseThisTime", resourceCulture);
            }
        }
        
        public static string WPR000 {
            get {
                return ResourceManager.GetString("WPR000", resourceCulture);
            }
        }
        
        public static string WriteJalrevelRISStudyXMLFileWhenOpeningAStudy {
            get {
                return ResourceManager.GetString("WriteJalrevelRISStudyXMLFileWhenOpeningAStudy", resourceCulture);
            }
        }
        
        public static string WritePowerScribe360XMLfilewhenopeningastudy {
            get {
                return ResourceManager.GetString("WritePowerScribe360XMLfilewhenopeningastudy", resourceCulture);
            }
        }
        
        public static string WritePowerScribeXMLfilewhenopeningastudy {
            get {
                return ResourceManager.GetString("WritePowerScribeXMLfilewhenopeningastudy", resourceCulture);
            }
        }
        
        public static string WritingContents {
            get {
                return ResourceManager.GetString("WritingContents", resourceCulture);
            }
        }
        
        public static string WritingToDiscProducer {
            get {
                return ResourceManager.GetString("WritingToDiscProducer", resourceCulture);
            }
        }
        
        public static string Xigduo {
            get {
                return ResourceManager.GetString("Xigduo", resourceCulture);
            }
        }
        
        public static string XMLintegrationmissingrequiredfields {
            get {
                return ResourceManager.GetString("XMLintegrationmissingrequiredfields", resourceCulture);
            }
        }
        
        public static string XScreenLocationForPinnedPopupMessageBox {
            get {
                return ResourceManager.GetString("XScreenLocationForPinnedPopupMessageBox", resourceCulture);
            }
        }
        
        public static string Year {
            get {
                return ResourceManager.GetString("Year", resourceCulture);
            }
        }
        
        public static string Yellow {
            get {
                return ResourceManager.GetString("Yellow", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string YesRunSpellCheck {
            get {
                return ResourceManager.GetString("YesRunSpellCheck", resourceCulture);
            }
        }
        
        public static string Yesterday {
            get {
                return ResourceManager.GetString("Yesterday", resourceCulture);
            }
        }
        
        public static string Yesterday1 {
            get {
                return ResourceManager.GetString("Yesterday1", resourceCulture);
            }
        }
        
        public static string YN {
            get {
                return ResourceManager.GetString("YN", resourceCulture);
            }
        }
        
        public static string YouAlreadyHaveThisOrderOpenInAnotherTab {
            get {
                return ResourceManager.GetString("YouAlreadyHaveThisOrderOpenInAnotherTab", resourceCulture);
            }
        }
        
        public static string YouAlreadyHaveThisStudyOpenInAnotherTabPleaseCloseItAndTryAgain {
            get {
                return ResourceManager.GetString("YouAlreadyHaveThisStudyOpenInAnotherTabPleaseCloseItAndTryAgain", resourceCulture);
            }
        }
        
        public static string YouAre012ButSomeOfTheStudiesAreNotScheduledForToday {
            get {
                return ResourceManager.GetString("YouAre012ButSomeOfTheStudiesAreNotScheduledForToday", resourceCulture);
            }
        }
        
        public static string YouAre1APatientButSomeOfTheirStudiesAreNotScheduledForToday {
            get {
                return ResourceManager.GetString("YouAre1APatientButSomeOfTheirStudiesAreNotScheduledForToday", resourceCulture);
            }
        }
        
        public static string YouAre1APatientButSomeOfTheirStudiesAreNotScheduledForTodayNTo0TheseStudiesSelectTheStudyAndSelectATimeForToday {
            get {
                return ResourceManager.GetString("YouAre1APatientButSomeOfTheirStudiesAreNotScheduledForTodayNTo0TheseStudiesSelectTheStu" +
                        "dyAndSelectATimeForToday", resourceCulture);
            }
        }
        
        public static string YouAreAddingAnAdditionalProcedureToAnOrderThatIs0PleaseReviewSchedulingForRequiredChanges {
            get {
                return ResourceManager.GetString("YouAreAddingAnAdditionalProcedureToAnOrderThatIs0PleaseReviewSchedulingForRequiredChan" +
                        "ges", resourceCulture);
            }
        }
        
        public static string YouAreArrivingAPatientInARoomThatIsClosedDoYouWantToContinue {
            get {
                return ResourceManager.GetString("YouAreArrivingAPatientInARoomThatIsClosedDoYouWantToContinue", resourceCulture);
            }
        }
        
        public static string YouAreAttempingToCheckInOneOrMoreStudiesThatAreNotScheduledForToday {
            get {
                return ResourceManager.GetString("YouAreAttempingToCheckInOneOrMoreStudiesThatAreNotScheduledForToday", resourceCulture);
            }
        }
        
        public static string YouAreAttemptingToChooseARoomAtADifferentSiteThanYourOtherStudyIes {
            get {
                return ResourceManager.GetString("YouAreAttemptingToChooseARoomAtADifferentSiteThanYourOtherStudyIes", resourceCulture);
            }
        }
        
        public static string YouAreAttemptingToChooseARoomAtADifferentSiteThanYourOtherStudylparenIesrparenNareYouSureYouWantToCrossSitesqmark {
            get {
                return ResourceManager.GetString("YouAreAttemptingToChooseARoomAtADifferentSiteThanYourOtherStudylparenIesrparenNareYouSu" +
                        "reYouWantToCrossSitesqmark", resourceCulture);
            }
        }
        
        public static string YouAreAttemptingToMatchAnExternalEMRPatientRecordWithAnExistingRISPatientRecord {
            get {
                return ResourceManager.GetString("YouAreAttemptingToMatchAnExternalEMRPatientRecordWithAnExistingRISPatientRecord", resourceCulture);
            }
        }
        
        public static string YouAreAttemptingToMergeClinicalDataFromCALVERO0ToCALVERO1 {
            get {
                return ResourceManager.GetString("YouAreAttemptingToMergeClinicalDataFromCALVERO0ToCALVERO1", resourceCulture);
            }
        }
        
        public static string YouAreAttemptingToMergeClinicalDataFromCALVERO0ToCALVERO1v2 {
            get {
                return ResourceManager.GetString("YouAreAttemptingToMergeClinicalDataFromCALVERO0ToCALVERO1v2", resourceCulture);
            }
        }
        
        public static string YouAreAttemptingToMoveTheScheduledAppointmentFor {
            get {
                return ResourceManager.GetString("YouAreAttemptingToMoveTheScheduledAppointmentFor", resourceCulture);
            }
        }
        
        public static string YouAreAttemptingToRemoveTheCurrentPatientFromThisOrderAnyChangesYouHaveMadeToThePatientInformationWillNotBeSavedAreYouSure {
            get {
                return ResourceManager.GetString("YouAreAttemptingToRemoveTheCurrentPatientFromThisOrderAnyChangesYouHaveMadeToThePatient" +
                        "InformationWillNotBeSavedAreYouSure", resourceCulture);
            }
        }
        
        public static string YouAreAttemptingToRemoveTheCurrentPatientFromThisOrderAnyChangesYouHaveMadeToThePatientInformationWillNotBeSavedNareYouSureqmark {
            get {
                return ResourceManager.GetString("YouAreAttemptingToRemoveTheCurrentPatientFromThisOrderAnyChangesYouHaveMadeToThePatient" +
                        "InformationWillNotBeSavedNareYouSureqmark", resourceCulture);
            }
        }
        
        public static string YouAreCheckingInAPatientInARoomThatIsClosedDoYouWantToContinue {
            get {
                return ResourceManager.GetString("YouAreCheckingInAPatientInARoomThatIsClosedDoYouWantToContinue", resourceCulture);
            }
        }
        
        public static string YouAreInSigningWorkflowNNareYouSureYouWantToSubmitWithoutSigningqmark {
            get {
                return ResourceManager.GetString("YouAreInSigningWorkflowNNareYouSureYouWantToSubmitWithoutSigningqmark", resourceCulture);
            }
        }
        
        public static string YouAreRecommendingAnAlternateForAProcedureThatIs0PleaseReviewSchedulingForRequiredChanges {
            get {
                return ResourceManager.GetString("YouAreRecommendingAnAlternateForAProcedureThatIs0PleaseReviewSchedulingForRequiredChan" +
                        "ges", resourceCulture);
            }
        }
        
        public static string YouAreSchedulingAcrossSitesPleaseEnsureThisIsAppropriate {
            get {
                return ResourceManager.GetString("YouAreSchedulingAcrossSitesPleaseEnsureThisIsAppropriate", resourceCulture);
            }
        }
        
        public static string YouAreSchedulingAcrossSitesPleaseEnsureThisIsAppropriate1 {
            get {
                return ResourceManager.GetString("YouAreSchedulingAcrossSitesPleaseEnsureThisIsAppropriate1", resourceCulture);
            }
        }
        
        public static string YouAreSchedulingAPatientInARoomThatIsClosedDoYouWantToContinueqmark {
            get {
                return ResourceManager.GetString("YouAreSchedulingAPatientInARoomThatIsClosedDoYouWantToContinueqmark", resourceCulture);
            }
        }
        
        public static string YouAreSuggestingAMergeOfClinicalDataFromCALVERO0ToCALVERO1 {
            get {
                return ResourceManager.GetString("YouAreSuggestingAMergeOfClinicalDataFromCALVERO0ToCALVERO1", resourceCulture);
            }
        }
        
        public static string YouAreSuggestingAMergeOfClinicalDataFromCALVERO0ToCALVERO1v2 {
            get {
                return ResourceManager.GetString("YouAreSuggestingAMergeOfClinicalDataFromCALVERO0ToCALVERO1v2", resourceCulture);
            }
        }
        
        public static string YouCannotDeleteAContactEntryAfterItHasBeenSaved {
            get {
                return ResourceManager.GetString("YouCannotDeleteAContactEntryAfterItHasBeenSaved", resourceCulture);
            }
        }
        
        public static string YouCannotDeleteAnExistingRequestOnlyNewRequestCanBeRemoved1 {
            get {
                return ResourceManager.GetString("YouCannotDeleteAnExistingRequestOnlyNewRequestCanBeRemoved1", resourceCulture);
            }
        }
        
        public static string YouCannotDeleteItemsYouDoNotOwnContactYourAdministratorForModificationsToThisFile {
            get {
                return ResourceManager.GetString("YouCannotDeleteItemsYouDoNotOwnContactYourAdministratorForModificationsToThisFile", resourceCulture);
            }
        }
        
        public static string YouCannotDeselectTheCurrentStudy {
            get {
                return ResourceManager.GetString("YouCannotDeselectTheCurrentStudy", resourceCulture);
            }
        }
        
        public static string Youcannotdeselecttheprimarystudy {
            get {
                return ResourceManager.GetString("Youcannotdeselecttheprimarystudy", resourceCulture);
            }
        }
        
        public static string YouCannotEditItemsYouDoNotOwnContactYourAdministratorForModificationsToThisFile {
            get {
                return ResourceManager.GetString("YouCannotEditItemsYouDoNotOwnContactYourAdministratorForModificationsToThisFile", resourceCulture);
            }
        }
        
        public static string YouCannotOpenAStudyThatBelongsToALinkedSetUntilAllStudiesAreCompleted {
            get {
                return ResourceManager.GetString("YouCannotOpenAStudyThatBelongsToALinkedSetUntilAllStudiesAreCompleted", resourceCulture);
            }
        }
        
        public static string YouCannotOpenThisStudyBecauseTheReportWasCreatedWith0ContactYourAdministratorForClarificationOrSupport {
            get {
                return ResourceManager.GetString("YouCannotOpenThisStudyBecauseTheReportWasCreatedWith0ContactYourAdministratorForClari" +
                        "ficationOrSupport", resourceCulture);
            }
        }
        
        public static string YouCannotOpenThisStudyUsing0BecauseTheReportWasAlreadyStartedWith1ContactYourAdministratorForClarificationOrSupport {
            get {
                return ResourceManager.GetString("YouCannotOpenThisStudyUsing0BecauseTheReportWasAlreadyStartedWith1ContactYourAdministr" +
                        "atorForClarificationOrSupport", resourceCulture);
            }
        }
        
        public static string YouCannotPostAPaymentUnlessTheStudyIsScheduledOrCheckedIn {
            get {
                return ResourceManager.GetString("YouCannotPostAPaymentUnlessTheStudyIsScheduledOrCheckedIn", resourceCulture);
            }
        }
        
        public static string YouCannotPostAPaymentWithoutAnInsurancePolicyOrBillingMethod {
            get {
                return ResourceManager.GetString("YouCannotPostAPaymentWithoutAnInsurancePolicyOrBillingMethod", resourceCulture);
            }
        }
        
        public static string YouCannotPostAZotecPaymentWithoutAnInsurancePolicyOrBillingMethod {
            get {
                return ResourceManager.GetString("YouCannotPostAZotecPaymentWithoutAnInsurancePolicyOrBillingMethod", resourceCulture);
            }
        }
        
        public static string YouCannotPrintFormsUntilTheStudyIsScheduledOrCheckedIn {
            get {
                return ResourceManager.GetString("YouCannotPrintFormsUntilTheStudyIsScheduledOrCheckedIn", resourceCulture);
            }
        }
        
        public static string YouCannotProceedWithout0 {
            get {
                return ResourceManager.GetString("YouCannotProceedWithout0", resourceCulture);
            }
        }
        
        public static string YouCannotReuseOneOfYourLast {
            get {
                return ResourceManager.GetString("YouCannotReuseOneOfYourLast", resourceCulture);
            }
        }
        
        public static string YouCannotReuseOneOfYourLast0Passwords {
            get {
                return ResourceManager.GetString("YouCannotReuseOneOfYourLast0Passwords", resourceCulture);
            }
        }
        
        public static string YouCannotReuseOneOfYourLast0PasswordsNPleaseEnterANewPassword {
            get {
                return ResourceManager.GetString("YouCannotReuseOneOfYourLast0PasswordsNPleaseEnterANewPassword", resourceCulture);
            }
        }
        
        public static string YouCannotUnExpireACarrierThatHasBeenDeactivatedByTheAdministrator {
            get {
                return ResourceManager.GetString("YouCannotUnExpireACarrierThatHasBeenDeactivatedByTheAdministrator", resourceCulture);
            }
        }
        
        public static string YouCannotUseACarrierThatHasBeenDeactivatedByTheAdministrator {
            get {
                return ResourceManager.GetString("YouCannotUseACarrierThatHasBeenDeactivatedByTheAdministrator", resourceCulture);
            }
        }
        
        public static string YouCannotUseAnExpiredPolicy {
            get {
                return ResourceManager.GetString("YouCannotUseAnExpiredPolicy", resourceCulture);
            }
        }
        
        public static string YouCanSay {
            get {
                return ResourceManager.GetString("YouCanSay", resourceCulture);
            }
        }
        
        public static string YouDoNotHaveFilePermissionsToAccessTheApplication0 {
            get {
                return ResourceManager.GetString("YouDoNotHaveFilePermissionsToAccessTheApplication0", resourceCulture);
            }
        }
        
        public static string YouDoNotHavePermissionsToDeleteThisPersonBecauseItIsNotAReferring {
            get {
                return ResourceManager.GetString("YouDoNotHavePermissionsToDeleteThisPersonBecauseItIsNotAReferring", resourceCulture);
            }
        }
        
        public static string YouDoNotHavePermissionTo0AGroupWorklistView {
            get {
                return ResourceManager.GetString("YouDoNotHavePermissionTo0AGroupWorklistView", resourceCulture);
            }
        }
        
        public static string YouDoNotHavePermissionTo0OverwriteAUserWorklistView {
            get {
                return ResourceManager.GetString("YouDoNotHavePermissionTo0OverwriteAUserWorklistView", resourceCulture);
            }
        }
        
        public static string YouDoNotHavePermissionToEditThisPatientFlagNote {
            get {
                return ResourceManager.GetString("YouDoNotHavePermissionToEditThisPatientFlagNote", resourceCulture);
            }
        }
        
        public static string YouDoNotHavePermissionToScheduleInRestrictedTimeSlots {
            get {
                return ResourceManager.GetString("YouDoNotHavePermissionToScheduleInRestrictedTimeSlots", resourceCulture);
            }
        }
        
        public static string YouDoNotHavePermissionToUpdatePatientAlerts {
            get {
                return ResourceManager.GetString("YouDoNotHavePermissionToUpdatePatientAlerts", resourceCulture);
            }
        }
        
        public static string YouDoNotHavePermissionToUpdateThisPatientAlert {
            get {
                return ResourceManager.GetString("YouDoNotHavePermissionToUpdateThisPatientAlert", resourceCulture);
            }
        }
        
        public static string YouDoNotHavePermissionToViewReports {
            get {
                return ResourceManager.GetString("YouDoNotHavePermissionToViewReports", resourceCulture);
            }
        }
        
        public static string YouDoNotHaveTheRequiredPermissionsToViewOrEditModalities {
            get {
                return ResourceManager.GetString("YouDoNotHaveTheRequiredPermissionsToViewOrEditModalities", resourceCulture);
            }
        }
        
        public static string YouDoNotHaveTheRequiredPermissionsToViewOrEditModalitiesNNpleaseContactYourRISAdministrator {
            get {
                return ResourceManager.GetString("YouDoNotHaveTheRequiredPermissionsToViewOrEditModalitiesNNpleaseContactYourRISAdministr" +
                        "ator", resourceCulture);
            }
        }
        
        public static string YouHave01PendingBiopsy {
            get {
                return ResourceManager.GetString("YouHave01PendingBiopsy", resourceCulture);
            }
        }
        
        public static string YouHave01PendingSignature {
            get {
                return ResourceManager.GetString("YouHave01PendingSignature", resourceCulture);
            }
        }
        
        public static string YouHave01Suspended {
            get {
                return ResourceManager.GetString("YouHave01Suspended", resourceCulture);
            }
        }
        
        public static string YouHave0STAT1PendingSignature {
            get {
                return ResourceManager.GetString("YouHave0STAT1PendingSignature", resourceCulture);
            }
        }
        
        public static string YouHaveChosenARoomAtADifferentSiteFromYourOtherStudyIes {
            get {
                return ResourceManager.GetString("YouHaveChosenARoomAtADifferentSiteFromYourOtherStudyIes", resourceCulture);
            }
        }
        
        public static string YouHaveChosenARoomAtADifferentSiteFromYourOtherStudylparenIesrparenNdoYouWantToKeepThisRoomOrChangeItqmark {
            get {
                return ResourceManager.GetString("YouHaveChosenARoomAtADifferentSiteFromYourOtherStudylparenIesrparenNdoYouWantToKeepThis" +
                        "RoomOrChangeItqmark", resourceCulture);
            }
        }
    }
}
