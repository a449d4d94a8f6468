/*
 * Defines a string setting for the default input mask applied to alternate record numbers.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class DefaultAlternateCALVEROMask : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - Default mask for alternate MRNs. Mask rules: # = number only, A = alphanumeric and L = alpha only.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty. Under the mask rules in Description, a mask such as ##A
                // would take two digits followed by one alphanumeric character.
                return string.Empty;
            }
        }
    }
}
