/*
 * Defines a string setting naming the default CreatedBySystem lookup code for the Referring
 * Portal. The description renders Default=[referringportal].
 */
using System;
using System.Linq;

namespace CommonLib.Configuration.SystemSettings
{
	public class RPSystemCode : AConfigSettingString
	{
		public override string Description { get { return "Value='Created By System Code' as String [from CreatedBySystem lookup table], Default=[" + DefaultValue + "] - Default system code for the Referring Portal."; } }
		public override string DefaultValue { get { return "referringportal"; } }
	}
}
