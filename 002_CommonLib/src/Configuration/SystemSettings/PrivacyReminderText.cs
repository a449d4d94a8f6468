/*
 * Holds the privacy message text shown on the lock workstation screen; the string defaults to
 * empty.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PrivacyReminderText : AConfigSettingString
    {
        public override string Description
        {
            get { return "Value=String, Default=Blank - Text of the privacy message that will be displayed on the lock workstation screen."; }
        }

        public override string DefaultValue
        {
            get { return ""; }
        }
    }
}
