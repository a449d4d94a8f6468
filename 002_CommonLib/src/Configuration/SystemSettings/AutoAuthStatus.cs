/*
 * Defines a string setting listing, comma-separated, the pre-certification statuses that trigger
 * auto authorization. The default has the single entry Required.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class AutoAuthStatus: AConfigSettingString
	{
		public override string Description { get { return "Value=CSV as String, Default=Required - Comma separated list of preCertStatus that will trigger a auto authorization. Added in #31104."; } }
		public override string DefaultValue { get { return "Required"; } }
	}
}
