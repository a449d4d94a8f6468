/*
 * Defines an integer setting for the required NPI field length. The description says zero, which
 * is the default, allows any length up to 20.
 */
namespace CommonLib.Configuration.SystemSettings
{
	public class NPILength: AConfigSettingInt
	{
		public override string Description { get { return "Value=Field length as Integer, Default=[" + DefaultValue + "] - Required length of the NPI field.  If blank or zero, any length is allowed up to 20, which is the maximum length of the column."; } }
		public override int DefaultValue { get { return 0; } }
	}
}
