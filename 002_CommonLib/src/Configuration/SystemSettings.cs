using System;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonLib;
using CommonLib.Configuration;
using CommonLib.DAL;
using CommonLib.EREL;
using CommonLib.UTIL;
using CommonLib.DataAccess;

namespace CommonLib.Configuration
{
	namespace SystemSettings
	{

		//Value=JSON as String, Default=[[{'minChar':'8','wordLowercase':'True','wordUppercase':'True','wordOneNumber':'True','wordOneSpecialChar':'False'},{'minChar':'5','wordLowercase':'False','wordUppercase':'False','wordOneNumber':'False','wordOneSpecialChar':'False'}]] - JSON value to define default password requirements for Patient Portal user accounts. Note: Click Value to open custom editor.
		public class PPPasswordRequirements: AConfigSettingString {
			/// <summary>
			/// The text shows the default wrapped in doubled brackets and with single quotes, while
			/// DefaultValue returns one array with double quotes, so this text does not match the
			/// stored value character for character.
			/// </summary>
			override public string Description {get {return "Value=JSON as String, Default=[[{'minChar':'8','wordLowercase':'True','wordUppercase':'True','wordOneNumber':'True','wordOneSpecialChar':'False'},{'minChar':'5','wordLowercase':'False','wordUppercase':'False','wordOneNumber':'False','wordOneSpecialChar':'False'}]] - JSON value to define default password requirements for Patient Portal user accounts. Note: Click Value to open custom editor." ;}}
			/// <summary>
			/// Written with single quotes so it can sit inside a C# literal, then every ' becomes "
			/// to yield valid JSON; an apostrophe added inside a value would be turned into a quote
			/// too and corrupt the JSON.
			/// </summary>
			override public string DefaultValue { get { return "[{'minChar':'8','wordLowercase':'True','wordUppercase':'True','wordOneNumber':'True','wordOneSpecialChar':'False'},{'minChar':'5','wordLowercase':'False','wordUppercase':'False','wordOneNumber':'False','wordOneSpecialChar':'False'}]".Replace("'","\""); } }
			/// <summary>
			/// "JSONPWTab" names the editor used for this value; the other two portal password
			/// settings use the same editor, so a change to the JSON shape has to suit all three.
			/// </summary>
			override public string Type { get { return "JSONPWTab"; } }
		}


		//Value=JSON as String, Default=[[{'minChar':'8','wordLowercase':'True','wordUppercase':'True','wordOneNumber':'True','wordOneSpecialChar':'False'},{'minChar':'5','wordLowercase':'False','wordUppercase':'False','wordOneNumber':'False','wordOneSpecialChar':'False'}]] - JSON value to define default password requirements for Referring Portal user accounts. Note: Click Value to open custom editor.
		public class RPPasswordRequirements: AConfigSettingString {
			override public string Description {get {return "Value=JSON as String, Default=[[{'minChar':'8','wordLowercase':'True','wordUppercase':'True','wordOneNumber':'True','wordOneSpecialChar':'False'},{'minChar':'5','wordLowercase':'False','wordUppercase':'False','wordOneNumber':'False','wordOneSpecialChar':'False'}]] - JSON value to define default password requirements for Referring Portal user accounts. Note: Click Value to open custom editor." ;}}
			/// <summary>
			/// The default is built the same way as the Patient Portal one: single quotes are
			/// turned into double quotes, giving a two-object JSON array.
			/// </summary>
			override public string DefaultValue { get { return "[{'minChar':'8','wordLowercase':'True','wordUppercase':'True','wordOneNumber':'True','wordOneSpecialChar':'False'},{'minChar':'5','wordLowercase':'False','wordUppercase':'False','wordOneNumber':'False','wordOneSpecialChar':'False'}]".Replace("'","\""); } }
			override public string Type { get { return "JSONPWTab"; } }
		}


		//Value=JSON as String, Default=[[{'minChar':'8','wordLowercase':'True','wordUppercase':'True','wordOneNumber':'True','wordOneSpecialChar':'False'},{'minChar':'5','wordLowercase':'False','wordUppercase':'False','wordOneNumber':'False','wordOneSpecialChar':'False'}]] - JSON value to define default password requirements for UM Portal user accounts. Note: Click Value to open custom editor.
		public class UMPPasswordRequirements: AConfigSettingString {
			override public string Description {get {return "Value=JSON as String, Default=[[{'minChar':'8','wordLowercase':'True','wordUppercase':'True','wordOneNumber':'True','wordOneSpecialChar':'False'},{'minChar':'5','wordLowercase':'False','wordUppercase':'False','wordOneNumber':'False','wordOneSpecialChar':'False'}]] - JSON value to define default password requirements for UM Portal user accounts. Note: Click Value to open custom editor." ;}}
			/// <summary>
			/// Same default and same quote replacement as the other portal password settings; if
			/// one of these defaults changes, the others keep the old rules unless they are changed
			/// as well.
			/// </summary>
			override public string DefaultValue { get { return "[{'minChar':'8','wordLowercase':'True','wordUppercase':'True','wordOneNumber':'True','wordOneSpecialChar':'False'},{'minChar':'5','wordLowercase':'False','wordUppercase':'False','wordOneNumber':'False','wordOneSpecialChar':'False'}]".Replace("'","\""); } }
			override public string Type { get { return "JSONPWTab"; } }
		}


		//Value=CSV as String, Default=Blank - Comma separated list of network folder locations to be used for storage of scheduled tasks (e.g. CCDA export).
		public class ScheduledTaskOutputLocations: AConfigSettingString {
			override public string Description {get {return "Value=CSV as String, Default=Blank - Comma separated list of network folder locations to be used for storage of scheduled tasks (e.g. CCDA export)." ;}}
			override public string DefaultValue { get { return "";  } }
		}


		//Value=Days as Integer, Default=[-1] - Number of days before Patient Portal accounts get deactivated for being inactive.
		public class PPDaysBeforeInactiveAccount: AConfigSettingInt {
			override public string Description {get {return "Value=Days as Integer, Default=[-1] - Number of days before Patient Portal accounts get deactivated for being inactive." ;}}
			/// <summary>
			/// -1 is the default here; the same default is used by DaysBeforeInactiveAccount.
			/// </summary>
			override public int DefaultValue { get { return -1; } }
		}


		//Value=Days as Integer, Default=[-1] - Number of days before accounts get deactivated for being inactive.
		public class DaysBeforeInactiveAccount: AConfigSettingInt {
			override public string Description {get {return "Value=Days as Integer, Default=[-1] - Number of days before accounts get deactivated for being inactive." ;}}
			override public int DefaultValue { get { return -1; } }
		}

		//Value=Days as Integer, Default=[-1] - The number of days after a Lay Letter is distributed via RALBETO or Email upon which a printed copy of the Lay Letter will be printed for mailing if there is not a record of the patient digitally accessing their results. Null, 0 or a negative number will result in no Print copy being mailed as a back-up to the digital distribution. Added in v3.2022.6.20 #3168.
		public class DaysForBackupLayLetterViaMail : AConfigSettingInt
		{
			/// <summary>
			/// Null, 0 and negative values all mean no mailed backup copy; the default of -1 turns
			/// the backup off.
			/// </summary>
			override public string Description { get { return "Value=Days as Integer, Default=[-1] - The number of days after a Lay Letter is distributed via RALBETO or Email upon which a printed copy of the Lay Letter will be printed for mailing if there is not a record of the patient digitally accessing their results. Null, 0 or a negative number will result in no Print copy being mailed as a back-up to the digital distribution. Added in v3.2022.6.20 #3168."; } }
			override public int DefaultValue { get { return -1; } }
		}

		//Value=Boolean, Default=[False] - When True, the RIS AUC workflow is enabled for configured sites. Updated in v2018.5.2 #25591
		public class AUCEnabled: AConfigSettingBool {
			override public string Description {get {return "Value=Boolean, Default=[False] - When True, the RIS AUC workflow is enabled for configured sites. Updated in v2018.5.2 #25591" ;}}
			override public bool DefaultValue { get { return false; } }
		}

	    //(value = string) The CareSelect API URL that determines the environment (Production or Test)
		public class CareSelectURL: AConfigSettingString {
			override public string Description {get {return "(value = string) The CareSelect API URL that determines the environment (Production or Test)" ;}}
			override public string DefaultValue { get { return "";  } }
		}

		//Value=String, Default=Blank - CareSelect token that indicates how the environment will be accessed.
		public class CareSelectToken: AConfigSettingString {
			override public string Description {get {return "Value=String, Default=Blank - CareSelect token that indicates how the environment will be accessed." ;}}
			override public string DefaultValue { get { return "";  } }
		}


		//Value=CSV as String, Default=Blank - Comma separated list of columns to get for the patient folder. Columns must exist in the patient folder view. Caution: Consult with RIS Development Support before modifying.
		public class PatientFolderExtraColumnsToGet: AConfigSettingString {
			override public string Description {get {return "Value=CSV as String, Default=Blank - Comma separated list of columns to get for the patient folder. Columns must exist in the patient folder view. Caution: Consult with RIS Development Support before modifying." ;}}
			override public string DefaultValue { get { return "";  } }
		}



		//Value=Boolean, Default=[False] - When True, all unprinted BI-RADS 0 Lay Letters are supressed if a new report was signed with any BI-RADS other than 0.
		public class SuppressAllUnprintedBIRADS0LayLetters: AConfigSettingBool {
			override public string Description {get {return "Value=Boolean, Default=[False] - When True, all unprinted BI-RADS 0 Lay Letters are supressed if a new report was signed with any BI-RADS other than 0." ;}}
			override public bool DefaultValue { get { return false; } }
		}


		//Value=CSV as String, Default=Blank - Comma separated list of columns to get for the worklist. Columns must exist in the worklist DB view. Use carefully. Caution: Consult with RIS Development Support before modifying.
		public class WLExtraColumnsToGet: AConfigSettingString {
			override public string Description {get {return "Value=CSV as String, Default=Blank - Comma separated list of columns to get for the worklist. Columns must exist in the worklist DB view. Use carefully. Caution: Consult with RIS Development Support before modifying." ;}}
			override public string DefaultValue { get { return "";  } }
		}


		//Value=String, Default=Blank - Default cancelled reason code for orders denied during the utilization review process.
		public class UMDefaultCancelledReasonCode: AConfigSettingString {
			override public string Description {get {return "Value=String, Default=Blank - Default cancelled reason code for orders denied during the utilization review process." ;}}
			override public string DefaultValue { get { return "";  } }
		}


		//Value=URL as String, Default=Blank - Full URL for downloading the PACS Fuji Viewer. Updated in v2018.3
		public class RPPACSDownloadViewerURL: AConfigSettingString {
			override public string Description {get {return "Value=URL as String, Default=Blank - Full URL for downloading the PACS Fuji Viewer. Updated in v2018.3" ;}}
			override public string DefaultValue { get { return "";  } }
		}


		//Value=Boolean, Default=[False] - When True, the Digital Forms Diagram will be displayed for new breast studies. When False, the original Breast Drawing Tool will be used for breast imaging drawings.
		public class DisableBreastDrawingTool: AConfigSettingBool {
			/// <summary>
			/// Despite the class name, True switches to the Digital Forms Diagram and False keeps
			/// the Breast Drawing Tool.
			/// </summary>
			override public string Description {get {return "Value=Boolean, Default=[False] - When True, the Digital Forms Diagram will be displayed for new breast studies. When False, the original Breast Drawing Tool will be used for breast imaging drawings." ;}}
			override public bool DefaultValue { get { return false; } }
		}


		//Value=Seconds as Integer, Default =[5] - Number of seconds the 'AsyncJob Update' thread wakes up to check for work.The 'AsyncJob Update' thread is the background process for performing non-critical operations.
		public class AsyncJobUpdateInterval: AConfigSettingInt {
			/// <summary>
			/// The interval is in seconds; the default of 5 also matches the default thread count
			/// in AsyncJobThreads, though the two settings are independent.
			/// </summary>
			override public string Description {get {return "Value=Seconds as Integer, Default =[5] - Number of seconds the 'AsyncJob Update' thread wakes up to check for work.The 'AsyncJob Update' thread is the background process for performing non-critical operations." ;}}
			override public int DefaultValue { get { return 5; } }
		}


		//Value=Integer, Default=[5] - Number of threads to run 'AsyncJob Update' tasks. The 'AsyncJob Update' thread is the background process for performing non-critical operations.
		public class AsyncJobThreads: AConfigSettingInt {
			override public string Description {get {return "Value=Integer, Default=[5] - Number of threads to run 'AsyncJob Update' tasks. The 'AsyncJob Update' thread is the background process for performing non-critical operations." ;}}
			override public int DefaultValue { get { return 5; } }
		}


		//Value=String, Default=Blank - DEXA Procedure Group Code.
		public class DEXAProcedureGroupCode: AConfigSettingString {
			override public string Description {get {return "Value=String, Default=Blank - DEXA Procedure Group Code." ;}}
			override public string DefaultValue { get { return "";  } }
		}


		//Value=String, Default=[MR] - Modality Type Code representing MRI. When matched, the Magnet Type will be displayed. Added in v3.2022.2.14 #30981
		public class MRIProcedureGroupCode: AConfigSettingString {
			override public string Description {get {return "Value=String, Default=[MR] - Modality Type Code representing MRI. When matched, the Magnet Type will be displayed. Added in v3.2022.2.14 #30981" ;}}
			/// <summary>
			/// The value is compared with the modality type code; the Magnet Type is shown only
			/// when they match.
			/// </summary>
			override public string DefaultValue { get { return "MR";  } }
		}


		//Value=Boolean, Default=[False] - When True, RADAR Nudge messages will include the option to contain a link to open the Patient Folder in jalreVel RIS.
		public class RADARNudgeAddRISLink: AConfigSettingBool {
			override public string Description {get {return "Value=Boolean, Default=[False] - When True, RADAR Nudge messages will include the option to contain a link to open the Patient Folder in jalreVel RIS." ;}}
			override public bool DefaultValue { get { return false; } }
		}


		//Value=Boolean, Default=[False] - When True, RADAR Nudge messages will include the option to contain a link to open the patient in the Provider Portal.
		public class RADARNudgeAddProviderPortalLink: AConfigSettingBool {
			override public string Description {get {return "Value=Boolean, Default=[False] - When True, RADAR Nudge messages will include the option to contain a link to open the patient in the Provider Portal." ;}}
			override public bool DefaultValue { get { return false; } }
		}


		//Value=String, Default=Blank - Patient Portal Help Desk phone number.
		public class PPHelpDeskNumber: AConfigSettingString {
			override public string Description {get {return "Value=String, Default=Blank - Patient Portal Help Desk phone number." ;}}
			override public string DefaultValue { get { return "";  } }
		}


		//Value=String, Default=Blank - Provider Portal Help Desk Number.
		public class RPHelpDeskNumber: AConfigSettingString {
			override public string Description {get {return "Value=String, Default=Blank - Provider Portal Help Desk Number." ;}}
			override public string DefaultValue { get { return "";  } }
		}


		//Value=String, Default=Blank - UM Portal Help Desk Number.
		public class UMPHelpDeskNumber: AConfigSettingString {
			override public string Description {get {return "Value=String, Default=Blank - UM Portal Help Desk Number." ;}}
			override public string DefaultValue { get { return "";  } }
		}


		//Value=Boolean, Default=[False] - When True and UMEnabled is True, the UM Tracking Number feature in the Provider Portal is enabled.
		public class RPUMTrackingEnabled: AConfigSettingBool {
			/// <summary>
			/// Works only together with UMEnabled; this setting being True has no effect on its
			/// own.
			/// </summary>
			override public string Description {get {return "Value=Boolean, Default=[False] - When True and UMEnabled is True, the UM Tracking Number feature in the Provider Portal is enabled." ;}}
			override public bool DefaultValue { get { return false; } }
		}


		//Value=Boolean, Default=[False] - When True, the service will attempt to get a lock when the user saves data and did not already have a lock.
		public class AttemptToLockOnSaveIfNotLocked: AConfigSettingBool {
			override public string Description {get {return "Value=Boolean, Default=[False] - When True, the service will attempt to get a lock when the user saves data and did not already have a lock." ;}}
			override public bool DefaultValue { get { return false; } }
		}


		//Value=Boolean, Default=[True] - When True, patient search database queries will be recompiled for each execution. This will resolve parameter sniffing performance issue we can encounter with Patient Search.
		public class PatientSearchRecompile: AConfigSettingBool {
			override public string Description {get {return "Value=Boolean, Default=[True] - When True, patient search database queries will be recompiled for each execution. This will resolve parameter sniffing performance issue we can encounter with Patient Search." ;}}
			/// <summary>
			/// Enabled by default, so each patient search query is recompiled on every run unless
			/// this is set to False.
			/// </summary>
			override public bool DefaultValue { get { return true; } }
		}


		//Value=CSV as String, Default=Blank - Comma separated list of mammo_type_codes that are Lay Letter enabled. If blank, Lay Letters will be generated for all BI-RADS enabled exams.
		public class MammoTypesEnabledForLayLetters: AConfigSettingString {
			/// <summary>
			/// Blank means Lay Letters are made for every BI-RADS-enabled exam, not for none.
			/// </summary>
			override public string DefaultValue { get { return "";  } }
			override public string Description {get {return "Value=CSV as String, Default=Blank - Comma separated list of mammo_type_codes that are Lay Letter enabled. If blank, Lay Letters will be generated for all BI-RADS enabled exams." ;}}
		}


		//Value=String, Default=[SCREEN] - Screening mammo type to be used in management reports.
		public class ManagementReportDefaultScreeningMammoType: AConfigSettingString {
			override public string DefaultValue { get { return "SCREEN";  } }
			override public string Description {get {return "Value=String, Default=[SCREEN] - Screening mammo type to be used in management reports." ;}}
		}


		//Value=URL as String - Logoff URL for the RADAR Client Portal.
		public class RADARClientPortalLogoffURL: AConfigSettingString {
			override public string Description {get {return "Value=URL as String, Default=[https://clientportal-dev.portal.example/Account/Logout] - Logoff URL for the RADAR Client Portal." ;}}
			/// <summary>
			/// Like RADARClientPortalURL, the default points to a dev host, so an installation that
			/// never sets this value uses that host.
			/// </summary>
			override public string DefaultValue { get { return "https://clientportal-dev.portal.example/Account/Logout";  } }
		}


		//Value=URL as String - URL for the RADAR Client Portal.
		public class RADARClientPortalURL: AConfigSettingString {
			override public string Description {get {return "Value=URL as String, Default=[https://clientportal-dev.portal.example/Home/ExternalLogon?] - URL for the RADAR Client Portal." ;}}
			/// <summary>
			/// The default ends in "?", so the parameter string can be appended right after it to
			/// build the query string.
			/// </summary>
			override public string DefaultValue { get { return "https://clientportal-dev.portal.example/Home/ExternalLogon?";  } }
		}


		//Value=String - Parameters needed to automatically login to the RADAR Client Portal.
		public class RADARClientPortalURLParameters: AConfigSettingString {
			override public string Description {get {return "Value=String, Default=[ExternalToken=<EXTERNAL_TOKEN>&UserName={0}&Password={1}] - Parameters needed to automatically login to the RADAR Client Portal." ;}}
			/// <summary>
			/// {0} and {1} are composite-format placeholders, so the user name goes in position 0
			/// and the password in position 1; changing their order or removing one changes which
			/// value lands where.
			/// </summary>
			override public string DefaultValue { get { return "ExternalToken=<EXTERNAL_TOKEN>&UserName={0}&Password={1}";  } }
		}


		//Value=Minutes as Integer, Default=[30] - Minimum number of minutes after the end of an exam when the same procedure code will not be considered a back-to-back repeat for Resource Scheduling. Updated in v2018.2
		public class MinimumTimeBetweenRepeatProcedures: AConfigSettingInt {
			override public string Description {get {return "Value=Minutes as Integer, Default=[30] - Minimum number of minutes after the end of an exam when the same procedure code will not be considered a back-to-back repeat for Resource Scheduling. Updated in v2018.2" ;}}
			override public int DefaultValue { get { return 30; } }
		}


		//Value=Integer [100-1000 in increments of 100], Default=[400] - Maximum selectable value for zoom percentage in the Appointment Book. Values will round to the nearest 100. Updated in v2018.2
		public class MaxAppointmentBookZoom: AConfigSettingInt {
			/// <summary>
			/// Values round to the nearest 100 within 100 to 1000; for example, 450 or 449 become
			/// 500 or 400 depending on how the caller rounds, and the default of 400 allows up to
			/// 400% zoom.
			/// </summary>
			override public string Description {get {return "Value=Integer [100-1000 in increments of 100], Default=[400] - Maximum selectable value for zoom percentage in the Appointment Book. Values will round to the nearest 100. Updated in v2018.2" ;}}
			override public int DefaultValue { get { return 400; } }
		}


		//Value=Minutes as Integer, Default=[60] - Frequency at which the Nudge token will be saved to Personnel table. Updated in v2018.2
		public class RADARNudgeTokenSaveInterval: AConfigSettingInt {
			override public string Description {get {return "Value=Minutes as Integer, Default=[60] - Frequency at which the Nudge token will be saved to Personnel table. Updated in v2018.2" ;}}
			override public int DefaultValue { get { return 60; } }
		}


		//(value = int) The number of days to keep availability templates that have template end dates in the past.
		public class DaysToKeepAvailabilityTemplates: AConfigSettingInt {
			override public string Description {get {return "(value = int) The number of days to keep availability templates that have template end dates in the past." ;}}
			/// <summary>
			/// 180 days is the default for all three retention settings: templates, closures and
			/// restrictions.
			/// </summary>
			override public int DefaultValue { get { return 180; } }
		}


		//(value = int) The number of days to keep modality closure rules where the dates are in the past.
		public class DaysToKeepModalityClosure: AConfigSettingInt {
			override public string Description {get {return "(value = int) The number of days to keep modality closure rules where the dates are in the past." ;}}
			override public int DefaultValue { get { return 180; } }
		}


		//(value = int) The number of days to keep modality restriction rules where the dates are in the past.
		public class DaysToKeepModalityRestrictions: AConfigSettingInt {
			override public string Description {get {return "(value = int) The number of days to keep modality restriction rules where the dates are in the past." ;}}
			override public int DefaultValue { get { return 180; } }
		}


		//Value=Minutes as Integer, Default=[-1] - Default frequency for restarting the RADAR inbound message channel.
		public class RADARInboundChannelRestartInterval: AConfigSettingInt {
			override public string Description {get {return "Value=Minutes as Integer, Default=[-1] - Default frequency for restarting the RADAR inbound message channel." ;}}
			/// <summary>
			/// The default of -1 is not described as turning anything off; the text only calls this
			/// a frequency in minutes.
			/// </summary>
			override public int DefaultValue { get { return -1; } }
		}


		//Value=Days as Integer, Set to [-1] to disable, Default=[60] - Number of days prior to the appointment that a study should be flagged as an Appointment Conflict when a Technologist, or Radiologist for Radiologist Required procedures, has not been configured in the resource availability template. Time slots that would result in an Appointment Conflict will not return as options in an Appointment Search. Any exams that were previously scheduled will appear on the Appointment Conflict WL if there is still no resource assigned this number of days prior to the appointment. This setting is only relevant if Resource Scheduling is enabled. Updated in v2018.2
		public class ConflictIntervalForNoResourceAssigned: AConfigSettingInt {
			/// <summary>
			/// -1 turns the check off; the default of 60 flags appointments that are 60 days or
			/// less away and still have no technologist or radiologist in the template.
			/// </summary>
			override public string Description {get {return "Value=Days as Integer, Set to [-1] to disable, Default=[60] - Number of days prior to the appointment that a study should be flagged as an Appointment Conflict when a Technologist, or Radiologist for Radiologist Required procedures, has not been configured in the resource availability template. Time slots that would result in an Appointment Conflict will not return as options in an Appointment Search. Any exams that were previously scheduled will appear on the Appointment Conflict WL if there is still no resource assigned this number of days prior to the appointment. This setting is only relevant if Resource Scheduling is enabled. Updated in v2018.2" ;}}
			override public int DefaultValue { get { return 60; } }
		}


		//Value=Days as Integer, Default=[30] - Number of days to keep ICode values, after which expired/inactive codes are deleted. Updated in v2018.5.5 #27498
		public class DaysToKeepExpiredIcodePasswordValidation : AConfigSettingInt
		{
			override public string Description { get { return "Value=Days as Integer, Default=[30] - Number of days to keep ICode values, after which expired/inactive codes are deleted. Updated in v2018.5.5 #27498"; } }
			override public int DefaultValue { get { return 30; } }
		}



		//Value=String, Default=[password] - A regular expression used to identify extra info codes that contain passwords that should be masked. Updated in v2018.2
		public class ExtraInfoPasswordPattern: AConfigSettingString {
			override public string Description {get {return "Value=String, Default=[password] - A regular expression used to identify extra info codes that contain passwords that should be masked. Updated in v2018.2" ;}}
			/// <summary>
			/// This is a regular expression, not a literal, so characters such as . or * in a new
			/// value act as pattern operators.
			/// </summary>
			override public string DefaultValue { get { return "password";  } }
		}


		//Value=String, Blank to disable, Default=Blank - Used to help parse information such as phone number or caller name out of incoming file names. Either blank to disable or a JavaScript function like function Parse(path, filename) that returns a JSON object that includes keys for caller_number and caller_alias.
		public class InboundDocumentFilenameParser: AConfigSettingString {
			override public string Description {get {return "Value=String, Blank to disable, Default=Blank - Used to help parse information such as phone number or caller name out of incoming file names. Either blank to disable or a JavaScript function like function Parse(path, filename) that returns a JSON object that includes keys for caller_number and caller_alias." ;}}
			override public string DefaultValue { get { return "";  } }
			/// <summary>
			/// Blank turns the parser off; any other value must be script text defining Parse(path,
			/// filename) that returns caller_number and caller_alias.
			/// </summary>
			override public string Type { get { return "FileNameParserEditor"; } }
		}


		//Value=URL as String, Default=[N/A] - URL used by the arbitrator program to call the AI Service. Updated in v2018.3
		public class AIServiceEndpoint: AConfigSettingString {
			override public string Description {get {return "Value=URL as String, Default=[N/A] - URL used by the arbitrator program to call the AI Service. Updated in v2018.3" ;}}
			/// <summary>
			/// The description says the default is N/A, but the value returned is empty.
			/// </summary>
			override public string DefaultValue { get { return "";  } }
		}


		//Value=String, Default=Blank - Filter the Utilization Management worklist to include exams with matching Exam Status of 'on or before' this status.
		public class UMWorklistExamStatusFilter: AConfigSettingString {
			override public string Description {get {return "Value=String, Default=Blank - Filter the Utilization Management worklist to include exams with matching Exam Status of 'on or before' this status." ;}}
			override public string DefaultValue { get { return "";  } }
		}


		//Value='UM Status Code' as String [from UMStatus lookup table], Default=[Recommended] - UM Status code to use when UM is automatically bypassed.
		public class UMDefaultStatusCode : AConfigSettingString
		{
			override public string Description { get { return "Value='UM Status Code' as String [from UMStatus lookup table], Default=[Recommended] - UM Status code to use when UM is automatically bypassed."; } }
			/// <summary>
			/// Used for automatic bypass; manual bypass uses UMBypassStatusCode and
			/// UMBypassResolutionCode, whose resolution default differs ("Bypassed" instead of
			/// "Automatic").
			/// </summary>
			override public string DefaultValue { get { return "Recommended"; } }
		}
		

		//Value='UM Resolution Code' as String [from UMResolution lookup table], Default=[Automatic] - UM Resolution code to use when UM is automatically bypassed.
		public class UMDefaultResolutionCode : AConfigSettingString
		{
			override public string Description { get { return "Value='UM Resolution Code' as String [from UMResolution lookup table], Default=[Automatic] - UM Resolution code to use when UM is automatically bypassed."; } }
			/// <summary>
			/// Must match a code in the UMResolution lookup table.
			/// </summary>
			override public string DefaultValue { get { return "Automatic"; } }
		}

		//Value='UM Status Code' as String [from UMStatus lookup table], Default=[Recommended] - UM Status code to use when UM is manually bypassed.
		public class UMBypassStatusCode : AConfigSettingString
		{
			override public string Description { get { return "Value='UM Status Code' as String [from UMStatus lookup table], Default=[Recommended] - UM Status code to use when UM is manually bypassed."; } }
			override public string DefaultValue { get { return "Recommended"; } }
		}

		//Value='UM Resolution Code' as String [from UMResolution lookup table], Default=[Bypassed] - UM Resolution code to use when UM is manually bypassed.
		public class UMBypassResolutionCode : AConfigSettingString
		{
			override public string Description { get { return "Value='UM Resolution Code' as String [from UMResolution lookup table], Default=[Bypassed] - UM Resolution code to use when UM is manually bypassed."; } }
			override public string DefaultValue { get { return "Bypassed"; } }
		}

		//Value=Foldername as String, Default=Blank - Defines the folder where new Direct Message Attachments will be saved.
		public class DirectMessageAttachmentsFolderLocation : AConfigSettingString
		{
			override public string Description { get { return "Value=Foldername as String, Default=Blank - Defines the folder where new Direct Message Attachments will be saved."; } }
			override public string DefaultValue { get { return ""; } }
		}


		//Value=Minutes as Integer, Set to [0] to disable, Default=[10 , Minimum=5] - Time interval for uploading web service performance statistics from the client to the database.
		public class ServiceCallStatsUploadIntervalInMinutes : AConfigSettingInt
		{
			/// <summary>
			/// 0 turns uploads off; any other value below the stated minimum of 5 minutes is meant
			/// to be raised to 5, and the default is 10.
			/// </summary>
			override public string Description { get { return "Value=Minutes as Integer, Set to [0] to disable, Default=[10 , Minimum=5] - Time interval for uploading web service performance statistics from the client to the database."; } }
			override public int DefaultValue { get { return 10; } }
		}


		//Value=String, Default=[Use current compression mode (as is)] - Sets the default value for CD Burning compression, which can be overridden by a user and/or referring physician preference. Updated in v2018.5.0.4 #26047
		public class DefaultCDBurnCompression : AConfigSettingString
		{
			override public string Description { get { return "Value=String, Default=[Use current compression mode (as is)] - Sets the default value for CD Burning compression, which can be overridden by a user and/or referring physician preference. Updated in v2018.5.0.4 #26047"; } }
			/// <summary>
			/// The empty default is what the description calls "Use current compression mode (as
			/// is)"; the options come from the "ListOfCompressionOptions" editor.
			/// </summary>
			override public string DefaultValue { get { return ""; } }
			override public string Type { get { return "ListOfCompressionOptions"; } }
		}


		//(value = Y/N) Determines whether consecutive procedures on the same order and modality should be combined into a single block in the Appointment Book.
		public class AppointmentBookCombineConsecutive : AConfigSettingBool
        {
			override public string Description { get { return "(value = Y/N) Determines whether consecutive procedures on the same order and modality should be combined into a single block in the Appointment Book."; } }
			/// <summary>
			/// Off by default, so consecutive procedures are shown as separate blocks.
			/// </summary>
			override public bool DefaultValue { get { return false; } }
		}

		
		//Value=Boolean, Default=[True] - When True, the Zip Code field is visible / required in Portals. Updated in v2018.5.1
		public class PortalZipCodeEnabled: AConfigSettingBool {
			override public string Description {get {return "Value=Boolean, Default=[True] - When True, the Zip Code field is visible / required in Portals. Updated in v2018.5.1" ;}}
			override public bool DefaultValue { get { return true; } }
		}


		//Value=Boolean, Default=[True] - When True, users may enter an email/RALBETO for appointment confirmation from the Provider Portal. When False, this option is hidden. Supports site group override. Added in v2021.3.15 #29250
		public class RPEnableAppointmentConfirmationRequest : AConfigSettingBool
		{
			override public string Description { get { return "Value=Boolean, Default=[True] - When True, users may enter an email/RALBETO for appointment confirmation from the Provider Portal. When False, this option is hidden. Supports site group override. Added in v2021.3.15 #29250"; } }
			override public bool DefaultValue { get { return true; } }
		}


		//Value=Boolean, Default=[True] - When True, users may enter an email/RALBETO for appointment confirmation from the Patient Portal. When False, this option is hidden. Supports site group override. Added in v2021.3.15 #29250
		public class PPEnableAppointmentConfirmationRequest : AConfigSettingBool
		{
			override public string Description { get { return "Value=Boolean, Default=[True] - When True, users may enter an email/RALBETO for appointment confirmation from the Patient Portal. When False, this option is hidden. Supports site group override. Added in v2021.3.15 #29250"; } }
			override public bool DefaultValue { get { return true; } }
		}


		//Value=Boolean, Default=[False] - When True, the Provider Portal AUC workflow is enabled for configured sites. Updated in v2018.5.2
		public class AUCEnabledPortal: AConfigSettingBool {
			override public string Description {get {return "Value=Boolean, Default=[False] - When True, the Provider Portal AUC workflow is enabled for configured sites. Updated in v2018.5.2" ;}}
			override public bool DefaultValue { get { return false; } }
		}


		//Value=Boolean, Default=[False] - When True, the Patient Portal displays checkbox that allows patients to enter AUC details. Updated in v2018.5.5 #27893
		public class AUCPatientEntry: AConfigSettingBool {
			override public string Description {get {return "Value=Boolean, Default=[False] - When True, the Patient Portal displays checkbox that allows patients to enter AUC details. Updated in v2018.5.5 #27893" ;}}
			override public bool DefaultValue { get { return false; } }
		}


		//Value=Status as String [a valid status prior to Dictated], Default=Blank - When non-blank, the AUC workflow will prevent items from advancing beyond the indicated status until AUC is complete (AUCStatus.Final=True). Updated in v2018.5.2 #25591
		public class AUCRequiredStatus: AConfigSettingString {
			/// <summary>
			/// Must be a status that comes before Dictated; blank means the AUC hold is not
			/// applied.
			/// </summary>
			override public string Description {get {return "Value=Status as String [a valid status prior to Dictated], Default=Blank - When non-blank, the AUC workflow will prevent items from advancing beyond the indicated status until AUC is complete (AUCStatus.Final=True). Updated in v2018.5.2 #25591" ;}}
			override public string DefaultValue { get { return "";  } }
		}


		//Value=Boolean, Default=[False] - When True, the AUC rules engine will check against all active carriers for the order. When False, only the primary insurance will be used. Updated in v2018.5.2 #25591
		public class AUCCheckAllCarriers: AConfigSettingBool {
			override public string Description {get {return "Value=Boolean, Default=[False] - When True, the AUC rules engine will check against all active carriers for the order. When False, only the primary insurance will be used. Updated in v2018.5.2 #25591" ;}}
			override public bool DefaultValue { get { return false; } }
		}


		//Value=String, Default=[{'LookupTableTTLMinutes':60,'EnableHighPriorityLookupStrategy':false,'MinAgeInMinutesOfLookupTableIndexForHighPriorityLookupStrategy':10,'EnableHighPriorityLookupStrategySpecified':true}] - Settings used to control client-side lookup cache settings. Overrides the client config xml file. Note: Click Value to open custom editor. Caution: Restart of RIS Client or Refresh Configuration required. Updated in v2018.5.5 #26280
		public class LookupCacheSettings: AConfigSettingString{
			override public string Description {get {return "Value=String, Default=[{'LookupTableTTLMinutes':60,'EnableHighPriorityLookupStrategy':false,'MinAgeInMinutesOfLookupTableIndexForHighPriorityLookupStrategy':10,'EnableHighPriorityLookupStrategySpecified':true}] - Settings used to control client-side lookup cache settings. Overrides the client config xml file. Note: Click Value to open custom editor. Caution: Restart of RIS Client or Refresh Configuration required. Updated in v2018.5.5 #26280" ;}}
			/// <summary>
			/// DefaultValue is empty even though the description gives a JSON default, so the value
			/// actually stored by default is blank, not that JSON.
			/// </summary>
			override public string DefaultValue { get { return ""; } }
			/// <summary>
			/// "LookupCacheSettingsEditor" names the editor that opens when the value is clicked.
			/// </summary>
			override public string Type { get { return "LookupCacheSettingsEditor" ; } }
		}


		//(value = string) Comma separated list of active Scan Type Code values that represent an insurance card. Values must match an active code from the ScanTypes lookup table.
		public class InsuranceCardScanType: AConfigSettingString {
			/// <summary>
			/// Each code must be an active code in the ScanTypes lookup table; the description
			/// string begins with a space.
			/// </summary>
			override public string Description {get {return " (value = string) Comma separated list of active Scan Type Code values that represent an insurance card. Values must match an active code from the ScanTypes lookup table." ;}}
			override public string DefaultValue { get { return "";  } }
		}



		//Value=True/False, Default=[False] - When True, phone number type will default to cell/mobile. Added in v3.2020.12.21 #27256
		public class PhoneNumberDefaultMobile: AConfigSettingBool {
			override public string Description {get {return "Value=True/False, Default=[False] - When True, phone number type will default to cell/mobile. Added in v3.2020.12.21 #27256" ;}}
			override public bool DefaultValue { get { return false; } }
		}


		//Value=Characters as Integer, Default=[1573] - Maximum character limit for RADAR Quick Message text.
		public class RADARQuickMessageTextLimit: AConfigSettingInt {
			override public string Description {get {return "Value=Characters as Integer, Default=[1573] - Maximum character limit for RADAR Quick Message text." ;}}
			override public int DefaultValue { get { return 1573; } }
		}

		//Value=Milliseconds as Integer [≥0], Default=[250] - Number of milliseconds before LookupList cache is invalidated, ensuring all instances of WebServices are using the latest lookup tables. Caution: Restart of RIS Services required. Updated in v2018.5.5 #11422
		public class WSCacheItemTimeToLiveMS : AConfigSettingInt
		{
			/// <summary>
			/// Must be 0 or more; 250 ms means a lookup list is reread after a quarter of a second,
			/// and the new value takes effect only after the services restart.
			/// </summary>
			override public string Description { get { return "Value=Milliseconds as Integer [≥0], Default=[250] - Number of milliseconds before LookupList cache is invalidated, ensuring all instances of WebServices are using the latest lookup tables. Caution: Restart of RIS Services required. Updated in v2018.5.5 #11422"; } }
			override public int DefaultValue { get { return 250; } }
		}

		//(value = string) The default value for the Patient Portal Procedure Picker.
		public class PPProcedurePickerDefault: AConfigSettingString {
			override public string Description {get {return "(value = string) The default value for the Patient Portal Procedure Picker." ;}}
			override public string DefaultValue { get { return "PP-Default";  } }
		}


		//(value = string) The default value for the Referring Portal Procedure Picker.
		public class RPProcedurePickerDefault: AConfigSettingString {
			override public string Description {get {return "(value = string) The default value for the Referring Portal Procedure Picker." ;}}
			override public string DefaultValue { get { return "RP-Default";  } }
		}

		//Value=String, Default=[This study cannot be removed from the EMR order.] - Hard stop message to display when attempting to delete the last EMR order row. When blank, the default message is used. Added in v2021.2.15 #26880
		public class EMRDeleteMessage: AConfigSettingString {
			override public string Description {get {return "Value=String, Default=[This study cannot be removed from the EMR order.] - Hard stop message to display when attempting to delete the last EMR order row. When blank, the default message is used. Added in v2021.2.15 #26880" ;}}
			/// <summary>
			/// A blank value falls back to this same message.
			/// </summary>
			override public string DefaultValue { get {return "This study cannot be removed from the EMR order." ;} }
		}

		//Value=CSV of active "Document Type Code" values as String, Default=Blank - Comma separated list of active document types that represent a UM request. Added in v2020.12.21 #27036
		public class UMDocumentTypes: AConfigSettingString {
			override public string Description {get {return "Value=CSV of active \"Document Type Code\" values as String, Default=Blank - Comma separated list of active document types that represent a UM request. Added in v2020.12.21 #27036" ;}}
			override public string DefaultValue { get {return "" ;} }
		}

		//Value=Boolean, Default=[False] - When [False], RIS will attempt PACS login using the User ID as entered by the user. When [True], the (case-sensitive) value from the RIS database will be sent. Added in v2021.2.1 #28370
		public class PACSLoginWithRISDBUserID: AConfigSettingBool {
			/// <summary>
			/// When True, the case-sensitive User ID stored in the RIS database is sent to PACS
			/// instead of the text the user typed.
			/// </summary>
			override public string Description {get {return "Value=Boolean, Default=[False] - When [False], RIS will attempt PACS login using the User ID as entered by the user. When [True], the (case-sensitive) value from the RIS database will be sent. Added in v2021.2.1 #28370" ;}}
			override public bool DefaultValue {get {return false ;} }
		}

		//Value=CSV as String, Default=Blank - Comma separated list of modality types that permit scheduling of multiple procedures for the same modality type across multiple rooms. Other modality types continue to restrict multiple procedures for the same modality type to a single room. Added in v2021.3.29 #29320
		public class AllowedCrossRoomSchedulingModalityTypes: AConfigSettingString {
			override public string Description {get {return "Value=CSV as String, Default=Blank - Comma separated list of modality types that permit scheduling of multiple procedures for the same modality type across multiple rooms. Other modality types continue to restrict multiple procedures for the same modality type to a single room. Added in v2021.3.29 #29320" ;}}
			/// <summary>
			/// Blank means every modality type is limited to a single room.
			/// </summary>
			override public string DefaultValue {get {return "" ;} }
		}

		//Value=Days as Number, Default=0 - Number of days into the future the Online Registration Portal will search for pending forms for a patient. Added in v2021.3.1 #28748
		public class ORPFormsMaxDays: AConfigSettingInt {
			override public string Description {get {return "Value=Days as Number, Default=0 - Number of days into the future the Online Registration Portal will search for pending forms for a patient. Added in v2021.3.1 #28748" ;}}
			/// <summary>
			/// 0 days is the default, so by default the search covers no days into the future.
			/// </summary>
			override public int DefaultValue {get {return 0 ;} }
		}

		//Value=Boolean, Default=[FALSE] - When True, URL calling to the Online Registration Portal is enabled. Added in v2021.3.1 #28748
		public class ORPAPIEnabled: AConfigSettingBool {
			override public string Description {get {return "Value=Boolean, Default=[FALSE] - When True, URL calling to the Online Registration Portal is enabled. Added in v2021.3.1 #28748" ;}}
			override public bool DefaultValue {get {return false ;} }
		}

		//Value=String, Default=Blank - A short unique string of random characters identifying a specific installation of the Online Registration Portal, e.g. 4329fuir3jg3. Added in v2021.3.1 #28748
		public class ORPClientKey: AConfigSettingString {
			override public string Description {get {return "Value=String, Default=Blank - A short unique string of random characters identifying a specific installation of the Online Registration Portal, e.g. 4329fuir3jg3. Added in v2021.3.1 #28748" ;}}
			override public string DefaultValue {get {return "" ;} }
		}
	}
}
