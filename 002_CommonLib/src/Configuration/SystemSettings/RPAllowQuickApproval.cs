/*
 * Defines a boolean setting, off by default, that gives Referring Portal users a Quick Approval
 * option when they are neither a referring nor authorized to order on behalf of one.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RPAllowQuickApproval: AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, a Referring Portal user will have the 'Quick Approval' option if not configured to be a referring and not authorized to order on behalf of a referring."; } }
		public override bool DefaultValue { get { return false; } }
	}
}
