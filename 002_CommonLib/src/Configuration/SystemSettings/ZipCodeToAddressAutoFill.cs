namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Boolean, Default=[True] - When True, entering a zip code will auto-fill address fields.
    /// </summary>
    public class ZipCodeToAddressAutoFill : AConfigSettingBool
    {
        /// <summary>
        /// When true, entering a zip code fills in the address fields.
        /// </summary>
        public override string Description { get { return "Value=Boolean, Default=[True] - When True, entering a zip code will auto-fill address fields."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
