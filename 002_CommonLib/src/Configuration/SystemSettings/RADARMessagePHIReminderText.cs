using System;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=String, Default=[RADAR Quick Message is not a secure method of communication.  Patient health information (PHI) must not be included in this message. All messages sent using RADAR Quick Message must conform to established health privacy rules for unsecured communications.] - PHI warning string that will be displayed on RADAR Quick Message dialog screen.
    /// </summary>
    public class RADARMessagePHIReminderText : AConfigSettingString
    {
        /// <summary>
        /// Warning text shown on the RADAR Quick Message dialog. Because that channel is not
        /// secure, the text tells users to leave patient health information out of messages.
        /// </summary>
        public override string Description { get { return "Value=String, Default=[RADAR Quick Message is not a secure method of communication.  Patient health information (PHI) must not be included in this message. All messages sent using RADAR Quick Message must conform to established health privacy rules for unsecured communications.] - PHI warning string that will be displayed on RADAR Quick Message dialog screen."; } }
        /// <summary>
        /// Default text; the double space after the first sentence is part of the stored value.
        /// </summary>
        public override string DefaultValue { get { return "RADAR Quick Message is not a secure method of communication.  Patient health information (PHI) must not be included in this message. All messages sent using RADAR Quick Message must conform to established health privacy rules for unsecured communications."; } }
    }
}
