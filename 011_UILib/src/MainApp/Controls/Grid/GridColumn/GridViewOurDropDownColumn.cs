/*
 * Replaces the grid's combo-box column with one that uses its own cell type, a free-text editor in
 * the filter row, and a keyed lookup filter. The column learns its grid view the first time a
 * drop-down editor's value changes and stores it in mRadGrid. GetDefaultEditorType reads that
 * value to choose an editor and, in the filter row, to create a ComboBoxFilterDescriptor once. A
 * text editor in the filter row copies its string into the filter cell and hooks CellPaint, which
 * draws that text over the cell. The descriptor matches the typed text against the display
 * descriptions in the column's BindingSource and rewrites the filter as an "in (...)" list of
 * matching keys, caching results per property, value and operator.
 */
using System.Collections.Generic;
using Telerik.WinControls.Data;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using System.Collections;
using System.Reflection;
using Telerik.WinControls.UI;
using System;
using System.Drawing;
using RadControlsWinFormsApp1.Managers;

namespace MainApp.Controls.Grid.GridColumn
{
    public class GridViewOurDropDownColumn : GridViewComboBoxColumn
    {
        /// <summary>
        /// Brush for custom filter-cell text. It is created on the first paint, so its colour stays
        /// fixed after that. It is disposed with the column.
        /// </summary>
        Brush b;
        /// <summary>
        /// Backing store for mRadGrid. It stays null until a drop-down editor owned by an RGridView
        /// reports a value change, and it is cleared on disposal.
        /// </summary>
        GridViewInfo mRadGridInternal;
        public GridViewOurDropDownColumn() : base()
        {

        }
        public GridViewOurDropDownColumn(string fieldName) : base(fieldName)
        {

        }

        /// <summary>
        /// Detaches a BindingSource data source before disposing it, so the column never points at
        /// a disposed source. Other data source types are left alone.
        /// </summary>
        private void GridViewOurDropDownColumn_Disposing(object sender, EventArgs e)
        {
            if (this.DataSource != null)
            {
                System.Windows.Forms.BindingSource bindingSource = this.DataSource as System.Windows.Forms.BindingSource;
                if (bindingSource != null)
                {
                    this.DataSource = null;
                    bindingSource.Dispose();
                }
            }
        }

        /// <summary>
        /// The grid references are cleared before base disposal, so the column no longer refers to
        /// the view afterwards. The lazily made brush is released last.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            var ot = this.OwnerTemplate;
            mRadGridInternal = null;
            mRadGrid = null;
            base.DisposeManagedResources();
            if (b != null) b.Dispose();
            b = null;
        }

        protected override object CoerceValue(RadPropertyValue propVal, object baseValue)
        {
            var tmp = base.CoerceValue(propVal, baseValue);
            object propName = propVal.Property.Name;
            return tmp;
        }

        /// <summary>
        /// Only the base combo cell type is swapped for GridComboBoxOurCellElement. Any other cell
        /// type the base returns passes through unchanged.
        /// </summary>
        public override Type GetCellType(GridViewRowInfo row)
        {
            Type cellType = base.GetCellType(row);
            if (cellType.Equals(typeof(GridComboBoxCellElement)))
            {
                return typeof(GridComboBoxOurCellElement);
            }

            return cellType;
        }
        public override IInputEditor GetDefaultEditor()
        {
            var ret = base.GetDefaultEditor();
            return ret;
        }

        /// <summary>
        /// Removing the handler before adding it keeps exactly one ValueChanged subscription, even
        /// when the same editor instance is initialised again.
        /// </summary>
        public override void InitializeEditor(IInputEditor editor)
        {
            base.InitializeEditor(editor);
            if ((editor is RadDropDownListEditor drp))
            {
                RadDropDownListEditorElement editorElement = drp.EditorElement as RadDropDownListEditorElement;

                // An append helper is attached only when auto-complete is switched on and none
                // exists yet, so an existing helper is never replaced.
                if (editorElement.AutoCompleteMode != System.Windows.Forms.AutoCompleteMode.None && editorElement.AutoCompleteAppend == null)
                {
                    editorElement.AutoCompleteAppend = new Telerik.WinControls.UI.AutoCompleteAppendHelper(editorElement);
                }
                drp.ValueChanged -= GridViewOurDropDownColumn_ValueChanged;
                drp.ValueChanged += GridViewOurDropDownColumn_ValueChanged;

            }
            if (editor is RadTextBoxEditor txt)
            {
                txt.ValueChanged -= GridViewOurDropDownColumn_ValueChanged;
                txt.ValueChanged += GridViewOurDropDownColumn_ValueChanged;

            }


        }
        /// <summary>
        /// Each branch unsubscribes itself on its first call, so the work runs once per editor
        /// initialisation. InitializeEditor adds the handler again for the next edit.
        /// </summary>
        private void GridViewOurDropDownColumn_ValueChanged(object sender, System.EventArgs e)
        {
            if (sender is RadTextBoxEditor txt)
            {
                txt.ValueChanged -= GridViewOurDropDownColumn_ValueChanged;
                // Only string values are copied. A null or non-string editor value leaves the
                // filter cell unchanged.
                if (txt.Value is string val)
                {
                    // The copy happens only when the text editor sits directly inside a filter
                    // combo cell. Both Value and Text are set, so the cell shows the typed text.
                    if (txt.EditorElement.Parent is GridFilterComboBoxCellElement cellElement)
                    {
                        cellElement.Value = txt.Value;
                        cellElement.Text = txt.Value.ToString();
                        // Removing the handler before adding it keeps a single CellPaint handler
                        // on the grid, however many filter edits occur.
                        if (cellElement.GridControl != null)
                        {
                            cellElement.GridControl.CellPaint -= GridControl_CellPaint;

                            //For now only relevant for some columns because we got multiple drawing for filter section
                            if (cellElement.ColumnInfo.FieldName.Equals("access_string_code") && cellElement != null)
                                cellElement.GridControl.EnableCustomDrawing = true;
                            else
                                cellElement.GridControl.EnableCustomDrawing = false;
                            cellElement.GridControl.CellPaint += GridControl_CellPaint;
                        }
                    }

                }

            }
            else if (sender is RadDropDownListEditor drp)
            {
                // The grid view is captured once, from the first drop-down editor whose owner
                // element belongs to an RGridView. Until then GetDefaultEditorType always falls
                // back to the base editor type.
                var grid = mRadGrid;
                drp.ValueChanged -= GridViewOurDropDownColumn_ValueChanged;
                if (grid == null)
                {
                    if (drp.OwnerElement is GridVisualElement gve && gve.GridControl is UILib.Controls.RGridView gridview)
                    {
                        mRadGrid = gridview.MasterView;
                    }
                }
            }
        }
        /// <summary>
        /// Runs for every painted cell of the grid but acts only on a data-bound filter combo cell
        /// of this column type that has a non-empty string value and the field access_string_code.
        /// It draws the value after the operator text, then blanks the cell's own Text.
        /// </summary>
        void GridControl_CellPaint(object sender, GridViewCellPaintEventArgs e)
        {
            var grid = (UILib.Controls.RGridView)sender;
            if (e.Cell is GridFilterComboBoxCellElement element && e.Cell.ColumnInfo is GridViewOurDropDownColumn
                && e.Cell.ColumnInfo.IsDataBound && e.Cell.Value is string && e.Cell.Value.ToString().Length > 0 && e.Cell.ColumnInfo.FieldName.Equals("access_string_code"))
            {
                // The width of the filter operator label is the left offset, so the drawn value
                // starts just right of it.
                var z = ((GridFilterComboBoxCellElement)e.Cell).FilterOperatorText.Size.Width;

                Color imageBoxColor = StyleManager.GetInstance().RadLabelForeColor;
                // The label colour is read only once, when the brush is first made.
                if (b == null)
                {
                    b = new System.Drawing.SolidBrush(imageBoxColor);
                }

                // Example: a column 150 wide whose operator label is 30 wide gives a box 100 wide
                // starting at x = 31, y = 4. Its height is one line, measured from "X" in the cell
                // font.
                float mWidth = e.Cell.ColumnInfo.Width - z - 20;
                float mHeight = e.Graphics.MeasureString("X", e.Cell.Font).Height;

                e.Graphics.DrawString(e.Cell.Value.ToString(), e.Cell.Font, b, new RectangleF(new PointF(z + 1, 4), new SizeF(mWidth, mHeight)), StringFormat.GenericDefault);

                e.Cell.Text = ""; //This is to clear numeric 1,2,3... representation ot the fllag

            }
        }
        protected override ValueUpdateResult SetValueCore(RadPropertyValue propVal, object propModifier, object newValue, ValueSource source)
        {
            return base.SetValueCore(propVal, propModifier, newValue, source);
        }
        /// <summary>
        /// Chooses the editor from the captured grid view's current row and column. While mRadGrid
        /// is null this always returns the base type.
        /// </summary>
        public override Type GetDefaultEditorType()
        {
            // The filter descriptor is created only once, and only when none exists and the
            // current row is the filter row. It receives this column, which Expression and
            // GetExpressionKeys need for the DataSource and FieldName.
            if (this.FilterDescriptor == null && this.mRadGrid != null && (this.mRadGrid.CurrentRow is GridViewFilteringRowInfo gfg)) //If filering comboDropDwon and grid constructed filtering test box editor
            {
                ComboBoxFilterDescriptor filterDescriptor = new ComboBoxFilterDescriptor();
                filterDescriptor.RadGrid = mRadGridInternal;
                filterDescriptor.Column = this;
                this.FilterDescriptor = filterDescriptor;
            }
            if (this.mRadGrid != null) //Special case of dropdown columns which are editable on regular editing beside filtering as we need .Text to be filled in
                                       // and also activate validation of line editing
                                       //Note this assumes that combobox has regular a datasource of items as RadGrid  RadListControl for example
            {
                // The filter row gets a plain text box, so the user types free text that the
                // descriptor matches against item descriptions.
                if (mRadGrid.CurrentRow is GridViewFilteringRowInfo)
                {
                    return typeof(RadTextBoxEditor);
                }
                else
                {
                    // The custom drop-down with the extra button is used only for the carrier_code
                    // column, and only when the template also has ExpirationMonthYear and use
                    // columns.
                    if (mRadGrid?.ViewTemplate.CurrentColumn.FieldName == "carrier_code" && mRadGrid.ViewTemplate.Columns.Contains("ExpirationMonthYear") && mRadGrid.ViewTemplate.Columns.Contains("use"))
                    {
                        return typeof(CustomRadDropDownListEditor);
                    }
                }
            }
            var ret = base.GetDefaultEditorType();
            return ret;
        }

        /// <summary>
        /// Public wrapper over mRadGridInternal, so outside code can also set the grid view that
        /// editor selection depends on.
        /// </summary>
        public GridViewInfo mRadGrid
        {
            get { return mRadGridInternal; }
            set { mRadGridInternal = value; }
        }
        public object AllItems { get; set; }
    }

    /// <summary>
    /// Drop-down editor that appends a button to its editor element and watches key presses. For
    /// grids bound to the c_patient_insurance data member, Right closes the open popup and other
    /// keys resize it.
    /// </summary>
    public class CustomRadDropDownListEditor : RadDropDownListEditor
    {
        public RadButtonElement button;
        public CustomRadDropDownListEditor() : base()
        {
            // The button has no text and does not stretch horizontally, so it keeps its content
            // width next to the text box.
            button = new RadButtonElement();
            button.Padding = new System.Windows.Forms.Padding(2, 0, 2, -2);
            button.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            button.Text = "";
            button.StretchHorizontally = false;
            // The button goes into editor.Children[2], which must be a StackLayoutElement. Any
            // other layout makes the constructor throw an InvalidCastException.
            var editor = this.EditorElement as RadDropDownListEditorElement;

            var textBox = (RadDropDownTextBoxElement)editor.TextBox;

            var popup = ((PopupEditorElement)editor).ListElement.ElementTree.Control as DropDownPopupForm;
            ((StackLayoutElement)editor.Children[2]).Children.Add(button);
            // Every key press in the editor element reaches TbElement_KeyDown.
            editor.KeyDown += TbElement_KeyDown;
        }
        /// <summary>
        /// Right arrow never starts the timer: it only tries to close the popup and returns. Every
        /// other key starts a new polling timer.
        /// </summary>
        void TbElement_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Right)
            {
                var _popup = PopupManager.Default.LastActivatedPopup as DropDownPopupForm;
                if (_popup != null)
                {
                    try
                    {
                        // InheritanceParent is non-public, so reflection reads it. A missing
                        // property or a failed cast ends in the empty catch, and the key is then
                        // ignored.
                        PropertyInfo prop = typeof(RadElement).GetProperty("InheritanceParent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy);

                        var gvl = prop.GetValue(_popup.OwnerDropDownListElement.Parent) as GridVisualElement;
                        if (gvl != null && gvl.GridControl.DataMember == "c_patient_insurance" && _popup != null)
                        {
                            _popup.ClosePopup((RadPopupCloseReason)4);
                            return;
                        }
                    }
                    catch { }
                }
                return;
            }
            // Each non-Right key press starts its own 50 ms timer, so typing quickly can run
            // several at once. Tag starts at zero and counts ticks.
            var tmr = new System.Windows.Forms.Timer();
            tmr.Tick += Tmr_Tick;
            tmr.Interval = 50;
            tmr.Start();
            tmr.Enabled = true;
            tmr.Tag = 0;
        }
        /// <summary>
        /// Polls for the last activated drop-down popup. The first tick that finds one for the
        /// c_patient_insurance grid, with a height other than 400, fixes its size and disposes the
        /// timer.
        /// </summary>
        void Tmr_Tick(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Timer)sender).Tag = (int)(((System.Windows.Forms.Timer)sender).Tag) + 1;
            var _popup = PopupManager.Default.LastActivatedPopup as DropDownPopupForm;
            if (_popup != null)
            {
                try
                {
                    PropertyInfo prop = typeof(RadElement).GetProperty("InheritanceParent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy);

                    var gvl = prop.GetValue(_popup.OwnerDropDownListElement.Parent) as GridVisualElement;
                    if (gvl != null && gvl.GridControl.DataMember == "c_patient_insurance")
                    {
                        // Once resized the height is 400, so later timers skip this branch and
                        // stop only at the tick limit.
                        if (_popup.Size.Height != 400)
                        {
                            ((System.Windows.Forms.Timer)sender).Dispose();
                            // Width is pinned at 850 by equal minimum and maximum sizes, and
                            // height may range from 10 to 400.
                            _popup.MinimumSize = new Size(850, 10);
                            _popup.MaximumSize = new Size(850, 400);
                            _popup.Size = new Size(850, 400);
                            return;
                        }
                    }

                }
                catch
                { }
            }
            // The count is checked after it is incremented, so a timer stops on its 41st tick,
            // about 41 × 50 ms ≈ 2 seconds after it starts.
            if ((int)((System.Windows.Forms.Timer)sender).Tag > 40)
            {
                ((System.Windows.Forms.Timer)sender).Dispose();
            }
        }
        void Frm_VisibleChanged(object sender, EventArgs e)
        {
        }
        void Frm_PopupOpening(object sender, System.ComponentModel.CancelEventArgs args)
        {

        }
    }
    /// <summary>
    /// Auto-complete suggest helper whose suggestion drop-down is a CustomRadDropDownListElement,
    /// so the suggestion list uses an auto-sizing popup.
    /// </summary>
    public class CustomAutoCompleteSuggestHelper : AutoCompleteSuggestHelper
    {
        public CustomAutoCompleteSuggestHelper(RadDropDownListElement owner) : base(owner)
        {

        }
        protected override RadDropDownListElement CreateDropDownElement()
        {
            return new CustomRadDropDownListElement();
        }
    }
    public class CustomRadDropDownListElement : RadDropDownListElement
    {
        /// <summary>
        /// Keeps the base popup and only sets AutoSize, so the popup sizes itself to its content.
        /// </summary>
        protected override RadPopupControlBase CreatePopupForm()
        {
            var tmpBase = base.CreatePopupForm();
            tmpBase.AutoSize = true;
            tmpBase.PopupOpening += WRet_PopupOpening;
            return tmpBase;
        }
        void WRet_PopupOpening(object sender, System.ComponentModel.CancelEventArgs args)
        {

        }
    }

    /// <summary>
    /// Filter for lookup columns: the typed text is compared with item descriptions, and the
    /// expression filters on the matching keys. Column must be set before Expression or
    /// GetExpressionKeys is read, or they throw a NullReferenceException.
    /// </summary>
    public class ComboBoxFilterDescriptor : Telerik.WinControls.Data.FilterDescriptor
    {
        public ComboBoxFilterDescriptor() : base()
        {

        }
        /// <summary>
        /// Both caches are keyed by PropertyName + Value + operator name joined with no separator.
        /// Entries are never removed here, so each distinct filter adds one entry.
        /// </summary>
        Hashtable mExpressionByPropValAndOp = new Hashtable(); //By property name, value and operator ToString
        Hashtable mExpressionKeysByPropValAndOp = new Hashtable(); //By property name, value and operator ToString

        /// <summary>
        /// Returns a table mapping each matching key to true. It is empty when the base expression
        /// is empty or the column's DataSource is not a BindingSource. Empty tables are cached too.
        /// </summary>
        public Hashtable GetExpressionKeys()
        {
            string qKey = PropertyName + Value?.ToString() + Enum.GetName(typeof(FilterOperator), Operator);
            if (mExpressionKeysByPropValAndOp.Contains(qKey))
            {
                return (Hashtable)mExpressionKeysByPropValAndOp[qKey];
            }
            string fieldName = PropertyName;
            object fieldValue = Value;

            string strContains = base.Expression;
            Hashtable tbl = new Hashtable();
            if (strContains.Length > 0 && this.Column.DataSource is System.Windows.Forms.BindingSource dsB)
            {

                string strSearch = "";

                // The search text is cut from the base expression and upper-cased. For Contains,
                // an expression ending in '%ab%' yields the text after the first % up to the last
                // %, giving AB. For StartsWith, 'ab%' runs from the first quote to the last %. For
                // EndsWith, '%ab' runs from the first % to the last quote. For equality it runs
                // between the first and last quotes.
                if (this.Operator == Telerik.WinControls.Data.FilterOperator.Contains || this.Operator == Telerik.WinControls.Data.FilterOperator.NotContains)
                {
                    strSearch = strContains.Substring(strContains.IndexOf("%") + 1);
                    if (strSearch != "")
                    {
                        strSearch = strSearch.Substring(0, strSearch.LastIndexOf('%')).ToUpper();
                    }
                }
                else if (this.Operator == Telerik.WinControls.Data.FilterOperator.StartsWith)
                {
                    strSearch = strContains.Substring(strContains.IndexOf("'") + 1);
                    strSearch = strSearch.Substring(0, strSearch.LastIndexOf('%')).ToUpper();
                }
                else if (this.Operator == Telerik.WinControls.Data.FilterOperator.EndsWith)
                {
                    strSearch = strContains.Substring(strContains.IndexOf("%") + 1);
                    strSearch = strSearch.Substring(0, strSearch.LastIndexOf("'")).ToUpper();
                }
                else if (this.Operator == Telerik.WinControls.Data.FilterOperator.IsEqualTo || this.Operator == Telerik.WinControls.Data.FilterOperator.IsNotEqualTo)
                {
                    strSearch = strContains.Substring(strContains.IndexOf("'") + 1);
                    strSearch = strSearch.Substring(0, strSearch.LastIndexOf("'")).ToUpper();
                }
                else if (this.Operator == Telerik.WinControls.Data.FilterOperator.IsNotNull || this.Operator == Telerik.WinControls.Data.FilterOperator.IsNull)
                {
                    // Null tests need no search text, because IsValid checks only the
                    // description's length. Any operator not listed leaves the text empty, and
                    // IsValid rejects every item for it.
                    strSearch = "";
                }
                // A Dictionary source is read as key → description. Any other source is cast to
                // LookupValuesCollection, and a source of another type throws an
                // InvalidCastException.
                if (dsB.DataSource is Dictionary<string, string>)
                {
                    Dictionary<string, string> dic = (Dictionary<string, string>)dsB.DataSource; ;
                    foreach (string key in dic.Keys)
                    {
                        if (IsValid(dic[key], strSearch, Operator))
                        {
                            tbl.Add(key, true);
                        }
                    }
                }
                else
                {
                    UILib.Helpers.LookupValuesCollection lup = (UILib.Helpers.LookupValuesCollection)dsB.DataSource;
                    foreach (UILib.Helpers.LookupEntry le in lup)
                    {
                        if (le != null && IsValid(le.LongDesc, strSearch, Operator))
                        {

                            // Hashtable.Add throws an ArgumentException if two lookup entries
                            // share the same KeyAsString.
                            tbl.Add(le.KeyAsString.ToString(), true);

                        }
                    }
                }
            }

            mExpressionKeysByPropValAndOp[qKey] = tbl;
            return tbl;
        }
        /// <summary>
        /// Uses the same search extraction as GetExpressionKeys, then rewrites the filter as
        /// FieldName in ('k1','k2') over the matching keys. Example: the dictionary {A: Alpha, B:
        /// Beta} with Contains "al" gives the search AL. That matches ALPHA, so the expression
        /// becomes FieldName in ('A').
        /// </summary>
        public override string Expression
        {
            get
            {
                string qKey = PropertyName + Value?.ToString() + Enum.GetName(typeof(FilterOperator), Operator);
                if (mExpressionByPropValAndOp.Contains(qKey))
                {
                    return (string)mExpressionByPropValAndOp[qKey];
                }

                string fieldName = PropertyName;
                object fieldValue = Value;

                string strContains = base.Expression;

                if (strContains.Length > 0 && this.Column.DataSource is System.Windows.Forms.BindingSource dsB)
                {

                    string strSearch = "";

                    if (this.Operator == Telerik.WinControls.Data.FilterOperator.Contains || this.Operator == Telerik.WinControls.Data.FilterOperator.NotContains)
                    {
                        strSearch = strContains.Substring(strContains.IndexOf("%") + 1);
                        if (strSearch != "")
                        {
                            strSearch = strSearch.Substring(0, strSearch.LastIndexOf('%')).ToUpper();
                        }
                    }
                    else if (this.Operator == Telerik.WinControls.Data.FilterOperator.StartsWith)
                    {
                        strSearch = strContains.Substring(strContains.IndexOf("'") + 1);
                        strSearch = strSearch.Substring(0, strSearch.LastIndexOf('%')).ToUpper();
                    }
                    else if (this.Operator == Telerik.WinControls.Data.FilterOperator.EndsWith)
                    {
                        strSearch = strContains.Substring(strContains.IndexOf("%") + 1);
                        strSearch = strSearch.Substring(0, strSearch.LastIndexOf("'")).ToUpper();
                    }
                    else if (this.Operator == Telerik.WinControls.Data.FilterOperator.IsEqualTo || this.Operator == Telerik.WinControls.Data.FilterOperator.IsNotEqualTo)
                    {
                        strSearch = strContains.Substring(strContains.IndexOf("'") + 1);
                        strSearch = strSearch.Substring(0, strSearch.LastIndexOf("'")).ToUpper();
                    }
                    else if (this.Operator == Telerik.WinControls.Data.FilterOperator.IsNotNull || this.Operator == Telerik.WinControls.Data.FilterOperator.IsNull)
                    {
                        strSearch = "";
                    }

                    if (dsB.DataSource is Dictionary<string, string>)
                    {
                        Dictionary<string, string> dic = (Dictionary<string, string>)dsB.DataSource;
                        List<string> selected = new List<string>();

                        foreach (string key in dic.Keys)
                        {
                            if (IsValid(dic[key], strSearch, Operator))
                            {
                                selected.Add(key);
                            }
                        }
                        // When nothing matches, strContains stays the base expression, so the
                        // filter compares the raw field with the typed text.
                        if (selected.Count > 0)
                        {
                            System.Text.StringBuilder sb = new System.Text.StringBuilder();
                            sb.Append(this.Column.FieldName + " in (");
                            bool first = true;
                            foreach (string key in selected)
                            {

                                if (!first)
                                {
                                    sb.Append(",");
                                }
                                first = false;
                                sb.Append("'");
                                sb.Append(key.Replace("'", "''"));
                                sb.Append("'");
                            }
                            sb.Append(")");
                            strContains = sb.ToString();
                        }
                    }
                    else
                    {
                        UILib.Helpers.LookupValuesCollection lup = (UILib.Helpers.LookupValuesCollection)dsB.DataSource;
                        List<string> selected = new List<string>();
                        foreach (UILib.Helpers.LookupEntry le in lup)
                        {
                            if (le != null && IsValid(le.LongDesc, strSearch, Operator))
                            {
                                // A quote in a lookup key is escaped twice. "O'K" first becomes
                                // O\'K here, then O\''K when the quotes are doubled below, giving
                                // 'O\''K' in the list.
                                selected.Add(le.KeyAsString.Replace("'", "\\'"));
                            }
                        }
                        if (selected.Count > 0)
                        {
                            System.Text.StringBuilder sb = new System.Text.StringBuilder();
                            sb.Append(this.Column.FieldName + " in (");
                            bool first = true;
                            foreach (string key in selected)
                            {

                                if (!first)
                                {
                                    sb.Append(",");
                                }
                                first = false;
                                sb.Append("'");
                                sb.Append(key.Replace("'", "''"));
                                sb.Append("'");
                            }
                            sb.Append(")");
                            strContains = sb.ToString();
                        }
                    }
                }
                // The result is cached even when it is the unchanged base expression.
                mExpressionByPropValAndOp[qKey] = strContains;
                return strContains;
            }
        }
        /// <summary>
        /// Upper-cases data to match the upper-cased search text; a null description counts as
        /// empty.
        /// </summary>
        private bool IsValid(string data, string strSearch, Telerik.WinControls.Data.FilterOperator filterOperator)
        {
            // After this line data is never null, so IsNull is true exactly for empty
            // descriptions.
            data = (data ?? "").ToUpper();
            if (filterOperator == Telerik.WinControls.Data.FilterOperator.Contains)
            {
                return data.Contains(strSearch);
            }
            else if (filterOperator == Telerik.WinControls.Data.FilterOperator.NotContains)
            {
                return !data.Contains(strSearch);
            }
            else if (filterOperator == Telerik.WinControls.Data.FilterOperator.EndsWith)
            {
                return data.EndsWith(strSearch);
            }
            else if (filterOperator == Telerik.WinControls.Data.FilterOperator.StartsWith)
            {
                return data.StartsWith(strSearch);
            }
            else if (filterOperator == Telerik.WinControls.Data.FilterOperator.IsEqualTo)
            {
                return data.Equals(strSearch);
            }
            else if (filterOperator == Telerik.WinControls.Data.FilterOperator.IsNotEqualTo)
            {
                return !data.Equals(strSearch);
            }
            else if (filterOperator == Telerik.WinControls.Data.FilterOperator.IsNull)
            {
                return (data == null || data.Length == 0);
            }
            else if (filterOperator == Telerik.WinControls.Data.FilterOperator.IsNotNull)
            {
                return (data != null && data.Length > 0);
            }
            // Any other operator, such as a numeric comparison, matches no item.
            return false;
        }
        public Telerik.WinControls.UI.GridViewInfo RadGrid { get; set; }
        /// <summary>
        /// Set by GridViewOurDropDownColumn.GetDefaultEditorType; both filter builders read its
        /// DataSource and FieldName.
        /// </summary>
        public GridViewOurDropDownColumn Column { get; set; }
    }
}
