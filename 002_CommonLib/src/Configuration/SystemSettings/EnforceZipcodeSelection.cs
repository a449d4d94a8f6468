namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Boolean, Default=[False] - When True, users must select a Zip Code prior to Sign.
    /// </summary>
    public class EnforceZipcodeSelection : AConfigSettingBool
    {
        /// <summary>
        /// When true, a Zip Code must be selected before Sign.
        /// </summary>
        public override string Description { get { return "Value=Boolean, Default=[False] - When True, users must select a Zip Code prior to Sign."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
