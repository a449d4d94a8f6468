/*
 * Gives the wake time of the dictation archive process as a time of day; the default TimeSpan of
 * zero hours, minutes and seconds is midnight.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
    public class DictationArchiveStartTime : AConfigSettingTime
    {
        public override string Description
        {
            get { return "Value=Time [24 hour hh:mi format], Default=Blank - Wake time for the dictation archive process."; }
        }

        public override TimeSpan DefaultValue
        {
            get { return new TimeSpan(0, 0, 0); }
        }
    }
}
