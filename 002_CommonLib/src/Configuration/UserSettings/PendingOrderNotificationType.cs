/*
 * A per-user string setting, going by its name, for the kind of pending order notification to
 * send; it defaults to None.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PendingOrderNotificationType : AConfigSettingString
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
