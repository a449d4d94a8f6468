/*
 * Gives the highest age in years that still counts as a minor, as an integer setting; the default
 * of 18 matches Description.
 */
namespace CommonLib.Configuration.SystemSettings
{

    public class DefaultAgeofMinor : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Years as Integer, Default=[18] - Maximum age that would define a patient as being a minor.";
            }
        }

        public override int DefaultValue
        {
            get { return 18; }
        }
    }
}
