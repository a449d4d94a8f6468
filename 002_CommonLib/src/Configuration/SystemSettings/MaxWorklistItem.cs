/*
 * Caps how many worklist items are returned. The help text gives a range of 1 to 500, with larger
 * values read as 500, so 750 acts as 500; the default is 100.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MaxWorklistItem : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer [1-500], Default=[100] - Maximum number of worklist items that can ben returned. Values greater than 500 will be interpreted as the maximum of 500.";
            }
        }

        public override int DefaultValue
        {
            get { return 100; }
        }
    }
}
