/*
 * Defines a string setting for the text that comes just before the amount paid in an external
 * receipt.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class ZotecAmountPaidPrefixString : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[Amount Paid:</td><td align='left'>] - String in the Zotec receipt, just before the amount paid, which will be reported back to the RIS.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is HTML markup with single-quoted attributes, so it fits inside a
                // normal C# string without escaping. The quote characters and spacing are part of
                // the value.
                return "Amount Paid:</td><td align='left'>";
            }
        }
    }
}
