namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Integer, Default=[5] - Number of characters needed for zip code validation.
    /// </summary>
    public class ZipCodeCharacterMax : AConfigSettingInt
    {
        /// <summary>
        /// Length of zip code that validation expects.
        /// </summary>
        public override string Description { get { return "Value=Integer, Default=[5] - Number of characters needed for zip code validation."; } }
        /// <summary>
        /// 5 suits a five-digit code such as 12345.
        /// </summary>
        public override int DefaultValue { get { return 5; } }
    }
}
