/*
 * Defines a boolean setting for the Arrive Multiple dialog during Registration; it defaults to
 * true, so the dialog is on.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class EnableArriveMultipleDialog : AConfigSettingBool
    {
        public override string Description
        {
            get { return "(value = bool) True enable the Arrive Multiple Dialog during Registration"; }
        }

        public override bool DefaultValue
        {
            get { return true; }
        }
    }
}
