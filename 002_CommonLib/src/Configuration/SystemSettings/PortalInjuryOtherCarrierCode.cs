namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=Blank - Carrier used by the portals when the user selects the Other option for Workman's Compensation.
    /// </summary>
    public class PortalInjuryOtherCarrierCode : AConfigSettingString
    {
        /// <summary>
        /// Carrier used for the Other injury option; it is validated through the CarrierCode Type
        /// hint.
        /// </summary>
        public override string Description { get { return "Value=String, Default=Blank - Carrier used by the portals when the user selects the Other option for Workman's Compensation."; } }
        /// <summary>
        /// Default is null, so no carrier is set.
        /// </summary>
        public override string DefaultValue { get { return null; } }
        public override string Type { get { return "CarrierCode"; } }
    }
}
