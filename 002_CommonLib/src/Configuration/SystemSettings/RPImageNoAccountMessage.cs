namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[Unable able to login. Please use {GetHelp} to request an account setup.] - Message to display to the Referring Portal user when attempting to view images without a valid PACS account.
    /// </summary>
    public class RPImageNoAccountMessage : AConfigSettingString
    {
        /// <summary>
        /// The {GetHelp} token is replaced by the help request entry point.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[Unable able to login. Please use {GetHelp} to request an account setup.] - Message to display to the Referring Portal user when attempting to view images without a valid PACS account."; } }
        public override string DefaultValue { get { return "Unable able to login. Please use {GetHelp} to request an account setup."; } }
    }
}
