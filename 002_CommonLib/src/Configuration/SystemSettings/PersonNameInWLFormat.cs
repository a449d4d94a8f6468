/*
 * A string setting that formats person names in the materialized worklists. Each braced segment
 * holds an l_person field, or user_id, together with the literal spacing, comma or parentheses
 * that go with it.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PersonNameInWLFormat : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "(value = string) The string format to be used when displaying person names in the WLs (Materialized WL only).  Any field on the l_person table can be used plus user_id.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "{last_name}, {first_name}{ middle_name}{, name_suffix_code}{ (user_id)}";
            }
        }
    }
}
