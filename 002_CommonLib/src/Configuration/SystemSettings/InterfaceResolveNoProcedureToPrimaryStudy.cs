/*
 * A boolean setting, false by default, that per its description maps an inbound message with a
 * single c_study_item element and no procedure, together with its c_study, onto the first study
 * row.
 */
using CommonLib.Configuration;


namespace CommonLib.Configuration.SystemSettings
{
    public class InterfaceResolveNoProcedureToPrimaryStudy : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, any inbound message which a single c_study_item element with no procedure will automatically map (itself and the c_study) to the first study row.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                return false;
            }
        }
    }
}
