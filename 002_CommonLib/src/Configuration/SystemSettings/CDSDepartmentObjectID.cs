/*
 * Defines a string setting that holds a department object identifier; both getters return fixed
 * text.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class CDSDepartmentObjectID : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[2.16.840.1.113883.3.21.11740.11831.117499/9~Department] - Object ID of the department that will be used in anymodal " +
                    "console for the users.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is one opaque string: a dotted identifier, then a '/' segment and a
                // '~' label. None of these parts are split apart here.
                return "2.16.840.1.113883.3.21.11740.11831.117499/9~Department";
            }
        }
    }
}
