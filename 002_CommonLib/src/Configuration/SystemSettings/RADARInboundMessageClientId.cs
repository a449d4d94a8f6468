/*
 * Defines a string setting naming the RADAR account used on the SignalR inbound message channel.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RADARInboundMessageClientId: AConfigSettingString
	{
		public override string Description { get { return "Value=String, Default=Blank - RADAR account for the RADAR SignalR inbound message channel."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
