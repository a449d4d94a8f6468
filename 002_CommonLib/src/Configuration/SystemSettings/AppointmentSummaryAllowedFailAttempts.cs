/*
 * Defines an integer setting that caps consecutive verification attempts before an appointment
 * summary expires. Its description concatenates DefaultValue, so it reads Default=[5].
 */
namespace CommonLib.Configuration.SystemSettings
{
	public class AppointmentSummaryAllowedFailAttempts: AConfigSettingInt
	{
		public override string Description { get { return "Value=Integer, Default=[" + DefaultValue + "] - Number of consecutive verification attempts permitted before expiring the appointment summary. Updated in v2018.5.5 #24233"; } }
		public override int DefaultValue { get { return 5; } }
	}
}
