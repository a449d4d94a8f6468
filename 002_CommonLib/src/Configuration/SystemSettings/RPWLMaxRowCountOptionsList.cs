/*
 * Defines a string setting listing, comma-separated, the max row count choices offered per tab.
 * The default offers 0, 25, 50 and 100.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RPWLMaxRowCountOptionsList: AConfigSettingString
	{
		public override string Description { get { return "Value=String, Default= 0,25,50,100 - comma delimited list of max row count options to display per tab."; } }
		public override string DefaultValue { get { return "0,25,50,100"; } }
	}
}
