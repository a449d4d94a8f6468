/*
 * Gives how many indexed columns a materialized worklist keeps in its cache even when they are no
 * longer needed, as an integer setting.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WLIndexedColumnsToMaintain : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[12] - Count of indexed columns a materialized worklist will maintain in its cache, even when they are no longer needed. Updated in v2018.2";
            }
        }

        public override int DefaultValue
        {
            get { return 8; }
        }
    }
}
