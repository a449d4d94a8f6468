/*
 * Defines a string setting for the full executable path of the viewer used to open legacy
 * word-processor reports.
 */
using System;
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class WordViewerPath : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                // The two literals are joined at compile time into one constant description.
                return "Value=String, Default=Blank - Path to directory where Word Viewer is installed. Used for MS Word legacy reports, " +
                    "path must include EXE name. If left empty, RIS will try to open WordViewer.exe and assume it is available in the current system path.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty. The description says the viewer is then looked up by its
                // executable name on the system path, so a stored value must include the EXE name.
                return string.Empty;
            }
        }
    }
}
