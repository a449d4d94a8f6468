/*
 * Defines an integer setting that caps how many exams can be selected when scheduling in the
 * Patient Portal. The default is five.
 */
namespace CommonLib.Configuration.SystemSettings
{
	public class PPDefaultMaxExamSelection : AConfigSettingInt
	{
		public override string Description { get { return "Value=Integer, Default=[" + DefaultValue + "] - Maximum number of exams that can be selected when scheduling via the Patient Portal."; } }
		public override int DefaultValue { get { return 5; } }
	}
}
