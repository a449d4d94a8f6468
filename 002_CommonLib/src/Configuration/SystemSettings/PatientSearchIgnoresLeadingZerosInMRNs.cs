namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    ///  (value = bool)  when true will use the new patient_id_without_leading_zeros column when performing a patient search via the Patient Search screen in the RIS UI. 
    /// </summary>
    public class PatientSearchIgnoresLeadingZerosInMRNs : AConfigSettingBool
    {
        /// <summary>
        /// When true, patient search uses the patient_id_without_leading_zeros column, so 00123 and
        /// 123 can match.
        /// </summary>
        public override string Description { get { return "(value = bool)  when true will use the new patient_id_without_leading_zeros column when performing a patient search via the Patient Search screen in the RIS UI. "; } }
        /// <summary>
        /// Off by default.
        /// </summary>
        public override bool DefaultValue { get { return false; } }
    }
}
