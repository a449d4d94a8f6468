namespace Localization {
    using System;
    
    
    public partial class Lang {
        /// <summary>
        ///   looks up a localized string similar to Are you patient at one of our imaging centers?.
        /// </summary>
        public static string _Portal_Areyoupatientatoneofourimagingcenters {
            get {
                return ResourceManager.GetString("_Portal_Areyoupatientatoneofourimagingcenters", resourceCulture);
            }
        }

        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to send this reply via unsecure email? (Please ensure no PHI is included in your response).
        /// </summary>
        public static string _Portal_AreYouSureWantToSendThisReplyViaUnsecureEmailPleaseEnsureNoPHIIsIncludedInYourResponse {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureWantToSendThisReplyViaUnsecureEmailPleaseEnsureNoPHIIsIncludedInYo" +
                        "urResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you don&apos;t want to reschedule?.
        /// </summary>
        public static string _Portal_Areyousureyoudontwanttoreschedule {
            get {
                return ResourceManager.GetString("_Portal_Areyousureyoudontwanttoreschedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to approve this appointment?.
        /// </summary>
        public static string _Portal_AreYouSureYouWantToApproveThisAppointment {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWantToApproveThisAppointment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to cancel?.
        /// </summary>
        public static string _Portal_Areyousureyouwanttocancel {
            get {
                return ResourceManager.GetString("_Portal_Areyousureyouwanttocancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to cancel this appointment?.
        /// </summary>
        public static string _Portal_AreYouSureYouWantToCancelThisAppointmentqmark {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWantToCancelThisAppointmentqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to cancel this order?.
        /// </summary>
        public static string _Portal_AreYouSureYouWantToCancelThisOrder {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWantToCancelThisOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to delete the selected message?.
        /// </summary>
        public static string _Portal_AreYouSureYouWantToDeleteTheSelectedMessage {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWantToDeleteTheSelectedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to delete the selected training material?.
        /// </summary>
        public static string _Portal_AreYouSureYouWantToDeleteTheSelectedTrainingMaterial {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWantToDeleteTheSelectedTrainingMaterial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to delete this appointment?.
        /// </summary>
        public static string _Portal_AreYouSureYouWantToDeleteThisAppointment {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWantToDeleteThisAppointment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to delete this authorized user.
        /// </summary>
        public static string _Portal_AreyousureyouwanttodeletethisAuthorizedUserqmark {
            get {
                return ResourceManager.GetString("_Portal_AreyousureyouwanttodeletethisAuthorizedUserqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to delete this tab question?.
        /// </summary>
        public static string _Portal_AreYouSureYouWantToDeleteThisTabQuestion {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWantToDeleteThisTabQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to expire this message?.
        /// </summary>
        public static string _Portal_AreYouSureYouWantToExpireThisMessage {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWantToExpireThisMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to inactivate this authorized user?.
        /// </summary>
        public static string _Portal_AreYouSureYouWantToInactivateThisAuthorizedUser {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWantToInactivateThisAuthorizedUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to remove this exam?.
        /// </summary>
        public static string _Portal_AreYouSureYouWantToRemoveThisExamqmark {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWantToRemoveThisExamqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to reschedule this appointment?.
        /// </summary>
        public static string _Portal_AreYouSureYouWantToRescheduleThisAppointmentqmark {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWantToRescheduleThisAppointmentqmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to reset failed login count?.
        /// </summary>
        public static string _Portal_AreyouSureYouWantToResetfailedlogincount {
            get {
                return ResourceManager.GetString("_Portal_AreyouSureYouWantToResetfailedlogincount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to reset this account?.
        /// </summary>
        public static string _Portal_AreyouSureYouWantToResetThisAccount {
            get {
                return ResourceManager.GetString("_Portal_AreyouSureYouWantToResetThisAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to restore this tab to the system settings?.
        /// </summary>
        public static string _Portal_AreYouSureYouWantToRestoreThisTabTheSystemSettingsQuestion {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWantToRestoreThisTabTheSystemSettingsQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Are you sure you want to restore this tab to its system default settings?.
        /// </summary>
        public static string _Portal_AreYouSureYouWwantToRestoreThisTabToItsSystemDefaultSettingsQuestion {
            get {
                return ResourceManager.GetString("_Portal_AreYouSureYouWwantToRestoreThisTabToItsSystemDefaultSettingsQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Arrive early to complete check-in paperwork.
        /// </summary>
        public static string _Portal_ArriveEarlyToCompleteCheckinPaperwork {
            get {
                return ResourceManager.GetString("_Portal_ArriveEarlyToCompleteCheckinPaperwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Previous.
        /// </summary>
        public static string _Portal_ArrowNext {
            get {
                return ResourceManager.GetString("_Portal_ArrowNext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Next.
        /// </summary>
        public static string _Portal_ArrowPrev {
            get {
                return ResourceManager.GetString("_Portal_ArrowPrev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Ascending.
        /// </summary>
        public static string _Portal_Ascending {
            get {
                return ResourceManager.GetString("_Portal_Ascending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to as created.
        /// </summary>
        public static string _Portal_AsCreated {
            get {
                return ResourceManager.GetString("_Portal_AsCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to At least one of the answers doesn&apos;t match.
        /// </summary>
        public static string _Portal_AtLeastOneOfTheAnswersDoesntMatch {
            get {
                return ResourceManager.GetString("_Portal_AtLeastOneOfTheAnswersDoesntMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Attach additional notes to this order.
        /// </summary>
        public static string _Portal_AttachAdditionalNotesToThisOrder {
            get {
                return ResourceManager.GetString("_Portal_AttachAdditionalNotesToThisOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Attach Documents.
        /// </summary>
        public static string _Portal_AttachDocuments {
            get {
                return ResourceManager.GetString("_Portal_AttachDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Attachment.
        /// </summary>
        public static string _Portal_Attachment {
            get {
                return ResourceManager.GetString("_Portal_Attachment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Attachment image.
        /// </summary>
        public static string _Portal_AttachmentImage {
            get {
                return ResourceManager.GetString("_Portal_AttachmentImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Attachments: .
        /// </summary>
        public static string _Portal_Attachments {
            get {
                return ResourceManager.GetString("_Portal_Attachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Audit details.
        /// </summary>
        public static string _Portal_AuditDetails {
            get {
                return ResourceManager.GetString("_Portal_AuditDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorization.
        /// </summary>
        public static string _Portal_Authorization {
            get {
                return ResourceManager.GetString("_Portal_Authorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorization Date:.
        /// </summary>
        public static string _Portal_AuthorizationDate {
            get {
                return ResourceManager.GetString("_Portal_AuthorizationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorization Not Required.
        /// </summary>
        public static string _Portal_AuthorizationNotRequired {
            get {
                return ResourceManager.GetString("_Portal_AuthorizationNotRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorization not required for this CPT.
        /// </summary>
        public static string _Portal_AuthorizationNotRequiredForThisCPT {
            get {
                return ResourceManager.GetString("_Portal_AuthorizationNotRequiredForThisCPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorization Number.
        /// </summary>
        public static string _Portal_AuthorizationNumber {
            get {
                return ResourceManager.GetString("_Portal_AuthorizationNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorization Numbers.
        /// </summary>
        public static string _Portal_AuthorizationNumbers {
            get {
                return ResourceManager.GetString("_Portal_AuthorizationNumbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorization.
        /// </summary>
        public static string _Portal_AuthorizationPageTitle {
            get {
                return ResourceManager.GetString("_Portal_AuthorizationPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorized.
        /// </summary>
        public static string _Portal_Authorized {
            get {
                return ResourceManager.GetString("_Portal_Authorized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorized Access.
        /// </summary>
        public static string _Portal_AuthorizedAccess {
            get {
                return ResourceManager.GetString("_Portal_AuthorizedAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorized Access.
        /// </summary>
        public static string _Portal_AuthorizedAccessPageTitle {
            get {
                return ResourceManager.GetString("_Portal_AuthorizedAccessPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorize designated staff to submit orders without my review.
        /// </summary>
        public static string _Portal_AuthorizeDesignatedStaffToSubmitOrdersWithoutMyReview {
            get {
                return ResourceManager.GetString("_Portal_AuthorizeDesignatedStaffToSubmitOrdersWithoutMyReview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorized To Order.
        /// </summary>
        public static string _Portal_AuthorizedToOrder {
            get {
                return ResourceManager.GetString("_Portal_AuthorizedToOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorized to order and schedule for selected locations.
        /// </summary>
        public static string _Portal_AuthorizedToOrderAndScheduleForSelectedLocations {
            get {
                return ResourceManager.GetString("_Portal_AuthorizedToOrderAndScheduleForSelectedLocations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorized Users.
        /// </summary>
        public static string _Portal_AuthorizedUsers {
            get {
                return ResourceManager.GetString("_Portal_AuthorizedUsers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorized users of this account.
        /// </summary>
        public static string _Portal_Authorizedusersofthisaccount {
            get {
                return ResourceManager.GetString("_Portal_Authorizedusersofthisaccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Authorizing Address.
        /// </summary>
        public static string _Portal_AuthorizingAddress {
            get {
                return ResourceManager.GetString("_Portal_AuthorizingAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Auto Refresh.
        /// </summary>
        public static string _Portal_AutoRefresh {
            get {
                return ResourceManager.GetString("_Portal_AutoRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Back.
        /// </summary>
        public static string _Portal_Back {
            get {
                return ResourceManager.GetString("_Portal_Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Based on selected insurance this exam requires a review..
        /// </summary>
        public static string _Portal_Basedonselectedinsurancethisexamrequiresareview0 {
            get {
                return ResourceManager.GetString("_Portal_Basedonselectedinsurancethisexamrequiresareview0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Before you can use the full viewer you must download and install the viewer software on a Windows-based PC..
        /// </summary>
        public static string _Portal_BeforeYouCanUseTheFullViewerYouMustDownloadAndInstallTheViewerSoftwareOnAWindowsbasedPC {
            get {
                return ResourceManager.GetString("_Portal_BeforeYouCanUseTheFullViewerYouMustDownloadAndInstallTheViewerSoftwareOnAWindo" +
                        "wsbasedPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Billing Code.
        /// </summary>
        public static string _Portal_BillingCode {
            get {
                return ResourceManager.GetString("_Portal_BillingCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Birth Date.
        /// </summary>
        public static string _Portal_BirthDate {
            get {
                return ResourceManager.GetString("_Portal_BirthDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Birth Date: .
        /// </summary>
        public static string _Portal_BirthDateCol0 {
            get {
                return ResourceManager.GetString("_Portal_BirthDateCol0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Browse.
        /// </summary>
        public static string _Portal_Browse {
            get {
                return ResourceManager.GetString("_Portal_Browse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Browsers image.
        /// </summary>
        public static string _Portal_BrowsersImage {
            get {
                return ResourceManager.GetString("_Portal_BrowsersImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Button.
        /// </summary>
        public static string _Portal_Button {
            get {
                return ResourceManager.GetString("_Portal_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to By Email.
        /// </summary>
        public static string _Portal_ByEmail {
            get {
                return ResourceManager.GetString("_Portal_ByEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to By Exam Type.
        /// </summary>
        public static string _Portal_ByExamType {
            get {
                return ResourceManager.GetString("_Portal_ByExamType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to By Ordering Provider.
        /// </summary>
        public static string _Portal_ByOrderingProvider {
            get {
                return ResourceManager.GetString("_Portal_ByOrderingProvider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to By Phone.
        /// </summary>
        public static string _Portal_ByPhone {
            get {
                return ResourceManager.GetString("_Portal_ByPhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to By Status.
        /// </summary>
        public static string _Portal_ByStatus {
            get {
                return ResourceManager.GetString("_Portal_ByStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to By Timeframe.
        /// </summary>
        public static string _Portal_ByTimeframe {
            get {
                return ResourceManager.GetString("_Portal_ByTimeframe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Calendar.
        /// </summary>
        public static string _Portal_Calendar {
            get {
                return ResourceManager.GetString("_Portal_Calendar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Call Back Number.
        /// </summary>
        public static string _Portal_CallBackNumber {
            get {
                return ResourceManager.GetString("_Portal_CallBackNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Call Center Hours.
        /// </summary>
        public static string _Portal_CallCenterHours {
            get {
                return ResourceManager.GetString("_Portal_CallCenterHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Call our helpdesk to assist with password resets only.
        /// </summary>
        public static string _Portal_CallOurHelpDeskToAssistWithPasswordResetsOnly {
            get {
                return ResourceManager.GetString("_Portal_CallOurHelpDeskToAssistWithPasswordResetsOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Cancel.
        /// </summary>
        public static string _Portal_Cancel {
            get {
                return ResourceManager.GetString("_Portal_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Cancel Appointment.
        /// </summary>
        public static string _Portal_CancelAppointment {
            get {
                return ResourceManager.GetString("_Portal_CancelAppointment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Cancel Order.
        /// </summary>
        public static string _Portal_CancelOrder {
            get {
                return ResourceManager.GetString("_Portal_CancelOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Cancel selection image.
        /// </summary>
        public static string _Portal_CancelSelectionImage {
            get {
                return ResourceManager.GetString("_Portal_CancelSelectionImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Can&apos;t reuse one or more of the user&apos;s last {0} passwords..
        /// </summary>
        public static string _Portal_CannotReuseOneOfTheUsersLast0Passwords {
            get {
                return ResourceManager.GetString("_Portal_CannotReuseOneOfTheUsersLast0Passwords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Can&apos;t access your account?.
        /// </summary>
        public static string _Portal_Cantaccessyouraccount {
            get {
                return ResourceManager.GetString("_Portal_Cantaccessyouraccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Can&apos;t find a match.
        /// </summary>
        public static string _Portal_CantFindAMatch {
            get {
                return ResourceManager.GetString("_Portal_CantFindAMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Can&apos;t find what you&apos;re looking for? Contact the Web team and tell us through your comments on a specific page or use the feedback button on the lower right corner of your window. Your comments.
        /// </summary>
        public static string _Portal_CantFindWhatYouAreLookingForContactTheWebTeamAnd0 {
            get {
                return ResourceManager.GetString("_Portal_CantFindWhatYouAreLookingForContactTheWebTeamAnd0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Can&apos;t find what you&apos;re looking for? Contact us to receive technical assistance with using the portal. Your comments are appreciated..
        /// </summary>
        public static string _Portal_CantFindWhatYouAreLookingForContactUsToReceiveTechnicalAssistanceWithUsingThePortal {
            get {
                return ResourceManager.GetString("_Portal_CantFindWhatYouAreLookingForContactUsToReceiveTechnicalAssistanceWithUsingThePor" +
                        "tal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Can&apos;t find what you&apos;re looking for? Try our search or contact the Web team and tell us through your comments on a specific page or use the feedback button on the lower right corner of your window. Your comments ar.
        /// </summary>
        public static string _Portal_CantFindWhatYouAreLookingForTrySearchOrContactTheWebTeamAnd0 {
            get {
                return ResourceManager.GetString("_Portal_CantFindWhatYouAreLookingForTrySearchOrContactTheWebTeamAnd0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Carrier.
        /// </summary>
        public static string _Portal_Carrier {
            get {
                return ResourceManager.GetString("_Portal_Carrier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Carrier code.
        /// </summary>
        public static string _Portal_CarrierCode1 {
            get {
                return ResourceManager.GetString("_Portal_CarrierCode1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Carrier: .
        /// </summary>
        public static string _Portal_CarrierName {
            get {
                return ResourceManager.GetString("_Portal_CarrierName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Category.
        /// </summary>
        public static string _Portal_Category {
            get {
                return ResourceManager.GetString("_Portal_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to CCDA.
        /// </summary>
        public static string _Portal_CCDA {
            get {
                return ResourceManager.GetString("_Portal_CCDA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to CCDA Document.
        /// </summary>
        public static string _Portal_CCDADocument {
            get {
                return ResourceManager.GetString("_Portal_CCDADocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to CCDA Document for {0}.
        /// </summary>
        public static string _Portal_CCDADocumentFor0 {
            get {
                return ResourceManager.GetString("_Portal_CCDADocumentFor0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to CCDA has been successfully downloaded..
        /// </summary>
        public static string _Portal_CCDAhasbeensuccessfullydownload {
            get {
                return ResourceManager.GetString("_Portal_CCDAhasbeensuccessfullydownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to CCd Ordering Provider&apos;s Last Name.
        /// </summary>
        public static string _Portal_CCdOrderingProvidersLastName {
            get {
                return ResourceManager.GetString("_Portal_CCdOrderingProvidersLastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to CCd Provider.
        /// </summary>
        public static string _Portal_CCdProvider {
            get {
                return ResourceManager.GetString("_Portal_CCdProvider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to CCd Providers.
        /// </summary>
        public static string _Portal_CCdProviders {
            get {
                return ResourceManager.GetString("_Portal_CCdProviders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to CDS Score.
        /// </summary>
        public static string _Portal_CDSScore {
            get {
                return ResourceManager.GetString("_Portal_CDSScore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to CDS Score: .
        /// </summary>
        public static string _Portal_CDSScoreCol0 {
            get {
                return ResourceManager.GetString("_Portal_CDSScoreCol0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to CDS Score/Recommendation.
        /// </summary>
        public static string _Portal_CDSScoreRecommendation {
            get {
                return ResourceManager.GetString("_Portal_CDSScoreRecommendation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Cell Number.
        /// </summary>
        public static string _Portal_CellNumber {
            get {
                return ResourceManager.GetString("_Portal_CellNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Change.
        /// </summary>
        public static string _Portal_Change {
            get {
                return ResourceManager.GetString("_Portal_Change", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Change Viewer.
        /// </summary>
        public static string _Portal_ChangeViewer {
            get {
                return ResourceManager.GetString("_Portal_ChangeViewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Change your filter settings by selecting another atatus tab, clearing the patient name,  expanding the timeframe, or selecting either ALL or ANY of your related patient studies..
        /// </summary>
        public static string _Portal_ChangeYourFilterSettingsBySelectingAnotherAtatusTab0ClearingThePatientNameExpandingTheTimeframe {
            get {
                return ResourceManager.GetString("_Portal_ChangeYourFilterSettingsBySelectingAnotherAtatusTab0ClearingThePatientNameExpand" +
                        "ingTheTimeframe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Check box.
        /// </summary>
        public static string _Portal_CheckBox {
            get {
                return ResourceManager.GetString("_Portal_CheckBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Checked.
        /// </summary>
        public static string _Portal_Checked {
            get {
                return ResourceManager.GetString("_Portal_Checked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Check your email.
        /// </summary>
        public static string _Portal_CheckYourEmail {
            get {
                return ResourceManager.GetString("_Portal_CheckYourEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Choose File.
        /// </summary>
        public static string _Portal_ChooseFile {
            get {
                return ResourceManager.GetString("_Portal_ChooseFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Choose from the patient&apos;s active insurance policies on file.
        /// </summary>
        public static string _Portal_ChooseFromThePatientsActiveInsurancePoliciesOnFile {
            get {
                return ResourceManager.GetString("_Portal_ChooseFromThePatientsActiveInsurancePoliciesOnFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Choose from your active insurance policies on file.
        /// </summary>
        public static string _Portal_Choosefromyouractiveinsurancepoliciesonfile {
            get {
                return ResourceManager.GetString("_Portal_Choosefromyouractiveinsurancepoliciesonfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Choose the date, location and time for the exam.
        /// </summary>
        public static string _Portal_Choosethedatelocationandtimefortheexam {
            get {
                return ResourceManager.GetString("_Portal_Choosethedatelocationandtimefortheexam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Choose Your Own Question.
        /// </summary>
        public static string _Portal_ChooseYourOwnQuestion {
            get {
                return ResourceManager.GetString("_Portal_ChooseYourOwnQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Citrix Receiver image.
        /// </summary>
        public static string _Portal_CitrixReceiverImage {
            get {
                return ResourceManager.GetString("_Portal_CitrixReceiverImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to City.
        /// </summary>
        public static string _Portal_City {
            get {
                return ResourceManager.GetString("_Portal_City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to City, State: {0} {1}.
        /// </summary>
        public static string _Portal_CityStateCol01 {
            get {
                return ResourceManager.GetString("_Portal_CityStateCol01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Claim Number.
        /// </summary>
        public static string _Portal_ClaimNumber {
            get {
                return ResourceManager.GetString("_Portal_ClaimNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Clear.
        /// </summary>
        public static string _Portal_Clear {
            get {
                return ResourceManager.GetString("_Portal_Clear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Clear results.
        /// </summary>
        public static string _Portal_ClearResults {
            get {
                return ResourceManager.GetString("_Portal_ClearResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Clear the picker.
        /// </summary>
        public static string _Portal_Clearthepicker {
            get {
                return ResourceManager.GetString("_Portal_Clearthepicker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Click continue when you receive Cannot Verify Server Identity popup..
        /// </summary>
        public static string _Portal_ClickContinueWhenYouReceiveCannotVerifyServerIdentityPopup {
            get {
                return ResourceManager.GetString("_Portal_ClickContinueWhenYouReceiveCannotVerifyServerIdentityPopup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Click here.
        /// </summary>
        public static string _Portal_ClickHere {
            get {
                return ResourceManager.GetString("_Portal_ClickHere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Click OK on the Web Viewer usage agreement..
        /// </summary>
        public static string _Portal_ClickOKOnTheWebViewerUsageAgreement {
            get {
                return ResourceManager.GetString("_Portal_ClickOKOnTheWebViewerUsageAgreement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Click OK when you receive The page at &quot;http://localhost:52636 says: Diagnostics Page: Cookie=0, Silverlight=True, Timezone:GMT -5:0.0 popup..
        /// </summary>
        public static string _Portal_ClickOKWhenYouReceiveTheDiagnosticsPagePopup {
            get {
                return ResourceManager.GetString("_Portal_ClickOKWhenYouReceiveTheDiagnosticsPagePopup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Click on a thumbnail in the series you want to view..
        /// </summary>
        public static string _Portal_ClickOnAThumbnailInTheSeriesYouWantToView {
            get {
                return ResourceManager.GetString("_Portal_ClickOnAThumbnailInTheSeriesYouWantToView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Click on the MIM logo to the left of the patient name after conducting a search or viewing your home page..
        /// </summary>
        public static string _Portal_ClickOnTheMIMLogoToTheLeftOfThePatientNameAfterConductingASearchOrViewingYourHomePage {
            get {
                return ResourceManager.GetString("_Portal_ClickOnTheMIMLogoToTheLeftOfThePatientNameAfterConductingASearchOrViewingYourH" +
                        "omePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Clinical Documents.
        /// </summary>
        public static string _Portal_ClinicalDocuments {
            get {
                return ResourceManager.GetString("_Portal_ClinicalDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Clinical Documents Provided.
        /// </summary>
        public static string _Portal_ClinicalDocumentsProvided {
            get {
                return ResourceManager.GetString("_Portal_ClinicalDocumentsProvided", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Clinical Indication; {0}; ICD.
        /// </summary>
        public static string _Portal_ClinicalIndication0_ICD {
            get {
                return ResourceManager.GetString("_Portal_ClinicalIndication0_ICD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Clinical Indications containing.
        /// </summary>
        public static string _Portal_ClinicalIndicationsContaining {
            get {
                return ResourceManager.GetString("_Portal_ClinicalIndicationsContaining", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Clinical Notes Needed.
        /// </summary>
        public static string _Portal_ClinicalNotesNeeded {
            get {
                return ResourceManager.GetString("_Portal_ClinicalNotesNeeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Close.
        /// </summary>
        public static string _Portal_Close {
            get {
                return ResourceManager.GetString("_Portal_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Closed.
        /// </summary>
        public static string _Portal_Closed {
            get {
                return ResourceManager.GetString("_Portal_Closed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Closed Retrieval Request.
        /// </summary>
        public static string _Portal_ClosedImageRetrievalRequest {
            get {
                return ResourceManager.GetString("_Portal_ClosedImageRetrievalRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Closed Messages.
        /// </summary>
        public static string _Portal_ClosedMessages {
            get {
                return ResourceManager.GetString("_Portal_ClosedMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Code.
        /// </summary>
        public static string _Portal_Code {
            get {
                return ResourceManager.GetString("_Portal_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Code: .
        /// </summary>
        public static string _Portal_CodeCol0 {
            get {
                return ResourceManager.GetString("_Portal_CodeCol0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Codes are valid for 2 hours. Submit another request if the verification code has expired..
        /// </summary>
        public static string _Portal_CodesAreValidFor2HoursSubmitAnotherRequestIfTheVerificationCodeHasExpired {
            get {
                return ResourceManager.GetString("_Portal_CodesAreValidFor2HoursSubmitAnotherRequestIfTheVerificationCodeHasExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Come prepared for your appointment.
        /// </summary>
        public static string _Portal_ComePreparedForYourAppointment {
            get {
                return ResourceManager.GetString("_Portal_ComePreparedForYourAppointment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Comments.
        /// </summary>
        public static string _Portal_Comments {
            get {
                return ResourceManager.GetString("_Portal_Comments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Comments:.
        /// </summary>
        public static string _Portal_CommentsCol {
            get {
                return ResourceManager.GetString("_Portal_CommentsCol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Comments (max = 200 characters).
        /// </summary>
        public static string _Portal_CommentsMax200Characters {
            get {
                return ResourceManager.GetString("_Portal_CommentsMax200Characters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Completed.
        /// </summary>
        public static string _Portal_Completed {
            get {
                return ResourceManager.GetString("_Portal_Completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to compName0.
        /// </summary>
        public static string _Portal_compName0 {
            get {
                return ResourceManager.GetString("_Portal_compName0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Computer name: {0}.
        /// </summary>
        public static string _Portal_ComputerName0 {
            get {
                return ResourceManager.GetString("_Portal_ComputerName0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Confirm.
        /// </summary>
        public static string _Portal_Confirm {
            get {
                return ResourceManager.GetString("_Portal_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Confirmation.
        /// </summary>
        public static string _Portal_Confirmation {
            get {
                return ResourceManager.GetString("_Portal_Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Confirmation e-mail sent ({0}).
        /// </summary>
        public static string _Portal_ConfirmationEmailSent {
            get {
                return ResourceManager.GetString("_Portal_ConfirmationEmailSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Confirmation Number:{0}.
        /// </summary>
        public static string _Portal_ConfirmationNumbercolon0 {
            get {
                return ResourceManager.GetString("_Portal_ConfirmationNumbercolon0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Confirmation Required.
        /// </summary>
        public static string _Portal_ConfirmationRequired {
            get {
                return ResourceManager.GetString("_Portal_ConfirmationRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Confirmation RALBETO Sent ({0}).
        /// </summary>
        public static string _Portal_ConfirmationRALBETOSent {
            get {
                return ResourceManager.GetString("_Portal_ConfirmationRALBETOSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Confirm designated staff authorized to submit orders with out your review.
        /// </summary>
        public static string _Portal_ConfirmDesignatedStaffAuthorizedToSubmitOrdersWithOutYourReview {
            get {
                return ResourceManager.GetString("_Portal_ConfirmDesignatedStaffAuthorizedToSubmitOrdersWithOutYourReview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Confirm Email.
        /// </summary>
        public static string _Portal_ConfirmEmail {
            get {
                return ResourceManager.GetString("_Portal_ConfirmEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Confirm Password.
        /// </summary>
        public static string _Portal_ConfirmPassword {
            get {
                return ResourceManager.GetString("_Portal_ConfirmPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Confirm Phone Number.
        /// </summary>
        public static string _Portal_ConfirmPhoneNumber {
            get {
                return ResourceManager.GetString("_Portal_ConfirmPhoneNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Confirm the appoinment details.
        /// </summary>
        public static string _Portal_ConfirmTheAppoinmentDetails {
            get {
                return ResourceManager.GetString("_Portal_ConfirmTheAppoinmentDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Confirm your appointment details.
        /// </summary>
        public static string _Portal_Confirmyourappointmentdetails {
            get {
                return ResourceManager.GetString("_Portal_Confirmyourappointmentdetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Connect.
        /// </summary>
        public static string _Portal_Connect {
            get {
                return ResourceManager.GetString("_Portal_Connect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Connect &gt; Admin.
        /// </summary>
        public static string _Portal_ConnectAdmin {
            get {
                return ResourceManager.GetString("_Portal_ConnectAdmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Connect logo.
        /// </summary>
        public static string _Portal_ConnectLogo {
            get {
                return ResourceManager.GetString("_Portal_ConnectLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Contact.
        /// </summary>
        public static string _Portal_Contact {
            get {
                return ResourceManager.GetString("_Portal_Contact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Contact log.
        /// </summary>
        public static string _Portal_ContactLog {
            get {
                return ResourceManager.GetString("_Portal_ContactLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Contact the Web team.
        /// </summary>
        public static string _Portal_ContactTheWebTeam {
            get {
                return ResourceManager.GetString("_Portal_ContactTheWebTeam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Contact the Web team to receive technical assistance with using the portal or to report a problem with this site..
        /// </summary>
        public static string _Portal_ContactTheWebTeamToReceiveTechnicalAssistanceWithUsingThePortalOrToReportAProblemWithThisSite {
            get {
                return ResourceManager.GetString("_Portal_ContactTheWebTeamToReceiveTechnicalAssistanceWithUsingThePortalOrToReportAProb" +
                        "lemWithThisSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Contact Type.
        /// </summary>
        public static string _Portal_ContactType {
            get {
                return ResourceManager.GetString("_Portal_ContactType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Contact Us.
        /// </summary>
        public static string _Portal_ContactUs {
            get {
                return ResourceManager.GetString("_Portal_ContactUs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Continue.
        /// </summary>
        public static string _Portal_Continue {
            get {
                return ResourceManager.GetString("_Portal_Continue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Continue and schedule this order on behalf of the patient.
        /// </summary>
        public static string _Portal_ContinueAndScheduleThisOrderOnBehalfOfThePatient {
            get {
                return ResourceManager.GetString("_Portal_ContinueAndScheduleThisOrderOnBehalfOfThePatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Continue to Log In.
        /// </summary>
        public static string _Portal_ContinueToLogIn {
            get {
                return ResourceManager.GetString("_Portal_ContinueToLogIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Continue to make an appointment as a guest. Please {0} and enter the verification code below..
        /// </summary>
        public static string _Portal_ContinueToMakeAnAppointmentAsAGuestPlease0AndEnterTheVerificationCodeBelow {
            get {
                return ResourceManager.GetString("_Portal_ContinueToMakeAnAppointmentAsAGuestPlease0AndEnterTheVerificationCodeBelow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Continue to make an appointment as a guest. Please enter this verification code at: {0}.
        /// </summary>
        public static string _Portal_ContinueToMakeAnAppointmentAsAGuestPleaseEnterThisVerificationCodeAt0 {
            get {
                return ResourceManager.GetString("_Portal_ContinueToMakeAnAppointmentAsAGuestPleaseEnterThisVerificationCodeAt0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Continue to schedule.
        /// </summary>
        public static string _Portal_ContinueToSchedule {
            get {
                return ResourceManager.GetString("_Portal_ContinueToSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Continue to search....
        /// </summary>
        public static string _Portal_ContinueToSearch {
            get {
                return ResourceManager.GetString("_Portal_ContinueToSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Countinue to make an appointment for the selected exam..
        /// </summary>
        public static string _Portal_CountinueToMakeAnAppointmentForTheSelectedExam {
            get {
                return ResourceManager.GetString("_Portal_CountinueToMakeAnAppointmentForTheSelectedExam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Country.
        /// </summary>
        public static string _Portal_Country {
            get {
                return ResourceManager.GetString("_Portal_Country", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to CPT.
        /// </summary>
        public static string _Portal_CPT {
            get {
                return ResourceManager.GetString("_Portal_CPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Create.
        /// </summary>
        public static string _Portal_Create {
            get {
                return ResourceManager.GetString("_Portal_Create", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Create Account.
        /// </summary>
        public static string _Portal_CreateAccount {
            get {
                return ResourceManager.GetString("_Portal_CreateAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Create Account Done.
        /// </summary>
        public static string _Portal_CreateAccountDonePageTitle {
            get {
                return ResourceManager.GetString("_Portal_CreateAccountDonePageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Create Account.
        /// </summary>
        public static string _Portal_CreateAccountPageTitle {
            get {
                return ResourceManager.GetString("_Portal_CreateAccountPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Create Account.
        /// </summary>
        public static string _Portal_CreateAccountQuestionsPageTitle {
            get {
                return ResourceManager.GetString("_Portal_CreateAccountQuestionsPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Create a guest account.
        /// </summary>
        public static string _Portal_CreateAGuestAccount {
            get {
                return ResourceManager.GetString("_Portal_CreateAGuestAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Create an account.
        /// </summary>
        public static string _Portal_Createanaccount {
            get {
                return ResourceManager.GetString("_Portal_Createanaccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Create a Password.
        /// </summary>
        public static string _Portal_CreateAPassword {
            get {
                return ResourceManager.GetString("_Portal_CreateAPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Create Appointment.
        /// </summary>
        public static string _Portal_CreateAppointmentPageTitle {
            get {
                return ResourceManager.GetString("_Portal_CreateAppointmentPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to created by.
        /// </summary>
        public static string _Portal_CreatedBy {
            get {
                return ResourceManager.GetString("_Portal_CreatedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   looks up a localized string similar to Created:.
        /// </summary>
        public static string _Portal_Createdcolon {
            get {
                return ResourceManager.GetString("_Portal_Createdcolon", resourceCulture);
            }
        }
    }
}
