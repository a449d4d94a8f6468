using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Boolean to indicate whether the Document Distribution Engine should remove fax jobs after checking their status.
    /// </summary>
    public class DDRemoveErroredFaxJobs : AConfigSettingBool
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
                // Only failed fax jobs are removed, and only after their status has been recorded.
                return "Value=Boolean, Default=[True] - When True, the Document Distribution Engine will remove failed fax jobs after recording their status.";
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

    /// <summary>
    /// Boolean to indicate whether the Document Distribution Engine should only set 1 fax job at a time to In Progress for a given fax number. Updated in v3.2022.9.26 #29671
    /// </summary>
    public class DDSingleFaxJobPerNumber : AConfigSettingBool
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            // Updated in v3.2022.9.26 #29671
            get
            {
                // When True, only one job per fax number can be InProgress at a time. Other jobs
                // for that number wait until it finishes.
                return "Value=Boolean, Default=[FALSE] - When True, the Document Distribution Engine will only set a fax job to InProgess status when no other fax job is already InProgess for that fax number. When False, multiple jobs may be queued for the same number concurrently. Added in v3.2022.9.26 #29671";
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
            // Updated in v3.2022.9.26 #29671
            get
            {
                // False allows concurrent jobs to the same fax number.
                return false;
            }
        }
    }
}
