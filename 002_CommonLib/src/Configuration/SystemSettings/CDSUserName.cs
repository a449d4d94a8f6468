/*
 * Defines a string setting for the recognition service account username; both getters return
 * constants.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class CDSUserName : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[cysania] - CDS account username.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // This is the same literal as the CDSAccountID default, so the two settings start
                // out equal but are separate classes.
                return "cysania";
            }
        }
    }
}
