/*
 * Defines a boolean setting, on by default, that restricts database updates to rows whose data
 * differs from their original values.
 */
using System;
using System.Linq;

namespace CommonLib.Configuration.SystemSettings
{
	public class EnableLimitedDBUpdates : AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, only data rows that contain data different from its original values will be updated to the database."; } }
		public override bool DefaultValue { get { return true; } }
	}
}
