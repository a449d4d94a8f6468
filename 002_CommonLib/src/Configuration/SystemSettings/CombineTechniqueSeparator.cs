/*
 * A string setting for the text placed between techniques when the techniques of linked studies
 * are combined; the default is an empty string, and the description names %newline% as the token
 * for a multiline separator.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CombineTechniqueSeparator : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[(empty string)] - Defines the separator used between each technique when combining the techniques of linked studies (multiline is supported via %newline%). Updated in v2018.3 #20660";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "";
            }
        }
    }
}
