namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Days as Integer, Default=[90] - Maximum number of days allowed when searching user messages from the current tab. When less than 90, the relevant default quick range options of '1, 7, 30, 60, 90' will be hidden. Updated in v2018.5.5 #25805
    /// </summary>
    public class PortalMessageQueryDateRange : AConfigSettingInt
    {
        /// <summary>
        /// This is the largest range a message search allows. Quick range options above it are
        /// hidden, so a value of 30 removes 60 and 90.
        /// </summary>
        public override string Description { get { return "Value=Days as Integer, Default=[90] - Maximum number of days allowed when searching user messages from the current tab. When less than 90, the relevant default quick range options of '1, 7, 30, 60, 90' will be hidden. Updated in v2018.5.5 #25805"; } }
        /// <summary>
        /// 90 keeps all of the quick ranges 1, 7, 30, 60 and 90.
        /// </summary>
        public override int DefaultValue { get { return 90; } }
    }
}
