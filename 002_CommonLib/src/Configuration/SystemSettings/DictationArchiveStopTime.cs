/*
 * Gives the stop time of the dictation archive process, defaulting to midnight. A stop earlier
 * than the start carries into the next day, so 22:00 to 02:00 covers four hours.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
    public class DictationArchiveStopTime : AConfigSettingTime
    {
        public override string Description
        {
            get { return "Value=Time [24 hour hh:mi format], Default=Blank - Stop time for the dictation archive process. When less than DictationArchiveStartTime, the archive process will continue through the next day until the time is reached."; }
        }

        public override TimeSpan DefaultValue
        {
            get { return new TimeSpan(0, 0, 0); }
        }
    }
}
