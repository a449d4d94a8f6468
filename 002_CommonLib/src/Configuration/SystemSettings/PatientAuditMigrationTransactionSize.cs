/*
 * An integer setting for how many patient audit rows the background job moves in each batch after
 * a patient merge; with the default of 50, moving 500 rows takes 10 batches.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PatientAuditMigrationTransactionSize : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[50] - Number of patient audit rows to be moved at a time by the scheduled background job when a patient merge is performed.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 50;
            }
        }
    }
}
