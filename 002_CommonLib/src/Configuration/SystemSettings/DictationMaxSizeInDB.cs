/*
 * Sets, in GB, how much dictation may be kept in the database before the archive process starts
 * moving audio files out at its next run.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class DictationMaxSizeInDB : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=GB as Integer, Default=[2147483647] - Maximum size in GB the system will persist dictation directly in the database. When this value is " +
                       "exceeded the dictation archive process will begin (at its next run time interval) to move audio files to the archive.";
            }
        }

        /// <summary>
        /// int.MaxValue is 2147483647, the largest int, so by default the limit sits at the very
        /// top of the integer range.
        /// </summary>
        public override int DefaultValue
        {
            get { return int.MaxValue; }
        }
    }
}
