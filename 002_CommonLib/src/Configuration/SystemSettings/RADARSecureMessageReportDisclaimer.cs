/*
 * Defines a string setting for the disclaimer sentence attached to reports sent through the secure
 * messaging integration. The default is a fixed sentence.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RADARSecureMessageReportDisclaimer: AConfigSettingString
	{			
		public override string Description { get { return "Value=String, Default=[" + DefaultValue + "] - Disclaimer sentence to the report in Nudge integration."; } }
		public override string DefaultValue { get { return "This report is not for treatment purposes."; } }
	}
}
