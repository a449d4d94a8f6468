namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String [Description|Keyword|Both], Default=[Both] - Controls if ICD search will return results based on a search of the text of Indication, Keywords, or both.  When it doesn't match any of the expected values, Both will be assumed
    /// </summary>
    public class ICDSearchMode : AConfigSettingString
    {
        /// <summary>
        /// Accepts Description, Keyword or Both; any value that matches none of these is treated as
        /// Both.
        /// </summary>
        public override string Description { get { return "Value=String [Description|Keyword|Both], Default=[Both] - Controls if ICD search will return results based on a search of the text of Indication, Keywords, or both.  When it doesn't match any of the expected values, Both will be assumed"; } }
        public override string DefaultValue { get { return "Both"; } }
    }
}
