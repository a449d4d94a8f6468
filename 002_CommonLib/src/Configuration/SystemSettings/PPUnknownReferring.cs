namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=PersonID^IssuerCode, Default=Blank - Person code to use for the referring selection when the Patient Portal user is unable to find their referring provider, e.g. 12345^system.
    /// </summary>
    public class PPUnknownReferring : AConfigSettingString
    {
        /// <summary>
        /// Format is PersonID^IssuerCode, e.g. 12345^system. The PersonID Type hint below is used
        /// for validation.
        /// </summary>
        public override string Description { get { return "Value=PersonID^IssuerCode, Default=Blank - Person code to use for the referring selection when the Patient Portal user is unable to find their referring provider, e.g. 12345^system."; } }
        /// <summary>
        /// Default is null rather than an empty string.
        /// </summary>
        public override string DefaultValue { get { return null; } }
        public override string Type { get{ return "PersonID"; } }

    }
}
