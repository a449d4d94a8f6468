using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    #region Wedge Unescape and Decode XML
    /// <summary>
    /// Boolean to indicate whether the processor or the mirth channel does the unescape.
    /// </summary>
    public class WedgeUnescapesContainer : AConfigSettingBool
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
                // When True, Wedge un-escapes the StudyContainer node itself. When False, the
                // Mirth channel does it, so exactly one side must do the un-escaping.
                return "Value=Boolean, Default=[False] - When True, Wedge un-escapes the StudyContainer XML node or lets Mirth do it as done in B40 and prior.";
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

    #region Wedge Message Queuing

    /// <summary>
    /// Boolean to enqueue an action or each individual sub action separately.  Some consumers only need to see the container identifier, others need to see each individual action.
    /// </summary>
    public class WedgeGroupsContainer : AConfigSettingBool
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
                // When True, one queue item refers to the container. When False, each sub-action
                // is queued individually.
                return "Value=Boolean, Default=[False] - When True, an item posted to the queue will refer to the related action data item. When False, each action will be posted individually.";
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
    /// Setting to control the number of messages to pre-lookup before sending up to the RIS server.
    /// HS-44
    /// </summary>
    public class WedgeLookupResolutionCacheCount : AConfigSettingInt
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
                // This is the number of messages resolved and cached ahead of sending. 0 disables
                // the caching threads entirely, not just the cache.
                return "Value=Integer, Set to [0] to disable, Default=[25] - Number of messages to pre-resolve and cache. A value of 0 disables the caching threads entirely.";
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
                // Up to 25 messages are pre-resolved ahead of sending.
                return 25;
            }
        }
    }

    #endregion
}
