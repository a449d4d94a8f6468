/*
 * Defines a boolean setting, off by default, that opens the create-order workflow. The description
 * says that when appointment scheduling is off, only order creation remains on the Schedule
 * Options screen. Practices can override it.
 */
using System;
using System.Linq;

namespace CommonLib.Configuration.SystemSettings
{
	public class RPOrderingEnabled: AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, enables access to the create order workflow. When 'AppointmentEnabled' is False, only order creation is available from the Schedule Options screen. Supports practice level override. Updated in v2018.5.5 #24848"; } }
		public override bool DefaultValue { get { return false; } }
	}
}
