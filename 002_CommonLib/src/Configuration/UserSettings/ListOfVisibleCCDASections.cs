/*
 * Defines a string user setting listing the CCDA sections shown; empty by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ListOfVisibleCCDASections : AConfigSettingString
    {
        public override string Description { get { return "CCDA sections that are shown."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
