namespace Localization {
    public partial class Lang {
        
        public static string NoResultsFound {
            get {
                return ResourceManager.GetString("NoResultsFound", resourceCulture);
            }
        }
        public static string NoResultsFoundPleaseRefineTheSearchCriteriaOrClickNewPatient {
            get {
                return ResourceManager.GetString("NoResultsFoundPleaseRefineTheSearchCriteriaOrClickNewPatient", resourceCulture);
            }
        }
        public static string NoResultsFoundPleaseRefineTheSearchCriteriaOrClickNewPatient1 {
            get {
                return ResourceManager.GetString("NoResultsFoundPleaseRefineTheSearchCriteriaOrClickNewPatient1", resourceCulture);
            }
        }
        public static string NoResultsToDisplay {
            get {
                return ResourceManager.GetString("NoResultsToDisplay", resourceCulture);
            }
        }
        public static string NoResultsToDisplay1 {
            get {
                return ResourceManager.GetString("NoResultsToDisplay1", resourceCulture);
            }
        }
        public static string Normal {
            get {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }
        public static string NormalBrowserNotAbleToSelectIndexWithException {
            get {
                return ResourceManager.GetString("NormalBrowserNotAbleToSelectIndexWithException", resourceCulture);
            }
        }
        public static string NormalTemplatelparenCtrlplus1plusNrparen {
            get {
                return ResourceManager.GetString("NormalTemplatelparenCtrlplus1plusNrparen", resourceCulture);
            }
        }
        public static string Noroomswhereabletofindinyourspecfiedcriteria {
            get {
                return ResourceManager.GetString("Noroomswhereabletofindinyourspecfiedcriteria", resourceCulture);
            }
        }
        public static string NoSaveAndContinue {
            get {
                return ResourceManager.GetString("NoSaveAndContinue", resourceCulture);
            }
        }
        public static string NoSettingsForCurrentUser {
            get {
                return ResourceManager.GetString("NoSettingsForCurrentUser", resourceCulture);
            }
        }
        public static string NoShowWL {
            get {
                return ResourceManager.GetString("NoShowWL", resourceCulture);
            }
        }
        public static string NoSiteFoundMatchingYourSearch {
            get {
                return ResourceManager.GetString("NoSiteFoundMatchingYourSearch", resourceCulture);
            }
        }
        public static string NoSitesAreLocatedWithin0MilesOfTheZipCode {
            get {
                return ResourceManager.GetString("NoSitesAreLocatedWithin0MilesOfTheZipCode", resourceCulture);
            }
        }
        public static string NoSiteSpecified {
            get {
                return ResourceManager.GetString("NoSiteSpecified", resourceCulture);
            }
        }
        public static string NoStudiesWereSelectedPleaseCheckAtLeastOneStudy {
            get {
                return ResourceManager.GetString("NoStudiesWereSelectedPleaseCheckAtLeastOneStudy", resourceCulture);
            }
        }
        public static string NoStudySelected {
            get {
                return ResourceManager.GetString("NoStudySelected", resourceCulture);
            }
        }
        public static string NoSupportedDevicesConnected {
            get {
                return ResourceManager.GetString("NoSupportedDevicesConnected", resourceCulture);
            }
        }
        public static string Not {
            get {
                return ResourceManager.GetString("Not", resourceCulture);
            }
        }
        public static string NOT1 {
            get {
                return ResourceManager.GetString("NOT1", resourceCulture);
            }
        }
        public static string NotAllPayments {
            get {
                return ResourceManager.GetString("NotAllPayments", resourceCulture);
            }
        }
        public static string NotAnActiveUser {
            get {
                return ResourceManager.GetString("NotAnActiveUser", resourceCulture);
            }
        }
        public static string NotAuthorized {
            get {
                return ResourceManager.GetString("NotAuthorized", resourceCulture);
            }
        }
        public static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }
        public static string NotAvailableWithoutBarcodeInfo {
            get {
                return ResourceManager.GetString("NotAvailableWithoutBarcodeInfo", resourceCulture);
            }
        }
        public static string NotAValidDate {
            get {
                return ResourceManager.GetString("NotAValidDate", resourceCulture);
            }
        }
        public static string NotAValidDuration {
            get {
                return ResourceManager.GetString("NotAValidDuration", resourceCulture);
            }
        }
        public static string NotAValidTime {
            get {
                return ResourceManager.GetString("NotAValidTime", resourceCulture);
            }
        }
        public static string NotBetween {
            get {
                return ResourceManager.GetString("NotBetween", resourceCulture);
            }
        }
        public static string Notbetween1 {
            get {
                return ResourceManager.GetString("Notbetween1", resourceCulture);
            }
        }
        public static string Notcontainedin {
            get {
                return ResourceManager.GetString("Notcontainedin", resourceCulture);
            }
        }
        public static string Notcontains {
            get {
                return ResourceManager.GetString("Notcontains", resourceCulture);
            }
        }
        public static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        public static string Note1 {
            get {
                return ResourceManager.GetString("Note1", resourceCulture);
            }
        }
        public static string Note4TabsAreOpenCleanupTook5AndSaved6MBPACSFormRefCount7DisposedButStillInMemory8 {
            get {
                return ResourceManager.GetString("Note4TabsAreOpenCleanupTook5AndSaved6MBPACSFormRefCount7DisposedButStillInMemory8", resourceCulture);
            }
        }
        public static string NoTechAssignedToRoom {
            get {
                return ResourceManager.GetString("NoTechAssignedToRoom", resourceCulture);
            }
        }
        public static string Notecolon0 {
            get {
                return ResourceManager.GetString("Notecolon0", resourceCulture);
            }
        }
        public static string Notempty {
            get {
                return ResourceManager.GetString("Notempty", resourceCulture);
            }
        }
        public static string NotEqual {
            get {
                return ResourceManager.GetString("NotEqual", resourceCulture);
            }
        }
        public static string Notequals {
            get {
                return ResourceManager.GetString("Notequals", resourceCulture);
            }
        }
        public static string NotEqualTo {
            get {
                return ResourceManager.GetString("NotEqualTo", resourceCulture);
            }
        }
        public static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        public static string Notes1 {
            get {
                return ResourceManager.GetString("Notes1", resourceCulture);
            }
        }
        public static string NotesAreRequired {
            get {
                return ResourceManager.GetString("NotesAreRequired", resourceCulture);
            }
        }
        public static string NotesColon {
            get {
                return ResourceManager.GetString("NotesColon", resourceCulture);
            }
        }
        public static string NotesExamTimes {
            get {
                return ResourceManager.GetString("NotesExamTimes", resourceCulture);
            }
        }
        public static string Notesrequired {
            get {
                return ResourceManager.GetString("Notesrequired", resourceCulture);
            }
        }
        public static string Notesrequiredatscore {
            get {
                return ResourceManager.GetString("Notesrequiredatscore", resourceCulture);
            }
        }
        public static string NotetoRadiologist {
            get {
                return ResourceManager.GetString("NotetoRadiologist", resourceCulture);
            }
        }
        public static string NothingToSave {
            get {
                return ResourceManager.GetString("NothingToSave", resourceCulture);
            }
        }
        public static string NoticeOfPrivacyPractices {
            get {
                return ResourceManager.GetString("NoticeOfPrivacyPractices", resourceCulture);
            }
        }
        public static string NotificationEmailAddress {
            get {
                return ResourceManager.GetString("NotificationEmailAddress", resourceCulture);
            }
        }
        public static string NotificationPhoneNumber {
            get {
                return ResourceManager.GetString("NotificationPhoneNumber", resourceCulture);
            }
        }
        public static string NotificationRALBETONumber {
            get {
                return ResourceManager.GetString("NotificationRALBETONumber", resourceCulture);
            }
        }
        public static string NotificationType {
            get {
                return ResourceManager.GetString("NotificationType", resourceCulture);
            }
        }
        public static string Notifymeforevery {
            get {
                return ResourceManager.GetString("Notifymeforevery", resourceCulture);
            }
        }
        public static string NotifyMeIfIHaveSTATStudiesPendingSignature {
            get {
                return ResourceManager.GetString("NotifyMeIfIHaveSTATStudiesPendingSignature", resourceCulture);
            }
        }
        public static string NotifyMeIfIHaveStudiesPendingBiopsy {
            get {
                return ResourceManager.GetString("NotifyMeIfIHaveStudiesPendingBiopsy", resourceCulture);
            }
        }
        public static string Notifymeofmypendingsignaturestudies {
            get {
                return ResourceManager.GetString("Notifymeofmypendingsignaturestudies", resourceCulture);
            }
        }
        public static string Notifymeofmysuspendedstudies {
            get {
                return ResourceManager.GetString("Notifymeofmysuspendedstudies", resourceCulture);
            }
        }
        public static string NoTimeOfServicePayment {
            get {
                return ResourceManager.GetString("NoTimeOfServicePayment", resourceCulture);
            }
        }
        public static string NotInRadiologistSkillSet {
            get {
                return ResourceManager.GetString("NotInRadiologistSkillSet", resourceCulture);
            }
        }
        public static string NotInTechnologistSkillSet {
            get {
                return ResourceManager.GetString("NotInTechnologistSkillSet", resourceCulture);
            }
        }
        public static string Notlike {
            get {
                return ResourceManager.GetString("Notlike", resourceCulture);
            }
        }
        public static string Notnull {
            get {
                return ResourceManager.GetString("Notnull", resourceCulture);
            }
        }
        public static string NotNull1 {
            get {
                return ResourceManager.GetString("NotNull1", resourceCulture);
            }
        }
        public static string Notpregnant {
            get {
                return ResourceManager.GetString("Notpregnant", resourceCulture);
            }
        }
        public static string NotRemitting {
            get {
                return ResourceManager.GetString("NotRemitting", resourceCulture);
            }
        }
        public static string Notrequired {
            get {
                return ResourceManager.GetString("Notrequired", resourceCulture);
            }
        }
        public static string NotRequired1 {
            get {
                return ResourceManager.GetString("NotRequired1", resourceCulture);
            }
        }
        public static string NotSet {
            get {
                return ResourceManager.GetString("NotSet", resourceCulture);
            }
        }
        public static string NotSufficient {
            get {
                return ResourceManager.GetString("NotSufficient", resourceCulture);
            }
        }
        public static string NotSupported {
            get {
                return ResourceManager.GetString("NotSupported", resourceCulture);
            }
        }
        public static string NotUnderstood {
            get {
                return ResourceManager.GetString("NotUnderstood", resourceCulture);
            }
        }
        public static string Notyetmenstruating {
            get {
                return ResourceManager.GetString("Notyetmenstruating", resourceCulture);
            }
        }
        public static string NoUsersAssigned {
            get {
                return ResourceManager.GetString("NoUsersAssigned", resourceCulture);
            }
        }
        public static string NoValueForGoodFaithEstimatorLink {
            get {
                return ResourceManager.GetString("NoValueForGoodFaithEstimatorLink", resourceCulture);
            }
        }
        public static string NoVerificationOrPreCertNotesOnFile {
            get {
                return ResourceManager.GetString("NoVerificationOrPreCertNotesOnFile", resourceCulture);
            }
        }
        public static string Now {
            get {
                return ResourceManager.GetString("Now", resourceCulture);
            }
        }
        public static string Now1 {
            get {
                return ResourceManager.GetString("Now1", resourceCulture);
            }
        }
        public static string NoZotecEnabledSitesForTheSelectedPractice {
            get {
                return ResourceManager.GetString("NoZotecEnabledSitesForTheSelectedPractice", resourceCulture);
            }
        }
        public static string NPDClientID {
            get {
                return ResourceManager.GetString("NPDClientID", resourceCulture);
            }
        }
        public static string NPDHospitalGroup {
            get {
                return ResourceManager.GetString("NPDHospitalGroup", resourceCulture);
            }
        }
        public static string NPDSiteCode {
            get {
                return ResourceManager.GetString("NPDSiteCode", resourceCulture);
            }
        }
        public static string NPI {
            get {
                return ResourceManager.GetString("NPI", resourceCulture);
            }
        }
        public static string NPI_GTLT {
            get {
                return ResourceManager.GetString("NPI_GTLT", resourceCulture);
            }
        }
        public static string NPI1 {
            get {
                return ResourceManager.GetString("NPI1", resourceCulture);
            }
        }
        public static string NPISearch {
            get {
                return ResourceManager.GetString("NPISearch", resourceCulture);
            }
        }
        public static string NPISearchcolon01 {
            get {
                return ResourceManager.GetString("NPISearchcolon01", resourceCulture);
            }
        }
        public static string NReasoncolonN0 {
            get {
                return ResourceManager.GetString("NReasoncolonN0", resourceCulture);
            }
        }
        public static string Nudge {
            get {
                return ResourceManager.GetString("Nudge", resourceCulture);
            }
        }
        public static string NudgeEmailAddress {
            get {
                return ResourceManager.GetString("NudgeEmailAddress", resourceCulture);
            }
        }
        public static string NudgeFailedToStart {
            get {
                return ResourceManager.GetString("NudgeFailedToStart", resourceCulture);
            }
        }
        public static string NudgeUserSearch {
            get {
                return ResourceManager.GetString("NudgeUserSearch", resourceCulture);
            }
        }
        public static string NugAttachments {
            get {
                return ResourceManager.GetString("NugAttachments", resourceCulture);
            }
        }
        public static string Nuggets {
            get {
                return ResourceManager.GetString("Nuggets", resourceCulture);
            }
        }
        public static string NugImpression {
            get {
                return ResourceManager.GetString("NugImpression", resourceCulture);
            }
        }
        public static string NugReport {
            get {
                return ResourceManager.GetString("NugReport", resourceCulture);
            }
        }
        public static string Null {
            get {
                return ResourceManager.GetString("Null", resourceCulture);
            }
        }
        public static string NumberIsIncomplete {
            get {
                return ResourceManager.GetString("NumberIsIncomplete", resourceCulture);
            }
        }
        public static string Numberofcolumns {
            get {
                return ResourceManager.GetString("Numberofcolumns", resourceCulture);
            }
        }
        public static string Numberofrows {
            get {
                return ResourceManager.GetString("Numberofrows", resourceCulture);
            }
        }
        public static string NumberOfStudiesToCacheInThePACSForThisUser {
            get {
                return ResourceManager.GetString("NumberOfStudiesToCacheInThePACSForThisUser", resourceCulture);
            }
        }
        public static string Observation {
            get {
                return ResourceManager.GetString("Observation", resourceCulture);
            }
        }
        public static string Of {
            get {
                return ResourceManager.GetString("Of", resourceCulture);
            }
        }
        public static string OfferedClinicalSummarytopatient {
            get {
                return ResourceManager.GetString("OfferedClinicalSummarytopatient", resourceCulture);
            }
        }
        public static string Offline {
            get {
                return ResourceManager.GetString("Offline", resourceCulture);
            }
        }
        public static string OfTheItemsIDictatedToday {
            get {
                return ResourceManager.GetString("OfTheItemsIDictatedToday", resourceCulture);
            }
        }
        public static string OfTheItemsISignedToday {
            get {
                return ResourceManager.GetString("OfTheItemsISignedToday", resourceCulture);
            }
        }
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        public static string Oldpassword {
            get {
                return ResourceManager.GetString("Oldpassword", resourceCulture);
            }
        }
        public static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        public static string On0 {
            get {
                return ResourceManager.GetString("On0", resourceCulture);
            }
        }
        public static string On0At1 {
            get {
                return ResourceManager.GetString("On0At1", resourceCulture);
            }
        }
        public static string onaccperiodlc {
            get {
                return ResourceManager.GetString("onaccperiodlc", resourceCulture);
            }
        }
        public static string Oneandonlyoneprocedureplanitempersitemustbesettheprimarystudywhenaprocedureplanisusingreport_together {
            get {
                return ResourceManager.GetString("Oneandonlyoneprocedureplanitempersitemustbesettheprimarystudywhenaprocedureplanisusingreport_together", resourceCulture);
            }
        }
        public static string OneMomentPlease {
            get {
                return ResourceManager.GetString("OneMomentPlease", resourceCulture);
            }
        }
        public static string OneMonthAgo {
            get {
                return ResourceManager.GetString("OneMonthAgo", resourceCulture);
            }
        }
        public static string OneMonthAhead {
            get {
                return ResourceManager.GetString("OneMonthAhead", resourceCulture);
            }
        }
        public static string OneMonthBehind {
            get {
                return ResourceManager.GetString("OneMonthBehind", resourceCulture);
            }
        }
        public static string OneOrMoreOfTheOrdersYouAreTryingToOpenIsLockedByAnotherUser {
            get {
                return ResourceManager.GetString("OneOrMoreOfTheOrdersYouAreTryingToOpenIsLockedByAnotherUser", resourceCulture);
            }
        }
        public static string OneOrMoreOrdersDoNotContainAnyStudiesSavingWillRemoveTheseEmptyOrders {
            get {
                return ResourceManager.GetString("OneOrMoreOrdersDoNotContainAnyStudiesSavingWillRemoveTheseEmptyOrders", resourceCulture);
            }
        }
        public static string OneOrMoreOrdersDoNotContainAnyStudiesSavingWillRemoveTheseEmptyOrdersNDoYouWantToSaveqmark {
            get {
                return ResourceManager.GetString("OneOrMoreOrdersDoNotContainAnyStudiesSavingWillRemoveTheseEmptyOrdersNDoYouWantToSaveqmark", resourceCulture);
            }
        }
        public static string OneOrMoreStudiesHasAdditionalProcedureDataThe0ButtonWillRemoveThisDataNareYouSureYouWantToSaveAsAnOrderqmark {
            get {
                return ResourceManager.GetString("OneOrMoreStudiesHasAdditionalProcedureDataThe0ButtonWillRemoveThisDataNareYouSureYouWantToSaveAsAnOrderqmark", resourceCulture);
            }
        }
        public static string OneOrMoreStudiesHasARequestForImagesThe0ButtonWillDeleteTheseRequests {
            get {
                return ResourceManager.GetString("OneOrMoreStudiesHasARequestForImagesThe0ButtonWillDeleteTheseRequests", resourceCulture);
            }
        }
        public static string OneOrMoreStudiesHasARequestForImagesThe0ButtonWillDeleteTheseRequestsNareYouSureYouWantToSaveAsAnOrderqmark {
            get {
                return ResourceManager.GetString("OneOrMoreStudiesHasARequestForImagesThe0ButtonWillDeleteTheseRequestsNareYouSureYouWantToSaveAsAnOrderqmark", resourceCulture);
            }
        }
        public static string OneOrMoreStudiesHasAScheduledTimeThe0ButtonWillRemoveThisTime {
            get {
                return ResourceManager.GetString("OneOrMoreStudiesHasAScheduledTimeThe0ButtonWillRemoveThisTime", resourceCulture);
            }
        }
        public static string OneOrMoreStudiesHasAScheduledTimeThe0ButtonWillRemoveThisTimeNareYouSureYouWantToSaveAsAnOrderqmark {
            get {
                return ResourceManager.GetString("OneOrMoreStudiesHasAScheduledTimeThe0ButtonWillRemoveThisTimeNareYouSureYouWantToSaveAsAnOrderqmark", resourceCulture);
            }
        }
        public static string OneSecondAgo {
            get {
                return ResourceManager.GetString("OneSecondAgo", resourceCulture);
            }
        }
        public static string Onetwothreefourfivesixseveneightnineteneleventwelvethirdteen {
            get {
                return ResourceManager.GetString("Onetwothreefourfivesixseveneightnineteneleventwelvethirdteen", resourceCulture);
            }
        }
        public static string OneYearAgo {
            get {
                return ResourceManager.GetString("OneYearAgo", resourceCulture);
            }
        }
        public static string Online {
            get {
                return ResourceManager.GetString("Online", resourceCulture);
            }
        }
        public static string Onlogin {
            get {
                return ResourceManager.GetString("Onlogin", resourceCulture);
            }
        }
        public static string Onlogout {
            get {
                return ResourceManager.GetString("Onlogout", resourceCulture);
            }
        }
        public static string Onlyoneprocedureplanitempersitecanbesetastheprimarystudy {
            get {
                return ResourceManager.GetString("Onlyoneprocedureplanitempersitecanbesetastheprimarystudy", resourceCulture);
            }
        }
        public static string OnThisOrder {
            get {
                return ResourceManager.GetString("OnThisOrder", resourceCulture);
            }
        }
        public static string OnTime {
            get {
                return ResourceManager.GetString("OnTime", resourceCulture);
            }
        }
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        public static string Open1of0 {
            get {
                return ResourceManager.GetString("Open1of0", resourceCulture);
            }
        }
        public static string OpenAlertToViewCompleteNote {
            get {
                return ResourceManager.GetString("OpenAlertToViewCompleteNote", resourceCulture);
            }
        }
        public static string OpenAnyway {
            get {
                return ResourceManager.GetString("OpenAnyway", resourceCulture);
            }
        }
        public static string Openatendofdictationnoninteractiveonly {
            get {
                return ResourceManager.GetString("Openatendofdictationnoninteractiveonly", resourceCulture);
            }
        }
        public static string OpenChatInRADARNudgeMainWindow {
            get {
                return ResourceManager.GetString("OpenChatInRADARNudgeMainWindow", resourceCulture);
            }
        }
        public static string OpenClinicalDocumentXMLFile {
            get {
                return ResourceManager.GetString("OpenClinicalDocumentXMLFile", resourceCulture);
            }
        }
        public static string Opencolon0Of1 {
            get {
                return ResourceManager.GetString("Opencolon0Of1", resourceCulture);
            }
        }
        public static string OpenDictation {
            get {
                return ResourceManager.GetString("OpenDictation", resourceCulture);
            }
        }
        public static string Opened {
            get {
                return ResourceManager.GetString("Opened", resourceCulture);
            }
        }
        public static string OpenFolder {
            get {
                return ResourceManager.GetString("OpenFolder", resourceCulture);
            }
        }
        public static string Openfor {
            get {
                return ResourceManager.GetString("Openfor", resourceCulture);
            }
        }
        public static string OpenFor0 {
            get {
                return ResourceManager.GetString("OpenFor0", resourceCulture);
            }
        }
        public static string OpenImaginepay {
            get {
                return ResourceManager.GetString("OpenImaginepay", resourceCulture);
            }
        }
        public static string OpenInExternalSystemlparenDropXMLrparen {
            get {
                return ResourceManager.GetString("OpenInExternalSystemlparenDropXMLrparen", resourceCulture);
            }
        }
        public static string Opening {
            get {
                return ResourceManager.GetString("Opening", resourceCulture);
            }
        }
        public static string OpeningEnterpriseFramework {
            get {
                return ResourceManager.GetString("OpeningEnterpriseFramework", resourceCulture);
            }
        }
        public static string OpeningInReadOnlyMode01lparen2rparenIsTheDictatingRadiologist {
            get {
                return ResourceManager.GetString("OpeningInReadOnlyMode01lparen2rparenIsTheDictatingRadiologist", resourceCulture);
            }
        }
        public static string OpeningReadOnly {
            get {
                return ResourceManager.GetString("OpeningReadOnly", resourceCulture);
            }
        }
        public static string Openingstudyinreadonlymode {
            get {
                return ResourceManager.GetString("Openingstudyinreadonlymode", resourceCulture);
            }
        }
        public static string OpeningValidationFramework {
            get {
                return ResourceManager.GetString("OpeningValidationFramework", resourceCulture);
            }
        }
        public static string OpenInNewTab {
            get {
                return ResourceManager.GetString("OpenInNewTab", resourceCulture);
            }
        }
        public static string OpenInPowerscribe360 {
            get {
                return ResourceManager.GetString("OpenInPowerscribe360", resourceCulture);
            }
        }
        public static string OpenManagePolicies {
            get {
                return ResourceManager.GetString("OpenManagePolicies", resourceCulture);
            }
        }
        public static string OpenMessage {
            get {
                return ResourceManager.GetString("OpenMessage", resourceCulture);
            }
        }
        public static string OpenonLogin {
            get {
                return ResourceManager.GetString("OpenonLogin", resourceCulture);
            }
        }
        public static string OpenOrderMessage {
            get {
                return ResourceManager.GetString("OpenOrderMessage", resourceCulture);
            }
        }
        public static string OpenReadOnly {
            get {
                return ResourceManager.GetString("OpenReadOnly", resourceCulture);
            }
        }
        public static string OpenReportAccession {
            get {
                return ResourceManager.GetString("OpenReportAccession", resourceCulture);
            }
        }
        public static string OpenReportXML {
            get {
                return ResourceManager.GetString("OpenReportXML", resourceCulture);
            }
        }
        public static string OpenStudyMessage {
            get {
                return ResourceManager.GetString("OpenStudyMessage", resourceCulture);
            }
        }
        public static string OpenWAVDictation {
            get {
                return ResourceManager.GetString("OpenWAVDictation", resourceCulture);
            }
        }
        public static string Operators {
            get {
                return ResourceManager.GetString("Operators", resourceCulture);
            }
        }
        public static string OpinionLetter {
            get {
                return ResourceManager.GetString("OpinionLetter", resourceCulture);
            }
        }
        public static string OptimizePlaybacklparenCtrlplusShiftplusF5rparen {
            get {
                return ResourceManager.GetString("OptimizePlaybacklparenCtrlplusShiftplusF5rparen", resourceCulture);
            }
        }
        public static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        public static string Options1 {
            get {
                return ResourceManager.GetString("Options1", resourceCulture);
            }
        }
        public static string Or {
            get {
                return ResourceManager.GetString("Or", resourceCulture);
            }
        }
        public static string OR1 {
            get {
                return ResourceManager.GetString("OR1", resourceCulture);
            }
        }
        public static string Orange {
            get {
                return ResourceManager.GetString("Orange", resourceCulture);
            }
        }
        public static string OrdDept {
            get {
                return ResourceManager.GetString("OrdDept", resourceCulture);
            }
        }
        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        public static string Order1 {
            get {
                return ResourceManager.GetString("Order1", resourceCulture);
            }
        }
        public static string OrderCancelled {
            get {
                return ResourceManager.GetString("OrderCancelled", resourceCulture);
            }
        }
        public static string OrderCategory {
            get {
                return ResourceManager.GetString("OrderCategory", resourceCulture);
            }
        }
        public static string OrderCreated {
            get {
                return ResourceManager.GetString("OrderCreated", resourceCulture);
            }
        }
        public static string OrderCreated1 {
            get {
                return ResourceManager.GetString("OrderCreated1", resourceCulture);
            }
        }
        public static string OrderDate {
            get {
                return ResourceManager.GetString("OrderDate", resourceCulture);
            }
        }
        public static string OrderDrafted {
            get {
                return ResourceManager.GetString("OrderDrafted", resourceCulture);
            }
        }
        public static string Ordered {
            get {
                return ResourceManager.GetString("Ordered", resourceCulture);
            }
        }
        public static string OrderedBySystem {
            get {
                return ResourceManager.GetString("OrderedBySystem", resourceCulture);
            }
        }
        public static string OrderExtraData {
            get {
                return ResourceManager.GetString("OrderExtraData", resourceCulture);
            }
        }
        public static string OrderingDepartment {
            get {
                return ResourceManager.GetString("OrderingDepartment", resourceCulture);
            }
        }
        public static string OrderingOrganizationCode {
            get {
                return ResourceManager.GetString("OrderingOrganizationCode", resourceCulture);
            }
        }
        public static string OrderLevel {
            get {
                return ResourceManager.GetString("OrderLevel", resourceCulture);
            }
        }
        public static string OrderLevelAlertColon {
            get {
                return ResourceManager.GetString("OrderLevelAlertColon", resourceCulture);
            }
        }
        public static string Orderlsqbrkt0rsqbrkt {
            get {
                return ResourceManager.GetString("Orderlsqbrkt0rsqbrkt", resourceCulture);
            }
        }
        public static string Orderlsqbrkt0rsqbrkt1 {
            get {
                return ResourceManager.GetString("Orderlsqbrkt0rsqbrkt1", resourceCulture);
            }
        }
        public static string OrderNotes {
            get {
                return ResourceManager.GetString("OrderNotes", resourceCulture);
            }
        }
        public static string OrderPendingApproval {
            get {
                return ResourceManager.GetString("OrderPendingApproval", resourceCulture);
            }
        }
        public static string OrderPendingCancellation {
            get {
                return ResourceManager.GetString("OrderPendingCancellation", resourceCulture);
            }
        }
        public static string OrderRelated {
            get {
                return ResourceManager.GetString("OrderRelated", resourceCulture);
            }
        }
        public static string Orders {
            get {
                return ResourceManager.GetString("Orders", resourceCulture);
            }
        }
        public static string OrderSigned {
            get {
                return ResourceManager.GetString("OrderSigned", resourceCulture);
            }
        }
        public static string OrderSource {
            get {
                return ResourceManager.GetString("OrderSource", resourceCulture);
            }
        }
        public static string OrderStatus {
            get {
                return ResourceManager.GetString("OrderStatus", resourceCulture);
            }
        }
        public static string Orderstatus1 {
            get {
                return ResourceManager.GetString("Orderstatus1", resourceCulture);
            }
        }
        public static string OrdersToSchedule {
            get {
                return ResourceManager.GetString("OrdersToSchedule", resourceCulture);
            }
        }
        public static string OrderStudy {
            get {
                return ResourceManager.GetString("OrderStudy", resourceCulture);
            }
        }
        public static string OrderUpdated {
            get {
                return ResourceManager.GetString("OrderUpdated", resourceCulture);
            }
        }
        public static string Organization {
            get {
                return ResourceManager.GetString("Organization", resourceCulture);
            }
        }
        public static string OriginalPatient {
            get {
                return ResourceManager.GetString("OriginalPatient", resourceCulture);
            }
        }
        public static string OriginalProcedure {
            get {
                return ResourceManager.GetString("OriginalProcedure", resourceCulture);
            }
        }
        public static string OriginalReport {
            get {
                return ResourceManager.GetString("OriginalReport", resourceCulture);
            }
        }
        public static string OriginatingWorklist {
            get {
                return ResourceManager.GetString("OriginatingWorklist", resourceCulture);
            }
        }
        public static string orlc {
            get {
                return ResourceManager.GetString("orlc", resourceCulture);
            }
        }
        public static string OSFailedOn1bppOr4bppCompressionSavingWithoutExtraCompression {
            get {
                return ResourceManager.GetString("OSFailedOn1bppOr4bppCompressionSavingWithoutExtraCompression", resourceCulture);
            }
        }
        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        public static string OtherAddress {
            get {
                return ResourceManager.GetString("OtherAddress", resourceCulture);
            }
        }
        public static string OtherContacts {
            get {
                return ResourceManager.GetString("OtherContacts", resourceCulture);
            }
        }
        public static string Otherdoctor {
            get {
                return ResourceManager.GetString("Otherdoctor", resourceCulture);
            }
        }
        public static string OtherEmails {
            get {
                return ResourceManager.GetString("OtherEmails", resourceCulture);
            }
        }
        public static string OtherMrns {
            get {
                return ResourceManager.GetString("OtherMrns", resourceCulture);
            }
        }
    }
}
