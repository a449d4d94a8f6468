/*
 * Defines a string setting naming the server for the secure messaging integration, with an empty
 * default.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RADARSecureMessageServer: AConfigSettingString
	{					
		public override string Description { get { return "Value=String, Default=Blank - Server for Nudge integration."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
