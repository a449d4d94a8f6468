/*
 * Defines a string setting for custom text shown when an NPI length check fails. The description
 * says a blank value falls back to the default error text.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class NPILengthErrorText: AConfigSettingString
	{
		public override string Description { get { return "Value=String, Blank to disable, Default=Blank - Text to display when the NPI length is invalid. If blank, the default error text will be displayed."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
