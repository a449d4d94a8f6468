/*
 * Boolean user setting that is true by default, so spelling is checked while typing unless a user
 * turns it off.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class AutomaticSpellChecking : AConfigSettingBool
    {
        public override string Description { get { return "When True, the report editor checks spelling while typing."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
