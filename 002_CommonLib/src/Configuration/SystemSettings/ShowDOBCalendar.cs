/*
 * Shows a calendar selection control for Date Of Birth when true; the boolean defaults to false.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ShowDOBCalendar : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, Date Of Birth will show the calendar selection control.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
