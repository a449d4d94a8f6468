/*
 * Defines an integer setting, in hours, for the lead time required before patients without a
 * prescription can schedule through the portal. The default is zero.
 */
namespace CommonLib.Configuration.SystemSettings
{
	public class PPSchedulingNoPrescriptionHourPadding : AConfigSettingInt
	{
		public override string Description { get { return "Value=Hours as Integer, Default=Blank - Number of hours before a patient can schedule through the portal if they do not have a prescription."; } }
		public override int DefaultValue { get { return 0; } }
	}
}
