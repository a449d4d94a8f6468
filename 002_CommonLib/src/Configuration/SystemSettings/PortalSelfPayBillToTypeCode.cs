namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=Blank - The 'bill to' type used by the portals when the user selects Self Pay. This 'bill to type' must have a carrier code assigned to it. If left blank, the 'I’ll pay for this exam' option will not be available.
    /// </summary>
    public class PortalSelfPayBillToTypeCode : AConfigSettingString
    {
        /// <summary>
        /// The bill-to type needs an assigned carrier code. While this is blank, the self-pay
        /// option is not offered.
        /// </summary>
        public override string Description { get { return "Value=String, Default=Blank - The 'bill to' type used by the portals when the user selects Self Pay. This 'bill to type' must have a carrier code assigned to it. If left blank, the 'I’ll pay for this exam' option will not be available."; } }
        /// <summary>
        /// Default is null, which counts as blank.
        /// </summary>
        public override string DefaultValue { get { return null; } }
    }
}
