/*
 * Defines a string setting holding a comma-separated list of address type codes. The portals show
 * addresses of these types when a referring doctor address is being selected.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class PortalDoctorAddressTypeToDisplay : AConfigSettingString
	{
		public override string Description { get { return "Value=CSV as String, Default=Blank - Comma separated list of address type codes to display in the portals when the user is selecting a referring doctor address."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
