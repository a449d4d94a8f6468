using System;
using System.Windows.Forms;
using PowerScribeIntegretion;

namespace PowerScribeHarness
{
    /// <summary>
    /// Opens the PowerScribe test harness over the desktop stand-in. Start, log in (any user name),
    /// then open accession ACC1001 or ACC1002 to see the report as text, rich text, RTF, HTML and CDA.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new PSTestHarness());
        }
    }
}
