#pragma warning disable 1591

namespace Localization {
    using System;
    
    
    public partial class Lang {
        
        public static string DateReceived {
            get {
                return ResourceManager.GetString("DateReceived", resourceCulture);
            }
        }
        
        public static string DateSelectionWarning {
            get {
                return ResourceManager.GetString("DateSelectionWarning", resourceCulture);
            }
        }
        
        public static string DateSelectionWarningDialogBody {
            get {
                return ResourceManager.GetString("DateSelectionWarningDialogBody", resourceCulture);
            }
        }
        
        public static string DateSent {
            get {
                return ResourceManager.GetString("DateSent", resourceCulture);
            }
        }
        
        public static string DateTime {
            get {
                return ResourceManager.GetString("DateTime", resourceCulture);
            }
        }
        
        public static string Day {
            get {
                return ResourceManager.GetString("Day", resourceCulture);
            }
        }
        
        public static string Day1 {
            get {
                return ResourceManager.GetString("Day1", resourceCulture);
            }
        }
        
        public static string Dayandtimeoptions {
            get {
                return ResourceManager.GetString("Dayandtimeoptions", resourceCulture);
            }
        }
        
        public static string DayModecolon {
            get {
                return ResourceManager.GetString("DayModecolon", resourceCulture);
            }
        }
        
        public static string dayslc {
            get {
                return ResourceManager.GetString("dayslc", resourceCulture);
            }
        }
        
        public static string DEA {
            get {
                return ResourceManager.GetString("DEA", resourceCulture);
            }
        }
        
        public static string Deactivate {
            get {
                return ResourceManager.GetString("Deactivate", resourceCulture);
            }
        }
        
        public static string DeactivateMedication {
            get {
                return ResourceManager.GetString("DeactivateMedication", resourceCulture);
            }
        }
        
        public static string DeadlineForFilingDate {
            get {
                return ResourceManager.GetString("DeadlineForFilingDate", resourceCulture);
            }
        }
        
        public static string DebugInformationHasBeenCopiedToYourClipboard {
            get {
                return ResourceManager.GetString("DebugInformationHasBeenCopiedToYourClipboard", resourceCulture);
            }
        }
        
        public static string Deceased {
            get {
                return ResourceManager.GetString("Deceased", resourceCulture);
            }
        }
        
        public static string Decline {
            get {
                return ResourceManager.GetString("Decline", resourceCulture);
            }
        }
        
        public static string DecreasePlaybackSpeedlparenCtrlplusrparenRNresetlparenCtrlplusasterikrparen {
            get {
                return ResourceManager.GetString("DecreasePlaybackSpeedlparenCtrlplusrparenRNresetlparenCtrlplusasterikrparen", resourceCulture);
            }
        }
        
        public static string DecreasePriorityCtrlplusDownArrow {
            get {
                return ResourceManager.GetString("DecreasePriorityCtrlplusDownArrow", resourceCulture);
            }
        }
        
        public static string DecreasespacePriority {
            get {
                return ResourceManager.GetString("DecreasespacePriority", resourceCulture);
            }
        }
        
        public static string DeductibleAdjustedBecauseItIsBeingCollectedOnAnotherOrder {
            get {
                return ResourceManager.GetString("DeductibleAdjustedBecauseItIsBeingCollectedOnAnotherOrder", resourceCulture);
            }
        }
        
        public static string DeductibleIs {
            get {
                return ResourceManager.GetString("DeductibleIs", resourceCulture);
            }
        }
        
        public static string Deductibleportion {
            get {
                return ResourceManager.GetString("Deductibleportion", resourceCulture);
            }
        }
        
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        public static string defaultATC {
            get {
                return ResourceManager.GetString("defaultATC", resourceCulture);
            }
        }
        
        public static string DefaultFolderCannotBeDeleted0 {
            get {
                return ResourceManager.GetString("DefaultFolderCannotBeDeleted0", resourceCulture);
            }
        }
        
        public static string DefaultFor0Iscolon1 {
            get {
                return ResourceManager.GetString("DefaultFor0Iscolon1", resourceCulture);
            }
        }
        
        public static string DefaultFor0Iscolon12 {
            get {
                return ResourceManager.GetString("DefaultFor0Iscolon12", resourceCulture);
            }
        }
        
        public static string DefaultPACSViewer {
            get {
                return ResourceManager.GetString("DefaultPACSViewer", resourceCulture);
            }
        }
        
        public static string DefaultSettingForNudgeLinks {
            get {
                return ResourceManager.GetString("DefaultSettingForNudgeLinks", resourceCulture);
            }
        }
        
        public static string DefaultTemplate {
            get {
                return ResourceManager.GetString("DefaultTemplate", resourceCulture);
            }
        }
        
        public static string DefaultTemplatelparenCtrlplus1plusBrparen {
            get {
                return ResourceManager.GetString("DefaultTemplatelparenCtrlplus1plusBrparen", resourceCulture);
            }
        }
        
        public static string DefaultValue {
            get {
                return ResourceManager.GetString("DefaultValue", resourceCulture);
            }
        }
        
        public static string Deg {
            get {
                return ResourceManager.GetString("Deg", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeleteAdditionalData {
            get {
                return ResourceManager.GetString("DeleteAdditionalData", resourceCulture);
            }
        }
        
        public static string DeleteAllFilters {
            get {
                return ResourceManager.GetString("DeleteAllFilters", resourceCulture);
            }
        }
        
        public static string DeleteAssignments {
            get {
                return ResourceManager.GetString("DeleteAssignments", resourceCulture);
            }
        }
        
        public static string DeleteAttachements {
            get {
                return ResourceManager.GetString("DeleteAttachements", resourceCulture);
            }
        }
        
        public static string DeleteBillingCode {
            get {
                return ResourceManager.GetString("DeleteBillingCode", resourceCulture);
            }
        }
        
        public static string DeleteColumn {
            get {
                return ResourceManager.GetString("DeleteColumn", resourceCulture);
            }
        }
        
        public static string DeleteColumn1 {
            get {
                return ResourceManager.GetString("DeleteColumn1", resourceCulture);
            }
        }
        
        public static string DeleteContrast {
            get {
                return ResourceManager.GetString("DeleteContrast", resourceCulture);
            }
        }
        
        public static string Deleted {
            get {
                return ResourceManager.GetString("Deleted", resourceCulture);
            }
        }
        
        public static string DeleteDictationAndReport {
            get {
                return ResourceManager.GetString("DeleteDictationAndReport", resourceCulture);
            }
        }
        
        public static string DeleteDictationReportAndResetStatus {
            get {
                return ResourceManager.GetString("DeleteDictationReportAndResetStatus", resourceCulture);
            }
        }
        
        public static string DeletedRows {
            get {
                return ResourceManager.GetString("DeletedRows", resourceCulture);
            }
        }
        
        public static string DeletedRows1 {
            get {
                return ResourceManager.GetString("DeletedRows1", resourceCulture);
            }
        }
        
        public static string DeleteField {
            get {
                return ResourceManager.GetString("DeleteField", resourceCulture);
            }
        }
        
        public static string DeleteFieldperiodperiodperiod {
            get {
                return ResourceManager.GetString("DeleteFieldperiodperiodperiod", resourceCulture);
            }
        }
        
        public static string DeleteFilter {
            get {
                return ResourceManager.GetString("DeleteFilter", resourceCulture);
            }
        }
        
        public static string DeleteFolder {
            get {
                return ResourceManager.GetString("DeleteFolder", resourceCulture);
            }
        }
        
        public static string DeleteGroup {
            get {
                return ResourceManager.GetString("DeleteGroup", resourceCulture);
            }
        }
        
        public static string DeleteImage {
            get {
                return ResourceManager.GetString("DeleteImage", resourceCulture);
            }
        }
        
        public static string DeleteLabResult {
            get {
                return ResourceManager.GetString("DeleteLabResult", resourceCulture);
            }
        }
        
        public static string DeleteMacro {
            get {
                return ResourceManager.GetString("DeleteMacro", resourceCulture);
            }
        }
        
        public static string DeleteMedication {
            get {
                return ResourceManager.GetString("DeleteMedication", resourceCulture);
            }
        }
        
        public static string DeletePayment {
            get {
                return ResourceManager.GetString("DeletePayment", resourceCulture);
            }
        }
        
        public static string DeletePersonalLayout {
            get {
                return ResourceManager.GetString("DeletePersonalLayout", resourceCulture);
            }
        }
        
        public static string DeleteReadingGroup {
            get {
                return ResourceManager.GetString("DeleteReadingGroup", resourceCulture);
            }
        }
        
        public static string DeleteRow {
            get {
                return ResourceManager.GetString("DeleteRow", resourceCulture);
            }
        }
        
        public static string DeleteRow1 {
            get {
                return ResourceManager.GetString("DeleteRow1", resourceCulture);
            }
        }
        
        public static string DeleteScan {
            get {
                return ResourceManager.GetString("DeleteScan", resourceCulture);
            }
        }
        
        public static string DeleteSedative {
            get {
                return ResourceManager.GetString("DeleteSedative", resourceCulture);
            }
        }
        
        public static string DeleteStudy {
            get {
                return ResourceManager.GetString("DeleteStudy", resourceCulture);
            }
        }
        
        public static string DeleteStudyExtraInfo {
            get {
                return ResourceManager.GetString("DeleteStudyExtraInfo", resourceCulture);
            }
        }
        
        public static string DeleteTable {
            get {
                return ResourceManager.GetString("DeleteTable", resourceCulture);
            }
        }
        
        public static string DeleteTemplate {
            get {
                return ResourceManager.GetString("DeleteTemplate", resourceCulture);
            }
        }
        
        public static string Deleting_this_procedure_will_remove_the_reference_to_the_requested_EMR_procedure_period_Are_You_sure_you_want_to_continue {
            get {
                return ResourceManager.GetString("Deleting_this_procedure_will_remove_the_reference_to_the_requested_EMR_procedure_period_Are" +
                        "_You_sure_you_want_to_continue", resourceCulture);
            }
        }
        
        public static string DeletingADictationAndAReportCannotBeUndone {
            get {
                return ResourceManager.GetString("DeletingADictationAndAReportCannotBeUndone", resourceCulture);
            }
        }
        
        public static string DeletingADictationAndAReportCannotBeUndoneAreYouSureYouWantToContinue {
            get {
                return ResourceManager.GetString("DeletingADictationAndAReportCannotBeUndoneAreYouSureYouWantToContinue", resourceCulture);
            }
        }
        
        public static string DeletingAutosavedReportsCannotBeUndone {
            get {
                return ResourceManager.GetString("DeletingAutosavedReportsCannotBeUndone", resourceCulture);
            }
        }
        
        public static string DeletingTheDiscretionEntryWillLikely0qmarkText {
            get {
                return ResourceManager.GetString("DeletingTheDiscretionEntryWillLikely0qmarkText", resourceCulture);
            }
        }
        
        public static string DeliveredTo {
            get {
                return ResourceManager.GetString("DeliveredTo", resourceCulture);
            }
        }
        
        public static string DeliverTo {
            get {
                return ResourceManager.GetString("DeliverTo", resourceCulture);
            }
        }
        
        public static string Deliverto1 {
            get {
                return ResourceManager.GetString("Deliverto1", resourceCulture);
            }
        }
        
        public static string DeliverToPickupBy {
            get {
                return ResourceManager.GetString("DeliverToPickupBy", resourceCulture);
            }
        }
        
        public static string Delivery {
            get {
                return ResourceManager.GetString("Delivery", resourceCulture);
            }
        }
        
        public static string DeliveryInstructions {
            get {
                return ResourceManager.GetString("DeliveryInstructions", resourceCulture);
            }
        }
        
        public static string DeliveryLocationforCC {
            get {
                return ResourceManager.GetString("DeliveryLocationforCC", resourceCulture);
            }
        }
        
        public static string DeliveryMethod {
            get {
                return ResourceManager.GetString("DeliveryMethod", resourceCulture);
            }
        }
        
        public static string Deliverymethod1 {
            get {
                return ResourceManager.GetString("Deliverymethod1", resourceCulture);
            }
        }
        
        public static string DeliveryPref {
            get {
                return ResourceManager.GetString("DeliveryPref", resourceCulture);
            }
        }
        
        public static string DemographicsatEncounter {
            get {
                return ResourceManager.GetString("DemographicsatEncounter", resourceCulture);
            }
        }
        
        public static string Denied {
            get {
                return ResourceManager.GetString("Denied", resourceCulture);
            }
        }
        
        public static string DeniedDueToDateOfService0 {
            get {
                return ResourceManager.GetString("DeniedDueToDateOfService0", resourceCulture);
            }
        }
        
        public static string DeniedFinal {
            get {
                return ResourceManager.GetString("DeniedFinal", resourceCulture);
            }
        }
        
        public static string Department {
            get {
                return ResourceManager.GetString("Department", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string Description1 {
            get {
                return ResourceManager.GetString("Description1", resourceCulture);
            }
        }
        
        public static string Description2 {
            get {
                return ResourceManager.GetString("Description2", resourceCulture);
            }
        }
        
        public static string DescriptionCarrierCodeCarrierTypeCode {
            get {
                return ResourceManager.GetString("DescriptionCarrierCodeCarrierTypeCode", resourceCulture);
            }
        }
        
        public static string DescriptionIsRequired {
            get {
                return ResourceManager.GetString("DescriptionIsRequired", resourceCulture);
            }
        }
        
        public static string DesiredValueGoesHere {
            get {
                return ResourceManager.GetString("DesiredValueGoesHere", resourceCulture);
            }
        }
        
        public static string Destination {
            get {
                return ResourceManager.GetString("Destination", resourceCulture);
            }
        }
        
        public static string Destination1 {
            get {
                return ResourceManager.GetString("Destination1", resourceCulture);
            }
        }
        
        public static string Destination2 {
            get {
                return ResourceManager.GetString("Destination2", resourceCulture);
            }
        }
        
        public static string Destinationcolon0 {
            get {
                return ResourceManager.GetString("Destinationcolon0", resourceCulture);
            }
        }
        
        public static string DestinationName {
            get {
                return ResourceManager.GetString("DestinationName", resourceCulture);
            }
        }
        
        public static string DestinationPatient {
            get {
                return ResourceManager.GetString("DestinationPatient", resourceCulture);
            }
        }
        
        public static string DestinationPatientDetails {
            get {
                return ResourceManager.GetString("DestinationPatientDetails", resourceCulture);
            }
        }
        
        public static string DestinationPatientLicense {
            get {
                return ResourceManager.GetString("DestinationPatientLicense", resourceCulture);
            }
        }
        
        public static string DestinationPersonDetails {
            get {
                return ResourceManager.GetString("DestinationPersonDetails", resourceCulture);
            }
        }
        
        public static string DestinationUsers {
            get {
                return ResourceManager.GetString("DestinationUsers", resourceCulture);
            }
        }
        
        public static string DestintationModality {
            get {
                return ResourceManager.GetString("DestintationModality", resourceCulture);
            }
        }
        
        public static string Detach {
            get {
                return ResourceManager.GetString("Detach", resourceCulture);
            }
        }
        
        public static string DetailedCodingStatus {
            get {
                return ResourceManager.GetString("DetailedCodingStatus", resourceCulture);
            }
        }
        
        public static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }
        
        public static string DeterminesHowLongToDisplayNotificationsBeforeStartingTheirFadeOutAnimation {
            get {
                return ResourceManager.GetString("DeterminesHowLongToDisplayNotificationsBeforeStartingTheirFadeOutAnimation", resourceCulture);
            }
        }
        
        public static string DeterminesIfABeepWillBePlayedBeforeRecordingStarts {
            get {
                return ResourceManager.GetString("DeterminesIfABeepWillBePlayedBeforeRecordingStarts", resourceCulture);
            }
        }
        
        public static string DeterminesIfAndHowFastWePlayOverSilentOrDeadairInTheDictation {
            get {
                return ResourceManager.GetString("DeterminesIfAndHowFastWePlayOverSilentOrDeadairInTheDictation", resourceCulture);
            }
        }
        
        public static string DeterminesIfAudioPlaybackWillOccurWhileRewindingOrFastForwardingViaTheDictationControl {
            get {
                return ResourceManager.GetString("DeterminesIfAudioPlaybackWillOccurWhileRewindingOrFastForwardingViaTheDictationControl", resourceCulture);
            }
        }
        
        public static string DeterminesIfAudioWillResumePlaybackAfterRewindingViaTheDictationControl {
            get {
                return ResourceManager.GetString("DeterminesIfAudioWillResumePlaybackAfterRewindingViaTheDictationControl", resourceCulture);
            }
        }
        
        public static string DeterminesIfDictationWillBeDoneViaInteractiveMode {
            get {
                return ResourceManager.GetString("DeterminesIfDictationWillBeDoneViaInteractiveMode", resourceCulture);
            }
        }
        
        public static string DeterminesIfFieldBracketsWillBeMaintained {
            get {
                return ResourceManager.GetString("DeterminesIfFieldBracketsWillBeMaintained", resourceCulture);
            }
        }
        
        public static string DeterminesIfHighlightLateralityAndPromptIfThereIsAMismatch {
            get {
                return ResourceManager.GetString("DeterminesIfHighlightLateralityAndPromptIfThereIsAMismatch", resourceCulture);
            }
        }
        
        public static string DeterminesIfRISWillDownloadTheRecognizerAutomaticallyForInteractiveDictationIfFalseRISWillManuallyPlaceTheRecognizer {
            get {
                return ResourceManager.GetString("DeterminesIfRISWillDownloadTheRecognizerAutomaticallyForInteractiveDictationIfFalseRISWillManu" +
                        "allyPlaceTheRecognizer", resourceCulture);
            }
        }
        
        public static string DeterminesIfRISWillSelectTheCurrentStudyWhenOpeningTheTheMiniPatientFolderIfSetToFalseTheNextRelevantPriorWillBeSelected {
            get {
                return ResourceManager.GetString("DeterminesIfRISWillSelectTheCurrentStudyWhenOpeningTheTheMiniPatientFolderIfSetToFalseTheNextR" +
                        "elevantPriorWillBeSelected", resourceCulture);
            }
        }
        
        public static string DeterminesIfRISWillShowTheStudyDetailControlInThePatientFolder {
            get {
                return ResourceManager.GetString("DeterminesIfRISWillShowTheStudyDetailControlInThePatientFolder", resourceCulture);
            }
        }
        
        public static string DeterminesIfRRisWillLaunchToSystemTrayOrNormally {
            get {
                return ResourceManager.GetString("DeterminesIfRRisWillLaunchToSystemTrayOrNormally", resourceCulture);
            }
        }
        
        public static string DeterminesIfTentativeSigningWillBeEnabled {
            get {
                return ResourceManager.GetString("DeterminesIfTentativeSigningWillBeEnabled", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheAudioWillRecordInOverwriteMode {
            get {
                return ResourceManager.GetString("DeterminesIfTheAudioWillRecordInOverwriteMode", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheColumnHeadersAreShownInThePatientFolderControl {
            get {
                return ResourceManager.GetString("DeterminesIfTheColumnHeadersAreShownInThePatientFolderControl", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheDictationControlWillAlwaysBeOnTopForTheUserInRRis {
            get {
                return ResourceManager.GetString("DeterminesIfTheDictationControlWillAlwaysBeOnTopForTheUserInRRis", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheEditorIsBroughtToFrontWhenDraftIsReceived {
            get {
                return ResourceManager.GetString("DeterminesIfTheEditorIsBroughtToFrontWhenDraftIsReceived", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheFileListenerWillStartAlsoRequiredSystemSetting {
            get {
                return ResourceManager.GetString("DeterminesIfTheFileListenerWillStartAlsoRequiredSystemSetting", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheFilterBarIsShownInThePatientFolderControl {
            get {
                return ResourceManager.GetString("DeterminesIfTheFilterBarIsShownInThePatientFolderControl", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheFormsHeaderIsShownOnTheDockManagersFloatingPanes {
            get {
                return ResourceManager.GetString("DeterminesIfTheFormsHeaderIsShownOnTheDockManagersFloatingPanes", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheScrollWheelWillZoomInsteadOfScrolling {
            get {
                return ResourceManager.GetString("DeterminesIfTheScrollWheelWillZoomInsteadOfScrolling", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheSignButtonWillBeVisibleInBatchModeWhenDictationAStudyByDefaultTheSignButtonWillNotBeVisibleInOrderToPreventAccidentalClicks {
            get {
                return ResourceManager.GetString("DeterminesIfTheSignButtonWillBeVisibleInBatchModeWhenDictationAStudyByDefaultTheSignButtonWill" +
                        "NotBeVisibleInOrderToPreventAccidentalClicks", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheSystemShouldLoadAudioImmediatelyWhenSigning {
            get {
                return ResourceManager.GetString("DeterminesIfTheSystemShouldLoadAudioImmediatelyWhenSigning", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheSystemShouldSriteAnXmlFileToTheUsersDirectoryWhenActivatingADictationWindowUsedForExternalSystems {
            get {
                return ResourceManager.GetString("DeterminesIfTheSystemShouldSriteAnXmlFileToTheUsersDirectoryWhenActivatingADictationWindowUsed" +
                        "ForExternalSystems", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheSystemShouldWriteAnXmlFileToTheSpecifiedDirectoryWhenActivatingADictationWindowUsedForExternalXMLIntegration {
            get {
                return ResourceManager.GetString("DeterminesIfTheSystemShouldWriteAnXmlFileToTheSpecifiedDirectoryWhenActivatingADictationWindo" +
                        "wUsedForExternalXMLIntegration", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheSystemWillPlayTheStatCaseAudioAlertForStatCases {
            get {
                return ResourceManager.GetString("DeterminesIfTheSystemWillPlayTheStatCaseAudioAlertForStatCases", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheTCPListenerWillStartAlsoRequiredSystemSetting {
            get {
                return ResourceManager.GetString("DeterminesIfTheTCPListenerWillStartAlsoRequiredSystemSetting", resourceCulture);
            }
        }
        
        public static string DeterminesIfTheUserCanUseTheCorrectionDialogWhileDictatingWithInteractive {
            get {
                return ResourceManager.GetString("DeterminesIfTheUserCanUseTheCorrectionDialogWhileDictatingWithInteractive", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserHasAutomaticSpellChekcingInCDS {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserHasAutomaticSpellChekcingInCDS", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserIsAllowedToSignAtALowerLevelThatHisHerHighestSignLevel {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserIsAllowedToSignAtALowerLevelThatHisHerHighestSignLevel", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserIsConfiguredToSeeHisSupervisingRadiologistsPendingDictationStudies {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserIsConfiguredToSeeHisSupervisingRadiologistsPendingDictationStudies", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserIsSetUpForAEditorPollingWorkflowNoWorklists {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserIsSetUpForAEditorPollingWorkflowNoWorklists", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserTheCaretWillReattachToHighlightingWhenUserHitsPlay {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserTheCaretWillReattachToHighlightingWhenUserHitsPlay", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserWillLoadTheDictationLayoutForFinalsSigning {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserWillLoadTheDictationLayoutForFinalsSigning", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserWillLoadTheRadiologistWindowWithTheirSupervisingRadiologistsMacrosByDefault {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserWillLoadTheRadiologistWindowWithTheirSupervisingRadiologistsMacrosByDefaul" +
                        "t", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserWillLoadTheRadiologistWindowWithTheirSupervisingRadiologistsTemplatesByDefault {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserWillLoadTheRadiologistWindowWithTheirSupervisingRadiologistsTemplatesByDefa" +
                        "ult", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserWillReceiveNotificationsForPendingSignatureOnLogin {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserWillReceiveNotificationsForPendingSignatureOnLogin", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserWillReceiveNotificationsForPendingSignatureWhenTheTotalCountExceedsAConfigurableAmount {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserWillReceiveNotificationsForPendingSignatureWhenTheTotalCountExceedsAConfig" +
                        "urableAmount", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserWillReceiveNotificationsForSuspendedExams {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserWillReceiveNotificationsForSuspendedExams", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserWillReceiveNotificationsWhenASTATPendingSignatureArrivesInTheirPendingWorklist {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserWillReceiveNotificationsWhenASTATPendingSignatureArrivesInTheirPendingWork" +
                        "list", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserWillReceivePromtsOnLogoutForOutstandingExams {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserWillReceivePromtsOnLogoutForOutstandingExams", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserWillUseTheDarkTheme {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserWillUseTheDarkTheme", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserWillUseTheReportRecoveryAutoSaveFunctionality {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserWillUseTheReportRecoveryAutoSaveFunctionality", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserWishedToBeWarnedWhenTheyIssueASUBMITCommandOnTheSigningWindowInsteadOfASIGNCommand {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserWishedToBeWarnedWhenTheyIssueASUBMITCommandOnTheSigningWindowInsteadOfASI" +
                        "GNCommand", resourceCulture);
            }
        }
        
        public static string DeterminesIfThisUserWishesToHaveTheNextStudyInTheirWorklistAutoFedAfterCompletingAStudyInPowerscribe {
            get {
                return ResourceManager.GetString("DeterminesIfThisUserWishesToHaveTheNextStudyInTheirWorklistAutoFedAfterCompletingAStudyInPower" +
                        "scribe", resourceCulture);
            }
        }
        
        public static string DeterminesIfToolbarIsVisibleInReportingEditor {
            get {
                return ResourceManager.GetString("DeterminesIfToolbarIsVisibleInReportingEditor", resourceCulture);
            }
        }
        
        public static string DeterminesIfWeAbbreviateMeasurements {
            get {
                return ResourceManager.GetString("DeterminesIfWeAbbreviateMeasurements", resourceCulture);
            }
        }
        
        public static string DeterminesIfWeEnableTheTextExpanderOrNot {
            get {
                return ResourceManager.GetString("DeterminesIfWeEnableTheTextExpanderOrNot", resourceCulture);
            }
        }
        
        public static string DeterminesIfWeInsertTemplatesWithFieldMarkers {
            get {
                return ResourceManager.GetString("DeterminesIfWeInsertTemplatesWithFieldMarkers", resourceCulture);
            }
        }
        
        public static string DeterminesIfWeShouldCacheTheReportingScreenForFastingLoadingAndSaving {
            get {
                return ResourceManager.GetString("DeterminesIfWeShouldCacheTheReportingScreenForFastingLoadingAndSaving", resourceCulture);
            }
        }
        
        public static string DeterminesIfWeShowAllowableSectionsInTheReportEditor {
            get {
                return ResourceManager.GetString("DeterminesIfWeShowAllowableSectionsInTheReportEditor", resourceCulture);
            }
        }
        
        public static string DeterminesIfWeShowAnEmptyLineWhenThereIsANewParagraphInTheReportEditor {
            get {
                return ResourceManager.GetString("DeterminesIfWeShowAnEmptyLineWhenThereIsANewParagraphInTheReportEditor", resourceCulture);
            }
        }
        
        public static string DeterminesIfWeShowReportFieldMouseHoverToolTipsInTheReportEditor {
            get {
                return ResourceManager.GetString("DeterminesIfWeShowReportFieldMouseHoverToolTipsInTheReportEditor", resourceCulture);
            }
        }
        
        public static string DeterminesIfWeWillUseMModalOptimizedCueNavigationOrOurOwn {
            get {
                return ResourceManager.GetString("DeterminesIfWeWillUseMModalOptimizedCueNavigationOrOurOwn", resourceCulture);
            }
        }
        
        public static string DeterminesIfWeWillUseMModalSInsertTextAtPastCaretPositionsNoteTheReverseLogic {
            get {
                return ResourceManager.GetString("DeterminesIfWeWillUseMModalSInsertTextAtPastCaretPositionsNoteTheReverseLogic", resourceCulture);
            }
        }
        
        public static string DeterminesLengthInSecondsAudioWillRewindOnStop {
            get {
                return ResourceManager.GetString("DeterminesLengthInSecondsAudioWillRewindOnStop", resourceCulture);
            }
        }
        
        public static string DeterminesTheAudioSubmissionModeInCDS {
            get {
                return ResourceManager.GetString("DeterminesTheAudioSubmissionModeInCDS", resourceCulture);
            }
        }
        
        public static string DeterminesTheConfidenceHighlightingThresholdInCDS {
            get {
                return ResourceManager.GetString("DeterminesTheConfidenceHighlightingThresholdInCDS", resourceCulture);
            }
        }
        
        public static string DeterminesTheDictationControlThatWillBeUsedForTheUserInRRis {
            get {
                return ResourceManager.GetString("DeterminesTheDictationControlThatWillBeUsedForTheUserInRRis", resourceCulture);
            }
        }
        
        public static string DeterminesTheDictationControlThatWillBeUsedForThisUser {
            get {
                return ResourceManager.GetString("DeterminesTheDictationControlThatWillBeUsedForThisUser", resourceCulture);
            }
        }
        
        public static string DeterminesTheDisplayTemplateDuringDicationInCDS {
            get {
                return ResourceManager.GetString("DeterminesTheDisplayTemplateDuringDicationInCDS", resourceCulture);
            }
        }
        
        public static string DeterminesTheEventFiredInJalreVelRisOnTheArrowLeftPressedOfTheKeyboard {
            get {
                return ResourceManager.GetString("DeterminesTheEventFiredInJalreVelRisOnTheArrowLeftPressedOfTheKeyboard", resourceCulture);
            }
        }
        
        public static string DeterminesTheEventFiredInJalreVelRisOnTheArrowRightPressedOfTheKeyboard {
            get {
                return ResourceManager.GetString("DeterminesTheEventFiredInJalreVelRisOnTheArrowRightPressedOfTheKeyboard", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
