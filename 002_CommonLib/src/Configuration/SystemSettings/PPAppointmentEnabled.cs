/*
 * Defines a boolean setting, off by default, that turns on the Patient Portal
 * appointment-scheduling features.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class PPAppointmentEnabled: AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, the Patient Portal 'Schedule Appointment' features are enabled."; } }
		public override bool DefaultValue { get { return false; } }
	}
}
