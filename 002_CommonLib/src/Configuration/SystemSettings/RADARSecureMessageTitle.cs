/*
 * Defines a string setting for a conversation subject template. The default holds angle-bracket
 * tokens for last name, first name, patient id and accession number.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RADARSecureMessageTitle: AConfigSettingString
	{			
		public override string Description { get { return "Value=String, Default=[" + DefaultValue + "] - Subject line text for a RADAR Nudge conversation."; } } 
		public override string DefaultValue { get { return "<last_name>, <first_name> | #<patient_id> | @<accession_number>"; } }
	}
}
