using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// The password hint for the email PDF complexity check
    /// </summary>
    public class EmailPDFPasswordRegexHint : AConfigSettingString
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // This text repeats DefaultValue. Per the text, the WS service must be restarted
                // before a change takes effect.
                return "Value=String, Default=[6-10 characters including 1 uppercase letter, 1 lowercase letter and one number.] - Password hint message. Caution: Restart of WS service required.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override string DefaultValue
        {
            get
            {
                // This hint is what users read, so it must describe the rule the
                // EmailPDFPasswordRegex value enforces. Change it whenever the 6-10 length or the
                // character-class requirements change.
                return "6-10 characters including 1 uppercase letter, 1 lowercase letter and one number.";
            }
        }
    }
}
