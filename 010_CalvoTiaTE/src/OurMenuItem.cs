/*
 * Extends the classic WinForms MenuItem with an integer command identifier field.
 */
using System.Windows.Forms;

namespace CalvoTia.TE
{
    class OurMenuItem : MenuItem
    {
        internal int CmdId;
    }
}
