/*
 * Defines a string setting for the RADAR account password on the SignalR inbound message channel,
 * paired with the client id setting.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RADARInboundMessagePassword: AConfigSettingString
	{
		public override string Description { get { return "Value=String, Default=Blank - RADAR account password for the RADAR SignalR inbound message channel."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
