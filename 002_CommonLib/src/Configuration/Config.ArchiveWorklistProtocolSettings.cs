using System.Linq;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using CommonLib.Configuration.SystemSettings;
using System.Collections.Concurrent;
using CommonLib.Extensions;

namespace CommonLib.Configuration
{
    public partial class Config
    {
        #region IMAGING SCAN PROPERTIES
        /// <summary>
        /// Define the minimum size a captured scan must be before it is written to the front image scan polo class
        /// for storage in the database.  This is mostly useful in capture scenarios where the scan process aborts
        /// mid stream leaving possibly an invalid document at a client's APPDATA\Temp directory
        /// </summary>
        public static ScanDocumentMinSizeInDB ScanDocumentMinSizeInDB
        {
            // Nothing is cached here. Each read goes back to the shared store, so callers see
            // whatever the store holds at that moment.
            get
            {
                // The key string matches the property name, and every getter in this class follows
                // that rule. Renaming a property does not rename its key. Both must change
                // together, or the lookup goes to a different entry.
                return (ScanDocumentMinSizeInDB)mSystemConfigSettings["ScanDocumentMinSizeInDB"];
            }
        }

        /// <summary>
        /// This setting is used to determine if a NAS AVAILBLE archive location is still used after
        /// the timeout setting expressed in seconds.  This avoids unnecessarily waiting for a failed
        /// connection ~31 seconds (the TCP timeout)
        /// </summary>
        public static ScanDocumentArchiveLocationExistsTimeout ScanDocumentArchiveLocationExistsTimeout
        {
            // Per the summary, the value is in seconds. Setting it at or above the roughly 31
            // second TCP timeout would remove the benefit of checking it.
            get
            {
                // The cast is an explicit reference cast. If the stored object is of another type,
                // it throws InvalidCastException at the call site. A null entry comes back as null
                // and has to be checked by the caller.
                return (ScanDocumentArchiveLocationExistsTimeout)mSystemConfigSettings["ScanDocumentArchiveLocationExistsTimeout"];
            }
        }

        /// <summary>
        /// This setting is used to determine of the archive service is enabled.
        /// if enabled, the service will use this setting to know where the
        /// scanned image are moved to.
        /// </summary>
        public static ScanDocumentArchiveCurrentLocation ScanDocumentArchiveCurrentLocation
        {
            get
            {
                return (ScanDocumentArchiveCurrentLocation)mSystemConfigSettings["ScanDocumentArchiveCurrentLocation"];
            }
        }
        #region This section of properties are used when the ScanDocumentArchiveOffTimeEnabled is setup.
        /// <summary>
        /// Use this property to determine the time (in minutes) the offsite archive process should begin archiving.  The date
        //  doesn't really matter since the time of day is the most important component although this datetime property is represent in
        //  configuration as [DAY] [TIMEOFDAY] --> WEDNESDAY 4:00 PM.  This indicates use of run on Wednesday at 4:00PM (or 16:00 hours using 24 hour format).  Combining
        //  a day coupled with a time of day can be useful if you wish to only run on during certain time periods and during the weekdays.  To fix
        //  not specifying a day, just use the get minute accessor of this property as an integer like StartTime.Minutes which represents the start time
        //  of day.
        /// </summary>
        public static ScanDocumentArchiveStartTime ScanDocumentArchiveStartTime
        {
            get
            {
                // Only the time of day is meant to matter. With WEDNESDAY 4:00 PM, the start is 16
                // * 60 = 960 minutes into the day.
                return (ScanDocumentArchiveStartTime)mSystemConfigSettings["ScanDocumentArchiveStartTime"];
            }
        }

        /// <summary>
        /// Use this property to determine the time (in minutes) the offsite archive process should end archiving.  The date
        //  doesn't really matter since the time of day is the most important component although this datetime property is represent in
        //  configuration as [DAY] [TIMEOFDAY] --> WEDNESDAY 4:00 PM.  This indicates use of run on Wednesday at 4:00PM (or 16:00 hours using 24 hour format).  Combining
        //  a day coupled with a time of day can be useful if you wish to only run on during certain time periods and during the weekdays.  To fix
        //  not specifying a day, just use the get minute accessor of this property as an integer like StartTime.Minutes which represents the start time
        //  of day.
        /// </summary>
        public static ScanDocumentArchiveStopTime ScanDocumentArchiveStopTime
        {
            get
            {
                // This is read in the same [DAY] [TIMEOFDAY] form as the start time. For a window
                // from 4:00 PM to 6:00 PM, the stop is 1080 minutes, which is 120 minutes after
                // the 960 minute start.
                return (ScanDocumentArchiveStopTime)mSystemConfigSettings["ScanDocumentArchiveStopTime"];
            }
        }

        /// <summary>
        /// Use this property to determine whether or not we should immediatelly remove archived files that are the source
        /// of the archiving process.  This defaults to being disabled - meaning failure to archive is recoverable and doesn't
        /// cause documents to be removed since they have valid content and have been assessed to not have been successfully archived
        /// archived.
        /// </summary>
        public static ScanDocumentArchivingInRealtime ScanDocumentArchivingInRealtime
        {
            get
            {
                // Per the summary, this is off by default. Archived source files are then kept, so
                // a failed archive can be retried without losing content.
                return (ScanDocumentArchivingInRealtime)mSystemConfigSettings["ScanDocumentArchivingInRealtime"];
            }
        }

        // All the remaining properties in this region are used when ScanDocumentArchiveOffTimeEnabled = TRUE
        //  the goal is that after a time period, we can configure the system to archive off these large datastore
        //  objects - instead of storing them directly in the database.  It's been proven as the number of rows in
        //  say the media table - get's large it take much longer to archive off database data.  In order to keep
        //  performance reasonable and keep the database small to avoid costly SQL license upgrades we just archive
        //  off the blob datastore objects.
        /// <summary>
        /// Use this property to determine the set of days when the offsite archive process should run as an enumerations
        /// libraries system days of the week.  this includes the work week, date today, tomorrow, day after
        /// tomorrow, etc. See archive setting configuration on the available options
        /// </summary>
        public static ScanDocumentArchiveDaysOfTheWeek ScanDocumentArchiveDaysOfTheWeek
        {
            get
            {
                // The start time, stop time and this day set are read separately. A caller needs
                // all three to decide whether archiving may run now.
                return (ScanDocumentArchiveDaysOfTheWeek)mSystemConfigSettings["ScanDocumentArchiveDaysOfTheWeek"];
            }
        }
        #endregion

        #region Historical Carrier Selection Settings
        public static HistoricalCarrierSelectionRequiringManagePolicies HistoricalCarrierSelectionRequiringManagePolicies
        {
            get
            {
                return (HistoricalCarrierSelectionRequiringManagePolicies)mSystemConfigSettings["HistoricalCarrierSelectionRequiringManagePolicies"];
            }
        }
        #endregion

        #region Server names
        /// <summary>
        /// Use this property to determine which servers service this enterprise's archive process - and as such should have
        /// their queue examined.  we can have a 4 server failover configuration as an example and all other web servers can
        /// participate in client requests, but not in the archiving process.  This allokws the enterprise to exercise
        /// beter control over which nodes are configured to handle archiving.  Another option is to configure all servers
        /// into this archive service this configuration setting create an additional level of control in which we are able
        /// to ignore a down node, or trouble node if it's validated to not ever contribute to the archive process. Not
        /// currently used.  Another additional bonus allowed by this flexibility is the ability to perform maintenance on a
        /// queue restriced node as the process would lock nodes in this config setting.  Maintenance is acheievd by
        /// removing the node(s) from this list, and whatever active lock contention on the archive queue SPs would complete
        /// allowing the maintenance window to perform its intended functionality.  This defaults to this server alone if
        /// the config setting is null or not present - This has long been the behavior of this system, we only
        /// archive that which was placed into the distributed cache - which means this instance of the server where the scan
        /// took place.
        /// </summary>
        public static ScanDocumentArchiveServerNames ScanDocumentArchiveServerNames
        {
            get
            {
                // Per the summary, a null or absent value means this server alone. Callers have to
                // handle that case themselves, because the getter returns whatever is stored.
                return (ScanDocumentArchiveServerNames)mSystemConfigSettings["ScanDocumentArchiveServerNames"];
            }
        }

        /// <summary>
        /// Use this to set the IMAGIN_SERVICE thread pool size - a maximum concurrency for processing SP operations
        /// such as processing the offsite archive queues.  This defaults to 2 - which was the behavior that the SP
        /// archiving ended up coding into the system globally.  It would be useful to determine what the notion of the
        /// maximum number of threads the auto-archiving process could consume in the thread pool.  Moving forward -
        /// if necessary this settings falls within the applications name space in configuration.
        /// </summary>
        public static ScanDocumentArchiveMaxThreads ScanDocumentArchiveMaxThreads
        {
            get
            {
                // Per the summary, the default is 2. This value caps how many thread pool threads
                // the archive queue work may use.
                return (ScanDocumentArchiveMaxThreads)mSystemConfigSettings["ScanDocumentArchiveMaxThreads"];
            }
        }
        #endregion
        #endregion

        #region DICTATION PROPERTIES
        public static DictationMaxSizeInDB DictationMaxSizeInDB
        {
            get
            {
                // This is the dictation counterpart of the scan size settings, read from its own
                // key so the two limits can differ.
                return (DictationMaxSizeInDB)mSystemConfigSettings["DictationMaxSizeInDB"];
            }
        }

        public static DictationMinSizeInDB DictationMinSizeInDB
        {
            get
            {
                return (DictationMinSizeInDB)mSystemConfigSettings["DictationMinSizeInDB"];
            }
        }

        public static DictationArchiveCurrentLocation DictationArchiveCurrentLocation
        {
            get
            {
                return (DictationArchiveCurrentLocation)mSystemConfigSettings["DictationArchiveCurrentLocation"];
            }
        }

        #region This section of properties are used when the DictationArchiveOffTimeEnabled is setup.
        public static DictationArchiveStartTime DictationArchiveStartTime
        {
            get
            {
                // The dictation window is read from keys separate from the scan archive window, so
                // the two processes can be scheduled independently.
                return (DictationArchiveStartTime)mSystemConfigSettings["DictationArchiveStartTime"];
            }
        }

        public static DictationArchiveStopTime DictationArchiveStopTime
        {
            get
            {
                return (DictationArchiveStopTime)mSystemConfigSettings["DictationArchiveStopTime"];
            }
        }

        public static DictationArchiveDaysOfTheWeek DictationArchiveDaysOfTheWeek
        {
            get
            {
                return (DictationArchiveDaysOfTheWeek)mSystemConfigSettings["DictationArchiveDaysOfTheWeek"];
            }
        }

        public static VerbalOrderTemplateName VerbalOrderTemplateName
        {
            get
            {
                return (VerbalOrderTemplateName)mSystemConfigSettings["VerbalOrderTemplateName"];
            }
        }

        public static VerbalOrderAmendedTemplateName VerbalOrderAmendedTemplateName
        {
            get
            {
                return (VerbalOrderAmendedTemplateName)mSystemConfigSettings["VerbalOrderAmendedTemplateName"];
            }
        }
        #endregion

        #region Server names
        public static DictationArchiveServerNames DictationArchiveServerNames
        {
            get
            {
                // The server list and the thread cap for dictation archiving are kept apart from
                // the scan archive settings of the same names.
                return (DictationArchiveServerNames)mSystemConfigSettings["DictationArchiveServerNames"];
            }
        }


        public static DictationArchiveMaxThreads DictationArchiveMaxThreads
        {
            get
            {
                return (DictationArchiveMaxThreads)mSystemConfigSettings["DictationArchiveMaxThreads"];
            }
        }

        #endregion Server names
        #endregion

        #region Working List Properties

        #region Worklist Reminder Days
        public static IgnoredRemindersStartDays IgnoredRemindersStartDays
        {
            get
            {
                // The start days and the max days are read independently. Any requirement that the
                // start is not greater than the max rests with the callers.
                return (IgnoredRemindersStartDays)mSystemConfigSettings["IgnoredRemindersStartDays"];
            }
        }

        public static IgnoredRemindersMaxDays IgnoredRemindersMaxDays
        {
            get
            {
                return (IgnoredRemindersMaxDays)mSystemConfigSettings["IgnoredRemindersMaxDays"];
            }
        }

        public static MaxWorklistItem MaxWorklistItem
        {
            // This is the same lookup and cast as the other getters, written on one line.
            get { return (MaxWorklistItem)mSystemConfigSettings["MaxWorklistItem"]; }
        }


        public static WLIndexedColumnsToMaintain WLIndexedColumnsToMaintain
        {
            get
            {
                return (WLIndexedColumnsToMaintain)mSystemConfigSettings["WLIndexedColumnsToMaintain"];
            }
        }

        public static WLGarbageCollectionDaysOld WLGarbageCollectionDaysOld
        {
            get
            {
                return (WLGarbageCollectionDaysOld)mSystemConfigSettings["WLGarbageCollectionDaysOld"];
            }
        }

        public static WLMaxDaysToCache WLMaxDaysToCache
        {
            get
            {
                return (WLMaxDaysToCache)mSystemConfigSettings["WLMaxDaysToCache"];
            }
        }

        public static WLUseMaterializedPattern WLUseMaterializedPattern
        {
            get
            {
                return (WLUseMaterializedPattern)mSystemConfigSettings["WLUseMaterializedPattern"];
            }
        }

        public static WLEnableUpdateTimeStamp WLEnableUpdateTimeStamp
        {
            get
            {
                return (WLEnableUpdateTimeStamp)mSystemConfigSettings["WLEnableUpdateTimeStamp"];
            }
        }

        public static WLRestrictDBQueryMAXDOP WLRestrictDBQueryMAXDOP
        {
            get
            {
                // The stored value is only returned here. Any clamping to a valid degree of
                // parallelism happens where the query is built.
                return (WLRestrictDBQueryMAXDOP)mSystemConfigSettings["WLRestrictDBQueryMAXDOP"];
            }
        }

        public static WLIndexDeltaInactiveRowOptimizationStrategy WLIndexDeltaInactiveRowOptimizationStrategy
        {
            get
            {
                return (WLIndexDeltaInactiveRowOptimizationStrategy)mSystemConfigSettings["WLIndexDeltaInactiveRowOptimizationStrategy"];
            }
        }

        public static WLIndexRefreshDateMinutesBack WLIndexRefreshDateMinutesBack
        {
            get
            {
                // The name gives the unit as minutes back from the refresh time.
                return (WLIndexRefreshDateMinutesBack)mSystemConfigSettings["WLIndexRefreshDateMinutesBack"];
            }
        }
        #endregion

        #region PowerScribe Settings
        public static PowerScribeStandardTimeout PowerScribeStandardTimeout
        {
            get
            {
                // The standard and extended timeouts are separate keys, so raising one leaves the
                // other unchanged.
                return (PowerScribeStandardTimeout)mSystemConfigSettings["PowerScribeStandardTimeout"];
            }
        }

        public static PowerScribeExtendedTimeout PowerScribeExtendedTimeout
        {
            get
            {
                return (PowerScribeExtendedTimeout)mSystemConfigSettings["PowerScribeExtendedTimeout"];
            }
        }

        public static ClearChairOnAssignedRadChanged ClearChairOnAssignedRadChanged
        {
            get
            {
                return (ClearChairOnAssignedRadChanged)mSystemConfigSettings["ClearChairOnAssignedRadChanged"];
            }
        }

        public static SignAndSymptomsRequiredByTech SignAndSymptomsRequiredByTech
        {
            get
            {
                return (SignAndSymptomsRequiredByTech)mSystemConfigSettings["SignAndSymptomsRequiredByTech"];
            }
        }

        public static RPUseProcedureGroupCodeAsExamType RPUseProcedureGroupCodeAsExamType
        {
            get
            {
                return (RPUseProcedureGroupCodeAsExamType)mSystemConfigSettings["RPUseProcedureGroupCodeAsExamType"];
            }
        }
        #endregion
        #region Portal
        public static PortalEMRUrlUserkey PortalEMRUrlUserkey
        {
            get
            {
                return (PortalEMRUrlUserkey)mSystemConfigSettings["PortalEMRUrlUserkey"];
            }
        }

        public static PortalNoSelectedInsuranceHourPadding PortalNoSelectedInsuranceHourPadding
        {
            get
            {
                // The name gives the unit as hours.
                return (PortalNoSelectedInsuranceHourPadding)mSystemConfigSettings["PortalNoSelectedInsuranceHourPadding"];
            }
        }

        public static PortalPhoneNumberRegex PortalPhoneNumberRegex
        {
            get
            {
                // The pattern is returned as stored. Compiling it and handling a malformed pattern
                // are left to the caller.
                return (PortalPhoneNumberRegex)mSystemConfigSettings["PortalPhoneNumberRegex"];
            }
        }

        public static PortalPhoneNumberPlaceholder PortalPhoneNumberPlaceholder
        {
            get
            {
                return (PortalPhoneNumberPlaceholder)mSystemConfigSettings["PortalPhoneNumberPlaceholder"];
            }
        }

        public static CCDAStyleSheetForDisplay CCDAStyleSheetForDisplay
        {
            get
            {
                return (CCDAStyleSheetForDisplay)mSystemConfigSettings["CCDAStyleSheetForDisplay"];
            }
        }

        public static PortalLauncherSessionTimeout PortalLauncherSessionTimeout
        {
            get
            {
                // The tab location and the reporting screen enforcement flag are read separately
                // from this timeout.
                return (PortalLauncherSessionTimeout)mSystemConfigSettings["PortalLauncherSessionTimeout"];
            }
        }

        public static PortalLauncherEnforceTimeoutInReportingScreen PortalLauncherEnforceTimeoutInReportingScreen
        {
            get
            {
                return (PortalLauncherEnforceTimeoutInReportingScreen)mSystemConfigSettings["PortalLauncherEnforceTimeoutInReportingScreen"];
            }
        }

        public static PortalLauncherTabLocation PortalLauncherTabLocation
        {
            get
            {
                return (PortalLauncherTabLocation)mSystemConfigSettings["PortalLauncherTabLocation"];
            }
        }
        #endregion
        #region Image Recognition API
        public static ImageRecognitionAPIKey ImageRecognitionAPIKey
        {
            get
            {
                // This holds a credential value. It should not be written to logs or error
                // messages.
                return (ImageRecognitionAPIKey)mSystemConfigSettings["ImageRecognitionAPIKey"];
            }
        }
        public static ImageRecognitionURL ImageRecognitionURL
        {
            get
            {
                return (ImageRecognitionURL)mSystemConfigSettings["ImageRecognitionURL"];
            }
        }
        #endregion

        #region Additional settings for worklist and reporting screens
        public static EnableContrastBillingRelation EnableContrastBillingRelation
        {
            get
            {
                return (EnableContrastBillingRelation)mSystemConfigSettings["EnableContrastBillingRelation"];
            }
        }

        public static EnableArriveMultipleDialog EnableArriveMultipleDialog
        {
            get
            {
                return (EnableArriveMultipleDialog)mSystemConfigSettings["EnableArriveMultipleDialog"];
            }
        }

        public static KillWordViewerBeforeLegacyReport KillWordViewerBeforeLegacyReport
        {
            get
            {
                return (KillWordViewerBeforeLegacyReport)mSystemConfigSettings["KillWordViewerBeforeLegacyReport"];
            }
        }

        public static KillWordViewerAfterLegacyReport KillWordViewerAfterLegacyReport
        {
            get
            {
                return (KillWordViewerAfterLegacyReport)mSystemConfigSettings["KillWordViewerAfterLegacyReport"];
            }
        }

        public static KillPDFViewerBeforeLegacyReport KillPDFViewerBeforeLegacyReport
        {
            get
            {
                return (KillPDFViewerBeforeLegacyReport)mSystemConfigSettings["KillPDFViewerBeforeLegacyReport"];
            }
        }

        public static KillPDFViewerAfterLegacyReport KillPDFViewerAfterLegacyReport
        {
            get
            {
                return (KillPDFViewerAfterLegacyReport)mSystemConfigSettings["KillPDFViewerAfterLegacyReport"];
            }
        }
        #endregion

        #region Privacy Reminder
        public static PrivacyReminderText PrivacyReminderText
        {
            get
            {
                return (PrivacyReminderText)mSystemConfigSettings["PrivacyReminderText"];
            }
        }
        #endregion

        #region US2750 - Global Patient Information Utility Features
        /// <summary>
        /// DE418 - Patient Information Utility's DOB Calendar not working. This has been turned off for now until technical issues are resolved.
        /// </summary>
        public static ShowDOBCalendar ShowDOBCalendar
        {
            get
            {
                // The summary marks this feature as turned off until the calendar issue is
                // resolved. The getter still returns whatever is configured.
                return (ShowDOBCalendar)mSystemConfigSettings["ShowDOBCalendar"];
            }
        }
        #endregion
        #region US2210 - Protocol Driven Scheduling UMEnabled Config Support
        /// <summary>
        /// Expose config setting for UMEnabled
        /// </summary>
        public static UMEnabled UMEnabled
        {
            get
            {
                return (UMEnabled)mSystemConfigSettings["UMEnabled"];
            }
        }
        #endregion

        #region US2210 - Protocol Driven Scheduling UMEnabled Config Support
        /// <summary>
        /// DE341 - Gold Card indicator missing from UM worklist - This has been turned off for now until technical issues are resolved.
        /// </summary>
        public static UMGoldCardAutoDistributeOpinionLetter UMGoldCardAutoDistributeOpinionLetter
        {
            get
            {
                // The summary marks this as turned off until the gold card indicator issue is
                // resolved. The getter returns the stored value regardless.
                return (UMGoldCardAutoDistributeOpinionLetter)mSystemConfigSettings["UMGoldCardAutoDistributeOpinionLetter"];
            }
        }
        #endregion
        #region US2363 - Protocol Driven Scheduling - Protocolling Engine MVP - Turn On Protocol Feature
        /// <summary>
        /// expose config setting for ProtocolEnabled
        /// </summary>
        public static ProtocolEnabled ProtocolEnabled
        {
            get
            {
                return (ProtocolEnabled)mSystemConfigSettings["ProtocolEnabled"];
            }
        }
        #endregion
        #region US2210 - Protocol Driven Scheduling UMBypassSTAT Config Support
        /// <summary>
        /// Expose config setting for UMBypassSTAT
        /// </summary>
        public static UMBypassSTAT UMBypassSTAT
        {
            get
            {
                return (UMBypassSTAT)mSystemConfigSettings["UMBypassSTAT"];
            }
        }
        #endregion
    
        #region US2363 - Protocol Driven Scheduling - Protocolling Engine MVP - Bypass Emergent Protocols (Add Config Setting)       
        /// <summary>
        /// Expose config setting for ProtocolBypassSTAT
        /// </summary>
        public static ProtocolBypassSTAT ProtocolBypassSTAT
        {
            get
            {
                return (ProtocolBypassSTAT)mSystemConfigSettings["ProtocolBypassSTAT"];
            }
        }
        #endregion

        #region US2210 - Protocol Driven Scheduling UMGoldCardAutoApprove Support
        /// <summary>
        /// Expose config setting for UMGoldCardAutoApprove
        /// </summary>
        public static UMGoldCardAutoApprove UMGoldCardAutoApprove
        {
            get
            {
                return (UMGoldCardAutoApprove)mSystemConfigSettings["UMGoldCardAutoApprove"];
            }
        }
        #endregion
        #region US2210 - Protocol Driven Scheduling UM Config Support
        /// <summary>
        /// Expose config setting for UM Review windows
        /// </summary>
        public static UMRoutineReview UMRoutineReview
        {
            get
            {
                // The routine and urgent review windows are separate keys. The expiration setting
                // below is also separate.
                return (UMRoutineReview)mSystemConfigSettings["UMRoutineReview"];
            }
        }
        
        public static UMUrgentReview UMUrgentReview
        {
            get
            {
                return (UMUrgentReview)mSystemConfigSettings["UMUrgentReview"];
            }
        }
        /// <summary>
        /// Exposce config setting for UM Expiration
        /// </summary>
        public static UMExpirationDays UMExpirationDays
        {
            get
            {
                return (UMExpirationDays)mSystemConfigSettings["UMExpirationDays"];
            }
        }

        #endregion
        #region US3744 - Create an application config setting appointment summary message expiration days
        /// <summary>
        /// Expose config setting for AppointmentSummaryMessageExpirationDays.
        /// </summary>
        public static AppointmentSummaryMessageExpirationDays AppointmentSummaryMessageExpirationDays
        {
            get
            {
                return (AppointmentSummaryMessageExpirationDays)mSystemConfigSettings["AppointmentSummaryMessageExpirationDays"];
            }

        }
        #endregion

        #region US3416 - Create new config setting for Radar URL
        /// <summary>
        /// Expose config setting RadarAPIURL.
        /// </summary>
        public static RadarAPIURL RadarAPIURL
        {
            get
            {
                return (RadarAPIURL)mSystemConfigSettings["RadarAPIURL"];
            }
        }
        /// <summary>
        /// Expose config setting RadarDirectAPIURL.
        /// </summary>
        public static RadarDirectAPIURL RadarDirectAPIURL
        {
            get
            {
                return (RadarDirectAPIURL)mSystemConfigSettings["RadarDirectAPIURL"];
            }
        }
        #endregion
        #region US4133 - Add ACR Select to SIM/RIS
        /// <summary>
        /// Expose config setting ACRSelectToken.
        /// </summary>
        public static ACRSelectToken ACRSelectToken
        {
            get
            {
                // This holds a credential value. It should not be written to logs or error
                // messages.
                return (ACRSelectToken)mSystemConfigSettings["ACRSelectToken"];
            }
        }
        /// <summary>
        /// Expose config setting ACRSelectURL.
        /// </summary>
        public static ACRSelectURL ACRSelectURL
        {
            get
            {
                return (ACRSelectURL)mSystemConfigSettings["ACRSelectURL"];
            }
        }
        #endregion

        public static WorklistDateRangeDays WorklistDateRangeDays
        {
            get
            {
                return (WorklistDateRangeDays)mSystemConfigSettings["WorklistDateRangeDays"];
            }
        }

        #region US4640 - configurable value of weekend days and week start day
        /// <summary>
        /// Exposes ScheduleUsePreferredSite setting
        /// </summary>
        public static ScheduleUsePreferredSite ScheduleUsePreferredSite
        {
            get
            {
                return (ScheduleUsePreferredSite)mSystemConfigSettings["ScheduleUsePreferredSite"];
            }
        }

        /// <summary>
        /// Exposes the start of the scheduling calendar sometimes refered to as ScheduleStartOfWeek
        /// </summary>
        public static StartOfWeek StartOfWeek
        {
            get
            {
                // The start of the week, the work week days and the weekend days are three
                // separate settings. Nothing here keeps them consistent with one another.
                return (StartOfWeek)mSystemConfigSettings["StartOfWeek"];
            }
        }

        /// <summary>
        /// Exposes the work week days nomenclature that was previously ScheduleDayOfWeek setting.
        /// </summary>
        public static WorkWeekDays WorkWeekDays
        {
            get
            {
                return (WorkWeekDays)mSystemConfigSettings["WorkWeekDays"];
            }
        }

        /// <summary>
        /// Exposes the week end days nomenclature that was previously ScheduleDayofWeekMark
        /// </summary>
        /// 
        public static WeekEndDays WeekEndDays
        {
            get
            {
                return (WeekEndDays)mSystemConfigSettings["WeekEndDays"];
            }
        }
        #endregion
        #region DE1010 - Configuration Settings for Portal Restricting Scheduling After Certain Hour of the Day
        /// <summary>
        /// Exposes the Start Time of Day to restrict restricted scheduling in the portal.
        /// </summary>
        public static RestrictedPortalSchedulingStartTimeofDay RestrictedPortalSchedulingStartTimeofDay
        {
            get
            {
                // The start and end of the restricted portal scheduling window are read
                // separately. Whether the window may cross midnight is up to the caller.
                return (RestrictedPortalSchedulingStartTimeofDay)mSystemConfigSettings["RestrictedPortalSchedulingStartTimeofDay"];
            }
        }
        /// <summary>
        /// Exposes the End Time of Day to restrict restricted scheduling in the portal.
        /// </summary>
        public static RestrictedPortalSchedulingEndTimeofDay RestrictedPortalSchedulingEndTimeofDay
        {
            get
            {
                return (RestrictedPortalSchedulingEndTimeofDay)mSystemConfigSettings["RestrictedPortalSchedulingEndTimeofDay"];
            }
        }
        #endregion

        public static CallbackDeclinedValue CallbackDeclinedValue
        {
            get
            {
                return (CallbackDeclinedValue)mSystemConfigSettings["CallbackDeclinedValue"];
            }
        }

        public static DefaultAgeofMinor DefaultAgeofMinor
        {
            get
            {
                return (DefaultAgeofMinor)mSystemConfigSettings["DefaultAgeofMinor"];
            }
        }

        public static ExamDoneOnTechWL ExamDoneOnTechWL
        {
            get
            {
                return (ExamDoneOnTechWL)mSystemConfigSettings["ExamDoneOnTechWL"];
            }
        }

        public static TechMustProvideIcdCode TechMustProvideIcdCode
        {
            get
            {
                return (TechMustProvideIcdCode)mSystemConfigSettings["TechMustProvideIcdCode"];
            }
        }
        public static EnforceCountySelection EnforceCountySelection
        {
            get
            {
                return (EnforceCountySelection)mSystemConfigSettings["EnforceCountySelection"];
            }
        }
        public static RadMustProvideIcdCode RadMustProvideIcdCode
        {
            get
            {
                return (RadMustProvideIcdCode)mSystemConfigSettings["RadMustProvideIcdCode"];
            }
        }
        public static RadCanProvideIcdCode RadCanProvideIcdCode
        {
            get
            {
                return (RadCanProvideIcdCode)mSystemConfigSettings["RadCanProvideIcdCode"];
            }
        }
        public static Icd10EffectiveDate Icd10EffectiveDate
        {
            get
            {
                return (Icd10EffectiveDate)mSystemConfigSettings["Icd10EffectiveDate"];
            }
        }
        public static WeightUnitsAbbreviation WeightUnitsAbbreviation
        {
            get
            {
                return (WeightUnitsAbbreviation)mSystemConfigSettings["WeightUnitsAbbreviation"];
            }
        }
        public static VerbalOrderScanDocumentType VerbalOrderScanDocumentType
        {
            get
            {
                return (VerbalOrderScanDocumentType)mSystemConfigSettings["VerbalOrderScanDocumentType"];
            }
        }
        /// <summary>
        /// RPElectronicOrderScanDocumentType: this config setting is used to look up the scan_document_types.type value 
        /// used to store electronic order files in the file system and on AWS.
        /// </summary>
        public static RPElectronicOrderScanDocumentType RPElectronicOrderScanDocumentType
        {
            get
            {
                // Per the summary, this value looks up a scan_document_types.type entry. It must
                // name an existing type for storage to resolve.
                return (RPElectronicOrderScanDocumentType)mSystemConfigSettings["RPElectronicOrderScanDocumentType"];
            }
        }
        /// <summary>
        /// PPElectronicOrderScanDocumentType: this config setting is used to look up the scan_document_types.type value 
        /// used to store PreProc electronic order files in the file system and on AWS.
        /// </summary>
        public static PPElectronicOrderScanDocumentType PPElectronicOrderScanDocumentType
        {
            get
            {
                // This is kept separate from the RP and general electronic order types, so PreProc
                // orders can be stored under their own type.
                return (PPElectronicOrderScanDocumentType)mSystemConfigSettings["PPElectronicOrderScanDocumentType"];
            }
        }
        /// <summary>
        /// ElectronicOrderScanDocumentType: this config setting is used to look up the scan_document_types.type value 
        /// used to store electronic order files in the file system and on AWS.
        /// </summary>
        public static ElectronicOrderScanDocumentType ElectronicOrderScanDocumentType
        {
            get
            {
                return (ElectronicOrderScanDocumentType)mSystemConfigSettings["ElectronicOrderScanDocumentType"];
            }
        }
        public static LocationLayoutFormatString LocationLayoutFormatString
        {
            get
            {
                return (LocationLayoutFormatString)mSystemConfigSettings["LocationLayoutFormatString"];
            }
        }

        public static LMPStartingAge LMPStartingAge
        {
            get
            {
                return (LMPStartingAge)mSystemConfigSettings["LMPStartingAge"];
            }
        }

        public static LMPEndingAge LMPEndingAge
        {
            get
            {
                // The starting age and the ending age are read independently. Any ordering between
                // them is not enforced here.
                return (LMPEndingAge)mSystemConfigSettings["LMPEndingAge"];
            }
        }

        public static UMStartOfDayMinutes UMStartOfDayMinutes
        {
            get
            {
                // The name gives the unit as minutes into the day. For example, 8:00 AM is 480 and
                // 5:00 PM is 1020.
                return (UMStartOfDayMinutes)mSystemConfigSettings["UMStartOfDayMinutes"];
            }
        }

        public static UMEndOfDayMinutes UMEndOfDayMinutes
        {
            get
            {
                return (UMEndOfDayMinutes)mSystemConfigSettings["UMEndOfDayMinutes"];
            }
        }

        public static RISOrderSourceDescription RISOrderSourceDescription
        {
            get
            {
                return (RISOrderSourceDescription)mSystemConfigSettings["RISOrderSourceDescription"];
            }
        }

        public static OverbookReasonFormat OverbookReasonFormat
        {
            get
            {
                return (OverbookReasonFormat)mSystemConfigSettings["OverbookReasonFormat"];
            }
        }

        public static WalkinAddMinutes WalkinAddMinutes
        {
            get
            {
                return (WalkinAddMinutes)mSystemConfigSettings["WalkinAddMinutes"];
            }
        }

        public static DateFormat DateFormat
        {
            get
            {
                // The date and time formats are returned as stored. Validating a format string is
                // left to whatever code formats with it.
                return (DateFormat)mSystemConfigSettings["DateFormat"];
            }
        }

        public static PortalLongDateFormat PortalLongDateFormat
        {
            get
            {
                return (PortalLongDateFormat)mSystemConfigSettings["PortalLongDateFormat"];
            }
        }

        public static TimeFormat TimeFormat
        {
            get
            {
                return (TimeFormat)mSystemConfigSettings["TimeFormat"];
            }
        }

        public static HeightAndWeightFormat HeightAndWeightFormat
        {
            get
            {
                return (HeightAndWeightFormat)mSystemConfigSettings["HeightAndWeightFormat"];
            }
        }

        public static PatientSearchIgnoresLeadingZerosInMRNs PatientSearchIgnoresLeadingZerosInMRNs
        {
            get
            {
                // The name says leading zeros are ignored in CALVERO search. With it on, a search for
                // 00123 and a search for 123 are meant to match the same record.
                return (PatientSearchIgnoresLeadingZerosInMRNs)mSystemConfigSettings["PatientSearchIgnoresLeadingZerosInMRNs"];
            }
        }

        public static EnforceZipcodeSelection EnforceZipcodeSelection
        {
            get
            {
                return (EnforceZipcodeSelection)mSystemConfigSettings["EnforceZipcodeSelection"];
            }
        }

        public static RADARMessagePHIReminderText RADARMessagePHIReminderText
        {
            get
            {
                return (RADARMessagePHIReminderText)mSystemConfigSettings["RADARMessagePHIReminderText"];
            }
        }

        public static DaysToKeepClientErrorLog DaysToKeepClientErrorLog
        {
            get
            {
                return (DaysToKeepClientErrorLog)mSystemConfigSettings["DaysToKeepClientErrorLog"];
            }
        }

        public static ZipCodeCharacterMax ZipCodeCharacterMax
        {
            get
            {
                // This is a character count. It limits zip code entry length wherever callers
                // apply it.
                return (ZipCodeCharacterMax)mSystemConfigSettings["ZipCodeCharacterMax"];
            }
        }

        public static ZipCodeToAddressAutoFill ZipCodeToAddressAutoFill
        {
            get
            {
                return (ZipCodeToAddressAutoFill)mSystemConfigSettings["ZipCodeToAddressAutoFill"];
            }
        }

        public static CountyToZipCodeAutoFill CountyToZipCodeAutoFill
        {
            get
            {
                return (CountyToZipCodeAutoFill)mSystemConfigSettings["CountyToZipCodeAutoFill"];
            }
        }

        #region User Story 2169: Admin Setting - SetRecords Lock By Order/Request
        /// <summary>
        /// Used for setting order lock type. Lock by exam or order.
        /// </summary>
        public static OrderLevelLocking OrderLevelLocking
        {
            get
            {
                // Per the summary, this chooses whether records lock by exam or by order.
                return (OrderLevelLocking)mSystemConfigSettings["OrderLevelLocking"];
            }
        }
        #endregion

    }
    #endregion
}
