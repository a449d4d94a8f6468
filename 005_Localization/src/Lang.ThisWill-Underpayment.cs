using System;

namespace Localization {
    
    
    public partial class Lang {
        
        public static string ThisWillDelete2 {
            get {
                return ResourceManager.GetString("ThisWillDelete2", resourceCulture);
            }
        }
        
        public static string ThisWillDelete2fwdslashNareYouSureqmark {
            get {
                return ResourceManager.GetString("ThisWillDelete2fwdslashNareYouSureqmark", resourceCulture);
            }
        }
        
        public static string ThisWillDeleteTheLogoFromTheDatabaseAreYouSure {
            get {
                return ResourceManager.GetString("ThisWillDeleteTheLogoFromTheDatabaseAreYouSure", resourceCulture);
            }
        }
        
        public static string ThisWorklistDoesNotAutoRefresh {
            get {
                return ResourceManager.GetString("ThisWorklistDoesNotAutoRefresh", resourceCulture);
            }
        }
        
        public static string ThreadState {
            get {
                return ResourceManager.GetString("ThreadState", resourceCulture);
            }
        }
        
        public static string Thursday {
            get {
                return ResourceManager.GetString("Thursday", resourceCulture);
            }
        }
        
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        public static string Time1 {
            get {
                return ResourceManager.GetString("Time1", resourceCulture);
            }
        }
        
        public static string Timeframe {
            get {
                return ResourceManager.GetString("Timeframe", resourceCulture);
            }
        }
        
        public static string TimeOfServicePaymentOnly {
            get {
                return ResourceManager.GetString("TimeOfServicePaymentOnly", resourceCulture);
            }
        }
        
        public static string TimeOutAfter {
            get {
                return ResourceManager.GetString("TimeOutAfter", resourceCulture);
            }
        }
        
        public static string TimePendingSignature {
            get {
                return ResourceManager.GetString("TimePendingSignature", resourceCulture);
            }
        }
        
        public static string TimeRanges {
            get {
                return ResourceManager.GetString("TimeRanges", resourceCulture);
            }
        }
        
        public static string TimeUntilFollowUp {
            get {
                return ResourceManager.GetString("TimeUntilFollowUp", resourceCulture);
            }
        }
        
        public static string Timezone {
            get {
                return ResourceManager.GetString("Timezone", resourceCulture);
            }
        }
        
        public static string TipSupervisingRadiologist {
            get {
                return ResourceManager.GetString("TipSupervisingRadiologist", resourceCulture);
            }
        }
        
        public static string TissueDensity {
            get {
                return ResourceManager.GetString("TissueDensity", resourceCulture);
            }
        }
        
        public static string TissueDensitycolon {
            get {
                return ResourceManager.GetString("TissueDensitycolon", resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        public static string Title1 {
            get {
                return ResourceManager.GetString("Title1", resourceCulture);
            }
        }
        
        public static string TitleBackcolor {
            get {
                return ResourceManager.GetString("TitleBackcolor", resourceCulture);
            }
        }
        
        public static string Titlecolor {
            get {
                return ResourceManager.GetString("Titlecolor", resourceCulture);
            }
        }
        
        public static string TitleForecolor {
            get {
                return ResourceManager.GetString("TitleForecolor", resourceCulture);
            }
        }
        
        public static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        public static string To0Chairrparen {
            get {
                return ResourceManager.GetString("To0Chairrparen", resourceCulture);
            }
        }
        
        public static string To0TheseStudiesSelectThemBelowAndSpecifyATimeForToday {
            get {
                return ResourceManager.GetString("To0TheseStudiesSelectThemBelowAndSpecifyATimeForToday", resourceCulture);
            }
        }
        
        public static string To0TheseStudiesSelectTheStudyAndSelectATimeForToday {
            get {
                return ResourceManager.GetString("To0TheseStudiesSelectTheStudyAndSelectATimeForToday", resourceCulture);
            }
        }
        
        public static string ToAddAVerbalOrderTheFollowingInformationIsRequired {
            get {
                return ResourceManager.GetString("ToAddAVerbalOrderTheFollowingInformationIsRequired", resourceCulture);
            }
        }
        
        public static string ToaddaverbalorderthefollowinginformationisrequiredcolonbackslashnPatientbackslashnRequestingphysicianbackslashnExamleftparensrightparen {
            get {
                return ResourceManager.GetString("ToaddaverbalorderthefollowinginformationisrequiredcolonbackslashnPatientbackslashnRequestingp" +
                        "hysicianbackslashnExamleftparensrightparen", resourceCulture);
            }
        }
        
        public static string ToAddAVerbalOrderThePatientSDateOfBirthIsRequired {
            get {
                return ResourceManager.GetString("ToAddAVerbalOrderThePatientSDateOfBirthIsRequired", resourceCulture);
            }
        }
        
        public static string ToAddAVerbalOrderThePatientSFirstNameIsRequired {
            get {
                return ResourceManager.GetString("ToAddAVerbalOrderThePatientSFirstNameIsRequired", resourceCulture);
            }
        }
        
        public static string ToAddAVerbalOrderThePatientSLastNameIsRequired {
            get {
                return ResourceManager.GetString("ToAddAVerbalOrderThePatientSLastNameIsRequired", resourceCulture);
            }
        }
        
        public static string ToBeginScanCard {
            get {
                return ResourceManager.GetString("ToBeginScanCard", resourceCulture);
            }
        }
        
        public static string ToBeginScanID {
            get {
                return ResourceManager.GetString("ToBeginScanID", resourceCulture);
            }
        }
        
        public static string ToBeginSwipeCard {
            get {
                return ResourceManager.GetString("ToBeginSwipeCard", resourceCulture);
            }
        }
        
        public static string Tocolon {
            get {
                return ResourceManager.GetString("Tocolon", resourceCulture);
            }
        }
        
        public static string Tocolon1 {
            get {
                return ResourceManager.GetString("Tocolon1", resourceCulture);
            }
        }
        
        public static string Today {
            get {
                return ResourceManager.GetString("Today", resourceCulture);
            }
        }
        
        public static string Today1 {
            get {
                return ResourceManager.GetString("Today1", resourceCulture);
            }
        }
        
        public static string TodaysCoInsurancePortion {
            get {
                return ResourceManager.GetString("TodaysCoInsurancePortion", resourceCulture);
            }
        }
        
        public static string TodaysCopayPortion {
            get {
                return ResourceManager.GetString("TodaysCopayPortion", resourceCulture);
            }
        }
        
        public static string TodaysDeductiblePortion {
            get {
                return ResourceManager.GetString("TodaysDeductiblePortion", resourceCulture);
            }
        }
        
        public static string TodayWorklist {
            get {
                return ResourceManager.GetString("TodayWorklist", resourceCulture);
            }
        }
        
        public static string TodayYesterday {
            get {
                return ResourceManager.GetString("TodayYesterday", resourceCulture);
            }
        }
        
        public static string ToggleAll {
            get {
                return ResourceManager.GetString("ToggleAll", resourceCulture);
            }
        }
        
        public static string ToggleFullMinDictationMode {
            get {
                return ResourceManager.GetString("ToggleFullMinDictationMode", resourceCulture);
            }
        }
        
        public static string Tomorrow {
            get {
                return ResourceManager.GetString("Tomorrow", resourceCulture);
            }
        }
        
        public static string Tomorrow1 {
            get {
                return ResourceManager.GetString("Tomorrow1", resourceCulture);
            }
        }
        
        public static string Toolbox {
            get {
                return ResourceManager.GetString("Toolbox", resourceCulture);
            }
        }
        
        public static string ToolWindowAppearance {
            get {
                return ResourceManager.GetString("ToolWindowAppearance", resourceCulture);
            }
        }
        
        public static string ToomanymatchesResultsarelimitedto0 {
            get {
                return ResourceManager.GetString("ToomanymatchesResultsarelimitedto0", resourceCulture);
            }
        }
        
        public static string TooManyRowsSelectedPleaseSelectFewerThan0Rows {
            get {
                return ResourceManager.GetString("TooManyRowsSelectedPleaseSelectFewerThan0Rows", resourceCulture);
            }
        }
        
        public static string TooManyZipPackagesAt0 {
            get {
                return ResourceManager.GetString("TooManyZipPackagesAt0", resourceCulture);
            }
        }
        
        public static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
        
        public static string ToPeerReviewAStudyItMustBeSignedBySomeoneOtherThanYourself {
            get {
                return ResourceManager.GetString("ToPeerReviewAStudyItMustBeSignedBySomeoneOtherThanYourself", resourceCulture);
            }
        }
        
        public static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        public static string TotalDowntime {
            get {
                return ResourceManager.GetString("TotalDowntime", resourceCulture);
            }
        }
        
        public static string TotalSizeOnDiskEstimatedAt0MB {
            get {
                return ResourceManager.GetString("TotalSizeOnDiskEstimatedAt0MB", resourceCulture);
            }
        }
        
        public static string TotalUptime {
            get {
                return ResourceManager.GetString("TotalUptime", resourceCulture);
            }
        }
        
        public static string TrackCPOEpathologyrequestsinLabWLfor {
            get {
                return ResourceManager.GetString("TrackCPOEpathologyrequestsinLabWLfor", resourceCulture);
            }
        }
        
        public static string TransactionMessagescolon {
            get {
                return ResourceManager.GetString("TransactionMessagescolon", resourceCulture);
            }
        }
        
        public static string Transcribed {
            get {
                return ResourceManager.GetString("Transcribed", resourceCulture);
            }
        }
        
        public static string TranscribedBy {
            get {
                return ResourceManager.GetString("TranscribedBy", resourceCulture);
            }
        }
        
        public static string TranscriptionEditorcolonWaitingforjob {
            get {
                return ResourceManager.GetString("TranscriptionEditorcolonWaitingforjob", resourceCulture);
            }
        }
        
        public static string TranscriptionEditText {
            get {
                return ResourceManager.GetString("TranscriptionEditText", resourceCulture);
            }
        }
        
        public static string Transcriptionist {
            get {
                return ResourceManager.GetString("Transcriptionist", resourceCulture);
            }
        }
        
        public static string TransDate {
            get {
                return ResourceManager.GetString("TransDate", resourceCulture);
            }
        }
        
        public static string Transitionofcare {
            get {
                return ResourceManager.GetString("Transitionofcare", resourceCulture);
            }
        }
        
        public static string TransitionOfCareConfirmationReceived {
            get {
                return ResourceManager.GetString("TransitionOfCareConfirmationReceived", resourceCulture);
            }
        }
        
        public static string TransitionofCareSummaryProvided {
            get {
                return ResourceManager.GetString("TransitionofCareSummaryProvided", resourceCulture);
            }
        }
        
        public static string TransitionofCaretoAnotherProvider {
            get {
                return ResourceManager.GetString("TransitionofCaretoAnotherProvider", resourceCulture);
            }
        }
        
        public static string TransmitClinicalDocumentCCDA {
            get {
                return ResourceManager.GetString("TransmitClinicalDocumentCCDA", resourceCulture);
            }
        }
        
        public static string TransmitXML {
            get {
                return ResourceManager.GetString("TransmitXML", resourceCulture);
            }
        }
        
        public static string Transportationreqd {
            get {
                return ResourceManager.GetString("Transportationreqd", resourceCulture);
            }
        }
        
        public static string TransUserid {
            get {
                return ResourceManager.GetString("TransUserid", resourceCulture);
            }
        }
        
        public static string True {
            get {
                return ResourceManager.GetString("True", resourceCulture);
            }
        }
        
        public static string TryAgainAfterTheImportHasFinished {
            get {
                return ResourceManager.GetString("TryAgainAfterTheImportHasFinished", resourceCulture);
            }
        }
        
        public static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }
        
        public static string Tumorsize {
            get {
                return ResourceManager.GetString("Tumorsize", resourceCulture);
            }
        }
        
        public static string TxtAttachments {
            get {
                return ResourceManager.GetString("TxtAttachments", resourceCulture);
            }
        }
        
        public static string TxtCopy {
            get {
                return ResourceManager.GetString("TxtCopy", resourceCulture);
            }
        }
        
        public static string TxtDelete {
            get {
                return ResourceManager.GetString("TxtDelete", resourceCulture);
            }
        }
        
        public static string TxtExamS {
            get {
                return ResourceManager.GetString("TxtExamS", resourceCulture);
            }
        }
        
        public static string TxtLoading {
            get {
                return ResourceManager.GetString("TxtLoading", resourceCulture);
            }
        }
        
        public static string TxtNoResultsFound {
            get {
                return ResourceManager.GetString("TxtNoResultsFound", resourceCulture);
            }
        }
        
        public static string TxtNotes {
            get {
                return ResourceManager.GetString("TxtNotes", resourceCulture);
            }
        }
        
        public static string TxtOrder {
            get {
                return ResourceManager.GetString("TxtOrder", resourceCulture);
            }
        }
        
        public static string TxtPatient {
            get {
                return ResourceManager.GetString("TxtPatient", resourceCulture);
            }
        }
        
        public static string TxtProcedure {
            get {
                return ResourceManager.GetString("TxtProcedure", resourceCulture);
            }
        }
        
        public static string TxtReport {
            get {
                return ResourceManager.GetString("TxtReport", resourceCulture);
            }
        }
        
        public static string TxtScheduleOrder {
            get {
                return ResourceManager.GetString("TxtScheduleOrder", resourceCulture);
            }
        }
        
        public static string TxtType {
            get {
                return ResourceManager.GetString("TxtType", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string Type1 {
            get {
                return ResourceManager.GetString("Type1", resourceCulture);
            }
        }
        
        public static string UCI {
            get {
                return ResourceManager.GetString("UCI", resourceCulture);
            }
        }
        
        public static string Udi {
            get {
                return ResourceManager.GetString("Udi", resourceCulture);
            }
        }
        
        public static string UM {
            get {
                return ResourceManager.GetString("UM", resourceCulture);
            }
        }
        
        public static string Umageinhourscolumnheader {
            get {
                return ResourceManager.GetString("Umageinhourscolumnheader", resourceCulture);
            }
        }
        
        public static string UMAlertRegardingAuthorization0 {
            get {
                return ResourceManager.GetString("UMAlertRegardingAuthorization0", resourceCulture);
            }
        }
        
        public static string UMAlertsFor0 {
            get {
                return ResourceManager.GetString("UMAlertsFor0", resourceCulture);
            }
        }
        
        public static string UMAuthcolon {
            get {
                return ResourceManager.GetString("UMAuthcolon", resourceCulture);
            }
        }
        
        public static string UMAuthNumber {
            get {
                return ResourceManager.GetString("UMAuthNumber", resourceCulture);
            }
        }
        
        public static string UMClock {
            get {
                return ResourceManager.GetString("UMClock", resourceCulture);
            }
        }
        
        public static string UMComplete {
            get {
                return ResourceManager.GetString("UMComplete", resourceCulture);
            }
        }
        
        public static string UMComplete1 {
            get {
                return ResourceManager.GetString("UMComplete1", resourceCulture);
            }
        }
        
        public static string Umflagcolumnheader {
            get {
                return ResourceManager.GetString("Umflagcolumnheader", resourceCulture);
            }
        }
        
        public static string UMHours {
            get {
                return ResourceManager.GetString("UMHours", resourceCulture);
            }
        }
        
        public static string Umlockeddatecolumnheader {
            get {
                return ResourceManager.GetString("Umlockeddatecolumnheader", resourceCulture);
            }
        }
        
        public static string UMnotes {
            get {
                return ResourceManager.GetString("UMnotes", resourceCulture);
            }
        }
        
        public static string UMNotes1 {
            get {
                return ResourceManager.GetString("UMNotes1", resourceCulture);
            }
        }
        
        public static string UMOwner {
            get {
                return ResourceManager.GetString("UMOwner", resourceCulture);
            }
        }
        
        public static string UMPriority {
            get {
                return ResourceManager.GetString("UMPriority", resourceCulture);
            }
        }
        
        public static string UMProcedure {
            get {
                return ResourceManager.GetString("UMProcedure", resourceCulture);
            }
        }
        
        public static string UMRequired {
            get {
                return ResourceManager.GetString("UMRequired", resourceCulture);
            }
        }
        
        public static string UMRequired1 {
            get {
                return ResourceManager.GetString("UMRequired1", resourceCulture);
            }
        }
        
        public static string UMReviewer {
            get {
                return ResourceManager.GetString("UMReviewer", resourceCulture);
            }
        }
        
        public static string UMReviewHours {
            get {
                return ResourceManager.GetString("UMReviewHours", resourceCulture);
            }
        }
        
        public static string UMStatus {
            get {
                return ResourceManager.GetString("UMStatus", resourceCulture);
            }
        }
        
        public static string UnableTo0BecauseImagesAreBeingImportedIntoPACS {
            get {
                return ResourceManager.GetString("UnableTo0BecauseImagesAreBeingImportedIntoPACS", resourceCulture);
            }
        }
        
        public static string UnableToAccessPACS {
            get {
                return ResourceManager.GetString("UnableToAccessPACS", resourceCulture);
            }
        }
        
        public static string UnableToBurnACDBecauseNoStudiesWereSelected {
            get {
                return ResourceManager.GetString("UnableToBurnACDBecauseNoStudiesWereSelected", resourceCulture);
            }
        }
        
        public static string UnableToBurnACDDueToAPACSError {
            get {
                return ResourceManager.GetString("UnableToBurnACDDueToAPACSError", resourceCulture);
            }
        }
        
        public static string UnableToBurnACDDueToAPACSErrorTheErrorWas0 {
            get {
                return ResourceManager.GetString("UnableToBurnACDDueToAPACSErrorTheErrorWas0", resourceCulture);
            }
        }
        
        public static string UnabletocommunicatewithcurrentPACSof_0_at1 {
            get {
                return ResourceManager.GetString("UnabletocommunicatewithcurrentPACSof(0)at1", resourceCulture);
            }
        }
        
        public static string UnableToCommunicateWithTheReportingServer {
            get {
                return ResourceManager.GetString("UnableToCommunicateWithTheReportingServer", resourceCulture);
            }
        }
        
        public static string UnableToConfigureSoftware0DoesNotExist {
            get {
                return ResourceManager.GetString("UnableToConfigureSoftware0DoesNotExist", resourceCulture);
            }
        }
        
        public static string UnableToConfigureSoftware0PleaseRestartYourComputerAndTryAgainDetails {
            get {
                return ResourceManager.GetString("UnableToConfigureSoftware0PleaseRestartYourComputerAndTryAgainDetails", resourceCulture);
            }
        }
        
        public static string UnableToConnectToApiAt0 {
            get {
                return ResourceManager.GetString("UnableToConnectToApiAt0", resourceCulture);
            }
        }
        
        public static string UnableToConnectToBurnerAtcolon0 {
            get {
                return ResourceManager.GetString("UnableToConnectToBurnerAtcolon0", resourceCulture);
            }
        }
        
        public static string UnableToConnectToRisAt0 {
            get {
                return ResourceManager.GetString("UnableToConnectToRisAt0", resourceCulture);
            }
        }
        
        public static string UnableToCopy0To1 {
            get {
                return ResourceManager.GetString("UnableToCopy0To1", resourceCulture);
            }
        }
        
        public static string UnableToDeleteTheDictationReport {
            get {
                return ResourceManager.GetString("UnableToDeleteTheDictationReport", resourceCulture);
            }
        }
        
        public static string UnableToDeleteTheMacroFileSuccessfullyError {
            get {
                return ResourceManager.GetString("UnableToDeleteTheMacroFileSuccessfullyError", resourceCulture);
            }
        }
        
        public static string UnableToDeleteTheMacroFileSuccessfullyErrorcolon0 {
            get {
                return ResourceManager.GetString("UnableToDeleteTheMacroFileSuccessfullyErrorcolon0", resourceCulture);
            }
        }
        
        public static string UnableToDeleteTheMacroSuccessfullyError {
            get {
                return ResourceManager.GetString("UnableToDeleteTheMacroSuccessfullyError", resourceCulture);
            }
        }
        
        public static string UnableToDeleteTheMacroSuccessfullyErrorcolon0 {
            get {
                return ResourceManager.GetString("UnableToDeleteTheMacroSuccessfullyErrorcolon0", resourceCulture);
            }
        }
        
        public static string UnableToDetectPaperAdjustTheSheetsInTheScannerAndTryAgain {
            get {
                return ResourceManager.GetString("UnableToDetectPaperAdjustTheSheetsInTheScannerAndTryAgain", resourceCulture);
            }
        }
        
        public static string UnableToDisplayPatientLab_resultsBecauseTheScreenDidNotRequestTheC_patient_lab_resultsTable {
            get {
                return ResourceManager.GetString("UnableToDisplayPatientLab_resultsBecauseTheScreenDidNotRequestTheC_patient_lab_resultsTable", resourceCulture);
            }
        }
        
        public static string UnableToDisplayPatientMedicationsBecauseTheScreenDidNotRequestTheC_patient_medicationTable {
            get {
                return ResourceManager.GetString("UnableToDisplayPatientMedicationsBecauseTheScreenDidNotRequestTheC_patient_medicationTable", resourceCulture);
            }
        }
        
        public static string UnableToEditPreCertStatus {
            get {
                return ResourceManager.GetString("UnableToEditPreCertStatus", resourceCulture);
            }
        }
        
        public static string Unabletoexitapplicationwhilesavingisinprogressperiod {
            get {
                return ResourceManager.GetString("Unabletoexitapplicationwhilesavingisinprogressperiod", resourceCulture);
            }
        }
        
        public static string UnableToExportToExcel {
            get {
                return ResourceManager.GetString("UnableToExportToExcel", resourceCulture);
            }
        }
        
        public static string UnableToExtractImageForDiscProducer {
            get {
                return ResourceManager.GetString("UnableToExtractImageForDiscProducer", resourceCulture);
            }
        }
        
        public static string UnableToFindAModalityWithTheFollowingCodes {
            get {
                return ResourceManager.GetString("UnableToFindAModalityWithTheFollowingCodes", resourceCulture);
            }
        }
        
        public static string UnableToFindAModalityWithTheFollowingCodescolon0 {
            get {
                return ResourceManager.GetString("UnableToFindAModalityWithTheFollowingCodescolon0", resourceCulture);
            }
        }
        
        public static string UnableToFindAnyAppointmentSlots {
            get {
                return ResourceManager.GetString("UnableToFindAnyAppointmentSlots", resourceCulture);
            }
        }
        
        public static string UnableToFindAnyAppointmentSlotsWouldYouLikeToSearchTheNext {
            get {
                return ResourceManager.GetString("UnableToFindAnyAppointmentSlotsWouldYouLikeToSearchTheNext", resourceCulture);
            }
        }
        
        public static string UnableToFindAnyAppointmentSlotsWouldYouLikeToSearchTheNext0Days {
            get {
                return ResourceManager.GetString("UnableToFindAnyAppointmentSlotsWouldYouLikeToSearchTheNext0Days", resourceCulture);
            }
        }
        
        public static string UnableToFindAnyResults {
            get {
                return ResourceManager.GetString("UnableToFindAnyResults", resourceCulture);
            }
        }
        
        public static string UnableToIncludeAccession0BecauseItDoesNotHaveAnyImagesInPACS {
            get {
                return ResourceManager.GetString("UnableToIncludeAccession0BecauseItDoesNotHaveAnyImagesInPACS", resourceCulture);
            }
        }
        
        public static string UnableToInitializeSpeechmike {
            get {
                return ResourceManager.GetString("UnableToInitializeSpeechmike", resourceCulture);
            }
        }
        
        public static string UnableToInsertMacro0 {
            get {
                return ResourceManager.GetString("UnableToInsertMacro0", resourceCulture);
            }
        }
        
        public static string UnableToLaunchTheImaginePaymentPortal {
            get {
                return ResourceManager.GetString("UnableToLaunchTheImaginePaymentPortal", resourceCulture);
            }
        }
        
        public static string UnableToLaunchZotecTOSPortal {
            get {
                return ResourceManager.GetString("UnableToLaunchZotecTOSPortal", resourceCulture);
            }
        }
        
        public static string UnableToLoadTheVerbalOrderTemplate {
            get {
                return ResourceManager.GetString("UnableToLoadTheVerbalOrderTemplate", resourceCulture);
            }
        }
        
        public static string UnableToLoadURL {
            get {
                return ResourceManager.GetString("UnableToLoadURL", resourceCulture);
            }
        }
        
        public static string UnableToLocateADICOMMediaSource {
            get {
                return ResourceManager.GetString("UnableToLocateADICOMMediaSource", resourceCulture);
            }
        }
        
        public static string UnableToLocateAnyEVMEFENSystemConfigurations {
            get {
                return ResourceManager.GetString("UnableToLocateAnyEVMEFENSystemConfigurations", resourceCulture);
            }
        }
        
        public static string UnableToModifyTheBillingMethod {
            get {
                return ResourceManager.GetString("UnableToModifyTheBillingMethod", resourceCulture);
            }
        }
        
        public static string UnableToOpenExamNNradiologistResourceAssignmentRequiredNNpleaseContactYourRISAdministrator {
            get {
                return ResourceManager.GetString("UnableToOpenExamNNradiologistResourceAssignmentRequiredNNpleaseContactYourRISAdministrator", resourceCulture);
            }
        }
        
        public static string UnableToOpenLink {
            get {
                return ResourceManager.GetString("UnableToOpenLink", resourceCulture);
            }
        }
        
        public static string UnableToOpenStudy {
            get {
                return ResourceManager.GetString("UnableToOpenStudy", resourceCulture);
            }
        }
        
        public static string UnableToOpenThisNuggetPleaseCloseSomePopupWindowsAndTryAgain {
            get {
                return ResourceManager.GetString("UnableToOpenThisNuggetPleaseCloseSomePopupWindowsAndTryAgain", resourceCulture);
            }
        }
        
        public static string UnableToPasteProceduresAndGroupsFromClipboardDataMustBeInTheFormatProcedureCodeTabGroupCodeNewLine {
            get {
                return ResourceManager.GetString("UnableToPasteProceduresAndGroupsFromClipboardDataMustBeInTheFormatProcedureCodeTabGroupCodeNewLine" +
                        "", resourceCulture);
            }
        }
        
        public static string UnableToPrintToRISAtThisTimeTheCurrentScreenNeedsTheAbilityToAddAttachments {
            get {
                return ResourceManager.GetString("UnableToPrintToRISAtThisTimeTheCurrentScreenNeedsTheAbilityToAddAttachments", resourceCulture);
            }
        }
        
        public static string UnableToProduceExamClinicalDocumentationTheExamMustBeSigned {
            get {
                return ResourceManager.GetString("UnableToProduceExamClinicalDocumentationTheExamMustBeSigned", resourceCulture);
            }
        }
        
        public static string UnableToResendForRecognition {
            get {
                return ResourceManager.GetString("UnableToResendForRecognition", resourceCulture);
            }
        }
        
        public static string UnableToResolveFollowUpThePermissionManuallyresolvefindingfollowupIsRequiredToPerformThisAction {
            get {
                return ResourceManager.GetString("UnableToResolveFollowUpThePermissionManuallyresolvefindingfollowupIsRequiredToPerformThisAction" +
                        "", resourceCulture);
            }
        }
        
        public static string UnableToResolveFollowUpThePermissionManuallyResolveMammoFollowUpIsRequiredToPerformThisAction {
            get {
                return ResourceManager.GetString("UnableToResolveFollowUpThePermissionManuallyResolveMammoFollowUpIsRequiredToPerformThisAction", resourceCulture);
            }
        }
        
        public static string UnableToSave {
            get {
                return ResourceManager.GetString("UnableToSave", resourceCulture);
            }
        }
        
        public static string UnableToSaveFile {
            get {
                return ResourceManager.GetString("UnableToSaveFile", resourceCulture);
            }
        }
        
        public static string UnableToSaveTheDocumentExceptioncolon0 {
            get {
                return ResourceManager.GetString("UnableToSaveTheDocumentExceptioncolon0", resourceCulture);
            }
        }
        
        public static string Unabletosaveusersdefaultpreferencescolon {
            get {
                return ResourceManager.GetString("Unabletosaveusersdefaultpreferencescolon", resourceCulture);
            }
        }
        
        public static string UnableToSearchBecauseOneOrMoreColumnFilterIsRequired {
            get {
                return ResourceManager.GetString("UnableToSearchBecauseOneOrMoreColumnFilterIsRequired", resourceCulture);
            }
        }
        
        public static string UnableToSend0ToTheFollowingPeople {
            get {
                return ResourceManager.GetString("UnableToSend0ToTheFollowingPeople", resourceCulture);
            }
        }
        
        public static string UnableToSendDirectMessage {
            get {
                return ResourceManager.GetString("UnableToSendDirectMessage", resourceCulture);
            }
        }
        
        public static string UnableToSendEmailTocolon {
            get {
                return ResourceManager.GetString("UnableToSendEmailTocolon", resourceCulture);
            }
        }
        
        public static string UnableToSendRADARSecurePICRequest {
            get {
                return ResourceManager.GetString("UnableToSendRADARSecurePICRequest", resourceCulture);
            }
        }
        
        public static string UnableToSendRALBETOOrEmailTocolon {
            get {
                return ResourceManager.GetString("UnableToSendRALBETOOrEmailTocolon", resourceCulture);
            }
        }
        
        public static string UnableToSendRALBETOTocolon {
            get {
                return ResourceManager.GetString("UnableToSendRALBETOTocolon", resourceCulture);
            }
        }
        
        public static string UnableToStartTheFileListenerMessage {
            get {
                return ResourceManager.GetString("UnableToStartTheFileListenerMessage", resourceCulture);
            }
        }
        
        public static string UnableToUpdateMedicationsFromExternalSystem {
            get {
                return ResourceManager.GetString("UnableToUpdateMedicationsFromExternalSystem", resourceCulture);
            }
        }
        
        public static string UnableToVerifyPatientsInsurance {
            get {
                return ResourceManager.GetString("UnableToVerifyPatientsInsurance", resourceCulture);
            }
        }
        
        public static string Unassign {
            get {
                return ResourceManager.GetString("Unassign", resourceCulture);
            }
        }
        
        public static string Unassigned {
            get {
                return ResourceManager.GetString("Unassigned", resourceCulture);
            }
        }
        
        public static string Unassigned1 {
            get {
                return ResourceManager.GetString("Unassigned1", resourceCulture);
            }
        }
        
        public static string Unassigned2 {
            get {
                return ResourceManager.GetString("Unassigned2", resourceCulture);
            }
        }
        
        public static string UnassignedInsuranceCard {
            get {
                return ResourceManager.GetString("UnassignedInsuranceCard", resourceCulture);
            }
        }
        
        public static string unassignedlc {
            get {
                return ResourceManager.GetString("unassignedlc", resourceCulture);
            }
        }
        
        public static string UnassignedProcedures {
            get {
                return ResourceManager.GetString("UnassignedProcedures", resourceCulture);
            }
        }
        
        public static string UnauthorizedGroups {
            get {
                return ResourceManager.GetString("UnauthorizedGroups", resourceCulture);
            }
        }
        
        public static string UncheckedAUnlikelyToBeSignificantCheckedBLikelyToBeSignificant {
            get {
                return ResourceManager.GetString("UncheckedAUnlikelyToBeSignificantCheckedBLikelyToBeSignificant", resourceCulture);
            }
        }
        
        public static string UncheckedAUnlikelyToBeSignificantNcheckedBLikelyToBeSignificant {
            get {
                return ResourceManager.GetString("UncheckedAUnlikelyToBeSignificantNcheckedBLikelyToBeSignificant", resourceCulture);
            }
        }
        
        public static string UncompressedlparenFullyDICOMCompliantrparen {
            get {
                return ResourceManager.GetString("UncompressedlparenFullyDICOMCompliantrparen", resourceCulture);
            }
        }
        
        public static string Underline {
            get {
                return ResourceManager.GetString("Underline", resourceCulture);
            }
        }
        
        public static string UnderlinelparenCtrlplusUrparen {
            get {
                return ResourceManager.GetString("UnderlinelparenCtrlplusUrparen", resourceCulture);
            }
        }
        
        public static string UnderlineSectionsInReport {
            get {
                return ResourceManager.GetString("UnderlineSectionsInReport", resourceCulture);
            }
        }
        
        public static string Underpayment {
            get {
                return ResourceManager.GetString("Underpayment", resourceCulture);
            }
        }
    }
}
