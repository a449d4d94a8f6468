/*
 * Chooses what the referring portal shows as Exam Type: the Procedure Group Code when true, or the
 * Modality Type when false, which is the default.
 */
namespace CommonLib.Configuration.SystemSettings 
{
    public class RPUseProcedureGroupCodeAsExamType : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, the Connect Referring Portal shows the Procedure Group Code as the Exam Type. " +
                      "When False the Modality Type is used.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
