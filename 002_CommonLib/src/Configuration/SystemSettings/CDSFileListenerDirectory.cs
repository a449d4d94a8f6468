/*
 * Defines a string setting for the folder the file listener watches; the description and default
 * getters return constants.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class CDSFileListenerDirectory : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[c:\\InboundReportingFiles\\] - Folder path the File Listener will monitor for incoming requests sent from PACS.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // This is a verbatim literal, so each backslash is kept as written. It gives the
                // same text as the escaped path in Description, including the trailing separator.
                return @"c:\InboundReportingFiles\";
            }
        }
    }
}
