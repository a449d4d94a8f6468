namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Days as IntegerSet to [0] to disable, Default=Blank - Number of days before Portal user messages will be auto closed, based on the last updated date. When disabled, no messages will be auto closed. Updated in v2018.5.5 #25805
    /// </summary>
    public class AutoCloseMessagesDays : AConfigSettingInt
    {
        /// <summary>
        /// Counted from each message's last updated date. A value of 0 disables auto close
        /// entirely.
        /// </summary>
        public override string Description { get { return "Value=Days as IntegerSet to [0] to disable, Default=Blank - Number of days before Portal user messages will be auto closed, based on the last updated date. When disabled, no messages will be auto closed. Updated in v2018.5.5 #25805"; } }
        /// <summary>
        /// 0 means no message is ever auto closed.
        /// </summary>
        public override int DefaultValue { get { return 0; } }
    }
}
