/*
 * Defines a boolean setting, on by default, that adds a location-filter option to the site lists
 * on some worklists. Its description renders as Default=[True].
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class AddUseLocationFilterToWorklistSiteGroups: AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, the list of sites/site groups on some worklists will include an option to use the location filter."; } }
		public override bool DefaultValue { get { return true; } }
	}
}
