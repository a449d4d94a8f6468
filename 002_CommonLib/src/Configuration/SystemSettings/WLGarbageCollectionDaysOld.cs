/*
 * Gives how many days an inactive worklist item lives before it is garbage collected, as an
 * integer setting; the default is 3 days.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WLGarbageCollectionDaysOld : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Days as Integer, Default=[3] - How many days old an inactive worklist item will live before getting garbage collected. Updated in v2018.2";
            }
        }

        public override int DefaultValue
        {
            get { return 3; }
        }
    }
}
