namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Boolean, Default=[True] - When True, the Referring Selection will display the referring doctor’s affiliation.
    /// </summary>
    public class PPDisplayAffiliationInReferringSelection : AConfigSettingBool
    {
        /// <summary>
        /// Controls whether the referring doctor's affiliation is shown in the Referring Selection
        /// list.
        /// </summary>
        public override string Description { get { return "Value=Boolean, Default=[False] - When True, the Referring Selection will display the referring doctor’s affiliation."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
