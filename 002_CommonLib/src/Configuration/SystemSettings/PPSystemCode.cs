/*
 * Defines a string setting naming the default CreatedBySystem lookup code for the Patient Portal.
 * The description renders Default=[patientportal].
 */
using System;
using System.Linq;

namespace CommonLib.Configuration.SystemSettings
{
	public class PPSystemCode : AConfigSettingString
	{
		public override string Description { get { return "Value='Created By System Code' as String [from CreatedBySystem lookup table], Default=[" + DefaultValue + "] - Default system code for the Patient Portal."; } }
		public override string DefaultValue { get { return "patientportal"; } }
	}
}
