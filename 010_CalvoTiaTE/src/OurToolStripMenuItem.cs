/*
 * Extends the WinForms ToolStripMenuItem with an integer command identifier field.
 */
using System.Windows.Forms;

namespace CalvoTia.TE
{
    class OurToolStripMenuItem : ToolStripMenuItem
    {
        internal int CmdId;
    }
}
