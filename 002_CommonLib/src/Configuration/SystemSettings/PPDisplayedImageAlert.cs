namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Message as String - The desired message to display to the patient when a PACS Images are visiable, to consult there provider.
    /// </summary>
    public class PPDisplayedImageAlert : AConfigSettingString
    {
        /// <summary>
        /// Shown to the patient whenever PACS images are visible, advising review with their
        /// provider.
        /// </summary>
        public override string Description { get { return "Value=Message as String - The desired message to display to the patient when a PACS Images are visiable, to consult there provider."; } }
        public override string DefaultValue { get { return "Alert: These radiologic images have been provided, as reference only. Interpretation of radiologic images should only be done by qualified clinicians. You should review these images only in consultation with your provider. If appropriate, please schedule a follow-up appointment with your provider."; } }
    }
}
