/*
 * Exercises UILib controls on WinForms forms: BindingHelper linking controls to DataRow, DataView
 * and CurrencyManager sources, the DtPicker, ExtendedErrorProvider's required-field check,
 * LogTextBox and ShortCutManager. The constructor runs before every test and sets up the shared
 * state these controls read: an empty system-config table, the en-US culture on the current
 * thread, and the date and time format lists built from that culture. PatientRow supplies a typed
 * patient row already added to its table. AllControls walks a control tree to reach inner parts
 * such as the log box's input area. The class belongs to the RisServer collection, so xUnit does
 * not run it in parallel with other classes in that collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CommonLib.Configuration;
using Localization;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using UILib.Components;
using UILib.Controls;
using UILib.Helpers;
using UILib.Managers;
using WCFClient.ServiceReference;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// UILib's controls on a form: data binding, the input controls, validation, the log box and
    /// keyboard shortcuts.
    /// </summary>
    [Collection("RisServer")]
    public class ControlTests
    {
        public ControlTests()
        {
            // The date controls read the system settings; an empty table gives every default.
            var systemConfig = new DataTable();
            systemConfig.Columns.Add("system_config_code");
            systemConfig.Columns.Add("value");
            // The columns system_config_code and value give the table the shape Config reads, but
            // it holds no rows.
            Config.Initialize(systemConfig);
            // The parse patterns follow the culture, as on a US desktop.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            // The format lists are built from the culture just set, so the culture must be set
            // first.
            CommonLib.DTHelper.FillDateAndTimeFormatLists(System.Threading.Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// The row is added to its table before it is returned, so tests that bind to the table or
        /// read Rows[0] find it.
        /// </summary>
        private static Patient.c_patientRow PatientRow()
        {
            var patient = new Patient();
            var p = patient.c_patient.Newc_patientRow();
            p["patient_key"] = 1;
            p["first_name"] = "Jane";
            p["death_flag"] = "Y";
            p["gender_code"] = "F";
            p["birth_date"] = new DateTime(1980, 2, 15);
            patient.c_patient.Rows.Add(p);
            return p;
        }

        [Fact]
        public void BoundControlsShowTheRowAndWriteChangesBack()
        {
            var row = PatientRow();
            using (var form = new Form())
            {
                var name = new TTextbox();
                var deceased = new RadCheckBox();
                var birth = new DtPicker();
                var gender = new RDropDownBox();
                form.Controls.AddRange(new Control[] { name, deceased, birth, gender });
                form.Show();
                var binder = new BindingHelper(row, form);
                binder.Add(name, row.Table.Columns["first_name"]);
                // The Y/N flag binds to a check box: Y shows as checked, and unchecking writes N
                // back.
                binder.Add(deceased, row.Table.Columns["death_flag"]);
                binder.Add(birth, row.Table.Columns["birth_date"]);
                // The dictionary maps stored codes to the text shown: F shows as Female, and
                // selecting the value M writes M back to the row.
                binder.Add(gender, row.Table.Columns["gender_code"], new Dictionary<string, string> { { "F", "Female" }, { "M", "Male" } });

                Assert.Equal("Jane", name.Text);
                Assert.True(deceased.Checked);
                Assert.Equal(new DateTime(1980, 2, 15), birth.Value);
                Assert.Equal("Female", gender.Text);

                deceased.Checked = false;
                gender.SelectedValue = "M";
                // The writes reach the row as soon as the controls change, with no explicit
                // end-edit call.
                Assert.Equal("N", row["death_flag"]);
                Assert.Equal("M", row["gender_code"]);
            }
        }

        [Fact]
        public void DatePickerAcceptsDatesAndRejectsOtherText()
        {
            using (var picker = new DtPicker())
            {
                picker.Value = new DateTime(2024, 3, 5);
                Assert.True(picker.IsValid());
                Assert.Equal(new DateTime(2024, 3, 5), picker.GetDateTime());

                // Text that is not a date makes the picker invalid and clears its value to DBNull
                // rather than keeping the last date.
                picker.Text = "not a date";
                Assert.False(picker.IsValid());
                Assert.Equal(DBNull.Value, picker.Value);
            }
        }

        [Fact]
        public void DatePickerTextIsTheShownDate()
        {
            using (var picker = new DtPicker())
            {
                picker.Value = new DateTime(2024, 3, 5);

                // The expected text comes from DTHelper.DateToString, so the shown date follows
                // that helper's formatting.
                Assert.Equal(CommonLib.DTHelper.DateToString(new DateTime(2024, 3, 5)), picker.Text);
            }
        }

        [Fact]
        public void RequiredFieldShowsAnErrorUntilFilledIn()
        {
            using (var form = new Form())
            {
                var provider = new ExtendedErrorProvider(form);
                // The Required tag is what marks the box for the required-field check.
                var box = new TTextbox { Tag = "Required" };
                form.Controls.Add(box);
                form.Show();

                provider.Validate(box);
                Assert.Equal(Lang.isrequired, provider.GetError(box));
                Assert.False(provider.IsControlValid(box));

                box.Text = "filled";
                provider.Validate(box);
                // Once the box is filled in, the error becomes an empty string and the control
                // counts as valid.
                Assert.Equal("", provider.GetError(box));
                Assert.True(provider.IsControlValid(box));
            }
        }

        [Fact]
        public void RequiredFieldBoundToATableShowsItsError()
        {
            var table = PatientRow().Table;
            // A DBNull in the bound column leaves the box empty, and the assertion below shows
            // that this counts as missing.
            table.Rows[0]["first_name"] = DBNull.Value;
            using (var form = new Form())
            {
                var provider = new ExtendedErrorProvider(form);
                var box = new TTextbox { Tag = "Required" };
                form.Controls.Add(box);
                box.DataBindings.Add("Text", table, "first_name");
                form.Show();

                provider.Validate(box);
                Assert.Equal(Lang.isrequired, provider.GetError(box));
            }
        }

        [Fact]
        public void LogBoxPutsTheNewEntryAboveTheHistory()
        {
            using (var form = new Form())
            {
                var log = new LogTextBox();
                form.Controls.Add(log);
                form.Show();
                // Log mode is switched on before Text is set, so the text is taken as the history.
                log.IsLogControlMode = true;
                log.Text = "old entry";
                Assert.Equal("old entry", log.Text);

                // The user types after the stamp that the box wrote into its input area.
                var input = AllControls(log).OfType<RichTextBox>().First(r => r.Text.StartsWith(log.ProtectedText) && r.Text.Length > 0);
                Assert.EndsWith(" - ", log.ProtectedText);
                input.AppendText("called patient");

                // With stamp S, the log text becomes S followed by "called patient", then a line
                // break, then "old entry", so the new entry comes first.
                Assert.Equal(log.ProtectedText + "called patient" + Environment.NewLine + "old entry", log.Text);
            }
        }

        [Fact]
        public void RegisteredShortcutKeyRaisesTheManagersEvent()
        {
            var manager = new ShortCutManager();
            var pressed = new List<RadShortcut>();
            manager.ShortCutTriggered += e => pressed.Add(e.Shortcut);
            var shortcut = new RadShortcut(Keys.None, Keys.F9);
            manager.AddShortcut(shortcut);
            // OnShortcutsChanged is called after each change to pass the current set to
            // RadShortcutManager, which is where key messages are matched.
            manager.OnShortcutsChanged();

            // 0x100 is the Windows WM_KEYDOWN message, here with the F9 key code in wParam.
            var message = Message.Create(IntPtr.Zero, 0x100, (IntPtr)(int)Keys.F9, IntPtr.Zero);
            // PreFilterMessage returns true when it consumes the key, and the manager's event then
            // fires with the registered shortcut.
            Assert.True(RadShortcutManager.Instance.PreFilterMessage(ref message));
            Assert.Equal(new[] { shortcut }, pressed.ToArray());

            manager.ClearShortcuts();
            manager.OnShortcutsChanged();
            // After the shortcuts are cleared and the change is announced again, F9 is no longer
            // consumed.
            Assert.False(RadShortcutManager.Instance.PreFilterMessage(ref message));
        }

        [Fact]
        public void WeightBindsOnAFormWithoutAnErrorProvider()
        {
            var visit = new Visit();
            var row = visit.c_visit.Newc_visitRow();
            row["visit_key"] = 1;
            // The weight is the decimal 150, which shows as "150".
            row["weight"] = 150m;
            visit.c_visit.Rows.Add(row);
            using (var form = new Form())
            {
                var weight = new RadTextBox();
                var viewWeight = new RadTextBox();
                var currentWeight = new RadTextBox();
                form.Controls.AddRange(new Control[] { weight, viewWeight, currentWeight });
                form.Show();

                new BindingHelper(row, form).Add(weight, "weight");
                new BindingHelper(visit.c_visit.DefaultView, form).Add(viewWeight, "weight");
                // The same column is bound through a DataRow, a DataView and a CurrencyManager
                // taken from the form's BindingContext, with no ExtendedErrorProvider on the form.
                new BindingHelper((CurrencyManager)form.BindingContext[visit.c_visit.DefaultView], form).Add(currentWeight, "weight");

                Assert.Equal("150", weight.Text);
                Assert.Equal("150", viewWeight.Text);
                Assert.Equal("150", currentWeight.Text);
            }
        }

        /// <summary>
        /// A screen that exposes its study the way the lookups look for it.
        /// </summary>
        public class StudyScreen : UserControl, CommonLib.Interfaces.IComponents
        {
            /// <summary>
            /// The lookups read StudyContainerFromDB; the other IComponents members are stubs that
            /// return null, true or 0.
            /// </summary>
            public StudyContainer StudyContainerFromDB { get; set; }
            public System.ComponentModel.IContainer Components { get { return null; } }
            public bool HasLoaded { get { return true; } }
            public int PromptForReferring(string aInitSearch, object aSourceBox) { return 0; }
            public void PromptForReferring(int aUserKey) { }
            public int UnknownReferringDisplayAndSearch(int aUserKey) { return 0; }
        }

        [Fact]
        public void AStudyWithoutAPatientHasNoPreviousReferrals()
        {
            var screen = new StudyScreen { StudyContainerFromDB = new StudyContainer() };

            // An empty StudyContainer has no patient, and the result is an empty string rather
            // than an error.
            Assert.Equal("", BindingHelper.MakeSureDSHasPrevPersonnel(screen, new Personnel()));
        }

        /// <summary>
        /// Yields controls depth first, each parent before its children, through every level of
        /// nesting.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control aParent)
        {
            foreach (Control c in aParent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c))
                {
                    yield return d;
                }
            }
        }
    }
}
