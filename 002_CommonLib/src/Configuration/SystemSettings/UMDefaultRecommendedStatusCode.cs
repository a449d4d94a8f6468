/*
 * Defines a string setting holding a UMStatus lookup code used as the default recommended
 * utilization review status. It is empty by default.
 */
using System;
using System.Linq;

namespace CommonLib.Configuration.SystemSettings
{
	public class UMDefaultRecommendedStatusCode : AConfigSettingString
	{
		public override string Description { get { return "Value='UM Status Code' as String [from UMStatus lookup table], Default=Blank - Default recommended utilization review status from UMStatus."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
