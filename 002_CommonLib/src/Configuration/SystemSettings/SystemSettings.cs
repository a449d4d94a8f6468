using System.Collections.Generic;
using System.Linq;

namespace CommonLib.Configuration.SystemSettings {
    #region Base Setting Types

    /// <summary>
    /// Configuration setting for a boolean
    /// </summary>
    public class CollectEntireCopay : AConfigSettingBool {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // When true, the full eligibility copay is collected. When false, the copay is capped
            // at the visit cost: a 50 copay on a 30 visit collects 30, and a visit cost of 0
            // collects nothing.
            get { return "(value = boolean) When true the amount to collect calculation will always collect the COPAY specified in the eligibility return regardless of visit cost; otherwise, if false it will only collect the copay up to the amount of the visit cost and if the visit cost is zero no copay will be collected."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override bool DefaultValue { get { return false; } }
    }

    /// <summary>
    /// Configuration setting for lock timeout.
    /// </summary>
    public class LockDurationInMinutes : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // An order or study lock is held for this many minutes, with a default of 5.
            get { return "Value=Minutes as Integer, Default=[5] - Time in minutes a lock will be held on an order/study."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 5; } }
    }

    /// <summary>
    /// Configuration setting for Daily List worklist date range.
    /// </summary>
    public class DailyListWorklistWindowInDays : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // The window is symmetric around today. A value of N spans 2N+1 days, so the default
            // of 3 covers 7 days. The text gives 7 as the upper limit, which would mean 15 days.
            get { return "Value=Days as Integer, Default=[3] - The Daily List worklist can display exams for a scheduled date which is up to this many days prior or past the current day (default of 3 would span 7 days). Max 7. Caution: Consult with RIS Development Support before modifying. Updated in v4.2022.11.2 #22094"; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 3; } }
    }

    /// <summary>
    /// Configuration setting for MTW Transcription Pre-fetch.
    /// </summary>
    public class MTWTranscriptionPreFetch : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Integer, Default=[5] - Number of cached items retrieved to the MTW workstation."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 5; } }
    }

    /// <summary>
    /// Configuration setting for Availity submitter ID.
    /// </summary>
    public class AvailitySubmitterID : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Integer, Default=Blank - Availity submitter ID."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for Availity user name.
    /// </summary>
    public class AvailityUsername : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Availity Username."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for Availity password.
    /// </summary>
    public class AvailityPassword : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Availity password."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for Availity request provider name.
    /// </summary>
    public class AvailityRequestProviderName : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Availity request provider name."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for Availity request office ID.
    /// </summary>
    public class AvailityRequestOfficeID : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Integer, Default=Blank - Availity request office ID."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for Insurance Client API
    /// </summary>
    public class InsuranceEligibleAPIString : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Verification account for billing."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for Insurance Client API
    /// </summary>
    public class InsuranceVerificationGroupNPI : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - NPI for server-initiated insurance eligibility requests."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for Report Server forms folder.
    /// </summary>
    public class ReportServerFormsFolderFilter : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=[production/Forms] - Base folder path for forms on the reporting services server, e.g. 'production / Forms'."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return "production/Forms"; } }
    }

    /// <summary>
    /// Configuration setting for Report Server management reports folder.
    /// </summary>
    public class ReportServerMgmtReportFolderFilter : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=[production/Management Reports] - Base folder path for management reports on the reporting services server, e.g. 'production / Management Reports'."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return "production/Management Reports"; } }
    }

    public class ClinicalSummaryReportName : AConfigSettingString {
        public override string Description => "Value=String, Default=[Clinical Summary] - Name of the clinical summary report, e.g. Clinical Summary.";

        public override string DefaultValue => "Clinical Summary";
    }

    /// <summary>
    /// Configuration setting for Report Server Url.
    /// </summary>
    public class ReportServerUrl : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=URL as String, Default=Blank - URL for reporting service, i.e. 'http://<your report server>/ReportServer'."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        [NoDefault]
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for the Portal fax cover sheet report path.
    /// </summary>
    public class PortalFaxCovertLetterReportPath : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Path and name of the Fax Cover Sheet for Portal."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        [NoDefault]
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for UM Opinion letter Report Server Url.
    /// </summary>
    public class UMOpinionLetterReportPath : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Path and name of the Opinion Letter for Utilization Management."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        [NoDefault]
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for UM Alert Report Server Url.
    /// </summary>
    public class UMAlertReportPath : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Path and name of the UM Alert."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        [NoDefault]
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for UM Alert From Email name.
    /// </summary>
    public class UMAlertFromEmail : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Sender email address for UM alerts."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        [NoDefault]
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for UM Alert From Display name.
    /// </summary>
    public class UMAlertFromName : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Sender email name for UM alerts."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        [NoDefault]
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for rRIS service Url.
    /// </summary>
    public class APIServerUrl : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=URL as String, Default=Blank - URL for Webservice API services, i.e. 'http://<your rRisService server><API Port>/API)'."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        [NoDefault]
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for the office address code.
    /// </summary>
    public class OfficeAddressCode : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=[Work] - Code to identify the work/office address type."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return "Work"; } }
    }

    /// <summary>
    /// Configuration setting for the male gender code.
    /// </summary>
    public class MaleGenderCode : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // Gender-dependent rules compare against this code, so changing it changes which
            // patients must supply data such as last menstrual period.
            get { return "Value=String, Default=[M] - Code to identify the male gender; may be used to conditionally require data e.g. last menstrual period."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return "M"; } }
    }

    /// <summary>
    /// Configuration setting for the unknown gender code.
    /// </summary>
    public class UnknownGenderCode : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=[UNK] - Code to identify the Unknown gender; may be used to conditionally require data "; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return "UNK"; } }
    }

    /// <summary>
    /// Configuration setting for Re-Verify Interval.
    /// </summary>
    public class InsuranceReVerifyInterval : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // The interval is in days; eligibility is also re-verified on the day of service,
            // whatever this value is.
            get { return "Value=Days as Integer, Default=[10] - Frequency for re-verifying the Patient Insurance before the study is performed. Note: we also re-verify on the day of service."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 10; } }
    }

    /// <summary>
    /// Configuration setting for Worklist Refresh Interval.
    /// </summary>
    public class DefaultWorklistRefreshInterval : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // Zero disables automatic worklist refresh entirely; any positive value is the number
            // of minutes between refreshes.
            get { return "Value=Minutes as Integer, Set to [0] to disable, Default=[5] - Default minutes between worklist refreshes. When disabled, worklists will not refresh automatically."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 5; } }
    }

    /// <summary>
    /// Default max time between studies for scheduling setting
    /// </summary>
    public class ScheduleDefaultMaxTimeBetweenStudies : AConfigSettingInt {
        public override string Description {
            // The value is in minutes, so the default of 240 equals 4 hours.
            get { return "Value=Minutes as Integer, Default=[240] - Default maximum time allowed between studies."; }
        }
        public override int DefaultValue {
            get { return 240; }
        }
    }

    /// <summary>
    /// This is the default scheduling search range in days, meant to stay within
    /// ScheduleMaxSearchDayRange.
    /// </summary>
    public class ScheduleDefaultSearchDayRange : AConfigSettingInt {
        public override string Description {
            get { return "Value=Days as Integer, Default=[5] - Default number of days to search for a valid search result."; }
        }
        public override int DefaultValue {
            get { return 5; }
        }
    }

    /// <summary>
    /// Configuration setting for the maximum scheduling search day range.
    /// </summary>
    public class ScheduleMaxSearchDayRange : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // This is the upper bound for the search range, so ScheduleDefaultSearchDayRange
            // (default 5) should stay at or below it.
            get { return "Value=Days as Integer, Default=[30] - Maximum day range to search for a valid search result."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 30; } }
    }

    /// <summary>
    /// Configuration setting for Morning time of day boundary
    /// </summary>
    public class ScheduleMorningTimeofDay : AConfigSettingTime {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // A TimeSpan of 07:00 is a time of day. Leaving the setting empty drops the "Morning"
            // group from the scheduling search summary.
            get { return "Value=Time as Integer, Default=[07:00:00] - Time boundary for 'Morning'. When empty, the Scheduling Search Summary will disregard this time of day grouping."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override System.TimeSpan DefaultValue { get { return new System.TimeSpan(7, 0, 0); } }
    }

    /// <summary>
    /// Configuration setting for End of day time of day boundary
    /// </summary>
    public class ScheduleEndofTimeofDay : AConfigSettingTime {
        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // This is the last boundary of the day. The text gives no "empty disables" rule for
            // it.
            get { return "Value=Time as Integer, Default=[22:00:00] - Time boundary for 'End of day'."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override System.TimeSpan DefaultValue { get { return new System.TimeSpan(22, 0, 0); } }
    }

    /// <summary>
    /// Configuration setting for Mid-morning time of day boundary
    /// </summary>
    public class ScheduleMidMorningTimeofDay : AConfigSettingTime {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // The time-of-day boundaries rise in order: 07:00, 10:30, 13:00, 15:30, 18:00 and
            // 22:00. Keep them ascending when changing any one of them.
            get { return "Value=Time [24 hour hh:mi format], Default=[10:30:00] - Time boundary for 'Mid - morning'. When empty, the Scheduling Search Summary will disregard this time of day grouping."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override System.TimeSpan DefaultValue { get { return new System.TimeSpan(10, 30, 0); } }
    }

    /// <summary>
    /// Configuration setting for Afternoon time of day boundary
    /// </summary>
    public class ScheduleAfternoonTimeofDay : AConfigSettingTime {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Time as String [where p.m. times are ≥ 12 or preceded with P], Default=[13:00:00] - Time boundary for 'Afternoon'. When empty, the Scheduling Search Summary will disregard this time of day grouping."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override System.TimeSpan DefaultValue { get { return new System.TimeSpan(13, 0, 0); } }
    }

    /// <summary>
    /// Configuration setting for Mid-afternoon time of day boundary
    /// </summary>
    public class ScheduleMidAfternoonTimeofDay : AConfigSettingTime {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Time as Integer, Default=[15:30:00] - Time boundary for 'Mid - afternoon'. When empty, the Scheduling Search Summary will disregard this time of day grouping."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override System.TimeSpan DefaultValue { get { return new System.TimeSpan(15, 30, 0); } }
    }

    /// <summary>
    /// Configuration setting for Evening time of day boundary
    /// </summary>
    public class ScheduleEveningTimeofDay : AConfigSettingTime {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Time as Integer, Default=[18:00:00] - Time boundary for 'Evening'. When empty, the Scheduling Search Summary will disregard this time of day grouping."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override System.TimeSpan DefaultValue { get { return new System.TimeSpan(18, 0, 0); } }
    }

    /// <summary>
    /// Configuration setting for Help file web address.
    /// </summary>
    public class HelpFileAddress : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=URL as String, Default=Blank - URL/File address of help files. The getting_started.htm starting page should be included in the address."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        [NoDefault]
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for Help Desk contact information.
    /// </summary>
    public class HelpContactInfo : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Help Desk contact information."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        [NoDefault]
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for Report Server UserName.
    /// </summary>
    public class ReportServerUserName : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // A blank value makes report runs use each user's own login. It is paired with
            // ReportServerPassword, so set both or neither.
            get { return "Value=String, Default=Blank - Username for the MS report server used all users when they run reports - if blank the users login credentials will be used."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for Report Server Password.
    /// </summary>
    public class ReportServerPassword : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // A blank value falls back to the user's own login credentials, so keep this in step
            // with ReportServerUserName.
            get { return "Value=String, Default=Blank - Password for the MS report server used all users when they run reports - if blank the users login credentials will be used."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for the starting time of day for the appointment book.
    /// </summary>
    public class AppointmentBookStartOfDay : AConfigSettingTime {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Time [24 hour hh:mi format], Default=[07:00:00] - Starting time of day for the appointment book."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override System.TimeSpan DefaultValue { get { return new System.TimeSpan(7, 0, 0); } }
    }

    /// <summary>
    /// Configuration setting for the Report Server relative path for receipts.
    /// </summary>
    public class ReceiptPath : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Relative path on the report server for payment receipts."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        [NoDefault]
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for the Report Server relative path for eligibility receipts.
    /// </summary>
    public class EligibilityReceiptPath : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Relative path on the report server for eligibility payment receipts."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        [NoDefault]
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for the Report Server relative path for film release forms
    /// </summary>
    public class FilmReleasePath : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=Blank - Relative path on the report server for the film release form."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        [NoDefault]
        public override string DefaultValue { get { return ""; } }
    }

    /// <summary>
    /// Configuration setting for the Default issuer of Patient ID.
    /// </summary>
    public class DefaultIssuerOfPatientID : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // Patients created within RIS get this issuer, and DefaultIssuerGeneratesPatientID
            // decides whether it also generates their IDs.
            get { return "Value=String, Default=[system] - Issuer of the Patient ID that will be used for patients created within RIS."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue => "system";
    }

    /// <summary>
    /// Configuration setting for generic service type for fetching health plan name
    /// </summary>
    public class GeneralHealthBenefitsServiceType : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // This is a comma-separated list tried in order: the first service type found in the
            // 271 response wins. A blank value falls back to "30,1".
            get { return "Value=String, Default=[30,1] - Service type(s) to use when looking for general health benefits plan name such as service type 30 - Health Benefit Plan Coverage. If the first service type specified is not found, the 271 -> JSON parser will look at the next service type provided. For example, by default it will look in ST 30, but if that doesn't exist it will look to ST 1. If blank, the default 30,1 is used. Updated in v2018.5.2 #26472"; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue => "30,1";
    }

    /// <summary>
    /// Configuration setting for enabling extra compression to study updates
    /// </summary>
    public class EnableExtraCompressionOnStudyUpdates : AConfigSettingBool {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // When false, data is serialized in the uncompressed legacy format instead of with
            // GZip.
            get { return "Value=Boolean, Set to [False] to disable, Default=[True] - When True, enables GZip and other compression techniques (ideal for sites with limited upload bandwidth). When False, defaults to legacy Microsoft data serialization."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override bool DefaultValue { get { return true; } }
    }

    /// <summary>
    /// Configuration setting to allow Combined Payments.
    /// </summary>
    public class AllowCombinedPayments : AConfigSettingBool {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Boolean, Default=[False] - When True, the Add Payment button can prompt the user to apply a payment across multiple orders via the Registration Screen."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override bool DefaultValue { get { return false; } }
    }

    /// <summary>
    /// Configuration setting to allow LZW Image Compression (Attachment form).
    /// </summary>
    public class AllowLZWImageCompression : AConfigSettingBool {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Boolean, Default=[True] - When True, enables LZW image compression when saving attachments."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override bool DefaultValue { get { return true; } }
    }

    /// <summary>
    /// Configuration setting to enable/disable default issuer of Patient ID generates patient ID.
    /// </summary>
    public class DefaultIssuerGeneratesPatientID : AConfigSettingBool {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // This depends on DefaultIssuerOfPatientID, which supplies the issuer that generates
            // the IDs.
            get { return "Value=Boolean, Default=[True] - When True, the default issuer of Patient ID (DefaultIssuerOfPatientID) will generate patient IDs for patients created within RIS."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override bool DefaultValue { get { return true; } }
    }

    /// <summary>
    /// Configuration setting for Default country recommended for a new patient address.
    /// </summary>
    public class DefaultPatientCountry : AConfigSettingString {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=String, Default=[US] - Default recommended country for a new patient."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override string DefaultValue { get { return "US"; } }
    }

    /// <summary>
    /// Configuration setting for Dictation retention in days
    /// </summary>
    public class DaysToKeepDictation : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // A negative value turns dictation cleanup off. Zero is not singled out in the text.
            get { return "Value=Days as Integer, Default=[7] - Number of days to keep a dictation after it has been signed. A negative number will turn off this feature."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 7; } }
    }

    /// <summary>
    /// Configuration setting for Image Request SLA
    /// </summary>
    public class DaysToKeepImageRequestActive : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // Zero disables automatic cancellation. The count runs from whichever is later, the
            // scheduled date or the request date.
            get { return "Value=Days as IntegerSet to [0] to disable, Default=Blank - Number of days to keep a request on the Image Request Worklist before automatically cancelling it. It will be based on the scheduled date or the image request date whichever is greater. A value of 0 will disable the automatic cancellation."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 0; } }
    }

    /// <summary>
    /// Configuration setting for application lock user preference
    /// </summary>
    public class MaxUILockTimeoutMin : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Minutes as Integer, Default=[60] - Maximum number of minutes for the application lock user preference, requiring them to re-enter a password."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 60; } }
    }

    /// <summary>
    /// Configuration setting for maximum number of relevant priors sent to PACS.
    /// </summary>
    public class MaxRelevantPriors : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // This caps how many relevant priors are sent to PACS per study, with a default of 2.
            get { return "Value=Integer, Default=[2] - Default maximum number of Relevant Priors sent to PACS."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 2; } }
    }

    /// <summary>
    /// Configuration setting for maximum days to keep Imagine Charge audit log. Updated in v2018.5
    /// </summary>
    public class DaysToKeepImagineChargeAuditLog : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Days as Integer, Default=[180] - Defines the number of days to keep Imagine Charge audit log entries. Updated in v2018.5"; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 180; } }
    }

    /// <summary>
    /// Configuration setting for Action Message retention in days
    /// </summary>
    public class DaysToKeepActionMessages : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Days as Integer, Default=[7] - Number of days to keep an action message that are no longer queued."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 7; } }
    }

    /// <summary>
    /// Configuration setting for Patient Merge Request retention in days
    /// </summary>
    public class DaysToKeepPatientMergeRequests : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Days as Integer, Default=[7] - Number of days to keep patient merge requests that are no longer queued."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 7; } }
    }

    public class DiagnosticReportDefaultBody : AConfigSettingString {

        public override string Description => "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";

        /// <summary>
        /// NoDefault marks the empty string as a placeholder, not a value to store.
        /// </summary>
        [NoDefault]
        public override string DefaultValue => "";
    }

    public class ElectronicOrderReportTemplate : AConfigSettingString {

        public override string Description => "Value=String, Default=Blank - Path and name of the SQLServer Report Server file for electronic orders.";

        /// <summary>
        /// Even though a non-empty value is given here, this setting is still marked NoDefault.
        /// </summary>
        [NoDefault]
        public override string DefaultValue => "ElectronicOrder";
    }

    public class PPLayLetterConfirmationRequired : AConfigSettingBool {
        public override string Description => "Value=Boolean, Default=[False] -  Confirm section will allow the patient to indicate that they have viewed their report";

        public override bool DefaultValue => false;

    }

    public class LayLetterScanType : AConfigSettingString {
        /// <summary>
        /// The value must match an active code in the ScanTypes lookup table.
        /// </summary>
        public override string Description => "Value=Active 'Scan Type Code' as String [from ScanTypes lookup table], Default=[LayLetter] - Active Scan Type Code value that represents a Lay Letter. Added in v2021.4.25 #31465";

        public override string DefaultValue => "LayLetter";
    }

    public class GoodFaithEstimateTemplate : AConfigSettingString {

        public override string Description => "Value=String, Default=Blank - Path and name of the SQLServer Report Server file for Good Faith Estimates.";

        [NoDefault]
        public override string DefaultValue => "";
    }
    /// Scan Type Code
    public class GoodFaithEstimateScanType : AConfigSettingString {

        /// <summary>
        /// The value must match an active code in the ScanTypes lookup table.
        /// </summary>
        public override string Description => "Value=Active 'Scan Type Code' as String [from ScanTypes lookup table], Default=[GFE] - Active Scan Type Code value that represents a Good Faith Estimate.";

        public override string DefaultValue => "GFE";
    }

    public class GoodFaithEstimateDistributionMethod : AConfigSettingString {
        public override string Description => "Value=Ordered JSON list as String [from DistributionMethod lookup table], Default=[\"Use Preferred Delivery\",\"Print\",\"RALBETO Link\",\"Email Link\",\"Print and RALBETO Link\",\"Print and Email Link\"] - JSON value to define the preferred delivery methods for Good Faith Estimate. Note: Click Value to open custom editor. Added in v3.2022.3.14 #31213";

        /// <summary>
        /// The default order differs from the order shown in the help text, and stored values are
        /// read as an ordered JSON array, so the position of each entry is its rank.
        /// </summary>
        public override string DefaultValue => "[\"Use Preferred Delivery\",\"RALBETO Link\",\"Email Link\",\"Print and RALBETO Link\",\"Print and Email Link\",\"Print\"]";

        /// <summary>
        /// This Type value marks the setting as an ordered JSON list rather than plain text, so its
        /// value must be a JSON array of strings whose order is significant.
        /// </summary>
        public override string Type => "OrderedJSONList";
    }
    /// Added v3.2022.4.25 #31279
    public class LayLetterDistributionMethod : AConfigSettingString {
        public override string Description => "Value = String, Default = Blank - Distribution Methods to be used for Lay Letter distribution, in order of preference.If most preferred method is unavailable, the next on the list will be tried until a valid delivery method is found.Added in v3.2022.4.25 #31279";

        /// <summary>
        /// The default is a JSON array ranked from most to least preferred. Delivery tries each
        /// entry in turn until one is usable, so reordering the entries changes which method is
        /// chosen first.
        /// </summary>
        public override string DefaultValue => "[\"Use Preferred Delivery\",\"RALBETO Link\",\"Email Link\",\"Print and RALBETO Link\",\"Print and Email Link\",\"Print\"]";

        /// <summary>
        /// This Type marks the value as an ordered JSON list, so it must stay a JSON string array.
        /// </summary>
        public override string Type => "OrderedJSONList";
    }

    public class PatientClassDefaultCode : AConfigSettingString {

        public override string Description => "Value=String, Default=Blank - Default patient class code to use when creating an order.";

        public override string DefaultValue { get { return ""; } }

    }

    public class BillForTechOnlyConfiguredProcedures : AConfigSettingBool {
        /// <summary>
        /// hold_code 'Y' keeps a procedure out of billing regardless of this flag.
        /// </summary>
        public override string Description => "Value=Boolean, Default=[False] - When True, exams with a procedure configured for tech-only will go to billing. Note: if the procedure is hold_code == 'Y', it will never go to billing.";
        public override bool DefaultValue => false;
    }

    public class PatientClassTechOnlyCode : AConfigSettingString {

        public override string Description => "Value=String, Default=Blank - Tech Only workflow patient class code to use when creating an order.";

        public override string DefaultValue { get { return ""; } }

    }

    public class OrderLevelIVT : AConfigSettingBool {
        /// <summary>
        /// When true, IVT is calculated at the order level before any other level.
        /// </summary>
        public override string Description => "Value=Boolean, Default=[False] - When True, IVT will first be calculated at order level.";

        public override bool DefaultValue => false;

    }

    public class SelfPayAppearOnIVTWL : AConfigSettingBool {
        public override string Description => "Value=Boolean, Default=[False] - When True, orders with self-pay insurance will appear on the IVT worklist.";

        public override bool DefaultValue => false;

    }

    public class DirectMessageFromAddress : AConfigSettingString {

        public override string Description => "Value=String, Default=Blank - The 'From' address when sending Direct Messages.";

        public override string DefaultValue { get { return ""; } }

    }

    public class PasswordLockedMessage : AConfigSettingString {

        public override string Description => "Value=String, Default=[Account locked. Please contact your administrator.] - Message to display to users who have had their accounts locked out.";

        public override string DefaultValue { get { return "Account locked. Please contact your administrator."; } }

    }

    public class AccountDisabledMessage : AConfigSettingString {

        public override string Description => "Value=String, Default=Account Disabled. Please contact your administrator. - Message to display to users who have had their accounts disabled.";

        public override string DefaultValue { get { return "Account Disabled. Please contact your administrator."; } }

    }

    public class PortalAllowedPasswordFailAttempts : AConfigSettingInt {

        /// <summary>
        /// Zero or less disables lockout. With the default of 5, the fifth consecutive failed
        /// attempt locks the account.
        /// </summary>
        public override string Description => "Value=Integer, Set to [≤ 0] to disable, Default=[5] - Number of consecutive verification attempts permitted before locking a RIS or Portal account (excluding Patient Portal). When disabled, a user will never be locked out.";

        public override int DefaultValue { get { return 5; } }

    }

    public class PPAllowedPasswordFailAttempts : AConfigSettingInt {

        /// <summary>
        /// The same "≤ 0 disables" rule applies here, but only to Patient Portal user accounts.
        /// </summary>
        public override string Description => "Value=Integer, Set to [≤ 0] to disable, Default=[5] - Number of consecutive verification attempts permitted before locking a Patient Portal User account. When disabled, a user will never be locked out.";

        public override int DefaultValue { get { return 5; } }

    }

    public class PPAdminAllowedPasswordFailAttempts : AConfigSettingInt {

        /// <summary>
        /// This is the Patient Portal admin counterpart, with the same "≤ 0 disables" rule.
        /// </summary>
        public override string Description => "Value=Integer, Set to [≤ 0] to disable, Default=[5] - Number of consecutive verification attempts permitted before locking a Patient Portal Admin User account. When disabled, a user will never be locked out.";

        public override int DefaultValue { get { return 5; } }

    }

    public class OptimizedDataSetAssignments : AConfigSettingBool {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            // When false, every assignment is performed even when the data is unchanged, which
            // fires extra change events.
            get { return "Value=Boolean, Default=[True] - When True, internal assignments only occur when there is an actual difference in the data, otherwise the assignment is always performed (which will trigger extra events to fire). Caution: Consult with RIS Development Support before modifying."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override bool DefaultValue { get { return true; } }
    }

    public class AllowedPasswordFailAttempts : AConfigSettingInt {

        /// <summary>
        /// Any value of zero or less disables lockout. A positive value N locks the account once N
        /// consecutive verification attempts have failed.
        /// </summary>
        public override string Description => "Value=Integer, Set to [≤ 0] to disable, Default=[-1] - Number of consecutive verification attempts permitted before locking a RIS or Portal account (excluding Patient Portal). When disabled, a user will never be locked out.";

        /// <summary>
        /// -1 falls in the "≤ 0" range, so lockout is off by default here.
        /// PortalAllowedPasswordFailAttempts uses the same wording but defaults to 5.
        /// </summary>
        public override int DefaultValue { get { return -1; } }

    }

    /// <summary>
    /// Configuration setting for Digital Forms number of days to pull forward for the recent auto complete feature when getting recently entered form responses.
    /// </summary>
    public class DigitalFormsNumberOfDaysToPullForward : AConfigSettingInt {

        /// <summary>
        /// The result is optional so don't set an error case and be sure and set a description.
        /// </summary>
        public override string Description {
            get { return "Value=Days as Integer, Default=[2] - Number of days back the system will look when pulling recent digital form answers."; }
        }

        /// <summary>
        /// The default for the Setting result
        /// </summary>
        public override int DefaultValue { get { return 2; } }
    }

    /// <summary>
    /// Configuration setting to define the number of days before the password will expire.
    /// </summary>
    public class ExpirePasswordInDays : AConfigSettingInt {

        public override string Description => "Value=Days as Integer, Set to [≤ 0] to disable, Default=[-1] - Number of days before you must change your password. When disabled, passwords will not expire.";

        /// <summary>
        /// Any value of zero or less turns expiry off, so the default of -1 means passwords never
        /// expire.
        /// </summary>
        public override int DefaultValue { get { return -1; } }

    }

    /// <summary>
    /// Configuration setting to define the number of passwords to store to prevent reuse.
    /// </summary>
    public class RecentPasswordRestrictionCount : AConfigSettingInt {

        public override string Description => "Value=Integer, Set to [≤ 0] to disable, Default=[-1] - Number of times you must change a password before you can reuse an old password. When disabled, password history is not saved.";

        /// <summary>
        /// Zero or less turns password history off. With 3, for example, a password can be reused
        /// only after three other changes.
        /// </summary>
        public override int DefaultValue { get { return -1; } }

    }

    /// <summary>
    /// Configuration setting to define the regex used to determine a strong password.
    /// </summary>
    public class StrongPasswordRegex : AConfigSettingString {

        /// <summary>
        /// In this C# literal each backslash is doubled so the help text shows the same pattern as
        /// the verbatim default below. If the pattern changes, update both strings and the hint
        /// text.
        /// </summary>
        public override string Description => "Value=String, Default=[(?=^.{6,10}$)^\\S*(?=.*[a-z])\\S*(?=.*[A-Z])(?=.*[0-9])(?!./s*)\\S*$] - Used to configure the regex for detecting what is a strong password.";

        /// <summary>
        /// The verbatim string keeps each backslash literal, so \S reaches the regex engine
        /// unchanged. The lookahead at the start limits the whole input to 6 to 10 characters.
        /// </summary>
        public override string DefaultValue { get { return @"(?=^.{6,10}$)^\S*(?=.*[a-z])\S*(?=.*[A-Z])(?=.*[0-9])(?!./s*)\S*$"; } }

    }

    /// <summary>
    /// Configuration setting to define the regex hint to use when showing why a password entry is not a strong password.
    /// </summary>
    public class StrongPasswordRegexHint : AConfigSettingString {

        /// <summary>
        /// The hint is a separate setting and is not derived from the regex, so it must be edited
        /// whenever the regex changes.
        /// </summary>
        public override string Description => "Value=String, Default=[6-10 characters including 1 uppercase letter, 1 lowercase letter and one number.] - Explanation of password requirement rules.";

        public override string DefaultValue { get { return "6-10 characters including 1 uppercase letter, 1 lowercase letter and one number."; } }

    }
    #endregion
}
