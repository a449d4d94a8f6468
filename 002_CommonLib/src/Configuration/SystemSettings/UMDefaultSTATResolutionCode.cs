/*
 * Defines a string setting for the default STAT utilization review resolution code, with an empty
 * default.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class UMDefaultSTATResolutionCode : AConfigSettingString
	{
		public override string Description { get { return "Value=String, Default=Blank - Default STAT utilization review resolution code."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
