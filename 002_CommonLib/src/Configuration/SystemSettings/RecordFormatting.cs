using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    #region CALVERO
    /// <summary>
    /// Used when generating a new CALVERO to append a suffix value to the CALVERO.
    /// </summary>
    public class CALVEROSuffix : AConfigSettingString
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
                // The suffix is added only to newly assigned MRNs. Existing MRNs keep their
                // current form.
                return "Value=Suffix as String, Default=[''] - A suffix that will be appended to the new MRNs that are assigned.";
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
                // An empty suffix leaves new MRNs unchanged.
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Used to specify a prefix to be added to the new MRNs created.
    /// </summary>
    public class CALVEROPrefix : AConfigSettingString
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
                // The prefix is added only to newly assigned MRNs.
                return "Value=String, Default=Blank - A prefix that will be added to the new MRNs that are assigned.";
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
                return string.Empty;
            }
        }
    }
    #endregion
    #region ACCESSION
    /// <summary>
    /// Used when generating a new Accession number to append a suffix value to the accession number.
    /// </summary>
    public class AccessionSuffix : AConfigSettingString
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
                // The suffix is added only to newly assigned accession numbers.
                return "Value=String, Default=Blank - A suffix that will be appended to the new Accession numbers that are assigned.";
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
                // An empty suffix leaves new accession numbers unchanged.
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Used to specify a prefix to be added to the new accession numbers created.
    /// </summary>
    public class AccessionPrefix : AConfigSettingString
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
                // The prefix is added only to newly assigned accession numbers.
                return "Value=String, Default=Blank - A prefix that will be added to the new Accession numbers that are assigned.";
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
                return string.Empty;
            }
        }
    }
    /// <summary>
    /// A string value that serves as the prefix for the UM number. HS-38 
    /// </summary>
    public class UMTrackingNumberPrefix : AConfigSettingString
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
                // This prefix applies to UM Tracking numbers. It is separate from the CALVERO and
                // accession prefixes.
                return "Value=String, Default=Blank - A prefix that will be added to UM Tracking numbers for Utilization Management.";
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
                return string.Empty;
            }
        }
    }
    #endregion
}
