/*
 * A per-user string setting, going by its name, for how often pending order notifications are
 * sent; it defaults to None.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PendingOrderNotificationFrequency : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Default Provider address key to use when creating a new order from the Portal.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "None";
            }
        }
    }
}
