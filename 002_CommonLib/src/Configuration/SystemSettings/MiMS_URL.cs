/*
 * Defines a string setting holding the URL that the description ties to MIM image viewing. Its
 * default is an empty string.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class MiMS_URL: AConfigSettingString
	{
		public override string Description { get { return "Value=URL as String, Default=Blank - URL that will be used for MIM image viewing. Note: No longer in use as of v3.2021.9.27. Updated in v3.2021.9.27 #30019"; } }
		public override string DefaultValue { get { return ""; } }
	}
}
