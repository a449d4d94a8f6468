namespace Localization {
    public partial class Lang {
        
        public static string _Portal_ReleaseExamToPatientOnDefaultSchedule {
            get {
                return ResourceManager.GetString("_Portal_ReleaseExamToPatientOnDefaultSchedule", resourceCulture);
            }
        }
        
        public static string _Portal_RememberMeQuestion {
            get {
                return ResourceManager.GetString("_Portal_RememberMeQuestion", resourceCulture);
            }
        }
        
        public static string _Portal_Remove {
            get {
                return ResourceManager.GetString("_Portal_Remove", resourceCulture);
            }
        }
        
        public static string _Portal_RemoveAll {
            get {
                return ResourceManager.GetString("_Portal_RemoveAll", resourceCulture);
            }
        }
        
        public static string _Portal_RemoveExam {
            get {
                return ResourceManager.GetString("_Portal_RemoveExam", resourceCulture);
            }
        }
        
        public static string _Portal_REOPEN {
            get {
                return ResourceManager.GetString("_Portal_REOPEN", resourceCulture);
            }
        }
        
        public static string _Portal_Replace {
            get {
                return ResourceManager.GetString("_Portal_Replace", resourceCulture);
            }
        }
        
        public static string _Portal_Replies {
            get {
                return ResourceManager.GetString("_Portal_Replies", resourceCulture);
            }
        }
        
        public static string _Portal_Reply {
            get {
                return ResourceManager.GetString("_Portal_Reply", resourceCulture);
            }
        }
        
        public static string _Portal_ReplyTo {
            get {
                return ResourceManager.GetString("_Portal_ReplyTo", resourceCulture);
            }
        }
        
        public static string _Portal_Report {
            get {
                return ResourceManager.GetString("_Portal_Report", resourceCulture);
            }
        }
        
        public static string _Portal_Reports {
            get {
                return ResourceManager.GetString("_Portal_Reports", resourceCulture);
            }
        }
        
        public static string _Portal_ReportSummary {
            get {
                return ResourceManager.GetString("_Portal_ReportSummary", resourceCulture);
            }
        }
        
        public static string _Portal_ReportTitle {
            get {
                return ResourceManager.GetString("_Portal_ReportTitle", resourceCulture);
            }
        }
        
        public static string _Portal_Request {
            get {
                return ResourceManager.GetString("_Portal_Request", resourceCulture);
            }
        }
        
        public static string _Portal_RequestDate {
            get {
                return ResourceManager.GetString("_Portal_RequestDate", resourceCulture);
            }
        }
        
        public static string _Portal_RequestDatecolon {
            get {
                return ResourceManager.GetString("_Portal_RequestDatecolon", resourceCulture);
            }
        }
        
        public static string _Portal_RequestedBy {
            get {
                return ResourceManager.GetString("_Portal_RequestedBy", resourceCulture);
            }
        }
        
        public static string _Portal_RequestedDate {
            get {
                return ResourceManager.GetString("_Portal_RequestedDate", resourceCulture);
            }
        }
        
        public static string _Portal_RequestedDateCol {
            get {
                return ResourceManager.GetString("_Portal_RequestedDateCol", resourceCulture);
            }
        }
        
        public static string _Portal_RequestImageRetrieval {
            get {
                return ResourceManager.GetString("_Portal_RequestImageRetrieval", resourceCulture);
            }
        }
        
        public static string _Portal_RequestInfo {
            get {
                return ResourceManager.GetString("_Portal_RequestInfo", resourceCulture);
            }
        }
        
        public static string _Portal_RequestingComputerName {
            get {
                return ResourceManager.GetString("_Portal_RequestingComputerName", resourceCulture);
            }
        }
        
        public static string _Portal_RequestingComputerUser {
            get {
                return ResourceManager.GetString("_Portal_RequestingComputerUser", resourceCulture);
            }
        }
        
        public static string _Portal_RequestingProvider {
            get {
                return ResourceManager.GetString("_Portal_RequestingProvider", resourceCulture);
            }
        }
        
        public static string _Portal_RequestingProviderCol {
            get {
                return ResourceManager.GetString("_Portal_RequestingProviderCol", resourceCulture);
            }
        }
        
        public static string _Portal_RequestingProviderCol01 {
            get {
                return ResourceManager.GetString("_Portal_RequestingProviderCol01", resourceCulture);
            }
        }
        
        public static string _Portal_RequestingURL {
            get {
                return ResourceManager.GetString("_Portal_RequestingURL", resourceCulture);
            }
        }
        
        public static string _Portal_RequestOption {
            get {
                return ResourceManager.GetString("_Portal_RequestOption", resourceCulture);
            }
        }
        
        public static string _Portal_Reschedule {
            get {
                return ResourceManager.GetString("_Portal_Reschedule", resourceCulture);
            }
        }
        
        public static string _Portal_RescheduleAppointment {
            get {
                return ResourceManager.GetString("_Portal_RescheduleAppointment", resourceCulture);
            }
        }
        
        public static string _Portal_Rescheduled {
            get {
                return ResourceManager.GetString("_Portal_Rescheduled", resourceCulture);
            }
        }
        
        public static string _Portal_Reset {
            get {
                return ResourceManager.GetString("_Portal_Reset", resourceCulture);
            }
        }
        
        public static string _Portal_ResetAccount {
            get {
                return ResourceManager.GetString("_Portal_ResetAccount", resourceCulture);
            }
        }
        
        public static string _Portal_ResetAccountPasswordPageTitle {
            get {
                return ResourceManager.GetString("_Portal_ResetAccountPasswordPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_Resetfailedlogincount {
            get {
                return ResourceManager.GetString("_Portal_Resetfailedlogincount", resourceCulture);
            }
        }
        
        public static string _Portal_ResetPatientAccount {
            get {
                return ResourceManager.GetString("_Portal_ResetPatientAccount", resourceCulture);
            }
        }
        
        public static string _Portal_ResetSecurityQuestions {
            get {
                return ResourceManager.GetString("_Portal_ResetSecurityQuestions", resourceCulture);
            }
        }
        
        public static string _Portal_ResetYourAccount {
            get {
                return ResourceManager.GetString("_Portal_ResetYourAccount", resourceCulture);
            }
        }
        
        public static string _Portal_ResetYourAccountPageTitle {
            get {
                return ResourceManager.GetString("_Portal_ResetYourAccountPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_ResetYourPassword {
            get {
                return ResourceManager.GetString("_Portal_ResetYourPassword", resourceCulture);
            }
        }
        
        public static string _Portal_ResolutionText {
            get {
                return ResourceManager.GetString("_Portal_ResolutionText", resourceCulture);
            }
        }
        
        public static string _Portal_Resolved {
            get {
                return ResourceManager.GetString("_Portal_Resolved", resourceCulture);
            }
        }
        
        public static string _Portal_Restore {
            get {
                return ResourceManager.GetString("_Portal_Restore", resourceCulture);
            }
        }
        
        public static string _Portal_RestoredDefault {
            get {
                return ResourceManager.GetString("_Portal_RestoredDefault", resourceCulture);
            }
        }
        
        public static string _Portal_RestoreSystemDefinedTab {
            get {
                return ResourceManager.GetString("_Portal_RestoreSystemDefinedTab", resourceCulture);
            }
        }
        
        public static string _Portal_RestoreTab {
            get {
                return ResourceManager.GetString("_Portal_RestoreTab", resourceCulture);
            }
        }
        
        public static string _Portal_RestoreToSystemDefault {
            get {
                return ResourceManager.GetString("_Portal_RestoreToSystemDefault", resourceCulture);
            }
        }
        
        public static string _Portal_ReturnResultsForAllTabsOnAPageAtOnceTakesABitLongerButAllowsForQuickerNavigationBetweenTabs {
            get {
                return ResourceManager.GetString("_Portal_ReturnResultsForAllTabsOnAPageAtOnceTakesABitLongerButAllowsForQuickerNavigationBetweenTabs", resourceCulture);
            }
        }
        
        public static string _Portal_ReturnResultsForOnlyActiveTabOnThePageFasterButItTakesABitLongerWhenNavigatingBetweenTabs {
            get {
                return ResourceManager.GetString("_Portal_ReturnResultsForOnlyActiveTabOnThePageFasterButItTakesABitLongerWhenNavigatingBe" +
                        "tweenTabs", resourceCulture);
            }
        }
        
        public static string _Portal_ReturntoAppointment {
            get {
                return ResourceManager.GetString("_Portal_ReturntoAppointment", resourceCulture);
            }
        }
        
        public static string _Portal_ReturnToDefault {
            get {
                return ResourceManager.GetString("_Portal_ReturnToDefault", resourceCulture);
            }
        }
        
        public static string _Portal_ReturnToOrder {
            get {
                return ResourceManager.GetString("_Portal_ReturnToOrder", resourceCulture);
            }
        }
        
        public static string _Portal_RetypeDirectMessageAddress {
            get {
                return ResourceManager.GetString("_Portal_RetypeDirectMessageAddress", resourceCulture);
            }
        }
        
        public static string _Portal_RetypeDirectMessageAddressAsterisks {
            get {
                return ResourceManager.GetString("_Portal_RetypeDirectMessageAddressAsterisks", resourceCulture);
            }
        }
        
        public static string _Portal_RetypeEmailAddress {
            get {
                return ResourceManager.GetString("_Portal_RetypeEmailAddress", resourceCulture);
            }
        }
        
        public static string _Portal_RetypeEmailAddressAsterisks {
            get {
                return ResourceManager.GetString("_Portal_RetypeEmailAddressAsterisks", resourceCulture);
            }
        }
        
        public static string _Portal_RetypeEmailAddressToConfirm {
            get {
                return ResourceManager.GetString("_Portal_RetypeEmailAddressToConfirm", resourceCulture);
            }
        }
        
        public static string _Portal_RetypePassword {
            get {
                return ResourceManager.GetString("_Portal_RetypePassword", resourceCulture);
            }
        }
        
        public static string _Portal_RetypePasswordToConfirm {
            get {
                return ResourceManager.GetString("_Portal_RetypePasswordToConfirm", resourceCulture);
            }
        }
        
        public static string _Portal_Review {
            get {
                return ResourceManager.GetString("_Portal_Review", resourceCulture);
            }
        }
        
        public static string _Portal_ReviewExam {
            get {
                return ResourceManager.GetString("_Portal_ReviewExam", resourceCulture);
            }
        }
        
        public static string _Portal_ReviewExamsContainedWithinThisAppointmentModifyExamDetailsByClickingTheEDITLinkForEachCategory {
            get {
                return ResourceManager.GetString("_Portal_ReviewExamsContainedWithinThisAppointmentModifyExamDetailsByClickingTheEDITLin" +
                        "kForEachCategory", resourceCulture);
            }
        }
        
        public static string _Portal_ReviewList {
            get {
                return ResourceManager.GetString("_Portal_ReviewList", resourceCulture);
            }
        }
        
        public static string _Portal_ReviewOrder0 {
            get {
                return ResourceManager.GetString("_Portal_ReviewOrder0", resourceCulture);
            }
        }
        
        public static string _Portal_Reviewyourprescriptioncarefullyandselectthetypeofexamindicated {
            get {
                return ResourceManager.GetString("_Portal_Reviewyourprescriptioncarefullyandselectthetypeofexamindicated", resourceCulture);
            }
        }
        
        public static string _Portal_RIS {
            get {
                return ResourceManager.GetString("_Portal_RIS", resourceCulture);
            }
        }
        
        public static string _Portal_RISID {
            get {
                return ResourceManager.GetString("_Portal_RISID", resourceCulture);
            }
        }
        
        public static string _Portal_RISIDLookUp {
            get {
                return ResourceManager.GetString("_Portal_RISIDLookUp", resourceCulture);
            }
        }
        
        public static string _Portal_Role {
            get {
                return ResourceManager.GetString("_Portal_Role", resourceCulture);
            }
        }
        
        public static string _Portal_Roles {
            get {
                return ResourceManager.GetString("_Portal_Roles", resourceCulture);
            }
        }
        
        public static string _Portal_Routine {
            get {
                return ResourceManager.GetString("_Portal_Routine", resourceCulture);
            }
        }
        
        public static string _Portal_RPCreateOrder {
            get {
                return ResourceManager.GetString("_Portal_RPCreateOrder", resourceCulture);
            }
        }
        
        public static string _Portal_RPCreateOrderPageTitle {
            get {
                return ResourceManager.GetString("_Portal_RPCreateOrderPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_RPCreateOrderSendInvite {
            get {
                return ResourceManager.GetString("_Portal_RPCreateOrderSendInvite", resourceCulture);
            }
        }
        
        public static string _Portal_S {
            get {
                return ResourceManager.GetString("_Portal_S", resourceCulture);
            }
        }
        
        public static string _Portal_Save {
            get {
                return ResourceManager.GetString("_Portal_Save", resourceCulture);
            }
        }
        
        public static string _Portal_SaveChanges {
            get {
                return ResourceManager.GetString("_Portal_SaveChanges", resourceCulture);
            }
        }
        
        public static string _Portal_SaveCompleted {
            get {
                return ResourceManager.GetString("_Portal_SaveCompleted", resourceCulture);
            }
        }
        
        public static string _Portal_SaveCompletedWithNoChanges {
            get {
                return ResourceManager.GetString("_Portal_SaveCompletedWithNoChanges", resourceCulture);
            }
        }
        
        public static string _Portal_SaveFailed {
            get {
                return ResourceManager.GetString("_Portal_SaveFailed", resourceCulture);
            }
        }
        
        public static string _Portal_SaveFailedCurrentPasswordIsIncorrect {
            get {
                return ResourceManager.GetString("_Portal_SaveFailedCurrentPasswordIsIncorrect", resourceCulture);
            }
        }
        
        public static string _Portal_ScannedDate {
            get {
                return ResourceManager.GetString("_Portal_ScannedDate", resourceCulture);
            }
        }
        
        public static string _Portal_ScannedDocuments {
            get {
                return ResourceManager.GetString("_Portal_ScannedDocuments", resourceCulture);
            }
        }
        
        public static string _Portal_Schedule {
            get {
                return ResourceManager.GetString("_Portal_Schedule", resourceCulture);
            }
        }
        
        public static string _Portal_ScheduleAppointmentPageTitle {
            get {
                return ResourceManager.GetString("_Portal_ScheduleAppointmentPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_ScheduledDate {
            get {
                return ResourceManager.GetString("_Portal_ScheduledDate", resourceCulture);
            }
        }
        
        public static string _Portal_ScheduledDateCol0 {
            get {
                return ResourceManager.GetString("_Portal_ScheduledDateCol0", resourceCulture);
            }
        }
        
        public static string _Portal_ScheduleDistanceKilometer {
            get {
                return ResourceManager.GetString("_Portal_ScheduleDistanceKilometer", resourceCulture);
            }
        }
        
        public static string _Portal_ScheduleDistanceMiles {
            get {
                return ResourceManager.GetString("_Portal_ScheduleDistanceMiles", resourceCulture);
            }
        }
        
        public static string _Portal_ScheduledStartDate {
            get {
                return ResourceManager.GetString("_Portal_ScheduledStartDate", resourceCulture);
            }
        }
        
        public static string _Portal_ScheduleExam {
            get {
                return ResourceManager.GetString("_Portal_ScheduleExam", resourceCulture);
            }
        }
        
        public static string _Portal_ScheduleForThePatient {
            get {
                return ResourceManager.GetString("_Portal_ScheduleForThePatient", resourceCulture);
            }
        }
        
        public static string _Portal_ScheduleOptions {
            get {
                return ResourceManager.GetString("_Portal_ScheduleOptions", resourceCulture);
            }
        }
        
        public static string _Portal_ScoreCol0 {
            get {
                return ResourceManager.GetString("_Portal_ScoreCol0", resourceCulture);
            }
        }
        
        public static string _Portal_ScrollToTheBottom {
            get {
                return ResourceManager.GetString("_Portal_ScrollToTheBottom", resourceCulture);
            }
        }
        
        public static string _Portal_Search {
            get {
                return ResourceManager.GetString("_Portal_Search", resourceCulture);
            }
        }
        
        public static string _Portal_SearchAndSelectThePatientForTheOrder {
            get {
                return ResourceManager.GetString("_Portal_SearchAndSelectThePatientForTheOrder", resourceCulture);
            }
        }
        
        public static string _Portal_SearchCriteriaCol {
            get {
                return ResourceManager.GetString("_Portal_SearchCriteriaCol", resourceCulture);
            }
        }
        
        public static string _Portal_SearchDefaultPage {
            get {
                return ResourceManager.GetString("_Portal_SearchDefaultPage", resourceCulture);
            }
        }
        
        public static string _Portal_SearchFailedDueToATimeoutPleaseRefineYourSearchCriteria {
            get {
                return ResourceManager.GetString("_Portal_SearchFailedDueToATimeoutPleaseRefineYourSearchCriteria", resourceCulture);
            }
        }
        
        public static string _Portal_SearchForAPatient {
            get {
                return ResourceManager.GetString("_Portal_SearchForAPatient", resourceCulture);
            }
        }
        
        public static string _Portal_Searchforyourprovider {
            get {
                return ResourceManager.GetString("_Portal_Searchforyourprovider", resourceCulture);
            }
        }
        
        public static string _Portal_SearchingAndViewingProtectedHealthInformationForPatientsOutSideYourPracticeWillBeTrackedAndAuditedByTheSystem {
            get {
                return ResourceManager.GetString("_Portal_SearchingAndViewingProtectedHealthInformationForPatientsOutSideYourPracticeWill" +
                        "BeTrackedAndAuditedByTheSystem", resourceCulture);
            }
        }
        
        public static string _Portal_SecondaryInsurance {
            get {
                return ResourceManager.GetString("_Portal_SecondaryInsurance", resourceCulture);
            }
        }
        
        public static string _Portal_Section {
            get {
                return ResourceManager.GetString("_Portal_Section", resourceCulture);
            }
        }
        
        public static string _Portal_SecureMessageWarning {
            get {
                return ResourceManager.GetString("_Portal_SecureMessageWarning", resourceCulture);
            }
        }
        
        public static string _Portal_Security {
            get {
                return ResourceManager.GetString("_Portal_Security", resourceCulture);
            }
        }
        
        public static string _Portal_SecurityExceptionAnAttemptWasMadeToAccessPatientData {
            get {
                return ResourceManager.GetString("_Portal_SecurityExceptionAnAttemptWasMadeToAccessPatientData", resourceCulture);
            }
        }
        
        public static string _Portal_SecurityQuestions {
            get {
                return ResourceManager.GetString("_Portal_SecurityQuestions", resourceCulture);
            }
        }
        
        public static string _Portal_SecurityQuestionsUpdatedSuccessful {
            get {
                return ResourceManager.GetString("_Portal_SecurityQuestionsUpdatedSuccessful", resourceCulture);
            }
        }
        
        public static string _Portal_Select {
            get {
                return ResourceManager.GetString("_Portal_Select", resourceCulture);
            }
        }
        
        public static string _Portal_SelectAll {
            get {
                return ResourceManager.GetString("_Portal_SelectAll", resourceCulture);
            }
        }
        
        public static string _Portal_Selectanexam {
            get {
                return ResourceManager.GetString("_Portal_Selectanexam", resourceCulture);
            }
        }
        
        public static string _Portal_Selectatimeslot {
            get {
                return ResourceManager.GetString("_Portal_Selectatimeslot", resourceCulture);
            }
        }
        
        public static string _Portal_Selectatimeslotfor0on1 {
            get {
                return ResourceManager.GetString("_Portal_Selectatimeslotfor0on1", resourceCulture);
            }
        }
        
        public static string _Portal_SelectClinicalIndications {
            get {
                return ResourceManager.GetString("_Portal_SelectClinicalIndications", resourceCulture);
            }
        }
        
        public static string _Portal_SelectedAnswers {
            get {
                return ResourceManager.GetString("_Portal_SelectedAnswers", resourceCulture);
            }
        }
        
        public static string _Portal_SelectedExamsCol {
            get {
                return ResourceManager.GetString("_Portal_SelectedExamsCol", resourceCulture);
            }
        }
        
        public static string _Portal_SelectedinsurancehasnotbeenverifiedTheearliestdate {
            get {
                return ResourceManager.GetString("_Portal_SelectedinsurancehasnotbeenverifiedTheearliestdate", resourceCulture);
            }
        }
        
        public static string _Portal_SelectedProcedure {
            get {
                return ResourceManager.GetString("_Portal_SelectedProcedure", resourceCulture);
            }
        }
        
        public static string _Portal_SelectedTimeSlot {
            get {
                return ResourceManager.GetString("_Portal_SelectedTimeSlot", resourceCulture);
            }
        }
        
        public static string _Portal_SelectedValuescolon {
            get {
                return ResourceManager.GetString("_Portal_SelectedValuescolon", resourceCulture);
            }
        }
        
        public static string _Portal_SelectHowThisExamWillBeCovered {
            get {
                return ResourceManager.GetString("_Portal_SelectHowThisExamWillBeCovered", resourceCulture);
            }
        }
        
        public static string _Portal_SelectHowThisExamWillBeCoveredByThePatient {
            get {
                return ResourceManager.GetString("_Portal_SelectHowThisExamWillBeCoveredByThePatient", resourceCulture);
            }
        }
        
        public static string _Portal_SelectHowYouWouldLikeToScheduleTheExamForThisOrder {
            get {
                return ResourceManager.GetString("_Portal_SelectHowYouWouldLikeToScheduleTheExamForThisOrder", resourceCulture);
            }
        }
        
        public static string _Portal_SelectInsurance {
            get {
                return ResourceManager.GetString("_Portal_SelectInsurance", resourceCulture);
            }
        }
        
        public static string _Portal_SelectInsuranceOrPaymentMethodForThePatient {
            get {
                return ResourceManager.GetString("_Portal_SelectInsuranceOrPaymentMethodForThePatient", resourceCulture);
            }
        }
        
        public static string _Portal_SelectNewMessage {
            get {
                return ResourceManager.GetString("_Portal_SelectNewMessage", resourceCulture);
            }
        }
        
        public static string _Portal_SelectNewUser {
            get {
                return ResourceManager.GetString("_Portal_SelectNewUser", resourceCulture);
            }
        }
        
        public static string _Portal_SelectOne {
            get {
                return ResourceManager.GetString("_Portal_SelectOne", resourceCulture);
            }
        }
        
        public static string _Portal_SelectPreferredLocation {
            get {
                return ResourceManager.GetString("_Portal_SelectPreferredLocation", resourceCulture);
            }
        }
        
        public static string _Portal_SelectProvider {
            get {
                return ResourceManager.GetString("_Portal_SelectProvider", resourceCulture);
            }
        }
        
        public static string _Portal_Selectthe0mostcurrentexam1toviewanuptodateCCDA {
            get {
                return ResourceManager.GetString("_Portal_Selectthe0mostcurrentexam1toviewanuptodateCCDA", resourceCulture);
            }
        }
        
        public static string _Portal_SelectTheNameOfTheReferringProviderThatShouldReceiveTheReport {
            get {
                return ResourceManager.GetString("_Portal_SelectTheNameOfTheReferringProviderThatShouldReceiveTheReport", resourceCulture);
            }
        }
        
        public static string _Portal_SelectThePatientPortalFor {
            get {
                return ResourceManager.GetString("_Portal_SelectThePatientPortalFor", resourceCulture);
            }
        }
        
        public static string _Portal_SelectTheProviderPortalFor {
            get {
                return ResourceManager.GetString("_Portal_SelectTheProviderPortalFor", resourceCulture);
            }
        }
        
        public static string _Portal_SelectTheProviderThatIsOrderingTheExamForYouFromTheListOfProvidersThatHaveOrderedExamsForYouInThePast {
            get {
                return ResourceManager.GetString("_Portal_SelectTheProviderThatIsOrderingTheExamForYouFromTheListOfProvidersThatHaveOrder" +
                        "edExamsForYouInThePast", resourceCulture);
            }
        }
        
        public static string _Portal_SelectTheProviderThatIsPlacingTheOrder {
            get {
                return ResourceManager.GetString("_Portal_SelectTheProviderThatIsPlacingTheOrder", resourceCulture);
            }
        }
        
        public static string _Portal_Selecttheproviderthatorderedtheradiologicexamyouretryingtoview {
            get {
                return ResourceManager.GetString("_Portal_Selecttheproviderthatorderedtheradiologicexamyouretryingtoview", resourceCulture);
            }
        }
        
        public static string _Portal_SelectTheTypeOfExamYouWantToOrder {
            get {
                return ResourceManager.GetString("_Portal_SelectTheTypeOfExamYouWantToOrder", resourceCulture);
            }
        }
        
        public static string _Portal_SelectTheTypeOfUserToBeCreatedColon {
            get {
                return ResourceManager.GetString("_Portal_SelectTheTypeOfUserToBeCreatedColon", resourceCulture);
            }
        }
        
        public static string _Portal_SelectTheUtilizationManagementFor {
            get {
                return ResourceManager.GetString("_Portal_SelectTheUtilizationManagementFor", resourceCulture);
            }
        }
        
        public static string _Portal_SelfPay {
            get {
                return ResourceManager.GetString("_Portal_SelfPay", resourceCulture);
            }
        }
        
        public static string _Portal_SelfReferring {
            get {
                return ResourceManager.GetString("_Portal_SelfReferring", resourceCulture);
            }
        }
        
        public static string _Portal_Send {
            get {
                return ResourceManager.GetString("_Portal_Send", resourceCulture);
            }
        }
        
        public static string _Portal_SendAMessage {
            get {
                return ResourceManager.GetString("_Portal_SendAMessage", resourceCulture);
            }
        }
        
        public static string _Portal_SendAnother {
            get {
                return ResourceManager.GetString("_Portal_SendAnother", resourceCulture);
            }
        }
        
        public static string _Portal_SendbyDirectMessageSecureMethod {
            get {
                return ResourceManager.GetString("_Portal_SendbyDirectMessageSecureMethod", resourceCulture);
            }
        }
        
        public static string _Portal_SendbyEmailUnsecureMethod {
            get {
                return ResourceManager.GetString("_Portal_SendbyEmailUnsecureMethod", resourceCulture);
            }
        }
        
        public static string _Portal_SendCCDASystemFriendlyFormat {
            get {
                return ResourceManager.GetString("_Portal_SendCCDASystemFriendlyFormat", resourceCulture);
            }
        }
        
        public static string _Portal_SendHTMLHumanFriendlyFormat {
            get {
                return ResourceManager.GetString("_Portal_SendHTMLHumanFriendlyFormat", resourceCulture);
            }
        }
        
        public static string _Portal_SendingProtectedHealthInformationPHIviaemailisnotasecuremethod {
            get {
                return ResourceManager.GetString("_Portal_SendingProtectedHealthInformationPHIviaemailisnotasecuremethod", resourceCulture);
            }
        }
        
        public static string _Portal_Senditagain {
            get {
                return ResourceManager.GetString("_Portal_Senditagain", resourceCulture);
            }
        }
        
        public static string _Portal_SendMessageToMyUnsecureEmailAddress {
            get {
                return ResourceManager.GetString("_Portal_SendMessageToMyUnsecureEmailAddress", resourceCulture);
            }
        }
        
        public static string _Portal_SendNow {
            get {
                return ResourceManager.GetString("_Portal_SendNow", resourceCulture);
            }
        }
        
        public static string _Portal_SendPatientICodeAccessToThisExam {
            get {
                return ResourceManager.GetString("_Portal_SendPatientICodeAccessToThisExam", resourceCulture);
            }
        }
        
        public static string _Portal_SendReplyAsASecureEmail {
            get {
                return ResourceManager.GetString("_Portal_SendReplyAsASecureEmail", resourceCulture);
            }
        }
        
        public static string _Portal_SendToAllUsers {
            get {
                return ResourceManager.GetString("_Portal_SendToAllUsers", resourceCulture);
            }
        }
        
        public static string _Portal_Sent {
            get {
                return ResourceManager.GetString("_Portal_Sent", resourceCulture);
            }
        }
        
        public static string _Portal_Series {
            get {
                return ResourceManager.GetString("_Portal_Series", resourceCulture);
            }
        }
        
        public static string _Portal_SessionTimeout {
            get {
                return ResourceManager.GetString("_Portal_SessionTimeout", resourceCulture);
            }
        }
        
        public static string _Portal_SetAsDefault {
            get {
                return ResourceManager.GetString("_Portal_SetAsDefault", resourceCulture);
            }
        }
        
        public static string _Portal_SetExpirationDate {
            get {
                return ResourceManager.GetString("_Portal_SetExpirationDate", resourceCulture);
            }
        }
        
        public static string _Portal_Setthedatetotoday {
            get {
                return ResourceManager.GetString("_Portal_Setthedatetotoday", resourceCulture);
            }
        }
        
        public static string _Portal_SettingFilterPreferencesHowDoIChangeTheDefaultExamResultsISseeOnTheHomePage {
            get {
                return ResourceManager.GetString("_Portal_SettingFilterPreferencesHowDoIChangeTheDefaultExamResultsISseeOnTheHomePage", resourceCulture);
            }
        }
        
        public static string _Portal_SettingFiltersHowDoIFindAnExamThatWasCompletedMoreThan90DaysAgo {
            get {
                return ResourceManager.GetString("_Portal_SettingFiltersHowDoIFindAnExamThatWasCompletedMoreThan90DaysAgo", resourceCulture);
            }
        }
        
        public static string _Portal_Settings {
            get {
                return ResourceManager.GetString("_Portal_Settings", resourceCulture);
            }
        }
        
        public static string _Portal_SettingsFailedToSave {
            get {
                return ResourceManager.GetString("_Portal_SettingsFailedToSave", resourceCulture);
            }
        }
        
        public static string _Portal_Settingshavebeenupdated {
            get {
                return ResourceManager.GetString("_Portal_Settingshavebeenupdated", resourceCulture);
            }
        }
        
        public static string _Portal_SettingswasAlreadyAdded {
            get {
                return ResourceManager.GetString("_Portal_SettingswasAlreadyAdded", resourceCulture);
            }
        }
        
        public static string _Portal_Sex {
            get {
                return ResourceManager.GetString("_Portal_Sex", resourceCulture);
            }
        }
        
        public static string _Portal_SexAssignedAtBirth {
            get {
                return ResourceManager.GetString("_Portal_SexAssignedAtBirth", resourceCulture);
            }
        }
        
        public static string _Portal_ShareYourScreen {
            get {
                return ResourceManager.GetString("_Portal_ShareYourScreen", resourceCulture);
            }
        }
        
        public static string _Portal_Show {
            get {
                return ResourceManager.GetString("_Portal_Show", resourceCulture);
            }
        }
        
        public static string _Portal_ShowAdvancedSearchOptions {
            get {
                return ResourceManager.GetString("_Portal_ShowAdvancedSearchOptions", resourceCulture);
            }
        }
        
        public static string _Portal_ShowHours {
            get {
                return ResourceManager.GetString("_Portal_ShowHours", resourceCulture);
            }
        }
        
        public static string _Portal_ShowLocationsForcolon {
            get {
                return ResourceManager.GetString("_Portal_ShowLocationsForcolon", resourceCulture);
            }
        }
        
        public static string _Portal_ShowMinutes {
            get {
                return ResourceManager.GetString("_Portal_ShowMinutes", resourceCulture);
            }
        }
        
        public static string _Portal_ShowMore {
            get {
                return ResourceManager.GetString("_Portal_ShowMore", resourceCulture);
            }
        }
        
        public static string _Portal_SignedDate {
            get {
                return ResourceManager.GetString("_Portal_SignedDate", resourceCulture);
            }
        }
        
        public static string _Portal_SignUp {
            get {
                return ResourceManager.GetString("_Portal_SignUp", resourceCulture);
            }
        }
        
        public static string _Portal_SignUpForAnAccount {
            get {
                return ResourceManager.GetString("_Portal_SignUpForAnAccount", resourceCulture);
            }
        }
        
        public static string _Portal_Signupforanaccount1 {
            get {
                return ResourceManager.GetString("_Portal_Signupforanaccount1", resourceCulture);
            }
        }
        
        public static string _Portal_Sincerely {
            get {
                return ResourceManager.GetString("_Portal_Sincerely", resourceCulture);
            }
        }
        
        public static string _Portal_singleexamtype {
            get {
                return ResourceManager.GetString("_Portal_singleexamtype", resourceCulture);
            }
        }
        
        public static string _Portal_Site {
            get {
                return ResourceManager.GetString("_Portal_Site", resourceCulture);
            }
        }
        
        public static string _Portal_SiteCode {
            get {
                return ResourceManager.GetString("_Portal_SiteCode", resourceCulture);
            }
        }
    }
}
