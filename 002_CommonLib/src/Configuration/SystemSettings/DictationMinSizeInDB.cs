/*
 * Sets, in GB, the size to which archiving reduces the dictation kept directly in the database
 * once archiving has begun.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class DictationMinSizeInDB : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=GB as Integer, Default=[2147483647] - When dictation archiving is initiated, this is the minimum size in GB that the system will reduce the " +
                       "amount of dictations that are persisted directly in the database.";
            }
        }

        /// <summary>
        /// Defaults to int.MaxValue, the same value as the DictationMaxSizeInDB default.
        /// </summary>
        public override int DefaultValue
        {
            get { return int.MaxValue; }
        }
    }
}
