namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Integer, Default=[-1] - The Person key that will be used when sending secure messages for a nonuser messaging instance, i.e. new account setup.
    /// </summary>
    public class GenericIncomingMessagePersonKey : AConfigSettingInt
    {
        /// <summary>
        /// Person key used as the sender when no user is involved, e.g. new account setup.
        /// </summary>
        public override string Description { get { return "Value=Integer, Default=[-1] - The Person key that will be used when sending secure messages for a nonuser messaging instance, i.e. new account setup."; } }
        /// <summary>
        /// -1 is the default value when no Person key is configured.
        /// </summary>
        public override int DefaultValue { get { return -1; } }
    }
}
