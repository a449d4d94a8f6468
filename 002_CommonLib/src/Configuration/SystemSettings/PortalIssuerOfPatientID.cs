namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[Portal] - Issuer of the Patient ID that will be used for patients created within the portals.
    /// </summary>
    public class PortalIssuerOfPatientID : AConfigSettingString
    {
        /// <summary>
        /// Patients created in the portals get this issuer on their Patient ID.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[Portal] - Issuer of the Patient ID that will be used for patients created within the portals."; } }
        /// <summary>
        /// Default issuer code is Portal.
        /// </summary>
        public override string DefaultValue { get { return "Portal"; } }
    }
}
