using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// A bitwise value (updated v2019.3.1 #16153)
    /// </summary>
    public class AllowedReportingIntegrationTypes : AConfigSettingInt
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
                // Value updated to new XState v2021.1.1 #28223
                return "Value=Sum of options as Integer [External=1|MModal=2|PS360=4|jalreVel=8], Default=[15] - A value representing the sum all reporting integration types that are allowed on this system.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override int DefaultValue
        {
            get
            {
                // 15 = 1 + 2 + 4 + 8, so all four integration types are allowed.
                return 15;
            }
        }
    }

    /// <summary>
    /// Determines how deeply nested the system will scan inserted macro text for macro insertions. Prevents circular macro template recursion. #26233
    /// </summary>
    public class ReportingMacroCircularDependencyCheck : AConfigSettingInt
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
                // This sets the nesting depth for macro scanning, and 0 turns the scan off. A
                // macro or template nested deeper than this value is blocked from loading.
                return "Value=Integer, Set to [0] to disable, Default=[1] - When enabled, inserted macros will be scanned to identify circular dependencies. When dependency depth exceeds this value, the macro or template will be prevented from loading. Complex templates may require greater depth. Updated in v2018.5.5.3 #27990";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override int DefaultValue
        {
            get
            {
                // The default depth of 1 may be too shallow for complex templates, per the text.
                return 1;
            }
        }
    }

    /// <summary>
    /// A setting to denote which worklist that external reports are sent to upon start-up. #19802
    /// </summary>
    public class ExternalReportsOnPendingDictationWL : AConfigSettingBool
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
                // A change applies only to new studies. Existing studies stay on their current
                // worklist unless they are back-filled separately.
                return "Value=Boolean, Default=[False] - When True, external report verification studies go to Pending Dictation worklist. When False, they go to Pending Signature worklist. Note: Changes to this setting only apply to new studies. A maintenance script exists for system administrators to back-fill existing studies.";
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
}
