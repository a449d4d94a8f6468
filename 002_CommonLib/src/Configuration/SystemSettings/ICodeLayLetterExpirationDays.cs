namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Days as Integer, Set to [< 0] to disable, Default=[5] - Number of days from the time an LayLetter I-CODE is created to when it will expire. A negative value indicates no expiry date.
    /// </summary>
    public class ICodeLayLetterExpirationDays : AConfigSettingInt
    {
        /// <summary>
        /// Same rule as ICodeExpirationDays, but for LayLetter I-CODEs: any negative value means no
        /// expiry.
        /// </summary>
        public override string Description { get { return "Value=Days as Integer, Set to [< 0] to disable, Default=[5] - Number of days from the time an LayLetter I-CODE is created to when it will expire. A negative value indicates no expiry date."; } }
        public override int DefaultValue { get { return 5; } }
    }
}
