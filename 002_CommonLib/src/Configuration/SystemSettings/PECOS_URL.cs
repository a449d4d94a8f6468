/*
 * Defines a string setting holding the URL of the PECOS website, with an empty default.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class PECOS_URL: AConfigSettingString
	{
		public override string Description { get { return "Value=URL as String, Default=Blank - URL to PECOS website."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
