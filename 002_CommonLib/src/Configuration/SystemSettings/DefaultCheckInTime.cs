/*
 * Defines an integer setting, in minutes, for how early before an appointment check-in is
 * suggested. The description renders Default=[15].
 */
namespace CommonLib.Configuration.SystemSettings
{
	public class DefaultCheckInTime : AConfigSettingInt
	{
		public override string Description { get { return "Value=Minutes as Integer, Default=[" + DefaultValue + "] - Amount of time prior to a scheduled appointment for suggested check-in."; } }
		public override int DefaultValue { get { return 15; } }
	} 
}
