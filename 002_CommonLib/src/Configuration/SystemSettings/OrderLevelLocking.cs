namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Boolean, Default=[False] - When True, the entire order is locked at once.
    /// </summary>
    public class OrderLevelLocking : AConfigSettingBool
    {
        /// <summary>
        /// When true, the whole order is locked at once.
        /// </summary>
        public override string Description { get { return "Value=Boolean, Default=[False] - When True, the entire order is locked at once."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
