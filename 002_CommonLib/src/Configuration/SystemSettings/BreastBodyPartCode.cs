/*
 * Defines a string setting naming the body-part code that identifies breast studies. The
 * description says this code can enable mammography-related features.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class BreastBodyPartCode: AConfigSettingString
	{
		public override string Description { get { return "Value=String, Default=Blank - Code to identify the breast body part. May be used to activate mammo related functionality, e.g. Create Reminder."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
