/*
 * Tests the worklist flag strip and its tooltips, both directly through FlagImageMap and through a
 * real grid on a shown form. The grid tests drive the mouse by invoking the protected
 * Control.OnMouseMove through reflection and catch the tooltip text from the static
 * GridFlagCellElement.FlagTooltipShown event, unhooking it in finally. Flag setup runs once per
 * process behind a static lock, with a rights handler that answers true. The alert test adds an
 * icon, a patient flag and a patient's flag note to the shared RisServer fixture, then pumps
 * messages until the tooltip arrives.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonLib.FlagValues;
using MainApp.WLFlags.FlageValues;
using MainApp.WLFlags.GridColumn;
using TheArtOfDev.HtmlRenderer.WinForms;
using UILib.Controls;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// Worklist flag icons and the tooltip under the mouse, as the flag column draws them.
    /// </summary>
    [Collection("RisServer")]
    public class FlagIconTests
    {
        /// <summary>
        /// Guards the one-time flag setup; since xUnit builds a new instance for each test, without
        /// the static flag the AuthRequest handler would be added and InitFlags run again every
        /// time.
        /// </summary>
        private static readonly object mInitLock = new object();
        private static bool mInitialized;
        private readonly RisServerFixture mServer;

        public FlagIconTests(RisServerFixture aServer)
        {
            mServer = aServer;
            lock (mInitLock)
            {
                if (!mInitialized)
                {
                    // The handler answers true for any right it is asked about.
                    FlagValuesBase.AuthRequest += aRight => true;
                    FlagValue.InitFlags();
                    mInitialized = true;
                }
            }
        }

        [Fact]
        public void EachFlagAddsOneIconToTheStrip()
        {
            Image strip = FlagImageMap.GetFlagsImage("sn");

            // Each of the two flag letters "s" and "n" takes a 14-pixel icon plus 2 pixels of
            // spacing: 2 * 16 = 32 wide and 14 high.
            Assert.Equal(2 * (14 + 2), strip.Width);
            Assert.Equal(14, strip.Height);
        }

        [Fact]
        public void TooltipNamesTheFlagUnderTheMouseWithItsKey()
        {
            // With 16 pixels per slot, x = 3 falls in the first slot (s), x = 20 in the second
            // (n), and x = 40 lies past the 32-pixel strip, giving an empty tooltip.
            Assert.Equal(FlagValue.GetLocalizedDisplayName(FlagValue.FlagExamStat) + " (s)", FlagImageMap.GetFlagToolTip(null, new Point(3, 5), "sn", 100));
            Assert.Equal(FlagValue.GetLocalizedDisplayName(FlagValue.FlagNotes) + " (n)", FlagImageMap.GetFlagToolTip(null, new Point(20, 5), "sn", 100));
            Assert.Equal("", FlagImageMap.GetFlagToolTip(null, new Point(40, 5), "sn", 100));
        }

        [Fact]
        public void HoveringAFlagCellInAGridShowsTheFlagUnderTheMouse()
        {
            var table = new DataTable();
            table.Columns.Add("Flags");
            table.Rows.Add("sn");
            string shown = null;
            // The handler keeps the text the tooltip holds for the grid's control; it is removed
            // in finally because the event is static and would otherwise keep firing into later
            // tests.
            Action<HtmlToolTip, Control, DataRow, Point> onShown = (tip, control, row, point) => shown = tip.GetToolTip(control);
            GridFlagCellElement.FlagTooltipShown += onShown;
            try
            {
                using (var form = new Form())
                using (var grid = new RGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false })
                {
                    grid.Columns.Add(new GridFlagColumn("Flags") { Width = 100 });
                    grid.DataSource = table;
                    form.Controls.Add(grid);
                    form.Show();
                    // The grid shows the flags' icons, not their letters.
                    DataGridView view = grid.Controls.OfType<DataGridView>().Single();
                    Assert.Equal("", view.Rows[0].Cells[0].FormattedValue);

                    Rectangle cell = view.GetCellDisplayRectangle(0, 0, false);
                    // x = cell.X + 20 lands in the second 16-pixel slot, the n flag, as in the
                    // direct tooltip test.
                    typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.None, 0, cell.X + 20, cell.Y + 5, 0) });
                }
            }
            finally
            {
                GridFlagCellElement.FlagTooltipShown -= onShown;
            }
            Assert.Equal(FlagValue.GetLocalizedDisplayName(FlagValue.FlagNotes) + " (n)", shown);
        }

        [Fact]
        public void HoveringAnAlertIconShowsThatAlertsText()
        {
            var icon = new MemoryStream();
            new Bitmap(16, 16).Save(icon, System.Drawing.Imaging.ImageFormat.Png);
            // The three rows form a chain: the config file holds a blank 16x16 PNG named tsta.png
            // under AlertIcon, the TSTA flag points to that file, and patient 9301 carries TSTA
            // with its note.
            mServer.AddRow("ConfigFile", "l_config_file", "name_space", "AlertIcon", "file_name", "tsta.png", "active_flag", "Y", "contents", icon.ToArray());
            mServer.AddRow("PatientFlag", "l_patient_flag", "patient_flag_code", "TSTA", "description", "Latex allergy", "active_flag", "Y", "flag_icon_filename", "tsta.png");
            mServer.AddRow("Patient", "c_patient_x_flag", "patient_key", 9301, "patient_flag_code", "TSTA", "note", "Use nitrile gloves", "last_updated_by_user_id", "uitester", "last_updated", DateTimeOffset.Now);
            WCFClient.DataStoreBase.GetLookupDataSet("PatientFlag", true);
            // The tooltip's date follows the system settings; an empty table gives the defaults.
            CommonLib.Configuration.Config.Initialize(new DataTable());
            var table = new DataTable();
            table.Columns.Add("alerts");
            table.Columns.Add("patient_key", typeof(int));
            table.Columns.Add("order_key", typeof(int));
            table.Rows.Add("TSTA", 9301, 0);
            string shown = null;
            Action<HtmlToolTip, Control, DataRow, Point> onShown = (tip, control, row, point) => shown = tip.GetToolTip(control);
            GridFlagCellElement.FlagTooltipShown += onShown;
            try
            {
                using (var form = new Form())
                using (var grid = new RGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false })
                {
                    grid.Columns.Add(new GridAlertColumn("alerts") { Width = 100 });
                    grid.DataSource = table;
                    form.Controls.Add(grid);
                    form.Show();
                    DataGridView view = grid.Controls.OfType<DataGridView>().Single();
                    Rectangle cell = view.GetCellDisplayRectangle(0, 0, false);
                    // x = cell.X + 5 lands on the first and only icon, TSTA.
                    typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.None, 0, cell.X + 5, cell.Y + 5, 0) });
                    // The text is fetched from the server in the background.
                    for (int i = 0; i < 100 && shown == null; i++)
                    {
                        // Pumps the message loop in 50 ms steps for at most 100 rounds, about five
                        // seconds, stopping as soon as the handler has captured text.
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                }
            }
            finally
            {
                GridFlagCellElement.FlagTooltipShown -= onShown;
            }
            // Both the flag's description and the patient's note must appear in the tooltip.
            Assert.Contains("Latex allergy", shown);
            Assert.Contains("Use nitrile gloves", shown);
        }
    }
}
