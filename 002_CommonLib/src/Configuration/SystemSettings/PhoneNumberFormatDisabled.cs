namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Boolean, Set to [True] to disable, Default=[False] - When True, the phone number format mask is disabled.
    /// </summary>
    public class PhoneNumberFormatDisabled : AConfigSettingBool
    {
        /// <summary>
        /// Note the inverted sense: true turns the phone number mask off.
        /// </summary>
        public override string Description { get { return "Value=Boolean, Set to [True] to disable, Default=[False] - When True, the phone number format mask is disabled."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
