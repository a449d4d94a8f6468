/*
 * Implements a multi-select type-ahead control. Each row of the bound DataView (DataSource) is
 * shown as a bordered panel in flowLayoutPanel1, holding a text label and a small remove label,
 * and the auto-complete input box txt is always kept as the last child. Text typed or picked in
 * txt goes through CheckSelection, which creates a row in DataSource.Table using defaults parsed
 * from the view's RowFilter and passes it to AddItem to build the panel; btnRemove_Click and
 * ClearItem take items away, and PopulateCollection rebuilds everything from the table. The
 * selected panel is known only by its BackColor equalling SelectedLblColor, and while a panel is
 * selected, focus sits in the off-screen txtOffScreen so arrow, delete and typed keys reach
 * txtOffScreen_KeyDown. Selecting a panel also moves the CurrencyManager position of DataSource,
 * and CurrentSelectionIsValid blocks input and navigation while controls bound to the same table
 * report an error.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Interfaces;
using Localization;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using UILib.Components;
using UILib.Helpers;
using UILib.Managers;
using WCFClient;
using WCFClient.ServiceReference;

#endregion

namespace UILib.Controls
{
    public class MultiTypeAhead : UserControl
    {
        /// <summary>
        /// Win32 SendMessage imported from User32.dll, with the window handle and both message
        /// parameters typed as int.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(int hWnd, // handle to destination window 
            int Msg, // message 
            int wParam, // first message parameter 
            int lParam // second message parameter 
        );

        /// <summary>
        /// Event argument carrying the DataRow an event concerns; AddedItem and SelectionChanged
        /// pass the live row, while RemovedItem passes the matching row from a copied DataSet so
        /// its values can still be read after the live row is deleted or removed.
        /// </summary>
        public class EvenmtArgSelectedRow : EventArgs
        {
            public DataRow dr;
        }

        public event EventHandler SelectionChanged;
        /// <summary>
        /// AddingItem and RemoveingItem are raised with a CancelEventArgs before the change
        /// happens; setting Cancel stops it, and a cancelled add also removes the new row from
        /// DataSource.Table.
        /// </summary>
        public event CancelEventHandler AddingItem;
        public event EventHandler AddedItem;
        public event CancelEventHandler RemoveingItem;
        public event EventHandler RemovedItem;
        /// <summary>
        /// Static cache shared by every instance, mapping an indication lookup key to the label
        /// text built for it in UpdateLabelOnTable_RowChanged, so the DataStore call for that key's
        /// description is made once per key for the life of the process.
        /// </summary>
        public static Hashtable mHashTableOfICDLookups = new Hashtable();
        /// <summary>
        /// Static flag set for the whole of btnRemove_Click in any instance; while it is true,
        /// CurrentSelectionIsValid in every instance clears errors on bound controls instead of
        /// re-validating them.
        /// </summary>
        public static bool blnInRemove = false;

        public TxtWithAuthComplete txt;
        /// <summary>
        /// When true, CheckSelection, btnSearch_Click, txtOffScreen_KeyDown and Select return
        /// early; btnSearch_Click sets it once a CustomSearchEvent handler leaves Cancel false.
        /// </summary>
        public bool blnSusspendMT;
        /// <summary>
        /// The one pending timer used by txt_TextChanged to move the caret; each new qualifying
        /// text change disposes the previous timer and starts a fresh one.
        /// </summary>
        System.Windows.Forms.Timer tmrDelayTextChange;
        /// <summary>
        /// True from the start of AddItem's main work until tmrClearAfterTelerekAfterAddItem ticks
        /// about 10 ms later, so CheckSelection, Select and the key handlers ignore input raised by
        /// the add itself.
        /// </summary>
        bool blnInAddItem;
        /// <summary>
        /// Body part lookup dataset, loaded the first time an order or study item label needs a
        /// body part description.
        /// </summary>
        BodyPart mBodyPartDataset;
        /// <summary>
        /// Optional outside control updated by Select and ClearItem; its Tag, when it is a string,
        /// is used as a format string, with the selected item's text or LabelNullText as argument
        /// {0}.
        /// </summary>
        public Control LabelToUpdateOnSelection;
        public bool LabelUsesLastPartOnly;
        /// <summary>
        /// True while PopulateCollection or Select(int) runs; it stops SelectInput and
        /// DeSelectInput from moving focus and makes AddItem hide the input box instead of focusing
        /// it.
        /// </summary>
        bool mBlnLoadingFromSource;
        /// <summary>
        /// When false, AdjustHeight never resizes the control.
        /// </summary>
        public bool AllowDynamicHeight = true;
        public string LabelNullText = "";

        /// <summary>
        /// Whether an item already carries primary_default_flag = 'Y'; AddItem marks the first item
        /// it adds while this is false and then sets it true.
        /// </summary>
        public bool HasPrimary
        {
            get => mHasPrimary;
            set => mHasPrimary = value;
        }

        /// <summary>
        /// The label shown in bold as the primary item; ContextMenu_Click moves the bold font and
        /// the 'Y' flag from it to the clicked label, and ClearItem clears it when its panel goes.
        /// </summary>
        Label currentLabel;
        bool mHasPrimary = false;

        /// <summary>
        /// Shows or hides the input box directly.
        /// </summary>
        public bool DropdownVisibility
        {
            get => txt.Visible;
            set => txt.Visible = value;
        }

        /// <summary>
        /// Theme colors read once per instance. StandardLblColor is an unselected panel's
        /// background, and SelectedLblColor marks the selected panel; GetIndexOfCurrentSelection,
        /// GetCurrentDataRow, btnRemove_Click and txtOffScreen_KeyDown find the selection only by
        /// comparing BackColor with it.
        /// </summary>
        Color StandardLblColor = RadControlsWinFormsApp1.Managers.StyleManager.GetInstance().RadListControlBackColor;
        Color SelectedLblColor = RadControlsWinFormsApp1.Managers.StyleManager.GetInstance().RadGridViewSelectedRowColor;
        Color LblTextColor = RadControlsWinFormsApp1.Managers.StyleManager.GetInstance().RadLabelForeColor;

        /// <summary>
        /// Checked only in the single-row path of CheckSelection, and only for the Personnel lookup
        /// data set and the IndicationsForTypeAhead data set.
        /// </summary>
        public bool ForceUniqueSelection { get; set; } = false;

        /// <summary>
        /// When true, AddItem shows the raw DisplayField value instead of looking up a description.
        /// </summary>
        public bool SkipLookupEntry { get; set; } = false;
        /// <summary>
        /// When true, btnRemove_Click removes the panel and leaves the data row untouched.
        /// </summary>
        public bool IgnoreRowStateWhenRemoving { get; set; } = false;

        /// <summary>
        /// DisplayField names for which a person lookup gets no search button, referring menu or
        /// referring filter in AddItem and PopulateCollection.
        /// </summary>
        List<string> mNotReferringKeyColumns;

        /// <summary>
        /// When true, AddItem builds remove labels with no text or click handlers, and keyboard and
        /// double-click removal are skipped.
        /// </summary>
        public bool HideRemoveButton
        {
            get => mHideRemoveButton;
            set => mHideRemoveButton = value;
        }

        private bool mHideDropdownAttributes = false;

        public bool HideDropdownAttributes
        {
            get => mHideDropdownAttributes;
            // The element tree is probed first: when the second child of the first element is the
            // arrow button, that child and the third child are hidden; otherwise the list
            // element's ArrowButton is hidden. The built-in arrow is hidden for either value, and
            // only btnDropDown's visibility follows the flag.
            set
            {
                mHideDropdownAttributes = value;
                if (txt.GetChildAt(0).GetChildAt(1) is RadDropDownListArrowButtonElement)
                {
                    txt.GetChildAt(0).GetChildAt(1).Visibility =
                        Telerik.WinControls.ElementVisibility.Hidden;
                    txt.GetChildAt(0).GetChildAt(2).Visibility =
                        Telerik.WinControls.ElementVisibility.Hidden;
                }
                else
                {
                    txt.DropDownListElement.ArrowButton.Visibility =
                        Telerik.WinControls.ElementVisibility.Hidden;
                }

                if (!mHideDropdownAttributes)
                {
                    btnDropDown.Visible = true;
                }
                else
                {
                    btnDropDown.Visible = false;
                }
            }
        }

        /// <summary>
        /// Keeps txt visible when focus leaves flowLayoutPanel1 and after PopulateCollection,
        /// unless the control is ReadOnly.
        /// </summary>
        public bool AlwaysShowInputBox = false;

        /// <summary>
        /// Both buttons are docked to the control's edge outside flowLayoutPanel1; btnSearch starts
        /// a referring search or raises CustomSearchEvent, and btnDropDown opens the suggest list
        /// after a short delay.
        /// </summary>
        RadButton btnSearch = new RadButton();
        RadButton btnDropDown = new RadButton();

        /// <summary>
        /// Either flag stops AddItem from giving the remove label its text and handlers; only
        /// mHideRemoveButton also blocks removal by Delete, Backspace or double-click.
        /// </summary>
        public bool mHideRemoveButton = false;
        public bool mWELNOZAHideRemoveButton = false;

        /// <summary>
        /// The parameterless constructor builds the non-indexed input box.
        /// </summary>
        public MultiTypeAhead() : this(false)
        {
        }

        /// <summary>
        /// Time the drop-down popup last closed, read by btnDropDown_Click to spot a click that
        /// arrives right after the popup closed.
        /// </summary>
        DateTime mPrevPopupClosed = DateTime.MinValue;

        /// <summary>
        /// Maximum number of items; 0 means no limit. With a limit of 2, txt is hidden once two
        /// panels exist and shown again when a removal leaves fewer than two.
        /// </summary>
        int mEntryLimitCount = 0;

        public int TypeAheadLimitEntryCount
        {
            get => mEntryLimitCount;
            set => mEntryLimitCount = value;
        }

        /// <summary>
        /// When non-empty, only lookup values whose Value string is in this list can be picked:
        /// txtEnterSoPopulateDropDown disables the other list items,
        /// DropDownList_SelectedIndexChanging cancels them and CheckSelection ignores them. The
        /// property only lets callers set it.
        /// </summary>
        List<string> mAllowableProcedures = new List<string>();

        public List<string> AllowableProcedures
        {
            set => mAllowableProcedures = value;
        }

        /// <summary>
        /// User group keys counted as privileged; DropDownList_SelectedIndexChanging and AddItem
        /// compare picked values and row user_group_key values against them.
        /// </summary>
        List<string> mPrivilegedUserGroupKeys = new List<string>();

        public List<string> PrivilegedUserGroupKeys
        {
            get => mPrivilegedUserGroupKeys;
            set => mPrivilegedUserGroupKeys = value;
        }

        /// <summary>
        /// Set when a privileged user group is picked from the list, and cleared by btnRemove_Click
        /// once no privileged key is left in SelectedUserGroupKeys.
        /// </summary>
        private bool mPrivilegedUserGroupSelected = false;

        public bool PrivilegedUserGroupSelected
        {
            get => mPrivilegedUserGroupSelected;
            set => mPrivilegedUserGroupSelected = value;
        }

        /// <summary>
        /// User group keys picked while privileged selection was allowed; btnRemove_Click removes a
        /// key when its newly added row is removed.
        /// </summary>
        List<string> mSelectedUserGroupKeys = new List<string>();

        public List<string> SelectedUserGroupKeys
        {
            get => mSelectedUserGroupKeys;
            set => mSelectedUserGroupKeys = value;
        }

        /// <summary>
        /// Rows added while a privileged group was selected whose user_group_key is privileged; it
        /// is hidden from designer serialization because it holds live DataRows.
        /// </summary>
        List<DataRow> mAddedUserGroupDataRows = new List<DataRow>();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DataRow> AddedUserGroupDataRows
        {
            get => mAddedUserGroupDataRows;
            set => mAddedUserGroupDataRows = value;
        }

        /// <summary>
        /// Focus holder placed outside the visible area so keyboard input can go to
        /// txtOffScreen_KeyDown while an item, not txt, is selected.
        /// </summary>
        TextBox txtOffScreen = new TextBox();
        /// <summary>
        /// Makes the first OnPaint run AdjustLayout once the control has real sizes;
        /// PopulateCollection sets it again after each rebuild.
        /// </summary>
        bool mBlnFirstPaint = true;

        /// <summary>
        /// blnIndexed picks TxtWithAuthCompleteIndexed instead of TxtWithAuthComplete for the input
        /// box. InitializeComponent must run first because txt is added to flowLayoutPanel1, where
        /// it starts as the only child and is moved back to the end after every panel AddItem adds.
        /// </summary>
        public MultiTypeAhead(bool blnIndexed)
        {
            ForceUniqueSelection = false;
            InitializeComponent();
            if (blnIndexed)
            {
                txt = new TxtWithAuthCompleteIndexed();
            }
            else
            {
                txt = new TxtWithAuthComplete();
            }

            txt.AutoCompleteMode = AutoCompleteMode.Suggest;
            txt.Dock = DockStyle.Fill;
            txt.Location = new System.Drawing.Point(2, 0);
            txt.Margin = new Padding(0);
            txt.Name = "txt";
            txt.Size = new System.Drawing.Size(165, 20);
            txt.TabIndex = 0;
            txt.Leave += txt_Leave;
            flowLayoutPanel1.Controls.Add(txt);
            // Lets Tab reach txt_KeyDown, where it either runs the search or commits the typed
            // text.
            txt.DropDownListElement.TextBox.TextBoxItem.AcceptsTab = true;

            flowLayoutPanel1.BackColor = RadControlsWinFormsApp1.Managers.StyleManager.GetInstance().RadDropDownBackColor;
            Text = "";
            Padding = new Padding(1, 1, 1, 2);
            Margin = new Padding(1, 1, 1, 2);

            txt.KeyDown += txt_KeyDown;
            flowLayoutPanel1.Click += flowLayoutPanel1_Click;
            SizeChanged += MultiTypeAhead_SizeChanged;
            BorderStyle = BorderStyle.None;
            Paint += MultiTypeAhead_Paint;

            // Enter has two handlers: one focuses the input box, the other repaints so the border
            // switches to its focused color.
            Enter += MultiTypeAhead_Enter;
            Enter += MultiTypeAhead_Enter_Leave;
            Leave += MultiTypeAhead_Enter_Leave;
            RightToLeftChanged += MultiTypeAhead_RightToLeftChanged;

            // Keeps the inherited font size but switches the family to Arial.
            Font = new System.Drawing.Font("Arial", Font.Size);
            btnSearch.Visible = false;
            btnSearch.TabStop = false;

            btnDropDown.Visible = false;
            btnDropDown.TabStop = false;
            btnDropDown.EnableTheming = true;

            // The location (1000,1000) lies outside the control's default 583 by 150 size, so the
            // box can hold focus without being seen.
            txtOffScreen.Location = new System.Drawing.Point(1000, 1000);
            Controls.Add(txtOffScreen);
            txtOffScreen.KeyDown += txtOffScreen_KeyDown;

            // BeforeLostFocus lets txt_LostFocus run the search before focus actually leaves txt.
            txt.BeforeLostFocus += txt_LostFocus;
            txt.TextChanged += txt_TextChanged;
            txt.DropDownListElement.TextBox.KeyUp += TextBox_KeyUp;
            flowLayoutPanel1.LostFocus += flowLayoutPanel1_LostFocus;
            flowLayoutPanel1.Enter += flowLayoutPanel1_Enter;
            flowLayoutPanel1.Leave += flowLayoutPanel1_Leave;
            txt.Enter += txt_Enter;

            btnSearch.Text = "";
            btnSearch.Name = "btnSearch";
            btnSearch.Image = UILib.Properties.Resources.Search;
            btnSearch.AutoSize = false;
            btnSearch.Size = new System.Drawing.Size(18, 18);
            btnSearch.Location = new System.Drawing.Point(0, 0);
            btnSearch.Dock = DockStyle.Right;
            Controls.Add(btnSearch);
            btnSearch.BringToFront();

            btnDropDown.AutoSize = false;
            btnDropDown.ImageAlignment = ContentAlignment.MiddleCenter;
            btnDropDown.Size = new System.Drawing.Size(RadControlsWinFormsApp1.Managers.StyleManager.GetInstance().RadDropDownArrowWidth, 19);
            btnDropDown.BackColor = btnDropDown.ButtonElement.ButtonFillElement.BackColor = RadControlsWinFormsApp1.Managers.StyleManager.GetInstance().RadDropDownArrowBackColor;
            btnDropDown.ButtonElement.ButtonFillElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            btnDropDown.ButtonElement.BorderElement.ForeColor = RadControlsWinFormsApp1.Managers.StyleManager.GetInstance().RadDropDownBorderColor;

            if (RadControlsWinFormsApp1.Managers.StyleManager.IsBackColorDark(btnDropDown))
            {
                btnDropDown.Image = UILib.Properties.Resources.downarrowwhite;
            }
            else
            {
                btnDropDown.Image = UILib.Properties.Resources.downarrow;
            }

            btnDropDown.MaximumSize = new System.Drawing.Size(RadControlsWinFormsApp1.Managers.StyleManager.GetInstance().RadDropDownArrowWidth, 19);
            btnDropDown.Location = new System.Drawing.Point(0, 0);
            btnDropDown.Dock = DockStyle.Right;
            btnDropDown.Click += btnDropDown_Click;
            // Removing before adding keeps exactly one PopupClosed subscription from this
            // instance.
            txt.DropDownListElement.PopupClosed -= DropDownListElement_PopupClosed;
            txt.DropDownListElement.PopupClosed += DropDownListElement_PopupClosed;

            Controls.Add(btnDropDown);
            btnDropDown.BringToFront();
            btnSearch.Click += btnSearch_Click;

            // Person key columns that are not referring fields, so lookups on them skip the
            // referring search behavior.
            mNotReferringKeyColumns = new List<string>();
            mNotReferringKeyColumns.AddRange(new string[] { "marketer_person_key", "proxy_person_key" });
            Load += MultiTypeAhead_Load;

        }

        void MultiTypeAhead_Load(object sender, EventArgs e)
        {
            Layout += MultiTypeAhead_Layout;
        }

        void MultiTypeAhead_Layout(object sender, LayoutEventArgs e)
        {
            Layout -= MultiTypeAhead_Layout;
        }

        /// <summary>
        /// In right-to-left layout the drop-down button docks left and the drop-down element
        /// mirrors, and txt takes the control's setting.
        /// </summary>
        void MultiTypeAhead_RightToLeftChanged(object sender, EventArgs e)
        {
            if (RightToLeft == RightToLeft.Yes)
            {
                btnDropDown.Dock = DockStyle.Left;
                txt.DropDownListElement.RightToLeft = true;
            }
            else
            {
                btnDropDown.Dock = DockStyle.Right;
                txt.DropDownListElement.RightToLeft = false;
            }

            txt.RightToLeft = RightToLeft;
        }

        /// <summary>
        /// Focusing the control puts the caret in the input box, except while items are being
        /// loaded from the data source.
        /// </summary>
        void MultiTypeAhead_Enter(object sender, EventArgs e)
        {
            if (!mBlnLoadingFromSource)
            {
                SelectInput();
            }
        }

        /// <summary>
        /// Both Enter and Leave repaint, because MultiTypeAhead_Paint picks the border color from
        /// ContainsFocus.
        /// </summary>
        void MultiTypeAhead_Enter_Leave(object sender, EventArgs e)
        {
            Invalidate();
        }

        #region Dropdown

        /// <summary>
        /// A click within 200 ms of the popup closing is handled as a close: focus moves to the
        /// panel and flowLayoutPanel1_Leave hides the input box. Any other click opens the list
        /// through a 100 ms timer; the timer is started before its Tick handler is attached, which
        /// is harmless because ticks are only delivered through the message loop.
        /// </summary>
        void btnDropDown_Click(object sender, EventArgs e)
        {
            if (DateTime.Now.Subtract(mPrevPopupClosed).TotalMilliseconds < 200)
            {
                flowLayoutPanel1.Focus();
                flowLayoutPanel1_Leave(null, null);
                return;
            }

            var tmrDelayDropDownOpen = new System.Windows.Forms.Timer();
            tmrDelayDropDownOpen.Enabled = true;
            tmrDelayDropDownOpen.Interval = 100;
            tmrDelayDropDownOpen.Start();
            tmrDelayDropDownOpen.Tick += tmrDelayDropDownOpen_Tick;
        }

        void tmrDelayDropDownOpen_Tick(object sender, EventArgs e)
        {
            // The timer is stopped on its first tick so it acts once. While an error blocks input,
            // the tick reports the error instead of opening the list.
            SuspendLayout();
            ((System.Windows.Forms.Timer)sender).Stop();
            if (blnWaitingForErrorResolution)
            {
                Control wCtr = CurrentSelectionIsValid();
                if (wCtr != null)
                {
                    // The label for the control in error is found by walking the tab order
                    // backwards from it and skipping a control whose text is '*'. With a label
                    // 'Patient Name:' and error text 'is required', the message becomes 'Patient
                    // Name' is required; without a label before it, the message is empty.
                    Control wNextControl = wCtr.Parent.GetNextControl(wCtr, false);
                    if (wNextControl.Text.Trim().Equals("*"))
                    {
                        wNextControl = wCtr.Parent.GetNextControl(wNextControl, false);
                    }

                    string wMessage = string.Empty;
                    if (wNextControl is Label || wNextControl is RadLabel)
                    {
                        wMessage = "'" + wNextControl.Text.Trim().Replace(":", "") + "'" + " " + this.GetErrorProvider().GetError(wCtr);
                    }

                    RadMessageBoxHelper.BeginShowMessageBox(wMessage, "Error", null);
                    wCtr.FocusControl();
                }

                ResumeLayout(false);
            }
            else
            {
                SelectInput();
                // For the control named mtaPathCodes, the list's scroll maximum is raised by 5 and
                // item auto-sizing is on while the popup opens, then auto-sizing is turned off
                // again after layout.
                if (Name == "mtaPathCodes")
                {
                    txt.DropDownListElement.ListElement.VScrollBar.Maximum = txt.DropDownListElement.ListElement.VScrollBar.Maximum + 5;
                    txt.DropDownListElement.ListElement.AutoSizeItems = true;
                }

                txt.DropDownListElement.ShowPopup();
                // Removing before adding keeps a single subscription. The handler removes itself
                // after one change and is also removed 10 ms after the popup closes, so only a
                // pick made while this popup is open commits through CheckSelection.
                txt.DropDownListElement.SelectedIndexChanged -= DropDownListElement_SelectedIndexChanged;
                txt.DropDownListElement.SelectedIndexChanged += DropDownListElement_SelectedIndexChanged;

                ((System.Windows.Forms.Timer)sender).Dispose();
                ResumeLayout(false);
                PerformLayout();
                if (Name == "mtaPathCodes")
                {
                    txt.DropDownListElement.ListElement.AutoSizeItems = false;
                }
            }
        }

        /// <summary>
        /// Records the close time for btnDropDown_Click and waits 10 ms before detaching
        /// SelectedIndexChanged, so a selection raised while the popup closes still reaches
        /// CheckSelection.
        /// </summary>
        void DropDownListElement_PopupClosed(object sender, RadPopupClosedEventArgs args)
        {
            mPrevPopupClosed = DateTime.Now;

            var tmrDelayClosePopupMsgSoSelectionCanOccur = new System.Windows.Forms.Timer();
            tmrDelayClosePopupMsgSoSelectionCanOccur.Enabled = true;
            tmrDelayClosePopupMsgSoSelectionCanOccur.Interval = 10;
            tmrDelayClosePopupMsgSoSelectionCanOccur.Start();
            tmrDelayClosePopupMsgSoSelectionCanOccur.Tick += tmrDelayClosePopupMsgSoSelectionCanOccur_Tick;
        }

        /// <summary>
        /// Disposes its own one-shot timer, then detaches the selection handler.
        /// </summary>
        void tmrDelayClosePopupMsgSoSelectionCanOccur_Tick(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Timer)sender).Dispose();
            txt.DropDownListElement.SelectedIndexChanged -= DropDownListElement_SelectedIndexChanged;
        }

        /// <summary>
        /// Detaches itself first so a selection change caused by CheckSelection does not call it
        /// again.
        /// </summary>
        void DropDownListElement_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            txt.DropDownListElement.SelectedIndexChanged -= DropDownListElement_SelectedIndexChanged;
            CheckSelection();
        }

        #endregion

        #region BtnSearch

        /// <summary>
        /// When a handler is attached, btnSearch raises this event instead of the built-in
        /// referring prompt, Enter in txt is swallowed, txt_LostFocus does nothing, and the border
        /// is still painted while btnSearch is visible.
        /// </summary>
        public event EventHandler CustomSearchEvent;

        /// <summary>
        /// Returns at once when blnSusspendMT is set. When an error is pending it reports the
        /// error, unless an add is still settling.
        /// </summary>
        void btnSearch_Click(object sender, EventArgs e)
        {
            if (blnSusspendMT)
            {
                return;
            }

            if (blnWaitingForErrorResolution)
            {
                if (blnInAddItem)
                {
                    return;
                }

                Control wCtr = CurrentSelectionIsValid();
                if (wCtr != null)
                {
                    Control wNextControl = wCtr.Parent.GetNextControl(wCtr, false);
                    if (wNextControl.Text.Trim().Equals("*"))
                    {
                        wNextControl = wCtr.Parent.GetNextControl(wNextControl, false);
                    }

                    string wMessage = string.Empty;
                    if (wNextControl is Label || wNextControl is RadLabel)
                    {
                        wMessage = "'" + wNextControl.Text.Trim().Replace(":", "") + "'" + " " + this.GetErrorProvider().GetError(wCtr);
                    }

                    RadMessageBoxHelper.BeginShowMessageBox(wMessage, "Error", null);
                    wCtr.FocusControl();
                }
            }
            else
            {
                // Handlers receive a CancelEventArgs. Leaving Cancel false sets blnSusspendMT,
                // which from then on makes this method and CheckSelection return immediately;
                // setting Cancel true only skips that.
                if (CustomSearchEvent != null)
                {
                    var ev = new CancelEventArgs();
                    ev.Cancel = false;
                    CustomSearchEvent(this, ev);
                    if (!ev.Cancel)
                    {
                        blnSusspendMT = true;
                        return;
                    }
                }
                else
                {
                    // The typed text goes to the hosting content's PromptForReferring and is
                    // cleared from txt. The click handler is detached for the length of the
                    // prompt, so clicks on btnSearch during the prompt do not start another one.
                    string wText = txt.Text;
                    txt.Text = "";
                    btnSearch.Click -= btnSearch_Click;
                    int wID = ((IComponents)UILib.Helpers.CtrHelper.GetContentBase(this)).PromptForReferring(wText, this);
                    btnSearch.Click += btnSearch_Click;
                    // A positive id becomes a new row whose DisplayField holds the id, plus the
                    // defaults parsed from the RowFilter. The list is then rebuilt with
                    // PopulateCollection instead of adding a single panel through AddItem.
                    if (wID > 0)
                    {
                        if (blnWaitingForErrorResolution)
                        {
                            return;
                        }

                        var wDefaultsTmp = new List<KeyValuePair<string, object>>();
                        var wDefaults = new KeyValuePair<string, object>(DisplayField, wID);
                        wDefaultsTmp.Add(wDefaults);
                        AddDefaults(wDefaultsTmp, DataSource.RowFilter);
                        var wDR = DataHelper.AddEmptyRow(DataSource.Table, null, wDefaultsTmp);
                        PopulateCollection();
                    }

                    // After any prompt, the input box is cleared, shown and focused at every level
                    // of the Rad element, ready for the next entry.
                    SelectInput();
                    txt.Text = "";
                    txt.DropDownListElement.TextBox.TextBoxItem.SelectAll();
                    txt.Focus();
                    txt.Select();
                    txt.DropDownListElement.TextBox.TextBoxItem.Select();
                }
            }
        }

        #endregion

        /// <summary>
        /// Entering the input box first refreshes the error state, which can hide txt again, and
        /// then fills the suggest list.
        /// </summary>
        void txt_Enter(object sender, EventArgs e)
        {
            CurrentSelectionIsValid();
            txtEnterSoPopulateDropDown(sender, e);
        }

        void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Unless AlwaysShowInputBox is set, leaving the panel clears every flow break, hides txt
        /// and recomputes the height, so items pack onto as few rows as they fit.
        /// </summary>
        void flowLayoutPanel1_Leave(object sender, EventArgs e)
        {
            if (!AlwaysShowInputBox)
            {
                foreach (Control wCtr in flowLayoutPanel1.Controls)
                {
                    flowLayoutPanel1.SetFlowBreak(wCtr,
                                                  false);
                }

                txt.Visible = false;
                AdjustLayout();
            }
        }

        /// <summary>
        /// Moves focus to the control after this one in the parent form's tab order; it needs
        /// ParentForm to be set and a next control to exist.
        /// </summary>
        void TabToNextControl()
        {
            Control wNext;
            wNext = ParentForm.GetNextControl(this, true);

            wNext.FocusControl();
        }

        bool mBlnInSelectInput = false;

        /// <summary>
        /// When focus comes into the panel from inside txt while btnDropDown is shown and
        /// SelectInput is not running, focus is passed on to the next control after the current
        /// message. Otherwise txt is shown and flow breaks are set before the height is recomputed.
        /// </summary>
        void flowLayoutPanel1_Enter(object sender, EventArgs e)
        {
            if (!mBlnInSelectInput && ActiveControl != null && ActiveControl.Parent == txt &&
                btnDropDown.Visible)
            {
                BeginInvoke((Action)TabToNextControl);
            }
            else
            {
                txt.Visible = true;
                int wInt = 0;
                // Every child except the last two loses its flow break, and the last item panel
                // and txt get one. With three panels and txt (four children), indices 0 and 1 get
                // false and indices 2 and 3 get true.
                for (; wInt < flowLayoutPanel1.Controls.Count - 2; wInt++)
                {
                    flowLayoutPanel1.SetFlowBreak(flowLayoutPanel1.Controls[wInt], false);
                }

                for (; wInt < flowLayoutPanel1.Controls.Count; wInt++)
                {
                    flowLayoutPanel1.SetFlowBreak(flowLayoutPanel1.Controls[wInt], true);
                }

                AdjustLayout();
            }
        }

        void flowLayoutPanel1_LostFocus(object sender, EventArgs e)
        {
        }

        private static unsafe void UnsafeReplace(string from,
                                                 string to)
        {
            fixed (char* toPtr = to)
            {
                for (int i = 0; i < to.Length; i++)
                {
                    toPtr[i] = from[i];
                }
            }
        }

        /// <summary>
        /// Detaches itself while it runs, so text changes it causes do not re-enter, and
        /// re-attaches in finally.
        /// </summary>
        void txt_TextChanged(object sender, EventArgs e)
        {
            txt.TextChanged -= txt_TextChanged;
            try
            {
                // With no selected item there is nothing to line up, so the method returns after
                // checking the suggest popup.
                if (txt.SelectedItem == null)
                {
                    if (txt.DropDownListElement.AutoCompleteSuggest != null)
                    {
                        if (!txt.DropDownListElement.AutoCompleteSuggest.DropDownList.Popup.Visible)
                        {
                            txt.DropDownListElement.AutoCompleteSuggest.DropDownList.ClosePopup();
                        }
                    }

                    return;
                }

                txt.Text.Equals("");
                // When the text exactly matches the selected item's display text, a 10 ms timer
                // moves the caret to the end, after the current text-change handling has finished.
                if (txt.Text.ToString().Equals(txt.SelectedItem.DisplayValue) && txt.Text.Trim().Length > 0)
                {
                    if (tmrDelayTextChange != null)
                    {
                        tmrDelayTextChange.Dispose();
                        tmrDelayTextChange = null;
                    }

                    tmrDelayTextChange = new System.Windows.Forms.Timer();
                    tmrDelayTextChange.Enabled = true;
                    tmrDelayTextChange.Interval = 10;
                    tmrDelayTextChange.Start();
                    tmrDelayTextChange.Tick += tmrDelayTextChange_Tick;
                }
            }
            finally
            {
                txt.TextChanged += txt_TextChanged;
            }
        }

        /// <summary>
        /// The condition is checked again because the text or the selection may have changed, or
        /// txt may have been disposed, during the 10 ms.
        /// </summary>
        void tmrDelayTextChange_Tick(object sender, EventArgs e)
        {
            tmrDelayTextChange.Dispose();
            tmrDelayTextChange = null;
            if (txt.IsDisposed || txt.SelectedItem == null)
            {
                return;
            }

            if (txt.Text.ToString().Equals(txt.SelectedItem.DisplayValue) && txt.Text.Trim().Length > 0)
            {
                txt.SelectionLength = 0;
                txt.SelectionStart = txt.Text.Length;
            }
        }

        /// <summary>
        /// Handles keys while an item is selected and focus is parked in the off-screen box. While
        /// an error is pending, every key only reports the error, except when an add is settling or
        /// the control is suspended.
        /// </summary>
        void txtOffScreen_KeyDown(object sender,
                                  KeyEventArgs e)
        {
            if (blnWaitingForErrorResolution)
            {
                if (blnInAddItem || blnSusspendMT)
                {
                    return;
                }

                Control wCtr = CurrentSelectionIsValid();
                if (wCtr != null)
                {
                    Control wNextControl = wCtr.Parent.GetNextControl(wCtr, false);
                    if (wNextControl.Text.Trim().Equals("*"))
                    {
                        wNextControl = wCtr.Parent.GetNextControl(wNextControl, false);
                    }

                    string wMessage = string.Empty;
                    if (wNextControl is Label || wNextControl is RadLabel)
                    {
                        wMessage = "'" + wNextControl.Text.Trim().Replace(":", "") + "'" + " " + this.GetErrorProvider().GetError(wCtr);
                    }

                    RadMessageBoxHelper.BeginShowMessageBox(wMessage, "Error", null);
                    wCtr.FocusControl();
                }

                return;
            }

            // Up and Left move the selection to the previous panel, and Down and Right to the next
            // one, never onto txt. With three panels and txt (four children) and index 2 selected,
            // Down gives 3, which is not below 3, so the selection stays.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left)
            {
                int wIdx = GetIndexOfCurrentSelection() - 1;
                if (wIdx > -1)
                {
                    Select(flowLayoutPanel1.Controls[wIdx]);
                }
            }

            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right)
            {
                int wIdx = GetIndexOfCurrentSelection() + 1;
                if (wIdx < flowLayoutPanel1.Controls.Count - 1)
                {
                    Select(flowLayoutPanel1.Controls[wIdx]);
                }
            }

            // Delete and Backspace remove the first selected panel through its remove label,
            // Controls[0], unless removal is hidden; the key is consumed either way.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                foreach (Control wCtr in flowLayoutPanel1.Controls)
                {
                    if (wCtr.BackColor == SelectedLblColor)
                    {
                        if (!mHideRemoveButton)
                        {
                            btnRemove_Click(wCtr.Controls[0],
                                            null);
                        }

                        return;
                    }
                }
            }

            // Other keys are swallowed unless their KeyValue is a letter or digit. A letter or
            // digit reopens the input and seeds it with that character. NumPad key values read as
            // letters when cast to char (NumPad7 is 103, 'g'), so their digit is taken from the
            // last character of the key name instead. Tab is left to normal focus movement.
            if (e.KeyCode != Keys.Tab && !char.IsLetterOrDigit((char)e.KeyValue))
            {
                e.Handled = true;
            }
            else
            {
                if (e.KeyCode != Keys.Tab)
                {
                    e.Handled = true;
                    SelectInput();
                    if (e.KeyCode.ToString().StartsWith("NumPad"))
                    {
                        var wKeycode = e.KeyCode.ToString();
                        txt.Text = wKeycode[wKeycode.Length - 1].ToString();
                        txt.SelectionLength = 0;
                        txt.SelectionStart = 1;
                    }
                    else
                    {
                        txt.Text = ((char)e.KeyValue).ToString();
                        txt.SelectionLength = 0;
                        txt.SelectionStart = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index in flowLayoutPanel1.Controls of the first child whose BackColor equals
        /// SelectedLblColor, or -1 when none does.
        /// </summary>
        int GetIndexOfCurrentSelection()
        {
            foreach (Control wCtr in flowLayoutPanel1.Controls)
            {
                if (wCtr.BackColor == SelectedLblColor)
                {
                    return flowLayoutPanel1.Controls.IndexOf(wCtr);
                }
            }

            return -1;
        }

        /// <summary>
        /// The border is drawn after the normal paint, and the first paint after construction or
        /// PopulateCollection also runs AdjustLayout.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            MultiTypeAhead_Paint(this, e);
            if (mBlnFirstPaint)
            {
                mBlnFirstPaint = false;
                AdjustLayout();
            }
        }

        /// <summary>
        /// The border is drawn during background painting too, so erasing the background does not
        /// wipe it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            MultiTypeAhead_Paint(this, e);
        }

        /// <summary>
        /// Nothing is drawn while the search button is visible and no custom search handler is
        /// attached. The pen uses a fixed RGB color while focus is inside the control and the theme
        /// border color otherwise. Four nested rectangles at offsets 0 to 3 form a thick frame, and
        /// with btnDropDown visible a short diagonal line is added at the top right corner.
        /// </summary>
        void MultiTypeAhead_Paint(object aSender,
                                  PaintEventArgs aArg)
        {
            if (btnSearch.Visible && CustomSearchEvent == null)
            {
                return;
            }

            Pen wPen;
            if (ContainsFocus)
            {
                wPen = new Pen(
                               Color.FromArgb(
                                              135,
                                              149,
                                              241));
            }
            else
            {
                wPen = new Pen(RadControlsWinFormsApp1.Managers.StyleManager.GetInstance().RadDropDownBorderColor);
            }

            try
            {
                if (btnDropDown.Visible)
                {
                    aArg.Graphics.DrawRectangle(
                                                wPen,
                                                1,
                                                1,
                                                Width - 2,
                                                Height - 2);
                    aArg.Graphics.DrawRectangle(
                                                wPen,
                                                0,
                                                0,
                                                Width,
                                                Height);

                    aArg.Graphics.DrawRectangle(
                                                wPen,
                                                2,
                                                2,
                                                Width - 4,
                                                Height - 4);
                    aArg.Graphics.DrawRectangle(
                                                wPen,
                                                3,
                                                3,
                                                Width - 6,
                                                Height - 6);
                    aArg.Graphics.DrawLine(
                                           wPen,
                                           Width - 4,
                                           1,
                                           Width,
                                           4);
                }
                else
                {
                    aArg.Graphics.DrawRectangle(
                                                wPen,
                                                1,
                                                1,
                                                Width - 2,
                                                Height - 2);
                    aArg.Graphics.DrawRectangle(
                                                wPen,
                                                0,
                                                0,
                                                Width,
                                                Height);

                    aArg.Graphics.DrawRectangle(
                                                wPen,
                                                2,
                                                2,
                                                Width - 4,
                                                Height - 4);
                    aArg.Graphics.DrawRectangle(
                                                wPen,
                                                3,
                                                3,
                                                Width - 6,
                                                Height - 6);
                }
            }
            finally
            {
                // The pen is created on every paint, so it is disposed in finally.
                wPen.Dispose();
            }
        }

        void MultiTypeAhead_SizeChanged(object aSender,
                                        EventArgs aArg)
        {
        }

        /// <summary>
        /// A click anywhere on the item area opens the input box.
        /// </summary>
        void flowLayoutPanel1_Click(object aSender,
                                    EventArgs aArg)
        {
            SelectInput();
        }

        /// <summary>
        /// Keys pressed while txt is hidden are swallowed. The order of checks matters: Backspace
        /// on empty text, Escape, and Up or Left on blank text leave the input before the error
        /// check; then an error on the selected row blocks every other key; only after that do
        /// Space, comma, Enter and Tab commit typed text through CheckSelection, whose result
        /// decides whether the key is consumed.
        /// </summary>
        void txt_KeyDown(object aSender,
                         KeyEventArgs aArg)
        {
            if (!txt.Visible)
            {
                aArg.Handled = true;
                aArg.SuppressKeyPress = true;
                return;
            }

            // NumPad0 is suppressed and sent again through SendKeys as the character 0.
            if (aArg.KeyCode == Keys.NumPad0)
            {
                aArg.Handled = true;
                aArg.SuppressKeyPress = true;
                SendKeys.Send("0");
                return;
            }

            // Backspace on empty text parks focus in txtOffScreen when at least one item exists,
            // so the next arrow or Delete key acts on items.
            if (aArg.KeyCode == Keys.Back &&
                txt.Text.Length == 0)
            {
                if (flowLayoutPanel1.Controls.Count > 1)
                {
                    DeSelectInput();
                }

                aArg.Handled = true;
                return;
            }

            // F4 is swallowed so the key does not toggle the drop-down.
            if (aArg.KeyCode == Keys.F4)
            {
                aArg.Handled = true;
                aArg.SuppressKeyPress = true;
            }
            else
            {
                if (aArg.KeyCode == Keys.Escape)
                {
                    txt.Text = "";
                    DeSelectInput();
                    aArg.Handled = true;
                    return;
                }
                else
                {
                    if (aArg.KeyCode == Keys.Up ||
                        aArg.KeyCode == Keys.Left)
                    {
                        if (txt.Text.Trim().Length == 0)
                        {
                            DeSelectInput();
                            aArg.Handled = true;
                            return;
                        }
                    }
                }
            }

            // While the selected row has a bound control in error, every remaining key is
            // swallowed and focus jumps to that control.
            Control wCtr = CurrentSelectionIsValid();
            if (wCtr != null)
            {
                wCtr.FocusControl();
                aArg.Handled = true;
                aArg.SuppressKeyPress = true;
                return;
            }
            else
            {
                // Space or comma commits only when there is text. When CheckSelection returns
                // false, for example because the text matches no item exactly, Handled stays false
                // and the space or comma is typed normally.
                if (aArg.KeyCode == Keys.Space)
                {
                    if (txt.Text.Trim().Length > 0)
                    {
                        aArg.Handled = CheckSelection();
                        return;
                    }
                }
                else
                {
                    if (aArg.KeyCode == Keys.Oemcomma)
                    {
                        if (txt.Text.Trim().Length > 0)
                        {
                            aArg.Handled = CheckSelection();
                            return;
                        }
                    }
                    else
                    {
                        // Enter is swallowed whenever a custom search handler exists; otherwise it
                        // commits the typed text like Space.
                        if (aArg.KeyCode == Keys.Return)
                        {
                            if (CustomSearchEvent != null)
                            {
                                aArg.Handled = true;
                                aArg.SuppressKeyPress = true;
                                return;
                            }

                            if (txt.Text.Trim().Length > 0)
                            {
                                aArg.Handled = CheckSelection();
                                return;
                            }
                        }
                        else
                        {
                            // Tab with text runs the search when the search button shows;
                            // otherwise it commits the text. A Tab that commits nothing moves
                            // focus as usual.
                            if (aArg.KeyCode == Keys.Tab)
                            {
                                if (btnSearch.Visible &&
                                    txt.Text.Trim().Length > 0)
                                {
                                    aArg.Handled = true;
                                    aArg.SuppressKeyPress = true;
                                    btnSearch.PerformClick();
                                }
                                else
                                {
                                    if (txt.Text.Trim().Length > 0)
                                    {
                                        aArg.Handled = CheckSelection();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Delete closes the suggest popup if it is open; the key itself
                                // still edits the text.
                                if (aArg.KeyCode == Keys.Delete)
                                {
                                    if (txt.DropDownListElement.AutoCompleteSuggest.DropDownList.Popup.Visible)
                                    {
                                        txt.DropDownListElement.AutoCompleteSuggest.DropDownList.ClosePopup();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Commits the text in txt as one or more new rows when the drop-down has a selected item
        /// whose display text equals the text exactly. It returns true when a commit was tried,
        /// even if validation rejected it, or when the selected value is outside
        /// mAllowableProcedures; it returns false when nothing matched or the method is blocked.
        /// Callers use the result as KeyEventArgs.Handled, and mInCheckSel stops re-entry from
        /// events raised while rows are added.
        /// </summary>
        public bool CheckSelection()
        {
            if (mInCheckSel || blnInAddItem || blnSusspendMT)
            {
                return false;
            }

            mInCheckSel = true;
            try
            {
                if (txt == null || txt.IsDisposed)
                {
                    return false;
                }

                if (txt.Text.Trim().Length > 0 && !btnSearch.Visible)
                {
                    // Without the search button, the text and the allowed list are passed to
                    // CustomAutoSuggestHelper.SelectIfOnlyElement before the selected item is
                    // read.
                    CustomAutoSuggestHelper.SelectIfOnlyElement(txt, mAllowableProcedures);
                }

                if (txt.SelectedItem == null ||
                    txt.Text.Trim().Length == 0)
                {
                    return false;
                }

                // A value outside a non-empty allowed list returns true without adding anything,
                // so the committing key is consumed and the text stays.
                if (mAllowableProcedures != null && mAllowableProcedures.Count > 0 &&
                    !mAllowableProcedures.Contains(txt.SelectedItem.Value == null ? ""
                                                      : txt.SelectedItem.Value.ToString()))
                {
                    return true;
                }

                if (txt.Text.ToString().Equals(txt.SelectedItem.DisplayValue) && txt.Text.Trim().Length > 0)
                {
                    // The pick counts as extra content when the selected item's LookupEntry.Source
                    // names one of the ExtraLookupContent tables; PopulateCollection sets that
                    // Source for every extra entry.
                    bool wBlnExtra = false;
                    if (ExtraContentDisplayField != null && ExtraContentDisplayField != ""
                                                         && ExtraLookupContent.Length != 0)
                    {
                        foreach (DataTable wDt in ExtraLookupContent)
                        {
                            if (wDt.TableName == ((LookupEntry)txt.SelectedItem.DataBoundItem).Source)
                            {
                                wBlnExtra = true;
                                break;
                            }
                        }
                    }

                    DataRow[] wDr = null;
                    KeyValuePair<string, object> wDefaults;
                    if (wBlnExtra)
                    {
                        wDefaults = new KeyValuePair<string, object>(ExtraContentDisplayField, txt.SelectedValue);
                        // For c_order_item, an extra pick expands into one row per matching row of
                        // the first table in the extra data set that has the DisplayField column,
                        // ordered by sequence_id when that column exists.
                        if (DataSource.Table.TableName == "c_order_item")
                        {
                            DataTable wTbl = null;
                            foreach (DataTable dt in ExtraLookupContent[0].DataSet.Tables)
                            {
                                if (dt.Columns.Contains(DisplayField))
                                {
                                    wTbl = dt;
                                    break;
                                }
                            }

                            string wSort = "";
                            if (wTbl.Columns.Contains("sequence_id"))
                            {
                                wSort = "sequence_id";
                            }

                            // Single quotes in the value are doubled for the filter syntax, so a
                            // value A'B becomes the filter text 'A''B'.
                            wDr = wTbl.Select(ExtraContentDisplayField + " = '" + txt.SelectedValue.ToString()
                                                                                                 .Replace(
                                                                                                          "'",
                                                                                                          "''")
                                                                                                 + "'", wSort);
                        }
                    }
                    else
                    {
                        wDefaults = new KeyValuePair<string, object>(DisplayField, txt.SelectedValue);
                    }

                    // txt is cleared before any rows are added, so AddItem and its events see an
                    // empty input.
                    txt.Text = "";
                    string wError = null;
                    var wNewDataRows = new List<DataRow>();
                    if (wDr != null && wDr.Length != 0)
                    {
                        foreach (DataRow dr in wDr)
                        {
                            var wDefaultsTmp = new List<KeyValuePair<string, object>>();
                            wDefaultsTmp.Add(wDefaults);
                            wDefaultsTmp.Add(
                                             new KeyValuePair<string, object>(
                                                                              DisplayField,
                                                                              dr[DisplayField]));
                            // A sequence_id already used in DataSource.Table is moved past the row
                            // count: with sequence_id 2 already present and 5 rows in the table,
                            // the new row gets 7.
                            if (DataSource.Table.Columns.Contains("sequence_id"))
                            {
                                var wIdx = (int)dr["sequence_id"];
                                if (DataSource.Table.Select("sequence_id=" + wIdx.ToString()).Length != 0)
                                {
                                    wIdx = wIdx + DataSource.Table.Rows.Count;
                                }

                                wDefaultsTmp.Add(
                                                 new KeyValuePair<string, object>(
                                                                                  "sequence_id",
                                                                                  wIdx));
                            }

                            // The RowFilter defaults are added to each row, so the new row falls
                            // inside the view and shows up in it.
                            AddDefaults(wDefaultsTmp, DataSource.RowFilter);
                            var wNewDR = DataHelper.AddEmptyRow(DataSource.Table, null, wDefaultsTmp);
                            wError = null;
                            // Rows that implement IDataErrorInfo are checked on the column just
                            // filled; a non-null error rejects the row.
                            if (wNewDR is IDataErrorInfo)
                            {
                                if (wBlnExtra)
                                {
                                    wError = ((IDataErrorInfo)wNewDR)[ExtraContentDisplayField];
                                }
                                else
                                {
                                    wError = ((IDataErrorInfo)wNewDR)[DisplayField];
                                }
                            }

                            if (wError == null)
                            {
                                AddItem(wNewDR);
                                wNewDataRows.Add(wNewDR);
                            }
                            else
                            {
                                // A rejected row is removed from the table and the loop stops; the
                                // rows already added from this batch are removed further down.
                                DataSource.Table.Rows.Remove(wNewDR);
                                txt.Text = "";
                                break;
                            }
                        }
                    }
                    else
                    {
                        var wDefaultsTmp = new List<KeyValuePair<string, object>>();
                        wDefaultsTmp.Add(wDefaults);
                        AddDefaults(wDefaultsTmp, DataSource.RowFilter);
                        wError = null;
                        // The duplicate check runs before the row exists: for Personnel by
                        // person_key, which every existing row must hold as an int, and for
                        // IndicationsForTypeAhead by indication_key within the view's filter, for
                        // example "order_key = 5 and indication_key = 12".
                        if (ForceUniqueSelection)
                        {
                            if (LookupDataSet == "Personnel")
                            {
                                if (DataSource.Table.Rows.Cast<DataRow>().Any(
                                                         row => (int)row["person_key"] ==
                                                                (int)wDefaults.Value))
                                {
                                    wError = "duplicate selection";
                                }
                            }
                            else if (LookupTable.DataSet.DataSetName.Equals("IndicationsForTypeAhead"))
                            {
                                if (DataSource.Table.Select(DataSource.RowFilter + " and indication_key = " + (wDefaults.Value?.ToString() ?? "")).Length != 0)
                                {
                                    wError = "duplicate selection";
                                }
                            }
                        }

                        // The row is added even when a duplicate error is already known, so
                        // validation can read it; rejected rows are removed again below.
                        var wNewDR = DataHelper.AddEmptyRow(DataSource.Table, null, wDefaultsTmp);
                        if (wNewDR is IDataErrorInfo && wError == null)
                        {
                            if (wBlnExtra)
                            {
                                wError = ((IDataErrorInfo)wNewDR)[ExtraContentDisplayField];
                            }
                            else
                            {
                                wError = ((IDataErrorInfo)wNewDR)[DisplayField];
                            }
                        }

                        // For l_person_address_x_referring_practice, the new row counts itself, so
                        // more than one match for its practice and address means a duplicate.
                        if(DataSource.Table.ToString().Equals("l_person_address_x_referring_practice"))
                        {
                            if (DataSource.Table.Select("referring_practice_key = " + (wDefaults.Value?.ToString() ?? "") + "and person_address_key = " + (wNewDR["person_address_key"])?.ToString()).Length > 1)
                            {
                                wError = "duplicate selection";
                            }                            
                        }

                        if (wError == null)
                        {
                            AddItem(wNewDR);
                        }
                        else
                        {
                            DataSource.Table.Rows.Remove(wNewDR);
                            txt.Text = "";
                        }
                    }

                    // If any row of a multi-row batch failed, every row of that batch already
                    // added is removed from the table and its panel through RemoveItem, so a pick
                    // adds all of its rows or none.
                    if (wNewDataRows.Count > 0 && wError != null)
                    {
                        foreach (DataRow wAddedRow in wNewDataRows)
                        {
                            DataSource.Table.Rows.Remove(wAddedRow);
                            RemoveItem(wAddedRow);
                        }
                    }

                    return true;
                }
            }
            finally
            {
                mInCheckSel = false;
            }

            return false;
        }

        bool mInCheckSel = false;

        void Table_RowChanging(object sender,
                               DataRowChangeEventArgs e)
        {
        }

        /// <summary>
        /// Turns a row filter into column defaults. "order_key = 12 and status = 'A'" gives
        /// ("order_key", 12) and ("status", "A"). Parts without '=' are skipped, and an empty
        /// filter, which is what DataView.RowFilter returns when none is set, adds nothing.
        /// </summary>
        void AddDefaults(List<KeyValuePair<string, object>> defaults,
                         string aFilter)
        {
            string[] wFilterComponents = aFilter.Split(
                                                       new string[] { " and ", " And ", " AND " },
                                                       StringSplitOptions.RemoveEmptyEntries);
            foreach (string wFilterComponent in wFilterComponents)
            {
                if (wFilterComponent.Contains("="))
                {
                    string[] wStrings = wFilterComponent.Split(
                                                               new string[] { "=" },
                                                               StringSplitOptions.RemoveEmptyEntries);
                    string wKey = wStrings[0].Trim();
                    object wVal = wStrings[1].Trim();
                    // A quoted value loses its first and last character. An unquoted value goes
                    // through int.Parse, so an unquoted non-integer value throws FormatException.
                    if (wVal.ToString().StartsWith("'"))
                    {
                        wVal = wVal.ToString().Substring(1, wVal.ToString().Length - 2);
                    }
                    else
                    {
                        wVal = int.Parse(wVal.ToString());
                    }

                    defaults.Add(
                                 new KeyValuePair<string, object>(
                                                                  wKey,
                                                                  wVal));
                }
            }
        }

        /// <summary>
        /// Builds the panel for one row. Inactive rows, rows that already have a control, cancelled
        /// adds and rows without a description produce no panel. After adding, it selects the new
        /// panel, applies the entry limit, refocuses or hides the input box, and raises AddedItem.
        /// The finally block always starts the 10 ms timer that clears txt and resets blnInAddItem.
        /// </summary>
        public void AddItem(DataRow dr)
        {
            // Privileged rows are recorded before the active check, so they are recorded even when
            // no panel is shown for them.
            if (PrivilegedUserGroupSelected && dr.Table.Columns.Contains("user_group_key") && PrivilegedUserGroupKeys.Contains(dr["user_group_key"].ToString()))
            {
                AddedUserGroupDataRows.Add(dr);
            }

            // Rows whose active_flag is not 'Y' in any case stay in the table but get no panel.
            if (dr.Table.Columns.Contains("active_flag") && dr["active_flag"].ToString().ToUpper() != "Y")
            {
                return;
            }

            // A row that already has a control tagged with it is not added a second time.
            foreach (Control wCtr in flowLayoutPanel1.GetControls())
            {
                if (wCtr.Tag == dr)
                {
                    return;
                }
            }

            // A cancelled add clears the input and takes the row out of DataSource.Table.
            if (AddingItem != null)
            {
                var ev = new CancelEventArgs();
                AddingItem(
                           this,
                           ev);
                if (ev.Cancel)
                {
                    txt.Text = "";
                    DataSource.Table.Rows.Remove(dr);
                    return;
                }
            }

            blnInAddItem = true;
            try
            {
                // When the picked lookup row has exclusive_flag 'Y', every existing item is
                // removed first; this needs a lookup table with a single string primary key and an
                // exclusive_flag column.
                if (LookupTable != null && LookupTable.PrimaryKey.Length == 1 &&
                    LookupTable.PrimaryKey[0].DataType.Equals(typeof(string)) &&
                    LookupTable.Columns.Contains("exclusive_flag"))
                {
                    string wKey = dr[DisplayField].ToString();
                    DataRow[] drs = LookupTable.Select(LookupTable.PrimaryKey[0].ColumnName + " = '" +
                                                       wKey.Replace("'", "''") +
                                                       "'");
                    if ((drs.Length > 0) && (drs[0]["exclusive_flag"].Equals("Y")))
                    {
                        // The children are copied to a list first, because btnRemove_Click changes
                        // flowLayoutPanel1.Controls. An unselected panel is only selected at this
                        // point; btnRemove_Click posts its actual removal to run later.
                        List<Control> wCtrls = new List<Control>();
                        foreach (Control c in flowLayoutPanel1.Controls)
                        {
                            wCtrls.Add(c);
                        }

                        foreach (Control c in wCtrls)
                        {
                            if (c.Tag is DataRow)
                            {
                                btnRemove_Click(c.Controls[0], null);
                            }
                        }
                    }
                }

                LookupEntry wSourceRow = null;


                SizeF siz = new SizeF(0, 0);
                string wAdditionalCodeString = "";
                string wDescriptorString = "";
                if (!SkipLookupEntry)
                {
                    // The description comes from the lookup values by DisplayField. With an extra
                    // display field, the extra code is looked up separately, or, when the
                    // DisplayField lookup finds nothing, both keys are looked up together.
                    if (ExtraContentDisplayField == null || ExtraContentDisplayField == "")
                    {
                        wSourceRow = AutoCompleteHelper.GetDescByKey(mLookUpValues, dr[DisplayField]);
                    }
                    else
                    {
                        wSourceRow =
                            AutoCompleteHelper.GetDescByKey(mLookUpValues, dr[DisplayField]);
                        if (wSourceRow != null)
                        {
                            wAdditionalCodeString =
                                AutoCompleteHelper.LookupString(AutoCompleteHelper.GetDescByKey(mLookUpValues, dr[ExtraContentDisplayField]));
                        }
                        else
                        {
                            wSourceRow = AutoCompleteHelper.GetDescByKey(
                                                                         mLookUpValues,
                                                                         dr[DisplayField],
                                                                         dr[ExtraContentDisplayField]);
                        }
                    }

                    wDescriptorString = AutoCompleteHelper.LookupString(wSourceRow);
                    // The extra code is put in front: with code X1 and description "Foo (Bar)",
                    // the text becomes "(X1) Foo (Bar) - ", because " - " is appended whenever the
                    // description contains ')'.
                    if (wAdditionalCodeString != null && wAdditionalCodeString != "")
                    {
                        if (wDescriptorString.Contains(")"))
                        {
                            wDescriptorString += " - ";
                        }

                        wDescriptorString = "(" + wAdditionalCodeString + ") " + wDescriptorString;
                    }

                    // A row without a description is removed when it was just added (RowState
                    // Added) and no panel is created; an existing row is shown as "invalid".
                    if (wDescriptorString == null || wDescriptorString.Trim().Length == 0)
                    {
                        if (dr.RowState ==
                            DataRowState.Added)
                        {
                            dr.Table.Rows.Remove(dr);
                            blnInAddItem = false;
                            return;
                        }

                        wDescriptorString = "invalid";
                    }
                }
                else
                {
                    wDescriptorString = dr[DisplayField].ToString();
                }

                // The text label carries the row in Tag and selects its panel on mouse click.
                Label lbl = new Label();
                lbl.Text = wDescriptorString;
                lbl.AutoSize = false;
                lbl.Size = new Size(300,
                                    19);
                lbl.BackColor = Color.Transparent;
                lbl.Margin = new Padding(0,
                                         0,
                                         0,
                                         0);
                lbl.TextAlign = ContentAlignment.TopLeft;
                lbl.Tag = dr;
                lbl.Padding = new Padding(0,
                                          0,
                                          0,
                                          0);
                lbl.MouseClick += lbl_MouseClick;


                // For tables with primary_default_flag, the first row added while HasPrimary is
                // false becomes 'Y' and every later one 'N'; each label gets a "Set as primary"
                // menu.
                if (dr.Table.Columns.Contains("primary_default_flag"))
                {
                    if (!mHasPrimary)
                    {
                        dr["primary_default_flag"] = "Y";
                        mHasPrimary = true;
                    }
                    else
                    {
                        dr["primary_default_flag"] = "N";
                    }

                    var cms = new ContextMenuStrip();
                    cms.Items.Add("Set as primary");

                    cms.Items[0].Click += ContextMenu_Click;
                    cms.Opening += Cms_Opening;
                    lbl.ContextMenuStrip = cms;
                    // A label is bold when its row is primary, or when it is the first item,
                    // because at this point flowLayoutPanel1 holds only txt.
                    if (dr["primary_default_flag"].ToString() == "Y" || flowLayoutPanel1.Controls.Count == 1)
                    {
                        Font wBoldFont = new System.Drawing.Font(lbl.Font, FontStyle.Bold);
                        lbl.Font = wBoldFont;
                        currentLabel = lbl;
                    }
                }

                // Person lookups with the search button and no custom search, or any person lookup
                // view, get a "Referring Details" menu, unless the DisplayField is a non-referring
                // key, the data is a proxy table, or the control's Tag is "NoSearch".
                if ((CustomSearchEvent == null && btnSearch.Visible || mLookupTableView != null) && mLookupTableView?.Table is Personnel.l_personDataTable &&
                    !mNotReferringKeyColumns.Contains(DisplayField)
                    && !(DataSource.Table is Personnel.l_person_x_proxyDataTable) &&
                    !"NoSearch".Equals(Tag)
                   )
                {
                    lbl.ContextMenu = new ContextMenu();
                    lbl.ContextMenu.Popup += cms_Popup;
                    lbl.ContextMenu.MenuItems.Add(new MenuItem("Referring Details"));
                    lbl.ContextMenu.MenuItems[0].Click += btnReferringDetails;
                    // "Reconcile Unknown Referring" is added only with full access to either
                    // personnel lookup editor; cms_Popup then decides whether it is visible.
                    if (AccessManager.GetAccessLevel("Config.LookupEditor.Personnel") == Level.Full || AccessManager.GetAccessLevel("Config.LookupEditor.PersonnelReferring") == Level.Full)
                    {
                        lbl.ContextMenu.MenuItems.Add(new MenuItem("Reconcile Unknown Referring"));
                        lbl.ContextMenu.MenuItems[1].Click += UnknownPhysicianReconcilliationMenuItem_Click;
                    }
                }

                // Hooks RowChanged so later edits to the row refresh this label. This first
                // refresh runs before the panel is added to flowLayoutPanel1.
                RegisterRowChangeEvent(dr);
                UpdateLabelOnTable_RowChanged(null, new DataRowChangeEventArgs(
                                                                                 dr,
                                                                                 DataRowAction.Change));
                Panel wPnl = new Panel();
                // The name starts with "RemoveBtn" so GetListItem can find the remove label; the
                // tick count is appended to make names differ.
                Label wBtnRemove = new Label();
                wBtnRemove.Name =
                    "RemoveBtn" + DateTime.Now.Ticks
                                          .ToString();
                wBtnRemove.AutoSize = false;
                wBtnRemove.RightToLeft = RightToLeft.Yes;

                if (ReadOnly)
                {
                    wBtnRemove.Visible = false;
                }

                // The remove label's Tag holds the lookup entry, which GetListItem returns.
                wBtnRemove.Tag = wSourceRow;
                if (!mHideRemoveButton && !mWELNOZAHideRemoveButton)
                {
                    wBtnRemove.Text = "x";
                    wBtnRemove.TextAlign = ContentAlignment.TopRight;
                    wBtnRemove.Click += btnRemove_Click;
                    wBtnRemove.MouseEnter += btnRemove_MouseEnter;
                    wBtnRemove.MouseLeave += btnRemove_MouseLeave;
                }

                wPnl.BackColor = StandardLblColor;
                wPnl.BorderStyle = BorderStyle.FixedSingle;
                lbl.Text = lbl.Text.Trim();
                using (Graphics g = lbl.CreateGraphics())
                {
                    // For Personnel text with a '(' after its start, only the part before the
                    // character preceding '(' is measured: "Alpha Beta (MD)" measures "Alpha
                    // Beta".
                    if (LookupDataSet == "Personnel" &&
                        lbl.Text.IndexOf("(") > 0)
                    {
                        siz = g.MeasureString(
                                              lbl.Text.Substring(0, lbl.Text.IndexOf("(") - 1), flowLayoutPanel1.Font, 10000, StringFormat.GenericTypographic);
                    }
                    else
                    {
                        if (LookupDataSet == "ProcedureCode")
                        {
                            siz = g.MeasureString(lbl.Text, flowLayoutPanel1.Font, 10000,
                                                  StringFormat.GenericTypographic);
                            siz = new SizeF(siz.Width, siz.Height);
                        }
                        else if (LookupDataSet == "Specialty")
                        {
                            siz = g.MeasureString(lbl.Text, lbl.Font, 10000,
                                                  StringFormat.GenericTypographic);
                            lbl.Size = new System.Drawing.Size((int)siz.Width + 30,
                                                               (int)siz.Height);
                        }
                        else
                        {
                            siz = g.MeasureString(lbl.Text, flowLayoutPanel1.Font, 10000,
                                                  StringFormat.GenericTypographic);
                        }
                    }

                    // The measured width is capped at 300, the label's initial width.
                    if (siz.Width > 300)
                    {
                        siz = new SizeF(300, siz.Height);
                    }

                    // Panels get 20 extra pixels of width for the 15-pixel remove label, or 4 when
                    // ReadOnly hides it, and 2 extra pixels of height.
                    if (ReadOnly)
                    {
                        wPnl.Size = new System.Drawing.Size(
                                                            (int)siz.Width + 4,
                                                            (int)siz.Height + 2);
                    }
                    else
                    {
                        wPnl.Size = new System.Drawing.Size(
                                                            (int)siz.Width + 20,
                                                            (int)siz.Height + 2);
                    }

                    wBtnRemove.Size = new System.Drawing.Size(15,
                                                              (int)siz.Height);
                }

                wPnl.Margin = new Padding(0,
                                          0,
                                          0,
                                          3);
                wPnl.Padding = new Padding(0,
                                           0,
                                           0,
                                           0);
                wPnl.Controls.Add(lbl);
                // In right-to-left layout the remove label sits at the left and the text label is
                // right-aligned inside the panel; otherwise the remove label sits at the right
                // edge.
                if (RightToLeft == RightToLeft.Yes)
                {
                    wBtnRemove.Location = new System.Drawing.Point(0, 0);
                    lbl.RightToLeft = RightToLeft.Yes;
                    lbl.Location = new System.Drawing.Point(wPnl.Size.Width - lbl.Size.Width, 0);
                }
                else
                {
                    wBtnRemove.Location = new System.Drawing.Point(wPnl.Size.Width - wBtnRemove.Size.Width,
                                                                   0);
                }

                wPnl.Controls.Add(wBtnRemove);
                wPnl.Tag = dr;
                // SendToBack moves the text label to the end of the panel's children, so
                // Controls[0] is the remove label and Controls[1] the text label, which
                // btnRemove_Click, ClearItem, Select and UpdateLabelOnTable_RowChanged rely on.
                lbl.SendToBack();
                lbl.Size = new System.Drawing.Size(lbl.Size.Width,
                                                   wPnl.Size.Height);
                // The new panel goes after txt, and txt is then moved back to the last index,
                // keeping txt last so ItemCount is Controls.Count - 1.
                flowLayoutPanel1.SetFlowBreak(txt,
                                              true);
                flowLayoutPanel1.SetFlowBreak(wPnl,
                                              true);
                flowLayoutPanel1.Controls.Add(wPnl);
                flowLayoutPanel1.Controls.SetChildIndex(txt,
                                                        flowLayoutPanel1.Controls.Count - 1);
                // The second refresh runs after the panel is part of flowLayoutPanel1, so the
                // label's text and the panel's size can now be updated.
                UpdateLabelOnTable_RowChanged(null, new DataRowChangeEventArgs(
                                                                                 dr,
                                                                                 DataRowAction.Change));
                Select(wPnl);
                // Controls.Count includes txt, so with a limit of 2 the input box is hidden and
                // disabled once two panels exist (Count 3).
                if (flowLayoutPanel1.Controls.Count > mEntryLimitCount && mEntryLimitCount > 0)
                {
                    txt.Focusable = false;
                    txt.Visible = false;
                    txt.Enabled = false;
                }

                // During an interactive add, the layout is updated and the input box refocused
                // unless the new row's bound controls report an error; during loading, txt is only
                // hidden.
                if (!mBlnLoadingFromSource)
                {
                    AdjustLayout();
                    Control wCtr = CurrentSelectionIsValid();
                    if (wCtr == null)
                    {
                        SelectInput();
                    }
                }
                else
                {
                    if (!AlwaysShowInputBox)
                    {
                        txt.Visible = false;
                        AdjustLayout();
                    }
                }

                if (AddedItem != null)
                {
                    var ev = new EvenmtArgSelectedRow();
                    ev.dr = dr;
                    AddedItem(
                              this,
                              ev);
                }
            }
            finally
            {
                // The 10 ms timer runs after the current event handling, then clears leftover text
                // in the input box and ends the blnInAddItem window.
                var tmrClearAfterTelerekAfterAddItem = new System.Windows.Forms.Timer();
                tmrClearAfterTelerekAfterAddItem.Interval = 10;
                tmrClearAfterTelerekAfterAddItem.Enabled = true;
                tmrClearAfterTelerekAfterAddItem.Start();
                tmrClearAfterTelerekAfterAddItem.Tick += tmrClearAfterTelerekAfterAddItem_Tick;
            }
        }

        /// <summary>
        /// Collects the distinct tables of the given row and of every item row, and subscribes
        /// UpdateLabelOnTable_RowChanged to each exactly once; removing before adding keeps it from
        /// being attached twice.
        /// </summary>
        void RegisterRowChangeEvent(DataRow dr)
        {
            var wTables = new List<DataTable>();
            if (dr != null)
            {
                dr.Table.RowChanged -= UpdateLabelOnTable_RowChanged;
                wTables.Add(
                            dr.Table);
            }

            foreach (Control wCtr in flowLayoutPanel1.Controls)
            {
                if (wCtr.Tag is DataRow)
                {
                    var wTbl = ((DataRow)wCtr.Tag).Table;
                    if (!wTables.Contains(wTbl))
                    {
                        wTables.Add(wTbl);
                    }
                }
            }

            foreach (DataTable wTable in wTables)
            {
                wTable.RowChanged -= UpdateLabelOnTable_RowChanged;
                wTable.RowChanged += UpdateLabelOnTable_RowChanged;
            }
        }

        /// <summary>
        /// The "Set as primary" menu is cancelled for the label whose row is already primary.
        /// </summary>
        void Cms_Opening(object sender,
                         CancelEventArgs e)
        {
            var wMenu = sender as ContextMenuStrip;
            var wLbl = wMenu.SourceControl as Label;
            if (((DataRow)wLbl.Tag)["primary_default_flag"].ToString() == "Y")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Moves the primary mark: the old primary label turns regular and its row gets 'N', the
        /// clicked label turns bold and its row gets 'Y'. Its panel is then resized from the bold
        /// text width plus 30, the remove label shifted 10 pixels right, and the label set to the
        /// text width plus 28.
        /// </summary>
        void ContextMenu_Click(object sender,
                               EventArgs e)
        {
            var wSender = sender as ToolStripItem;
            if (wSender != null)
            {
                var wMenu = wSender.Owner as ContextMenuStrip;
                if (wMenu != null)
                {
                    var wLbl = wMenu.SourceControl as Label;
                    DataRow wRow = null;
                    if (currentLabel != null)
                    {
                        Font wBoldFont = new System.Drawing.Font(wLbl.Font, FontStyle.Regular);
                        currentLabel.Font = wBoldFont;
                        wRow = currentLabel.Tag as DataRow;
                        wRow["primary_default_flag"] = "N";
                    }

                    wRow = wLbl.Tag as DataRow;
                    wRow["primary_default_flag"] = "Y";
                    Font wNewBoldFont = new System.Drawing.Font(wLbl.Font, FontStyle.Bold);
                    wLbl.Font = wNewBoldFont;
                    currentLabel = wLbl;

                    using (Graphics g = wLbl.CreateGraphics())
                    {
                        var siz = g.MeasureString(wLbl.Text, wLbl.Font, 10000,
                                                  StringFormat.GenericTypographic);
                        wLbl.Parent.Size = new System.Drawing.Size((int)siz.Width + 30,
                                                                   (int)siz.Height + 2);
                        wLbl.Parent.Controls[0].Left = wLbl.Parent.Controls[0].Left + 10;
                        wLbl.Size = new System.Drawing.Size((int)siz.Width + 28,
                                                            (int)siz.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Both items are hidden for a label with blank text, and otherwise only "Referring
        /// Details" shows; "Reconcile Unknown Referring" shows only when the label text contains
        /// the localized string Lang.lparenUnknownrparen.
        /// </summary>
        void cms_Popup(object sender,
                       EventArgs e)
        {
            var cms = (ContextMenu)sender;
            if (cms.SourceControl.Text.Trim() == "")
            {
                cms.MenuItems[0].Visible = false;
                if (cms.MenuItems.Count > 1)
                {
                    cms.MenuItems[1].Visible = false;
                }
            }
            else
            {
                cms.MenuItems[0].Visible = true;
                if (cms.MenuItems.Count > 1)
                {
                    cms.MenuItems[1].Visible = false;
                }
            }

            if (cms.SourceControl.Text.Contains(Lang.lparenUnknownrparen) && cms.MenuItems.Count > 1)
            {
                cms.MenuItems[1].Visible = true;
            }
        }

        /// <summary>
        /// Opens referring details for the selected item; the selected panel's Tag must be an
        /// Order.c_order_ccRow, or the cast throws.
        /// </summary>
        void btnReferringDetails(object sender,
                                 EventArgs e)
        {
            int wCurrentSelectionIndex = GetIndexOfCurrentSelection();
            if (wCurrentSelectionIndex != -1)
            {
                Control wCtr = flowLayoutPanel1.Controls[wCurrentSelectionIndex];
                Order.c_order_ccRow wc_order_ccRow = (Order.c_order_ccRow)wCtr.Tag;
                ((IComponents)UILib.Helpers.CtrHelper.GetContentBase(this)).PromptForReferring(wc_order_ccRow.person_key);
            }
        }

        /// <summary>
        /// For a selected item whose person has unknown_referring_flag 'Y', the host's search
        /// returns another person key. A different positive key replaces the first c_order_cc row
        /// for the old person with a new row for the new one, and any positive key then rebuilds
        /// the list.
        /// </summary>
        void UnknownPhysicianReconcilliationMenuItem_Click(object sender,
                                                           EventArgs e)
        {
            int wCurrentSelectionIndex = GetIndexOfCurrentSelection();
            if (wCurrentSelectionIndex != -1)
            {
                Control wCtr = flowLayoutPanel1.Controls[wCurrentSelectionIndex];
                Order.c_order_ccRow wc_order_ccRow = (Order.c_order_ccRow)wCtr.Tag;
                int wPersonKey = wc_order_ccRow.person_key;
                Personnel wPersonnelDS = (Personnel)DataStore.GetLookupDataSet(DSRef.Personnel.DataSetName).Data;
                wPersonnelDS.InitPersonnelLookupByPersonKey(wPersonKey);
                Personnel.l_personRow wPersonRow = wPersonnelDS.l_person.FindByperson_key_WithCheck(wPersonKey);
                if (wPersonRow != null && wPersonRow.unknown_referring_flag == "Y" && wPersonKey != -1)
                {                                  
                    int WithDisplaySelectedPersonkey = ((IComponents)UILib.Helpers.CtrHelper.GetContentBase(this)).UnknownReferringDisplayAndSearch(wPersonKey);

                    if (WithDisplaySelectedPersonkey > 0)
                    {
                        if (wPersonKey != WithDisplaySelectedPersonkey
                        && mDataTable.Table is Order.c_order_ccDataTable)
                        {
                            var wMatchingRows = ((Order.c_order_ccDataTable)mDataTable.Table).Where(x => x.person_key == wPersonKey);
                            if (wMatchingRows.Count() > 0)
                            {
                                wMatchingRows.FirstOrDefault().Delete();
                            }

                            var wDefaultsTmp = new List<KeyValuePair<string, object>>() { new KeyValuePair<string, object>("person_key", WithDisplaySelectedPersonkey) };
                            DataRow wDR = DataHelper.AddEmptyRow(mDataTable.Table, null, wDefaultsTmp);
                        }

                        PopulateCollection();
                    }
                }
            }
        }

        /// <summary>
        /// One-shot timer tick that focuses the control stored in the timer's Tag after disposing
        /// the timer.
        /// </summary>
        void tmrDelayFocusWhenTabKeyIsPressed_Tick(object sender, EventArgs e)
        {
            var tmrDelayFocusWhenTabKeyIsPressed = (System.Windows.Forms.Timer)sender;
            Control wCtrLocal = tmrDelayFocusWhenTabKeyIsPressed.Tag as Control;
            tmrDelayFocusWhenTabKeyIsPressed.Dispose();
            if (wCtrLocal != null)
            {
                wCtrLocal.FocusControl();
            }
        }

        /// <summary>
        /// Disposes its timer, clears the input text, resets the selected index to 0 when the list
        /// is bound, and re-runs validation when the control is required, has items and still shows
        /// an error. blnInAddItem is cleared in finally even when txt is already disposed.
        /// </summary>
        void tmrClearAfterTelerekAfterAddItem_Tick(object sender, EventArgs e)
        {
            try
            {
                var tmrClearAfterTelerekAfterAddItem = (System.Windows.Forms.Timer)sender;
                tmrClearAfterTelerekAfterAddItem.Dispose();
                if (txt.IsDisposed)
                {
                    return;
                }

                txt.DropDownListElement.TextBox.Text = "";
                if (txt.DataSource != null)
                {
                    txt.SelectedIndex = 0;
                }

                if (IsRequired && ItemCount > 0 && this.GetErrorProvider().GetError(this).Length > 0)
                {
                    this.GetErrorProvider().Validate(this, null, null, null);
                }
            }
            finally
            {
                blnInAddItem = false;
            }
        }

        /// <summary>
        /// Rebuilds the text, tooltip and size of the label for the changed row. Calls from other
        /// threads are posted to the UI thread, and the panel layout is recomputed only when the
        /// call comes from a real table event (sender not null).
        /// </summary>
        void UpdateLabelOnTable_RowChanged(object sender,
                                           DataRowChangeEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(
                            new DataRowChangeEventHandler(UpdateLabelOnTable_RowChanged),
                            new object[] { sender, e });
                return;
            }

            foreach (Control wCtr in flowLayoutPanel1.GetControls())
            {
                if (wCtr is Label)
                {
                    string wTip = null;
                    if (wCtr.Tag == e.Row)
                    {
                        DataRow dr = e.Row;
                        // Indication rows get their lookup text plus the indication's description,
                        // cached in the shared static table. The lookup entry is only set when
                        // there is no extra display field.
                        if (e.Row is Study.c_study_item_indicationRow && e.Row.RowState != DataRowState.Deleted &&
                            e.Row.RowState != DataRowState.Detached)
                        {
                            LookupEntry lookupEntry = null;
                            if (ExtraContentDisplayField == null || ExtraContentDisplayField == "")
                            {
                                lookupEntry = AutoCompleteHelper.GetDescByKey(mLookUpValues, dr[DisplayField]);
                            }

                            if (mHashTableOfICDLookups.ContainsKey(lookupEntry.Key))
                            {
                                wCtr.Text = mHashTableOfICDLookups[lookupEntry.Key].ToString();
                            }
                            else
                            {
                                string wDescriptorString = AutoCompleteHelper.LookupString(lookupEntry);
                                // The description is read from the first row of the first table
                                // returned for that indication key.
                                DataSet ds = DataStore.GetIndicationByKey((int)lookupEntry.Key).Data;
                                wDescriptorString += " - " +
                                              ds.Tables[0]
                                                .Rows[0]["description"]
                                                .ToString();
                                wCtr.Text = wDescriptorString;
                                mHashTableOfICDLookups[lookupEntry.Key] = wDescriptorString;
                            }
                        }
                        else if (e.Row is Order.c_order_itemRow || e.Row is Study.c_study_itemRow)
                        {
                            if (e.Row.RowState != DataRowState.Deleted && e.Row.RowState != DataRowState.Detached)
                            {
                                if (mBodyPartDataset == null)
                                {
                                    mBodyPartDataset = (BodyPart)DataStore.GetLookupDataSet(DSRef.BodyPart.DataSetName).Data;
                                }

                                LookupEntry wLookupEntry;
                                if (ExtraContentDisplayField == null || ExtraContentDisplayField == "")
                                {
                                    wLookupEntry = AutoCompleteHelper.GetDescByKey(mLookUpValues, dr[DisplayField]);
                                }
                                else
                                {
                                    wLookupEntry = AutoCompleteHelper.GetDescByKey(mLookUpValues, dr[DisplayField], dr[ExtraContentDisplayField]);
                                }

                                string wDescriptorString = AutoCompleteHelper.LookupString(wLookupEntry);
                                string wBodyPartDescription = "";
                                // Order and study item rows get the body part description and
                                // laterality code appended: "MRI KNEE" with body part description
                                // "Knee" and laterality "L" becomes "MRI KNEE(Knee, L)", and with
                                // only a laterality it becomes "MRI KNEE(, L)".
                                if (!dr.IsNull(DSRef.Order.c_order_item.body_part_codeColumn.ColumnName) && dr[DSRef.Order.c_order_item.body_part_codeColumn.ColumnName].ToString() != "")
                                {
                                    wBodyPartDescription =
                                     dr[DSRef.Order.c_order_item.body_part_codeColumn.ColumnName].ToString();
                                    wBodyPartDescription = mBodyPartDataset.l_body_part.FindBybody_part_code(wBodyPartDescription).description;
                                }

                                string wLaterality = "";
                                if (!dr.IsNull(DSRef.Order.c_order_item.laterality_codeColumn.ColumnName) && dr[DSRef.Order.c_order_item.laterality_codeColumn.ColumnName].ToString() != "")
                                {
                                    wLaterality =
                                    dr[DSRef.Order.c_order_item.laterality_codeColumn.ColumnName].ToString();
                                }

                                if (wBodyPartDescription.Length > 0 || wLaterality.Length > 0)
                                {
                                    wDescriptorString +=
                                        "(" + wBodyPartDescription + ", " + wLaterality + ")";
                                }

                                wCtr.Text = wDescriptorString;
                                // The tooltip for these rows starts with the row's procedure_code.
                                string wProcedureCode = e.Row["procedure_code"].ToString();
                                wTip = wProcedureCode + " - " + wDescriptorString;
                            }
                        }

                        // The label's parent is its item panel, whose first child is the remove
                        // label.
                        Control wLbl = wCtr;
                        Control wPnl = wLbl.Parent;
                        Control wBtnRemove = wPnl.Controls[0];
                        IComponents wIComps = UILib.Helpers.CtrHelper.GetContentBase(this) as IComponents;
                        if (wIComps != null)
                        {
                            // Tooltips are only set while the text is not truncated. Labels whose
                            // text is not rebuilt above keep the truncated text from an earlier
                            // pass, so their tooltip with the full text stays in place.
                            if (!wCtr.Text.EndsWith("..."))
                            {
                                var wTipProvider = CtrHelper.GetToolTipProvider(wIComps.Components);
                                if (wTipProvider != null)
                                {
                                    if (wTip != null)
                                    {
                                        wTipProvider.SetToolTip(
                                                                wLbl,
                                                                wTip);
                                    }
                                    else
                                    {
                                        wTipProvider.SetToolTip(
                                                                wLbl,
                                                                wCtr.Text);
                                    }
                                }
                            }
                        }

                        // The measured size, after any truncation, decides the panel size the same
                        // way AddItem does, and the label is 10 pixels wider than the text.
                        var wLblSiz = HandleLableSize(wLbl);

                        if (ReadOnly)
                        {
                            wPnl.Size = new System.Drawing.Size(
                                                                wLblSiz.Width + 4,
                                                                wLblSiz.Height + 2);
                        }
                        else
                        {
                            wPnl.Size = new System.Drawing.Size(
                                                                wLblSiz.Width + 20,
                                                                wLblSiz.Height + 2);
                        }

                        wLbl.Width = wLblSiz.Width + 10;
                        if (RightToLeft == RightToLeft.Yes)
                        {
                            wBtnRemove.Location = new System.Drawing.Point(0, 0);
                            wLbl.RightToLeft = RightToLeft.Yes;
                            wLbl.Location = new System.Drawing.Point(wPnl.Size.Width - wLbl.Size.Width - 2, 0);
                        }
                        else
                        {
                            wBtnRemove.Location =
                                new System.Drawing.Point(wPnl.Size.Width - wBtnRemove.Size.Width - 2, 0);
                        }

                        if (sender != null)
                        {
                            AdjustLayout();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Truncates the label to fit and returns its measured size plus 3 pixels of width. siz
        /// starts at the control's width, so the loop always runs once to measure; each later pass
        /// drops one character and appends "...". For a control 200 wide, text is shortened until
        /// it measures under 148 or nothing but dots is left.
        /// </summary>
        System.Drawing.Size HandleLableSize(Control lbl)
        {
            SizeF siz = new Size(this.Width, 0);
            int wCntr = 0;
            while (siz.Width >= this.Size.Width - 52 && (wCntr == 0 || lbl.Text.Trim(new char[] { '.' }).Length > 0))
            {
                using (Graphics g = lbl.CreateGraphics())
                {
                    if (wCntr > 0)
                    {
                        lbl.Text = lbl.Text.Trim(
                                                 new char[] { '.' });
                        lbl.Text = lbl.Text.Substring(0,
                                                      lbl.Text.Length - 1);
                        lbl.Text += "...";
                    }

                    siz = g.MeasureString(lbl.Text, flowLayoutPanel1.Font, 100000,
                                          StringFormat.GenericTypographic);
                    wCntr++;
                }
            }

            using (Graphics g = lbl.CreateGraphics())
            {
                // The final measurement uses the same Personnel and ProcedureCode rules as
                // AddItem.
                if (LookupDataSet == "Personnel" &&
                    lbl.Text.IndexOf("(") > 0)
                {
                    siz = g.MeasureString(
                                          lbl.Text.Substring(0, lbl.Text.IndexOf("(") - 1), flowLayoutPanel1.Font, 100000, StringFormat.GenericTypographic);
                }
                else
                {
                    if (LookupDataSet == "ProcedureCode")
                    {
                        siz = g.MeasureString(lbl.Text, flowLayoutPanel1.Font, 10000,
                                              StringFormat.GenericTypographic);
                        siz = new SizeF(siz.Width, siz.Height);
                    }
                    else
                    {
                        siz = g.MeasureString(lbl.Text, flowLayoutPanel1.Font, 100000,
                                              StringFormat.GenericTypographic);
                    }
                }
            }

            // Subscribes HandleWidthChanged once, so later resizes of the control re-run
            // truncation.
            SizeChanged -= HandleWidthChanged;
            SizeChanged += HandleWidthChanged;
            return new System.Drawing.Size((int)siz.Width + 3,
                                           (int)siz.Height);
        }

        /// <summary>
        /// On resize, every item label is refreshed so its text and size fit the new width.
        /// </summary>
        void HandleWidthChanged(object sender, EventArgs e)
        {
            foreach (Control wCtr in flowLayoutPanel1.GetControls())
            {
                if (wCtr is Label && wCtr.Tag is DataRow)
                {
                    UpdateLabelOnTable_RowChanged(null, new DataRowChangeEventArgs(
                                                                                     (DataRow)(wCtr.Tag), DataRowAction.Change));
                }
            }
        }

        /// <summary>
        /// Runs the search when focus leaves txt while the search button is visible and the text
        /// does not match the selected item's display text; with a custom search handler it does
        /// nothing.
        /// </summary>
        void txt_LostFocus(object sender,
                           EventArgs e)
        {
            if (CustomSearchEvent != null)
            {
                return;
            }

            if (btnSearch.Visible &&
                txt.Text.Trim().Length > 0)
            {
                if (txt.SelectedItem == null || !txt.SelectedItem.DisplayValue.ToString().Equals(txt.Text))
                {
                    btnSearch.PerformClick();
                }

                return;
            }
        }

        /// <summary>
        /// Parks focus in the off-screen box, so keys act on item selection; it does nothing while
        /// loading.
        /// </summary>
        void DeSelectInput()
        {
            if (!mBlnLoadingFromSource)
            {
                txtOffScreen.Focus();
                txtOffScreen.Select();
            }
        }

        /// <summary>
        /// Shows and focuses the input box, sized to the panel minus 4 pixels. When canAddEntry
        /// refuses, focus is parked and the first item selected instead, with any exception from
        /// that swallowed. mBlnInSelectInput tells flowLayoutPanel1_Enter the focus change is
        /// intended.
        /// </summary>
        public void SelectInput()
        {
            if (mBlnLoadingFromSource)
            {
                return;
            }

            if (!canAddEntry())
            {
                try
                {
                    DeSelectInput();
                    Select(0);
                }
                catch
                {
                }

                return;
            }

            mBlnInSelectInput = true;
            try
            {
                txt.Width = flowLayoutPanel1.Width - 4;
                txt.Visible = true;
                txt.Focusable = true;
                if (!txt.Focused)
                {
                    txt.Focus();
                    txt.Select();
                }

                txt.FocusControl();
            }
            finally
            {
                mBlnInSelectInput = false;
            }
        }

        /// <summary>
        /// Runs canAddEntry once for its side effects; PopulateCollection posts it so the first
        /// call after a rebuild records the drop-down state.
        /// </summary>
        public void InitCanAdd()
        {
            canAddEntry();
        }

        bool mBlnFirstTimeInCanAddEntry = true;

        /// <summary>
        /// The first call after construction or a rebuild records whether the drop-down was hidden,
        /// which AdjustLayout uses to restore it. The method refuses when the single existing item
        /// is exclusive, which also makes btnDropDown visible, or when the item count has reached
        /// the entry limit.
        /// </summary>
        bool canAddEntry()
        {
            if (mBlnFirstTimeInCanAddEntry)
            {
                mBlnFirstTimeInCanAddEntry = false;
                mBlnWasDropDownPreviouslyHidden = HideDropdownAttributes;
            }

            if (LookupTable != null)
            {
                // The exclusive rule applies only with exactly one row in the view, a DisplayField
                // ending in "_code", and a lookup table with an exclusive_flag column and a single
                // string primary key.
                if (mDataTable != null && mDataTable.Count == 1 && DisplayField.EndsWith("_code") &&
                    (LookupTable.Columns.Contains("exclusive_flag")))
                {
                    string wKey = mDataTable[0].Row[DisplayField].ToString();
                    if (LookupTable.PrimaryKey.Length == 1 &&
                        LookupTable.PrimaryKey[0].DataType.Equals(typeof(string)))
                    {
                        DataRow[] drs = LookupTable.Select(LookupTable.PrimaryKey[0].ColumnName + " = '" +
                                                           wKey.Replace("'", "''") +
                                                           "'");
                        if ((drs.Length > 0) && ((drs[0]["exclusive_flag"].Equals("Y"))))
                        {
                            HideDropdownAttributes = false;
                            return false;
                        }
                    }
                }
            }

            // Count - 1 is the item count: with a limit of 3 and three panels plus txt, 4 - 1 >= 3
            // refuses the entry.
            if (mEntryLimitCount > 0 && flowLayoutPanel1.Controls.Count - 1 >= mEntryLimitCount)
            {
                return false;
            }

            Console.WriteLine(
                              "Adding entry" +
                              mEntryLimitCount +
                              " -- " +
                              flowLayoutPanel1.Controls.Count +
                              " /" +
                              (flowLayoutPanel1.Controls.Count - 1));
            return true;
        }

        bool mBlnWasDropDownPreviouslyHidden = true;

        /// <summary>
        /// True while a control bound to the selected row has a validation error;
        /// CurrentSelectionIsValid and wErrProv_ErrorSet keep it current, and while it is set, key,
        /// click, search and selection handlers only report the error.
        /// </summary>
        public bool blnWaitingForErrorResolution = false;

        /// <summary>
        /// Selects the item at index, ignoring txt and out-of-range values. mBlnLoadingFromSource
        /// is raised for the call, so Select does not move focus away.
        /// </summary>
        public void Select(int index)

        {
            if (flowLayoutPanel1.Controls.Count - 1 > index)
            {
                mBlnLoadingFromSource = true;
                try
                {
                    Select(flowLayoutPanel1.Controls[index]);
                }
                finally
                {
                    mBlnLoadingFromSource = false;
                }
            }
        }

        /// <summary>
        /// Sets flow breaks like flowLayoutPanel1_Enter, then selects the panel. With blnWithFocus
        /// false it only recolors the panel. Otherwise it checks pending errors, clears the old
        /// selection, moves the CurrencyManager to the panel's row and updates
        /// LabelToUpdateOnSelection. Unless an error path set wBlnDone, the finally block parks
        /// focus and raises SelectionChanged.
        /// </summary>
        public void Select(
            Control pnl,
            bool blnWithFocus = true)
        {
            bool wBlnDone = false;

            int wInt = 0;
            for (; wInt < flowLayoutPanel1.Controls.Count - 2; wInt++)
            {
                flowLayoutPanel1.SetFlowBreak(flowLayoutPanel1.Controls[wInt], false);
            }

            for (; wInt < flowLayoutPanel1.Controls.Count; wInt++)
            {
                flowLayoutPanel1.SetFlowBreak(flowLayoutPanel1.Controls[wInt], true);
            }

            if (!blnWithFocus)
            {
                pnl.BackColor = SelectedLblColor;
                return;
            }

            try
            {
                // Returning here still runs the finally block, so selecting the panel that is
                // already selected parks focus and raises SelectionChanged again.
                if (pnl != null && pnl.BackColor == SelectedLblColor)
                {
                    return;
                }

                if (blnWaitingForErrorResolution)
                {
                    if (blnInAddItem || blnSusspendMT)
                    {
                        wBlnDone = true;
                        return;
                    }

                    Control wCtr = CurrentSelectionIsValid();
                    if (wCtr != null)
                    {
                        Control wNextControl = wCtr.Parent.GetNextControl(wCtr, false);
                        if (wNextControl.Text.Trim().Equals("*"))
                        {
                            wNextControl = wCtr.Parent.GetNextControl(wNextControl, false);
                        }

                        string wMessage = string.Empty;
                        if (wNextControl is Label || wNextControl is RadLabel)
                        {
                            wMessage = "'" + wNextControl.Text.Trim().Replace(":", "") + "'" + " " + this.GetErrorProvider().GetError(wCtr);
                        }

                        RadMessageBoxHelper.BeginShowMessageBox(wMessage, "Error", null);
                        wCtr.FocusControl();
                    }

                    wBlnDone = true;
                    return;
                }

                // Outside ReadOnly, leaving a row whose bound controls have errors beeps and sends
                // focus to the first control in error.
                if (!ReadOnly)
                {
                    Control wCtrl = CurrentSelectionIsValid();
                    if (wCtrl != null)
                    {
                        System.Media.SystemSounds.Beep.Play();
                        wCtrl.FocusControl();
                        wBlnDone = true;
                        return;
                    }
                }

                ClearSelection(true);

                // Moving the CurrencyManager position to the panel's row makes other controls
                // bound to DataSource show that row; controls in error on the same table are then
                // validated again.
                CurrencyManager wCurrency = (CurrencyManager)BindingContext[DataSource];
                bool wBlnFound = false;
                for (int wI = 0; wI < wCurrency.List.Count; wI++)
                {
                    if (pnl != null && ((DataRowView)wCurrency.List[wI]).Row == pnl
                                                                        .Tag)
                    {
                        ((CurrencyManager)BindingContext[DataSource]).Position = wI;
                        ReValidateChildControls();
                        wBlnFound = true;
                        break;
                    }
                }

                // A panel whose row is not in the view resets the position to -1 and leaves the
                // panel uncolored; SelectionChanged is still raised from finally.
                if (!wBlnFound)
                {
                    ((CurrencyManager)BindingContext[DataSource]).Position = -1;
                    return;
                }

                pnl.BackColor = SelectedLblColor;

                if (pnl is Panel)
                {
                    ((Label)(pnl.Controls[0])).TextAlign = ContentAlignment.TopLeft;
                    ((Label)(pnl.Controls[1])).TextAlign = ContentAlignment.TopLeft;

                    if (LabelToUpdateOnSelection != null)
                    {
                        string wStr = "";
                        if (LabelToUpdateOnSelection.Tag is string)
                        {
                            wStr = (string)(LabelToUpdateOnSelection.Tag);
                        }

                        // Controls.Count above 2 means at least one item besides txt. With
                        // LabelUsesLastPartOnly, "Alpha Beta C" gives "Beta" (a one-letter last
                        // word is skipped) and "Alpha Beta" gives "Beta". Otherwise the text is
                        // cut before its last '(', so "Alpha Beta (MD)" gives "Alpha Beta ".
                        if (flowLayoutPanel1.Controls.Count > 2)
                        {
                            string wLblText = ((Label)(pnl.Controls[1])).Text;
                            if (wLblText.Length > 0 && LabelUsesLastPartOnly)
                            {
                                string[] wStrs = wLblText.Split(
                                                                ' ');
                                if (wStrs[wStrs.Length - 1].Length == 1 && wStrs.Length > 1)
                                {
                                    wLblText = wLblText = wStrs[wStrs.Length - 2];
                                }
                                else
                                {
                                    wLblText = wStrs[wStrs.Length - 1];
                                }
                            }
                            else
                            {
                                if (wLblText.Contains("("))
                                {
                                    wLblText = wLblText.Substring(0,
                                                                  wLblText.LastIndexOf("("));
                                }
                            }

                            LabelToUpdateOnSelection.Text = string.Format(
                                                                          wStr,
                                                                          wLblText);
                        }
                        else
                        {
                            LabelToUpdateOnSelection.Text = string.Format(
                                                                          wStr,
                                                                          LabelNullText);
                        }
                    }
                }
            }
            finally
            {
                if (!wBlnDone)
                {
                    DeSelectInput();
                    if (SelectionChanged != null)
                    {
                        var ev = new EvenmtArgSelectedRow();
                        ev.dr = (pnl.Tag as DataRow);
                        SelectionChanged(
                                         this,
                                         ev);
                    }
                }
            }
        }

        /// <summary>
        /// Validates again every control in error on the hosting content that is bound to
        /// DataSource.Table, whether it is another MultiTypeAhead or a control whose first
        /// binding's source is a row of that table; without an error provider nothing happens.
        /// </summary>
        void ReValidateChildControls()
        {
            Control wContent = UILib.Helpers.CtrHelper.GetContentBase(this);
            ExtendedErrorProvider wErr = wContent.GetErrorProvider();
            if (wErr == null)
            {
                return;
            }

            foreach (Control wCtr in wErr.ControlsWithErrors)
            {
                if (wCtr is MultiTypeAhead)
                {
                    if (((MultiTypeAhead)wCtr).DataSource != null && ((MultiTypeAhead)wCtr).DataSource.Table == DataSource.Table)
                    {
                        wErr.Validate(wCtr, null, null, null);
                    }
                }
                else
                {
                    if (wCtr.DataBindings.Count > 0 &&
                        (wCtr.DataBindings[0].DataSource as DataRow)?.Table == DataSource.Table)
                    {
                        wErr.Validate(wCtr, null, null, null);
                    }
                }
            }
        }

        /// <returns>control with error in it or null if there is no error</returns>
        private Control CurrentSelectionIsValid()
        {
            // Validates every control on the hosting content bound to the same table, or clears
            // their errors while a removal runs, then returns the first control in error whose
            // first binding is the selected row. A hit disables and hides txt and hooks ErrorSet
            // so input comes back when the error clears. ErrorSet is detached around SetError so
            // clearing does not call back into this method.
            var wDR = GetCurrentDataRow();
            var wContent = UILib.Helpers.CtrHelper.GetContentBase(this);
            var wErr = wContent.GetErrorProvider();
            Control wCtr2 = null;
            foreach (Control wCtr in UILib.Helpers.CtrHelper.GetContentBase(this).GetControls())
            {
                if (wCtr is MultiTypeAhead)
                {
                    if (((MultiTypeAhead)wCtr).DataSource != null && mDataTable != null &&
                        ((MultiTypeAhead)wCtr).DataSource.Table == mDataTable.Table)
                    {
                        if (blnInRemove)
                        {
                            wErr.ErrorSet -= wErrProv_ErrorSet;
                            wErr.SetError(wCtr,
                                          "");
                            wErr.ErrorSet += wErrProv_ErrorSet;
                        }
                        else
                        {
                            wErr.Validate(wCtr, null, null, null);
                        }
                    }
                }
                else
                {
                    if (wCtr.DataBindings != null && wCtr.DataBindings.Count != 0 &&
                        (wCtr.DataBindings[0].DataSource is DataRow) && mDataTable != null)
                    {
                        DataRow wDataRow = (DataRow)wCtr.DataBindings[0].DataSource;
                        if (wDataRow.Table == mDataTable.Table)
                        {
                            if (blnInRemove)
                            {
                                wErr.ErrorSet -= wErrProv_ErrorSet;
                                wErr.SetError(wCtr,
                                              "");
                                wErr.ErrorSet += wErrProv_ErrorSet;
                            }
                            else
                            {
                                wErr.Validate(wCtr, null, null, null);
                            }
                        }
                    }
                }
            }

            if (wErr != null)
            {
                foreach (Control wCtr in wErr.ControlsWithErrors)
                {
                    if (wCtr.DataBindings.Count > 0 && wCtr.DataBindings[0].DataSource == wDR)
                    {
                        wCtr2 = wCtr;
                        break;
                    }
                }
            }

            if (wCtr2 != null)
            {
                txt.Enabled = false;
                txt.Visible = false;
                blnWaitingForErrorResolution = true;
                wErr.ErrorSet -= wErrProv_ErrorSet;
                wErr.ErrorSet += wErrProv_ErrorSet;
            }
            else
            {
                blnWaitingForErrorResolution = false;
            }

            return wCtr2;
        }

        /// <summary>
        /// Called by the error provider whenever an error changes: once the selected row is valid,
        /// txt is enabled and shown again, and text typed before the block is cleared; a new error
        /// hides and disables txt.
        /// </summary>
        void wErrProv_ErrorSet(Control aControl, string aValue)
        {
            if (CurrentSelectionIsValid() == null)
            {
                if (txt != null && !txt.IsDisposed)
                {
                    txt.Enabled = true;
                    txt.Visible = true;
                    if (blnWaitingForErrorResolution)
                    {
                        txt.Text = "";
                    }

                    blnWaitingForErrorResolution = false;
                    return;
                }

                blnWaitingForErrorResolution = false;
            }
            else
            {
                if (!blnWaitingForErrorResolution)
                {
                    txt.Enabled = false;
                    txt.Visible = false;
                    blnWaitingForErrorResolution = true;
                }
            }
        }

        /// <summary>
        /// Returns the selected panel's row, or null when nothing is selected, the selection has no
        /// row, or the row is deleted. As it scans, it resets every child's ForeColor to the theme
        /// text color.
        /// </summary>
        private DataRow GetCurrentDataRow()
        {
            foreach (Control wCtr in flowLayoutPanel1.Controls)
            {
                wCtr.ForeColor = LblTextColor;
                if (wCtr.BackColor == SelectedLblColor)
                {
                    DataRow wRow = wCtr.Tag as DataRow;
                    if (wRow == null)
                    {
                        return null;
                    }

                    if (wRow.RowState == DataRowState.Deleted)
                    {
                        return null;
                    }

                    return wRow;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes the panel for aRow through its remove label, then detaches that row's table and
        /// registers again the tables of the remaining items. An unselected panel is only selected
        /// here; its removal is posted to run later.
        /// </summary>
        public void RemoveItem(DataRow aRow)
        {
            foreach (Control wCtr in flowLayoutPanel1.Controls)
            {
                if (wCtr.Tag == aRow)
                {
                    btnRemove_Click(wCtr.Controls[0], null);
                    aRow.Table.RowChanged -= UpdateLabelOnTable_RowChanged;
                    RegisterRowChangeEvent(null);
                }
            }
        }

        /// <summary>
        /// Detaches the label refresh from the table of every item row; PopulateCollection and
        /// Dispose call it before item panels go away.
        /// </summary>
        public void Deregister()
        {
            foreach (Control wCtr in flowLayoutPanel1.Controls)
            {
                if (wCtr.Tag is DataRow)
                {
                    ((DataRow)wCtr.Tag).Table.RowChanged -= UpdateLabelOnTable_RowChanged;
                }
            }
        }

        /// <summary>
        /// Returns every selected panel to the standard color, border and alignment. With
        /// blnWithFocus, the CurrencyManager for DataSource moves to -1 and controls in error on
        /// the table are validated again.
        /// </summary>
        public void ClearSelection(bool blnWithFocus = true)
        {
            foreach (Control wCtr in flowLayoutPanel1.Controls)
            {
                if (wCtr is Panel)
                {
                    if (wCtr.BackColor == SelectedLblColor)
                    {
                        wCtr.BackColor = StandardLblColor;

                        ((Panel)wCtr).BorderStyle = BorderStyle.FixedSingle;

                        ((Label)(wCtr.Controls[0])).TextAlign = ContentAlignment.TopLeft;
                        ((Label)(wCtr.Controls[1])).TextAlign = ContentAlignment.TopLeft;
                    }
                }
            }

            if (blnWithFocus)
            {
                if (mDataTable != null)
                {
                    this.BindingContext[mDataTable]
                        .Position = -1;
                }

                ReValidateChildControls();
            }
        }

        /// <summary>
        /// Clicking a label selects its panel, showing a wait cursor while Select runs.
        /// </summary>
        void lbl_MouseClick(object sender, MouseEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var wCtr = (Control)sender;
                Select(wCtr.Parent);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Hovering makes the "x" bold and leaving makes it regular again; each change creates a
        /// new Font.
        /// </summary>
        void btnRemove_MouseLeave(object aSender,
                                  EventArgs aArg)
        {
            var wLbl = (Label)aSender;
            wLbl.Font = new System.Drawing.Font(wLbl.Font.Name,
                                                 wLbl.Font.Size,
                                                 FontStyle.Regular);
        }

        void btnRemove_MouseEnter(object aSender,
                                  EventArgs aArg)
        {
            var wLbl = (Label)aSender;
            wLbl.Font =
                new System.Drawing.Font(
                                        wLbl.Font.Name,
                                        wLbl.Font.Size,
                                        FontStyle.Bold);
        }

        /// <summary>
        /// Removal runs in two steps when the panel is not yet selected: the first call colors it
        /// as selected without focus and posts this method again through MainShell.BeginInvoke,
        /// with the sender wrapped in an object array; the posted call unwraps it and does the
        /// removal. This keeps the removed row selected while RemoveingItem handlers run.
        /// </summary>
        void btnRemove_Click(object aSender,
                             EventArgs aArg)
        {
            if (aSender is Label && (((Control)aSender).Parent.BackColor != SelectedLblColor))
            {
                Select(((Control)aSender).Parent, false);
                UILib.Helpers.CtrHelper.MainShell.BeginInvoke(new EventHandler(btnRemove_Click), new object[] { new object[] { aSender }, null });
                return;
            }

            if (aSender is object[])
            {
                aSender = ((object[])aSender)[0];
            }

            // A disabled control refuses removal unless it is blocked by an error, so a removal
            // can still clear the row in error.
            if (!Enabled && !blnWaitingForErrorResolution)
            {
                return;
            }

            // blnInRemove makes CurrentSelectionIsValid clear errors instead of validating while
            // the row goes away; finally always resets it.
            blnInRemove = true;
            try
            {
                if (RemoveingItem != null)
                {
                    var ev = new CancelEventArgs();
                    RemoveingItem(
                                  aSender,
                                  ev);
                    if (ev.Cancel)
                    {
                        blnInRemove = false;
                        return;
                    }
                }

                // The remove label's Tag holds a lookup entry; when it is not a DataRow, the
                // panel's Tag supplies the row.
                Control wPanel = ((Control)aSender).Parent;
                DataRow wDR = wPanel.Controls[0].Tag as DataRow;
                if (wDR == null)
                {
                    wDR = wPanel.Tag as DataRow;
                }

                // Rows already deleted or detached, or any row when IgnoreRowStateWhenRemoving is
                // set, only lose their panel.
                if (wDR.RowState == DataRowState.Deleted || wDR.RowState == DataRowState.Detached || IgnoreRowStateWhenRemoving)
                {
                    ClearItem(wPanel);
                    return;
                }

                // The whole DataSet is copied before the change, so RemovedItem can be given a row
                // whose values can still be read; c_order_cc rows are matched by order_cc_key,
                // other tables by their first primary key column.
                DataSet wDataSet = wDR.Table.DataSet.Copy();
                string wVal = "";
                string wPKFieldName = "";
                if (wDR.Table.TableName == "c_order_cc")
                {
                    wPKFieldName = "order_cc_key";
                }
                else
                {
                    wPKFieldName = wDR.Table.PrimaryKey[0]
                                      .ColumnName;
                }

                // Integer keys go into the filter as they are; other keys are quoted, with inner
                // quotes doubled.
                if (wDR[wPKFieldName] is int)
                {
                    wVal = wDR[wPKFieldName].ToString();
                }
                else
                {
                    wVal = "'" + wDR[wPKFieldName].ToString().Replace("'", "''") + "'";
                }

                DataRow wDR2 = wDataSet.Tables[wDR.Table.TableName]
                                       .Select(
                                               wPKFieldName + " = " +
                                               wVal)[0];
                // A row added in this session is taken out of the table, as if it had never
                // existed; a stored row is only marked deleted. A removed new row also drops its
                // user group key from SelectedUserGroupKeys, clearing PrivilegedUserGroupSelected
                // when no privileged key remains.
                if (wDR.RowState == DataRowState.Added)
                {
                    if (SelectedUserGroupKeys != null && SelectedUserGroupKeys.Count > 0 && SelectedUserGroupKeys.Contains(wDR["user_group_key"].ToString()))
                    {
                        int iter = SelectedUserGroupKeys.IndexOf(wDR["user_group_key"].ToString());
                        SelectedUserGroupKeys.RemoveAt(iter);
                        if (PrivilegedUserGroupSelected && !SelectedUserGroupsContainsPrivileged())
                        {
                            PrivilegedUserGroupSelected = false;
                        }
                    }

                    wDR.Table.Rows.Remove(
                                          wDR);
                }
                else
                {
                    wDR.Delete();
                }

                // Removing the selected row refreshes the error state before the panel is
                // disposed.
                if (wPanel.BackColor == SelectedLblColor)
                {
                    CurrentSelectionIsValid();
                }

                ClearItem(wPanel);
                if (RemovedItem != null)
                {
                    var ev = new EvenmtArgSelectedRow();
                    ev.dr = wDR2;
                    RemovedItem(
                                this,
                                ev);
                }

                // The static study item event is raised only when DataSource was set with a
                // study_key filter that found a c_study row.
                if (StaticEventForStudyItemRemovedItem != null)
                {
                    if (mStudyRow != null)
                    {
                        StaticEventForStudyItemRemovedItem(mStudyRow, null);
                    }
                }
            }
            finally
            {
                blnInRemove = false;
                // Controls.Count includes txt, so with a limit of 2 a removal that leaves one
                // panel (Count 2) enables and shows the input box again.
                if (flowLayoutPanel1.Controls.Count <= mEntryLimitCount && mEntryLimitCount > 0)
                {
                    txt.Focusable = true;
                    txt.Visible = true;
                    txt.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Static event raised by every instance after a removal, passing the c_study row found
        /// from the DataSource filter as sender.
        /// </summary>
        public static event EventHandler StaticEventForStudyItemRemovedItem;

        private bool SelectedUserGroupsContainsPrivileged()
        {
            bool contains = false;
            foreach (string s in SelectedUserGroupKeys)
            {
                if (PrivilegedUserGroupKeys.Contains(s))
                {
                    contains = true;
                    break;
                }
            }
            return contains;
        }

        /// <summary>
        /// Disposes the item panel and selects its neighbor: the panel that moved into the same
        /// index, or the last item when the removed panel was last. With two panels and txt,
        /// removing index 1 leaves Count 2, index 1 is above Count - 2 (0), so index 0 is selected.
        /// With no items left, the input box is focused and the outside label shows LabelNullText.
        /// </summary>
        public void ClearItem(Control wCtr)
        {
            int wCurrentSelectionIndex = wCtr.Parent.Controls.IndexOf(wCtr);

            if (mHasPrimary)
            {
                if (wCtr.Controls[1] == currentLabel)
                {
                    currentLabel = null;
                }
            }

            wCtr.Parent.Controls.Remove(wCtr);
            wCtr.Dispose();
            if (flowLayoutPanel1.Controls.Count > 1)
            {
                if (wCurrentSelectionIndex <= flowLayoutPanel1.Controls.Count - 2)
                {
                    Select(flowLayoutPanel1.Controls[wCurrentSelectionIndex]);
                }
                else
                {
                    Select(flowLayoutPanel1.Controls[flowLayoutPanel1.Controls.Count - 2]);
                }
            }
            else
            {
                SelectInput();
                if (blnWaitingForErrorResolution)
                {
                    txt.Enabled = true;
                }

                if (LabelToUpdateOnSelection != null)
                {
                    string wStr = "";
                    if (LabelToUpdateOnSelection.Tag is string)
                    {
                        wStr = (string)(LabelToUpdateOnSelection.Tag);
                    }

                    LabelToUpdateOnSelection.Text = string.Format(
                                                                  wStr,
                                                                  LabelNullText);
                }
            }

            AdjustLayout();
        }

        /// <summary>
        /// Returns every item panel to the standard background.
        /// </summary>
        void UnSelectOther()
        {
            foreach (Control wCtr in flowLayoutPanel1.Controls)
            {
                if (wCtr is Panel)
                {
                    wCtr.BackColor = StandardLblColor;
                }
            }
        }

        /// <summary>
        /// Leaving the input box commits matching text through CheckSelection.
        /// </summary>
        void txt_Leave(object aSender, EventArgs aArg)
        {
            CheckSelection();
        }

        bool mBoolInAdjustLayout = false;

        /// <summary>
        /// Brings the drop-down button back when the list is empty and the button was not hidden
        /// when canAddEntry first ran. mBoolInAdjustLayout stops AdjustHeight from running again
        /// while a resize it caused raises events that call back here.
        /// </summary>
        void AdjustLayout()
        {
            if (!mBlnWasDropDownPreviouslyHidden && (ItemCount == 0) && HideDropdownAttributes)
            {
                HideDropdownAttributes = false;
            }

            if (mBoolInAdjustLayout)
            {
                return;
            }

            mBoolInAdjustLayout = true;
            try
            {
                AdjustHeight();
            }
            finally
            {
                mBoolInAdjustLayout = false;
            }
        }

        /// <summary>
        /// Resizes the height to fit the lowest visible child, with a minimum of 19. Heights above
        /// 20 get 4 extra pixels, and the result never goes below MinimumSize.Height: children
        /// ending at 44 give 48 plus 1, so the height becomes 49. Nothing changes in the designer,
        /// with AllowDynamicHeight off, or while btnDropDown has focus.
        /// </summary>
        void AdjustHeight()
        {
            if (DesignerMode.IsDesignerMode || !AllowDynamicHeight)
            {
                return;
            }

            int wY = 19;
            int wX = 0;
            foreach (Control wCtr in flowLayoutPanel1.Controls)
            {
                if (wCtr is TxtWithAuthComplete && btnDropDown.Focused)
                {
                    return;
                }

                if (wCtr.Visible)
                {
                    if (wY < wCtr.Location.Y + wCtr.Height)
                    {
                        wY = wCtr.Location.Y + wCtr.Height;
                    }

                    if (wX > wCtr.Location.X + wCtr.Width)
                    {
                        wX = wCtr.Location.X + wCtr.Width;
                    }
                }
            }

            if (Size.Height != wY + 1)
            {
                if (wY > 20)
                {
                    wY += 4;
                }

                if (wY + 1 > MinimumSize.Height)
                {
                    CtrHelper.Resize(this, new Size(Size.Width, wY + 1));
                }
                else
                {
                    CtrHelper.Resize(this, new Size(Size.Width, MinimumSize.Height));
                }
            }
        }

        /// <summary>
        /// Outside the designer, assigning an all-zero size is ignored, so the last non-zero
        /// minimum is kept.
        /// </summary>
        public override Size MinimumSize
        {
            get => base.MinimumSize;
            set
            {
                if (DesignerMode.IsDesignerMode || value.Width != 0 || value.Height != 0)
                {
                    base.MinimumSize = value;
                }
            }
        }

        /// <summary>
        /// Double-click handler that removes the item through its first child unless removal is
        /// hidden.
        /// </summary>
        void lbl_DoubleClick(object aSender,
                             EventArgs aArg)
        {
            if (!mHideRemoveButton)
            {
                btnRemove_Click(((Control)aSender).Controls[0],
                                null);
            }
        }

        #region Properties

        /// <summary>
        /// Column of DataSource.Table holding the lookup key each item shows; lookups, defaults and
        /// duplicate checks all use it.
        /// </summary>
        public string DisplayField { get; set; }

        /// <summary>
        /// Optional second column for extra lookup content; when set, descriptions are looked up by
        /// both keys and extra picks fill this column.
        /// </summary>
        public string ExtraContentDisplayField { get; set; }

        DataView mDataTable;
        DataRow mStudyRow;

        /// <summary>
        /// Setting null is ignored and keeps the current view. For c_study_item views filtered as
        /// "study_key = 42", the number after "study_key=" (spaces removed) must parse as an int,
        /// and the first c_study row matching the same filter is kept for
        /// StaticEventForStudyItemRemovedItem. Every non-null assignment rebuilds the items.
        /// </summary>
        public DataView DataSource
        {
            get => mDataTable;
            set
            {
                mStudyRow = null;
                if (value == null)
                {
                    return;
                }

                mDataTable = value;
                if (mDataTable != null)
                {
                    if (mDataTable.Table is WCFClient.ServiceReference.Study.c_study_itemDataTable)
                    {
                        if (mDataTable.RowFilter.Replace(" ", "").StartsWith("study_key="))
                        {
                            var wRowFilter = mDataTable.RowFilter.Replace(" ", "");
                            wRowFilter = wRowFilter.Substring("study_key=".Length);
                            int wKey = 0;
                            if (int.TryParse(wRowFilter, out wKey))
                            {
                                var wSource = mDataTable.Table as WCFClient.ServiceReference.Study.c_study_itemDataTable;
                                var wRows = wSource.DataSet.Tables["c_study"].Select(mDataTable.RowFilter);
                                if (wRows.Length > 0)
                                {
                                    mStudyRow = wRows[0];
                                }
                            }
                        }
                    }
                }
                PopulateCollection();
            }
        }

        /// <summary>
        /// Whether PopulateCollection shows btnSearch for person and indication lookups.
        /// </summary>
        bool mShowSearchButton = true;

        public bool ShowSearchButton
        {
            get => mShowSearchButton;
            set => mShowSearchButton = value;
        }

        /// <summary>
        /// Data set and table names used to fetch lookup values; PopulateCollection overwrites them
        /// from LookupTable, or with the procedure code names, unless UseCustomLookupTable is set.
        /// </summary>
        public string LookupDataSet { get; set; }

        public string LookupDataTable { get; set; }

        /// <summary>
        /// Lookup entries behind the suggest list and the item descriptions; PopulateCollection
        /// replaces the collection on every rebuild.
        /// </summary>
        LookupValuesCollection mLookUpValues = new LookupValuesCollection();

        /// <summary>
        /// Looks up an entry by its description text in the current lookup values.
        /// </summary>
        public LookupEntry FindHit(string wDesc)
        {
            return mLookUpValues.FindByDesc(wDesc);
        }

        /// <summary>
        /// Rebuilds the control from the data: it detaches row events, inherits read-only content,
        /// sets up the search button and person filter, removes every panel, reloads lookup values
        /// including extra content, and adds a panel for each row in the view.
        /// mBlnLoadingFromSource keeps AddItem from moving focus during the loop, and finally
        /// clears it and posts InitCanAdd to run later.
        /// </summary>
        public void PopulateCollection()
        {
            Deregister();
            if (CtrHelper.GetIsReadOnlyContent(this))
            {
                if (!ReadOnly)
                {
                    ReadOnly = true;
                }
            }

            mBlnLoadingFromSource = true;
            try
            {
                flowLayoutPanel1.SuspendLayout();

                // Person lookups, except for non-referring keys, proxy tables or a "NoSearch" Tag,
                // show the search and drop-down buttons and shrink flowLayoutPanel1 by 36 pixels
                // of width to leave room for them.
                if (mLookupTableView != null)
                {
                    if (mLookupTableView.Table is Personnel.l_personDataTable && !mNotReferringKeyColumns.Contains(DisplayField)
                                                                               && !(DataSource.Table is Personnel.l_person_x_proxyDataTable) &&
                                                                               !"NoSearch".Equals(Tag)
                       )
                    {
                        var wMsg = UILib.Helpers.BindingHelper.MakeSureDSHasPrevPersonnel(
                                                                                          this,
                                                                                          mLookupTableView.Table.DataSet);

                        string wFilter = mLookupTableView.RowFilter;

                        btnSearch.Visible = mShowSearchButton;
                        btnDropDown.Visible = true;
                        var wSize = new System.Drawing.Size(this.Size.Width - 36, flowLayoutPanel1.Size.Height);
                        flowLayoutPanel1.Dock = DockStyle.None;
                        flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        flowLayoutPanel1.Size =
                            wSize;
                        BackColor = RadControlsWinFormsApp1.Managers.StyleManager.GetInstance().RadDropDownBackColor;
                        BorderStyle = BorderStyle.FixedSingle;
                        // A filter with the referring flag column set to 'Y' is limited to the
                        // person keys from MakeSureDSHasPrevPersonnel; any earlier "and person_key
                        // in (" suffix is cut first, so repeated rebuilds do not stack clauses.
                        // Example: "... = 'Y' and person_key in (5)" becomes "... = 'Y' " plus "
                        // and person_key in (7,9)".
                        if (wMsg.Length > 0 &&
                            wFilter.Replace(" ", "").Contains(WCFClient.DSRef.Personnel.l_person.referring_physician_flagColumn.ColumnName.ToLower() + "='Y'"))
                        {
                            if (wFilter.Contains("and person_key in ("))
                            {
                                wFilter = wFilter.Substring(0, wFilter.IndexOf("and person_key in ("));
                            }

                            wFilter += " and person_key in (" + wMsg +
                                       ")";
                            mLookupTableView = new DataView(
                                                            mLookupTableView.Table, wFilter,
                                                            mLookupTableView.Sort,
                                                            DataViewRowState.CurrentRows);
                        }
                        else
                        {
                            // In every other case the filter, after the same cut, ends with " and
                            // person_key in (-1)".
                            if (wFilter.Contains("and person_key in ("))
                            {
                                wFilter = wFilter.Substring(0, wFilter.IndexOf("and person_key in ("));
                            }

                            wFilter += " and person_key in (-1)";
                            mLookupTableView = new DataView(
                                                            mLookupTableView.Table, wFilter,
                                                            mLookupTableView.Sort,
                                                            DataViewRowState.CurrentRows);
                        }
                    }
                }
                else
                {
                    // The l_indications lookup shows the search button and follows
                    // HideDropdownAttributes for the drop-down button.
                    if (LookupTable != null && LookupTable.TableName == "l_indications")
                    {
                        btnSearch.Visible = mShowSearchButton;
                        btnDropDown.Visible = !HideDropdownAttributes;
                    }
                }

                // Panels are collected first and then removed and disposed, because removing them
                // while enumerating would change the collection.
                var wToRemove = new List<Control>();
                foreach (Control wCtr in flowLayoutPanel1.Controls)
                {
                    if (wCtr is Panel)
                    {
                        wToRemove.Add(wCtr);
                    }
                }

                foreach (Control wCtr in wToRemove)
                {
                    flowLayoutPanel1.Controls.Remove(wCtr);
                    wCtr.Dispose();
                }

                // Without a custom lookup table, the lookup names come from LookupTable, or
                // default to the procedure code table when it is null.
                if (!mUseCustomLookupTable)
                {
                    if (LookupTable != null)
                    {
                        LookupDataSet = LookupTable.DataSet.DataSetName;
                        LookupDataTable = LookupTable.TableName;
                    }
                    else
                    {
                        LookupDataSet = DSRef.ProcedureCode.DataSetName;
                        LookupDataTable = DSRef.ProcedureCode.l_procedure_code.TableName;
                    }

                    mLookUpValues = AutoCompleteHelper.SetSource(txt, LookupDataSet, LookupDataTable, LookupTableView);
                }
                else
                {
                    mLookUpValues = AutoCompleteHelper.SetCustomSource(txt, LookupTable);
                }

                // Extra lookup entries with a non-empty long description are added, tagged with
                // their table name in Source so CheckSelection can tell extra picks apart.
                if (ExtraLookupContent != null)
                {
                    mLookUpValues = new LookupValuesCollection(mLookUpValues);
                    foreach (DataTable wLookupTbl in ExtraLookupContent)
                    {
                        var wLvc = AutoCompleteHelper.SetSource(txt,
                                                                wLookupTbl.DataSet.DataSetName,
                                                                wLookupTbl.TableName,
                                                                LookupTableView);
                        foreach (LookupEntry wLookupEntry in wLvc)
                        {
                            if (wLookupEntry.LongDesc.Length > 0)
                            {
                                wLookupEntry.Source = wLookupTbl.TableName;
                                mLookUpValues.Add(wLookupEntry);
                            }
                        }
                    }
                }

                txt.Tag = "MultiType";
                // Rows are taken from the table with the view's filter and sort, so each panel
                // matches a row visible in DataSource.
                foreach (DataRow wDR in DataSource.Table.Select(DataSource.RowFilter, DataSource.Sort))
                {
                    AddItem(wDR);
                    UpdateLabelOnTable_RowChanged(null, new DataRowChangeEventArgs(wDR, DataRowAction.Add));
                }

                AdjustLayout();
                mBlnFirstPaint = true;

                // For editable controls with AlwaysShowInputBox, the input box is widened to the
                // panel and shown after loading.
                if (AlwaysShowInputBox && !ReadOnly)
                {
                    txt.Width = flowLayoutPanel1.Width - 4;
                    AdjustHeight();
                    txt.Visible = true;
                }
            }
            finally
            {
                mBlnLoadingFromSource = false;
                mBlnFirstTimeInCanAddEntry = true;
                flowLayoutPanel1.ResumeLayout();
                CtrHelper.MainShell.BeginInvoke((Action)InitCanAdd);
            }
        }

        /// <summary>
        /// Asks AutoCompleteHelper to remove auto-complete entries for the current lookup names and
        /// view.
        /// </summary>
        public void ClearPreviousAutoCompletes()
        {
            AutoCompleteHelper.RemovePrevAutoCompletes(LookupDataSet, LookupDataTable, LookupTableView);
        }

        /// <summary>
        /// Fills the suggest list from the lookup values, keeping the typed text, and disables
        /// entries outside a non-empty allowed list. A wait cursor is shown for more than 2000
        /// entries and the previous cursor restored in finally. Handlers are removed before being
        /// added so repeated entries do not stack them.
        /// </summary>
        void txtEnterSoPopulateDropDown(object sender, EventArgs e)
        {
            var wCursor = Cursor.Current;
            if (mLookUpValues.Count > 2000)
            {
                Cursor.Current = Cursors.WaitCursor;
            }

            try
            {
                txt.Enter -= txtEnterSoPopulateDropDown;

                BindingHelper wBindingHelper = new BindingHelper();
                var wText = txt.Text;
                wBindingHelper.PopulateListOnly(
                                                txt,
                                                mLookUpValues,
                                                mAllowableProcedures);
                txt.Text = wText;
                txt.DropDownListElement.AutoCompleteSuggest.DropDownList.PopupClosed -= DropDownList_PopupClosed;
                txt.DropDownListElement.AutoCompleteSuggest.DropDownList.PopupClosed += DropDownList_PopupClosed;
                foreach (RadListDataItem wItem in txt.Items)
                {
                    if (mAllowableProcedures != null && mAllowableProcedures.Count > 0 && wItem.Value != null)
                    {
                        wItem.Enabled = mAllowableProcedures.Contains(wItem.Value == null ? "" : wItem.Value.ToString());
                    }
                }

                txt.DropDownListElement.AutoCompleteSuggest.DropDownList.SelectedIndexChanging -= DropDownList_SelectedIndexChanging;
                txt.DropDownListElement.AutoCompleteSuggest.DropDownList.SelectedIndexChanging += DropDownList_SelectedIndexChanging;
            }
            finally
            {
                Cursor.Current = wCursor;
            }
        }

        /// <summary>
        /// A privileged user group value is always allowed for a user with full
        /// GrantPrivilegedUserGroup access, and is recorded as selected; otherwise values outside a
        /// non-empty allowed list are cancelled.
        /// </summary>
        void DropDownList_SelectedIndexChanging(object sender, Telerik.WinControls.UI.Data.PositionChangingCancelEventArgs e)
        {
            if (sender is RadDropDownListElement)
            {
                RadDropDownListElement wddl = sender as RadDropDownListElement;
                if (e.Position > -1)
                {
                    RadListDataItem wItem = wddl.Items[e.Position];
                    if (wItem != null && wItem.Value != null && !wItem.Value.Equals(string.Empty) && mPrivilegedUserGroupKeys.Contains(wItem.Value == null ? "" : wItem.Value.ToString()) && AccessManager.GetAccessLevel("Config.LookupEditor.Personnel.GrantPrivilegedUserGroup") == Level.Full)
                    {
                        PrivilegedUserGroupSelected = true;
                        SelectedUserGroupKeys.Add(wItem.Value.ToString());
                        e.Cancel = false;
                        return;
                    }

                    if (wItem != null && wItem.Value != null)
                    {
                        if (mAllowableProcedures.Count > 0 && (!mAllowableProcedures.Contains(wItem.Value.ToString())))
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ignored while an error blocks input. The element's Tag counts popup closes, starting at
        /// 1; a non-integer Tag ends the method. A close by code commits at once and refocuses
        /// input; a close by mouse commits after a 10 ms delay, once the clicked item has been
        /// selected.
        /// </summary>
        void DropDownList_PopupClosed(object sender, RadPopupClosedEventArgs args)
        {
            if (blnWaitingForErrorResolution)
            {
                return;
            }

            var wDDLE = sender as RadDropDownListElement;
            if (sender is RadDropDownList)
            {
                wDDLE = ((RadDropDownList)sender).DropDownListElement;
            }

            if (wDDLE == null || wDDLE.IsDisposed)
            {
                return;
            }

            int wCntr;
            if (wDDLE.Tag == null)
            {
                wDDLE.Tag = 1;
                wCntr = 1;
            }
            else
            {
                try
                {
                    wCntr = (int)wDDLE.Tag;
                }
                catch
                {
                    return;
                }
            }

            if (args.CloseReason == RadPopupCloseReason.CloseCalled)
            {
                CheckSelection();
                SelectInput();
            }
            else
            {
                if (args.CloseReason == RadPopupCloseReason.Mouse)
                {
                    var tmrDelayCheckSelectionDueToMouseCase =
                        new System.Windows.Forms.Timer();
                    tmrDelayCheckSelectionDueToMouseCase.Enabled = true;
                    tmrDelayCheckSelectionDueToMouseCase.Start();
                    tmrDelayCheckSelectionDueToMouseCase.Interval = 10;
                    tmrDelayCheckSelectionDueToMouseCase.Tick += tmrDelayCheckSelectionDueToMouseCase_Tick;
                }
            }

            wDDLE.Tag = wCntr + 1;
        }

        /// <summary>
        /// Disposes its one-shot timer, then commits unless the control has been disposed
        /// meanwhile.
        /// </summary>
        void tmrDelayCheckSelectionDueToMouseCase_Tick(object sender,
                                                       EventArgs e)
        {
            var tmr = (System.Windows.Forms.Timer)sender;
            tmr.Dispose();
            if (IsDisposed)
            {
                return;
            }

            CheckSelection();
        }

        /// <summary>
        /// Table the lookup values come from; its data set and table names feed LookupDataSet and
        /// LookupDataTable, and its exclusive_flag column drives exclusive items.
        /// </summary>
        public DataTable LookupTable { get; set; }

        /// <summary>
        /// Filtered lookup view passed to AutoCompleteHelper; PopulateCollection replaces it with a
        /// new view for referring person filters.
        /// </summary>
        DataView mLookupTableView;

        public DataView LookupTableView
        {
            get => mLookupTableView;
            set => mLookupTableView = value;
        }

        public Control mContent { get; set; }

        bool mReadOnly = false;

        /// <summary>
        /// Setting it enables or disables txt and both buttons, and sets a fixed gray background
        /// for read-only or WhiteSmoke otherwise. AddItem then hides the remove labels and narrows
        /// the panels.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ReadOnly
        {
            get => mReadOnly;
            set
            {
                txt.Enabled = !value;
                btnDropDown.Enabled = !value;
                btnSearch.Enabled = !value;
                mReadOnly = value;
                if (value)
                {
                    BackColor = System.Drawing.Color.FromArgb(243,
                                                              243,
                                                              243);
                }
                else
                {
                    BackColor = System.Drawing.Color.WhiteSmoke;
                }
            }
        }

        /// <summary>
        /// Additional lookup tables merged into the suggest list; picks from them fill
        /// ExtraContentDisplayField.
        /// </summary>
        public DataTable[] ExtraLookupContent { get; set; }

        /// <summary>
        /// Returns the DisplayField value of every row in DataSource.Table that DataTable.Select()
        /// returns, ignoring the view's RowFilter.
        /// </summary>
        public List<object> GetListItemCodes()
        {
            if (flowLayoutPanel1.Controls.Count == 0)
            {
                return null;
            }

            var wCol = new List<object>();
            wCol.AddRange(DataSource.Table.Select().Select(x => x[DisplayField]).ToList());
            return wCol;
        }

        /// <summary>
        /// Returns the lookup entry stored on the remove label of the panel showing wDataRow, found
        /// by its "RemoveBtn" name prefix, or null.
        /// </summary>
        public LookupEntry GetListItem(DataRow wDataRow)
        {
            foreach (Control wCtr in flowLayoutPanel1.GetControls())
            {
                if (wCtr is Label && wCtr.Tag == wDataRow)
                {
                    foreach (Control wCtr2 in wCtr.Parent.Controls)
                    {
                        if (wCtr2.Name.StartsWith("RemoveBtn"))
                        {
                            return wCtr2.Tag as LookupEntry;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Number of item panels, which is every child of flowLayoutPanel1 except the input box.
        /// </summary>
        public int ItemCount
        {
            get
            {
                if (flowLayoutPanel1.Controls.Count == 0)
                {
                    return 0;
                }

                return flowLayoutPanel1.Controls.Count - 1;
            }
        }

        /// <summary>
        /// Selects, with focus, the first item whose row has the same order_key and order_item_key
        /// as the given study row.
        /// </summary>
        public void SelectStudyWithNullStartDate(WCFClient.ServiceReference.Study.c_studyRow aStudyRow)
        {
            foreach (Control wCtrl in flowLayoutPanel1.Controls)
            {
                if (wCtrl is Panel && wCtrl.Tag is DataRow)
                {
                    var wRow = (DataRow)wCtrl.Tag;
                    if (wRow["order_key"].Equals(aStudyRow.order_key) &&
                        wRow["order_item_key"].Equals(aStudyRow["order_item_key"]))
                    {
                        Select(
                               wCtrl,
                               true);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Required only for patient race or ethnicity tables, when the patient table marks the
        /// field as required and cross-table validation returns a message.
        /// </summary>
        public bool IsRequired
        {
            get
            {
            if (DataSource.Table is WCFClient.ServiceReference.Patient.c_patient_raceDataTable ||
                DataSource.Table is WCFClient.ServiceReference.Patient.c_patient_ethnicityDataTable)
                {
                    if (((WCFClient.ServiceReference.Patient.c_patientDataTable)(DataSource.Table.DataSet.Tables["c_patient"])).MUFieldRequired)
                    {
                        var wMsg = "";
                        ((WCFClient.ServiceReference.Patient)DataSource.Table.DataSet).Fire_CrossTableValidation(DataSource.Table, null, null, ref wMsg);

                        if (wMsg.Length > 0)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// When true, PopulateCollection builds lookup values from LookupTable through
        /// SetCustomSource and leaves the lookup names as they are.
        /// </summary>
        bool mUseCustomLookupTable = false;

        public bool UseCustomLookupTable
        {
            get => mUseCustomLookupTable;
            set => mUseCustomLookupTable = value;
        }

        /// <summary>
        /// Removes every item through its remove label. Panels that are not selected are only
        /// selected at once, and their removal is posted to run later.
        /// </summary>
        public void ClearAll()
        {
            var wToRemove = new List<Control>();
            foreach (Control wCtr in flowLayoutPanel1.Controls)
            {
                if (wCtr is Panel)
                {
                    wToRemove.Add(wCtr);
                }
            }

            foreach (Control wCtr in wToRemove)
            {
                btnRemove_Click(wCtr.Controls[0], null);
            }
        }

        public TxtWithAuthComplete TextWithAutoComplete => txt;

        #endregion Properties

        /// <summary>
        /// Detaches every handler this control attached, drops references to data and lookups, then
        /// disposes the off-screen box, txt and the popup behavior after base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Deregister();

            SelectionChanged = null;
            AddingItem = null;
            AddedItem = null;
            RemoveingItem = null;
            RemovedItem = null;
            flowLayoutPanel1.Click -= flowLayoutPanel1_Click;
            flowLayoutPanel1.LostFocus -= flowLayoutPanel1_LostFocus;
            flowLayoutPanel1.Enter -= flowLayoutPanel1_Enter;
            flowLayoutPanel1.Leave -= flowLayoutPanel1_Leave;
            if (txtOffScreen != null)
            {
                txtOffScreen.KeyDown -= txtOffScreen_KeyDown;
            }

            btnDropDown.Click -= btnDropDown_Click;
            btnSearch.Click -= btnSearch_Click;
            txt.KeyDown -= txt_KeyDown;
            txt.BeforeLostFocus -= txt_LostFocus;
            txt.TextChanged -= txt_TextChanged;
            txt.Enter -= txt_Enter;
            txt.Leave -= txt_Leave;
            txt.TextChanged -= txt_TextChanged;
            // Each list is cleared and released only when it has entries.
            if (mAllowableProcedures != null)
            {
                if (mAllowableProcedures.Count > 0)
                {
                    mAllowableProcedures.Clear();
                    mAllowableProcedures = null;
                }
            }

            if (mPrivilegedUserGroupKeys != null)
            {
                if (mPrivilegedUserGroupKeys.Count > 0)
                {
                    mPrivilegedUserGroupKeys.Clear();
                    mPrivilegedUserGroupKeys = null;
                }
            }

            if (mSelectedUserGroupKeys != null)
            {
                if (mSelectedUserGroupKeys.Count > 0)
                {
                    mSelectedUserGroupKeys.Clear();
                    mSelectedUserGroupKeys = null;
                }
            }

            if (mAddedUserGroupDataRows != null)
            {
                if (mAddedUserGroupDataRows.Count > 0)
                {
                    mAddedUserGroupDataRows.Clear();
                    mAddedUserGroupDataRows = null;
                }
            }

            if (mPrivilegedUserGroupSelected)
            {
                mPrivilegedUserGroupSelected = false;
            }

            Enter -= MultiTypeAhead_Enter_Leave;
            Leave -= MultiTypeAhead_Enter_Leave;
            SizeChanged -= MultiTypeAhead_SizeChanged;
            Paint -= MultiTypeAhead_Paint;

            if (txt.DropDownListElement != null)
            {
                txt.DropDownListElement.PopupClosed -= DropDownListElement_PopupClosed;
                txt.DropDownListElement.SelectedIndexChanged -= DropDownListElement_SelectedIndexChanged;
                if (txt.DropDownListElement.TextBox != null)
                {
                    txt.DropDownListElement.TextBox.KeyUp -= TextBox_KeyUp;
                }

                if (txt.DropDownListElement.AutoCompleteSuggest != null &&
                    txt.DropDownListElement.AutoCompleteSuggest.DropDownList != null)
                {
                    txt.DropDownListElement.AutoCompleteSuggest.DropDownList.PopupClosed -=
                        DropDownList_PopupClosed;
                    txt.DropDownListElement.AutoCompleteSuggest.DropDownList.SelectedIndexChanging -= DropDownList_SelectedIndexChanging;
                }
            }

            mLookUpValues = null;
            LookupTable = null;
            mLookupTableView = null;
            mContent = null;

            mDataTable = null;
            LabelToUpdateOnSelection = null;
            ExtraLookupContent = null;
            mBodyPartDataset = null;
            // The drop-down element is kept before txt is disposed, so its popup command bindings
            // and behavior can be cleaned up afterwards.
            RadDropDownListElement aDDLE = null;
            if (txt.DropDownListElement != null)
            {
                aDDLE = txt.DropDownListElement;
            }

            if (DataSource != null)
            {
                foreach (DataRow dr in DataSource.Table.Select())
                {
                    dr.Table.RowChanged -= UpdateLabelOnTable_RowChanged;
                }
                DataSource.Table.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);

            if (txtOffScreen != null && !txtOffScreen.IsDisposed)
            {
                txtOffScreen.Dispose();
            }

            txtOffScreen = null;

            if (!(txt.IsDisposed))
            {
                txt.Dispose();
            }

            if (aDDLE != null)
            {
                aDDLE.Popup.CommandBindings.Clear();
                aDDLE.Popup.Behavior.Dispose();
            }
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the input box and one panel per item, with the input box last.
        /// </summary>
        public FlowLayoutPanel flowLayoutPanel1;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new Padding(1, 1, 1, 1);
            this.flowLayoutPanel1.Margin = new Padding(0, 1, 0, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(583, 150);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // MultiTypeAhead
            // 
            this.DoubleBuffered = true;
            this.AutoScroll = false;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Padding = new Padding(1);
            this.Margin = new Padding(1);
            this.Name = "MultiTypeAhead";
            this.Size = new System.Drawing.Size(583, 150);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
