/*
 * Defines a boolean setting, off by default, that resets the insurance verified flag when a study
 * is rescheduled.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class ResetInsuranceVerifiedOnReschedule : AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, the insurance verified flag is reset when rescheduling a study."; } }
		public override bool DefaultValue { get { return false; } }
	}
}
