/*
 * Defines a string setting holding the key used to call Google web services, such as
 * geo-coordinate lookups.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class GoogleAPIKey: AConfigSettingString
	{
		public override string Description { get { return "Value=String, Default=Blank - A Google key used to connect to Google web services for information such as geo-coordinates."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
