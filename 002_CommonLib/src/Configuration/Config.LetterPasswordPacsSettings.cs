/*
 * Exposes one block of the system settings as read-only static properties of the partial Config
 * class. Each getter indexes the class's shared mSystemConfigSettings collection with a string key
 * spelled exactly like the property name. It then casts the stored entry to the nested
 * SystemSettings type of the same name. No getter caches, converts or checks the value, so every
 * read goes back to the shared collection and sees the entry it holds at that moment. The
 * properties are independent and need no call order, but each expects an entry of its own type
 * under its key when read.
 */
using System.Collections.Concurrent;

namespace CommonLib.Configuration
{
    public partial class Config
    {
        /// <summary>
        /// A read such as Config.DaysToKeepPatientMergeRequests returns an object of the nested
        /// SystemSettings type, so callers work with that type, not with a bare number or string.
        /// </summary>
        public static SystemSettings.DaysToKeepPatientMergeRequests DaysToKeepPatientMergeRequests { get { return ((SystemSettings.DaysToKeepPatientMergeRequests)mSystemConfigSettings["DaysToKeepPatientMergeRequests"]); } }

        /// <summary>
        /// The key is a string literal, so the compiler does not tie it to the property name.
        /// Renaming the property leaves the key as it was, and editing the literal alone makes the
        /// lookup ask for a key the collection may not hold.
        /// </summary>
        public static SystemSettings.DiagnosticReportDefaultBody DiagnosticReportDefaultBody { get { return ((SystemSettings.DiagnosticReportDefaultBody)mSystemConfigSettings["DiagnosticReportDefaultBody"]); } }

        /// <summary>
        /// The cast is checked at run time. If the entry under "ElectronicOrderReportTemplate" is
        /// of some other type, the failure surfaces when this property is read, not when the
        /// collection is filled.
        /// </summary>
        public static SystemSettings.ElectronicOrderReportTemplate ElectronicOrderReportTemplate { get { return ((SystemSettings.ElectronicOrderReportTemplate)mSystemConfigSettings["ElectronicOrderReportTemplate"]); } }

        /// <summary>
        /// PPLayLetterConfirmationRequired and the lay letter entries near it (scan type,
        /// distribution method) sit under separate keys, so changing one entry in the collection
        /// changes only its own property.
        /// </summary>
        public static SystemSettings.PPLayLetterConfirmationRequired PPLayLetterConfirmationRequired { get { return ((SystemSettings.PPLayLetterConfirmationRequired)mSystemConfigSettings["PPLayLetterConfirmationRequired"]); } }

        /// <summary>
        /// No property in this file has a setter, so a new value cannot be assigned through Config;
        /// it has to be placed in the collection under the key instead.
        /// </summary>
        public static SystemSettings.LayLetterScanType LayLetterScanType { get { return ((SystemSettings.LayLetterScanType)mSystemConfigSettings["LayLetterScanType"]); } }

        /// <summary>
        /// The good faith estimate settings use three keys: template here, then scan type and
        /// distribution method. A caller that needs all three makes three separate lookups, and
        /// each can fail on its own.
        /// </summary>
        public static SystemSettings.GoodFaithEstimateTemplate GoodFaithEstimateTemplate { get { return ((SystemSettings.GoodFaithEstimateTemplate)mSystemConfigSettings["GoodFaithEstimateTemplate"]); } }

        public static SystemSettings.GoodFaithEstimateScanType GoodFaithEstimateScanType { get { return ((SystemSettings.GoodFaithEstimateScanType)mSystemConfigSettings["GoodFaithEstimateScanType"]); } }

        /// <summary>
        /// GoodFaithEstimateDistributionMethod and LayLetterDistributionMethod are distinct keys,
        /// so the two letter kinds can be set to different methods; neither getter falls back to
        /// the other.
        /// </summary>
        public static SystemSettings.GoodFaithEstimateDistributionMethod GoodFaithEstimateDistributionMethod { get { return ((SystemSettings.GoodFaithEstimateDistributionMethod)mSystemConfigSettings["GoodFaithEstimateDistributionMethod"]); } }

        public static SystemSettings.LayLetterDistributionMethod LayLetterDistributionMethod { get { return ((SystemSettings.LayLetterDistributionMethod)mSystemConfigSettings["LayLetterDistributionMethod"]); } }

        /// <summary>
        /// PatientClassDefaultCode and PatientClassTechOnlyCode are separate entries.
        /// BillForTechOnlyConfiguredProcedures between them is read on its own, so nothing here
        /// makes the tech-only code depend on that flag.
        /// </summary>
        public static SystemSettings.PatientClassDefaultCode PatientClassDefaultCode { get { return ((SystemSettings.PatientClassDefaultCode)mSystemConfigSettings["PatientClassDefaultCode"]); } }

        public static SystemSettings.BillForTechOnlyConfiguredProcedures BillForTechOnlyConfiguredProcedures { get { return ((SystemSettings.BillForTechOnlyConfiguredProcedures)mSystemConfigSettings["BillForTechOnlyConfiguredProcedures"]); } }

        public static SystemSettings.PatientClassTechOnlyCode PatientClassTechOnlyCode { get { return ((SystemSettings.PatientClassTechOnlyCode)mSystemConfigSettings["PatientClassTechOnlyCode"]); } }

        /// <summary>
        /// OrderLevelIVT and SelfPayAppearOnIVTWL are separate keys, and neither getter consults
        /// the other.
        /// </summary>
        public static SystemSettings.OrderLevelIVT OrderLevelIVT { get { return ((SystemSettings.OrderLevelIVT)mSystemConfigSettings["OrderLevelIVT"]); } }

        public static SystemSettings.SelfPayAppearOnIVTWL SelfPayAppearOnIVTWL { get { return ((SystemSettings.SelfPayAppearOnIVTWL)mSystemConfigSettings["SelfPayAppearOnIVTWL"]); } }

        /// <summary>
        /// DirectMessageFromAddress is returned as the stored setting object with no format check,
        /// so any check on the address belongs to the code that uses it.
        /// </summary>
        public static SystemSettings.DirectMessageFromAddress DirectMessageFromAddress { get { return ((SystemSettings.DirectMessageFromAddress)mSystemConfigSettings["DirectMessageFromAddress"]); } }

        /// <summary>
        /// PasswordLockedMessage and AccountDisabledMessage are two keys, so locked and disabled
        /// accounts can show different text; neither getter substitutes the other's entry.
        /// </summary>
        public static SystemSettings.PasswordLockedMessage PasswordLockedMessage { get { return ((SystemSettings.PasswordLockedMessage)mSystemConfigSettings["PasswordLockedMessage"]); } }

        public static SystemSettings.AccountDisabledMessage AccountDisabledMessage { get { return ((SystemSettings.AccountDisabledMessage)mSystemConfigSettings["AccountDisabledMessage"]); } }

        /// <summary>
        /// Four failed-attempt limits are read under four keys: Portal here, PP, PPAdmin and the
        /// unprefixed AllowedPasswordFailAttempts further down. Nothing here picks among them, so
        /// the caller chooses which one applies.
        /// </summary>
        public static SystemSettings.PortalAllowedPasswordFailAttempts PortalAllowedPasswordFailAttempts { get { return ((SystemSettings.PortalAllowedPasswordFailAttempts)mSystemConfigSettings["PortalAllowedPasswordFailAttempts"]); } }

        public static SystemSettings.PPAllowedPasswordFailAttempts PPAllowedPasswordFailAttempts { get { return ((SystemSettings.PPAllowedPasswordFailAttempts)mSystemConfigSettings["PPAllowedPasswordFailAttempts"]); } }

        public static SystemSettings.PPAdminAllowedPasswordFailAttempts PPAdminAllowedPasswordFailAttempts { get { return ((SystemSettings.PPAdminAllowedPasswordFailAttempts)mSystemConfigSettings["PPAdminAllowedPasswordFailAttempts"]); } }

        public static SystemSettings.OptimizedDataSetAssignments OptimizedDataSetAssignments { get { return ((SystemSettings.OptimizedDataSetAssignments)mSystemConfigSettings["OptimizedDataSetAssignments"]); } }

        /// <summary>
        /// AllowedPasswordFailAttempts is a fourth separate entry, not a default that the three
        /// prefixed limits fall back to.
        /// </summary>
        public static SystemSettings.AllowedPasswordFailAttempts AllowedPasswordFailAttempts { get { return ((SystemSettings.AllowedPasswordFailAttempts)mSystemConfigSettings["AllowedPasswordFailAttempts"]); } }

        public static SystemSettings.DigitalFormsNumberOfDaysToPullForward DigitalFormsNumberOfDaysToPullForward { get { return ((SystemSettings.DigitalFormsNumberOfDaysToPullForward)mSystemConfigSettings["DigitalFormsNumberOfDaysToPullForward"]); } }

        /// <summary>
        /// ExpirePasswordInDays and RecentPasswordRestrictionCount are separate entries. These
        /// getters do no range check, so a zero or negative stored value reaches callers as stored.
        /// </summary>
        public static SystemSettings.ExpirePasswordInDays ExpirePasswordInDays { get { return ((SystemSettings.ExpirePasswordInDays)mSystemConfigSettings["ExpirePasswordInDays"]); } }

        public static SystemSettings.RecentPasswordRestrictionCount RecentPasswordRestrictionCount { get { return ((SystemSettings.RecentPasswordRestrictionCount)mSystemConfigSettings["RecentPasswordRestrictionCount"]); } }

        /// <summary>
        /// StrongPasswordRegex and StrongPasswordRegexHint are stored under two keys, so replacing
        /// the pattern entry leaves the hint unchanged. Keeping the hint in step with the pattern
        /// falls to whoever fills the collection.
        /// </summary>
        public static SystemSettings.StrongPasswordRegex StrongPasswordRegex { get { return ((SystemSettings.StrongPasswordRegex)mSystemConfigSettings["StrongPasswordRegex"]); } }

        public static SystemSettings.StrongPasswordRegexHint StrongPasswordRegexHint { get { return ((SystemSettings.StrongPasswordRegexHint)mSystemConfigSettings["StrongPasswordRegexHint"]); } }

        /// <summary>
        /// The EmailPDF password pattern and its hint follow the same two-key split as the strong
        /// password pair, and this getter neither compiles nor tests the pattern.
        /// </summary>
        public static SystemSettings.EmailPDFPasswordRegex EmailPDFPasswordRegex { get { return ((SystemSettings.EmailPDFPasswordRegex)mSystemConfigSettings["EmailPDFPasswordRegex"]); } }

        public static SystemSettings.EmailPDFPasswordRegexHint EmailPDFPasswordRegexHint { get { return ((SystemSettings.EmailPDFPasswordRegexHint)mSystemConfigSettings["EmailPDFPasswordRegexHint"]); } }

        public static SystemSettings.EnableNotRegisteredInPECOSWarning EnableNotRegisteredInPECOSWarning { get { return ((SystemSettings.EnableNotRegisteredInPECOSWarning)mSystemConfigSettings["EnableNotRegisteredInPECOSWarning"]); } }

        /// <summary>
        /// SchedulingBookingLockTimeout and PortalSchedulingBookingLockTimeout below are separate
        /// keys; neither getter falls back to the other.
        /// </summary>
        public static SystemSettings.SchedulingBookingLockTimeout SchedulingBookingLockTimeout { get { return ((SystemSettings.SchedulingBookingLockTimeout)mSystemConfigSettings["SchedulingBookingLockTimeout"]); } }

        public static SystemSettings.PortalSchedulingBookingLockTimeout PortalSchedulingBookingLockTimeout { get { return ((SystemSettings.PortalSchedulingBookingLockTimeout)mSystemConfigSettings["PortalSchedulingBookingLockTimeout"]); } }

        /// <summary>
        /// PortalInactiveTimeout and PortalSessionTimeout are two separate entries. Nothing here
        /// relates one value to the other, for example by keeping one below the other.
        /// </summary>
        public static SystemSettings.PortalInactiveTimeout PortalInactiveTimeout { get { return ((SystemSettings.PortalInactiveTimeout)mSystemConfigSettings["PortalInactiveTimeout"]); } }

        public static SystemSettings.PortalSessionTimeout PortalSessionTimeout { get { return ((SystemSettings.PortalSessionTimeout)mSystemConfigSettings["PortalSessionTimeout"]); } }

        /// <summary>
        /// The four URL properties (ThinBaseURL, PatientPortalURL,
        /// AppointmentSummaryPatientPortalURL, ReferringPortalURL) each read their own key. None is
        /// built from ThinBaseURL here, so changing the base entry does not change the others.
        /// </summary>
        public static SystemSettings.ThinBaseURL ThinBaseURL { get { return ((SystemSettings.ThinBaseURL)mSystemConfigSettings["ThinBaseURL"]); } }

        public static SystemSettings.PatientPortalURL PatientPortalURL { get { return ((SystemSettings.PatientPortalURL)mSystemConfigSettings["PatientPortalURL"]); } }

        public static SystemSettings.AppointmentSummaryPatientPortalURL AppointmentSummaryPatientPortalURL { get { return ((SystemSettings.AppointmentSummaryPatientPortalURL)mSystemConfigSettings["AppointmentSummaryPatientPortalURL"]); } }

        public static SystemSettings.ReferringPortalURL ReferringPortalURL { get { return ((SystemSettings.ReferringPortalURL)mSystemConfigSettings["ReferringPortalURL"]); } }

        /// <summary>
        /// Seven BIRAD defaults are keyed 0 through 6, and there is no indexed accessor. A caller
        /// holding a number must map it to a property itself: for 3 it reads
        /// LayletterBIRAD3Default, which looks up "LayletterBIRAD3Default". A number outside 0 to 6
        /// has no property here.
        /// </summary>
        public static SystemSettings.LayletterBIRAD0Default LayletterBIRAD0Default { get { return ((SystemSettings.LayletterBIRAD0Default)mSystemConfigSettings["LayletterBIRAD0Default"]); } }

        public static SystemSettings.LayletterBIRAD1Default LayletterBIRAD1Default { get { return ((SystemSettings.LayletterBIRAD1Default)mSystemConfigSettings["LayletterBIRAD1Default"]); } }

        public static SystemSettings.LayletterBIRAD2Default LayletterBIRAD2Default { get { return ((SystemSettings.LayletterBIRAD2Default)mSystemConfigSettings["LayletterBIRAD2Default"]); } }

        public static SystemSettings.LayletterBIRAD3Default LayletterBIRAD3Default { get { return ((SystemSettings.LayletterBIRAD3Default)mSystemConfigSettings["LayletterBIRAD3Default"]); } }

        public static SystemSettings.LayletterBIRAD4Default LayletterBIRAD4Default { get { return ((SystemSettings.LayletterBIRAD4Default)mSystemConfigSettings["LayletterBIRAD4Default"]); } }

        public static SystemSettings.LayletterBIRAD5Default LayletterBIRAD5Default { get { return ((SystemSettings.LayletterBIRAD5Default)mSystemConfigSettings["LayletterBIRAD5Default"]); } }

        public static SystemSettings.LayletterBIRAD6Default LayletterBIRAD6Default { get { return ((SystemSettings.LayletterBIRAD6Default)mSystemConfigSettings["LayletterBIRAD6Default"]); } }

        /// <summary>
        /// Three Mammo default groups follow (invitation, short-term follow-up and call back), each
        /// numbered 1 to 3, nine properties in all. Their numbering starts at 1, while the BIRAD
        /// defaults above start at 0.
        /// </summary>
        public static SystemSettings.MammoInvitationDefault1 MammoInvitationDefault1 { get { return ((SystemSettings.MammoInvitationDefault1)mSystemConfigSettings["MammoInvitationDefault1"]); } }

        public static SystemSettings.MammoInvitationDefault2 MammoInvitationDefault2 { get { return ((SystemSettings.MammoInvitationDefault2)mSystemConfigSettings["MammoInvitationDefault2"]); } }

        public static SystemSettings.MammoInvitationDefault3 MammoInvitationDefault3 { get { return ((SystemSettings.MammoInvitationDefault3)mSystemConfigSettings["MammoInvitationDefault3"]); } }

        public static SystemSettings.MammoShortTermFollowupDefault1 MammoShortTermFollowupDefault1 { get { return ((SystemSettings.MammoShortTermFollowupDefault1)mSystemConfigSettings["MammoShortTermFollowupDefault1"]); } }

        public static SystemSettings.MammoShortTermFollowupDefault2 MammoShortTermFollowupDefault2 { get { return ((SystemSettings.MammoShortTermFollowupDefault2)mSystemConfigSettings["MammoShortTermFollowupDefault2"]); } }

        public static SystemSettings.MammoShortTermFollowupDefault3 MammoShortTermFollowupDefault3 { get { return ((SystemSettings.MammoShortTermFollowupDefault3)mSystemConfigSettings["MammoShortTermFollowupDefault3"]); } }

        /// <summary>
        /// TechnicalRepeatRecommendationCode sits between the follow-up and call-back groups but
        /// belongs to neither numbered group; it has a single key.
        /// </summary>
        public static SystemSettings.TechnicalRepeatRecommendationCode TechnicalRepeatRecommendationCode { get { return ((SystemSettings.TechnicalRepeatRecommendationCode)mSystemConfigSettings["TechnicalRepeatRecommendationCode"]); } }

        public static SystemSettings.MammoCallBackDefault1 MammoCallBackDefault1 { get { return ((SystemSettings.MammoCallBackDefault1)mSystemConfigSettings["MammoCallBackDefault1"]); } }

        public static SystemSettings.MammoCallBackDefault2 MammoCallBackDefault2 { get { return ((SystemSettings.MammoCallBackDefault2)mSystemConfigSettings["MammoCallBackDefault2"]); } }

        public static SystemSettings.MammoCallBackDefault3 MammoCallBackDefault3 { get { return ((SystemSettings.MammoCallBackDefault3)mSystemConfigSettings["MammoCallBackDefault3"]); } }

        /// <summary>
        /// TentativeSigningEnabled and MaxAutoSignTime are separate entries; the MaxAutoSignTime
        /// getter returns its entry whatever the enabled flag holds.
        /// </summary>
        public static SystemSettings.TentativeSigningEnabled TentativeSigningEnabled { get { return ((SystemSettings.TentativeSigningEnabled)mSystemConfigSettings["TentativeSigningEnabled"]); } }

        public static SystemSettings.MaxAutoSignTime MaxAutoSignTime { get { return ((SystemSettings.MaxAutoSignTime)mSystemConfigSettings["MaxAutoSignTime"]); } }

        /// <summary>
        /// ContributeBEnabled is declared before ContributeAEnabled. Declaration order has no
        /// effect, since each getter looks up only its own key.
        /// </summary>
        public static SystemSettings.ContributeBEnabled ContributeBEnabled { get { return ((SystemSettings.ContributeBEnabled)mSystemConfigSettings["ContributeBEnabled"]); } }

        public static SystemSettings.ContributeAEnabled ContributeAEnabled { get { return ((SystemSettings.ContributeAEnabled)mSystemConfigSettings["ContributeAEnabled"]); } }

        public static SystemSettings.AlwaysShowSupervisingRadOnSummaryPanel AlwaysShowSupervisingRadOnSummaryPanel { get { return ((SystemSettings.AlwaysShowSupervisingRadOnSummaryPanel)mSystemConfigSettings["AlwaysShowSupervisingRadOnSummaryPanel"]); } }

        /// <summary>
        /// The two peer review score thresholds are separate entries, and nothing here orders one
        /// value relative to the other; any rule between them is left to callers.
        /// </summary>
        public static SystemSettings.PeerReviewScoreToStartSendingToQa PeerReviewScoreToStartSendingToQa { get { return ((SystemSettings.PeerReviewScoreToStartSendingToQa)mSystemConfigSettings["PeerReviewScoreToStartSendingToQa"]); } }

        public static SystemSettings.PeerReviewScoreToStartRequiringNotes PeerReviewScoreToStartRequiringNotes { get { return ((SystemSettings.PeerReviewScoreToStartRequiringNotes)mSystemConfigSettings["PeerReviewScoreToStartRequiringNotes"]); } }

        public static SystemSettings.PeerReviewDefaultSkipReasonCode PeerReviewDefaultSkipReasonCode { get { return ((SystemSettings.PeerReviewDefaultSkipReasonCode)mSystemConfigSettings["PeerReviewDefaultSkipReasonCode"]); } }

        public static SystemSettings.AllowPeerReviewOnInactiveRads AllowPeerReviewOnInactiveRads { get { return ((SystemSettings.AllowPeerReviewOnInactiveRads)mSystemConfigSettings["AllowPeerReviewOnInactiveRads"]); } }

        public static SystemSettings.PeerReviewWarnOnNonCompliance PeerReviewWarnOnNonCompliance { get { return ((SystemSettings.PeerReviewWarnOnNonCompliance)mSystemConfigSettings["PeerReviewWarnOnNonCompliance"]); } }

        public static SystemSettings.MUClinicalSummary MUClinicalSummary { get { return ((SystemSettings.MUClinicalSummary)mSystemConfigSettings["MUClinicalSummary"]); } }

        public static SystemSettings.DoctorsSignatureScanType DoctorsSignatureScanType { get { return ((SystemSettings.DoctorsSignatureScanType)mSystemConfigSettings["DoctorsSignatureScanType"]); } }

        /// <summary>
        /// ReportingEnforceMissingRequiredSections and ReportingEnforceEmptyRequiredSections are
        /// two keys, so missing and empty required sections can be set separately.
        /// </summary>
        public static SystemSettings.ReportingEnforceMissingRequiredSections ReportingEnforceMissingRequiredSections { get { return ((SystemSettings.ReportingEnforceMissingRequiredSections)mSystemConfigSettings["ReportingEnforceMissingRequiredSections"]); } }

        public static SystemSettings.ReportingEnforceEmptyRequiredSections ReportingEnforceEmptyRequiredSections { get { return ((SystemSettings.ReportingEnforceEmptyRequiredSections)mSystemConfigSettings["ReportingEnforceEmptyRequiredSections"]); } }

        public static SystemSettings.ReportingImpressionSectionStartText ReportingImpressionSectionStartText { get { return ((SystemSettings.ReportingImpressionSectionStartText)mSystemConfigSettings["ReportingImpressionSectionStartText"]); } }

        public static SystemSettings.AllowedReportingIntegrationTypes AllowedReportingIntegrationTypes { get { return ((SystemSettings.AllowedReportingIntegrationTypes)mSystemConfigSettings["AllowedReportingIntegrationTypes"]); } }

        public static SystemSettings.ReportingMacroCircularDependencyCheck ReportingMacroCircularDependencyCheck { get { return ((SystemSettings.ReportingMacroCircularDependencyCheck)mSystemConfigSettings["ReportingMacroCircularDependencyCheck"]); } }

        public static SystemSettings.ExternalReportsOnPendingDictationWL ExternalReportsOnPendingDictationWL { get { return ((SystemSettings.ExternalReportsOnPendingDictationWL)mSystemConfigSettings["ExternalReportsOnPendingDictationWL"]); } }

        /// <summary>
        /// EnableLoggingClientErrorsToServer is looked up on each access. Code that checks it
        /// before every log call therefore sees a replaced entry on its next read.
        /// </summary>
        public static SystemSettings.EnableLoggingClientErrorsToServer EnableLoggingClientErrorsToServer { get { return ((SystemSettings.EnableLoggingClientErrorsToServer)mSystemConfigSettings["EnableLoggingClientErrorsToServer"]); } }

        /// <summary>
        /// CALVERO and accession numbers each have their own prefix and suffix entries, four keys in
        /// all. The UM tracking number has only a prefix.
        /// </summary>
        public static SystemSettings.CALVEROSuffix CALVEROSuffix { get { return ((SystemSettings.CALVEROSuffix)mSystemConfigSettings["CALVEROSuffix"]); } }

        /// <summary>
        /// CALVEROPrefix is read separately from CALVEROSuffix above; nothing here joins either of
        /// them to a number.
        /// </summary>
        public static SystemSettings.CALVEROPrefix CALVEROPrefix { get { return ((SystemSettings.CALVEROPrefix)mSystemConfigSettings["CALVEROPrefix"]); } }

        public static SystemSettings.AccessionSuffix AccessionSuffix { get { return ((SystemSettings.AccessionSuffix)mSystemConfigSettings["AccessionSuffix"]); } }

        /// <summary>
        /// AccessionPrefix and AccessionSuffix are likewise two lookups, with no join done here.
        /// </summary>
        public static SystemSettings.AccessionPrefix AccessionPrefix { get { return ((SystemSettings.AccessionPrefix)mSystemConfigSettings["AccessionPrefix"]); } }

        public static SystemSettings.UMTrackingNumberPrefix UMTrackingNumberPrefix { get { return ((SystemSettings.UMTrackingNumberPrefix)mSystemConfigSettings["UMTrackingNumberPrefix"]); } }

        public static SystemSettings.QuestionnaireModuleEnabled QuestionnaireModuleEnabled { get { return ((SystemSettings.QuestionnaireModuleEnabled)mSystemConfigSettings["QuestionnaireModuleEnabled"]); } }

        /// <summary>
        /// The three Wedge properties are not adjacent (this container, the groups container and
        /// the cache count). Grouping has no effect because each reads its own key.
        /// </summary>
        public static SystemSettings.WedgeUnescapesContainer WedgeUnescapesContainer { get { return ((SystemSettings.WedgeUnescapesContainer)mSystemConfigSettings["WedgeUnescapesContainer"]); } }

        /// <summary>
        /// DDRemoveErroredFaxJobs and DDSingleFaxJobPerNumber are separate flags; neither getter
        /// checks the other.
        /// </summary>
        public static SystemSettings.DDRemoveErroredFaxJobs DDRemoveErroredFaxJobs { get { return ((SystemSettings.DDRemoveErroredFaxJobs)mSystemConfigSettings["DDRemoveErroredFaxJobs"]); } }

        public static SystemSettings.DDSingleFaxJobPerNumber DDSingleFaxJobPerNumber { get { return ((SystemSettings.DDSingleFaxJobPerNumber)mSystemConfigSettings["DDSingleFaxJobPerNumber"]); } }

        public static SystemSettings.WedgeGroupsContainer WedgeGroupsContainer { get { return ((SystemSettings.WedgeGroupsContainer)mSystemConfigSettings["WedgeGroupsContainer"]); } }

        /// <summary>
        /// WedgeLookupResolutionCacheCount is returned without a range check, so a zero or negative
        /// entry reaches callers as stored.
        /// </summary>
        public static SystemSettings.WedgeLookupResolutionCacheCount WedgeLookupResolutionCacheCount { get { return ((SystemSettings.WedgeLookupResolutionCacheCount)mSystemConfigSettings["WedgeLookupResolutionCacheCount"]); } }

        /// <summary>
        /// Nine PACS properties follow. The polling interval, delay and max-count getters do not
        /// consult PACSCachingEnabled; each returns its own entry whatever the enabled flag holds.
        /// </summary>
        public static SystemSettings.PACSUseStudyOpenInfo PACSUseStudyOpenInfo { get { return ((SystemSettings.PACSUseStudyOpenInfo)mSystemConfigSettings["PACSUseStudyOpenInfo"]); } }

        public static SystemSettings.PACSCacheField PACSCacheField { get { return ((SystemSettings.PACSCacheField)mSystemConfigSettings["PACSCacheField"]); } }

        public static SystemSettings.PACSCacheFieldLength PACSCacheFieldLength { get { return ((SystemSettings.PACSCacheFieldLength)mSystemConfigSettings["PACSCacheFieldLength"]); } }

        public static SystemSettings.PACSCacheDelimiter PACSCacheDelimiter { get { return ((SystemSettings.PACSCacheDelimiter)mSystemConfigSettings["PACSCacheDelimiter"]); } }

        public static SystemSettings.PACSCachingEnabled PACSCachingEnabled { get { return ((SystemSettings.PACSCachingEnabled)mSystemConfigSettings["PACSCachingEnabled"]); } }

        /// <summary>
        /// The active and standby polling intervals are two keys. This getter does not pick between
        /// them, so the caller chooses which interval applies.
        /// </summary>
        public static SystemSettings.PACSCachingActivePollingIntervalInSeconds PACSCachingActivePollingIntervalInSeconds { get { return ((SystemSettings.PACSCachingActivePollingIntervalInSeconds)mSystemConfigSettings["PACSCachingActivePollingIntervalInSeconds"]); } }

        public static SystemSettings.PACSCachingStandbyPollingIntervalInSeconds PACSCachingStandbyPollingIntervalInSeconds { get { return ((SystemSettings.PACSCachingStandbyPollingIntervalInSeconds)mSystemConfigSettings["PACSCachingStandbyPollingIntervalInSeconds"]); } }

        public static SystemSettings.PACSCachingDelayInSeconds PACSCachingDelayInSeconds { get { return ((SystemSettings.PACSCachingDelayInSeconds)mSystemConfigSettings["PACSCachingDelayInSeconds"]); } }

        public static SystemSettings.PACSMaxNumCachedStudies PACSMaxNumCachedStudies { get { return ((SystemSettings.PACSMaxNumCachedStudies)mSystemConfigSettings["PACSMaxNumCachedStudies"]); } }

        public static SystemSettings.InterpretationSoftBreaksEnabled InterpretationSoftBreaksEnabled { get { return ((SystemSettings.InterpretationSoftBreaksEnabled)mSystemConfigSettings["InterpretationSoftBreaksEnabled"]); } }

        /// <summary>
        /// PhotoIDScanDocumentType and RPClinicalScanDocumentType are separate keys, as are the lay
        /// letter, good faith estimate and doctor's signature scan types, so each kind of scan can
        /// map to its own document type.
        /// </summary>
        public static SystemSettings.PhotoIDScanDocumentType PhotoIDScanDocumentType { get { return ((SystemSettings.PhotoIDScanDocumentType)mSystemConfigSettings["PhotoIDScanDocumentType"]); } }

        public static SystemSettings.RPClinicalScanDocumentType RPClinicalScanDocumentType { get { return ((SystemSettings.RPClinicalScanDocumentType)mSystemConfigSettings["RPClinicalScanDocumentType"]); } }

        public static SystemSettings.DefaultMammoFollowUpOrderProcedureCode DefaultMammoFollowUpOrderProcedureCode { get { return ((SystemSettings.DefaultMammoFollowUpOrderProcedureCode)mSystemConfigSettings["DefaultMammoFollowUpOrderProcedureCode"]); } }

        public static SystemSettings.DefaultCancelReasonForRemindersOnAddendumSigned DefaultCancelReasonForRemindersOnAddendumSigned { get { return ((SystemSettings.DefaultCancelReasonForRemindersOnAddendumSigned)mSystemConfigSettings["DefaultCancelReasonForRemindersOnAddendumSigned"]); } }

        /// <summary>
        /// The three RADAR settings are separate entries; RADARConfirmDaysOut is returned whatever
        /// RADARConfirmSameDayStudies holds.
        /// </summary>
        public static SystemSettings.RADARProceduresToConfirm RADARProceduresToConfirm { get { return ((SystemSettings.RADARProceduresToConfirm)mSystemConfigSettings["RADARProceduresToConfirm"]); } }

        public static SystemSettings.RADARConfirmSameDayStudies RADARConfirmSameDayStudies { get { return ((SystemSettings.RADARConfirmSameDayStudies)mSystemConfigSettings["RADARConfirmSameDayStudies"]); } }

        public static SystemSettings.RADARConfirmDaysOut RADARConfirmDaysOut { get { return ((SystemSettings.RADARConfirmDaysOut)mSystemConfigSettings["RADARConfirmDaysOut"]); } }

        public static SystemSettings.SwapCredentialsKeepPreviousUserTimeout SwapCredentialsKeepPreviousUserTimeout { get { return ((SystemSettings.SwapCredentialsKeepPreviousUserTimeout)mSystemConfigSettings["SwapCredentialsKeepPreviousUserTimeout"]); } }

        public static SystemSettings.BypassSignedQAWorkflowAfterCorrection BypassSignedQAWorkflowAfterCorrection { get { return ((SystemSettings.BypassSignedQAWorkflowAfterCorrection)mSystemConfigSettings["BypassSignedQAWorkflowAfterCorrection"]); } }

        public static SystemSettings.ReservedTimeSlotsReturnedinSearchResultsEnabled ReservedTimeSlotsReturnedinSearchResultsEnabled { get { return ((SystemSettings.ReservedTimeSlotsReturnedinSearchResultsEnabled)mSystemConfigSettings["ReservedTimeSlotsReturnedinSearchResultsEnabled"]); } }

        /// <summary>
        /// ScanDocumentMaxSizeInDB is returned with no check on the stored value, so any size limit
        /// is applied by the code that reads it, not by this property.
        /// </summary>
        public static SystemSettings.ScanDocumentMaxSizeInDB ScanDocumentMaxSizeInDB { get { return ((SystemSettings.ScanDocumentMaxSizeInDB)mSystemConfigSettings["ScanDocumentMaxSizeInDB"]); } }
    }
}
