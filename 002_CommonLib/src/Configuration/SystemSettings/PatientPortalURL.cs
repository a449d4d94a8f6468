using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// URL used to access the Patient Portal
    /// </summary>
    public class PatientPortalURL : AConfigSettingString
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
                return "Value=URL as String, Default=Blank - URL for the Patient Portal.";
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
                // An empty string means no portal URL is configured.
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// The Patient Portal URL that gets embedded in the email/RALBETO messages sent to patients when they schedule. As per v2018.5.5 #24233
    /// </summary>
    public class AppointmentSummaryPatientPortalURL : AConfigSettingString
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
                // Updated in v2018.5.5 #24233
                return "Value=URL as String, Blank to disable, Default=Blank - Patient Portal URL embedded in Appointment Summary email/RALBETO messages. Note: Setting to Blank disables the Appointment Summary feature. Updated in v2018.5.5 #24233";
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
                // The empty default leaves the Appointment Summary feature disabled until a URL is
                // set.
                return string.Empty;
            }
        }
    }
    /// <summary>
    /// URL used to access the Referring Portal. v2019.4.1 #19428
    /// </summary>
    public class ReferringPortalURL : AConfigSettingString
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
                return "Value=URL as String, Default=Blank - URL for the Referring Portal.";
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
                // An empty string means no Referring Portal URL is configured.
                return string.Empty;
            }
        }
    }

  
}
