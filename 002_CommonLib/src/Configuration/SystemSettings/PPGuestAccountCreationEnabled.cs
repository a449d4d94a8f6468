/*
 * Defines a boolean setting, off by default, that lets the Patient Portal create guest accounts.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class PPGuestAccountCreationEnabled : AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, the Patient Portal allows the creation of guest accounts."; } }
		public override bool DefaultValue { get { return false; } }
	}
}
