namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Days as Integer, Default=[3] - Number of days that will be used to calculate a date a when diagnostic images will become available in the Patient Portal. This number will be added to the exam’s date of service and rounded up to the next whole day. The diagnostic images will not be available in the Patient Portal until this calculated date has passed.
    /// </summary>
    public class PPImageHoldPeriodDays : AConfigSettingInt
    {
        /// <summary>
        /// Unlike the report hold, this is counted from the date of service. It is rounded up to a
        /// whole day, and the images are released after that date.
        /// </summary>
        public override string Description { get { return "Value=Days as Integer, Default=[3] - Number of days that will be used to calculate a date a when diagnostic images will become available in the Patient Portal. This number will be added to the exam’s date of service and rounded up to the next whole day. The diagnostic images will not be available in the Patient Portal until this calculated date has passed."; } }
        /// <summary>
        /// A study on Monday plus 3 days rounds up to Friday 00:00.
        /// </summary>
        public override int DefaultValue { get { return 3; } }
    }
}
