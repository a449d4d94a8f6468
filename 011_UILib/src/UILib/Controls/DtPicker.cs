/*
 * Provides a Telerik-based date picker control: a text box holding a typed date, with docked
 * buttons for a popup calendar and "now", and a check box marking a bound date as approximate.
 * Typed text is cleaned up and parsed through DTHelper and SearchStringHelper each time Value is
 * read, and the cleaned text is written back into the box. Setting Value formats a date into the
 * box and keeps the calendar popup in step, and SyncValue mutes the calendar's ValueChanged while
 * doing so. When the control is bound to a DataRow, a column named after the bound field plus
 * "_exact_flag" holds "Y" or "N", and it drives the approximate check box and the matching context
 * menu entry. Leaving the box, pressing Enter or picking a calendar date all go through the
 * lost-focus path, which raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonLib;
using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;
using UILib.Forms;
using UILib.Helpers;
using UILib.Properties;
using Lang = Localization.Lang;

namespace UILib.Controls
{
	// Summary:
	//     Represents a Windows date/time picker.
	[DefaultEvent("TextChanged")]
	public class DtPicker : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Owns the RadContextMenu attached to the hosted TextBox; the constructor and
		/// cms_DropDownOpening both look the menu up through this manager, and Dispose releases it.
		/// </summary>
		private RadContextMenuManager mContextManager = new RadContextMenuManager();
		private bool mMultiSelect;

		private DockLayoutPanel mDockLayoutPanel = new DockLayoutPanel();

		private string mCustomFormat = "";
		private Font mFontChecked;

		private Font mFontUnCheckd;
		private bool mReadOnly;
		/// <summary>
		/// Re-entrancy guard for txtRadTextBox1_LostFocus. That path is reached from focus loss,
		/// Enter, the calendar and Load, so nested calls must return early.
		/// </summary>
		private bool blnInLostFocus;
		/// <summary>
		/// End of the range chosen in the calendar when multi-select is on. It is read back from
		/// the calendar on every value change and seeds DateValueEnd when the calendar is created.
		/// </summary>
		private DateTime selectedEndDate;
		private const int WM_LBUTTONDOWN = 0x201;
		public const int WM_LBUTTONUP = 0x202;

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr PostMessage(IntPtr hWnd, uint uMsg, int wParam, int lParam);

		public event EventHandler TextChanged;
		public event EventHandler EnterPressed;
		/// <summary>
		/// Borderless popup form that hosts the calendar. A new one is built on every calendar
		/// button click, and it is set back to null once it closes.
		/// </summary>
		private PopupDialogBase wSchedulingInfo;

		/// <summary>
		/// Calendar created lazily by InitDtPicker and reused across popups. It is moved into each
		/// popup form and removed again before that form is disposed.
		/// </summary>
		private DateTimeCalendar dtpCalendarPopup;

		private void InitializeLocalization()
		{
			txtRadTextBox1.Text = "radTextBox1";

			chkApprox.Text = "≈";
			btnNow.Text = Lang.Now;
		}

		// Summary:
		//     Occurs when the drop-down calendar of the DtPicker control is closed.
		public event EventHandler CloseUp;

		private bool mPastDate;
		/// <summary>
		/// Set only by DtPicker_Load. Until then, assigning an empty value or DBNull to Value
		/// leaves the text box untouched.
		/// </summary>
		private bool mLoaded;
		/// <summary>
		/// Copied into the calendar only when MultiSelect is true at the moment the calendar is
		/// first created.
		/// </summary>
		private int maxSelectableDays = 1;

		public int MaxSelectableDays
		{
			get { return maxSelectableDays; }
			set
			{
				// Zero and negative values are ignored, so the limit is always at least 1.
				if (value > 0)
				{
					maxSelectableDays = value;
				}
			}
		}

		public bool MultiSelect
		{
			get { return mMultiSelect; }
			set { mMultiSelect = value; }
		}

		/// <summary>
		/// Labels shared by all instances. The approximate menu item is named wApprox, and
		/// cms_DropDownOpening looks it up by either label and swaps its text between them.
		/// </summary>
		private static string wExact = Lang.ExactDate;
		private static string wApprox = Lang.ApproximateDate;

		public bool ShowTextBox
		{
			set
			{
				// Only false has an effect, shrinking the control to 0x0. Assigning true does not
				// restore the size.
				if (!value)
				{
					Size = new Size(0, 0);
				}
			}
		}

		public DtPicker()
		{
			InitializeComponent();
			InitializeLocalization();

			BuildSearchBox();
			// Clears the designer placeholder so that NullText, the date-format prompt, shows
			// instead.
			txtRadTextBox1.Text = "";

			if (!DesignerMode.IsDesignerMode)
			{
				txtRadTextBox1.NullText = DTHelper.GetDTFormat();
			}
			// Raises the width limit set in InitializeComponent while keeping the 22-pixel height.
			MaximumSize = new Size(1000, 22);
			txtRadTextBox1.Size = new Size(Size.Width - 2, txtRadTextBox1.Height);
			this.txtRadTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radTextBox1_KeyDown);
			this.txtRadTextBox1.TextChanged += new System.EventHandler(this.radTextBox1_TextChanged);
			this.txtRadTextBox1.LostFocus += new System.EventHandler(this.txtRadTextBox1_LostFocus);
			txtRadTextBox1.TabStop = true;
			this.txtRadTextBox1.TextChanged += new System.EventHandler(this.txtRadTextBox1_TextChanged);

			this.txtRadTextBox1.FontChanged += DtPicker_FontChanged;
			this.FontChanged += DtPicker_FontChanged;
			this.RightToLeftChanged += DtPicker_RightToLeftChanged;

			// Replaces the hosted TextBox's native edit menu with an empty, hidden strip so that
			// only this RadContextMenu appears. The items added below are later addressed by fixed
			// index in cms_DropDownOpening, so their order matters.
			mContextManager.SetRadContextMenu((TextBox)txtRadTextBox1.TextBoxElement.TextBoxItem.HostedControl, new RadContextMenu());
			RadContextMenu cms = mContextManager.GetRadContextMenu((TextBox)txtRadTextBox1.TextBoxElement.TextBoxItem.HostedControl);
			((TextBox)txtRadTextBox1.TextBoxElement.TextBoxItem.HostedControl).ContextMenuStrip = new ContextMenuStrip();

			((TextBox)txtRadTextBox1.TextBoxElement.TextBoxItem.HostedControl).ContextMenuStrip.Visible = false;

			RadMenuItem item;
			// The item's Name stays wApprox even after cms_DropDownOpening changes its Text, which
			// is what lets it be found again by name. The separator after it sits at index 1 until
			// Back and Forward are inserted there.
			item = new RadMenuItem(wApprox) { Name = wApprox };
			cms.Items.Add(item);
			cms.Items.Add(new RadMenuSeparatorItem());
			item.Click += btn_Click;

			cms.Items.Add(new RadMenuItem(Lang.Today));
			cms.Items[cms.Items.Count - 1].Click += Today;
			cms.Items.Add(new RadMenuItem(Lang.SwapMmDd));
			cms.Items[cms.Items.Count - 1].Click += SwapMMDD;
			cms.Items.Add(new RadMenuItem(Lang.DropYear));
			cms.Items[cms.Items.Count - 1].Click += DropYear;

			cms.Items.Add(new RadMenuSeparatorItem());
			cms.Items.Add(new RadMenuItem(Lang.Cut));
			cms.Items[cms.Items.Count - 1].Click += Cut;
			cms.Items.Add(new RadMenuItem(Lang.Copy));
			cms.Items[cms.Items.Count - 1].Click += Copy;
			cms.Items.Add(new RadMenuItem(Lang.Paste));
			cms.Items[cms.Items.Count - 1].Click += Paste;

			cms.DropDownOpening += cms_DropDownOpening;

			// Adding or removing a binding re-checks whether the bound row carries an
			// "_exact_flag" column.
			this.DataBindings.CollectionChanged += new CollectionChangeEventHandler(DataBindings_CollectionChanged);
		}

		/// <summary>
		/// Fills a Back or Forward item with the counts 1 to 6, and gives each count a Day, Week,
		/// Month and Year child. Counts above 1 get an "s" appended, for example "3 Days".
		/// duration_Click relies on this three-level shape.
		/// </summary>
		void AddChildMoveMenus(RadMenuItem move)
		{
			for (int i = 1; i < 7; i++)
			{
				RadMenuItem number = new RadMenuItem( i.ToString(), null);
				move.Items.Add(number);

				string plural = "";
				if (i > 1)
				{
					plural = "s";
				}

				RadMenuItem interval = null;
				interval = new RadMenuItem(Lang.Day + plural, null);
				number.Items.Add(interval);
				interval.Click += duration_Click;

				interval = new RadMenuItem(Lang.Week + plural, null);
				number.Items.Add(interval);
				interval.Click += duration_Click;

				interval = new RadMenuItem(Lang.Month + plural, null);
				number.Items.Add(interval);
				interval.Click += duration_Click;

				interval = new RadMenuItem(Lang.Year + plural, null);
				number.Items.Add(interval);
				interval.Click += duration_Click;
			}
		}

		/// <summary>
		/// Shifts the date by the chosen amount. An unparseable text is first replaced by today.
		/// The unit comes from the first letter of the clicked item and the count from its parent.
		/// Weeks become days, so "2 Weeks" becomes 14 days, and the grandparent's text starting
		/// with "BACK" negates the count, giving Back &gt; 2 &gt; Weeks = AddDays(-14).
		/// </summary>
		void duration_Click(object sender, EventArgs e)
		{
			if (!IsValid())
			{
				Value = DateTime.Today;
			}
			RadMenuItem item = (RadMenuItem)sender;
			string value = item.Text.Substring(0, 1);

			RadMenuItem spinbox = GetParentItem(item);
			string number = spinbox.Text;
			if (value.ToUpper() == "W")
			{
				// Treating weeks as days
				value = "D";
				number = ((int.Parse(number) * 7)).ToString();
			}
			if (GetParentItem(GetParentItem(item)).Text.ToUpper().StartsWith("BACK"))
			{
				number = "-" + number;
			}

			if (value.ToUpper() == "Y")
			{
				// Reading Value parses the current text again, and assigning the result reformats
				// the box.
				Value = ((DateTime)Value).AddYears(int.Parse(number));
			}
			else if (value.ToUpper() == "M")
			{
				Value = ((DateTime)Value).AddMonths(int.Parse(number));
			}
			else if (value.ToUpper() == "D")
			{
				Value = ((DateTime)Value).AddDays(int.Parse(number));
			}
		}

		/// <summary>
		/// Reads the item's parent menu item by reflection through a property named ParentItem,
		/// including non-public ones. It returns null if that parent is not a RadMenuItem.
		/// </summary>
		RadMenuItem GetParentItem(RadMenuItem mi)
		{
			PropertyInfo p = mi.GetType().GetProperty("ParentItem",
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			RadMenuItem parent = p.GetValue(mi) as RadMenuItem;
			return parent;
		}

		private void DataBindings_CollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			UpdateExactDate();
		}

		/// <summary>
		/// Removes the text item from its element and re-hosts it, together with the calendar
		/// button, the now button and the check box, in a DockLayoutPanel, so the buttons appear
		/// inside the text box border. The side each part docks to follows RightToLeft.
		/// </summary>
		private void BuildSearchBox()
		{
			RadTextBoxItem txtRadTextBoxItem = this.txtRadTextBox1.TextBoxElement.TextBoxItem;
			txtRadTextBoxItem.Alignment = ContentAlignment.MiddleLeft;
			this.txtRadTextBox1.TextBoxElement.Children.Remove(txtRadTextBoxItem);

			if (RightToLeft == RightToLeft.No)
			{
				DockLayoutPanel.SetDock(txtRadTextBoxItem, Telerik.WinControls.Layouts.Dock.Left);
				DockLayoutPanel.SetDock(this.btnDatePicker, Telerik.WinControls.Layouts.Dock.Right);
				DockLayoutPanel.SetDock(btnNow, Telerik.WinControls.Layouts.Dock.Right);
				DockLayoutPanel.SetDock(chkApprox, Telerik.WinControls.Layouts.Dock.Right);
				txtRadTextBox1.RightToLeft = RightToLeft.No;
			}
			else
			{
				DockLayoutPanel.SetDock(txtRadTextBoxItem, Telerik.WinControls.Layouts.Dock.Right);
				DockLayoutPanel.SetDock(this.btnDatePicker, Telerik.WinControls.Layouts.Dock.Left);
				DockLayoutPanel.SetDock(btnNow, Telerik.WinControls.Layouts.Dock.Left);
				DockLayoutPanel.SetDock(chkApprox, Telerik.WinControls.Layouts.Dock.Left);
				txtRadTextBox1.RightToLeft = RightToLeft.Yes;
			}

			mDockLayoutPanel.Children.Add(this.btnDatePicker);
			mDockLayoutPanel.Children.Add(this.btnNow);
			mDockLayoutPanel.Children.Add(this.chkApprox);
			mDockLayoutPanel.Children.Add(txtRadTextBoxItem);
			this.txtRadTextBox1.TextBoxElement.Children.Add(this.mDockLayoutPanel);
		}

		/// <summary>
		/// Mirrors the dock sides when the direction changes. The children were already added by
		/// BuildSearchBox, so only their dock values are updated.
		/// </summary>
		private void DtPicker_RightToLeftChanged(object sender, EventArgs e)
		{
			RadTextBoxItem txtRadTextBoxItem = this.txtRadTextBox1.TextBoxElement.TextBoxItem;
			if (RightToLeft == RightToLeft.No)
			{
				DockLayoutPanel.SetDock(txtRadTextBoxItem, Telerik.WinControls.Layouts.Dock.Left);
				DockLayoutPanel.SetDock(this.btnDatePicker, Telerik.WinControls.Layouts.Dock.Right);
				DockLayoutPanel.SetDock(btnNow, Telerik.WinControls.Layouts.Dock.Right);
				DockLayoutPanel.SetDock(chkApprox, Telerik.WinControls.Layouts.Dock.Right);
				txtRadTextBox1.RightToLeft = RightToLeft.No;
			}
			else
			{
				DockLayoutPanel.SetDock(txtRadTextBoxItem, Telerik.WinControls.Layouts.Dock.Right);
				DockLayoutPanel.SetDock(this.btnDatePicker, Telerik.WinControls.Layouts.Dock.Left);
				DockLayoutPanel.SetDock(btnNow, Telerik.WinControls.Layouts.Dock.Left);
				DockLayoutPanel.SetDock(chkApprox, Telerik.WinControls.Layouts.Dock.Left);
				txtRadTextBox1.RightToLeft = RightToLeft.Yes;
			}
		}

		/// <summary>
		/// The check box shows "approximate", so it is checked whenever the flag is anything other
		/// than "Y". The check box is made visible only when the bound row has the flag column, and
		/// its state is set only when CtrHelper.GetContentBase finds a container.
		/// </summary>
		private void UpdateExactDate()
		{
			// update the exact check box dependant of the exact flag in the DataRow
			chkApprox.ToggleStateChanged -= radCheckBox1_ToggleStateChanged;
			try
			{
				if (this.DataBindings.Count > 0)
				{
					DataRow dataRow = (DataRow)this.DataBindings[0].DataSource;
					if (dataRow.Table.Columns.Contains(DataBindings[0].BindingMemberInfo.BindingField + "_exact_flag"))
					{
						Control con = CtrHelper.GetContentBase(this);
						if (chkApprox.Visibility != ElementVisibility.Visible)
						{
							chkApprox.Visibility = ElementVisibility.Visible;
						}
						if (con != null)
						{
							if (dataRow[DataBindings[0].BindingMemberInfo.BindingField + "_exact_flag"].Equals("Y"))
							{
								if (chkApprox.Checked)
								{
									chkApprox.Checked = false;
								}
							}
							else
							{
								if (!chkApprox.Checked)
								{
									chkApprox.Checked = true;
								}
							}
						}
					}
				}

				// Hands focus back to the text box so the check box does not keep keyboard focus
				// after a toggle.
				if (chkApprox.IsFocused)
				{
					CtrHelper.FocusControl(txtRadTextBox1);
				}
			}
			finally
			{
				// Re-attached in finally so that a failing cast or a missing row still leaves the
				// check box working.
				chkApprox.ToggleStateChanged += radCheckBox1_ToggleStateChanged;
			}
		}

		private void DtPicker_FontChanged(object sender, EventArgs e)
		{
		}

		private void tmrFixFontChangeIssue_Tick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A non-empty format also becomes the NullText prompt, with "tt" shown as "am/pm". An
		/// empty string makes Value use the default DTHelper date format.
		/// </summary>
		public string CustomFormat
		{
			get
			{
				return mCustomFormat;
			}
			set
			{
				if (value != null && value.Length > 0)
				{
					txtRadTextBox1.NullText = value.Replace("tt", "am/pm");
				}
				mCustomFormat = value;
			}
		}

		// Gets or sets a value indicating whether the DateTimePicker control is read-only.
		public bool ReadOnly
		{
			get { return mReadOnly; }
			// Read-only also collapses the calendar button, so the popup cannot change the value.
			set
			{
				mReadOnly = value;
				txtRadTextBox1.ReadOnly = mReadOnly;
				btnDatePicker.Enabled = !mReadOnly;
				btnDatePicker.Visibility = !mReadOnly ? ElementVisibility.Visible : ElementVisibility.Collapsed;
			}
		}

		/// <summary>
		/// Get/set behaviour when using direct text editing.
		/// False - directText editing is turned off
		/// True - direct text editing is turned on
		///
		/// Does not effect the ReadOnly property
		/// </summary>
		public bool AllowDirectTextEditing
		{
			// Because ReadOnly also sets the box read-only, this returns false whenever ReadOnly
			// is true.
			get { return !txtRadTextBox1.ReadOnly; }
			set
			{
				// Ignored while ReadOnly is set, so it cannot re-enable typing into a read-only
				// control.
				if (!ReadOnly)
				{
					txtRadTextBox1.ReadOnly = !value;
				}
			}
		}

		private void txtRadTextBox1_TextChanged(System.Object aSender, System.EventArgs aArg)
		{
		}

		// Summary:
		//     Gets or sets the text to be displayed in the control.
		//
		// Returns:
		//     The text displayed in the control.
		public override string Text
		{
			get
			{
				String voTxt = txtRadTextBox1.Text;
				// Callers never receive null, and a missing text comes back as "".
				if (voTxt == null) voTxt = "";
				return voTxt;
			}
			set
			{
				txtRadTextBox1.Text = value;
			}
		}

		public string ActualText
		{
			get
			{
				return txtRadTextBox1.Text;
			}
		}

		public new void Focus()
		{
			txtRadTextBox1.SelectAll();
			txtRadTextBox1.Focus();
			SelectNextControl(this.txtRadTextBox1, true, true, true, true);
		}

		/// <summary>
		/// Shared commit path used on focus loss, Enter, calendar selection and Load. Persist
		/// raises PropertyChanged, and OnLostFocus then notifies the control's own listeners.
		/// </summary>
		private void txtRadTextBox1_LostFocus(object aSender, EventArgs aArg)
		{
			if (blnInLostFocus)
			{
				return;
			}
			blnInLostFocus = true;
			try
			{
				Persist();
				OnLostFocus(null);
				Refresh();
			}
			finally
			{
				// Reset in finally so that an exception in Persist cannot leave the guard stuck
				// and block every later commit.
				blnInLostFocus = false;
			}
		}

		/// <summary>
		/// Forwards the change both as the base TextChanged notification and as this class's own
		/// TextChanged event.
		/// </summary>
		private void radTextBox1_TextChanged(object aSender, EventArgs aArgs)
		{
			OnTextChanged(null);
			if (TextChanged != null)
			{
				TextChanged(this, null);
			}
			// Clearing the box resets the calendar with ValueChanged detached, so the reset does
			// not write a date straight back into Value.
			if (txtRadTextBox1.Text == "" && dtpCalendarPopup != null)
			{
				dtpCalendarPopup.ValueChanged -= dtpCalendarPopup_ValueChanged;

				dtpCalendarPopup.ResetText();

				dtpCalendarPopup.ValueChanged += dtpCalendarPopup_ValueChanged;
			}
			chkApprox.Invalidate();
			// An empty date cannot be approximate, so the check box is cleared.
			if (txtRadTextBox1.Text.Trim().Length == 0)
				chkApprox.Checked = false;
		}

		// Provides the default implementation for the PropertyChanged notification event for the class.
		//
		// Parameters:
		//   aName:
		//     Name of property that has changed.
		protected void OnPropertyChanged(string aName)
		{
			// Notification is skipped when the bound row already holds the same value. A
			// DateTimeOffset column is compared through its DateTime part. Deleted and detached
			// rows skip the comparison, because reading a deleted row's current value throws.
			if (this.DataBindings.Count > 0)
			{
				// Reading Value here re-parses the text and writes the cleaned text back into the
				// box.
				object value = this.Value;
				DataRow dataRow = this.DataBindings[0].DataSource as DataRow;
				if (dataRow != null && dataRow.RowState != DataRowState.Deleted && dataRow.RowState != DataRowState.Detached)
				{
					object aValue = dataRow[this.DataBindings[0].BindingMemberInfo.BindingField];
					if (aValue is DateTimeOffset)
					{
						aValue = ((DateTimeOffset)aValue).DateTime;
					}
					if (value is IComparable && aValue is IComparable && ((IComparable)value).CompareTo(aValue) == 0)
					{
						return;
					}
				}
			}
			PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChanged;
			if (propertyChangedEventHandler != null)
			{
				propertyChangedEventHandler(this, new PropertyChangedEventArgs(aName));
			}
		}

		/// <summary>
		/// Enter commits and raises EnterPressed, F3 toggles the approximate box only while it is
		/// visible, and F4 opens the calendar. Each handled key is suppressed so that the text box
		/// does not also process it.
		/// </summary>
		private void radTextBox1_KeyDown(object aSender, System.Windows.Forms.KeyEventArgs aArg)
		{
			if (aArg.KeyCode == Keys.Return)
			{
				txtRadTextBox1_LostFocus(this, null);
				if (EnterPressed != null)
				{
					EnterPressed(this, null);
				}
				aArg.Handled = true;
				aArg.SuppressKeyPress = true;
			}
			else if (aArg.KeyCode == Keys.F3 && chkApprox.Visibility == ElementVisibility.Visible)
			{
				chkApprox.Checked = !chkApprox.Checked;
				Console.WriteLine(@"test");
				aArg.Handled = true;
				aArg.SuppressKeyPress = true;
			}
			else if (aArg.KeyCode == Keys.F4)
			{
				btnDatePicker.PerformClick();
				aArg.Handled = true;
				aArg.SuppressKeyPress = true;
			}
			else if (aArg.KeyCode == Keys.Up || aArg.KeyCode == Keys.Down)
			{
				// Up and Down step the number under the caret. The scans around the caret treat
				// digits and the letters A, P and M as one field, so for example a caret at
				// position 4 of "05/03/2024" selects "03", and Up produces "05/04/2024".
				if (Value != DBNull.Value)
				{
					int dir = 1;
					if (aArg.KeyCode == Keys.Down)
					{
						dir = -1;
					}
					int selStart = txtRadTextBox1.SelectionStart;
					int selLength = txtRadTextBox1.SelectionLength;

					string wTxt = txtRadTextBox1.Text.Trim();

					int Start = 0;
					for (Start = txtRadTextBox1.SelectionStart - 1; Start >= 0; Start--)
					{
						if (!char.IsDigit(wTxt[Start]))
						{
							if (wTxt[Start].ToString().ToUpper() != "A" && wTxt[Start].ToString().ToUpper() != "P" && wTxt[Start].ToString().ToUpper() != "M")
							{
								Start++;
								break;
							}
						}
					}
					int Length = 0;
					for (Length = txtRadTextBox1.SelectionStart; Length < wTxt.Length; Length++)
					{
						if (!char.IsDigit(wTxt[Length]))
						{
							if (wTxt[Length].ToString().ToUpper() != "A" && wTxt[Length].ToString().ToUpper() != "P" && wTxt[Length].ToString().ToUpper() != "M")
							{
								break;
							}
						}
					}

					// A backward scan that reaches the start ends at -1, which means the field
					// begins at index 0.
					if (Start == -1) Start = 0;
					if (Length == -1) Length = wTxt.Length;

					// From here to the end of the block, Value is a local string that hides the
					// Value property.
					string Value = wTxt.Substring(Start, Length - Start);

					if (Value != "")
					{
						int wInt;
						if (int.TryParse(Value, out wInt))
						{
							// The result is left-padded to two digits, so 9 + 1 gives "10" and 1 -
							// 1 gives "00".
							Value = (int.Parse(Value) + dir).ToString();
							while (Value.Length < 2)
							{
								Value = "0" + Value;
							}
						}
						else
						{
							// Toggles 'A'/'P' or 'AM'/'PM'
							String wNewIns = Value.Trim().Substring(0, 1);
							if (wNewIns == "A")
								wNewIns = "P";
							else
							{
								wNewIns = "A";
							}

							// A one-letter marker stays one letter, and "AM" or "PM" stays two, so
							// the text keeps its length.
							if (Value.Trim().Length > 1)
							{
								Value = wNewIns + "M";
							}
							else
							{
								Value = wNewIns;
							}

						}
					}

					Value = wTxt.Substring(0, Start) + Value + wTxt.Substring(Length);
					DateTime wDateTime = DateTime.Now;
					// The edited text is written back only if it parses with the default rules or
					// with the custom format. Otherwise the key is swallowed and the text stays
					// unchanged.
					if (DTHelper.SpecificTryParse(Value, out wDateTime, PastDate))
					{
						txtRadTextBox1.Text = Value;
						txtRadTextBox1.Select(Start, Length - Start);
					}
					else
					{
						if (DTHelper.SpecificTryParseCustomFormat(Value, mCustomFormat, out wDateTime))
						{
							txtRadTextBox1.Text = Value;
							txtRadTextBox1.Select(Start, Length - Start);
						}
					}

					aArg.Handled = true;
					aArg.SuppressKeyPress = true;
				}
			}
		}

		/// <summary>
		/// Falls back to mDtPrevious, the last non-MinValue date passed to SyncValue, or the
		/// construction time, when the text does not parse.
		/// </summary>
		public DateTime GetDateTime()
		{
			DateTime dt = mDtPrevious;
			if (Value is DateTime)
			{
				dt = (System.DateTime)this.Value;
			}
			return dt;
		}

		protected override void OnValidating(CancelEventArgs aArgs)
		{
			// Raises the notification, subject to the same-value check in OnPropertyChanged,
			// before the base class runs its Validating handlers.
			OnPropertyChanged("Value");
			base.OnValidating(aArgs);
		}

		public string PreviousValue { get; set; }

		public DateTime SelectedEndDate
		{
			get { return selectedEndDate; }
			set { selectedEndDate = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Object Value
		{
			set
			{
				// The text is captured before it is overwritten, in every branch including the
				// clearing one.
				PreviousValue = txtRadTextBox1.Text.ToString();

				// A DateTime is synced to the calendar and formatted with either the default or
				// the custom format. Any other non-empty value is shown as its ToString text.
				if (value != DBNull.Value && !value.Equals(""))
				{
					if (value is DateTime)
					{
						SyncValue((DateTime)value);
						if (!DesignerMode.IsDesignerMode)
						{
							if (mCustomFormat == "")
							{
								txtRadTextBox1.Text = DTHelper.DateToString((DateTime)value);
							}
							else
							{
								string voTxt = DTHelper.CustomDateToStringFormat((DateTime)value, mCustomFormat);

								txtRadTextBox1.Text = voTxt;
							}
						}
					}
					else
					{
						txtRadTextBox1.Text = value.ToString();
					}
				}
				else
				{
					// DBNull or "" clears the box only after Load. The calendar is reset with
					// ValueChanged detached so it does not feed a date back in.
					if (value.ToString() == "" && mLoaded)
					{
						this.txtRadTextBox1.Text = "";
						if (dtpCalendarPopup != null)
						{
							dtpCalendarPopup.ValueChanged -= dtpCalendarPopup_ValueChanged;
							dtpCalendarPopup.ResetText();
							dtpCalendarPopup.ValueChanged += dtpCalendarPopup_ValueChanged;
						}
					}
				}
				OnPropertyChanged("Value");
			}
			// Reading has side effects: the cleaned-up text replaces what was typed before it is
			// parsed. The result is DBNull.Value in designer mode, when cleanup gives DBNull, or
			// when parsing fails.
			get
			{
				object wTryVal = null;
				if (!DesignerMode.IsDesignerMode)
				{
					if (mCustomFormat == "")
					{
						wTryVal = SearchStringHelper.CleanUpDateString(txtRadTextBox1.Text, PastDate);
						if (wTryVal != DBNull.Value)
						{
							// Need to be before parsing since parser accept enter numbers as months, E.G. 25102012 will
							// converted to 25.10.2012 and this will be accepted, format updates must be done here

							txtRadTextBox1.Text = (wTryVal.ToString());
							DateTime wDtTry = DateTime.MinValue;
							//need to do this as the clean up string may have returned the date before we got here.
							if (DTHelper.SpecificTryParse(wTryVal.ToString(), out wDtTry, PastDate))
								return wDtTry;
						}
					}
					else
					{
						wTryVal = SearchStringHelper.CleanUpDateTimeString(txtRadTextBox1.Text, mCustomFormat);
						if (wTryVal != DBNull.Value)
						{
							txtRadTextBox1.Text = wTryVal.ToString();
							DateTime wDtTry = DateTime.MinValue;
							//need to do this as the clean up string may have returned the date before we got here.
							if (DTHelper.SpecificTryParseCustomFormat(wTryVal.ToString(), mCustomFormat, out wDtTry))
								return wDtTry;
						}
					}
				}
				return DBNull.Value;
			}
		}

		/// <summary>
		/// Each click builds a new popup form. The shared calendar is created on first use and
		/// synced to the current date, and it shows a time part when the custom format contains h
		/// or H. The form is sized to 0x0 with AutoSize on, so it grows to fit the calendar.
		/// </summary>
		public void btnDatePicker_Click(object aSender, EventArgs aArg)
		{
			wSchedulingInfo = new PopupDialogBase { mIveBeenFlipped = true };

			InitDtPicker();
			SyncValue(GetDateTime());
			if (mCustomFormat != "")
			{
				if (mCustomFormat.Contains("h") || mCustomFormat.Contains("H"))
				{
					dtpCalendarPopup.TimeFormat = getTimeFormat();
					dtpCalendarPopup.TimeVisible = true;
				}
			}
			wSchedulingInfo.Size = new Size(0, 0);
			wSchedulingInfo.Text = "";
			wSchedulingInfo.ControlBox = false;
			wSchedulingInfo.FormBorderStyle = FormBorderStyle.None;
			wSchedulingInfo.ShowInTaskbar = false;
			wSchedulingInfo.SizeGripStyle = SizeGripStyle.Hide;
			wSchedulingInfo.StartPosition = FormStartPosition.Manual;
			wSchedulingInfo.ShowInTaskbar = false;
			wSchedulingInfo.Controls.Add(dtpCalendarPopup);
			wSchedulingInfo.Load += wSchedulingInfo_Load;
			wSchedulingInfo.FormClosed += wSchedulingInfo_FormClosed;
			wSchedulingInfo.Deactivate += wSchedulingInfo_Deactivate;
			wSchedulingInfo.AutoSize = true;
			dtpCalendarPopup.Margin = new Padding(0);
			wSchedulingInfo.Padding = new Padding(0);
			wSchedulingInfo.Show(this);
		}

		/// <summary>
		/// Cuts the time portion out of the custom format, from the first h or H to the last t, or
		/// to the first m when there is no t. For example "dd/MM/yyyy hh:mm tt" has h at 11 and its
		/// last t at 18, so it gives Substring(11, 8), which is "hh:mm tt".
		/// </summary>
		string getTimeFormat()
		{
			string format = mCustomFormat;
			int hstart = format.IndexOf("h");
			if (hstart == -1)
				hstart = format.IndexOf("H");
			int Length = format.LastIndexOf("t");
			if (Length == -1)
				Length = format.IndexOf("m");
			return format.Substring(hstart, Length - hstart + 1);
		}

		/// <summary>
		/// Clicking anywhere outside the popup closes it.
		/// </summary>
		private void wSchedulingInfo_Deactivate(object sender, EventArgs e)
		{
			wSchedulingInfo.Close();
		}

		private void wSchedulingInfo_Load(object sender, EventArgs e)
		{
			// Centres the popup horizontally on the cursor, 4 pixels below it. A width of 220 with
			// the cursor at (500, 300) puts it at (390, 304).
			int x = Cursor.Position.X - wSchedulingInfo.Size.Width / 2;
			int y = Cursor.Position.Y + 4;
			wSchedulingInfo.Location = new Point(x, y);
			wSchedulingInfo.Focus();
		}

		private void wSchedulingInfo_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The calendar is taken out before the form is disposed, so it survives to be reused
			// by the next popup.
			wSchedulingInfo.Controls.Remove(dtpCalendarPopup);
			wSchedulingInfo.Dispose();
			wSchedulingInfo = null;
		}

		/// <summary>
		/// Builds the calendar only once. Settings such as MaxSelectableDays and DateValueEnd are
		/// applied here, so changes made after the first popup do not reach it. Until the first
		/// popup opens, the calendar sits behind the text box in this control.
		/// </summary>
		private void InitDtPicker()
		{
			if (dtpCalendarPopup == null)
			{
				this.SuspendLayout();
				dtpCalendarPopup = new DateTimeCalendar();
				if (mMultiSelect)
				{
					dtpCalendarPopup.MaxSelectableDays = maxSelectableDays;
				}
				dtpCalendarPopup.SuspendLayout();
				dtpCalendarPopup.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular,
					System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				dtpCalendarPopup.Location = new System.Drawing.Point(5, 4);
				dtpCalendarPopup.Name = "dateTimePicker1";
				dtpCalendarPopup.Size = new System.Drawing.Size(200, 13);
				dtpCalendarPopup.TabIndex = 1;
				dtpCalendarPopup.Value = DateTime.Now;
				dtpCalendarPopup.DateValueEnd = selectedEndDate;
				dtpCalendarPopup.ValueChanged += dtpCalendarPopup_ValueChanged;
				dtpCalendarPopup.CloseUp += dtpCalendarPopup_CloseUp;
				dtpCalendarPopup.MinDate = DateTime.MinValue;
				dtpCalendarPopup.MaxDate = DateTime.MaxValue;
				this.Controls.Add(dtpCalendarPopup);
				dtpCalendarPopup.SendToBack();
				dtpCalendarPopup.ResumeLayout();
				this.ResumeLayout();
			}
		}


		private void dtpCalendarPopup_CloseUp(object sender, EventArgs e)
		{
			if (wSchedulingInfo != null)
			{
				wSchedulingInfo.Close();
			}
			if (CloseUp != null)
				CloseUp(this, null);
			CtrHelper.FocusControl(txtRadTextBox1);
		}

		/// <summary>
		/// DateTime.MinValue means "no date": it neither updates mDtPrevious nor moves the
		/// calendar. ValueChanged is detached so that the programmatic change does not loop back
		/// into the Value setter, and dates outside the calendar's range are not assigned.
		/// </summary>
		private void SyncValue(DateTime aDateTime)
		{
			if (aDateTime != DateTime.MinValue)
			{
				mDtPrevious = aDateTime;
			}

			if (aDateTime != DateTime.MinValue && dtpCalendarPopup != null)
			{
				dtpCalendarPopup.ValueChanged -= dtpCalendarPopup_ValueChanged;

				if (dtpCalendarPopup.MinDate <= aDateTime && dtpCalendarPopup.MaxDate >= aDateTime)
				{
					dtpCalendarPopup.Value = aDateTime;
				}

				dtpCalendarPopup.ValueChanged += dtpCalendarPopup_ValueChanged;
			}
		}

		/// <summary>
		/// Last date known to be valid, used by GetDateTime when the text does not parse.
		/// </summary>
		DateTime mDtPrevious = DateTime.Now;
		/// <summary>
		/// A calendar pick becomes the control's Value, and the range end is copied, before the
		/// normal commit path runs.
		/// </summary>
		private void dtpCalendarPopup_ValueChanged(System.Object aSender, System.EventArgs aArgs)
		{
			this.Value = dtpCalendarPopup.Value;
			selectedEndDate = dtpCalendarPopup.DateValueEnd;
			txtRadTextBox1_LostFocus(this, null);
		}

		internal void SetToolTip(ToolTip aToolTip)
		{
			// Removing each handler before adding it keeps repeated calls from attaching
			// duplicates. The Disposed hook detaches the tooltip handler when the text box goes
			// away.
			String directionMarker = CtrHelper.GetDirectionalCharacter();
			this.btnDatePicker.ToolTipText = this.txtRadTextBox1.NullText + directionMarker + "   <F4>";
			this.txtRadTextBox1.ToolTipTextNeeded -= new Telerik.WinControls.ToolTipTextNeededEventHandler(this.txtRadTextBox1_ToolTipTextNeeded);
			this.txtRadTextBox1.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.txtRadTextBox1_ToolTipTextNeeded);

			txtRadTextBox1.Disposed -= txtRadTextBox1_Disposed;
			txtRadTextBox1.Disposed += txtRadTextBox1_Disposed;
		}

		void txtRadTextBox1_Disposed(object sender, EventArgs e)
		{
			txtRadTextBox1.ToolTipTextNeeded -= txtRadTextBox1_ToolTipTextNeeded;
		}

		/// <summary>
		/// Picks the tooltip by sender: the text item shows the format prompt, the calendar button
		/// shows the prompt plus its F4 shortcut, and the check box shows the F3 hint.
		/// </summary>
		private void txtRadTextBox1_ToolTipTextNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e)
		{
			if (sender is RadTextBoxItem)
			{
				e.ToolTipText = this.txtRadTextBox1.NullText;
			}
			else if (sender == btnDatePicker)
			{
				String directionMarker = CtrHelper.GetDirectionalCharacter();
				e.ToolTipText = this.txtRadTextBox1.NullText + directionMarker + "   <F4>";
			}
			else if (sender == chkApprox)
			{
				e.ToolTipText = Lang.ApproximateDateF3;
			}

		}

		public event PropertyChangedEventHandler PropertyChanged;

		internal void Persist()
		{
			// Nothing is committed while read-only or disabled.
			if (mReadOnly || !this.Enabled) return;
			OnPropertyChanged("Value");
			if (this.DataBindings.Count == 0)
			{
				// An unbound control has no row to write to. Reading Value still normalises the
				// typed text through the cleanup in the getter.
				object value = Value;
			}
		}

		/// <summary>
		/// On first opening, Back and Forward are inserted at indexes 1 and 2, which shifts the
		/// later items. From then on, index 5 is "swap month/day" and index 6 is "drop year". The
		/// Items[1] text check keeps them from being inserted twice.
		/// </summary>
		void cms_DropDownOpening(object sender, CancelEventArgs e)
		{
			RadContextMenu cms = mContextManager.GetRadContextMenu((TextBox)txtRadTextBox1.TextBoxElement.TextBoxItem.HostedControl);

			RadMenuItem chkExact = null;
			if (cms.Items[1].Text != Lang.Back)
			{
				RadMenuItem m = new RadMenuItem(Lang.Back);
				AddChildMoveMenus(m);
				cms.Items.Insert(1, m);
				m = new RadMenuItem(Lang.Forward);
				AddChildMoveMenus(m);
				cms.Items.Insert(2, m);
			}

			if (cms.Items[wExact] != null)
			{
				chkExact = (RadMenuItem)cms.Items[wExact];
			}
			if (cms.Items[wApprox] != null)
			{
				chkExact = (RadMenuItem)cms.Items[wApprox];
			}
			bool isFuzzy = false;
			if (this.DataBindings.Count > 0)
			{
				DataRow dataRow = (DataRow)this.DataBindings[0].DataSource;
				if (dataRow.Table.Columns.Contains(this.DataBindings[0].BindingMemberInfo.BindingField + "_exact_flag"))
				{
					isFuzzy = true;
					// An exact row ("Y") offers the approximate label, and any other flag offers
					// the exact label.
					if (dataRow[this.DataBindings[0].BindingMemberInfo.BindingField + "_exact_flag"].Equals("Y"))
					{
						chkExact.Text = wApprox;
					}
					else
					{
						chkExact.Text = wExact;
					}
				}
			}
			if (isFuzzy && txtRadTextBox1.Text.Trim().Length > 0)
			{
				chkExact.Visibility = ElementVisibility.Visible;
			}
			else
			{
				chkExact.Visibility = ElementVisibility.Collapsed;
			}
			// Swapping is offered only for a parsed date whose day is 12 or less, because a day of
			// 13 or more would become an invalid month.
			if ((Value == DBNull.Value) || (Value == null) || !(Value is DateTime) || ((DateTime)Value).Day > 12)
			{
				cms.Items[5].Enabled = false;
			}
			else
			{
				cms.Items[5].Enabled = true;
			}
			// enable and diable cms items depending upon available value.
			if (Value == DBNull.Value || (CustomFormat.Contains("h:")))
			{
				cms.Items[6].Enabled = false;
				cms.Items[7].Enabled = false;
			}
			else
			{
				cms.Items[6].Enabled = true;
				cms.Items[7].Enabled = true;
			}
		}

		/// <summary>
		/// Toggles the row's flag: "Y" becomes "N", and any other value becomes "Y". The check box
		/// is then refreshed from the row. Without a flag column, only the refresh runs.
		/// </summary>
		private void btn_Click(object sender, EventArgs e)
		{
			if (this.DataBindings.Count > 0)
			{
				DataRow dataRow = (DataRow)this.DataBindings[0].DataSource;
				if (dataRow.Table.Columns.Contains(this.DataBindings[0].BindingMemberInfo.BindingField + "_exact_flag"))
				{
					if (dataRow[this.DataBindings[0].BindingMemberInfo.BindingField + "_exact_flag"].Equals("Y"))
					{
						dataRow[this.DataBindings[0].BindingMemberInfo.BindingField + "_exact_flag"] = "N";
					}
					else
					{
						dataRow[this.DataBindings[0].BindingMemberInfo.BindingField + "_exact_flag"] = "Y";
					}
				}
			}
			UpdateExactDate();
		}

		private void Cut(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Clipboard.SetText(txtRadTextBox1.SelectedText, System.Windows.Forms.TextDataFormat.UnicodeText);
			txtRadTextBox1.SelectedText = "";
		}

		private void Copy(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Clipboard.SetText(txtRadTextBox1.SelectedText, System.Windows.Forms.TextDataFormat.UnicodeText);
		}

		/// <summary>
		/// Replaces the current selection, or inserts at the caret when nothing is selected.
		/// </summary>
		private void Paste(object sender, System.EventArgs e)
		{
			if (System.Windows.Forms.Clipboard.ContainsData(System.Windows.Forms.DataFormats.Text))
				txtRadTextBox1.SelectedText = System.Windows.Forms.Clipboard.GetText(System.Windows.Forms.TextDataFormat.UnicodeText);
		}

		private void Today(object sender, System.EventArgs e)
		{
			// Uses the current time, not just the date. With a date-only format, only the date
			// part is shown.
			this.Value = DateTime.Now;
		}

		private void SwapMMDD(object sender, System.EventArgs e)
		{
			/*
			 * Had to be extended to support 32137 where would return
			 * an invalid date exception as there if no 96 at the end.
			 * Added dummy extensions to support the MM <=> DD swap.
			 * */
			// Three branches :
			// I. - Date is valid we then proceed, swap mm dd and flip as appropriate,
			// II. - Date is null and something has been entered.  A clean up has been executed
			// resulting in just having the "year" (32131, e.g.) left in the data entry way.  We need
			// to create/mock a date, and then do a flip - but only if it supports an actual flip.
			// III. - No date as null and nothing entered.  Stop		

			if (DesignerMode.IsDesignerMode)
				return;

			CultureInfo ci = new CultureInfo(CultureInfo.CurrentCulture.LCID);
			ci.Calendar.TwoDigitYearMax = DateTime.Today.Year;

			DateTime wDateTime = DateTime.MinValue;
			if (Value is DateTime)
			{
				wDateTime = (DateTime)Value;

				string pStr = Text;
				SwapMMDDImp(wDateTime, ref pStr);
				if (pStr != Text)
				{
					Text = pStr;
				}
			}
			else
			{
				// A partial entry such as day and month alone is given a dummy year, first after a
				// separator and then appended directly, so that it parses. That dummy year is
				// stripped from the swapped text below.
				var wStr = SearchStringHelper.CleanUpDateString(ActualText + DTHelper.mDateSeperator + "9996", PastDate);
				if (!DTHelper.SpecificTryParse(wStr.ToString()
					   , out wDateTime, PastDate))
					wStr = SearchStringHelper.CleanUpDateString(ActualText + "9996", PastDate);

				DTHelper.SpecificTryParse(wStr.ToString(), out wDateTime, PastDate);

				string pStr = Text;
				SwapMMDDImp(wDateTime, ref pStr);

				if (pStr.Contains("9996"))
					pStr = pStr.Replace("9996", "");

				if (pStr.Contains("96"))
					pStr = pStr.Replace("96", "");

				// Trims leftover date separators and spaces from both ends after the dummy year
				// has been removed.
				pStr = pStr.Trim(new char[] { DTHelper.GetSysConfigDateSeparator()[0], ' ' });

				Text = pStr;
			}
		}

		/// <summary>
		/// Formats the date with MM and dd exchanged in the configured pattern. The text is
		/// accepted only if it still parses under that pattern. With "dd/MM/yyyy", 3 December 2024
		/// becomes "12/03/2024", which reads as 12 March. 13 March would give "03/13/2024", which
		/// fails, so the text stays unchanged.
		/// </summary>
		private void SwapMMDDImp(DateTime wVal, ref string text)
		{
			CultureInfo ci = new CultureInfo(CultureInfo.CurrentCulture.LCID);
			// Two-digit years are read as falling no later than the current year.
			ci.Calendar.TwoDigitYearMax = DateTime.Today.Year;

			if (DTHelper.GetDTFormat().Contains("MMM"))
			{
				string tmpStr = wVal.ToString(DTHelper.GetDTFormat().Replace("MMM", "xx").Replace("dd", "MM").Replace("xx", "dd"));
				if (DateTime.TryParseExact(tmpStr
					, DTHelper.GetDTFormat()
					, ci, DateTimeStyles.None, out wVal))
				{
					text = tmpStr;
				}
			}
			else
			{
				string tmpStr = wVal.ToString(DTHelper.GetDTFormat().Replace("MM", "xx").Replace("dd", "MM").Replace("xx", "dd"));
				if (DateTime.TryParseExact(tmpStr, DTHelper.GetDTFormat(), ci, DateTimeStyles.None, out wVal))
				{
					text = tmpStr;
				}
			}
		}

		private void DropYear(object sender, EventArgs e)
		{
			// Removes the last five characters, which are a separator and a four-digit year, so
			// "05/03/2024" becomes "05/03".
			txtRadTextBox1.Text = txtRadTextBox1.Text.Substring(0, txtRadTextBox1.Text.Length - 5);
		}

		/// <summary>
		/// Changes only the appearance. It does not set ReadOnly or block input.
		/// </summary>
		public void ColourAsReadOnly()
		{
			txtRadTextBox1.EnableTheming = false;
			txtRadTextBox1.BackColor = Color.FromArgb(240, 240, 240);
			txtRadTextBox1.TextBoxElement.ShowBorder = false;
		}

		private void radCheckBox1_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
		{
			// A toggle by the user flips the row's flag. UpdateExactDate detaches this handler
			// while it sets the box itself.
			btn_Click(null, null);
		}
		/// <summary>
		/// Checks the text against the default parser only, so a custom-format text may be reported
		/// as invalid.
		/// </summary>
		public bool IsValid()
		{
			DateTime wdt = DateTime.MinValue;
			return DTHelper.SpecificTryParse(txtRadTextBox1.Text, out wdt, PastDate);
		}

		/// <summary>
		/// Pastdate setter and getter
		/// </summary>
		public bool PastDate
		{
			get
			{
				// A first binding whose field name contains "birth", in any case, always forces
				// past-date parsing, whatever was assigned.
				if (this.DataBindings.Count > 0)
				{
					if (this.DataBindings[0].BindingMemberInfo.BindingField.ToLower().Contains("birth"))
					{
						return true;
					}
				}
				return mPastDate;
			}
			set { mPastDate = value; }
		}

		/// <summary>
		/// Writes date and time straight into the text box rather than through Value, so the
		/// calendar is not synced here.
		/// </summary>
		private void btnNowClick(object aSender, System.EventArgs aArg)
		{
			DateTime dt = default(DateTime);
			dt = System.DateTime.Now;
			txtRadTextBox1.Text = dt.ToString(DTHelper.GetDTAndTimeFormat());
		}

		public bool btnNowEnable
		{
			// Both getters report visibility, and both setters change enabled and visible
			// together.
			get { return btnNow.Visibility == ElementVisibility.Visible; }
			set
			{
				btnNow.Enabled = value;

				btnNow.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed;
			}
		}

		public bool btnDatePickerEnable
		{
			get { return btnDatePicker.Visibility == ElementVisibility.Visible; }
			set
			{
				btnDatePicker.Enabled = value;

				btnDatePicker.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed;
			}
		}

		/// <summary>
		/// Marks the control as loaded so that Value may clear the box. It then runs the commit
		/// path once to normalise any text set before load.
		/// </summary>
		private void DtPicker_Load(object sender, EventArgs e)
		{
			mLoaded = true;
			if (!DesignerMode.IsDesignerMode)
			{
				txtRadTextBox1_LostFocus(txtRadTextBox1, new EventArgs());
			}
		}

		/// <summary>
		/// Clears the public events and tears down the popup and the calendar. The calendar's
		/// handlers are detached first so that its disposal cannot call back into this control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			mContextManager.Dispose();
			TextChanged = null;
			EnterPressed = null;
			CloseUp = null;
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			if (wSchedulingInfo != null)
			{
				wSchedulingInfo.Dispose();
				wSchedulingInfo = null;
			}
			if (dtpCalendarPopup != null)
			{
				dtpCalendarPopup.CloseUp -= dtpCalendarPopup_CloseUp;
				dtpCalendarPopup.ValueChanged -= dtpCalendarPopup_ValueChanged;
				dtpCalendarPopup.Dispose();
				dtpCalendarPopup = null;
			}

			// The two fonts are treated as a pair: when the checked font exists, the unchecked one
			// is disposed along with it.
			if (mFontChecked != null)
			{
				mFontChecked.Dispose();
				mFontChecked = null;
				mFontUnCheckd.Dispose();
				mFontUnCheckd = null;
			}

			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		public Telerik.WinControls.UI.RadTextBox txtRadTextBox1;
		public Telerik.WinControls.UI.RadButtonElement btnDatePicker;
		private Telerik.WinControls.UI.RadCheckBoxElement chkApprox;
		private Telerik.WinControls.UI.RadButtonElement btnNow;

		/// <summary>
		/// Builds the text box and the three docked elements. The calendar button shows only its
		/// image, the now button starts hidden through btnNowEnable, and the approximate box starts
		/// collapsed until a bound row offers a flag column.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtRadTextBox1 = new Telerik.WinControls.UI.RadTextBox();
			this.btnDatePicker = new Telerik.WinControls.UI.RadButtonElement();
			this.btnNow = new Telerik.WinControls.UI.RadButtonElement();
			this.chkApprox = new Telerik.WinControls.UI.RadCheckBoxElement();
			((System.ComponentModel.ISupportInitialize)(this.txtRadTextBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// txtRadTextBox1
			// 
			this.txtRadTextBox1.AutoSize = false;
			this.txtRadTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtRadTextBox1.Location = new System.Drawing.Point(0, 0);
			this.txtRadTextBox1.Name = "txtRadTextBox1";
			this.txtRadTextBox1.Size = new System.Drawing.Size(269, 22);
			this.txtRadTextBox1.TabIndex = 0;
			this.txtRadTextBox1.Text = "radTextBox1";
			// 
			// btnDatePicker
			// 
			this.btnDatePicker.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
			this.btnDatePicker.Font = new System.Drawing.Font("Arial", 2.25F);
			this.btnDatePicker.Image = global::UILib.Properties.Resources.Calendar;
			this.btnDatePicker.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnDatePicker.Size = new System.Drawing.Size(16, 16);
			this.btnDatePicker.MaxSize = new System.Drawing.Size(16, 16);
			this.btnDatePicker.MinSize = new System.Drawing.Size(16, 16);
			this.btnDatePicker.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.btnDatePicker.Name = "btnDatePicker";
			this.btnDatePicker.Click += new System.EventHandler(this.btnDatePicker_Click);
			// 
			// btnNow
			// 
			this.btnNowEnable= false;
			this.btnNow.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.btnNow.Name = "btnNow";
			this.btnNow.Text = "Now";
			this.btnNow.Click += new System.EventHandler(this.btnNowClick);
			//
			// chkApprox
			//
			this.chkApprox.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
			this.chkApprox.Checked = false;
			this.chkApprox.Name = "chkApprox";
			this.chkApprox.ReadOnly = false;
			this.chkApprox.Text = "≈";
			this.chkApprox.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radCheckBox1_ToggleStateChanged);
			// 
			// DtPicker
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.txtRadTextBox1);
			this.MaximumSize = new System.Drawing.Size(0, 22);
			this.MinimumSize = new System.Drawing.Size(0, 22);
			this.Name = "DtPicker";
			this.Size = new System.Drawing.Size(269, 22);
			this.Load += new System.EventHandler(this.DtPicker_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtRadTextBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
