/*
 * A boolean setting, true by default, that per its description injects Peer Review cases into the
 * reading workflow.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PeerReviewInjectCasesInReadingWorkflow : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[True] - When True, Peer Review cases will be injected into the reading workflow.";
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
