namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Days as Integer, Set to [< 0] to disable, Default=[5] - Number of days from the time an I-CODE is created to when it will expire. A negative value indicates no expiry date.
    /// </summary>
    public class ICodeExpirationDays : AConfigSettingInt
    {
        /// <summary>
        /// Any negative value means I-CODEs never expire.
        /// </summary>
        public override string Description { get { return "Value=Days as Integer, Set to [< 0] to disable, Default=[5] - Number of days from the time an I-CODE is created to when it will expire. A negative value indicates no expiry date."; } }
        /// <summary>
        /// With the default, a code created on the 1st expires on the 6th.
        /// </summary>
        public override int DefaultValue { get { return 5; } }
    }
}
