namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// The message to display to the Patient Portal user when the ccda report is not available to display due to the hold back period.
    /// </summary>
    public class PPCCDAReporttHoldBackMessage : AConfigSettingString
    {
        /// <summary>
        /// Shown in place of the CCDA section while the report is still held back.
        /// </summary>
        public override string Description { get { return "The message to display to the Patient Portal user when the ccda report is not available to display due to the hold back period."; } }
        public override string DefaultValue { get { return "This CCDA report is currently unavailable on the portal. This section of the report will be available when the report is released."; } }
    }
}
