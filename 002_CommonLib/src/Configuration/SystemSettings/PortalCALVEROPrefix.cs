namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=Blank - Optional prefix that will be added to MRNs created through the portals.
    /// </summary>
    public class PortalCALVEROPrefix : AConfigSettingString
    {
        /// <summary>
        /// Text prepended to MRNs created through the portals; empty adds nothing.
        /// </summary>
        public override string Description { get { return "Value=String, Default=Blank - Optional prefix that will be added to MRNs created through the portals."; } }
        public override string DefaultValue { get { return string.Empty; } }
    }
}
