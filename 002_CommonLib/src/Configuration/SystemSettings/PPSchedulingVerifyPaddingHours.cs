/*
 * Defines an integer setting, in hours, for the lead time before a patient can book through the
 * portal, giving staff time to review the appointment. A longer padding rule takes precedence when
 * one applies.
 */
namespace CommonLib.Configuration.SystemSettings
{
	public class PPSchedulingVerifyPaddingHours : AConfigSettingInt
	{
		public override string Description { get { return "Value=Hours as Integer, Default=[" + DefaultValue + "] - Number of hours before a patient can schedule via the portal to allow time for imaging center staff to review and confirm appointment details. Applies to all Patient Portal scheduled appointments unless overridden by another padding rule with a longer interval. Supports practice level override. Updated in v2018.5.5 #24918"; } }
		/// <summary>
		/// Zero hours adds no lead time, and the description renders Default=[0].
		/// </summary>
		public override int DefaultValue { get { return 0; } }
	}
}
