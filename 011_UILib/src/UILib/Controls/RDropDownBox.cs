/*
 * Wraps a Telerik drop-down list that fills its items on demand and controls when selection events
 * fire while the user types or leaves the field. Typing letters or digits suspends selection
 * events; a key-up or OnLeave replays a changed selection by raising the changing, changed and
 * value-changed events. On leave the typed text is matched against the items, and the result is
 * written back to the first data binding when it differs from the bound DataRow cell. If that
 * binding targets a referring or surgeon person field, a search button and a context menu are
 * added beside the control. Setting Tag to "IgnoreEvents", or the disposing flag, silences the
 * selection and text overrides.
 */
using CommonLib;
using CommonLib.Interfaces;
using Localization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using UILib.Helpers;
using UILib.Managers;
using WCFClient;
using WCFClient.ServiceReference;
using System.Linq;
using static WCFClient.ServiceReference.Patient;

namespace UILib.Controls
{
  public class RDropDownBox : RadDropDownList
  {
    /// <summary>
    /// Called by DelayedPopulateListOnly to fill the items. It runs only while the list holds at
    /// most one entry, so a filled list is not reloaded.
    /// </summary>
    public Action GetLookupListAction;
    /// <summary>
    /// Index recorded on enter and after each handled index change. KeyUp and OnLeave compare the
    /// current index with it to detect a type-ahead selection whose events were suspended.
    /// </summary>
    int mPreviousSelectedIndex;

    /// <summary>
    /// Only an item of the list may be chosen.
    /// </summary>
    public bool EnforceSelectionFromList
    {
      // True maps to the DropDownList style, where text must come from an item; false maps to the
      // editable DropDown style.
      get { return DropDownStyle == RadDropDownStyle.DropDownList; }
      set { DropDownStyle = value ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown; }
    }
    /// <summary>
    /// Selected value as last seen on enter, on value or index change, and at the end of OnLeave.
    /// OnLeave compares it with the final value to decide whether to raise a value-changed event.
    /// </summary>
    Object wVal;

    #region Construction: AutoSize, ApplyTheme, KeyDown

    public RDropDownBox()
    {
      AutoSize = false;

      // SuggestAppend completes the typed text with matching item text and also shows the
      // suggestions.
      AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;

      SelectedValueChanged += new EventHandler(RDropDownBox_SelectedValueChanged);
      // These two handlers on the inner text box switch SuspendSelectionEvents on for letter and
      // digit keys and back off on key-up, so typing does not raise selection events on every
      // keystroke.
      DropDownListElement.EditableElement.TextBox.TextBoxItem.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(TextBoxItem_PreviewKeyDown);
      DropDownListElement.EditableElement.TextBox.TextBoxItem.KeyUp += new System.Windows.Forms.KeyEventHandler(TextBoxItem_KeyUp);
      KeyDown += new System.Windows.Forms.KeyEventHandler(txt_KeyDown);
      Enter += RDropDownBox_Enter1;
      PopupOpening += RDropDownBox_PopupOpening;
    }
    void RDropDownBox_Enter1(object sender, EventArgs e)
    {
      DelayedPopulateListOnly();
    }
    void RDropDownBox_PopupOpening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      DelayedPopulateListOnly();
    }
    public void DelayedPopulateListOnly()
    {
      // An empty list, or one with a single entry, counts as not yet loaded.
      if (Items.Count <= 1 && GetLookupListAction != null)
      {
        Cursor wCursor = this.Cursor;
        this.Cursor = Cursors.WaitCursor;
        // The Tag marker makes the overridden selection and text handlers return early while the
        // list is rebuilt. The selected value is saved before the reload and restored after it, so
        // refilling the items keeps the current choice. The finally block clears the marker and
        // restores the cursor even if the action throws.
        Tag = "IgnoreEvents";
        try
        {
          object wSelectedValue = SelectedValue;
          GetLookupListAction();
          SelectedValue = wSelectedValue;
        }
        finally
        {
          Tag = null;
          this.Cursor = wCursor;
        }
      }
    }

    void txt_KeyDown(Object aSender, KeyEventArgs aArg)
    {
      // While the control is hidden, every key is swallowed.
      if (!Visible)
      {
        aArg.Handled = true;
        aArg.SuppressKeyPress = true;
        return;
      }

      // NumPad0 is swallowed and a plain "0" is sent through SendKeys instead. When the control
      // sits two levels inside a MultiTypeAhead, the key is swallowed with no replacement.
      if (aArg.KeyCode == System.Windows.Forms.Keys.NumPad0)
      {
        aArg.Handled = true;
        aArg.SuppressKeyPress = true;

        if (this.Parent == null || !(this.Parent.Parent is MultiTypeAhead))
        {
          System.Windows.Forms.SendKeys.Send("0");
        }
      }
      else
      {
        // Control key presses are marked handled so they do not reach the base list.
        if (aArg.KeyCode == System.Windows.Forms.Keys.ControlKey)
        {
          aArg.Handled = true;
          aArg.SuppressKeyPress = true;
        }
      }
    }

    #endregion

    #region SelectedValue

    protected void TextBoxItem_KeyUp(object sender, KeyEventArgs e)
    {
      // Releasing any key turns selection events back on after PreviewKeyDown suspended them.
      DropDownListElement.SuspendSelectionEvents = false;

      // If typing moved the selection to a valid index other than the recorded one, the events are
      // raised later, when focus is lost.
      if (SelectedIndex != mPreviousSelectedIndex && SelectedIndex >= 0)
      {
        LostFocus += PopupTypeAheadChangedValueFireInextVAlueChangedAfterLostFocus;
      }
    }

    /// <summary>
    /// One-shot handler that removes itself first, then raises changing, changed and value-changed
    /// for the current index. It passes the current SelectedValue as both the old and the new
    /// value.
    /// </summary>
    void PopupTypeAheadChangedValueFireInextVAlueChangedAfterLostFocus(object sender, EventArgs e)
    {
      LostFocus -= PopupTypeAheadChangedValueFireInextVAlueChangedAfterLostFocus;
      OnSelectedIndexChanging(this, SelectedIndex);
      OnSelectedIndexChanged(this, SelectedIndex);
      OnSelectedValueChanged(this, SelectedIndex, SelectedValue, SelectedValue);
    }

    protected void TextBoxItem_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // Casting the key code to char matches letter and digit keys because their Keys values equal
      // the ASCII codes, for example Keys.A is 65, which is 'A'.
      if (Char.IsLetterOrDigit((char)e.KeyValue))
      {
        DropDownListElement.SuspendSelectionEvents = true;
      }
      else
      {
        DropDownListElement.SuspendSelectionEvents = false;
      }
    }

    void RDropDownBox_SelectedValueChanged(object sender, EventArgs e)
    {
      int wSi = SelectedIndex;
      // Does nothing while events are ignored, during disposal, or when there is neither a data
      // source nor any items.
      if ("IgnoreEvents".Equals(this.Tag) ||
        blnIsDisposing || Disposing || IsDisposed ||
        (DataSource == null && Items.Count == 0))
      {
        return;
      }

      if (IsHandleCreated)
      {
        wVal = SelectedValue;
        // When the text differs from the selected item's text, the correction is posted with
        // BeginInvoke so it runs after the current event finishes. wSi is passed as the sender,
        // which AfterSelectedIndexChanged casts back to int. The caret is then moved to position
        // zero.
        if (SelectedItem != null && !Text.Equals(SelectedItem.Text))
        {
          BeginInvoke(new EventHandler(AfterSelectedIndexChanged), wSi, null);
          this.DropDownListElement.TextBox.TextBoxItem.Select(0, 0);
        }
      }
    }
    protected override void OnEnter(EventArgs e)
    {
      // If the first binding is an attached DataRow that is actively binding, SelectedValue is
      // resynced from the row's cell. This way a row changed elsewhere shows its current value on
      // entry.
      if (DataBindings != null && DataBindings.Count > 0 && DataBindings[0].DataSource is DataRow &&
          ((DataRow)DataBindings[0].DataSource).RowState != DataRowState.Detached &&
          DataBindings[0].IsBinding)
      {
        if (!((DataRow)DataBindings[0].DataSource)[DataBindings[0].BindingMemberInfo.BindingField].Equals(this.SelectedValue))
        {
          this.SelectedValue = ((DataRow)DataBindings[0].DataSource)[DataBindings[0].BindingMemberInfo.BindingField];
        }
      }

      // Sets the baseline that OnLeave compares against. All text is then selected so typing
      // replaces it, and the entry index is recorded.
      wVal = SelectedValue;

      this.DropDownListElement.SelectAllText();
      mPreviousSelectedIndex = DropDownListElement.SelectedIndex;
      base.OnEnter(e);
    }

    #region IsReferringField
    /// <summary>
    /// True for four person-key column names; DataBindings_CollectionChanged uses it to decide
    /// whether a search button is added.
    /// </summary>
    public static bool IsReferringField(string aFieldName)
    {
      if (aFieldName == DSRef.Order.c_order.requested_by_person_keyColumn.ColumnName ||
          aFieldName == DSRef.DocumentDistribution.c_document_distribution.deliver_to_person_keyColumn.ColumnName ||
          aFieldName == DSRef.Study.c_mammo_biopsy.performing_surgeon_person_keyColumn.ColumnName ||
          aFieldName == DSRef.Study.c_ctrm_notification.notification_for_person_keyColumn.ColumnName)
      {
        return true;
      }

      return false;
    }
    /// <summary>
    /// True only for the surgeon column, which is also one of the four columns IsReferringField
    /// accepts.
    /// </summary>
    public static bool IsSurgeonField(string aFieldName)
    {
      if (aFieldName == DSRef.Study.c_mammo_biopsy.performing_surgeon_person_keyColumn.ColumnName)
      {
        return true;
      }

      return false;
    }
    #endregion IsReferringField

    #endregion

    #region InitLayout
    protected override void InitLayout()
    {

      if (!Helpers.DesignerMode.IsDesignerMode)
      {
        // Removing the handler before adding it prevents a second subscription when InitLayout
        // runs more than once. No subscription is made at design time.
        DataBindings.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler(DataBindings_CollectionChanged);
        DataBindings.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(DataBindings_CollectionChanged);
      }

      // Reaches the arrow button by position in the element tree: child 2 of the list element,
      // then its child 1. If that element is the arrow button, its size is capped at 18 by 22.
      if (DropDownListElement.GetChildAt(2).GetChildAt(1) is RadDropDownListArrowButtonElement)
        ((RadDropDownListArrowButtonElement)DropDownListElement.GetChildAt(2).GetChildAt(1)).MaxSize = new Size(18, 22);

      base.InitLayout();
    }
    #endregion InitLayout

    #region ThemeClassName
    public override string ThemeClassName
    {
      get
      {
        // Returns the stock RadDropDownList name so theme styles written for that control also
        // apply to this subclass.
        return typeof(RadDropDownList).FullName;
      }
    }
    #endregion ThemeClassName

    #region DataBindings_CollectionChanged

    void DataBindings_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
    {
      // The handler unsubscribes as soon as a binding exists, so this check runs once per control.
      // The search button is added only if the first binding's field is a referring or surgeon
      // field.
      if (DataBindings.Count > 0)
      {
        // we don't need processing in other cases
        DataBindings.CollectionChanged -= new System.ComponentModel.CollectionChangeEventHandler(DataBindings_CollectionChanged);

        if (IsReferringField(DataBindings[0].BindingMemberInfo.BindingField) || IsSurgeonField(DataBindings[0].BindingMemberInfo.BindingField))
        {
          AddSearchButton();
        }
      }
    }
    #endregion DataBindings_CollectionChanged

    /// <summary>
    /// Value assigned on leave when the typed text cannot be resolved to exactly one item. Null
    /// turns that word matching off.
    /// </summary>
    public string EnhancedOnLeaveInvalidEntrySelectedValue
    { 
      get { return mEnhancedOnLeaveInvalidEntrySelectedValue; }
      set { mEnhancedOnLeaveInvalidEntrySelectedValue = value; }
    }

    #region OnLeave
    protected override void OnLeave(EventArgs e)
    {
      // Order matters here. Word matching first resolves free text to an item or the fallback
      // value. Suspension is then lifted and any deferred type-ahead change is replayed. Finally a
      // 10 ms timer is started, whose tick disposes it and may click the search button after the
      // leave has completed.
      ForceSelectionChangeIfContentHasFullTextButSelectedValueIsNull(e);
      DropDownListElement.SuspendSelectionEvents = false;
      if (SelectedIndex != mPreviousSelectedIndex && SelectedIndex >= 0)
      {
        PopupTypeAheadChangedValueFireInextVAlueChangedAfterLostFocus(this, e);
      }
      Timer tmrAfterLeave = new Timer();
      tmrAfterLeave.Start();
      tmrAfterLeave.Interval = 10;
      tmrAfterLeave.Enabled = true;
      tmrAfterLeave.Tick += new EventHandler(tmrAfterLeave_Tick);
    }

    public void ForceSelectionChangeIfContentHasFullTextButSelectedValueIsNull(EventArgs e)
    {
      if (EnhancedOnLeaveInvalidEntrySelectedValue != null)
      {
        // Matching runs only when there is text but no selected item, or when the text differs
        // from the selected item's display value.
        if ((Text.Trim().Length > 0 && null == SelectedItem) ||
          (null != SelectedItem && Text != SelectedItem.DisplayValue.ToString()))
        {

          // a chance to check if the the parsed user entered data 
          // ... can be matched to a unique lookup name or long description
          // ... in some fields this is critical, so they are supported
          string[] wUserEnteredWords = this.Text.ToUpper().Trim().Split(
                new string[] {" ", "(", ")", "{", "}", "[", "]",
                                        "'", "\"", "\\", "/", "-", ":", "_", "+"},
                              StringSplitOptions.RemoveEmptyEntries);
          // Collects items that fit the typed words. The scan stops once two are found, since only
          // a single fit is accepted.
          List<RadListDataItem> wLiFit = new List<RadListDataItem>();
          // When the list has exactly one item, that item is taken whatever the text is.
          if (this.Items.Count == 1)
          {
            wLiFit.Add(this.Items[0]);
          }
          else
          {
            foreach (RadListDataItem wItem in this.Items)
            {
              string[] wItemWords = wItem.DisplayValue.ToString().ToUpper().Trim().Split(
                      new string[] {" ", "(", ")", "{", "}", "[", "]",
                                        "'", "\"", "\"", "\\", "/", "-", ":", "_", "+"},
                              StringSplitOptions.RemoveEmptyEntries);
              // An item fits when every typed word is a prefix of some word in the item. For
              // example, typing "smi j" gives SMI and J. The item "Smith, John (MD)" splits into
              // SMITH, (comma kept, since it is not a separator), JOHN and MD. SMITH, starts with
              // SMI and JOHN starts with J, so no typed words remain and the item fits.
              List<string> wLsWordsNotMatching = new List<string>(wUserEnteredWords);
              foreach (string wItemWord in wItemWords)
              {
                // Iterates backwards so that RemoveAt does not skip entries. One item word can
                // consume several typed words.
                for (int wUserWordIndex = wLsWordsNotMatching.Count - 1; wUserWordIndex >= 0; wUserWordIndex--)
                {
                  string wUserWord = wLsWordsNotMatching[wUserWordIndex];
                  if (wItemWord.StartsWith(wUserWord))
                  {
                    wLsWordsNotMatching.RemoveAt(wUserWordIndex);
                  }
                }
                if (wLsWordsNotMatching.Count == 0)
                {
                  break;   // being here means that the user entered all the words in the items words
                }
              }
              if (wLsWordsNotMatching.Count == 0)
              {
                wLiFit.Add(wItem);
              }
              if (wLiFit.Count > 1)
              {
                break;
              }
            }
          }
          // A unique fit becomes the selection. Otherwise the text and selection are cleared and
          // the fallback value is selected.
          if (wLiFit.Count == 1)
          {
            this.Text = "";
            this.SelectedItem = wLiFit[0];
          }
          else
          {
            this.Text = "";
            this.SelectedItem = null;
            this.SelectedValue = EnhancedOnLeaveInvalidEntrySelectedValue;
          }
        }
      }


      // Captured after the word matching; after base.OnLeave it drives the substring match below.
      String wInitialText = Text;
      // Looks for a selected entry whose display text equals the current text, ignoring case, and
      // makes it the SelectedItem if it is not already.
      foreach (RadListDataItem wItemD in this.SelectedItems)
      {
        if (wItemD.Equals(" "))  // the user is editing an exiting value
        {
          return;
        }
        String wText = "";
        try
        {
          // If reading DisplayValue throws, for instance when it is null, the item's Text is used
          // instead.
          wText = wItemD.DisplayValue.ToString();
        }
        catch
        {
          wText = wItemD.Text;
        }

        if (wText.ToUpper().Equals(Text.ToUpper()))
        {
          if (SelectedItem == null || SelectedItem.Text.ToUpper() != this.Text.ToUpper())
          {
            SelectedItem = wItemD;
          }

          break;
        }
      }

      // Writes the binding back only when the first selected item's value differs from the row
      // cell. A value that is not a string is read as null, and a cell holding "?" counts as null
      // when the list value is null. Deleted and detached rows are never written.
      if (this.DataBindings.Count > 0 && this.SelectedItems.Count > 0)
      {
        String wField = this.DataBindings[0].BindingMemberInfo.BindingField;
        DataRow wRow = this.DataBindings[0].DataSource as DataRow;

        if (wRow != null && wRow.RowState != DataRowState.Deleted && wRow.RowState != DataRowState.Detached)
        {
          String wCellValue = null;
          String wListValue = this.SelectedItems[0].Value as String;

          if (!wRow.IsNull(wField))
          {
            wCellValue = wRow[wField].ToString();

            if (wCellValue == "?" && wListValue == null)
            {
              wCellValue = null;
            }
          }

          if ((wListValue != null && wCellValue == null) || (wListValue == null && wCellValue != null) || wListValue != wCellValue)
          {
            this.DataBindings[0].WriteValue();
          }
        }
      }

      // Base leave validation can replace the text, so the caret and selection are saved first and
      // restored afterwards, with any error ignored.
      int wSelectionStart = SelectionStart;
      int wSelectionLength = SelectionLength;
      base.OnLeave(e);
      try
      {
        SelectText(wSelectionStart, wSelectionLength); // on validate replaces the text with the is value inside the list: restore the caret
      }
      catch
      {
      }
      // After the base leave, items whose text contains the initial text, ignoring case, are
      // collected. Exactly one hit becomes the selection. For example, "ohn" selects "Smith, John"
      // only if no other item contains "ohn".
      List<RadListDataItem> wLiFinalSelection = new List<RadListDataItem>();
      if (!string.IsNullOrEmpty(wInitialText))
      {
        wLiFinalSelection = this.Items.Where(x => x != null && x.Text != null 
                                                             && x.Text.ToLower().Contains(wInitialText.ToLower())).ToList();
      }
      if (wLiFinalSelection.Count == 1 && SelectedItem != wLiFinalSelection[0])
      {
        SelectedItem = wLiFinalSelection[0];
      }
      // If SelectedValue is not the same object as wVal, a value-changed event is raised. When the
      // substring match found a single item, index events for that item follow. wVal is then reset
      // to the current value.
      if (wVal != SelectedValue)
      {
        OnSelectedValueChanged(null, SelectedIndex, wVal, SelectedValue);
        if (wLiFinalSelection.Count == 1)
        {
          OnSelectedIndexChanging(null,wLiFinalSelection[0].Index);
          OnSelectedIndexChanged(null, wLiFinalSelection[0].Index);
        }
      }
      wVal = SelectedValue;
    }

    void tmrAfterLeave_Tick(object sender, EventArgs e)
    {
      // Disposes its own timer, so it ticks once. It clicks search when the button exists and is
      // not focused, there is text, and either nothing is selected or the text neither ends with
      // "..." nor equals the selected item's display value.
      Timer wSenderTimer = sender as Timer;
      wSenderTimer.Dispose();
      if (null != mBtnSearch && !mBtnSearch.IsDisposed && !mBtnSearch.Focused && Text.Trim().Length > 0)
      {
        if (null == SelectedItem ||
          (!Text.EndsWith("...") && !SelectedItem.DisplayValue.ToString().Equals(Text)))
        {
          mBtnSearch.PerformClick();
        }
      }
    }

    #endregion

    #region AddSearchButton

    void AddSearchButton()
    {
      // The button's enabled state follows the control's. This control shrinks by 20 px and the 19
      // px button is placed one pixel to its right and one pixel up, in the same parent, so Parent
      // must already be set.
      this.EnabledChanged += new EventHandler(RDropDownBox_EnabledChanged);

      RadButton wBtnSearch = new RadButton();
      mBtnSearch = wBtnSearch;

      Size = new Size(this.Size.Width - 20, this.Size.Height);
      wBtnSearch.Location = new Point(Location.X + this.Size.Width + 1, Location.Y - 1);
      wBtnSearch.Text = "";
      wBtnSearch.TabStop = false;
      wBtnSearch.MaximumSize = new Size(19, this.Size.Height + 1);
      wBtnSearch.Image = Properties.Resources.Search;
      wBtnSearch.Click += new EventHandler(btnSearch_Click);
      KeyPress += new KeyPressEventHandler(RDropDownBox_KeyPress);

      // Replaces the text box's context menu. The first entry shows details: "Details" for
      // lab-order rows and "Referring Details" otherwise.
      System.Windows.Forms.ContextMenu wCms = new System.Windows.Forms.ContextMenu();
      ((System.Windows.Forms.TextBoxBase)((RadHostItem)this.DropDownListElement.TextBox.TextBoxItem).HostedControl).ContextMenu = wCms;

      mBlnLabOrder = false;
      if (DataBindings.Count > 0 && 
          DataBindings[0].DataSource is WCFClient.ServiceReference.Patient.c_patient_lab_orderRow)
      {
        mBlnLabOrder = true;
      }
      if (mBlnLabOrder)
      {
        wCms.MenuItems.Add(new System.Windows.Forms.MenuItem("Details"));
      }
      else
      {
        wCms.MenuItems.Add(new System.Windows.Forms.MenuItem("Referring Details"));
      }
      wCms.MenuItems[0].Click += new EventHandler(RDropDownBox_Click);
      if (!mBlnLabOrder)
      {
        // The reconcile entry is added only for non-lab-order bindings with full access to either
        // personnel lookup editor. cms_Popup reaches it as index 1.
        if (AccessManager.GetAccessLevel("Config.LookupEditor.Personnel") == Managers.Level.Full ||
            AccessManager.GetAccessLevel("Config.LookupEditor.PersonnelReferring") == Managers.Level.Full)
        {
          wCms.MenuItems.Add(new System.Windows.Forms.MenuItem("Reconcile Unknown Referring"));
          wCms.MenuItems[1].Click += new EventHandler(UnknownPhysicianReconcilliationMenuItem_Click);
        }
      }

      wCms.Popup += new EventHandler(cms_Popup);

      this.Parent.Controls.Add(wBtnSearch);
    }

    private void RDropDownBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Enter runs a search while the button is visible.
      if (e.KeyChar == '\r' && mBtnSearch != null && mBtnSearch.Visible)
      {
        mBtnSearch.PerformClick();
      }
    }
    void RDropDownBox_EnabledChanged(object sender, EventArgs e)
    {
      mBtnSearch.Enabled = Enabled;
    }
    void RDropDownBox_Click(object sender, EventArgs e)
    {
      // Acts only when the text exactly equals the selected item's display value, and the
      // SelectedValue is an int other than -1.
      if (Text.Trim() == "" ||
        (Text.Trim().Length > 0 && (SelectedItem == null || !SelectedItem.DisplayValue.ToString().Equals(Text))))
      {
        return;
      }

      if (SelectedValue is int)
      {
        int wReferringKey = (int)SelectedValue;
        if (wReferringKey != -1)
        {
          IComponents wIComponents = (IComponents)this.GetContentBase();
          wIComponents.PromptForReferring(wReferringKey);
        }
      }
    }

    /// <summary>
    /// int.MinValue means no reconcile is pending. A reconcile click sets it, and
    /// RDropDownBox_Enter consumes it.
    /// </summary>
    int mPersonKey = int.MinValue;
    /// <summary>
    /// Keys of persons reconciled in this control, stored as strings. cms_Popup shows the reconcile
    /// entry again for them.
    /// </summary>
    List<string> mItemsPrevEdited;
    public int mPrevParentIndex = -2;
    private bool blnIsDisposing;
    private string mEnhancedOnLeaveInvalidEntrySelectedValue;
    private bool mBlnLabOrder;
    private RadButton mBtnSearch;

    void UnknownPhysicianReconcilliationMenuItem_Click(object sender, EventArgs e)
    {

      if (Text.Trim() == "" ||
        (Text.Trim().Length > 0 && (SelectedItem == null || !SelectedItem.DisplayValue.ToString().Equals(Text))))
      {
        return;
      }

      if (SelectedValue is int)
      {
        // Records the key, loads the personnel lookup for it and looks the person up before
        // opening the reconcile dialog.
        mPersonKey = (int)SelectedValue;
        if (mItemsPrevEdited == null)
          mItemsPrevEdited = new List<string>();
        mItemsPrevEdited.Add(mPersonKey.ToString());
        Personnel wPersonnel = (Personnel)DataStore.GetLookupDataSet(DSRef.Personnel.DataSetName).Data;
        wPersonnel.InitPersonnelLookupByPersonKey(mPersonKey);
        Personnel.l_personRow wPerson = wPersonnel.l_person.FindByperson_key_WithCheck(mPersonKey);
        if (wPerson != null && mPersonKey != -1)
        {
          IComponents wIComponents = (IComponents)this.GetContentBase();
          int wNewReferringKey = wIComponents.UnknownReferringDisplayAndSearch(mPersonKey);
                    
          // A positive new key marks this list and any requested_by_address_key list as
          // unpopulated, then selects the new key. Any other result registers a one-shot handler
          // on the content's Enter event to reload later; removing it first keeps a single
          // subscription.
          if (wNewReferringKey > 0)
          {
            LookupValuesCollection wPersonAddresses = (LookupValuesCollection)this.DataSource;
            wPersonAddresses.Populated = false;
            this.Focus();
            Select();
            SelectedValue = wNewReferringKey;

            // reset the address list box so that the new key will take affect
            foreach (Control wUCx in UILib.Helpers.CtrHelper.GetParentContent(this).GetControls())
            {
              if (wUCx is RDropDownBox && wUCx.DataBindings.Count > 0)
              {
                if (wUCx.DataBindings[0].BindingMemberInfo.BindingField == DSRef.Order.c_order.requested_by_address_keyColumn.ColumnName)
                {
                  wPersonAddresses = (LookupValuesCollection)((RDropDownBox)wUCx).DataSource;
                  wPersonAddresses.Populated = false;
                }
              }
            }
          }
          else
          {
            this.GetContentBase().Enter -= RDropDownBox_Enter;
            this.GetContentBase().Enter += RDropDownBox_Enter;
          }
        }
      }
    }
    void RDropDownBox_Enter(object sender, EventArgs e)
    {
      // One-shot handler that unsubscribes itself, then acts only if a reconcile left a key
      // pending.
      this.GetContentBase().Enter -= RDropDownBox_Enter;
      if (mPersonKey != int.MinValue)
      {

        LookupValuesCollection wLookup =
          (LookupValuesCollection)DataSource;

        wLookup.Populated = false;

        wLookup.Suspend();
        // Removes every entry except index 0 while notifications are suspended. For example, with
        // a count of 5 it removes indexes 4, 3, 2 and 1. The pending key is then reselected and
        // cleared, and address lists are marked unpopulated.
        for (int i = wLookup.Count - 1; i >= 1; i--)
        {
          wLookup.RemoveAt(i);
        }
        wLookup.Resume();

        this.Focus();
        Select();
        SelectedValue = mPersonKey;
        mPersonKey = int.MinValue;

        // reset the address list box so that the new key will take affect
        foreach (Control wUCx in UILib.Helpers.CtrHelper.GetParentContent(this).GetControls())
        {
          if (wUCx is RDropDownBox && wUCx.DataBindings.Count > 0)
          {
            if (wUCx.DataBindings[0].BindingMemberInfo.BindingField == DSRef.Order.c_order.requested_by_address_keyColumn.ColumnName)
            {
              wLookup = (LookupValuesCollection)((RDropDownBox)wUCx).DataSource;
              wLookup.Populated = false;
            }
          }
        }

      }
    }

    void cms_Popup(object sender, EventArgs e)
    {
      System.Windows.Forms.ContextMenu wCms = (System.Windows.Forms.ContextMenu)sender;

      // The first entry is shown only when the text matches the selected item. The second entry
      // stays hidden unless the text contains either unknown marker, the value was reconciled
      // earlier, or the bound LookupEntry's long description contains "(unknown)".
      if (Text.Trim() == "" ||
        (Text.Trim().Length > 0 && (SelectedItem == null || !SelectedItem.DisplayValue.ToString().Equals(Text))))
      {
        wCms.MenuItems[0].Visible = false;
        if (wCms.MenuItems.Count > 1)
          wCms.MenuItems[1].Visible = false;
      }
      else
      {
        wCms.MenuItems[0].Visible = true;
        if (wCms.MenuItems.Count > 1)
          wCms.MenuItems[1].Visible = false;
      }

      if (Text.Contains(Lang.lparenUnknownrparen) || Text.Contains(Lang.lparenUnknownrparen1) ||
        (SelectedItem != null && mItemsPrevEdited != null && mItemsPrevEdited.Contains(SelectedValue.ToString())) ||
        (SelectedItem != null && SelectedItem.DataBoundItem is LookupEntry && ((LookupEntry)SelectedItem.DataBoundItem).LongDesc.Contains("(unknown)")))
      {

        if (wCms.MenuItems.Count > 1)
          wCms.MenuItems[1].Visible = true;
      }
    }
    void btnSearch_Click(object sender, EventArgs e)
    {
      this.DropDownListElement.SuspendSelectionEvents = false;

      if (!Enabled)
      {
        return;
      }

      String wText = "";
      // Invalid text is moved into the search text and the box is cleared. A valid selection
      // searches its own text; no text and no selection searches an empty string.
      if (Text.Trim().Length > 0 && // we want to search for the existing text of an invalid selection
        (SelectedItem == null || !SelectedItem.DisplayValue.ToString().Equals(Text)))
      {
        wText = Text;
        Text = "";
      }
      else if (SelectedItem != null)
      {
        wText = Text;
      }


      object aOriginalTag = Tag;
			// Tag carries "AllActivePeople" during the prompt call unless the binding is
			// requested_by_person_key on a row that is not a lab order. The finally block restores
			// the original Tag.
			if ( DataBindings.Count <= 0 
        || DataBindings[ 0 ].BindingMemberInfo.BindingField != "requested_by_person_key"
        || DataBindings[ 0 ].DataSource is WCFClient.ServiceReference.Patient.c_patient_lab_orderRow )
			{
        this.Tag = "AllActivePeople"; 
			}

      int wReferringKey;
      try
      {
          if ((SelectedItem != null) && (SelectedItem.DataBoundItem is LookupEntry))
          {
              // For a LookupEntry selection, the text is reduced to "last, first" before
              // prompting.
              wText = ExtractLastNameAndFirstNameOnly(wText);
          }
          wReferringKey = ((IComponents)this.GetContentBase()).PromptForReferring(wText, this);
      }
      finally
      {
        this.Tag = aOriginalTag;
      }

			// A positive returned key marks the lookup unpopulated and selects that key. Focus
			// returns to the control either way.
			if ( wReferringKey > 0 )
			{
        // due to interactions between a "query highlight" method the picked value will not be highlighted until you refresh the data
        // a checkk on the number of rows shows that the key was actually inserted as search data but perhaps a modified hash state
        // must be resetting the screen.  So, the easiest solution is to call a refresh - follow up and see if there are any speed 
        // ramifications
        LookupValuesCollection wLookup =
          (LookupValuesCollection)DataSource;

        wLookup.Populated = false;

        this.Focus();
        Select();

        SelectedValue = wReferringKey;
      }

      this.Focus();
      Select();
    }


    /// <summary>
    /// Rewrites the text only when it equals the entry's LongDesc and the key parses to a positive
    /// int. For example, key 42 with last name Smith and first name John gives "Smith, John", and a
    /// null first name gives "Smith". Otherwise the text is returned unchanged.
    /// </summary>
    string ExtractLastNameAndFirstNameOnly(string txtInit)
    {
        LookupEntry SelectedLookupEntry = (LookupEntry)SelectedItem.DataBoundItem;
        int wValue;
        if (SelectedLookupEntry.LongDesc == txtInit && int.TryParse(Convert.ToString(SelectedLookupEntry.Key), out wValue) && wValue > 0)
        {
            Personnel wPersonnel = DataStoreBase.GetLookupDataSet<Personnel>();
            wPersonnel.InitPersonnelLookupByPersonKey(wValue);
            Personnel.l_personRow wPersonRow = wPersonnel.l_person.FindByperson_key(wValue);
            if (wPersonRow != null)
            {
                txtInit = wPersonRow.last_name;
                if (!wPersonRow.Isfirst_nameNull())
                {
                    txtInit += ", " + wPersonRow.first_name;
                }
            }
        }

        return txtInit;
    }
    #endregion AddSearchButton
    
    #region Overrides

    // use the dispose overload for Forms to generate dispose calls for child 
    // components without needing additional 'using' clauses and recurrcive dispose calls
    // see "Dispose Overloads" in visual studio documentation for code formatting and 
    // additional notes
    protected override void Dispose(bool disposing)
    {
      // Off the UI thread, the call is posted to the main shell and goes straight to base.Dispose.
      if (CtrHelper.MainShell != null && CtrHelper.MainShell.InvokeRequired)
      {
        CtrHelper.MainShell.BeginInvoke(new Action<bool>(base.Dispose), disposing);
      }
      else
      {
        // The flag silences the selection and text overrides during teardown and is cleared in
        // finally. Bindings are cleared first; the data source is then detached before its
        // collection is unregistered, disposed and cleared, and errors in that step are ignored.
        blnIsDisposing = true;
        try
        {
          this.DataBindings.Clear();

          try
          {
            LookupValuesCollection dataSourceCollection = this.DataSource as LookupValuesCollection;
            this.DataSource = null;
            if (dataSourceCollection != null)
            {
              dataSourceCollection.UnRegisterEvents();
              dataSourceCollection.Dispose();
              dataSourceCollection.Clear();
            }
          }
          catch { }
          if (this.DropDownListElement != null && this.DropDownListElement.TextBox != null)
          {
            this.DropDownListElement.Dispose();
          }
          base.Dispose(disposing);
          this.Events.Dispose();
        }
        catch (Exception ex)
        {
          // Other errors are logged unless the main shell is gone, and a logging failure is
          // ignored.
          if (CtrHelper.MainShell == null || CtrHelper.MainShell.IsDisposed) return;
          try
          {
            Logger.WriteError("Unexpected dispose error: " + ex.ToString());
          }
          catch { }
        }
        finally
        {
          blnIsDisposing = false;
        }
      }
    }

    protected override bool OnSelectedIndexChanging(object sender, int newIndex)
    {
      // Returns false without calling base while disposing or while events are ignored.
      if (blnIsDisposing || "IgnoreEvents".Equals(this.Tag))
        return false;
      return base.OnSelectedIndexChanging(sender, newIndex);
    }

    protected override void OnSelectedValueChanged(object sender, int newIndex, object oldValue, object newValue)
    {
      if (blnIsDisposing)
      {
        return;
      }
      if ("IgnoreEvents".Equals(this.Tag))
        return;
      base.OnSelectedValueChanged(sender, newIndex, oldValue, newValue);
    }
    protected override void OnSelectedIndexChanged(object sender, int newIndex)
    {
      // Records the index and value. When the text differs from the selected item's text, the base
      // event is deferred with BeginInvoke and newIndex is passed as the sender. Without a window
      // handle, base is called directly.
      if ("IgnoreEvents".Equals(this.Tag) ||
        blnIsDisposing || Disposing || IsDisposed ||
        (DataSource == null && Items.Count == 0))
      {
        return;
      }

      if (IsHandleCreated)
      {
        mPreviousSelectedIndex = DropDownListElement.SelectedIndex;
        wVal = SelectedValue;
        if (SelectedItem != null && !Text.Equals(SelectedItem.Text))
        {
          BeginInvoke(new EventHandler(AfterSelectedIndexChanged), newIndex, null);
        }
        else
        {
          base.OnSelectedIndexChanged(sender, newIndex);
        }
      }
      else
      {
        base.OnSelectedIndexChanged(sender, newIndex);
      }
    }
    protected void AfterSelectedIndexChanged(object sender, EventArgs e)
    {
      // sender must be the boxed int index. An entry matching the selected display value or the
      // text is reselected and written to the first binding before the base event is raised.
      if (SelectedItem != null && !Text.Equals(SelectedItem.DisplayValue))
      {
        foreach (RadListDataItem wItemD in this.SelectedItems)
        {
          if (wItemD.DisplayValue.Equals(SelectedItem.DisplayValue) || wItemD.DisplayValue.Equals(Text))
          {
            SelectedItem = wItemD;
            if (DataBindings.Count > 0)
            {
              DataBindings[0].WriteValue();
            }

            break;
          }
        }
      }
      base.OnSelectedIndexChanged(this, (int)sender);
    }
    
    protected override void OnTextChanged(EventArgs e)
    {
      // Text-changed events are dropped during disposal and while events are ignored.
      if (blnIsDisposing)
      {
        return;
      }
      if ("IgnoreEvents".Equals(this.Tag))
        return;
      base.OnTextChanged(e);
    }
    #endregion
  }
}
