/*
 * Defines a string user setting listing tabs opened with an exam; empty by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ListOfTabsToAutoOpen : AConfigSettingString
    {
        public override string Description { get { return "Tabs opened automatically with an exam."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
