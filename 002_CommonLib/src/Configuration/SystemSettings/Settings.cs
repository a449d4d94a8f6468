/*
 * Declares system-level settings as classes deriving from AConfigSettingString, AConfigSettingInt,
 * AConfigSettingBool or AConfigSettingDecimal, each overriding Description and a DefaultValue of
 * the matching type. Most Description strings begin with a "Value=..., Default=..." prefix that
 * restates the type and default, so the two overrides have to be edited together to stay
 * consistent. Defaults are not uniform: several string settings default to an empty string, while
 * PreApprovedPaymentOnReviewScreen and DefaultCDSMIntegration default to null, which the first
 * one's Description gives a meaning of its own.
 */
using CommonLib.Configuration.SystemSettings;
using System;

namespace CommonLib.Configuration.SystemSettings
{
    public class ORPUserID : AConfigSettingString
    {
        public override string Description => "Value=String, Default=kiosk - User ID used for all actions in the Online Registration Portal, such as when a form is saved. Used as the \"Last Updated By\" User ID and in Audit Logs. Added in v2021.3.1 #28748";
        /// <summary>
        /// Per its Description, this ID is written as the "Last Updated By" user and into audit
        /// logs for actions in the Online Registration Portal.
        /// </summary>
        public override string DefaultValue => "kiosk";
    }

    public class ORPTokenSalt : AConfigSettingString
    {
        public override string Description => "Value=String, Default=Blank - String added to the last name and date of birth when generating a unique login token, for improved security. Added in v2021.3.1 #28748";
        /// <summary>
        /// Per its Description, the value is combined with the last name and date of birth when a
        /// login token is generated.
        /// </summary>
        public override string DefaultValue => "";
    }

    public class ORPAPIIntegrationKey : AConfigSettingString
    {
        public override string Description => "Value=String, Default=Blank - String of random characters used to login to the Online Registration Portal MORF page. Added in v2021.3.1 #28748";
        /// <summary>
        /// Used, per its Description, to log in to the MORF page.
        /// </summary>
        public override string DefaultValue => "";
    }

    public class ORPFriendlyName : AConfigSettingString
    {
        public override string Description => "Value=String, Default=Blank - A human-readable name identifying the Online Registration Portal environment. Updated in v2021.3.1 #28748";
        /// <summary>
        /// Display name only; no other setting in this code reads it.
        /// </summary>
        public override string DefaultValue => "";
    }

    public class ORPExternalBaseURL : AConfigSettingString
    {
        public override string Description => "Value=String, Default=Blank - The base URL of the Online Registration Portal landing page used for patient access, e.g.: https://registration-portal.example/Online_Forms_Test/DigitalForms/PatientKioskLanding. Added in v2021.3.1 #28748";
        /// <summary>
        /// Expects a full landing-page URL of the form shown in its Description.
        /// </summary>
        public override string DefaultValue => "";
    }

    public class ORPDaysUntilExpiry : AConfigSettingInt
    {
        public override string Description => "Value=Days as Number, Default=2 - Number of days until the c_pending_questionnaire entry for a patient is removed. Added in v2021.3.1 #28748";
        /// <summary>
        /// Counted in whole days; with the default of 2, a pending questionnaire entry is removed
        /// two days on.
        /// </summary>
        public override int DefaultValue => 2;
    }

    public class PatientTransactionLockEnabled : AConfigSettingBool
    {
        public override string Description => "Value=Boolean, Default=[TRUE] - When true, RIS will obtain a lock on the patient row before proceeding with the update of data.  This was implemented to avoid deadlocks when updating any patient data (patient, visit, order, study, etc). Added in v2021.6.7 #29678";
        /// <summary>
        /// Defaults to true, so patient-row locking before updates is on unless it is configured
        /// off.
        /// </summary>
        public override bool DefaultValue => true;
    }

    public class AllowImaginePreApprovedPayment : AConfigSettingBool
    {
        public override string Description => "Value=Boolean, Default=[False] - When True and ImaginePay is enabled, the PreApproved Payment workflow is enabled. Added in v2021.5.24 #27641.";
        /// <summary>
        /// Per its Description, it takes effect only when the related payment integration is also
        /// enabled.
        /// </summary>
        public override bool DefaultValue => false;
    }

    public class PreApprovedPaymentOnReviewScreen : AConfigSettingString
    {
        public override string Description => "Value=String, Default=[Null] - Text that will be displayed on the Review screen to provide information about PreApproved Payment at the time of scheduling.  When Null, PreApproved Payment information and Explanation button will be hidden on the Review screen. Added in #29943.";
        /// <summary>
        /// Null is a real setting value here: its Description says null hides both the PreApproved
        /// Payment text and the Explanation button on the Review screen.
        /// </summary>
        public override string DefaultValue => null;
    }
    public class BrowserUserAgentString : AConfigSettingString
    {
        public override string Description => "Value=String, Default=Blank - The UserAgent string (identifying supported OS/browsers) used when making WebClient requests. Added in v3.2021.8.16 #30290";
        /// <summary>
        /// User agent text sent with WebClient requests.
        /// </summary>
        public override string DefaultValue => "";
    }

    public class PPReportHoldPeriodDaysAlternate : AConfigSettingInt
    {
        public override string Description => "Value=Days as Integer, Default=[0] - Number of days that will be used to calculate a date when a diagnostic report will become available in the Patient Portal when alternate is selected. This number will be added to the report signed date and rounded up to the next whole day. The diagnostic report will not be available in the Patient Portal until this calculated date has passed. Added in #30378.";
        /// <summary>
        /// As its Description states the rule: with a value of 2 and a report signed at 10:30 on
        /// day D, D+2 at 10:30 rounds up to the start of D+3, and the report appears only after
        /// that; with the default of 0, the rounding alone defers it to the start of D+1.
        /// </summary>
        public override int DefaultValue => 0;
    }
    public class DefaultCDSMIntegration : AConfigSettingString
    {
        public override string Description => "Value=String, Default=[Null] - Specifies which entry from the l_cdsm_integration table will be used for CDSM integration in this RIS instance";
        /// <summary>
        /// Null default; a configured value names an entry of the l_cdsm_integration table.
        /// </summary>
        public override string DefaultValue => null;
    }

    public class EIS_EMROrderUpdatesEnabled : AConfigSettingBool
    {
        public override string Description => "Value=Boolean, Default=[False] - When True the interface will return an exception if a 3rd party system attempts to update a scheduled EMR order via the interface " +
                                              "without enabling the auto cancel functionality on the message itself, all other order updates will be accepted. When False any attempt to update an EMR order, scheduled or not, " +
                                              "will result in an audit entry and ignoring of any changes.";
        /// <summary>
        /// When false, any update to an EMR order is audited and ignored; when true, only updates
        /// to scheduled EMR orders without auto cancel raise an exception, and other updates are
        /// accepted.
        /// </summary>
        public override bool DefaultValue => false;
    }

    public class SecurePicDocumentType : AConfigSettingString
    {
        public override string Description => "Value=String, Default=SecurePIC - The document_type_code string which identifies SecurePIC document used identify related rows in c_inbound_document table. Added in v3.2021.11.22 #29160";
        /// <summary>
        /// Must equal the document_type_code stored in c_inbound_document rows for these documents.
        /// </summary>
        public override string DefaultValue => "SecurePIC";
    }

    public class PeerReviewProcedureEligibilityTimeFrame : AConfigSettingInt
    {
        public override string Description => "Value=Months as Integer, Default=[12] - Defines the maximum report age for determining the types of procedures to be presented to a radiologist for peer review based on their reading history.";
        /// <summary>
        /// Measured in months, not days, unlike the other time-span settings here.
        /// </summary>
        public override int DefaultValue => 12;
    }

    public class RPClinicalNoteClinicalTask : AConfigSettingString
    {
        public override string Description => "Value='Task Code' as String [from ClinicalTask lookup table], Default=Blank - Provider Portal default task code for Clinical Note tasks. Added in v3.2022.4.11 #31090";
        /// <summary>
        /// Holds a task code from the ClinicalTask lookup table.
        /// </summary>
        public override string DefaultValue => "";
    }

    public class PPAllowAddExamAndSchedule : AConfigSettingBool
    {
        public override string Description => "Value=Boolean, Default=[True] - When True, the Patient Portal Allows scheduling of exams that do not already have an order in RIS. Added in v3.2022.5.9 #29719";
        /// <summary>
        /// Defaults to true, so scheduling exams that have no existing order is allowed unless
        /// configured off.
        /// </summary>
        public override bool DefaultValue => true;
    }

    public class MaxDaysForB0FU : AConfigSettingInt
    {
        public override string Description => "Maximum number of calendar days for a BI-RADS Enabled study to be considered for display in ACR Category 0 Follow-up WL columns \"Breast Study Scheduled Date\" and \"Breast Study Scheduled Procedure\". " +
                                              "The number of days between the date the BI-RADS 0 report was signed and the date of the next study. Added in v.3.2022.9.26 #21935";
        /// <summary>
        /// Gap in calendar days from the BI-RADS 0 report signing to the next study; with the
        /// default of 30, a gap of 24 days qualifies and a gap of 39 does not.
        /// </summary>
        public override int DefaultValue => 30;
    }

    public class MaxDaysForB45FU : AConfigSettingInt
    {
        public override string Description => "Maximum number of calendar days for a breast biopsy study to be considered for display in ACR Category 4/5 Follow-up WL columns \"Biopsy Scheduled Date\", \"Biopsy Scheduled Procedure\" and \"Biopsy Pathology Date\". " +
                                              "The number of days between the date the BI-RADS 4 or 5 report was signed and the date of the next study. Added in v.3.2022.9.26 #21935";
        /// <summary>
        /// Same 30-day rule as MaxDaysForB0FU, applied to BI-RADS 4 or 5 reports and the following
        /// biopsy study.
        /// </summary>
        public override int DefaultValue => 30;
    }

    public class MinimumDocTypeConfidence : AConfigSettingDecimal
    {
        public override string Description => "Value=Decimal, Default=[70.00] – Confidence level for Document Type categorization from Image Recognition to automatically mark an incoming image as reviewed. Confidence levels that are less than the configured value will require manual review. Added in #32648.";
        /// <summary>
        /// The M suffix makes this a decimal literal; per its Description, a confidence of 69.5
        /// falls below 70.00 and needs manual review, while 85 marks the image as reviewed
        /// automatically.
        /// </summary>
        public override decimal DefaultValue => 70.00M;
    }
}
