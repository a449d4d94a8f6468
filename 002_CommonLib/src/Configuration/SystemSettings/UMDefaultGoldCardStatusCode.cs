/*
 * Defines a string setting for the default gold card utilization review status code, with an empty
 * default.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class UMDefaultGoldCardStatusCode : AConfigSettingString
	{
		public override string Description { get { return "Value=String, Default=Blank - Default gold card utilization review status code."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
