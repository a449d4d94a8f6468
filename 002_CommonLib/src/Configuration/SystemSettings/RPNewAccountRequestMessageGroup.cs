/*
 * Defines a string setting naming the message group that receives Referring Portal new account
 * requests. The description says an email is sent instead when the group is unset.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RPNewAccountRequestMessageGroup: AConfigSettingString
	{
		public override string Description { get { return "Value=String, Default=Blank - Message group to send New Account requests to. When not defined, an email will be sent to the Portal's configured send to email address."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
