/*
 * Defines a boolean setting, off by default, that shows the Orders tab in the Referring Portal.
 * Practices can override it.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RPOrdersPageVisible : AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, the 'Orders' tab is visible in the Referring Portal. Supports practice level override. Updated in v2018.5.5 #24917"; } }
		public override bool DefaultValue { get { return false; } }
	}
}
