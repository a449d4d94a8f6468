/*
 * Defines a boolean setting, off by default, that enables Referring Portal appointment scheduling
 * at the box level. It requires RPOrderingEnabled and supports practice-level override.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RPAppointmentEnabled : AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, the Referring Portal 'Schedule Appointment' feature is enabled at the box level. (Requires RPOrderingEnabled). Supports practice level override. Updated in v2018.5.5 #24848"; } }
		public override bool DefaultValue { get { return false; } }
	}
}
