/*
 * Defines a string setting for the NPI registry search URL. Its default contains {firstname} and
 * {lastname} placeholders into which a name is substituted.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class NPI_URL : AConfigSettingString
	{
		public override string Description { get { return "Value=URL as String, Default=[" + DefaultValue + "] - URL to NPI registry including placeholders for {firstname} and {lastname}."; } }
		public override string DefaultValue { get { return "https://npiregistry.cms.hhs.gov/registry/search-results-table?first_name={firstname}&last_name={lastname}"; } }
	}
}
