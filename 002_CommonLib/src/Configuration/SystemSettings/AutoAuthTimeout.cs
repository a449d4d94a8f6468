/*
 * Defines an integer setting for the number of seconds after which a pending auto authorization
 * request counts as timed out and is shown as delayed.
 */
namespace CommonLib.Configuration.SystemSettings
{
	public class AutoAuthTimeout: AConfigSettingInt
	{
		public override string Description { get { return "Value=Seconds as Number, Default=180 - Number of seconds after which an auto authorization reqeust will be considered as timed out. After this time interval the result displayed for the Auto Auth in the UI will be 'Response Delayed' so the user knows it's not functional and can move on.  Text dispalyed to the user can be customized using the ParagraphConfig editor entry 'AutoAuthTimeoutMessage'. Added in #31104"; } }
		/// <summary>
		/// This value is read as seconds, so the default allows thirty seconds before the delayed
		/// result appears.
		/// </summary>
		public override int DefaultValue { get { return 30; } }
	}
}
