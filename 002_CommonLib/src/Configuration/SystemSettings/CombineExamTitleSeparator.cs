/*
 * A string setting for the text placed between exam descriptions when the titles of linked studies
 * are combined; the default is an empty string, and the description names %newline% as the token
 * for a multiline separator.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CombineExamTitleSeparator : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[(empty string)] - Defines the separator used between each exam description when combining the titles of linked studies (multiline is supported via %newline%). Updated in v2018.3 #20660";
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
