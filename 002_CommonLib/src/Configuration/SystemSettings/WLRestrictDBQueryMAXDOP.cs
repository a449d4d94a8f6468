/*
 * Limits worklist database queries to MAXDOP 1, a single degree of parallelism, when true; when
 * false SQL Server picks the degree. It defaults to true.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WLRestrictDBQueryMAXDOP : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[True] - When True, WL DB queries will be restricted to 1 degree of parallelism (MAXDOP 1).  When 'N', it will be up to SQL Server to decide the degree of parallelism for WL DB queries.";
            }
        }

        public override bool DefaultValue
        {
            get { return true; }
        }
    }
}
