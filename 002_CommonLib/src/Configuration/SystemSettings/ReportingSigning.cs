using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// For enabliing tentative signing
	/// </summary>
	public class TentativeSigningEnabled : AConfigSettingBool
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
                // Tentative signing is off unless an administrator enables it. MaxAutoSignTime
                // bounds how long it may take.
                return "Value=Boolean, Default=[False] - When True, Tentative Signing will be available.";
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
    /// <summary>
    /// For setting the max tentative sign time
    /// </summary>
    public class MaxAutoSignTime : AConfigSettingInt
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
                // The value is in minutes, and the accepted range is 0-9999.
                return "Value=Minutes as Integer [0-9999], Default=[5] - Maximum allowed time for Tentative signing.";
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
                // This is 5 minutes, the same default as the RIS slot lock.
                return 5;
            }
        }
    }
    /// <summary>
    /// Done to force the use of the new Contribute B via AutoSign 
    /// signing option.  Used #18186
    /// </summary>
    public class ContributeBEnabled : AConfigSettingBool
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
                // Contribute B is a signing option of its own, separate from Contribute A. The two
                // flags are set independently.
                return "Value=Boolean, Default=[False] - When True, Contribute B for Signing will be available.";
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
                // False keeps this signing option hidden until it is enabled.
                return false;
            }
        }
    }
    /// <summary>
    /// Done to force the use of the new Contribute A 
    /// signing option.  Used #18186
    /// </summary>
    public class ContributeAEnabled : AConfigSettingBool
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
                // This flag is independent of ContributeBEnabled, so both options can be available
                // at the same time.
                return "Value=Boolean, Default=[False] - When True, Contribute A for Signing will be available.";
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
    /// <summary>
    /// When enabled to true, the supervising radiologist will always being displayed when the report is opened (not just when attestation is required).
    /// </summary>
    public class AlwaysShowSupervisingRadOnSummaryPanel : AConfigSettingBool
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
                // Updated in v2018.5.6 #26380
                return "Value=Boolean, Default=[False] - When True, Supervising Radiologist will always display in the Summary datapane in the reporting screens. Value is editable via context menu. Added in v2018.5.6 #26380";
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
