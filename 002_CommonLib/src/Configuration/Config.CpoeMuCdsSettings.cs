/*
 * Exposes named settings as static read-only properties of the shared Config class. Each property
 * looks up one entry in mSystemConfigSettings, using a string key equal to the property's own
 * name, and casts the result to the SystemSettings nested type of that same name. Nothing is
 * stored or computed here: every read does a new lookup and returns whatever object the collection
 * holds at that moment. A value therefore appears only after an entry exists under that exact key,
 * holding an object the cast accepts. The regions only group the properties for reading and have
 * no effect at run time.
 */
using CommonLib.Data;
using Microsoft.Practices.EnterpriseLibrary.Caching; 
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations; 
using System.Configuration; 
using CommonLib.Extensions;
using System.Collections.Concurrent;

namespace CommonLib.Configuration
{
    public partial class Config
    {
        /// <summary>
        /// The key literal and the property name are kept identical by hand. The compiler does not
        /// check the string, so renaming the property or the nested type leaves the key unchanged.
        /// A mistyped key surfaces only at run time, when the property is first read. If the entry
        /// holds an object the cast cannot convert, the read throws instead of returning a default.
        /// </summary>
        public static SystemSettings.AttachmentResolutionWhenSizeExceedsMax AttachmentResolutionWhenSizeExceedsMax { get { return (SystemSettings.AttachmentResolutionWhenSizeExceedsMax)mSystemConfigSettings["AttachmentResolutionWhenSizeExceedsMax"]; } }

        #region CPOE Settings

        /// <summary>
        /// This amount and MaxPaymentAboveAmountToCollect are two independent lookups under
        /// different keys. Nothing here relates one to the other, so a caller that compares them
        /// must read both and apply its own rule.
        /// </summary>
        public static SystemSettings.MaxPaymentAmount MaxPaymentAmount { get { return (SystemSettings.MaxPaymentAmount)mSystemConfigSettings["MaxPaymentAmount"]; } }

        public static SystemSettings.MaxPaymentAboveAmountToCollect MaxPaymentAboveAmountToCollect { get { return (SystemSettings.MaxPaymentAboveAmountToCollect)mSystemConfigSettings["MaxPaymentAboveAmountToCollect"]; } }

        /// <summary>
        /// The unit appears only in the name. The getter hands back the stored object without
        /// converting it, so a change of unit has to be made both where the entry is filled and
        /// where the value is used.
        /// </summary>
        public static SystemSettings.PrintReportTimeoutInSeconds PrintReportTimeoutInSeconds { get { return (SystemSettings.PrintReportTimeoutInSeconds)mSystemConfigSettings["PrintReportTimeoutInSeconds"]; } }

        public static SystemSettings.DiagnosticReportPrintPreview DiagnosticReportPrintPreview { get { return (SystemSettings.DiagnosticReportPrintPreview)mSystemConfigSettings["DiagnosticReportPrintPreview"]; } }

        public static SystemSettings.CPOELabTestCode CPOELabTestCode { get { return (SystemSettings.CPOELabTestCode)mSystemConfigSettings["CPOELabTestCode"]; } }

        #endregion CPOE Settings

        #region MU Settings

        /// <summary>
        /// The username and password are separate lookups. A caller building one request should
        /// read both into locals first; otherwise a change to the collection between the two reads
        /// could pair an old username with a new password.
        /// </summary>
        public static SystemSettings.NewCropUsername NewCropUsername { get { return (SystemSettings.NewCropUsername)mSystemConfigSettings["NewCropUsername"]; } }

        public static SystemSettings.NewCropPassword NewCropPassword { get { return (SystemSettings.NewCropPassword)mSystemConfigSettings["NewCropPassword"]; } }

        public static SystemSettings.NewCropAccountID NewCropAccountID { get { return (SystemSettings.NewCropAccountID)mSystemConfigSettings["NewCropAccountID"]; } }

        public static SystemSettings.NewCropAccountName NewCropAccountName { get { return (SystemSettings.NewCropAccountName)mSystemConfigSettings["NewCropAccountName"]; } }

        /// <summary>
        /// The account address is split across independent entries: Address1, Address2, City,
        /// State, ZIP, ZIPExt and Country. Building a full address takes one lookup per part, and
        /// nothing here checks that the parts agree with one another.
        /// </summary>
        public static SystemSettings.NewCropAccountAddress1 NewCropAccountAddress1 { get { return (SystemSettings.NewCropAccountAddress1)mSystemConfigSettings["NewCropAccountAddress1"]; } }

        public static SystemSettings.NewCropAccountAddress2 NewCropAccountAddress2 { get { return (SystemSettings.NewCropAccountAddress2)mSystemConfigSettings["NewCropAccountAddress2"]; } }

        public static SystemSettings.NewCropAccountState NewCropAccountState { get { return (SystemSettings.NewCropAccountState)mSystemConfigSettings["NewCropAccountState"]; } }

        public static SystemSettings.NewCropAccountZIP NewCropAccountZIP { get { return (SystemSettings.NewCropAccountZIP)mSystemConfigSettings["NewCropAccountZIP"]; } }

        public static SystemSettings.NewCropAccountCity NewCropAccountCity { get { return (SystemSettings.NewCropAccountCity)mSystemConfigSettings["NewCropAccountCity"]; } }

        public static SystemSettings.NewCropAccountZIPExt NewCropAccountZIPExt { get { return (SystemSettings.NewCropAccountZIPExt)mSystemConfigSettings["NewCropAccountZIPExt"]; } }

        public static SystemSettings.NewCropAccountSiteID NewCropAccountSiteID { get { return (SystemSettings.NewCropAccountSiteID)mSystemConfigSettings["NewCropAccountSiteID"]; } }

        public static SystemSettings.NewCropAccountCountry NewCropAccountCountry { get { return (SystemSettings.NewCropAccountCountry)mSystemConfigSettings["NewCropAccountCountry"]; } }

        public static SystemSettings.NewCropAccountPhoneNumber NewCropAccountPhoneNumber { get { return (SystemSettings.NewCropAccountPhoneNumber)mSystemConfigSettings["NewCropAccountPhoneNumber"]; } }

        public static SystemSettings.NewCropAccountFAXNumber NewCropAccountFAXNumber { get { return (SystemSettings.NewCropAccountFAXNumber)mSystemConfigSettings["NewCropAccountFAXNumber"]; } }

        /// <summary>
        /// The prescription URL and the web-service URL below are read from separate keys with no
        /// shared base. Changing one leaves the other untouched.
        /// </summary>
        public static SystemSettings.NewCropPrescriptionURL NewCropPrescriptionURL { get { return (SystemSettings.NewCropPrescriptionURL)mSystemConfigSettings["NewCropPrescriptionURL"]; } }

        public static SystemSettings.NewCropWSURL NewCropWSURL { get { return (SystemSettings.NewCropWSURL)mSystemConfigSettings["NewCropWSURL"]; } }

        /// <summary>
        /// The getter does not interpret or convert the frequency. Its unit and valid range are
        /// decided wherever the returned object is used.
        /// </summary>
        public static SystemSettings.MUMedicationSyncFrequency MUMedicationSyncFrequency { get { return (SystemSettings.MUMedicationSyncFrequency)mSystemConfigSettings["MUMedicationSyncFrequency"]; } }

        public static SystemSettings.NewCropPartnerName NewCropPartnerName { get { return (SystemSettings.NewCropPartnerName)mSystemConfigSettings["NewCropPartnerName"]; } }

        public static SystemSettings.NewCropDebugMode NewCropDebugMode { get { return (SystemSettings.NewCropDebugMode)mSystemConfigSettings["NewCropDebugMode"]; } }

        public static SystemSettings.MUImplantableDeviceUrl MUImplantableDeviceUrl { get { return (SystemSettings.MUImplantableDeviceUrl)mSystemConfigSettings["MUImplantableDeviceUrl"]; } }

        /// <summary>
        /// This flag does not gate the other MedlinePlusConnect getters. The base URL and search
        /// entries below are returned whether or not it is set, so checking the flag first is the
        /// caller's job.
        /// </summary>
        public static SystemSettings.MUMedlinePlusConnectEnabled MUMedlinePlusConnectEnabled { get { return (SystemSettings.MUMedlinePlusConnectEnabled)mSystemConfigSettings["MUMedlinePlusConnectEnabled"]; } }

        public static SystemSettings.MUMedlinePlusConnectDebug MUMedlinePlusConnectDebug { get { return (SystemSettings.MUMedlinePlusConnectDebug)mSystemConfigSettings["MUMedlinePlusConnectDebug"]; } }

        public static SystemSettings.MUMedlinePlusConnectBaseUrl MUMedlinePlusConnectBaseUrl { get { return (SystemSettings.MUMedlinePlusConnectBaseUrl)mSystemConfigSettings["MUMedlinePlusConnectBaseUrl"]; } }

        /// <summary>
        /// The ICD9, ICD10 and SNOMED problem searches are three separate entries. A caller that
        /// supports several code systems reads the one matching the code it holds; no fallback from
        /// one key to another happens here.
        /// </summary>
        public static SystemSettings.MUMedlinePlusConnectProblemSearchICD9 MUMedlinePlusConnectProblemSearchICD9 { get { return (SystemSettings.MUMedlinePlusConnectProblemSearchICD9)mSystemConfigSettings["MUMedlinePlusConnectProblemSearchICD9"]; } }

        public static SystemSettings.MUMedlinePlusConnectProblemSearchICD10 MUMedlinePlusConnectProblemSearchICD10 { get { return (SystemSettings.MUMedlinePlusConnectProblemSearchICD10)mSystemConfigSettings["MUMedlinePlusConnectProblemSearchICD10"]; } }

        public static SystemSettings.MUMedlinePlusConnectProblemSearchSNOMED MUMedlinePlusConnectProblemSearchSNOMED { get { return (SystemSettings.MUMedlinePlusConnectProblemSearchSNOMED)mSystemConfigSettings["MUMedlinePlusConnectProblemSearchSNOMED"]; } }

        public static SystemSettings.MUInfoButtonSearchUrl MUInfoButtonSearchUrl { get { return (SystemSettings.MUInfoButtonSearchUrl)mSystemConfigSettings["MUInfoButtonSearchUrl"]; } }

        public static SystemSettings.MUMedlinePlusConnectDrugSearch MUMedlinePlusConnectDrugSearch { get { return (SystemSettings.MUMedlinePlusConnectDrugSearch)mSystemConfigSettings["MUMedlinePlusConnectDrugSearch"]; } }

        public static SystemSettings.MUMedlinePlusConnectLabSearch MUMedlinePlusConnectLabSearch { get { return (SystemSettings.MUMedlinePlusConnectLabSearch)mSystemConfigSettings["MUMedlinePlusConnectLabSearch"]; } }

        #endregion MU Settings

        #region CDS Settings

        /// <summary>
        /// The account ID, the password and CDSUserName further down are three separate lookups.
        /// Read them together into locals when they must describe the same login.
        /// </summary>
        public static SystemSettings.CDSAccountID CDSAccountID { get { return (SystemSettings.CDSAccountID)mSystemConfigSettings["CDSAccountID"]; } }

        public static SystemSettings.CDSPassword CDSPassword { get { return (SystemSettings.CDSPassword)mSystemConfigSettings["CDSPassword"]; } }

        /// <summary>
        /// The threshold is returned as stored. No range check happens here, so an out-of-range
        /// entry reaches the caller unchanged.
        /// </summary>
        public static SystemSettings.CDSQualityThreshold CDSQualityThreshold { get { return (SystemSettings.CDSQualityThreshold)mSystemConfigSettings["CDSQualityThreshold"]; } }

        /// <summary>
        /// This timeout and CDSTimeoutInMinutes below live under different keys. Changing either
        /// one has no effect on the other.
        /// </summary>
        public static SystemSettings.CDSStatTimeoutInMinutes CDSStatTimeoutInMinutes { get { return (SystemSettings.CDSStatTimeoutInMinutes)mSystemConfigSettings["CDSStatTimeoutInMinutes"]; } }

        /// <summary>
        /// This lag and the two settings after it sit inside the CDS region, but the region only
        /// groups lines. Their lookups behave exactly like those outside it.
        /// </summary>
        public static SystemSettings.BillingConfirmationWLLag BillingConfirmationWLLag { get { return (SystemSettings.BillingConfirmationWLLag)mSystemConfigSettings["BillingConfirmationWLLag"]; } }

        public static SystemSettings.ExamSearchMaxResults ExamSearchMaxResults { get { return (SystemSettings.ExamSearchMaxResults)mSystemConfigSettings["ExamSearchMaxResults"]; } }

        public static SystemSettings.LabWorklistWindowInDays LabWorklistWindowInDays { get { return (SystemSettings.LabWorklistWindowInDays)mSystemConfigSettings["LabWorklistWindowInDays"]; } }

        /// <summary>
        /// The enabled flag is independent of the IP, port and index getters. Those return their
        /// entries regardless of the flag, so a listener should check the flag before relying on
        /// them.
        /// </summary>
        public static SystemSettings.CDSTCPListenerEnabled CDSTCPListenerEnabled { get { return (SystemSettings.CDSTCPListenerEnabled)mSystemConfigSettings["CDSTCPListenerEnabled"]; } }

        /// <summary>
        /// The directory getter below does not consult this flag. A caller must check the flag
        /// itself before using the directory.
        /// </summary>
        public static SystemSettings.CDSFileListenerEnabled CDSFileListenerEnabled { get { return (SystemSettings.CDSFileListenerEnabled)mSystemConfigSettings["CDSFileListenerEnabled"]; } }

        public static SystemSettings.CDSFileListenerDirectory CDSFileListenerDirectory { get { return (SystemSettings.CDSFileListenerDirectory)mSystemConfigSettings["CDSFileListenerDirectory"]; } }

        /// <summary>
        /// The accession index and the CALVERO index below are read separately. Code that uses both to
        /// pick fields from one message should expect either of them to change on its own.
        /// </summary>
        public static SystemSettings.CDSTCPListenerAccIndex CDSTCPListenerAccIndex { get { return (SystemSettings.CDSTCPListenerAccIndex)mSystemConfigSettings["CDSTCPListenerAccIndex"]; } }

        /// <summary>
        /// The IP and CDSTCPListenerPort are two lookups. For example, if the port entry is
        /// replaced between the two reads, the caller pairs the old IP with the new port. Reading
        /// both once into locals keeps an endpoint consistent.
        /// </summary>
        public static SystemSettings.CDSTCPListenerIP CDSTCPListenerIP { get { return (SystemSettings.CDSTCPListenerIP)mSystemConfigSettings["CDSTCPListenerIP"]; } }

        public static SystemSettings.CDSTCPListenerCALVEROIndex CDSTCPListenerCALVEROIndex { get { return (SystemSettings.CDSTCPListenerCALVEROIndex)mSystemConfigSettings["CDSTCPListenerCALVEROIndex"]; } }

        public static SystemSettings.CDSTCPListenerPort CDSTCPListenerPort { get { return (SystemSettings.CDSTCPListenerPort)mSystemConfigSettings["CDSTCPListenerPort"]; } }

        /// <summary>
        /// This is the general timeout, separate from CDSStatTimeoutInMinutes above. Each key must
        /// be set on its own.
        /// </summary>
        public static SystemSettings.CDSTimeoutInMinutes CDSTimeoutInMinutes { get { return (SystemSettings.CDSTimeoutInMinutes)mSystemConfigSettings["CDSTimeoutInMinutes"]; } }

        public static SystemSettings.CDSURL CDSURL { get { return (SystemSettings.CDSURL)mSystemConfigSettings["CDSURL"]; } }

        /// <summary>
        /// This URL is read from its own key and is not derived from CDSURL above.
        /// </summary>
        public static SystemSettings.PortalAUCUrl PortalAUCUrl { get { return (SystemSettings.PortalAUCUrl)mSystemConfigSettings["PortalAUCUrl"]; } }

        public static SystemSettings.CDSUserName CDSUserName { get { return (SystemSettings.CDSUserName)mSystemConfigSettings["CDSUserName"]; } }

        public static SystemSettings.CDSDepartmentObjectID CDSDepartmentObjectID { get { return (SystemSettings.CDSDepartmentObjectID)mSystemConfigSettings["CDSDepartmentObjectID"]; } }

        /// <summary>
        /// No unit appears in the name, and the getter does not convert the stored value. The unit
        /// is fixed wherever the entry is filled and where it is used.
        /// </summary>
        public static SystemSettings.CDSMinimumAudioLengthForRecognition CDSMinimumAudioLengthForRecognition { get { return (SystemSettings.CDSMinimumAudioLengthForRecognition)mSystemConfigSettings["CDSMinimumAudioLengthForRecognition"]; } }

        public static SystemSettings.CDSSimulateDowntime CDSSimulateDowntime { get { return (SystemSettings.CDSSimulateDowntime)mSystemConfigSettings["CDSSimulateDowntime"]; } }

        #endregion CDS Settings

        /// <summary>
        /// From here to the end, the properties sit outside any region but follow the same
        /// lookup-and-cast pattern.
        /// </summary>
        public static SystemSettings.CollectEntireCopay CollectEntireCopay { get { return (SystemSettings.CollectEntireCopay)mSystemConfigSettings["CollectEntireCopay"]; } }

        /// <summary>
        /// This duration and MaxUILockTimeoutMin further down are unrelated keys. Nothing here
        /// enforces any ordering between them.
        /// </summary>
        public static SystemSettings.LockDurationInMinutes LockDurationInMinutes { get { return (SystemSettings.LockDurationInMinutes)mSystemConfigSettings["LockDurationInMinutes"]; } }

        /// <summary>
        /// This window and LabWorklistWindowInDays above are separate entries. Changing one leaves
        /// the other as it was.
        /// </summary>
        public static SystemSettings.DailyListWorklistWindowInDays DailyListWorklistWindowInDays { get { return (SystemSettings.DailyListWorklistWindowInDays)mSystemConfigSettings["DailyListWorklistWindowInDays"]; } }

        public static SystemSettings.MTWTranscriptionPreFetch MTWTranscriptionPreFetch { get { return (SystemSettings.MTWTranscriptionPreFetch)mSystemConfigSettings["MTWTranscriptionPreFetch"]; } }

        /// <summary>
        /// The submitter ID, username, password, provider name and office ID are five independent
        /// lookups. Read them together when one request needs them all.
        /// </summary>
        public static SystemSettings.AvailitySubmitterID AvailitySubmitterID { get { return (SystemSettings.AvailitySubmitterID)mSystemConfigSettings["AvailitySubmitterID"]; } }

        public static SystemSettings.AvailityUsername AvailityUsername { get { return (SystemSettings.AvailityUsername)mSystemConfigSettings["AvailityUsername"]; } }

        public static SystemSettings.AvailityPassword AvailityPassword { get { return (SystemSettings.AvailityPassword)mSystemConfigSettings["AvailityPassword"]; } }

        public static SystemSettings.AvailityRequestProviderName AvailityRequestProviderName { get { return (SystemSettings.AvailityRequestProviderName)mSystemConfigSettings["AvailityRequestProviderName"]; } }

        public static SystemSettings.AvailityRequestOfficeID AvailityRequestOfficeID { get { return (SystemSettings.AvailityRequestOfficeID)mSystemConfigSettings["AvailityRequestOfficeID"]; } }

        public static SystemSettings.InsuranceEligibleAPIString InsuranceEligibleAPIString { get { return (SystemSettings.InsuranceEligibleAPIString)mSystemConfigSettings["InsuranceEligibleAPIString"]; } }

        public static SystemSettings.InsuranceVerificationGroupNPI InsuranceVerificationGroupNPI { get { return (SystemSettings.InsuranceVerificationGroupNPI)mSystemConfigSettings["InsuranceVerificationGroupNPI"]; } }

        /// <summary>
        /// The two folder filters, ReportServerUrl and the report-server username and password
        /// further down are separate entries. None of these getters combines them.
        /// </summary>
        public static SystemSettings.ReportServerFormsFolderFilter ReportServerFormsFolderFilter { get { return (SystemSettings.ReportServerFormsFolderFilter)mSystemConfigSettings["ReportServerFormsFolderFilter"]; } }

        public static SystemSettings.ReportServerMgmtReportFolderFilter ReportServerMgmtReportFolderFilter { get { return (SystemSettings.ReportServerMgmtReportFolderFilter)mSystemConfigSettings["ReportServerMgmtReportFolderFilter"]; } }

        public static SystemSettings.ClinicalSummaryReportName ClinicalSummaryReportName { get { return (SystemSettings.ClinicalSummaryReportName)mSystemConfigSettings["ClinicalSummaryReportName"]; } }

        public static SystemSettings.ReportServerUrl ReportServerUrl { get { return (SystemSettings.ReportServerUrl)mSystemConfigSettings["ReportServerUrl"]; } }

        /// <summary>
        /// This report path, like the two paths after it, is returned as stored. It is not joined
        /// with ReportServerUrl here, so any combining happens in the caller.
        /// </summary>
        public static SystemSettings.PortalFaxCovertLetterReportPath PortalFaxCovertLetterReportPath { get { return (SystemSettings.PortalFaxCovertLetterReportPath)mSystemConfigSettings["PortalFaxCovertLetterReportPath"]; } }

        public static SystemSettings.UMOpinionLetterReportPath UMOpinionLetterReportPath { get { return (SystemSettings.UMOpinionLetterReportPath)mSystemConfigSettings["UMOpinionLetterReportPath"]; } }

        public static SystemSettings.UMAlertReportPath UMAlertReportPath { get { return (SystemSettings.UMAlertReportPath)mSystemConfigSettings["UMAlertReportPath"]; } }

        /// <summary>
        /// The sender email and the sender name are separate keys and are read independently.
        /// </summary>
        public static SystemSettings.UMAlertFromEmail UMAlertFromEmail { get { return (SystemSettings.UMAlertFromEmail)mSystemConfigSettings["UMAlertFromEmail"]; } }

        public static SystemSettings.UMAlertFromName UMAlertFromName { get { return (SystemSettings.UMAlertFromName)mSystemConfigSettings["UMAlertFromName"]; } }

        public static SystemSettings.APIServerUrl APIServerUrl { get { return (SystemSettings.APIServerUrl)mSystemConfigSettings["APIServerUrl"]; } }

        public static SystemSettings.OfficeAddressCode OfficeAddressCode { get { return (SystemSettings.OfficeAddressCode)mSystemConfigSettings["OfficeAddressCode"]; } }

        public static SystemSettings.MaleGenderCode MaleGenderCode { get { return (SystemSettings.MaleGenderCode)mSystemConfigSettings["MaleGenderCode"]; } }

        public static SystemSettings.UnknownGenderCode UnknownGenderCode { get { return (SystemSettings.UnknownGenderCode)mSystemConfigSettings["UnknownGenderCode"]; } }

        /// <summary>
        /// The interval is returned without conversion. Its unit depends on how the entry is filled
        /// and read elsewhere.
        /// </summary>
        public static SystemSettings.InsuranceReVerifyInterval InsuranceReVerifyInterval { get { return (SystemSettings.InsuranceReVerifyInterval)mSystemConfigSettings["InsuranceReVerifyInterval"]; } }

        public static SystemSettings.DefaultWorklistRefreshInterval DefaultWorklistRefreshInterval { get { return (SystemSettings.DefaultWorklistRefreshInterval)mSystemConfigSettings["DefaultWorklistRefreshInterval"]; } }

        public static SystemSettings.ScheduleDefaultMaxTimeBetweenStudies ScheduleDefaultMaxTimeBetweenStudies { get { return (SystemSettings.ScheduleDefaultMaxTimeBetweenStudies)mSystemConfigSettings["ScheduleDefaultMaxTimeBetweenStudies"]; } }

        /// <summary>
        /// The default day range and ScheduleMaxSearchDayRange are separate lookups. Nothing here
        /// keeps the default within the maximum, so a caller that needs that must check it.
        /// </summary>
        public static SystemSettings.ScheduleDefaultSearchDayRange ScheduleDefaultSearchDayRange { get { return (SystemSettings.ScheduleDefaultSearchDayRange)mSystemConfigSettings["ScheduleDefaultSearchDayRange"]; } }

        public static SystemSettings.ScheduleMaxSearchDayRange ScheduleMaxSearchDayRange { get { return (SystemSettings.ScheduleMaxSearchDayRange)mSystemConfigSettings["ScheduleMaxSearchDayRange"]; } }

        /// <summary>
        /// The six time-of-day entries from here to ScheduleEveningTimeofDay are independent. No
        /// ordering between them is enforced here, and each must be set under its own key.
        /// </summary>
        public static SystemSettings.ScheduleMorningTimeofDay ScheduleMorningTimeofDay { get { return (SystemSettings.ScheduleMorningTimeofDay)mSystemConfigSettings["ScheduleMorningTimeofDay"]; } }

        public static SystemSettings.ScheduleEndofTimeofDay ScheduleEndofTimeofDay { get { return (SystemSettings.ScheduleEndofTimeofDay)mSystemConfigSettings["ScheduleEndofTimeofDay"]; } }

        public static SystemSettings.ScheduleMidMorningTimeofDay ScheduleMidMorningTimeofDay { get { return (SystemSettings.ScheduleMidMorningTimeofDay)mSystemConfigSettings["ScheduleMidMorningTimeofDay"]; } }

        public static SystemSettings.ScheduleAfternoonTimeofDay ScheduleAfternoonTimeofDay { get { return (SystemSettings.ScheduleAfternoonTimeofDay)mSystemConfigSettings["ScheduleAfternoonTimeofDay"]; } }

        public static SystemSettings.ScheduleMidAfternoonTimeofDay ScheduleMidAfternoonTimeofDay { get { return (SystemSettings.ScheduleMidAfternoonTimeofDay)mSystemConfigSettings["ScheduleMidAfternoonTimeofDay"]; } }

        public static SystemSettings.ScheduleEveningTimeofDay ScheduleEveningTimeofDay { get { return (SystemSettings.ScheduleEveningTimeofDay)mSystemConfigSettings["ScheduleEveningTimeofDay"]; } }

        public static SystemSettings.HelpFileAddress HelpFileAddress { get { return (SystemSettings.HelpFileAddress)mSystemConfigSettings["HelpFileAddress"]; } }

        public static SystemSettings.HelpContactInfo HelpContactInfo { get { return (SystemSettings.HelpContactInfo)mSystemConfigSettings["HelpContactInfo"]; } }

        public static SystemSettings.ReportServerUserName ReportServerUserName { get { return (SystemSettings.ReportServerUserName)mSystemConfigSettings["ReportServerUserName"]; } }

        public static SystemSettings.ReportServerPassword ReportServerPassword { get { return (SystemSettings.ReportServerPassword)mSystemConfigSettings["ReportServerPassword"]; } }

        /// <summary>
        /// This start of day is a separate entry from ScheduleMorningTimeofDay. The two are not
        /// linked.
        /// </summary>
        public static SystemSettings.AppointmentBookStartOfDay AppointmentBookStartOfDay { get { return (SystemSettings.AppointmentBookStartOfDay)mSystemConfigSettings["AppointmentBookStartOfDay"]; } }

        /// <summary>
        /// The receipt, eligibility receipt and film release paths are three separate entries, each
        /// returned exactly as stored.
        /// </summary>
        public static SystemSettings.ReceiptPath ReceiptPath { get { return (SystemSettings.ReceiptPath)mSystemConfigSettings["ReceiptPath"]; } }

        public static SystemSettings.EligibilityReceiptPath EligibilityReceiptPath { get { return (SystemSettings.EligibilityReceiptPath)mSystemConfigSettings["EligibilityReceiptPath"]; } }

        public static SystemSettings.FilmReleasePath FilmReleasePath { get { return (SystemSettings.FilmReleasePath)mSystemConfigSettings["FilmReleasePath"]; } }

        /// <summary>
        /// The issuer and DefaultIssuerGeneratesPatientID are separate keys. Changing one does not
        /// update the other.
        /// </summary>
        public static SystemSettings.DefaultIssuerOfPatientID DefaultIssuerOfPatientID { get { return (SystemSettings.DefaultIssuerOfPatientID)mSystemConfigSettings["DefaultIssuerOfPatientID"]; } }

        public static SystemSettings.GeneralHealthBenefitsServiceType GeneralHealthBenefitsServiceType { get { return (SystemSettings.GeneralHealthBenefitsServiceType)mSystemConfigSettings["GeneralHealthBenefitsServiceType"]; } }

        public static SystemSettings.EnableExtraCompressionOnStudyUpdates EnableExtraCompressionOnStudyUpdates { get { return (SystemSettings.EnableExtraCompressionOnStudyUpdates)mSystemConfigSettings["EnableExtraCompressionOnStudyUpdates"]; } }

        public static SystemSettings.AllowCombinedPayments AllowCombinedPayments { get { return (SystemSettings.AllowCombinedPayments)mSystemConfigSettings["AllowCombinedPayments"]; } }

        public static SystemSettings.AllowLZWImageCompression AllowLZWImageCompression { get { return (SystemSettings.AllowLZWImageCompression)mSystemConfigSettings["AllowLZWImageCompression"]; } }

        public static SystemSettings.DefaultIssuerGeneratesPatientID DefaultIssuerGeneratesPatientID { get { return (SystemSettings.DefaultIssuerGeneratesPatientID)mSystemConfigSettings["DefaultIssuerGeneratesPatientID"]; } }

        public static SystemSettings.DefaultPatientCountry DefaultPatientCountry { get { return (SystemSettings.DefaultPatientCountry)mSystemConfigSettings["DefaultPatientCountry"]; } }

        /// <summary>
        /// The DaysToKeep entries, from here to the end, are independent of each other. Each getter
        /// returns its value unchecked, so zero or negative counts pass through to the caller.
        /// </summary>
        public static SystemSettings.DaysToKeepDictation DaysToKeepDictation { get { return (SystemSettings.DaysToKeepDictation)mSystemConfigSettings["DaysToKeepDictation"]; } }

        public static SystemSettings.DaysToKeepImageRequestActive DaysToKeepImageRequestActive { get { return (SystemSettings.DaysToKeepImageRequestActive)mSystemConfigSettings["DaysToKeepImageRequestActive"]; } }

        public static SystemSettings.MaxUILockTimeoutMin MaxUILockTimeoutMin { get { return (SystemSettings.MaxUILockTimeoutMin)mSystemConfigSettings["MaxUILockTimeoutMin"]; } }

        /// <summary>
        /// The maximum is returned without a bounds check, so a caller that uses it as a limit must
        /// handle zero itself.
        /// </summary>
        public static SystemSettings.MaxRelevantPriors MaxRelevantPriors { get { return (SystemSettings.MaxRelevantPriors)mSystemConfigSettings["MaxRelevantPriors"]; } }

        public static SystemSettings.DaysToKeepImagineChargeAuditLog DaysToKeepImagineChargeAuditLog { get { return (SystemSettings.DaysToKeepImagineChargeAuditLog)mSystemConfigSettings["DaysToKeepImagineChargeAuditLog"]; } }

        public static SystemSettings.DaysToKeepActionMessages DaysToKeepActionMessages { get { return (SystemSettings.DaysToKeepActionMessages)mSystemConfigSettings["DaysToKeepActionMessages"]; } }
    }
}
