/*
 * Defines a string setting holding a comma-separated list of eligibility statuses that gate auto
 * authorization. Unlike most descriptions here, its Default text is written literally rather than
 * built from DefaultValue.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class AutoAuthEligibilityStatus: AConfigSettingString
	{
		public override string Description { get { return "Value=CSV as String, Default=Approved,Warning - Comma separated list of eligibility status that will trigger an auto authorization.  Default will delay auto auths until we have an eligibility response of Approved or Warning.  If only set to Approved, it would not perform an auto auth until we have a green check in the eligibility status for the primary insurance.  If left blank, auto auths will be submitted before eligibility is received and for carriers that don't run thru eligibility. Added in #31104."; } }
		/// <summary>
		/// Changing this value leaves the literal Default text in the description unchanged, so
		/// update both together.
		/// </summary>
		public override string DefaultValue { get { return "Approved,Warning"; } }
	}
}
