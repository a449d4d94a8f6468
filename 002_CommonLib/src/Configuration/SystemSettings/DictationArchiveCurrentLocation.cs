/*
 * Holds a location code from the DictationArchiveLocation lookup table, naming where the dictation
 * archive process moves audio files; the empty default means no location is preset.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class DictationArchiveCurrentLocation : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value='Dictation Archive Location' as String [from DictationArchiveLocation lookup table], Default=Blank - Archive location where the dictation archive process will move audio files.";
            }
        }

        public override string DefaultValue
        {
            get { return ""; }
        }
    }
}
