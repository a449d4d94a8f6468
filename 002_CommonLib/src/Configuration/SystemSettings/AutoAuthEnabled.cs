/*
 * Defines a boolean switch, off by default, that the description ties to submitting auto
 * authorization requests and to showing the related fields. The description renders
 * Default=[False].
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class AutoAuthEnabled: AConfigSettingBool
	{
		public override string Description { get { return "Value=Boolean, Default=[" + DefaultValue + "] - When True, Auto Authorization requests will be initiated when the required fields are available. When False, the Auto Authorization Requests will not be submited and fields associated with the AutoCert will be hidden. Added in #31104"; } }
		public override bool DefaultValue { get { return false; } }
	}
}
