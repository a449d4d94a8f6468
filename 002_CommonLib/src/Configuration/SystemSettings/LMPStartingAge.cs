namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Integer, Default=[12] - When the patient reaches this age, the LMP checker will be enabled on the technologist screen.
    /// </summary>
    public class LMPStartingAge : AConfigSettingInt
    {
        /// <summary>
        /// Lower age bound at which the LMP checker turns on for the technologist.
        /// </summary>
        public override string Description { get { return "Value=Integer, Default=[12] - When the patient reaches this age, the LMP checker will be enabled on the technologist screen."; } }
        /// <summary>
        /// Patients aged 12 or older get the LMP checker with this default.
        /// </summary>
        public override int DefaultValue { get { return 12; } }
    }
}
