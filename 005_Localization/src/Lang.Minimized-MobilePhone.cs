namespace Localization {
    public partial class Lang {
        
        public static string Minimized {
            get {
                return ResourceManager.GetString("Minimized", resourceCulture);
            }
        }
        
        public static string MinimizedStyle {
            get {
                return ResourceManager.GetString("MinimizedStyle", resourceCulture);
            }
        }
        
        public static string MinimizeeRADRIStosystemtrayafterlogin {
            get {
                return ResourceManager.GetString("MinimizeeRADRIStosystemtrayafterlogin", resourceCulture);
            }
        }
        
        public static string Minus {
            get {
                return ResourceManager.GetString("Minus", resourceCulture);
            }
        }
        
        public static string Minute {
            get {
                return ResourceManager.GetString("Minute", resourceCulture);
            }
        }
        
        public static string Minutesbetweenstudies {
            get {
                return ResourceManager.GetString("Minutesbetweenstudies", resourceCulture);
            }
        }
        
        public static string minuteslc {
            get {
                return ResourceManager.GetString("minuteslc", resourceCulture);
            }
        }
        
        public static string minutesofinactivitylc {
            get {
                return ResourceManager.GetString("minutesofinactivitylc", resourceCulture);
            }
        }
        
        public static string MinutesOfInactivityUntilTheRISScreenWillLock {
            get {
                return ResourceManager.GetString("MinutesOfInactivityUntilTheRISScreenWillLock", resourceCulture);
            }
        }
        
        public static string MinutesSinceCacheRequest {
            get {
                return ResourceManager.GetString("MinutesSinceCacheRequest", resourceCulture);
            }
        }
        
        public static string MinutesUntilFollowUp {
            get {
                return ResourceManager.GetString("MinutesUntilFollowUp", resourceCulture);
            }
        }
        
        public static string MinWaitTime {
            get {
                return ResourceManager.GetString("MinWaitTime", resourceCulture);
            }
        }
        
        public static string Miscellaneous {
            get {
                return ResourceManager.GetString("Miscellaneous", resourceCulture);
            }
        }
        
        public static string Missing0 {
            get {
                return ResourceManager.GetString("Missing0", resourceCulture);
            }
        }
        
        public static string MissingBaseDocumentModel {
            get {
                return ResourceManager.GetString("MissingBaseDocumentModel", resourceCulture);
            }
        }
        
        public static string MissingCheckNumber {
            get {
                return ResourceManager.GetString("MissingCheckNumber", resourceCulture);
            }
        }
        
        public static string MissingConfigurationItems {
            get {
                return ResourceManager.GetString("MissingConfigurationItems", resourceCulture);
            }
        }
        
        public static string MissingConfigurationItemscolonRN0 {
            get {
                return ResourceManager.GetString("MissingConfigurationItemscolonRN0", resourceCulture);
            }
        }
        
        public static string MissingEmail {
            get {
                return ResourceManager.GetString("MissingEmail", resourceCulture);
            }
        }
        
        public static string MissingEmailAndMobilePhone {
            get {
                return ResourceManager.GetString("MissingEmailAndMobilePhone", resourceCulture);
            }
        }
        
        public static string MissingField {
            get {
                return ResourceManager.GetString("MissingField", resourceCulture);
            }
        }
        
        public static string MissingFields {
            get {
                return ResourceManager.GetString("MissingFields", resourceCulture);
            }
        }
        
        public static string MissingFieldscolonRN0 {
            get {
                return ResourceManager.GetString("MissingFieldscolonRN0", resourceCulture);
            }
        }
        
        public static string MissingInformation {
            get {
                return ResourceManager.GetString("MissingInformation", resourceCulture);
            }
        }
        
        public static string MissingMobilePhone {
            get {
                return ResourceManager.GetString("MissingMobilePhone", resourceCulture);
            }
        }
        
        public static string MissingName {
            get {
                return ResourceManager.GetString("MissingName", resourceCulture);
            }
        }
        
        public static string MissingNamefwdslashDescription {
            get {
                return ResourceManager.GetString("MissingNamefwdslashDescription", resourceCulture);
            }
        }
        
        public static string MissingPACSIdentifier {
            get {
                return ResourceManager.GetString("MissingPACSIdentifier", resourceCulture);
            }
        }
        
        public static string MissingPatientFirstNameOrPatientLastName {
            get {
                return ResourceManager.GetString("MissingPatientFirstNameOrPatientLastName", resourceCulture);
            }
        }
        
        public static string MissingPickListOptions {
            get {
                return ResourceManager.GetString("MissingPickListOptions", resourceCulture);
            }
        }
        
        public static string MissingRequiredSectionsIncludecolon0 {
            get {
                return ResourceManager.GetString("MissingRequiredSectionsIncludecolon0", resourceCulture);
            }
        }
        
        public static string MissingSections {
            get {
                return ResourceManager.GetString("MissingSections", resourceCulture);
            }
        }
        
        public static string MissingStylesheets {
            get {
                return ResourceManager.GetString("MissingStylesheets", resourceCulture);
            }
        }
        
        public static string MlfwdslashDl {
            get {
                return ResourceManager.GetString("MlfwdslashDl", resourceCulture);
            }
        }
        
        public static string MM {
            get {
                return ResourceManager.GetString("MM", resourceCulture);
            }
        }
        
        public static string mmlc {
            get {
                return ResourceManager.GetString("mmlc", resourceCulture);
            }
        }
        
        public static string Mmodal {
            get {
                return ResourceManager.GetString("Mmodal", resourceCulture);
            }
        }
        
        public static string MmodalCaptureError {
            get {
                return ResourceManager.GetString("MmodalCaptureError", resourceCulture);
            }
        }
        
        public static string MmodalFailedToActivateYourSpeakerOrMicrophonePleaseVerifyYourAudioDevicesAreConnectedAndTryAgain {
            get {
                return ResourceManager.GetString("MmodalFailedToActivateYourSpeakerOrMicrophonePleaseVerifyYourAudioDevicesAreConnecte" +
                        "dAndTryAgain", resourceCulture);
            }
        }
        
        public static string MModalJobId {
            get {
                return ResourceManager.GetString("MModalJobId", resourceCulture);
            }
        }
        
        public static string MModalLearningComplete {
            get {
                return ResourceManager.GetString("MModalLearningComplete", resourceCulture);
            }
        }
        
        public static string MModalLearningSubmitted {
            get {
                return ResourceManager.GetString("MModalLearningSubmitted", resourceCulture);
            }
        }
        
        public static string MmodalReport {
            get {
                return ResourceManager.GetString("MmodalReport", resourceCulture);
            }
        }
        
        public static string mnAbout {
            get {
                return ResourceManager.GetString("mnAbout", resourceCulture);
            }
        }
        
        public static string mnACRCat0FollowUpWL {
            get {
                return ResourceManager.GetString("mnACRCat0FollowUpWL", resourceCulture);
            }
        }
        
        public static string mnACRCat45FollowUpWL {
            get {
                return ResourceManager.GetString("mnACRCat45FollowUpWL", resourceCulture);
            }
        }
        
        public static string mnACRCategory0FollowUpWL {
            get {
                return ResourceManager.GetString("mnACRCategory0FollowUpWL", resourceCulture);
            }
        }
        
        public static string mnACRCategory45FollowUpWL {
            get {
                return ResourceManager.GetString("mnACRCategory45FollowUpWL", resourceCulture);
            }
        }
        
        public static string mnActivityWL {
            get {
                return ResourceManager.GetString("mnActivityWL", resourceCulture);
            }
        }
        
        public static string mnAdministration {
            get {
                return ResourceManager.GetString("mnAdministration", resourceCulture);
            }
        }
        
        public static string mnAllCriTicalResults {
            get {
                return ResourceManager.GetString("mnAllCriTicalResults", resourceCulture);
            }
        }
        
        public static string mnAllCriTicalResultsWL {
            get {
                return ResourceManager.GetString("mnAllCriTicalResultsWL", resourceCulture);
            }
        }
        
        public static string mnAllDIctated {
            get {
                return ResourceManager.GetString("mnAllDIctated", resourceCulture);
            }
        }
        
        public static string mnAllDictatedWL {
            get {
                return ResourceManager.GetString("mnAllDictatedWL", resourceCulture);
            }
        }
        
        public static string mnAllEditsPendingQA {
            get {
                return ResourceManager.GetString("mnAllEditsPendingQA", resourceCulture);
            }
        }
        
        public static string mnAllEditsPendingQAWL {
            get {
                return ResourceManager.GetString("mnAllEditsPendingQAWL", resourceCulture);
            }
        }
        
        public static string mnAllPeerReviewPendingAction {
            get {
                return ResourceManager.GetString("mnAllPeerReviewPendingAction", resourceCulture);
            }
        }
        
        public static string mnAllPeerReviewPendingActionWL {
            get {
                return ResourceManager.GetString("mnAllPeerReviewPendingActionWL", resourceCulture);
            }
        }
        
        public static string mnAllPendingDictation {
            get {
                return ResourceManager.GetString("mnAllPendingDictation", resourceCulture);
            }
        }
        
        public static string mnAllPendingDictationWL {
            get {
                return ResourceManager.GetString("mnAllPendingDictationWL", resourceCulture);
            }
        }
        
        public static string mnAllPendingQA {
            get {
                return ResourceManager.GetString("mnAllPendingQA", resourceCulture);
            }
        }
        
        public static string mnAllPendingQAWL {
            get {
                return ResourceManager.GetString("mnAllPendingQAWL", resourceCulture);
            }
        }
        
        public static string mnAllPendinGSignature {
            get {
                return ResourceManager.GetString("mnAllPendinGSignature", resourceCulture);
            }
        }
        
        public static string mnAllPendingSignatureWL {
            get {
                return ResourceManager.GetString("mnAllPendingSignatureWL", resourceCulture);
            }
        }
        
        public static string mnAllPendingWPRRevieW {
            get {
                return ResourceManager.GetString("mnAllPendingWPRRevieW", resourceCulture);
            }
        }
        
        public static string mnAllPendingWPRReviewWL {
            get {
                return ResourceManager.GetString("mnAllPendingWPRReviewWL", resourceCulture);
            }
        }
        
        public static string mnAllProblem {
            get {
                return ResourceManager.GetString("mnAllProblem", resourceCulture);
            }
        }
        
        public static string mnAllProblemWL {
            get {
                return ResourceManager.GetString("mnAllProblemWL", resourceCulture);
            }
        }
        
        public static string mnAllProblemWLMT {
            get {
                return ResourceManager.GetString("mnAllProblemWLMT", resourceCulture);
            }
        }
        
        public static string mnAllProblemWLRad {
            get {
                return ResourceManager.GetString("mnAllProblemWLRad", resourceCulture);
            }
        }
        
        public static string mnAllReportDraftedWL {
            get {
                return ResourceManager.GetString("mnAllReportDraftedWL", resourceCulture);
            }
        }
        
        public static string mnAllReportsDraFted {
            get {
                return ResourceManager.GetString("mnAllReportsDraFted", resourceCulture);
            }
        }
        
        public static string mnALlSignedByDate {
            get {
                return ResourceManager.GetString("mnALlSignedByDate", resourceCulture);
            }
        }
        
        public static string mnAllSignedByDateWL {
            get {
                return ResourceManager.GetString("mnAllSignedByDateWL", resourceCulture);
            }
        }
        
        public static string mnAllSignedPendingQA {
            get {
                return ResourceManager.GetString("mnAllSignedPendingQA", resourceCulture);
            }
        }
        
        public static string mnAllSignedPendingQAWL {
            get {
                return ResourceManager.GetString("mnAllSignedPendingQAWL", resourceCulture);
            }
        }
        
        public static string mnAllSignedPendingRelease {
            get {
                return ResourceManager.GetString("mnAllSignedPendingRelease", resourceCulture);
            }
        }
        
        public static string mnAllSignedPendingReleaseWL {
            get {
                return ResourceManager.GetString("mnAllSignedPendingReleaseWL", resourceCulture);
            }
        }
        
        public static string mnAllSuspEnded {
            get {
                return ResourceManager.GetString("mnAllSuspEnded", resourceCulture);
            }
        }
        
        public static string mnAllSuspendedWL {
            get {
                return ResourceManager.GetString("mnAllSuspendedWL", resourceCulture);
            }
        }
        
        public static string mnAllSuspendedWLMT {
            get {
                return ResourceManager.GetString("mnAllSuspendedWLMT", resourceCulture);
            }
        }
        
        public static string mnAllSuspendedWLRad {
            get {
                return ResourceManager.GetString("mnAllSuspendedWLRad", resourceCulture);
            }
        }
        
        public static string mnAppointmentBook {
            get {
                return ResourceManager.GetString("mnAppointmentBook", resourceCulture);
            }
        }
        
        public static string mnAssigNTo {
            get {
                return ResourceManager.GetString("mnAssigNTo", resourceCulture);
            }
        }
        
        public static string mnAttachments {
            get {
                return ResourceManager.GetString("mnAttachments", resourceCulture);
            }
        }
        
        public static string mnAUCWL {
            get {
                return ResourceManager.GetString("mnAUCWL", resourceCulture);
            }
        }
        
        public static string mnAutoOpenWorklists {
            get {
                return ResourceManager.GetString("mnAutoOpenWorklists", resourceCulture);
            }
        }
        
        public static string mnBillingConfirmation {
            get {
                return ResourceManager.GetString("mnBillingConfirmation", resourceCulture);
            }
        }
        
        public static string mnBillingConfirmationWL {
            get {
                return ResourceManager.GetString("mnBillingConfirmationWL", resourceCulture);
            }
        }
        
        public static string mnBillingExceptionWL {
            get {
                return ResourceManager.GetString("mnBillingExceptionWL", resourceCulture);
            }
        }
        
        public static string mnBreastDrawing {
            get {
                return ResourceManager.GetString("mnBreastDrawing", resourceCulture);
            }
        }
        
        public static string mnCauseExceptionOnFireDataFinished {
            get {
                return ResourceManager.GetString("mnCauseExceptionOnFireDataFinished", resourceCulture);
            }
        }
        
        public static string mnCauseExceptionOnSave {
            get {
                return ResourceManager.GetString("mnCauseExceptionOnSave", resourceCulture);
            }
        }
        
        public static string mnCDSManagementCoNsole {
            get {
                return ResourceManager.GetString("mnCDSManagementCoNsole", resourceCulture);
            }
        }
        
        public static string mnChangePAssword {
            get {
                return ResourceManager.GetString("mnChangePAssword", resourceCulture);
            }
        }
        
        public static string mnClosedRoomsReschedule {
            get {
                return ResourceManager.GetString("mnClosedRoomsReschedule", resourceCulture);
            }
        }
        
        public static string mnClosedRoomsRescheduleWL {
            get {
                return ResourceManager.GetString("mnClosedRoomsRescheduleWL", resourceCulture);
            }
        }
        
        public static string mnConfigure {
            get {
                return ResourceManager.GetString("mnConfigure", resourceCulture);
            }
        }
        
        public static string mnConFirmationWL {
            get {
                return ResourceManager.GetString("mnConFirmationWL", resourceCulture);
            }
        }
        
        public static string mnConSoleMessages {
            get {
                return ResourceManager.GetString("mnConSoleMessages", resourceCulture);
            }
        }
        
        public static string mnCriticalResults {
            get {
                return ResourceManager.GetString("mnCriticalResults", resourceCulture);
            }
        }
        
        public static string mnCriticalResultsWL {
            get {
                return ResourceManager.GetString("mnCriticalResultsWL", resourceCulture);
            }
        }
        
        public static string mnDataSetVisualiZer {
            get {
                return ResourceManager.GetString("mnDataSetVisualiZer", resourceCulture);
            }
        }
        
        public static string mnDeletePersonalLayout {
            get {
                return ResourceManager.GetString("mnDeletePersonalLayout", resourceCulture);
            }
        }
        
        public static string mnDiagrams {
            get {
                return ResourceManager.GetString("mnDiagrams", resourceCulture);
            }
        }
        
        public static string mnDictAtedByDate {
            get {
                return ResourceManager.GetString("mnDictAtedByDate", resourceCulture);
            }
        }
        
        public static string mnDictatedByDateWL {
            get {
                return ResourceManager.GetString("mnDictatedByDateWL", resourceCulture);
            }
        }
        
        public static string mnDictationFull {
            get {
                return ResourceManager.GetString("mnDictationFull", resourceCulture);
            }
        }
        
        public static string mnDictationMinimal {
            get {
                return ResourceManager.GetString("mnDictationMinimal", resourceCulture);
            }
        }
        
        public static string mnDictationNormal {
            get {
                return ResourceManager.GetString("mnDictationNormal", resourceCulture);
            }
        }
        
        public static string mnDigitalFormAnswers {
            get {
                return ResourceManager.GetString("mnDigitalFormAnswers", resourceCulture);
            }
        }
        
        public static string mnDirectMessageInbox {
            get {
                return ResourceManager.GetString("mnDirectMessageInbox", resourceCulture);
            }
        }
        
        public static string mnDisable {
            get {
                return ResourceManager.GetString("mnDisable", resourceCulture);
            }
        }
        
        public static string mnDistributionHistoryByDateWL {
            get {
                return ResourceManager.GetString("mnDistributionHistoryByDateWL", resourceCulture);
            }
        }
        
        public static string mnDistributionHistoryWL {
            get {
                return ResourceManager.GetString("mnDistributionHistoryWL", resourceCulture);
            }
        }
        
        public static string mnDistributionWL {
            get {
                return ResourceManager.GetString("mnDistributionWL", resourceCulture);
            }
        }
        
        public static string mnEditing {
            get {
                return ResourceManager.GetString("mnEditing", resourceCulture);
            }
        }
        
        public static string mnEditor {
            get {
                return ResourceManager.GetString("mnEditor", resourceCulture);
            }
        }
        
        public static string mnEditTemplatesAndMacros {
            get {
                return ResourceManager.GetString("mnEditTemplatesAndMacros", resourceCulture);
            }
        }
        
        public static string mnEnable {
            get {
                return ResourceManager.GetString("mnEnable", resourceCulture);
            }
        }
        
        public static string mnERADRISHelp {
            get {
                return ResourceManager.GetString("mnERADRISHelp", resourceCulture);
            }
        }
        
        public static string mnExamDetails {
            get {
                return ResourceManager.GetString("mnExamDetails", resourceCulture);
            }
        }
        
        public static string mnEXit {
            get {
                return ResourceManager.GetString("mnEXit", resourceCulture);
            }
        }
        
        public static string mnFields {
            get {
                return ResourceManager.GetString("mnFields", resourceCulture);
            }
        }
        
        public static string mnFile {
            get {
                return ResourceManager.GetString("mnFile", resourceCulture);
            }
        }
        
        public static string mnFontSize {
            get {
                return ResourceManager.GetString("mnFontSize", resourceCulture);
            }
        }
        
        public static string mnFrontDesk {
            get {
                return ResourceManager.GetString("mnFrontDesk", resourceCulture);
            }
        }
        
        public static string mnFullScreen {
            get {
                return ResourceManager.GetString("mnFullScreen", resourceCulture);
            }
        }
        
        public static string mnGeneralQueue {
            get {
                return ResourceManager.GetString("mnGeneralQueue", resourceCulture);
            }
        }
        
        public static string mnHelp {
            get {
                return ResourceManager.GetString("mnHelp", resourceCulture);
            }
        }
        
        public static string mnImageRequestWL {
            get {
                return ResourceManager.GetString("mnImageRequestWL", resourceCulture);
            }
        }
        
        public static string mnInteractivePanel {
            get {
                return ResourceManager.GetString("mnInteractivePanel", resourceCulture);
            }
        }
        
        public static string mnIVTWL {
            get {
                return ResourceManager.GetString("mnIVTWL", resourceCulture);
            }
        }
        
        public static string mnLabwork {
            get {
                return ResourceManager.GetString("mnLabwork", resourceCulture);
            }
        }
        
        public static string mnLabworkAdvisedWL {
            get {
                return ResourceManager.GetString("mnLabworkAdvisedWL", resourceCulture);
            }
        }
        
        public static string mnLabworkRequestedWL {
            get {
                return ResourceManager.GetString("mnLabworkRequestedWL", resourceCulture);
            }
        }
        
        public static string mnLarge {
            get {
                return ResourceManager.GetString("mnLarge", resourceCulture);
            }
        }
        
        public static string mnLoadLayout {
            get {
                return ResourceManager.GetString("mnLoadLayout", resourceCulture);
            }
        }
        
        public static string mnLogout {
            get {
                return ResourceManager.GetString("mnLogout", resourceCulture);
            }
        }
        
        public static string mnMacros {
            get {
                return ResourceManager.GetString("mnMacros", resourceCulture);
            }
        }
        
        public static string mnMammo {
            get {
                return ResourceManager.GetString("mnMammo", resourceCulture);
            }
        }
        
        public static string mnMammoFollowUpOrdersWL {
            get {
                return ResourceManager.GetString("mnMammoFollowUpOrdersWL", resourceCulture);
            }
        }
        
        public static string mnMammoLettersWL {
            get {
                return ResourceManager.GetString("mnMammoLettersWL", resourceCulture);
            }
        }
        
        public static string mnManaGementReports {
            get {
                return ResourceManager.GetString("mnManaGementReports", resourceCulture);
            }
        }
        
        public static string mnMeaningfulUse {
            get {
                return ResourceManager.GetString("mnMeaningfulUse", resourceCulture);
            }
        }
        
        public static string mnMedium {
            get {
                return ResourceManager.GetString("mnMedium", resourceCulture);
            }
        }
        
        public static string mnMessaging {
            get {
                return ResourceManager.GetString("mnMessaging", resourceCulture);
            }
        }
        
        public static string mnMTSuspendedWL {
            get {
                return ResourceManager.GetString("mnMTSuspendedWL", resourceCulture);
            }
        }
        
        public static string mnNewAppointment {
            get {
                return ResourceManager.GetString("mnNewAppointment", resourceCulture);
            }
        }
        
        public static string mnNewOutsideRead {
            get {
                return ResourceManager.GetString("mnNewOutsideRead", resourceCulture);
            }
        }
        
        public static string mnNewPatient {
            get {
                return ResourceManager.GetString("mnNewPatient", resourceCulture);
            }
        }
        
        public static string mnNoShoWWL {
            get {
                return ResourceManager.GetString("mnNoShoWWL", resourceCulture);
            }
        }
        
        public static string mnOrdersToSchedule {
            get {
                return ResourceManager.GetString("mnOrdersToSchedule", resourceCulture);
            }
        }
        
        public static string mnPACS {
            get {
                return ResourceManager.GetString("mnPACS", resourceCulture);
            }
        }
        
        public static string mnPatientFolder {
            get {
                return ResourceManager.GetString("mnPatientFolder", resourceCulture);
            }
        }
        
        public static string mnPatientMerge {
            get {
                return ResourceManager.GetString("mnPatientMerge", resourceCulture);
            }
        }
        
        public static string mnPatientMergeRequestsWL {
            get {
                return ResourceManager.GetString("mnPatientMergeRequestsWL", resourceCulture);
            }
        }
        
        public static string mnPeerReview {
            get {
                return ResourceManager.GetString("mnPeerReview", resourceCulture);
            }
        }
        
        public static string mnPendingDictation {
            get {
                return ResourceManager.GetString("mnPendingDictation", resourceCulture);
            }
        }
        
        public static string mnPendingDictationWL {
            get {
                return ResourceManager.GetString("mnPendingDictationWL", resourceCulture);
            }
        }
        
        public static string mnPendingEdit {
            get {
                return ResourceManager.GetString("mnPendingEdit", resourceCulture);
            }
        }
        
        public static string mnPendingEditingWL {
            get {
                return ResourceManager.GetString("mnPendingEditingWL", resourceCulture);
            }
        }
        
        public static string mnPeNdingPACSCorrectionWL {
            get {
                return ResourceManager.GetString("mnPeNdingPACSCorrectionWL", resourceCulture);
            }
        }
        
        public static string mnPendingPeerReview {
            get {
                return ResourceManager.GetString("mnPendingPeerReview", resourceCulture);
            }
        }
        
        public static string mnPendingPeerReviewAll {
            get {
                return ResourceManager.GetString("mnPendingPeerReviewAll", resourceCulture);
            }
        }
        
        public static string mnPendingPeerReviewAllWL {
            get {
                return ResourceManager.GetString("mnPendingPeerReviewAllWL", resourceCulture);
            }
        }
        
        public static string mnPendingPeerReviewWL {
            get {
                return ResourceManager.GetString("mnPendingPeerReviewWL", resourceCulture);
            }
        }
        
        public static string mnPendingReview {
            get {
                return ResourceManager.GetString("mnPendingReview", resourceCulture);
            }
        }
        
        public static string mnPendingReviewWL {
            get {
                return ResourceManager.GetString("mnPendingReviewWL", resourceCulture);
            }
        }
        
        public static string mnPendingSignature {
            get {
                return ResourceManager.GetString("mnPendingSignature", resourceCulture);
            }
        }
        
        public static string mnPendingSignatureWL {
            get {
                return ResourceManager.GetString("mnPendingSignatureWL", resourceCulture);
            }
        }
        
        public static string mnPersonnelMerGe {
            get {
                return ResourceManager.GetString("mnPersonnelMerGe", resourceCulture);
            }
        }
        
        public static string mnPersonnelMergeRequestsWL {
            get {
                return ResourceManager.GetString("mnPersonnelMergeRequestsWL", resourceCulture);
            }
        }
        
        public static string mnPortals {
            get {
                return ResourceManager.GetString("mnPortals", resourceCulture);
            }
        }
        
        public static string mnPowerScribe360 {
            get {
                return ResourceManager.GetString("mnPowerScribe360", resourceCulture);
            }
        }
        
        public static string mnPowerScribe360Harness {
            get {
                return ResourceManager.GetString("mnPowerScribe360Harness", resourceCulture);
            }
        }
        
        public static string mnProblemQueue {
            get {
                return ResourceManager.GetString("mnProblemQueue", resourceCulture);
            }
        }
        
        public static string mnQAQueue {
            get {
                return ResourceManager.GetString("mnQAQueue", resourceCulture);
            }
        }
        
        public static string mnQuestionnaireAnswers {
            get {
                return ResourceManager.GetString("mnQuestionnaireAnswers", resourceCulture);
            }
        }
        
        public static string mnRadiologist {
            get {
                return ResourceManager.GetString("mnRadiologist", resourceCulture);
            }
        }
        
        public static string mnRebuildWorklists {
            get {
                return ResourceManager.GetString("mnRebuildWorklists", resourceCulture);
            }
        }
        
        public static string mnReceptionWL {
            get {
                return ResourceManager.GetString("mnReceptionWL", resourceCulture);
            }
        }
        
        public static string mnRefreshConfiguration {
            get {
                return ResourceManager.GetString("mnRefreshConfiguration", resourceCulture);
            }
        }
        
        public static string mnReportDraftedWL {
            get {
                return ResourceManager.GetString("mnReportDraftedWL", resourceCulture);
            }
        }
        
        public static string mnReportOnAccession {
            get {
                return ResourceManager.GetString("mnReportOnAccession", resourceCulture);
            }
        }
        
        public static string mnReportsDrafted {
            get {
                return ResourceManager.GetString("mnReportsDrafted", resourceCulture);
            }
        }
        
        public static string mnResetLayout {
            get {
                return ResourceManager.GetString("mnResetLayout", resourceCulture);
            }
        }
        
        public static string mnResetOpenSKippedRows {
            get {
                return ResourceManager.GetString("mnResetOpenSKippedRows", resourceCulture);
            }
        }
        
        public static string mnResetScannerSelection {
            get {
                return ResourceManager.GetString("mnResetScannerSelection", resourceCulture);
            }
        }
        
        public static string mnSaveAsPersonalLayout {
            get {
                return ResourceManager.GetString("mnSaveAsPersonalLayout", resourceCulture);
            }
        }
        
        public static string mnSaveAsSystemLayout {
            get {
                return ResourceManager.GetString("mnSaveAsSystemLayout", resourceCulture);
            }
        }
        
        public static string mnScheduling {
            get {
                return ResourceManager.GetString("mnScheduling", resourceCulture);
            }
        }
        
        public static string mnSecureMessageInbox {
            get {
                return ResourceManager.GetString("mnSecureMessageInbox", resourceCulture);
            }
        }
        
        public static string mnSelectedAttaChments {
            get {
                return ResourceManager.GetString("mnSelectedAttaChments", resourceCulture);
            }
        }
        
        public static string mnSelectedBreastDrawing {
            get {
                return ResourceManager.GetString("mnSelectedBreastDrawing", resourceCulture);
            }
        }
        
        public static string mnSelectedDiagrams {
            get {
                return ResourceManager.GetString("mnSelectedDiagrams", resourceCulture);
            }
        }
        
        public static string mnSelectedReport {
            get {
                return ResourceManager.GetString("mnSelectedReport", resourceCulture);
            }
        }
        
        public static string mnSelectedSUmmary {
            get {
                return ResourceManager.GetString("mnSelectedSUmmary", resourceCulture);
            }
        }
        
        public static string mnSendShortcutsToConsole {
            get {
                return ResourceManager.GetString("mnSendShortcutsToConsole", resourceCulture);
            }
        }
        
        public static string mnSetCurrentAsDefaultDictating {
            get {
                return ResourceManager.GetString("mnSetCurrentAsDefaultDictating", resourceCulture);
            }
        }
        
        public static string mnShowAutosavedReports {
            get {
                return ResourceManager.GetString("mnShowAutosavedReports", resourceCulture);
            }
        }
        
        public static string mnSiGnedByDate {
            get {
                return ResourceManager.GetString("mnSiGnedByDate", resourceCulture);
            }
        }
        
        public static string mnSignedByDateWL {
            get {
                return ResourceManager.GetString("mnSignedByDateWL", resourceCulture);
            }
        }
        
        public static string mnSignedPendingRelease {
            get {
                return ResourceManager.GetString("mnSignedPendingRelease", resourceCulture);
            }
        }
        
        public static string mnSignedPendingReleaseWL {
            get {
                return ResourceManager.GetString("mnSignedPendingReleaseWL", resourceCulture);
            }
        }
        
        public static string mnSigning {
            get {
                return ResourceManager.GetString("mnSigning", resourceCulture);
            }
        }
        
        public static string mnSmall {
            get {
                return ResourceManager.GetString("mnSmall", resourceCulture);
            }
        }
        
        public static string mnStartPolling {
            get {
                return ResourceManager.GetString("mnStartPolling", resourceCulture);
            }
        }
        
        public static string mnSummarY {
            get {
                return ResourceManager.GetString("mnSummarY", resourceCulture);
            }
        }
        
        public static string mnSupervisingDictation {
            get {
                return ResourceManager.GetString("mnSupervisingDictation", resourceCulture);
            }
        }
        
        public static string mnSupervisingDictationWL {
            get {
                return ResourceManager.GetString("mnSupervisingDictationWL", resourceCulture);
            }
        }
        
        public static string mnSUspended {
            get {
                return ResourceManager.GetString("mnSUspended", resourceCulture);
            }
        }
        
        public static string mnSuspendedWL {
            get {
                return ResourceManager.GetString("mnSuspendedWL", resourceCulture);
            }
        }
        
        public static string mnSuspendedWLMT {
            get {
                return ResourceManager.GetString("mnSuspendedWLMT", resourceCulture);
            }
        }
        
        public static string mnSuspendedWLRad {
            get {
                return ResourceManager.GetString("mnSuspendedWLRad", resourceCulture);
            }
        }
        
        public static string mnSystemLayouts {
            get {
                return ResourceManager.GetString("mnSystemLayouts", resourceCulture);
            }
        }
        
        public static string mnTechnologist {
            get {
                return ResourceManager.GetString("mnTechnologist", resourceCulture);
            }
        }
        
        public static string mnTechnologistWL {
            get {
                return ResourceManager.GetString("mnTechnologistWL", resourceCulture);
            }
        }
        
        public static string mnTemplates {
            get {
                return ResourceManager.GetString("mnTemplates", resourceCulture);
            }
        }
        
        public static string mnUnknownReconciliationWL {
            get {
                return ResourceManager.GetString("mnUnknownReconciliationWL", resourceCulture);
            }
        }
        
        public static string mnUserPreferences {
            get {
                return ResourceManager.GetString("mnUserPreferences", resourceCulture);
            }
        }
        
        public static string mnUtilizationManagementWL {
            get {
                return ResourceManager.GetString("mnUtilizationManagementWL", resourceCulture);
            }
        }
        
        public static string mnView {
            get {
                return ResourceManager.GetString("mnView", resourceCulture);
            }
        }
        
        public static string mnWalkIn {
            get {
                return ResourceManager.GetString("mnWalkIn", resourceCulture);
            }
        }
        
        public static string Mobile {
            get {
                return ResourceManager.GetString("Mobile", resourceCulture);
            }
        }
        
        public static string Mobile1 {
            get {
                return ResourceManager.GetString("Mobile1", resourceCulture);
            }
        }
        
        public static string Mobile2 {
            get {
                return ResourceManager.GetString("Mobile2", resourceCulture);
            }
        }
        
        public static string MobilePhone {
            get {
                return ResourceManager.GetString("MobilePhone", resourceCulture);
            }
        }
    }
}
