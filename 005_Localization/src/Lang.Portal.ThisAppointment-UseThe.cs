namespace Localization {
    using System;
    
    
    public partial class Lang {
        
        /// <summary>
        ///   Looks up a localized string similar to Oops! This appointment can not be scheduled or canceled online. Please contact us..
        /// </summary>
        public static string _Portal_ThisAppointmentCantBeScheduledOrCanceledOnlinePleaseContactUs {
            get {
                return ResourceManager.GetString("_Portal_ThisAppointmentCantBeScheduledOrCanceledOnlinePleaseContactUs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This appointment is no longer available for you to modify online.  Please contact the scheduling center..
        /// </summary>
        public static string _Portal_Thisappointmentisnolongeravailable {
            get {
                return ResourceManager.GetString("_Portal_Thisappointmentisnolongeravailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This appointment will be permanently removed from your account. .
        /// </summary>
        public static string _Portal_ThisAppointmentWillBePermanentlyRemovedFromYourAccount {
            get {
                return ResourceManager.GetString("_Portal_ThisAppointmentWillBePermanentlyRemovedFromYourAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This appointment will be submitted..
        /// </summary>
        public static string _Portal_Thisappointmentwillbesubmitted {
            get {
                return ResourceManager.GetString("_Portal_Thisappointmentwillbesubmitted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This exam is no longer available to schedule..
        /// </summary>
        public static string _Portal_ThisExamIsNoLongerAvailableToSchedule {
            get {
                return ResourceManager.GetString("_Portal_ThisExamIsNoLongerAvailableToSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This exam requires authorization from your insurance provider prior to the exam. Do you have an auth number?.
        /// </summary>
        public static string _Portal_ThisExamRequiresAuthorizationFromYourInsuranceProviderPriorToTheExamDoYouHaveAnAuthNumber {
            get {
                return ResourceManager.GetString("_Portal_ThisExamRequiresAuthorizationFromYourInsuranceProviderPriorToTheExamDoYouHaveAnAuthNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This exam was viewed by the patient or authorized representative {0}.
        /// </summary>
        public static string _Portal_ThisExamWasViewedByThePatientOrAuthorizedRepresentative0 {
            get {
                return ResourceManager.GetString("_Portal_ThisExamWasViewedByThePatientOrAuthorizedRepresentative0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This field is required..
        /// </summary>
        public static string _Portal_ThisFieldIsRequired {
            get {
                return ResourceManager.GetString("_Portal_ThisFieldIsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This is not the correct patient?.
        /// </summary>
        public static string _Portal_ThisIsNotTheCorrectPatient {
            get {
                return ResourceManager.GetString("_Portal_ThisIsNotTheCorrectPatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This is a system message that is no longer available, please contact the call center..
        /// </summary>
        public static string _Portal_ThisMessageIsNoLongerAvailableContactCenter {
            get {
                return ResourceManager.GetString("_Portal_ThisMessageIsNoLongerAvailableContactCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This message will change based on the drop down selection above. It will also possibly hide the date selection below..
        /// </summary>
        public static string _Portal_ThisMessageWillChangeBasedOnTheDropDownSelectionAboveItWillAlsoPossiblyhidethedateselectionbelow {
            get {
                return ResourceManager.GetString("_Portal_ThisMessageWillChangeBasedOnTheDropDownSelectionAboveItWillAlsoPossiblyhidethedateselectionbelow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This order was previously submitted to the sys. Removing this order will inactivate the order as well as related order information..
        /// </summary>
        public static string _Portal_ThisOrderPreviouslySubmittedToTheSysRemovingThisOrderWillInactivateTheOrderAsWellAsRelatedOrderInformation {
            get {
                return ResourceManager.GetString("_Portal_ThisOrderPreviouslySubmittedToTheSysRemovingThisOrderWillInactivateTheOrderAsWellAsRelatedOrderInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This order requires a utilization review before it can be scheduled. You can proceed to create the order and submit it for review..
        /// </summary>
        public static string _Portal_ThisOrderRequiresAUtilizationReviewBeforeItCanBeScheduledYouCanProceedToCreateTheOrderAndSubmitItForReview {
            get {
                return ResourceManager.GetString("_Portal_ThisOrderRequiresAUtilizationReviewBeforeItCanBeScheduledYouCanProceedToCreateTheOrderAndSubmitItForReview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This order will be forwarded to {0} for review and approval..
        /// </summary>
        public static string _Portal_ThisorderwillbeForwardedTo0ForReviewAndApproval {
            get {
                return ResourceManager.GetString("_Portal_ThisorderwillbeForwardedTo0ForReviewAndApproval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This order will be submitted..
        /// </summary>
        public static string _Portal_Thisorderwillbesubmitted {
            get {
                return ResourceManager.GetString("_Portal_Thisorderwillbesubmitted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This order will be submitted as un-scheduled order.
        ///Scheduling of this order is currently unavailable..
        /// </summary>
        public static string _Portal_ThisorderwillbesubmittedAsUnScheduledOrder {
            get {
                return ResourceManager.GetString("_Portal_ThisorderwillbesubmittedAsUnScheduledOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This order will be submitted to Utilization Management to review..
        /// </summary>
        public static string _Portal_ThisOrderWillBeSubmittedToUtilizationManagementToReview {
            get {
                return ResourceManager.GetString("_Portal_ThisOrderWillBeSubmittedToUtilizationManagementToReview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This portal is temporarily unavailable..
        /// </summary>
        public static string _Portal_ThisPortalIsTemporarilyUnavailable {
            get {
                return ResourceManager.GetString("_Portal_ThisPortalIsTemporarilyUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This portal will automatically log you out in 5 minutes if no action is taken to extend your session..
        /// </summary>
        public static string _Portal_ThisPortalWillAutomaticallyLogYouOutExtendedSession {
            get {
                return ResourceManager.GetString("_Portal_ThisPortalWillAutomaticallyLogYouOutExtendedSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This portal will automatically log you out in 5 minutes if no action is taken to extend your session..
        /// </summary>
        public static string _Portal_ThisPortalWillAutomaticallyLogYouOutinactivitySession {
            get {
                return ResourceManager.GetString("_Portal_ThisPortalWillAutomaticallyLogYouOutinactivitySession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This report was printed from {0} patient portal on {1}..
        /// </summary>
        public static string _Portal_ThisReportWasPrintedFrom0PatientPortalOn1 {
            get {
                return ResourceManager.GetString("_Portal_ThisReportWasPrintedFrom0PatientPortalOn1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This report was printed from {0} UM portal on {1}..
        /// </summary>
        public static string _Portal_ThisReportWasPrintedFrom0UMPortalOn1 {
            get {
                return ResourceManager.GetString("_Portal_ThisReportWasPrintedFrom0UMPortalOn1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This report was released to the patient portal..
        /// </summary>
        public static string _Portal_ThisReportWasReleasedToThePatientPortal {
            get {
                return ResourceManager.GetString("_Portal_ThisReportWasReleasedToThePatientPortal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This report will be released to te patient portal, {0}.
        /// </summary>
        public static string _Portal_ThisReportWillBeReleasedToTePatientPortal0 {
            get {
                return ResourceManager.GetString("_Portal_ThisReportWillBeReleasedToTePatientPortal0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This request will be saved as an order and can not be scheduled..
        /// </summary>
        public static string _Portal_ThisRequestWillBeSavedAsOrderAndCanNotBeScheduled {
            get {
                return ResourceManager.GetString("_Portal_ThisRequestWillBeSavedAsOrderAndCanNotBeScheduled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This selection requires your ordering provider to use Clinical Decision Support. Please contact us about the use of online scheduling for this ordering provider..
        /// </summary>
        public static string _Portal_ThisSelectionRequiresYourOrderingProviderToUseClinicalDecisionSupportPleaseContactUs {
            get {
                return ResourceManager.GetString("_Portal_ThisSelectionRequiresYourOrderingProviderToUseClinicalDecisionSupportPleaseContactUs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This selection requires you to use Clinical Decision Support. Please contact us about the use of online scheduling for this ordering provider..
        /// </summary>
        public static string _Portal_ThisSelectionRequiresYouToUseClinicalDecisionSupport {
            get {
                return ResourceManager.GetString("_Portal_ThisSelectionRequiresYouToUseClinicalDecisionSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This will launch a new browser window or tab which will prompt you to log in: use your connect credentialstoLogIn.
        /// </summary>
        public static string _Portal_ThisWillLaunchANewBrowserWindowOrTabWhichWillPromptYouToLogInUseYourConnectCredentialstoLogIn {
            get {
                return ResourceManager.GetString("_Portal_ThisWillLaunchANewBrowserWindowOrTabWhichWillPromptYouToLogInUseYourConnectCredentialstoLogIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This zip file was created at {0}. 
        /// </summary>
        public static string _Portal_ThisZipFileWasCreatedAt0 {
            get {
                return ResourceManager.GetString("_Portal_ThisZipFileWasCreatedAt0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        public static string _Portal_Time {
            get {
                return ResourceManager.GetString("_Portal_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AM.
        /// </summary>
        public static string _Portal_TimeAM {
            get {
                return ResourceManager.GetString("_Portal_TimeAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Frame.
        /// </summary>
        public static string _Portal_TimeFrame {
            get {
                return ResourceManager.GetString("_Portal_TimeFrame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeframe 1.
        /// </summary>
        public static string _Portal_Timeframe1 {
            get {
                return ResourceManager.GetString("_Portal_Timeframe1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeframe:.
        /// </summary>
        public static string _Portal_TimeframeFilter {
            get {
                return ResourceManager.GetString("_Portal_TimeframeFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Frame Filter Criteria.
        /// </summary>
        public static string _Portal_TimeFrameFilterCriteria {
            get {
                return ResourceManager.GetString("_Portal_TimeFrameFilterCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PM.
        /// </summary>
        public static string _Portal_TimePM {
            get {
                return ResourceManager.GetString("_Portal_TimePM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tip: You can copy and paste the code into this form.
        /// </summary>
        public static string _Portal_TipcolonYouCanCopyAndPasteTheCodeIntoThisForm {
            get {
                return ResourceManager.GetString("_Portal_TipcolonYouCanCopyAndPasteTheCodeIntoThisForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string _Portal_Title {
            get {
                return ResourceManager.GetString("_Portal_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public static string _Portal_To {
            get {
                return ResourceManager.GetString("_Portal_To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To access your images, please enter your I-Code, at : {0}.
        /// </summary>
        public static string _Portal_ToAccessYourImagesPleaseEntereYourICodeAt0 {
            get {
                return ResourceManager.GetString("_Portal_ToAccessYourImagesPleaseEntereYourICodeAt0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To:.
        /// </summary>
        public static string _Portal_ToCol {
            get {
                return ResourceManager.GetString("_Portal_ToCol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To confirm your identity, please enter your Date of Birth..
        /// </summary>
        public static string _Portal_ToConfirmYourIdentityPleaseEnterYourDateOfBirth {
            get {
                return ResourceManager.GetString("_Portal_ToConfirmYourIdentityPleaseEnterYourDateOfBirth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To create your password, please {0}, and enter the verification code below.
        /// </summary>
        public static string _Portal_ToCreateYourPasswordPlease0AndEnterTheVerificationCodeBelow {
            get {
                return ResourceManager.GetString("_Portal_ToCreateYourPasswordPlease0AndEnterTheVerificationCodeBelow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To create your password, please enter this verification code at: {0}.
        /// </summary>
        public static string _Portal_ToCreateYourPasswordPleaseEnterThisVerificationCodeAt0 {
            get {
                return ResourceManager.GetString("_Portal_ToCreateYourPasswordPleaseEnterThisVerificationCodeAt0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To date should be greater than from date.
        /// </summary>
        public static string _Portal_ToDateShouldBeGreaterThanFromDate {
            get {
                return ResourceManager.GetString("_Portal_ToDateShouldBeGreaterThanFromDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        public static string _Portal_Today {
            get {
                return ResourceManager.GetString("_Portal_Today", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today and Tomorrow.
        /// </summary>
        public static string _Portal_TodayandTomorrow {
            get {
                return ResourceManager.GetString("_Portal_TodayandTomorrow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today and Yesterday.
        /// </summary>
        public static string _Portal_TodayandYesterday {
            get {
                return ResourceManager.GetString("_Portal_TodayandYesterday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today + '-' + Tomorrow.
        /// </summary>
        public static string _Portal_TodayBRTomorrow {
            get {
                return ResourceManager.GetString("_Portal_TodayBRTomorrow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today + '-' + Yesterday.
        /// </summary>
        public static string _Portal_TodayBRYesterday {
            get {
                return ResourceManager.GetString("_Portal_TodayBRYesterday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today + (+ or - Day).
        /// </summary>
        public static string _Portal_TodayplusminusDay {
            get {
                return ResourceManager.GetString("_Portal_TodayplusminusDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today + ', ' + Yesterday.
        /// </summary>
        public static string _Portal_TodayYesterday {
            get {
                return ResourceManager.GetString("_Portal_TodayYesterday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today, Yesterday, Tomorrow.
        /// </summary>
        public static string _Portal_TodayYesterdayTomorrow {
            get {
                return ResourceManager.GetString("_Portal_TodayYesterdayTomorrow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To ensure online orders are valid patient orders, please review and confirm designated staff authorized to submit orders on your behalf without your review..
        /// </summary>
        public static string _Portal_ToEnsureOnlineOrdersAreValidPleaseReviewAndConfirmDesignatedStaffAuthorizedToSubmitOrdersWithoutYourReview {
            get {
                return ResourceManager.GetString("_Portal_ToEnsureOnlineOrdersAreValidPleaseReviewAndConfirmDesignatedStaffAuthorizedToSubmitOrdersWithoutYourReview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To ensure your account stays secure, please reset your password..
        /// </summary>
        public static string _Portal_ToEnsureYourAccountStaysSecurePpleaseResetYourPassword {
            get {
                return ResourceManager.GetString("_Portal_ToEnsureYourAccountStaysSecurePpleaseResetYourPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To ensure your exam is not delayed or cancelled, please follow these prep instructions:.
        /// </summary>
        public static string _Portal_ToEnsureYourExamIsNotDelayedOrCancelledPleaseFollowThesePrepInstructionscolon {
            get {
                return ResourceManager.GetString("_Portal_ToEnsureYourExamIsNotDelayedOrCancelledPleaseFollowThesePrepInstructionscolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle Advance Search Options.
        /// </summary>
        public static string _Portal_ToggleAdvanceSearchOptions {
            get {
                return ResourceManager.GetString("_Portal_ToggleAdvanceSearchOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle AM-PM.
        /// </summary>
        public static string _Portal_ToggleAMPM {
            get {
                return ResourceManager.GetString("_Portal_ToggleAMPM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle Appointment Summary.
        /// </summary>
        public static string _Portal_ToggleAppointmentSummary {
            get {
                return ResourceManager.GetString("_Portal_ToggleAppointmentSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle Date and Time Screens.
        /// </summary>
        public static string _Portal_ToggleDateandTimeScreens {
            get {
                return ResourceManager.GetString("_Portal_ToggleDateandTimeScreens", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle dropdown.
        /// </summary>
        public static string _Portal_Toggledropdown {
            get {
                return ResourceManager.GetString("_Portal_Toggledropdown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle Navigation.
        /// </summary>
        public static string _Portal_ToggleNavigation {
            get {
                return ResourceManager.GetString("_Portal_ToggleNavigation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To keep your account secure you must inform the recipient of the password. After entering the password, communicate it only via a telephone call.  Include your name and phone number with the password in case they have questions..
        /// </summary>
        public static string _Portal_Tokeepyouraccountsecureyoumustinformtherecipientofthepassword {
            get {
                return ResourceManager.GetString("_Portal_Tokeepyouraccountsecureyoumustinformtherecipientofthepassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To migrate the account for this User ID, enter an email address that you have access to. You will use this email address to manage this account. All fields are required..
        /// </summary>
        public static string _Portal_ToMigrateTheAccountForThisUserIDEnterAnEmailAddressThatYouHaveAccessToYouWillUseThisEmailAddressToManageThisAccountAllFieldsAreRequired {
            get {
                return ResourceManager.GetString("_Portal_ToMigrateTheAccountForThisUserIDEnterAnEmailAddressThatYouHaveAccessToYouWillUseThisEmailAddressToManageThisAccountAllFieldsAreRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too many failed attempts. Quick approval has been disabled..
        /// </summary>
        public static string _Portal_TooManyFailedAttemptsQuickApprovalHasBeenDisabled {
            get {
                return ResourceManager.GetString("_Portal_TooManyFailedAttemptsQuickApprovalHasBeenDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To prevent poor performance, you cannot submit more than {0} &quot;Manual Expires&quot; our of your last 1000 records..
        /// </summary>
        public static string _Portal_TopreventPoorPerformanceYouCannotSubmitMoreThan0ManualExpiresPerHour {
            get {
                return ResourceManager.GetString("_Portal_TopreventPoorPerformanceYouCannotSubmitMoreThan0ManualExpiresPerHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To properly calculate your Bone Density Rate of Change: it is imperitive to select locations with the same machine configuration as your previous DEXA Exam.
        ///A suggested location has been selected. If you would like to choose a different location: select those highlighted in yellow..
        /// </summary>
        public static string _Portal_ToProperlyCalculateYourBoneDensityRateOfChangeItIsImpToSelectLocationsWithTheSameMachineConfigurationAsYourPreviousDEXAExamHasBeenSelectedIfYouWouldLikeToChooseADifferentLocationSelectHighLightedInYellow {
            get {
                return ResourceManager.GetString("_Portal_ToProperlyCalculateYourBoneDensityRateOfChangeItIsImpToSelectLocationsWithTheSameMachineConfigurationAsYourPreviousDEXAExamHasBeenSelectedIfYouWouldLikeToChooseADifferentLocationSelectHighLightedInYellow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To properly calculate your Bone Density Rate of Change: it is imperitive to select locations with the same machine configuration as your previous DEXA Exam.
        ///You have selected a location that does not match the machine config of your DEXA Exams. Matching locations are highlighted. Want to continue?.
        /// </summary>
        public static string _Portal_ToProperlyCalculateYourBoneDensityRateOfChangeItIsImpToSelectLocationsWithTheSameMachineConfigurationAsYourPreviousDEXAExamYouHaveSelectedALocationThatDoesNotMatchTheMachineConfigOfYourDEXAExamsMatchingLocationsAreHighLightedWantToContinue {
            get {
                return ResourceManager.GetString("_Portal_ToProperlyCalculateYourBoneDensityRateOfChangeItIsImpToSelectLocationsWithTheSameMachineConfigurationAsYourPreviousDEXAExamYouHaveSelectedALocationThatDoesNotMatchTheMachineConfigOfYourDEXAExamsMatchingLocationsAreHighLightedWantToContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To recover your User ID, please {0} and enter the verification code below.
        /// </summary>
        public static string _Portal_ToRecoverYourUserIDPlease0AndEnterTheVerificatioCodeBelow {
            get {
                return ResourceManager.GetString("_Portal_ToRecoverYourUserIDPlease0AndEnterTheVerificatioCodeBelow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To recover your User ID, please enter this verification code at: {0}.
        /// </summary>
        public static string _Portal_ToRecoverYourUserIDPleaseEnterThisVerificationCodeAt0 {
            get {
                return ResourceManager.GetString("_Portal_ToRecoverYourUserIDPleaseEnterThisVerificationCodeAt0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To reset your password, please{0} and enter the verification code below.
        /// </summary>
        public static string _Portal_ToResetYourPasswordPlease0AndEnterTheVerificationCodeBelow {
            get {
                return ResourceManager.GetString("_Portal_ToResetYourPasswordPlease0AndEnterTheVerificationCodeBelow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To reset your password, please enter this verification code, at : {0}.
        /// </summary>
        public static string _Portal_ToResetYourPasswordPleaseEnterThisVerificationCodeAt0 {
            get {
                return ResourceManager.GetString("_Portal_ToResetYourPasswordPleaseEnterThisVerificationCodeAt0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To review or modify this appointment please visit.
        /// </summary>
        public static string _Portal_Toreviewormodifythisappointmentpleasevisit {
            get {
                return ResourceManager.GetString("_Portal_Toreviewormodifythisappointmentpleasevisit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To review or modify this appointment please visit: {0} for {1}.
        /// </summary>
        public static string _Portal_Toreviewormodifythisappointmentpleasevisit0For1 {
            get {
                return ResourceManager.GetString("_Portal_Toreviewormodifythisappointmentpleasevisit0For1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To upgrade your account, please {0} and enter the verification code below.
        /// </summary>
        public static string _Portal_ToUpgradeYourAccountPlease0AndEnterTheVerificationCodeBelow {
            get {
                return ResourceManager.GetString("_Portal_ToUpgradeYourAccountPlease0AndEnterTheVerificationCodeBelow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To upgrade your account, please enter this verification code at : {0}.
        /// </summary>
        public static string _Portal_ToUpgradeYourAccountPleaseEnterThisVerificationCodeAt0 {
            get {
                return ResourceManager.GetString("_Portal_ToUpgradeYourAccountPleaseEnterThisVerificationCodeAt0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Training Material .
        /// </summary>
        public static string _Portal_Training_Material {
            get {
                return ResourceManager.GetString("_Portal_Training_Material", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Training Material already in use..
        /// </summary>
        public static string _Portal_TrainingMaterialAlreadyInUse {
            get {
                return ResourceManager.GetString("_Portal_TrainingMaterialAlreadyInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Training Material Configuration.
        /// </summary>
        public static string _Portal_TrainingMaterialConfiguration {
            get {
                return ResourceManager.GetString("_Portal_TrainingMaterialConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tutorial.
        /// </summary>
        public static string _Portal_Tutorial {
            get {
                return ResourceManager.GetString("_Portal_Tutorial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tutorial Code.
        /// </summary>
        public static string _Portal_Tutorial_Code {
            get {
                return ResourceManager.GetString("_Portal_Tutorial_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tutorials.
        /// </summary>
        public static string _Portal_Tutorials {
            get {
                return ResourceManager.GetString("_Portal_Tutorials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string _Portal_Type {
            get {
                return ResourceManager.GetString("_Portal_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type of Claim.
        /// </summary>
        public static string _Portal_TypeOfClaim {
            get {
                return ResourceManager.GetString("_Portal_TypeOfClaim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UCI.
        /// </summary>
        public static string _Portal_UCI {
            get {
                return ResourceManager.GetString("_Portal_UCI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UCI:{0}.
        /// </summary>
        public static string _Portal_UCICol0 {
            get {
                return ResourceManager.GetString("_Portal_UCICol0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UM Routine Review.
        /// </summary>
        public static string _Portal_UM_Routine_Review {
            get {
                return ResourceManager.GetString("_Portal_UM_Routine_Review", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UM Urgent Review.
        /// </summary>
        public static string _Portal_UM_Urgent_Review {
            get {
                return ResourceManager.GetString("_Portal_UM_Urgent_Review", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UM Opinion Letter.
        /// </summary>
        public static string _Portal_UMOpinionLetter {
            get {
                return ResourceManager.GetString("_Portal_UMOpinionLetter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UM Review.
        /// </summary>
        public static string _Portal_UMReview {
            get {
                return ResourceManager.GetString("_Portal_UMReview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UM Status.
        /// </summary>
        public static string _Portal_UMStatus {
            get {
                return ResourceManager.GetString("_Portal_UMStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UM Status:.
        /// </summary>
        public static string _Portal_UMStatusFilter {
            get {
                return ResourceManager.GetString("_Portal_UMStatusFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UM Tracking Number.
        /// </summary>
        public static string _Portal_UMTrackingNumber {
            get {
                return ResourceManager.GetString("_Portal_UMTrackingNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to access {0}.
        /// </summary>
        public static string _Portal_UnableToAccess0 {
            get {
                return ResourceManager.GetString("_Portal_UnableToAccess0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to expire the cache because there have been too many manual wxpires in the past hour..
        /// </summary>
        public static string _Portal_UnableToExpireTheCacheBecauseThereHaveBeenTooManyManualWxpiresInThePastHour {
            get {
                return ResourceManager.GetString("_Portal_UnableToExpireTheCacheBecauseThereHaveBeenTooManyManualWxpiresInThePastHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find account. Please try again later.
        /// </summary>
        public static string _Portal_UnableToFindAccountPleaseTryAgainLater {
            get {
                return ResourceManager.GetString("_Portal_UnableToFindAccountPleaseTryAgainLater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to get NDP pricing.
        /// </summary>
        public static string _Portal_UnableToGetNPDPricingCol0 {
            get {
                return ResourceManager.GetString("_Portal_UnableToGetNPDPricingCol0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to update to the current password.
        /// </summary>
        public static string _Portal_UnableToUpdateToTheCurrentPassword {
            get {
                return ResourceManager.GetString("_Portal_UnableToUpdateToTheCurrentPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to upload file {0}.
        /// </summary>
        public static string _Portal_UnableToUploadFile0 {
            get {
                return ResourceManager.GetString("_Portal_UnableToUploadFile0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized use strictly prohibited.
        /// </summary>
        public static string _Portal_Unauthorizedusestrictlyprohibited {
            get {
                return ResourceManager.GetString("_Portal_Unauthorizedusestrictlyprohibited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Understanding affiliations - why is my name or my colleague&apos;s name missing from the ordering provider column on the &quot;Patient Exams &amp; Results&quot; Table?.
        /// </summary>
        public static string _Portal_UnderstandingAffiliationsWhyIsMyNameOrMyColleaguesNameMmissingFromOrderingProviderColumnOnThePatientExamResultsTable {
            get {
                return ResourceManager.GetString("_Portal_UnderstandingAffiliationsWhyIsMyNameOrMyColleaguesNameMmissingFromOrderingProviderColumnOnThePatientExamResultsTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string _Portal_Unknown {
            get {
                return ResourceManager.GetString("_Portal_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unscheduled.
        /// </summary>
        public static string _Portal_Unscheduled {
            get {
                return ResourceManager.GetString("_Portal_Unscheduled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;p&gt;UNSECURE ADDRESS BELOW. PROCEED WITH CAUTION&lt;/p&gt;&lt;p&gt;{0}&lt;/p&gt;.
        /// </summary>
        public static string _Portal_UnsecureAddress {
            get {
                return ResourceManager.GetString("_Portal_UnsecureAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update.
        /// </summary>
        public static string _Portal_Update {
            get {
                return ResourceManager.GetString("_Portal_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updated.
        /// </summary>
        public static string _Portal_Updated {
            get {
                return ResourceManager.GetString("_Portal_Updated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload.
        /// </summary>
        public static string _Portal_Upload {
            get {
                return ResourceManager.GetString("_Portal_Upload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload Attachments.
        /// </summary>
        public static string _Portal_UploadAttachments {
            get {
                return ResourceManager.GetString("_Portal_UploadAttachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload clinical documents to attached with this order..
        /// </summary>
        public static string _Portal_UploadClinicalDocumentsToAttachedWithThisOrder {
            get {
                return ResourceManager.GetString("_Portal_UploadClinicalDocumentsToAttachedWithThisOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload documents to attach to this order..
        /// </summary>
        public static string _Portal_UploadDocumentsToAttachToThisOrder {
            get {
                return ResourceManager.GetString("_Portal_UploadDocumentsToAttachToThisOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URL: {0}.
        /// </summary>
        public static string _Portal_URL0 {
            get {
                return ResourceManager.GetString("_Portal_URL0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use FireFox or Internet Explorer, The Chrome browser will not currently load the MIM Viewer..
        /// </summary>
        public static string _Portal_UseFireFoxOrInternetExplorerTheChromeBrowserWillNotCurrentlyLoadTheMIMViewer {
            get {
                return ResourceManager.GetString("_Portal_UseFireFoxOrInternetExplorerTheChromeBrowserWillNotCurrentlyLoadTheMIMViewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use my insurance.
        /// </summary>
        public static string _Portal_UseMyInsurance {
            get {
                return ResourceManager.GetString("_Portal_UseMyInsurance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use patient insurance.
        /// </summary>
        public static string _Portal_UsePatientInsurance {
            get {
                return ResourceManager.GetString("_Portal_UsePatientInsurance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User account has been updated successfully.
        /// </summary>
        public static string _Portal_UserAccountHasBeenUpdatedSuccessfully {
            get {
                return ResourceManager.GetString("_Portal_UserAccountHasBeenUpdatedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Credentials.
        /// </summary>
        public static string _Portal_UserCredentials {
            get {
                return ResourceManager.GetString("_Portal_UserCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Details.
        /// </summary>
        public static string _Portal_UserDetails {
            get {
                return ResourceManager.GetString("_Portal_UserDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Details must be Saved before the account status can be modified.
        /// </summary>
        public static string _Portal_UserDetailsMustBeSavedBeforeTheAccountStatusCanBeModified {
            get {
                return ResourceManager.GetString("_Portal_UserDetailsMustBeSavedBeforeTheAccountStatusCanBeModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID.
        /// </summary>
        public static string _Portal_UserID {
            get {
                return ResourceManager.GetString("_Portal_UserID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID {0} - Accession ID {1} - CCDA Document message sent to {2}:{3}.
        /// </summary>
        public static string _Portal_UserID0AccessionID1CCDADocumentMessageSentTo23 {
            get {
                return ResourceManager.GetString("_Portal_UserID0AccessionID1CCDADocumentMessageSentTo23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID {0} - Accession ID {1} - Failed to send message to {2}:{3}.
        /// </summary>
        public static string _Portal_UserID0AccessionID1FailedToSendMessageTo23 {
            get {
                return ResourceManager.GetString("_Portal_UserID0AccessionID1FailedToSendMessageTo23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID {0} requested to CCDA document for CALVERO {1} -{2}.
        /// </summary>
        public static string _Portal_UserID0RequestedToCCDADocumentForCALVERO12 {
            get {
                return ResourceManager.GetString("_Portal_UserID0RequestedToCCDADocumentForCALVERO12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID {0} requested to send {1}.
        /// </summary>
        public static string _Portal_UserID0RequestedToSendAccessionID1 {
            get {
                return ResourceManager.GetString("_Portal_UserID0RequestedToSendAccessionID1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID {0} requesting to download CCDA document for accession ID {1}.
        /// </summary>
        public static string _Portal_UserID0RequestingToDownloadCCDADocumentForAccessionID1 {
            get {
                return ResourceManager.GetString("_Portal_UserID0RequestingToDownloadCCDADocumentForAccessionID1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID {0} requesting to download GFE document for order {1}.
        /// </summary>
        public static string _Portal_UserID0RequestingToDownloadGFEDocumentForOrder1 {
            get {
                return ResourceManager.GetString("_Portal_UserID0RequestingToDownloadGFEDocumentForOrder1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID {0} requesting to download Lay Letter document for order {1}.
        /// </summary>
        public static string _Portal_UserID0RequestingToDownloadLayLetterDocumentForOrder1 {
            get {
                return ResourceManager.GetString("_Portal_UserID0RequestingToDownloadLayLetterDocumentForOrder1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID {0} requesting to view GFE document for order {1}.
        /// </summary>
        public static string _Portal_UserID0RequestingToViewGFEDocumentForOrder1 {
            get {
                return ResourceManager.GetString("_Portal_UserID0RequestingToViewGFEDocumentForOrder1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID {0} requesting to view Lay Letter document for order {1}.
        /// </summary>
        public static string _Portal_UserID0RequestingToViewLayLetterDocumentForOrder1 {
            get {
                return ResourceManager.GetString("_Portal_UserID0RequestingToViewLayLetterDocumentForOrder1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID active.
        /// </summary>
        public static string _Portal_UserIDActive {
            get {
                return ResourceManager.GetString("_Portal_UserIDActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID contains an invalid character. Valid characters are: alphanumeric.
        /// </summary>
        public static string _Portal_UserIDContainsAnInvalidCharacterValidCharactersAreAlphanumberic {
            get {
                return ResourceManager.GetString("_Portal_UserIDContainsAnInvalidCharacterValidCharactersAreAlphanumberic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Identity {0}.
        /// </summary>
        public static string _Portal_UserIdentity0 {
            get {
                return ResourceManager.GetString("_Portal_UserIdentity0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID is available.
        /// </summary>
        public static string _Portal_UserIDIsAvailable {
            get {
                return ResourceManager.GetString("_Portal_UserIDIsAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID is cannot contain &apos;{0}&apos;.
        /// </summary>
        public static string _Portal_UserIDIsCannotContain0 {
            get {
                return ResourceManager.GetString("_Portal_UserIDIsCannotContain0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID is cannot contain any spaces.
        /// </summary>
        public static string _Portal_UserIDIsCannotContainAnySpaces {
            get {
                return ResourceManager.GetString("_Portal_UserIDIsCannotContainAnySpaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID is not available.
        /// </summary>
        public static string _Portal_UserIDIsNotAvailable {
            get {
                return ResourceManager.GetString("_Portal_UserIDIsNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID is not available. Please try again.
        /// </summary>
        public static string _Portal_UserIDIsNotAvailablePleaseTryAgain {
            get {
                return ResourceManager.GetString("_Portal_UserIDIsNotAvailablePleaseTryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID or Password does not match.
        /// </summary>
        public static string _Portal_UserIDorPasswordDoesNotMatch {
            get {
                return ResourceManager.GetString("_Portal_UserIDorPasswordDoesNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID requested to CCDA document for Access {0} -{1}.
        /// </summary>
        public static string _Portal_UserIDRequestedToCCDADocumentForAccess1 {
            get {
                return ResourceManager.GetString("_Portal_UserIDRequestedToCCDADocumentForAccess1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User ID was {0}.
        /// </summary>
        public static string _Portal_UserIDWas0 {
            get {
                return ResourceManager.GetString("_Portal_UserIDWas0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User IP: {0}.
        /// </summary>
        public static string _Portal_UserIP {
            get {
                return ResourceManager.GetString("_Portal_UserIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Message.
        /// </summary>
        public static string _Portal_UserMessage {
            get {
                return ResourceManager.GetString("_Portal_UserMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Messages.
        /// </summary>
        public static string _Portal_UserMessages {
            get {
                return ResourceManager.GetString("_Portal_UserMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Mgt.
        /// </summary>
        public static string _Portal_UserMgt {
            get {
                return ResourceManager.GetString("_Portal_UserMgt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Name.
        /// </summary>
        public static string _Portal_UserName {
            get {
                return ResourceManager.GetString("_Portal_UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Username:{0}.
        /// </summary>
        public static string _Portal_UsernameCol0 {
            get {
                return ResourceManager.GetString("_Portal_UsernameCol0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Verification.
        /// </summary>
        public static string _Portal_UserVerification {
            get {
                return ResourceManager.GetString("_Portal_UserVerification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use the {0} message feature to send a message with protected health information..
        /// </summary>
        public static string _Portal_UseThe0MessageFeatureToSendAMessageWithProtectedHealthInformation {
            get {
                return ResourceManager.GetString("_Portal_UseThe0MessageFeatureToSendAMessageWithProtectedHealthInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use the existing exam - Continue to make an Appointment for the existing exam.
        /// </summary>
        public static string _Portal_UseTheExistingExamContinueToMakeAnAppointmentForTheExistingExam {
            get {
                return ResourceManager.GetString("_Portal_UseTheExistingExamContinueToMakeAnAppointmentForTheExistingExam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use the existing exam - Review to make an Appointment for the existing exam.
        /// </summary>
        public static string _Portal_UseTheExistingExamReviewToMakeAnAppointmentForTheExistingExam {
            get {
                return ResourceManager.GetString("_Portal_UseTheExistingExamReviewToMakeAnAppointmentForTheExistingExam", resourceCulture);
            }
        }
    }
}
