/*
 * Defines a boolean setting, off by default, that copies saved data to the other linked studies in
 * a collection on the Perform Exam screen.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class AutoCopyPasteLinkedStudies: AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, data is copied to linked studies when one study in a collection is saved on the Perform Exam screen."; } }
		public override bool DefaultValue { get { return false; } }
	}
}
