/*
 * A boolean setting, true by default, that per its description warns a radiologist who is nearing
 * the Peer Review compliance threshold.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PeerReviewWarnWhenApproachingNoncompliance : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[True] - When True, a radiologist will be warned when they are approaching the compliance threshold.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                return true;
            }
        }
    }
}
