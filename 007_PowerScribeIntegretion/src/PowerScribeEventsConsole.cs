/*
 * A window that shows a scrolling list of text lines: Add appends one line and scrolls it into
 * view, AddRange appends many at once, and the context menu's Clear empties the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace PowerScribeIntegretion
{
    public partial class PowerScribeEventsConsole : Form
    {
        public PowerScribeEventsConsole()
        {
            InitializeComponent();
        }

        public void AddRange(IEnumerable<string> aItems)
        {
            this.radListControl1.Items.AddRange(aItems);
        }

        public void Add(string aItem)
        {
            var ldi = new Telerik.WinControls.UI.RadListDataItem(aItem);
            this.radListControl1.Items.Add(ldi);
            // Keeps the latest line visible. AddRange does not scroll.
            this.radListControl1.ScrollToItem(ldi);
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.radListControl1.Items.Clear();
        }
    }
}
