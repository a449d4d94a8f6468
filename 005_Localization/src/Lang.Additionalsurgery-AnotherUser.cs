namespace Localization {
	public partial class Lang {
		public static string Additionalsurgery {
			get {
				return ResourceManager.GetString("Additionalsurgery", resourceCulture);
			}
		}
		public static string AddMedicalRecordPayment {
			get {
				return ResourceManager.GetString("AddMedicalRecordPayment", resourceCulture);
			}
		}
		public static string AddModality {
			get {
				return ResourceManager.GetString("AddModality", resourceCulture);
			}
		}
		public static string AddModality1 {
			get {
				return ResourceManager.GetString("AddModality1", resourceCulture);
			}
		}
		public static string AddModality2 {
			get {
				return ResourceManager.GetString("AddModality2", resourceCulture);
			}
		}
		public static string AddModalityTypes {
			get {
				return ResourceManager.GetString("AddModalityTypes", resourceCulture);
			}
		}
		public static string AddCALVERO {
			get {
				return ResourceManager.GetString("AddCALVERO", resourceCulture);
			}
		}
		public static string AddMultiple {
			get {
				return ResourceManager.GetString("AddMultiple", resourceCulture);
			}
		}
		public static string AddMultiplePermissions {
			get {
				return ResourceManager.GetString("AddMultiplePermissions", resourceCulture);
			}
		}
		public static string AddMultipleProceduremappings {
			get {
				return ResourceManager.GetString("AddMultipleProceduremappings", resourceCulture);
			}
		}
		public static string AddNewField {
			get {
				return ResourceManager.GetString("AddNewField", resourceCulture);
			}
		}
		public static string AddNewPage {
			get {
				return ResourceManager.GetString("AddNewPage", resourceCulture);
			}
		}
		public static string AddNewRule {
			get {
				return ResourceManager.GetString("AddNewRule", resourceCulture);
			}
		}
		public static string AddNewTask {
			get {
				return ResourceManager.GetString("AddNewTask", resourceCulture);
			}
		}
		public static string AddOrRemoveButtons {
			get {
				return ResourceManager.GetString("AddOrRemoveButtons", resourceCulture);
			}
		}
		public static string AddOutsideRead {
			get {
				return ResourceManager.GetString("AddOutsideRead", resourceCulture);
			}
		}
		public static string AddProcedure {
			get {
				return ResourceManager.GetString("AddProcedure", resourceCulture);
			}
		}
		public static string AddProcedure1 {
			get {
				return ResourceManager.GetString("AddProcedure1", resourceCulture);
			}
		}
		public static string AddProcedure2 {
			get {
				return ResourceManager.GetString("AddProcedure2", resourceCulture);
			}
		}
		public static string AddProcedures {
			get {
				return ResourceManager.GetString("AddProcedures", resourceCulture);
			}
		}
		public static string AddRadiologist {
			get {
				return ResourceManager.GetString("AddRadiologist", resourceCulture);
			}
		}
		public static string AddRadiologists {
			get {
				return ResourceManager.GetString("AddRadiologists", resourceCulture);
			}
		}
		public static string Address {
			get {
				return ResourceManager.GetString("Address", resourceCulture);
			}
		}
		public static string Address_GTLT {
			get {
				return ResourceManager.GetString("Address_GTLT", resourceCulture);
			}
		}
		public static string Address1 {
			get {
				return ResourceManager.GetString("Address1", resourceCulture);
			}
		}
		public static string Address11 {
			get {
				return ResourceManager.GetString("Address11", resourceCulture);
			}
		}
		public static string Address11COLON {
			get {
				return ResourceManager.GetString("Address11COLON", resourceCulture);
			}
		}
		public static string Address12 {
			get {
				return ResourceManager.GetString("Address12", resourceCulture);
			}
		}
		public static string Address2 {
			get {
				return ResourceManager.GetString("Address2", resourceCulture);
			}
		}
		public static string Address21 {
			get {
				return ResourceManager.GetString("Address21", resourceCulture);
			}
		}
		public static string Address2COLON {
			get {
				return ResourceManager.GetString("Address2COLON", resourceCulture);
			}
		}
		public static string AddressCOLON {
			get {
				return ResourceManager.GetString("AddressCOLON", resourceCulture);
			}
		}
		public static string ADdresses {
			get {
				return ResourceManager.GetString("ADdresses", resourceCulture);
			}
		}
		public static string AddressInformation {
			get {
				return ResourceManager.GetString("AddressInformation", resourceCulture);
			}
		}
		public static string AddressIsReferencedAndCannotBeDeleted {
			get {
				return ResourceManager.GetString("AddressIsReferencedAndCannotBeDeleted", resourceCulture);
			}
		}
		public static string Addressline1 {
			get {
				return ResourceManager.GetString("Addressline1", resourceCulture);
			}
		}
		public static string Addressline2 {
			get {
				return ResourceManager.GetString("Addressline2", resourceCulture);
			}
		}
		public static string AddressNotSpecified {
			get {
				return ResourceManager.GetString("AddressNotSpecified", resourceCulture);
			}
		}
		public static string AddRows {
			get {
				return ResourceManager.GetString("AddRows", resourceCulture);
			}
		}
		public static string AddTask {
			get {
				return ResourceManager.GetString("AddTask", resourceCulture);
			}
		}
		public static string AddTemplate {
			get {
				return ResourceManager.GetString("AddTemplate", resourceCulture);
			}
		}
		public static string AddTimeOfServicePayment {
			get {
				return ResourceManager.GetString("AddTimeOfServicePayment", resourceCulture);
			}
		}
		public static string AddToCache {
			get {
				return ResourceManager.GetString("AddToCache", resourceCulture);
			}
		}
		public static string AddToDictionary {
			get {
				return ResourceManager.GetString("AddToDictionary", resourceCulture);
			}
		}
		public static string AddToFolder {
			get {
				return ResourceManager.GetString("AddToFolder", resourceCulture);
			}
		}
		public static string AddToLinkedCollection {
			get {
				return ResourceManager.GetString("AddToLinkedCollection", resourceCulture);
			}
		}
		public static string AddUnknown {
			get {
				return ResourceManager.GetString("AddUnknown", resourceCulture);
			}
		}
		public static string AddUnknownCarrier {
			get {
				return ResourceManager.GetString("AddUnknownCarrier", resourceCulture);
			}
		}
		public static string AddUnknownReferring {
			get {
				return ResourceManager.GetString("AddUnknownReferring", resourceCulture);
			}
		}
		public static string Adherence {
			get {
				return ResourceManager.GetString("Adherence", resourceCulture);
			}
		}
		public static string AdhesiveTape {
			get {
				return ResourceManager.GetString("AdhesiveTape", resourceCulture);
			}
		}
		public static string Adjustorfirstname {
			get {
				return ResourceManager.GetString("Adjustorfirstname", resourceCulture);
			}
		}
		public static string AdjustorFirstName1 {
			get {
				return ResourceManager.GetString("AdjustorFirstName1", resourceCulture);
			}
		}
		public static string Adjustorlastname {
			get {
				return ResourceManager.GetString("Adjustorlastname", resourceCulture);
			}
		}
		public static string AdjustorLastName1 {
			get {
				return ResourceManager.GetString("AdjustorLastName1", resourceCulture);
			}
		}
		public static string Adjustorphonenumber {
			get {
				return ResourceManager.GetString("Adjustorphonenumber", resourceCulture);
			}
		}
		public static string AdjustorPhoneNumber1 {
			get {
				return ResourceManager.GetString("AdjustorPhoneNumber1", resourceCulture);
			}
		}
		public static string AdjustPaymentDate {
			get {
				return ResourceManager.GetString("AdjustPaymentDate", resourceCulture);
			}
		}
		public static string Administered {
			get {
				return ResourceManager.GetString("Administered", resourceCulture);
			}
		}
		public static string AdministeredInfluenzaVaccine {
			get {
				return ResourceManager.GetString("AdministeredInfluenzaVaccine", resourceCulture);
			}
		}
		public static string AdministrationSite {
			get {
				return ResourceManager.GetString("AdministrationSite", resourceCulture);
			}
		}
		public static string ADraftOfTheReportWasCreatedInPowerscribe360 {
			get {
				return ResourceManager.GetString("ADraftOfTheReportWasCreatedInPowerscribe360", resourceCulture);
			}
		}
		public static string Advanced {
			get {
				return ResourceManager.GetString("Advanced", resourceCulture);
			}
		}
		public static string Advanced1 {
			get {
				return ResourceManager.GetString("Advanced1", resourceCulture);
			}
		}
		public static string AdvancedField {
			get {
				return ResourceManager.GetString("AdvancedField", resourceCulture);
			}
		}
		public static string AdvancedField012 {
			get {
				return ResourceManager.GetString("AdvancedField012", resourceCulture);
			}
		}
		public static string AETitle {
			get {
				return ResourceManager.GetString("AETitle", resourceCulture);
			}
		}
		public static string Affiliations {
			get {
				return ResourceManager.GetString("Affiliations", resourceCulture);
			}
		}
		public static string Afternoon {
			get {
				return ResourceManager.GetString("Afternoon", resourceCulture);
			}
		}
		public static string AfterTheMergeTheNPIWillBe0 {
			get {
				return ResourceManager.GetString("AfterTheMergeTheNPIWillBe0", resourceCulture);
			}
		}
		public static string AfterTheMergeTheNPIWillBe01 {
			get {
				return ResourceManager.GetString("AfterTheMergeTheNPIWillBe01", resourceCulture);
			}
		}
		public static string Age {
			get {
				return ResourceManager.GetString("Age", resourceCulture);
			}
		}
		public static string AgeAtDeath {
			get {
				return ResourceManager.GetString("AgeAtDeath", resourceCulture);
			}
		}
		public static string AgeAtDiagnosis {
			get {
				return ResourceManager.GetString("AgeAtDiagnosis", resourceCulture);
			}
		}
		public static string AgeAtStudy {
			get {
				return ResourceManager.GetString("AgeAtStudy", resourceCulture);
			}
		}
		public static string AgeCalculated {
			get {
				return ResourceManager.GetString("AgeCalculated", resourceCulture);
			}
		}
		public static string Agecolon0N {
			get {
				return ResourceManager.GetString("Agecolon0N", resourceCulture);
			}
		}
		public static string AgeContrast_procedure_flagIfContrast_procedure_flagIsYThenTheAlertOnlyFiresForProceduresRequiringContrast {
			get {
				return ResourceManager.GetString("AgeContrast_procedure_flagIfContrast_procedure_flagIsYThenTheAlertOnlyFiresForProceduresReq" +
						"uiringContrast", resourceCulture);
			}
		}
		public static string AgeOfPatient {
			get {
				return ResourceManager.GetString("AgeOfPatient", resourceCulture);
			}
		}
		public static string AgeOrAgeRange25Or2025 {
			get {
				return ResourceManager.GetString("AgeOrAgeRange25Or2025", resourceCulture);
			}
		}
		public static string Aggregate {
			get {
				return ResourceManager.GetString("Aggregate", resourceCulture);
			}
		}
		public static string AggressiveFieldNavigation {
			get {
				return ResourceManager.GetString("AggressiveFieldNavigation", resourceCulture);
			}
		}
		public static string AI {
			get {
				return ResourceManager.GetString("AI", resourceCulture);
			}
		}
		public static string AICoinsurance {
			get {
				return ResourceManager.GetString("AICoinsurance", resourceCulture);
			}
		}
		public static string AICopay {
			get {
				return ResourceManager.GetString("AICopay", resourceCulture);
			}
		}
		public static string AIDeductible {
			get {
				return ResourceManager.GetString("AIDeductible", resourceCulture);
			}
		}
		public static string AInactiveTechnologistfwdslashUserWithTheIdCdimportMustExist {
			get {
				return ResourceManager.GetString("AInactiveTechnologistfwdslashUserWithTheIdCdimportMustExist", resourceCulture);
			}
		}
		public static string AInactiveUserWithTheIdOutsideReadTechMustExist {
			get {
				return ResourceManager.GetString("AInactiveUserWithTheIdOutsideReadTechMustExist", resourceCulture);
			}
		}
		public static string AIWas {
			get {
				return ResourceManager.GetString("AIWas", resourceCulture);
			}
		}
		public static string Alerts {
			get {
				return ResourceManager.GetString("Alerts", resourceCulture);
			}
		}
		public static string All {
			get {
				return ResourceManager.GetString("All", resourceCulture);
			}
		}
		public static string AllChangesWillBeAudited {
			get {
				return ResourceManager.GetString("AllChangesWillBeAudited", resourceCulture);
			}
		}
		public static string AllCorruptFieldsHaveBeenResolved {
			get {
				return ResourceManager.GetString("AllCorruptFieldsHaveBeenResolved", resourceCulture);
			}
		}
		public static string AllCriticalResults {
			get {
				return ResourceManager.GetString("AllCriticalResults", resourceCulture);
			}
		}
		public static string Allcurrentandfutureprocedures {
			get {
				return ResourceManager.GetString("Allcurrentandfutureprocedures", resourceCulture);
			}
		}
		public static string Allcurrentandfutureusers {
			get {
				return ResourceManager.GetString("Allcurrentandfutureusers", resourceCulture);
			}
		}
		public static string AllDictated {
			get {
				return ResourceManager.GetString("AllDictated", resourceCulture);
			}
		}
		public static string AllEditsPendingQA {
			get {
				return ResourceManager.GetString("AllEditsPendingQA", resourceCulture);
			}
		}
		public static string Allergies {
			get {
				return ResourceManager.GetString("Allergies", resourceCulture);
			}
		}
		public static string AllergiesAndIntolerances {
			get {
				return ResourceManager.GetString("AllergiesAndIntolerances", resourceCulture);
			}
		}
		public static string Allergy {
			get {
				return ResourceManager.GetString("Allergy", resourceCulture);
			}
		}
		public static string AllergyCodeForMoreThanOneSeperateThemByCommasContrast_procedure_flagIfContrast_procedure_flag {
			get {
				return ResourceManager.GetString("AllergyCodeForMoreThanOneSeperateThemByCommasContrast_procedure_flagIfContrast_procedure_fl" +
						"ag", resourceCulture);
			}
		}
		public static string AllObservationsRequireValues {
			get {
				return ResourceManager.GetString("AllObservationsRequireValues", resourceCulture);
			}
		}
		public static string AllOrders {
			get {
				return ResourceManager.GetString("AllOrders", resourceCulture);
			}
		}
		public static string AllOrdersWillBeMovedToTheDestinationPersonUpperRight {
			get {
				return ResourceManager.GetString("AllOrdersWillBeMovedToTheDestinationPersonUpperRight", resourceCulture);
			}
		}
		public static string AllOtherStatuses {
			get {
				return ResourceManager.GetString("AllOtherStatuses", resourceCulture);
			}
		}
		public static string AllowedToSignFor0 {
			get {
				return ResourceManager.GetString("AllowedToSignFor0", resourceCulture);
			}
		}
		public static string Allowedtosignfor01 {
			get {
				return ResourceManager.GetString("Allowedtosignfor01", resourceCulture);
			}
		}
		public static string AllowMoreTime {
			get {
				return ResourceManager.GetString("AllowMoreTime", resourceCulture);
			}
		}
		public static string AllowSimultaneousRadiologistRequiredProcedures {
			get {
				return ResourceManager.GetString("AllowSimultaneousRadiologistRequiredProcedures", resourceCulture);
			}
		}
		public static string AllPagesCannotBeSetToDetached {
			get {
				return ResourceManager.GetString("AllPagesCannotBeSetToDetached", resourceCulture);
			}
		}
		public static string AllPagesCannotBeSetToNewDocument {
			get {
				return ResourceManager.GetString("AllPagesCannotBeSetToNewDocument", resourceCulture);
			}
		}
		public static string AllPagesHaveBeenClassified {
			get {
				return ResourceManager.GetString("AllPagesHaveBeenClassified", resourceCulture);
			}
		}
		public static string AllPendingBiopsy {
			get {
				return ResourceManager.GetString("AllPendingBiopsy", resourceCulture);
			}
		}
		public static string AllPendingBiopsyWL {
			get {
				return ResourceManager.GetString("AllPendingBiopsyWL", resourceCulture);
			}
		}
		public static string AllPendingDictation {
			get {
				return ResourceManager.GetString("AllPendingDictation", resourceCulture);
			}
		}
		public static string AllPendingReview {
			get {
				return ResourceManager.GetString("AllPendingReview", resourceCulture);
			}
		}
		public static string AllPendingSignature {
			get {
				return ResourceManager.GetString("AllPendingSignature", resourceCulture);
			}
		}
		public static string AllPractices {
			get {
				return ResourceManager.GetString("AllPractices", resourceCulture);
			}
		}
		public static string AllProblem {
			get {
				return ResourceManager.GetString("AllProblem", resourceCulture);
			}
		}
		public static string AllReportDrafted {
			get {
				return ResourceManager.GetString("AllReportDrafted", resourceCulture);
			}
		}
		public static string AllReportsToPeerReview {
			get {
				return ResourceManager.GetString("AllReportsToPeerReview", resourceCulture);
			}
		}
		public static string AllReportsToPeerReviewWL {
			get {
				return ResourceManager.GetString("AllReportsToPeerReviewWL", resourceCulture);
			}
		}
		public static string AllSearchResult {
			get {
				return ResourceManager.GetString("AllSearchResult", resourceCulture);
			}
		}
		public static string AllSignedByDate {
			get {
				return ResourceManager.GetString("AllSignedByDate", resourceCulture);
			}
		}
		public static string AllSignedPendingQA {
			get {
				return ResourceManager.GetString("AllSignedPendingQA", resourceCulture);
			}
		}
		public static string AllSignedPendingQA1 {
			get {
				return ResourceManager.GetString("AllSignedPendingQA1", resourceCulture);
			}
		}
		public static string AllSignedPendingRelease {
			get {
				return ResourceManager.GetString("AllSignedPendingRelease", resourceCulture);
			}
		}
		public static string AllStudies {
			get {
				return ResourceManager.GetString("AllStudies", resourceCulture);
			}
		}
		public static string AllSuspended {
			get {
				return ResourceManager.GetString("AllSuspended", resourceCulture);
			}
		}
		public static string AllSuspended1 {
			get {
				return ResourceManager.GetString("AllSuspended1", resourceCulture);
			}
		}
		public static string AllTemplates {
			get {
				return ResourceManager.GetString("AllTemplates", resourceCulture);
			}
		}
		public static string AllToolWindows {
			get {
				return ResourceManager.GetString("AllToolWindows", resourceCulture);
			}
		}
		public static string AllWeek {
			get {
				return ResourceManager.GetString("AllWeek", resourceCulture);
			}
		}
		public static string ALockCouldNotBeObtainedForStudy {
			get {
				return ResourceManager.GetString("ALockCouldNotBeObtainedForStudy", resourceCulture);
			}
		}
		public static string ALockCouldNotBeObtainedForStudycolon0 {
			get {
				return ResourceManager.GetString("ALockCouldNotBeObtainedForStudycolon0", resourceCulture);
			}
		}
		public static string ALockCouldNotBeObtainedForThisStudyAnotherUserMightBeEditingThisData {
			get {
				return ResourceManager.GetString("ALockCouldNotBeObtainedForThisStudyAnotherUserMightBeEditingThisData", resourceCulture);
			}
		}
		public static string Alockisrequiredtoupdatethisorder {
			get {
				return ResourceManager.GetString("Alockisrequiredtoupdatethisorder", resourceCulture);
			}
		}
		public static string AlreadyExists {
			get {
				return ResourceManager.GetString("AlreadyExists", resourceCulture);
			}
		}
		public static string AlreadyExistsInRISWithMRNcolon0AndAccessioncolon1 {
			get {
				return ResourceManager.GetString("AlreadyExistsInRISWithMRNcolon0AndAccessioncolon1", resourceCulture);
			}
		}
		public static string Alternate {
			get {
				return ResourceManager.GetString("Alternate", resourceCulture);
			}
		}
		public static string AlternateAddress {
			get {
				return ResourceManager.GetString("AlternateAddress", resourceCulture);
			}
		}
		public static string AlternateIDs {
			get {
				return ResourceManager.GetString("AlternateIDs", resourceCulture);
			}
		}
		public static string AlternateCALVERO {
			get {
				return ResourceManager.GetString("AlternateCALVERO", resourceCulture);
			}
		}
		public static string Alternative {
			get {
				return ResourceManager.GetString("Alternative", resourceCulture);
			}
		}
		public static string AlternativeProcedureConfirmed {
			get {
				return ResourceManager.GetString("AlternativeProcedureConfirmed", resourceCulture);
			}
		}
		public static string AltFirstName {
			get {
				return ResourceManager.GetString("AltFirstName", resourceCulture);
			}
		}
		public static string AltLastName {
			get {
				return ResourceManager.GetString("AltLastName", resourceCulture);
			}
		}
		public static string AlwaysOnTop {
			get {
				return ResourceManager.GetString("AlwaysOnTop", resourceCulture);
			}
		}
		public static string AmendedOrder {
			get {
				return ResourceManager.GetString("AmendedOrder", resourceCulture);
			}
		}
		public static string AMessageBoxWithTheName0AlreadyExists {
			get {
				return ResourceManager.GetString("AMessageBoxWithTheName0AlreadyExists", resourceCulture);
			}
		}
		public static string AMinuteAgo {
			get {
				return ResourceManager.GetString("AMinuteAgo", resourceCulture);
			}
		}
		public static string Amount {
			get {
				return ResourceManager.GetString("Amount", resourceCulture);
			}
		}
		public static string Amount1 {
			get {
				return ResourceManager.GetString("Amount1", resourceCulture);
			}
		}
		public static string Amount2 {
			get {
				return ResourceManager.GetString("Amount2", resourceCulture);
			}
		}
		public static string AmountMustBeLessThan10000 {
			get {
				return ResourceManager.GetString("AmountMustBeLessThan10000", resourceCulture);
			}
		}
		public static string AmountReceived {
			get {
				return ResourceManager.GetString("AmountReceived", resourceCulture);
			}
		}
		public static string AmountRecieved {
			get {
				return ResourceManager.GetString("AmountRecieved", resourceCulture);
			}
		}
		public static string AmountToCollect {
			get {
				return ResourceManager.GetString("AmountToCollect", resourceCulture);
			}
		}
		public static string Amounttocollect1 {
			get {
				return ResourceManager.GetString("Amounttocollect1", resourceCulture);
			}
		}
		public static string AmountToCollect2 {
			get {
				return ResourceManager.GetString("AmountToCollect2", resourceCulture);
			}
		}
		public static string AmounttoCollectDetails {
			get {
				return ResourceManager.GetString("AmounttoCollectDetails", resourceCulture);
			}
		}
		public static string AmountUsedCannotExceedVialSize {
			get {
				return ResourceManager.GetString("AmountUsedCannotExceedVialSize", resourceCulture);
			}
		}
		public static string AnAddendumHasBeenRequestedForThisReport {
			get {
				return ResourceManager.GetString("AnAddendumHasBeenRequestedForThisReport", resourceCulture);
			}
		}
		public static string AnAmountToCollectIsRequired {
			get {
				return ResourceManager.GetString("AnAmountToCollectIsRequired", resourceCulture);
			}
		}
		public static string AND {
			get {
				return ResourceManager.GetString("AND", resourceCulture);
			}
		}
		public static string And2 {
			get {
				return ResourceManager.GetString("And2", resourceCulture);
			}
		}
		public static string And3 {
			get {
				return ResourceManager.GetString("And3", resourceCulture);
			}
		}
		public static string AND4 {
			get {
				return ResourceManager.GetString("AND4", resourceCulture);
			}
		}
		public static string ANDbackslashrbackslashn {
			get {
				return ResourceManager.GetString("ANDbackslashrbackslashn", resourceCulture);
			}
		}
		public static string AndCancel {
			get {
				return ResourceManager.GetString("AndCancel", resourceCulture);
			}
		}
		public static string AndNo {
			get {
				return ResourceManager.GetString("AndNo", resourceCulture);
			}
		}
		public static string AndOK {
			get {
				return ResourceManager.GetString("AndOK", resourceCulture);
			}
		}
		public static string AndYes {
			get {
				return ResourceManager.GetString("AndYes", resourceCulture);
			}
		}
		public static string AnEmailMessage {
			get {
				return ResourceManager.GetString("AnEmailMessage", resourceCulture);
			}
		}
		public static string AnEmailOrRALBETOMessage {
			get {
				return ResourceManager.GetString("AnEmailOrRALBETOMessage", resourceCulture);
			}
		}
		public static string AnErrorOccuredWhileRetievingImagesFromTheArchive0OfTheImagesInThisDocumentAreTemporarilyUnavailable {
			get {
				return ResourceManager.GetString("AnErrorOccuredWhileRetievingImagesFromTheArchive0OfTheImagesInThisDocumentAreTemporarilyUn" +
						"available", resourceCulture);
			}
		}
		public static string AnErrorOccurredInsertingTheSelected0 {
			get {
				return ResourceManager.GetString("AnErrorOccurredInsertingTheSelected0", resourceCulture);
			}
		}
		public static string AnErrorOccurredLoadingTheDocumentIntoTheEditorTheErrorIscolon0 {
			get {
				return ResourceManager.GetString("AnErrorOccurredLoadingTheDocumentIntoTheEditorTheErrorIscolon0", resourceCulture);
			}
		}
		public static string AnErrorOccurredOpeningTheSelected0RNRNtheErrorIscolon1 {
			get {
				return ResourceManager.GetString("AnErrorOccurredOpeningTheSelected0RNRNtheErrorIscolon1", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhenAttemptingToLogin {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhenAttemptingToLogin", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhileCommunicatingWithTheServer {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhileCommunicatingWithTheServer", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhileExportingTheQRDACategory1File {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhileExportingTheQRDACategory1File", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhileGeneratingThePreview {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhileGeneratingThePreview", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhileLoadingThisDocument {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhileLoadingThisDocument", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhilePerformingPatientSearch {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhilePerformingPatientSearch", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhilePrintingForms {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhilePrintingForms", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhileRetrievingAuditHistory {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhileRetrievingAuditHistory", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhileRetrievingThePatientHistoryWorklist {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhileRetrievingThePatientHistoryWorklist", resourceCulture);
			}
		}
		public static string Anerroroccurredwhilesavingcolon0Yourmodificationswillbereloaded {
			get {
				return ResourceManager.GetString("Anerroroccurredwhilesavingcolon0Yourmodificationswillbereloaded", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhileSavingTheReportForPatient0Accession1 {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhileSavingTheReportForPatient0Accession1", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhileSavingYourChangesYourLockWasOverridden {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhileSavingYourChangesYourLockWasOverridden", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhileSavingYourChangesYourLockWasOverriddenBy0 {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhileSavingYourChangesYourLockWasOverriddenBy0", resourceCulture);
			}
		}
		public static string AnErrorOccurredWhileScanningPhotoID {
			get {
				return ResourceManager.GetString("AnErrorOccurredWhileScanningPhotoID", resourceCulture);
			}
		}
		public static string AneurysmCliporCoil {
			get {
				return ResourceManager.GetString("AneurysmCliporCoil", resourceCulture);
			}
		}
		public static string AneurysmHadSurgery {
			get {
				return ResourceManager.GetString("AneurysmHadSurgery", resourceCulture);
			}
		}
		public static string AneurysmNoSurgery {
			get {
				return ResourceManager.GetString("AneurysmNoSurgery", resourceCulture);
			}
		}
		public static string ANewlyAddedPolicyMatchesAnExistingExpiredPolicyWouldYouLikeToUseTheExistingPolicyInsteadqmarkNN {
			get {
				return ResourceManager.GetString("ANewlyAddedPolicyMatchesAnExistingExpiredPolicyWouldYouLikeToUseTheExistingPolicyInsteadqma" +
						"rkNN", resourceCulture);
			}
		}
		public static string AnHourAgo {
			get {
				return ResourceManager.GetString("AnHourAgo", resourceCulture);
			}
		}
		public static string AnIdenticallyNamedWorklistViewWasRecentlyAddedToTheDatabasePleaseNameYourViewSomethingDifferent {
			get {
				return ResourceManager.GetString("AnIdenticallyNamedWorklistViewWasRecentlyAddedToTheDatabasePleaseNameYourViewSomethingDiffe" +
						"rent", resourceCulture);
			}
		}
		public static string AnInactiveTechnologistUserWithTheIdCDImportMustExist {
			get {
				return ResourceManager.GetString("AnInactiveTechnologistUserWithTheIdCDImportMustExist", resourceCulture);
			}
		}
		public static string AnInactiveTechnologistUserWithTheIdOutsideReadTechMustExist {
			get {
				return ResourceManager.GetString("AnInactiveTechnologistUserWithTheIdOutsideReadTechMustExist", resourceCulture);
			}
		}
		public static string AnInvitationToViewTheAppointmentSummaryWillBeSent {
			get {
				return ResourceManager.GetString("AnInvitationToViewTheAppointmentSummaryWillBeSent", resourceCulture);
			}
		}
		public static string Annotate {
			get {
				return ResourceManager.GetString("Annotate", resourceCulture);
			}
		}
		public static string Anonymize {
			get {
				return ResourceManager.GetString("Anonymize", resourceCulture);
			}
		}
		public static string Anonymized {
			get {
				return ResourceManager.GetString("Anonymized", resourceCulture);
			}
		}
		public static string AnonymizedWithName0AndCALVERO1AndAccession3ReportWas2 {
			get {
				return ResourceManager.GetString("AnonymizedWithName0AndCALVERO1AndAccession3ReportWas2", resourceCulture);
			}
		}
		public static string AnotherFormHasAlreadyOpenedNotActuallyTellingCSHToClose {
			get {
				return ResourceManager.GetString("AnotherFormHasAlreadyOpenedNotActuallyTellingCSHToClose", resourceCulture);
			}
		}
		public static string AnotherMode {
			get {
				return ResourceManager.GetString("AnotherMode", resourceCulture);
			}
		}
		public static string AnotherUser {
			get {
				return ResourceManager.GetString("AnotherUser", resourceCulture);
			}
		}
		public static string AnotherUserHasUpdatedTheReportSinceYourAutosaveNwouldYouStillLikeToUseYourAutosavedReportqmarkNifYouContinueTheOtherUserSChangesWillBeLost {
			get {
				return ResourceManager.GetString("AnotherUserHasUpdatedTheReportSinceYourAutosaveNwouldYouStillLikeToUseYourAutosavedReportq" +
						"markNifYouContinueTheOtherUserSChangesWillBeLost", resourceCulture);
			}
		}
	}
}
