using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// A setting to disable/enable logging of client errors to the RIS server.
    /// </summary>
    public class EnableLoggingClientErrorsToServer : AConfigSettingBool
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // When True, clients attempt to send unhandled exceptions to the server.
                return "Value=Boolean, Default=[True] - When True, RIS clients will attempt to log unhandled exceptions to the server.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override bool DefaultValue
        {
            get
            {
                return true;
            }
        }
    }
}
