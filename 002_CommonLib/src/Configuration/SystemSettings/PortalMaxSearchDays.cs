/*
 * Defines an integer setting, in days, counted from the first search day with no results, after
 * which call center info is shown. The default is thirty.
 */
using System.Linq;

namespace CommonLib.Configuration.SystemSettings
{
	public class PortalMaxSearchDays : AConfigSettingInt
	{
		public override string Description { get { return "Value=Days as Integer, Default=[" + DefaultValue + "] - Number of days from the first search day with no results to display call center info."; } }
		public override int DefaultValue { get { return 30; } }
	}
}
