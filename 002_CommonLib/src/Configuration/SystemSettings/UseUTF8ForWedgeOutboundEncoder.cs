/*
 * Defines a boolean setting that chooses between UTF-8 and the system default encoding for
 * outbound Wedge items.
 */
using System;
using System.Reflection.Emit;

namespace CommonLib.Configuration.SystemSettings
{
    public class UseUTF8ForWedgeOutboundEncoder : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, Wedge encodes items using the UTF-8 character set. When False it uses the system default (likely Windows-1255).";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                // False keeps the system default encoding. True selects UTF-8, which can encode
                // characters that a single-byte code page cannot.
                return false;
            }
        }
    }
}
