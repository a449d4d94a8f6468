namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Days as Integer, Default=[5] - The interval in days until the Referring provider is prompted to review the list of users authorized to order on their behalf.
    /// </summary>
    public class RPAuthorizedToOrderNextReview : AConfigSettingInt
    {
        /// <summary>
        /// Number of days between the provider's reviews of the list of users authorized to order
        /// on their behalf.
        /// </summary>
        public override string Description { get { return "Value=Days as Integer, Default=[5] - The interval in days until the Referring provider is prompted to review the list of users authorized to order on their behalf."; } }
        public override int DefaultValue { get { return 5; } }
    }
}
