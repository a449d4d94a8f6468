using System;
using System.Data;
using System.Windows.Forms;
using WCFClient;

namespace UILib.Controls
{
    /// <summary>
    /// Lets the user pick one of the autotexts kept for a log control (lookup data set "AutoText",
    /// table l_auto_text: log_control_code, description, text).
    /// </summary>
    public class AutotextDialog : Form
    {
        private readonly ListBox mList = new ListBox { Dock = DockStyle.Fill };

        public AutotextDialog(string aLogControlCode)
        {
            Text = "Autotext";
            StartPosition = FormStartPosition.CenterParent;
            Width = 400;
            Height = 300;
            DataTable wTable = DataStore.GetLookupDataSet("AutoText").Data.Tables["l_auto_text"];
            foreach (DataRow wRow in wTable.Select("log_control_code = '" + aLogControlCode.Replace("'", "''") + "'", "description"))
                mList.Items.Add(new AutoTextItem { Description = Convert.ToString(wRow["description"]), Text = Convert.ToString(wRow["text"]) });
            Button wOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            mList.DoubleClick += (s, e) => { if (mList.SelectedItem != null) { DialogResult = DialogResult.OK; } };
            Controls.Add(mList);
            Controls.Add(wOk);
            AcceptButton = wOk;
        }

        /// <summary>
        /// The text of the picked autotext, empty when none is picked.
        /// </summary>
        public string SelectedText
        {
            get { return (mList.SelectedItem as AutoTextItem)?.Text ?? ""; }
        }

        private class AutoTextItem
        {
            public string Description;
            public string Text;
            public override string ToString() { return Description; }
        }
    }
}
