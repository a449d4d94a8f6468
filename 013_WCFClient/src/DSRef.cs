/*
 * Holds one default-constructed instance of each listed service-reference type, created once with
 * the class and shared by every caller. Callers can read names and schema from these instances
 * instead of constructing their own. The two nested enums are plain lists of named values; nothing
 * in this class validates or compares anything itself.
 */
namespace WCFClient
{
    /// <summary>
    /// One empty instance of each DataSet, for its names (DataSet, table and column names) and
    /// schema, and the code lists the parts compare values with.
    /// </summary>
    public static class DSRef
    {
        /// <summary>
        /// readonly fixes only the field's reference, not the object it points to. Each instance is
        /// shared process-wide, so rows or settings added to one are seen by every user of DSRef.
        /// All these initialisers run together when the type is initialised. An exception from any
        /// constructor here makes every DSRef member fail with TypeInitializationException.
        /// </summary>
        public static readonly ServiceReference.AccessString AccessString = new ServiceReference.AccessString();
        public static readonly ServiceReference.Allergy Allergy = new ServiceReference.Allergy();
        public static readonly ServiceReference.AllergySeverity AllergySeverity = new ServiceReference.AllergySeverity();
        public static readonly ServiceReference.BillingCode BillingCode = new ServiceReference.BillingCode();
        public static readonly ServiceReference.BodyPart BodyPart = new ServiceReference.BodyPart();
        public static readonly ServiceReference.CanceledStudyReason CanceledStudyReason = new ServiceReference.CanceledStudyReason();
        public static readonly ServiceReference.Carrier Carrier = new ServiceReference.Carrier();
        public static readonly ServiceReference.Contrast Contrast = new ServiceReference.Contrast();
        public static readonly ServiceReference.DocumentDistribution DocumentDistribution = new ServiceReference.DocumentDistribution();
        public static readonly ServiceReference.DosageUnit DosageUnit = new ServiceReference.DosageUnit();
        public static readonly ServiceReference.Gender Gender = new ServiceReference.Gender();
        public static readonly ServiceReference.Indication Indication = new ServiceReference.Indication();
        public static readonly ServiceReference.InsuranceVerificationRequired InsuranceVerificationRequired = new ServiceReference.InsuranceVerificationRequired();
        public static readonly ServiceReference.Issuer Issuer = new ServiceReference.Issuer();
        public static readonly ServiceReference.LabProvider LabProvider = new ServiceReference.LabProvider();
        public static readonly ServiceReference.Laterality Laterality = new ServiceReference.Laterality();
        public static readonly ServiceReference.LogControl LogControl = new ServiceReference.LogControl();
        public static readonly ServiceReference.MedicalGroup MedicalGroup = new ServiceReference.MedicalGroup();
        public static readonly ServiceReference.Medication Medication = new ServiceReference.Medication();
        public static readonly ServiceReference.Modality Modality = new ServiceReference.Modality();
        /// <summary>
        /// Each field has the same name as its type. Inside DSRef an unqualified name such as Order
        /// finds the field first, which is why every type is written with the ServiceReference
        /// qualifier.
        /// </summary>
        public static readonly ServiceReference.Order Order = new ServiceReference.Order();
        public static readonly ServiceReference.Organization Organization = new ServiceReference.Organization();
        public static readonly ServiceReference.Patient Patient = new ServiceReference.Patient();
        public static readonly ServiceReference.Personnel Personnel = new ServiceReference.Personnel();
        public static readonly ServiceReference.ProcedureCode ProcedureCode = new ServiceReference.ProcedureCode();
        public static readonly ServiceReference.ProcedureExamTitle ProcedureExamTitle = new ServiceReference.ProcedureExamTitle();
        public static readonly ServiceReference.ProcedurePlan ProcedurePlan = new ServiceReference.ProcedurePlan();
        public static readonly ServiceReference.ProcedurePlanExamTitle ProcedurePlanExamTitle = new ServiceReference.ProcedurePlanExamTitle();
        public static readonly ServiceReference.ProcedurePlanTechnique ProcedurePlanTechnique = new ServiceReference.ProcedurePlanTechnique();
        public static readonly ServiceReference.ProcedureTechnique ProcedureTechnique = new ServiceReference.ProcedureTechnique();
        public static readonly ServiceReference.ReportTemplate ReportTemplate = new ServiceReference.ReportTemplate();
        public static readonly ServiceReference.ScheduleGroup ScheduleGroup = new ServiceReference.ScheduleGroup();
        public static readonly ServiceReference.Sedative Sedative = new ServiceReference.Sedative();
        public static readonly ServiceReference.Study Study = new ServiceReference.Study();
        public static readonly ServiceReference.UMCoverage UMCoverage = new ServiceReference.UMCoverage();
        public static readonly ServiceReference.UMResolution UMResolution = new ServiceReference.UMResolution();
        public static readonly ServiceReference.UMStatus UMStatus = new ServiceReference.UMStatus();
        public static readonly ServiceReference.UserGroup UserGroup = new ServiceReference.UserGroup();
        public static readonly ServiceReference.UserGroupPermission UserGroupPermission = new ServiceReference.UserGroupPermission();
        public static readonly ServiceReference.Visit Visit = new ServiceReference.Visit();
        public static readonly ServiceReference.Worklist Worklist = new ServiceReference.Worklist();

        /// <summary>
        /// The members take ordinals 0 and 1 in declaration order. Reordering them changes any
        /// numeric value stored or compared elsewhere.
        /// </summary>
        public enum IdentityValidationType
        {
            MOD_10,
            MOD_10_AND_PAD_TO_MASK
        }

        /// <summary>
        /// The member names are lowercase, and ToString returns them exactly as written. Renaming
        /// or recasing a member changes any text produced from it.
        /// </summary>
        public enum ScheduleWarningType
        {
            warning,
            error
        }
    }
}
