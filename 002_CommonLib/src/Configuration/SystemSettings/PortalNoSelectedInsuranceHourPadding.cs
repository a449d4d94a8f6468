/*
 * Gives hours added to the start of an online scheduling search, so the default of 5 moves a
 * search starting at 08:00 to 13:00.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PortalNoSelectedInsuranceHourPadding : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[5] - Used by online scheduling to add hours to the start search criteria to allow time to gather insurance from the patient for this appointment.";
            }
        }

        public override int DefaultValue
        {
            get { return 5; }
        }
    }
}
