/*
 * Static helpers that attach shared behaviour to RGridView grids through Telerik events:
 * auto-trimming text editors, HTML cell text and tool tips, drop-down sizing and auto-suggest,
 * column ordering and replacement, header text, checkbox and image columns, context menus with
 * filter, flag and export items, and new-row defaults with validation. Most Register methods
 * remove a handler before adding it, so calling them again leaves a single subscription.
 * Validation links a bound DataSet back to its grid through ExtendedProperties entries that
 * RegisterForDefaultsAndValidation writes and GetGridFromGridRow reads. Because of that link,
 * DataTable.RowChanged reaches ValidateRows, ValidateRow and the error drop-down of the containing
 * control. Static tables keyed by grid hold per-grid state, and CleanUpPrev and the Disposed
 * handlers release it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.UI.Export.ExcelML;
using Microsoft.Win32;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using UILib.Controls;
using UILib.Components;
using WCFClient;
using WCFClient.Validation;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;
using UILib.Managers;
using CommonLib;
using CommonLib.FlagValues;
using CommonLib.Validation;
using MainApp.Controls.Grid.GridColumn;
using Telerik.WinControls.Enumerations;
using MainApp.WLFlags.GridColumn;
using Localization;

namespace UILib.Helpers {

	/// <summary>
	/// This class centralizes some of the logic that must be repeated throughout worklists across the application
	/// </summary>
	public class RadGridHelper {

		/// <summary>
		/// When true, grd_ToolTipTextNeeded adds a second line "Lang.&lt;text&gt;" to tool tips
		/// whose text is one of a fixed set of payment texts, for example "Cash" becomes
		/// "Cash\nLang.Cash".
		/// </summary>
		public static bool mEnableLocalizationHelper = false;
		/// <summary>
		/// Maps a grid to the DataSet whose ExtendedProperties and RowChanged handlers were set up
		/// for it. RegisterForDefaultsAndValidation writes an entry only while walking the data
		/// set's relations, so a data set without relations is never recorded here. CleanUpPrev
		/// reads the entry and removes it.
		/// </summary>
		private static Hashtable mDataSetsToCleanUpOnGridDispose = new Hashtable();

		/// <summary>
		/// True only while RegisterForDefaultsAndValidation walks every table to adjust AllowDBNull
		/// and hook RowChanged. The finally block resets it even when that pass throws.
		/// </summary>
		public static bool IsRegisteringDefaultsAndValidation { get; private set; } = false;

		/// <summary>
		/// Extended properties of a data set that are kept when CleanUpPrev clears the data set
		/// </summary>
		private static List<string> sPropertiesToPreserve = new List<string> {
			"__AuditConfigNotes__", // We Dispose of the UserControl in RadWorklist, so if we don't preserve these we cannot register for events in these when showing notes the second time.
			"__NewAuditConfigNotes__"
		};

		/// <summary>
		/// Time of the last deferred focus to a defaulted primary key cell.
		/// radGridView1_DefaultValuesNeeded schedules SetFocusToPKWithDefault only when more than
		/// 500 ms have passed since this value, so several default passes in a burst open at most
		/// one editor.
		/// </summary>
		public static DateTime wLastSetFocus = DateTime.MinValue;

		/// <summary>
		/// Kind of a synchronization mechanism to prevent grids from getting new rows multiple times from multiple sources.
		/// A grid is placed in here while it is retrieving a new default row
		/// and removed when the code is done. So whenever it looks like we might be grabbing a row again, we can see if
		/// we are already bringing the row in from elsewhere.
		/// </summary>
		public static Hashtable mRGridViewsGettingDefaults = new Hashtable();

		/// <summary>
		/// Registers the grid to use the trimming text editor
		/// </summary>
		/// <param name="aGrd"></param>
		public static void RegisterForPasteTrimmer(RGridView aGrd) {
			// Three handlers work together. EditorRequired swaps the stock text box editor for
			// AutoTrimRadGridTextEditor, CellBeginEdit copies the data column's MaxLength into it,
			// and CellEditorInitialized gives it the grid and selects its text. Each is removed
			// before it is added, so repeated registration does not stack handlers.
			aGrd.CellBeginEdit -= new GridViewCellCancelEventHandler(Trimmer_BeginEdit);
			aGrd.CellBeginEdit += new GridViewCellCancelEventHandler(Trimmer_BeginEdit);

			aGrd.CellEditorInitialized -= new GridViewCellEventHandler(aGrd_CellEditorInitialized);
			aGrd.CellEditorInitialized += new GridViewCellEventHandler(aGrd_CellEditorInitialized);

			aGrd.EditorRequired -= new EditorRequiredEventHandler(aGrd_EditorRequired);
			aGrd.EditorRequired += new EditorRequiredEventHandler(aGrd_EditorRequired);
		}
		/// <summary>
		/// Runs for every editor but acts only when the edit manager's active editor is the
		/// trimming editor. The grid reference is set once and kept on later edits. Focusing and
		/// then selecting all text means typed or pasted input replaces the whole old value.
		/// </summary>
		static void aGrd_CellEditorInitialized(object sender, GridViewCellEventArgs e) {
			if (sender is Telerik.WinControls.UI.GridViewEditManager && ((Telerik.WinControls.UI.GridViewEditManager)sender).ActiveEditor is AutoTrimRadGridTextEditor) {
				AutoTrimRadGridTextEditor wTextEditor = (AutoTrimRadGridTextEditor)((Telerik.WinControls.UI.GridViewEditManager)sender).ActiveEditor;
				if (wTextEditor != null) {
					RGridView wGrid = ((Telerik.WinControls.UI.GridViewEditManager)sender).GridViewElement.GridControl as RGridView;
					if (wGrid != null) {
						if (wTextEditor.Grid == null) {
							wTextEditor.Grid = wGrid;
						}
					}
					wTextEditor.EditorElement.Focus();

					wTextEditor.SelectAll();
				}
			}
		}
		/// <summary>
		/// Only the RadTextBoxEditor type is replaced. Date, drop-down and other editor types pass
		/// through unchanged.
		/// </summary>
		private static void aGrd_EditorRequired(object sender, EditorRequiredEventArgs e) {
			if (e.EditorType == typeof(Telerik.WinControls.UI.RadTextBoxEditor)) {
				e.EditorType = typeof(AutoTrimRadGridTextEditor);
			}
		}
		/// <summary>
		/// A hook that sets the max length for text boxes while editing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void Trimmer_BeginEdit(object sender, GridViewCellCancelEventArgs e) {
			// The limit comes from the bound DataColumn, not the grid column. For a DataSet the
			// table is chosen by DataMember, and for a DataView its Table is used. The grid
			// column's Name must also exist as a column in that table, because the indexer returns
			// null for a missing name.
			RGridView wGrid = RadGridHelper.GetRGridViewFromRow(e.Row);

			if (wGrid != null && ((Telerik.WinControls.UI.GridViewEditManager)sender).ActiveEditor is AutoTrimRadGridTextEditor) {
				AutoTrimRadGridTextEditor wTextEditor = (AutoTrimRadGridTextEditor)((Telerik.WinControls.UI.GridViewEditManager)sender).ActiveEditor;

				// Stays -1 for other data source types. Only a positive value is copied, so a
				// DataColumn with MaxLength -1 (no limit) leaves the editor's current Max_Length
				// as it is. For example, MaxLength 50 gives Max_Length 50.
				int wMaxLength = -1;
				if (wGrid.DataSource is DataSet) {
					wMaxLength = ((DataSet)wGrid.DataSource).Tables[wGrid.DataMember].Columns[e.Column.Name].MaxLength;
				}
				else if (wGrid.DataSource is DataView) {
					wMaxLength = ((DataView)wGrid.DataSource).Table.Columns[e.Column.Name].MaxLength;
				}

				wTextEditor = (AutoTrimRadGridTextEditor)((Telerik.WinControls.UI.GridViewEditManager)sender).ActiveEditor;
				if (wMaxLength > 0) {
					wTextEditor.Max_Length = wMaxLength;
				}
				// Cleared at every edit start, so a flag left from an earlier edit does not carry
				// over into this one.
				wTextEditor.wDontTrimMe = false;
				wTextEditor.EditorElement.Focus();
			}
		}
		/// <summary>
		/// Sets up a grid so that cell tool tips take into account when cell values are too long for the display
		/// </summary>
		/// <param name="aGrd"></param>
		public static void RegisterForCellToolTips(RGridView aGrd) {
			// Deregistering first keeps one copy of each handler. Deregistering also runs
			// CleanUpPrev, so calling this after RegisterForDefaultsAndValidation detaches that
			// method's dt_RowChanged handlers and clears the data set's ExtendedProperties, except
			// for the preserved keys.
			DeregisterFromCellToolTipEvents(aGrd);
			aGrd.ShowItemToolTips = true;
			aGrd.ToolTipTextNeeded += new ToolTipTextNeededEventHandler(grd_ToolTipTextNeeded);
			aGrd.Disposed += new EventHandler(aGrd_Disposed);
			// aGrd_CellFormatting rewrites cell text as HTML with a bold first line.
			// grd_ToolTipTextNeeded strips those tags again before it measures the text.
			aGrd.CellFormatting += new CellFormattingEventHandler(aGrd_CellFormatting);
			aGrd.CellEditorInitialized += new GridViewCellEventHandler(radGridView1_CellEditorInitialized);
			aGrd.CellBeginEdit += new GridViewCellCancelEventHandler(radGridView1_CellBeginEdit);
		}
		/// <summary>
		/// Deregisters the events for cell tool tips
		/// </summary>
		/// <param name="aGrd"></param>
		public static void DeregisterFromCellToolTipEvents(RGridView aGrd) {
			aGrd.ShowItemToolTips = false;
			aGrd.ToolTipTextNeeded -= new ToolTipTextNeededEventHandler(grd_ToolTipTextNeeded);
			aGrd.Disposed -= new EventHandler(aGrd_Disposed);
			
			CleanUpPrev(aGrd);

			aGrd.CellFormatting -= new CellFormattingEventHandler(aGrd_CellFormatting);
			aGrd.CellEditorInitialized -= new GridViewCellEventHandler(radGridView1_CellEditorInitialized);
			aGrd.CellBeginEdit -= new GridViewCellCancelEventHandler(radGridView1_CellBeginEdit);
		}
		/// <summary>
		/// called to clean up events when grid is disposed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void aGrd_Disposed(object sender, EventArgs e) {
			// Shared by tool-tip and validation registration, so it removes the handlers of both.
			// CleanUpPrev drops the static map's reference to the grid and its data set, and
			// clearing DataSource unbinds the grid from the data.
			RGridView wGrid = (RGridView)sender;
			wGrid.ToolTipTextNeeded -= new ToolTipTextNeededEventHandler(grd_ToolTipTextNeeded);
			wGrid.Disposed -= new EventHandler(aGrd_Disposed);
			wGrid.CellFormatting -= new CellFormattingEventHandler(aGrd_CellFormatting);
			wGrid.CellEditorInitialized -= new GridViewCellEventHandler(radGridView1_CellEditorInitialized);
			wGrid.CellBeginEdit -= new GridViewCellCancelEventHandler(radGridView1_CellBeginEdit);
			wGrid.UserAddedRow -= new GridViewRowEventHandler(radGridView1_UserAddedRow);
			RGridView wRGrid = (RGridView)sender;
			wRGrid.DefaultValuesNeeded -= new GridViewRowEventHandler(radGridView1_DefaultValuesNeeded);
			wRGrid.CellFormatting -= new CellFormattingEventHandler(radGridView1_CellFormatting);

			RadGridHelper.CleanUpPrev((RGridView)sender);

			wGrid.CellBeginEdit -= new GridViewCellCancelEventHandler(Trimmer_BeginEdit);

			wRGrid.DataSource = null;
		}
		/// <summary>
		/// Moves grid column aCol1 to after GridViewColumn aCol2
		/// </summary>
		/// <param name="aGrid"></param>
		/// <param name="aCol1"></param>
		/// <param name="aCol2"></param>
		public static void Move(RGridView aGrid, GridViewDataColumn aCol1, GridViewDataColumn aCol2, Telerik.WinControls.UI.InsertPosition wPos) {
			// The target index is aCol2's index, plus one when wPos is InsertPosition.AfterNode.
			// Any other position value uses aCol2's index itself.
			int wpos1 = aCol1.Index;
			int wpos2 = aCol2.Index;
			if (wPos == InsertPosition.AfterNode) {
				aGrid.Columns.Move(wpos1, wpos2 + 1);
			}
			else {
				aGrid.Columns.Move(wpos1, wpos2);
			}
		}
		/// <summary>
		/// handler to size the dropdown of a drop down editor
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void radGridView1_CellBeginEdit(object sender, GridViewCellCancelEventArgs e) {
			// Only drop-down editors are changed. RightBottom sizing lets the user resize the
			// popup from that corner. PopupOpened is removed before it is added because the same
			// editor element can start several edits.
			RadDropDownListEditor editor = ((Telerik.WinControls.UI.GridViewEditManager)sender).ActiveEditor as RadDropDownListEditor;
			if (editor != null) {
                RadDropDownListEditorElement editorElement = (RadDropDownListEditorElement)editor.EditorElement;
                editorElement.DropDownSizingMode = SizingMode.RightBottom;

				editorElement.PopupOpened -= new EventHandler(editorElement_PopupOpened);
				editorElement.PopupOpened += new EventHandler(editorElement_PopupOpened);
			}
		}

		/// <summary>
		/// Widens the popup to at least 200 pixels and keeps a wider one: 150 becomes 200, while
		/// 320 stays 320.
		/// </summary>
		static void editorElement_PopupOpened(object sender, EventArgs e) {
			((Telerik.WinControls.UI.RadDropDownListEditorElement)sender).Popup.Width = Math.Max(200, ((Telerik.WinControls.UI.RadDropDownListEditorElement)sender).Popup.Width);
		}

		/// <summary>
		/// adding this formatting to show dates nicely
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public static void radGridView1_CellEditorInitialized(object sender, GridViewCellEventArgs e) {
			// Date editors use the column's own format when it is Custom. Otherwise they use the
			// application-wide format from DTHelper.GetDTFormat.
			if (e.Column is GridViewDateTimeColumn) {
				GridViewDateTimeColumn col = (GridViewDateTimeColumn)e.Column;
				Telerik.WinControls.UI.RadDateTimeEditor editor = (Telerik.WinControls.UI.RadDateTimeEditor)e.ActiveEditor;
                if (col.Format == DateTimePickerFormat.Custom)
                    editor.CustomFormat = col.CustomFormat;
                else
                    editor.CustomFormat = DTHelper.GetDTFormat();
			}
			// Everything below applies only to drop-down list editors. Other editors stop here.
			RadDropDownListEditor wDropEditor = ((Telerik.WinControls.UI.GridViewEditManager)sender).ActiveEditor as RadDropDownListEditor;
            if (wDropEditor == null) return;
			
			RadDropDownListEditorElement wElement = wDropEditor.EditorElement as RadDropDownListEditorElement;
			// An element that already carries a CustomAutoSuggestHelper is not set up again. This
			// keeps its handlers and its helper from being replaced on each edit.
			if ((wElement.AutoCompleteSuggest is CustomAutoSuggestHelper) == false) {
								
				wElement.SelectedIndexChanging -= new Telerik.WinControls.UI.Data.PositionChangingEventHandler(editorElement_SelectedIndexChanging);
				wElement.SelectedIndexChanging += new Telerik.WinControls.UI.Data.PositionChangingEventHandler(editorElement_SelectedIndexChanging);
				
				// An explicit Suggest mode is left alone. Any other mode becomes SuggestAppend.
				if (wElement.AutoCompleteMode != AutoCompleteMode.Suggest) {
					wElement.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
				}

				// The helper is installed after the mode is set. Setting AutoCompleteMode can
				// replace AutoCompleteSuggest, as AGrid_CellEditorInitialized detects, so the
				// reverse order could lose the custom helper.
				wElement.AutoCompleteSuggest = (AutoCompleteSuggestHelper)new CustomAutoSuggestHelper(wElement);
				
				wElement.DropDownStyle = RadDropDownStyle.DropDown;

				wElement.AutoCompleteSuggest.DropDownList.VisualItemFormatting -= new VisualListItemFormattingEventHandler(DropDownList_VisualItemFormatting);
				wElement.AutoCompleteSuggest.DropDownList.VisualItemFormatting += new VisualListItemFormattingEventHandler(DropDownList_VisualItemFormatting);

				// Raises only the minimum width of the suggestion list to 200 pixels and keeps its
				// existing minimum height.
				wElement.AutoCompleteSuggest.DropDownList.DropDownMinSize = new Size(200, wElement.AutoCompleteSuggest.DropDownList.DropDownMinSize.Height);
			}
			// In the filtering row the editor is forced back to DropDownList, so a filter value
			// must be picked from the list rather than typed freely.
			if (e.Row is GridViewFilteringRowInfo) {
				wElement.DropDownStyle = RadDropDownStyle.DropDownList;
			}
		}

		static void editorElement_SelectedIndexChanging(object sender, Telerik.WinControls.UI.Data.PositionChangingCancelEventArgs e) {
			
		}

		/// <summary>
		/// Formats each item of the custom suggestion list. It turns on HTML rendering and finds
		/// the owning combo cell by walking up the element parents. For the precert_detail_code
		/// column it disables items whose lookup row has used_for_auto_cert_flag "Y" and keeps them
		/// visible. Finally it replaces the text with the helper's HTML rendering.
		/// </summary>
		static void DropDownList_VisualItemFormatting(object sender, VisualItemFormattingEventArgs args) {
			(args.VisualItem).DisableHTMLRendering = false;

			RadListElement _owner = args.VisualItem.Data.Owner as RadListElement;
			// Assumes the list's filter delegate belongs to the CustomAutoSuggestHelper that
			// radGridView1_CellEditorInitialized installed. A list filtered by any other object
			// fails this cast.
			CustomAutoSuggestHelper _targetTemp = (CustomAutoSuggestHelper)_owner.Filter.Target;

			RadElement _rdEl = _targetTemp.DropDownList.Parent;
			// Stops at the first GridComboBoxOurCellElement or at the top of the tree. When the
			// top is reached, _rdEl is null and the precert check below is skipped.
			while ((!(_rdEl is GridComboBoxOurCellElement) && _rdEl != null)) {
				_rdEl = _rdEl.Parent;
			}

			// Only items that are not auto-cert are re-enabled. Visual items are reused, so an
			// item disabled for one value must be re-enabled when it shows another.
			if (_rdEl is GridComboBoxOurCellElement && ((GridComboBoxOurCellElement)_rdEl).ColumnInfo != null && ((GridComboBoxOurCellElement)_rdEl).ColumnInfo.FieldName != null && ((GridComboBoxOurCellElement)_rdEl).ColumnInfo.FieldName.Equals("precert_detail_code")) {
				PreCertDetails wPreCertDetails = WCFClient.DataStoreBase.GetLookupDataSet<PreCertDetails>();
				if (args.VisualItem != null && args.VisualItem.Data != null && args.VisualItem.Data.Value != null && wPreCertDetails.l_precert_detail.FindByprecert_detail_code(args.VisualItem.Data.Value.ToString()) != null && wPreCertDetails.l_precert_detail.FindByprecert_detail_code(args.VisualItem.Data.Value.ToString()).used_for_auto_cert_flag == "Y") {
					args.VisualItem.Visibility = ElementVisibility.Visible;
					args.VisualItem.Enabled = false;
				}
				else {
					args.VisualItem.Enabled = true;
				}
			}

			// Runs for every item, including ones disabled above.
			args.VisualItem.Text = _targetTemp.GetHTML(args.VisualItem.Data.Text);
			
			// For the first item a 10 ms Windows Forms timer runs tmr_Tick once, after the current
			// message has been handled. The item travels to the handler in the timer's Tag.
			if (args.VisualItem.Data.RowIndex == 0) {
				Timer _tmr = new Timer();
				_tmr.Enabled = true;
				_tmr.Interval = 10;
				_tmr.Start();
				_tmr.Tag = args.VisualItem;
				_tmr.Tick += new EventHandler(tmr_Tick);
			}
		}

		/// <summary>
		/// The timer is disposed before any other work, so it fires only once. Data and owner are
		/// checked for null because the item may have been unbound before the tick arrived.
		/// </summary>
		static void tmr_Tick(object sender, EventArgs e) {
			RadListVisualItem _item = (RadListVisualItem)((Timer)sender).Tag;
			((Timer)sender).Dispose();

			(_item).DisableHTMLRendering = false;

			if (_item.Data != null) {
				RadListElement _owner = _item.Data.Owner as RadListElement;

				if (_owner != null) {
					CustomAutoSuggestHelper _targetTemp = (CustomAutoSuggestHelper)_owner.Filter.Target;
					_item.Text = _targetTemp.GetHTML(_item.Data.Text);
				}
			}
		}
		/// <summary>
		/// formats the cell text as html with the first line in bold
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public static void aGrd_CellFormatting(object sender, CellFormattingEventArgs e) {
			// Skipped when the column disables HTML, when the text is null, or when the text
			// already starts with "<html>". The last check keeps the method from wrapping its own
			// output again on the next formatting pass.
			if (!e.Column.DisableHTMLRendering && e.CellElement.Text != null && !e.CellElement.Text.StartsWith("<html>")) {
				string wStr = e.CellElement.Text;
				// Text starting with "<i><b>" keeps its tags. Any other text has html and bold
				// tags removed and "<br>" turned into a newline before it is split into lines.
				if (!wStr.StartsWith("<i><b>")) {
					wStr = wStr.Replace("<html>", "").Replace("</html>", "").Replace("<b>", "").Replace("</b>", "").Replace("<br>", "\n");
				}
				// Example: "Smith\nJohn\n\n" splits into "Smith", "John", "", "". Blank lines
				// after the first are dropped, which gives "<html><b>Smith</b><br>John</html>".
				string[] wLines = wStr.Split('\n');

				if (wLines.Length > 0) {
					string wStrNew = "<html><b>" + wLines[0] + "</b>";

					for (int wIndex = 1; wIndex < wLines.Length; wIndex++) {
						if (wLines[wIndex].Trim().Length > 0) {
							wStrNew = wStrNew + "<br>" + wLines[wIndex];
						}
					}

					wStrNew += "</html>";
					// Assigning only when the text differs avoids setting the same value again on
					// every formatting pass.
					if (e.CellElement.Text != wStrNew) {
                        e.CellElement.Text = wStrNew;
                    }
				}
			}
		}
		/// <summary>
		/// Sets up a grid with a list of column names that should be displayed in the order that they should be displayed in
		/// </summary>
		/// <param name="aGrd"></param>
		/// <param name="lstOfColumnStrings"></param>
		public static void SetGridDisplayColumns(RGridView aGrd, List<string> lstOfColumnStrings) {
			// A column stays shown, and stays offered in the column chooser, when either its
			// FieldName or its Name is in the list. Every other column is hidden and removed from
			// the chooser. Layout and updates are suspended so the grid redraws once at the end.
			aGrd.SuspendLayout();
			aGrd.SuspendUpdate();

			foreach (GridViewDataColumn wCol in aGrd.Columns) {
				if (!lstOfColumnStrings.Contains(wCol.FieldName) && !lstOfColumnStrings.Contains(wCol.Name)) {
					if (wCol.IsVisible) {
						wCol.IsVisible = false;
					}
					if (wCol.VisibleInColumnChooser) {
						wCol.VisibleInColumnChooser = false;
					}
				}
				else {
					if (!wCol.IsVisible) {
						wCol.IsVisible = true;
					}
					if (!wCol.VisibleInColumnChooser) {
						wCol.VisibleInColumnChooser = true;
					}
				}
			}
			// When the grid has a _patient_alerts column, the Alerts column is made visible even
			// if the list leaves it out.
			if (aGrd.Columns.Contains("_patient_alerts")) {
				if (aGrd.Columns.Contains("Alerts") && !aGrd.Columns["Alerts"].IsVisible) {
					aGrd.Columns["Alerts"].IsVisible = true;
				}
			}
			// wColIndex advances only for names that exist, so missing names leave no gaps.
			// Example: with the list ["b", "x", "a"] and no column x, b moves to index 0 and a to
			// index 1.
			int wColIndex = 0;
			for (int index = 0; index < lstOfColumnStrings.Count; index++) {
				if (aGrd.Columns.Contains(lstOfColumnStrings[index])) {
					SetColumnIndex(aGrd, lstOfColumnStrings[index], wColIndex);
					wColIndex++;
				}
			}

			aGrd.ResumeUpdate();
			aGrd.ResumeLayout();
		}
		/// <summary>
		/// same as SetGridDisplayColumns(RGridView wGrd, List<string> lstOfColumnStrings)
		/// 
		/// latter takes a dictionary so each column needs to have an updated column header
		/// </summary>
		/// <param name="aGrd"></param>
		/// <param name="lstOfColumnStrings"></param>
		public static void SetGridDisplayColumns(RGridView aGrd, Dictionary<string, string> lstOfColumnStrings) {
			// The dictionary keys choose and order the columns. The values then become header
			// texts, title-cased by the column-collection overload of UpdateHeaderText.
			RadGridHelper.SetGridDisplayColumns(aGrd, lstOfColumnStrings.Keys.ToList());
			RadGridHelper.UpdateHeaderText(aGrd.Columns, lstOfColumnStrings);
		}
		/// <summary>
		/// Moves a column at aColString to aIndex
		/// </summary>
		/// <param name="aGrd"></param>
		/// <param name="aColString"></param>
		/// <param name="aIndex"></param>
		public static void SetColumnIndex(GridViewTemplate aGrd, string aColString, int aIndex) {
			// Looks the column up by field name first and falls back to the column name only when
			// that lookup returns null. An empty array skips the move, and a null from the name
			// lookup is ignored by the column overload.
			GridViewDataColumn[] wColArray = aGrd.Columns.GetColumnByFieldName(aColString);
			if (wColArray == null) {
				wColArray = new GridViewDataColumn[] { aGrd.Columns[aColString] };
			}
			// An aIndex equal to or above the column count is not moved here at all. The column
			// overload also guards against this itself.
			if (wColArray.Length > 0 && aGrd.Columns.Count > aIndex) {
				SetColumnIndex(aGrd, wColArray[0], aIndex);
			}
		}
		/// <summary>
		/// Moves a column at aColString to aIndex
		/// </summary>
		/// <param name="aGrd"></param>
		/// <param name="aColString"></param>
		/// <param name="aIndex"></param>
		public static void SetColumnIndex(RGridView aGrd, string aColString, int aIndex) {
			// Same lookup and index guard as the GridViewTemplate overload, applied to the grid's
			// own column collection.
			GridViewDataColumn[] wColArray = aGrd.Columns.GetColumnByFieldName(aColString);
			if (wColArray == null) {
				wColArray = new GridViewDataColumn[] { aGrd.Columns[aColString] };
			}
			if (wColArray.Length > 0 && aGrd.Columns.Count > aIndex) {
				SetColumnIndex(aGrd, wColArray[0], aIndex);
			}
		}
		/// <summary>
		/// Moves a column at to a certain index in the grid display
		/// </summary>
		/// <param name="aGrd"></param>
		/// <param name="aCol"></param>
		/// <param name="aIndex"></param>
		public static void SetColumnIndex(GridViewTemplate aGrd, GridViewDataColumn aCol, int aIndex) {
			// The column is removed before it is inserted, so the count is one lower when it is
			// compared. Example: with 5 columns and aIndex 4, the count after removal is 4, 4 > 4
			// is false, and the column is appended at index 4, the end.
			if (aCol != null) {
				aGrd.Columns.Remove(aCol);

				if (aGrd.Columns.Count() > aIndex) {
					aGrd.Columns.Insert(aIndex, aCol);
				}
				else {
					aGrd.Columns.Insert(aGrd.Columns.Count(), aCol);
				}
			}
		}
		/// <summary>
		/// Moves a column at to a certain index in the grid display
		/// </summary>
		/// <param name="aGrd"></param>
		/// <param name="aCol"></param>
		/// <param name="aIndex"></param>
		public static void SetColumnIndex(RGridView aGrd, GridViewDataColumn aCol, int aIndex) {
			// Same remove-then-insert logic as the GridViewTemplate overload. An index past the
			// end appends the column.
			if (aCol != null) {
				aGrd.Columns.Remove(aCol);

				if (aGrd.Columns.Count() > aIndex) {
					aGrd.Columns.Insert(aIndex, aCol);
				}
				else {
					aGrd.Columns.Insert(aGrd.Columns.Count(), aCol);
				}
			}
		}

		/// <summary>
		/// sets a tool tip on a grid that takes into account when cell has cell.content that is too long for the grid's display
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void grd_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e) {
			// Chooses the tool tip by the kind of element under the mouse. The table header corner
			// shows the number of child rows through Lang._0RowsCap, and scroll bars get no
			// change.
			if (sender is GridTableHeaderCellElement) {
				RGridView aGrd = (((GridVisualElement)sender).GridControl as RGridView);
				int wRows = aGrd.ChildRows.Count;
                string wStr = "";
                wStr = string.Format(Localization.Lang._0RowsCap, wRows);
                e.ToolTipText = wStr;
                return;
            }
			else if (sender is RadScrollBarElement || sender is ScrollBarThumb) {
			}
			else if (sender is GridRowHeaderCellElement) {
				// A row header with an error shows that error. Without an error the tool tip is
				// left as the grid supplied it.
				GridRowHeaderCellElement wCE = (GridRowHeaderCellElement)sender;
				if (wCE.RowInfo.ErrorText.Length > 0) {
					e.ToolTipText = wCE.RowInfo.ErrorText;
					return;
				}
			}
			else if (sender is GridAlertCellElement || sender is GridAICategoryElement) {
				// Alert and AI category cells always get an empty tool tip.
				e.ToolTipText = "";
				return;
			}
			else if (sender is Telerik.WinControls.UI.GridVisualElement) {
				// Image cells in the column whose header is Lang.Log get a fixed text, but only
				// when an image is set.
				if (sender is GridImageCellElement && ((GridImageCellElement)sender).Image != null && ((GridImageCellElement)sender).ColumnInfo.HeaderText == Localization.Lang.Log) {
					e.ToolTipText = "Change Log Comments";
					return;
				}
				RGridView aGrd = (((GridVisualElement)sender).GridControl as RGridView);

				// Measurement uses the element under the mouse pointer, found from the cursor
				// position, rather than the sender.
				Point wPoint = aGrd.PointToClient(Cursor.Position);
				RadElement wRE = aGrd.ElementTree.GetElementAtPoint(wPoint);
				if (wRE != null) {
					string wStr = "";
					if (wRE is GridDataCellElement) {
						if (wRE is GridImageCellElement) {
							// show a tool tip for an attachment that has been submitted for review
							var wGridImageCell = (GridImageCellElement)wRE;
							// Only a bitmap wider than 1 pixel in Reviewed_flag_warning gets the
							// review text. Narrower images fall through to the normal text
							// handling.
							if (wGridImageCell.ColumnInfo.FieldName == "Reviewed_flag_warning" && wGridImageCell.Value is Bitmap && ((Bitmap)wGridImageCell.Value).Width > 1) {
								e.ToolTipText = Lang.ThisAttachmentWasSubmittedForReview;
								return;
							}
							else if (wGridImageCell.ColumnInfo.FieldName == "_Notes" && !string.IsNullOrEmpty(e.ToolTipText)) {
								// A _Notes image cell keeps any tool tip text that is already
								// present.
								return;
							}
						}
						wStr = ((GridDataCellElement)wRE).Text;

						// A cell error takes priority over the cell's text.
						if (((GridDataCellElement)wRE).ContainsErrors) {
							e.ToolTipText = ((GridDataCellElement)wRE).RowInfo.Cells[((GridDataCellElement)wRE).ColumnIndex].ErrorText;
							return;
						}
					}
					else {
						// Other elements are read through reflection. Any element type with a
						// public Text property supplies the text to measure.
						System.Reflection.PropertyInfo wInfo = wRE.GetType().GetProperty("Text");
						if (wInfo != null) {
							wStr = wInfo.GetValue(wRE, null).ToString();
						}
					}

					using (Graphics g = Graphics.FromHwnd(aGrd.Handle)) {
						if (wStr != null) {
							// Removes the tags that aGrd_CellFormatting and HTML cells add, so
							// only the visible plain text is measured.
							wStr = wStr.Replace("<html>", "").Replace("</html>", "").Replace("<b>", "").Replace("</b>", "").Replace("<br>", "\n").Replace("<i>", "").Replace("</i>", "");
							// The two dots stand for the space of a trailing ellipsis. A tool tip
							// appears only when the measured text is wider than the element.
							// Otherwise it is cleared, so text that fits shows no tool tip.
							SizeF wSz = g.MeasureString(wStr + "..", aGrd.Font);

							if (wSz.Width > wRE.Size.Width) {
								// Text wider than 1000 pixels, or wider than the screen's working
								// area less 200 pixels, is wrapped. Otherwise it is shown as it
								// is.
								if (wSz.Width > Screen.FromControl(aGrd).WorkingArea.Width - 200 || wSz.Width > 1000) {
									StringBuilder wSB = new StringBuilder();

									int wInt = 0;

									// The counter restarts at each newline. After more than 100
									// characters, the next whitespace character is replaced by a
									// newline. A 250-character run of words therefore breaks at
									// the first space after position 101 and again about 100
									// characters later.
									foreach (char wC in wStr) {
										wInt++;
										if (wC == '\n') {
											wInt = 0;
										}
										else if (wInt > 100 && Char.IsWhiteSpace(wC)) {
											wSB.Append('\n');
											wInt = 0;
											continue;
										}

										wSB.Append(wC);
									}
									e.ToolTipText = wSB.ToString();
								}
								else {
									e.ToolTipText = wStr;
								}
							}
							else {
								e.ToolTipText = "";
							}
						}
					}
				}

				// This runs after the measurement above. For data cells other than flag cells it
				// replaces that result with the cell's AccessibleName.
				if (sender is GridDataCellElement) {
					GridDataCellElement wCE = (GridDataCellElement)sender;

					if (wCE is GridFlagCellElement) {
						return;
					}

					e.ToolTipText = wCE.AccessibleName?.ToString();
					// Debug aid switched by mEnableLocalizationHelper. Only the listed texts get
					// the extra line, and every other text is left unchanged.
					if (mEnableLocalizationHelper) {
						switch (e.ToolTipText) {
							case "Void":
							case "Check":
							case "Cash":
							case "CreditCard":
							case "PreApproved Payment":
							case "Zotec":
							case "ZotecRefund":
							case "Voided PreApproval":
								e.ToolTipText = $"{e.ToolTipText}\nLang.{e.ToolTipText}";
								break;
							default:
								break;
						}
					}

				}
			}
		}

		/// <summary>
		/// Registers to handle setting defaults and doing data validation
		/// </summary>
		/// <param name="radGridView1"></param>
		public static void RegisterForDefaultsAndValidation(RGridView radGridView1) {
			// Defaults to building the ExtendedProperties links between the data set and this
			// grid.
			RegisterForDefaultsAndValidation(radGridView1, true);
		}
		/// <summary>
		/// Registers to handle setting defaults and doing data validation
		/// </summary>
		/// <param name="radGridView1"></param>
		/// <param name="aBuildExtendedProperties"></param>
		public static void RegisterForDefaultsAndValidation(RGridView radGridView1, bool aBuildExtendedProperties) {
			// Hooks new-row defaults, error styling, dispose cleanup and validation of rows the
			// user adds. Each handler is removed first, so registering the same grid twice does
			// not double them.
			radGridView1.DefaultValuesNeeded -= new GridViewRowEventHandler(radGridView1_DefaultValuesNeeded);
			radGridView1.DefaultValuesNeeded += new GridViewRowEventHandler(radGridView1_DefaultValuesNeeded);

			radGridView1.CellFormatting -= radGridView1_CellFormatting;
			radGridView1.CellFormatting += radGridView1_CellFormatting;

			radGridView1.Disposed -= aGrd_Disposed;
			radGridView1.Disposed += aGrd_Disposed;

			radGridView1.UserAddedRow -= new GridViewRowEventHandler(radGridView1_UserAddedRow);
			radGridView1.UserAddedRow += new GridViewRowEventHandler(radGridView1_UserAddedRow);

			// Copies string column lengths into the text box columns before any editing starts.
			SetMaxColLength(radGridView1);

			// Works for a DataSet source or for a DataView whose table belongs to a DataSet. A
			// plain DataTable with no DataSet, or any other source, skips all of the linking
			// below.
			DataSet ds = radGridView1.DataSource as DataSet;
			if (ds == null && radGridView1.DataSource is DataView) {
				ds = ((DataView)radGridView1.DataSource).Table.DataSet;
			}
			string wDataMember = radGridView1.DataMember;
            if (ds != null) {
                // Clears the previous registration of this grid, including its RowChanged handlers
                // and the data set's ExtendedProperties, before writing new ones.
                CleanUpPrev(radGridView1);
				if (aBuildExtendedProperties) {
					// Data-set-wide fallback link that GetGridFromGridRow uses when no
					// relation-specific entry names a grid.
					ds.ExtendedProperties["grid"] = radGridView1;
					DataRelationCollection drCollection = ds.Relations;
					if (drCollection.Count > 0) {
						foreach (DataRelation dr in drCollection) {
							// Key format is "ParentTable.RelationName". This matches the
							// DataMember a grid uses for a relation, so a grid bound to "P.R", or
							// to R's child table, is stored as that relation's grid.
							string key = dr.ParentTable.TableName + "." + dr.RelationName;
							Hashtable tmp = new Hashtable();
							if (ds.ExtendedProperties.Contains(key)) {
								tmp = (Hashtable)ds.ExtendedProperties[key];
							}
							// Grids bound to other members do not take over the relation entry.
							// Only a grid with an empty DataMember and a DataView over the
							// relation's child table can claim it in the branch below.
							if (radGridView1.DataMember != string.Empty) {
								if (key == radGridView1.DataMember || radGridView1.DataMember == dr.ChildTable.TableName) {
									tmp["grid"] = radGridView1;
								}
								else if (tmp["grid"] == null) {
									tmp["grid"] = null;
								}
							}
							else if (radGridView1.DataSource is DataView && ((DataView)radGridView1.DataSource).Table.TableName == dr.ChildTable.TableName) {
								// Also switches wDataMember to the view's table name, so the
								// per-member entry below is keyed by that table.
								tmp["grid"] = radGridView1;
								wDataMember = ((DataView)radGridView1.DataSource).Table.TableName;
							}
							tmp["TableName"] = dr.ChildTable;
							tmp["Relationship"] = dr.RelationName;
							ds.ExtendedProperties[key] = tmp;
							// Recorded once per relation walked, so CleanUpPrev can later undo
							// this registration for the grid.
							mDataSetsToCleanUpOnGridDispose[radGridView1] = ds;
						}
					}
					// An empty member falls back to the first table, so the data set must contain
					// at least one table.
					if (wDataMember == "") {
						wDataMember = ds.Tables[0].TableName.ToString();
					}
					// An existing entry for this member is kept unchanged, including its grid and
					// TableName.
					if (!ds.ExtendedProperties.ContainsKey(wDataMember)) {
						Hashtable wTbl = new Hashtable();
						wTbl.Add("grid", radGridView1);
						// For a dotted member such as "P.R", the text after the first dot names
						// the relation. Its child DataTable becomes TableName, which GetDefaults
						// later reads with ToString. When the relation is not found, the member
						// string itself is stored.
						if (radGridView1.DataMember.Contains(".")) {
							DataRelation wRel = ds.Relations[wDataMember.Substring(wDataMember.IndexOf('.') + 1)];
							if (wRel != null) {
								wTbl.Add("TableName", wRel.ChildTable);
								wTbl.Add("Relationship", wRel.RelationName);
							}
							else {
								wTbl.Add("TableName", wDataMember);
							}
						}
						else {
							wTbl.Add("TableName", wDataMember);
						}
						ds.ExtendedProperties[wDataMember] = wTbl;
					}
				}
				else {
					// Without building, only an existing entry for the grid's DataMember is
					// pointed at this grid. Nothing new is created.
					if (ds.ExtendedProperties.Count > 0 && ds.ExtendedProperties.ContainsKey(radGridView1.DataMember)) {
						((Hashtable)ds.ExtendedProperties[radGridView1.DataMember])["grid"] = radGridView1;
					}
				}

				// RowsChanged validates rows added to the grid and removes new rows that hold only
				// default values.
				radGridView1.RowsChanged -= new GridViewCollectionChangedEventHandler(radGridView1_RowsChanged);
				radGridView1.RowsChanged += new GridViewCollectionChangedEventHandler(radGridView1_RowsChanged);
				try {
					// The flag stays true for the whole table pass. The finally block clears it
					// even if a typed row or IRequired throws.
					RadGridHelper.IsRegisteringDefaultsAndValidation = true;

					foreach (DataTable dt in ds.Tables) {
						DataRow wRowChanged = dt.NewRow();
						foreach (DataColumn wCol in dt.Columns) {
							// Only typed rows that implement IRequired are considered. A
							// non-nullable column is relaxed to AllowDBNull true unless IsRequired
							// returns false for it. Columns IsRequired reports as required
							// therefore accept DBNull, and ADO.NET raises no
							// NoNullAllowedException for them. NewRow is used only to reach the
							// row type and is never added.
							if (wCol.AllowDBNull == false) {
								if (wRowChanged is IRequired) {
									wCol.AllowDBNull = true;
									if (((IRequired)wRowChanged).IsRequired(wCol.ColumnName) == false) {
										wCol.AllowDBNull = false;
									}
								}
							}
						}
						// Every table in the data set is hooked, not only the bound one, so
						// changes to related tables are validated too.
						dt.RowChanged -= new DataRowChangeEventHandler(dt_RowChanged);
						dt.RowChanged += new DataRowChangeEventHandler(dt_RowChanged);
					}
				}
				finally {
					RadGridHelper.IsRegisteringDefaultsAndValidation = false;
				}
			}
		}

		/// <summary>
		/// Validates the row the user just committed through the new-row line, unless the grid is
		/// being disposed.
		/// </summary>
		private static void radGridView1_UserAddedRow(object sender, GridViewRowEventArgs e) {
			RGridView wGrid = RadGridHelper.GetRGridViewFromRow(e.Row);
			if (wGrid != null) {
				if (wGrid.IsDisposed || wGrid.Disposing) {
					return;
				}
			}

			if (wGrid != null) {
				ValidateRow(wGrid, e.Row);
			}
		}
		/// <summary>
		/// returns null if can't figure out
		/// </summary>
		/// <param name="aRow"></param>
		/// <returns></returns>
		public static RGridView GetRGridViewFromRow(GridViewRowInfo aRow) {
			// Goes through the row's master template to its owner. Returns null for a row without
			// a template or for a grid that is not an RGridView.
			if (aRow.ViewTemplate != null) {
				return aRow.ViewTemplate.MasterTemplate.Owner as RGridView;
			}
			return null;
		}

		/// <summary>
		/// Resolves the bound table from a DataTable, a DataView, or a DataSet plus an existing
		/// DataMember. Any other source leaves dt null and changes nothing.
		/// </summary>
		private static void SetMaxColLength(RGridView radGridView1) {
			DataTable dt = null;
			if (radGridView1.DataSource is DataTable) {
				dt = radGridView1.DataSource as DataTable;
			}
			else if (radGridView1.DataSource is DataView) {
				dt = ((DataView)radGridView1.DataSource).Table;
			}
			else if (radGridView1.DataSource is DataSet &&
				!string.IsNullOrEmpty(radGridView1.DataMember) &&
				((DataSet)radGridView1.DataSource).Tables.Contains(radGridView1.DataMember)) {
				dt = ((DataSet)radGridView1.DataSource).Tables[radGridView1.DataMember];
			}
			if (dt != null) {
				foreach (GridViewDataColumn radCol in radGridView1.Columns) {
					if (radCol is GridViewTextBoxColumn &&
						!string.IsNullOrEmpty(radCol.FieldName) &&
						dt.Columns.Contains(radCol.FieldName)) {
						DataColumn dataCol = dt.Columns[radCol.FieldName];
						// Only string columns with a positive MaxLength are copied. The ADO.NET
						// default of -1 means no limit and is skipped.
						if (dataCol.DataType == typeof(System.String) && dataCol.MaxLength > 0) {
							((GridViewTextBoxColumn)radCol).MaxLength = dataCol.MaxLength;
						}
					}
				}
			}
		}

		/// <summary>
		/// goes through all grid controls and makes sure
		/// that the data the user entered has been persisted
		/// </summary>
		/// <param name="aCtr"></param>
		public static void MakeSureGridsHavePersistedData(Control aCtr) {
			// Applied to each RGridView among the controls returned for aCtr, so pending edits in
			// every grid are committed before data is read.
			foreach (Control ctrl in CtrHelper.GetControls(aCtr)) {
				if (ctrl is RGridView) {
					MakeSureGridHasPersistedData((RGridView)ctrl);
				}
			}
		}
		/// <summary>
		/// makes sure that the RGridView’s data has been persisted by moving the current cell
		/// </summary>
		/// <param name="ctr"></param>
		private static void MakeSureGridHasPersistedData(RGridView ctr) {
			// Moving to the first row and columns ends any edit and pushes the value into the
			// bound row. Only editable grids are touched. Exceptions from navigation are
			// swallowed, so one grid cannot stop the others.
			try {
				if (ctr.AllowEditRow == true) {
					ctr.ClearSelection();
					ctr.GridNavigator.SelectFirstRow();
					ctr.GridNavigator.SelectFirstColumn();
					ctr.GridNavigator.SelectNextColumn();// SelectNextColumn prevents scrolling when setting the current cell
				}
			}
			catch {
			}
		}

		/// <summary>
		/// Undoes a registration made by RegisterForDefaultsAndValidation and does nothing for a
		/// grid that is not in the map. It detaches dt_RowChanged from every table and clears the
		/// whole ExtendedProperties of the data set, entries of other grids included, before
		/// dropping the map entry.
		/// </summary>
		public static void CleanUpPrev(RGridView radGridView1) {
			if (mDataSetsToCleanUpOnGridDispose.Contains(radGridView1)) {
				DataSet ds = (DataSet)mDataSetsToCleanUpOnGridDispose[radGridView1];
				foreach (DataTable o in ds.Tables) {
					o.RowChanged -= new DataRowChangeEventHandler(dt_RowChanged);
				}

				// keep certain extended properties when clearing the rest
				Hashtable wToPreserve = null;
				// The preserved keys are copied out before the clear and written back afterwards.
				// All other keys are lost.
				if (ds.ExtendedProperties.Count > 0 &&
					sPropertiesToPreserve.Any(x => ds.ExtendedProperties.ContainsKey(x))) {
					wToPreserve = new Hashtable();
					sPropertiesToPreserve.ForEach(x => {
						if (ds.ExtendedProperties.ContainsKey(x)) {
							wToPreserve[x] = ds.ExtendedProperties[x];
						}
					});
				}

				ds.ExtendedProperties.Clear();

				if (wToPreserve?.Keys.Count > 0) {
					foreach (object key in wToPreserve.Keys) {
						ds.ExtendedProperties[key] = wToPreserve[key];
					}
				}

				mDataSetsToCleanUpOnGridDispose.Remove(radGridView1);
			}
		}

		/// <summary>
		/// First tries each parent relation's "Parent.Relation" entry, because DataTable.ToString
		/// gives the table name used when the key was written. It falls back to the data set's
		/// "grid" entry. The row's table must belong to a DataSet.
		/// </summary>
		public static RGridView GetGridFromGridRow(DataRow aGridRow) {
			if (aGridRow.Table.ParentRelations.Count > 0) {
				foreach (DataRelation dr in aGridRow.Table.ParentRelations) {
					string key = dr.ParentTable + "." + dr.RelationName;
					if (aGridRow.Table.DataSet.ExtendedProperties.Contains(key)) {
						RGridView wGrd = ((Hashtable)aGridRow.Table.DataSet.ExtendedProperties[key])["grid"] as RGridView;
						if (wGrd != null) {
							return wGrd;
						}
					}
				}
			}
			// The fallback may still hold null or another grid. Whatever the cast yields is
			// returned.
			if (aGridRow.Table.DataSet.ExtendedProperties.Contains("grid")) {
				RGridView wGrd = aGridRow.Table.DataSet.ExtendedProperties["grid"] as RGridView;
				return wGrd;
			}
			return null;
		}

		/// <summary>
		/// Expects the bound item to be a DataRowView. Unbound rows return null.
		/// </summary>
		public static RGridView GetGridFromGridRow(GridViewRowInfo aGridRow) {
			if (aGridRow.DataBoundItem != null) {
				return GetGridFromGridRow(((DataRowView)aGridRow.DataBoundItem).Row);
			}
			return null;
		}

        /// <summary>
        /// Gets called anytime a new row is added to the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void radGridView1_RowsChanged(object sender, GridViewCollectionChangedEventArgs e) {
			// Ignores change notifications for SortByFindCount and looks only at the first new
			// item.
			if ("SortByFindCount".Equals(e.PropertyName)) {
				return;
			}

			// A notification without new items does no work.
			if (e.NewItems == null || e.NewItems.Count == 0) {
				return;
			}

			// Tables marked SusspendValidation in ExtendedProperties skip both validation and
			// removal of default-only rows.
			GridViewRowInfo wGridRow = (GridViewRowInfo)e.NewItems[0];

			// if validation is suspended for the table, don't do any validation either
			if (wGridRow.DataBoundItem is DataRowView &&
								((DataRowView)wGridRow.DataBoundItem).Row.Table.ExtendedProperties.Contains("SusspendValidation")) {
				return;
			}
			// A row without view info has no grid to validate against.
			if (wGridRow.ViewInfo == null) {
				return;
			}

			RGridView wGrd = RadGridHelper.GetRGridViewFromRow(wGridRow);
			try {
				if (wGrd != null) {
					if (wGrd.IsDisposed || wGrd.Disposing) {
						// Detaches itself from a grid that is being disposed, so later
						// notifications do not reach it.
						wGrd.RowsChanged -= new GridViewCollectionChangedEventHandler(radGridView1_RowsChanged);
						return;
					}
				}

				if (wGrd != null) {
					// The error provider is looked up once and cached in the grid's Tag, but only
					// while Tag is empty. Otherwise it is looked up on every call.
					ExtendedErrorProvider wErrorProv = wGrd.Tag as ExtendedErrorProvider;
					if (wErrorProv == null) {
						wErrorProv = CtrHelper.GetErrorProvider(wGrd);
						if (wGrd.Tag == null) {
							wGrd.Tag = wErrorProv;
						}
					}
					if (wErrorProv != null) {
						// Validates the grid's parent through the error provider before the
						// row-specific work below.
						wErrorProv.ValidateForm(wGrd.Parent);
					}
				}

				if (wGridRow.DataBoundItem == null) {
					//  triggered from deleting a row
					return;
				}

				// A newly added row whose cells all equal their defaults is deleted. The handler
				// is detached during Delete so the deletion does not re-enter this method, and the
				// finally block reattaches it.
				if (((DataRowView)wGridRow.DataBoundItem).Row.RowState == DataRowState.Added &&
					RowHasChanges(wGridRow) == false
					) {
					//added rows that are nothing but defaults are removed
					if (wGrd != null) {
						wGrd.RowsChanged -= new GridViewCollectionChangedEventHandler(radGridView1_RowsChanged);
					}
					try {
						wGridRow.Delete();
					}
					finally {
						if (wGrd != null) {
							wGrd.RowsChanged += new GridViewCollectionChangedEventHandler(radGridView1_RowsChanged);
						}
					}
					//remove any tooltip errors
					if (wGrd != null && CtrHelper.GetContentBase(wGrd) != null) {
						// Also removes any error entry the discarded row left in the error
						// drop-down of the containing control.
						ToolStripErrorDropDown wDD = CtrHelper.GetErrorProvider(CtrHelper.GetContentBase(wGrd)).ErrorDropDown;
						wDD.RemoveErrorRow(wGrd, wGridRow);
					}
					return;
				}

				DataRow dr = ((DataRowView)wGridRow.DataBoundItem).Row;
				// Rows with real content go through the same path as a table RowChanged with
				// action Add, which ends in ValidateRows.
				dt_RowChanged(null, new DataRowChangeEventArgs(dr, DataRowAction.Add));
			}
			catch (Exception ex) {
				if (wGrd != null && !wGrd.IsDisposed) {
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException ?? ex).Throw();
				}
			}

		}
		/// <summary>
		/// Compares each cell with defaults built on a clone of the data set, so the live table is
		/// untouched. Returns true at the first cell that is non-null and not Equals to its
		/// default. Example: cell 5 against default 5 is not a change, a null cell never is, and
		/// "x" against DBNull is.
		/// </summary>
		public static bool RowHasChanges(GridViewRowInfo row) {
			DataRow defaults = GetDefaults(row, false);
			MasterGridViewTemplate masterGrid = row.ViewTemplate.MasterTemplate;

			GridViewTemplate template = masterGrid;
			DataSet ds = null;
			string wDataMember = template.DataMember;
			if (template.DataSource is DataSet) {
				ds = (DataSet)template.DataSource;
			}
			else if (template.DataSource is DataTable) {
				ds = ((DataTable)template.DataSource).DataSet;
				wDataMember = ((DataTable)template.DataSource).TableName;
			}
			else if (template.DataSource is DataView) {
				ds = ((DataView)template.DataSource).Table.DataSet;
				wDataMember = ((DataView)template.DataSource).Table.TableName;
			}

			foreach (GridViewCellInfo cell in row.Cells) {
				string wColName = cell.ColumnInfo.FieldName;
				// Date columns bound as "field.DateTime" are compared under the plain field name.
				if (cell.ColumnInfo is GridViewDateTimeColumn && wColName.Contains(".DateTime")) {
					wColName = wColName.Replace(".DateTime", "");
				}

				// The table must have a primary key. A non-string first key column is never
				// counted, so generated keys do not make a row look edited.
				if (defaults.Table.PrimaryKey[0].ColumnName == wColName &&
					defaults.Table.PrimaryKey[0].DataType != typeof(string)) {
					// this must always be treated as an empty field
				} else {
					if (cell.ColumnInfo.FieldName.ToLower() == "sequence_id") {
						// added for c_order_note where the sequence_id isn't IDENTITY
					} else {
						// checks for fields in a child row that are the same as a field in the parent row -- these
						// are not counted as changes
						if (defaults.Table.ParentRelations != null && ds.ExtendedProperties.Contains(masterGrid.DataMember) && defaults.Table.ParentRelations.Count > 0 && ((Hashtable)ds.ExtendedProperties[masterGrid.DataMember]).ContainsKey("Relationship")) {
							// The relation named in the master member's ExtendedProperties entry
							// shows which columns a child row copies from its parent. Those
							// columns are skipped, so inherited values do not count as edits.
							DataRelation dr = defaults.Table.ParentRelations[((Hashtable)ds.ExtendedProperties[masterGrid.DataMember])["Relationship"].ToString()];
							bool wOverlappingColumn = false;
							if (dr != null) {
								foreach (DataColumn dc in dr.ChildColumns) {
									if (dc.ColumnName == wColName) {
										wOverlappingColumn = true;
										break;
									}
								}
								if (wOverlappingColumn) {
									continue;
								}
							}
						}
						// Columns missing from the defaults table compare against null. Any
						// non-null value in such a column counts as a change.
						object cellValue = cell.Value;
						object defaultValue = null;
						if (!string.IsNullOrEmpty(wColName) && defaults.Table.Columns.Contains(wColName)) {
							defaultValue = defaults[wColName];
						}
						if (cellValue != defaultValue && cellValue != null && !cellValue.Equals(defaultValue)) {
							return true;
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Builds a new row holding defaults. The table is resolved from the template's source: a
		/// DataSet with DataMember, a DataView, a DataViewManager, or otherwise a DataTable. With
		/// wBlnRowWhichWillBeUsed false the row comes from a clone, so only the schema is shared.
		/// </summary>
		private static DataRow GetDefaults(GridViewRowInfo wGridRow, bool wBlnRowWhichWillBeUsed) {
			//get the datatable for this row
			MasterGridViewTemplate masterGrid = wGridRow.ViewTemplate.MasterTemplate;
			GridViewTemplate template = masterGrid;

			DataSet ds = null;
			string wDataMember = template.DataMember;

			if (template.DataSource is DataSet) {
				ds = (DataSet)template.DataSource;
			}
			else if (template.DataSource is DataView) {
				ds = ((DataView)template.DataSource).Table.DataSet;
				wDataMember = ((DataView)template.DataSource).Table.TableName;
			}
			else if (template.DataSource is DataViewManager) {
				ds = ((DataViewManager)template.DataSource).DataSet;
			}
			else {
				ds = ((DataTable)template.DataSource).DataSet;
				wDataMember = ((DataTable)template.DataSource).TableName;
			}

			// A dotted member is mapped to its child table through the TableName that
			// RegisterForDefaultsAndValidation stored.
			if (template.DataMember.Contains('.') && ds.ExtendedProperties.Contains(template.DataMember)) {
				wDataMember = ((Hashtable)ds.ExtendedProperties[template.DataMember])["TableName"].ToString();
			}

			// A row template bound directly to a DataTable overrides the master's choice.
			if (wGridRow.ViewTemplate.DataSource is DataTable) {
				wDataMember = ((DataTable)wGridRow.ViewTemplate.DataSource).TableName;
			}

			DataRow wRow = null;
			// Either way NewRow leaves the row detached. It is never added to any table here.
			if (wBlnRowWhichWillBeUsed) {
				wRow = ds.Tables[wDataMember].NewRow();
			}
			else {
				wRow = ds.Clone().Tables[wDataMember].NewRow();
			}

			// Typed rows that implement IDefault supply a default for each writable column.
			if (wRow is IDefault) {
				foreach (DataColumn radCol in wRow.Table.Columns) {
                    if (radCol.ReadOnly == false) {
                        wRow[radCol] = ((IDefault)wRow).GetDefault(radCol.ColumnName, null);
                    }
				}
			}

			//check for any filtering
			foreach (DataColumn dc in wRow.Table.Columns) {
			    //  read only columns such as AutoIncrement columns cannot be set
				if (dc.ReadOnly == false && ((GridViewTemplate)masterGrid).FilterDescriptors.IndexOf(dc.ColumnName) > -1 && ((GridViewTemplate)masterGrid).FilterDescriptors[((GridViewTemplate)masterGrid).FilterDescriptors.IndexOf(dc.ColumnName)].Value != null) {
					// A filter descriptor on a writable column with a non-null Value overwrites
					// the default with that Value, whatever its operator. A filter of status equal
					// to "A" therefore defaults status to "A".
					wRow[dc] = ((GridViewTemplate)masterGrid).FilterDescriptors[((GridViewTemplate)masterGrid).FilterDescriptors.IndexOf(dc.ColumnName)].Value;
				}
			}
			return wRow;
		}

		/// <summary>
		/// Returns early until the data set is initialized and while the table is marked
		/// SusspendValidation. Deleted rows are not validated.
		/// </summary>
		public static void dt_RowChanged(object sender, DataRowChangeEventArgs e) {
			if (e.Row.Table.DataSet.IsInitialized == false ||
				e.Row.Table.ExtendedProperties.Contains("SusspendValidation")) {
				return;
			}
			if (e.Row.RowState != DataRowState.Deleted) {
				RGridView wGrd = RadGridHelper.GetGridFromGridRow(e.Row);
				// A change raised off the UI thread is replayed on the grid's thread with Invoke,
				// which blocks until validation there finishes.
				if (wGrd != null && wGrd.InvokeRequired) {
					wGrd.Invoke(new DataRowChangeEventHandler(dt_RowChanged), new object[] { sender, e });
					return;
				}
				if (wGrd != null) {
					ValidateRows(wGrd, e.Row);
				}
			}
		}

        /// <summary>
        /// Returns true when any validated row still fails. A detached aDrToInclude returns true at
        /// once without validating anything.
        /// </summary>
        public static bool ValidateRows(RGridView aGrid, DataRow aDrToInclude) {
			if (aDrToInclude != null && aDrToInclude.RowState == DataRowState.Detached) { return true; }

			List<GridViewRowInfo> grdRowsToValidate = new List<GridViewRowInfo>();
			bool blnAddedRowIsInCollection = false;

			// Records whether aDrToInclude has a grid row among MasterView.Rows. The filter
			// clearing below depends on this result.
			foreach (GridViewRowInfo gridRow in aGrid.MasterView.Rows) {
				if (gridRow.DataBoundItem is DataRowView && ((DataRowView)gridRow.DataBoundItem).Row == aDrToInclude) {
					blnAddedRowIsInCollection = true;
				}
			}

			//now set the collection
			foreach (GridViewRowInfo gridRow in aGrid.MasterView.Rows) {
				if (gridRow.ErrorText.Length > 0) {
					grdRowsToValidate.Add(gridRow);
				}
				if (gridRow.DataBoundItem is DataRowView && ((DataRowView)gridRow.DataBoundItem).Row == aDrToInclude) {
					grdRowsToValidate.Add(gridRow);
				}
			}

			// Rows that already show errors, the row for aDrToInclude and the selected rows are
			// all collected. A row can appear more than once and is then validated more than once.
			foreach (GridViewRowInfo grdRow in aGrid.SelectedRows) {
				grdRowsToValidate.Add(grdRow);
			}

			//  if the current row has not been added add it to the list to be validated
			if (grdRowsToValidate.Contains(aGrid.MasterView.CurrentRow) == false &&
					aGrid.MasterView.CurrentRow != null) {
				// The current row is added only when it is not already in the list.
				grdRowsToValidate.Add(aGrid.MasterView.CurrentRow);
			}

			// Set by any failing row. It decides below whether stale entries are removed from the
			// error drop-down.
			bool blnAnyRowHadErrors = false;
			foreach (GridViewRowInfo gridRow in grdRowsToValidate) {
				if (ValidateRow(aGrid, gridRow) == false) {
					//this means that the user has put in something that couldn't be saved (either the filter or an unallowed value)
					blnAnyRowHadErrors = true;
					// Filters are cleared only when aDrToInclude has no grid row, the filtering
					// row is shown, and the grid's Tag is not the
					// PREVENT_VALIDATION_FROM_CLEARING_FILTERS marker. Only filters on visible
					// columns are touched, and any error during clearing is ignored.
					if (!blnAddedRowIsInCollection &&
						aGrid.ShowFilteringRow == true &&
						"PREVENT_VALIDATION_FROM_CLEARING_FILTERS".Equals(aGrid.Tag) == false) {
						try {
							// only clear the filters of visible columns
							List<FilterDescriptor> fltToRemove = new List<FilterDescriptor>();
							foreach (FilterDescriptor ft in aGrid.FilterDescriptors) {
								if (aGrid.Columns.Contains(ft.PropertyName) && aGrid.Columns[ft.PropertyName].IsVisible) {
									fltToRemove.Add(ft);
								}
							}
							foreach (FilterDescriptor fr in fltToRemove) {
								// Each descriptor is neutralised first, and the filtering row is
								// hidden and shown again so its cells refresh. Only then are the
								// descriptors removed.
								fr.Operator = FilterOperator.None;
								fr.Value = "";
							}
							// Hiding and showing the filtering row again rebuilds its cells after
							// the descriptors were emptied.
							aGrid.ShowFilteringRow = false;
							aGrid.ShowFilteringRow = true;
							foreach (FilterDescriptor fr in fltToRemove) {
								aGrid.FilterDescriptors.Remove(fr);
							}
						}
						catch {
						}
					}
				}
			}
			//remove any tooltip errors
			if (blnAnyRowHadErrors == false) {
				Control wCtrl = CtrHelper.GetContentBase(aGrid);
				if (wCtrl != null) {
					ToolStripErrorDropDown wDD = CtrHelper.GetErrorProvider(wCtrl)?.ErrorDropDown;
					if (wDD != null) {
						// Walks backwards because RemoveErrorRow shrinks Items. Only items whose
						// Tag is a Hashtable with a "Row" entry are examined.
						for (int i = wDD.Items.Count - 1; i >= 0; i--) {
							var item = wDD.Items[i];
							if (item.Tag is Hashtable) {
								Hashtable wTbl = item.Tag as Hashtable;
								GridViewRowInfo wRow = wTbl["Row"] as GridViewRowInfo;
								if (string.IsNullOrEmpty(wRow.ErrorText)) {
									wDD.RemoveErrorRow(aGrid, wRow);
								}
							}
						}
					}
				}
			}
			return blnAnyRowHadErrors;
        }
        /// <summary>
        /// When null, unchanged rows are always validated. When set, it lets ValidateRow skip
        /// unchanged rows and unchanged columns that have no custom validation.
        /// </summary>
        public static CustomValidationHelper ValidationHelper { get; set; }

		/// <summary>
		/// Dynamically validates a grid row
		/// </summary>
		/// <param name="aGrid"></param>
		/// <param name="wRow"></param>
		/// <returns></returns>
		public static bool ValidateRow(RGridView aGrid, GridViewRowInfo wRow) {
			// when attaching an image to a grid
			if (wRow.DataBoundItem == null || aGrid.Disposing || aGrid.IsDisposed) {
				// Returns whether the row ends with no ErrorText. Rows without a bound item, and
				// grids being disposed, count as valid.
				return true;
			}

			bool wHasRowError = false;
			DataRow wDr = ((DataRowView)wRow.DataBoundItem).Row;
			// Detached rows are valid. Unchanged rows are valid without checks only when
			// ValidationHelper is set and reports no custom validation for the table.
			if (wDr.RowState == DataRowState.Detached
				|| (wDr.RowState == DataRowState.Unchanged && ValidationHelper != null && ValidationHelper.DoesTableHaveCustomValidation(wDr.Table.TableName) == false)) {
				//  get out if the dr is detached or if it is unchanged and there is no custom validation set up for the given table.
				//  As for the row being detached: it is detached when it is the newly added (new line) row and nothing has changed there.
				return true;
			}
			//  errors are read from the DataRow so that the grid shows the same errors as the data
			if (wDr is IDataErrorInfo) {
				// Tracks whether any visible column produced an error. When none did, the
				// row-level error is cleared after the loop.
				bool blnErrorIdentified = false;
				for (int i = 0; i < wRow.Cells.Count; i++) {
					GridViewColumn wCol = wRow.Cells[i].ColumnInfo;
					if (wCol.IsVisible) {
						string wColName = wCol.FieldName;
						if (wColName != string.Empty) {
							// Modified rows validate only columns that changed, columns with
							// custom validation, and columns named collect…flag. Columns with no
							// matching DataColumn are skipped. EndEdit commits pending values
							// before the original and current versions are compared.
							if (wDr.RowState == DataRowState.Modified) {
								string wColNameForChanged = wColName;
								if (wColNameForChanged.EndsWith(".DateTime")) {
									wColNameForChanged = wColName.Replace(".DateTime", "");
								}
								// A ".DateTime" suffix is removed so the DataColumn is found under
								// the plain field name.
								DataColumn wDataCol = wDr.Table.Columns[wColNameForChanged];
								wDr.EndEdit();
								// skip columns that have not changed and have no custom validation
								if (wDr.RowState == DataRowState.Modified && (wDataCol == null || (wDr[wDataCol, DataRowVersion.Original] == wDr[wDataCol, DataRowVersion.Current] && ValidationHelper != null && ValidationHelper.DoesColumnHaveCustomValidation(wColName) == false)) && (wDataCol == null || !wDataCol.ColumnName.StartsWith("collect") || !wDataCol.ColumnName.EndsWith("flag"))) {
									continue;
								}
							}
							string wFrameworkError = "";
							if (wDr is IDataErrorInfo) {
								// The error text comes from the row's IDataErrorInfo indexer for
								// the field name, so the grid shows exactly what the data layer
								// reports.
								wFrameworkError = ((IDataErrorInfo)wDr)[wColName];
							}
							// Command columns have no data error, so an error already set on such
							// a cell is kept.
							if (string.IsNullOrEmpty(wFrameworkError) && !string.IsNullOrEmpty(wRow.Cells[wCol.Name].ErrorText) && wCol is GridViewCommandColumn) {
								wFrameworkError = wRow.Cells[wCol.Name].ErrorText;
							}

							// The last failing column's text becomes the row's ErrorText.
							if (wFrameworkError != null && wFrameworkError.Trim().Length > 0) {
								wRow.Cells[wCol.Index].ErrorText = wFrameworkError;
								blnErrorIdentified = true;
								wRow.ErrorText = wFrameworkError;
								wHasRowError = blnErrorIdentified;
							}
							else {
								// Clearing a stale cell error also sets wHasRowError. The row is
								// then registered again, and RegisterErrorWithStatusBar removes it
								// from the drop-down.
								if (wRow.Cells[wCol.Index].ErrorText.Length > 0) {
									wRow.Cells[wCol.Index].ErrorText = "";
									wHasRowError = true;
								}
							}
						}
					}
				}
				// A row error left from an earlier pass is cleared when no column failed this
				// time.
				if (blnErrorIdentified == false && string.IsNullOrEmpty(wRow.ErrorText) == false) {
					wRow.ErrorText = "";
					wHasRowError = true;
				}
			}

			if (wHasRowError) {
				//register the faults
				RegisterErrorWithStatusBar(aGrid, wRow);
			}

			// Valid means the row ends without ErrorText. Rows that do not implement
			// IDataErrorInfo keep whatever ErrorText they already had.
			return string.IsNullOrEmpty(wRow.ErrorText);
		}
		/// <summary>
		/// Register an error for submission by the user
		/// </summary>
		/// <param name="aGrid"></param>
		/// <param name="aGrdRow"></param>
		public static void RegisterErrorWithStatusBar(RGridView aGrid, GridViewRowInfo aGrdRow) {
			// Does nothing when the grid has no content base control. It throws when that
			// control's error provider has no drop-down.
			Control wCtrl = CtrHelper.GetContentBase(aGrid);
			if (wCtrl != null) {
				ToolStripErrorDropDown wToolStripDropDown = CtrHelper.GetErrorProvider(wCtrl).ErrorDropDown;
					if (wToolStripDropDown == null) {
					throw new ArgumentException("ErrorDropDown is null");
				}

				// UserDeletedRow is hooked here, on the first registered error, so deleted rows
				// drop their entries. Removing before adding keeps a single subscription.
				aGrid.UserDeletedRow -= new GridViewRowEventHandler(aGrid_UserDeletedRow);
				aGrid.UserDeletedRow += new GridViewRowEventHandler(aGrid_UserDeletedRow);

				if (aGrdRow.ErrorText.Trim().Length > 0) {
					// Warning texts are shown once per grid and per text in a message box and are
					// never added to the drop-down. A warning already shown falls through without
					// any further action.
					if (CommonLib.Validation.CustomValidationHelper.IsWarning(aGrdRow.ErrorText)) {
						// only pop up for new warnings
						if (!WarningHelper.HasWarningBeenAdded(aGrid, aGrdRow.ErrorText)) {
							RadMessageBoxHelper.ShowMessageBox("Please note:\n" + aGrdRow.ErrorText, Application.ProductName, MessageBoxButtons.OK, RadMessageIcon.Exclamation, null);
							WarningHelper.Add(aGrid, aGrdRow.ErrorText);
							return;
						}
					} else {
						// If the row is not already in the list then add it
							if (wToolStripDropDown.Items.Any(x => (object)x.Tag == (object)aGrdRow) == false) {
								// Runs only when no drop-down item has this row object as its Tag.
								wToolStripDropDown.AddErrorRow(aGrid, aGrdRow);
							}
					}
				}
				else {
					// A row without error text is removed from the drop-down.
					wToolStripDropDown.RemoveErrorRow(aGrid, aGrdRow);
				}
			}
		}
		/// <summary>
		/// removes the errors of deleted rows
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void aGrid_UserDeletedRow(object sender, GridViewRowEventArgs e) {
			// The sender is the grid navigator, and the grid is reached through its
			// GridViewElement.
			RGridView grid = (RGridView)((GridVisualElement)((BaseGridNavigator)sender).GridViewElement).GridControl;
			Control wCtrl = CtrHelper.GetContentBase(grid);
			if (wCtrl != null) {
				ToolStripErrorDropDown wDD = CtrHelper.GetErrorProvider(wCtrl).ErrorDropDown;
				if (wDD == null) {
					throw new ArgumentException("ErrorDropDown is null");
				}
				foreach (var gridRow in e.Rows) {
					wDD.RemoveErrorRow(grid, gridRow);
				}
			}
		}

		/// <summary>
		/// set the style of this if it has any errors
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public static void radGridView1_CellFormatting(object sender, CellFormattingEventArgs e) {
			// Cells with an error get a four-sided solid border in a fixed error colour, raised in
			// Z order so it draws above neighbouring cells.
			if (e.CellElement != null && e.CellElement.RowInfo != null && e.CellElement.ColumnIndex > -1) {
				if (e.CellElement.RowInfo.Cells[e.CellElement.ColumnIndex].ErrorText != null && e.CellElement.RowInfo.Cells[e.CellElement.ColumnIndex].ErrorText.Length > 0) {
					e.CellElement.BorderGradientStyle = GradientStyles.Solid;
					e.CellElement.BorderColor = Color.FromArgb(0xfe, 0x1f, 0x20);
					e.CellElement.ZIndex = 100;
					e.CellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
					e.CellElement.BorderLeftShadowColor = Color.FromArgb(0xfe, 0x1f, 0x20);
					e.CellElement.BorderRightShadowColor = Color.FromArgb(0xfe, 0x1f, 0x20);
					e.CellElement.BorderTopShadowColor = Color.FromArgb(0xfe, 0x1f, 0x20);
					e.CellElement.BorderBottomShadowColor = Color.FromArgb(0xfe, 0x1f, 0x20);
				}
				else {
					// Cell elements are reused for other rows while scrolling. A cell still
					// carrying the error colour has every property set above reset, so the styling
					// does not leak onto a valid row.
					if (e.CellElement.BorderColor == Color.FromArgb(0xfe, 0x1f, 0x20)) {
						//  Now we need to return the border back to defaults
						e.CellElement.ResetValue(LightVisualElement.DrawFillProperty);
						e.CellElement.ResetValue(LightVisualElement.GradientStyleProperty);
						e.CellElement.ResetValue(LightVisualElement.GradientPercentageProperty);
						e.CellElement.ResetValue(LightVisualElement.GradientPercentage2Property);
						e.CellElement.ResetValue(LightVisualElement.NumberOfColorsProperty);
						e.CellElement.ResetValue(LightVisualElement.BackColor2Property);
						e.CellElement.ResetValue(LightVisualElement.BackColor3Property);
						e.CellElement.ResetValue(LightVisualElement.BackColor4Property);
						e.CellElement.ResetValue(LightVisualElement.BorderGradientStyleProperty);
						e.CellElement.ResetValue(LightVisualElement.BorderColorProperty);
						e.CellElement.ResetValue(RadElement.ZIndexProperty);
						e.CellElement.ResetValue(LightVisualElement.BorderBoxStyleProperty);
						e.CellElement.ResetValue(LightVisualElement.BorderLeftShadowColorProperty);
						e.CellElement.ResetValue(LightVisualElement.BorderRightShadowColorProperty);
						e.CellElement.ResetValue(LightVisualElement.BorderTopShadowColorProperty);
						e.CellElement.ResetValue(LightVisualElement.BorderBottomShadowColorProperty);
					}
				}
			}
		}

		/// <summary>
		/// Handled when default values are getting set on the grid
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public static void radGridView1_DefaultValuesNeeded(object sender, GridViewRowEventArgs e) {
			// The sender is the template, and the grid is found in its Tag.
			// RegisterForStandardContextMenu and RegisterForWLStandardContextMenu store it there,
			// and without it the grid is neither suspended nor marked in
			// mRGridViewsGettingDefaults.
			GridViewTemplate wGrd = (GridViewTemplate)sender;
			if (wGrd.Tag is RGridView) {
				((RGridView)wGrd.Tag).SuspendLayout();
				((RGridView)wGrd.Tag).SuspendUpdate();
				mRGridViewsGettingDefaults[wGrd.Tag] = "Y";
			}
			try {
				// The defaults row is made on the real table but stays detached. Its values are
				// only copied into the grid cells.
				DataRow wRow = GetDefaults(e.Row, true); // getting default instead and then copying

				//go through each cell
				foreach (GridViewCellInfo radCell in e.Row.Cells) {
					string wStrCol = radCell.ColumnInfo.FieldName;
					if (radCell.ColumnInfo is GridViewDateTimeColumn && wStrCol.Contains(".DateTime")) {
						wStrCol = wStrCol.Replace(".DateTime", "");
					}

					// The mobile_flag checkbox is set to Off before the empty check, so it is Off
					// on every new row.
					if(radCell.ColumnInfo is GridViewCheckBoxColumn && wStrCol.Equals("mobile_flag")) {
						radCell.Value = ToggleState.Off;
                    }

					//if this cell is already set, ignore it
					if ((radCell.Value == null) || (radCell.Value.ToString().Trim() == "")) {
						if (wRow.Table.Columns.Contains(wStrCol)) {
							// A DateTimeOffset default stays as it is only in a text box column
							// whose data type is DateTimeOffset. Any other column receives its
							// DateTime part.
							if (wRow[wStrCol] is DateTimeOffset) {
								if (radCell.ColumnInfo is GridViewTextBoxColumn && radCell.ViewTemplate.Columns[radCell.ColumnInfo.FieldName].DataType == typeof(DateTimeOffset)) {
									radCell.Value = wRow[wStrCol];
								}
								else {
									radCell.Value = ((DateTimeOffset)wRow[wStrCol]).DateTime;
								}
							}
							else {
								// Blank defaults are not applied to a null cell. DBNull, "" and
								// "?" count as blank. A whitespace-only cell still takes the
								// default, even a blank one.
								if (wRow[wStrCol].Equals(radCell.Value) == false) {
									if (
										wRow[wStrCol] != DBNull.Value && !"".Equals(wRow[wStrCol]) && !"?".Equals(wRow[wStrCol])
										|| radCell.Value != null
										) {
										radCell.Value = wRow[wStrCol];
										// When the defaulted cell is the single primary key
										// column, an edit on it is queued with BeginInvoke, so it
										// starts after this event finishes. The 500 ms check
										// limits this to one editor per burst.
										if ((DateTime.Now.Subtract(wLastSetFocus).TotalMilliseconds > 500)
											&& wRow.Table.PrimaryKey.Length == 1 && wRow.Table.PrimaryKey[0].ColumnName.Equals(wStrCol)
											&&
											wGrd.Tag is RGridView
											&& wRow.Table.PrimaryKey.Length == 1
											&& wRow.Table.PrimaryKey[0].ColumnName.Equals(wStrCol)
											) {
											// put the primary key with a default into edit mode
                                            ((RGridView)wGrd.Tag).BeginInvoke(new Action<GridViewCellInfo>(SetFocusToPKWithDefault), radCell);
                                            wLastSetFocus = DateTime.Now;
                                        }
									}
								}
							}
						}
					}
				}
				return;
			}
			finally {
				// this is here because we called SuspendLayout()
				if (wGrd.Tag is RGridView) {
					// Always undoes the suspension and the in-progress marker, even when
					// GetDefaults throws.
					mRGridViewsGettingDefaults.Remove(wGrd.Tag);
					((RGridView)wGrd.Tag).ResumeLayout();
					((RGridView)wGrd.Tag).ResumeUpdate();
				}
			}
		}

		/// <summary>
		/// this used to set focus to the primary key that is set
		/// </summary>
		/// <param name="grdCell"></param>
		public static void SetFocusToPKWithDefault(GridViewCellInfo grdCell) {
			// Selects the cell and opens its editor.
			grdCell.IsSelected = true;
			grdCell.BeginEdit();
		}

		/// <summary>
		/// default context menu
		/// </summary>
		/// <param name="radGridView1"></param>
		public static void RegisterForStandardContextMenu(RGridView radGridView1) {
            // Adds without removing first, so each call adds another subscription. The Tag on
            // MasterTemplate is what radGridView1_DefaultValuesNeeded uses to find the grid.
            radGridView1.ContextMenuOpening += new ContextMenuOpeningEventHandler(radGridView1_ContextMenuOpening);
			radGridView1.MasterTemplate.Tag = radGridView1;
        }
        /// <summary>
        /// Worklist context menu
        /// </summary>
        /// <param name="radGridView1"></param>
        public static void RegisterForWLStandardContextMenu(RGridView radGridView1) {
            // Worklist variant of the menu. Like the standard one, it adds a subscription on each
            // call and stores the grid in MasterTemplate.Tag.
            radGridView1.ContextMenuOpening += new ContextMenuOpeningEventHandler(WLRadGridView_ContextMenuOpening);
			radGridView1.MasterTemplate.Tag = radGridView1;
        }

		/// <summary>
		/// Builds the worklist header menu. Opening is cancelled when the grid has its own
		/// ContextMenu, and the menu is changed only for header cells.
		/// </summary>
		public static void WLRadGridView_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e) {
			RGridView wGrid = (RGridView)sender;

			if (wGrid.ContextMenu != null) {
				e.Cancel = true;
				return;
			}

			// Cells other than headers, and a missing menu, leave the menu untouched.
			if (!(e.ContextMenuProvider is GridHeaderCellElement) || e.ContextMenu == null) {
				return;
			}

			//  Remove these items to add them back in the proper order
			string[] strRemItems = new string[] { Lang.SortDescending, Lang.SortAscending, Lang.GroupByThisColumn, Lang.BestFit, Lang.ClearSorting };
			// Built-in items are found by their localised text through FindItem and removed.
			foreach (string wStr in strRemItems) {
				int wI = FindItem(e.ContextMenu, wStr);
				if (wI > -1) {
					e.ContextMenu.Items.RemoveAt(wI);
				}
			}

			// Items are added only when Clear Filter is missing, so a menu that already has them
			// does not get them twice. Example of the resulting order: Flags, Clear Filter, Clear
			// All Filters, Fit Columns, the remaining items, Export to Excel, Export to CSV.
			if (FindItem(e.ContextMenu, Lang.ClearFilter) == -1) {
				RadMenuItem wMenuNewFilter = new RadMenuItem(Lang.ClearFilter);
				wMenuNewFilter.Tag = wGrid;
				e.ContextMenu.Items.Insert(0, wMenuNewFilter);

				RadMenuItem wMenuNewClearAllFilter = new RadMenuItem(Lang.ClearAllFilters);
				wMenuNewClearAllFilter.Tag = wGrid;
				e.ContextMenu.Items.Insert(1, wMenuNewClearAllFilter);

				wMenuNewFilter.Click += new EventHandler(ClearFilter_Click);
				wMenuNewClearAllFilter.Click += new EventHandler(ClearAllFilters_Click);

				var wMenuExportToExcel = new RadMenuItem(Lang.ExportToExcel);
				wMenuExportToExcel.Tag = wGrid;
				e.ContextMenu.Items.Add(wMenuExportToExcel);
				var wMenuExportToCSV = new RadMenuItem(Lang.ExportToCSV);
				wMenuExportToCSV.Tag = wGrid;
				e.ContextMenu.Items.Add(wMenuExportToCSV);

				RadMenuItem wMenuNewFitColumns = new RadMenuItem(Lang.FitColumns);
				wMenuNewFitColumns.Tag = wGrid;
				e.ContextMenu.Items.Insert(2, wMenuNewFitColumns);
				wMenuNewFitColumns.Click += new EventHandler(wBestFitColumns_Click);

				wMenuExportToExcel.Click += new EventHandler(wExport_Click);
				// The Excel item runs the ExcelML export, and the CSV item runs wExportPdf_Click,
				// which writes a CSV file.
				wMenuExportToCSV.Click += new EventHandler(wExportPdf_Click);

				var wMenuExportToFlag = new RadMenuItem(Lang.Flags);
				wMenuExportToFlag.Tag = wGrid;
				// Flags is inserted at index 0 last, which pushes the items inserted earlier down
				// by one.
				e.ContextMenu.Items.Insert(0, wMenuExportToFlag);
				wMenuExportToFlag.DropDownOpening += wFlagsMenu_DropDownOpening;
				FlagValue wFlgVal = new FlagValue();

				// One check item per integer key of FlagValue.mIndexByName. Its text is the
				// localised display name.
				foreach (object wObj in wFlgVal.mIndexByName.Keys) {
					if (wObj is int) {
						string wStrFlgName = wFlgVal.mIndexByName[wObj].ToString();
                        wStrFlgName = FlagValue.GetLocalizedDisplayName(wStrFlgName);
						var wMens = new RadMenuItem(wStrFlgName);
						wMens.Tag = wGrid;
						wMenuExportToFlag.Items.Add(wMens);
						wMens.Click += new EventHandler(wFlag_Click);
					}
				}
			}

			// Indexes are looked up again by text, because the items moved during the inserts.
			int wInt = FindItem(e.ContextMenu, Lang.ClearFilter);
			int wIntClearAllFilters = FindItem(e.ContextMenu, Lang.ClearAllFilters);
			int wIntExportToFlag = FindItem(e.ContextMenu, Lang.Flags);

			if (wGrid.FilterDescriptors.Count > 0) {
				((RadMenuItem)e.ContextMenu.Items[wIntClearAllFilters]).Enabled = true;
			}
			else {
				((RadMenuItem)e.ContextMenu.Items[wIntClearAllFilters]).Enabled = false;
			}


			if (e.ContextMenuProvider is GridHeaderCellElement) {
				GridViewColumn wCol = ((GridHeaderCellElement)e.ContextMenuProvider).ColumnInfo;
				string wStr = wCol.FieldName;
				// Clear Filter is enabled only when the clicked column has a filter descriptor.
				// Its Tag then becomes {grid, field name}, which ClearFilter_Click reads.
				if (wGrid.FilterDescriptors.IndexOf(wStr) > -1) {
					((RadMenuItem)e.ContextMenu.Items[wInt]).Tag = new object[] { wGrid, wStr };
					((RadMenuItem)e.ContextMenu.Items[wInt]).Enabled = true;
				}
				else {
					((RadMenuItem)e.ContextMenu.Items[wInt]).Enabled = false;
				}
			}

			// The Flags item is shown only for columns whose type name contains "GridFlag" and is
			// collapsed for all others.
			if (((GridHeaderCellElement)e.ContextMenuProvider).ColumnInfo.GetType().FullName.Contains("GridFlag")) {
				var wX = (RadMenuItem)e.ContextMenu.Items[wIntExportToFlag];
				if (wX.Visibility != ElementVisibility.Visible)
				{
					((RadMenuItem)e.ContextMenu.Items[wIntExportToFlag]).Visibility = ElementVisibility.Visible;
				}
			}
			else {
				if (((RadMenuItem)e.ContextMenu.Items[wIntExportToFlag]).Visibility != ElementVisibility.Collapsed) {
					((RadMenuItem)e.ContextMenu.Items[wIntExportToFlag]).Visibility = ElementVisibility.Collapsed;
				}
			}
		}
        /// <summary>
        /// Ticks each flag item from the Flags column's current state. The text is converted back
        /// to its unlocalised name before the lookup.
        /// </summary>
        private static void wFlagsMenu_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e) {
			RGridView wGrd = ((RadMenuItem)sender).Tag as RGridView;
			GridFlagColumn wCol = wGrd.Columns["Flags"] as GridFlagColumn;
			foreach (RadMenuItem wMnu in ((RadMenuItem)sender).Items) {
				// The grid must have a column named "Flags" of type GridFlagColumn.
				if (wCol.IsFlagEnabled(FlagValue.GetUnlocalizedDisplayName(wMnu.Text)) == true) {
					wMnu.IsChecked = true;
				}
				else {
					wMnu.IsChecked = false;
				}
			}
		}

		/// <summary>
		/// Flips the flag named by the item text, using the inverse of the item's current check
		/// state.
		/// </summary>
		private static void wFlag_Click(object sender, EventArgs e) {
			RGridView wGrd = ((RadMenuItem)sender).Tag as RGridView;
			GridFlagColumn wCol = wGrd.Columns["Flags"] as GridFlagColumn;

			wCol.SetFlagEnabled(((RadMenuItem)sender).Text, !((RadMenuItem)sender).IsChecked);

			// Only rows currently drawn are touched. Toggling a trailing space, "AB" to "AB " and
			// back, changes the value so those flag cells repaint.
			foreach (GridRowElement gridRow in wGrd.TableElement.VisualRows) {
				GridViewRowInfo wRow = gridRow.RowInfo;
				if (wRow.Cells[wCol.Index].Value != null) {
					string wValStr = wRow.Cells[wCol.Index].Value.ToString();
					// toggle a trailing space so the value changes and the flag cells are redrawn
					if (wValStr.EndsWith(" ")) {
						wRow.Cells[wCol.Index].Value = wValStr.Trim();
					}
					else {
						wRow.Cells[wCol.Index].Value = wValStr + " ";
					}
				}
			}
		}

		/// <summary>
		/// Standard header menu. It removes built-in items by their English text, including the
		/// first item with empty text, adds filter, fit and export items once, and then updates
		/// their enabled state.
		/// </summary>
		public static void radGridView1_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e) {
			if (!(e.ContextMenuProvider is GridHeaderCellElement)) {
				return;
			}


			RGridView wGrd = (RGridView)sender;

			//  Remove these items to add them back in the proper order
			string[] strRemItems = new string[] { "Hide Column", "Column Chooser", "Conditional Formatting", "Clear Sorting", "", "Sort Descending", "Sort Ascending" };
			// FindItem compares case-insensitively and returns only the first match, so each text
			// removes at most one item.
			foreach (string wStr in strRemItems) {
				int wI = FindItem(e.ContextMenu, wStr);
				if (wI > -1) {
					e.ContextMenu.Items.RemoveAt(wI);
				}
			}

			// As in the worklist menu, the Clear Filter check keeps items from being added twice.
			if (FindItem(e.ContextMenu, Lang.ClearFilter) == -1) {
				RadMenuItem wMenuNewFilter = new RadMenuItem(Lang.ClearFilter);
				wMenuNewFilter.Tag = wGrd;
				e.ContextMenu.Items.Insert(0, wMenuNewFilter);

				RadMenuItem wMenuNewClearAllFilter = new RadMenuItem(Lang.ClearAllFilters);
				wMenuNewClearAllFilter.Tag = wGrd;
				e.ContextMenu.Items.Insert(1, wMenuNewClearAllFilter);

				RadMenuItem wMenuNewFitColumns = new RadMenuItem(Lang.FitColumns);
				wMenuNewFitColumns.Tag = wGrd;
				e.ContextMenu.Items.Insert(2, wMenuNewFitColumns);

				wMenuNewFitColumns.Click += new EventHandler(wBestFitColumns_Click);

				wMenuNewFilter.Click += new EventHandler(ClearFilter_Click);
				wMenuNewClearAllFilter.Click += new EventHandler(ClearAllFilters_Click);

				// The item labelled Lang.ExportPDF runs the ExcelML export in wExport_Click. The
				// Lang.ExportCSV item below runs the CSV export in wExportPdf_Click.
				var wMenuExportToCSV = new RadMenuItem(Lang.ExportPDF);
				wMenuExportToCSV.Tag = wGrd;
				e.ContextMenu.Items.Add(wMenuExportToCSV);
				wMenuExportToCSV.Click += new EventHandler(wExport_Click);

                var wMenuExportToExcel = new RadMenuItem(Lang.ExportCSV);
				wMenuExportToExcel.Tag = wGrd;
				e.ContextMenu.Items.Add(wMenuExportToExcel);
				wMenuExportToExcel.Click += new EventHandler(wExportPdf_Click);

                // Only grids whose parent control is named SimpleLookupEditorControl get the
                // filtering toggle.
                if ((wGrd.Parent != null) && ("SimpleLookupEditorControl".Equals(wGrd.Parent.Name))) {
					var wMenuHideShowFiltering = new RadMenuItem("Hide/Show Filtering");
					wMenuHideShowFiltering.Tag = wGrd;
					e.ContextMenu.Items.Add(wMenuHideShowFiltering);
					wMenuHideShowFiltering.Click += new EventHandler(wHideShowFiltering_Click);
                }
			}

			int wInt = FindItem(e.ContextMenu, Lang.ClearFilter);
			int wIntClearAllFilters = FindItem(e.ContextMenu, Lang.ClearAllFilters);
			if (wGrd.FilterDescriptors.Count > 0) {
				((RadMenuItem)e.ContextMenu.Items[wIntClearAllFilters]).Enabled = true;
			}
			else {
				((RadMenuItem)e.ContextMenu.Items[wIntClearAllFilters]).Enabled = false;
			}


			if (e.ContextMenuProvider is GridHeaderCellElement) {
				GridViewColumn wCol = ((GridHeaderCellElement)e.ContextMenuProvider).ColumnInfo;
				string wStr = wCol.FieldName;
				if (wGrd.FilterDescriptors.IndexOf(wStr) > -1) {
					((RadMenuItem)e.ContextMenu.Items[wInt]).Tag = new object[] { wGrd, wStr };
					((RadMenuItem)e.ContextMenu.Items[wInt]).Enabled = true;
				}
				else {
					((RadMenuItem)e.ContextMenu.Items[wInt]).Enabled = false;
				}
			}
		}

		/// <summary>
		/// Sizes every column to its content.
		/// </summary>
		static void wBestFitColumns_Click(object sender, EventArgs e) {
			RGridView wgrd = ((RadMenuItem)sender).Tag as RGridView;
			wgrd.BestFitColumns();
		}

		/// <summary>
		/// Removes every filter descriptor at once.
		/// </summary>
		public static void ClearAllFilters_Click(object sender, EventArgs e) {
			RGridView wGrd = ((RadMenuItem)sender).Tag as RGridView;
			wGrd.FilterDescriptors.Clear();
		}

		/// <summary>
		/// Shows or hides the filtering row. Adding new rows follows the same state in the master
		/// and in every child template, so both appear and disappear together.
		/// </summary>
		static void wHideShowFiltering_Click(object sender, EventArgs e) {
			RGridView wGrd = ((RadMenuItem)sender).Tag as RGridView;

			Cursor.Current = Cursors.WaitCursor;
			wGrd.UseWaitCursor = true;
			try {
				wGrd.ShowFilteringRow = !(wGrd.ShowFilteringRow);
                // A grid with a hidden filter row also loses its new-row line.
                wGrd.AllowAddNewRow = wGrd.ShowFilteringRow;
				foreach(GridViewTemplate theTemplate in wGrd.Templates) {
					theTemplate.AllowAddNewRow = wGrd.ShowFilteringRow;
                }
			}
			finally {
				Cursor.Current = Cursors.Default;
				wGrd.UseWaitCursor = false;
			}
		}

		/// <summary>
		/// CSV export. It unpins columns, blanks dates before 1900, writes the file chosen in a
		/// save dialog, opens it with the application GetExcelPath finds, and then restores the
		/// values and pins.
		/// </summary>
		private static void wExportPdf_Click(object sender, EventArgs e)
		{
			RGridView wGrd = ((RadMenuItem)sender).Tag as RGridView;
			Cursor.Current = Cursors.WaitCursor;
			wGrd.UseWaitCursor = true;
			try
			{
				Telerik.WinControls.UI.Export.ExportToCSV exporter = new ExportToCSV(wGrd);
				// Hidden rows and hidden columns are left out of the file.
				exporter.HiddenRowOption = Telerik.WinControls.UI.Export.HiddenOption.DoNotExport;
				exporter.HiddenColumnOption = Telerik.WinControls.UI.Export.HiddenOption.DoNotExport;

				SaveFileDialog dlg = new SaveFileDialog();
				dlg.AutoUpgradeEnabled = true;
				dlg.CheckPathExists = true;
				dlg.DefaultExt = "csv";
				dlg.Filter = "CSV Export(*.csv)|*.csv";
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					Cursor.Current = Cursors.WaitCursor;
					Application.DoEvents();
					List<GridViewColumn> wCols = new List<GridViewColumn>();
					Hashtable wPosColumns = new Hashtable();
					foreach (GridViewColumn ft in wGrd.Columns)
					{
						// A column counts as a date column when its default editor is
						// RadDateTimeEditor.
						object wCt = ft.GetDefaultEditorType();
						if (ft.PinPosition != PinnedColumnPosition.None)
						{
							wPosColumns.Add(ft, ft.PinPosition);
							ft.PinPosition = PinnedColumnPosition.None;
						}

						if (typeof(RadDateTimeEditor) == wCt)
						{
							wCols.Add(ft);
							wGrd.Columns[ft.Name].ExcelExportType = DisplayFormatType.CustomFormatString;
							wGrd.Columns[ft.Name].ExcelExportFormatString = "m/d/yyyy h:mm";
						}
					}
					Hashtable tempBadDates = new Hashtable();

					if (wCols.Count > 0)
					{
						foreach (GridViewDataRowInfo gridRow in wGrd.Rows)
						{
							foreach (GridViewColumn wCol in wCols)
							{
								if (gridRow.Cells[wCol.Index].Value is DateTime)
								{
									DateTime wDt = (DateTime)gridRow.Cells[wCol.Index].Value;
									// Example: a value dated 1753-01-01 is exported as an empty
									// cell and put back after the export. The column is made
									// nullable so that null can be stored in it.
									if (wDt.Year < 1900) //temp bad date
									{
										tempBadDates[gridRow.Cells[wCol.Index]] = gridRow.Cells[wCol.Index].Value;

										((DataRowView)gridRow.DataBoundItem).Row.Table.Columns[wCol.FieldName].AllowDBNull = true;
										// The original value is kept in tempBadDates, keyed by
										// cell, for the restore below.
										gridRow.Cells[wCol.Index].Value = null;
									}
								}
							}
						}
					}
					exporter.FileExtension = "csv";
					exporter.SummariesExportOption = Telerik.WinControls.UI.Export.SummariesOption.DoNotExport;
					exporter.HiddenColumnOption = Telerik.WinControls.UI.Export.HiddenOption.DoNotExport;
					exporter.RunExport(dlg.FileName);
					// The registered server command can carry quotes and switches. Example: "\"p\"
					// /x" is cut before the slash and the space in front of it, leaving "\"p\"".
					// The quote step then leaves p.
					string wPathName = GetExcelPath();
					if (wPathName.Contains("/"))
					{
						// IndexOf searches from index 1, and the length drops one more character,
						// which removes the space before the switch.
						wPathName = wPathName.Substring(0, wPathName.IndexOf("/", 1) - 1);
					}
					if (wPathName.Contains("\""))
					{
						// Takes the text between the first quote and the next quote.
						wPathName = wPathName.Substring(1, wPathName.IndexOf("\"", 1) - 1);
					}
					if (System.IO.File.Exists(wPathName))
					{
						try
						{
							// Opens the file with the found program, passing the file name in
							// quotes. If the program cannot start, the error is ignored.
							System.Diagnostics.Process.Start(wPathName, "\"" + dlg.FileName + "\"");
						}
						catch {
						}
					}
					// Values and pin positions are restored only after the export and program
					// launch have run.
					foreach (GridViewCellInfo wCell in tempBadDates.Keys)
					{
						wCell.Value = tempBadDates[wCell];
					}
					foreach (GridViewColumn wCol in wPosColumns.Keys)
					{
						wCol.PinPosition = (PinnedColumnPosition)wPosColumns[wCol];
					}
				}
				dlg.Dispose();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				wGrd.UseWaitCursor = false;
			}
		}

		/// <summary>
		/// The grid comes from the Tag of a Telerik menu item or of a Windows Forms menu item. Any
		/// other sender, or a Tag that is not an RGridView, shows an export error and returns.
		/// </summary>
		public static void wExport_Click(object sender, EventArgs e) {
			RGridView wGrd = null;
			if (sender is RadMenuItem) {
				wGrd = ((RadMenuItem)sender).Tag as RGridView;
			}
			else if (sender is ToolStripMenuItem) {
				wGrd = ((ToolStripMenuItem)sender).Tag as RGridView;
			}

			if (wGrd == null) {
				RadMessageBoxHelper.ShowMessageBox(Lang.UnableToExportToExcel, Lang.ExportError, MessageBoxButtons.OK, RadMessageIcon.Error, MessageBoxDefaultButton.Button1, null);
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			wGrd.UseWaitCursor = true;
			try {
				// ExcelML export, with the same unpinning and pre-1900 date handling as the CSV
				// export. It also adds title, filter and timestamp rows and removes HTML from cell
				// values.
				ExportToExcelML exporter = new ExportToExcelML(wGrd);
				exporter.HiddenRowOption = HiddenOption.DoNotExport;
				exporter.HiddenColumnOption = HiddenOption.DoNotExport;
				exporter.ExportVisualSettings = true;

				SaveFileDialog dlg = new SaveFileDialog();
				dlg.AutoUpgradeEnabled = true;
				dlg.CheckPathExists = true;
				dlg.DefaultExt = "xml";
				dlg.Filter = "Excel Export(*.xml)|*.xml";
				if (dlg.ShowDialog() == DialogResult.OK) {
					Cursor.Current = Cursors.WaitCursor;
					Application.DoEvents();
					List<GridViewColumn> wCols = new List<GridViewColumn>();
					Hashtable wPosColumns = new Hashtable();
					foreach (GridViewColumn ft in wGrd.Columns) {
						object wCt = ft.GetDefaultEditorType();
						if (ft.PinPosition != PinnedColumnPosition.None) {
							wPosColumns.Add(ft, ft.PinPosition);
							ft.PinPosition = PinnedColumnPosition.None;
						}

						if (typeof(RadDateTimeEditor) == wCt) {
							wCols.Add(ft);
							wGrd.Columns[ft.Name].ExcelExportType = DisplayFormatType.CustomFormatString;
							wGrd.Columns[ft.Name].ExcelExportFormatString = "m/d/yyyy h:mm";
						}
					}
					Hashtable tempBadDates = new Hashtable();

					if (wCols.Count > 0) {
						foreach (GridViewDataRowInfo gridRow in wGrd.Rows) {
							foreach (GridViewColumn wCol in wCols) {
								if (gridRow.Cells[wCol.Index].Value is DateTime) {
									DateTime wDt = (DateTime)gridRow.Cells[wCol.Index].Value;
									if (wDt.Year < 1900) //temp bad date
									{
										tempBadDates[gridRow.Cells[wCol.Index]] = gridRow.Cells[wCol.Index].Value;

										((DataRowView)gridRow.DataBoundItem).Row.Table.Columns[wCol.FieldName].AllowDBNull = true;
										gridRow.Cells[wCol.Index].Value = null;
									}
								}
							}
						}
					}
					exporter.FileExtension = "xml";
					// Handlers attach to a new exporter on each click, so they run once per
					// export.
					exporter.ExcelTableCreated += new ExcelTableCreatedEventHandler(exporter_ExcelTableCreated);
					exporter.SummariesExportOption = Telerik.WinControls.UI.Export.SummariesOption.DoNotExport;
					exporter.HiddenColumnOption = Telerik.WinControls.UI.Export.HiddenOption.DoNotExport;
					// The value in effect when RunExport runs is false, so grid visual styles are
					// not exported.
					exporter.ExportVisualSettings = false;
					exporter.ExcelCellFormatting += new ExcelCellFormattingEventHandler(exporter_ExcelCellFormatting);
					exporter.RunExport(dlg.FileName);
					string wPathName = GetExcelPath();
					if (wPathName.Contains("/")) {
						wPathName = wPathName.Substring(0, wPathName.IndexOf("/", 1) - 1);
					}
					if (wPathName.Contains("\"")) {
						wPathName = wPathName.Substring(1, wPathName.IndexOf("\"", 1) - 1);
					}
					if (System.IO.File.Exists(wPathName)) {
						try {
							System.Diagnostics.Process.Start(wPathName, "\"" + dlg.FileName + "\"");
						}
						catch {
						}
					}
					foreach (GridViewCellInfo wCell in tempBadDates.Keys) {
						wCell.Value = tempBadDates[wCell];
					}
					foreach (GridViewColumn wCol in wPosColumns.Keys) {
						wCol.PinPosition = (PinnedColumnPosition)wPosColumns[wCol];
					}
				}
				dlg.Dispose();
			}
			finally {
				Cursor.Current = Cursors.Default;
				wGrd.UseWaitCursor = false;
			}
		}
		/// <summary>
		/// Gets the path of local Excel application
		/// </summary>
		/// <returns>the path, or an empty string if Excel is not registered</returns>
		private static string GetExcelPath() {
            // Reads the CLSID registered for the Excel.Application ProgID, then the default value
            // of that CLSID's LocalServer32 key. Returns an empty string when either key or value
            // is missing. The value can include quotes and switches, which the callers strip.
            RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"Software\Classes\Excel.Application\CLSID");
            if (reg == null) {
                return "";
            }
            try {
                string s = (string)reg.GetValue("");
                // Both keys are closed in finally blocks, including on the early returns.
                RegistryKey reg1 = Registry.LocalMachine.OpenSubKey(@"Software\Classes\CLSID\" + s + @"\" + "LocalServer32");
                if (reg1 == null) {
                    return "";
                }
                try {
                    string s1 = (string)reg1.GetValue("");
                    return s1 ?? "";
                } finally {
                    reg1.Close();
                    reg1.Dispose();
                }
            } finally {
                reg.Close();
                reg.Dispose();
            }
        }
		/// <summary>
		/// Adds title, filter and date rows in bold characters and white background color format
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void exporter_ExcelTableCreated(object sender, ExcelTableCreatedEventArgs e) {
			// Adds a title row, an optional filter row and a timestamp row above the exported
			// table.
			ExportToExcelML exporter = (ExportToExcelML)sender;
			// The grid is read from a non-public instance field named radGridView on the exporter.
			// This works only while the exporter type has that field.
			System.Reflection.FieldInfo field = exporter.GetType().GetField("radGridView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.FlattenHierarchy);
			RGridView radGridView1 = (RGridView)field.GetValue(exporter);
			Control wCtr = CtrHelper.GetContentBase(radGridView1);
			// The title is whatever ToString returns on the grid's content base control.
			string wFullFormTitle = wCtr.ToString();
			String wStrFilter = "";
			// Filter expressions are joined with " & ", and each property name is replaced by the
			// column's header text. Example: "status = 'A'" with header "Status" becomes "Status =
			// 'A'".
			if (radGridView1.FilterDescriptors.Count > 0) {
				int i = 0;
				foreach (FilterDescriptor descriptor in radGridView1.FilterDescriptors) {
					if (i != 0) {
						wStrFilter += " & ";
					}
					if (radGridView1.Columns.GetColumnByFieldName(descriptor.PropertyName).Length > 0) {
						// Replace changes every occurrence of the property name inside the
						// expression, including inside values.
						wStrFilter += descriptor.Expression.Replace(descriptor.PropertyName, radGridView1.Columns.GetColumnByFieldName(descriptor.PropertyName)[0].HeaderText);
					}
					i++;
				}
			}

			// The title row is 25 high, bold and 12 point. The filter and timestamp rows below are
			// 22 high and 9 point.
			var wCustomRow = exporter.AddCustomExcelRow(e.ExcelTableElement, 25, wFullFormTitle);
			wCustomRow.FontStyle.Bold = true;
			wCustomRow.FontStyle.Size = 12;
			wCustomRow.FontStyle.Color = System.Drawing.Color.Black;
			wCustomRow.InteriorStyle.Color = System.Drawing.Color.WhiteSmoke;
			wCustomRow.InteriorStyle.Pattern = InteriorPatternType.None;
			wCustomRow.AlignmentElement.HorizontalAlignment = HorizontalAlignmentType.Left;
			wCustomRow.AlignmentElement.VerticalAlignment = VerticalAlignmentType.Center;

			if (wStrFilter.Length > 0) {
				wCustomRow = exporter.AddCustomExcelRow(e.ExcelTableElement, 22, wStrFilter);
				wCustomRow.FontStyle.Size = 9;
				wCustomRow.FontStyle.Color = System.Drawing.Color.Black;
				wCustomRow.InteriorStyle.Color = System.Drawing.Color.WhiteSmoke;
				wCustomRow.InteriorStyle.Pattern = InteriorPatternType.None;
				wCustomRow.AlignmentElement.HorizontalAlignment = HorizontalAlignmentType.Left;
				wCustomRow.AlignmentElement.VerticalAlignment = VerticalAlignmentType.Center;
			}

			// The timestamp uses the application's date format followed by its time format.
			wCustomRow = exporter.AddCustomExcelRow(e.ExcelTableElement, 22, DateTime.Now.ToString(DTHelper.GetDTFormat() + " " + DTHelper.GetTimeFormat()));
            wCustomRow.FontStyle.Size = 9;
            wCustomRow.FontStyle.Color = System.Drawing.Color.Black;
            wCustomRow.InteriorStyle.Color = System.Drawing.Color.WhiteSmoke;
            wCustomRow.InteriorStyle.Pattern = InteriorPatternType.None;
            wCustomRow.AlignmentElement.HorizontalAlignment = HorizontalAlignmentType.Left;
            wCustomRow.AlignmentElement.VerticalAlignment = VerticalAlignmentType.Top;
		}
		/// <summary>
		/// Header cells are those with GridRowIndex -1. They are made bold and underlined.
		/// </summary>
		private static void exporter_ExcelCellFormatting(object sender, ExcelCellFormattingEventArgs e)
		{
			// DateTimeOffset values are written as their DateTime part and aligned left.
			if (e.GridRowIndex == -1) {
				e.ExcelStyleElement.FontStyle.Bold = true;
				e.ExcelStyleElement.FontStyle.Underline = true;
			}
			if (e.ExcelCellElement.Data.DataItem is DateTimeOffset) {
				DateTimeOffset wDt = (DateTimeOffset)e.ExcelCellElement.Data.DataItem;
				e.ExcelCellElement.Data.DataItem = wDt.DateTime;
				e.ExcelStyleElement.AlignmentElement.HorizontalAlignment = HorizontalAlignmentType.Left;
			}
			else if (e.ExcelCellElement.Data.DataItem != null && e.ExcelCellElement.Data.DataItem.ToString().StartsWith("<html>")) {
				// HTML text is flattened, with "<br>" becoming ", ". Example:
				// "<html><b>A</b><br>B</html>" becomes "A, B".
				e.ExcelCellElement.Data.DataItem = e.ExcelCellElement.Data.DataItem.ToString().Replace("<html>", "").Replace("</html>", "").Replace("<i>", "").Replace("</i>", "").Replace("<br>", ", ").Replace("<b>", "").Replace("</b>", "");
			}
		}

		/// <summary>
		/// Expects the Tag to be the {grid, field name} array set when the menu opened. It removes
		/// that field's descriptor by its index.
		/// </summary>
		public static void ClearFilter_Click(object sender, EventArgs e) {
			RGridView wGrd = ((object[])((RadMenuItem)sender).Tag)[0] as RGridView;

			int wInt = wGrd.FilterDescriptors.IndexOf(((object[])((RadMenuItem)sender).Tag)[1].ToString());
			wGrd.FilterDescriptors.RemoveAt(wInt);
		}
		/// <summary>
		/// Finds an item in a context menu
		/// </summary>
		/// <param name="radDropDownMenu"></param>
		/// <param name="wStr"></param>
		/// <returns>index of the item if found, -1 if not found</returns>
		public static int FindItem(RadDropDownMenu radDropDownMenu, string wStr) {
			// Returns the index of the first item whose text matches case-insensitively, or -1
			// when none does.
			for (int index = 0; index < radDropDownMenu.Items.Count; index++) {
				if (radDropDownMenu.Items[index].Text.ToUpper() == wStr.ToUpper()) {
					return index;
				}
			}
			return -1;
		}
		/// <summary>
		/// This function replaces all cells in a grid with values in aKeyValuePairs for the given column
		/// </summary>
		/// <param name="aGrid"></param>
		/// <param name="aColumnName"></param>
		/// <param name="aKeyValuePairs"></param>
		/// <param name="aExtraData"></param>
		public static void ReplaceTextColumnWithComboBox(RGridView aGrid, string aColumnName, object aKeyValuePairs, object aExtraData = null) {
			// Replaces a text column with a GridViewOurDropDownColumn bound to aKeyValuePairs. The
			// items must expose Key and Value, and KeyValuePair entries do. A column that already
			// is such a drop-down is left unchanged.
			if (aGrid.Columns[aColumnName] is GridViewOurDropDownColumn) {
				// can set datasource if we have this one
				return;
			}

			string wFieldName = aGrid.Columns[aColumnName].FieldName;
			int wColIdx = aGrid.Columns.IndexOf(aColumnName);
			string wHeaderText = aGrid.Columns[aColumnName].HeaderText;
			int wWidth = aGrid.Columns[aColumnName].Width;

			// The old column is removed at once but disposed later on the UI thread. When it holds
			// the current cell, or there is neither a handle nor a form, it is not disposed here.
			var wDisposeOfMe = aGrid.Columns[aColumnName];
			aGrid.Columns.Remove(aGrid.Columns[aColumnName]);

			// dispose of the old column later through BeginInvoke
			try {
				if (!wDisposeOfMe.IsDisposing && !wDisposeOfMe.IsDisposed) {
					// Errors while scheduling the dispose are swallowed, so the replacement still
					// goes ahead.
					if (aGrid.CurrentCell == null || aGrid.CurrentCell.ColumnInfo.Name != aColumnName) {
						if (aGrid.IsHandleCreated) {
							aGrid.BeginInvoke(new EventHandler(DelayColumnDispose), wDisposeOfMe, null);
						}
						else {
							Form wFrm = aGrid.FindForm();
							if (wFrm != null) {
								wFrm.BeginInvoke(new EventHandler(DelayColumnDispose), wDisposeOfMe, null);
							}
						}
					}
				}
			} catch (Exception) { }
			// Disposing is hooked to wNewCol_Disposed. That handler clears mRadGrid and disposes
			// the BindingSource set just below.
			GridViewOurDropDownColumn wNewCol = new GridViewOurDropDownColumn();
			wNewCol.Disposing -= wNewCol_Disposed;
			wNewCol.Disposing += wNewCol_Disposed;
			wNewCol.mRadGrid = aGrid.MasterTemplate.MasterViewInfo;
			BindingSource wBinding = new BindingSource();
			// A new BindingSource is made per column, so the handler can dispose it together with
			// the column.
			wBinding.DataSource = aKeyValuePairs;

			wNewCol.ValueMember = "Key";
			wNewCol.DisplayMember = "Value";
			wNewCol.DataSource = wBinding;
			wNewCol.Name = aColumnName;
			wNewCol.HeaderText = wHeaderText;
			wNewCol.FieldName = wFieldName;

			wNewCol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			wNewCol.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
			wNewCol.Width = wWidth;
			if (aGrid.Columns[aColumnName] != null) {
				wNewCol.ReadOnly = aGrid.Columns[aColumnName].ReadOnly;
			}
			aGrid.Columns.Insert(wColIdx, wNewCol);

			// For precert_detail_code, aExtraData must be a DataSet with a c_order table holding
			// at least one row. That table's first row supplies the practice code that
			// DT_OrderRowChanged watches.
			if (wNewCol.FieldName == "precert_detail_code") {
				wNewCol.Tag = aExtraData;
				DataTable wOrderTable = ((System.Data.DataSet)aExtraData).Tables["c_order"];
				if (wOrderTable.ExtendedProperties.Contains("OrigPrecertDetailCodePracticeCode")) {
					wOrderTable.ExtendedProperties.Remove("OrigPrecertDetailCodePracticeCode");
				}
				if (wOrderTable.ExtendedProperties.Contains("GridPrecertDetailCodeNewColumn")) {
					wOrderTable.ExtendedProperties.Remove("GridPrecertDetailCodeNewColumn");
				}
				// Hashtable.Add throws on a duplicate key, so both keys are removed first.
				wOrderTable.ExtendedProperties.Add("OrigPrecertDetailCodePracticeCode", wOrderTable.Rows[0]["filler_practice_code"]);
				// A WeakReference lets the order table point at the column without keeping a
				// discarded column alive.
				wOrderTable.ExtendedProperties.Add("GridPrecertDetailCodeNewColumn", new WeakReference(wNewCol));
				wOrderTable.RowChanged -= DT_OrderRowChanged;
				wOrderTable.RowChanged += DT_OrderRowChanged;

				// Users without Full access to Clinical.UpdatePreCertDetails get a read-only
				// column.
				if (AccessManager.GetAccessLevel("Clinical.UpdatePreCertDetails") != Level.Full) {
					wNewCol.ReadOnly = true;
				}

				aGrid.CellBeginEdit -= AGrid_CellBeginEditToPreventPreCertChangeWhenStatusIsBasedOnPrecertDetails;
				aGrid.CellBeginEdit += AGrid_CellBeginEditToPreventPreCertChangeWhenStatusIsBasedOnPrecertDetails;
				aGrid.CellEditorInitialized -= AGrid_CellEditorInitialized;
				aGrid.CellEditorInitialized += AGrid_CellEditorInitialized;
			}

			aGrid.Disposed -= CleanUpComboBoxsThatNeedDisposing;
			aGrid.Disposed += CleanUpComboBoxsThatNeedDisposing;
		}

		/// <summary>
		/// For precert_detail_code it hooks ValueChanged, switches the editor to Suggest mode and
		/// keeps the suggest helper that was in place before. If the mode change created a new
		/// helper, that helper is disposed and the earlier one restored.
		/// </summary>
		private static void AGrid_CellEditorInitialized(object sender, GridViewCellEventArgs e)
		{
			if (e.Column.FieldName.Equals("precert_detail_code"))
			{
				((RadDropDownListEditor)e.ActiveEditor).ValueChanged -= RadGridHelper_ValueChanged;
				((RadDropDownListEditor)e.ActiveEditor).ValueChanged += RadGridHelper_ValueChanged;

				// The helper is captured before the mode change so it can be compared and restored
				// afterwards.
				AutoCompleteSuggestHelper wTestBefore = ((RadDropDownListEditorElement)((RadDropDownListEditor)e.ActiveEditor).EditorElement).AutoCompleteSuggest;
				((RadDropDownListEditorElement)((RadDropDownListEditor)e.ActiveEditor).EditorElement).AutoCompleteMode = AutoCompleteMode.Suggest;
				if (wTestBefore != ((RadDropDownListEditorElement)((RadDropDownListEditor)e.ActiveEditor).EditorElement).AutoCompleteSuggest) {
					AutoCompleteSuggestHelper wTemp = ((RadDropDownListEditorElement)((RadDropDownListEditor)e.ActiveEditor).EditorElement).AutoCompleteSuggest;
					wTemp.Dispose();
					((RadDropDownListEditorElement)((RadDropDownListEditor)e.ActiveEditor).EditorElement).AutoCompleteSuggest = wTestBefore;
				}
			}

			// Changes to expiration_date also trigger the precert status update in
			// RadGridHelper_ValueChanged.
			if (e.Column.FieldName.Equals("expiration_date"))
			{
				((RadDateTimeEditor)e.ActiveEditor).ValueChanged -= RadGridHelper_ValueChanged;
				((RadDateTimeEditor)e.ActiveEditor).ValueChanged += RadGridHelper_ValueChanged;
			}
		}
		/// <summary>
		/// Acts only for editors owned by a grid combo cell or a grid date cell. It unsubscribes
		/// itself, so it runs once per editor initialisation.
		/// </summary>
		private static void RadGridHelper_ValueChanged(object sender, EventArgs e)
		{
			// The drop-down case also closes the suggestion popup right away.
			if (sender is RadDropDownListEditor && ((RadDropDownListEditor)sender).OwnerElement is GridComboBoxOurCellElement && ((GridComboBoxOurCellElement)((RadDropDownListEditor)sender).OwnerElement).GridControl != null || sender is RadDateTimeEditor && ((RadDateTimeEditor)sender).OwnerElement is GridDateTimeCellElement && ((GridDateTimeCellElement)((RadDateTimeEditor)sender).OwnerElement).GridControl != null)
			{
				if (sender is RadDropDownListEditor)
				{
					((RadDropDownListEditor)sender).ValueChanged -= RadGridHelper_ValueChanged;
					((RadDropDownListEditorElement)((RadDropDownListEditor)sender).EditorElement).AutoCompleteSuggest.DropDownList.ClosePopup();
				}
				else
				{
					((RadDateTimeEditor)sender).ValueChanged -= RadGridHelper_ValueChanged;
				}

				RadGridView wGrid = null;
				if (sender is RadDropDownListEditor && ((RadDropDownListEditor)sender).OwnerElement is GridComboBoxOurCellElement)
				{
					wGrid = ((GridComboBoxOurCellElement)((RadDropDownListEditor)sender).OwnerElement).GridControl;
				}
				else
				{
					wGrid = ((GridDateTimeCellElement)((RadDateTimeEditor)sender).OwnerElement).GridControl;
				}

				// Only the precert detail and expiration date cells recompute the precert status.
				if (wGrid.CurrentCell.ColumnInfo.FieldName.Equals("precert_detail_code") || wGrid.CurrentCell.ColumnInfo.FieldName.Equals("expiration_date"))
				{
					DataRow wOrderRow = ((DataRowView)wGrid.CurrentCell.RowInfo.DataBoundItem).Row;

					// Rows with a _parent_Order column belong to a multi-study order. The matching
					// certification row is found in the data set of the study that owns it.
					if (wOrderRow.Table.Columns.Contains("_parent_Order"))
					{
						int wStudyItemCode = (int)wOrderRow["study_item_key"];
						string wBillingCode = wOrderRow["billing_code"].ToString();
						// Select()[0] requires a c_study_item row with this key. An empty result
						// throws.
						DataRow wOrderStudyItemRow = wOrderRow.Table.DataSet.Tables["c_study_item"].Select("study_item_key = " + wStudyItemCode.ToString())[0];
						int wStudyContainer = int.Parse(wOrderStudyItemRow["_parent_StudyContainer"].ToString());
						// Switches to the base study item key, which is what the certification
						// rows are keyed by.
						wStudyItemCode = int.Parse(wOrderStudyItemRow["BaseStudyItemKey"].ToString());

						// The container index comes from _parent_StudyContainer and is 1-based, as
						// GetStudyDSFromMultiStudyContainer expects.
						DataSet wAdultCertDS = GetStudyDSFromMultiStudyContainer(wGrid, wStudyContainer);
						if (wOrderRow.Table.DataSet != wAdultCertDS)
						{
							// Quotes in the billing code are doubled for the filter, so O'X
							// becomes 'O''X'.
							wOrderRow = wAdultCertDS.Tables["c_study_item_certification"].Select("billing_code = '" + wBillingCode.Replace("'", "''") + "' and study_item_key = " + wStudyItemCode.ToString())[0];
						}

						// The edit is committed for the detail code but not for the expiration
						// date.
						if (!wGrid.CurrentCell.ColumnInfo.FieldName.Equals("expiration_date"))
						{
							wGrid.EndEdit();
						}
					}
					else if (!wGrid.CurrentCell.ColumnInfo.FieldName.Equals("expiration_date"))
					{
						wGrid.EndEdit();
					}

					bool blnDataSetIsOrder = true;
					DataTable wOrderTableSetIfCertIsDataSet = null;
					// For a certification row the c_order table is passed along, and the flag
					// tells the helper that the row is not an order row.
					if (wOrderRow is Order.c_order_item_certificationRow)
					{
						blnDataSetIsOrder = false;
						wOrderTableSetIfCertIsDataSet = wOrderRow.Table.DataSet.Tables["c_order"];
					}

					// update column row and parent row
					if (!IVTCommonHelper.SetPrecertStatusBasedOnPreCertDetails(wOrderRow, wOrderTableSetIfCertIsDataSet, blnDataSetIsOrder, DataStoreBase.GetLookupDataSet<Modality>(), DataStoreBase.GetLookupDataSet<Organization>(), DataStoreBase.GetLookupDataSet<PreCertDetails>()))
					{
						// When the status is not set from the details, a status saved in
						// PrevPreCertStatusToApplyingPrecertDetails is written back and the saved
						// copy cleared.
						if (wOrderRow.Table.Columns.Contains("PrevPreCertStatusToApplyingPrecertDetails") && wOrderRow["PrevPreCertStatusToApplyingPrecertDetails"].ToString().Length > 0)
						{ // this is here to restore the original value
							CommonLib.DataSetHelper.SetValue(wOrderRow, "pre_cert_status", wOrderRow["PrevPreCertStatusToApplyingPrecertDetails"]);
							wOrderRow["PrevPreCertStatusToApplyingPrecertDetails"] = System.DBNull.Value;
						}
					}

					if (wGrid.Columns.Contains("PrevPreCertStatusToApplyingPrecertDetails"))
					{
						wGrid.Columns["PrevPreCertStatusToApplyingPrecertDetails"].IsVisible = false;
					}
				}
			}
		}
		/// <summary>
		/// Reaches the study data set by reflection. It reads the public MultiStudyContainer
		/// property of the content base control, calls its ToArray, picks the element at
		/// wStudyContainerIndex - 1, and returns that element's "study" property cast to DataSet.
		/// </summary>
		private static DataSet GetStudyDSFromMultiStudyContainer(RadGridView wGrid, int wStudyContainerIndex)
		{
			Control wMaster = CtrHelper.GetContentBase(wGrid);

			System.Reflection.PropertyInfo wPInfo = wMaster.GetType().GetProperty("MultiStudyContainer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.FlattenHierarchy);
			object wObj = wPInfo.GetValue(wMaster, null);
			System.Reflection.MethodInfo wMI = wObj.GetType().GetMethod("ToArray");
			// The index is 1-based, so index 1 picks the first element.
			object wObjectGotInst = ((object[])wMI.Invoke(wObj, null))[wStudyContainerIndex - 1];

			return (DataSet)wObjectGotInst.GetType().GetProperty("study").GetValue(wObjectGotInst);
		}

		/// <summary>
		/// For precert_detail_code it hooks item formatting that hides auto-cert details. For
		/// pre_cert_status it cancels the edit and explains why when the row's detail code assigns
		/// a status on save.
		/// </summary>
		private static void AGrid_CellBeginEditToPreventPreCertChangeWhenStatusIsBasedOnPrecertDetails(object sender, GridViewCellCancelEventArgs e)
		{
			if (e.Column.FieldName.Equals("precert_detail_code"))
			{
				((RadDropDownListElement)((RadDropDownListEditor)e.ActiveEditor).EditorElement).VisualItemFormatting -= new VisualListItemFormattingEventHandler(RadGridHelper_VisualItemFormatting);
				((RadDropDownListElement)((RadDropDownListEditor)e.ActiveEditor).EditorElement).VisualItemFormatting += new VisualListItemFormattingEventHandler(RadGridHelper_VisualItemFormatting);
			}

			// Only rows with a non-empty precert_detail_code are checked.
			if (e.Column.FieldName.Equals("pre_cert_status") && ((DataRowView)e.Row.DataBoundItem).Row["precert_detail_code"].ToString().Length > 0)
			{
				string wPreCertDetailFromGrid = ((DataRowView)e.Row.DataBoundItem).Row["precert_detail_code"].ToString();
				PreCertDetails wPreDt = DataStoreBase.GetLookupDataSet<PreCertDetails>();
				if (wPreDt.l_precert_detail.FindByprecert_detail_code(wPreCertDetailFromGrid) != null && !(wPreDt.l_precert_detail.FindByprecert_detail_code(wPreCertDetailFromGrid).Isprecert_status_to_assign_on_saveNull()))
				{
					// The edit is cancelled before the message is shown, so the status cell never
					// enters edit mode.
					e.Cancel = true;
					string wCertString = wPreDt.l_precert_detail.FindByprecert_detail_code(wPreCertDetailFromGrid).precert_status_to_assign_on_save;
					if (OrderingHelper.PreCertStatuses.ContainsKey(wCertString))
					{
						wCertString = OrderingHelper.PreCertStatuses[wCertString].ToString();
					}
					RadMessageBoxHelper.ShowMessageBox(string.Format(Lang.ThePreCertStatusCannotBeEditedWhen, ((DataRow)wPreDt.l_precert_detail.FindByprecert_detail_code(wPreCertDetailFromGrid))["description"].ToString()), Lang.UnableToEditPreCertStatus);
				}
			}
		}

		private static void DropDownList_VisualItemFormatting1(object sender, VisualItemFormattingEventArgs args)
		{

		}


		/// <summary>
		/// Items whose lookup row has used_for_auto_cert_flag "Y" are collapsed and disabled, so
		/// they cannot be picked in this editor.
		/// </summary>
		private static void RadGridHelper_VisualItemFormatting(object sender, VisualItemFormattingEventArgs args)
		{
			//hides the pre-cert details that are only used for automatic certification
			PreCertDetails wPreCertDetails = WCFClient.DataStoreBase.GetLookupDataSet<PreCertDetails>();
			if (args.VisualItem.Data != null && args.VisualItem.Data.Value != null && wPreCertDetails.l_precert_detail.FindByprecert_detail_code(args.VisualItem.Data.Value.ToString()) != null && wPreCertDetails.l_precert_detail.FindByprecert_detail_code(args.VisualItem.Data.Value.ToString()).used_for_auto_cert_flag == "Y")
			{
				args.VisualItem.Visibility = ElementVisibility.Collapsed;
				args.VisualItem.Enabled = false;
			}
			else
			{
				// Visual items are reused for other values, so every other item is made visible
				// and enabled again.
				args.VisualItem.Visibility = ElementVisibility.Visible;
				args.VisualItem.Enabled = true;
			}
		}
		/// <summary>
		/// Runs on any change to a row of the order table. When the first row's
		/// filler_practice_code differs from the stored value, and the column is still alive, the
		/// column is rebound to the details for the new practice and the stored code updated.
		/// </summary>
		private static void DT_OrderRowChanged(object sender, DataRowChangeEventArgs e)
		{
			DataTable wDt = (DataTable)sender;
			if (wDt.ExtendedProperties.Contains("OrigPrecertDetailCodePracticeCode") && wDt.ExtendedProperties.Contains("GridPrecertDetailCodeNewColumn"))
			{
				string wPracticeCodeOrig = wDt.ExtendedProperties["OrigPrecertDetailCodePracticeCode"].ToString();
				WeakReference wWeakReference = (WeakReference)wDt.ExtendedProperties["GridPrecertDetailCodeNewColumn"];
				// Compares with Equals against the stored code's string, so a change in that first
				// row is what triggers the rebinding.
				if (wWeakReference.IsAlive && !wPracticeCodeOrig.Equals(wDt.Rows[0]["filler_practice_code"]))
				{
					GridViewOurDropDownColumn wPreCertDetailCol = (GridViewOurDropDownColumn)wWeakReference.Target;

					if (!wPreCertDetailCol.IsDisposed && !wPreCertDetailCol.IsDisposing)
					{
						BindingSource wBinding = new BindingSource();
						wBinding.DataSource = OrderingHelper.GetPrecertDetails((Order)wDt.DataSet);
						wPreCertDetailCol.DataSource = wBinding;

						if (wDt.ExtendedProperties.Contains("OrigPrecertDetailCodePracticeCode"))
						{
							// Removed before Add because Hashtable.Add throws on a key that is
							// already present.
							wDt.ExtendedProperties.Remove("OrigPrecertDetailCodePracticeCode");
						}
						wDt.ExtendedProperties.Add("OrigPrecertDetailCodePracticeCode", wDt.Rows[0]["filler_practice_code"]);
					}
				}
			}
		}

		/// <summary>
		/// Called through BeginInvoke with the column as sender. Any error from Dispose is ignored.
		/// </summary>
		private static void DelayColumnDispose(object sender, EventArgs e) {
			try {
				((GridViewDataColumn)sender).Dispose();
			}
			catch {
			}
		}

		/// <summary>
		/// Disposes every column when the grid is disposed. It unsubscribes first, so it runs once.
		/// </summary>
		private static void CleanUpComboBoxsThatNeedDisposing(object sender, EventArgs e) {
			RGridView wGrid = (RGridView)sender;
			wGrid.Disposed -= CleanUpComboBoxsThatNeedDisposing;
			foreach (GridViewDataColumn wCol in wGrid.Columns) {
				wCol.Dispose();
			}
		}
		/// <summary>
		/// cleans up any references to this object when it's disposed off
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void wNewCol_Disposed(object sender, EventArgs e) {
			// Casts DataSource to BindingSource, which is the type ReplaceTextColumnWithComboBox
			// assigns.
			GridViewOurDropDownColumn wGrd = (GridViewOurDropDownColumn)sender;
			wGrd.Disposed -= wNewCol_Disposed;
			wGrd.mRadGrid = null;
			if (wGrd.DataSource != null) {
				((BindingSource)wGrd.DataSource).Dispose();
			}
			wGrd.DataSource = null;
		}

		/// <summary>
		/// Replaces a given column in a grid with an input mask
		/// </summary>
		/// <param name="aGrid"></param>
		/// <param name="aColumnName"></param>
		/// <param name="aDefaultMask"></param>
		public static void ReplaceTextColumnWithMaskBoxColumn(RGridView aGrid, string aColumnName, string aDefaultMask) {
			// Swaps a column for a Standard-mask box column with the given mask, keeping field,
			// header, position and width. A column that already is a mask box column is left
			// alone.
			if (aGrid.Columns[aColumnName] is GridViewMaskBoxColumn) {
				// we are already set for this
				return;
			}
			string wFieldName = aGrid.Columns[aColumnName].FieldName;
			int wColIdx = aGrid.Columns.IndexOf(aColumnName);
			string wHeaderText = aGrid.Columns[aColumnName].HeaderText;
			int wWidth = aGrid.Columns[aColumnName].Width;
			aGrid.Columns.Remove(aGrid.Columns[aColumnName]);
			GridViewMaskBoxColumn wNewCol = new GridViewMaskBoxColumn();

			wNewCol.Name = aColumnName;
			wNewCol.HeaderText = wHeaderText;
			wNewCol.FieldName = wFieldName;
			wNewCol.Width = wWidth;

			wNewCol.MaskType = Telerik.WinControls.UI.MaskType.Standard;
			wNewCol.Mask = aDefaultMask;
			if (aGrid.Columns[aColumnName] != null) {
				wNewCol.ReadOnly = aGrid.Columns[aColumnName].ReadOnly;
			}
			aGrid.Columns.Insert(wColIdx, wNewCol);
		}
		/// <summary>
		/// Replaces a given column in a grid with a combo box of the values of aDataTable
		/// </summary>
		/// <param name="aGrid"></param>
		/// <param name="aColumnName"></param>
		/// <param name="aDataTable"></param>
		public static void ReplaceTextColumnWithComboBoxV2(RGridView aGrid, string aColumnName, DataTable aDataTable) {
			ReplaceTextColumnWithComboBoxV2(aGrid, aColumnName, aDataTable, false);
		}

		/// <summary>
		/// When aDataTable has active_flag, the list shows active rows plus rows whose primary key
		/// is already used in the grid. Example: used values 3 and 7 with integer key id give
		/// "active_flag = 'Y' or id in (3,7)". With a string key, A'B becomes 'A''B'.
		/// </summary>
		public static void ReplaceTextColumnWithComboBoxV2(RGridView aGrid, string aColumnName, DataTable aDataTable, bool wBoolKeyAsDescription) {
			if (aGrid.Columns[aColumnName] is GridViewOurDropDownColumn) {
				// can set datasource if we have this one
				return;
			}
			string wFieldName = aGrid.Columns[aColumnName].FieldName;
			int wColIdx = aGrid.Columns.IndexOf(aColumnName);
			string wHeaderText = aGrid.Columns[aColumnName].HeaderText;
			int wWidth = aGrid.Columns[aColumnName].Width;
			aGrid.Columns.Remove(aGrid.Columns[aColumnName]);

			LookupValuesCollection wLV = new LookupValuesCollection();
			wLV.DataSetName = aDataTable.DataSet.DataSetName;
			wLV.DataTableName = aDataTable.TableName;

			// The reason this is here is to avoid showing any candidate values which were deactivated, except if that (or those) particular candidate value(s) is already selected.
			// Therefore if the aDataTable has an "active_flag" column, then a Dataview that is filtered by active_flag = 'Y' must be the collection source. However, the records where the candidate value
			// is already used shall be included. 

			if (aDataTable.Columns.Contains("active_flag")) {
				// The used values are read from the grid's bound table under aColumnName, so that
				// column must exist in the table.
				List<string> wSelectedCandidateValues = new List<string>();

				// let us first find all the candidate values which are selected.
				DataTable wFirstDataTable = null;
				if (aGrid.DataSource is DataSet) {
					wFirstDataTable = ((DataSet)aGrid.DataSource).Tables[aGrid.DataMember];
				}
				else if (aGrid.DataSource is DataTable) {
					wFirstDataTable = (DataTable)aGrid.DataSource;
				}
				else if (aGrid.DataSource is DataView) {
					wFirstDataTable = ((DataView)aGrid.DataSource).Table;
				}
				if (wFirstDataTable != null) {
					// CurrentRows leaves deleted rows out of the used values.
					foreach (DataRow wRow in wFirstDataTable.Select("", "", DataViewRowState.CurrentRows)) {
						if (!wSelectedCandidateValues.Contains(wRow[aColumnName].ToString())) {
							wSelectedCandidateValues.Add(wRow[aColumnName].ToString());
						}
					}
				}

				// These get the PK column for the aDataTable param.
				string wPKColName = "";
				// Without a primary key, or with no used values, only active rows are listed.
				if (aDataTable.PrimaryKey.Length > 0) {
					wPKColName = aDataTable.PrimaryKey[0].ColumnName;
				}
				if (wPKColName.Length > 0 && wSelectedCandidateValues.Count > 0) {
					// takes all selected candidate values and puts them in a string...
					string wCandidateValuesString = "";

					// if primary key is an integer, then do not single quote them
					if (aDataTable.PrimaryKey[0].DataType.Equals(typeof(int))) {
						// Integer keys are listed without quotes. Every other key type is quoted
						// with its quotes doubled.
						foreach (string wStrCandidateValue in wSelectedCandidateValues) {
							if (wCandidateValuesString.Length > 0) {
								wCandidateValuesString += ",";
							}
							wCandidateValuesString += wStrCandidateValue;
						}
					}
					else { // otherwise double up any single quotes while single quoting them for the IN clause
						foreach (string wStrCandidateValue in wSelectedCandidateValues) {
							if (wCandidateValuesString.Length > 0) {
								wCandidateValuesString += ",";
							}
							wCandidateValuesString += "'" + wStrCandidateValue.Replace("'", "''") + "'";
						}
					}
					// The view keeps inactive entries that existing rows still reference, so their
					// display text can still be resolved.
					wLV.Init(null, new DataView(aDataTable, "active_flag = 'Y' or " + wPKColName + " in (" + wCandidateValuesString + ")", "", DataViewRowState.CurrentRows), null);
				}
				else {
					wLV.Init(null, new DataView(aDataTable, "active_flag = 'Y'", "", DataViewRowState.CurrentRows), null);
				}
			}
			else {
				// Tables without active_flag are listed in full.
				wLV.Init(null, aDataTable, null);
			}


			GridViewComboBoxColumn wNewCol = new GridViewComboBoxColumn();
			BindingSource wBinding = new BindingSource();
			wBinding.DataSource = wLV;
			// Values are stored as KeyAsString. The display is the key itself or ShortDesc, chosen
			// by wBoolKeyAsDescription.
			wNewCol.ValueMember = "KeyAsString";
			if (wBoolKeyAsDescription) {
				wNewCol.DisplayMember = "KeyAsString";
			}
			else {
				wNewCol.DisplayMember = "ShortDesc";
			}
			wNewCol.DataSource = wBinding;
			wNewCol.Name = aColumnName;
			wNewCol.HeaderText = wHeaderText;
			wNewCol.FieldName = wFieldName;
			wNewCol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			wNewCol.DropDownStyle = RadDropDownStyle.DropDown;

			wNewCol.Width = wWidth;
			if (aGrid.Columns[aColumnName] != null) {
				wNewCol.ReadOnly = aGrid.Columns[aColumnName].ReadOnly;
			}
			aGrid.Columns.Insert(wColIdx, wNewCol);
		}
		/// <summary>
		/// An existing combo box column is only rebound, to the shared collection for aDataTable.
		/// Any other column is replaced by a new combo box column at the same position.
		/// </summary>
		public static void ReplaceTextColumnWithComboBox(RGridView aGrid, string aColumnName, DataTable aDataTable) {
			if (aGrid.Columns[aColumnName] is GridViewComboBoxColumn) {
				// can set datasource if we have this one
				LookupValuesCollection wExistingLLV = GetLLCollectionFromDT(aDataTable);

				GridViewComboBoxColumn wColumnRef = (GridViewComboBoxColumn)aGrid.Columns[aColumnName];
				BindingSource wExistingBinding = new BindingSource();
				wExistingBinding.DataSource = wExistingLLV;
				wColumnRef.ValueMember = "KeyAsString";
				wColumnRef.DisplayMember = "ShortDesc";
				wColumnRef.DataSource = wExistingBinding;
				wColumnRef.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
				wColumnRef.DropDownStyle = RadDropDownStyle.DropDown;
				return;
			}

			string wFieldName = aGrid.Columns[aColumnName].FieldName;
			string wColName = aGrid.Columns[aColumnName].Name;
			int wColIdx = aGrid.Columns.IndexOf(aColumnName);
			string wHeaderText = aGrid.Columns[aColumnName].HeaderText;
			int wWidth = aGrid.Columns[aColumnName].Width;
			aGrid.Columns.Remove(aGrid.Columns[aColumnName]);

			// Comes from the table's cache, so every combo bound to this table shares one
			// collection.
			LookupValuesCollection wLLV = GetLLCollectionFromDT(aDataTable);

			GridViewComboBoxColumn wNewCol = new GridViewComboBoxColumn();
			BindingSource wBinding = new BindingSource();
			wBinding.DataSource = wLLV;
			wNewCol.ValueMember = "KeyAsString";
			wNewCol.DisplayMember = "ShortDesc";
			wNewCol.DataSource = wBinding;
			wNewCol.Name = wColName;
			wNewCol.HeaderText = wHeaderText;
			wNewCol.FieldName = wFieldName;
			wNewCol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			wNewCol.DropDownStyle = RadDropDownStyle.DropDown;


			wNewCol.Width = wWidth;
			if (aGrid.Columns[aColumnName] != null) {
				wNewCol.ReadOnly = aGrid.Columns[aColumnName].ReadOnly;
			}
			aGrid.Columns.Insert(wColIdx, wNewCol);
			aGrid.Disposed -= CleanUpComboBoxsThatNeedDisposing;
			aGrid.Disposed += CleanUpComboBoxsThatNeedDisposing;
		}
		/// <summary>
		/// Caches one LookupValuesCollection per table in the table's ExtendedProperties, under
		/// "wLLCollection.&lt;TableName&gt;". It is built and stored on first use.
		/// </summary>
		private static LookupValuesCollection GetLLCollectionFromDT(DataTable aDataTable) {
			LookupValuesCollection wLLV = null;

			// Example key: a table named l_x gives "wLLCollection.l_x".
			string wExtendedPropLLCollection = string.Format("{0}.{1}", "wLLCollection", aDataTable.TableName);

			if (aDataTable.ExtendedProperties.ContainsKey(wExtendedPropLLCollection)) {
				wLLV = aDataTable.ExtendedProperties[wExtendedPropLLCollection] as LookupValuesCollection;
			}
			if (wLLV == null) {
				wLLV = new LookupValuesCollection();
				wLLV.DataSetName = aDataTable.DataSet.DataSetName;
				wLLV.DataTableName = aDataTable.TableName;
				wLLV.Init(null, aDataTable, null);
				aDataTable.ExtendedProperties[wExtendedPropLLCollection] = wLLV;
			}
			return wLLV;
		}
		/// <summary>
		/// Replaces a given column with a drop down that allows new values
		/// </summary>
		public static void ReplaceTextColumnTextDD(RGridView aGrid, string aColumnName, DataTable aDataTable, LookupValuesCollection extraValues) {
			// Replaces the column with a GridViewComboBoxColumnText seeded with extraValues and
			// then the table. Typing a description that is not in the list adds a new entry
			// through DropDownEditorThatAllowsNewValues and aGrid_CellEndEdit. The old width is
			// not copied.
			if (aGrid.Columns[aColumnName] is GridViewOurDropDownColumn) {
				// can set datasource if we have this one
				return;
			}
			string wFieldName = aGrid.Columns[aColumnName].FieldName;
			int wColIdx = aGrid.Columns.IndexOf(aColumnName);
			string wHeaderText = aGrid.Columns[aColumnName].HeaderText;
			aGrid.Columns.Remove(aGrid.Columns[aColumnName]);

			// extraValues seeds the new collection before the table rows are added by Init.
			LookupValuesCollection wLV = new LookupValuesCollection(extraValues);
			wLV.DataSetName = aDataTable.DataSet.DataSetName;
			wLV.DataTableName = aDataTable.TableName;


			wLV.Init(null, aDataTable, null);

			GridViewComboBoxColumnText wNewCol = new GridViewComboBoxColumnText();
			BindingSource wBinding = new BindingSource();
			wBinding.DataSource = wLV;
			wNewCol.ValueMember = "KeyAsString";
			wNewCol.DisplayMember = "ShortDesc";
			wNewCol.DataSource = wBinding;
			wNewCol.Name = aColumnName;
			wNewCol.HeaderText = wHeaderText;
			wNewCol.FieldName = wFieldName;
			wNewCol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			wNewCol.DropDownStyle = RadDropDownStyle.DropDown;

			if (aGrid.Columns[aColumnName] != null) {
				wNewCol.ReadOnly = aGrid.Columns[aColumnName].ReadOnly;
			}
			// CellEndEdit copies the new entry's key into the cell. EditorRequired supplies the
			// editor that creates that entry.
			aGrid.CellEndEdit -= aGrid_CellEndEdit;
			aGrid.CellEndEdit += aGrid_CellEndEdit;
			aGrid.EditorRequired -= aGrid_EditorRequired;
			aGrid.EditorRequired += aGrid_EditorRequired;
			aGrid.Columns.Insert(wColIdx, wNewCol);
		}
		/// <summary>
		/// Replaces a given column with a drop down of the given values that allows new values
		/// </summary>
		public static void ReplaceTextColumnTextDD(RGridView aGrid, string aColumnName, LookupValuesCollection extraValues) {
			// Variant without a table. It uses Suggest mode and hooks only CellEndEdit, so new
			// entries are created only if aGrid_EditorRequired has been hooked on this grid by the
			// other overload.
			if (aGrid.Columns[aColumnName] is GridViewOurDropDownColumn) {
				// can set datasource if we have this one
				return;
			}
			string wFieldName = aGrid.Columns[aColumnName].FieldName;
			int wColIdx = aGrid.Columns.IndexOf(aColumnName);
			string wHeaderText = aGrid.Columns[aColumnName].HeaderText;
			aGrid.Columns.Remove(aGrid.Columns[aColumnName]);

			// The collection holds only extraValues.
			LookupValuesCollection wLV = new LookupValuesCollection(extraValues);


			GridViewComboBoxColumnText wNewCol = new GridViewComboBoxColumnText();
			BindingSource wBinding = new BindingSource();
			wBinding.DataSource = wLV;
			wNewCol.ValueMember = "KeyAsString";
			wNewCol.DisplayMember = "ShortDesc";
			wNewCol.DataSource = wBinding;
			wNewCol.Name = aColumnName;
			wNewCol.HeaderText = wHeaderText;
			wNewCol.FieldName = wFieldName;
			wNewCol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			wNewCol.DropDownStyle = RadDropDownStyle.DropDown;

			if (aGrid.Columns[aColumnName] != null) {
				wNewCol.ReadOnly = aGrid.Columns[aColumnName].ReadOnly;
			}
			aGrid.CellEndEdit -= aGrid_CellEndEdit;
			aGrid.CellEndEdit += aGrid_CellEndEdit;
			aGrid.Columns.Insert(wColIdx, wNewCol);
		}


		/// <summary>
		/// Replaces the drop-down editor only while the current column is a
		/// GridViewComboBoxColumnText.
		/// </summary>
		static void aGrid_EditorRequired(object sender, EditorRequiredEventArgs e) {
			if (!(((GridViewEditManager)sender).GridViewElement.GridControl.CurrentColumn is GridViewComboBoxColumnText)) {
				return;
			}
			if (e.EditorType == typeof(RadDropDownListEditor)) {
				e.Editor = new DropDownEditorThatAllowsNewValues();
			}
		}
		/// <summary>
		/// Marker type that routes a column to the editor that allows new values.
		/// </summary>
		public class GridViewComboBoxColumnText : GridViewComboBoxColumn { }
		/// <summary>
		/// Drop-down editor that turns typed text not found in the list into a new lookup entry.
		/// </summary>
		public class DropDownEditorThatAllowsNewValues : RadDropDownListEditor {
			/// <summary>
			/// Empty text and known descriptions end the edit normally. Other text adds a
			/// LookupEntry to the column's collection and puts its key in the cell element's Tag,
			/// where aGrid_CellEndEdit picks it up.
			/// </summary>
			public override bool EndEdit() {
				GridComboBoxCellElement wEditor = this.OwnerElement as GridComboBoxCellElement;
				RGridView wGrid = ((GridVisualElement)wEditor).GridControl as RGridView;

				object wBind = ((BindingSource)((GridViewComboBoxColumn)((GridComboBoxCellElement)wEditor).ColumnInfo).DataSource).DataSource;

				LookupValuesCollection wLv = (LookupValuesCollection)wBind;
				string wStrNewValue = this.EditorElement.Text;

				// Empty text ends the edit normally without adding anything.
				if (string.IsNullOrEmpty(wStrNewValue)) {
					return base.EndEdit();
				}

				// A description that already exists in the list ends the edit normally.
				LookupEntry wLE = wLv.FindByDesc(wStrNewValue);
				if (wLE != null) {
					return base.EndEdit();
				}

				LookupEntry wNewLE = new LookupEntry(wStrNewValue);

				// Keys count down from -1 as the list grows. Example: a list of 4 entries gives
				// the new entry the key -5.
				wNewLE.Key = (wLv.Count + 1) * -1;
				wLv.Add(wNewLE);
				// The cell element's Tag carries the key to aGrid_CellEndEdit, which runs after
				// the base EndEdit.
				wEditor.Tag = wNewLE.Key;

				return base.EndEdit();
			}
		}

		/// <summary>
		/// Writes the new entry's key into the cell, then clears the Tag so later edits do not
		/// reuse it.
		/// </summary>
		private static void aGrid_CellEndEdit(object sender, GridViewCellEventArgs e) {
			RGridView wGrd = ((GridVisualElement)((GridViewEditManager)sender).GridViewElement).GridControl as RGridView;
			if (!(wGrd.CurrentColumn is GridViewComboBoxColumnText)) {
				return;
			}
			// The Tag is set only when DropDownEditorThatAllowsNewValues added an entry during
			// this edit.
			if (wGrd.CurrentCell.Tag != null) {
				wGrd.CurrentCell.Value = wGrd.CurrentCell.Tag;
				wGrd.CurrentCell.Tag = null;
			}
		}

		/// <summary>
		/// Puts a drop down column with a description of the original column name
		/// </summary>
		/// <param name="aGrid"></param>
		/// <param name="aColumnName"></param>
		/// <param name="aDataTable"></param>
		public static void SupplementTextColumnWithComboBox(RGridView aGrid, string aColumnName, DataTable aDataTable) {
			// Keeps the original column and inserts a second combo column right after it, bound to
			// the same field. It shows the lookup's short description.
			if (aGrid.Columns[aColumnName] is GridViewOurDropDownColumn) {
				// can set datasource if we have this one
				return;
			}
			string wFieldName = aGrid.Columns[aColumnName].FieldName;
			int wColIdx = aGrid.Columns.IndexOf(aColumnName);
			string wHeaderText = aGrid.Columns[aColumnName].HeaderText;

			LookupValuesCollection wLV = new LookupValuesCollection();
			wLV.DataSetName = aDataTable.DataSet.DataSetName;
			wLV.DataTableName = aDataTable.TableName;
			wLV.Init(null, aDataTable, null);

			GridViewComboBoxColumn wNewCol = new GridViewComboBoxColumn();
			BindingSource wBinding = new BindingSource();
			wBinding.DataSource = wLV;
			wNewCol.ValueMember = "KeyAsString";
			wNewCol.DisplayMember = "ShortDesc";
			wNewCol.DataSource = wBinding;
			// The names gain a "_description" suffix so the added column does not clash with the
			// original.
			wNewCol.Name = aColumnName + "_description";
			wNewCol.HeaderText = wHeaderText + "_description";
			wNewCol.FieldName = wFieldName;
			wNewCol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			wNewCol.DropDownStyle = RadDropDownStyle.DropDown;
			if (aGrid.Columns[aColumnName] != null) {
				wNewCol.ReadOnly = aGrid.Columns[aColumnName].ReadOnly;
			}
			aGrid.Columns.Insert(wColIdx + 1, wNewCol);
		}

		/// <summary>
		/// called from various places to replace text like exam_received with Exam Received
		/// </summary>
		/// <param name="aGridView"></param>
		public static void UpdateHeaderText(RGridView aGridView) {
			// Passing null selects the built-in header map from getColumnHeaderDictionary.
			UpdateHeaderText(aGridView, null);
		}
		/// <summary>
		/// Field-name-to-header map that callers can pass as aDictionaryOfColumnHeaderNames.
		/// </summary>
		public static readonly Dictionary<string, string> LookupEditorDictionaryGeneric = new Dictionary<string, string>() {
		{ "active_flag", "Active" },
		{ "ae_title", "AE Title" },
		{ "digital_flag", "Digital" },
		{ "cpt_modifier1_code", "Code Modifier 1" },
		{ "cpt_modifier2_code", "Code Modifier 2" },
		{ "cpt_modifier3_code", "Code Modifier 3" }};

		public static void UpdateHeaderText(RGridView aGridWorklist, Dictionary<string, string> aDictionaryOfColumnHeaderNames) {
			UpdateHeaderText(aGridWorklist, aDictionaryOfColumnHeaderNames, true);
		}

		/// <summary>
		/// Remembers, per grid, which warning texts have already been shown in a message box. The
		/// table is synchronised and keyed by grid.
		/// </summary>
		private class WarningHelper {
			private static Hashtable mWarningCache = Hashtable.Synchronized(new Hashtable());
			/// <summary>
			/// The first warning for a grid creates its set and hooks Disposed, so the entry leaves
			/// the cache when the grid goes away.
			/// </summary>
			public static void Add(RGridView aGrid, string aWarning) {
				HashSet<string> wHashSet = null;
				if (mWarningCache[aGrid] == null) {
					wHashSet = new HashSet<string>();
					mWarningCache[aGrid] = wHashSet;
					// The lambda holds aGrid and removes exactly that grid's entry.
					aGrid.Disposed += (s, e) => {
						mWarningCache.Remove(aGrid);
					};
				} else {
					wHashSet = (HashSet<string>)mWarningCache[aGrid];
				}
				wHashSet.Add(aWarning);
			}

			/// <summary>
			/// False for grids that have no entry yet.
			/// </summary>
			public static bool HasWarningBeenAdded(RGridView aGrid, string aWarning) {
				return mWarningCache.Contains(aGrid) && ((HashSet<string>)mWarningCache[aGrid]).Contains(aWarning);
			}
		}

		/// <summary>
		/// replaces underscores in the column headers, title cases them and applies the given header names
		/// </summary>
		/// <param name="aGridWorklist"></param>
		/// <param name="aDictionaryOfColumnHeaderNames"></param>
		/// <param name="blnSpecialProcessingOnActiveFlag"></param>
		public static void UpdateHeaderText(RGridView aGridWorklist, Dictionary<string, string> aDictionaryOfColumnHeaderNames, bool blnSpecialProcessingOnActiveFlag) {
			// When blnSpecialProcessingOnActiveFlag is set, active_flag is moved to the last
			// position and capped at 50 pixels wide. Every header is then title-cased, and a
			// dictionary finally overrides headers by column name.
			if (aGridWorklist.Columns.Count > 0) {
				if (aGridWorklist.Columns["active_flag"] != null & blnSpecialProcessingOnActiveFlag) {
					// move active to the end and keep it at 50 wide
					RadGridHelper.SetColumnIndex(aGridWorklist, aGridWorklist.Columns["active_flag"], aGridWorklist.Columns.Count - 1);
					aGridWorklist.Columns["active_flag"].MaxWidth = 50;
				}

				foreach (GridViewDataColumn wGridColumn in aGridWorklist.Columns) {
					if (wGridColumn.HeaderText != null) {
						string wReplace = wGridColumn.HeaderText;
						wGridColumn.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft; // MiddleLeft so the column headers fit.
						// Example: "exam_received" becomes "exam received" and then "Exam
						// Received".
						if (wGridColumn.HeaderText.Contains('_')) {
							wReplace = wGridColumn.HeaderText.Replace("_", " ");
						}
						wGridColumn.HeaderText = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(wReplace);

						// Acronym fixes run after title-casing. "Mri Date" becomes "MRI Date", but
						// the checks for Auc and Mri need a following space, so a trailing "Mri"
						// stays as it is.
						if (wGridColumn.HeaderText.Contains("Auc ")) {
							wGridColumn.HeaderText = wGridColumn.HeaderText.Replace("Auc ", "AUC ");
						}
						if (wGridColumn.HeaderText.Contains("Mri ")) {
							wGridColumn.HeaderText = wGridColumn.HeaderText.Replace("Mri ", "MRI ");
						}
						if (wGridColumn.HeaderText.Contains("Gfe")) {
							wGridColumn.HeaderText = wGridColumn.HeaderText.Replace("Gfe", "GFE");
						}
					}
				}


				// if we want the standard replacement, pass null for aDictionaryOfColumnHeaderNames
				if (aDictionaryOfColumnHeaderNames != null) {
					// Keys are column names. Values replace the header exactly, with no
					// title-casing.
					foreach (KeyValuePair<string, string> wHeaderNameReplacement in aDictionaryOfColumnHeaderNames) {
						GridViewDataColumn wGridColumn = aGridWorklist.Columns[wHeaderNameReplacement.Key.ToString()];
						if (wGridColumn != null) {
							wGridColumn.HeaderText = wHeaderNameReplacement.Value.ToString();
						}
					}
				}
				else {
					// The built-in map is keyed by names such as "Policy #", and only columns that
					// have those names are renamed.
					foreach (KeyValuePair<string, string> wHeaderNameReplacement in getColumnHeaderDictionary()) {
						GridViewDataColumn wGridColumn = aGridWorklist.Columns[wHeaderNameReplacement.Key.ToString()];
						if (wGridColumn != null) {
							wGridColumn.HeaderText = wHeaderNameReplacement.Value.ToString();
						}
					}
				}
			}
		}
		/// <summary>
		/// Builds a new dictionary on each call. Its values come from Lang, so they follow the
		/// current UI language.
		/// </summary>
		private static Dictionary<string, string> getColumnHeaderDictionary() {
			Dictionary<string, string> wColHeaderDictionary = new Dictionary<string, string>();
			wColHeaderDictionary.Add("Note", Lang.Note1);
			wColHeaderDictionary.Add("Carrier Code", Lang.CarrierCode1);
			wColHeaderDictionary.Add("Carrier Name", Lang.CarrierName);
			wColHeaderDictionary.Add("Policy #", Lang.Policy);
			wColHeaderDictionary.Add("Group Name", Lang.GroupName);
			wColHeaderDictionary.Add("Phone", Lang.Phone);
			wColHeaderDictionary.Add("Eligibility", Lang.Eligibility);
			wColHeaderDictionary.Add("Billable Item", Lang.BillableItem);
			wColHeaderDictionary.Add("IVT Notes", Lang.IVTNotes);
			wColHeaderDictionary.Add("Expiry Date", Lang.ExpiryDate);
			wColHeaderDictionary.Add("PreCert Status", Lang.PreCertStatus1);
			wColHeaderDictionary.Add("PreCert #", Lang.PreCert);
			wColHeaderDictionary.Add("ABN", Lang.ABN);
			return wColHeaderDictionary;
		}
		public static void UpdateHeaderText(GridViewColumnCollection wColumnCollection) {
			UpdateHeaderText(wColumnCollection, null);
		}
		/// <summary>
		/// Column-collection variant. It does not change alignment and has no GFE fix, and it
		/// title-cases the dictionary values as well.
		/// </summary>
		public static void UpdateHeaderText(GridViewColumnCollection wColumnCollection, Dictionary<string, string> aDictionaryOfColumnHeaderNames) {
			if (wColumnCollection.Count > 0) {
				foreach (GridViewDataColumn wGridColumn in wColumnCollection) {
					string wReplace = wGridColumn.HeaderText;
					if (wGridColumn.HeaderText.Contains('_')) {
						wReplace = wGridColumn.HeaderText.Replace("_", " ");
					}
					// Relies on TextInfo.ToTitleCase, which leaves words written entirely in
					// capitals unchanged.
					wGridColumn.HeaderText = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(wReplace);

					if (wGridColumn.HeaderText.Contains("Auc ")) {
						wGridColumn.HeaderText = wGridColumn.HeaderText.Replace("Auc ", "AUC ");
					}
					if (wGridColumn.HeaderText.Contains("Mri ")) {
						wGridColumn.HeaderText = wGridColumn.HeaderText.Replace("Mri ", "MRI ");
					}
				}


				// only apply header names when a dictionary is given
				if (aDictionaryOfColumnHeaderNames != null) {
					foreach (KeyValuePair<string, string> wHeaderNameReplacement in aDictionaryOfColumnHeaderNames) {
						GridViewDataColumn wGridColumn = wColumnCollection[wHeaderNameReplacement.Key.ToString()];
						if (wGridColumn != null) {
							// Unlike the grid overload, the replacement header is title-cased, and
							// the acronym fixes are applied again.
							wGridColumn.HeaderText = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(wHeaderNameReplacement.Value.ToString());

							if (wGridColumn.HeaderText.Contains("Auc ")) {
								wGridColumn.HeaderText = wGridColumn.HeaderText.Replace("Auc ", "AUC ");
							}
							if (wGridColumn.HeaderText.Contains("Mri ")) {
								wGridColumn.HeaderText = wGridColumn.HeaderText.Replace("Mri ", "MRI ");
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// adds a checkbox column to the RadGrid and figures out what fields it needs
		/// </summary>
		/// <param name="aGrid"></param>
		public static void AddCheckboxColumn(RGridView aGrid, string aCheckBoxColumnName, int aMinWidth = 60, string aCheckBoxColumnHeaderText = "") {
			// Without a header checkbox, the plain GridViewCheckBoxColumn is used.
			AddCheckboxColumn(aGrid, aCheckBoxColumnName, false, aMinWidth, aCheckBoxColumnHeaderText);
		}
		/// <summary>
		/// adds a checkbox column to the RadGrid and figures out what fields it needs
		/// </summary>
		/// <param name="aGrid"></param>
		public static void AddCheckboxColumn(RGridView aGrid, string aCheckBoxColumnName, bool aEnableHeaderCheckbox, int aMinWidth = 60, string aCheckBoxColumnHeaderText = "") {
			// A null name adds nothing. The column goes in at index 0 and cannot be filtered.
			if (aCheckBoxColumnName != null) {
				GridViewCheckBoxColumn wColChk = new GridViewCheckBoxColumn();
				// The header checkbox appears only when the name is "Select", because
				// CheckBoxHeaderCell.IsCompatible accepts only that name.
				if (aEnableHeaderCheckbox) {
					wColChk = new CustomCheckBoxColumn();
				}
				if (aCheckBoxColumnHeaderText != string.Empty) {
					wColChk.HeaderText = aCheckBoxColumnHeaderText;
				}
				else {
					wColChk.HeaderText = aCheckBoxColumnName;
				}
				wColChk.Name = aCheckBoxColumnName;
				wColChk.MinWidth = aMinWidth;
				wColChk.AllowFiltering = false;

                // Inserted before all existing columns.
                aGrid.Columns.Insert(0, wColChk);

				//  make sure the grid is editable
				if (aGrid.AllowEditRow == false ||
					aGrid.ReadOnly == true) {
					// A read-only grid is made editable, but every column except the checkbox is
					// set read-only, so only the checkbox can be changed.
					aGrid.AllowEditRow = true;
					aGrid.ReadOnly = false;

					//  Set all columns to read-only except the checkbox one so
					//      that people can't edit the fields we are querying
					foreach (GridViewDataColumn wColumn in aGrid.Columns) {
						wColumn.ReadOnly = true;
					}
					aGrid.Columns[aCheckBoxColumnName].ReadOnly = false;
				}
			}
		}
		/// <summary>
		/// adds an image column to the RadGrid
		/// </summary>
		/// <param name="aGrid"></param>
		/// <param name="aImageColumnName"></param>
		public static void AddImageColumn(RGridView aGrid, string aImageColumnName, string aHeaderText = " ", int aColIndex = 0, int aMaxColWidth = 30, int aMinWidth = -1) {
			// A column that already exists is only made visible again.
			if (!aGrid.Columns.Contains(aImageColumnName)) {
				GridViewImageColumn wColImage = new GridViewImageColumn(aImageColumnName);
				wColImage.HeaderText = aHeaderText;
				wColImage.MaxWidth = aMaxColWidth;
				if (aMinWidth > -1) {
					wColImage.MinWidth = 30;
				}

				//Insert img column at index 'aColIndex'
				if ((aGrid.Columns.Count == 0 && aColIndex == 0) || (aGrid.Columns.Count > 0 && aGrid.Columns.Count > aColIndex)) {
					// Inserted only when the index is valid. In an empty grid only index 0 is
					// accepted, otherwise the index must be below the column count. With 3
					// columns, index 3 inserts nothing.
					aGrid.Columns.Insert(aColIndex, wColImage);
				}
			}
			else {
				// An existing column keeps its header, width and position.
				aGrid.Columns[aImageColumnName].IsVisible = true;
			}
		}
		/// <summary>
		/// centers the data of all columns
		/// </summary>
		/// <param name="aRadGrid"></param>
		public static void CenterColumnData(RGridView aRadGrid) {
			// Sets middle-centre alignment on every column.
			foreach (GridViewDataColumn wGrdColumn in aRadGrid.Columns) {
				wGrdColumn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			}
		}
		/// <summary>
		/// Configures a Grid view so that it has the headers specified in aHeaders
		/// If no header exists for the column, the column is set to not visible
		/// </summary>
		/// <param name="aTemplate"></param>
		/// <param name="aHeaders"></param>
		public static void ConfigureHeaders(GridViewTemplate aTemplate, System.Collections.Generic.Dictionary<string, string> aHeaders) {
			// Columns with no non-empty header in aHeaders, matched by field name, are hidden.
			// Every column is centred.
			foreach (GridViewColumn wCol in aTemplate.Columns) {
				string wStrH = null;
				wCol.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
				aHeaders.TryGetValue(wCol.FieldName, out wStrH);
				if (!string.IsNullOrEmpty(wStrH)) {
					wCol.HeaderText = wStrH;
				}
				else {
					wCol.IsVisible = false;
				}
			}
			//Get a list of the keys for the column header names
			List<string> wColumnNameStringList = aHeaders.Keys.ToList();

			// Columns are then ordered by the dictionary's key order. Keys that match no column
			// name are skipped without leaving gaps.
			int wColIdx = 0;
			for (int i = 0; i < aHeaders.Count; i++) {
				if (aTemplate.Columns.Contains(wColumnNameStringList[i])) {
					//Set the column index
					SetColumnIndex(aTemplate, wColumnNameStringList[i], wColIdx);
					wColIdx++;
				}
			}
		}
		/// <summary>
		/// Gets the rows that are checked in a given checkbox column
		/// </summary>
		/// <param name="aGrid"></param>
		/// <param name="aCheckBoxColumnName"></param>
		/// <returns></returns>
		public static List<GridViewRowInfo> GetCheckedRows(RGridView aGrid, string aCheckBoxColumnName) {
			// An empty name or a missing column returns an empty list.
			if (string.IsNullOrEmpty(aCheckBoxColumnName)) {
				return new List<GridViewRowInfo>();
			}
			else if (!aGrid.Columns.Contains(aCheckBoxColumnName)) {
				return new List<GridViewRowInfo>();
			}
			// Ending the active edit first makes a checkbox that is still being edited count with
			// its new value.
			if (aGrid.ActiveEditor != null) {
				aGrid.ActiveEditor.EndEdit();
			}
			// Convert.ToBoolean treats a null value as unchecked.
			return aGrid.Rows.Where(x => Convert.ToBoolean(x.Cells[aCheckBoxColumnName].Value)).ToList();
		}
		/// <summary>
		/// Gets the rows that are not checked in a given checkbox column
		/// </summary>
		/// <param name="aGrid"></param>
		/// <param name="aCheckBoxColumnName"></param>
		/// <returns></returns>
		public static List<GridViewRowInfo> GetUncheckedRows(RGridView aGrid, string aCheckBoxColumnName) {
			// Unlike GetCheckedRows, a missing column throws here.
			if (!aGrid.Columns.Contains(aCheckBoxColumnName)) {
				throw new ArgumentException("could not find checkbox column: " + aCheckBoxColumnName);
			}
			if (aGrid.ActiveEditor != null) {
				aGrid.ActiveEditor.EndEdit();
			}
			return aGrid.Rows.Where(x => !Convert.ToBoolean(x.Cells[aCheckBoxColumnName].Value)).ToList();
		}
		/// <summary>
		/// goes through a grid and checks if the pk has been changed by the user and validates if
		/// the grid is setup with the correct handlers
		/// </summary>
		/// <param name="aGrid"></param>
		public static void RegisterForPKRenamingValidation(RGridView aGrid) {
			// Delegates to PKRenameHelper.
			PKRenameHelper.RegisterForPKRenamingValidation(aGrid);
		}

		/// <summary>
		/// Sets UseSystemSkin to Inherit on the root element and on its direct children only.
		/// </summary>
		public static void SetSystemSkinProperty(RGridView aGrid) {
			aGrid.RootElement.ElementTree.RootElement.UseSystemSkin = Telerik.WinControls.UseSystemSkinMode.Inherit;

			// Deeper elements are not visited.
			foreach (Telerik.WinControls.RadElement item in aGrid.RootElement.ElementTree.RootElement.GetChildren(ChildrenListOptions.Normal)) {
				item.UseSystemSkin = Telerik.WinControls.UseSystemSkinMode.Inherit;
			}
		}

		/// <summary>
		/// Header cell that puts a checkbox over a checkbox column. It checks or unchecks every
		/// row, and it follows the rows' values back.
		/// </summary>
		public class CheckBoxHeaderCell : GridHeaderCellElement {
			private RadCheckBoxElement checkbox;
			private bool suspendProcessingToggleStateChanged = false;

			/// <summary>
			/// Themed as a normal header cell.
			/// </summary>
			protected override Type ThemeEffectiveType {
				get {
					return typeof(GridHeaderCellElement);
				}
			}
			public CheckBoxHeaderCell(GridViewColumn column, GridRowElement row)
				: base(column, row) {
			}
			public override void Initialize(GridViewColumn column, GridRowElement row) {
				base.Initialize(column, row);
				// Sorting is turned off, so a click on the header does not sort the column.
				column.AllowSort = false;
			}
			/// <summary>
			/// The body is empty, so the base header text is not set.
			/// </summary>
			public override void SetContent() {
			}
			protected override void DisposeManagedResources() {
				this.checkbox.ToggleStateChanged -= new StateChangedEventHandler(this.checkbox_ToggleStateChanged);
				base.DisposeManagedResources();
			}
			protected override void CreateChildElements() {
				base.CreateChildElements();
				this.checkbox = new RadCheckBoxElement();
				this.checkbox.ToggleStateChanged += new StateChangedEventHandler(this.checkbox_ToggleStateChanged);
				this.Children.Add(this.checkbox);
			}
			protected override SizeF ArrangeOverride(SizeF finalSize) {
				SizeF result = base.ArrangeOverride(finalSize);
				RectangleF clientRectangle = base.GetClientRectangle(finalSize);
				// Centres a 20 by 20 checkbox in the cell. Example: with width 60, a checkbox
				// desired width of 20 and height 30, it is placed at x 20 and y 5.
				this.checkbox.Arrange(new RectangleF((finalSize.Width - this.checkbox.DesiredSize.Width) / 2f, (clientRectangle.Height - 20f) / 2f, 20f, 20f));
				return result;
			}
			public override bool IsCompatible(GridViewColumn data, object context) {
				// Used only for a column named "Select" in the table header row.
				return data.Name == "Select" && context is GridTableHeaderRowElement && base.IsCompatible(data, context);
			}
			/// <summary>
			/// Ends any edit, writes the new state to the column in every row of the view inside
			/// one update, and then refreshes the table.
			/// </summary>
			private void checkbox_ToggleStateChanged(object sender, StateChangedEventArgs args) {
				if (!this.suspendProcessingToggleStateChanged) {
					bool isChecked = false;
					if(args.ToggleState == ToggleState.On) {
						isChecked = true;

					}

					// Ending the edit first keeps an open cell editor from overwriting the bulk
					// change.
					this.GridViewElement.EditorManager.EndEdit();
					this.TableElement.BeginUpdate();
					for (int i = 0; i < base.ViewInfo.Rows.Count; i++) {
						this.ViewInfo.Rows[i].Cells[this.ColumnIndex].Value = isChecked;
					}
					this.TableElement.EndUpdate(false);
					this.TableElement.Update(GridUINotifyAction.StateChanged);
				}
			}
			/// <summary>
			/// The suspend flag lets code set the checkbox without starting the bulk update in
			/// checkbox_ToggleStateChanged.
			/// </summary>
			public void SetCheckBoxState(ToggleState state) {
				this.suspendProcessingToggleStateChanged = true;
				this.checkbox.ToggleState = state;
				this.suspendProcessingToggleStateChanged = false;
			}
			public override void Attach(GridViewColumn data, object context) {
				base.Attach(data, context);
				// Attach and Detach keep exactly one ValueChanged subscription on the current
				// grid.
				base.GridControl.ValueChanged += new EventHandler(this.GridControl_ValueChanged);
			}
			public override void Detach() {
				// The grid can already be gone when the cell detaches, so the check avoids
				// unsubscribing from null.
				if (base.GridControl != null) {
					base.GridControl.ValueChanged -= new EventHandler(this.GridControl_ValueChanged);
				}
				base.Detach();
			}
			/// <summary>
			/// Reacts to changes in a row's checkbox editor. Unchecking a row always clears the
			/// header. Checking a row sets the header only when every other row is checked.
			/// </summary>
			private void GridControl_ValueChanged(object sender, EventArgs e) {
				RadCheckBoxEditor checkBoxEditor = sender as RadCheckBoxEditor;
				if (checkBoxEditor != null && this.GridViewElement != null) {
					this.GridViewElement.EditorManager.EndEdit();
					// The editor value is committed by EndEdit before it is read.
					if ((ToggleState)checkBoxEditor.Value == ToggleState.Off) {
						SetCheckBoxState(ToggleState.Off);
					}
					else if ((ToggleState)checkBoxEditor.Value == ToggleState.On) {
						// Rows with a null or false value keep the header unchecked. The header
						// row itself is skipped.
						bool checkedStateNeedsUpdate = false;
						foreach (GridViewRowInfo row in this.ViewInfo.Rows) {
							if (row != this.RowInfo && (row.Cells[this.ColumnIndex].Value == null || !(bool)row.Cells[this.ColumnIndex].Value)) {
								// at least one check box is not checked
								checkedStateNeedsUpdate = true;
								break;
							}
						}
						if (!checkedStateNeedsUpdate) {
							SetCheckBoxState(ToggleState.On);
						}
					}
				}
			}
		}

		/// <summary>
		/// Checkbox column whose header row uses CheckBoxHeaderCell.
		/// </summary>
		public class CustomCheckBoxColumn : GridViewCheckBoxColumn {
			public override Type GetCellType(GridViewRowInfo row) {
				// Only the table header row gets the custom cell. Every other row uses the base
				// cell type.
				if (row is GridViewTableHeaderRowInfo) {
					return typeof(CheckBoxHeaderCell);
				}
				return base.GetCellType(row);
			}
		}
	}
}
