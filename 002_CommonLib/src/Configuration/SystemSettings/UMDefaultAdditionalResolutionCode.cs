/*
 * Defines a string setting holding a UMResolution lookup code used as the default additional
 * utilization review resolution. The default is empty.
 */
using System;
using System.Linq;

namespace CommonLib.Configuration.SystemSettings
{
	public class UMDefaultAdditionalResolutionCode : AConfigSettingString
	{
		public override string Description { get { return "Value='UM Resolution Code' as String [from UMResolution lookup table], Default=Blank - Default additional utilization review resolution from UMResolution."; } } 
		public override string DefaultValue { get { return ""; } }
	}
}
