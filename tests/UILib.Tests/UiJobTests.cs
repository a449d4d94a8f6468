using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using RadControlsWinFormsApp1.Managers;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using UILib.Components;
using UILib.Controls;
using UILib.Helpers;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// A monitored screen type (MemoryHealthMonitor watches controls of this name).
    /// </summary>
    public class InsuranceControl : Control
    {
    }

    /// <summary>
    /// Worklist grids, lookup autocomplete, theming, dialogs and the memory monitor.
    /// </summary>
    [Collection("RisServer")]
    public class UiJobTests
    {
        private readonly RisServerFixture mServer;

        public UiJobTests(RisServerFixture aServer)
        {
            mServer = aServer;
        }

        /// <summary>
        /// Clicks the button with the given text on the first dialog with the caption, once it
        /// is open; the timer runs in the dialog's own message loop.
        /// </summary>
        private static System.Windows.Forms.Timer ClickWhenShown(string aCaption, string aButtonText)
        {
            // Every 50 ms the timer looks for the dialog, and it keeps looking until a matching
            // button appears.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only a visible form with the exact caption counts, so a hidden or half-built
                // form with the same text is passed over.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == aCaption && f.Visible);
                Button button = dialog == null ? null : AllControls(dialog).OfType<Button>().FirstOrDefault(b => b.Text == aButtonText);
                if (button != null)
                {
                    // The timer stops before the click, so a later tick cannot click again while
                    // the click is still being handled.
                    timer.Stop();
                    button.PerformClick();
                }
            };
            timer.Start();
            // The timer is returned so that the caller's using block disposes it even if the
            // dialog never shows.
            return timer;
        }

        private static IEnumerable<Control> AllControls(Control aParent)
        {
            // Depth-first walk that yields each control before its children, so buttons inside
            // panels are found too.
            foreach (Control c in aParent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c))
                {
                    yield return d;
                }
            }
        }

        [Fact]
        public void WorklistGridNamesItsColumnsAndPutsTheSelectionColumnFirst()
        {
            var table = new DataTable();
            table.Columns.Add("patient_name");
            table.Columns.Add("study_date");
            table.Columns.Add("active_flag");
            table.Rows.Add("Doe, Jane", "2024-03-05", "Y");
            table.Rows.Add("Roe, Rick", "2024-03-06", "Y");
            using (var grid = new RGridView())
            {
                grid.DataSource = table;

                RadGridHelper.UpdateHeaderText(grid, new Dictionary<string, string> { { "study_date", "Date" } });
                // The checkbox column is added after the headers are set, and it must still end up
                // first in the column order checked below.
                RadGridHelper.AddCheckboxColumn(grid, "selected");

                Assert.Equal("Date", grid.Columns["study_date"].HeaderText);
                // Other headers are title-cased from the field name; the active flag moves last.
                Assert.Equal("Patient Name", grid.Columns["patient_name"].HeaderText);
                // Expected order: selected, patient_name, study_date, active_flag.
                Assert.Equal(new[] { "selected", "patient_name", "study_date", "active_flag" }, grid.Columns.Select(c => c.Name).ToArray());
            }
        }

        [Fact]
        public void LookupGridListsTheLatestSavedRowFirst()
        {
            var table = new DataTable();
            table.Columns.Add("code");
            // The column is typed DateTimeOffset, so the sort compares instants rather than text.
            table.Columns.Add("last_updated", typeof(DateTimeOffset));
            table.Rows.Add("OLD", new DateTimeOffset(2024, 1, 5, 9, 0, 0, TimeSpan.Zero));
            table.Rows.Add("NEW", new DateTimeOffset(2024, 3, 5, 9, 0, 0, TimeSpan.Zero));
            table.Rows.Add("MID", new DateTimeOffset(2024, 2, 5, 9, 0, 0, TimeSpan.Zero));
            // AcceptChanges leaves the rows unchanged, so only the sort decides their order and
            // not their row state.
            table.AcceptChanges();
            using (var grid = new RGridView { EnableCustomSorting = true })
            {
                grid.DataSource = table.DefaultView;

                // The styling handler is called directly with the grid as sender, as if styling
                // had just finished.
                RadControlsWinFormsApp1.Managers.Styles.BaseStyle.GrdApplySortAfterStyling(grid, EventArgs.Empty);

                // Newest first: March (NEW), February (MID), January (OLD), even though the rows
                // were added as OLD, NEW, MID.
                Assert.Equal(new[] { "NEW", "MID", "OLD" }, grid.ChildRows.Select(r => (string)((DataRowView)r.DataBoundItem)["code"]).ToArray());
            }
        }

        [Fact]
        public void LookupAutocompleteOffersTheActiveDescriptions()
        {
            using (var box = new RadTextBox())
            {
                // Reads the fixture's l_chair rows: chairs 501 and 502 are active and chair 503 is
                // inactive.
                var lookup = AutoCompleteHelper.SetSource(box, "Chair", "l_chair", null);

                Assert.Equal(AutoCompleteSource.CustomSource, box.AutoCompleteSource);
                Assert.Contains("Reading room 1", box.AutoCompleteCustomSource.Cast<string>());
                Assert.DoesNotContain("Old reading room", box.AutoCompleteCustomSource.Cast<string>());
                // The first lookup entry has a blank key.
                Assert.Equal("", ((LookupEntry)lookup[0]).Key);
                // A second box with the same data set and table gets the very same collection
                // object.
                Assert.Same(lookup, AutoCompleteHelper.SetSource(new RadTextBox(), "Chair", "l_chair", null));
            }
        }

        [Fact]
        public void ThemeFallsBackToNormalAndStylesInterceptedControls()
        {
            // The config passed in is freshly constructed, and the style manager must fall back to
            // the normal mode and the ThemeNormal theme.
            StyleManager.LoadStyleFile(new WCFClient.ServiceReference.UserConfig().l_user_config, 0);
            Assert.Equal(StyleManager.NORMAL, StyleManager.GetInstance().mColorMode);
            Assert.Equal("ThemeNormal", ThemeResolutionService.ApplicationThemeName);

            using (var form = new Form())
            {
                var list = new CheckedListBox();
                form.Controls.Add(list);
                // The intercept handler is called directly, so the test does not depend on how
                // controls get hooked.
                StyleManager.GetInstance().ControlIntercept_ControlIntercepted(null, list, new System.ComponentModel.Container(), false);
                Assert.Equal(StyleManager.GetInstance().RadListControlBackColor, list.BackColor);
                Assert.Equal(BorderStyle.FixedSingle, list.BorderStyle);
            }
            // Checks the two ends of the range: black must count as dark and white must not.
            Assert.True(StyleManager.IsPerceivedColorDark(System.Drawing.Color.Black));
            Assert.False(StyleManager.IsPerceivedColorDark(System.Drawing.Color.White));
        }

        [Fact]
        public void MessageBoxReturnsTheAnswerOfTheRenamedButton()
        {
            // The box's No button is relabelled, and clicking it must still return
            // DialogResult.No.
            var texts = new System.Collections.Hashtable { { "No", "Keep editing" } };
            using (ClickWhenShown("Unsaved changes", "Keep editing"))
            {
                var answer = RadMessageBoxHelper.ShowMessageBox("Discard your changes?", "Unsaved changes", MessageBoxButtons.YesNo, texts);
                Assert.Equal(DialogResult.No, answer);
            }
        }

        [Fact]
        public void DisposedScreensStillInMemoryAreReportedToTheServerTrace()
        {
            // The list keeps both disposed controls reachable, so their weak references stay alive
            // for the check.
            var leaked = new List<InsuranceControl> { new InsuranceControl(), new InsuranceControl() };
            var refs = new ConcurrentQueue<WeakReference>();
            foreach (var c in leaked)
            {
                c.Dispose();
                refs.Enqueue(new WeakReference(c));
            }
            // The monitor runs in a signed-in program whose connection to the server is open.
            WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Chair>(true);
            // The check the monitor runs a minute after its forced collections; in a debug run it
            // also shows a message box, answered here.
            MethodInfo warn = typeof(MemoryHealthMonitor).GetMethod("WarnIfLeaking", BindingFlags.NonPublic | BindingFlags.Static);
            // The timer answers the debug-only message box and otherwise stays idle until its
            // using block disposes it.
            using (ClickWhenShown(Application.ProductName, "Ok"))
            {
                // Invoke blocks until the check returns, which includes any message box the timer
                // answers.
                warn.Invoke(null, new object[] { refs });
            }

            DataRow trace = null;
            // The trace may reach the server later, so the test polls up to 100 times at 50 ms,
            // about 5 seconds.
            for (int i = 0; i < 100 && trace == null; i++)
            {
                trace = mServer.Rows("TraceData", "c_trace").FirstOrDefault(r => Equals(r["description"], "MemoryLeak Detected") && Equals(r["notes"], "InsuranceControl"));
                Thread.Sleep(50);
            }
            Assert.NotNull(trace);
            // "2" matches the two disposed controls still held in memory.
            Assert.Equal("2", trace["meta_data"]);
            // Keeps the list reachable up to this point, so no collection can clear the weak
            // references before the check.
            GC.KeepAlive(leaked);
        }
    }
}
