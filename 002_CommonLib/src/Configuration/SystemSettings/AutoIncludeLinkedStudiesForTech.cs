/*
 * Defines a boolean setting, off by default, that pulls linked studies in automatically when one
 * study is opened on the Perform Exam screen.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class AutoIncludeLinkedStudiesForTech: AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, linked studies are automatically included on Perform Exam screen when one is opened."; } }
		public override bool DefaultValue { get { return false; } }
	}
}
