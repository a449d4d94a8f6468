namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=Blank - Carrier used by the portals when the user selects Automobile Injury for Workman's Compensation.
    /// </summary>
    public class PortalInjuryAutomobileCarrierCode : AConfigSettingString
    {
        /// <summary>
        /// Carrier used for an Automobile Injury; it is validated through the CarrierCode Type
        /// hint.
        /// </summary>
        public override string Description { get { return "Value=String, Default=Blank - Carrier used by the portals when the user selects Automobile Injury for Workman's Compensation."; } }
        /// <summary>
        /// Default is null, so no carrier is set.
        /// </summary>
        public override string DefaultValue { get { return null; } }
        public override string Type { get { return "CarrierCode"; } }
    }
}
