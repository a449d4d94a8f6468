namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[This opinion letter is currently unavailable on the portal. Please contact the medical group to request the letter.] - Message to display to the UM Connect portal user when the Utilization Management Opinion Letter is not available due to unexpected error, e.g. SSRS report server is unavailable or not configured.
    /// </summary>
    public class PortalOpinionLetterUnavailableMessage : AConfigSettingString
    {
        /// <summary>
        /// Shown to UM Connect users when the opinion letter cannot be produced, e.g. because SSRS
        /// is unavailable or not configured.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[This opinion letter is currently unavailable on the portal. Please contact the medical group to request the letter.] - Message to display to the UM Connect portal user when the Utilization Management Opinion Letter is not available due to unexpected error, e.g. SSRS report server is unavailable or not configured."; } }
        public override string DefaultValue { get { return "This opinion letter is currently unavailable on the portal. Please contact the medical group to request the letter."; } }
    }
}
