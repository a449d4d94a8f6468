/*
 * Defines a string setting holding a code from the PrepInstructionType lookup table. The code
 * selects which prep instruction types the Patient Portal shows to patients.
 */
using System;
using System.Linq;

namespace CommonLib.Configuration.SystemSettings
{
	public class PPPrepInstructionTypeCode : AConfigSettingString
	{
		public override string Description { get { return "Value='Prep Instruction Type Code' as String [from PrepInstructionType lookup table], Default=Blank - Types of prep instructions to be displayed to the patient via the Patient Portal."; } }
		public override string DefaultValue { get { return ""; } }
	}
}
