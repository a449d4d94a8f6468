namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Integer, Default=[56] - When the patient reaches this age, the LMP checker will no longer be enabled on the technologist screen.
    /// </summary>
    public class LMPEndingAge : AConfigSettingInt
    {
        /// <summary>
        /// Upper age bound at which the LMP checker turns off again.
        /// </summary>
        public override string Description { get { return "Value=Integer, Default=[56] - When the patient reaches this age, the LMP checker will no longer be enabled on the technologist screen."; } }
        /// <summary>
        /// With both defaults, the checker applies from age 12 until age 56.
        /// </summary>
        public override int DefaultValue { get { return 56; } }
    }
}
