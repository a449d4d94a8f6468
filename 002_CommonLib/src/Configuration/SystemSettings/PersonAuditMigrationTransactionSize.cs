/*
 * An integer setting for how many audit rows the background job moves in each batch after a person
 * merge; with the default of 50, moving 200 rows takes 4 batches.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PersonAuditMigrationTransactionSize : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[50] - Number of patient audit rows to be moved at a time by the scheduled background job when a person merge is performed.";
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
