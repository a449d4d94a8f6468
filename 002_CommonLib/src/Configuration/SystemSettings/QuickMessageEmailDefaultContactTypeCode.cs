/*
 * Defines a string setting naming the default contact type code for RADAR QuickMessage emails. The
 * default value is QuickMessageEmail.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class QuickMessageEmailDefaultContactTypeCode: AConfigSettingString
	{
		public override string Description { get { return "Value=String, Default=[" + DefaultValue + "] - Default contact type code for RADAR QuickMessage email message."; } }
		public override string DefaultValue { get { return "QuickMessageEmail"; } }
	}
}
