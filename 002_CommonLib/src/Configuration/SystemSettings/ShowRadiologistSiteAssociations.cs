/*
 * A boolean setting, false by default. When it is true and the user is flagged as a radiologist,
 * the resource tab shows the active sites of that radiologist's practices and lets the Stem and
 * location character be edited.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ShowRadiologistSiteAssociations : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True and the user has the Radiologist flag set, the resource tab will show a simple grid listing all the active sites for the practice(s) the radiologist is assigned to and allow editing of the Stem + location character.";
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
