namespace Localization {
    public partial class Lang {
        
        public static string _Portal_UseThisMessagingFeatureToSendASecuredCommunicationAndEnsureYourHealthInformationIsProtectedIfYouHaveAMedicalQuestionAboutYourCarePleaseContactYourProviderToDiscussAllFieldsAreRequired {
            get {
                return ResourceManager.GetString("_Portal_UseThisMessagingFeatureToSendASecuredCommunicationAndEnsureYourHealthInformationIsProtectedIfYouHaveAMedicalQuestionAboutYourCarePleaseContactYourProviderToDiscussAllFieldsAreRequired", resourceCulture);
            }
        }
        
        public static string _Portal_UseTthisMessagingFeatureToSendASecuredcommunicationAndEnsureYourHealthInformationIsProtectedAllFieldsAreRequired {
            get {
                return ResourceManager.GetString("_Portal_UseTthisMessagingFeatureToSendASecuredcommunicationAndEnsureYourHealthInformationIsProtectedAllFieldsAreRequired", resourceCulture);
            }
        }
        
        public static string _Portal_UsingTheMIMPETCTViewerTheFirstTime {
            get {
                return ResourceManager.GetString("_Portal_UsingTheMIMPETCTViewerTheFirstTime", resourceCulture);
            }
        }
        
        public static string _Portal_UsingYourMobileDeviceLaunchSafariAndLogIntoThisConnectportalUsingYourSameUserNameAndPassword {
            get {
                return ResourceManager.GetString("_Portal_UsingYourMobileDeviceLaunchSafariAndLogIntoThisConnectportalUsingYourSameUserNameAndPassword", resourceCulture);
            }
        }
        
        public static string _Portal_UtilizationmanagementReviewRequired {
            get {
                return ResourceManager.GetString("_Portal_UtilizationmanagementReviewRequired", resourceCulture);
            }
        }
        
        public static string _Portal_V3UserID {
            get {
                return ResourceManager.GetString("_Portal_V3UserID", resourceCulture);
            }
        }
        
        public static string _Portal_V4UserID {
            get {
                return ResourceManager.GetString("_Portal_V4UserID", resourceCulture);
            }
        }
        
        public static string _Portal_ValidationCode {
            get {
                return ResourceManager.GetString("_Portal_ValidationCode", resourceCulture);
            }
        }
        
        public static string _Portal_ValidTrainingMaterial {
            get {
                return ResourceManager.GetString("_Portal_ValidTrainingMaterial", resourceCulture);
            }
        }
        
        public static string _Portal_ValidUser {
            get {
                return ResourceManager.GetString("_Portal_ValidUser", resourceCulture);
            }
        }
        
        public static string _Portal_VerificationCode {
            get {
                return ResourceManager.GetString("_Portal_VerificationCode", resourceCulture);
            }
        }
        
        public static string _Portal_VerificationHistory {
            get {
                return ResourceManager.GetString("_Portal_VerificationHistory", resourceCulture);
            }
        }
        
        public static string _Portal_VerificationIdentity {
            get {
                return ResourceManager.GetString("_Portal_VerificationIdentity", resourceCulture);
            }
        }
        
        public static string _Portal_Verified {
            get {
                return ResourceManager.GetString("_Portal_Verified", resourceCulture);
            }
        }
        
        public static string _Portal_VerifiedItems {
            get {
                return ResourceManager.GetString("_Portal_VerifiedItems", resourceCulture);
            }
        }
        
        public static string _Portal_Verify {
            get {
                return ResourceManager.GetString("_Portal_Verify", resourceCulture);
            }
        }
        
        public static string _Portal_VerifyEmailDonePageTitle {
            get {
                return ResourceManager.GetString("_Portal_VerifyEmailDonePageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_VerifyEmailPageTitle {
            get {
                return ResourceManager.GetString("_Portal_VerifyEmailPageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_VerifyIdentityDonePageTitle {
            get {
                return ResourceManager.GetString("_Portal_VerifyIdentityDonePageTitle", resourceCulture);
            }
        }
        
        public static string _Portal_VerifyYourIdentity {
            get {
                return ResourceManager.GetString("_Portal_VerifyYourIdentity", resourceCulture);
            }
        }
        
        public static string _Portal_Version {
            get {
                return ResourceManager.GetString("_Portal_Version", resourceCulture);
            }
        }
        
        public static string _Portal_Version0 {
            get {
                return ResourceManager.GetString("_Portal_Version0", resourceCulture);
            }
        }
        
        public static string _Portal_VersionCol {
            get {
                return ResourceManager.GetString("_Portal_VersionCol", resourceCulture);
            }
        }
        
        public static string _Portal_View {
            get {
                return ResourceManager.GetString("_Portal_View", resourceCulture);
            }
        }
        
        public static string _Portal_ViewAllMessages {
            get {
                return ResourceManager.GetString("_Portal_ViewAllMessages", resourceCulture);
            }
        }
        
        public static string _Portal_ViewAsPDF {
            get {
                return ResourceManager.GetString("_Portal_ViewAsPDF", resourceCulture);
            }
        }
        
        public static string _Portal_ViewFullMessage {
            get {
                return ResourceManager.GetString("_Portal_ViewFullMessage", resourceCulture);
            }
        }
        
        public static string _Portal_ViewingFor0 {
            get {
                return ResourceManager.GetString("_Portal_ViewingFor0", resourceCulture);
            }
        }
        
        public static string _Portal_ViewingImagesOnAniOSDevice {
            get {
                return ResourceManager.GetString("_Portal_ViewingImagesOnAniOSDevice", resourceCulture);
            }
        }
        
        public static string _Portal_ViewLessLocations {
            get {
                return ResourceManager.GetString("_Portal_ViewLessLocations", resourceCulture);
            }
        }
        
        public static string _Portal_ViewMoreLocations {
            get {
                return ResourceManager.GetString("_Portal_ViewMoreLocations", resourceCulture);
            }
        }
        
        public static string _Portal_ViewTimeSlots {
            get {
                return ResourceManager.GetString("_Portal_ViewTimeSlots", resourceCulture);
            }
        }
        
        public static string _Portal_VisitSummary {
            get {
                return ResourceManager.GetString("_Portal_VisitSummary", resourceCulture);
            }
        }
        
        public static string _Portal_Warning {
            get {
                return ResourceManager.GetString("_Portal_Warning", resourceCulture);
            }
        }
        
        public static string _Portal_WarningRed {
            get {
                return ResourceManager.GetString("_Portal_WarningRed", resourceCulture);
            }
        }
        
        public static string _Portal_WeAreCurrentlyWorkingOnThisAppointment {
            get {
                return ResourceManager.GetString("_Portal_WeAreCurrentlyWorkingOnThisAppointment", resourceCulture);
            }
        }
        
        public static string _Portal_WeAreCurrentlyWorkingOnThisAppointmentIfYouNeedToMakeChangesToYourAppointmentAtThisTimePleaseContactUsOrCheckBackLater {
            get {
                return ResourceManager.GetString("_Portal_WeAreCurrentlyWorkingOnThisAppointmentIfYouNeedToMakeChangesToYourAppointmentAtThisTimePleaseContactUsOrCheckBackLater", resourceCulture);
            }
        }
        
        public static string _Portal_WeAreUnableToFindMessageWithProvidedInformation {
            get {
                return ResourceManager.GetString("_Portal_WeAreUnableToFindMessageWithProvidedInformation", resourceCulture);
            }
        }
        
        public static string _Portal_WebTeam {
            get {
                return ResourceManager.GetString("_Portal_WebTeam", resourceCulture);
            }
        }
        
        public static string _Portal_WebViewer {
            get {
                return ResourceManager.GetString("_Portal_WebViewer", resourceCulture);
            }
        }
        
        public static string _Portal_WeCouldntFindAnAccountUsingThatUserID0 {
            get {
                return ResourceManager.GetString("_Portal_WeCouldntFindAnAccountUsingThatUserID0", resourceCulture);
            }
        }
        
        public static string _Portal_WeHaveReceivedYourRequestForaNewAccountSignupWeWillContactYouOnceThisAccountHasBeenSetup {
            get {
                return ResourceManager.GetString("_Portal_WeHaveReceivedYourRequestForaNewAccountSignupWeWillContactYouOnceThisAccountHasBeenSetup", resourceCulture);
            }
        }
        
        public static string _Portal_WeHhaveReceivedYourRequestForHelpWeWillBeInContactWithYou {
            get {
                return ResourceManager.GetString("_Portal_WeHhaveReceivedYourRequestForHelpWeWillBeInContactWithYou", resourceCulture);
            }
        }
        
        public static string _Portal_Welcome {
            get {
                return ResourceManager.GetString("_Portal_Welcome", resourceCulture);
            }
        }
        
        public static string _Portal_Welcome0 {
            get {
                return ResourceManager.GetString("_Portal_Welcome0", resourceCulture);
            }
        }
        
        public static string _Portal_WeNeedAdditionalInformationFromYouForThisAppointment {
            get {
                return ResourceManager.GetString("_Portal_WeNeedAdditionalInformationFromYouForThisAppointment", resourceCulture);
            }
        }
        
        public static string _Portal_Weresorry {
            get {
                return ResourceManager.GetString("_Portal_Weresorry", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryAfter3FailedAttemptsThisAccountAccessHasBeenCancelledAndTheICodeHasBeenInactivated {
            get {
                return ResourceManager.GetString("_Portal_WereSorryAfter3FailedAttemptsThisAccountAccessHasBeenCancelledAndTheICodeHasBeenInactivated", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryAfter3FailedAttemptsThisAccountAccessHasBeenCancelledAndTheverificationCodeHasBeenInactivated {
            get {
                return ResourceManager.GetString("_Portal_WereSorryAfter3FailedAttemptsThisAccountAccessHasBeenCancelledAndTheverificationCodeHasBeenInactivated", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryThatInvitationIsNoLongerActive {
            get {
                return ResourceManager.GetString("_Portal_WereSorryThatInvitationIsNoLongerActive", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryThatPasswordDidNotMatchThePresetPasswordDefinedByTheAccountHolder {
            get {
                return ResourceManager.GetString("_Portal_WereSorryThatPasswordDidNotMatchThePresetPasswordDefinedByTheAccountHolder", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryTheFollowingErrorsHaveOccoured {
            get {
                return ResourceManager.GetString("_Portal_WereSorryTheFollowingErrorsHaveOccoured", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryThereAreNoImagesAssociatedWithTheParametersProvided {
            get {
                return ResourceManager.GetString("_Portal_WereSorryThereAreNoImagesAssociatedWithTheParametersProvided", resourceCulture);
            }
        }
        
        public static string _Portal_WeReSorryThereAreNoLocationsThatCanPerformTheSelectedExamlparenSrparenCallUsForAssistanceOrModifyTheExamlparenSrparenInYourAppointment {
            get {
                return ResourceManager.GetString("_Portal_WeReSorryThereAreNoLocationsThatCanPerformTheSelectedExamlparenSrparenCallUsForAssistanceOrModifyTheExamlparenSrparenInYourAppointment", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryThereWasAnIssueWithThatICodePleaseTryAgain {
            get {
                return ResourceManager.GetString("_Portal_WereSorryThereWasAnIssueWithThatICodePleaseTryAgain", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryThisMedicalRecordAccessCodeIsNoLongerValid {
            get {
                return ResourceManager.GetString("_Portal_WereSorryThisMedicalRecordAccessCodeIsNoLongerValid", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryThisUrlLinkhasExpired {
            get {
                return ResourceManager.GetString("_Portal_WereSorryThisUrlLinkhasExpired", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryWeCantFindYouInOurSystem {
            get {
                return ResourceManager.GetString("_Portal_WereSorryWeCantFindYouInOurSystem", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryWeWereUnableToFindAnExamWithTheInformationProvided {
            get {
                return ResourceManager.GetString("_Portal_WereSorryWeWereUnableToFindAnExamWithTheInformationProvided", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryWeWereUnableToMigrateYourAccount {
            get {
                return ResourceManager.GetString("_Portal_WereSorryWeWereUnableToMigrateYourAccount", resourceCulture);
            }
        }
        
        public static string _Portal_WereSorryYourSessionHasExpired {
            get {
                return ResourceManager.GetString("_Portal_WereSorryYourSessionHasExpired", resourceCulture);
            }
        }
        
        public static string _Portal_WeVeCreatedYourAccountNowYouCanLogInWithYourUserIDAndPassword {
            get {
                return ResourceManager.GetString("_Portal_WeVeCreatedYourAccountNowYouCanLogInWithYourUserIDAndPassword", resourceCulture);
            }
        }
        
        public static string _Portal_WeVeResetYourAccountNowyoucanloginwithyourUserIDandnewpassword {
            get {
                return ResourceManager.GetString("_Portal_WeVeResetYourAccountNowyoucanloginwithyourUserIDandnewpassword", resourceCulture);
            }
        }
        
        public static string _Portal_WeveUpdatedYourPasswordForYourAccountYouCanNowLogIntoYourAccountUsingYourNewPassword {
            get {
                return ResourceManager.GetString("_Portal_WeveUpdatedYourPasswordForYourAccountYouCanNowLogIntoYourAccountUsingYourNewPassword", resourceCulture);
            }
        }
        
        public static string _Portal_WeWereUnableToFindAnAccountAssociatedToThisEmailAddress {
            get {
                return ResourceManager.GetString("_Portal_WeWereUnableToFindAnAccountAssociatedToThisEmailAddress", resourceCulture);
            }
        }
        
        public static string _Portal_WeWereUnableToFindAnyActiveUserAccountsForThisEmailAddressPleaseTryAgain {
            get {
                return ResourceManager.GetString("_Portal_WeWereUnableToFindAnyActiveUserAccountsForThisEmailAddressPleaseTryAgain", resourceCulture);
            }
        }
        
        public static string _Portal_WeWereUnableToFindAnyActiveUserAccountsForThisUserIDPleaseTryAgain {
            get {
                return ResourceManager.GetString("_Portal_WeWereUnableToFindAnyActiveUserAccountsForThisUserIDPleaseTryAgain", resourceCulture);
            }
        }
        
        public static string _Portal_WeWereUnableToFindThisEmailAddressPleaseTryAgain {
            get {
                return ResourceManager.GetString("_Portal_WeWereUnableToFindThisEmailAddressPleaseTryAgain", resourceCulture);
            }
        }
        
        public static string _Portal_WeWereUnableToFindThisUserIDPleaseTryAgain {
            get {
                return ResourceManager.GetString("_Portal_WeWereUnableToFindThisUserIDPleaseTryAgain", resourceCulture);
            }
        }
        
        public static string _Portal_WeWillFollowUpWithThePatientToScheduleAnAppointmentForThisOrder {
            get {
                return ResourceManager.GetString("_Portal_WeWillFollowUpWithThePatientToScheduleAnAppointmentForThisOrder", resourceCulture);
            }
        }
        
        public static string _Portal_WeWillGetBackToYouToScheduleAnAppoinmentForThisOrderAfterUtilization {
            get {
                return ResourceManager.GetString("_Portal_WeWillGetBackToYouToScheduleAnAppoinmentForThisOrderAfterUtilization", resourceCulture);
            }
        }
        
        public static string _Portal_WeWillNotifyYouAsSoonAsThisItemIsResolved {
            get {
                return ResourceManager.GetString("_Portal_WeWillNotifyYouAsSoonAsThisItemIsResolved", resourceCulture);
            }
        }
        
        public static string _Portal_Whatarethelastfourdigitsofyourphonenumber {
            get {
                return ResourceManager.GetString("_Portal_Whatarethelastfourdigitsofyourphonenumber", resourceCulture);
            }
        }
        
        public static string _Portal_WhatCityDidTheInjuryOccur {
            get {
                return ResourceManager.GetString("_Portal_WhatCityDidTheInjuryOccur", resourceCulture);
            }
        }
        
        public static string _Portal_WhatIsTheLocationOfYourNextRadiologicExam {
            get {
                return ResourceManager.GetString("_Portal_WhatIsTheLocationOfYourNextRadiologicExam", resourceCulture);
            }
        }
        
        public static string _Portal_WhatIsTheNameOfTheProviderThatMostRecentlyOrderedARadiologicExamForYou {
            get {
                return ResourceManager.GetString("_Portal_WhatIsTheNameOfTheProviderThatMostRecentlyOrderedARadiologicExamForYou", resourceCulture);
            }
        }
        
        public static string _Portal_WhatIsTheNameOfTheProviderThatOrderedYourNextRadiologicExam {
            get {
                return ResourceManager.GetString("_Portal_WhatIsTheNameOfTheProviderThatOrderedYourNextRadiologicExam", resourceCulture);
            }
        }
        
        public static string _Portal_WhatIsTheReasonForYourExam {
            get {
                return ResourceManager.GetString("_Portal_WhatIsTheReasonForYourExam", resourceCulture);
            }
        }
        
        public static string _Portal_WhatIsTheReasonForYourOrder {
            get {
                return ResourceManager.GetString("_Portal_WhatIsTheReasonForYourOrder", resourceCulture);
            }
        }
        
        public static string _Portal_Whatisyourdateofbirth {
            get {
                return ResourceManager.GetString("_Portal_Whatisyourdateofbirth", resourceCulture);
            }
        }
        
        public static string _Portal_WhatIsYourStreetNumberQuestion {
            get {
                return ResourceManager.GetString("_Portal_WhatIsYourStreetNumberQuestion", resourceCulture);
            }
        }
        
        public static string _Portal_WhatisyourZIPCode {
            get {
                return ResourceManager.GetString("_Portal_WhatisyourZIPCode", resourceCulture);
            }
        }
        
        public static string _Portal_WhatStateDidTheInjuryOccur {
            get {
                return ResourceManager.GetString("_Portal_WhatStateDidTheInjuryOccur", resourceCulture);
            }
        }
        
        public static string _Portal_WhatWasTheLocationThatYouMostRecentlyHadARadiologicExam {
            get {
                return ResourceManager.GetString("_Portal_WhatWasTheLocationThatYouMostRecentlyHadARadiologicExam", resourceCulture);
            }
        }
        
        public static string _Portal_WhenPerfomingANewQueryEachTimeYouLoginChangeAPageOrClickTheUpdateIconAdjustingTheseSettingsImpactPortalPerformanceAndLoadTimes {
            get {
                return ResourceManager.GetString("_Portal_WhenPerfomingANewQueryEachTimeYouLoginChangeAPageOrClickTheUpdateIconAdjustingTheseSettingsImpactPortalPerformanceAndLoadTimes", resourceCulture);
            }
        }
        
        public static string _Portal_WhenPerformingANewQueryHowManyResultsDoYouWantToReturn {
            get {
                return ResourceManager.GetString("_Portal_WhenPerformingANewQueryHowManyResultsDoYouWantToReturn", resourceCulture);
            }
        }
        
        public static string _Portal_WhenPossibleTheEstimatedAmountWillBeDisplayedBeforeYouConfirmThePatientsAppointment {
            get {
                return ResourceManager.GetString("_Portal_WhenPossibleTheEstimatedAmountWillBeDisplayedBeforeYouConfirmThePatientsAppointment", resourceCulture);
            }
        }
        
        public static string _Portal_WhenPossibleTheEstimatedAmountWillBeDisplayedBeforeYouConfirmYourAppointment {
            get {
                return ResourceManager.GetString("_Portal_WhenPossibleTheEstimatedAmountWillBeDisplayedBeforeYouConfirmYourAppointment", resourceCulture);
            }
        }
        
        public static string _Portal_WhichClinicalDecisionSupportMechanismDIidYouConsultForthisExam {
            get {
                return ResourceManager.GetString("_Portal_WhichClinicalDecisionSupportMechanismDIidYouConsultForthisExam", resourceCulture);
            }
        }
        
        public static string _Portal_WhileUsingTheWebPortalServiceYouAgreeToComplyWithAllApplicableLawsRulesAndRegulations {
            get {
                return ResourceManager.GetString("_Portal_WhileUsingTheWebPortalServiceYouAgreeToComplyWithAllApplicableLawsRulesAndRegulations", resourceCulture);
            }
        }
        
        public static string _Portal_WithholdExamFromPatient {
            get {
                return ResourceManager.GetString("_Portal_WithholdExamFromPatient", resourceCulture);
            }
        }
        
        public static string _Portal_WithoutAnInsuranceOrPaymentInformationTheEarliestDateYouCanScheduleThisExamIs0 {
            get {
                return ResourceManager.GetString("_Portal_WithoutAnInsuranceOrPaymentInformationTheEarliestDateYouCanScheduleThisExamIs0", resourceCulture);
            }
        }
        
        public static string _Portal_Withoutaprescriptiontheearliestdate {
            get {
                return ResourceManager.GetString("_Portal_Withoutaprescriptiontheearliestdate", resourceCulture);
            }
        }
        
        public static string _Portal_WL_0min_ago {
            get {
                return ResourceManager.GetString("_Portal_WL_0min_ago", resourceCulture);
            }
        }
        
        public static string _Portal_WL_ErrorUpdating {
            get {
                return ResourceManager.GetString("_Portal_WL_ErrorUpdating", resourceCulture);
            }
        }
        
        public static string _Portal_WL_Now {
            get {
                return ResourceManager.GetString("_Portal_WL_Now", resourceCulture);
            }
        }
        
        public static string _Portal_WL_Updating {
            get {
                return ResourceManager.GetString("_Portal_WL_Updating", resourceCulture);
            }
        }
        
        public static string _Portal_WLDayFilterCriteria {
            get {
                return ResourceManager.GetString("_Portal_WLDayFilterCriteria", resourceCulture);
            }
        }
        
        public static string _Portal_WLDayFilterLastCriteria {
            get {
                return ResourceManager.GetString("_Portal_WLDayFilterLastCriteria", resourceCulture);
            }
        }
        
        public static string _Portal_WLDayFilterNextCriteria {
            get {
                return ResourceManager.GetString("_Portal_WLDayFilterNextCriteria", resourceCulture);
            }
        }
        
        public static string _Portal_WLDayFilterPreviousAndNextCriteria {
            get {
                return ResourceManager.GetString("_Portal_WLDayFilterPreviousAndNextCriteria", resourceCulture);
            }
        }
        
        public static string _Portal_WLDayFilterPreviousCriteria {
            get {
                return ResourceManager.GetString("_Portal_WLDayFilterPreviousCriteria", resourceCulture);
            }
        }
        
        public static string _Portal_WLFilterCriteriaAnd {
            get {
                return ResourceManager.GetString("_Portal_WLFilterCriteriaAnd", resourceCulture);
            }
        }
        
        public static string _Portal_WLFilterCriteriaColumnContains {
            get {
                return ResourceManager.GetString("_Portal_WLFilterCriteriaColumnContains", resourceCulture);
            }
        }
        
        public static string _Portal_WLFilterCriteriaColumnMatching {
            get {
                return ResourceManager.GetString("_Portal_WLFilterCriteriaColumnMatching", resourceCulture);
            }
        }
        
        public static string _Portal_WLFilterCriteriaGreaterThen0 {
            get {
                return ResourceManager.GetString("_Portal_WLFilterCriteriaGreaterThen0", resourceCulture);
            }
        }
        
        public static string _Portal_WLFilterCriteriaLessThen0 {
            get {
                return ResourceManager.GetString("_Portal_WLFilterCriteriaLessThen0", resourceCulture);
            }
        }
        
        public static string _Portal_WLFilterCriteriaWithinThe01Days {
            get {
                return ResourceManager.GetString("_Portal_WLFilterCriteriaWithinThe01Days", resourceCulture);
            }
        }
        
        public static string _Portal_WorkersCompAutoClaims {
            get {
                return ResourceManager.GetString("_Portal_WorkersCompAutoClaims", resourceCulture);
            }
        }
        
        public static string _Portal_WorkersCompPersonalInjury {
            get {
                return ResourceManager.GetString("_Portal_WorkersCompPersonalInjury", resourceCulture);
            }
        }
        
        public static string _Portal_WorkflowFailures {
            get {
                return ResourceManager.GetString("_Portal_WorkflowFailures", resourceCulture);
            }
        }
        
        public static string _Portal_WorkNumber {
            get {
                return ResourceManager.GetString("_Portal_WorkNumber", resourceCulture);
            }
        }
        
        public static string _Portal_WorkPhone {
            get {
                return ResourceManager.GetString("_Portal_WorkPhone", resourceCulture);
            }
        }
        
        public static string _Portal_Wrongpatientportal {
            get {
                return ResourceManager.GetString("_Portal_Wrongpatientportal", resourceCulture);
            }
        }
        
        public static string _Portal_WrongPortalClickHere {
            get {
                return ResourceManager.GetString("_Portal_WrongPortalClickHere", resourceCulture);
            }
        }
        
        public static string _Portal_Wrongproviderportalclickhere {
            get {
                return ResourceManager.GetString("_Portal_Wrongproviderportalclickhere", resourceCulture);
            }
        }
        
        public static string _Portal_WrongUMportalclickhere {
            get {
                return ResourceManager.GetString("_Portal_WrongUMportalclickhere", resourceCulture);
            }
        }
        
        public static string _Portal_Yes {
            get {
                return ResourceManager.GetString("_Portal_Yes", resourceCulture);
            }
        }
        
        public static string _Portal_YesIAuthorizedesignatedStaffToSubmitOrdersWithoutMyReview {
            get {
                return ResourceManager.GetString("_Portal_YesIAuthorizedesignatedStaffToSubmitOrdersWithoutMyReview", resourceCulture);
            }
        }
        
        public static string _Portal_YesPleaseSendMeInformationAboutNewProductsAndServices {
            get {
                return ResourceManager.GetString("_Portal_YesPleaseSendMeInformationAboutNewProductsAndServices", resourceCulture);
            }
        }
        
        public static string _Portal_YesSendEmail {
            get {
                return ResourceManager.GetString("_Portal_YesSendEmail", resourceCulture);
            }
        }
        
        public static string _Portal_YesSendthisappointmentconfirmation {
            get {
                return ResourceManager.GetString("_Portal_YesSendthisappointmentconfirmation", resourceCulture);
            }
        }
        
        public static string _Portal_YesSendThisAppointmentConfirmationViaUnsecuredEmailThisEmailWillContainPersonalHealthInformation {
            get {
                return ResourceManager.GetString("_Portal_YesSendThisAppointmentConfirmationViaUnsecuredEmailThisEmailWillContainPersonalHealthInformation", resourceCulture);
            }
        }
        
        public static string _Portal_YouAlreadyHaveAnAccountOnThisPortalYouMustUseTheSameUserIDToResetTheAccountForThisUserIDEnterAnEmailAddressThatIsUsedOnlyByYouYouWillUseThisEmailAddressToResetYourAccountAllFieldsAreRequired {
            get {
                return ResourceManager.GetString("_Portal_YouAlreadyHaveAnAccountOnThisPortalYouMustUseTheSameUserIDToResetTheAccountForThisUserIDEnterAnEmailAddressThatIsUsedOnlyByYouYouWillUseThisEmailAddressToResetYourAccountAllFieldsAreRequired", resourceCulture);
            }
        }
        
        public static string _Portal_YouAreNotAssignedToAnyMessageGroupForRequestPleaseAssignToMessageGroup {
            get {
                return ResourceManager.GetString("_Portal_YouAreNotAssignedToAnyMessageGroupForRequestPleaseAssignToMessageGroup", resourceCulture);
            }
        }
        
        public static string _Portal_YouCanAccessConnectUsingiOSMobileDevicesSuchAsiPadiPhoneOriPodTouch {
            get {
                return ResourceManager.GetString("_Portal_YouCanAccessConnectUsingiOSMobileDevicesSuchAsiPadiPhoneOriPodTouch", resourceCulture);
            }
        }
        
        public static string _Portal_Youcanseeyourentireexamifyoulgin {
            get {
                return ResourceManager.GetString("_Portal_Youcanseeyourentireexamifyoulgin", resourceCulture);
            }
        }
        
        public static string _Portal_YouCanSeeYourEntireVisitHistory {
            get {
                return ResourceManager.GetString("_Portal_YouCanSeeYourEntireVisitHistory", resourceCulture);
            }
        }
        
        public static string _Portal_YouDoNotHavePermissionToAccessCacheInfo {
            get {
                return ResourceManager.GetString("_Portal_YouDoNotHavePermissionToAccessCacheInfo", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveAlreadyUsedThisQuestionBefore {
            get {
                return ResourceManager.GetString("_Portal_YouHaveAlreadyUsedThisQuestionBefore", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveAReceivedAReplyToYourGetHelpRequestFromThe01 {
            get {
                return ResourceManager.GetString("_Portal_YouHaveAReceivedAReplyToYourGetHelpRequestFromThe01", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveAReceivedAReplyToYourGetHelpRequestFromThe0ToViewTheReplyPlease1 {
            get {
                return ResourceManager.GetString("_Portal_YouHaveAReceivedAReplyToYourGetHelpRequestFromThe0ToViewTheReplyPlease1", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveAReceivedAReplyToYourGetHelpRequestFromThe0ToViewTheReplyPleaseGoTo1 {
            get {
                return ResourceManager.GetString("_Portal_YouHaveAReceivedAReplyToYourGetHelpRequestFromThe0ToViewTheReplyPleaseGoTo1", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveAReceivedAReplyToYourUserMessageRequestFromThe01 {
            get {
                return ResourceManager.GetString("_Portal_YouHaveAReceivedAReplyToYourUserMessageRequestFromThe01", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveAReceivedAReplyToYourUserMessageRequestFromThe0ToViewTheReplyPlease1 {
            get {
                return ResourceManager.GetString("_Portal_YouHaveAReceivedAReplyToYourUserMessageRequestFromThe0ToViewTheReplyPlease1", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveBeenDesignatedToSubmitOrdersOnBehalfOfTheProvidersListedBelowOrdersSubmittedOnBehalfOfTheseProvidersWillNotBeReviewedByTheProvider {
            get {
                return ResourceManager.GetString("_Portal_YouHaveBeenDesignatedToSubmitOrdersOnBehalfOfTheProvidersListedBelowOrdersSubmittedOnBehalfOfTheseProvidersWillNotBeReviewedByTheProvider", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveBeenDesignatedToSubmitOrdersOnBehalfOfThisProviderOrdersSubmittedOnBehalfOfThisProviderMayNotBeReviewedByTheProvider {
            get {
                return ResourceManager.GetString("_Portal_YouHaveBeenDesignatedToSubmitOrdersOnBehalfOfThisProviderOrdersSubmittedOnBehalfOfThisProviderMayNotBeReviewedByTheProvider", resourceCulture);
            }
        }
        
        public static string _Portal_YouHaveBeenProvidedAuthorizedAccessToAnAccountOnConnectToAccessThisAccountEnterThisVerificationCodeAt0 {
            get {
                return ResourceManager.GetString("_Portal_YouHaveBeenProvidedAuthorizedAccessToAnAccountOnConnectToAccessThisAccountEnterThisVerificationCodeAt0", resourceCulture);
            }
        }
    }
}
