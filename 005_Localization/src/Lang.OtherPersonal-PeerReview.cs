namespace Localization {
    public partial class Lang {
        
        public static string OtherPersonalInformation {
            get {
                return ResourceManager.GetString("OtherPersonalInformation", resourceCulture);
            }
        }
        
        public static string OtherPhoneNumbers {
            get {
                return ResourceManager.GetString("OtherPhoneNumbers", resourceCulture);
            }
        }
        
        public static string OtherRad {
            get {
                return ResourceManager.GetString("OtherRad", resourceCulture);
            }
        }
        
        public static string OtherReasoncolon0 {
            get {
                return ResourceManager.GetString("OtherReasoncolon0", resourceCulture);
            }
        }
        
        public static string OtherReasonForStudy {
            get {
                return ResourceManager.GetString("OtherReasonForStudy", resourceCulture);
            }
        }
        
        public static string OtherReasonForStudy1 {
            get {
                return ResourceManager.GetString("OtherReasonForStudy1", resourceCulture);
            }
        }
        
        public static string OtherReasonForStudycolon {
            get {
                return ResourceManager.GetString("OtherReasonForStudycolon", resourceCulture);
            }
        }
        
        public static string OtherScanTypes {
            get {
                return ResourceManager.GetString("OtherScanTypes", resourceCulture);
            }
        }
        
        public static string otherslc {
            get {
                return ResourceManager.GetString("otherslc", resourceCulture);
            }
        }
        
        public static string OtherSpecialAccommodations {
            get {
                return ResourceManager.GetString("OtherSpecialAccommodations", resourceCulture);
            }
        }
        
        public static string OutboundReporting {
            get {
                return ResourceManager.GetString("OutboundReporting", resourceCulture);
            }
        }
        
        public static string OutboundXMLConfiguration {
            get {
                return ResourceManager.GetString("OutboundXMLConfiguration", resourceCulture);
            }
        }
        
        public static string OutdentlparenCtrlplusShiftplusMrparen {
            get {
                return ResourceManager.GetString("OutdentlparenCtrlplusShiftplusMrparen", resourceCulture);
            }
        }
        
        public static string Outputpatherror {
            get {
                return ResourceManager.GetString("Outputpatherror", resourceCulture);
            }
        }
        
        public static string Outsideread {
            get {
                return ResourceManager.GetString("Outsideread", resourceCulture);
            }
        }
        
        public static string OutsideReadLocation {
            get {
                return ResourceManager.GetString("OutsideReadLocation", resourceCulture);
            }
        }
        
        public static string OutstandingStudyReview {
            get {
                return ResourceManager.GetString("OutstandingStudyReview", resourceCulture);
            }
        }
        
        public static string OverbookedViaProtrocolWorkflow {
            get {
                return ResourceManager.GetString("OverbookedViaProtrocolWorkflow", resourceCulture);
            }
        }
        
        public static string OverbookReason {
            get {
                return ResourceManager.GetString("OverbookReason", resourceCulture);
            }
        }
        
        public static string Overbookreason1 {
            get {
                return ResourceManager.GetString("Overbookreason1", resourceCulture);
            }
        }
        
        public static string OverbookReason2 {
            get {
                return ResourceManager.GetString("OverbookReason2", resourceCulture);
            }
        }
        
        public static string OvernightModecolon {
            get {
                return ResourceManager.GetString("OvernightModecolon", resourceCulture);
            }
        }
        
        public static string Overpayment {
            get {
                return ResourceManager.GetString("Overpayment", resourceCulture);
            }
        }
        
        public static string Override {
            get {
                return ResourceManager.GetString("Override", resourceCulture);
            }
        }
        
        public static string Override1 {
            get {
                return ResourceManager.GetString("Override1", resourceCulture);
            }
        }
        
        public static string OverrideEligibility {
            get {
                return ResourceManager.GetString("OverrideEligibility", resourceCulture);
            }
        }
        
        public static string OverridePACSCorrection {
            get {
                return ResourceManager.GetString("OverridePACSCorrection", resourceCulture);
            }
        }
        
        public static string OverridePendingBiopsyResult {
            get {
                return ResourceManager.GetString("OverridePendingBiopsyResult", resourceCulture);
            }
        }
        
        public static string Overwrite {
            get {
                return ResourceManager.GetString("Overwrite", resourceCulture);
            }
        }
        
        public static string Overwritemodenoninteractiveonly {
            get {
                return ResourceManager.GetString("Overwritemodenoninteractiveonly", resourceCulture);
            }
        }
        
        public static string OverwriteWL {
            get {
                return ResourceManager.GetString("OverwriteWL", resourceCulture);
            }
        }
        
        public static string Owner {
            get {
                return ResourceManager.GetString("Owner", resourceCulture);
            }
        }
        
        public static string OxygenConcentration {
            get {
                return ResourceManager.GetString("OxygenConcentration", resourceCulture);
            }
        }
        
        public static string OxygenSaturation {
            get {
                return ResourceManager.GetString("OxygenSaturation", resourceCulture);
            }
        }
        
        public static string Pacemaker {
            get {
                return ResourceManager.GetString("Pacemaker", resourceCulture);
            }
        }
        
        public static string PACS {
            get {
                return ResourceManager.GetString("PACS", resourceCulture);
            }
        }
        
        public static string PACSandReporting {
            get {
                return ResourceManager.GetString("PACSandReporting", resourceCulture);
            }
        }
        
        public static string PACSChildServer {
            get {
                return ResourceManager.GetString("PACSChildServer", resourceCulture);
            }
        }
        
        public static string PACSCorrected {
            get {
                return ResourceManager.GetString("PACSCorrected", resourceCulture);
            }
        }
        
        public static string PACSCorrection {
            get {
                return ResourceManager.GetString("PACSCorrection", resourceCulture);
            }
        }
        
        public static string PACSFailedToFindAnyOfTheRequestedStudies {
            get {
                return ResourceManager.GetString("PACSFailedToFindAnyOfTheRequestedStudies", resourceCulture);
            }
        }
        
        public static string PACSFailedToOpenCurrentStudy {
            get {
                return ResourceManager.GetString("PACSFailedToOpenCurrentStudy", resourceCulture);
            }
        }
        
        public static string PACSFailedToOpenImagesForAnUnspecifiedReason {
            get {
                return ResourceManager.GetString("PACSFailedToOpenImagesForAnUnspecifiedReason", resourceCulture);
            }
        }
        
        public static string PACSFailedToOpenImagesForUnspecifiedReason {
            get {
                return ResourceManager.GetString("PACSFailedToOpenImagesForUnspecifiedReason", resourceCulture);
            }
        }
        
        public static string PACSImageCount {
            get {
                return ResourceManager.GetString("PACSImageCount", resourceCulture);
            }
        }
        
        public static string PACSImagesPurged {
            get {
                return ResourceManager.GetString("PACSImagesPurged", resourceCulture);
            }
        }
        
        public static string PacsImagesPurgeDate {
            get {
                return ResourceManager.GetString("PacsImagesPurgeDate", resourceCulture);
            }
        }
        
        public static string PACSImagesWereNotLoadedBecauseTheUserIsNotLoggedIntoPACS {
            get {
                return ResourceManager.GetString("PACSImagesWereNotLoadedBecauseTheUserIsNotLoggedIntoPACS", resourceCulture);
            }
        }
        
        public static string PACSImagesWereNotLoadedBecauseTheUserIsNotLoggedIntoPACS1 {
            get {
                return ResourceManager.GetString("PACSImagesWereNotLoadedBecauseTheUserIsNotLoggedIntoPACS1", resourceCulture);
            }
        }
        
        public static string PACSIntegration {
            get {
                return ResourceManager.GetString("PACSIntegration", resourceCulture);
            }
        }
        
        public static string PACSIntegrationDoesNotAppearToBeEnabledDoYouWantToEnableIt {
            get {
                return ResourceManager.GetString("PACSIntegrationDoesNotAppearToBeEnabledDoYouWantToEnableIt", resourceCulture);
            }
        }
        
        public static string PACSIsNotResponding {
            get {
                return ResourceManager.GetString("PACSIsNotResponding", resourceCulture);
            }
        }
        
        public static string PACSLoadedStatus {
            get {
                return ResourceManager.GetString("PACSLoadedStatus", resourceCulture);
            }
        }
        
        public static string PACSLogin {
            get {
                return ResourceManager.GetString("PACSLogin", resourceCulture);
            }
        }
        
        public static string PACSReceivedAdditionalImagesAfterYouOpenedThisScreenToEnsureAllImagesAreOnTheCDYouMustTryAgain {
            get {
                return ResourceManager.GetString("PACSReceivedAdditionalImagesAfterYouOpenedThisScreenToEnsureAllImagesAreOnTheCDYouMustT" +
                        "ryAgain", resourceCulture);
            }
        }
        
        public static string PACSRequestForImageMediaFailed {
            get {
                return ResourceManager.GetString("PACSRequestForImageMediaFailed", resourceCulture);
            }
        }
        
        public static string PACSSeriesCount {
            get {
                return ResourceManager.GetString("PACSSeriesCount", resourceCulture);
            }
        }
        
        public static string PACSServer {
            get {
                return ResourceManager.GetString("PACSServer", resourceCulture);
            }
        }
        
        public static string PACSServerToUseUnlessSetToDefaultThisOverridesTheSystemValue {
            get {
                return ResourceManager.GetString("PACSServerToUseUnlessSetToDefaultThisOverridesTheSystemValue", resourceCulture);
            }
        }
        
        public static string PACSViewerIsNotRunningPleaseLaunchTheViewerBeforeClickingThisButton {
            get {
                return ResourceManager.GetString("PACSViewerIsNotRunningPleaseLaunchTheViewerBeforeClickingThisButton", resourceCulture);
            }
        }
        
        public static string PACSwasunabletofindthefollowingstudy {
            get {
                return ResourceManager.GetString("PACSwasunabletofindthefollowingstudy", resourceCulture);
            }
        }
        
        public static string Pages {
            get {
                return ResourceManager.GetString("Pages", resourceCulture);
            }
        }
        
        public static string PagesToBeClassified {
            get {
                return ResourceManager.GetString("PagesToBeClassified", resourceCulture);
            }
        }
        
        public static string Pain {
            get {
                return ResourceManager.GetString("Pain", resourceCulture);
            }
        }
        
        public static string PalpableMass {
            get {
                return ResourceManager.GetString("PalpableMass", resourceCulture);
            }
        }
        
        public static string PAPAReason {
            get {
                return ResourceManager.GetString("PAPAReason", resourceCulture);
            }
        }
        
        public static string Paraplegic {
            get {
                return ResourceManager.GetString("Paraplegic", resourceCulture);
            }
        }
        
        public static string ParentContentBaseNotFound {
            get {
                return ResourceManager.GetString("ParentContentBaseNotFound", resourceCulture);
            }
        }
        
        public static string Parse {
            get {
                return ResourceManager.GetString("Parse", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string Password1 {
            get {
                return ResourceManager.GetString("Password1", resourceCulture);
            }
        }
        
        public static string Password2 {
            get {
                return ResourceManager.GetString("Password2", resourceCulture);
            }
        }
        
        public static string PasswordChanged {
            get {
                return ResourceManager.GetString("PasswordChanged", resourceCulture);
            }
        }
        
        public static string PasswordsMatched {
            get {
                return ResourceManager.GetString("PasswordsMatched", resourceCulture);
            }
        }
        
        public static string PasswordSuccessfullyChanged {
            get {
                return ResourceManager.GetString("PasswordSuccessfullyChanged", resourceCulture);
            }
        }
        
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        public static string PastelparenCtrlplusVrparen {
            get {
                return ResourceManager.GetString("PastelparenCtrlplusVrparen", resourceCulture);
            }
        }
        
        public static string PasteProcedureAndGroup {
            get {
                return ResourceManager.GetString("PasteProcedureAndGroup", resourceCulture);
            }
        }
        
        public static string PasteUnformattedText {
            get {
                return ResourceManager.GetString("PasteUnformattedText", resourceCulture);
            }
        }
        
        public static string Pathologycodes {
            get {
                return ResourceManager.GetString("Pathologycodes", resourceCulture);
            }
        }
        
        public static string Patient {
            get {
                return ResourceManager.GetString("Patient", resourceCulture);
            }
        }
        
        public static string Patient01HasMoreThanOneStudyScheduled {
            get {
                return ResourceManager.GetString("Patient01HasMoreThanOneStudyScheduled", resourceCulture);
            }
        }
        
        public static string Patient01HasMoreThanOneStudyScheduledAtDifferentSites {
            get {
                return ResourceManager.GetString("Patient01HasMoreThanOneStudyScheduledAtDifferentSites", resourceCulture);
            }
        }
        
        public static string Patient01hasmultipleorderswithstudiesscheduledfortoday {
            get {
                return ResourceManager.GetString("Patient01hasmultipleorderswithstudiesscheduledfortoday", resourceCulture);
            }
        }
        
        public static string Patient01HasScheduledStudiesToday {
            get {
                return ResourceManager.GetString("Patient01HasScheduledStudiesToday", resourceCulture);
            }
        }
        
        public static string Patient01HasScheduledStudiesTodayAtDifferentSites {
            get {
                return ResourceManager.GetString("Patient01HasScheduledStudiesTodayAtDifferentSites", resourceCulture);
            }
        }
        
        public static string Patient01HasScheduledStudiesTodayAtDifferentSitesNselectTheStudiesYouWishToRegister {
            get {
                return ResourceManager.GetString("Patient01HasScheduledStudiesTodayAtDifferentSitesNselectTheStudiesYouWishToRegister", resourceCulture);
            }
        }
        
        public static string Patient01HasScheduledStudiesTodayNselectTheStudiesYouWishToRegister {
            get {
                return ResourceManager.GetString("Patient01HasScheduledStudiesTodayNselectTheStudiesYouWishToRegister", resourceCulture);
            }
        }
        
        public static string Patient0CurrentlyDoesNotHaveAMessageBoxConfigured {
            get {
                return ResourceManager.GetString("Patient0CurrentlyDoesNotHaveAMessageBoxConfigured", resourceCulture);
            }
        }
        
        public static string PatientAddress1 {
            get {
                return ResourceManager.GetString("PatientAddress1", resourceCulture);
            }
        }
        
        public static string PatientAddress2 {
            get {
                return ResourceManager.GetString("PatientAddress2", resourceCulture);
            }
        }
        
        public static string PatientAddressCity {
            get {
                return ResourceManager.GetString("PatientAddressCity", resourceCulture);
            }
        }
        
        public static string PatientAddressCountryMustBeUS {
            get {
                return ResourceManager.GetString("PatientAddressCountryMustBeUS", resourceCulture);
            }
        }
        
        public static string PatientAddressState {
            get {
                return ResourceManager.GetString("PatientAddressState", resourceCulture);
            }
        }
        
        public static string PatientAddressZip {
            get {
                return ResourceManager.GetString("PatientAddressZip", resourceCulture);
            }
        }
        
        public static string PatientAddressZipcodeExtension {
            get {
                return ResourceManager.GetString("PatientAddressZipcodeExtension", resourceCulture);
            }
        }
        
        public static string PatientArrived {
            get {
                return ResourceManager.GetString("PatientArrived", resourceCulture);
            }
        }
        
        public static string Patientbirthdate {
            get {
                return ResourceManager.GetString("Patientbirthdate", resourceCulture);
            }
        }
        
        public static string Patientclinicaldetails {
            get {
                return ResourceManager.GetString("Patientclinicaldetails", resourceCulture);
            }
        }
        
        public static string PatientcolonT0 {
            get {
                return ResourceManager.GetString("PatientcolonT0", resourceCulture);
            }
        }
        
        public static string PatientConsentAgreement {
            get {
                return ResourceManager.GetString("PatientConsentAgreement", resourceCulture);
            }
        }
        
        public static string PatientCopy {
            get {
                return ResourceManager.GetString("PatientCopy", resourceCulture);
            }
        }
        
        public static string PatientCreated {
            get {
                return ResourceManager.GetString("PatientCreated", resourceCulture);
            }
        }
        
        public static string PatientCriteria {
            get {
                return ResourceManager.GetString("PatientCriteria", resourceCulture);
            }
        }
        
        public static string PatientData {
            get {
                return ResourceManager.GetString("PatientData", resourceCulture);
            }
        }
        
        public static string PatientDataUpdateCompletedNPleaseReopenThePatientWindow {
            get {
                return ResourceManager.GetString("PatientDataUpdateCompletedNPleaseReopenThePatientWindow", resourceCulture);
            }
        }
        
        public static string Patientdecisionaid {
            get {
                return ResourceManager.GetString("Patientdecisionaid", resourceCulture);
            }
        }
        
        public static string PatientDetails {
            get {
                return ResourceManager.GetString("PatientDetails", resourceCulture);
            }
        }
        
        public static string PatientDischargeNotes {
            get {
                return ResourceManager.GetString("PatientDischargeNotes", resourceCulture);
            }
        }
        
        public static string PatientDOB {
            get {
                return ResourceManager.GetString("PatientDOB", resourceCulture);
            }
        }
        
        public static string PatientDOB1 {
            get {
                return ResourceManager.GetString("PatientDOB1", resourceCulture);
            }
        }
        
        public static string PatientExtraData {
            get {
                return ResourceManager.GetString("PatientExtraData", resourceCulture);
            }
        }
        
        public static string PatientFinancialResponsibilityOverride {
            get {
                return ResourceManager.GetString("PatientFinancialResponsibilityOverride", resourceCulture);
            }
        }
        
        public static string PatientFirstName {
            get {
                return ResourceManager.GetString("PatientFirstName", resourceCulture);
            }
        }
        
        public static string PatientFlags {
            get {
                return ResourceManager.GetString("PatientFlags", resourceCulture);
            }
        }
        
        public static string PatientFolder {
            get {
                return ResourceManager.GetString("PatientFolder", resourceCulture);
            }
        }
        
        public static string PatientFolderinNewTab {
            get {
                return ResourceManager.GetString("PatientFolderinNewTab", resourceCulture);
            }
        }
        
        public static string PatientFolderleftparenPreviewModerightparen {
            get {
                return ResourceManager.GetString("PatientFolderleftparenPreviewModerightparen", resourceCulture);
            }
        }
        
        public static string PatientFolderSummary {
            get {
                return ResourceManager.GetString("PatientFolderSummary", resourceCulture);
            }
        }
        
        public static string PatientFullname {
            get {
                return ResourceManager.GetString("PatientFullname", resourceCulture);
            }
        }
        
        public static string PatientGender {
            get {
                return ResourceManager.GetString("PatientGender", resourceCulture);
            }
        }
        
        public static string PatientHasASevere0AllergyA1AndScheduledForA2WithContrast {
            get {
                return ResourceManager.GetString("PatientHasASevere0AllergyA1AndScheduledForA2WithContrast", resourceCulture);
            }
        }
        
        public static string PatientHistory {
            get {
                return ResourceManager.GetString("PatientHistory", resourceCulture);
            }
        }
        
        public static string PatientHistory1 {
            get {
                return ResourceManager.GetString("PatientHistory1", resourceCulture);
            }
        }
        
        public static string PatientHistoryControlNotFound {
            get {
                return ResourceManager.GetString("PatientHistoryControlNotFound", resourceCulture);
            }
        }
        
        public static string PatientID {
            get {
                return ResourceManager.GetString("PatientID", resourceCulture);
            }
        }
        
        public static string PatientInfo {
            get {
                return ResourceManager.GetString("PatientInfo", resourceCulture);
            }
        }
        
        public static string PatientInformation {
            get {
                return ResourceManager.GetString("PatientInformation", resourceCulture);
            }
        }
        
        public static string PatientInRIS {
            get {
                return ResourceManager.GetString("PatientInRIS", resourceCulture);
            }
        }
        
        public static string PatientInRIS102 {
            get {
                return ResourceManager.GetString("PatientInRIS102", resourceCulture);
            }
        }
        
        public static string PatientInsurancePolicies {
            get {
                return ResourceManager.GetString("PatientInsurancePolicies", resourceCulture);
            }
        }
        
        public static string PatientInsuranceValidation {
            get {
                return ResourceManager.GetString("PatientInsuranceValidation", resourceCulture);
            }
        }
        
        public static string PatientInsuranceWasSelected {
            get {
                return ResourceManager.GetString("PatientInsuranceWasSelected", resourceCulture);
            }
        }
        
        public static string PatientJacket {
            get {
                return ResourceManager.GetString("PatientJacket", resourceCulture);
            }
        }
        
        public static string PatientLastName {
            get {
                return ResourceManager.GetString("PatientLastName", resourceCulture);
            }
        }
        
        public static string PatientLevelAlertColon {
            get {
                return ResourceManager.GetString("PatientLevelAlertColon", resourceCulture);
            }
        }
        
        public static string PatientMerge {
            get {
                return ResourceManager.GetString("PatientMerge", resourceCulture);
            }
        }
        
        public static string PatientMergeCannotBePerformedBecauseTheSourcePatientIsCurrentlyBeingModifiedBy {
            get {
                return ResourceManager.GetString("PatientMergeCannotBePerformedBecauseTheSourcePatientIsCurrentlyBeingModifiedBy", resourceCulture);
            }
        }
        
        public static string PatientMergeCannotBePerformedBecauseTheSourcePatientIsCurrentlyBeingModifiedBycolonN {
            get {
                return ResourceManager.GetString("PatientMergeCannotBePerformedBecauseTheSourcePatientIsCurrentlyBeingModifiedBycolonN", resourceCulture);
            }
        }
        
        public static string PatientMergeCALVERO0ToCALVERO1 {
            get {
                return ResourceManager.GetString("PatientMergeCALVERO0ToCALVERO1", resourceCulture);
            }
        }
        
        public static string PatientMergeRequestWL {
            get {
                return ResourceManager.GetString("PatientMergeRequestWL", resourceCulture);
            }
        }
        
        public static string PatientMode {
            get {
                return ResourceManager.GetString("PatientMode", resourceCulture);
            }
        }
        
        public static string PatientMustBeSavedToViewCCDA {
            get {
                return ResourceManager.GetString("PatientMustBeSavedToViewCCDA", resourceCulture);
            }
        }
        
        public static string PatientmusthaveatleastoneprimaryissuerIDperiodPrimaryissuerscolon {
            get {
                return ResourceManager.GetString("PatientmusthaveatleastoneprimaryissuerIDperiodPrimaryissuerscolon", resourceCulture);
            }
        }
        
        public static string PatientMustHaveAtLeastOneScheduledExamToViewCCDA {
            get {
                return ResourceManager.GetString("PatientMustHaveAtLeastOneScheduledExamToViewCCDA", resourceCulture);
            }
        }
        
        public static string PatientName {
            get {
                return ResourceManager.GetString("PatientName", resourceCulture);
            }
        }
        
        public static string Patientname1 {
            get {
                return ResourceManager.GetString("Patientname1", resourceCulture);
            }
        }
        
        public static string PatientNotes {
            get {
                return ResourceManager.GetString("PatientNotes", resourceCulture);
            }
        }
        
        public static string PatientOrigin {
            get {
                return ResourceManager.GetString("PatientOrigin", resourceCulture);
            }
        }
        
        public static string PatientPortalDisabled {
            get {
                return ResourceManager.GetString("PatientPortalDisabled", resourceCulture);
            }
        }
        
        public static string PatientPortalTermsAndConditions {
            get {
                return ResourceManager.GetString("PatientPortalTermsAndConditions", resourceCulture);
            }
        }
        
        public static string PatientPortalUsername {
            get {
                return ResourceManager.GetString("PatientPortalUsername", resourceCulture);
            }
        }
        
        public static string PatientPrivacyNotes {
            get {
                return ResourceManager.GetString("PatientPrivacyNotes", resourceCulture);
            }
        }
        
        public static string PatientRelated {
            get {
                return ResourceManager.GetString("PatientRelated", resourceCulture);
            }
        }
        
        public static string PatientReportsTheirWeightToBeB01fwdslashBBr {
            get {
                return ResourceManager.GetString("PatientReportsTheirWeightToBeB01fwdslashBBr", resourceCulture);
            }
        }
        
        public static string PatientReportsTheirWeightToBeB0LbsfwdslashBBr {
            get {
                return ResourceManager.GetString("PatientReportsTheirWeightToBeB0LbsfwdslashBBr", resourceCulture);
            }
        }
        
        public static string PatientSBirthDateIsMissing {
            get {
                return ResourceManager.GetString("PatientSBirthDateIsMissing", resourceCulture);
            }
        }
        
        public static string PatientSearch {
            get {
                return ResourceManager.GetString("PatientSearch", resourceCulture);
            }
        }
        
        public static string PatientSearch1 {
            get {
                return ResourceManager.GetString("PatientSearch1", resourceCulture);
            }
        }
        
        public static string PatientSearchOnCALVERONumber {
            get {
                return ResourceManager.GetString("PatientSearchOnCALVERONumber", resourceCulture);
            }
        }
        
        public static string PatientServiceAgreement {
            get {
                return ResourceManager.GetString("PatientServiceAgreement", resourceCulture);
            }
        }
        
        public static string PatientSFirstNameIsMissing {
            get {
                return ResourceManager.GetString("PatientSFirstNameIsMissing", resourceCulture);
            }
        }
        
        public static string PatientSLastNameIsMissing {
            get {
                return ResourceManager.GetString("PatientSLastNameIsMissing", resourceCulture);
            }
        }
        
        public static string PatientToImport {
            get {
                return ResourceManager.GetString("PatientToImport", resourceCulture);
            }
        }
        
        public static string PatientType {
            get {
                return ResourceManager.GetString("PatientType", resourceCulture);
            }
        }
        
        public static string PatientUpdated {
            get {
                return ResourceManager.GetString("PatientUpdated", resourceCulture);
            }
        }
        
        public static string PatientWasAdministered {
            get {
                return ResourceManager.GetString("PatientWasAdministered", resourceCulture);
            }
        }
        
        public static string PatientWithCALVERO0WillReceiveAllClinicalDataPatientWithCALVERO1WillBeRemoved {
            get {
                return ResourceManager.GetString("PatientWithCALVERO0WillReceiveAllClinicalDataPatientWithCALVERO1WillBeRemoved", resourceCulture);
            }
        }
        
        public static string Pause {
            get {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }
        
        public static string Paycolon0 {
            get {
                return ResourceManager.GetString("Paycolon0", resourceCulture);
            }
        }
        
        public static string Payment {
            get {
                return ResourceManager.GetString("Payment", resourceCulture);
            }
        }
        
        public static string PaymentAmountCannotExceed0 {
            get {
                return ResourceManager.GetString("PaymentAmountCannotExceed0", resourceCulture);
            }
        }
        
        public static string PaymentBreakdown {
            get {
                return ResourceManager.GetString("PaymentBreakdown", resourceCulture);
            }
        }
        
        public static string PaymentDate {
            get {
                return ResourceManager.GetString("PaymentDate", resourceCulture);
            }
        }
        
        public static string PaymentDateCannotBeInTheFuture {
            get {
                return ResourceManager.GetString("PaymentDateCannotBeInTheFuture", resourceCulture);
            }
        }
        
        public static string PaymentDetails {
            get {
                return ResourceManager.GetString("PaymentDetails", resourceCulture);
            }
        }
        
        public static string PaymentExplanation {
            get {
                return ResourceManager.GetString("PaymentExplanation", resourceCulture);
            }
        }
        
        public static string PaymentFailed {
            get {
                return ResourceManager.GetString("PaymentFailed", resourceCulture);
            }
        }
        
        public static string PaymentForCurrentDOS {
            get {
                return ResourceManager.GetString("PaymentForCurrentDOS", resourceCulture);
            }
        }
        
        public static string PaymentForPreviousBalance {
            get {
                return ResourceManager.GetString("PaymentForPreviousBalance", resourceCulture);
            }
        }
        
        public static string PaymentHistory {
            get {
                return ResourceManager.GetString("PaymentHistory", resourceCulture);
            }
        }
        
        public static string PaymentReceipt {
            get {
                return ResourceManager.GetString("PaymentReceipt", resourceCulture);
            }
        }
        
        public static string Payments {
            get {
                return ResourceManager.GetString("Payments", resourceCulture);
            }
        }
        
        public static string PaymentShouldNotExceedTheEstimatedAmountToCollect {
            get {
                return ResourceManager.GetString("PaymentShouldNotExceedTheEstimatedAmountToCollect", resourceCulture);
            }
        }
        
        public static string PaymentShouldNotExceedTheRemainingAmountToCollect0 {
            get {
                return ResourceManager.GetString("PaymentShouldNotExceedTheRemainingAmountToCollect0", resourceCulture);
            }
        }
        
        public static string PaymentsNotFound {
            get {
                return ResourceManager.GetString("PaymentsNotFound", resourceCulture);
            }
        }
        
        public static string PayRemainingBalance {
            get {
                return ResourceManager.GetString("PayRemainingBalance", resourceCulture);
            }
        }
        
        public static string PDFPassword {
            get {
                return ResourceManager.GetString("PDFPassword", resourceCulture);
            }
        }
        
        public static string PDQPatientSelection {
            get {
                return ResourceManager.GetString("PDQPatientSelection", resourceCulture);
            }
        }
        
        public static string PDQProvider {
            get {
                return ResourceManager.GetString("PDQProvider", resourceCulture);
            }
        }
        
        public static string PDQServer {
            get {
                return ResourceManager.GetString("PDQServer", resourceCulture);
            }
        }
        
        public static string PDQServers {
            get {
                return ResourceManager.GetString("PDQServers", resourceCulture);
            }
        }
        
        public static string Peanutorothernut {
            get {
                return ResourceManager.GetString("Peanutorothernut", resourceCulture);
            }
        }
        
        public static string PECOS {
            get {
                return ResourceManager.GetString("PECOS", resourceCulture);
            }
        }
        
        public static string Pedal1 {
            get {
                return ResourceManager.GetString("Pedal1", resourceCulture);
            }
        }
        
        public static string Pedal2 {
            get {
                return ResourceManager.GetString("Pedal2", resourceCulture);
            }
        }
        
        public static string Pedal3 {
            get {
                return ResourceManager.GetString("Pedal3", resourceCulture);
            }
        }
        
        public static string Pedal4 {
            get {
                return ResourceManager.GetString("Pedal4", resourceCulture);
            }
        }
        
        public static string PeerReview {
            get {
                return ResourceManager.GetString("PeerReview", resourceCulture);
            }
        }
        
        public static string PeerReview2 {
            get {
                return ResourceManager.GetString("PeerReview2", resourceCulture);
            }
        }
        
        public static string PeerReviewAssignedRad {
            get {
                return ResourceManager.GetString("PeerReviewAssignedRad", resourceCulture);
            }
        }
        
        public static string PeerReviewed {
            get {
                return ResourceManager.GetString("PeerReviewed", resourceCulture);
            }
        }
        
        public static string PeerReviewed1 {
            get {
                return ResourceManager.GetString("PeerReviewed1", resourceCulture);
            }
        }
        
        public static string PeerReviewedBy {
            get {
                return ResourceManager.GetString("PeerReviewedBy", resourceCulture);
            }
        }
        
        public static string PeerReviewedcolon0 {
            get {
                return ResourceManager.GetString("PeerReviewedcolon0", resourceCulture);
            }
        }
        
        public static string PeerReviewedcolon012 {
            get {
                return ResourceManager.GetString("PeerReviewedcolon012", resourceCulture);
            }
        }
        
        public static string PeerReviewedDate {
            get {
                return ResourceManager.GetString("PeerReviewedDate", resourceCulture);
            }
        }
        
        public static string PeerReviewedPendingAction {
            get {
                return ResourceManager.GetString("PeerReviewedPendingAction", resourceCulture);
            }
        }
        
        public static string PeerReviewMoreCasesToMaintainCompliance {
            get {
                return ResourceManager.GetString("PeerReviewMoreCasesToMaintainCompliance", resourceCulture);
            }
        }
        
        public static string PeerReviewQA {
            get {
                return ResourceManager.GetString("PeerReviewQA", resourceCulture);
            }
        }
        
        public static string PeerReviewRank {
            get {
                return ResourceManager.GetString("PeerReviewRank", resourceCulture);
            }
        }
        
        public static string PeerReviewScore {
            get {
                return ResourceManager.GetString("PeerReviewScore", resourceCulture);
            }
        }
        
        public static string Peerreviewscoregoeshere {
            get {
                return ResourceManager.GetString("Peerreviewscoregoeshere", resourceCulture);
            }
        }
        
        public static string PeerReviewSkipped012 {
            get {
                return ResourceManager.GetString("PeerReviewSkipped012", resourceCulture);
            }
        }
        
        public static string PeerReviewStatisticsExcluded {
            get {
                return ResourceManager.GetString("PeerReviewStatisticsExcluded", resourceCulture);
            }
        }
        
        public static string PeerReviewVersion {
            get {
                return ResourceManager.GetString("PeerReviewVersion", resourceCulture);
            }
        }
    }
}
