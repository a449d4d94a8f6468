namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Boolean, Default=[False] - When True, entering County will auto-fill Zip and State fields.
    /// </summary>
    public class CountyToZipCodeAutoFill : AConfigSettingBool
    {
        /// <summary>
        /// When true, entering a County fills in the Zip and State fields.
        /// </summary>
        public override string Description { get { return "Value=Boolean, Default=[False] - When True, entering County will auto-fill Zip and State fields."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
