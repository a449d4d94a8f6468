/*
 * Defines a string setting holding a comma-separated list of the notification types that inbound
 * RADAR processing accepts. The description says a blank value lets every type through.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class InboundRADARMessageFilter: AConfigSettingString
	{
		public override string Description { get { return "Value=CSV as String [RIS APPOINTMENT SUMMARY|RIS QUICK MESSAGE|UM Alert|SecurePIC|Report Delivery|Schedule Alert|Good Faith Estimate|Lay Letter], Default=[" + DefaultValue + "] - Message notification type filter for RADAR inbound message processing. When blank, all inbound message notifications will be processed. Updated in #15357, #31029, #31477."; } } 
		/// <summary>
		/// The default holds seven of the eight types the description lists and leaves out Schedule
		/// Alert.
		/// </summary>
		public override string DefaultValue { get { return "RIS QUICK MESSAGE,SecurePIC,RIS APPOINTMENT SUMMARY,UM Alert,Report Delivery,Good Faith Estimate,Lay Letter"; } }
	}
}
