/*
 * A per-user string setting naming a prep instruction type, such as scripts, to show during
 * scheduling and reception; when it is left at the default empty string, the core prep
 * instructions are used.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultPrepInstructionType : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Identifies the prep instruction type to display (e.g. scripts) instead of core prep instructions on scheduling and reception.  If empty the core settings will be used.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "";
            }
        }
    }
}
