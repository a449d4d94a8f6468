/*
 * Defines a string setting that lists, comma-separated, the laterality codes treated as never
 * relevant.
 */
using CommonLib.Security;

namespace CommonLib.Configuration.SystemSettings
{
    public class LateralitiesThatAreNotRelevant : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=CSV as String, Default=[L,R] - Comma separated list of laterality codes that should never be relevant.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default has no spaces. Splitting on ',' gives exactly two entries, "L" and
                // "R".
                return "L,R";
            }
        }
    }
}
