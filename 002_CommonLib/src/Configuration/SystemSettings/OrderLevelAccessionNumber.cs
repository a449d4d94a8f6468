/*
 * A boolean setting, false by default; when it is true, every study created in one order shares a
 * single accession number, and when it is false each study gets its own.
 */
using System;
using CommonLib.Configuration;


namespace CommonLib.Configuration.SystemSettings
{
    public class OrderLevelAccessionNumber : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, creating multiple studies inside an order will reuse a single accession number. When False, a new one is generated for each.";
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
