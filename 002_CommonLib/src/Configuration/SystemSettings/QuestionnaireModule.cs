using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    #region Questionnaire Module
    /// <summary>
    /// The base URL of the Questionnaire Module Web Service
    /// </summary>
    public class ThinBaseURL : AConfigSettingString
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
                return "Value=URL as String, Default=Blank - Base URL for the questionnaire module. e.g. http://server:port.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        [NoDefault]
        public override string DefaultValue
        {
            get
            {
                // An empty default means no questionnaire service address is configured.
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Setting to enable/disable questionnaire module.
    /// </summary>
    public class QuestionnaireModuleEnabled : AConfigSettingBool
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
                // The module stays off by default. ThinBaseURL supplies its service address when
                // it is enabled.
                return "Value=Boolean, Default=[False] - When True, the questionnaire module is enabled within the RIS.";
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
                return false;
            }
        }


    }
    #endregion
}
