namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=Blank - Optional suffix that will be added to MRNs created through the portals.
    /// </summary>
    public class PortalCALVEROSuffix : AConfigSettingString
    {
        /// <summary>
        /// Text appended to MRNs created through the portals; empty adds nothing.
        /// </summary>
        public override string Description { get { return "Value=String, Default=Blank - Optional suffix that will be added to MRNs created through the portals."; } }
        public override string DefaultValue { get { return string.Empty; } }
    }
}
