/*
 * A boolean setting, false by default, that limits the cases offered for ad hoc peer review. When
 * it is true, only cases that match the radiologist's Modality Type and Site Group in
 * RadPeerReviewAssignment are offered. When it is false, any case the radiologist did not help
 * report is offered.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class LimitAdHocPeerReviewCasesPerConfiguration : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - Determines if cases will be available for ad-hoc peer review based on the Radiologist's configuration settings in the RadPeerReviewAssignment table. When True, only cases that match their configuration settings for Modality Type and Site Group will be available for ad-hoc peer review. When False, cases for any Modality Type or Site are available, as long as they did not participate in creating the original report.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                return false;
            }
        }
    }
}
