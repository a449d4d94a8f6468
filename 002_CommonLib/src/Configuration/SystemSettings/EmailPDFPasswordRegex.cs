using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// The regular expression used to determine if a user's password is complex enough to encrypt emailed PDFs.
    /// </summary>
    public class EmailPDFPasswordRegex : AConfigSettingString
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
                // The pattern in this text is the same as DefaultValue, but written with doubled
                // backslashes for a regular string literal. Keep the two in step when either one
                // changes.
                return "Value=Regex expression as String, Default=[(?=^.{6,10}$)^\\S*(?=.*[a-z])\\S*(?=.*[A-Z])(?=.*[0-9])(?!./s*)\\S*$] - Used to configure the regex for detecting what is a strong password for email PDF.";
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
            // default to the regex MinPwdLength-MaxPwdLength
            get
            {
                // The leading lookahead limits the whole value to 6-10 characters, and \S* rules
                // out whitespace. The other lookaheads each require a lowercase letter, an
                // uppercase letter and a digit. For example, "Abc123" passes, while "abc123" fails
                // because it has no uppercase letter.
                return @"(?=^.{6,10}$)^\S*(?=.*[a-z])\S*(?=.*[A-Z])(?=.*[0-9])(?!./s*)\S*$";
            }
        }
    }
}
