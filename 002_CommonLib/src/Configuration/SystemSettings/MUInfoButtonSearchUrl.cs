/*
 * Defines a string setting for the search address opened by the info button; the default is a
 * format template.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MUInfoButtonSearchUrl : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=[http://vsearch.nlm.nih.gov/vivisimo/cgi-bin/query-meta?v%3Aproject=medlineplus&query={0}] - Search URL that gets launched when clicking on the Info Button.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // {0} is a composite-format placeholder. If the value goes through string.Format,
                // the term replaces it, and any literal braces would need doubling. %3A is already
                // percent-encoded.
                return @"http://vsearch.nlm.nih.gov/vivisimo/cgi-bin/query-meta?v%3Aproject=medlineplus&query={0}";
            }
        }
    }
}
