/*
 * Defines a boolean setting, off by default, that blocks Provider Portal scheduling and
 * invitations for the patient to schedule when a required authorization is missing. It supports
 * practice-level override.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RPMissingAuthorizationPreventScheduling : AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, Provider Portal scheduling and invitation for patient to schedule is prevented when authorization is required but not provided. Supports practice level override. Updated in v2018.5.5 #24855"; } } 
		public override bool DefaultValue { get { return false; } }
	}
}
