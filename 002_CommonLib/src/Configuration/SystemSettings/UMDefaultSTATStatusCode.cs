/*
 * Defines a string setting for the default STAT utilization review status code, with an empty
 * default.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class UMDefaultSTATStatusCode : AConfigSettingString
	{
		public override string Description { get { return "Value=String, Default=Blank - Default STAT utilization review status."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
