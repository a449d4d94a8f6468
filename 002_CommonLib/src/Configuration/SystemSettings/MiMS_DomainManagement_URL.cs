/*
 * Defines a string setting holding the URL that the description ties to account creation on the
 * MIM domain. Its default is an empty string.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class MiMS_DomainManagement_URL: AConfigSettingString
	{
		public override string Description { get { return "Value=URL as String, Default=Blank - Defines the URL that will be used for account creation on the MIM Domain. Note: No longer in use as of v3.2021.9.27. Updated in v3.2021.9.27 #30019"; } }
		public override string DefaultValue { get { return ""; } }
	}
}
