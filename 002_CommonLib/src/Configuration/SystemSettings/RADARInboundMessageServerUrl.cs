/*
 * Defines a string setting holding the URL of the RADAR SignalR inbound message channel.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RADARInboundMessageServerUrl: AConfigSettingString
	{
		public override string Description { get { return "Value=URL as String, Default=Blank - URL for the RADAR SignalR inbound message channel."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
