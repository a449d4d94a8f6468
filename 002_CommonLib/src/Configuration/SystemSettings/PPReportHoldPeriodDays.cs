namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Days as Integer, Default=[3] - Number of days that will be used to calculate a date a when a diagnostic report will become available in the Patient Portal. This number will be added to the report signed date and rounded up to the next whole day. The diagnostic report will not be available in the Patient Portal until this calculated date has passed.
    /// </summary>
    public class PPReportHoldPeriodDays : AConfigSettingInt
    {
        /// <summary>
        /// Added to the report signed date and rounded up to a whole day. The report is released
        /// only after that date has passed.
        /// </summary>
        public override string Description { get { return "Value=Days as Integer, Default=[3] - Number of days that will be used to calculate a date a when a diagnostic report will become available in the Patient Portal. This number will be added to the report signed date and rounded up to the next whole day. The diagnostic report will not be available in the Patient Portal until this calculated date has passed."; } }
        /// <summary>
        /// A report signed on Monday afternoon plus 3 days rounds up to Friday 00:00.
        /// </summary>
        public override int DefaultValue { get { return 3; } }
    }
}
