/*
 * Defines a boolean setting for clearing the chair when the assigned radiologist changes under
 * Chair Workflow; it defaults to false, leaving the chair in place.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ClearChairOnAssignedRadChanged : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True and Chair Workflow is in use, the chair is cleared when Assigned Radiologist is changed.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
