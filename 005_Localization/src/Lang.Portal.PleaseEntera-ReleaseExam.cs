namespace Localization
{
    public partial class Lang
    {
        public static string _Portal_PleaseEnteraValueBetween0And1
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseEnteraValueBetween0And1", resourceCulture);
            }
        }

        public static string _Portal_PleaseEnteraValueBetween0And1CharactersLong
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseEnteraValueBetween0And1CharactersLong", resourceCulture);
            }
        }

        public static string _Portal_PleaseEnteraValueGreaterThanOrEqualTo0
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseEnteraValueGreaterThanOrEqualTo0", resourceCulture);
            }
        }

        public static string _Portal_PleaseEnteraValueLessThanOrEqualTo0
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseEnteraValueLessThanOrEqualTo0", resourceCulture);
            }
        }

        public static string _Portal_PleaseEnteraValueWithaValidExtension
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseEnteraValueWithaValidExtension", resourceCulture);
            }
        }

        public static string _Portal_PleaseEnterDecisionSupportNumber
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseEnterDecisionSupportNumber", resourceCulture);
            }
        }

        public static string _Portal_PleaseEnterNoMoreThan0Characters
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseEnterNoMoreThan0Characters", resourceCulture);
            }
        }

        public static string _Portal_PleaseEnterOnlyDigits
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseEnterOnlyDigits", resourceCulture);
            }
        }

        public static string _Portal_PleaseEnterPassword
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseEnterPassword", resourceCulture);
            }
        }

        public static string _Portal_PleaseEnterTheSameValueAgain
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseEnterTheSameValueAgain", resourceCulture);
            }
        }

        public static string _Portal_PleaseEnterTheVerificationCodeFromTheEmailThatWasSentToYourAccountsPrimaryEmailAddressYouMayNeedToCheckYourSpamFolder
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseEnterTheVerificationCodeFromTheEmailThatWasSentToYourAccountsPrimaryE" +
                        "mailAddressYouMayNeedToCheckYourSpamFolder", resourceCulture);
            }
        }

        public static string _Portal_PleaseEnterTheVerificationCodeFromTheEmailThatWasSentToYourAccountsPrimaryEmailAddressYouMayNeedToCheckYourSpamFolderIfYouDoNotReceiveAnEmailWithin30MinutesThenUse0
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseEnterTheVerificationCodeFromTheEmailThatWasSentToYourAccountsPrimaryE" +
                        "mailAddressYouMayNeedToCheckYourSpamFolderIfYouDoNotReceiveAnEmailWithin30Minute" +
                        "sThenUse0", resourceCulture);
            }
        }

        public static string _Portal_Pleaseentertheverificationcodefromtheemailthatwassenttoyouremailaddress
        {
            get
            {
                return ResourceManager.GetString("_Portal_Pleaseentertheverificationcodefromtheemailthatwassenttoyouremailaddress", resourceCulture);
            }
        }

        public static string _Portal_PleaseFindAttachedTheCCDADocumentForPatient0ForStudy1
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseFindAttachedTheCCDADocumentForPatient0ForStudy1", resourceCulture);
            }
        }

        public static string _Portal_PleaseFixThisField
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseFixThisField", resourceCulture);
            }
        }

        public static string _Portal_PleaseFollowUpBy0At1
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseFollowUpBy0At1", resourceCulture);
            }
        }

        public static string _Portal_PleaseIdentifyYouAgreeToSendViaUnsecuredEmail
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseIdentifyYouAgreeToSendViaUnsecuredEmail", resourceCulture);
            }
        }

        public static string _Portal_PleaseInformThePatientToBePreparedToPayForAnyInsuranceResponsibilitySuchAsACoPayCoInsuranceDeductible
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseInformThePatientToBePreparedToPayForAnyInsuranceResponsibilitySuchAsA" +
                        "CoPayCoInsuranceDeductible", resourceCulture);
            }
        }

        public static string _Portal_Pleasekeepthisinformationinasafeplaceforfuturereference
        {
            get
            {
                return ResourceManager.GetString("_Portal_Pleasekeepthisinformationinasafeplaceforfuturereference", resourceCulture);
            }
        }

        public static string _Portal_PleaseproceedwithmakinganappointmentEnteryourprovidersname
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseproceedwithmakinganappointmentEnteryourprovidersname", resourceCulture);
            }
        }

        public static string _Portal_PleaseProvideANumericValue
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseProvideANumericValue", resourceCulture);
            }
        }

        public static string _Portal_PleaseProvideANumericValueLessThan0
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseProvideANumericValueLessThan0", resourceCulture);
            }
        }

        public static string _Portal_PleaseProvideAReasonForCancelingThisAppointment
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseProvideAReasonForCancelingThisAppointment", resourceCulture);
            }
        }

        public static string _Portal_PleaseProvideAReasonForCancellingThisAppointment
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseProvideAReasonForCancellingThisAppointment", resourceCulture);
            }
        }

        public static string _Portal_PleaseProvideAReasonForReschedulingThisAppointment
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseProvideAReasonForReschedulingThisAppointment", resourceCulture);
            }
        }

        public static string _Portal_Pleaseprovideonlythelast4digistofyourphonenumber
        {
            get
            {
                return ResourceManager.GetString("_Portal_Pleaseprovideonlythelast4digistofyourphonenumber", resourceCulture);
            }
        }

        public static string _Portal_PleaseProvideOnlyYourStreetNumber
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseProvideOnlyYourStreetNumber", resourceCulture);
            }
        }

        public static string _Portal_Pleaseprovideuswiththeconfirmationnumbersothatwecanquicklylocateyourappointmentwhenyoucall
        {
            get
            {
                return ResourceManager.GetString("_Portal_Pleaseprovideuswiththeconfirmationnumbersothatwecanquicklylocateyourappoin" +
                        "tmentwhenyoucall", resourceCulture);
            }
        }

        public static string _Portal_PleaseProvideUsWithThisIDSoThatWeCanQuicklyLocateThePatientWhenYouCall
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseProvideUsWithThisIDSoThatWeCanQuicklyLocateThePatientWhenYouCall", resourceCulture);
            }
        }

        public static string _Portal_PleaseprovideuswiththisIDsothatwecanquicklylocateyourappointmentwhenyoucall
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseprovideuswiththisIDsothatwecanquicklylocateyourappointmentwhenyoucall", resourceCulture);
            }
        }

        public static string _Portal_PleaseprovideuswiththisIDsothatwecanquicklylocateyourinformationwhenyoucall
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseprovideuswiththisIDsothatwecanquicklylocateyourinformationwhenyoucall", resourceCulture);
            }
        }

        public static string _Portal_PleaseProvideYourInsuranceCarrierName
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseProvideYourInsuranceCarrierName", resourceCulture);
            }
        }

        public static string _Portal_PleaseProvideYourReplyBackContactInformationCol
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseProvideYourReplyBackContactInformationCol", resourceCulture);
            }
        }

        public static string _Portal_PleaseRememberToBringThePrescriptionFromYourProvider
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseRememberToBringThePrescriptionFromYourProvider", resourceCulture);
            }
        }

        public static string _Portal_PleaseRemindThePatientToBePreparedToPayTheFullAmountForThisExamAtTheTimeOfTheAppointment
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseRemindThePatientToBePreparedToPayTheFullAmountForThisExamAtTheTimeOfTh" +
                        "eAppointment", resourceCulture);
            }
        }

        public static string _Portal_PleaseReviewAppointmentInfomration
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseReviewAppointmentInfomration", resourceCulture);
            }
        }

        public static string _Portal_PleaseReviewToScheduleTheAppoinment
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseReviewToScheduleTheAppoinment", resourceCulture);
            }
        }

        public static string _Portal_PleaseSearchForTheProviderTheAccountIsBeingCreatedForColon
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseSearchForTheProviderTheAccountIsBeingCreatedForColon", resourceCulture);
            }
        }

        public static string _Portal_PleaseSelectAMessageFromTheMessagesList
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseSelectAMessageFromTheMessagesList", resourceCulture);
            }
        }

        public static string _Portal_PleaseSelectAnOrderingProvider
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseSelectAnOrderingProvider", resourceCulture);
            }
        }

        public static string _Portal_Pleaseselectasecurityquestion
        {
            get
            {
                return ResourceManager.GetString("_Portal_Pleaseselectasecurityquestion", resourceCulture);
            }
        }

        public static string _Portal_PleaseSelectAtLeastOneDesiredTypeToDownload
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseSelectAtLeastOneDesiredTypeToDownload", resourceCulture);
            }
        }

        public static string _Portal_PleaseSelectAtLeastOneDesiredTypeToSend
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseSelectAtLeastOneDesiredTypeToSend", resourceCulture);
            }
        }

        public static string _Portal_PleaseSelectaValidOrder
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseSelectaValidOrder", resourceCulture);
            }
        }

        public static string _Portal_PleaseSelectReason
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseSelectReason", resourceCulture);
            }
        }

        public static string _Portal_PleaseSelectUserToFindAssociatedInformation
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseSelectUserToFindAssociatedInformation", resourceCulture);
            }
        }

        public static string _Portal_PleaseSelectValidOption
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseSelectValidOption", resourceCulture);
            }
        }

        public static string _Portal_PleaseSpecficyIfYouHaveAnAuthorizationNumber
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseSpecficyIfYouHaveAnAuthorizationNumber", resourceCulture);
            }
        }

        public static string _Portal_PleaseSpecfiyAValidBirthDate
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseSpecfiyAValidBirthDate", resourceCulture);
            }
        }

        public static string _Portal_PleaseSpecifyAvalidImageFile
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseSpecifyAvalidImageFile", resourceCulture);
            }
        }

        public static string _Portal_PleasespecifyclaimsonlyforWorkersCompensation
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleasespecifyclaimsonlyforWorkersCompensation", resourceCulture);
            }
        }

        public static string _Portal_Pleasetellusaboutyourselfbycompletingtheprofileinformation
        {
            get
            {
                return ResourceManager.GetString("_Portal_Pleasetellusaboutyourselfbycompletingtheprofileinformation", resourceCulture);
            }
        }

        public static string _Portal_PleaseTryAgain
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseTryAgain", resourceCulture);
            }
        }

        public static string _Portal_PleaseVerifyThatYouAreAHumanOnTheBottomOfThisForm
        {
            get
            {
                return ResourceManager.GetString("_Portal_PleaseVerifyThatYouAreAHumanOnTheBottomOfThisForm", resourceCulture);
            }
        }

        public static string _Portal_Policycol0
        {
            get
            {
                return ResourceManager.GetString("_Portal_Policycol0", resourceCulture);
            }
        }

        public static string _Portal_PolicyHolderBirthDateIsRequired
        {
            get
            {
                return ResourceManager.GetString("_Portal_PolicyHolderBirthDateIsRequired", resourceCulture);
            }
        }

        public static string _Portal_PolicyHolderDateofBirth
        {
            get
            {
                return ResourceManager.GetString("_Portal_PolicyHolderDateofBirth", resourceCulture);
            }
        }

        public static string _Portal_PolicyHolderFirstName
        {
            get
            {
                return ResourceManager.GetString("_Portal_PolicyHolderFirstName", resourceCulture);
            }
        }

        public static string _Portal_PolicyHolderFirstNameIsRequired
        {
            get
            {
                return ResourceManager.GetString("_Portal_PolicyHolderFirstNameIsRequired", resourceCulture);
            }
        }

        public static string _Portal_PolicyHolderLastName
        {
            get
            {
                return ResourceManager.GetString("_Portal_PolicyHolderLastName", resourceCulture);
            }
        }

        public static string _Portal_PolicyHolderLastNameIsRequired
        {
            get
            {
                return ResourceManager.GetString("_Portal_PolicyHolderLastNameIsRequired", resourceCulture);
            }
        }

        public static string _Portal_PolicyName
        {
            get
            {
                return ResourceManager.GetString("_Portal_PolicyName", resourceCulture);
            }
        }

        public static string _Portal_PolicyNumber
        {
            get
            {
                return ResourceManager.GetString("_Portal_PolicyNumber", resourceCulture);
            }
        }

        public static string _Portal_PolicyNumbercol0
        {
            get
            {
                return ResourceManager.GetString("_Portal_PolicyNumbercol0", resourceCulture);
            }
        }

        public static string _Portal_Portal
        {
            get
            {
                return ResourceManager.GetString("_Portal_Portal", resourceCulture);
            }
        }

        public static string _Portal_PortalPrintOrder
        {
            get
            {
                return ResourceManager.GetString("_Portal_PortalPrintOrder", resourceCulture);
            }
        }

        public static string _Portal_PortalPrintReport
        {
            get
            {
                return ResourceManager.GetString("_Portal_PortalPrintReport", resourceCulture);
            }
        }

        public static string _Portal_Portals
        {
            get
            {
                return ResourceManager.GetString("_Portal_Portals", resourceCulture);
            }
        }

        public static string _Portal_PortalSearchSummarySentence
        {
            get
            {
                return ResourceManager.GetString("_Portal_PortalSearchSummarySentence", resourceCulture);
            }
        }

        public static string _Portal_PortalSearchSummarySentenceExamType
        {
            get
            {
                return ResourceManager.GetString("_Portal_PortalSearchSummarySentenceExamType", resourceCulture);
            }
        }

        public static string _Portal_PortalSearchSummarySentenceMatchName
        {
            get
            {
                return ResourceManager.GetString("_Portal_PortalSearchSummarySentenceMatchName", resourceCulture);
            }
        }

        public static string _Portal_PortalSearchSummarySentenceStatus
        {
            get
            {
                return ResourceManager.GetString("_Portal_PortalSearchSummarySentenceStatus", resourceCulture);
            }
        }

        public static string _Portal_Practice
        {
            get
            {
                return ResourceManager.GetString("_Portal_Practice", resourceCulture);
            }
        }

        public static string _Portal_PracticeCode
        {
            get
            {
                return ResourceManager.GetString("_Portal_PracticeCode", resourceCulture);
            }
        }

        public static string _Portal_PracticeCol0
        {
            get
            {
                return ResourceManager.GetString("_Portal_PracticeCol0", resourceCulture);
            }
        }

        public static string _Portal_PracticeName
        {
            get
            {
                return ResourceManager.GetString("_Portal_PracticeName", resourceCulture);
            }
        }

        public static string _Portal_PracticeNameCol
        {
            get
            {
                return ResourceManager.GetString("_Portal_PracticeNameCol", resourceCulture);
            }
        }

        public static string _Portal_Preferences
        {
            get
            {
                return ResourceManager.GetString("_Portal_Preferences", resourceCulture);
            }
        }

        public static string _Portal_Prefix
        {
            get
            {
                return ResourceManager.GetString("_Portal_Prefix", resourceCulture);
            }
        }

        public static string _Portal_PreLoginInstance
        {
            get
            {
                return ResourceManager.GetString("_Portal_PreLoginInstance", resourceCulture);
            }
        }

        public static string _Portal_PrepInstructions
        {
            get
            {
                return ResourceManager.GetString("_Portal_PrepInstructions", resourceCulture);
            }
        }

        public static string _Portal_PrepInstructionscolonComePreparedForYourAppointment
        {
            get
            {
                return ResourceManager.GetString("_Portal_PrepInstructionscolonComePreparedForYourAppointment", resourceCulture);
            }
        }

        public static string _Portal_Prepinstructionsforthisappointmentarecurrentlynotavailableontheportal
        {
            get
            {
                return ResourceManager.GetString("_Portal_Prepinstructionsforthisappointmentarecurrentlynotavailableontheportal", resourceCulture);
            }
        }

        public static string _Portal_Prescription
        {
            get
            {
                return ResourceManager.GetString("_Portal_Prescription", resourceCulture);
            }
        }

        public static string _Portal_Prev
        {
            get
            {
                return ResourceManager.GetString("_Portal_Prev", resourceCulture);
            }
        }

        public static string _Portal_Preview
        {
            get
            {
                return ResourceManager.GetString("_Portal_Preview", resourceCulture);
            }
        }

        public static string _Portal_Previous7Days
        {
            get
            {
                return ResourceManager.GetString("_Portal_Previous7Days", resourceCulture);
            }
        }

        public static string _Portal_PreviousAppointmentWasHere
        {
            get
            {
                return ResourceManager.GetString("_Portal_PreviousAppointmentWasHere", resourceCulture);
            }
        }

        public static string _Portal_PreviousMonth
        {
            get
            {
                return ResourceManager.GetString("_Portal_PreviousMonth", resourceCulture);
            }
        }

        public static string _Portal_Primary
        {
            get
            {
                return ResourceManager.GetString("_Portal_Primary", resourceCulture);
            }
        }

        public static string _Portal_Primary_Bracket
        {
            get
            {
                return ResourceManager.GetString("_Portal_Primary_Bracket", resourceCulture);
            }
        }

        public static string _Portal_PrimaryAddress1
        {
            get
            {
                return ResourceManager.GetString("_Portal_PrimaryAddress1", resourceCulture);
            }
        }

        public static string _Portal_PrimaryAddress2
        {
            get
            {
                return ResourceManager.GetString("_Portal_PrimaryAddress2", resourceCulture);
            }
        }

        public static string _Portal_PrimaryDiagnosisCodeICD10Optional
        {
            get
            {
                return ResourceManager.GetString("_Portal_PrimaryDiagnosisCodeICD10Optional", resourceCulture);
            }
        }

        public static string _Portal_PrimaryInsurance
        {
            get
            {
                return ResourceManager.GetString("_Portal_PrimaryInsurance", resourceCulture);
            }
        }

        public static string _Portal_PrimarySlashMobile
        {
            get
            {
                return ResourceManager.GetString("_Portal_PrimarySlashMobile", resourceCulture);
            }
        }

        public static string _Portal_Print
        {
            get
            {
                return ResourceManager.GetString("_Portal_Print", resourceCulture);
            }
        }

        public static string _Portal_PrintAnOrderSpecificFaxCoverSheetWhenFaxingDocumentsThatShouldBeAttachedWithThisOrder
        {
            get
            {
                return ResourceManager.GetString("_Portal_PrintAnOrderSpecificFaxCoverSheetWhenFaxingDocumentsThatShouldBeAttachedWith" +
                        "ThisOrder", resourceCulture);
            }
        }

        public static string _Portal_PrintFaxCoverSheet
        {
            get
            {
                return ResourceManager.GetString("_Portal_PrintFaxCoverSheet", resourceCulture);
            }
        }

        public static string _Portal_PrintthispageasareceipttokeeptrackofyourappointmentLogintoportal
        {
            get
            {
                return ResourceManager.GetString("_Portal_PrintthispageasareceipttokeeptrackofyourappointmentLogintoportal", resourceCulture);
            }
        }

        public static string _Portal_PrivacyNotice
        {
            get
            {
                return ResourceManager.GetString("_Portal_PrivacyNotice", resourceCulture);
            }
        }

        public static string _Portal_Procedure
        {
            get
            {
                return ResourceManager.GetString("_Portal_Procedure", resourceCulture);
            }
        }

        public static string _Portal_ProcedureDescription
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProcedureDescription", resourceCulture);
            }
        }

        public static string _Portal_ProcedurePlanDescription
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProcedurePlanDescription", resourceCulture);
            }
        }

        public static string _Portal_Procedures
        {
            get
            {
                return ResourceManager.GetString("_Portal_Procedures", resourceCulture);
            }
        }

        public static string _Portal_Profile
        {
            get
            {
                return ResourceManager.GetString("_Portal_Profile", resourceCulture);
            }
        }

        public static string _Portal_Profileinfohasbeensaved
        {
            get
            {
                return ResourceManager.GetString("_Portal_Profileinfohasbeensaved", resourceCulture);
            }
        }

        public static string _Portal_Provider
        {
            get
            {
                return ResourceManager.GetString("_Portal_Provider", resourceCulture);
            }
        }

        public static string _Portal_ProviderAccount
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProviderAccount", resourceCulture);
            }
        }

        public static string _Portal_ProviderAddress
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProviderAddress", resourceCulture);
            }
        }

        public static string _Portal_ProviderCol01
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProviderCol01", resourceCulture);
            }
        }

        public static string _Portal_ProviderFilter
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProviderFilter", resourceCulture);
            }
        }

        public static string _Portal_ProviderName
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProviderName", resourceCulture);
            }
        }

        public static string _Portal_ProviderPageTitle
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProviderPageTitle", resourceCulture);
            }
        }

        public static string _Portal_providers
        {
            get
            {
                return ResourceManager.GetString("_Portal_providers", resourceCulture);
            }
        }

        public static string _Portal_ProvidersAddress
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProvidersAddress", resourceCulture);
            }
        }

        public static string _Portal_ProviderTutorialsPageTitle
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProviderTutorialsPageTitle", resourceCulture);
            }
        }

        public static string _Portal_ProxyAndAffiliations
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProxyAndAffiliations", resourceCulture);
            }
        }

        public static string _Portal_ProxyOrdering
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProxyOrdering", resourceCulture);
            }
        }

        public static string _Portal_ProxyProfileInfoHasBeenUpdated
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProxyProfileInfoHasBeenUpdated", resourceCulture);
            }
        }

        public static string _Portal_ProxyRISID
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProxyRISID", resourceCulture);
            }
        }

        public static string _Portal_ProxyRISIDForStaffAndAllOther
        {
            get
            {
                return ResourceManager.GetString("_Portal_ProxyRISIDForStaffAndAllOther", resourceCulture);
            }
        }

        public static string _Portal_QuaternaryInsurance
        {
            get
            {
                return ResourceManager.GetString("_Portal_QuaternaryInsurance", resourceCulture);
            }
        }

        public static string _Portal_QucikApproval
        {
            get
            {
                return ResourceManager.GetString("_Portal_QucikApproval", resourceCulture);
            }
        }

        public static string _Portal_QucikApprovalBy01
        {
            get
            {
                return ResourceManager.GetString("_Portal_QucikApprovalBy01", resourceCulture);
            }
        }

        public static string _Portal_Question
        {
            get
            {
                return ResourceManager.GetString("_Portal_Question", resourceCulture);
            }
        }

        public static string _Portal_Questions
        {
            get
            {
                return ResourceManager.GetString("_Portal_Questions", resourceCulture);
            }
        }

        public static string _Portal_QuickFilterByPatientName
        {
            get
            {
                return ResourceManager.GetString("_Portal_QuickFilterByPatientName", resourceCulture);
            }
        }

        public static string _Portal_QuickLaunchLaunchingReportsAndImagesFromTheHomePage
        {
            get
            {
                return ResourceManager.GetString("_Portal_QuickLaunchLaunchingReportsAndImagesFromTheHomePage", resourceCulture);
            }
        }

        public static string _Portal_QuickTutorial
        {
            get
            {
                return ResourceManager.GetString("_Portal_QuickTutorial", resourceCulture);
            }
        }

        public static string _Portal_QuickTutorialPageTitle
        {
            get
            {
                return ResourceManager.GetString("_Portal_QuickTutorialPageTitle", resourceCulture);
            }
        }

        public static string _Portal_QuickTutorialSlide
        {
            get
            {
                return ResourceManager.GetString("_Portal_QuickTutorialSlide", resourceCulture);
            }
        }

        public static string _Portal_QuickView
        {
            get
            {
                return ResourceManager.GetString("_Portal_QuickView", resourceCulture);
            }
        }

        public static string _Portal_QuinaryInsurance
        {
            get
            {
                return ResourceManager.GetString("_Portal_QuinaryInsurance", resourceCulture);
            }
        }

        public static string _Portal_RadarSystemMessageNotification
        {
            get
            {
                return ResourceManager.GetString("_Portal_RadarSystemMessageNotification", resourceCulture);
            }
        }

        public static string _Portal_RadarSystemMessageNotificationAlreadyRequested
        {
            get
            {
                return ResourceManager.GetString("_Portal_RadarSystemMessageNotificationAlreadyRequested", resourceCulture);
            }
        }

        public static string _Portal_RE
        {
            get
            {
                return ResourceManager.GetString("_Portal_RE", resourceCulture);
            }
        }

        public static string _Portal_Reactivate
        {
            get
            {
                return ResourceManager.GetString("_Portal_Reactivate", resourceCulture);
            }
        }

        public static string _Portal_Reason
        {
            get
            {
                return ResourceManager.GetString("_Portal_Reason", resourceCulture);
            }
        }

        public static string _Portal_Reasonforexam
        {
            get
            {
                return ResourceManager.GetString("_Portal_Reasonforexam", resourceCulture);
            }
        }

        public static string _Portal_ReasonForExam1
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReasonForExam1", resourceCulture);
            }
        }

        public static string _Portal_ReasonforexamCol
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReasonforexamCol", resourceCulture);
            }
        }

        public static string _Portal_ReasonforOrder
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReasonforOrder", resourceCulture);
            }
        }

        public static string _Portal_Receivedcolon
        {
            get
            {
                return ResourceManager.GetString("_Portal_Receivedcolon", resourceCulture);
            }
        }

        public static string _Portal_ReceiveMarketingFaxes
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReceiveMarketingFaxes", resourceCulture);
            }
        }

        public static string _Portal_ReceiveNotificationsByEmailOrTextMessagePleaseEnterYourEmailAddressAndOrTextingPhoneNumberStandardTextMessageRatesApply
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReceiveNotificationsByEmailOrTextMessagePleaseEnterYourEmailAddressAndOrText" +
                        "ingPhoneNumberStandardTextMessageRatesApply", resourceCulture);
            }
        }

        public static string _Portal_ReceiveTechnicalAssistanceWithUsingThePortalOrToReportaProblemWithThisSiteAllFieldsAreRequired
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReceiveTechnicalAssistanceWithUsingThePortalOrToReportaProblemWithThisSiteAll" +
                        "FieldsAreRequired", resourceCulture);
            }
        }

        public static string _Portal_Recipients
        {
            get
            {
                return ResourceManager.GetString("_Portal_Recipients", resourceCulture);
            }
        }

        public static string _Portal_RecipientsEmailAddress
        {
            get
            {
                return ResourceManager.GetString("_Portal_RecipientsEmailAddress", resourceCulture);
            }
        }

        public static string _Portal_RecommendedSites
        {
            get
            {
                return ResourceManager.GetString("_Portal_RecommendedSites", resourceCulture);
            }
        }

        public static string _Portal_RedAsterisks
        {
            get
            {
                return ResourceManager.GetString("_Portal_RedAsterisks", resourceCulture);
            }
        }

        public static string _Portal_Redownload
        {
            get
            {
                return ResourceManager.GetString("_Portal_Redownload", resourceCulture);
            }
        }

        public static string _Portal_ReduceYourCheckInTimeCompleteRegistrationFormsPriorToYourAppointment
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReduceYourCheckInTimeCompleteRegistrationFormsPriorToYourAppointment", resourceCulture);
            }
        }

        public static string _Portal_ReferenceNumber
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReferenceNumber", resourceCulture);
            }
        }

        public static string _Portal_ReferenceNumberOptional
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReferenceNumberOptional", resourceCulture);
            }
        }

        public static string _Portal_ReferenceNumbers
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReferenceNumbers", resourceCulture);
            }
        }

        public static string _Portal_Referring
        {
            get
            {
                return ResourceManager.GetString("_Portal_Referring", resourceCulture);
            }
        }

        public static string _Portal_ReferringPortal
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReferringPortal", resourceCulture);
            }
        }

        public static string _Portal_ReferringProvider
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReferringProvider", resourceCulture);
            }
        }

        public static string _Portal_Refresh
        {
            get
            {
                return ResourceManager.GetString("_Portal_Refresh", resourceCulture);
            }
        }

        public static string _Portal_RegistrationFormsForThisAppointmentAreCurrentlyNotAvailableOnThePortal
        {
            get
            {
                return ResourceManager.GetString("_Portal_RegistrationFormsForThisAppointmentAreCurrentlyNotAvailableOnThePortal", resourceCulture);
            }
        }

        public static string _Portal_RegistrationPackage
        {
            get
            {
                return ResourceManager.GetString("_Portal_RegistrationPackage", resourceCulture);
            }
        }

        public static string _Portal_Relation
        {
            get
            {
                return ResourceManager.GetString("_Portal_Relation", resourceCulture);
            }
        }

        public static string _Portal_RelationshiptoPolicyHolder
        {
            get
            {
                return ResourceManager.GetString("_Portal_RelationshiptoPolicyHolder", resourceCulture);
            }
        }

        public static string _Portal_RelationshipToPolicyHolderIsRequired
        {
            get
            {
                return ResourceManager.GetString("_Portal_RelationshipToPolicyHolderIsRequired", resourceCulture);
            }
        }

        public static string _Portal_ReleaseExamToPatientImmediately
        {
            get
            {
                return ResourceManager.GetString("_Portal_ReleaseExamToPatientImmediately", resourceCulture);
            }
        }
    }
}
