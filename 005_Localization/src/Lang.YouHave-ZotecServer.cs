namespace Localization {
    public partial class Lang {
        
        public static string YouHaveCreatedOneOrMoreOrdersThatDoNotContainAnyStudiesSavingWillRemoveTheseEmptyOrders {
            get {
                return ResourceManager.GetString("YouHaveCreatedOneOrMoreOrdersThatDoNotContainAnyStudiesSavingWillRemoveTheseEmptyOrders", resourceCulture);
            }
        }
        
        public static string YouHaveCreatedOneOrMoreOrdersThatDoNotContainAnyStudiesSavingWillRemoveTheseEmptyOrdersNAreYouSureYouWantToSaveqmark {
            get {
                return ResourceManager.GetString("YouHaveCreatedOneOrMoreOrdersThatDoNotContainAnyStudiesSavingWillRemoveTheseEmptyOrdersNAreYouSureYouWantToSaveqmark", resourceCulture);
            }
        }
        
        public static string Youhaveleftcurly0rightcurlyleftcurly1rightcurlypendingreleaseperiod {
            get {
                return ResourceManager.GetString("Youhaveleftcurly0rightcurlyleftcurly1rightcurlypendingreleaseperiod", resourceCulture);
            }
        }
        
        public static string Youhaveleftcurly0rightcurlyleftcurly1rightcurlypendingreleaseperiodbackslashn {
            get {
                return ResourceManager.GetString("Youhaveleftcurly0rightcurlyleftcurly1rightcurlypendingreleaseperiodbackslashn", resourceCulture);
            }
        }
        
        public static string Youhaveleftcurly0rightcurlyleftcurly1rightcurlypendingsignatureperiod {
            get {
                return ResourceManager.GetString("Youhaveleftcurly0rightcurlyleftcurly1rightcurlypendingsignatureperiod", resourceCulture);
            }
        }
        
        public static string Youhaveleftcurly0rightcurlyleftcurly1rightcurlypendingsignatureperiodbackslashn {
            get {
                return ResourceManager.GetString("Youhaveleftcurly0rightcurlyleftcurly1rightcurlypendingsignatureperiodbackslashn", resourceCulture);
            }
        }
        
        public static string Youhaveleftcurly0rightcurlyleftcurly1rightcurlysuspendedperiod {
            get {
                return ResourceManager.GetString("Youhaveleftcurly0rightcurlyleftcurly1rightcurlysuspendedperiod", resourceCulture);
            }
        }
        
        public static string YouHaveMadeChangesThatMayImpactTheContentOfTheOpinionLetterToViewTheUpdatedOpinionLetterYouMustFirstSaveTheChanges {
            get {
                return ResourceManager.GetString("YouHaveMadeChangesThatMayImpactTheContentOfTheOpinionLetterToViewTheUpdatedOpinionLetterYouMustFirstSaveTheChanges", resourceCulture);
            }
        }
        
        public static string YouHaveManuallyAdjustedTheDurationOfTheFollowingProcedurecolon {
            get {
                return ResourceManager.GetString("YouHaveManuallyAdjustedTheDurationOfTheFollowingProcedurecolon", resourceCulture);
            }
        }
        
        public static string YouHaveManuallyAdjustedTheDurationOfTheFollowingProcedurescolon {
            get {
                return ResourceManager.GetString("YouHaveManuallyAdjustedTheDurationOfTheFollowingProcedurescolon", resourceCulture);
            }
        }
        
        public static string YouHaveRecentlyUpdatedThisExamAndItIsBeingSavedPleaseWaitUntilYourSaveIsCompleteBeforeReOpeningThisExam {
            get {
                return ResourceManager.GetString("YouHaveRecentlyUpdatedThisExamAndItIsBeingSavedPleaseWaitUntilYourSaveIsCompleteBeforeReOpeningThisExam", resourceCulture);
            }
        }
        
        public static string YouHaveSelected0TheReportWillBeCreatedOutsideOfRIS {
            get {
                return ResourceManager.GetString("YouHaveSelected0TheReportWillBeCreatedOutsideOfRIS", resourceCulture);
            }
        }
        
        public static string YouHaveSelected0TheReportWillBeCreatedOutsideOfRISRNRNdoYouReallyWant0qmark {
            get {
                return ResourceManager.GetString("YouHaveSelected0TheReportWillBeCreatedOutsideOfRISRNRNdoYouReallyWant0qmark", resourceCulture);
            }
        }
        
        public static string YouHaveStartedToCreateANewOrderInThisAppointmentToKeepItSelectThisCheckBox {
            get {
                return ResourceManager.GetString("YouHaveStartedToCreateANewOrderInThisAppointmentToKeepItSelectThisCheckBox", resourceCulture);
            }
        }
        
        public static string YouHaveTooManyTabsSetToOpenOnLoginToIncludeThisOne {
            get {
                return ResourceManager.GetString("YouHaveTooManyTabsSetToOpenOnLoginToIncludeThisOne", resourceCulture);
            }
        }
        
        public static string YouHaveToPeerReview0More1 {
            get {
                return ResourceManager.GetString("YouHaveToPeerReview0More1", resourceCulture);
            }
        }
        
        public static string YouMayOnlyRemoveAddedContacts {
            get {
                return ResourceManager.GetString("YouMayOnlyRemoveAddedContacts", resourceCulture);
            }
        }
        
        public static string YouMayTryPrintingAgainOrTryThePreviewReportFeature {
            get {
                return ResourceManager.GetString("YouMayTryPrintingAgainOrTryThePreviewReportFeature", resourceCulture);
            }
        }
        
        public static string YouMustChooseAnActionWhenPerformingAnAddendum {
            get {
                return ResourceManager.GetString("YouMustChooseAnActionWhenPerformingAnAddendum", resourceCulture);
            }
        }
        
        public static string YouMustChooseBothASourceAndDestinationPersonFirst {
            get {
                return ResourceManager.GetString("YouMustChooseBothASourceAndDestinationPersonFirst", resourceCulture);
            }
        }
        
        public static string YouMustEnterANameAndDescriptionBeforeSaving {
            get {
                return ResourceManager.GetString("YouMustEnterANameAndDescriptionBeforeSaving", resourceCulture);
            }
        }
        
        public static string YouMustEnterANameBeforeSaving {
            get {
                return ResourceManager.GetString("YouMustEnterANameBeforeSaving", resourceCulture);
            }
        }
        
        public static string YouMustEnterPickListOptionsBeforeSaving {
            get {
                return ResourceManager.GetString("YouMustEnterPickListOptionsBeforeSaving", resourceCulture);
            }
        }
        
        public static string YouMustSaveYourChangesBeforeContinuing {
            get {
                return ResourceManager.GetString("YouMustSaveYourChangesBeforeContinuing", resourceCulture);
            }
        }
        
        public static string YouMustSelectA0Patient {
            get {
                return ResourceManager.GetString("YouMustSelectA0Patient", resourceCulture);
            }
        }
        
        public static string YouMustSelectABaseDocumentModelBeforeSaving {
            get {
                return ResourceManager.GetString("YouMustSelectABaseDocumentModelBeforeSaving", resourceCulture);
            }
        }
        
        public static string YouMustSelectAFieldBeforeSaving {
            get {
                return ResourceManager.GetString("YouMustSelectAFieldBeforeSaving", resourceCulture);
            }
        }
        
        public static string YouMustSelectOneItemForViewing {
            get {
                return ResourceManager.GetString("YouMustSelectOneItemForViewing", resourceCulture);
            }
        }
        
        public static string YouMustSpecifyTwoPatientRecordsToMerge {
            get {
                return ResourceManager.GetString("YouMustSpecifyTwoPatientRecordsToMerge", resourceCulture);
            }
        }
        
        public static string YouMustStartAllStudiesBeforePressingComplete {
            get {
                return ResourceManager.GetString("YouMustStartAllStudiesBeforePressingComplete", resourceCulture);
            }
        }
        
        public static string YouMustUpgradeToACoreInstallOf20164OrLater {
            get {
                return ResourceManager.GetString("YouMustUpgradeToACoreInstallOf20164OrLater", resourceCulture);
            }
        }
        
        public static string YouNeedPermissionToDictateOnAStudyPerformedInThe0Practice {
            get {
                return ResourceManager.GetString("YouNeedPermissionToDictateOnAStudyPerformedInThe0Practice", resourceCulture);
            }
        }
        
        public static string YouNeedToAddAtLeastOneContactToTheNudgeMessage {
            get {
                return ResourceManager.GetString("YouNeedToAddAtLeastOneContactToTheNudgeMessage", resourceCulture);
            }
        }
        
        public static string YouNeedToPeerReviewMoreCasesToBecomeCompliant {
            get {
                return ResourceManager.GetString("YouNeedToPeerReviewMoreCasesToBecomeCompliant", resourceCulture);
            }
        }
        
        public static string YouNeedToSelectAStudyBeforeYouCanSave {
            get {
                return ResourceManager.GetString("YouNeedToSelectAStudyBeforeYouCanSave", resourceCulture);
            }
        }
        
        public static string YouPressedCTRLA {
            get {
                return ResourceManager.GetString("YouPressedCTRLA", resourceCulture);
            }
        }
        
        public static string YouPressedCTRLDown {
            get {
                return ResourceManager.GetString("YouPressedCTRLDown", resourceCulture);
            }
        }
        
        public static string YouPressedCTRLUp {
            get {
                return ResourceManager.GetString("YouPressedCTRLUp", resourceCulture);
            }
        }
        
        public static string YourChangesHaveNotBeenSavedAreYouSurYouWantToClose {
            get {
                return ResourceManager.GetString("YourChangesHaveNotBeenSavedAreYouSurYouWantToClose", resourceCulture);
            }
        }
        
        public static string YourDefaultScannerSelectionHasBeenRemoved {
            get {
                return ResourceManager.GetString("YourDefaultScannerSelectionHasBeenRemoved", resourceCulture);
            }
        }
        
        public static string YourDefaultScannerSelectionHasBeenRemovedNtheNextTimeYouScanADocumentYouWillBeAskedToSelectAScanner {
            get {
                return ResourceManager.GetString("YourDefaultScannerSelectionHasBeenRemovedNtheNextTimeYouScanADocumentYouWillBeAskedToSelectAScanner", resourceCulture);
            }
        }
        
        public static string YourLockWasBrokenByAnotherUser {
            get {
                return ResourceManager.GetString("YourLockWasBrokenByAnotherUser", resourceCulture);
            }
        }
        
        public static string YourModalityChangesHaveBeenSavedButSomeOfYourCloingOfMappingsWhereNoSucsessfullPleaseTryAgain {
            get {
                return ResourceManager.GetString("YourModalityChangesHaveBeenSavedButSomeOfYourCloingOfMappingsWhereNoSucsessfullPleaseTryAgain", resourceCulture);
            }
        }
        
        public static string YourModalityChangesHaveBeenSavedButSomeOfYourCloningOfMappingsWhereNotSuccessfulPleaseTryAgain {
            get {
                return ResourceManager.GetString("YourModalityChangesHaveBeenSavedButSomeOfYourCloningOfMappingsWhereNotSuccessfulPleaseTryAgain", resourceCulture);
            }
        }
        
        public static string YourOriginalPasswordIsIncorrect {
            get {
                return ResourceManager.GetString("YourOriginalPasswordIsIncorrect", resourceCulture);
            }
        }
        
        public static string YourpasswordhasexpiredperiodYouarerequiredtoresetyourpasswordperiod {
            get {
                return ResourceManager.GetString("YourpasswordhasexpiredperiodYouarerequiredtoresetyourpasswordperiod", resourceCulture);
            }
        }
        
        public static string YourPasswordMustMeetTheFollowingCritieria {
            get {
                return ResourceManager.GetString("YourPasswordMustMeetTheFollowingCritieria", resourceCulture);
            }
        }
        
        public static string YourPasswordMustMeetTheFollowingCritieriacolonN {
            get {
                return ResourceManager.GetString("YourPasswordMustMeetTheFollowingCritieriacolonN", resourceCulture);
            }
        }
        
        public static string YourPermissionLevelDoesNotAllowYouToMoveThisAppointment {
            get {
                return ResourceManager.GetString("YourPermissionLevelDoesNotAllowYouToMoveThisAppointment", resourceCulture);
            }
        }
        
        public static string YourPreferredRecordingAndPlaybackSettingsHaveNotBeenInitializedOnThisComputer {
            get {
                return ResourceManager.GetString("YourPreferredRecordingAndPlaybackSettingsHaveNotBeenInitializedOnThisComputer", resourceCulture);
            }
        }
        
        public static string YourProfileIsConfiguredForVoiceRecognitionButNoMicrophoneIsDetectedPleaseConnectAMicrophoneAndClickOKToRestartRISRNtoTemporarilyAccessRISWithoutAMicrophoneClickDisableToBypassVoiceRecognition {
            get {
                return ResourceManager.GetString("YourProfileIsConfiguredForVoiceRecognitionButNoMicrophoneIsDetectedPleaseConnectAMicrophoneAndClickOKToRestartRISRNtoTemporarilyAccessRISWithoutAMicrophoneClickDisableToBypassVoiceRecognition", resourceCulture);
            }
        }
        
        public static string YourReportAssistantChangesHaveNotBeenSaved {
            get {
                return ResourceManager.GetString("YourReportAssistantChangesHaveNotBeenSaved", resourceCulture);
            }
        }
        
        public static string YourReportContainsTheWordLeftOrRightThatDoesNotMatchTheLateralityOfThePerformedStudyTheConflictingWordsHaveBeenHighlighted {
            get {
                return ResourceManager.GetString("YourReportContainsTheWordLeftOrRightThatDoesNotMatchTheLateralityOfThePerformedStudyTheConflictingWordsHaveBeenHighlighted", resourceCulture);
            }
        }
        
        public static string YourReportContainsTheWordLeftOrRightThatDoesNotMatchTheLateralityOfThePerformedStudyTheConflictingWordsHaveBeenHighlighted1 {
            get {
                return ResourceManager.GetString("YourReportContainsTheWordLeftOrRightThatDoesNotMatchTheLateralityOfThePerformedStudyTheConflictingWordsHaveBeenHighlighted1", resourceCulture);
            }
        }
        
        public static string YourSearchFoundMoreThanThe0RowsDisplayedPleaseRefineYourSearch {
            get {
                return ResourceManager.GetString("YourSearchFoundMoreThanThe0RowsDisplayedPleaseRefineYourSearch", resourceCulture);
            }
        }
        
        public static string YourSearchReturned0Of1RowsPleaseRefineYourSearch {
            get {
                return ResourceManager.GetString("YourSearchReturned0Of1RowsPleaseRefineYourSearch", resourceCulture);
            }
        }
        
        public static string YourUnsavedReportWillBeReOpenedForReview {
            get {
                return ResourceManager.GetString("YourUnsavedReportWillBeReOpenedForReview", resourceCulture);
            }
        }
        
        public static string YourUserAccountIsNotAssociatedWithAnyPracticesPleaseSeeYourSiteAdministrator {
            get {
                return ResourceManager.GetString("YourUserAccountIsNotAssociatedWithAnyPracticesPleaseSeeYourSiteAdministrator", resourceCulture);
            }
        }
        
        public static string YScreenLocationForPinnedPopupMessageBox {
            get {
                return ResourceManager.GetString("YScreenLocationForPinnedPopupMessageBox", resourceCulture);
            }
        }
        
        public static string YYYY {
            get {
                return ResourceManager.GetString("YYYY", resourceCulture);
            }
        }
        
        public static string ZeroDollars {
            get {
                return ResourceManager.GetString("ZeroDollars", resourceCulture);
            }
        }
        
        public static string Zip {
            get {
                return ResourceManager.GetString("Zip", resourceCulture);
            }
        }
        
        public static string Zip1 {
            get {
                return ResourceManager.GetString("Zip1", resourceCulture);
            }
        }
        
        public static string Zipcode {
            get {
                return ResourceManager.GetString("Zipcode", resourceCulture);
            }
        }
        
        public static string Zipcode1 {
            get {
                return ResourceManager.GetString("Zipcode1", resourceCulture);
            }
        }
        
        public static string ZipCodecolon {
            get {
                return ResourceManager.GetString("ZipCodecolon", resourceCulture);
            }
        }
        
        public static string ZipCodeNotFound {
            get {
                return ResourceManager.GetString("ZipCodeNotFound", resourceCulture);
            }
        }
        
        public static string Zoom {
            get {
                return ResourceManager.GetString("Zoom", resourceCulture);
            }
        }
        
        public static string ZoomIn {
            get {
                return ResourceManager.GetString("ZoomIn", resourceCulture);
            }
        }
        
        public static string ZoomOut {
            get {
                return ResourceManager.GetString("ZoomOut", resourceCulture);
            }
        }
        
        public static string Zotec {
            get {
                return ResourceManager.GetString("Zotec", resourceCulture);
            }
        }
        
        public static string Zotec_Refund {
            get {
                return ResourceManager.GetString("Zotec Refund", resourceCulture);
            }
        }
        
        public static string ZotecActivation {
            get {
                return ResourceManager.GetString("ZotecActivation", resourceCulture);
            }
        }
        
        public static string ZotecClientID {
            get {
                return ResourceManager.GetString("ZotecClientID", resourceCulture);
            }
        }
        
        public static string ZotecLocationID {
            get {
                return ResourceManager.GetString("ZotecLocationID", resourceCulture);
            }
        }
        
        public static string ZotecServer {
            get {
                return ResourceManager.GetString("ZotecServer", resourceCulture);
            }
        }
    }
}
