/*
 * Defines a string setting that identifies the database instance and also serves as a prefix for
 * payment user identifiers.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class RISSystemID : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                // The three concatenated string literals are constants, so the compiler joins them
                // into one string.
                return "Value=String, Default=Blank - ID for the RIS system, which identifies the RIS database instance. " +
                    "Should not contain any spaces and should be email address friendly as " +
                    "this value is the prefix for the Imagine Payment User Identifier.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty. A stored value should contain no spaces and be usable in
                // an email address, because it becomes a prefix.
                return string.Empty;
            }
        }
    }
}
