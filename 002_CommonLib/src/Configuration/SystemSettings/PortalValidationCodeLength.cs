namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Integer [8|12|16], Default=[8] - Number of characters to generate for password validation codes.
    /// </summary>
    public class PortalValidationCodeLength : AConfigSettingInt
    {
        /// <summary>
        /// Only 8, 12 or 16 are listed as valid lengths, and no Type hint enforces that here.
        /// </summary>
        public override string Description { get { return "Value=Integer [8|12|16], Default=[8] - Number of characters to generate for password validation codes."; } }
        public override int DefaultValue { get { return 8; } }
    }
}
