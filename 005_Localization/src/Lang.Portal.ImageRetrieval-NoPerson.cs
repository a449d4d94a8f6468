namespace Localization {
    public partial class Lang {
        
        public static string _Portal_ImageRetrievalRequest {
            get {
                return ResourceManager.GetString("_Portal_ImageRetrievalRequest", resourceCulture);
            }
        }
        
        public static string _Portal_IMAGES {
            get {
                return ResourceManager.GetString("_Portal_IMAGES", resourceCulture);
            }
        }
        
        public static string _Portal_Images2 {
            get {
                return ResourceManager.GetString("_Portal_Images2", resourceCulture);
            }
        }
        
        public static string _Portal_ImagesCol {
            get {
                return ResourceManager.GetString("_Portal_ImagesCol", resourceCulture);
            }
        }
        
        public static string _Portal_ImageViewer {
            get {
                return ResourceManager.GetString("_Portal_ImageViewer", resourceCulture);
            }
        }
        
        public static string _Portal_ImageViewerModeHasBeenSwitched {
            get {
                return ResourceManager.GetString("_Portal_ImageViewerModeHasBeenSwitched", resourceCulture);
            }
        }
        
        public static string _Portal_ImageViewers {
            get {
                return ResourceManager.GetString("_Portal_ImageViewers", resourceCulture);
            }
        }
        
        public static string _Portal_ImagingCenterNotSetPleaseContactSystemAdministrator {
            get {
                return ResourceManager.GetString("_Portal_ImagingCenterNotSetPleaseContactSystemAdministrator", resourceCulture);
            }
        }
        
        public static string _Portal_ImagingCenterPageTitle {
            get {
                return ResourceManager.GetString("_Portal_ImagingCenterPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_ImagingGroup {
            get {
                return ResourceManager.GetString("_Portal_ImagingGroup", resourceCulture);
            }
        }
        
        public static string _Portal_Inactivate {
            get {
                return ResourceManager.GetString("_Portal_Inactivate", resourceCulture);
            }
        }
        
        public static string _Portal_InactivateAuthorizedUser {
            get {
                return ResourceManager.GetString("_Portal_InactivateAuthorizedUser", resourceCulture);
            }
        }
        
        public static string _Portal_Inactive {
            get {
                return ResourceManager.GetString("_Portal_Inactive", resourceCulture);
            }
        }
        
        public static string _Portal_InactiveMarketingCampaigns {
            get {
                return ResourceManager.GetString("_Portal_InactiveMarketingCampaigns", resourceCulture);
            }
        }
        
        public static string _Portal_InactiveSystemMessages {
            get {
                return ResourceManager.GetString("_Portal_InactiveSystemMessages", resourceCulture);
            }
        }
        
        public static string _Portal_Inbox {
            get {
                return ResourceManager.GetString("_Portal_Inbox", resourceCulture);
            }
        }
        
        public static string _Portal_IncludeIfCCd {
            get {
                return ResourceManager.GetString("_Portal_IncludeIfCCd", resourceCulture);
            }
        }
        
        public static string _Portal_IncludePatientsOutSideMyPractice {
            get {
                return ResourceManager.GetString("_Portal_IncludePatientsOutSideMyPractice", resourceCulture);
            }
        }
        
        public static string _Portal_includingccdoctors {
            get {
                return ResourceManager.GetString("_Portal_includingccdoctors", resourceCulture);
            }
        }
        
        public static string _Portal_Incomplete {
            get {
                return ResourceManager.GetString("_Portal_Incomplete", resourceCulture);
            }
        }
        
        public static string _Portal_IncompleteData0 {
            get {
                return ResourceManager.GetString("_Portal_IncompleteData0", resourceCulture);
            }
        }
        
        public static string _Portal_IncrementHours {
            get {
                return ResourceManager.GetString("_Portal_IncrementHours", resourceCulture);
            }
        }
        
        public static string _Portal_IncrementMinute {
            get {
                return ResourceManager.GetString("_Portal_IncrementMinute", resourceCulture);
            }
        }
        
        public static string _Portal_Indications {
            get {
                return ResourceManager.GetString("_Portal_Indications", resourceCulture);
            }
        }
        
        public static string _Portal_INeedMoreTime {
            get {
                return ResourceManager.GetString("_Portal_INeedMoreTime", resourceCulture);
            }
        }
        
        public static string _Portal_InformationEnteredDoesNotMatchOurRecordsPleaseTryAgain {
            get {
                return ResourceManager.GetString("_Portal_InformationEnteredDoesNotMatchOurRecordsPleaseTryAgain", resourceCulture);
            }
        }
        
        public static string _Portal_Injurydate {
            get {
                return ResourceManager.GetString("_Portal_Injurydate", resourceCulture);
            }
        }
        
        public static string _Portal_Inline {
            get {
                return ResourceManager.GetString("_Portal_Inline", resourceCulture);
            }
        }
        
        public static string _Portal_InsufficientPrivileges {
            get {
                return ResourceManager.GetString("_Portal_InsufficientPrivileges", resourceCulture);
            }
        }
        
        public static string _Portal_Insurance {
            get {
                return ResourceManager.GetString("_Portal_Insurance", resourceCulture);
            }
        }
        
        public static string _Portal_InsuranceAuthorization {
            get {
                return ResourceManager.GetString("_Portal_InsuranceAuthorization", resourceCulture);
            }
        }
        
        public static string _Portal_InsuranceCarriers {
            get {
                return ResourceManager.GetString("_Portal_InsuranceCarriers", resourceCulture);
            }
        }
        
        public static string _Portal_inthelast0days {
            get {
                return ResourceManager.GetString("_Portal_inthelast0days", resourceCulture);
            }
        }
        
        public static string _Portal_intheprevious0days {
            get {
                return ResourceManager.GetString("_Portal_intheprevious0days", resourceCulture);
            }
        }
        
        public static string _Portal_InvalidAccess {
            get {
                return ResourceManager.GetString("_Portal_InvalidAccess", resourceCulture);
            }
        }
        
        public static string _Portal_InvalidAccessToStudy {
            get {
                return ResourceManager.GetString("_Portal_InvalidAccessToStudy", resourceCulture);
            }
        }
        
        public static string _Portal_InvalidBirthDate {
            get {
                return ResourceManager.GetString("_Portal_InvalidBirthDate", resourceCulture);
            }
        }
        
        public static string _Portal_InvalidEmailAddress {
            get {
                return ResourceManager.GetString("_Portal_InvalidEmailAddress", resourceCulture);
            }
        }
        
        public static string _Portal_InvalidiCodeAnswerfor {
            get {
                return ResourceManager.GetString("_Portal_InvalidiCodeAnswerfor", resourceCulture);
            }
        }
        
        public static string _Portal_InvalidUser {
            get {
                return ResourceManager.GetString("_Portal_InvalidUser", resourceCulture);
            }
        }
        
        public static string _Portal_InviteAuthorizedUser {
            get {
                return ResourceManager.GetString("_Portal_InviteAuthorizedUser", resourceCulture);
            }
        }
        
        public static string _Portal_InviteSent {
            get {
                return ResourceManager.GetString("_Portal_InviteSent", resourceCulture);
            }
        }
        
        public static string _Portal_Invitesomeonetoaccessthisaccount {
            get {
                return ResourceManager.GetString("_Portal_Invitesomeonetoaccessthisaccount", resourceCulture);
            }
        }
        
        public static string _Portal_IP {
            get {
                return ResourceManager.GetString("_Portal_IP", resourceCulture);
            }
        }
        
        public static string _Portal_IPAddress0 {
            get {
                return ResourceManager.GetString("_Portal_IPAddress0", resourceCulture);
            }
        }
        
        public static string _Portal_IpadImage {
            get {
                return ResourceManager.GetString("_Portal_IpadImage", resourceCulture);
            }
        }
        
        public static string _Portal_IPrimarilySendPatientsTo {
            get {
                return ResourceManager.GetString("_Portal_IPrimarilySendPatientsTo", resourceCulture);
            }
        }
        
        public static string _Portal_IPrimarilySendPatientsToCol {
            get {
                return ResourceManager.GetString("_Portal_IPrimarilySendPatientsToCol", resourceCulture);
            }
        }
        
        public static string _Portal_Issuer {
            get {
                return ResourceManager.GetString("_Portal_Issuer", resourceCulture);
            }
        }
        
        public static string _Portal_IssuerOfID {
            get {
                return ResourceManager.GetString("_Portal_IssuerOfID", resourceCulture);
            }
        }
        
        public static string _Portal_IsThisaDuplicateExamQuestion {
            get {
                return ResourceManager.GetString("_Portal_IsThisaDuplicateExamQuestion", resourceCulture);
            }
        }
        
        public static string _Portal_ItShouldTakeLessThan2Minutes {
            get {
                return ResourceManager.GetString("_Portal_ItShouldTakeLessThan2Minutes", resourceCulture);
            }
        }
        
        public static string _Portal_JSlocationDistance {
            get {
                return ResourceManager.GetString("_Portal_JSlocationDistance", resourceCulture);
            }
        }
        
        public static string _Portal_Keyword {
            get {
                return ResourceManager.GetString("_Portal_Keyword", resourceCulture);
            }
        }
        
        public static string _Portal_KeywordCol0 {
            get {
                return ResourceManager.GetString("_Portal_KeywordCol0", resourceCulture);
            }
        }
        
        public static string _Portal_Label {
            get {
                return ResourceManager.GetString("_Portal_Label", resourceCulture);
            }
        }
        
        public static string _Portal_LastError {
            get {
                return ResourceManager.GetString("_Portal_LastError", resourceCulture);
            }
        }
        
        public static string _Portal_LastExpiry {
            get {
                return ResourceManager.GetString("_Portal_LastExpiry", resourceCulture);
            }
        }
        
        public static string _Portal_LastFourDigitsPlaceHolder {
            get {
                return ResourceManager.GetString("_Portal_LastFourDigitsPlaceHolder", resourceCulture);
            }
        }
        
        public static string _Portal_LastModified {
            get {
                return ResourceManager.GetString("_Portal_LastModified", resourceCulture);
            }
        }
        
        public static string _Portal_LastName {
            get {
                return ResourceManager.GetString("_Portal_LastName", resourceCulture);
            }
        }
        
        public static string _Portal_LastNameCol {
            get {
                return ResourceManager.GetString("_Portal_LastNameCol", resourceCulture);
            }
        }
        
        public static string _Portal_LastNameCol0 {
            get {
                return ResourceManager.GetString("_Portal_LastNameCol0", resourceCulture);
            }
        }
        
        public static string _Portal_LastReviewedCol {
            get {
                return ResourceManager.GetString("_Portal_LastReviewedCol", resourceCulture);
            }
        }
        
        public static string _Portal_LastReviewedDate {
            get {
                return ResourceManager.GetString("_Portal_LastReviewedDate", resourceCulture);
            }
        }
        
        public static string _Portal_LastSigned {
            get {
                return ResourceManager.GetString("_Portal_LastSigned", resourceCulture);
            }
        }
        
        public static string _Portal_LastUpdated {
            get {
                return ResourceManager.GetString("_Portal_LastUpdated", resourceCulture);
            }
        }
        
        public static string _Portal_Launch {
            get {
                return ResourceManager.GetString("_Portal_Launch", resourceCulture);
            }
        }
        
        public static string _Portal_LaunchMigrationTool {
            get {
                return ResourceManager.GetString("_Portal_LaunchMigrationTool", resourceCulture);
            }
        }
        
        public static string _Portal_lessthenDate {
            get {
                return ResourceManager.GetString("_Portal_lessthenDate", resourceCulture);
            }
        }
        
        public static string _Portal_LetThePatientSchedule {
            get {
                return ResourceManager.GetString("_Portal_LetThePatientSchedule", resourceCulture);
            }
        }
        
        public static string _Portal_Level {
            get {
                return ResourceManager.GetString("_Portal_Level", resourceCulture);
            }
        }
        
        public static string _Portal_Link {
            get {
                return ResourceManager.GetString("_Portal_Link", resourceCulture);
            }
        }
        
        public static string _Portal_LinkText {
            get {
                return ResourceManager.GetString("_Portal_LinkText", resourceCulture);
            }
        }
        
        public static string _Portal_LinkURL {
            get {
                return ResourceManager.GetString("_Portal_LinkURL", resourceCulture);
            }
        }
        
        public static string _Portal_LiveHelp {
            get {
                return ResourceManager.GetString("_Portal_LiveHelp", resourceCulture);
            }
        }
        
        public static string _Portal_LiveHelpIsOnlyAvailableWhenInAPhoneSessionWithAWebTeamMember {
            get {
                return ResourceManager.GetString("_Portal_LiveHelpIsOnlyAvailableWhenInAPhoneSessionWithAWebTeamMember", resourceCulture);
            }
        }
        
        public static string _Portal_Location {
            get {
                return ResourceManager.GetString("_Portal_Location", resourceCulture);
            }
        }
        
        public static string _Portal_LocationName {
            get {
                return ResourceManager.GetString("_Portal_LocationName", resourceCulture);
            }
        }
        
        public static string _Portal_Locations {
            get {
                return ResourceManager.GetString("_Portal_Locations", resourceCulture);
            }
        }
        
        public static string _Portal_LocationsNear {
            get {
                return ResourceManager.GetString("_Portal_LocationsNear", resourceCulture);
            }
        }
        
        public static string _Portal_Login {
            get {
                return ResourceManager.GetString("_Portal_Login", resourceCulture);
            }
        }
        
        public static string _Portal_LoginInformationcolon {
            get {
                return ResourceManager.GetString("_Portal_LoginInformationcolon", resourceCulture);
            }
        }
        
        public static string _Portal_LoginInformationPageTitle {
            get {
                return ResourceManager.GetString("_Portal_LoginInformationPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_LoginPageTitle {
            get {
                return ResourceManager.GetString("_Portal_LoginPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_LoginToAccessExamDetails {
            get {
                return ResourceManager.GetString("_Portal_LoginToAccessExamDetails", resourceCulture);
            }
        }
        
        public static string _Portal_LogInToThePortal {
            get {
                return ResourceManager.GetString("_Portal_LogInToThePortal", resourceCulture);
            }
        }
        
        public static string _Portal_LogIntoYourAccount {
            get {
                return ResourceManager.GetString("_Portal_LogIntoYourAccount", resourceCulture);
            }
        }
        
        public static string _Portal_Logo {
            get {
                return ResourceManager.GetString("_Portal_Logo", resourceCulture);
            }
        }
        
        public static string _Portal_LogOff {
            get {
                return ResourceManager.GetString("_Portal_LogOff", resourceCulture);
            }
        }
        
        public static string _Portal_LogOn {
            get {
                return ResourceManager.GetString("_Portal_LogOn", resourceCulture);
            }
        }
        
        public static string _Portal_Logout {
            get {
                return ResourceManager.GetString("_Portal_Logout", resourceCulture);
            }
        }
        
        public static string _Portal_Lookup {
            get {
                return ResourceManager.GetString("_Portal_Lookup", resourceCulture);
            }
        }
        
        public static string _Portal_LookupsInMemory {
            get {
                return ResourceManager.GetString("_Portal_LookupsInMemory", resourceCulture);
            }
        }
        
        public static string _Portal_MakeanAppointment {
            get {
                return ResourceManager.GetString("_Portal_MakeanAppointment", resourceCulture);
            }
        }
        
        public static string _Portal_MakeanAppointmentasaGuest {
            get {
                return ResourceManager.GetString("_Portal_MakeanAppointmentasaGuest", resourceCulture);
            }
        }
        
        public static string _Portal_MakeAppointment {
            get {
                return ResourceManager.GetString("_Portal_MakeAppointment", resourceCulture);
            }
        }
        
        public static string _Portal_MakeDefault {
            get {
                return ResourceManager.GetString("_Portal_MakeDefault", resourceCulture);
            }
        }
        
        public static string _Portal_MakeDefaultTab {
            get {
                return ResourceManager.GetString("_Portal_MakeDefaultTab", resourceCulture);
            }
        }
        
        public static string _Portal_MakeNew {
            get {
                return ResourceManager.GetString("_Portal_MakeNew", resourceCulture);
            }
        }
        
        public static string _Portal_ManualExpiriesInThePastHour0 {
            get {
                return ResourceManager.GetString("_Portal_ManualExpiriesInThePastHour0", resourceCulture);
            }
        }
        
        public static string _Portal_Map {
            get {
                return ResourceManager.GetString("_Portal_Map", resourceCulture);
            }
        }
        
        public static string _Portal_Marketer {
            get {
                return ResourceManager.GetString("_Portal_Marketer", resourceCulture);
            }
        }
        
        public static string _Portal_Marketing {
            get {
                return ResourceManager.GetString("_Portal_Marketing", resourceCulture);
            }
        }
        
        public static string _Portal_MarketingCampaign {
            get {
                return ResourceManager.GetString("_Portal_MarketingCampaign", resourceCulture);
            }
        }
        
        public static string _Portal_MarketingCampaignAlreadyInUse {
            get {
                return ResourceManager.GetString("_Portal_MarketingCampaignAlreadyInUse", resourceCulture);
            }
        }
        
        public static string _Portal_MarketingFaxOptOut {
            get {
                return ResourceManager.GetString("_Portal_MarketingFaxOptOut", resourceCulture);
            }
        }
        
        public static string _Portal_MaxRowCountFilterCriteria {
            get {
                return ResourceManager.GetString("_Portal_MaxRowCountFilterCriteria", resourceCulture);
            }
        }
        
        public static string _Portal_Mechanism {
            get {
                return ResourceManager.GetString("_Portal_Mechanism", resourceCulture);
            }
        }
        
        public static string _Portal_Mechanism0 {
            get {
                return ResourceManager.GetString("_Portal_Mechanism0", resourceCulture);
            }
        }
        
        public static string _Portal_MedicalGroup {
            get {
                return ResourceManager.GetString("_Portal_MedicalGroup", resourceCulture);
            }
        }
        
        public static string _Portal_MedicalGroupName {
            get {
                return ResourceManager.GetString("_Portal_MedicalGroupName", resourceCulture);
            }
        }
        
        public static string _Portal_MedicalRecord {
            get {
                return ResourceManager.GetString("_Portal_MedicalRecord", resourceCulture);
            }
        }
        
        public static string _Portal_MedicalRecordAccessWasGrantedByThePatientViaConnectPatientPortal {
            get {
                return ResourceManager.GetString("_Portal_MedicalRecordAccessWasGrantedByThePatientViaConnectPatientPortal", resourceCulture);
            }
        }
        
        public static string _Portal_MedicalRecordPageTitle {
            get {
                return ResourceManager.GetString("_Portal_MedicalRecordPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_Message {
            get {
                return ResourceManager.GetString("_Portal_Message", resourceCulture);
            }
        }
        
        public static string _Portal_MessageClose {
            get {
                return ResourceManager.GetString("_Portal_MessageClose", resourceCulture);
            }
        }
        
        public static string _Portal_MessageCol {
            get {
                return ResourceManager.GetString("_Portal_MessageCol", resourceCulture);
            }
        }
        
        public static string _Portal_MessageGroups {
            get {
                return ResourceManager.GetString("_Portal_MessageGroups", resourceCulture);
            }
        }
        
        public static string _Portal_MessageID {
            get {
                return ResourceManager.GetString("_Portal_MessageID", resourceCulture);
            }
        }
        
        public static string _Portal_MessageIsTooLongPleaseCopyPasteAndSendManually {
            get {
                return ResourceManager.GetString("_Portal_MessageIsTooLongPleaseCopyPasteAndSendManually", resourceCulture);
            }
        }
        
        public static string _Portal_MessageRead {
            get {
                return ResourceManager.GetString("_Portal_MessageRead", resourceCulture);
            }
        }
        
        public static string _Portal_MessageReference {
            get {
                return ResourceManager.GetString("_Portal_MessageReference", resourceCulture);
            }
        }
        
        public static string _Portal_Messages {
            get {
                return ResourceManager.GetString("_Portal_Messages", resourceCulture);
            }
        }
        
        public static string _Portal_MessagesDefaultPage {
            get {
                return ResourceManager.GetString("_Portal_MessagesDefaultPage", resourceCulture);
            }
        }
        
        public static string _Portal_MessageSent {
            get {
                return ResourceManager.GetString("_Portal_MessageSent", resourceCulture);
            }
        }
        
        public static string _Portal_MessagesIcon {
            get {
                return ResourceManager.GetString("_Portal_MessagesIcon", resourceCulture);
            }
        }
        
        public static string _Portal_MessagesPageTitle {
            get {
                return ResourceManager.GetString("_Portal_MessagesPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_MessageToIncludeWithInvite {
            get {
                return ResourceManager.GetString("_Portal_MessageToIncludeWithInvite", resourceCulture);
            }
        }
        
        public static string _Portal_MessageUnRead {
            get {
                return ResourceManager.GetString("_Portal_MessageUnRead", resourceCulture);
            }
        }
        
        public static string _Portal_MiddleName {
            get {
                return ResourceManager.GetString("_Portal_MiddleName", resourceCulture);
            }
        }
        
        public static string _Portal_MiddleNameCol0 {
            get {
                return ResourceManager.GetString("_Portal_MiddleNameCol0", resourceCulture);
            }
        }
        
        public static string _Portal_MigrateYourAccount {
            get {
                return ResourceManager.GetString("_Portal_MigrateYourAccount", resourceCulture);
            }
        }
        
        public static string _Portal_MiMClickToConnectImage {
            get {
                return ResourceManager.GetString("_Portal_MiMClickToConnectImage", resourceCulture);
            }
        }
        
        public static string _Portal_MiMIcon {
            get {
                return ResourceManager.GetString("_Portal_MiMIcon", resourceCulture);
            }
        }
        
        public static string _Portal_MiMLoadingScreen {
            get {
                return ResourceManager.GetString("_Portal_MiMLoadingScreen", resourceCulture);
            }
        }
        
        public static string _Portal_MIMPETCTViewer {
            get {
                return ResourceManager.GetString("_Portal_MIMPETCTViewer", resourceCulture);
            }
        }
        
        public static string _Portal_MiMs {
            get {
                return ResourceManager.GetString("_Portal_MiMs", resourceCulture);
            }
        }
        
        public static string _Portal_MiMViewer {
            get {
                return ResourceManager.GetString("_Portal_MiMViewer", resourceCulture);
            }
        }
        
        public static string _Portal_MissingQuestion {
            get {
                return ResourceManager.GetString("_Portal_MissingQuestion", resourceCulture);
            }
        }
        
        public static string _Portal_Mobile {
            get {
                return ResourceManager.GetString("_Portal_Mobile", resourceCulture);
            }
        }
        
        public static string _Portal_MobileNumber {
            get {
                return ResourceManager.GetString("_Portal_MobileNumber", resourceCulture);
            }
        }
        
        public static string _Portal_MobilePhone {
            get {
                return ResourceManager.GetString("_Portal_MobilePhone", resourceCulture);
            }
        }
        
        public static string _Portal_Modality {
            get {
                return ResourceManager.GetString("_Portal_Modality", resourceCulture);
            }
        }
        
        public static string _Portal_ModalityCol0 {
            get {
                return ResourceManager.GetString("_Portal_ModalityCol0", resourceCulture);
            }
        }
        
        public static string _Portal_ModalityFilter {
            get {
                return ResourceManager.GetString("_Portal_ModalityFilter", resourceCulture);
            }
        }
        
        public static string _Portal_ModalPopUp {
            get {
                return ResourceManager.GetString("_Portal_ModalPopUp", resourceCulture);
            }
        }
        
        public static string _Portal_ModelIsInvalid {
            get {
                return ResourceManager.GetString("_Portal_ModelIsInvalid", resourceCulture);
            }
        }
        
        public static string _Portal_ModificationsCol {
            get {
                return ResourceManager.GetString("_Portal_ModificationsCol", resourceCulture);
            }
        }
        
        public static string _Portal_ModifiedBy {
            get {
                return ResourceManager.GetString("_Portal_ModifiedBy", resourceCulture);
            }
        }
        
        public static string _Portal_More {
            get {
                return ResourceManager.GetString("_Portal_More", resourceCulture);
            }
        }
        
        public static string _Portal_MoreInfo {
            get {
                return ResourceManager.GetString("_Portal_MoreInfo", resourceCulture);
            }
        }
        
        public static string _Portal_Mornings {
            get {
                return ResourceManager.GetString("_Portal_Mornings", resourceCulture);
            }
        }
        
        public static string _Portal_MostRecentExamHistory {
            get {
                return ResourceManager.GetString("_Portal_MostRecentExamHistory", resourceCulture);
            }
        }
        
        public static string _Portal_MostRecentSiteLocationCol {
            get {
                return ResourceManager.GetString("_Portal_MostRecentSiteLocationCol", resourceCulture);
            }
        }
        
        public static string _Portal_mri {
            get {
                return ResourceManager.GetString("_Portal_mri", resourceCulture);
            }
        }
        
        public static string _Portal_MRIMagnetType {
            get {
                return ResourceManager.GetString("_Portal_MRIMagnetType", resourceCulture);
            }
        }
        
        public static string _Portal_MriMagnetTypecolon {
            get {
                return ResourceManager.GetString("_Portal_MriMagnetTypecolon", resourceCulture);
            }
        }
        
        public static string _Portal_MRIMagnetTypepreference {
            get {
                return ResourceManager.GetString("_Portal_MRIMagnetTypepreference", resourceCulture);
            }
        }
        
        public static string _Portal_CALVERO {
            get {
                return ResourceManager.GetString("_Portal_CALVERO", resourceCulture);
            }
        }
        
        public static string _Portal_CALVEROCol0 {
            get {
                return ResourceManager.GetString("_Portal_CALVEROCol0", resourceCulture);
            }
        }
        
        public static string _Portal_MRNcolon0 {
            get {
                return ResourceManager.GetString("_Portal_MRNcolon0", resourceCulture);
            }
        }
        
        public static string _Portal_MRNcolon01 {
            get {
                return ResourceManager.GetString("_Portal_MRNcolon01", resourceCulture);
            }
        }
        
        public static string _Portal_MyFolder {
            get {
                return ResourceManager.GetString("_Portal_MyFolder", resourceCulture);
            }
        }
        
        public static string _Portal_MyFoldersDefaultPage {
            get {
                return ResourceManager.GetString("_Portal_MyFoldersDefaultPage", resourceCulture);
            }
        }
        
        public static string _Portal_MyProfile {
            get {
                return ResourceManager.GetString("_Portal_MyProfile", resourceCulture);
            }
        }
        
        public static string _Portal_MyProviderIsNotListed {
            get {
                return ResourceManager.GetString("_Portal_MyProviderIsNotListed", resourceCulture);
            }
        }
        
        public static string _Portal_Name {
            get {
                return ResourceManager.GetString("_Portal_Name", resourceCulture);
            }
        }
        
        public static string _Portal_NameCol0 {
            get {
                return ResourceManager.GetString("_Portal_NameCol0", resourceCulture);
            }
        }
        
        public static string _Portal_NeedHelpCompletingYourAppointmentqmark {
            get {
                return ResourceManager.GetString("_Portal_NeedHelpCompletingYourAppointmentqmark", resourceCulture);
            }
        }
        
        public static string _Portal_NeedHelpInstallingTheeRADFullViewerContactTheWebTeamTo0 {
            get {
                return ResourceManager.GetString("_Portal_NeedHelpInstallingTheeRADFullViewerContactTheWebTeamTo0", resourceCulture);
            }
        }
        
        public static string _Portal_Needmoretimeqmark {
            get {
                return ResourceManager.GetString("_Portal_Needmoretimeqmark", resourceCulture);
            }
        }
        
        public static string _Portal_Never {
            get {
                return ResourceManager.GetString("_Portal_Never", resourceCulture);
            }
        }
        
        public static string _Portal_NeverExpire {
            get {
                return ResourceManager.GetString("_Portal_NeverExpire", resourceCulture);
            }
        }
        
        public static string _Portal_New {
            get {
                return ResourceManager.GetString("_Portal_New", resourceCulture);
            }
        }
        
        public static string _Portal_NewAccountSetUpRequest {
            get {
                return ResourceManager.GetString("_Portal_NewAccountSetUpRequest", resourceCulture);
            }
        }
        
        public static string _Portal_NewEmail {
            get {
                return ResourceManager.GetString("_Portal_NewEmail", resourceCulture);
            }
        }
        
        public static string _Portal_NewExamTab {
            get {
                return ResourceManager.GetString("_Portal_NewExamTab", resourceCulture);
            }
        }
        
        public static string _Portal_NewFolder {
            get {
                return ResourceManager.GetString("_Portal_NewFolder", resourceCulture);
            }
        }
        
        public static string _Portal_NewOrderTab {
            get {
                return ResourceManager.GetString("_Portal_NewOrderTab", resourceCulture);
            }
        }
        
        public static string _Portal_NewPassword {
            get {
                return ResourceManager.GetString("_Portal_NewPassword", resourceCulture);
            }
        }
        
        public static string _Portal_NewPasswordDoesNotMatch {
            get {
                return ResourceManager.GetString("_Portal_NewPasswordDoesNotMatch", resourceCulture);
            }
        }
        
        public static string _Portal_NewPhone {
            get {
                return ResourceManager.GetString("_Portal_NewPhone", resourceCulture);
            }
        }
        
        public static string _Portal_NewYellow {
            get {
                return ResourceManager.GetString("_Portal_NewYellow", resourceCulture);
            }
        }
        
        public static string _Portal_Next {
            get {
                return ResourceManager.GetString("_Portal_Next", resourceCulture);
            }
        }
        
        public static string _Portal_NextAvailability1 {
            get {
                return ResourceManager.GetString("_Portal_NextAvailability1", resourceCulture);
            }
        }
        
        public static string _Portal_NextExpiryMinutes {
            get {
                return ResourceManager.GetString("_Portal_NextExpiryMinutes", resourceCulture);
            }
        }
        
        public static string _Portal_NextMonth {
            get {
                return ResourceManager.GetString("_Portal_NextMonth", resourceCulture);
            }
        }
        
        public static string _Portal_NextReviewedCol {
            get {
                return ResourceManager.GetString("_Portal_NextReviewedCol", resourceCulture);
            }
        }
        
        public static string _Portal_NextReviewedDate {
            get {
                return ResourceManager.GetString("_Portal_NextReviewedDate", resourceCulture);
            }
        }
        
        public static string _Portal_No {
            get {
                return ResourceManager.GetString("_Portal_No", resourceCulture);
            }
        }
        
        public static string _Portal_NoAccount {
            get {
                return ResourceManager.GetString("_Portal_NoAccount", resourceCulture);
            }
        }
        
        public static string _Portal_NoAesignatedStaffAuthorizedToSubmitOrdersWithoutMyReview {
            get {
                return ResourceManager.GetString("_Portal_NoAesignatedStaffAuthorizedToSubmitOrdersWithoutMyReview", resourceCulture);
            }
        }
        
        public static string _Portal_NoExcludedLocations {
            get {
                return ResourceManager.GetString("_Portal_NoExcludedLocations", resourceCulture);
            }
        }
        
        public static string _Portal_NoGroupsAvailable {
            get {
                return ResourceManager.GetString("_Portal_NoGroupsAvailable", resourceCulture);
            }
        }
        
        public static string _Portal_NoLocationsAvailableToSetUp {
            get {
                return ResourceManager.GetString("_Portal_NoLocationsAvailableToSetUp", resourceCulture);
            }
        }
        
        public static string _Portal_NoMessagesExplanation {
            get {
                return ResourceManager.GetString("_Portal_NoMessagesExplanation", resourceCulture);
            }
        }
        
        public static string _Portal_NoMessagesInYourInbox {
            get {
                return ResourceManager.GetString("_Portal_NoMessagesInYourInbox", resourceCulture);
            }
        }
        
        public static string _Portal_NOModalityType {
            get {
                return ResourceManager.GetString("_Portal_NOModalityType", resourceCulture);
            }
        }
        
        public static string _Portal_NoneSelected {
            get {
                return ResourceManager.GetString("_Portal_NoneSelected", resourceCulture);
            }
        }
        
        public static string _Portal_NoOrderAccessReadOnly {
            get {
                return ResourceManager.GetString("_Portal_NoOrderAccessReadOnly", resourceCulture);
            }
        }
        
        public static string _Portal_NoPersonAvailableToBeApprovedForThisAddr {
            get {
                return ResourceManager.GetString("_Portal_NoPersonAvailableToBeApprovedForThisAddr", resourceCulture);
            }
        }
        
        public static string _Portal_NoPersonAvailableToBeApprovedForThisAddress {
            get {
                return ResourceManager.GetString("_Portal_NoPersonAvailableToBeApprovedForThisAddress", resourceCulture);
            }
        }
    }
}
