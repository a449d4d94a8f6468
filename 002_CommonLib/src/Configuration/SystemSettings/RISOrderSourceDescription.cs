namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[RIS] - Description text for RIS generated orders.
    /// </summary>
    public class RISOrderSourceDescription : AConfigSettingString
    {
        /// <summary>
        /// Text shown as the order source for orders created inside RIS.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[RIS] - Description text for RIS generated orders."; } }
        public override string DefaultValue { get { return "RIS"; } }
    }
}
