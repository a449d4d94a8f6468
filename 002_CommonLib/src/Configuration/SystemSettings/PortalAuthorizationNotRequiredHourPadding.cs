/*
 * Defines an integer setting, in hours, for the lead time before portal scheduling when the
 * patient lacks an authorization. The default is zero.
 */
namespace CommonLib.Configuration.SystemSettings
{
	public class PortalAuthorizationNotRequiredHourPadding : AConfigSettingInt
	{
		public override string Description { get { return "Value=Integer, Default=Blank - Number of hours before a patient can schedule through the portal if they do not have an authorization."; } }
		public override int DefaultValue { get { return 0; } }
	}
}
