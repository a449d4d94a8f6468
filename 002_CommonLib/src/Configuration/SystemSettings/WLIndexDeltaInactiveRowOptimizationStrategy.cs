/*
 * Makes worklist database queries return null in non essential columns for rows no longer on the
 * worklist, when true; the boolean defaults to true.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WLIndexDeltaInactiveRowOptimizationStrategy : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[True] - When True, the WL DB queries will return null for non essential columns when the WL row is inactive (i.e. no longer part of the WL).";
            }
        }

        public override bool DefaultValue
        {
            get { return true; }
        }
    }
}
