/*
 * Defines a string setting for the default gold card utilization review resolution code, with an
 * empty default.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class UMDefaultGoldCardResolutionCode : AConfigSettingString
	{
		public override string Description { get { return "Value=String, Default=Blank - Default gold card utilization review resolution code."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
