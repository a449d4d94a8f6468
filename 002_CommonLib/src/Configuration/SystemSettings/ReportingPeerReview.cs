using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// A score of 2b
    /// </summary>
    public class PeerReviewScoreToStartSendingToQa : AConfigSettingString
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
                // The score is a string, not a number, because values such as "2b" carry a letter.
                return "Value=String, Default=[2b] - Score at which we will start to mark them as pending QA.";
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
                // This is the same "2b" threshold as PeerReviewScoreToStartRequiringNotes.
                // Changing one does not change the other.
                return "2b";
            }
        }
    }

    /// <summary>
    /// The default score at which we will start to require the user
	/// to enter a note
    /// </summary>
    public class PeerReviewScoreToStartRequiringNotes : AConfigSettingString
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
                // This threshold is separate from the QA threshold, even though both default to
                // "2b".
                return "Value=String, Default=[2b] - Score at which we will start to require they enter notes.";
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
                // Keep this value in step with PeerReviewScoreToStartSendingToQa if both rules
                // should trigger at the same score.
                return "2b";
            }
        }
    }

    /// <summary>
    /// Sets the default Peer Review skip reason code.
    /// </summary>
    public class PeerReviewDefaultSkipReasonCode : AConfigSettingString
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
                // Updated in v2018.5.4 #27476
                return "Value='Skip Peer Review Reason Code' as String [from SkipPeerReviewReason lookup table], Default=[hard coded as 10 minutes] - Skip reason code to identify the snooze time when skipping a Peer Review. If empty or not found, the default is 10 min.";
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
                // The empty default means the 10-minute fallback snooze applies.
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Defaulted to True, this setting is for controlling whether or not a study that was read by a now inactive radiologist can be peer reviewed.
    /// </summary>
    public class AllowPeerReviewOnInactiveRads : AConfigSettingBool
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
                // True allows peer review of studies read by radiologists who are no longer
                // active.
                return "Value=Boolean, Default=[True] - When True, cases read by a now inactive radiologist can be peer reviewed.";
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
    /// Defaulted to True, this setting is to determine whether a user should be issued a warning when behind on Peer Review. #12125
    /// </summary>
    public class PeerReviewWarnOnNonCompliance : AConfigSettingBool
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
                // The warning appears when a radiologist who is behind target opens a report to
                // dictate.
                return "Value=Boolean, Default=[True] - When True, a warning is displayed if a Radiologist is behind target when opening a report to dictate.";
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
