/*
 * Defines a boolean setting, off by default, that enables processing of inbound RADAR messages.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class EnableRADARInboundMessageProcessing: AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, inbound radar messages are enabled."; } }
		public override bool DefaultValue { get { return false; } }
	}
}
