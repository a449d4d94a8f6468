/*
 * Defines an integer setting for the port number of the secure messaging integration. The default
 * is zero.
 */
namespace CommonLib.Configuration.SystemSettings
{
	public class RADARSecureMessagePort: AConfigSettingInt
	{		
		public override string Description { get { return "Value=Integer, Default=Blank - Port number for Nudge integration."; } }
		public override int DefaultValue { get { return 0; } }
	}
}
