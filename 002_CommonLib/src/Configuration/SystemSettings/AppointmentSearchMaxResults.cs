/*
 * An integer setting for how many results to ask of the scheduling engine; how the default of -1
 * is treated is left to the code that reads it.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class AppointmentSearchMaxResults : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[-1] - Number of results we wish to receive from the scheduling engine.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return -1;
            }
        }
    }
}
