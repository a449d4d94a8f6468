namespace Localization {
    public partial class Lang {
        
        public static string Breastside1 {
            get {
                return ResourceManager.GetString("Breastside1", resourceCulture);
            }
        }
        
        public static string BringEVMEFENToFront {
            get {
                return ResourceManager.GetString("BringEVMEFENToFront", resourceCulture);
            }
        }
        
        public static string BrowserWindow {
            get {
                return ResourceManager.GetString("BrowserWindow", resourceCulture);
            }
        }
        
        public static string btnMinimizedDictationMode {
            get {
                return ResourceManager.GetString("btnMinimizedDictationMode", resourceCulture);
            }
        }
        
        public static string BtnSearch {
            get {
                return ResourceManager.GetString("BtnSearch", resourceCulture);
            }
        }
        
        public static string btnShowHideEditorTools {
            get {
                return ResourceManager.GetString("btnShowHideEditorTools", resourceCulture);
            }
        }
        
        public static string BuildDoesNotExist {
            get {
                return ResourceManager.GetString("BuildDoesNotExist", resourceCulture);
            }
        }
        
        public static string Bun {
            get {
                return ResourceManager.GetString("Bun", resourceCulture);
            }
        }
        
        public static string Burn {
            get {
                return ResourceManager.GetString("Burn", resourceCulture);
            }
        }
        
        public static string BurnCD {
            get {
                return ResourceManager.GetString("BurnCD", resourceCulture);
            }
        }

        public static string BurnCompleted {
            get {
                return ResourceManager.GetString("BurnCompleted", resourceCulture);
            }
        }

        public static string Business {
            get {
                return ResourceManager.GetString("Business", resourceCulture);
            }
        }
        
        public static string BusinessHours {
            get {
                return ResourceManager.GetString("BusinessHours", resourceCulture);
            }
        }

        public static string BusinessHours1 {
            get {
                return ResourceManager.GetString("BusinessHours1", resourceCulture);
            }
        }

        public static string ButAttachments {
            get {
                return ResourceManager.GetString("ButAttachments", resourceCulture);
            }
        }
        
        public static string ButClose {
            get {
                return ResourceManager.GetString("ButClose", resourceCulture);
            }
        }
        
        public static string ButMarkAsCompleted {
            get {
                return ResourceManager.GetString("ButMarkAsCompleted", resourceCulture);
            }
        }
        
        public static string ButNewAppointment {
            get {
                return ResourceManager.GetString("ButNewAppointment", resourceCulture);
            }
        }
        
        public static string ButNewPatient {
            get {
                return ResourceManager.GetString("ButNewPatient", resourceCulture);
            }
        }
        
        public static string ButNextDay {
            get {
                return ResourceManager.GetString("ButNextDay", resourceCulture);
            }
        }
        
        public static string ButPrevDay {
            get {
                return ResourceManager.GetString("ButPrevDay", resourceCulture);
            }
        }

        public static string ButReport {
            get {
                return ResourceManager.GetString("ButReport", resourceCulture);
            }
        }

        public static string ButScheduleOrder {
            get {
                return ResourceManager.GetString("ButScheduleOrder", resourceCulture);
            }
        }

        public static string Button1 {
            get {
                return ResourceManager.GetString("Button1", resourceCulture);
            }
        }

        public static string Button2 {
            get {
                return ResourceManager.GetString("Button2", resourceCulture);
            }
        }

        public static string Button3 {
            get {
                return ResourceManager.GetString("Button3", resourceCulture);
            }
        }

        public static string Button4 {
            get {
                return ResourceManager.GetString("Button4", resourceCulture);
            }
        }

        public static string ByCheckingThisBoxI0AmDigitallySigningThisVerbalOrder {
            get {
                return ResourceManager.GetString("ByCheckingThisBoxI0AmDigitallySigningThisVerbalOrder", resourceCulture);
            }
        }
        
        public static string ByEmailTo0 {
            get {
                return ResourceManager.GetString("ByEmailTo0", resourceCulture);
            }
        }
        
        public static string BypassPACSCorrection {
            get {
                return ResourceManager.GetString("BypassPACSCorrection", resourceCulture);
            }
        }
        
        public static string BypassRecognition {
            get {
                return ResourceManager.GetString("BypassRecognition", resourceCulture);
            }
        }
        
        public static string BypassUMlparenAuthorizationOnFilerparen {
            get {
                return ResourceManager.GetString("BypassUMlparenAuthorizationOnFilerparen", resourceCulture);
            }
        }
        
        public static string ByRALBETOTo0 {
            get {
                return ResourceManager.GetString("ByRALBETOTo0", resourceCulture);
            }
        }

        public static string CachedBy {
            get {
                return ResourceManager.GetString("CachedBy", resourceCulture);
            }
        }

        public static string CachedByName {
            get {
                return ResourceManager.GetString("CachedByName", resourceCulture);
            }
        }
        
        public static string CachedByUserId {
            get {
                return ResourceManager.GetString("CachedByUserId", resourceCulture);
            }
        }

        public static string CacheStatuscolon {
            get {
                return ResourceManager.GetString("CacheStatuscolon", resourceCulture);
            }
        }

        public static string CacheType {
            get {
                return ResourceManager.GetString("CacheType", resourceCulture);
            }
        }

        public static string CachingEnabledcolon {
            get {
                return ResourceManager.GetString("CachingEnabledcolon", resourceCulture);
            }
        }

        public static string CachingStatus {
            get {
                return ResourceManager.GetString("CachingStatus", resourceCulture);
            }
        }

        public static string CalculatedTimeSeverity {
            get {
                return ResourceManager.GetString("CalculatedTimeSeverity", resourceCulture);
            }
        }
        
        public static string CalculatingAmountToCollect {
            get {
                return ResourceManager.GetString("CalculatingAmountToCollect", resourceCulture);
            }
        }
        
        public static string CalendarControl {
            get {
                return ResourceManager.GetString("CalendarControl", resourceCulture);
            }
        }
        
        public static string CalendarView {
            get {
                return ResourceManager.GetString("CalendarView", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string CancelAddendumRequest {
            get {
                return ResourceManager.GetString("CancelAddendumRequest", resourceCulture);
            }
        }
        
        public static string CancelJobs {
            get {
                return ResourceManager.GetString("CancelJobs", resourceCulture);
            }
        }
        
        public static string Cancelled {
            get {
                return ResourceManager.GetString("Cancelled", resourceCulture);
            }
        }

        public static string Cancelledby {
            get {
                return ResourceManager.GetString("Cancelledby", resourceCulture);
            }
        }

        public static string CancelledByUserID_GTLT {
            get {
                return ResourceManager.GetString("CancelledByUserID_GTLT", resourceCulture);
            }
        }

        public static string Cancelledduetorequiredtechrepeat {
            get {
                return ResourceManager.GetString("Cancelledduetorequiredtechrepeat", resourceCulture);
            }
        }
        
        public static string CancelledleftsqbracketTechRepeatRequiredrightsqbracket {
            get {
                return ResourceManager.GetString("CancelledleftsqbracketTechRepeatRequiredrightsqbracket", resourceCulture);
            }
        }
        
        public static string CancelOrder {
            get {
                return ResourceManager.GetString("CancelOrder", resourceCulture);
            }
        }
        
        public static string CancelOrderparensrparen {
            get {
                return ResourceManager.GetString("CancelOrderparensrparen", resourceCulture);
            }
        }
        
        public static string CancelPayment {
            get {
                return ResourceManager.GetString("CancelPayment", resourceCulture);
            }
        }

        public static string Cancelreason {
            get {
                return ResourceManager.GetString("Cancelreason", resourceCulture);
            }
        }

        public static string cancelreasonlc {
            get {
                return ResourceManager.GetString("cancelreasonlc", resourceCulture);
            }
        }

        public static string CancelStudy {
            get {
                return ResourceManager.GetString("CancelStudy", resourceCulture);
            }
        }
        
        public static string Cancer {
            get {
                return ResourceManager.GetString("Cancer", resourceCulture);
            }
        }
        
        public static string CancerFinding {
            get {
                return ResourceManager.GetString("CancerFinding", resourceCulture);
            }
        }
        
        public static string CannotAddTheSameVerbTwice {
            get {
                return ResourceManager.GetString("CannotAddTheSameVerbTwice", resourceCulture);
            }
        }
        
        public static string CannotBeANegativeNumber {
            get {
                return ResourceManager.GetString("CannotBeANegativeNumber", resourceCulture);
            }
        }
        
        public static string CannotBeGreaterThan150 {
            get {
                return ResourceManager.GetString("CannotBeGreaterThan150", resourceCulture);
            }
        }
        
        public static string cannotbeimportedperiodUnknownfiletypeperiod {
            get {
                return ResourceManager.GetString("cannotbeimportedperiodUnknownfiletypeperiod", resourceCulture);
            }
        }
        
        public static string CannotBeMoreThan150YearsAgo {
            get {
                return ResourceManager.GetString("CannotBeMoreThan150YearsAgo", resourceCulture);
            }
        }
        
        public static string CannotChangeADomainPasswordFrom0 {
            get {
                return ResourceManager.GetString("CannotChangeADomainPasswordFrom0", resourceCulture);
            }
        }
        
        public static string CannotChangeFormForRowThatIsAlreadyInUse {
            get {
                return ResourceManager.GetString("CannotChangeFormForRowThatIsAlreadyInUse", resourceCulture);
            }
        }

        public static string CannotChangeLoginCredentialsForAUserWhoHasFullUserEditingPermissions {
            get {
                return ResourceManager.GetString("CannotChangeLoginCredentialsForAUserWhoHasFullUserEditingPermissions", resourceCulture);
            }
        }
        
        public static string CannotDeleteDefaultFolder {
            get {
                return ResourceManager.GetString("CannotDeleteDefaultFolder", resourceCulture);
            }
        }

        public static string CannotDeleteRowThatHasBeenUsedAlready {
            get {
                return ResourceManager.GetString("CannotDeleteRowThatHasBeenUsedAlready", resourceCulture);
            }
        }

        public static string CannotDetermineOrganizationPath {
            get {
                return ResourceManager.GetString("CannotDetermineOrganizationPath", resourceCulture);
            }
        }

        public static string CannotDisplay0ByteFiles {
            get {
                return ResourceManager.GetString("CannotDisplay0ByteFiles", resourceCulture);
            }
        }

        public static string CannotFindPatientWorklistRowForStudyKey {
            get {
                return ResourceManager.GetString("CannotFindPatientWorklistRowForStudyKey", resourceCulture);
            }
        }
        
        public static string CannotHaveAnyOrCharacters {
            get {
                return ResourceManager.GetString("CannotHaveAnyOrCharacters", resourceCulture);
            }
        }
        
        public static string CannotHaveAnyqmarkOrCharacters {
            get {
                return ResourceManager.GetString("CannotHaveAnyqmarkOrCharacters", resourceCulture);
            }
        }
        
        public static string CannotLoadShapesLoadingReadOnlyCopyOfImageInstead {
            get {
                return ResourceManager.GetString("CannotLoadShapesLoadingReadOnlyCopyOfImageInstead", resourceCulture);
            }
        }

        public static string CannotOverbookTimeSlot {
            get {
                return ResourceManager.GetString("CannotOverbookTimeSlot", resourceCulture);
            }
        }

        public static string CannotOverbookTimeSlotN {
            get {
                return ResourceManager.GetString("CannotOverbookTimeSlotN", resourceCulture);
            }
        }
        
        public static string CannotPrintDocuments {
            get {
                return ResourceManager.GetString("CannotPrintDocuments", resourceCulture);
            }
        }
        
        public static string CannotReuseOneOfTheUsersLast0Passwords {
            get {
                return ResourceManager.GetString("CannotReuseOneOfTheUsersLast0Passwords", resourceCulture);
            }
        }
        
        public static string CannotSaveChange {
            get {
                return ResourceManager.GetString("CannotSaveChange", resourceCulture);
            }
        }
        
        public static string CannotSendRADARMessageForAnOrder {
            get {
                return ResourceManager.GetString("CannotSendRADARMessageForAnOrder", resourceCulture);
            }
        }

        public static string CannotUnselectCurrentStudy {
            get {
                return ResourceManager.GetString("CannotUnselectCurrentStudy", resourceCulture);
            }
        }

        public static string CaptureSelectedAreaAndAddAsImageAttachement {
            get {
                return ResourceManager.GetString("CaptureSelectedAreaAndAddAsImageAttachement", resourceCulture);
            }
        }
        
        public static string CARESTREAMClientDidNotLoginReturnedErrorCodeWas {
            get {
                return ResourceManager.GetString("CARESTREAMClientDidNotLoginReturnedErrorCodeWas", resourceCulture);
            }
        }
        
        public static string CARESTREAMClientReportsThatAUserIsAlreadyLoggedIn {
            get {
                return ResourceManager.GetString("CARESTREAMClientReportsThatAUserIsAlreadyLoggedIn", resourceCulture);
            }
        }

        public static string CARESTREAMClientReportsThatLoginFailed {
            get {
                return ResourceManager.GetString("CARESTREAMClientReportsThatLoginFailed", resourceCulture);
            }
        }

        public static string CARESTREAMClientReportsThatNoLicenseExists {
            get {
                return ResourceManager.GetString("CARESTREAMClientReportsThatNoLicenseExists", resourceCulture);
            }
        }
        
        public static string CARESTREAMClientReportsThatTheApplicationIsLocked {
            get {
                return ResourceManager.GetString("CARESTREAMClientReportsThatTheApplicationIsLocked", resourceCulture);
            }
        }
        
        public static string CARESTREAMClientReportsThatThereWasAConnectionError {
            get {
                return ResourceManager.GetString("CARESTREAMClientReportsThatThereWasAConnectionError", resourceCulture);
            }
        }
        
        public static string CARESTREAMClientReportsThatTheUserCancelledTheLogin {
            get {
                return ResourceManager.GetString("CARESTREAMClientReportsThatTheUserCancelledTheLogin", resourceCulture);
            }
        }
        
        public static string Carrier {
            get {
                return ResourceManager.GetString("Carrier", resourceCulture);
            }
        }
        
        public static string Carrier0IsNotConfiguredForInsuranceVerification {
            get {
                return ResourceManager.GetString("Carrier0IsNotConfiguredForInsuranceVerification", resourceCulture);
            }
        }
        
        public static string Carrier1 {
            get {
                return ResourceManager.GetString("Carrier1", resourceCulture);
            }
        }
        
        public static string Carrier2 {
            get {
                return ResourceManager.GetString("Carrier2", resourceCulture);
            }
        }

        public static string Carriercode {
            get {
                return ResourceManager.GetString("Carriercode", resourceCulture);
            }
        }

        public static string CarrierCode1 {
            get {
                return ResourceManager.GetString("CarrierCode1", resourceCulture);
            }
        }
        
        public static string CarrierCodeIsRequired {
            get {
                return ResourceManager.GetString("CarrierCodeIsRequired", resourceCulture);
            }
        }

        public static string Carriercolon0 {
            get {
                return ResourceManager.GetString("Carriercolon0", resourceCulture);
            }
        }
        
        public static string CarrierDetails {
            get {
                return ResourceManager.GetString("CarrierDetails", resourceCulture);
            }
        }
        
        public static string CarrierIsNotAValidSelectionAt {
            get {
                return ResourceManager.GetString("CarrierIsNotAValidSelectionAt", resourceCulture);
            }
        }

        public static string CarrierIsRequired {
            get {
                return ResourceManager.GetString("CarrierIsRequired", resourceCulture);
            }
        }
        
        public static string CarrierlparenSrparenForcedToIVTcolon {
            get {
                return ResourceManager.GetString("CarrierlparenSrparenForcedToIVTcolon", resourceCulture);
            }
        }
        
        public static string CarrierName {
            get {
                return ResourceManager.GetString("CarrierName", resourceCulture);
            }
        }
        
        public static string CarrierSearch {
            get {
                return ResourceManager.GetString("CarrierSearch", resourceCulture);
            }
        }
        
        public static string CarrierType {
            get {
                return ResourceManager.GetString("CarrierType", resourceCulture);
            }
        }
        
        public static string Cash {
            get {
                return ResourceManager.GetString("Cash", resourceCulture);
            }
        }
        
        public static string CatalogNumbercolon {
            get {
                return ResourceManager.GetString("CatalogNumbercolon", resourceCulture);
            }
        }
        
        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        public static string CC {
            get {
                return ResourceManager.GetString("CC", resourceCulture);
            }
        }
        
        public static string CCcolon {
            get {
                return ResourceManager.GetString("CCcolon", resourceCulture);
            }
        }
        
        public static string CCDAPreview {
            get {
                return ResourceManager.GetString("CCDAPreview", resourceCulture);
            }
        }

        public static string CCDASections {
            get {
                return ResourceManager.GetString("CCDASections", resourceCulture);
            }
        }
        
        public static string CCPhysician {
            get {
                return ResourceManager.GetString("CCPhysician", resourceCulture);
            }
        }
        
        public static string CCPhysicians {
            get {
                return ResourceManager.GetString("CCPhysicians", resourceCulture);
            }
        }
        
        public static string CDBurnerUserProfile {
            get {
                return ResourceManager.GetString("CDBurnerUserProfile", resourceCulture);
            }
        }
        
        public static string CDDVDExport {
            get {
                return ResourceManager.GetString("CDDVDExport", resourceCulture);
            }
        }

        public static string CDfwdslashDVD {
            get {
                return ResourceManager.GetString("CDfwdslashDVD", resourceCulture);
            }
        }
        
        public static string CDfwdslashDVD0 {
            get {
                return ResourceManager.GetString("CDfwdslashDVD0", resourceCulture);
            }
        }
        
        public static string CDImportCompletedSuccessfully {
            get {
                return ResourceManager.GetString("CDImportCompletedSuccessfully", resourceCulture);
            }
        }
        
        public static string CDImportCompletedSuccessfully1 {
            get {
                return ResourceManager.GetString("CDImportCompletedSuccessfully1", resourceCulture);
            }
        }
        
        public static string CDImportFailedForTheFollowingAccessionNumbers {
            get {
                return ResourceManager.GetString("CDImportFailedForTheFollowingAccessionNumbers", resourceCulture);
            }
        }
        
        public static string CDImportFinishedWith0Errors {
            get {
                return ResourceManager.GetString("CDImportFinishedWith0Errors", resourceCulture);
            }
        }
        
        public static string CDImportFinishedWith0Errors1 {
            get {
                return ResourceManager.GetString("CDImportFinishedWith0Errors1", resourceCulture);
            }
        }
        
        public static string CDSJobProperties {
            get {
                return ResourceManager.GetString("CDSJobProperties", resourceCulture);
            }
        }
        
        public static string CDSLoginErrorPleaseCheckYourLogin {
            get {
                return ResourceManager.GetString("CDSLoginErrorPleaseCheckYourLogin", resourceCulture);
            }
        }

        public static string CDSManagementConsole {
            get {
                return ResourceManager.GetString("CDSManagementConsole", resourceCulture);
            }
        }
        
        public static string CDSMIntegrationDemo {
            get {
                return ResourceManager.GetString("CDSMIntegrationDemo", resourceCulture);
            }
        }
        
        public static string CDSobjectID {
            get {
                return ResourceManager.GetString("CDSobjectID", resourceCulture);
            }
        }
        
        public static string CDSServerStatus {
            get {
                return ResourceManager.GetString("CDSServerStatus", resourceCulture);
            }
        }
        
        public static string Cellbackground {
            get {
                return ResourceManager.GetString("Cellbackground", resourceCulture);
            }
        }
        
        public static string Cellphone {
            get {
                return ResourceManager.GetString("Cellphone", resourceCulture);
            }
        }
        
        public static string CellPhone1 {
            get {
                return ResourceManager.GetString("CellPhone1", resourceCulture);
            }
        }
        
        public static string CellPhone2 {
            get {
                return ResourceManager.GetString("CellPhone2", resourceCulture);
            }
        }
        
        public static string Cellqmark {
            get {
                return ResourceManager.GetString("Cellqmark", resourceCulture);
            }
        }
        
        public static string CellValue {
            get {
                return ResourceManager.GetString("CellValue", resourceCulture);
            }
        }
        
        public static string Center {
            get {
                return ResourceManager.GetString("Center", resourceCulture);
            }
        }
        
        public static string CessationCounseling {
            get {
                return ResourceManager.GetString("CessationCounseling", resourceCulture);
            }
        }
        
        public static string Chaircolon0QCFlag12 {
            get {
                return ResourceManager.GetString("Chaircolon0QCFlag12", resourceCulture);
            }
        }
        
        public static string Chaircolonleftparennotsetrightparen {
            get {
                return ResourceManager.GetString("Chaircolonleftparennotsetrightparen", resourceCulture);
            }
        }
        
        public static string ChairQC {
            get {
                return ResourceManager.GetString("ChairQC", resourceCulture);
            }
        }
        
        public static string ChairWorkflowEnabled {
            get {
                return ResourceManager.GetString("ChairWorkflowEnabled", resourceCulture);
            }
        }
        
        public static string Change {
            get {
                return ResourceManager.GetString("Change", resourceCulture);
            }
        }
        
        public static string ChangeAssistantRadiologist {
            get {
                return ResourceManager.GetString("ChangeAssistantRadiologist", resourceCulture);
            }
        }
        
        public static string ChangeAssociations {
            get {
                return ResourceManager.GetString("ChangeAssociations", resourceCulture);
            }
        }
        
        public static string ChangeColor {
            get {
                return ResourceManager.GetString("ChangeColor", resourceCulture);
            }
        }
        
        public static string ChangeDetails {
            get {
                return ResourceManager.GetString("ChangeDetails", resourceCulture);
            }
        }

        public static string ChangeDictatedByRadiologist {
            get {
                return ResourceManager.GetString("ChangeDictatedByRadiologist", resourceCulture);
            }
        }

        public static string ChangeDictatingRadiologist {
            get {
                return ResourceManager.GetString("ChangeDictatingRadiologist", resourceCulture);
            }
        }

        public static string ChangeDocumentType {
            get {
                return ResourceManager.GetString("ChangeDocumentType", resourceCulture);
            }
        }

        public static string ChangedText {
            get {
                return ResourceManager.GetString("ChangedText", resourceCulture);
            }
        }
        
        public static string ChangeGroupsColor {
            get {
                return ResourceManager.GetString("ChangeGroupsColor", resourceCulture);
            }
        }
        
        public static string ChangeList {
            get {
                return ResourceManager.GetString("ChangeList", resourceCulture);
            }
        }
        
        public static string ChangeLog {
            get {
                return ResourceManager.GetString("ChangeLog", resourceCulture);
            }
        }

        public static string Changereason {
            get {
                return ResourceManager.GetString("Changereason", resourceCulture);
            }
        }

        public static string ChangeReason1 {
            get {
                return ResourceManager.GetString("ChangeReason1", resourceCulture);
            }
        }

        public static string Changereasoncode {
            get {
                return ResourceManager.GetString("Changereasoncode", resourceCulture);
            }
        }

        public static string Changereasonnote {
            get {
                return ResourceManager.GetString("Changereasonnote", resourceCulture);
            }
        }

        public static string Changes {
            get {
                return ResourceManager.GetString("Changes", resourceCulture);
            }
        }
        
        public static string ChangesCannotBeSaved {
            get {
                return ResourceManager.GetString("ChangesCannotBeSaved", resourceCulture);
            }
        }
        
        public static string ChangesCannotBeSaved1 {
            get {
                return ResourceManager.GetString("ChangesCannotBeSaved1", resourceCulture);
            }
        }
        
        public static string ChangesHaveBeenMadeToTheProceduresForThisEMROrderTheSaveAsOrderButtonWillRemoveTheseChangesNareYouSureYouWantToSaveAsAnOrderqmark {
            get {
                return ResourceManager.GetString("ChangesHaveBeenMadeToTheProceduresForThisEMROrderTheSaveAsOrderButtonWillRemoveTheseChangesNareYouSureYouWantToSaveAsAnOrderqmark", resourceCulture);
            }
        }
        
        public static string ChangesPendingInAssignToPanel {
            get {
                return ResourceManager.GetString("ChangesPendingInAssignToPanel", resourceCulture);
            }
        }
        
        public static string ChangeStatusTo {
            get {
                return ResourceManager.GetString("ChangeStatusTo", resourceCulture);
            }
        }

        public static string ChangeStatusToReportDrafted {
            get {
                return ResourceManager.GetString("ChangeStatusToReportDrafted", resourceCulture);
            }
        }
        
        public static string ChangesToTheHighlightedStudiesCouldNotBeSaved {
            get {
                return ResourceManager.GetString("ChangesToTheHighlightedStudiesCouldNotBeSaved", resourceCulture);
            }
        }
        
        public static string ChangeSupervisingRadiologist {
            get {
                return ResourceManager.GetString("ChangeSupervisingRadiologist", resourceCulture);
            }
        }

        public static string ChangeType {
            get {
                return ResourceManager.GetString("ChangeType", resourceCulture);
            }
        }
        
        public static string ChangingStatusofPrimaryStudy {
            get {
                return ResourceManager.GetString("ChangingStatusofPrimaryStudy", resourceCulture);
            }
        }
        
        public static string Check {
            get {
                return ResourceManager.GetString("Check", resourceCulture);
            }
        }
        
        public static string CheckAll {
            get {
                return ResourceManager.GetString("CheckAll", resourceCulture);
            }
        }
        
        public static string CheckedIn {
            get {
                return ResourceManager.GetString("CheckedIn", resourceCulture);
            }
        }
        
        public static string CheckIn {
            get {
                return ResourceManager.GetString("CheckIn", resourceCulture);
            }
        }
        
        public static string CheckingAuthorizationType {
            get {
                return ResourceManager.GetString("CheckingAuthorizationType", resourceCulture);
            }
        }
        
        public static string CheckingForTheLatestVersionOfRIS {
            get {
                return ResourceManager.GetString("CheckingForTheLatestVersionOfRIS", resourceCulture);
            }
        }
        
        public static string CheckingIn {
            get {
                return ResourceManager.GetString("CheckingIn", resourceCulture);
            }
        }
        
        public static string CheckingIn1 {
            get {
                return ResourceManager.GetString("CheckingIn1", resourceCulture);
            }
        }
        
        public static string CheckingIn2 {
            get {
                return ResourceManager.GetString("CheckingIn2", resourceCulture);
            }
        }
        
        public static string CheckingTheComputerClock {
            get {
                return ResourceManager.GetString("CheckingTheComputerClock", resourceCulture);
            }
        }
        
        public static string CheckNone {
            get {
                return ResourceManager.GetString("CheckNone", resourceCulture);
            }
        }
        
        public static string CheckNumber {
            get {
                return ResourceManager.GetString("CheckNumber", resourceCulture);
            }
        }
        
        public static string ChooseAValidEndDate {
            get {
                return ResourceManager.GetString("ChooseAValidEndDate", resourceCulture);
            }
        }
        
        public static string ChooseAValidStartDate {
            get {
                return ResourceManager.GetString("ChooseAValidStartDate", resourceCulture);
            }
        }
        
        public static string ChooseTheStudiesToBeCancelled {
            get {
                return ResourceManager.GetString("ChooseTheStudiesToBeCancelled", resourceCulture);
            }
        }

        public static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }

        public static string City1 {
            get {
                return ResourceManager.GetString("City1", resourceCulture);
            }
        }

        public static string City2 {
            get {
                return ResourceManager.GetString("City2", resourceCulture);
            }
        }

        public static string Claim {
            get {
                return ResourceManager.GetString("Claim", resourceCulture);
            }
        }

        public static string ClaimNumber {
            get {
                return ResourceManager.GetString("ClaimNumber", resourceCulture);
            }
        }
        
        public static string ClaimNumber1 {
            get {
                return ResourceManager.GetString("ClaimNumber1", resourceCulture);
            }
        }
        
        public static string ClaimNumberRequiredForThisCarrier {
            get {
                return ResourceManager.GetString("ClaimNumberRequiredForThisCarrier", resourceCulture);
            }
        }
        
        public static string Claims {
            get {
                return ResourceManager.GetString("Claims", resourceCulture);
            }
        }
        
        public static string Class {
            get {
                return ResourceManager.GetString("Class", resourceCulture);
            }
        }
        
        public static string ClassifyRemainingAs {
            get {
                return ResourceManager.GetString("ClassifyRemainingAs", resourceCulture);
            }
        }
        
        public static string Claustrophobic {
            get {
                return ResourceManager.GetString("Claustrophobic", resourceCulture);
            }
        }
        
        public static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        public static string ClearAll {
            get {
                return ResourceManager.GetString("ClearAll", resourceCulture);
            }
        }
        
        public static string ClearAllFilters {
            get {
                return ResourceManager.GetString("ClearAllFilters", resourceCulture);
            }
        }
        
        public static string ClearAsDefault {
            get {
                return ResourceManager.GetString("ClearAsDefault", resourceCulture);
            }
        }
        
        public static string ClearCredentials {
            get {
                return ResourceManager.GetString("ClearCredentials", resourceCulture);
            }
        }
        
        public static string ClearFilter {
            get {
                return ResourceManager.GetString("ClearFilter", resourceCulture);
            }
        }
        
        public static string ClearFilter1 {
            get {
                return ResourceManager.GetString("ClearFilter1", resourceCulture);
            }
        }
        
        public static string ClearFilters {
            get {
                return ResourceManager.GetString("ClearFilters", resourceCulture);
            }
        }
        
        public static string ClearFilters1 {
            get {
                return ResourceManager.GetString("ClearFilters1", resourceCulture);
            }
        }
        
        public static string ClearFollowUpRescheduled {
            get {
                return ResourceManager.GetString("ClearFollowUpRescheduled", resourceCulture);
            }
        }
        
        public static string ClearMessage {
            get {
                return ResourceManager.GetString("ClearMessage", resourceCulture);
            }
        }
        
        public static string ClearSorting {
            get {
                return ResourceManager.GetString("ClearSorting", resourceCulture);
            }
        }
        
        public static string ClearValue {
            get {
                return ResourceManager.GetString("ClearValue", resourceCulture);
            }
        }
        
        public static string ClickHereToAddANewRow {
            get {
                return ResourceManager.GetString("ClickHereToAddANewRow", resourceCulture);
            }
        }
        
        public static string Clickheretoaddanotherstudy {
            get {
                return ResourceManager.GetString("Clickheretoaddanotherstudy", resourceCulture);
            }
        }
        
        public static string ClickHereToAddTechNotes {
            get {
                return ResourceManager.GetString("ClickHereToAddTechNotes", resourceCulture);
            }
        }
        
        public static string ClickHereToLoadMoreRows {
            get {
                return ResourceManager.GetString("ClickHereToLoadMoreRows", resourceCulture);
            }
        }
        
        public static string ClickHereToOpen {
            get {
                return ResourceManager.GetString("ClickHereToOpen", resourceCulture);
            }
        }

        public static string ClickHereToPerformExternalSearch {
            get {
                return ResourceManager.GetString("ClickHereToPerformExternalSearch", resourceCulture);
            }
        }

        public static string ClickToView {
            get {
                return ResourceManager.GetString("ClickToView", resourceCulture);
            }
        }

        public static string ClickToViewWorklist {
            get {
                return ResourceManager.GetString("ClickToViewWorklist", resourceCulture);
            }
        }
        
        public static string ClientIPAddresscolon {
            get {
                return ResourceManager.GetString("ClientIPAddresscolon", resourceCulture);
            }
        }
        
        public static string Clinical {
            get {
                return ResourceManager.GetString("Clinical", resourceCulture);
            }
        }
        
        public static string ClinicalData {
            get {
                return ResourceManager.GetString("ClinicalData", resourceCulture);
            }
        }
        
        public static string ClinicalDocumentCCDA {
            get {
                return ResourceManager.GetString("ClinicalDocumentCCDA", resourceCulture);
            }
        }
        
        public static string ClinicalIndications {
            get {
                return ResourceManager.GetString("ClinicalIndications", resourceCulture);
            }
        }
        
        public static string Clinicalinformation {
            get {
                return ResourceManager.GetString("Clinicalinformation", resourceCulture);
            }
        }
        
        public static string Clinicalinstructions {
            get {
                return ResourceManager.GetString("Clinicalinstructions", resourceCulture);
            }
        }
        
        public static string ClinicallySignificant {
            get {
                return ResourceManager.GetString("ClinicallySignificant", resourceCulture);
            }
        }
    }
}
