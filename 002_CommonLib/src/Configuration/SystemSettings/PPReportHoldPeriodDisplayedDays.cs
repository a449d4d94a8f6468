namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Days as Integer, Default=[5] - Number of days that will be used to calculate an estimated date when the report may be available in the Patient Portal. This number will be added to the date of service and rounded up to the next whole day. This calculation is done in the period from when the exam is performed to the time the report is signed. Once the report is signed, this calculation will solely be done using the PPReportHoldPeriodDays setting. Generally, this value should be equal to or greater than the PPReportHoldPeriodDays. Its purpose to communicate to the patient a value greater than the actual hold period so it will not cause anxiety if the report is delayed in the workflow due to unknown causes.
    /// </summary>
    public class PPReportHoldPeriodDisplayedDays : AConfigSettingInt
    {
        /// <summary>
        /// Only the estimate shown before signing uses this value, counted from the date of
        /// service. It should be at least PPReportHoldPeriodDays so the estimate is not earlier
        /// than the real release.
        /// </summary>
        public override string Description { get { return "Value=Days as Integer, Default=[5] - Number of days that will be used to calculate an estimated date when the report may be available in the Patient Portal. This number will be added to the date of service and rounded up to the next whole day. This calculation is done in the period from when the exam is performed to the time the report is signed. Once the report is signed, this calculation will solely be done using the PPReportHoldPeriodDays setting. Generally, this value should be equal to or greater than the PPReportHoldPeriodDays. Its purpose to communicate to the patient a value greater than the actual hold period so it will not cause anxiety if the report is delayed in the workflow due to unknown causes."; } }
        /// <summary>
        /// With a date of service on the 1st, this default shows availability on the 6th or later.
        /// </summary>
        public override int DefaultValue { get { return 5; } }
    }
}
