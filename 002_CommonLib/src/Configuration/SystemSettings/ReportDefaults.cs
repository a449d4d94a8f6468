using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Laymen's Letter BIRAD 0 Report for Layletter
    /// </summary>
    public class LayletterBIRAD0Default : AConfigSettingString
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
                // Each BIRAD 0-6 layletter setting names its own report file. All seven share this
                // description text, so the class name is what tells them apart.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                // This is empty by default, so no report file is named until an administrator
                // supplies a path.
                return "";
            }
        }
    }
    /// <summary>
    /// Laymen's Letter BIRAD 1 Report for Layletter
    /// </summary>
    public class LayletterBIRAD1Default : AConfigSettingString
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
                // This is the same report-file-path rule as the BIRAD 0 setting, for category 1.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
    /// <summary>
    /// Laymen's Letter BIRAD 2 Report for Layletter
    /// </summary>
    public class LayletterBIRAD2Default : AConfigSettingString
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
                // This is the same report-file-path rule, for category 2.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
    /// <summary>
    /// Laymen's Letter BIRAD 3 Report for Layletter
    /// </summary>
    public class LayletterBIRAD3Default : AConfigSettingString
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
                // This is the same report-file-path rule, for category 3.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
    /// <summary>
    /// Laymen's Letter BIRAD 4 Report for Layletter
    /// </summary>
    public class LayletterBIRAD4Default : AConfigSettingString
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
                // This is the same report-file-path rule, for category 4.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
    /// <summary>
    /// Laymen's Letter BIRAD 5 Report for Layletter
    /// </summary>
    public class LayletterBIRAD5Default : AConfigSettingString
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
                // This is the same report-file-path rule, for category 5.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
    /// <summary>
    /// Laymen's Letter BIRAD 6 Report for Layletter
    /// </summary>
    public class LayletterBIRAD6Default : AConfigSettingString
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
                // This is the same report-file-path rule, for category 6.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
    /// <summary>
    /// Mammo Invitation 1 Report
    /// </summary>
    public class MammoInvitationDefault1 : AConfigSettingString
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
                // Invitations 1-3 each name a separate report file. Only the class name
                // distinguishes them.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
    /// <summary>
    /// Mammo Invitation 2 Report
    /// </summary>
    public class MammoInvitationDefault2 : AConfigSettingString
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
                // This is the same report-file-path rule, for the second invitation.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
    /// <summary>
    /// Mammo Invitation 3 Report
    /// </summary>
    public class MammoInvitationDefault3 : AConfigSettingString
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
                // This is the same report-file-path rule, for the third invitation.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
    /// <summary>
    /// Mammo Short term follow-up 1 Report
    /// </summary>
    public class MammoShortTermFollowupDefault1 : AConfigSettingString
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
                // Short-term follow-ups 1-3 each name a separate report file. All three use this
                // same description text.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
    /// <summary>
    /// Mammo Short term follow-up 2 Report
    /// </summary>
    public class MammoShortTermFollowupDefault2 : AConfigSettingString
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
                // This is the same report-file-path rule, for the second follow-up.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
    /// <summary>
    /// Mammo Short term follow-up 3 Report
    /// </summary>
    public class MammoShortTermFollowupDefault3 : AConfigSettingString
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
                // This is the same report-file-path rule, for the third follow-up.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
    /// <summary>
    /// The recommendation code that will serve as the technical repeat. Updated in #27076
    /// </summary>
    public class TechnicalRepeatRecommendationCode : AConfigSettingString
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
                // Updated in v2018.5.4 #27076
                return "Value='Recommendation Code' as String [from Recommendation lookup table], Default=Blank - Recommendation code that will serve as a technical repeat recommendation.";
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
            // Updated in v2018.5.4 #27076
            get
            {
                // This code is compared against entries in the Recommendation lookup table.
                return "R";
            }
        }
    }

    /// <summary>
    /// Mammo Call-Back Report
    /// </summary>
    public class MammoCallBackDefault1 : AConfigSettingString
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
                // Call-back defaults 1-3 each name a separate report file. They share the same XML
                // summary and description text.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }

    /// <summary>
    /// Mammo Call-Back Report
    /// </summary>
    public class MammoCallBackDefault2 : AConfigSettingString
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
                // This is the same report-file-path rule, for the second call-back report.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }

    /// <summary>
    /// Mammo Call-Back Report
    /// </summary>
    public class MammoCallBackDefault3 : AConfigSettingString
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
                // This is the same report-file-path rule, for the third call-back report.
                return "Value=String, Default=Blank - Path and name of the SQLServer Report Server file.";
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
                return "";
            }
        }
    }
}
