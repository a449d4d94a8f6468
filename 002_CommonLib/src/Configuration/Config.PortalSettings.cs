/*
 * Exposes the portal-related system settings as static, strongly typed properties of the partial
 * Config class. Each getter reads one entry from the shared static collection
 * mSystemConfigSettings, using a string key that repeats the property name, and casts the stored
 * object to the SystemSettings type of the same name. No getter caches, validates or transforms
 * anything, so every read goes back to the collection and returns whatever object is stored under
 * that key at that moment. The collection must be filled before any property here is read. What a
 * read returns before that, or for an absent key, is decided by the collection's indexer. The
 * properties do not depend on one another and can be read in any order.
 */
using CommonLib.Configuration.SystemSettings;

namespace CommonLib.Configuration {
  public partial class Config {

    #region Query Methods

    /// <summary>
    /// The key is a plain string literal, not nameof, so renaming this property leaves the key
    /// unchanged, and the stored entry must still use the exact old spelling. If the object under
    /// the key is not a PhoneNumberFormatDisabled, the explicit cast throws InvalidCastException
    /// each time the getter runs, not when the settings are loaded.
    /// </summary>
    public static PhoneNumberFormatDisabled PhoneNumberFormatDisabled {
      get { 
        // mSystemConfigSettings must be a static member, since it is reached from a static getter
        // without an instance. Every property in this class therefore reads one store shared by
        // all callers.
        return (PhoneNumberFormatDisabled)mSystemConfigSettings["PhoneNumberFormatDisabled"]; 
      }
    }


	/// <summary>
	/// ICodeExpirationDays and ICodeLayLetterExpirationDays are read through two separate keys.
	/// Setting one never supplies a value for the other, and a caller that needs both must read
	/// both.
	/// </summary>
	public static ICodeExpirationDays ICodeExpirationDays {
      get { 
        return (ICodeExpirationDays)mSystemConfigSettings["ICodeExpirationDays"]; 
      }
    }


	public static ICodeLayLetterExpirationDays ICodeLayLetterExpirationDays {
      get { 
        return (ICodeLayLetterExpirationDays)mSystemConfigSettings["ICodeLayLetterExpirationDays"]; 
      }
    }


	/// <summary>
	/// The returned object is the setting instance itself. Any length checking against its value
	/// happens in the caller, not in this getter.
	/// </summary>
	public static PortalValidationCodeLength PortalValidationCodeLength {
      get { 
        return (PortalValidationCodeLength)mSystemConfigSettings["PortalValidationCodeLength"]; 
      }
    }


	/// <summary>
	/// Reads the entry keyed "PortalIssuerOfPatientID" on every access. Because nothing is memoized
	/// here, a replaced entry is seen on the next read.
	/// </summary>
	public static PortalIssuerOfPatientID PortalIssuerOfPatientID {
      get { 
        return (PortalIssuerOfPatientID)mSystemConfigSettings["PortalIssuerOfPatientID"]; 
      }
    }


	/// <summary>
	/// Like every getter in this region, this one does a single lookup and cast. Choosing among
	/// search modes is left to the code that reads the returned object.
	/// </summary>
	public static ICDSearchMode ICDSearchMode {
      get { 
        return (ICDSearchMode)mSystemConfigSettings["ICDSearchMode"]; 
      }
    }


	/// <summary>
	/// PortalCALVEROSuffix and PortalCALVEROPrefix are two independent lookups. Combining them with
	/// a value is the caller's job, and each read reaches the collection separately.
	/// </summary>
	public static PortalCALVEROSuffix PortalCALVEROSuffix {
      get { 
        return (PortalCALVEROSuffix)mSystemConfigSettings["PortalCALVEROSuffix"]; 
      }
    }


	public static PortalCALVEROPrefix PortalCALVEROPrefix {
      get { 
        return (PortalCALVEROPrefix)mSystemConfigSettings["PortalCALVEROPrefix"]; 
      }
    }


	/// <summary>
	/// The key keeps the "PP" spelling exactly as the type and property name it. Changing the case
	/// or prefix in one place breaks the lookup unless the stored key changes too.
	/// </summary>
	public static PPUnknownReferring PPUnknownReferring {
      get { 
        return (PPUnknownReferring)mSystemConfigSettings["PPUnknownReferring"]; 
      }
    }


	public static PortalSelfPayBillToTypeCode PortalSelfPayBillToTypeCode {
      get { 
        return (PortalSelfPayBillToTypeCode)mSystemConfigSettings["PortalSelfPayBillToTypeCode"]; 
      }
    }


	/// <summary>
	/// The employment, automobile and other carrier codes are three separate keys. Nothing here
	/// maps an injury kind to a key, so a caller picks the right property directly.
	/// </summary>
	public static PortalInjuryEmploymentCarrierCode PortalInjuryEmploymentCarrierCode {
      get { 
        return (PortalInjuryEmploymentCarrierCode)mSystemConfigSettings["PortalInjuryEmploymentCarrierCode"]; 
      }
    }


	public static PortalInjuryAutomobileCarrierCode PortalInjuryAutomobileCarrierCode {
      get { 
        return (PortalInjuryAutomobileCarrierCode)mSystemConfigSettings["PortalInjuryAutomobileCarrierCode"]; 
      }
    }


	public static PortalInjuryOtherCarrierCode PortalInjuryOtherCarrierCode {
      get { 
        return (PortalInjuryOtherCarrierCode)mSystemConfigSettings["PortalInjuryOtherCarrierCode"]; 
      }
    }


	/// <summary>
	/// AutoCloseMessagesDays and PortalMessageQueryDateRange sit under different keys. A value
	/// placed under one is never returned by the other.
	/// </summary>
	public static AutoCloseMessagesDays AutoCloseMessagesDays {
      get { 
        return (AutoCloseMessagesDays)mSystemConfigSettings["AutoCloseMessagesDays"]; 
      }
    }


	public static PortalMessageQueryDateRange PortalMessageQueryDateRange {
      get { 
        return (PortalMessageQueryDateRange)mSystemConfigSettings["PortalMessageQueryDateRange"]; 
      }
    }


	/// <summary>
	/// PPReportHoldPeriodDays and PPReportHoldPeriodDisplayedDays come from separate entries.
	/// Nothing in this code keeps the two values consistent with each other.
	/// </summary>
	public static PPReportHoldPeriodDays PPReportHoldPeriodDays {
      get { 
        return (PPReportHoldPeriodDays)mSystemConfigSettings["PPReportHoldPeriodDays"]; 
      }
    }


	public static PPReportHoldPeriodDisplayedDays PPReportHoldPeriodDisplayedDays {
      get { 
        return (PPReportHoldPeriodDisplayedDays)mSystemConfigSettings["PPReportHoldPeriodDisplayedDays"]; 
      }
    }


	/// <summary>
	/// The report and image message getters that follow each return their own setting object. None
	/// falls back to another message when its entry is missing or empty.
	/// </summary>
	public static PortalIncompleteStatusReportUnavailableMessage PortalIncompleteStatusReportUnavailableMessage {
      get { 
        return (PortalIncompleteStatusReportUnavailableMessage)mSystemConfigSettings["PortalIncompleteStatusReportUnavailableMessage"]; 
      }
    }


	public static PPReportHoldBackMessage PPReportHoldBackMessage {
      get { 
        return (PPReportHoldBackMessage)mSystemConfigSettings["PPReportHoldBackMessage"]; 
      }
    }


	public static UMPScanDocumentType UMPScanDocumentType {
      get { 
        return (UMPScanDocumentType)mSystemConfigSettings["UMPScanDocumentType"]; 
      }
    }


	/// <summary>
	/// The key repeats the doubled "t" of the type and property name. The stored entry must use the
	/// same spelling, or the lookup will not match it.
	/// </summary>
	public static PPCCDAReporttHoldBackMessage PPCCDAReporttHoldBackMessage {
      get { 
        return (PPCCDAReporttHoldBackMessage)mSystemConfigSettings["PPCCDAReporttHoldBackMessage"]; 
      }
    }


	public static PortalFaxCoverSheetUnavailableMessage PortalFaxCoverSheetUnavailableMessage {
      get { 
        return (PortalFaxCoverSheetUnavailableMessage)mSystemConfigSettings["PortalFaxCoverSheetUnavailableMessage"]; 
      }
    }


	public static PortalOpinionLetterUnavailableMessage PortalOpinionLetterUnavailableMessage {
      get { 
        return (PortalOpinionLetterUnavailableMessage)mSystemConfigSettings["PortalOpinionLetterUnavailableMessage"]; 
      }
    }


	public static PortalTechOnlyNoReportMessage PortalTechOnlyNoReportMessage {
      get { 
        return (PortalTechOnlyNoReportMessage)mSystemConfigSettings["PortalTechOnlyNoReportMessage"]; 
      }
    }


	public static PortalReportUnAvailableMessage PortalReportUnAvailableMessage {
      get { 
        return (PortalReportUnAvailableMessage)mSystemConfigSettings["PortalReportUnAvailableMessage"]; 
      }
    }


	public static PortalLegacyReportUnavailableMessage PortalLegacyReportUnavailableMessage {
      get { 
        return (PortalLegacyReportUnavailableMessage)mSystemConfigSettings["PortalLegacyReportUnavailableMessage"]; 
      }
    }


	public static PortalExtReportVerifiedReportMessage PortalExtReportVerifiedReportMessage {
      get { 
        return (PortalExtReportVerifiedReportMessage)mSystemConfigSettings["PortalExtReportVerifiedReportMessage"]; 
      }
    }


	/// <summary>
	/// A getter whose name reads like an on or off flag still returns the setting object, not a
	/// bool. Callers must read its value through the members of PortalDiagnosticReportPDFPrint.
	/// </summary>
	public static PortalDiagnosticReportPDFPrint PortalDiagnosticReportPDFPrint {
      get { 
        return (PortalDiagnosticReportPDFPrint)mSystemConfigSettings["PortalDiagnosticReportPDFPrint"]; 
      }
    }


	public static PPDisplayedReportAlert PPDisplayedReportAlert {
      get { 
        return (PPDisplayedReportAlert)mSystemConfigSettings["PPDisplayedReportAlert"]; 
      }
    }


	/// <summary>
	/// PPImageHoldPeriodDays is a separate entry from PPReportHoldPeriodDays. Holding back reports
	/// and holding back images are configured independently.
	/// </summary>
	public static PPImageHoldPeriodDays PPImageHoldPeriodDays {
      get { 
        return (PPImageHoldPeriodDays)mSystemConfigSettings["PPImageHoldPeriodDays"]; 
      }
    }


	public static PPImagesHoldBackMessage PPImagesHoldBackMessage {
      get { 
        return (PPImagesHoldBackMessage)mSystemConfigSettings["PPImagesHoldBackMessage"]; 
      }
    }


	/// <summary>
	/// Each "message" setting is stored under its own key, with no shared default. Adding a new
	/// message needs a new type, key and property in step with one another.
	/// </summary>
	public static RPImageNoAccountMessage RPImageNoAccountMessage {
      get { 
        return (RPImageNoAccountMessage)mSystemConfigSettings["RPImageNoAccountMessage"]; 
      }
    }


	public static PortalImageUnAvailableMessage PortalImageUnAvailableMessage {
      get { 
        return (PortalImageUnAvailableMessage)mSystemConfigSettings["PortalImageUnAvailableMessage"]; 
      }
    }


	public static PortalImageNoImagesMessage PortalImageNoImagesMessage {
      get { 
        return (PortalImageNoImagesMessage)mSystemConfigSettings["PortalImageNoImagesMessage"]; 
      }
    }


	public static PortalWLNoAttachmentMessage PortalWLNoAttachmentMessage {
      get { 
        return (PortalWLNoAttachmentMessage)mSystemConfigSettings["PortalWLNoAttachmentMessage"]; 
      }
    }


	public static PortalAttachmentAccessDeniedMessage PortalAttachmentAccessDeniedMessage {
      get { 
        return (PortalAttachmentAccessDeniedMessage)mSystemConfigSettings["PortalAttachmentAccessDeniedMessage"]; 
      }
    }


	/// <summary>
	/// Returns the setting object for the key "GenericIncomingMessagePersonKey". The key string and
	/// the type name here are the same text.
	/// </summary>
	public static GenericIncomingMessagePersonKey GenericIncomingMessagePersonKey {
      get { 
        return (GenericIncomingMessagePersonKey)mSystemConfigSettings["GenericIncomingMessagePersonKey"]; 
      }
    }


	/// <summary>
	/// The PP, UMP and RP help-request groups are three separate keys. A caller chooses the group
	/// by property, since no lookup here takes the portal as a parameter.
	/// </summary>
	public static PPHelpRequestMessageGroup PPHelpRequestMessageGroup {
      get { 
        return (PPHelpRequestMessageGroup)mSystemConfigSettings["PPHelpRequestMessageGroup"]; 
      }
    }


	public static UMPHelpRequestMessageGroup UMPHelpRequestMessageGroup {
      get { 
        return (UMPHelpRequestMessageGroup)mSystemConfigSettings["UMPHelpRequestMessageGroup"]; 
      }
    }


	public static RPHelpRequestMessageGroup RPHelpRequestMessageGroup {
      get { 
        return (RPHelpRequestMessageGroup)mSystemConfigSettings["RPHelpRequestMessageGroup"]; 
      }
    }


	/// <summary>
	/// Only a lookup and cast, with no permission logic. How the value affects ordering is decided
	/// wherever this object is consumed.
	/// </summary>
	public static RPAuthorizedToOrderNextReview RPAuthorizedToOrderNextReview {
      get { 
        return (RPAuthorizedToOrderNextReview)mSystemConfigSettings["RPAuthorizedToOrderNextReview"]; 
      }
    }


	public static PPDisplayAffiliationInReferringSelection PPDisplayAffiliationInReferringSelection {
      get { 
        return (PPDisplayAffiliationInReferringSelection)mSystemConfigSettings["PPDisplayAffiliationInReferringSelection"]; 
      }
    }


	/// <summary>
	/// Any formatting with this value happens in the caller. The getter does not apply the format
	/// string or check its placeholders.
	/// </summary>
	public static PortalLocationLayoutFormatString PortalLocationLayoutFormatString {
      get { 
        return (PortalLocationLayoutFormatString)mSystemConfigSettings["PortalLocationLayoutFormatString"]; 
      }
    }


	/// <summary>
	/// Returns the filter setting object as stored. Nothing here parses or splits its contents.
	/// </summary>
	public static PPSiteSafeWordsFilter PPSiteSafeWordsFilter {
      get { 
        return (PPSiteSafeWordsFilter)mSystemConfigSettings["PPSiteSafeWordsFilter"]; 
      }
    }


	public static PPAdminVerificationScanDocumentType PPAdminVerificationScanDocumentType {
      get { 
        return (PPAdminVerificationScanDocumentType)mSystemConfigSettings["PPAdminVerificationScanDocumentType"]; 
      }
    }


	/// <summary>
	/// PortalLiveHelpScreenSharingURL, MiMS_URL, MiMS_DomainManagement_URL, NPI_URL, PECOS_URL and
	/// RADARInboundMessageServerUrl are returned as stored. No getter checks the address format.
	/// </summary>
	public static PortalLiveHelpScreenSharingURL PortalLiveHelpScreenSharingURL {
      get { 
        return (PortalLiveHelpScreenSharingURL)mSystemConfigSettings["PortalLiveHelpScreenSharingURL"]; 
      }
    }


	public static PPDisplayedImageAlert PPDisplayedImageAlert {
      get { 
        return (PPDisplayedImageAlert)mSystemConfigSettings["PPDisplayedImageAlert"]; 
      }
    }


	public static SyncReferringPracticeAddress SyncReferringPracticeAddress {
      get { 
        return (SyncReferringPracticeAddress)mSystemConfigSettings["SyncReferringPracticeAddress"]; 
      }
    }


	/// <summary>
	/// RPDefaultExamTabCriteria, RPDefaultOrderTabCriteria and UMPDefaultOrderTabCriteria are
	/// distinct keys. Editing the RP order criteria does not change the UMP ones.
	/// </summary>
	public static RPDefaultExamTabCriteria RPDefaultExamTabCriteria {
      get { 
        return (RPDefaultExamTabCriteria)mSystemConfigSettings["RPDefaultExamTabCriteria"]; 
      }
    }


	public static RPAllowQuickApproval RPAllowQuickApproval {
      get { 
        return (RPAllowQuickApproval)mSystemConfigSettings["RPAllowQuickApproval"]; 
      }
    }


	public static RPDefaultOrderTabCriteria RPDefaultOrderTabCriteria {
      get { 
        return (RPDefaultOrderTabCriteria)mSystemConfigSettings["RPDefaultOrderTabCriteria"]; 
      }
    }


	public static UMPDefaultOrderTabCriteria UMPDefaultOrderTabCriteria {
      get { 
        return (UMPDefaultOrderTabCriteria)mSystemConfigSettings["UMPDefaultOrderTabCriteria"]; 
      }
    }


	/// <summary>
	/// The options list arrives as one setting object. Any splitting into row counts happens
	/// outside this getter.
	/// </summary>
	public static RPWLMaxRowCountOptionsList RPWLMaxRowCountOptionsList {
      get { 
        return (RPWLMaxRowCountOptionsList)mSystemConfigSettings["RPWLMaxRowCountOptionsList"]; 
      }
    }


	/// <summary>
	/// RPNewAccountRequestMessageGroup and UMPNewAccountRequestMessageGroup are looked up
	/// separately. Neither falls back to the help-request groups above.
	/// </summary>
	public static RPNewAccountRequestMessageGroup RPNewAccountRequestMessageGroup {
      get { 
        return (RPNewAccountRequestMessageGroup)mSystemConfigSettings["RPNewAccountRequestMessageGroup"]; 
      }
    }


	public static UMPNewAccountRequestMessageGroup UMPNewAccountRequestMessageGroup {
      get { 
        return (UMPNewAccountRequestMessageGroup)mSystemConfigSettings["UMPNewAccountRequestMessageGroup"]; 
      }
    }


	/// <summary>
	/// The underscores in MiMS_URL and MiMS_DomainManagement_URL are part of both the type names
	/// and the keys. They must be kept in the stored keys as well.
	/// </summary>
	public static MiMS_URL MiMS_URL {
      get { 
        return (MiMS_URL)mSystemConfigSettings["MiMS_URL"]; 
      }
    }


	public static MiMS_DomainManagement_URL MiMS_DomainManagement_URL {
      get { 
        return (MiMS_DomainManagement_URL)mSystemConfigSettings["MiMS_DomainManagement_URL"]; 
      }
    }


	/// <summary>
	/// Returns the setting object for "PPPrepInstructionTypeCode". Interpreting the code is up to
	/// the caller.
	/// </summary>
	public static PPPrepInstructionTypeCode PPPrepInstructionTypeCode {
      get { 
        return (PPPrepInstructionTypeCode)mSystemConfigSettings["PPPrepInstructionTypeCode"]; 
      }
    }


	/// <summary>
	/// BreastBodyPartCode and DefaultPriorBreastDensity are independent entries. Nothing here ties
	/// the density default to the body part code.
	/// </summary>
	public static BreastBodyPartCode BreastBodyPartCode {
      get { 
        return (BreastBodyPartCode)mSystemConfigSettings["BreastBodyPartCode"]; 
      }
    }


	public static DefaultPriorBreastDensity DefaultPriorBreastDensity {
      get { 
        return (DefaultPriorBreastDensity)mSystemConfigSettings["DefaultPriorBreastDensity"]; 
      }
    }


	/// <summary>
	/// The value is handed back as stored in the settings collection, with no transformation in
	/// this code.
	/// </summary>
	public static GoogleAPIKey GoogleAPIKey {
      get { 
        return (GoogleAPIKey)mSystemConfigSettings["GoogleAPIKey"]; 
      }
    }


	/// <summary>
	/// PPSystemCode, RPSystemCode and UMPSystemCode are three keys. A caller that must pick one by
	/// portal has to branch itself.
	/// </summary>
	public static PPSystemCode PPSystemCode {
      get { 
        return (PPSystemCode)mSystemConfigSettings["PPSystemCode"]; 
      }
    }


	public static RPSystemCode RPSystemCode {
      get { 
        return (RPSystemCode)mSystemConfigSettings["RPSystemCode"]; 
      }
    }


	public static UMPSystemCode UMPSystemCode {
      get { 
        return (UMPSystemCode)mSystemConfigSettings["UMPSystemCode"]; 
      }
    }


	/// <summary>
	/// The enabled and visible settings below are each a separate lookup. For example,
	/// RPOrdersPageVisible and RPOrderingEnabled can hold unrelated values, since nothing here ties
	/// one to the other.
	/// </summary>
	public static PPGuestAccountCreationEnabled PPGuestAccountCreationEnabled {
      get { 
        return (PPGuestAccountCreationEnabled)mSystemConfigSettings["PPGuestAccountCreationEnabled"]; 
      }
    }


	public static PPAppointmentEnabled PPAppointmentEnabled {
      get { 
        return (PPAppointmentEnabled)mSystemConfigSettings["PPAppointmentEnabled"]; 
      }
    }


	public static RPOrdersPageVisible RPOrdersPageVisible {
      get { 
        return (RPOrdersPageVisible)mSystemConfigSettings["RPOrdersPageVisible"]; 
      }
    }


	public static RPOrderingEnabled RPOrderingEnabled {
      get { 
        return (RPOrderingEnabled)mSystemConfigSettings["RPOrderingEnabled"]; 
      }
    }


	public static RPAppointmentEnabled RPAppointmentEnabled {
      get { 
        return (RPAppointmentEnabled)mSystemConfigSettings["RPAppointmentEnabled"]; 
      }
    }


	public static PortalDoctorAddressTypeToDisplay PortalDoctorAddressTypeToDisplay {
      get { 
        return (PortalDoctorAddressTypeToDisplay)mSystemConfigSettings["PortalDoctorAddressTypeToDisplay"]; 
      }
    }


	/// <summary>
	/// RP and PP scheduling verify padding come from separate entries. Each portal's padding can be
	/// changed without touching the other.
	/// </summary>
	public static RPSchedulingVerifyPaddingHours RPSchedulingVerifyPaddingHours {
      get { 
        return (RPSchedulingVerifyPaddingHours)mSystemConfigSettings["RPSchedulingVerifyPaddingHours"]; 
      }
    }


	public static PPSchedulingVerifyPaddingHours PPSchedulingVerifyPaddingHours {
      get { 
        return (PPSchedulingVerifyPaddingHours)mSystemConfigSettings["PPSchedulingVerifyPaddingHours"]; 
      }
    }


	/// <summary>
	/// The no-prescription padding and the two authorization paddings are separate keys. The caller
	/// picks which padding applies; this code combines none of them.
	/// </summary>
	public static PPSchedulingNoPrescriptionHourPadding PPSchedulingNoPrescriptionHourPadding {
      get { 
        return (PPSchedulingNoPrescriptionHourPadding)mSystemConfigSettings["PPSchedulingNoPrescriptionHourPadding"]; 
      }
    }


	public static PortalAuthorizationRequiredHourPadding PortalAuthorizationRequiredHourPadding {
      get { 
        return (PortalAuthorizationRequiredHourPadding)mSystemConfigSettings["PortalAuthorizationRequiredHourPadding"]; 
      }
    }


	public static PortalAuthorizationNotRequiredHourPadding PortalAuthorizationNotRequiredHourPadding {
      get { 
        return (PortalAuthorizationNotRequiredHourPadding)mSystemConfigSettings["PortalAuthorizationNotRequiredHourPadding"]; 
      }
    }


	public static RPMissingAuthorizationPreventScheduling RPMissingAuthorizationPreventScheduling {
      get { 
        return (RPMissingAuthorizationPreventScheduling)mSystemConfigSettings["RPMissingAuthorizationPreventScheduling"]; 
      }
    }


	public static PortalAllowEveningWeekendScheduling PortalAllowEveningWeekendScheduling {
      get { 
        return (PortalAllowEveningWeekendScheduling)mSystemConfigSettings["PortalAllowEveningWeekendScheduling"]; 
      }
    }


	/// <summary>
	/// Returns the setting object only. Limiting a search range with it happens in the caller.
	/// </summary>
	public static PortalMaxSearchDays PortalMaxSearchDays {
      get { 
        return (PortalMaxSearchDays)mSystemConfigSettings["PortalMaxSearchDays"]; 
      }
    }


	/// <summary>
	/// The fail-attempt limit is read fresh on each access. Any counting of attempts lives outside
	/// this class.
	/// </summary>
	public static AppointmentSummaryAllowedFailAttempts AppointmentSummaryAllowedFailAttempts {
      get { 
        return (AppointmentSummaryAllowedFailAttempts)mSystemConfigSettings["AppointmentSummaryAllowedFailAttempts"]; 
      }
    }


	public static PPDefaultMaxExamSelection PPDefaultMaxExamSelection {
      get { 
        return (PPDefaultMaxExamSelection)mSystemConfigSettings["PPDefaultMaxExamSelection"]; 
      }
    }


	/// <summary>
	/// DefaultCheckInTime is returned as its own setting type. Turning it into a time value is left
	/// to members of that type.
	/// </summary>
	public static DefaultCheckInTime DefaultCheckInTime {
      get { 
        return (DefaultCheckInTime)mSystemConfigSettings["DefaultCheckInTime"]; 
      }
    }


	public static ResetInsuranceVerifiedOnReschedule ResetInsuranceVerifiedOnReschedule {
      get { 
        return (ResetInsuranceVerifiedOnReschedule)mSystemConfigSettings["ResetInsuranceVerifiedOnReschedule"]; 
      }
    }


	public static NPI_URL NPI_URL {
      get { 
        return (NPI_URL)mSystemConfigSettings["NPI_URL"]; 
      }
    }


	public static PECOS_URL PECOS_URL {
      get { 
        return (PECOS_URL)mSystemConfigSettings["PECOS_URL"]; 
      }
    }


	/// <summary>
	/// NPILength and NPILengthErrorText are separate entries. Changing the length does not update
	/// the text, so the two must be edited together.
	/// </summary>
	public static NPILengthErrorText NPILengthErrorText {
      get { 
        return (NPILengthErrorText)mSystemConfigSettings["NPILengthErrorText"]; 
      }
    }


	public static NPILength NPILength {
      get { 
        return (NPILength)mSystemConfigSettings["NPILength"]; 
      }
    }


	/// <summary>
	/// Each access reads the current entry. Whether limited updates apply is decided by code that
	/// inspects the returned object.
	/// </summary>
	public static EnableLimitedDBUpdates EnableLimitedDBUpdates {
      get { 
        return (EnableLimitedDBUpdates)mSystemConfigSettings["EnableLimitedDBUpdates"]; 
      }
    }


	/// <summary>
	/// The RADARSecureMessage title, disclaimer, server and port are four separate keys. A caller
	/// assembling a connection must read each one.
	/// </summary>
	public static RADARSecureMessageTitle RADARSecureMessageTitle {
      get { 
        return (RADARSecureMessageTitle)mSystemConfigSettings["RADARSecureMessageTitle"]; 
      }
    }


	public static RADARSecureMessageReportDisclaimer RADARSecureMessageReportDisclaimer {
      get { 
        return (RADARSecureMessageReportDisclaimer)mSystemConfigSettings["RADARSecureMessageReportDisclaimer"]; 
      }
    }


	public static RADARSecureMessageServer RADARSecureMessageServer {
      get { 
        return (RADARSecureMessageServer)mSystemConfigSettings["RADARSecureMessageServer"]; 
      }
    }


	public static RADARSecureMessagePort RADARSecureMessagePort {
      get { 
        return (RADARSecureMessagePort)mSystemConfigSettings["RADARSecureMessagePort"]; 
      }
    }


	/// <summary>
	/// The UM default status and resolution codes come in pairs, such as recommended and additional
	/// or STAT status and resolution. Each half has its own key, so the pairs are not validated
	/// against each other here.
	/// </summary>
	public static UMDefaultRecommendedStatusCode UMDefaultRecommendedStatusCode {
      get { 
        return (UMDefaultRecommendedStatusCode)mSystemConfigSettings["UMDefaultRecommendedStatusCode"]; 
      }
    }


	public static UMDefaultAdditionalResolutionCode UMDefaultAdditionalResolutionCode {
      get { 
        return (UMDefaultAdditionalResolutionCode)mSystemConfigSettings["UMDefaultAdditionalResolutionCode"]; 
      }
    }


	public static UMDefaultAlternativeResolutionCode UMDefaultAlternativeResolutionCode {
      get { 
        return (UMDefaultAlternativeResolutionCode)mSystemConfigSettings["UMDefaultAlternativeResolutionCode"]; 
      }
    }


	public static UMDefaultSTATStatusCode UMDefaultSTATStatusCode {
      get { 
        return (UMDefaultSTATStatusCode)mSystemConfigSettings["UMDefaultSTATStatusCode"]; 
      }
    }


	public static UMDefaultSTATResolutionCode UMDefaultSTATResolutionCode {
      get { 
        return (UMDefaultSTATResolutionCode)mSystemConfigSettings["UMDefaultSTATResolutionCode"]; 
      }
    }


	/// <summary>
	/// The approved status and resolution defaults carry the "Portal" prefix in their keys. They
	/// are different entries from the unprefixed UM defaults.
	/// </summary>
	public static PortalUMDefaultApprovedStatusCode PortalUMDefaultApprovedStatusCode {
      get { 
        return (PortalUMDefaultApprovedStatusCode)mSystemConfigSettings["PortalUMDefaultApprovedStatusCode"]; 
      }
    }


	public static PortalUMDefaultApprovedResolutionCode PortalUMDefaultApprovedResolutionCode {
      get { 
        return (PortalUMDefaultApprovedResolutionCode)mSystemConfigSettings["PortalUMDefaultApprovedResolutionCode"]; 
      }
    }


	public static UMDefaultGoldCardStatusCode UMDefaultGoldCardStatusCode {
      get { 
        return (UMDefaultGoldCardStatusCode)mSystemConfigSettings["UMDefaultGoldCardStatusCode"]; 
      }
    }


	public static UMDefaultGoldCardResolutionCode UMDefaultGoldCardResolutionCode {
      get { 
        return (UMDefaultGoldCardResolutionCode)mSystemConfigSettings["UMDefaultGoldCardResolutionCode"]; 
      }
    }


	/// <summary>
	/// The inbound-processing flag and the job-status-update flag are independent. Enabling one
	/// does not enable the other.
	/// </summary>
	public static EnableRADARInboundMessageProcessing EnableRADARInboundMessageProcessing {
      get { 
        return (EnableRADARInboundMessageProcessing)mSystemConfigSettings["EnableRADARInboundMessageProcessing"]; 
      }
    }


	public static EnableRADAREmailReportDeliveryJobStatusUpdates EnableRADAREmailReportDeliveryJobStatusUpdates {
      get { 
        return (EnableRADAREmailReportDeliveryJobStatusUpdates)mSystemConfigSettings["EnableRADAREmailReportDeliveryJobStatusUpdates"]; 
      }
    }


	/// <summary>
	/// RADARInboundMessageClientId, RADARInboundMessagePassword and RADARInboundMessageServerUrl
	/// are three lookups with no grouping. A caller that needs all three reads each property in
	/// turn.
	/// </summary>
	public static RADARInboundMessageClientId RADARInboundMessageClientId {
      get { 
        return (RADARInboundMessageClientId)mSystemConfigSettings["RADARInboundMessageClientId"]; 
      }
    }


	public static RADARInboundMessagePassword RADARInboundMessagePassword {
      get { 
        return (RADARInboundMessagePassword)mSystemConfigSettings["RADARInboundMessagePassword"]; 
      }
    }


	public static RADARInboundMessageServerUrl RADARInboundMessageServerUrl {
      get { 
        return (RADARInboundMessageServerUrl)mSystemConfigSettings["RADARInboundMessageServerUrl"]; 
      }
    }

    #endregion
  }
}
