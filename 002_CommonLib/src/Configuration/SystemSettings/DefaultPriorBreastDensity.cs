/*
 * Defines a boolean setting, on by default, that prefills the patient's most recent breast density
 * when a new breast study is dictated.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class DefaultPriorBreastDensity : AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, the patient's most recent breast tissue density is prepopulated when dictating a new breast study."; } }
		public override bool DefaultValue { get { return true; } }
	}
}
