/*
 * Defines a string setting for a logon password. Description returns fixed help text, and the
 * default getter returns an empty string.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class CDSPassword : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - MModal system logon password.";
            }
        }

        /// <summary>
        /// The NoDefault attribute is applied to this DefaultValue property only, not to the class.
        /// </summary>
        [NoDefault]
        public override string DefaultValue
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
