/*
 * Defines a string setting naming the default CreatedBySystem lookup code for the UM Portal. The
 * description renders Default=[UMportal].
 */
using System;
using System.Linq;

namespace CommonLib.Configuration.SystemSettings
{
	public class UMPSystemCode : AConfigSettingString
	{
		public override string Description { get { return "Value='Created By System Code' as String [from CreatedBySystem lookup table], Default=[" + DefaultValue + "] - Default system code for the UM Portal."; } }
		public override string DefaultValue { get { return "UMportal"; } }
	}
}
