/*
 * Defines a boolean setting, on by default, that lets the portal offer evening and weekend
 * scheduling.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class PortalAllowEveningWeekendScheduling : AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, the portal will allow scheduling on evening and weekends."; } }
		public override bool DefaultValue { get { return true; } }
	}
}
