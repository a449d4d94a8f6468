/*
 * A boolean setting, false by default, that decides whether ad hoc peer reviews outside a
 * radiologist's Modality Type or Site Group configuration in RadPeerReviewAssignment still count
 * toward that radiologist's statistics.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CountUnconfiguredPeerReviews : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "(value = bool) When True, radiologists will receive statistical credit for ad hoc peer reviews that do not match their configuration settings for Modality Type and/or Site Group in the RadPeerReviewAssignment table.";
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
