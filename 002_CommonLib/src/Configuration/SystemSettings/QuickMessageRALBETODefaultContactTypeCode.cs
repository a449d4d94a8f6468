/*
 * Defines a string setting naming the default contact type code for RADAR QuickMessage text
 * messages. The description renders Default=[QuickMessageRALBETO].
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class QuickMessageRALBETODefaultContactTypeCode: AConfigSettingString
	{
		public override string Description { get { return "Value=String, Default=[" + DefaultValue + "] - Default contact type code for RADAR QuickMessage text message."; } }
		public override string DefaultValue { get { return "QuickMessageRALBETO"; } }
	}
}
