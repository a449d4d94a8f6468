/*
 * Shows a log as a read-only history area beneath an editable input area, or as a single text box,
 * by collapsing one of two split panels. In log mode, setting Text loads the bound value into the
 * history and writes a fresh "date user - " prefix into the input. That prefix is kept protected
 * so typing always starts after it. Reading Text returns the new input on top of the history. The
 * first data binding turns on spell checking from a lookup row and watches for binding completion
 * and table disposal. Persist writes changes back through the binding and copies them into every
 * other LogTextBox bound to the same row and field.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonLib;
using Localization;
using RadControlsWinFormsApp1.Managers;
using RadControlsWinFormsApp1.Managers.Styles;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using UILib.Controls.SpellCheck;
using UILib.Helpers;
using UILib.Managers;
using UILib.Properties;
using WCFClient;
using WCFClient.ServiceReference;
using static Localization.Lang;
using Color = System.Drawing.Color;
using DateTime = System.DateTime;
using Math = System.Math;
using Level = UILib.Managers.Level;

#endregion

namespace UILib.Controls
{
    /// <summary>
    /// Allows the user to enter and view information in a log control. It contains history and input area.
    /// </summary>
    public partial class LogTextBox : UserControl, INotifyPropertyChanged
    {
        #region Private fields

        /// <summary>
        /// Set once the bound value has been loaded by BindingComplete, the Text setter, Sync or
        /// ReBind. While it is true, the log-mode Text setter does nothing, so ResetData and ReBind
        /// clear it before reloading.
        /// </summary>
        public bool mBindingComplete = false;
        /// <summary>
        /// Pixel height of one character of the current font plus one, measured in
        /// AdjustSizesBasedOnFont. It is multiplied by the number of input lines to give a lower
        /// bound on the input area height.
        /// </summary>
        int mCharHeigth = 0;
        /// <summary>
        /// Last value loaded or persisted. Persist compares the current Text against it, with CRLF
        /// turned into LF, to decide whether anything changed.
        /// </summary>
        String mOriginalText = "";
        /// <summary>
        /// Content heights reported by the ContentsResized events of the history and input boxes,
        /// read by AdjustHeightOfControls.
        /// </summary>
        int mLogAreaHeigth;
        int mInputAreaHeigth;
        /// <summary>
        /// Table of the bound DataRow whose Disposed event is hooked. It is kept so the handler can
        /// be removed when another row is bound or the control is disposed.
        /// </summary>
        private DataTable mPreviousDT;
        /// <summary>
        /// Snapshot taken by TakeSnapShot and written back by Rollback.
        /// </summary>
        String txtHistory = "";
        String txtInput = "";
        /// <summary>
        /// Texts saved by PrepairForReBind, keyed by the binding's data source object, so ReBind
        /// can restore them for that same source.
        /// </summary>
        Hashtable wPrevValuesHistory = new Hashtable();
        Hashtable wPrevValuesInput = new Hashtable();
        /// <summary>
        /// The form's accept button, saved while the input has focus so Enter adds a line instead
        /// of clicking it; Leave puts it back.
        /// </summary>
        private IButtonControl DefaultAccept;
        /// <summary>
        /// Nearest RToolWindow ancestor, filled lazily by ParentToolWindow.
        /// </summary>
        private RToolWindow mParentToolWindow;
        /// <summary>
        /// Lookup dataset, loaded on first access by LogControlDS.
        /// </summary>
        private LogControl mLogControlDS;
        private bool mIncludeTime = false;
        private bool mDisplayUserInitials = false;
        private bool mClearPreviousOnAutoText = false;
        private LogControlCode mLogControlCode;
        private bool mReadOnly;
        /// <summary>
        /// Backing flag for the Enabled property declared here, which the color logic reads instead
        /// of the base control state.
        /// </summary>
        private bool mEnabled = true;
        /// <summary>
        /// Timestamp and user prefix at the start of the input area. Selection handling keeps the
        /// caret at or past its length, and the characters it covers are marked protected.
        /// </summary>
        private string mProtectedText = "";
        /// <summary>
        /// Maps a placeholder, braces included, to its replacement text for ResolvePlaceHolders.
        /// </summary>
        private Dictionary<String, String> mPlaceholderValues = new Dictionary<string, string>();
        #endregion
        
        #region Constructors

        /// <summary>
        /// Creates an instance of the control.
        /// </summary>
        public LogTextBox()
        {
            // Designer layout comes first; InitializeLocalization then empties the boxes and loads
            // the notice text from resources.
            InitializeComponent();
            InitializeLocalization();
            
            // Events, runtime sizes and menus are attached only at run time, so the design surface
            // shows the plain designer layout.
            if (!DesignerMode.IsDesignerMode)
            {
                txtLogTextBoxHistory.TextChanged += txtLog_TextChanged;
                Load += LogTextBox_Load;
                SizeChanged += LogTextBox_SizeChanged;
                EnabledChanged += LogTextBox_EnabledChanged;
                Layout += LogTextBox_Layout;
                txtLogTextBoxInput.Enter += LogTextBox_Enter;
                txtLogTextBoxInput.Leave += LogTextBox_Leave;
                txtLogTextBoxInput.SelectionChanged += txtInput_SelectionChanged;
                Leave += LogTextBox_Leave;
                txtLogTextBoxHistory.ContentsResized += txtLog_ContentsResized;
                txtLogTextBoxHistory.SelectionChanged += txtLog_SelectionChanged;
                txtLogTextBoxInput.ContentsResized += txtInput_ContentsResized;
                txtLogTextBoxInput.MouseWheel += txtInput_MouseWheel;
                txtLogTextBoxHistory.MouseWheel += txtLog_MouseWheel;
                FontChanged += LogTextBox_FontChanged;
                // These limits replace the 256-character limit set in the designer: the history
                // becomes unlimited and the input allows 5000 characters.
                txtLogTextBoxHistory.MaxLength = Int32.MaxValue;
                this.txtLogTextBoxInput.MaxLength = 5000;
                // panel1 has one pixel of padding around the split container, so its back color
                // shows as a thin border.
                this.panel1.BackColor = StyleManager.GetInstance().RadTextBoxBorderColor;
                // Applies the initial colors before any Enabled change occurs.
                LogTextBox_EnabledChanged(this, null);

                // The history menu holds Copy at index 0 and Paste at index 1;
                // HandleLogHistoryEditingPermission disables Paste by that index.
                ContextMenuStrip historyContextMenu = new ContextMenuStrip();
                historyContextMenu.Items.Add(Copy, null, CopyClick);
                historyContextMenu.Items.Add(Paste, null, PasteClick);
                txtLogTextBoxHistory.ContextMenuStrip = historyContextMenu;

                // Both input boxes share this menu. Autotext must stay at index 2, because
                // InitializeAutoTextMode shows or hides Items[2].
                ContextMenuStrip menu1 = new ContextMenuStrip();
                menu1.Items.Add(Copy, null, CopyClick);
                menu1.Items.Add(Paste, null, PasteClick);
                menu1.Items.Add(Autotext, null, AutotextClick);
                menu1.Items.Add(Lang.Undo, null, UndoClick);
                txtLogTextBoxInput.ContextMenuStrip = menu1;
                txtTextBoxOnly.ContextMenuStrip = menu1;
                txtLogTextBoxInput.KeyDown += txtInput_KeyDown;
                txtLogTextBoxHistory.KeyDown += txtLog_KeyDown;
                txtTextBoxOnly.KeyDown += txtTextBox_KeyDown;
                // Binding setup waits until the first binding is added; see
                // DataBindings_CollectionChanged.
                DataBindings.CollectionChanged += DataBindings_CollectionChanged;
            }
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Colors are reapplied on every layout pass, so changes to the parent tool window or style
        /// colors show up without an Enabled change.
        /// </summary>
        private void LogTextBox_Layout(object sender, EventArgs e)
        {
            LogTextBox_EnabledChanged(sender, e);
        }
        
        /// <summary>
        /// Returns the RToolWindow parent of this control
        /// </summary>
        private RToolWindow ParentToolWindow
        {
            // Walks up the Parent chain and caches the first RToolWindow it finds. When none is
            // found, the cache stays null and the walk repeats on the next read.
            get
            {
                if (mParentToolWindow == null)
                {
                    Control c = Parent;
                    while (c != null)
                    {
                        if (c is RToolWindow)
                        {
                            mParentToolWindow = c as RToolWindow;
                            break;
                        }
                        c = c.Parent;
                    }
                }
                return mParentToolWindow;
            }
        }

        /// <summary>
        /// When enabled, uses the parent tool window color unless it is transparent, and otherwise
        /// the style's text box color; when disabled, uses the style's disabled color. Reading
        /// ParentToolWindow here also fills mParentToolWindow, which TextBoxForeColor reads
        /// directly.
        /// </summary>
        private Color TextBoxBackColor
        {
            get
            {
                if (Enabled)
                {
                    if (ParentToolWindow != null && mParentToolWindow.BackColor != Color.Transparent)
                        return mParentToolWindow.BackColor;
                    else
                        return StyleManager.GetInstance().RadTextBoxBackColor;
                }
                else
                    return StyleManager.GetInstance().RadTextBoxDisabledBackColor;
            }
        }

        /// <summary>
        /// Acts only in log mode, with a binding whose value is already loaded. Unless aSkipSync is
        /// set, it pushes this control's texts into another LogTextBox bound to the same source and
        /// field. It then stores both texts under the current data source for ReBind.
        /// </summary>
        public void PrepairForReBind(bool aSkipSync = false)
        {
            if (IsLogControlMode && (DataBindings.Count > 0) && mBindingComplete)
            {
                #region Sync other LogTextBoxes

                if (!aSkipSync)
                {
                    // Searches every control under this control's content base for a LogTextBox
                    // with the same data source object and the same binding field.
                    foreach (Control control in CtrHelper.GetControls(CtrHelper.GetContentBase(this)))
                    {
                        if (control is LogTextBox && control.DataBindings.Count > 0 && DataBindings.Count > 0 &&
                            control.DataBindings[0].DataSource == DataBindings[0].DataSource)
                            if (control.DataBindings[0].BindingMemberInfo.BindingField == DataBindings[0].BindingMemberInfo.BindingField && control != this)
                            {
                                ((LogTextBox)control).Sync(this);
                                // Only the first matching control is synced.
                                break;
                            }
                    }
                }

                #endregion

                // current texts are copied to dictionary before re-bind
                wPrevValuesHistory[DataBindings[0].DataSource] = txtLogTextBoxHistory.Text;
                wPrevValuesInput[DataBindings[0].DataSource] = txtLogTextBoxInput.Text;
            }
        }

        /// <summary>
        /// Reruns the Load steps, then takes its texts from the first source available, in this
        /// order. First, another LogTextBox on the same source and field whose value is loaded.
        /// Second, the texts PrepairForReBind stored for this source. Third, the bound row's field.
        /// </summary>
        public void ReBind(bool aSkipSync = false)
        {
            if (!IsLogControlMode || DataBindings.Count == 0)
                return;

            // The Load handler ignores its arguments, so nulls are passed.
            LogTextBox_Load(null, null);
            
            #region Sync other LogTextBoxes

            if (!aSkipSync)
            {
                foreach (Control control in CtrHelper.GetControls(CtrHelper.GetContentBase(this)))
                {
                    if (control is LogTextBox && control.DataBindings.Count > 0 && DataBindings.Count > 0 &&
                        control.DataBindings[0].DataSource == DataBindings[0].DataSource)
                        if (control.DataBindings[0].BindingMemberInfo.BindingField == DataBindings[0].BindingMemberInfo.BindingField && control != this)
                        {
                            // Only a control whose value is already loaded can serve as the
                            // source; the first such control ends the method.
                            if (((LogTextBox)control).mBindingComplete)
                            {
                                Sync((LogTextBox)control);
                                return;
                            }
                        }
                }
            }

            #endregion

            // if previously entered texts are available, those texts are attached to the controls
            if (wPrevValuesHistory[DataBindings[0].DataSource] is string )
            {
                // The stored input still contains the earlier prefix text, so the earlier
                // timestamp is restored rather than a new one being written.
                txtLogTextBoxHistory.Text = wPrevValuesHistory[DataBindings[0].DataSource].ToString();
                txtLogTextBoxInput.Text = wPrevValuesInput[DataBindings[0].DataSource].ToString();
            }
            else
            {
                // Clearing the flag lets the Text setter run. It reloads the history from the row
                // field and writes a new prefix. The cast on the next line requires the data
                // source to be a DataRow and throws InvalidCastException otherwise.
                mBindingComplete = false;
                DataRow row = (DataRow)DataBindings[0].DataSource;
                Text = row[DataBindings[0].BindingMemberInfo.BindingField].ToString();
                mBindingComplete = true;
            }
        }

        /// <summary>
        /// Copies the raw box texts. Rollback writes them straight back without going through the
        /// Text setter, so no prefix is written and no PropertyChanged is raised.
        /// </summary>
        public void TakeSnapShot()
        {
            this.txtHistory = this.txtLogTextBoxHistory.Text;
            this.txtInput = this.txtLogTextBoxInput.Text;
        }

        public void Rollback()
        {
            this.txtLogTextBoxHistory.Text = this.txtHistory;
            this.txtLogTextBoxInput.Text = this.txtInput;
        }

        /// <summary>
        /// Reads the mParentToolWindow field rather than the property, so the parent's fore color
        /// is used only after something has already looked the parent up.
        /// </summary>
        private Color TextBoxForeColor
        {
            get
            {
                if (Enabled)
                {
                    if (mParentToolWindow == null)
                        return StyleManager.GetInstance().RadTextBoxForeColor;
                    else
                        return mParentToolWindow.ForeColor;
                }
                else
                    return StyleManager.GetInstance().RadTextBoxDisabledForeColor;
            }
        }

        /// <summary>
        /// The input boxes follow the enabled state. The history always uses the disabled back
        /// color with the normal fore color, and the notice box copies the history colors. It runs
        /// from the constructor, from Layout, from EnabledChanged and from the Enabled setter.
        /// </summary>
        private void LogTextBox_EnabledChanged(object sender, EventArgs e)
        {
            this.txtLogTextBoxInput.BackColor = this.txtTextBoxOnly.BackColor = this.TextBoxBackColor;
            this.txtLogTextBoxInput.ForeColor = this.txtTextBoxOnly.ForeColor = this.TextBoxForeColor;
            this.txtLogTextBoxHistory.BackColor = StyleManager.GetInstance().RadTextBoxDisabledBackColor;
            this.txtLogTextBoxHistory.ForeColor = StyleManager.GetInstance().RadTextBoxForeColor;
	        this.txtNoHistory.ForeColor = txtLogTextBoxHistory.ForeColor;
	        this.txtNoHistory.BackColor = txtLogTextBoxHistory.BackColor;
        }
        
	    /// <summary>
	    /// Loaded once from the DataStore lookup by data set name and cast to LogControl.
	    /// </summary>
	    private LogControl LogControlDS
	    {
		    get {
			    if (mLogControlDS == null) {
				    mLogControlDS = (LogControl)DataStore.GetLookupDataSet(DSRef.LogControl.DataSetName).Data;
			    }
			    return mLogControlDS;
		    }
        }

        /// <summary>
        /// Used to enable or disable this log control. This means that the control is not editable.
        /// </summary>
        public bool Enabled
        {
            // Hides the base Enabled rather than overriding it, so code that sets Enabled through
            // a Control reference bypasses this logic. A change here recolors the boxes and sets
            // ReadOnly to the opposite value; setting the same value again does nothing.
            get
            {
                return mEnabled;
            }
            set
            {
                if (!mEnabled.Equals(value))
                {
                    mEnabled = value;
                    LogTextBox_EnabledChanged(this, null);
                    ReadOnly = !value;
                }
            }
        }

        /// <summary>
        /// Used to indicate whether the control shows the history and input areas or a single text box.
        /// </summary>
        public bool IsLogControlMode
        {
            // Log mode means splitPanel1, holding the history and input, is expanded and
            // splitPanel2, holding the single box, is collapsed. GetLogControlType also sets this
            // from the lookup row.
            get
            {
                return !splitPanel1.Collapsed;
            }
            set
            {
                splitPanel1.Collapsed = !value;
                splitPanel2.Collapsed = value;
            }
        }

        /// <summary>
        /// Used to indicate whether the time will be included in the entry time stamp.
        /// </summary>
        public bool IncludeTime
        {
            // Read by the Text setter to pick the date-and-time format or the date-only format for
            // the prefix.
            get
            {
                return mIncludeTime;
            }
            set
            {
                mIncludeTime = value;
            }
        }

        /// <summary>
        /// Used to show user initials instead of the user name in the entry time stamp.
        /// </summary>
        public bool DisplayUserInitials
        {
            // Read by the Text setter to use upper-cased initials instead of the user name in the
            // prefix.
            get
            {
                return mDisplayUserInitials;
            }
            set
            {
                mDisplayUserInitials = value;
            }
        }

        /// <summary>
        /// Used to indicate whether previously entered text should be reset while selecting new autotext.
        /// </summary>
        public bool ClearPreviousOnAutoText
        {
            // Read by AppendSelectedText; when true, the target box is emptied before autotext is
            // added.
            get
            {
                return mClearPreviousOnAutoText;
            }
            set
            {
                mClearPreviousOnAutoText = value;
            }
        }

        /// <summary>
        /// Used to indicate which control will be entered or displayed in the control.
        /// </summary>
        public LogControlCode LogControlCode
        {
            // Its string form is the key into the lookup table for GetLogControlType and
            // EnableSpellChecker, and it is passed to AutotextDialog.
            get
            {
                return mLogControlCode;
            }
            set
            {
                mLogControlCode = value;
            }
        }

        /// <summary>
        /// Used to enable or disable controls editing permission.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return mReadOnly;
            }
            // Read-only locks all three boxes. Editable unlocks the two input boxes only when the
            // lookup type is not AutoText. The history stays locked in both cases; only
            // HandleLogHistoryEditingPermission opens it. GetLogControlType may also switch
            // IsLogControlMode as a side effect.
            set
            {
                mReadOnly = value;
                if (mReadOnly)
                {                    
                    // The input is made visible in both branches. AdjustHeightOfControls hides it
                    // again when the control is read-only in log mode.
                    txtLogTextBoxInput.Visible = true;
                    txtLogTextBoxInput.ReadOnly = true;
                    txtLogTextBoxHistory.ReadOnly = true;
                    txtTextBoxOnly.ReadOnly = true;
                }
                else
                {
                    txtLogTextBoxInput.Visible = true;
                    LogControlType lType = GetLogControlType();
                    if (lType != LogControlType.AutoText)
                    {
                        txtLogTextBoxInput.ReadOnly = false;
                        txtTextBoxOnly.ReadOnly = false;
                    }
                    txtLogTextBoxHistory.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Used to set text which is non-editable.
        /// </summary>
        public string ProtectedText
        {
            get
            {
                return mProtectedText;
            }
            set
            {
                mProtectedText = value;
            }
        }

         /// <summary>
         /// Used to retrieve user input from the control.
         /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string InputText
        {
           // In single-box mode, returns the trimmed box text. In log mode, returns "" unless the
           // trimmed input is longer than the trimmed prefix. For example, an input holding only
           // the prefix has equal trimmed lengths and yields "".
           get
            {
                if (IsLogControlMode)
                {
                    if (txtLogTextBoxInput.Text.Trim().Length > this.mProtectedText.Trim().Length)
                    {
                        if (mProtectedText.Length > 0)
                        {
                            return txtLogTextBoxInput.Text.Substring(mProtectedText.Length - 1);
                        }
                        else
                        {
                            return txtLogTextBoxInput.Text;
                        }
                    }
                    else
                        return "";
                }
                else
                    return txtTextBoxOnly.Text.Trim();
            }        
        }

        /// <summary>
        /// Used to retrieve current texts in the control
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            // In log mode, when something was typed after the prefix, returns the input with
            // trailing whitespace trimmed, then a newline, then the history, so the newest entry
            // comes first. For example, input "P - note" and history "old" give "P - note", a new
            // line, then "old". Otherwise it returns only the history.
            get
            {
                if (IsLogControlMode)
                {
                    if (txtLogTextBoxInput.Text.Trim().Length > this.mProtectedText.Trim().Length)
                    {
                        string wReturnString = txtLogTextBoxInput.Text.TrimEnd();
                        if(txtLogTextBoxHistory.Text.Length > 0)
                            wReturnString += Environment.NewLine + this.txtLogTextBoxHistory.Text;

                        return wReturnString;
                    }
                    else
                        return this.txtLogTextBoxHistory.Text;
                }
                else
                    return txtTextBoxOnly.Text.Trim();
            }
            // In log mode, loads the value into the history, offsets lines found by the timestamp
            // scan, and rebuilds the input with a fresh protected prefix. The selection handler is
            // detached meanwhile, so these selections are not moved past the old prefix. The
            // finally block reattaches the handler and raises PropertyChanged, which may write
            // back through the binding.
            set
            {
                if (IsLogControlMode)
                {
                    // Once the value has been loaded, later writes from the binding or from
                    // callers are ignored in log mode.
                    if (mBindingComplete)
                        return;

                    txtLogTextBoxInput.SelectionChanged -= txtInput_SelectionChanged;
                    try
                    {
                        txtLogTextBoxHistory.Text = value;
                        mOriginalText = value;

                        // format each time stamp in log for easy reading
                        int wCheckPoint = 0;
                        // Scans each newline. When the first space-separated token within the next
                        // 10 characters parses as a date in the short format with a two-digit
                        // year, the text before that newline is raised 4 pixels. That text runs
                        // from the previous newline or the start.
                        while (wCheckPoint > -1 && txtLogTextBoxHistory.Text.Length > 1)
                        {
                            wCheckPoint = txtLogTextBoxHistory.Text.IndexOf("\n", wCheckPoint + 1);

                            // Needs more than 11 characters after the newline, so the 10-character
                            // Substring cannot run past the end; shorter trailing lines are
                            // skipped.
                            if (wCheckPoint != -1 && (txtLogTextBoxHistory.Text.Length > (wCheckPoint + 11)))
                            {
                                string[] wTimeStampLines = txtLogTextBoxHistory.Text.Substring(wCheckPoint + 1, 10).Split(' ');

                                DateTime wTemp = DateTime.MinValue;
                                if (DateTime.TryParseExact(wTimeStampLines[0],
                                    DTHelper.GetDTFormat().Replace("yyyy", "yy"), null,
                                    System.Globalization.DateTimeStyles.None, out wTemp))
                                {
                                    // The search starts just before this newline, so the selected
                                    // range is the line above the dated one. A first line without
                                    // an earlier newline starts at 0.
                                    int wStartPoint = txtLogTextBoxHistory.Text.LastIndexOf("\n", wCheckPoint - 1);
                                    if (wStartPoint == -1)
                                        wStartPoint = 0;

                                    txtLogTextBoxHistory.Select(wStartPoint, wCheckPoint - wStartPoint);
                                    txtLogTextBoxHistory.SelectionCharOffset = 4;
                                }
                            }
                        }
                        // Collapses the selection to the start so no text is left selected.
                        txtLogTextBoxHistory.Select(0, 0); // just to get rid of the last selection


                        // we don't want to enter the timestamp and username once the row has been opened
                        bool wEnterTimeStamp = (mProtectedText.Length == 0 || !mBindingComplete);
                        if (wEnterTimeStamp)
                        {
                            string wTimeString = "";
                            if (IncludeTime == true)
                            {
                                wTimeString = DateTime.Now.ToString(DTHelper.GetDTAndTimeFormat());
                            }
                            else
                            {
                                wTimeString = DateTime.Now.ToString(DTHelper.GetDTFormat());
                            }

                            string wUserString = "";
                            if (DisplayUserInitials == true)
                            {
                                wUserString = WCFClient.DataStoreBase.UserInitials.ToUpper();
                            }
                            else
                            {
                                wUserString = WCFClient.DataStoreBase.UserName;
                            }

                            // Replaces the input with an empty Arial RTF document at the system
                            // font size; RTF \fs counts half-points, hence the doubling.
                            // Right-to-left input gets a right-aligned right-to-left paragraph.
                            if (txtLogTextBoxInput.RightToLeft == RightToLeft.Yes)
                                txtLogTextBoxInput.Rtf = @"{\rtf1\fbidis\ansi\ansicpg1252\deff0\deflang4105\stextflow3{\fonttbl{\f0\fnil\fcharset177 Arial; } }
\viewkind4\uc1\pard\rtlpar\qr\f0\rtlch\fs" + ((BaseStyle.SystemFontSizeInPoints * 2).ToString()) + @"\par
}";
                            else
                                txtLogTextBoxInput.Rtf = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fnil\fcharset0 Arial;}}
\viewkind4\uc1\pard\fs" + ((BaseStyle.SystemFontSizeInPoints * 2).ToString()) + @"\par
}
";
                            
                            // The prefix has the form "<date> <user> - " and also becomes the
                            // whole input text.
                            mProtectedText = wTimeString + " " + wUserString + " - ";
                            txtLogTextBoxInput.Text = mProtectedText;

                            // Unprotects everything, colors and protects the prefix, then puts the
                            // caret at the end with normal color and protection off, so typed text
                            // stays unprotected. Sync repeats this same order.
                            txtLogTextBoxInput.SelectAll();
                            txtLogTextBoxInput.SelectionProtected = false;
                            txtLogTextBoxInput.Select(0, mProtectedText.Length);
                            txtLogTextBoxInput.SelectionColor = txtLogTextBoxInput.ForeColor;
                            //we highlight only after SelectionColor so the first entry wont get highlighted.
                            txtLogTextBoxInput.SelectionProtected = true;
                            txtLogTextBoxInput.SelectionLength = 0;
                            txtLogTextBoxInput.SelectionStart = (txtLogTextBoxInput.TextLength + 1);
                            txtLogTextBoxInput.SelectionColor = txtLogTextBoxInput.ForeColor;
                            txtLogTextBoxInput.SelectionProtected = false;

                            // Marks the value as loaded, so further log-mode Text writes are
                            // ignored.
                            mBindingComplete = true;
                        }
                    }
                    finally
                    {
                        // Raised even if the steps above threw.
                        OnPropertyChanged("Text");
                        txtLogTextBoxInput.SelectionChanged += txtInput_SelectionChanged;
                    }
                }
                else
                {
                        // Single-box mode has no binding guard: every write replaces the text and
                        // raises PropertyChanged.
                        txtTextBoxOnly.Text = value;
                    OnPropertyChanged("Text");
                    }
                }
            }

        /// <summary>
        /// Write-only; replaces the whole map. A null map makes ResolvePlaceHolders throw when the
        /// autotext contains braces.
        /// </summary>
        public Dictionary<string, string> PlaceholderValues
        {
            set { mPlaceholderValues = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// When bound, writes the current Text through the first binding, except when its source is
        /// an attached DataRow whose field already equals Text by IComparable. In that case the
        /// method returns early, and PropertyChanged is not raised either. Sources that are not
        /// DataRows, and detached rows, are always written.
        /// </summary>
        private void OnPropertyChanged(string aName)
        {
            if (DataBindings.Count > 0)
            {
                object curText = Text;
                DataRow dr = DataBindings[0].DataSource as DataRow;

                if (dr != null && dr.RowState != DataRowState.Detached)
                {
                    object rowText = dr[DataBindings[0].BindingMemberInfo.BindingField];
                    if (curText is IComparable && rowText is IComparable && ((IComparable)curText).CompareTo(rowText) == 0)
                        return;
                }

                DataBindings[0].WriteValue();
            }
            PropertyChangedEventHandler wEventHandler = PropertyChanged;
            if (wEventHandler != null)
            {
                wEventHandler(this, new PropertyChangedEventArgs(aName));
            }
        }

        /// <summary>
        /// Shared by both menus; SourceControl tells which rich text box opened the menu.
        /// </summary>
        private void CopyClick(Object sender, EventArgs e)
        {
            var wSender = sender as ToolStripItem;
            if (wSender != null)
            {
                var wContextMenu = wSender.Owner as ContextMenuStrip;
                if (wContextMenu != null)
                {
                    var wTextBox = wContextMenu.SourceControl as RichTextBox;
                    wTextBox.Copy();
                }
            }
        }

        /// <summary>
        /// For a SentryEnabledRichTextBox, the clipboard is first rewritten with its own text,
        /// leaving only the plain text format, so Paste inserts unformatted text. Paste then runs
        /// only in an enabled, editable box.
        /// </summary>
        private void PasteClick(Object sender, EventArgs e)
        {
            var wSender = sender as ToolStripItem;
            if (wSender != null)
            {
                var wContextMenu = wSender.Owner as ContextMenuStrip;
                if (wContextMenu != null)
                {
                    var wTextBox = wContextMenu.SourceControl as RichTextBox;
                    if (wTextBox is SpellCheck.SentryEnabledRichTextBox && Clipboard.ContainsText(TextDataFormat.Text))
                        Clipboard.SetText((String)Clipboard.GetData("Text"), TextDataFormat.Text);
                    if (wTextBox.Enabled && !wTextBox.ReadOnly)
                        wTextBox.Paste();
                }
            }
        }

        /// <summary>
        /// Checks this control's ReadOnly flag rather than the boxes', so the dialog still opens
        /// for AutoText-type controls whose boxes are read-only. On OK, the chosen text has its
        /// placeholders resolved and is then appended.
        /// </summary>
        private void AutotextClick(Object sender, EventArgs e)
        {
            if (!ReadOnly)
            {
                using (var auto = new AutotextDialog(LogControlCode.ToString()))
                {
                    // Sets the default cursor before the modal dialog opens.
                    Cursor = Cursors.Default;
                    DialogResult result = auto.ShowDialog(this);

                    if (result != DialogResult.OK)
                        return;

                    AppendSelectedText(ResolvePlaceHolders(auto.SelectedText)); //RichText
                }
            }
        }

        /// <summary>
        /// Repeatedly finds the next "{...}" from searchFrom. A known placeholder is replaced at
        /// every occurrence, and the search resumes after the inserted value. An unknown one is
        /// counted and skipped by one character. The loop stops after 10 unknown placeholders or
        /// when no "{" remains ahead. For example, with only {a} mapped to "1", "{a} and {b}"
        /// becomes "1 and {b}": {b} at index 6 is counted, then the search from 7 finds nothing.
        /// </summary>
        private string ResolvePlaceHolders(string aUnmodifiedText)
        {
            if (aUnmodifiedText.Contains("{") && aUnmodifiedText.Contains("}")) //if there are place holders in the autotext
            {
                string outputText = aUnmodifiedText; //this is where the text with replaced placeholders will be put
                int count = 0; //while resolving placeholders, avoid infinite loops
                int searchFrom = 0; //position from which the next placeholder is looked up

                //while there are placeholders and while we didn't resolve the placeholders yet
                while (outputText.Contains("{") && outputText.Contains("}") && count < 10)
                {
                    int start = outputText.IndexOf("{", searchFrom); //next occurence of placeholder
                    if (start < 0)
                        break;
                    int end = outputText.IndexOf("}", start);
                    if (end < 0)
                        break;
                    int length = end - start + 1; //length of the placeholder

                    string placeHolder = outputText.Substring(start, length); //placeholder to replace with text

                    //keys are put in a dictionary 
                    if (mPlaceholderValues.ContainsKey(placeHolder))
                    {
                        string placeHolderValue = mPlaceholderValues[placeHolder];
                        //replace the placeholder with the value with which it is associated
                        outputText = outputText.Replace(placeHolder, placeHolderValue);
                        // A null value removes the placeholder, because string.Replace treats a
                        // null replacement as empty, and counts as length 0 here.
                        searchFrom = start + (placeHolderValue ?? "").Length;
                    }
                    else
                    {
                        count++; //increase count to keep track how many placeholders could not be resolved
                        searchFrom = start + 1;
                    }
                }

                return outputText;
            }
            else
            {
                return aUnmodifiedText;
            }
        }

    /// <summary>
    /// A read-only box is unlocked for the Undo call and locked again afterwards. In an editable
    /// box, Undo is skipped when the text is exactly the prefix, leaving the prefix in place.
    /// </summary>
    private void UndoClick(Object sender, EventArgs e)
        {
            var wSender = sender as ToolStripItem;
            if (wSender != null)
            {
                var wContextMenu = wSender.Owner as ContextMenuStrip;
                if (wContextMenu != null)
                {
                    var wTextBox = wContextMenu.SourceControl as RichTextBox;
                    if (wTextBox.ReadOnly)
                    {
                        wTextBox.ReadOnly = false;
                        wTextBox.Undo();
                        wTextBox.ReadOnly = true;
                    }
                    else
                    {
                        if (wTextBox.Text != mProtectedText)
                            wTextBox.Undo();
                    }
                }
            }
        }

        /// <summary>
        /// Up or PageUp while the history caret is within 10 pixels of the top moves focus to the
        /// input, with the caret one character before its end. GetCaretPos reports the caret in
        /// client coordinates of the focused window.
        /// </summary>
        private void txtLog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Prior)
            {
                Point point;
                GetCaretPos(out point);

                if (point.Y < 10)
                {
                    txtLogTextBoxInput.Select(txtLogTextBoxInput.Text.Length - 1, 0);
                    txtLogTextBoxInput.Select();
                }
            }
        }

        /// <summary>
        /// Down or PageDown while the input caret is within 30 pixels of the input's bottom moves
        /// focus to the start of the history, but only when the history has text. Ctrl+V and
        /// Shift+Insert first reduce the clipboard to plain text.
        /// </summary>
        private void txtInput_KeyDown(object sender, KeyEventArgs e)
        {
            Point point;
            GetCaretPos(out point);
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Next)
            {
                if (point.Y > txtLogTextBoxInput.Height - 30 && txtLogTextBoxHistory.Text.Trim() != "")
                {
                    txtLogTextBoxHistory.Select(0, 0);
                    txtLogTextBoxHistory.Select();
                }
            }
            else
            {
                if ((e.Control && e.KeyCode == Keys.V) || ((e.Shift && e.KeyCode == Keys.Insert)))
                {
                    if (sender is SpellCheck.SentryEnabledRichTextBox && Clipboard.ContainsText(TextDataFormat.Text))
                    {
                        Clipboard.SetText((String)Clipboard.GetData("Text"), TextDataFormat.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Same plain-text clipboard step as in the input box, applied before the single box
        /// handles the paste key.
        /// </summary>
        private void txtTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control && e.KeyCode == Keys.V) || ((e.Shift && e.KeyCode == Keys.Insert)))
            {
                if (sender is SpellCheck.SentryEnabledRichTextBox && Clipboard.ContainsText(TextDataFormat.Text))
                {
                    Clipboard.SetText((String)Clipboard.GetData("Text"), TextDataFormat.Text);
                }
            }
        }
        
        #region Binding related methods

        /// <summary>
        /// Handles only the first binding added. It sets spell checking, unhooks itself and listens
        /// once for BindingComplete. It reads the value if the binding is active and watches the
        /// bound row's table for disposal. Table_Disposed hooks it up again.
        /// </summary>
        void DataBindings_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            if (DataBindings.Count > 0)
            {
                EnableSpellChecker();
                DataBindings.CollectionChanged -= DataBindings_CollectionChanged;
                DataBindings[0].BindingComplete += LogTextBox_BindingComplete;
                
                // ReadValue pushes the source value through the Text setter while mBindingComplete
                // is still false, so the history and prefix get loaded.
                if (DataBindings[0].IsBinding)
                    DataBindings[0].ReadValue();

                // Only DataRow sources are watched. The previous table is unhooked first, so only
                // one table holds this handler.
                if (DataBindings[0].DataSource is DataRow)
                {
                    if (mPreviousDT != null)
                        mPreviousDT.Disposed -= Table_Disposed;
                    mPreviousDT = ((DataRow)DataBindings[0].DataSource).Table;
                    mPreviousDT.Disposed += Table_Disposed;
                }
            }
        }

        void LogTextBox_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            // we don't want to execute the following block once the binding has been completed once as we may loose the user entered data.
            // e.g., consider a situation where user opens a scheduler with some previously entered data. once the binding is complete, he enter
            // more data to the control and deleted the boound row. So, the scheduler will be refreshed and he will not find the data which he entered.
            // So this block of code need to be only executed once. once the binding is complete.

            this.DataBindings[0].BindingComplete -= LogTextBox_BindingComplete;
            // From here on, log-mode Text writes from the binding are ignored until
            // mBindingComplete is cleared again.
            mBindingComplete = true;            
        }

        /// <summary>
        /// Skipped when the content base is missing, disposed or disposing. Otherwise it drops the
        /// bindings, unprotects and empties both boxes, forgets the prefix, and listens again for a
        /// new first binding.
        /// </summary>
        void Table_Disposed(object sender, EventArgs e)
        {
	        Control parent = CtrHelper.GetContentBase(this);
            if (parent == null || parent.IsDisposed || parent.Disposing )
                return;
            if (mPreviousDT != null)
                mPreviousDT.Disposed -= Table_Disposed;
            DataBindings.Clear();

            txtLogTextBoxInput.SelectAll();
            txtLogTextBoxInput.SelectionProtected = false;
            mProtectedText = "";
            txtLogTextBoxInput.Text = "";
            txtLogTextBoxHistory.Text = "";

            mBindingComplete = false;
            DataBindings.CollectionChanged += DataBindings_CollectionChanged;
        }

        #endregion

        /// <summary>
        /// Copies the new font into the boxes and resizes them.
        /// </summary>
        private void LogTextBox_FontChanged(object sender, EventArgs e)
        {
            AdjustSizesBasedOnFont();
        }

        /// <summary>
        /// Raises the wheel event as this control's own, as does the input handler below.
        /// </summary>
        private void txtLog_MouseWheel(object sender, MouseEventArgs e)
        {
            OnMouseWheel(e);
        }

        private void txtInput_MouseWheel(object sender, MouseEventArgs e)
        {
            OnMouseWheel(e);
        }

        /// <summary>
        /// Records the new content height and resizes. The handler is detached during the resize,
        /// so resizing the input box cannot re-enter it.
        /// </summary>
        private void txtInput_ContentsResized(object sender, ContentsResizedEventArgs e)
        {
            this.txtLogTextBoxInput.ContentsResized -= txtInput_ContentsResized;

            mInputAreaHeigth = e.NewRectangle.Height;
            AdjustHeightOfControls();

            this.txtLogTextBoxInput.ContentsResized += txtInput_ContentsResized;
        }

        /// <summary>
        /// Only stored; the next AdjustHeightOfControls call uses it.
        /// </summary>
        private void txtLog_ContentsResized(object sender, ContentsResizedEventArgs e)
        {
            mLogAreaHeigth = e.NewRectangle.Height;
        }

        /// <summary>
        /// Keeps the selection out of the protected prefix and scrolls so the caret stays visible.
        /// For example, with a 14-character prefix, a click at 5 moves the caret to 14. Selecting
        /// 20 characters from 5 gives start 14, and, when a selection is still reported, length 11,
        /// so the end stays at 25.
        /// </summary>
        private void txtInput_SelectionChanged(object sender, EventArgs e)
        {
            Point point;
            GetCaretPos(out point);
           
            VScrollProperties vScroll = this.VerticalScroll;
            if (txtLogTextBoxInput.Visible == true)
            {
                // When the input is visible, the scroll bar of its parent panel is used instead of
                // this control's own.
                vScroll = ((ScrollableControl)txtLogTextBoxInput.Parent).VerticalScroll;
            }

            // Detached so the selection changes made below do not call this handler again.
            this.txtLogTextBoxInput.SelectionChanged -= txtInput_SelectionChanged;
            try
            {
                // Returning here still runs the finally block, which scrolls and reattaches the
                // handler.
                if (mProtectedText == null || mProtectedText.Length == 0)
                    return;

                int wSelectionStart = txtLogTextBoxInput.SelectionStart;
                int wSelectionLength = txtLogTextBoxInput.SelectionLength;

                if (wSelectionStart < this.mProtectedText.Length)
                {
                    int wLengthDiff = mProtectedText.Length - txtLogTextBoxInput.SelectionStart;
                    if (wLengthDiff < 0)
                        wLengthDiff = 0;

                    txtLogTextBoxInput.SelectionStart = txtLogTextBoxInput.SelectionStart + wLengthDiff;

                    if (txtLogTextBoxInput.SelectionLength > 0 && wSelectionLength - wLengthDiff > 0)
                        txtLogTextBoxInput.SelectionLength = (wSelectionLength - wLengthDiff);
                }
            }
            finally
            {
                // There are two candidates. One puts the caret row at the top: caret Y, capped at
                // Maximum. The other puts it near the bottom: caret Y minus Height plus 45. The
                // one closer to the current value wins, and scrolling happens only when the caret
                // row is off screen. For example, with Height 205, value 0, caret Y 300 and
                // Maximum above 300, the candidates are 300 and 140. 185 <= 300, so the scroll
                // goes to 140.
                int wBarPosition = 0;
                if (point.Y > 0)
                {
                    if (point.Y < vScroll.Maximum)
                        wBarPosition = point.Y;
                    else
                        wBarPosition = vScroll.Maximum;
                }

                int wAltBarPosition = 0;
                int wAdjustNeeded = point.Y - this.Height + 45;
                if (wAdjustNeeded > 0)
                {
                    if (wAdjustNeeded < vScroll.Maximum)
                        wAltBarPosition = wAdjustNeeded;
                    else
                        wAltBarPosition = vScroll.Maximum;
                }

                int wBestPos = wBarPosition;
                if (Math.Abs(vScroll.Value - wBarPosition) > Math.Abs(vScroll.Value - wAltBarPosition))
                    wBestPos = wAltBarPosition;

                int wCurVertScrollValue = vScroll.Value;
                int wBottomOfVisibleRow = wCurVertScrollValue + this.Height - 20;

                if (wCurVertScrollValue >= wBarPosition || wBottomOfVisibleRow <= wBarPosition)
                {
                    vScroll.Value = wBestPos;
                    // If the scroll bar did not take the exact value, one pixel further is tried
                    // while it stays below Maximum.
                    if (vScroll.Value != wBestPos)
                    {
                        if (wBestPos + 1 < vScroll.Maximum)
                        {
                            vScroll.Value = wBestPos + 1;
                        }
                    }
                }

                this.txtLogTextBoxInput.SelectionChanged += txtInput_SelectionChanged;
            }

            // Once the caret is at or past the prefix, protection is turned off for the current
            // selection, so typed text is not protected.
            if (this.txtLogTextBoxInput.SelectionStart >= this.mProtectedText.Length && this.txtLogTextBoxInput.SelectionProtected)
            {
                this.txtLogTextBoxInput.SelectionProtected = false;
            }

            // Other colors at the caret are reset to ForeColor, except the box's RTB1MarkColor.
            if (this.txtLogTextBoxInput.SelectionColor != this.txtLogTextBoxInput.ForeColor && txtLogTextBoxInput.SelectionColor != txtLogTextBoxInput.RTB1MarkColor)
            {
                this.txtLogTextBoxInput.SelectionColor = this.txtLogTextBoxInput.ForeColor;	
            }
        }
        
        /// <summary>
        /// Applies the same two-candidate scroll rule to this control's own scroll bar. The caret Y
        /// is shifted by the input height when the input is visible, because the history is docked
        /// below it.
        /// </summary>
        private void txtLog_SelectionChanged(object sender, EventArgs e)
        {
            Point point;
            GetCaretPos(out point);

            int wBarPosition = 0;
            if (txtLogTextBoxInput.Visible == true)
            {
                point.Y = point.Y + txtLogTextBoxInput.Height;
            }

            if (point.Y > 0)
            {
                if (point.Y < this.VerticalScroll.Maximum)
                    wBarPosition = point.Y;
                else
                    wBarPosition = this.VerticalScroll.Maximum;
            }

            int wAltBarPosition = 0;
            int wAdjustNeeded = point.Y - this.Height + 45;
            if (wAdjustNeeded > 0)
            {
                if (wAdjustNeeded < this.VerticalScroll.Maximum)
                    wAltBarPosition = wAdjustNeeded;
                else
                    wAltBarPosition = this.VerticalScroll.Maximum;
            }

            int wBestPos = wBarPosition;
            if (Math.Abs(this.VerticalScroll.Value - wBarPosition) > Math.Abs(this.VerticalScroll.Value - wAltBarPosition))
                wBestPos = wAltBarPosition;

            int wCurVertScrollValue = this.VerticalScroll.Value;
            int wBottomOfVisibleRow = wCurVertScrollValue + this.Height - 20;

            if (wCurVertScrollValue >= wBarPosition || wBottomOfVisibleRow <= wBarPosition)
            {
                this.VerticalScroll.Value = wBestPos;
                if (this.VerticalScroll.Value != wBestPos)
                {
                    if (wBestPos + 1 < this.VerticalScroll.Maximum)
                    {
                        this.VerticalScroll.Value = wBestPos + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Called when keyboard/mouse focuse is no longer on the control.
        /// </summary>
        private void LogTextBox_Leave(object sender, EventArgs e)
        {
            // Both the input and the whole control raise Leave, so this can run twice in a row.
            Persist();
            if (this.ParentForm != null)
	            this.ParentForm.AcceptButton = DefaultAccept;
        }

        /// <summary>
        /// Clears the form's accept button so Enter adds a line in the input, keeping the old
        /// button in DefaultAccept for Leave. Then it focuses the input.
        /// </summary>
        private void LogTextBox_Enter(object sender, EventArgs e)
        {
            if (this.ParentForm != null && this.ParentForm.AcceptButton != null)
            {
                this.DefaultAccept = this.ParentForm.AcceptButton;
                this.ParentForm.AcceptButton = null;
            }
            this.txtLogTextBoxInput.Focus();
            this.txtLogTextBoxInput.Select();
        }

        private void LogTextBox_SizeChanged(object sender, EventArgs e)
        {
            AdjustHeightOfControls();
        }

	    /// <summary>
	    /// Lock object for AdjustHeightOfControls, which also returns at once when called off the
	    /// UI thread.
	    /// </summary>
	    private object locker = new object();
        /// <summary>
        /// In read-only log mode, hides the input and lets the history fill the space with both
        /// scroll bars and no wrapping. When editable, the history gets height 0 if empty, or its
        /// content height plus vertical margin plus 2, with a minimum of 30. The input takes the
        /// largest of 40, its content height plus margin plus 2, lines times character height, and
        /// the remaining space. For example, content 50 and margin 6 give history 58, and a
        /// 205-pixel control gives input at least 139.
        /// </summary>
        private void AdjustHeightOfControls()
        {
	        if (InvokeRequired)
	        {
		        return;
	        }
			lock (locker) {
				if (IsLogControlMode) {
					if (ReadOnly) {
						txtLogTextBoxInput.Visible = false;
						txtLogTextBoxHistory.ScrollBars = RichTextBoxScrollBars.Both;
						txtLogTextBoxHistory.WordWrap = false;
						txtLogTextBoxHistory.Dock = DockStyle.Fill;
					} else {
						if (txtLogTextBoxHistory.Text.Trim().Length == 0) {
							txtLogTextBoxHistory.Size = new System.Drawing.Size(
								txtLogTextBoxHistory.Size.Width, 0);
						} else {
							txtLogTextBoxHistory.Size = new System.Drawing.Size(
								txtLogTextBoxHistory.Size.Width,
								Math.Max(30, (mLogAreaHeigth + txtLogTextBoxHistory.Margin.Vertical) + 2));
						}

						int newHeight = Math.Max(40, (mInputAreaHeigth + txtLogTextBoxHistory.Margin.Vertical) + 2);
						newHeight = Math.Max(newHeight, txtLogTextBoxInput.Lines.Length * mCharHeigth);
						newHeight = Math.Max(newHeight, this.Height - this.Margin.Vertical - txtLogTextBoxHistory.Height - 2);

						txtLogTextBoxInput.Size = new System.Drawing.Size(txtLogTextBoxInput.Size.Width, newHeight);

						if (txtLogTextBoxInput.Width - 24 >= 0)
						{
							// The autotext button sits 24 pixels from the right edge, and text
							// wraps 25 pixels in, so typing stays clear of the button.
							btnAutoText.Location = new Point(txtLogTextBoxInput.Width - 24, 1);
						}

						if (txtLogTextBoxInput.Width - 25 >= 0)
						{
							txtLogTextBoxInput.RightMargin = txtLogTextBoxInput.Width - 25;
						}
					}
				} else {
					if (txtTextBoxOnly.Width - 24 >= 0)
					{
						btnAutoText.Location = new Point(txtTextBoxOnly.ClientSize.Width - 24, 1);
					}

					if (txtTextBoxOnly.Width - 25 >= 0)
					{
						txtTextBoxOnly.RightMargin = txtTextBoxOnly.ClientSize.Width - 25;
					}
				}
			}
        }

        /// <summary>
        /// Marshals itself to the UI thread when needed. When Text differs from mOriginalText, it
        /// writes the value back through OnPropertyChanged and records it. It then syncs every
        /// other LogTextBox bound to the same source and field.
        /// </summary>
        internal void Persist()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(Persist));
                return;
            }

            string wText = Text;
		    if (this != null && wText != null)
		    {
			    if (mOriginalText == null || !mOriginalText.Replace("\r\n", "\n").Equals(wText)) {
				    OnPropertyChanged("Text");
				    mOriginalText = wText;

				    foreach (Control control in CtrHelper.GetControls(CtrHelper.GetContentBase(this))) {
					    if (control is LogTextBox && control.DataBindings.Count > 0 && DataBindings.Count > 0 &&
					        control.DataBindings[0].DataSource == DataBindings[0].DataSource &&
					        control.DataBindings[0].BindingMemberInfo.BindingField ==
					        DataBindings[0].BindingMemberInfo.BindingField && control != this) {
						    ((LogTextBox)control).Sync(this);
					    }
				    }
			    }
		    }
        }

        /// <summary>
        /// Copies all three texts from the given control. Setting Text resets the formatting, so
        /// protection is reapplied over this control's prefix. The prefix is taken from the source
        /// only when this control's value was not yet loaded. If the copied input is shorter than
        /// this control's prefix, a space is appended.
        /// </summary>
        private void Sync(LogTextBox logTextBox)
        {
            this.txtLogTextBoxInput.SelectionChanged -= txtInput_SelectionChanged;

            txtLogTextBoxInput.Text = logTextBox.txtLogTextBoxInput.Text;
            txtTextBoxOnly.Text = logTextBox.txtTextBoxOnly.Text;

            if (txtLogTextBoxInput.Text.Length < mProtectedText.Length)
            {
                txtLogTextBoxInput.Text += " ";
            }

            txtLogTextBoxHistory.Text = logTextBox.txtLogTextBoxHistory.Text;
            if (!this.mBindingComplete)
            {
                mProtectedText = logTextBox.mProtectedText;
                mBindingComplete = true;
            }
            
            txtLogTextBoxInput.SelectAll();
            txtLogTextBoxInput.SelectionProtected = false;
            txtLogTextBoxInput.Select(0, mProtectedText.Length);
            txtLogTextBoxInput.SelectionColor = txtLogTextBoxInput.ForeColor;
            //we highlight only after SelectionColor so the first entry wont get highlighted.
            txtLogTextBoxInput.SelectionProtected = true;
            txtLogTextBoxInput.SelectionLength = 0;
            txtLogTextBoxInput.SelectionStart = (txtLogTextBoxInput.TextLength + 1);
            txtLogTextBoxInput.SelectionColor = txtLogTextBoxInput.ForeColor;
            txtLogTextBoxInput.SelectionProtected = false;

            this.txtLogTextBoxInput.SelectionChanged += txtInput_SelectionChanged;
        }
        #endregion

        #region Initialize LogTextBox controls

        /// <summary>
        /// This method is used to initalize the labels on the controls
        /// </summary>
        private void InitializeLocalization()
        {
            // Empties all boxes and loads the notice text shown by HideHistory from Lang.
            txtLogTextBoxInput.Text = "";
            txtLogTextBoxHistory.Text = "";
            txtTextBoxOnly.Text = "";
            txtNoHistory.Text = Localization.Lang.lparenPreviousNotesAreNotShownWhenMultipleWorklistRowsAreSelectedrparen;
        }

        #endregion

        #region Auto Text

        /// <summary>
        /// Used to enable spell checker
        /// </summary>
        public void EnableSpellChecker()
        {
            // A lookup flag of "Y" turns spell checking on for both input boxes, and any other
            // value turns it off. With no row for the code, the settings stay as they are, off as
            // set in the designer.
            LogControl.l_log_controlRow row = LogControlDS.l_log_control.FindBylog_control_code(LogControlCode.ToString());

            if (row != null)
            {
                if (row.spellcheck_enabled_flag == "Y")
                {
                    txtLogTextBoxInput.SpellCheckEnabled = true;
                    txtTextBoxOnly.SpellCheckEnabled = true;
                }
                else
                {
                    txtLogTextBoxInput.SpellCheckEnabled = false;
                    txtTextBoxOnly.SpellCheckEnabled = false;
                }
            }
        }

        /// <summary>
        /// Resizes and raises this control's TextChanged with null arguments.
        /// </summary>
        private void txtTextBoxOnly_TextChanged(object sender, EventArgs e)
        {
            AdjustHeightOfControls();
            if (TextChanged != null)
                TextChanged(this, null);
        }

        /// <summary>
        /// Access key checked by HandleLogHistoryEditingPermission; when empty, the history cannot
        /// be edited.
        /// </summary>
        public string EditLogPermissionString = "";

        /// <summary>
        /// Sets editing permission on Log Book.
        /// </summary>
        public void HandleLogHistoryEditingPermission()
        {
            // The history becomes editable only with a non-empty key, Full access and an editable
            // control. Otherwise Paste, at menu index 1, is disabled and the history is locked.
            if (IsLogControlMode)
            {
                if (EditLogPermissionString.Length > 0 &&
                   AccessManager.GetAccessLevel(EditLogPermissionString) == Level.Full && !this.ReadOnly)
                {
                    txtLogTextBoxHistory.ReadOnly = false;
                }
                else
                {
                    txtLogTextBoxHistory.ContextMenuStrip.Items[1].Enabled = false;
                    txtLogTextBoxHistory.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Used to enable or disable other menu items based on the control type.
        /// </summary>
        public void InitializeAutoTextMode()
        {
            // In single-box mode, moves the autotext button from the input box into the single
            // box. AppendSelectedText then targets whichever box holds the button.
            if (!IsLogControlMode && txtLogTextBoxInput.Controls.Contains(btnAutoText))
            {
                txtLogTextBoxInput.Controls.Remove(btnAutoText);
                txtTextBoxOnly.Controls.Add(btnAutoText);
            }
            btnAutoText.Visible = false;
            btnAutoText.Image = null;
            btnAutoText.ButtonElement.ToolTipText = "";

            // Text hides the Autotext menu item and makes the boxes editable. AutoText shows the
            // item and button but locks the boxes, so text enters only through the dialog.
            // FreeAndAutotext allows both. Any other type leaves the button hidden and the boxes'
            // editable state unchanged.
            LogControlType lType = GetLogControlType();

            if (lType == LogControlType.Text)
            {
                txtLogTextBoxInput.ContextMenuStrip.Items[2].Visible = false;
                txtLogTextBoxInput.ReadOnly = false;
                txtTextBoxOnly.ReadOnly = false;
            }
            else
                if (lType == LogControlType.AutoText)
                {
                    txtLogTextBoxInput.ContextMenuStrip.Items[2].Visible = true;
                    txtLogTextBoxInput.ReadOnly = true;
                    txtTextBoxOnly.ReadOnly = true;
                    btnAutoText.Visible = true;
                    btnAutoText.Image = Resources.autotext;
                    btnAutoText.ImageAlignment = ContentAlignment.MiddleCenter;
                    btnAutoText.ButtonElement.ToolTipText = Autotext;
                }
                else
                    if (lType == LogControlType.FreeAndAutotext)
                    {
                        txtLogTextBoxInput.ContextMenuStrip.Items[2].Visible = true;
                        txtLogTextBoxInput.ReadOnly = false;
                        txtTextBoxOnly.ReadOnly = false;
                        btnAutoText.Visible = true;
                        btnAutoText.Image = Resources.free_and_autotext;
                        btnAutoText.ImageAlignment = ContentAlignment.MiddleCenter;
                        btnAutoText.ButtonElement.ToolTipText = FreeAndAutotext;
                    }
        }

        /// <summary>
        /// Resizes when the history text changes.
        /// </summary>
        private void txtLog_TextChanged(object sender, EventArgs e)
        {
            AdjustHeightOfControls();
        }

        /// <summary>
        /// Runs when the input has a prefix but its RTF has no \protect\ control word, as after a
        /// font change. It reapplies protection over the prefix and restores the caret, with the
        /// selection handler detached.
        /// </summary>
        private void TxtLogTextBoxInput_FontChanged(object sender, EventArgs e)
        {
            if (mProtectedText.Length > 0 && !txtLogTextBoxInput.Rtf.Contains("\\protect\\"))
            {
                int wSelectionStart = txtLogTextBoxInput.SelectionStart;
                int wSelectionLength = txtLogTextBoxInput.SelectionLength;

                this.txtLogTextBoxInput.SelectionChanged -= txtInput_SelectionChanged;
                txtLogTextBoxInput.SelectAll();
                txtLogTextBoxInput.SelectionProtected = false;
                txtLogTextBoxInput.Select(0, mProtectedText.Length);
                txtLogTextBoxInput.SelectionProtected = true;
                txtLogTextBoxInput.SelectionLength = wSelectionLength;
                txtLogTextBoxInput.SelectionStart = wSelectionStart;
                txtLogTextBoxInput.SelectionProtected = false;
                this.txtLogTextBoxInput.SelectionChanged += txtInput_SelectionChanged;
            }
        }

        /// <summary>
        /// Resizes and raises this control's TextChanged with null arguments.
        /// </summary>
        private void txtInput_TextChanged(object sender, EventArgs e)
        {
            AdjustHeightOfControls();
            if (TextChanged != null)
                TextChanged(this, null);
        }

        /// <summary>
        /// Ctrl+Z is handled here for whichever inner box has focus, with the same rules as the
        /// Undo menu item. It is always reported as handled, even when neither box has focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.Z))
            {
                // This is the proper keystroke to capture.
                RichTextBox wTextBox = txtLogTextBoxInput.Focused ? (RichTextBox)txtLogTextBoxInput : (txtTextBoxOnly.Focused ? (RichTextBox)txtTextBoxOnly : null);
                if (wTextBox != null)
                {
                    if (wTextBox.ReadOnly)
                    {
                        wTextBox.ReadOnly = false;
                        wTextBox.Undo();
                        wTextBox.ReadOnly = true;
                    }
                    else if (wTextBox.Text != mProtectedText)
                        wTextBox.Undo();
                }
                return true;
            }
            // Call the base class
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returning the current position stops the control from scrolling when a child box gets
        /// focus.
        /// </summary>
        protected override System.Drawing.Point ScrollToControl(Control activeControl)
        {
            return this.AutoScrollPosition;
        }

        /// <summary>
        /// Resets the selected log control to the point when the control is created.
        /// </summary>
        public void ResetData()
        {
            // Clears the flag so Text = "" empties the history and writes a new prefix. That write
            // sets the flag again, so it is cleared once more and the next bound value can load.
            mBindingComplete = false;
            Text = "";
            mBindingComplete = false;
        }

        /// <summary>
        /// Hides History section of the log control.
        /// If hidden, the control is disabled to display previously saved data.
        /// </summary>
        public void HideHistory()
        {
            // Replaces the history with the notice box and lets the input fill the panel.
            this.txtLogTextBoxHistory.Visible = false;
            this.txtNoHistory.Visible = true;
            this.txtLogTextBoxInput.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Targets the rich text box that holds the autotext button, or the log input when the
        /// button's parent is not one.
        /// </summary>
        private void AppendSelectedText(String TextToAppend)
        {
            var wTxtLogTextBoxInput = txtLogTextBoxInput;

            SentryEnabledRichTextBox newInput = btnAutoText.Parent as SentryEnabledRichTextBox;
            if (newInput != null)
                wTxtLogTextBoxInput = newInput;
            
            if(mClearPreviousOnAutoText)
            {
                wTxtLogTextBoxInput.Clear();
            }

            wTxtLogTextBoxInput.AppendText(TextToAppend);
        }

        /// <summary>
        /// Skips the lookup in the designer. Enum.Parse takes the row's type as an enum name and
        /// throws on an unknown name. As a side effect, display_as_textbox_flag "N" selects log
        /// mode and any other value selects single-box mode. With no row, the type is Text and the
        /// mode is unchanged.
        /// </summary>
        private LogControlType GetLogControlType()
        {
            LogControlType wType;
            LogControl.l_log_controlRow dr = null;
            if (!DesignerMode.IsDesignerMode)
            {
                dr = LogControlDS.l_log_control.FindBylog_control_code(LogControlCode.ToString());
            }
            if (dr != null)
            {
                wType = (LogControlType)Enum.Parse(typeof(LogControlType), dr.type);
                IsLogControlMode = dr.display_as_textbox_flag == "N";
            }
            else
            {
                wType = LogControlType.Text;
            }
            return wType;
        }
        #endregion

        /// <summary>
        /// Also run by ReBind. A read-only container forces ReadOnly first, so the permission and
        /// autotext steps that follow see it.
        /// </summary>
        private void LogTextBox_Load(object sender, EventArgs e)
        {
            if (CtrHelper.GetIsReadOnlyContent(this) && !ReadOnly)
                ReadOnly = true;
            AdjustSizesBasedOnFont();
            HandleLogHistoryEditingPermission();
            InitializeAutoTextMode();
        }

        /// <summary>
        /// Copies the control font into all boxes, measures "X" to get the character height, then
        /// resizes.
        /// </summary>
        private void AdjustSizesBasedOnFont()
        {
            this.txtTextBoxOnly.Font = this.Font;
            txtLogTextBoxHistory.Font = this.Font;
            txtLogTextBoxInput.Font = this.Font;
            Graphics graph = Graphics.FromHwnd(txtLogTextBoxHistory.Handle);
            SizeF strSize = graph.MeasureString("X", txtLogTextBoxHistory.Font, 100, StringFormat.GenericTypographic);
            mCharHeigth = (int)strSize.Height +1;
            AdjustHeightOfControls();
        }

        #region Helper Method to Communicate w/ Unmanaged API

        /// <summary>This method returns window the caret co-ordinates</summary>
        /// <param name="lpPoint">Point object to hold the caret co-ordinate</param>
        /// <returns>Retruns true or false based on the methods success/failure</returns>
        [DllImport("user32.dll")]
        static extern bool GetCaretPos(out Point lpPoint);

        /// <summary>
        /// Hides Control.TextChanged. It is raised by changes in the input box and the single box
        /// only, not the history.
        /// </summary>
        public event EventHandler TextChanged;

        /// <summary>
        /// Raised with null arguments when a key is released in the log input box.
        /// </summary>
        public event EventHandler TextKeyUp;

        void txtLogTextBoxInput_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.TextKeyUp != null)
                TextKeyUp(this, null);
        }
        #endregion

        /// <summary>
        /// The three context menus were created in code, outside components, so they are disposed
        /// here explicitly. The table's Disposed hook is removed last, so disposing the table later
        /// does not call into this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // dispose sub-components
            txtLogTextBoxHistory?.ContextMenuStrip?.Dispose();
            txtLogTextBoxInput?.ContextMenuStrip?.Dispose();
            txtTextBoxOnly?.ContextMenuStrip?.Dispose();

            wPrevValuesHistory = null;
            wPrevValuesInput = null;

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            
            base.Dispose(disposing);
            
	        if (mPreviousDT != null)
	        {
		        mPreviousDT.Disposed -= Table_Disposed;
		        mPreviousDT = null;
	        }
        }

        #region OnPropertyChanged Event Handlers

        /// <summary>
        /// Raised by OnPropertyChanged, only with the name "Text". It is skipped when the bound row
        /// already holds the same value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        #endregion
    }
}
