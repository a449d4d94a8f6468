/*
 * Exposes system-wide configuration entries as typed static properties on the partial Config
 * class, plus a pair of helpers for one per-user setting. Every property in the system region
 * works the same way: it indexes the shared static mSystemConfigSettings collection with a string
 * key spelled like the property's name and casts the stored object to the setting class of that
 * name. Nothing here loads, caches or validates a value, so the collection must already hold an
 * entry of the right class under each key before any getter runs. The user region reads from a
 * DataTable the caller passes in instead. Those entries are found by a user key and the setting
 * class's name, and the actual reading and copying is done by GetUserConfigValue and
 * CloneUserConfig.
 */
using System.Collections.Concurrent;
using System.Data;
using CommonLib.Configuration.SystemSettings;
using CommonLib.Configuration.UserSettings;

namespace CommonLib.Configuration
{
    public partial class Config
    {

        #region SystemSettings

        /// <summary>
        /// Each property is get-only, so callers receive the shared setting object but cannot put a
        /// different object under the key through this class; changing which object is stored has
        /// to happen wherever mSystemConfigSettings is filled.
        /// </summary>
        public static  AddUseLocationFilterToWorklistSiteGroups AddUseLocationFilterToWorklistSiteGroups
        {
            // The key is a literal string, not taken from the type, so renaming the property or
            // its setting class leaves this lookup on the old key. The explicit cast throws
            // InvalidCastException if the object under the key is of another class.
            get { return (AddUseLocationFilterToWorklistSiteGroups)mSystemConfigSettings["AddUseLocationFilterToWorklistSiteGroups"]; }
            
        }


        /// <summary>
        /// Nothing is cached on the Config side: every read repeats the lookup, so a getter returns
        /// whatever object is stored under its key at the moment of the call.
        /// </summary>
        public static InboundRADARMessageFilter InboundRADARMessageFilter
        {
            get { return (InboundRADARMessageFilter)mSystemConfigSettings["InboundRADARMessageFilter"]; }

        }


        /// <summary>
        /// AutoIncludeLinkedStudiesForTech and AutoCopyPasteLinkedStudies are separate keys with
        /// separate classes, so a value stored for one has no effect on what the other getter
        /// returns.
        /// </summary>
        public static AutoIncludeLinkedStudiesForTech AutoIncludeLinkedStudiesForTech
        {
            get { return (AutoIncludeLinkedStudiesForTech)mSystemConfigSettings["AutoIncludeLinkedStudiesForTech"]; }

        }

        public static AutoCopyPasteLinkedStudies AutoCopyPasteLinkedStudies
        {
            get { return (AutoCopyPasteLinkedStudies)mSystemConfigSettings["AutoCopyPasteLinkedStudies"]; }

        }



        /// <summary>
        /// The four AutoAuth properties from here on each do their own lookup with no combined
        /// object. A caller needing several of them, for example enabled plus timeout, reads them
        /// one after another.
        /// </summary>
        public static AutoAuthEnabled AutoAuthEnabled
        {
            get { return (AutoAuthEnabled)mSystemConfigSettings["AutoAuthEnabled"]; }

        }




        public static AutoAuthStatus AutoAuthStatus
        {
            get { return (AutoAuthStatus)mSystemConfigSettings["AutoAuthStatus"]; }

        }



        public static AutoAuthEligibilityStatus AutoAuthEligibilityStatus
        {
            get { return (AutoAuthEligibilityStatus)mSystemConfigSettings["AutoAuthEligibilityStatus"]; }

        }



        public static AutoAuthTimeout AutoAuthTimeout
        {
            get { return (AutoAuthTimeout)mSystemConfigSettings["AutoAuthTimeout"]; }

        }

        /// <summary>
        /// The Email and RALBETO default contact type codes are two distinct entries. There is no
        /// fallback from one to the other in this code, so a missing or wrong entry under either
        /// key surfaces only when that property is read.
        /// </summary>
        public static QuickMessageEmailDefaultContactTypeCode QuickMessageEmailDefaultContactTypeCode
        {
            get { return (QuickMessageEmailDefaultContactTypeCode)mSystemConfigSettings["QuickMessageEmailDefaultContactTypeCode"]; }

        }

        public static QuickMessageRALBETODefaultContactTypeCode QuickMessageRALBETODefaultContactTypeCode
        {
            get { return (QuickMessageRALBETODefaultContactTypeCode)mSystemConfigSettings["QuickMessageRALBETODefaultContactTypeCode"]; }

        }


        /// <summary>
        /// Password requirements are split by prefix (PP, RP, UMP) into three independent keys and
        /// classes. A value set for one is never seen through the other two getters.
        /// </summary>
        public static PPPasswordRequirements PPPasswordRequirements
        {
            get { return (PPPasswordRequirements)mSystemConfigSettings["PPPasswordRequirements"]; }

        }

        public static RPPasswordRequirements RPPasswordRequirements
        {
            get { return (RPPasswordRequirements)mSystemConfigSettings["RPPasswordRequirements"]; }

        }

        public static UMPPasswordRequirements UMPPasswordRequirements
        {
            get { return (UMPPasswordRequirements)mSystemConfigSettings["UMPPasswordRequirements"]; }

        }



        public static ScheduledTaskOutputLocations ScheduledTaskOutputLocations
        {
            get { return (ScheduledTaskOutputLocations)mSystemConfigSettings["ScheduledTaskOutputLocations"]; }

        }

        /// <summary>
        /// PPDaysBeforeInactiveAccount and the unprefixed DaysBeforeInactiveAccount are looked up
        /// separately. Nothing in this class treats the prefixed entry as an override of the
        /// general one.
        /// </summary>
        public static PPDaysBeforeInactiveAccount PPDaysBeforeInactiveAccount
        {
            get { return (PPDaysBeforeInactiveAccount)mSystemConfigSettings["PPDaysBeforeInactiveAccount"]; }

        }

        public static DaysBeforeInactiveAccount DaysBeforeInactiveAccount
        {
            get { return (DaysBeforeInactiveAccount)mSystemConfigSettings["DaysBeforeInactiveAccount"]; }

        }

       
        public static DaysForBackupLayLetterViaMail DaysForBackupLayLetterViaMail
        {
            get { return (DaysForBackupLayLetterViaMail)mSystemConfigSettings["DaysForBackupLayLetterViaMail"]; }

        }

        /// <summary>
        /// AUCEnabled here and AUCEnabledPortal further down are separate keys. Reading one tells a
        /// caller nothing about the other.
        /// </summary>
        public static AUCEnabled AUCEnabled
        {
            get { return (AUCEnabled)mSystemConfigSettings["AUCEnabled"]; }

        }


        /// <summary>
        /// The URL and token are two lookups that return setting objects, not extracted strings. A
        /// caller building a request reads both and takes their values through the setting classes'
        /// own members.
        /// </summary>
        public static CareSelectURL CareSelectURL
        {
            get { return (CareSelectURL)mSystemConfigSettings["CareSelectURL"]; }

        }


        public static CareSelectToken CareSelectToken
        {
            get { return (CareSelectToken)mSystemConfigSettings["CareSelectToken"]; }

        }



    

        /// <summary>
        /// PatientFolderExtraColumnsToGet and WLExtraColumnsToGet further down are independent
        /// entries, so configuring extra columns for one list leaves the other unchanged.
        /// </summary>
        public static PatientFolderExtraColumnsToGet PatientFolderExtraColumnsToGet
        {
            get { return (PatientFolderExtraColumnsToGet)mSystemConfigSettings["PatientFolderExtraColumnsToGet"]; }

        }

        public static SuppressAllUnprintedBIRADS0LayLetters SuppressAllUnprintedBIRADS0LayLetters
        {
            get { return (SuppressAllUnprintedBIRADS0LayLetters)mSystemConfigSettings["SuppressAllUnprintedBIRADS0LayLetters"]; }

        }

        public static WLExtraColumnsToGet WLExtraColumnsToGet
        {
            get { return (WLExtraColumnsToGet)mSystemConfigSettings["WLExtraColumnsToGet"]; }

        }

        public static UMDefaultCancelledReasonCode UMDefaultCancelledReasonCode
        {
            get { return (UMDefaultCancelledReasonCode)mSystemConfigSettings["UMDefaultCancelledReasonCode"]; }

        }

        public static RPPACSDownloadViewerURL RPPACSDownloadViewerURL
        {
            get { return (RPPACSDownloadViewerURL)mSystemConfigSettings["RPPACSDownloadViewerURL"]; }

        }

        public static DisableBreastDrawingTool DisableBreastDrawingTool
        {
            get { return (DisableBreastDrawingTool)mSystemConfigSettings["DisableBreastDrawingTool"]; }

        }

        /// <summary>
        /// The update interval and thread count come back exactly as stored. No range check happens
        /// on this path, so zero or negative values reach whatever code schedules or sizes async
        /// work.
        /// </summary>
        public static AsyncJobUpdateInterval AsyncJobUpdateInterval
        {
            get { return (AsyncJobUpdateInterval)mSystemConfigSettings["AsyncJobUpdateInterval"]; }

        }

        public static AsyncJobThreads AsyncJobThreads
        {
            get { return (AsyncJobThreads)mSystemConfigSettings["AsyncJobThreads"]; }

        }


        /// <summary>
        /// DEXA and MRI procedure group codes are distinct keys; adding another modality's group
        /// code means adding both a stored entry and a property with a matching literal key.
        /// </summary>
        public static DEXAProcedureGroupCode DEXAProcedureGroupCode
        {
            get { return (DEXAProcedureGroupCode)mSystemConfigSettings["DEXAProcedureGroupCode"]; }

        }

        public static MRIProcedureGroupCode MRIProcedureGroupCode
        {
            get { return (MRIProcedureGroupCode)mSystemConfigSettings["MRIProcedureGroupCode"]; }

        }

        public static RADARNudgeAddRISLink RADARNudgeAddRISLink
        {
            get { return (RADARNudgeAddRISLink)mSystemConfigSettings["RADARNudgeAddRISLink"]; }

        }

        public static RADARNudgeAddProviderPortalLink RADARNudgeAddProviderPortalLink
        {
            get { return (RADARNudgeAddProviderPortalLink)mSystemConfigSettings["RADARNudgeAddProviderPortalLink"]; }

        }

        /// <summary>
        /// The help desk numbers follow the same PP/RP/UMP split as the password requirements, each
        /// under its own key.
        /// </summary>
        public static PPHelpDeskNumber PPHelpDeskNumber
        {
            get { return (PPHelpDeskNumber)mSystemConfigSettings["PPHelpDeskNumber"]; }

        }


        public static RPHelpDeskNumber RPHelpDeskNumber
        {
            get { return (RPHelpDeskNumber)mSystemConfigSettings["RPHelpDeskNumber"]; }

        }

        public static UMPHelpDeskNumber UMPHelpDeskNumber
        {
            get { return (UMPHelpDeskNumber)mSystemConfigSettings["UMPHelpDeskNumber"]; }

        }

        public static RPUMTrackingEnabled RPUMTrackingEnabled
        {
            get { return (RPUMTrackingEnabled)mSystemConfigSettings["RPUMTrackingEnabled"]; }

        }


        public static AttemptToLockOnSaveIfNotLocked AttemptToLockOnSaveIfNotLocked
        {
            get { return (AttemptToLockOnSaveIfNotLocked)mSystemConfigSettings["AttemptToLockOnSaveIfNotLocked"]; }

        }

        public static PatientSearchRecompile PatientSearchRecompile
        {
            get { return (PatientSearchRecompile)mSystemConfigSettings["PatientSearchRecompile"]; }

        }

        public static MammoTypesEnabledForLayLetters MammoTypesEnabledForLayLetters
        {
            get { return (MammoTypesEnabledForLayLetters)mSystemConfigSettings["MammoTypesEnabledForLayLetters"]; }

        }


        public static ManagementReportDefaultScreeningMammoType ManagementReportDefaultScreeningMammoType
        {
            get { return (ManagementReportDefaultScreeningMammoType)mSystemConfigSettings["ManagementReportDefaultScreeningMammoType"]; }

        }


        /// <summary>
        /// The client portal address, its logoff address and its URL parameters are three lookups.
        /// Combining them into one link is left to callers, so changing one entry does not alter
        /// the others.
        /// </summary>
        public static RADARClientPortalLogoffURL RADARClientPortalLogoffURL
        {
            get { return (RADARClientPortalLogoffURL)mSystemConfigSettings["RADARClientPortalLogoffURL"]; }

        }

        public static RADARClientPortalURL RADARClientPortalURL
        {
            get { return (RADARClientPortalURL)mSystemConfigSettings["RADARClientPortalURL"]; }

        }

        public static RADARClientPortalURLParameters RADARClientPortalURLParameters
        {
            get { return (RADARClientPortalURLParameters)mSystemConfigSettings["RADARClientPortalURLParameters"]; }

        }

        public static MinimumTimeBetweenRepeatProcedures MinimumTimeBetweenRepeatProcedures
        {
            get { return (MinimumTimeBetweenRepeatProcedures)mSystemConfigSettings["MinimumTimeBetweenRepeatProcedures"]; }

        }

        public static MaxAppointmentBookZoom MaxAppointmentBookZoom
        {
            get { return (MaxAppointmentBookZoom)mSystemConfigSettings["MaxAppointmentBookZoom"]; }

        }

        public static RADARNudgeTokenSaveInterval RADARNudgeTokenSaveInterval
        {
            get { return (RADARNudgeTokenSaveInterval)mSystemConfigSettings["RADARNudgeTokenSaveInterval"]; }

        }


        /// <summary>
        /// The DaysToKeep properties for availability templates, modality closures and modality
        /// restrictions are separate keys, so each retention period can differ.
        /// </summary>
        public static DaysToKeepAvailabilityTemplates DaysToKeepAvailabilityTemplates
        {
            get { return (DaysToKeepAvailabilityTemplates)mSystemConfigSettings["DaysToKeepAvailabilityTemplates"]; }

        }


        public static DaysToKeepModalityClosure DaysToKeepModalityClosure
        {
            get { return (DaysToKeepModalityClosure)mSystemConfigSettings["DaysToKeepModalityClosure"]; }

        }

        public static DaysToKeepModalityRestrictions DaysToKeepModalityRestrictions
        {
            get { return (DaysToKeepModalityRestrictions)mSystemConfigSettings["DaysToKeepModalityRestrictions"]; }

        }

        public static RADARInboundChannelRestartInterval RADARInboundChannelRestartInterval
        {
            get { return (RADARInboundChannelRestartInterval)mSystemConfigSettings["RADARInboundChannelRestartInterval"]; }

        }
        

        /// <summary>
        /// As everywhere in this region, the property's type and the key string must stay in step.
        /// Adding a new setting means matching the literal here to the key used when the collection
        /// is filled.
        /// </summary>
        public static ConflictIntervalForNoResourceAssigned ConflictIntervalForNoResourceAssigned
        {
            get { return (ConflictIntervalForNoResourceAssigned)mSystemConfigSettings["ConflictIntervalForNoResourceAssigned"]; }

        }

        public static DaysToKeepExpiredIcodePasswordValidation DaysToKeepExpiredIcodePasswordValidation
        {
            get { return (DaysToKeepExpiredIcodePasswordValidation)mSystemConfigSettings["DaysToKeepExpiredIcodePasswordValidation"]; }

        }
        
        public static ExtraInfoPasswordPattern ExtraInfoPasswordPattern
        {
            get { return (ExtraInfoPasswordPattern)mSystemConfigSettings["ExtraInfoPasswordPattern"]; }

        }


        public static InboundDocumentFilenameParser InboundDocumentFilenameParser
        {
            get { return (InboundDocumentFilenameParser)mSystemConfigSettings["InboundDocumentFilenameParser"]; }

        }

        public static AIServiceEndpoint AIServiceEndpoint
        {
            get { return (AIServiceEndpoint)mSystemConfigSettings["AIServiceEndpoint"]; }

        }


        /// <summary>
        /// The UM worklist filter and the UM default and bypass status and resolution codes that
        /// follow are looked up one by one. Default and bypass codes are stored apart, so a caller
        /// picks the pair it needs by property.
        /// </summary>
        public static UMWorklistExamStatusFilter UMWorklistExamStatusFilter
        {
            get { return (UMWorklistExamStatusFilter)mSystemConfigSettings["UMWorklistExamStatusFilter"]; }

        }


        public static UMDefaultStatusCode UMDefaultStatusCode
        {
            get { return (UMDefaultStatusCode)mSystemConfigSettings["UMDefaultStatusCode"]; }

        }

        public static UMDefaultResolutionCode UMDefaultResolutionCode
        {
            get { return (UMDefaultResolutionCode)mSystemConfigSettings["UMDefaultResolutionCode"]; }

        }


        public static UMBypassStatusCode UMBypassStatusCode
        {
            get { return (UMBypassStatusCode)mSystemConfigSettings["UMBypassStatusCode"]; }

        }

        public static UMBypassResolutionCode UMBypassResolutionCode
        {
            get { return (UMBypassResolutionCode)mSystemConfigSettings["UMBypassResolutionCode"]; }

        }

        public static DirectMessageAttachmentsFolderLocation DirectMessageAttachmentsFolderLocation
        {
            get { return (DirectMessageAttachmentsFolderLocation)mSystemConfigSettings["DirectMessageAttachmentsFolderLocation"]; }

        }


        /// <summary>
        /// This interval is returned as the stored setting object. Converting it to a timer period,
        /// and handling a value of zero, is done by the caller.
        /// </summary>
        public static ServiceCallStatsUploadIntervalInMinutes ServiceCallStatsUploadIntervalInMinutes
        {
            get { return (ServiceCallStatsUploadIntervalInMinutes)mSystemConfigSettings["ServiceCallStatsUploadIntervalInMinutes"]; }

        }

        public static DefaultCDBurnCompression DefaultCDBurnCompression
        {
            get { return (DefaultCDBurnCompression)mSystemConfigSettings["DefaultCDBurnCompression"]; }

        }

        public static AppointmentBookCombineConsecutive AppointmentBookCombineConsecutive
        {
            get { return (AppointmentBookCombineConsecutive)mSystemConfigSettings["AppointmentBookCombineConsecutive"]; }

        }


        public static PortalZipCodeEnabled PortalZipCodeEnabled
        {
            get { return (PortalZipCodeEnabled)mSystemConfigSettings["PortalZipCodeEnabled"]; }

        }


        public static RPEnableAppointmentConfirmationRequest RPEnableAppointmentConfirmationRequest
        {
            get { return (RPEnableAppointmentConfirmationRequest)mSystemConfigSettings["RPEnableAppointmentConfirmationRequest"]; }

        }

        public static PPEnableAppointmentConfirmationRequest PPEnableAppointmentConfirmationRequest
        {
            get { return (PPEnableAppointmentConfirmationRequest)mSystemConfigSettings["PPEnableAppointmentConfirmationRequest"]; }

        }

        public static AUCEnabledPortal AUCEnabledPortal
        {
            get { return (AUCEnabledPortal)mSystemConfigSettings["AUCEnabledPortal"]; }

        }

        public static AUCPatientEntry AUCPatientEntry
        {
            get { return (AUCPatientEntry)mSystemConfigSettings["AUCPatientEntry"]; }
        }

        public static AUCRequiredStatus AUCRequiredStatus
        {
            get { return (AUCRequiredStatus)mSystemConfigSettings["AUCRequiredStatus"]; }

        }

        public static AUCCheckAllCarriers AUCCheckAllCarriers
        {
            get { return (AUCCheckAllCarriers)mSystemConfigSettings["AUCCheckAllCarriers"]; }

        }


        /// <summary>
        /// Despite its name, this property is served from the same shared collection as every other
        /// setting; it does no caching of its own.
        /// </summary>
        public static LookupCacheSettings LookupCacheSettings
        {
            get { return (LookupCacheSettings)mSystemConfigSettings["LookupCacheSettings"]; }

        }


        public static InsuranceCardScanType InsuranceCardScanType
        {
            get { return (InsuranceCardScanType)mSystemConfigSettings["InsuranceCardScanType"]; }

        }

        public static PhoneNumberDefaultMobile PhoneNumberDefaultMobile
        {
            get { return (PhoneNumberDefaultMobile)mSystemConfigSettings["PhoneNumberDefaultMobile"]; }

        }

        public static RADARQuickMessageTextLimit RADARQuickMessageTextLimit
        {
            get { return (RADARQuickMessageTextLimit)mSystemConfigSettings["RADARQuickMessageTextLimit"]; }

        }
        
        /// <summary>
        /// The time-to-live arrives as the setting object itself. This getter does not convert it
        /// to a TimeSpan or clamp it.
        /// </summary>
        public static WSCacheItemTimeToLiveMS WSCacheItemTimeToLiveMS
        {
            get { return (WSCacheItemTimeToLiveMS)mSystemConfigSettings["WSCacheItemTimeToLiveMS"]; }

        }

        public static PPProcedurePickerDefault PPProcedurePickerDefault
        {
            get { return (PPProcedurePickerDefault)mSystemConfigSettings["PPProcedurePickerDefault"]; }

        }


        public static RPProcedurePickerDefault RPProcedurePickerDefault
        {
            get { return (RPProcedurePickerDefault)mSystemConfigSettings["RPProcedurePickerDefault"]; }

        }

        public static EMRDeleteMessage EMRDeleteMessage
        {
            get { return (EMRDeleteMessage)mSystemConfigSettings["EMRDeleteMessage"]; }

        }

        public static UMDocumentTypes UMDocumentTypes
        {
            get { return (UMDocumentTypes)mSystemConfigSettings["UMDocumentTypes"]; }

        }

        public static PACSLoginWithRISDBUserID PACSLoginWithRISDBUserID
        {
            get { return (PACSLoginWithRISDBUserID)mSystemConfigSettings["PACSLoginWithRISDBUserID"]; }

        }

        public static AllowedCrossRoomSchedulingModalityTypes AllowedCrossRoomSchedulingModalityTypes
        {
            get { return (AllowedCrossRoomSchedulingModalityTypes)mSystemConfigSettings["AllowedCrossRoomSchedulingModalityTypes"]; }

        }

        /// <summary>
        /// The ORP group from here to ORPDaysUntilExpiry is nine separate keys, each beginning with
        /// the same prefix as its property. Each one fails independently at its cast if its entry
        /// is of the wrong class.
        /// </summary>
        public static ORPFormsMaxDays ORPFormsMaxDays
        {
            get { return (ORPFormsMaxDays)mSystemConfigSettings["ORPFormsMaxDays"]; }

        }

        public static ORPAPIEnabled ORPAPIEnabled
        {
            get { return (ORPAPIEnabled)mSystemConfigSettings["ORPAPIEnabled"]; }

        }

        public static ORPClientKey ORPClientKey
        {
            get { return (ORPClientKey)mSystemConfigSettings["ORPClientKey"]; }

        }

        public static ORPUserID ORPUserID
        {
            get { return (ORPUserID)mSystemConfigSettings["ORPUserID"]; }

        }


        public static ORPTokenSalt ORPTokenSalt
        {
            get { return (ORPTokenSalt)mSystemConfigSettings["ORPTokenSalt"]; }

        }


        public static ORPAPIIntegrationKey ORPAPIIntegrationKey
        {
            get { return (ORPAPIIntegrationKey)mSystemConfigSettings["ORPAPIIntegrationKey"]; }

        }

        public static ORPFriendlyName ORPFriendlyName
        {
            get { return (ORPFriendlyName)mSystemConfigSettings["ORPFriendlyName"]; }

        }



        public static ORPExternalBaseURL ORPExternalBaseURL
        {
            get { return (ORPExternalBaseURL)mSystemConfigSettings["ORPExternalBaseURL"]; }

        }

        public static ORPDaysUntilExpiry ORPDaysUntilExpiry
        {
            get { return (ORPDaysUntilExpiry)mSystemConfigSettings["ORPDaysUntilExpiry"]; }

        }

        
        /// <summary>
        /// The patient transaction lock flag is read fresh on every access, so code that checks it
        /// twice in one operation can see two different objects if the stored entry changes in
        /// between.
        /// </summary>
        public static PatientTransactionLockEnabled PatientTransactionLockEnabled
        {
            get { return (PatientTransactionLockEnabled)mSystemConfigSettings["PatientTransactionLockEnabled"]; }

        }

        /// <summary>
        /// AllowImaginePreApprovedPayment and PreApprovedPaymentOnReviewScreen are two independent
        /// entries. Nothing here makes the second depend on the first.
        /// </summary>
        public static AllowImaginePreApprovedPayment AllowImaginePreApprovedPayment
        {
            get { return (AllowImaginePreApprovedPayment)mSystemConfigSettings["AllowImaginePreApprovedPayment"]; }

        }

        public static PreApprovedPaymentOnReviewScreen PreApprovedPaymentOnReviewScreen
        {
            get { return (PreApprovedPaymentOnReviewScreen)mSystemConfigSettings["PreApprovedPaymentOnReviewScreen"]; }

        }


        public static BrowserUserAgentString BrowserUserAgentString
        {
            get { return (BrowserUserAgentString)mSystemConfigSettings["BrowserUserAgentString"]; }

        }




        public static PPReportHoldPeriodDaysAlternate PPReportHoldPeriodDaysAlternate
        {
            get { return (PPReportHoldPeriodDaysAlternate)mSystemConfigSettings["PPReportHoldPeriodDaysAlternate"]; }

        }

        public static DefaultCDSMIntegration DefaultCDSMIntegration
        {
            get { return (DefaultCDSMIntegration)mSystemConfigSettings["DefaultCDSMIntegration"]; }

        }


        public static EIS_EMROrderUpdatesEnabled EIS_EMROrderUpdatesEnabled
        {
            get { return (EIS_EMROrderUpdatesEnabled)mSystemConfigSettings["EIS_EMROrderUpdatesEnabled"]; }

        }

 

        public static SecurePicDocumentType SecurePicDocumentType
        {
            get { return (SecurePicDocumentType)mSystemConfigSettings["SecurePicDocumentType"]; }

        }


        public static PeerReviewProcedureEligibilityTimeFrame PeerReviewProcedureEligibilityTimeFrame
        {
            get { return (PeerReviewProcedureEligibilityTimeFrame)mSystemConfigSettings["PeerReviewProcedureEligibilityTimeFrame"]; }

        }


        public static RPClinicalNoteClinicalTask RPClinicalNoteClinicalTask
        {
            get { return (RPClinicalNoteClinicalTask)mSystemConfigSettings["RPClinicalNoteClinicalTask"]; }

        }
        

        public static PPAllowAddExamAndSchedule PPAllowAddExamAndSchedule
        {
            get { return (PPAllowAddExamAndSchedule)mSystemConfigSettings["PPAllowAddExamAndSchedule"]; }

        }
        
        /// <summary>
        /// The maximum follow-up days for B0 and for B45 are separate keys, so each limit is set
        /// and read on its own.
        /// </summary>
        public static MaxDaysForB0FU MaxDaysForB0FU
        {
            get { return (MaxDaysForB0FU)mSystemConfigSettings["MaxDaysForB0FU"]; }

        }
        
        public static MaxDaysForB45FU MaxDaysForB45FU
        {
            get { return (MaxDaysForB45FU)mSystemConfigSettings["MaxDaysForB45FU"]; }

        }

        /// <summary>
        /// This is the last system getter. Properties added after it should keep the same
        /// literal-key and cast pattern so the region stays uniform.
        /// </summary>
        public static MinimumDocTypeConfidence MinimumDocTypeConfidence
        {
            get { return (MinimumDocTypeConfidence)mSystemConfigSettings["MinimumDocTypeConfidence"]; }

        }

        #endregion SystemSettings




        #region UserSettings


        /// <summary>
        /// Builds a fresh DefaultPACSViewerType for one user from the caller's table, rather than
        /// reading the shared system collection. Every call creates a new object, and this method
        /// does not store it anywhere.
        /// </summary>
        public static DefaultPACSViewerType GetDefaultPACSViewerType( DataTable aUserConfigTable,  int aUserKey)
        {
            // The key comes from typeof(...).Name, so it follows the class name if the class is
            // renamed, unlike the literal keys in the system region.
            string rawVal = GetUserConfigValue(aUserConfigTable, aUserKey, typeof(DefaultPACSViewerType).Name);
            // Holding the new object as ConfigSettingBase lets the raw string be assigned through
            // the base class's CurrentValue member.
            ConfigSettingBase tempVal = new DefaultPACSViewerType();
            tempVal.CurrentValue = rawVal;
            // This cast cannot fail, because tempVal was created as a DefaultPACSViewerType just
            // above.
            return (DefaultPACSViewerType)tempVal;
        }


        /// <summary>
        /// Copies this one setting from one user to another in the given table by passing the
        /// type's name as the key to CloneUserConfig.
        /// </summary>
        public static void CloneDefaultPACSViewerType(DataTable aUserConfigTable, int aSrcUserKey, int aDstUserKey)
        {
            // Source comes before destination in the argument order; swapping aSrcUserKey and
            // aDstUserKey would copy the setting the other way.
            CloneUserConfig(aUserConfigTable, aSrcUserKey,aDstUserKey, typeof(DefaultPACSViewerType).Name);
        }


        #endregion UserSettings

    }

}
