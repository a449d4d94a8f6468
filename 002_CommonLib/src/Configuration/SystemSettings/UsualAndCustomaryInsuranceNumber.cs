/*
 * Defines a string setting for the insurance number used to look up the usual and customary rate
 * shown on receipts.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class UsualAndCustomaryInsuranceNumber : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=Blank - Insurance Number to use when looking up the usual and customary rate, which is displayed on the patient's receipt.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // Held as a string, so a number such as 007 keeps its leading zeros.
                return string.Empty;
            }
        }
    }
}
