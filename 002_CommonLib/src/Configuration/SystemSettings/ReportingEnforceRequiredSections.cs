using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Determines whether or not to enforce that report sections flagged as "required for sign" must be present before a report can be edited or signed.
    /// </summary>
    public class ReportingEnforceMissingRequiredSections : AConfigSettingBool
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
                // This check is about whether a section is present.
                // ReportingEnforceEmptyRequiredSections separately checks whether it is populated.
                return "Value=Boolean, Default=[False] - When True, required sections must be present on the report to Edit/Sign.";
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
                // When False, a report can be edited or signed without its required sections.
                return false;
            }
        }
    }
    /// <summary>
    /// Determines whether or not to enforce that report sections flagged as "required for sign" must be populated before a report can be edited or signed.
    /// </summary>
    public class ReportingEnforceEmptyRequiredSections : AConfigSettingBool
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
                // This check requires required sections to have content, not just to exist on the
                // report.
                return "Value=Boolean, Default=[False] - When True, required sections must be populated on the report to Edit/Sign.";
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
                // The two enforcement flags are independent, so either one can be enabled alone.
                return false;
            }
        }
    }

    /// <summary>
    /// This setting is used to define the starting text for the impression section.  
    /// It is being added as a system setting to make future updates simpler.
    /// </summary>
    public class ReportingImpressionSectionStartText : AConfigSettingString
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
                // The value is search text that marks where the impression section begins in the
                // report body.
                return "Value=String, Default=[IMPRESSION] - Search string of text to mark the beginning of the impression section.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override string DefaultValue
        {
            get
            {
                // This must match the heading text used in reports. A mismatch means the
                // impression section is not found.
                return "IMPRESSION";
            }
        }
    }
}
