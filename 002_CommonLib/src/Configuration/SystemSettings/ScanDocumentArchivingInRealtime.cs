/*
 * Writes scan document pages straight to the current archive location instead of the database,
 * when true; the boolean defaults to false, so pages go to the database.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ScanDocumentArchivingInRealtime : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[FALSE] - When [True], real-time archiving of scan documents is enabled and scan document pages are written " +
                        "directly to the current archive location instead of to the database. Updated in v2018.5.3 #26710";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
