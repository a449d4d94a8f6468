/*
 * Defines a string setting holding a UMResolution lookup code. The code is used as the utilization
 * review resolution when an order is approved through the portal.
 */
using System;
using System.Linq;

namespace CommonLib.Configuration.SystemSettings
{
	public class PortalUMDefaultApprovedResolutionCode : AConfigSettingString
	{
		public override string Description { get { return "Value='UM Resolution Code' as String [from UMResolution lookup table], Default=Blank - Default utilization review status when approved via portal. Added in v3.2021.10.11 #20208"; } }
		public override string DefaultValue { get { return ""; } }
	}
}
