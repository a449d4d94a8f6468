/*
 * Defines a boolean setting, on by default, that enables live job status updates from RADAR email
 * report delivery.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class EnableRADAREmailReportDeliveryJobStatusUpdates: AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, live RADAR email report delivery job status updates are enabled."; } }
		public override bool DefaultValue { get { return true; } }
	}
}
