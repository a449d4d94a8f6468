namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[This exam does not have a report because it was not requested by your referring provider. Please contact your referring provider for your results.] - Message to display to the portal user when the study is completed as Tech Only and there would not be any report available.
    /// </summary>
    public class PortalTechOnlyNoReportMessage : AConfigSettingString
    {
        /// <summary>
        /// Applies to studies completed as Tech Only, for which no report will ever exist.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[This exam does not have a report because it was not requested by your referring provider. Please contact your referring provider for your results.] - Message to display to the portal user when the study is completed as Tech Only and there would not be any report available."; } }
        public override string DefaultValue { get { return "This exam does not have a report because it was not requested by your referring provider. Please contact your referring provider for your results."; } }
    }
}
