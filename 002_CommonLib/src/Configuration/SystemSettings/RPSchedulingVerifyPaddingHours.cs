/*
 * Defines an integer setting, in hours, for the lead time before a provider can book through the
 * portal, giving staff time to confirm details. A longer padding rule wins when one applies.
 */
namespace CommonLib.Configuration.SystemSettings
{
	public class RPSchedulingVerifyPaddingHours : AConfigSettingInt
	{
		public override string Description { get { return "Value=Time in hours as Integer, Default=[" + DefaultValue + "] - The number of hours before a provider can schedule via the portal to allow time for imaging center staff to review and confirm appointment details. This padding will be applied to all appointments scheduled via the Provider Portal unless another padding rule with a longer interval applies."; } }
		/// <summary>
		/// Zero means no extra lead time is required.
		/// </summary>
		public override int DefaultValue { get { return 0; } }
	}
}
