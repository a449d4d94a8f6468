/*
 * Defines a string setting holding a UMStatus lookup code. The code is used as the approved
 * utilization review status when approval happens through the portal.
 */
using System;
using System.Linq;

namespace CommonLib.Configuration.SystemSettings
{
	public class PortalUMDefaultApprovedStatusCode : AConfigSettingString
	{
		public override string Description { get { return "Value='UM Status Code' as String [from UMStatus lookup table], Default=Blank - Default utilization review approved status code when approved via portal. Added in v3.2021.10.11 #20208"; } } 
		public override string DefaultValue { get { return ""; } }
	}
}
