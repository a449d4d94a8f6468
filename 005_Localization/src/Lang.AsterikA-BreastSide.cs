namespace Localization {
    public partial class Lang {
        
        public static string asterikASsignAndContinue {
            get {
                return ResourceManager.GetString("asterikASsignAndContinue", resourceCulture);
            }
        }
        
        public static string asterikasterikasterikAnAdjustmentWasMadeBasedOnTheModalityAndCarrier {
            get {
                return ResourceManager.GetString("asterikasterikasterikAnAdjustmentWasMadeBasedOnTheModalityAndCarrier", resourceCulture);
            }
        }
        
        public static string asterikasterikDATAFROMPREVIOUSCONTEXTasterikasterik {
            get {
                return ResourceManager.GetString("asterikasterikDATAFROMPREVIOUSCONTEXTasterikasterik", resourceCulture);
            }
        }
        
        public static string asterikChangesWillTakeEffectOnTheNextCaseYouOpen {
            get {
                return ResourceManager.GetString("asterikChangesWillTakeEffectOnTheNextCaseYouOpen", resourceCulture);
            }
        }
        
        public static string asterikInactiveasterik0 {
            get {
                return ResourceManager.GetString("asterikInactiveasterik0", resourceCulture);
            }
        }
        
        public static string asterikPreferredcolon {
            get {
                return ResourceManager.GetString("asterikPreferredcolon", resourceCulture);
            }
        }
        
        public static string asterikPreferredcolon1 {
            get {
                return ResourceManager.GetString("asterikPreferredcolon1", resourceCulture);
            }
        }
        
        public static string asterikRejectAddendumRequestAndClose {
            get {
                return ResourceManager.GetString("asterikRejectAddendumRequestAndClose", resourceCulture);
            }
        }
        
        public static string asterikRejectAddendumRequestAndContinue {
            get {
                return ResourceManager.GetString("asterikRejectAddendumRequestAndContinue", resourceCulture);
            }
        }
        
        public static string asterikRequiresRestartToTakeEffect {
            get {
                return ResourceManager.GetString("asterikRequiresRestartToTakeEffect", resourceCulture);
            }
        }
        
        public static string asterikSendToEditorAndCloselparenBYpassVRrparen {
            get {
                return ResourceManager.GetString("asterikSendToEditorAndCloselparenBYpassVRrparen", resourceCulture);
            }
        }
        
        public static string asterikSendToEditorAndContinuelparenBypassVRrparen {
            get {
                return ResourceManager.GetString("asterikSendToEditorAndContinuelparenBypassVRrparen", resourceCulture);
            }
        }
        
        public static string asterikSignForImmediateReleaseAndClose {
            get {
                return ResourceManager.GetString("asterikSignForImmediateReleaseAndClose", resourceCulture);
            }
        }
        
        public static string asterikSignForImmediateReleaseAndContinue {
            get {
                return ResourceManager.GetString("asterikSignForImmediateReleaseAndContinue", resourceCulture);
            }
        }
        
        public static string asterikSkipForThisSessionAndContinue {
            get {
                return ResourceManager.GetString("asterikSkipForThisSessionAndContinue", resourceCulture);
            }
        }
        
        public static string asterikTheEditButtonIsTheMainButtonOnTheEditorSScreenItCanTakeTheFollowingFormscolonEditAndAssign {
            get {
                return ResourceManager.GetString("asterikTheEditButtonIsTheMainButtonOnTheEditorSScreenItCanTakeTheFollowingFormscolonEditAndAssign", resourceCulture);
            }
        }
        
        public static string asterikTheSubmitButtonIsTheMainButtonOnTheRadiologistSScreenItCanTakeTheFollowingFormscolonSubmitSubmitForReviewAndAssign {
            get {
                return ResourceManager.GetString("asterikTheSubmitButtonIsTheMainButtonOnTheRadiologistSScreenItCanTakeTheFollowingFormscolonS" +
                        "ubmitSubmitForReviewAndAssign", resourceCulture);
            }
        }
        
        public static string AsteriskAllChangesHaveBeenAudited {
            get {
                return ResourceManager.GetString("AsteriskAllChangesHaveBeenAudited", resourceCulture);
            }
        }
        
        public static string Asthma {
            get {
                return ResourceManager.GetString("Asthma", resourceCulture);
            }
        }
        
        public static string At {
            get {
                return ResourceManager.GetString("At", resourceCulture);
            }
        }
        
        public static string ATCCalculationBehavior {
            get {
                return ResourceManager.GetString("ATCCalculationBehavior", resourceCulture);
            }
        }
        
        public static string ATCReason {
            get {
                return ResourceManager.GetString("ATCReason", resourceCulture);
            }
        }
        
        public static string ATechnologistHasNotBeenAssignedToThisRoomPleaseNoteThatAdjustmentsMayBeRequiredBasedOnResourceAvailability {
            get {
                return ResourceManager.GetString("ATechnologistHasNotBeenAssignedToThisRoomPleaseNoteThatAdjustmentsMayBeRequiredBasedOnRes" +
                        "ourceAvailability", resourceCulture);
            }
        }
        
        public static string AtLeast1OfTheFollowingColumnsMustBeFilteredWithValues {
            get {
                return ResourceManager.GetString("AtLeast1OfTheFollowingColumnsMustBeFilteredWithValues", resourceCulture);
            }
        }
        
        public static string AtLeastOneImageNeedsToBeSelected {
            get {
                return ResourceManager.GetString("AtLeastOneImageNeedsToBeSelected", resourceCulture);
            }
        }
        
        public static string AtLeastOneIndicationMustExistPriorToSigning {
            get {
                return ResourceManager.GetString("AtLeastOneIndicationMustExistPriorToSigning", resourceCulture);
            }
        }
        
        public static string AtLeastOneProcedureIsRequired {
            get {
                return ResourceManager.GetString("AtLeastOneProcedureIsRequired", resourceCulture);
            }
        }
        
        public static string AtLeastOneStudyMustRemainedChecked {
            get {
                return ResourceManager.GetString("AtLeastOneStudyMustRemainedChecked", resourceCulture);
            }
        }
        
        public static string AttachDocumenttostudyies {
            get {
                return ResourceManager.GetString("AttachDocumenttostudyies", resourceCulture);
            }
        }
        
        public static string Attached {
            get {
                return ResourceManager.GetString("Attached", resourceCulture);
            }
        }
        
        public static string AttachedBy {
            get {
                return ResourceManager.GetString("AttachedBy", resourceCulture);
            }
        }
        
        public static string AttachInboundDocument {
            get {
                return ResourceManager.GetString("AttachInboundDocument", resourceCulture);
            }
        }
        
        public static string AttachInboundDocuments {
            get {
                return ResourceManager.GetString("AttachInboundDocuments", resourceCulture);
            }
        }
        
        public static string Attachment {
            get {
                return ResourceManager.GetString("Attachment", resourceCulture);
            }
        }
        
        public static string Attachments {
            get {
                return ResourceManager.GetString("Attachments", resourceCulture);
            }
        }
        
        public static string Attachmentsaredisplayedinthefollowingorder {
            get {
                return ResourceManager.GetString("Attachmentsaredisplayedinthefollowingorder", resourceCulture);
            }
        }
        
        public static string AttachmentSummary {
            get {
                return ResourceManager.GetString("AttachmentSummary", resourceCulture);
            }
        }
        
        public static string AttachmentViewer {
            get {
                return ResourceManager.GetString("AttachmentViewer", resourceCulture);
            }
        }
        
        public static string AttachmentViewerPreferences {
            get {
                return ResourceManager.GetString("AttachmentViewerPreferences", resourceCulture);
            }
        }
        
        public static string AttachPhotoIDToScanDocuments {
            get {
                return ResourceManager.GetString("AttachPhotoIDToScanDocuments", resourceCulture);
            }
        }
        
        public static string AttemptingLogin {
            get {
                return ResourceManager.GetString("AttemptingLogin", resourceCulture);
            }
        }
        
        public static string AttemptingToCallCloseStudyContextWithAnEmptyViewSessionId {
            get {
                return ResourceManager.GetString("AttemptingToCallCloseStudyContextWithAnEmptyViewSessionId", resourceCulture);
            }
        }
        
        public static string AUC {
            get {
                return ResourceManager.GetString("AUC", resourceCulture);
            }
        }
        
        public static string AUCClock {
            get {
                return ResourceManager.GetString("AUCClock", resourceCulture);
            }
        }
        
        public static string AUCComplete {
            get {
                return ResourceManager.GetString("AUCComplete", resourceCulture);
            }
        }
        
        public static string AUCCompletecolonAdhereslparen8rparen {
            get {
                return ResourceManager.GetString("AUCCompletecolonAdhereslparen8rparen", resourceCulture);
            }
        }
        
        public static string AUCCompletecolonDoesNotAdherelparen8rparen {
            get {
                return ResourceManager.GetString("AUCCompletecolonDoesNotAdherelparen8rparen", resourceCulture);
            }
        }
        
        public static string AUCCompletecolonHardship0lparen8rparen {
            get {
                return ResourceManager.GetString("AUCCompletecolonHardship0lparen8rparen", resourceCulture);
            }
        }
        
        public static string AUCCompletecolonNotApplicablelparen8rparen {
            get {
                return ResourceManager.GetString("AUCCompletecolonNotApplicablelparen8rparen", resourceCulture);
            }
        }
        
        public static string AUCCompletecolonNotProvidedlparen8rparen {
            get {
                return ResourceManager.GetString("AUCCompletecolonNotProvidedlparen8rparen", resourceCulture);
            }
        }
        
        public static string AUCCompletecolonNotRequiredlparen8rparen {
            get {
                return ResourceManager.GetString("AUCCompletecolonNotRequiredlparen8rparen", resourceCulture);
            }
        }
        
        public static string AUCCompletecolonProvidedlparen8rparen {
            get {
                return ResourceManager.GetString("AUCCompletecolonProvidedlparen8rparen", resourceCulture);
            }
        }
        
        public static string AUCDoesNotAdherePendingConfirmationlparen7rparen {
            get {
                return ResourceManager.GetString("AUCDoesNotAdherePendingConfirmationlparen7rparen", resourceCulture);
            }
        }
        
        public static string AUCHardshipExemptioncolon0 {
            get {
                return ResourceManager.GetString("AUCHardshipExemptioncolon0", resourceCulture);
            }
        }
        
        public static string AUCIsRequiredAndMustBeCompletedToProceed {
            get {
                return ResourceManager.GetString("AUCIsRequiredAndMustBeCompletedToProceed", resourceCulture);
            }
        }
        
        public static string AUCRequired {
            get {
                return ResourceManager.GetString("AUCRequired", resourceCulture);
            }
        }
        
        public static string AUCRequiredForThisVisit {
            get {
                return ResourceManager.GetString("AUCRequiredForThisVisit", resourceCulture);
            }
        }
        
        public static string AUCReview {
            get {
                return ResourceManager.GetString("AUCReview", resourceCulture);
            }
        }
        
        public static string AUCReviewRequiredlparen6rparen {
            get {
                return ResourceManager.GetString("AUCReviewRequiredlparen6rparen", resourceCulture);
            }
        }
        
        public static string AUCStatus {
            get {
                return ResourceManager.GetString("AUCStatus", resourceCulture);
            }
        }
        
        public static string AUCWL {
            get {
                return ResourceManager.GetString("AUCWL", resourceCulture);
            }
        }
        
        public static string AudioControl {
            get {
                return ResourceManager.GetString("AudioControl", resourceCulture);
            }
        }
        
        public static string AudioDuration {
            get {
                return ResourceManager.GetString("AudioDuration", resourceCulture);
            }
        }
        
        public static string AudioLength {
            get {
                return ResourceManager.GetString("AudioLength", resourceCulture);
            }
        }
        
        public static string AudioSizeBytes {
            get {
                return ResourceManager.GetString("AudioSizeBytes", resourceCulture);
            }
        }
        
        public static string Audit {
            get {
                return ResourceManager.GetString("Audit", resourceCulture);
            }
        }
        
        public static string AuditHistory {
            get {
                return ResourceManager.GetString("AuditHistory", resourceCulture);
            }
        }
        
        public static string Auth {
            get {
                return ResourceManager.GetString("Auth", resourceCulture);
            }
        }
        
        public static string Author {
            get {
                return ResourceManager.GetString("Author", resourceCulture);
            }
        }
        
        public static string AuthorIDDidNotMatch {
            get {
                return ResourceManager.GetString("AuthorIDDidNotMatch", resourceCulture);
            }
        }
        
        public static string AuthorizationDates {
            get {
                return ResourceManager.GetString("AuthorizationDates", resourceCulture);
            }
        }
        
        public static string AuthorizationNumberNotFoundcolon0 {
            get {
                return ResourceManager.GetString("AuthorizationNumberNotFoundcolon0", resourceCulture);
            }
        }
        
        public static string AuthorizationRules {
            get {
                return ResourceManager.GetString("AuthorizationRules", resourceCulture);
            }
        }
        
        public static string AuthorizationRulesFor0 {
            get {
                return ResourceManager.GetString("AuthorizationRulesFor0", resourceCulture);
            }
        }
        
        public static string AuthorizationStatus {
            get {
                return ResourceManager.GetString("AuthorizationStatus", resourceCulture);
            }
        }
        
        public static string AuthorizationSummary {
            get {
                return ResourceManager.GetString("AuthorizationSummary", resourceCulture);
            }
        }
        
        public static string AuthorizedGroups {
            get {
                return ResourceManager.GetString("AuthorizedGroups", resourceCulture);
            }
        }
        
        public static string AuthorOid {
            get {
                return ResourceManager.GetString("AuthorOid", resourceCulture);
            }
        }
        
        public static string AutoDeskew {
            get {
                return ResourceManager.GetString("AutoDeskew", resourceCulture);
            }
        }
        
        public static string AutoEnhance {
            get {
                return ResourceManager.GetString("AutoEnhance", resourceCulture);
            }
        }
        
        public static string Autofeedfromworklist {
            get {
                return ResourceManager.GetString("Autofeedfromworklist", resourceCulture);
            }
        }
        
        public static string AutofeedNextFromWorklist {
            get {
                return ResourceManager.GetString("AutofeedNextFromWorklist", resourceCulture);
            }
        }
        
        public static string AutoHide {
            get {
                return ResourceManager.GetString("AutoHide", resourceCulture);
            }
        }
        
        public static string AutoMacro {
            get {
                return ResourceManager.GetString("AutoMacro", resourceCulture);
            }
        }
        
        public static string AutoMacro0 {
            get {
                return ResourceManager.GetString("AutoMacro0", resourceCulture);
            }
        }
        
        public static string AutoMacroEditor {
            get {
                return ResourceManager.GetString("AutoMacroEditor", resourceCulture);
            }
        }
        
        public static string AutoMacroPreviewReport {
            get {
                return ResourceManager.GetString("AutoMacroPreviewReport", resourceCulture);
            }
        }
        
        public static string AutoMacros {
            get {
                return ResourceManager.GetString("AutoMacros", resourceCulture);
            }
        }
        
        public static string AutoMacros1 {
            get {
                return ResourceManager.GetString("AutoMacros1", resourceCulture);
            }
        }
        
        public static string AutoMacroType {
            get {
                return ResourceManager.GetString("AutoMacroType", resourceCulture);
            }
        }
        
        public static string AutomaticallyAttachPhotoIDToScanDocuments {
            get {
                return ResourceManager.GetString("AutomaticallyAttachPhotoIDToScanDocuments", resourceCulture);
            }
        }
        
        public static string AutomaticallyDownloadRecognizer {
            get {
                return ResourceManager.GetString("AutomaticallyDownloadRecognizer", resourceCulture);
            }
        }
        
        public static string Automaticspellcheck {
            get {
                return ResourceManager.GetString("Automaticspellcheck", resourceCulture);
            }
        }
        
        public static string AutoOpenWorklists {
            get {
                return ResourceManager.GetString("AutoOpenWorklists", resourceCulture);
            }
        }
        
        public static string AutoRefresh {
            get {
                return ResourceManager.GetString("AutoRefresh", resourceCulture);
            }
        }
        
        public static string AutosavedReports {
            get {
                return ResourceManager.GetString("AutosavedReports", resourceCulture);
            }
        }
        
        public static string Autotext {
            get {
                return ResourceManager.GetString("Autotext", resourceCulture);
            }
        }
        
        public static string AutotextIsRequired {
            get {
                return ResourceManager.GetString("AutotextIsRequired", resourceCulture);
            }
        }
        
        public static string AutotextValidation {
            get {
                return ResourceManager.GetString("AutotextValidation", resourceCulture);
            }
        }
        
        public static string AvailabilityTemplate {
            get {
                return ResourceManager.GetString("AvailabilityTemplate", resourceCulture);
            }
        }
        
        public static string Available {
            get {
                return ResourceManager.GetString("Available", resourceCulture);
            }
        }
        
        public static string Available1 {
            get {
                return ResourceManager.GetString("Available1", resourceCulture);
            }
        }
        
        public static string Available2 {
            get {
                return ResourceManager.GetString("Available2", resourceCulture);
            }
        }
        
        public static string AvailableAccessStrings {
            get {
                return ResourceManager.GetString("AvailableAccessStrings", resourceCulture);
            }
        }
        
        public static string AvailableFilters {
            get {
                return ResourceManager.GetString("AvailableFilters", resourceCulture);
            }
        }
        
        public static string AvailablePages {
            get {
                return ResourceManager.GetString("AvailablePages", resourceCulture);
            }
        }
        
        public static string AvailableProcedures {
            get {
                return ResourceManager.GetString("AvailableProcedures", resourceCulture);
            }
        }
        
        public static string AvailableRadiologistcolon0 {
            get {
                return ResourceManager.GetString("AvailableRadiologistcolon0", resourceCulture);
            }
        }
        
        public static string AvailableTechnologistcolon0 {
            get {
                return ResourceManager.GetString("AvailableTechnologistcolon0", resourceCulture);
            }
        }
        
        public static string AValueForSiteIsRequiredToRequestSecurePIC {
            get {
                return ResourceManager.GetString("AValueForSiteIsRequiredToRequestSecurePIC", resourceCulture);
            }
        }
        
        public static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        public static string BackAtLeast0Minutes {
            get {
                return ResourceManager.GetString("BackAtLeast0Minutes", resourceCulture);
            }
        }
        
        public static string Background {
            get {
                return ResourceManager.GetString("Background", resourceCulture);
            }
        }
        
        public static string Background1 {
            get {
                return ResourceManager.GetString("Background1", resourceCulture);
            }
        }
        
        public static string Backgroundcolor {
            get {
                return ResourceManager.GetString("Backgroundcolor", resourceCulture);
            }
        }
        
        public static string Backonschedule {
            get {
                return ResourceManager.GetString("Backonschedule", resourceCulture);
            }
        }
        
        public static string BadInstall {
            get {
                return ResourceManager.GetString("BadInstall", resourceCulture);
            }
        }
        
        public static string BarCodeEvent_DiagnoseOnAccessionNumber_Name {
            get {
                return ResourceManager.GetString("BarCodeEvent_DiagnoseOnAccessionNumber_Name", resourceCulture);
            }
        }
        
        public static string BarCodeEvent_InsertTextOnly_Name {
            get {
                return ResourceManager.GetString("BarCodeEvent_InsertTextOnly_Name", resourceCulture);
            }
        }
        
        public static string BarCodeEvent_Nothing_Name {
            get {
                return ResourceManager.GetString("BarCodeEvent_Nothing_Name", resourceCulture);
            }
        }
        
        public static string BarCodeEvent_PatientSearchOnCalveroNumber_Name {
            get {
                return ResourceManager.GetString("BarCodeEvent_PatientSearchOnCalveroNumber_Name", resourceCulture);
            }
        }
        
        public static string BarCodeEvent_RegistrationOnAccessionNumber_Name {
            get {
                return ResourceManager.GetString("BarCodeEvent_RegistrationOnAccessionNumber_Name", resourceCulture);
            }
        }
        
        public static string BarcodeNotFoundScanAgainqmark {
            get {
                return ResourceManager.GetString("BarcodeNotFoundScanAgainqmark", resourceCulture);
            }
        }
        
        public static string BarcodeReader {
            get {
                return ResourceManager.GetString("BarcodeReader", resourceCulture);
            }
        }
        
        public static string BasedOnTheResponseFromYourInsuranceCompanyTheEstimatedPatientFinancialResponsibilityForYourAppointmentWillBeB0fwdslashBBr {
            get {
                return ResourceManager.GetString("BasedOnTheResponseFromYourInsuranceCompanyTheEstimatedPatientFinancialResponsibilityForYo" +
                        "urAppointmentWillBeB0fwdslashBBr", resourceCulture);
            }
        }
        
        public static string Basetemplate {
            get {
                return ResourceManager.GetString("Basetemplate", resourceCulture);
            }
        }
        
        public static string BaseTemplate1 {
            get {
                return ResourceManager.GetString("BaseTemplate1", resourceCulture);
            }
        }
        
        public static string BaseTemplatecolon {
            get {
                return ResourceManager.GetString("BaseTemplatecolon", resourceCulture);
            }
        }
        
        public static string BaseTemplateEditor {
            get {
                return ResourceManager.GetString("BaseTemplateEditor", resourceCulture);
            }
        }
        
        public static string BaseTemplates {
            get {
                return ResourceManager.GetString("BaseTemplates", resourceCulture);
            }
        }
        
        public static string BaseTemplatesOnlySupportPracticeLevelAssignments {
            get {
                return ResourceManager.GetString("BaseTemplatesOnlySupportPracticeLevelAssignments", resourceCulture);
            }
        }
        
        public static string BatchReport {
            get {
                return ResourceManager.GetString("BatchReport", resourceCulture);
            }
        }
        
        public static string Beeponrecord {
            get {
                return ResourceManager.GetString("Beeponrecord", resourceCulture);
            }
        }
        
        public static string Beeponrecordstop {
            get {
                return ResourceManager.GetString("Beeponrecordstop", resourceCulture);
            }
        }
        
        public static string BeeSting {
            get {
                return ResourceManager.GetString("BeeSting", resourceCulture);
            }
        }
        
        public static string BeginNudgeMessage {
            get {
                return ResourceManager.GetString("BeginNudgeMessage", resourceCulture);
            }
        }
        
        public static string BeingCollectedOnAnohterOrder {
            get {
                return ResourceManager.GetString("BeingCollectedOnAnohterOrder", resourceCulture);
            }
        }
        
        public static string Benign {
            get {
                return ResourceManager.GetString("Benign", resourceCulture);
            }
        }
        
        public static string BestFit {
            get {
                return ResourceManager.GetString("BestFit", resourceCulture);
            }
        }
        
        public static string BetadineTopicalIodine {
            get {
                return ResourceManager.GetString("BetadineTopicalIodine", resourceCulture);
            }
        }
        
        public static string Between {
            get {
                return ResourceManager.GetString("Between", resourceCulture);
            }
        }
        
        public static string BillableItem {
            get {
                return ResourceManager.GetString("BillableItem", resourceCulture);
            }
        }
        
        public static string BillForBloodTesting {
            get {
                return ResourceManager.GetString("BillForBloodTesting", resourceCulture);
            }
        }
        
        public static string BillForPregnancyTesting {
            get {
                return ResourceManager.GetString("BillForPregnancyTesting", resourceCulture);
            }
        }
        
        public static string Billing {
            get {
                return ResourceManager.GetString("Billing", resourceCulture);
            }
        }
        
        public static string Billingcode {
            get {
                return ResourceManager.GetString("Billingcode", resourceCulture);
            }
        }
        
        public static string BillingCode1 {
            get {
                return ResourceManager.GetString("BillingCode1", resourceCulture);
            }
        }
        
        public static string BillingCode2 {
            get {
                return ResourceManager.GetString("BillingCode2", resourceCulture);
            }
        }
        
        public static string BillingCodeInformation {
            get {
                return ResourceManager.GetString("BillingCodeInformation", resourceCulture);
            }
        }
        
        public static string BillingCodes {
            get {
                return ResourceManager.GetString("BillingCodes", resourceCulture);
            }
        }
        
        public static string BillingExceptionWL {
            get {
                return ResourceManager.GetString("BillingExceptionWL", resourceCulture);
            }
        }
        
        public static string BillingModalityType {
            get {
                return ResourceManager.GetString("BillingModalityType", resourceCulture);
            }
        }
        
        public static string BillingNotes {
            get {
                return ResourceManager.GetString("BillingNotes", resourceCulture);
            }
        }
        
        public static string BillingspaceMethod {
            get {
                return ResourceManager.GetString("BillingspaceMethod", resourceCulture);
            }
        }
        
        public static string BillingStatus {
            get {
                return ResourceManager.GetString("BillingStatus", resourceCulture);
            }
        }
        
        public static string BillToInsurance {
            get {
                return ResourceManager.GetString("BillToInsurance", resourceCulture);
            }
        }
        
        public static string Biopsies {
            get {
                return ResourceManager.GetString("Biopsies", resourceCulture);
            }
        }
        
        public static string Biopsy {
            get {
                return ResourceManager.GetString("Biopsy", resourceCulture);
            }
        }
        
        public static string BiopsyFacility {
            get {
                return ResourceManager.GetString("BiopsyFacility", resourceCulture);
            }
        }
        
        public static string Biopsylocation {
            get {
                return ResourceManager.GetString("Biopsylocation", resourceCulture);
            }
        }
        
        public static string Biopsytechnique {
            get {
                return ResourceManager.GetString("Biopsytechnique", resourceCulture);
            }
        }
        
        public static string Birads {
            get {
                return ResourceManager.GetString("Birads", resourceCulture);
            }
        }
        
        public static string BIRADS_TRADEMARK {
            get {
                return ResourceManager.GetString("BIRADS_TRADEMARK", resourceCulture);
            }
        }
        
        public static string BIRADSCode {
            get {
                return ResourceManager.GetString("BIRADSCode", resourceCulture);
            }
        }
        
        public static string BIRADScolon {
            get {
                return ResourceManager.GetString("BIRADScolon", resourceCulture);
            }
        }
        
        public static string BIRADSEnabledProceduresOnly {
            get {
                return ResourceManager.GetString("BIRADSEnabledProceduresOnly", resourceCulture);
            }
        }
        
        public static string BirthDate {
            get {
                return ResourceManager.GetString("BirthDate", resourceCulture);
            }
        }
        
        public static string Birthdate1 {
            get {
                return ResourceManager.GetString("Birthdate1", resourceCulture);
            }
        }
        
        public static string BirthDate2 {
            get {
                return ResourceManager.GetString("BirthDate2", resourceCulture);
            }
        }
        
        public static string BirthDatecolon {
            get {
                return ResourceManager.GetString("BirthDatecolon", resourceCulture);
            }
        }
        
        public static string BirthDateIsRequired {
            get {
                return ResourceManager.GetString("BirthDateIsRequired", resourceCulture);
            }
        }
        
        public static string Birthplace {
            get {
                return ResourceManager.GetString("Birthplace", resourceCulture);
            }
        }
        
        public static string BISN {
            get {
                return ResourceManager.GetString("BISN", resourceCulture);
            }
        }
        
        public static string BISNNotFoundcolon0 {
            get {
                return ResourceManager.GetString("BISNNotFoundcolon0", resourceCulture);
            }
        }
        
        public static string Black {
            get {
                return ResourceManager.GetString("Black", resourceCulture);
            }
        }
        
        public static string BlackPoint0 {
            get {
                return ResourceManager.GetString("BlackPoint0", resourceCulture);
            }
        }
        
        public static string Blackpoint15 {
            get {
                return ResourceManager.GetString("Blackpoint15", resourceCulture);
            }
        }
        
        public static string Bloodpressure {
            get {
                return ResourceManager.GetString("Bloodpressure", resourceCulture);
            }
        }
        
        public static string Bloodtest {
            get {
                return ResourceManager.GetString("Bloodtest", resourceCulture);
            }
        }
        
        public static string Bloodtype {
            get {
                return ResourceManager.GetString("Bloodtype", resourceCulture);
            }
        }
        
        public static string BMI {
            get {
                return ResourceManager.GetString("BMI", resourceCulture);
            }
        }
        
        public static string BMIDietaryConsultation {
            get {
                return ResourceManager.GetString("BMIDietaryConsultation", resourceCulture);
            }
        }
        
        public static string BMIFollowUpPlan {
            get {
                return ResourceManager.GetString("BMIFollowUpPlan", resourceCulture);
            }
        }
        
        public static string BMIPercentile {
            get {
                return ResourceManager.GetString("BMIPercentile", resourceCulture);
            }
        }
        
        public static string BodyPart {
            get {
                return ResourceManager.GetString("BodyPart", resourceCulture);
            }
        }
        
        public static string Bodypart1 {
            get {
                return ResourceManager.GetString("Bodypart1", resourceCulture);
            }
        }
        
        public static string BodyPartcolon {
            get {
                return ResourceManager.GetString("BodyPartcolon", resourceCulture);
            }
        }
        
        public static string BodyPartcolon0 {
            get {
                return ResourceManager.GetString("BodyPartcolon0", resourceCulture);
            }
        }
        
        public static string BodyPartIsRequired {
            get {
                return ResourceManager.GetString("BodyPartIsRequired", resourceCulture);
            }
        }
        
        public static string BodyPartLaterality {
            get {
                return ResourceManager.GetString("BodyPartLaterality", resourceCulture);
            }
        }
        
        public static string BodyPartTxt {
            get {
                return ResourceManager.GetString("BodyPartTxt", resourceCulture);
            }
        }
        
        public static string BodyTemperature {
            get {
                return ResourceManager.GetString("BodyTemperature", resourceCulture);
            }
        }
        
        public static string Bold {
            get {
                return ResourceManager.GetString("Bold", resourceCulture);
            }
        }
        
        public static string BoldlparenCtrlplusBrparen {
            get {
                return ResourceManager.GetString("BoldlparenCtrlplusBrparen", resourceCulture);
            }
        }
        
        public static string Bordercolor {
            get {
                return ResourceManager.GetString("Bordercolor", resourceCulture);
            }
        }
        
        public static string Both {
            get {
                return ResourceManager.GetString("Both", resourceCulture);
            }
        }
        
        public static string BothSourceAndDestinationPatientsMustBeInternalPatients {
            get {
                return ResourceManager.GetString("BothSourceAndDestinationPatientsMustBeInternalPatients", resourceCulture);
            }
        }
        
        public static string BothsourceanddestinationpatientsmusthaveprimaryissuedIDsperiod {
            get {
                return ResourceManager.GetString("BothsourceanddestinationpatientsmusthaveprimaryissuedIDsperiod", resourceCulture);
            }
        }
        
        public static string Bottom {
            get {
                return ResourceManager.GetString("Bottom", resourceCulture);
            }
        }
        
        public static string BPM {
            get {
                return ResourceManager.GetString("BPM", resourceCulture);
            }
        }
        
        public static string Bracket0of1Bracket {
            get {
                return ResourceManager.GetString("Bracket0of1Bracket", resourceCulture);
            }
        }
        
        public static string BracketAllBracket {
            get {
                return ResourceManager.GetString("BracketAllBracket", resourceCulture);
            }
        }
        
        public static string BracketConfinedSpaceBracket {
            get {
                return ResourceManager.GetString("BracketConfinedSpaceBracket", resourceCulture);
            }
        }
        
        public static string BracketDictatingBracket {
            get {
                return ResourceManager.GetString("BracketDictatingBracket", resourceCulture);
            }
        }
        
        public static string BracketEditingBracket {
            get {
                return ResourceManager.GetString("BracketEditingBracket", resourceCulture);
            }
        }
        
        public static string BracketMultipleBracket {
            get {
                return ResourceManager.GetString("BracketMultipleBracket", resourceCulture);
            }
        }
        
        public static string BracketNotSetBracket {
            get {
                return ResourceManager.GetString("BracketNotSetBracket", resourceCulture);
            }
        }
        
        public static string BracketPeerReviewBracket {
            get {
                return ResourceManager.GetString("BracketPeerReviewBracket", resourceCulture);
            }
        }
        
        public static string BracketReportingBracket {
            get {
                return ResourceManager.GetString("BracketReportingBracket", resourceCulture);
            }
        }
        
        public static string BracketSigningBracket {
            get {
                return ResourceManager.GetString("BracketSigningBracket", resourceCulture);
            }
        }
        
        public static string BrandNamecolon {
            get {
                return ResourceManager.GetString("BrandNamecolon", resourceCulture);
            }
        }
        
        public static string BreakLock {
            get {
                return ResourceManager.GetString("BreakLock", resourceCulture);
            }
        }
        
        public static string BreastDiagram {
            get {
                return ResourceManager.GetString("BreastDiagram", resourceCulture);
            }
        }
        
        public static string BreastDrawing {
            get {
                return ResourceManager.GetString("BreastDrawing", resourceCulture);
            }
        }
        
        public static string BreastExamHistory {
            get {
                return ResourceManager.GetString("BreastExamHistory", resourceCulture);
            }
        }
        
        public static string BreastSide {
            get {
                return ResourceManager.GetString("BreastSide", resourceCulture);
            }
        }
    }
}
