/*
 * Binds WinForms and Telerik controls to one current DataRow and rebuilds those bindings whenever
 * the row changes. The row can come from a table, a view, a row or a CurrencyManager. BuildBinding
 * picks the bound property and the Format/Parse converters for each control type, and every bound
 * control is kept in mControlObjects so ChangeDataSource can rebind them all. Height and weight
 * boxes skip Binding objects: CustomBinding fills them from the row and writes them back on
 * TextChanged. A static list of weak references lets one helper take such a control away from
 * another. Drop-down lists get lookup collections that cbx_Enter fills on first use with a
 * DataTable filter, parent/child cascading (practice to site, person to address) and a replacement
 * autocomplete helper. Cleanup runs from the error provider's Disposed event and from each
 * control's Disposed event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UILib.Controls;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;

namespace UILib.Helpers
{
	/// <summary>
	/// Each instance holds one current row in mDataSourceRow and owns the bindings and event
	/// handlers it attached to the controls it was given.
	/// </summary>
	public class BindingHelper
	{
		/// <summary>
		/// This constructor sets no weak reference, row, error provider or read-only flag, so
		/// mDataSourceRow stays null until ChangeDataSource is called.
		/// </summary>
		public BindingHelper() { }

		/// <summary>
		/// Binds to the table's first row. An empty table first gets a new row from
		/// DataHelper.AddEmptyRow, so bindings always have a row to point at.
		/// </summary>
		public BindingHelper(System.Data.DataTable aDataSourceTable, System.Windows.Forms.ContainerControl aParentControl)
		{
			// The weak reference is this helper's identity in the static
			// mReferencesWithCustomBindings list, so that shared list does not keep the helper
			// alive.
			mThisAsAWeakReference = new WeakReference(this);
			if (aDataSourceTable.Rows.Count == 0)
			{
				mDataSourceRow = DataHelper.AddEmptyRow(aDataSourceTable);
			}
			else
			{
				mDataSourceRow = aDataSourceTable.Rows[0];
			}
			// The row's runtime type is registered with AccessorDescriptionProvider before any
			// Binding is built against it; every constructor and ChangeDataSource do the same.
			AccessorDescriptionProvider.AddType(mDataSourceRow.GetType());
			// The error provider is looked up from the parent container and may be null. When
			// present, its disposal is the trigger for the full teardown in
			// mErrorProvider_Disposed.
			mErrorProvider = UILib.Helpers.CtrHelper.GetErrorProvider(aParentControl);
			mBlnReadOnly = UILib.Helpers.CtrHelper.GetIsReadOnlyContent(aParentControl);
			if (mErrorProvider != null)
				mErrorProvider.Disposed += mErrorProvider_Disposed;

		}

		/// <summary>
		/// Teardown runs when the parent's ExtendedErrorProvider is disposed. It stops following
		/// the currency manager, drops custom height/weight bindings and unhooks each
		/// standard-bound control. It then nulls the fields, so later calls skip the control loops
		/// because they check mControlObjects for null.
		/// </summary>
		public void mErrorProvider_Disposed(System.Object sender, System.EventArgs e)
		{
			if (currencyManager != null)
				currencyManager.PositionChanged -= currencyManager_PositionChanged;
			((UILib.Components.ExtendedErrorProvider)sender).Disposed -= mErrorProvider_Disposed;

			// The keys are copied with ToList because RemoveCustomBinding deletes entries from the
			// Hashtable while the loop runs.
			foreach (System.Windows.Forms.Control ctr in mCustomBindings.Keys.Cast<System.Windows.Forms.Control>().ToList())
				RemoveCustomBinding(ctr);

			if (mControlObjects != null)
			{
				// aCtr_Disposed is reused as the unhook routine. It reads only the sender, so
				// passing null for the event args is enough.
				foreach (System.Windows.Forms.Control ctr in mControlObjects)
					aCtr_Disposed(ctr, null);
			}
			mControlObjects = null;
			mErrorProvider = null;
			mDataSourceRow = null;
			EmptyDataRow = null;


		}

		/// <summary>
		/// These are the controls bound through a standard Binding. ChangeDataSource,
		/// Table_RowChanged and cbx_Disposed walk this list, and it becomes null after teardown.
		/// </summary>
		private List<System.Windows.Forms.Control> mControlObjects = new List<System.Windows.Forms.Control>();
		/// <summary>
		/// The current data row, typed as object. ChangeDataSource casts it to DataRow, so anything
		/// assigned here must be a DataRow or null.
		/// </summary>
		public object mDataSourceRow;
		private UILib.Components.ExtendedErrorProvider mErrorProvider;
		/// <summary>
		/// BuildBinding, AddBinding, the drop-down Add overloads and the height/weight save
		/// handlers all consult this flag to lock controls or to skip writing back.
		/// </summary>
		private bool mBlnReadOnly; //remember because once datasource changes mDataSourceRow is null and you wanrt read only earlier
		private WeakReference mThisAsAWeakReference;
		/// <summary>
		/// Maps each custom-bound control to its column name, which is only ever "height" or
		/// "weight". Entries are rebuilt on every data source change and every table row change.
		/// </summary>
		public Hashtable mCustomBindings = new Hashtable();
		/// <summary>
		/// Shared by all helpers. It lists the helpers that currently own custom bindings so
		/// CustomBinding can take a control from another helper first. Dead references are pruned
		/// as CustomBinding walks the list.
		/// </summary>
		public static List<WeakReference> mReferencesWithCustomBindings = new List<WeakReference>();

		/// <summary>
		/// Same as the table constructor, but it reads through the view. The chosen first row
		/// therefore follows the view's sort and row filter.
		/// </summary>
		public BindingHelper(System.Data.DataView aDataSourceView, System.Windows.Forms.ContainerControl aParentControl)
		{
			mThisAsAWeakReference = new WeakReference(this);
			if (aDataSourceView.Count == 0)
			{
				mDataSourceRow = DataHelper.AddEmptyRow(aDataSourceView.Table);
			}
			else
			{
				mDataSourceRow = aDataSourceView[0].Row;
			}
			AccessorDescriptionProvider.AddType(mDataSourceRow.GetType());

			mErrorProvider = UILib.Helpers.CtrHelper.GetErrorProvider(aParentControl);
			mBlnReadOnly = UILib.Helpers.CtrHelper.GetIsReadOnlyContent(aParentControl);
			if (mErrorProvider != null)
				mErrorProvider.Disposed += mErrorProvider_Disposed;
		}

		/// <summary>
		/// Binds straight to the given row with no empty-row substitute, so the row must not be
		/// null.
		/// </summary>
		public BindingHelper(System.Data.DataRow aDataSource, System.Windows.Forms.ContainerControl aParentControl)
		{
			mThisAsAWeakReference = new WeakReference(this);
			mDataSourceRow = aDataSource;
			AccessorDescriptionProvider.AddType(mDataSourceRow.GetType());
			mErrorProvider = UILib.Helpers.CtrHelper.GetErrorProvider(aParentControl);
			mBlnReadOnly = UILib.Helpers.CtrHelper.GetIsReadOnlyContent(aParentControl);
			if (mErrorProvider != null)
				mErrorProvider.Disposed += mErrorProvider_Disposed;
			// Table_Disposed only unsubscribes itself. Subscribing here gives the table's Disposed
			// event a handler that this class can later remove.
			aDataSource.Table.Disposed += Table_Disposed;
		}

		private void Table_Disposed(object sender, EventArgs e)
		{
			((System.Data.DataTable)sender).Disposed -= Table_Disposed;
		}

		/// <summary>
		/// A placeholder row in a cloned DataSet. It is shown when the currency manager has no
		/// current row or the current row is deleted, and EnableControlBasedOnContext disables
		/// controls while it is the source.
		/// </summary>
		private System.Data.DataRow EmptyDataRow;

		/// <summary>
		/// Follows a CurrencyManager, swapping the bound row on each PositionChanged. The handler
		/// is called once by hand so the initial row is bound before the constructor returns.
		/// </summary>
		public BindingHelper(System.Windows.Forms.CurrencyManager currencyManager, System.Windows.Forms.ContainerControl aParentControl)
		{
			mThisAsAWeakReference = new WeakReference(this);
			this.currencyManager = currencyManager;
			currencyManager.PositionChanged += currencyManager_PositionChanged;
			mErrorProvider = UILib.Helpers.CtrHelper.GetErrorProvider(aParentControl);
			mBlnReadOnly = UILib.Helpers.CtrHelper.GetIsReadOnlyContent(aParentControl);
			currencyManager_PositionChanged(this.currencyManager, null);
			if (mErrorProvider != null)
				mErrorProvider.Disposed += mErrorProvider_Disposed;
		}

		/// <summary>
		/// cmSender.List is cast to DataView, so the manager must sit over a DataView whose table
		/// belongs to a DataSet.
		/// </summary>
		private void currencyManager_PositionChanged(System.Object sender, System.EventArgs e)
		{
			System.Windows.Forms.CurrencyManager cmSender = (System.Windows.Forms.CurrencyManager)sender;
			// The placeholder row is built once and reused for every later empty or deleted
			// position.
			if (EmptyDataRow == null)
			{
				//make sure the data row I use doesn't have any schema issues with c_rater
				System.Data.DataTable aTableOriginal = ((System.Data.DataView)(System.Object)cmSender.List).Table;
				// An instance of the same typed DataSet class is created and the original is
				// merged into it with constraints off. The placeholder row therefore has the full
				// typed schema, but it lives outside the original table, so the user's data gains
				// no extra row.
				System.Data.DataSet wCloneDS = (System.Data.DataSet)Activator.CreateInstance(aTableOriginal.DataSet.GetType());
				wCloneDS.EnforceConstraints = false;
				wCloneDS.Merge(aTableOriginal.DataSet);
				System.Data.DataTable aTableEmpty = wCloneDS.Tables[aTableOriginal.TableName];
				EmptyDataRow = DataHelper.AddEmptyRow(aTableEmpty);
				AccessorDescriptionProvider.AddType(EmptyDataRow.GetType());
			}
			// Position -1 means the manager has no current item, and a deleted row's values cannot
			// be read, so both cases bind to the placeholder.
			if (cmSender.Position == -1 || ((System.Data.DataRowView)cmSender.Current).Row.RowState == System.Data.DataRowState.Deleted)
			{
				mDataSourceRow = EmptyDataRow;
			}
			else
			{
				mDataSourceRow = ((System.Data.DataRowView)cmSender.Current).Row;
			}
			ChangeDataSource(mDataSourceRow);

		}

		/// <summary>
		/// Clears only the standard bindings, walking backwards because items are removed as it
		/// goes. Custom bindings and attached handlers stay. The row and error provider are nulled
		/// only when the list exists.
		/// </summary>
		public void ClearAllBindings()
		{
			if (mControlObjects != null)
			{
				for (int i = mControlObjects.Count - 1; i >= 0; i--)
				{
					System.Windows.Forms.Control ctr = mControlObjects[i];
					ctr.DataBindings.Clear();
					mControlObjects.Remove(ctr);
				}
				mDataSourceRow = null;
				mErrorProvider = null;
			}
		}

		/// <summary>
		/// This is the central rebind. Each standard-bound control gets a new Binding against the
		/// new source, reusing the field name stored on its current first binding. Controls that
		/// have no binding are not rebound. Custom height/weight bindings are recreated at the end.
		/// </summary>
		public void ChangeDataSource(Object aDataSource)
		{
			// Both the old and the new source are cast to DataRow, so aDataSource must be a
			// DataRow or null.
			var wOrigDataSourceRow = (System.Data.DataRow)mDataSourceRow;
			mDataSourceRow = (System.Data.DataRow)aDataSource;
			if (mErrorProvider != null)
			{
				// The error provider follows the new source so validation targets the same row the
				// controls show.
				mErrorProvider.DataSource = aDataSource;
			}

			if (mDataSourceRow != null)
			{
				AccessorDescriptionProvider.AddType(mDataSourceRow.GetType());
			}

			if (aDataSource == null && wOrigDataSourceRow != null)
			{
				System.Data.DataSet wCloneDS = (System.Data.DataSet)Activator.CreateInstance(wOrigDataSourceRow.Table.DataSet.GetType());
				wCloneDS.EnforceConstraints = false;
				DataHelper.AddEmptyRow(wCloneDS.Tables[wOrigDataSourceRow.Table.TableName]);
				aDataSource = wCloneDS.Tables[wOrigDataSourceRow.Table.TableName].Rows[0];
			}

			if (mControlObjects != null)
			{
				for (int i = mControlObjects.Count - 1; i >= 0; i--)
				{
					System.Windows.Forms.Control ctr = mControlObjects[i];

					if (ctr.DataBindings.Count > 0)
					{
						// Enabled state is set first, from the IVisible rules and the placeholder
						// check, before any value is read into the control.
						EnableControlBasedOnContext(ctr, ctr.DataBindings[0].BindingMemberInfo.BindingField);
						string wField = ctr.DataBindings[0].BindingMemberInfo.BindingField;
						// The new binding is built before Clear because the field name is read
						// from the binding that Clear removes.
						System.Windows.Forms.Binding b = BuildBinding(ctr, aDataSource, ctr.DataBindings[0].BindingMemberInfo.BindingField);
						ctr.DataBindings.Clear();
						// For a drop-down showing a real row, the row's value is first put into
						// the lookup list so SelectedValue can be matched.
						// ControlDisplayedValuesBasedOnContext then reads DataBindings[0], so it
						// runs only after the new binding is added.
						if (ctr is Telerik.WinControls.UI.RadDropDownList && mDataSourceRow != EmptyDataRow)
						{
							DropDownMakeSureEntryExists(ctr, aDataSource, wField);
							if (b != null)
							{
								ctr.DataBindings.Add(b);
							}
							ControlDisplayedValuesBasedOnContext(ctr, aDataSource, ctr.DataBindings[0].BindingMemberInfo.BindingField);
						}
						else if (b != null)
						{
							ctr.DataBindings.Add(b);
						}
						if (b != null)
						{
							// ReadValue pushes the row's value into the control at once. Removing
							// the TextChanged handler before adding it keeps a single subscription
							// across repeated rebinds.
							ctr.DataBindings[0].ReadValue();
							ctr.TextChanged -= BindingHelper_SelectedValueChanged;
							ctr.TextChanged += BindingHelper_SelectedValueChanged;
						}
					}



					// Drop-downs whose name contains "gender" in any letter case also get
					// SelectedValueChanged hooked, with one subscription.
					if (ctr is Telerik.WinControls.UI.RadDropDownList && ctr.Name.ToLower().Contains("gender"))
					{
						((Telerik.WinControls.UI.RadDropDownList)ctr).SelectedValueChanged -= BindingHelper_SelectedValueChanged;
						((Telerik.WinControls.UI.RadDropDownList)ctr).SelectedValueChanged += BindingHelper_SelectedValueChanged;
					}
				}
			}

			// After a clear, the helper adopts the blank substitute row so later enable checks and
			// custom bindings still see a row with the right columns.
			if (mDataSourceRow == null && wOrigDataSourceRow != null)
				mDataSourceRow = aDataSource;

			//custom bindings
			foreach (System.Windows.Forms.Control ctr in mCustomBindings.Keys.Cast<System.Windows.Forms.Control>().ToList())
			{
				string wColumn = (string)mCustomBindings[ctr];
				RemoveBinding(ctr);
				CustomBinding(ctr, wColumn);
			}
		}

		private void BindingHelper_SelectedValueChanged(object sender, EventArgs e)
		{
		}


		/// <summary>
		/// This DataColumn overload adjusts RadTextBox limits from the column schema, then hands
		/// off to the string overload. It also hooks Disposed once so aCtr_Disposed can unhook this
		/// helper's handlers.
		/// </summary>
		private System.Windows.Forms.Binding BuildBinding(System.Windows.Forms.Control aCtr, System.Object aDataSource, System.Data.DataColumn aDataColumn)
		{

			aCtr.Disposed -= aCtr_Disposed;
			aCtr.Disposed += aCtr_Disposed;

			// Only RadTextBox controls that are not date pickers or check boxes get the
			// schema-based limits.
			if (!(aCtr is UILib.Controls.DtPicker) && !(aCtr is System.Windows.Forms.CheckBox) && !(aCtr is Telerik.WinControls.UI.RadCheckBox) && aCtr is Telerik.WinControls.UI.RadTextBox)
			{
				if (aDataColumn.MaxLength > 0)
				{
					// An unbounded column, where MaxLength equals int.MaxValue, is capped at 4000
					// on the DataColumn itself, so the schema changes too, and the textbox gets
					// the same cap.
					if (aDataColumn.MaxLength == int.MaxValue)
						aDataColumn.MaxLength = 4000;
					((Telerik.WinControls.UI.RadTextBox)aCtr).MaxLength = aDataColumn.MaxLength;
					// Single-line address_line1 boxes watch for pasted multi-line addresses. The
					// -= before += keeps one subscription.
					if (aDataColumn.ColumnName.EndsWith("address_line1"))
					{
						if (!((Telerik.WinControls.UI.RadTextBox)aCtr).Multiline)
						{
							((Telerik.WinControls.UI.RadTextBox)aCtr).TextChanging -= BindingHelper_TextChangingWatchingForAddressPastes;
							((Telerik.WinControls.UI.RadTextBox)aCtr).TextChanging += BindingHelper_TextChangingWatchingForAddressPastes;
						}
					}
				}
			}

			// Spaces in the column name become underscores for the binding member; for example
			// "first name" becomes "first_name".
			return BuildBinding(aCtr, aDataSource, aDataColumn.ColumnName.Replace(" ", "_"));
		}

		private void BindingHelper_TextChangingWatchingForAddressPastes(object sender, Telerik.WinControls.TextChangingEventArgs e)
		{
			string wTxt = System.Windows.Forms.Clipboard.GetText();
			if (wTxt == null || e.OldValue == null || e.NewValue == null)
				return;
			try
			{
				string[] wList = (wTxt.Split('\n'));
				// All of these must hold: the box was empty, the clipboard has 2 or 3 lines, the
				// new text equals the trimmed first line, and that text is not blank. For example,
				// "12 Main St\nSuite 4\nSpringfield, IL 62701" has three lines, and typing or
				// pasting "12 Main St" matches.
				if (e.OldValue == "" && wList.Length > 1 && wList.Length < 4 && wList[0].Trim() == e.NewValue.Trim() && e.NewValue.Trim().Length > 0)
				{
					var aParent = UILib.Helpers.CtrHelper.GetContentBase((System.Windows.Forms.Control)sender);
					// Acts only once the content container reports HasLoaded, so text set while
					// the screen loads is not treated as a paste.
					if (aParent == null || !((CommonLib.Interfaces.IComponents)aParent).HasLoaded)
						return;
					string wAddress2 = "";
					string wRest = "";
					string wLine = wList[1].Trim();
					if (wLine.Length > 1 && wLine.Substring(0, wLine.Length - 1).Contains(","))
					{
						wRest = wLine;
					}
					else
					{
						wAddress2 = wLine;
						if (wList.Length > 2)
						{
							wRest = wList[2].Trim();
						}
					}
					string wCity = "";
					string wState = "";
					string wZip = "";
					// City is everything before the first comma, and parsing continues after it.
					if (wRest.Contains(","))
					{
						wCity = wRest.Substring(0, wRest.IndexOf(",")).Trim();
						wRest = wRest.Substring(wRest.IndexOf(",") + 1);
					}
					// State is every character up to the first digit and zip is the rest. For " IL
					// 62701", state collects " IL ", so zip becomes "62701" and state trims to
					// "IL". A remainder with no digits becomes all state and an empty zip.
					foreach (char c in wRest)
					{
						if (char.IsNumber(c))
							break;
						wState += c;
					}
					wZip = wRest.Substring(wState.Length).Trim();
					wState = wState.Trim();

					System.Windows.Forms.Control wCtr = (System.Windows.Forms.Control)sender;
					if (wCtr.DataBindings.Count > 0)
					{
						// Report-delivery bindings map to their own columns. Any other binding
						// uses short names that SetText widens with "address_" and "primary_"
						// prefixes.
						if (wCtr.DataBindings[0].BindingMemberInfo.BindingField.ToUpper() == WCFClient.DSRef.Study.c_study.report_delivery_address_line1Column.ColumnName.ToUpper())
						{
							SetText(aParent, wCtr.DataBindings[0].DataSource, WCFClient.DSRef.Study.c_study.report_delivery_address_line2Column.ColumnName, wAddress2);
							SetText(aParent, wCtr.DataBindings[0].DataSource, WCFClient.DSRef.Study.c_study.report_delivery_address_cityColumn.ColumnName, wCity);
							SetText(aParent, wCtr.DataBindings[0].DataSource, WCFClient.DSRef.Study.c_study.report_delivery_address_stateColumn.ColumnName, wState);
							SetText(aParent, wCtr.DataBindings[0].DataSource, WCFClient.DSRef.Study.c_study.report_delivery_zipcodeColumn.ColumnName, wZip);
							// Country is set to "US" whenever the paste is recognised; SetText
							// skips only blank values.
							SetText(aParent, wCtr.DataBindings[0].DataSource, WCFClient.DSRef.Study.c_study.report_delivery_address_countryColumn.ColumnName, "US");
						}
						else
						{
							SetText(aParent, wCtr.DataBindings[0].DataSource, "line2", wAddress2);
							SetText(aParent, wCtr.DataBindings[0].DataSource, "city", wCity);
							SetText(aParent, wCtr.DataBindings[0].DataSource, "state", wState);
							SetText(aParent, wCtr.DataBindings[0].DataSource, "zipcode", wZip);
							SetText(aParent, wCtr.DataBindings[0].DataSource, "country", "US");
						}
					}

				}
			}
			catch (Exception ex)
			{
				// Any exception is logged as a warning, and the typed text stays as entered.
				CommonLib.Logger.WriteWarning("Exception in TextChangingWatching method for AddressPastes" + ex.Message);
			}
		}

		/// <summary>
		/// Fills each control in the content area bound to the given field on the same data source
		/// object, then retries with prefixed names. For example, "city" tries "city", then
		/// "address_city", then "primary_address_city". That last name contains both prefixes, so
		/// the recursion always stops within three levels.
		/// </summary>
		private void SetText(System.Windows.Forms.Control ctrContentArea, Object wDataSource, string field, string value)
		{
			// Blank values never overwrite anything, including on the prefixed retries.
			if (value.Trim() == "")
				return;

			foreach (System.Windows.Forms.Control ctr in UILib.Helpers.CtrHelper.GetControls(ctrContentArea))
			{
				if (ctr.DataBindings.Count > 0)
				{
					// Reference equality on DataSource limits the writes to controls bound to the
					// very same row object.
					if (ctr.DataBindings[0].BindingMemberInfo.BindingField == field && ctr.DataBindings[0].DataSource == wDataSource)
					{
						// State drop-downs match item value or text regardless of case, so "il"
						// selects an item whose value is "IL".
						if (ctr is Telerik.WinControls.UI.RadDropDownList && field == "primary_address_state")
						{
							Telerik.WinControls.UI.RadDropDownList wDDL = (Telerik.WinControls.UI.RadDropDownList)ctr;
							foreach (Telerik.WinControls.UI.RadListDataItem rdi in wDDL.Items)
							{
								if (rdi.Value != null)
								{
									if (rdi.Value.ToString().ToUpper() == value.ToUpper() || rdi.Text.ToUpper() == value.ToUpper())
									{
										rdi.Selected = true;
										wDDL.SelectedItem = rdi;
										break;
									}
								}
							}
						}
						if (ctr is UILib.Controls.TTextbox || ctr is Telerik.WinControls.UI.RadTextBox)
						{
							// Text a user already typed is kept; only empty textboxes are filled.
							if (ctr.Text.Trim() == "")
							{
								ctr.Text = value;
							}
						}
					}
				}
			}

			if (!field.Contains("address_"))
			{
				SetText(ctrContentArea, wDataSource, "address_" + field, value);
			}
			else if (!field.Contains("primary_"))
			{
				SetText(ctrContentArea, wDataSource, "primary_" + field, value);
			}
		}

		/// <summary>
		/// Picks the bound property and converters from the control type. The first matching branch
		/// wins, so order matters for controls that derive from several of these types.
		/// RadTranslateButton gets no Binding, so null is returned, but its reference metadata is
		/// filled.
		/// </summary>
		private System.Windows.Forms.Binding BuildBinding(System.Windows.Forms.Control aCtr, System.Object aDataSource, string aDataColumn)
		{

			System.Windows.Forms.Binding b = null;

			if (aCtr is UILib.Controls.DtPicker || aCtr is UILib.Controls.RRadRadioButton || aCtr is UILib.Controls.RColorPicker)
			{
				// Formatting is on and the update mode is OnPropertyChanged, so the row is written
				// on each value change rather than on validation. Null cells show as "".
				b = new System.Windows.Forms.Binding("Value", aDataSource, aDataColumn, true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "");
				// Date pickers convert between stored UTC or offset values and local display;
				// color pickers convert between HTML color strings and Color.
				if (aCtr is UILib.Controls.DtPicker)
				{
					(b).Format -= aDisplayDate;
					(b).Format += aDisplayDate;
					(b).Parse -= aDatabaseDate;
					(b).Parse += aDatabaseDate;
				}
				else if (aCtr is UILib.Controls.RColorPicker)
				{
					b.Format -= aColorFormat;
					b.Format += aColorFormat;
					b.Parse -= aColorParse;
					b.Parse += aColorParse;
				}
			}
			else if (aCtr is System.Windows.Forms.CheckBox || (aCtr is Telerik.WinControls.UI.RadCheckBox))
			{ //beware radiocheck boxes
				// Check boxes bind Checked to a "Y"/"N" column. Null cells use "N", and the
				// converter then turns that into unchecked.
				b = new System.Windows.Forms.Binding("Checked", aDataSource, aDataColumn, true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "N");
				b.Format -= aYNToBool;
				b.Format += aYNToBool;
				b.Parse -= aBoolToYN;
				b.Parse += aBoolToYN;
			}
			else if (aCtr is Telerik.WinControls.UI.RadToggleButton)
			{
				b = new System.Windows.Forms.Binding("IsChecked", aDataSource, aDataColumn, true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "N");
				b.Format -= aYNToBool;
				b.Format += aYNToBool;
				b.Parse -= aBoolToYN;
				b.Parse += aBoolToYN;
			}
			else if (aCtr is Telerik.WinControls.UI.RadSpinEditor)
			{
				// The null value for spin editors is the number 2000, so a DBNull cell displays as
				// 2000.
				b = new System.Windows.Forms.Binding("Value", aDataSource, aDataColumn, true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, 2000);
			}
			else if (aCtr is Telerik.WinControls.UI.RadDropDownList)
			{
				// No null value is given here; SelectedValue binds straight to the row's lookup
				// key.
				b = new System.Windows.Forms.Binding("SelectedValue", aDataSource, aDataColumn, true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			}
			else if (aCtr is UILib.Controls.RadTranslateButton)
			{
				// Each reference property is filled only if the designer left it empty.
				UILib.Controls.RadTranslateButton wBtn = (UILib.Controls.RadTranslateButton)aCtr;
				if (string.IsNullOrEmpty(wBtn.ReferenceColumn))
				{
					wBtn.ReferenceColumn = aDataColumn;
				}
				if (string.IsNullOrEmpty(wBtn.ReferenceTable))
				{
					wBtn.ReferenceTable = ((System.Data.DataRow)aDataSource).Table.TableName;
				}
				if (string.IsNullOrEmpty(wBtn.ReferencePrimaryKey))
				{
					System.Data.DataRow aRow = (System.Data.DataRow)aDataSource;
					string aField = "";
					System.Data.DataColumn[] aPrimaryKeys = aRow.Table.PrimaryKey;
					if (aPrimaryKeys.Count() == 1)
					{
						// With a single key column on a new row whose key ends in "_code", a
						// placeholder is written instead of the current value. Key "site_code" on
						// an added row gives {"site_code":"{site_code}"}; on an existing row
						// holding ABC it gives {"site_code":"ABC"}.
						if (aRow.RowState == System.Data.DataRowState.Added && aPrimaryKeys[0].ColumnName.EndsWith("_code"))
						{ //might not touch and want to ident, so check if is null 
							aField = "{\"" + aPrimaryKeys[0].ColumnName + "\":\"{" + aPrimaryKeys[0].ColumnName + "}\"}";
						}
						else
						{
							aField = "{\"" + aPrimaryKeys[0].ColumnName + "\":\"" + aRow[aPrimaryKeys[0].ColumnName].ToString() + "\"}";
						}
					}
					else
					{
						// Composite or empty keys are written as JSON, with int columns unquoted
						// and others quoted, and the trailing comma trimmed. Keys a=5 (int) and
						// b="x" give {"a":5,"b":"x"}; a table with no key gives "{}".
						string aValues = "";
						foreach (System.Data.DataColumn dc in aPrimaryKeys)
						{
							aValues += "\"" + dc.ColumnName + "\":" + (dc.DataType == typeof(int) ? aRow[dc.ColumnName] : ("\"" + aRow[dc.ColumnName].ToString() + "\"")).ToString();
							aValues += ",";
						}

						aField = "{" + aValues.TrimEnd(',') + "}";
					}
					wBtn.ReferencePrimaryKey = aField;
				}
			}
			else
			{
				// The default for every other control is a Text binding with "" for nulls.
				b = new System.Windows.Forms.Binding("Text", aDataSource, aDataColumn, true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, "");

				// Textboxes on double columns get a key filter and a TextChanging check that
				// cancel input which would not parse as a number.
				if (aCtr is Telerik.WinControls.UI.RadTextBox && aDataSource is System.Data.DataRow && ((System.Data.DataRow)aDataSource).Table.Columns[aDataColumn].DataType == typeof(double))
				{
					Telerik.WinControls.UI.RadTextBox wTxtBox = ((Telerik.WinControls.UI.RadTextBox)aCtr);
					(wTxtBox).KeyPress -= tb_double_KeyPress;
					(wTxtBox).KeyPress += tb_double_KeyPress;
					(wTxtBox).TextChanging -= tb_double_TextChanging;
					(wTxtBox).TextChanging += tb_double_TextChanging;
				}

				// Textboxes on int columns get the integer key filter and the int.TryParse change
				// check.
				if (aCtr is Telerik.WinControls.UI.RadTextBox && aDataSource is System.Data.DataRow && ((System.Data.DataRow)aDataSource).Table.Columns[aDataColumn].DataType == typeof(int))
				{
					Telerik.WinControls.UI.RadTextBox wTxtBox = ((Telerik.WinControls.UI.RadTextBox)aCtr);
					(wTxtBox).KeyPress -= tb_KeyPress;
					(wTxtBox).KeyPress += tb_KeyPress;
					wTxtBox.TextChanging -= tb_TextChanging;
					wTxtBox.TextChanging += tb_TextChanging;
				}

				// The copay column on a visit row is shown as currency and parsed back with
				// currency number styles.
				if (aCtr is Telerik.WinControls.UI.RadTextBox && aDataSource is WCFClient.ServiceReference.Visit.c_visitRow)
				{
					if (aDataColumn == "copay")
					{
						b.Format -= EnforceCurrencyFormat;
						b.Parse -= EnforceCurrencyParse;
						b.Format += EnforceCurrencyFormat;
						b.Parse += EnforceCurrencyParse;
					}
				}
				// The first-name box on a patient row splits a typed search string across sibling
				// fields when it loses focus.
				if (aDataSource is WCFClient.ServiceReference.Patient.c_patientRow && aDataColumn == WCFClient.DSRef.Patient.c_patient.first_nameColumn.ColumnName)
				{
					aCtr.LostFocus -= HandelFirstNameChangeSearchParse;
					aCtr.LostFocus += HandelFirstNameChangeSearchParse;
				}
				// Columns whose name starts with an uppercase letter get a table RowChanged
				// listener that refreshes those textboxes. The row is parked in Tag so
				// MakeSureDataRowIsDisposed can later unhook Table_Disposed from its table.
				if (aDataColumn.Length > 0 && char.IsUpper(aDataColumn[0]) && aDataSource is System.Data.DataRow)
				{
					((System.Data.DataRow)aDataSource).Table.RowChanged -= Table_RowChanged;
					((System.Data.DataRow)aDataSource).Table.RowChanged += Table_RowChanged;
					((System.Data.DataRow)aDataSource).Table.Disposed -= Table_Disposed;
					((System.Data.DataRow)aDataSource).Table.Disposed += Table_Disposed;
					aCtr.Tag = aDataSource;
					aCtr.Disposed += MakeSureDataRowIsDisposed;
				}
				// Phone-like columns get the mask only on textboxes allowing more than 13
				// characters; the limit then becomes 20. A box with MaxLength 10 gets no mask and
				// keeps its limit.
				if (aDataColumn.Contains("phone") || aDataColumn.Contains("fax") || aDataColumn.Contains("mobile_number") || aDataColumn.Contains("ralbeto_number"))
				{
					if (aCtr is Telerik.WinControls.UI.RadTextBox && ((Telerik.WinControls.UI.RadTextBox)aCtr).MaxLength > 13)
					{
						var wBinding = b;
						UILib.Helpers.PhoneFormatter.RegisterControl(aCtr);
						((Telerik.WinControls.UI.RadTextBox)aCtr).MaxLength = 20;
						wBinding.Format -= wAjustForPhoneMask_Format;
						wBinding.Parse -= wAjustForPhoneMask_Parse;
						wBinding.Format += wAjustForPhoneMask_Format;
						wBinding.Parse += wAjustForPhoneMask_Parse;
					}

				}

				// Blood pressure columns get their own formatter registration and mask converters
				// on textboxes.
				if (aDataColumn.Equals("blood_pressure_systolic") || aDataColumn.Equals("blood_pressure_diastolic"))
				{
					if (aCtr is Telerik.WinControls.UI.RadTextBox)
					{
						var wBinding = b;
						UILib.Helpers.BloodPressureFormatter.RegisterControl(aCtr);
						wBinding.Format -= wAjustForBloodPressureMask_Format;
						wBinding.Parse -= wAjustForBloodPressureMask_Parse;
						wBinding.Format += wAjustForBloodPressureMask_Format;
						wBinding.Parse += wAjustForBloodPressureMask_Parse;
					}

				}
			}
			// Every Binding gets the shared static BindingComplete handler, added once, which
			// turns DBNull write failures into an explicit DBNull.
			if (b != null)
			{
				//false if try to save NULL for a Protected column of type double int
				(b).BindingComplete -= b_BindingComplete;
				(b).BindingComplete += b_BindingComplete;
			}

			// The read-only lock applies even when no Binding was made, as with the translate
			// button.
			if (mBlnReadOnly)
				UILib.Managers.AccessManager.KeepReadOnly(aCtr);

			return b;
		}

		private void MakeSureDataRowIsDisposed(object sender, EventArgs e)
		{
			if (sender is System.Windows.Forms.Control && ((System.Windows.Forms.Control)sender).Tag is System.Data.DataRow)
			{
				((System.Data.DataRow)((System.Windows.Forms.Control)sender).Tag).Table.Disposed -= Table_Disposed;
			}
		}

		/// <summary>
		/// A non-blank value is parsed with currency styles in the current culture, so "$12.50"
		/// becomes 12.5 under en-US. A blank value becomes "" rather than DBNull. Text that is not
		/// a number makes double.Parse throw.
		/// </summary>
		private void EnforceCurrencyParse(object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			if (e.Value != null && e.Value.ToString().Trim().Length > 0)
			{
				e.Value = double.Parse(e.Value.ToString(), System.Globalization.NumberStyles.Currency, System.Threading.Thread.CurrentThread.CurrentCulture);
				return;
			}
			e.Value = "";
		}
		/// <summary>
		/// DBNull is left as is. Any other value is re-parsed from its string and formatted by
		/// LocalizationHelper.
		/// </summary>
		private void EnforceCurrencyFormat(object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			if (e.Value != System.DBNull.Value)
				e.Value = LocalizationHelper.FormatCurrency(double.Parse(e.Value.ToString()));
		}

		/// <summary>
		/// Empty text is allowed. Any other change that int.TryParse rejects is cancelled, such as
		/// "12a", a lone "-" or "3000000000", which is beyond Int32.
		/// </summary>
		private void tb_TextChanging(object sender, Telerik.WinControls.TextChangingEventArgs e)
		{
			int wResult = 0;
			if (e.NewValue == "")
				return;
			if (!int.TryParse(e.NewValue, out wResult))
				e.Cancel = true;
		}

		/// <summary>
		/// Cancels the change unless IsNumber accepts the new text.
		/// </summary>
		public static void tb_double_TextChanging(object sender, Telerik.WinControls.TextChangingEventArgs e)
		{
			e.Cancel = !IsNumber(e.NewValue);
		}

		public static void tb_money_TextChanging(object sender, Telerik.WinControls.TextChangingEventArgs e)
		{
			e.Cancel = !IsMoney(e.NewValue);
		}

		/// <summary>
		/// Null, empty and a lone "-" count as valid, so a user can start typing a negative amount.
		/// Anything else must parse as a decimal with currency styles: "$1,234.5" passes under
		/// en-US, and "1.2.3" fails.
		/// </summary>
		public static bool IsMoney(string text)
		{
			var wReturn = true;
			try
			{
				if (!string.IsNullOrEmpty(text))
				{
					if (text.Length != 1 || text != "-")
					{
						decimal wDecimal = decimal.Parse(text, System.Globalization.NumberStyles.Currency, System.Threading.Thread.CurrentThread.CurrentCulture);
					}
				}
			}
			catch
			{
				wReturn = false;
			}
			return wReturn;
		}
		/// <summary>
		/// Like IsMoney, but it first trims whitespace and the first character of the culture's
		/// currency and percent symbols from both ends. It then parses with the default number
		/// style. "$5" and "5%" pass, "1,000" passes because thousands separators are allowed, and
		/// "5$5" fails.
		/// </summary>
		public static bool IsNumber(string text)
		{
			var wReturn = true;
			try
			{
				if (!string.IsNullOrEmpty(text))
				{
					if (text.Length != 1 || text != "-")
					{
						decimal wDecimal = decimal.Parse(text.Trim(new char[] { '\t', '\n', '\r', ' ', System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol[0], System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.PercentSymbol[0] }), System.Globalization.CultureInfo.CurrentCulture);
					}
				}
			}
			catch
			{
				wReturn = false;
			}
			return wReturn;
		}

		/// <summary>
		/// The integer key filter allows a minus sign only when the caret is at position 0.
		/// Otherwise only digits, backspace, the minus sign and the letters 'c' and 'v' get
		/// through. A key an earlier handler already handled stays handled.
		/// </summary>
		private void tb_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			Telerik.WinControls.UI.RadTextBox wBox = (Telerik.WinControls.UI.RadTextBox)sender;
			string sNegative = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
			if (e.KeyChar == sNegative[0] && wBox.SelectionStart != 0)
			{
				e.Handled = true;
				return;
			}
			if (!e.Handled)
			{
				if (("cv1234567890\b" + sNegative[0] + "").IndexOf(e.KeyChar) < 0)
				{
					e.Handled = true;
				}
			}
		}
		/// <summary>
		/// Builds the text that would result from inserting the key at the caret, replacing any
		/// selection, and blocks the key if that text is not a number. With "1.5" and the caret at
		/// the end, '.' gives "1.5." and is blocked. Backspace always passes.
		/// </summary>
		public static void tb_double_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			System.Windows.Forms.Control wCtr = (System.Windows.Forms.Control)sender;
			var wTxtBox = ((Telerik.WinControls.UI.RadTextBox)wCtr);
			string sNegative = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
			string sPositive = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.PositiveSign;
			string wTestResult = "";
			if (wTxtBox.SelectionLength > 0)
			{
				wTestResult = wCtr.Text.Substring(0, wTxtBox.SelectionStart) + e.KeyChar + wCtr.Text.Substring(wTxtBox.SelectionStart + wTxtBox.SelectionLength);
			}
			else
			{
				wTestResult = wCtr.Text.Substring(0, wTxtBox.SelectionStart) + e.KeyChar + wCtr.Text.Substring(wTxtBox.SelectionStart);
			}


			if (!IsNumber(wTestResult))
			{
				if (e.KeyChar.ToString() != "\b")
				{
					e.Handled = true;
					return;
				}
			}
		}
		/// <summary>
		/// Same simulation, but every currency symbol is stripped from the test text first.
		/// Character codes 22 and 3 always pass.
		/// </summary>
		public static void tb_double_abs_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			Telerik.WinControls.UI.RadTextBox wBox = (Telerik.WinControls.UI.RadTextBox)sender;
			string sPositive = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.PositiveSign;
			string wTestResult = wBox.Text;
			if (wBox.SelectionLength > 0)
			{
				wTestResult = wBox.Text.Substring(0, wBox.SelectionStart) + e.KeyChar + wBox.Text.Substring(wBox.SelectionStart + wBox.SelectionLength);
			}
			else
			{
				wTestResult = wBox.Text.Substring(0, wBox.SelectionStart) + e.KeyChar + wBox.Text.Substring(wBox.SelectionStart);
			}
			wTestResult = wTestResult.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol, "");
			if ((int)e.KeyChar != 22 && (int)e.KeyChar != 3 && !IsNumber(wTestResult))
			{
				if (e.KeyChar.ToString() != "\b")
				{
					e.Handled = true;
					return;
				}
			}
		}

		/// <summary>
		/// If PhoneMasker finds no digits left after stripping the mask, "" is stored. Any other
		/// value is written unchanged, because the formatted string is not assigned back.
		/// </summary>
		private void wAjustForPhoneMask_Parse(System.Object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			string wPhoneN = CommonLib.PhoneMasker.Format(e.Value);
			if (CommonLib.PhoneMasker.StripMask(wPhoneN).Length == 0)
			{
				//string.Empty will cause a hung saying all the paremeter counts don't match them actual
				e.Value = "";
			}
		}

		/// <summary>
		/// A null from PhoneMasker.Format sets the control's Tag to "DisablePhoneMask" and shows
		/// blank. Otherwise the masked value is shown with its underscores removed, and an all-mask
		/// value shows blank.
		/// </summary>
		private void wAjustForPhoneMask_Format(System.Object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			string wPhoneN = CommonLib.PhoneMasker.Format(e.Value);
			if (wPhoneN == null)
			{
				var wBinding = (System.Windows.Forms.Binding)sender;
				var wCtr = wBinding.Control;
				wCtr.Tag = "DisablePhoneMask";
				e.Value = "";
				return;
			}
			if (CommonLib.PhoneMasker.StripMask(wPhoneN).Length == 0)
			{
				//string.Empty will cause a hung saying all the paremeter counts don't match them actual
				e.Value = "";
			}
			else
			{
				wPhoneN = wPhoneN.Replace("_", "");
				if (wPhoneN != null)
				{
					e.Value = wPhoneN;
				}
			}
		}

		/// <summary>
		/// Besides formatting, this writes the parsed numeric height into height_value on the
		/// current row whenever that column exists, so each format pass keeps the two columns in
		/// step.
		/// </summary>
		private void wAjustForHeightMask_Format(System.Object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			string wPhoneN = UILib.Helpers.HeightFormatter.Format(e.Value);
			if (wPhoneN != null)
			{
				wPhoneN = wPhoneN.Replace("_", "");
				e.Value = wPhoneN;
			}
			var wRow = mDataSourceRow as System.Data.DataRow;
			if (wRow != null && wRow.Table.Columns.Contains(WCFClient.DSRef.Visit.c_visit.height_valueColumn.ColumnName))
			{
				CommonLib.DataSetHelper.SetValue(wRow, WCFClient.DSRef.Visit.c_visit.height_valueColumn, UILib.Helpers.HeightFormatter.Parse(e.Value));
			}
		}

		/// <summary>
		/// The metric variant sets height_value to e.Value parsed as an int, or to DBNull when it
		/// is not a plain integer. "175" stores 175, and a value with units or a decimal point
		/// stores DBNull.
		/// </summary>
		private void wAjustForHeightMaskMetric_Format(System.Object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			string wPhoneN = UILib.Helpers.HeightFormatterMetric.Format(e.Value);
			if (wPhoneN != null)
			{
				wPhoneN = wPhoneN.Replace("_", "");
				if (wPhoneN != null)
				{
					e.Value = wPhoneN;
				}
			}

			var wRow = mDataSourceRow as System.Data.DataRow;
			if (wRow != null && wRow.Table.Columns.Contains(WCFClient.DSRef.Visit.c_visit.height_valueColumn.ColumnName))
			{
				int wResult;
				var wParseStatus = int.TryParse(e.Value.ToString(), out wResult);
				if (wParseStatus)
				{
					CommonLib.DataSetHelper.SetValue(wRow, WCFClient.DSRef.Visit.c_visit.height_valueColumn.ColumnName, wResult);
				}
				else
				{
					//Currently parsing of e.Value happens in HeightFormatterMetric.Format method, however need to be careful if this gets changed.
					CommonLib.DataSetHelper.SetValue(wRow, WCFClient.DSRef.Visit.c_visit.height_valueColumn.ColumnName, System.DBNull.Value);
				}
			}
		}

		/// <summary>
		/// A value that is all mask after stripping is stored as DBNull.
		/// </summary>
		private void wAjustForBloodPressureMask_Parse(System.Object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			if (UILib.Helpers.BloodPressureFormatter.StripMask(e.Value.ToString()).Length <= 0)
				e.Value = System.DBNull.Value;
		}

		/// <summary>
		/// A null formatter result sets Tag to "DisableBloodPressureMask" and leaves the raw value
		/// on display.
		/// </summary>
		private void wAjustForBloodPressureMask_Format(System.Object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			string wPhoneN = UILib.Helpers.BloodPressureFormatter.Format(e.Value);
			if (wPhoneN == null)
			{
				var wBinding = (System.Windows.Forms.Binding)sender;
				var wCtr = wBinding.Control;
				wCtr.Tag = "DisableBloodPressureMask";
				return;
			}
			wPhoneN = wPhoneN.Replace("_", "");
			if (wPhoneN != null)
			{
				e.Value = wPhoneN;
			}
		}

		/// <summary>
		/// Runs on any change to any row of the table. When raised off the UI thread it re-invokes
		/// itself through the first bound control and returns. It then refreshes uppercase-named
		/// textboxes and rebuilds custom bindings, so height and weight re-read the row.
		/// </summary>
		private void Table_RowChanged(System.Object sender, System.Data.DataRowChangeEventArgs e)
		{
			if (mControlObjects?.Count > 0 && mControlObjects[0].InvokeRequired)
			{
				mControlObjects[0].Invoke(new Action(() =>
				{
					Table_RowChanged(sender, e);
				}));
				return;
			}
			if (mControlObjects != null)
			{
				foreach (System.Windows.Forms.Control ctr in mControlObjects)
				{
					if (ctr is Telerik.WinControls.UI.RadTextBox && ctr.DataBindings.Count > 0)
					{
						if (ctr.DataBindings[0].BindingMemberInfo.BindingField.Length > 0)
						{
							if (char.IsUpper(ctr.DataBindings[0].BindingMemberInfo.BindingField[0]))
							{
								//if both the ids of the control and the row are the same refresh the content, but don't trigger any events
								if (!ctr.Text.Equals(e.Row[ctr.DataBindings[0].BindingMemberInfo.BindingField]))
									ctr.DataBindings[0].ReadValue();
							}
						}
					}
				}
			}
			foreach (System.Windows.Forms.Control txtbox in mCustomBindings.Keys.Cast<System.Windows.Forms.Control>().ToList())
			{
				string wColumn = (string)mCustomBindings[txtbox];
				RemoveBinding(txtbox);
				CustomBinding(txtbox, wColumn);
			}
		}
		/// <summary>
		/// When the first-name box of a new patient loses focus, its text is parsed as a search
		/// string. The parsed parts are spread over sibling controls. Rows that are not in the
		/// Added state are left alone.
		/// </summary>
		private void HandelFirstNameChangeSearchParse(System.Object sender, System.EventArgs e)
		{
			System.Windows.Forms.Control wct = (System.Windows.Forms.Control)sender;
			if (((System.Data.DataRow)(wct.DataBindings[0].DataSource)).RowState != System.Data.DataRowState.Added)
				return;
			if (wct.Parent == null)
				return;
			string last_name = "";
			string first_name = "";
			string middle_name = "";
			string patient_id = "";
			var wTxt = wct.Text;
			string wSeg = "";
			if (!wTxt.Contains(","))
				wTxt = ", " + wTxt;
			CommonLib.SearchStringHelper.TryParse(wTxt, ref last_name, ref first_name, ref middle_name, ref patient_id, ref wSeg);

			// With no last name and no middle part there is nothing to spread, and the box keeps
			// what was typed.
			if (last_name.Length == 0 && middle_name.Length == 0)
				return;
			System.Windows.Forms.Control ctrLast_name = null;
			System.Windows.Forms.Control ctrMiddle_name = null;
			System.Windows.Forms.Control ctrPatient_id = null;
			// Only direct siblings are searched. ctrMiddle_name ends up holding the sibling bound
			// to birth_date.
			foreach (System.Windows.Forms.Control ctr in wct.Parent.Controls)
			{
				if (ctr.DataBindings.Count == 0)
					continue;
				if (ctr.DataBindings[0].BindingMemberInfo.BindingField == WCFClient.DSRef.Patient.c_patient.last_nameColumn.ColumnName)
				{
					ctrLast_name = ctr;
				}
				else if (ctr.DataBindings[0].BindingMemberInfo.BindingField == WCFClient.DSRef.Patient.c_patient.birth_dateColumn.ColumnName)
				{
					ctrMiddle_name = ctr;
				}
				else if (ctr.DataBindings[0].BindingMemberInfo.BindingField == WCFClient.DSRef.Patient.c_patient.patient_idColumn.ColumnName)
				{
					ctrPatient_id = ctr;
				}
				if (ctrLast_name != null && ctrMiddle_name != null && ctrPatient_id != null)
					break;
			}
			// All three sibling controls must exist, or nothing changes.
			if (ctrLast_name == null || ctrMiddle_name == null || ctrPatient_id == null)
				return;
			wct.Text = first_name;
			if (last_name.Trim().Length > 0)
			{
				ctrLast_name.Text = last_name;
			}
			if (patient_id.Trim().Length > 0)
			{
				ctrPatient_id.Text = patient_id;
			}
			if (middle_name.Trim().Length > 0)
			{
				// The middle part goes into the birth-date control as text and, if it parses as a
				// date, into its Value. The cast assumes that control is a DtPicker.
				ctrMiddle_name.Text = middle_name;
				DateTime wTestDate;
				if (DateTime.TryParse(middle_name, out wTestDate))
				{
					((UILib.Controls.DtPicker)ctrMiddle_name).Value = wTestDate;
				}
			}
			if (ctrMiddle_name is UILib.Controls.DtPicker)
			{
				var blah = ((UILib.Controls.DtPicker)ctrMiddle_name).Value;
			}
		}
		/// <summary>
		/// Format for date pickers. A DateTime of Kind Utc is shown in local time, and Unspecified
		/// or Local values are left alone. A DateTimeOffset is converted to the local clock and its
		/// offset dropped, so 14:00+00:00 shows as 09:00 on a UTC-5 machine. TimeSpan values pass
		/// through unchanged.
		/// </summary>
		private void aDisplayDate(System.Object sender, System.Windows.Forms.ConvertEventArgs cevent)
		{
			System.Windows.Forms.Binding b = (System.Windows.Forms.Binding)sender;
			string aDataType = ((System.Data.DataRow)b.DataSource)[b.BindingMemberInfo.BindingField].GetType().FullName;
			if (!(cevent.Value is System.DBNull))
			{
				if (cevent.Value is DateTime)
				{
					if (((DateTime)cevent.Value).Kind == DateTimeKind.Unspecified || ((DateTime)cevent.Value).Kind == DateTimeKind.Local)
					{ //leave it, inserted upon .net creation

					}
					else
					{ //.utc, convert if not on a new date
						cevent.Value = ((DateTime)cevent.Value).ToLocalTime();
					}
				}
				else if (cevent.Value is System.DateTimeOffset)
				{
					if (b.BindingMemberInfo.BindingField == WCFClient.DSRef.Study.c_study.scheduled_start_dateColumn.ColumnName)
					{ //leave it, inserted upon .net creation
						//if a sched date comes in with time -04:00 make sure it is returned 04:00 and not converted
						//returns DateTime unconverted rather than DateTimeOffset because DateTimePicker can't handle time offset but shows in local anyway && BLL was expecting DateTime
						cevent.Value = ((DateTimeOffset)cevent.Value).DateTime;
					}
					else
					{ //.utc, convert if not on a new date
						var dtFromDb = ((DateTimeOffset)cevent.Value).ToLocalTime();
						cevent.Value = dtFromDb.DateTime;
					}
				}

				else if (cevent.Value is TimeSpan)
				{
					var aTempValue = ((TimeSpan)cevent.Value).Hours.ToString() + ":" + ((TimeSpan)cevent.Value).Minutes.ToString();
				}
			}
		}
		/// <summary>
		/// Parse back, driven by the column's type. For a DateTime column, Local values become UTC
		/// and Unspecified or Utc values are kept. For a DateTimeOffset column, a DateTime is cast,
		/// which applies the local offset unless its Kind is Utc. TimeSpan columns keep the value
		/// unchanged.
		/// </summary>
		private void aDatabaseDate(System.Object sender, System.Windows.Forms.ConvertEventArgs cevent)
		{
			System.Windows.Forms.Binding b = (System.Windows.Forms.Binding)sender;
			string aDataType = ((System.Data.DataRow)b.DataSource).Table.Columns[b.BindingMemberInfo.BindingField].DataType.FullName;
			if (!(cevent.Value is System.DBNull))
			{
				if (aDataType == typeof(System.DateTime).ToString())
				{
					if (((DateTime)cevent.Value).Kind == DateTimeKind.Unspecified || ((DateTime)cevent.Value).Kind == DateTimeKind.Utc)
					{ //leave it
						return;
					}
					else
					{ //local, convert
						cevent.Value = ((DateTime)cevent.Value).ToUniversalTime();
					}
				}
				else if (aDataType == typeof(System.DateTimeOffset).ToString())
				{
					if (cevent.Value is DateTimeOffset)
						cevent.Value = (DateTimeOffset)cevent.Value;
					else
						cevent.Value = (DateTimeOffset)(DateTime)cevent.Value;
				}

				else if (aDataType == typeof(System.TimeSpan).ToString())
				{
					string wData = ((System.TimeSpan)cevent.Value).Hours.ToString() + ":" + ((System.TimeSpan)cevent.Value).Minutes.ToString();
				}
				else
				{
					// Values for any other column type are read from their text with the
					// configured date and time format, falling back to the general parser.
					DateTime wD = new System.DateTime();
					var wFormat = CommonLib.DTHelper.GetDTFormat() + " " + CommonLib.DTHelper.GetTimeFormat();
					if (!CommonLib.DTHelper.SpecificTryParseCustomFormat(cevent.Value.ToString(), wFormat, out wD))
					{
						CommonLib.DTHelper.SpecificTryParse(cevent.Value.ToString(), out wD, false);
					}
					if (aDataType == typeof(System.DateTime).ToString())
					{
						cevent.Value = wD;
					}
					else if (aDataType == typeof(System.DateTimeOffset).ToString())
					{
						cevent.Value = (DateTimeOffset)wD;
					}
				}
			}
		}

		/// <summary>
		/// Bindings on birth_date are left unconverted. Any other non-null DateTime whose Kind is
		/// not Local is turned into local time.
		/// </summary>
		private void aUTCToLocal(System.Object sender, System.Windows.Forms.ConvertEventArgs cevent)
		{
			System.Windows.Forms.Binding b = (System.Windows.Forms.Binding)sender;
			if (b.BindingMemberInfo.BindingField == WCFClient.DSRef.Patient.c_patient.birth_dateColumn.ColumnName)
				return;
			if (!(cevent.Value is System.DBNull))
			{
				if (((DateTime)cevent.Value).Kind == DateTimeKind.Local)
				{ //leave it
					return;
				}
				else
				{ //universal, convert
					cevent.Value = ((DateTime)cevent.Value).ToLocalTime();
				}
			}
		}

		/// <summary>
		/// The reverse of aUTCToLocal. birth_date is skipped, and any other non-null DateTime that
		/// is not already UTC is turned into UTC.
		/// </summary>
		private void aLocalToUTC(System.Object sender, System.Windows.Forms.ConvertEventArgs cevent)
		{
			System.Windows.Forms.Binding b = (System.Windows.Forms.Binding)sender;
			if (b.BindingMemberInfo.BindingField == WCFClient.DSRef.Patient.c_patient.birth_dateColumn.ColumnName)
				return;
			if (!(cevent.Value is System.DBNull))
			{
				if (((DateTime)cevent.Value).Kind == DateTimeKind.Utc)
				{ //leave it
					return;
				}
				else
				{ //local, convert
					cevent.Value = ((DateTime)cevent.Value).ToUniversalTime();
				}
			}
		}
		/// <summary>
		/// Color values pass through. Non-blank text is read as an HTML color, such as "Red" or
		/// "#FF0000". Blank or unreadable text becomes Transparent.
		/// </summary>
		private void aColorFormat(object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			if (e.Value is System.Drawing.Color)
				return; // Datasource would convert it better than we would
			string s = e.Value.ToString();
			try
			{
				if (s.Trim().Length > 0)
				{
					e.Value = System.Drawing.ColorTranslator.FromHtml(s);
					return;
				}
			}
			catch
			{
			}
			e.Value = System.Drawing.Color.Transparent;
		}

		/// <summary>
		/// Transparent is stored as "", so blank, then Transparent, then blank round-trips. Any
		/// other color is stored as its HTML string, for example a custom ARGB 255,0,0 becomes
		/// "#FF0000".
		/// </summary>
		private void aColorParse(System.Object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			if (System.Drawing.Color.Transparent.Equals(e.Value))
			{
				e.Value = "";
				return;
			}
			if (e.Value is System.Drawing.Color)
				e.Value = System.Drawing.ColorTranslator.ToHtml((System.Drawing.Color)e.Value);
		}

		/// <summary>
		/// Converts only when the control asks for a bool. Exactly "Y", or "true" in any case,
		/// gives true. Everything else gives false, including "N", "y" and DBNull.
		/// </summary>
		private void aYNToBool(System.Object sender, System.Windows.Forms.ConvertEventArgs cevent)
		{
			if (cevent.DesiredType != typeof(bool))
				return;
			if (cevent.Value.ToString() == "Y" || cevent.Value.ToString().ToLower() == "true")
			{
				cevent.Value = true;
			}
			else
			{
				cevent.Value = false;
			}
		}

		/// <summary>
		/// Converts only when the row asks for a string: true becomes "Y" and false becomes "N".
		/// </summary>
		private void aBoolToYN(System.Object sender, System.Windows.Forms.ConvertEventArgs cevent)
		{
			if (cevent.DesiredType != typeof(string))
				return;
			if ((bool)cevent.Value)
			{
				cevent.Value = "Y";
			}
			else
			{
				cevent.Value = "N";
			}
		}

		private void aParentControl_Disposed(System.Object aSender, System.EventArgs aArg)
		{
			((System.Windows.Forms.Control)aSender).Disposed -= aParentControl_Disposed;
			mErrorProvider.Dispose();
			mControlObjects = null;
			currencyManager = null;
			EmptyDataRow = null;
			foreach (System.Windows.Forms.Control ctr in mCustomBindings.Keys.Cast<System.Windows.Forms.Control>().ToList())
				this.RemoveBinding(ctr);
		}

		/// <summary>
		/// Binds the control, then applies access rules keyed
		/// "Custom.Visibility.Data.&lt;DataSet&gt;.&lt;Table&gt;.&lt;Column&gt;". Level None hides
		/// the control for good, and any level short of Full disables it for good. A DataSet
		/// "Visit", table "c_visit" and column "height" give the key
		/// "Custom.Visibility.Data.Visit.c_visit.height". Controls named with the
		/// "-DoNotIncludeInSyncLogic" suffix skip these rules and the ReadOnlyFields check.
		/// </summary>
		public void Add(System.Windows.Forms.Control aCtr, System.Data.DataColumn aDataColumn)
		{

			AddBinding(aCtr, aDataColumn);

			if (aCtr.Name.EndsWith("-DoNotIncludeInSyncLogic"))
			{
				return;
			}
			if (aDataColumn.Table.DataSet != null)
			{
				UILib.Managers.Level aLvl = UILib.Managers.AccessManager.GetAccessLevel("Custom.Visibility.Data." + aDataColumn.Table.DataSet.DataSetName + "." + aDataColumn.Table.TableName + "." + aDataColumn.ColumnName);
				if (aLvl == UILib.Managers.Level.None)
				{
					KeepControlHidden(aCtr, true);
				}
				else if (aLvl != UILib.Managers.Level.Full)
				{
					KeepControlDisabled(aCtr, true);
				}
			}

			// Controls disabled because their column is in ReadOnlyFields are collected in a list
			// that is created on first use.
			if (ReadOnlyFields != null && ReadOnlyFields.Contains(aDataColumn.ColumnName))
			{
				if (mControlsDisabledDueToReadOnlyFields == null)
				{
					mControlsDisabledDueToReadOnlyFields = new List<System.Windows.Forms.Control>();
				}
				mControlsDisabledDueToReadOnlyFields.Add(aCtr);
				KeepControlDisabled(aCtr, true);
			}

		}

		/// <summary>
		/// Disables a control and keeps it disabled: the EnabledChanged handler flips Enabled back
		/// to false whenever anything enables it. Passing false removes the handler and enables the
		/// control. The leading -= keeps one subscription.
		/// </summary>
		public static void KeepControlDisabled(System.Windows.Forms.Control aCtr, bool aBlnDisable = true)
		{
			aCtr.EnabledChanged -= ACtr_EnabledChanged;
			if (aBlnDisable)
			{
				aCtr.EnabledChanged += ACtr_EnabledChanged;
				ACtr_EnabledChanged(aCtr, null);
			}
			else
			{
				aCtr.Enabled = true;
			}
		}

		/// <summary>
		/// Setting Enabled inside EnabledChanged raises the event once more, and that second call
		/// sees false and stops.
		/// </summary>
		public static void ACtr_EnabledChanged(object sender, EventArgs e)
		{
			if (((System.Windows.Forms.Control)sender).Enabled)
				((System.Windows.Forms.Control)sender).Enabled = false;
		}

		/// <summary>
		/// Same pattern for Visible. Passing false only detaches the handler; it does not make the
		/// control visible again.
		/// </summary>
		public static void KeepControlHidden(System.Windows.Forms.Control aCtr, bool aBlnHidden)
		{
			aCtr.VisibleChanged -= ACtr_VisibleChanged;
			if (aBlnHidden)
			{
				aCtr.VisibleChanged += ACtr_VisibleChanged;
				ACtr_VisibleChanged(aCtr, null);
			}
		}

		private static void ACtr_VisibleChanged(System.Object sender, System.EventArgs e)
		{
			if (((System.Windows.Forms.Control)sender).Visible)
			{
				((System.Windows.Forms.Control)sender).Visible = false;
			}
		}

		/// <summary>
		/// Checks run in order. A procedure_change_reason_code control that is already disabled
		/// only has its error cleared. An IVisible row decides enabled state, and a hidden column
		/// ends all checks. Otherwise a control is enabled for a real row and disabled for the
		/// placeholder. Enabled uppercase-named textboxes then get the read-only style.
		/// </summary>
		private void EnableControlBasedOnContext(System.Windows.Forms.Control aCtr, string aDataColumn)
		{
			if (aDataColumn == WCFClient.DSRef.Study.c_study_item.procedure_change_reason_codeColumn.ColumnName && aCtr.Enabled == false)
			{ //check procedure_cancel_flag  at DataLoaded instead of here;
				CtrHelper.GetErrorProvider(aCtr).SetError(aCtr, "");
				return;
			}

			if (mDataSourceRow is WCFClient.Validation.IVisible)
			{
				if (((WCFClient.Validation.IVisible)mDataSourceRow).IsVisible(aDataColumn))
				{
					aCtr.Enabled = true;
				}
				else
				{
					if (UILib.Helpers.CtrHelper.GetErrorProvider(aCtr) != null)
					{
						UILib.Helpers.CtrHelper.GetErrorProvider(aCtr).SetError(aCtr, "");
					}
					aCtr.Enabled = false;
					return; //no need to check other rules
				}
			}
			// Re-enabling happens only for a real row and only if the control is not being
			// disposed.
			if (aCtr.Enabled == false && mDataSourceRow != EmptyDataRow && !aCtr.IsDisposed && !aCtr.Disposing)
			{
				aCtr.Enabled = true;
			}
			if (aCtr.Enabled == true && mDataSourceRow == EmptyDataRow)
			{
				UILib.Components.ExtendedErrorProvider aProvider = UILib.Helpers.CtrHelper.GetErrorProvider(aCtr);
				// With no error provider found, the control is left enabled even on the
				// placeholder row, because the method returns before disabling it.
				if (aProvider == null)
					return;
				aProvider.SetError(aCtr, "");
				aCtr.Enabled = false;
			}
			// Uppercase-first column names are the same set that BuildBinding gives the RowChanged
			// refresh.
			if (aCtr.Enabled && aDataColumn.Length > 0 && char.IsUpper(aDataColumn[0]) && (aCtr is Telerik.WinControls.UI.RadTextBox))
			{
				Telerik.WinControls.UI.RadTextBox wCtr = (Telerik.WinControls.UI.RadTextBox)aCtr;
				UILib.Helpers.CtrHelper.ApplyReadonlyCtrStyle(wCtr);
			}
		}

		/// <summary>
		/// The string-column Add sends height and weight to CustomBinding and stops there. Other
		/// columns register the control, set its enabled state, bind it, wire error display and
		/// apply the textbox length limit.
		/// </summary>
		public void Add(System.Windows.Forms.Control aCtr, string aDataColumn)
		{
			if (CustomBinding(aCtr, aDataColumn))
			{ //setup because some procedures don't show weight and height....
				return;
			}
			aCtr.DataBindings.Clear();
			mControlObjects.Add(aCtr);
			EnableControlBasedOnContext(aCtr, aDataColumn);
			System.Windows.Forms.Binding wDataBinding = BuildBinding(aCtr, mDataSourceRow, aDataColumn);
			if (wDataBinding != null)
			{
				if (aCtr.DataBindings.Count > 0)
				{
					aCtr.DataBindings.RemoveAt(0);
				}
				aCtr.DataBindings.Add(wDataBinding);
			}
			// Group boxes get no error binding and no required-field marker.
			if (!(aCtr is Telerik.WinControls.UI.RadGroupBox) && mErrorProvider != null)
			{
				mErrorProvider.OurErrorBinding(aCtr);
				RequiredCheck(aCtr, aDataColumn);
			}
			if (aCtr is Telerik.WinControls.UI.RadTextBox)
			{
				// A textbox on a string column with a positive MaxLength takes that limit. When
				// the current source is not a DataRow, the missing limit is logged instead.
				if (mDataSourceRow is System.Data.DataRow)
				{
					System.Data.DataColumn wColumn = ((System.Data.DataRow)mDataSourceRow).Table.Columns[aDataColumn];
					if (wColumn.DataType.Equals(typeof(string)) && wColumn.MaxLength > 0)
					{
						((Telerik.WinControls.UI.RadTextBox)aCtr).MaxLength = wColumn.MaxLength;
					}
				}
				else
				{
					Console.WriteLine(aCtr.Name + " is missing max length on the field " + aDataColumn);
					CommonLib.Logger.WriteWarning(aCtr.Name + " is missing max length on the field " + aDataColumn);
				}
				if (aDataColumn.EndsWith("address_line1"))
				{
					if (!((Telerik.WinControls.UI.RadTextBox)aCtr).Multiline)
					{
						((Telerik.WinControls.UI.RadTextBox)aCtr).TextChanging -= BindingHelper_TextChangingWatchingForAddressPastes;
						((Telerik.WinControls.UI.RadTextBox)aCtr).TextChanging += BindingHelper_TextChangingWatchingForAddressPastes;
					}
				}

			}
		}

		/// <summary>
		/// If writing to the row fails with a message mentioning DBNull, such as a blank textbox on
		/// an int or double column, DBNull is written directly. The binding's cancel flag is
		/// cleared so the update counts as done. Because the handler is static, the -=/+= pairs
		/// find the same delegate across helpers.
		/// </summary>
		private static void b_BindingComplete(object aSender, System.Windows.Forms.BindingCompleteEventArgs aArg)
		{
			if (aArg.BindingCompleteContext == System.Windows.Forms.BindingCompleteContext.DataSourceUpdate)
			{
				if (aArg.ErrorText.Contains("DBNull"))
				{
					((System.Data.DataRow)aArg.Binding.DataSource)[aArg.Binding.BindingMemberInfo.BindingField] = System.DBNull.Value;
					aArg.Cancel = false;
				}
			}
		}

		private void RequiredCheck(System.Windows.Forms.Control aCtr, System.Data.DataColumn aDataColumn)
		{
			RequiredCheck(aCtr, aDataColumn.ColumnName);
		}

		/// <summary>
		/// Adds the required-field bar only when the row implements IRequired, the control's Tag is
		/// not "NotRequired" and the row reports the column as required.
		/// </summary>
		private void RequiredCheck(System.Windows.Forms.Control aCtr, string aDataColumn)
		{
			if (mDataSourceRow is WCFClient.Validation.IRequired && !"NotRequired".Equals(aCtr.Tag))
			{
				if (((WCFClient.Validation.IRequired)mDataSourceRow).IsRequired(aDataColumn))
				{
					aCtr.Paint -= aCtr_Paint;
					aCtr.Paint += aCtr_Paint;
				}
			}
		}

		/// <summary>
		/// Undoes the handlers this class adds to a bound control: the Y/N converters,
		/// BindingComplete, the table RowChanged listener, the paint bar, the first-name split and
		/// the address paste watcher. Converters for dates, phones and currency stay on the Binding
		/// object.
		/// </summary>
		private void aCtr_Disposed(System.Object aSender, System.EventArgs aArg)
		{
			System.Windows.Forms.Control aCtr = (System.Windows.Forms.Control)aSender;
			if (aCtr.DataBindings.Count > 0)
			{
				System.Windows.Forms.Binding b = aCtr.DataBindings[0];
				b.Format -= aYNToBool;
				b.Parse -= aBoolToYN;
				b.BindingComplete -= b_BindingComplete;
				if (b.DataSource is System.Data.DataRow && ((System.Data.DataRow)b.DataSource).Table != null)
				{
					((System.Data.DataRow)b.DataSource).Table.RowChanged -= Table_RowChanged;
				}

			}
			aCtr.Paint -= aCtr_Paint;
			aCtr.LostFocus -= HandelFirstNameChangeSearchParse;
			aCtr.Disposed -= aCtr_Disposed;
			aCtr.Paint -= aCtr_Paint;
			if (aCtr is Telerik.WinControls.UI.RadTextBox)
			{
				((Telerik.WinControls.UI.RadTextBox)aCtr).TextChanging -= BindingHelper_TextChangingWatchingForAddressPastes;
			}
		}

		/// <summary>
		/// Draws a 1-pixel bar at x=0 (y 1 to 18, or 3 to 15 for check boxes) and recolors the
		/// companion asterisk label. Enabled empty input paints red: a date whose text does not
		/// parse, a drop-down with no selection, an unchecked check box, or blank text. Otherwise
		/// the bar is green when the provider reports the control valid, red when it does not, and
		/// absent when there is no provider.
		/// </summary>
		public static void aCtr_Paint(System.Object aSender, System.Windows.Forms.PaintEventArgs aArg, UILib.Components.ExtendedErrorProvider errorProvider)
		{
			bool wBadValue = false;
			System.Windows.Forms.Control aLabel = GetASTERISK((System.Windows.Forms.Control)aSender);
			System.Drawing.Rectangle missingPart = new System.Drawing.Rectangle(0, 1, 1, 18);
			if (aSender is Telerik.WinControls.UI.RadCheckBox)
				missingPart = new System.Drawing.Rectangle(0, 3, 1, 13);
			if (!((System.Windows.Forms.Control)aSender).Enabled)
			{
				wBadValue = false;
			}
			else if (aSender is UILib.Controls.DtPicker)
			{
				DateTime wTestDate = DateTime.MinValue;
				if (!CommonLib.DTHelper.SpecificTryParse(((UILib.Controls.DtPicker)aSender).ActualText, out wTestDate, ((UILib.Controls.DtPicker)aSender).PastDate))
				{
					wBadValue = true;
				}
			}
			else
			{
				if (aSender is Telerik.WinControls.UI.RadDropDownList && (((Telerik.WinControls.UI.RadDropDownList)aSender).DropDownListElement == null || ((Telerik.WinControls.UI.RadDropDownList)aSender).SelectedItem == null))
				{
					wBadValue = true;
				}
				else if (aSender is Telerik.WinControls.UI.RadCheckBox)
				{
					if (((Telerik.WinControls.UI.RadCheckBox)aSender).Checked == false)
						wBadValue = true;
				}
				else if (((System.Windows.Forms.Control)aSender).Text.Trim().Length == 0)
				{
					wBadValue = true;
				}
			}
			if (wBadValue) //Bug mantis 2350
			{ //providers paint green (valid) by default so we need to paint red, not erase
				aArg.Graphics.FillRectangle(System.Drawing.Brushes.OrangeRed, missingPart);
				// The label is recolored only when its color actually changes. Its parent is
				// invalidated so astrisk_Paint redraws the star in the new color.
				if (aLabel != null && aLabel.ForeColor != System.Drawing.Color.OrangeRed)
				{
					aLabel.ForeColor = System.Drawing.Color.OrangeRed;
					aLabel.Parent.Invalidate();
				}
			}
			else if (errorProvider != null)
			{
				if (errorProvider.IsControlValid((System.Windows.Forms.Control)aSender) || !((System.Windows.Forms.Control)aSender).Enabled)
				{
					aArg.Graphics.FillRectangle(System.Drawing.Brushes.Green, missingPart);
					if (aLabel != null && aLabel.ForeColor != System.Drawing.Color.Green)
					{
						aLabel.ForeColor = System.Drawing.Color.Green;
						aLabel.Parent.Invalidate();
					}
				}
				else
				{
					aArg.Graphics.FillRectangle(System.Drawing.Brushes.OrangeRed, missingPart);
					if (aLabel != null && aLabel.ForeColor != System.Drawing.Color.OrangeRed)
					{
						aLabel.ForeColor = System.Drawing.Color.OrangeRed;
						aLabel.Parent.Invalidate();
					}
				}
			}
		}
		/// <summary>
		/// This overload matches PaintEventHandler and supplies the helper's own error provider.
		/// </summary>
		public void aCtr_Paint(System.Object aSender, System.Windows.Forms.PaintEventArgs aArg)
		{
			aCtr_Paint(aSender, aArg, mErrorProvider);
		}

		/// <summary>
		/// Fills the list from the enum's names, showing underscores as spaces, so Not_Specified
		/// appears as "Not Specified". A read-only helper locks the control and skips error wiring.
		/// </summary>
		public void Add(Telerik.WinControls.UI.RadDropDownList aDropdown, System.Data.DataColumn aDataColumn, System.Type aEnumeratedType)
		{

			mControlObjects.Add(aDropdown);
			aDropdown.DataBindings.Clear();
			string[] wEnumNames = System.Enum.GetNames(aEnumeratedType);
			Dictionary<string, string> wEnumNameText = new Dictionary<string, string>();
			System.Windows.Forms.Binding wDataBinding;

			foreach (string wEnumName in wEnumNames)
				wEnumNameText.Add(wEnumName, wEnumName.Replace("_", " "));

			PopulateListOnly(aDropdown, wEnumNameText);
			wDataBinding = BuildBinding(aDropdown, mDataSourceRow, aDataColumn);
			if (wDataBinding != null)
			{
				if (aDropdown.DataBindings.Count > 0)
				{
					aDropdown.DataBindings.RemoveAt(0);
				}
				aDropdown.DataBindings.Add(wDataBinding);
			}
			if (mBlnReadOnly)
				UILib.Managers.AccessManager.KeepReadOnly(aDropdown);
			else
			{
				if (mErrorProvider != null)
				{
					mErrorProvider.OurErrorBinding(aDropdown);
					RequiredCheck(aDropdown, aDataColumn);
				}
			}
		}

		/// <summary>
		/// Removes whichever kind of binding the control has: the custom entry, the list
		/// membership, the first Binding and the phone formatter registration. When this helper has
		/// no custom bindings left, it drops itself from the static list. An optional provider has
		/// its errors for the control cleared.
		/// </summary>
		public void RemoveBinding(System.Windows.Forms.Control aCtr, UILib.Components.ExtendedErrorProvider aErrorProviderToClearAnyErrors = null)
		{
			if (mCustomBindings.Contains(aCtr))
			{
				RemoveCustomBinding(aCtr);
				if (mCustomBindings.Count == 0 && mReferencesWithCustomBindings.Contains(this.mThisAsAWeakReference))
					mReferencesWithCustomBindings.Remove(this.mThisAsAWeakReference);
			}
			if (mControlObjects.Contains(aCtr))
			{
				mControlObjects.Remove(aCtr);
			}
			if (aCtr.DataBindings.Count > 0)
			{
				aCtr.DataBindings.RemoveAt(0);
				if (aErrorProviderToClearAnyErrors != null)
				{
					aErrorProviderToClearAnyErrors.SetError(aCtr, "");
					aErrorProviderToClearAnyErrors.ErrorDropDown.AddError(aCtr, "", null);
				}
			}
			PhoneFormatter.UnRegisterControl(aCtr);
		}

		/// <summary>
		/// Removes only the map entry and the TextChanged save handlers. Formatters registered in
		/// CustomBinding stay registered.
		/// </summary>
		private void RemoveCustomBinding(System.Windows.Forms.Control aCtr)
		{
			if (mCustomBindings.Contains(aCtr))
			{
				mCustomBindings.Remove(aCtr);
			}
			aCtr.TextChanged -= SaveHeigthOnTxtChange;
			aCtr.TextChanged -= SaveWeightOnTxtChange;
		}

		/// <summary>
		/// The DataColumn binding path without access rules. Controls on
		/// provided_clinical_summary_flag also subscribe this helper to the static
		/// ProvidedClinicalSumarySetToY event until they are disposed.
		/// </summary>
		public void AddBinding(System.Windows.Forms.Control aCtr, System.Data.DataColumn aDataColumn)
		{
			if (CustomBinding(aCtr, aDataColumn.ColumnName))
			{ //setup because some procedures don't show weight and height....
				return;
			}
			if (aDataColumn != null && aDataColumn.ColumnName == "provided_clinical_summary_flag")
			{
				aCtr.Disposed -= ProvidedClinicalSummaryDisposed;
				aCtr.Disposed += ProvidedClinicalSummaryDisposed;

				ProvidedClinicalSumarySetToY -= BindingHelper_ProvidedClinicalSumarySetToY;
				ProvidedClinicalSumarySetToY += BindingHelper_ProvidedClinicalSumarySetToY;
			}
			mControlObjects.Add(aCtr);
			aCtr.DataBindings.Clear();
			EnableControlBasedOnContext(aCtr, aDataColumn.ColumnName);
			System.Windows.Forms.Binding wDataBinding = BuildBinding(aCtr, mDataSourceRow, aDataColumn);
			if (wDataBinding != null)
			{
				if (aCtr.DataBindings.Count > 0)
				{
					aCtr.DataBindings.RemoveAt(0);
				}
				aCtr.DataBindings.Add(wDataBinding);
			}
			// A read-only helper skips both the error binding and the required marker.
			if (!(aCtr is Telerik.WinControls.UI.RadGroupBox) && !mBlnReadOnly)
			{
				if (mErrorProvider != null)
				{
					mErrorProvider.OurErrorBinding(aCtr);
				}
				RequiredCheck(aCtr, aDataColumn);
			}

		}

		/// <summary>
		/// Static and shared by every helper. FireProvidedClinicalSumarySetToY raises it with a
		/// visit key, and each subscribed helper checks its own matching check boxes.
		/// </summary>
		public static event Action<int> ProvidedClinicalSumarySetToY;

		/// <summary>
		/// Checks each bound RadCheckBox on provided_clinical_summary_flag whose row is a visit row
		/// with the same visit_key.
		/// </summary>
		private void BindingHelper_ProvidedClinicalSumarySetToY(int aVisitKey)
		{
			foreach (object wObjC in this.mControlObjects)
			{
				if (wObjC is Telerik.WinControls.UI.RadCheckBox)
				{
					var wCheck = wObjC as Telerik.WinControls.UI.RadCheckBox;
					if (wCheck.DataBindings.Count > 0)
					{
						if (wCheck.DataBindings[0].BindingMemberInfo.BindingField == "provided_clinical_summary_flag")
						{
							if (wCheck.DataBindings[0].DataSource is WCFClient.ServiceReference.Visit.c_visitRow && ((WCFClient.ServiceReference.Visit.c_visitRow)wCheck.DataBindings[0].DataSource).visit_key == aVisitKey)
							{
								wCheck.Checked = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Disposing any one of these check boxes unsubscribes the whole helper from the static
		/// event.
		/// </summary>
		private void ProvidedClinicalSummaryDisposed(System.Object sender, System.EventArgs e)
		{
			if (sender is System.Windows.Forms.Control)
				((System.Windows.Forms.Control)sender).Disposed -= ProvidedClinicalSummaryDisposed;
			ProvidedClinicalSumarySetToY -= BindingHelper_ProvidedClinicalSumarySetToY;
		}

		/// <summary>
		/// Height and weight bypass the Binding system. The textbox is filled from the row, a
		/// formatter is registered, and TextChanged writes the value back. Any other column returns
		/// false so the caller binds it normally. A control belongs to only one helper: any other
		/// live helper holding it gives it up first.
		/// </summary>
		private bool CustomBinding(System.Windows.Forms.Control aCtr, string aColumnName)
		{
			if (!aColumnName.Equals("height") && !aColumnName.Equals("weight"))
				return false;

			// Iterates a copy so dead weak references can be removed from the shared list
			// mid-loop.
			foreach (WeakReference wWeakRef in mReferencesWithCustomBindings.ToList())
			{
				if (!wWeakRef.IsAlive)
				{
					mReferencesWithCustomBindings.Remove(wWeakRef);
				}
				else
				{
					BindingHelper wOtherH = wWeakRef.Target as BindingHelper;
					if (mThisAsAWeakReference != wWeakRef)
					{
						if (wOtherH != null && wOtherH.mCustomBindings.Contains(aCtr))
						{
							wOtherH.RemoveCustomBinding(aCtr);

						}
					}
				}
			}

			RemoveCustomBinding(aCtr);
			if (!mReferencesWithCustomBindings.Contains(this.mThisAsAWeakReference))
				mReferencesWithCustomBindings.Add(this.mThisAsAWeakReference);

			// The text is cleared first, so with no row, or a DBNull cell, the box stays empty.
			aCtr.Text = "";
			var wRow = mDataSourceRow as System.Data.DataRow;
			// The cast means custom-bound controls must be RadTextBox.
			if (wRow != null && wRow.Table.Columns[aColumnName].MaxLength > 0)
				((Telerik.WinControls.UI.RadTextBox)aCtr).MaxLength = wRow.Table.Columns[aColumnName].MaxLength;
			if (wRow != null)
			{
				if (wRow[aColumnName] != System.DBNull.Value)
				{
					// A stored value with any character above 127, or a '?', is logged with the
					// DataSet XML and a stack trace and then shown blank. "5'10" displays, while a
					// value using a typographic prime character is blanked.
					if (ContainsUTF16OutofRangeCharacters(wRow[aColumnName].ToString()) || wRow[aColumnName].ToString().Contains("?"))
					{
						string aString = "";
						if (wRow[aColumnName].ToString().Contains("?"))
						{
							aString = "Invalid Char '?'. ";
						}
						wRow.Table.DataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.ExcludeSchema;
						CommonLib.Logger.WriteError(aString + "Value for '" + aColumnName + "' in the database has some strange characters: '" + wRow[aColumnName].ToString() + "' " + wRow.Table.DataSet.GetXml());
						if (wRow.RowState == System.Data.DataRowState.Modified && !wRow[aColumnName].Equals(wRow[aColumnName, System.Data.DataRowVersion.Original]))
						{
							CommonLib.Logger.WriteError(aString + "Value for '" + aColumnName + "' in the database has some strange characters. Orig was '" + wRow[aColumnName, System.Data.DataRowVersion.Original].ToString() + "' ");
						}
						CommonLib.Logger.WriteError(aString + "Value for '" + aColumnName + "' in the database has some strange characters. Stacktrace: " + CaptureStackTrace()?.ToString());
						//Because of the strange characters, height is now being zapped in the gui.
						aCtr.Text = "";
					}
					else
					{
						aCtr.Text = wRow[aColumnName].ToString();
					}
				}
			}
			// The TextChanged handler is attached only after the first manual call, so the initial
			// fill does not run the save twice. The metric formatter is used when the configured
			// format value is 2.
			if (aColumnName.Equals("height"))
			{
				//give it the ititial values, will fire off the true formatters
				this.SaveHeigthOnTxtChange(aCtr, null);
				if (CommonLib.Configuration.Config.HeightAndWeightFormat.CurrentValue == 2)
				{
					HeightFormatterMetric.RegisterControl(aCtr);
				}
				else
				{
					HeightFormatter.RegisterControl(aCtr);
				}
				aCtr.TextChanged -= SaveHeigthOnTxtChange;
				aCtr.Disposed -= aCtrCustomBindingDisposed;
				aCtr.Disposed += aCtrCustomBindingDisposed;
				aCtr.TextChanged += SaveHeigthOnTxtChange;
			}
			else if (aColumnName.Equals("weight"))
			{
				//give it the ititial values, will fire off the true formatters
				this.SaveWeightOnTxtChange(aCtr, null);
				WeightFormatter.RegisterControl(aCtr);
				aCtr.TextChanged -= SaveWeightOnTxtChange;
				aCtr.TextChanged += SaveWeightOnTxtChange;
				aCtr.Disposed -= aCtrCustomBindingDisposed;
				aCtr.Disposed += aCtrCustomBindingDisposed;
			}
			// Hashtable.Add throws on a duplicate key; the RemoveCustomBinding call above ensures
			// the key is absent.
			mCustomBindings.Add(aCtr, aColumnName);
			//LoH provider needs this, other won't cause data issues 2018-4-16
			var blah = mErrorProvider?.GetError(aCtr);
			// The control is revalidated only if an error is currently shown for it.
			if (!string.IsNullOrEmpty(blah))
			{
				mErrorProvider.Validate(aCtr, null, null, null);
			}
			return true;
		}

		private void aCtrCustomBindingDisposed(object sender, EventArgs e)
		{
			((System.Windows.Forms.Control)sender).TextChanged -= SaveHeigthOnTxtChange;
			((System.Windows.Forms.Control)sender).TextChanged -= SaveWeightOnTxtChange;
		}

		/// <summary>
		/// Returns true as soon as any character is above 127; for example "café" gives true. An
		/// empty string gives false.
		/// </summary>
		private bool ContainsUTF16OutofRangeCharacters(string v)
		{
			string s = v;
			foreach (char c in s)
			{
				if (c > 127 || c < 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Creates a System.Diagnostics.StackTrace for the current call stack through the lazily
		/// resolved type and returns its text for logging.
		/// </summary>
		private static object CaptureStackTrace()
		{
			return Activator.CreateInstance(_stackTraceType.Value).ToString();
		}

		private static Lazy<Type> _stackTraceType = new Lazy<Type>(() => Type.GetType("System.Diagnostics.StackTrace"));

		System.Windows.Forms.CurrencyManager currencyManager;
		public static System.Reflection.BindingFlags NonPublicInstanceFlags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
		/// <summary>
		/// A reentrancy guard shared by the height and weight handlers. Setting Text inside them
		/// raises TextChanged again, and the nested call returns at once.
		/// </summary>
		private bool mBoolInTextChange;

		/// <summary>
		/// Writes the height textbox back to the row. Nothing is saved until the parent content's
		/// private mHasLoaded field, read by reflection, is true. In read-only mode the text is
		/// restored from the row instead. The formatted value is stored in height, padded to 10
		/// characters.
		/// </summary>
		private void SaveHeigthOnTxtChange(object sender, EventArgs e)
		{
			System.Windows.Forms.Control parentContent = UILib.Helpers.CtrHelper.GetParentContent((System.Windows.Forms.Control)sender);
			if (parentContent == null)
				return;
			System.Reflection.FieldInfo fi = parentContent.GetType().GetField("mHasLoaded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.FlattenHierarchy);
			if (fi.GetValue(parentContent).Equals(false)) //setting it for the first time, no need to save heigth
				return;
			if (this.mBoolInTextChange)
				return;
			if (((System.Windows.Forms.Control)sender).IsDisposed)
			{
				((Telerik.WinControls.UI.RadTextBox)sender).TextChanged -= SaveHeigthOnTxtChange;
				return; //textchanged invoked after they bound the heigth text to the new UC. 2014 09 17
			}
			this.mBoolInTextChange = true;
			try
			{
				var aRow = this.mDataSourceRow as System.Data.DataRow;
				if (mBlnReadOnly)
				{
					if (aRow[WCFClient.DSRef.Visit.c_visit.heightColumn.ColumnName] != System.DBNull.Value)
					{
						((Telerik.WinControls.UI.RadTextBox)sender).Text = aRow[WCFClient.DSRef.Visit.c_visit.heightColumn.ColumnName].ToString().Trim();
					}
					else
					{
						((Telerik.WinControls.UI.RadTextBox)sender).Text = "";
					}
				}
				// The formatter works on the live text, then the mask format adjusts the value and
				// syncs height_value on the row.
				System.Windows.Forms.ConvertEventArgs wConvertArgs = new System.Windows.Forms.ConvertEventArgs(((Telerik.WinControls.UI.RadTextBox)sender).Text.Trim(), typeof(String));
				if (CommonLib.Configuration.Config.HeightAndWeightFormat.CurrentValue == 2)
				{
					HeightFormatterMetric.heightTextChanged(sender, e);
					this.wAjustForHeightMaskMetric_Format(sender, wConvertArgs);
				}
				else
				{
					HeightFormatter.heightTextChanged(sender, e);
					this.wAjustForHeightMask_Format(sender, wConvertArgs);
				}
				if (aRow != null && !mBlnReadOnly && aRow.Table.Columns.Contains(WCFClient.DSRef.Visit.c_visit.heightColumn.ColumnName))
				{
					string wString = wConvertArgs.Value.ToString();
					if (ContainsUTF16OutofRangeCharacters(wString) || wString.Contains("?"))
					{
						string aString = "";
						if (wString.Contains("?"))
						{
							aString = "Invalid Char '?'. ";
						}
						aRow.Table.DataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.ExcludeSchema;
						CommonLib.Logger.WriteError(aString + "User entered value for 'height' has some strange characters: '" + wString + "' " + aRow.Table.DataSet.GetXml());
						CommonLib.Logger.WriteError(aString + "User entered value for 'height' has some strange characters. Stacktrace: " + CaptureStackTrace()?.ToString());
						//Because of the strange characters, height is now being zapped in the gui. This will never be changed in DB.
						wConvertArgs.Value = "";
					}
					// Stored values are right-padded to 10 characters, so "5'10" is saved as
					// "5'10" followed by six spaces. Longer values are stored unchanged.
					CommonLib.DataSetHelper.SetValue(aRow, WCFClient.DSRef.Visit.c_visit.heightColumn, wConvertArgs.Value.ToString().Trim().PadRight(10));
				}
			}
			finally
			{
				mBoolInTextChange = false;
			}
		}

		/// <summary>
		/// The weight equivalent. All-mask input becomes DBNull, the formatted string has
		/// underscores removed and is padded to 10, and a null from the formatter also becomes
		/// DBNull. Suspect characters are logged for both the raw and the formatted value, and only
		/// the second check blanks what is stored.
		/// </summary>
		private void SaveWeightOnTxtChange(object sender, EventArgs e)
		{
			System.Windows.Forms.Control parentContent = UILib.Helpers.CtrHelper.GetParentContent((System.Windows.Forms.Control)sender);
			if (parentContent == null)
				return;
			System.Reflection.FieldInfo fi = parentContent.GetType().GetField("mHasLoaded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.FlattenHierarchy);
			if (fi.GetValue(parentContent).Equals(false)) //setting it for the first time, no need to save heigth
				return;
			if (this.mBoolInTextChange)
				return;
			if (((System.Windows.Forms.Control)sender).IsDisposed)
			{
				((Telerik.WinControls.UI.RadTextBox)sender).TextChanged -= SaveWeightOnTxtChange;
				return; //textchanged invoked after they bound the heigth text to the new UC. 2014 09 17
			}
			this.mBoolInTextChange = true;
			try
			{
				var wRow = this.mDataSourceRow as System.Data.DataRow;
				if (mBlnReadOnly)
				{
					if (wRow[WCFClient.DSRef.Visit.c_visit.weightColumn.ColumnName] != System.DBNull.Value)
					{
						((Telerik.WinControls.UI.RadTextBox)sender).Text = wRow[WCFClient.DSRef.Visit.c_visit.weightColumn.ColumnName].ToString().Trim();
					}
					else
					{
						((Telerik.WinControls.UI.RadTextBox)sender).Text = "";
					}
				}
				WeightFormatter.weightTextChanged(sender, e);
				object wNew = ((Telerik.WinControls.UI.RadTextBox)sender).Text.Trim();
				if (WeightFormatter.StripMask(wNew.ToString()).Length <= 0)
					wNew = System.DBNull.Value;
				if (ContainsUTF16OutofRangeCharacters(wNew.ToString()) || wNew.ToString().Contains("?"))
				{
					string aString = "";
					if (wNew.ToString().Contains("?"))
					{
						aString = "Invalid Char '?'. ";
					}
					wRow.Table.DataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.ExcludeSchema;
					CommonLib.Logger.WriteError(aString + "User entered value for 'weight' has some strange characters*: '" + wNew.ToString() + "' " + wRow.Table.DataSet.GetXml());
					CommonLib.Logger.WriteError(aString + "User entered value for 'weight' has some strange characters. Stacktrace*: " + CaptureStackTrace()?.ToString());
				}
				wNew = WeightFormatter.Format(wNew);
				if (wNew is string)
					wNew = ((string)wNew).Replace("_", "").Trim().PadRight(10);
				if (wNew == null)
					wNew = System.DBNull.Value;
				var wErrorMsg = this.mErrorProvider?.GetError((System.Windows.Forms.Control)sender);
				if (wRow != null && !mBlnReadOnly && wRow.Table.Columns.Contains(WCFClient.DSRef.Visit.c_visit.weightColumn.ColumnName))
				{
					string wString = wNew.ToString();
					if (ContainsUTF16OutofRangeCharacters(wString) || wString.Contains("?"))
					{
						string aString = "";
						if (wString.Contains("?"))
						{
							aString = "Invalid Char '?'. ";
						}
						wRow.Table.DataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.ExcludeSchema;
						CommonLib.Logger.WriteError(aString + "User entered value for 'weight' has some strange characters: '" + wString + "' " + wRow.Table.DataSet.GetXml());
						CommonLib.Logger.WriteError(aString + "User entered value for 'weight' has some strange characters. Stacktrace: " + CaptureStackTrace()?.ToString());
						//Because of the strange characters, weight is now being zapped in the gui.
						wNew = "";
					}
					CommonLib.DataSetHelper.SetValue(wRow, WCFClient.DSRef.Visit.c_visit.weightColumn, wNew);
				}
			}
			finally
			{
				mBoolInTextChange = false;
			}
		}

		/// <summary>
		/// Finds or creates the asterisk for a control. The control before it in tab order must be
		/// a label; right-to-left layouts get none. A new star is a hidden child RadLabel named
		/// "&lt;label&gt;_ASTERISK" whose ForeColor carries the color, and astrisk_Paint draws it.
		/// </summary>
		private static System.Windows.Forms.Control GetASTERISK(System.Windows.Forms.Control aCtr)
		{
			if (aCtr.RightToLeft == System.Windows.Forms.RightToLeft.No)
			{
				System.Windows.Forms.Control aPrevCtr = aCtr.Parent.GetNextControl(aCtr, false);
				if (aPrevCtr is Telerik.WinControls.UI.RadLabel || aPrevCtr is System.Windows.Forms.Label)
				{
					while (aPrevCtr.Name.EndsWith("_ASTERISK") && aPrevCtr.TabStop == false)
					{
						aPrevCtr = aPrevCtr.Parent;
					}
					System.Windows.Forms.Control[] aFoundCtrs = aPrevCtr.Controls.Find(aPrevCtr.Name + "_ASTERISK", false);
					if (aFoundCtrs != null && aFoundCtrs.Length > 0)
					{
						return aFoundCtrs[0];
					}
					else
					{
						// Trailing spaces make room for the drawn star, and
						// wPrevControl_TextChanged keeps three spaces at the end after any later
						// text change.
						aPrevCtr.Text += "  ";
						aPrevCtr.TextChanged -= wPrevControl_TextChanged;
						aPrevCtr.TextChanged += wPrevControl_TextChanged;
						Telerik.WinControls.UI.RadLabel aAstriskLabel = new Telerik.WinControls.UI.RadLabel();
						aPrevCtr.Paint += astrisk_Paint;
						aPrevCtr.Disposed += wPrevControl_Disposed;
						aAstriskLabel.Name = aPrevCtr.Name + "_ASTERISK";
						aAstriskLabel.EnableTheming = false;
						aAstriskLabel.Font = aPrevCtr.Font;
						aAstriskLabel.ForeColor = System.Drawing.Color.Red;
						aAstriskLabel.Text = "*";
						aAstriskLabel.TabStop = false;
						aAstriskLabel.TabIndex = int.MaxValue;
						aAstriskLabel.Visible = false;
						aPrevCtr.Controls.Add(aAstriskLabel);
						return aAstriskLabel;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The handler detaches while it edits the text, so appending the spaces does not call it
		/// again.
		/// </summary>
		private static void wPrevControl_TextChanged(System.Object sender, System.EventArgs e)
		{
			((System.Windows.Forms.Control)sender).TextChanged -= wPrevControl_TextChanged;
			try
			{
				if (!((System.Windows.Forms.Control)sender).Text.EndsWith("   "))
				{
					((System.Windows.Forms.Control)sender).Text += "   ";
				}
			}
			finally
			{
				((System.Windows.Forms.Control)sender).TextChanged += wPrevControl_TextChanged;
			}
		}

		/// <summary>
		/// The child star label is disposed along with its label.
		/// </summary>
		private static void wPrevControl_Disposed(System.Object sender, System.EventArgs e)
		{
			var wPrevCtr = (System.Windows.Forms.Control)sender;
			System.Windows.Forms.Control[] aFoundCtrs = wPrevCtr.Controls.Find(wPrevCtr.Name + "_ASTERISK", false);
			wPrevCtr.TextChanged -= wPrevControl_TextChanged;
			if (aFoundCtrs != null && aFoundCtrs.Length > 0 && aFoundCtrs[0].IsDisposed == false)
			{
				aFoundCtrs[0].Dispose();
			}
		}

		/// <summary>
		/// Draws "*" 8 pixels in from the right edge of the clip rectangle, in the star label's
		/// color. Any exception during paint is swallowed.
		/// </summary>
		private static void astrisk_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				var wPrevCtr = (System.Windows.Forms.Control)sender;
				if (wPrevCtr.Visible)
				{
					System.Windows.Forms.Control[] aFoundCtrs = wPrevCtr.Controls.Find(wPrevCtr.Name + "_ASTERISK", false);
					if (aFoundCtrs != null && aFoundCtrs.Length > 0)
					{
						System.Drawing.Brush aBrush = new System.Drawing.SolidBrush(aFoundCtrs[0].ForeColor);
						e.Graphics.DrawString("*", ((System.Windows.Forms.Control)sender).Font, aBrush, new System.Drawing.PointF(e.ClipRectangle.Width - 8, 2));
						aBrush.Dispose();
					}
				}
			}
			catch
			{
			}
		}

		private static void wPrevControl_SizeChanged(System.Object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Pushes the row's trimmed value into the drop-down. The control must already have a
		/// binding.
		/// </summary>
		public void SelectValue(UILib.Controls.RDropDownBox cbx)
		{
			if (mDataSourceRow is System.Data.DataRow)
			{
				object wValue = ((System.Data.DataRow)mDataSourceRow)[((System.Windows.Forms.Control)cbx).DataBindings[0].BindingMemberInfo.BindingField];
				cbx.SelectedValue = wValue.ToString().Trim();
				cbx.SelectedValue = wValue.ToString().Trim();
			}
		}

		public void Add(UILib.Controls.RGridView aCtr, System.Data.DataTable aDataTable)
		{
		}

		/// <summary>
		/// Sets up a drop-down over a lookup table: style, lookup collection, event wiring,
		/// binding, and then cascading and read-only rules. A DataSet named "na" is not a lookup
		/// dataset, so the collection keeps it as NonLookupDS with an empty name, and cbx_Enter
		/// reads from it directly.
		/// </summary>
		public void Add(Telerik.WinControls.UI.RadDropDownList cbx, System.Data.DataColumn aDataColumn, System.Data.DataTable aDataTable)
		{
			cbx.SuspendLayout();
			cbx.DataBindings.Clear();
			try
			{
				// Only laterality and body part inside the procedure-modifiers group are
				// non-editable DropDownList; every other drop-down is editable.
				if (cbx.Name == "cbxLaterality" || cbx.Name == "cbxBodyPart")
				{
					if (cbx.Parent != null && cbx.Parent.Name == "gbProcedureModifiers")
					{
						cbx.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
						cbx.DropDownListElement.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
					}
					else
						cbx.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
				}
				else
					cbx.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
				cbx.Enter += cbx_SetAutoCompleteOnEnter;
				LookupValuesCollection wLookupValues = new LookupValuesCollection();
				if (aDataTable.DataSet.DataSetName.Equals("na"))
				{
					wLookupValues.DataSetName = "";
					wLookupValues.NonLookupDS = aDataTable.DataSet;
				}
				else
				{
					wLookupValues.DataSetName = aDataTable.DataSet.DataSetName;
				}
				wLookupValues.DataTableName = aDataTable.TableName;
				wLookupValues.Init(cbx, aDataTable, DataHelper.GetValueForSelect(mDataSourceRow, aDataColumn));
				cbx.ValueMember = "Key";
				cbx.DisplayMember = "ShortDesc";
				cbx.DataSource = wLookupValues;


				// Every handler is removed before being added, so calling Add again on the same
				// control does not stack subscriptions.
				cbx.MouseEnter -= cbx_MouseEnter;
				cbx.GotFocus -= cbx_GotFocus;
				cbx.DropDownListElement.TextBox.KeyPress -= cbx_KeyPress;
				cbx.DropDownListElement.TextBox.KeyDown -= cbx_KeyDown;
				cbx.DropDownListElement.TextBox.MouseDown -= cbx_MouseDown;
				cbx.Enter -= BindingHelper_BeforePopupOpening;
				cbx.PopupOpening -= cbx_PopupOpening;
				cbx.PopupClosing -= cbx_PopupClosing;
				cbx.PopupClosed -= cbx_PopupClosed;
				cbx.ToolTipTextNeeded -= cbx_ToolTipTextNeeded;
				cbx.Disposed -= cbx_Disposed;

				cbx.MouseEnter += cbx_MouseEnter;
				cbx.GotFocus += cbx_GotFocus;
				// The inner textbox's Tag points back at the drop-down. Handlers that receive the
				// text element use it to find the control.
				cbx.DropDownListElement.TextBox.Tag = cbx;
				cbx.Enter += BindingHelper_BeforePopupOpening;
				cbx.DropDownListElement.TextBox.KeyPress += cbx_KeyPress;
				cbx.DropDownListElement.TextBox.KeyDown += cbx_KeyDown;
				cbx.DropDownListElement.TextBox.MouseDown += cbx_MouseDown;
				cbx.PopupOpening += cbx_PopupOpening;
				cbx.PopupClosing += cbx_PopupClosing;
				cbx.PopupClosed += cbx_PopupClosed;
				cbx.ToolTipTextNeeded += cbx_ToolTipTextNeeded;
				// Laterality lists use ShouldShowItem as their item filter.
				if (aDataColumn.ColumnName.Equals(WCFClient.DSRef.Study.c_study_item.laterality_codeColumn.ColumnName))
					cbx.Filter = ShouldShowItem;
				cbx.Disposed += cbx_Disposed;
				mControlObjects.Add(cbx);
				EnableControlBasedOnContext(cbx, aDataColumn.ColumnName);
				ControlDisplayedValuesBasedOnContext(cbx, mDataSourceRow, aDataColumn.ColumnName);

				System.Windows.Forms.Binding wDataBinding = BuildBinding(cbx, mDataSourceRow, aDataColumn);
				if (wDataBinding != null)
				{
					if (cbx.DataBindings.Count > 0)
					{
						cbx.DataBindings.RemoveAt(0);
					}
					cbx.DataBindings.Add(wDataBinding);
				}
				if (mBlnReadOnly)
				{
					UILib.Managers.AccessManager.KeepReadOnly(cbx);
				}
				else
				{
					if (mErrorProvider != null)
					{
						mErrorProvider.OurErrorBinding(cbx);
						RequiredCheck(cbx, aDataColumn);
					}
				}
				if (aDataColumn.ColumnName.Equals(WCFClient.DSRef.Study.c_study_item.laterality_codeColumn.ColumnName))
				{
					cbx.DataBindings.Remove(wDataBinding);
					cbx.DataBindings.Add(wDataBinding);
				}
			}
			finally
			{
				cbx.ResumeLayout();
			}
			ProcessDepCbxControls(cbx, aDataColumn, aDataTable);
			// The filler_site_code drop-down waits until it is first visible, then hooks
			// SelectedValueChanged to raise the static FillerSiteCodeChanged event.
			if (aDataColumn.ColumnName == WCFClient.DSRef.Study.c_study.filler_site_codeColumn.ColumnName)
			{
				cbx.VisibleChanged -= Cbx_VisibleChanged;
				cbx.VisibleChanged += Cbx_VisibleChanged;
			}
			if (ReadOnlyFields != null && ReadOnlyFields.Contains(aDataColumn.ColumnName))
			{
				if (mControlsDisabledDueToReadOnlyFields == null)
				{
					mControlsDisabledDueToReadOnlyFields = new List<System.Windows.Forms.Control>();
				}
				mControlsDisabledDueToReadOnlyFields.Add(cbx);
				KeepControlDisabled(cbx, true);
			}
		}

		/// <summary>
		/// One-shot: once the control is visible, the handler removes itself and attaches the
		/// value-changed hook.
		/// </summary>
		private void Cbx_VisibleChanged(object sender, EventArgs e)
		{
			Telerik.WinControls.UI.RadDropDownList cbx = (Telerik.WinControls.UI.RadDropDownList)sender;
			if (cbx.Visible)
			{
				cbx.VisibleChanged -= Cbx_VisibleChanged;
				cbx.SelectedValueChanged -= filler_site_code_SelectedValueChanged;
				cbx.SelectedValueChanged += filler_site_code_SelectedValueChanged;
			}
		}

		private void Cbx_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
		}

		/// <summary>
		/// On enter, a laterality drop-down is set from the procedure's default laterality when
		/// that procedure requires one. The list then shows LongDesc, and PopupClosing switches
		/// back to ShortDesc.
		/// </summary>
		private void BindingHelper_BeforePopupOpening(object sender, System.EventArgs e)
		{
			Telerik.WinControls.UI.RadDropDownList cbx = null;
			if (sender is Telerik.WinControls.UI.RadDropDownList)
			{
				cbx = (Telerik.WinControls.UI.RadDropDownList)sender;
			}
			else
				cbx = (Telerik.WinControls.UI.RadDropDownList)((Telerik.WinControls.UI.RadDropDownListElement)sender).TextBox.Tag;
			if (cbx.Name.Equals("cbxLaterality") && cbx.DataBindings.Count > 0)
			{ //auto set laterality
				var wRow = (System.Data.DataRow)cbx.DataBindings[0].DataSource;
				var wRCT = WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.ProcedureCode>().l_procedure_code.FindByprocedure_code(wRow[WCFClient.DSRef.Study.c_study_item.procedure_codeColumn.ColumnName].ToString().Replace("'", "''"));
				if (wRCT.Islaterality_codeNull() == false)
				{
					if (wRCT.laterality_required_flag == "Y")
					{
						cbx.SelectedValue = wRCT.laterality_code;
					}
				}
			}
			cbx.DisplayMember = "LongDesc";
			cbx.ValueMember = "Key";
		}

		/// <summary>
		/// Item filter for laterality lists. A bilateral laterality is hidden when the row's
		/// procedure does not allow bilateral. Everything else is shown, including null-valued
		/// items and rows that are deleted or detached. The owning drop-down is found by walking
		/// from the item's popup up to its element tree.
		/// </summary>
		public static bool ShouldShowItem(Telerik.WinControls.UI.RadListDataItem aItem)
		{
			Telerik.WinControls.UI.RadDropDownList cbx = ((Telerik.WinControls.UI.RadDropDownListElement)((Telerik.WinControls.UI.RadEditorPopupControlBase)aItem.OwnerControl).OwnerElement).ElementTree.Control as Telerik.WinControls.UI.RadDropDownList;
			if (cbx != null && cbx.DataBindings.Count > 0)
			{
				if (cbx.DataBindings[0].BindingMemberInfo.BindingField.Equals("laterality_code"))
				{
					if (aItem.Value != null && aItem.Value != System.DBNull.Value)
					{
						string laterality_code = aItem.Value.ToString();
						if (cbx.DataBindings[0].DataSource is System.Data.DataRow)
						{
							var aRow = (System.Data.DataRow)cbx.DataBindings[0].DataSource;
							if (aRow.Table.Columns.Contains(WCFClient.DSRef.Study.c_study_item.procedure_codeColumn.ColumnName) && aRow.RowState != System.Data.DataRowState.Deleted && aRow.RowState != System.Data.DataRowState.Detached)
							{
								object aProcCode = aRow[WCFClient.DSRef.Study.c_study_item.procedure_codeColumn.ColumnName];
								if (aProcCode != System.DBNull.Value)
								{
									var wProcCodeRow = WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.ProcedureCode>().l_procedure_code.FindByprocedure_code(aProcCode.ToString());
									if (wProcCodeRow.allow_bilateral_flag == "N")
									{
										var wLateralityRow = WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Laterality>().l_laterality.FindBylaterality_code(laterality_code);
										if (wLateralityRow != null)
										{
											if (wLateralityRow.bilateral_flag == "Y")
											{
												return false;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Raised with the content container as sender and null event args.
		/// </summary>
		public static event EventHandler FillerSiteCodeChanged;

		private void filler_site_code_SelectedValueChanged(object sender, EventArgs e)
		{
			if (((System.Windows.Forms.Control)sender).IsDisposed)
			{
				((Telerik.WinControls.UI.RadDropDownList)sender).SelectedValueChanged -= filler_site_code_SelectedValueChanged;
				return;
			}
			System.Windows.Forms.Control wCtr = UILib.Helpers.CtrHelper.GetContentBase((System.Windows.Forms.Control)sender);
			if (FillerSiteCodeChanged != null)
			{
				FillerSiteCodeChanged(wCtr, null);
			}
		}

		public static void cbx_SetAutoCompleteOnEnter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Unhooks everything the Add and PopulateListOnly methods attach and clears the textbox
		/// back-reference in Tag. For a bound drop-down it also drops the data and autocomplete
		/// sources. The control is then removed from mControlObjects.
		/// </summary>
		public void cbx_Disposed(System.Object sender, System.EventArgs e)
		{
			Telerik.WinControls.UI.RadDropDownList cbx = (Telerik.WinControls.UI.RadDropDownList)sender;
			cbx.MouseEnter -= cbx_MouseEnter;
			cbx.GotFocus -= cbx_GotFocus;
			if (cbx.DropDownListElement != null && cbx.DropDownListElement.TextBox != null)
			{
				cbx.DropDownListElement.TextBox.KeyPress -= cbx_KeyPress;
				cbx.DropDownListElement.TextBox.KeyDown -= cbx_KeyDown;
				cbx.DropDownListElement.TextBox.MouseDown -= cbx_MouseDown;
			}
			cbx.Enter -= BindingHelper_BeforePopupOpening;
			cbx.PopupOpening -= cbx_PopupOpening;
			cbx.PopupClosing -= cbx_PopupClosing;
			cbx.PopupClosed -= cbx_PopupClosed;
			cbx.ToolTipTextNeeded -= cbx_ToolTipTextNeeded;
			cbx.SelectedValueChanged -= wCbx_SelectedValueChanged;
			cbx.SelectedIndexChanging -= wCbx_SelectedIndexChanging;
			cbx.VisualListItemFormatting -= wCbx_VisualListItemFormatting;
			if (cbx.DropDownListElement != null)
			{
				cbx.DropDownListElement.TextBox.Tag = null; //I made this on purpose instead of a hashtable because I wanted it gone forever
			}
			if (cbx.DataBindings.Count > 0)
			{
				cbx.DataBindings.Clear();
				cbx.DataSource = null;
				cbx.AutoCompleteDataSource = null;
			}
			if (mControlObjects != null && ((IEnumerable<object>)mControlObjects).Contains(sender))
				mControlObjects.Remove((System.Windows.Forms.Control)sender);
		}

		/// <summary>
		/// Adds the dictionary items, then sets the parent/child metadata.
		/// OrigTableNameForChildParentRel takes the place of the table name in GetTableDisplayed,
		/// and CodeColumn is the column children are filtered on in cbx_Enter.
		/// </summary>
		public void Add(Telerik.WinControls.UI.RadDropDownList cbx, System.Data.DataColumn aDataColumn, System.Collections.Generic.Dictionary<string, string> aKeyValuePairs, string aOrigTableNameForChildParentRel, string aLookupCodeColumnName)
		{
			Add(cbx, aDataColumn, aKeyValuePairs);
			LookupValuesCollection wColl = (LookupValuesCollection)cbx.DataSource;
			wColl.OrigTableNameForChildParentRel = aOrigTableNameForChildParentRel;
			wColl.CodeColumn = aLookupCodeColumnName;
		}

		/// <summary>
		/// Items come from the dictionary only when the RDropDownBox has no GetLookupListAction.
		/// Binding then goes through the DataColumn Add, so access rules apply.
		/// </summary>
		public void Add(Telerik.WinControls.UI.RadDropDownList cbx, System.Data.DataColumn aDataColumn, System.Collections.Generic.Dictionary<string, string> aKeyValuePairs)
		{
			cbx.DataBindings.Clear();
			if ((cbx as UILib.Controls.RDropDownBox).GetLookupListAction == null)
				PopulateListOnly(cbx, aKeyValuePairs);
			Add((System.Windows.Forms.Control)cbx, aDataColumn);
		}

		public void Add(Telerik.WinControls.UI.RadDropDownList cbx, System.Data.DataColumn aDataColumn, List<KeyValuePair<string, string>> aKeyValuePairs)
		{
			cbx.DataBindings.Clear();
			PopulateListOnly(cbx, aKeyValuePairs);
			Add((System.Windows.Forms.Control)cbx, aDataColumn);
		}

		public void Add(Telerik.WinControls.UI.RadDropDownList cbx, System.Data.DataColumn aDataColumn, System.Collections.Generic.Dictionary<int, string> aKeyValuePairs)
		{
			cbx.DataBindings.Clear();
			PopulateListOnly(cbx, aKeyValuePairs);
			Add((System.Windows.Forms.Control)cbx, aDataColumn);
		}

		public void Add(Telerik.WinControls.UI.RadDropDownList cbx, System.Data.DataColumn aDataColumn, LookupValuesCollection aLVC)
		{
			cbx.DataBindings.Clear();
			PopulateListOnly(cbx, aLVC);
			Add((System.Windows.Forms.Control)cbx, aDataColumn);
		}

		/// <summary>
		/// For each child drop-down, a close by CloseCalled, or a null child, clears the
		/// drop-down's ListElement.Tag. Parent_SelectedValueChanged checks that Tag for
		/// "PopupClosed" before reopening a list.
		/// </summary>
		private void cbx_PopupClosed(object sender, Telerik.WinControls.UI.RadPopupClosedEventArgs args)
		{
			Telerik.WinControls.UI.RadDropDownListElement cbx = sender as Telerik.WinControls.UI.RadDropDownListElement ?? ((Telerik.WinControls.UI.RadDropDownList)sender).DropDownListElement;
			var wChildren = GetChildControl((Telerik.WinControls.UI.RadDropDownList)cbx.TextBox.Tag);
			foreach (var wChild in wChildren)
			{
				if (wChild == null || (args.CloseReason == Telerik.WinControls.UI.RadPopupCloseReason.CloseCalled))
				{ //OK click must have scrolled accidentally
					((Telerik.WinControls.UI.RadDropDownList)cbx.TextBox.Tag).ListElement.Tag = null;
				}
			}
		}

		/// <summary>
		/// Formats autocomplete suggestion items. HTML rendering is turned on, the text is replaced
		/// with the helper's HTML, right-to-left alignment is applied, and items whose value is not
		/// in AllowableItems are disabled. A null value is compared as "".
		/// </summary>
		public static void cbx_VisualListItemFormatting(object sender, Telerik.WinControls.UI.VisualItemFormattingEventArgs args)
		{
			args.VisualItem.DisableHTMLRendering = false;
			Telerik.WinControls.UI.RadListElement cbx = args.VisualItem.Data.Owner;
			// The list's Filter delegate must belong to a CustomAutoSuggestHelper for this cast to
			// succeed.
			CustomAutoSuggestHelper wHelper = (CustomAutoSuggestHelper)cbx.Filter.Target;

			if (CtrHelper.MasterRightToLeft == System.Windows.Forms.RightToLeft.Yes)
			{
				args.VisualItem.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
				args.VisualItem.Alignment = System.Drawing.ContentAlignment.TopRight;
			}

			args.VisualItem.Text = wHelper.GetHTML(args.VisualItem.Data.Text);
			if (wHelper.AllowableItems != null && wHelper.AllowableItems.Count > 0)
			{
				args.VisualItem.Enabled = wHelper.AllowableItems.Contains(args.VisualItem.Data.Value == null ? "" : args.VisualItem.Data.Value.ToString());
			}
		}

		private static System.Windows.Forms.Timer mPostFormatingTimmer = null;
		private static void tmr_Tick(object sender, EventArgs e)
		{
			if (sender == null)
				return;
			Telerik.WinControls.UI.RadListVisualItem aVisual = (Telerik.WinControls.UI.RadListVisualItem)mPostFormatingTimmer.Tag;
			mPostFormatingTimmer.Dispose();
			mPostFormatingTimmer = null;
			//this keep coming back null, guess it is really disposing the items
			if (aVisual == null || aVisual.IsDisposed || aVisual.IsDisposing || aVisual.Data == null)
				return;

			Telerik.WinControls.UI.RadListElement wOwner = aVisual.Data.Owner;
			if (wOwner == null || wOwner.Filter == null)
				return;
			CustomAutoSuggestHelper wHelper = (CustomAutoSuggestHelper)wOwner.Filter.Target;
			if (wHelper == null)
				return;
			aVisual.DisableHTMLRendering = false;
			aVisual.Text = wHelper.GetHTML(aVisual.Data.Text);
		}

		/// <summary>
		/// Points autocomplete at the drop-down's current DataSource with Key and LongDesc, then
		/// installs CustomAutoSuggestHelper once. The old helper is removed through reflection from
		/// the element's private autoCompleteHelpers list and disposed together with its drop-down
		/// list.
		/// </summary>
		public static void AutoCompleteForLookupCollection(Telerik.WinControls.UI.RadDropDownList wCbx, LookupValuesCollection llColection, List<string> aAllowableItems)
		{
			if (llColection != null && llColection != wCbx.AutoCompleteDataSource)
			{
				wCbx.AutoCompleteDataSource = wCbx.DataSource;
				wCbx.AutoCompleteValueMember = "Key";
				wCbx.AutoCompleteDisplayMember = "LongDesc";
				wCbx.VisualListItemFormatting -= wCbx_VisualListItemFormatting;
				wCbx.VisualListItemFormatting += wCbx_VisualListItemFormatting;
				if (!(wCbx.DropDownListElement.AutoCompleteSuggest is CustomAutoSuggestHelper))
				{

					Telerik.WinControls.UI.AutoCompleteSuggestHelper wOldAuto = wCbx.DropDownListElement.AutoCompleteSuggest;
					if (aAllowableItems != null && aAllowableItems.Count > 0)
					{
						wCbx.DropDownListElement.AutoCompleteSuggest = new CustomAutoSuggestHelper(wCbx.DropDownListElement, aAllowableItems);
					}
					else
					{
						wCbx.DropDownListElement.AutoCompleteSuggest = new CustomAutoSuggestHelper(wCbx.DropDownListElement);
					}
					wCbx.DropDownListElement.Disposing -= wCbxMakeSureAutoCompleteCleanuedUp_Disposed;
					wCbx.DropDownListElement.Disposing += wCbxMakeSureAutoCompleteCleanuedUp_Disposed;
					//this handler gets added towards the bottom of the constructor for AutoSuggestHelper, I am going to try to make sure the original is discarded where this hopefully will eliminate the disposed handkers
					if (wOldAuto != null)
					{
						System.Collections.Generic.List<Telerik.WinControls.UI.BaseAutoComplete> autoCompleteHelpers = (System.Collections.Generic.List<Telerik.WinControls.UI.BaseAutoComplete>)((typeof(Telerik.WinControls.UI.RadDropDownListElement)).GetField("autoCompleteHelpers", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy).GetValue(wCbx.DropDownListElement));
						if (autoCompleteHelpers.Contains(wOldAuto))
						{
							autoCompleteHelpers.Remove(wOldAuto);
						}
						wOldAuto.Dispose();
						wOldAuto.DropDownList.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Re-syncs autocomplete after a data source change: source, members, selection handlers,
		/// item formatting, mode and the custom suggest helper. It does nothing when the source is
		/// not a LookupValuesCollection or autocomplete already uses that source.
		/// </summary>
		public static void DataSourceChanged(Telerik.WinControls.UI.RadDropDownList wCbx, List<string> aAllowableItems)
		{
			if (wCbx.DataSource == null)
				return;
			LookupValuesCollection llColection = wCbx.DataSource as LookupValuesCollection;
			if (llColection != null && wCbx.DataSource != wCbx.AutoCompleteDataSource)
			{
				// Drop-downs tagged "MultiType" use plain Suggest mode; all others use
				// SuggestAppend.
				if ("MultiType".Equals(wCbx.Tag))
				{
					wCbx.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
				}
				else
				{
					try
					{
						if (wCbx.AutoCompleteMode != System.Windows.Forms.AutoCompleteMode.SuggestAppend)
							wCbx.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
					}
					catch
					{ //this will cause the drop down grid to not show
						//these handlers will get configured twice, but cleanup will end up happening on the old handlers
						//basically mode was being chaned, so we need to nuke that handler and try again

						Telerik.WinControls.UI.AutoCompleteSuggestHelper wOldAuto = wCbx.DropDownListElement.AutoCompleteSuggest;
						System.Collections.Generic.List<Telerik.WinControls.UI.BaseAutoComplete> autoCompleteHelpers = (System.Collections.Generic.List<Telerik.WinControls.UI.BaseAutoComplete>)((typeof(Telerik.WinControls.UI.RadDropDownListElement)).GetField("autoCompleteHelpers", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy).GetValue(wCbx.DropDownListElement));
						if (wOldAuto != null)
						{

							if (autoCompleteHelpers.Contains(wOldAuto))
							{
								autoCompleteHelpers.Remove(wOldAuto);
							}
							wOldAuto.Dispose();
							wOldAuto.DropDownList.Dispose();
						}

					}

				}

				wCbx.AutoCompleteDataSource = wCbx.DataSource;
				wCbx.AutoCompleteValueMember = "Key";
				wCbx.AutoCompleteDisplayMember = "LongDesc";
				wCbx.SelectedValueChanged -= wCbx_SelectedValueChanged;
				wCbx.SelectedValueChanged += wCbx_SelectedValueChanged;
				wCbx.SelectedIndexChanging -= wCbx_SelectedIndexChanging;
				wCbx.SelectedIndexChanging += wCbx_SelectedIndexChanging;
				wCbx.VisualListItemFormatting -= wCbx_VisualListItemFormatting;
				wCbx.VisualListItemFormatting += wCbx_VisualListItemFormatting;

				if (wCbx.DropDownListElement.AutoCompleteSuggest != null)
					wCbx.DropDownListElement.AutoCompleteSuggest.DropDownList.VisualItemFormatting -= cbx_VisualListItemFormatting;

				if (!(wCbx.DropDownListElement.AutoCompleteSuggest is CustomAutoSuggestHelper))
				{
					Telerik.WinControls.UI.AutoCompleteSuggestHelper wOldAuto = wCbx.DropDownListElement.AutoCompleteSuggest;
					// The control named "DataSetVisualizerDataSetTableNames" gets
					// DSTableCustomAutoSuggestHelper; others get CustomAutoSuggestHelper, with the
					// allowable items when there are any.
					if (((System.Windows.Forms.Control)wCbx).Name.Equals("DataSetVisualizerDataSetTableNames"))
					{
						wCbx.DropDownListElement.AutoCompleteSuggest = new DSTableCustomAutoSuggestHelper(wCbx.DropDownListElement);
					}
					else if (aAllowableItems != null && aAllowableItems.Count > 0)
						wCbx.DropDownListElement.AutoCompleteSuggest = new CustomAutoSuggestHelper(wCbx.DropDownListElement, aAllowableItems);
					else
						wCbx.DropDownListElement.AutoCompleteSuggest = new CustomAutoSuggestHelper(wCbx.DropDownListElement);
					wCbx.DropDownListElement.Disposing -= wCbxMakeSureAutoCompleteCleanuedUp_Disposed;
					wCbx.DropDownListElement.Disposing += wCbxMakeSureAutoCompleteCleanuedUp_Disposed;
					//this handler gets added towards the bottom of the constructor for AutoSuggestHelper, I am going to try to make sure the original is discarded where this hopefully will eliminate the disposed handkers
					if (wOldAuto != null)
					{
						System.Collections.Generic.List<Telerik.WinControls.UI.BaseAutoComplete> autoCompleteHelpers = (System.Collections.Generic.List<Telerik.WinControls.UI.BaseAutoComplete>)((typeof(Telerik.WinControls.UI.RadDropDownListElement)).GetField("autoCompleteHelpers", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy).GetValue(wCbx.DropDownListElement));
						if (autoCompleteHelpers.Contains(wOldAuto))
						{
							autoCompleteHelpers.Remove(wOldAuto);
						}
						wOldAuto.Dispose();
						wOldAuto.DropDownList.Dispose();
					}
				}

				// The -=/+= pair leaves exactly one formatting subscription on the current
				// helper's list.
				wCbx.DropDownListElement.AutoCompleteSuggest.DropDownList.VisualItemFormatting -= cbx_VisualListItemFormatting;
				wCbx.DropDownListElement.AutoCompleteSuggest.DropDownList.VisualItemFormatting += cbx_VisualListItemFormatting;
			}
		}

		public static void FireProvidedClinicalSumarySetToY(int visit_key)
		{
			if (ProvidedClinicalSumarySetToY != null)
			{
				ProvidedClinicalSumarySetToY(visit_key);
			}
		}

		/// <summary>
		/// Removes the formatting handler and the suggest helper from the element, takes it out of
		/// the private helper list and disposes it.
		/// </summary>
		private static void wCbxMakeSureAutoCompleteCleanuedUp_Disposed(System.Object sender, EventArgs e)
		{
			Telerik.WinControls.UI.RadDropDownListElement wEle = (Telerik.WinControls.UI.RadDropDownListElement)sender;
			wEle.Disposed -= wCbxMakeSureAutoCompleteCleanuedUp_Disposed;
			if (wEle != null && wEle.AutoCompleteSuggest != null)
			{
				wEle.AutoCompleteSuggest.DropDownList.VisualItemFormatting -= cbx_VisualListItemFormatting;
				Telerik.WinControls.UI.AutoCompleteSuggestHelper wOldAuto = wEle.AutoCompleteSuggest;
				wEle.AutoCompleteSuggest = null;
				System.Collections.Generic.List<Telerik.WinControls.UI.BaseAutoComplete> autoCompleteHelpers = (System.Collections.Generic.List<Telerik.WinControls.UI.BaseAutoComplete>)((typeof(Telerik.WinControls.UI.RadDropDownListElement)).GetField("autoCompleteHelpers", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy).GetValue(wEle));
				if (autoCompleteHelpers.Contains(wOldAuto))
				{
					autoCompleteHelpers.Remove(wOldAuto);
				}
				wOldAuto.Dispose();
			}
		}

		/// <summary>
		/// Blocks a move to a disabled item with a non-empty value. Otherwise the target index is
		/// kept in the element's Tag, or null for -1, for wCbx_SelectedValueChanged to use.
		/// </summary>
		private static void wCbx_SelectedIndexChanging(object sender, Telerik.WinControls.UI.Data.PositionChangingCancelEventArgs e)
		{
			Telerik.WinControls.UI.RadDropDownListElement cbx = sender as Telerik.WinControls.UI.RadDropDownListElement ?? ((Telerik.WinControls.UI.RadDropDownList)sender).DropDownListElement;
			if (cbx.DataSource == null)
				return;
			if (e.Position > -1 && cbx.Items[e.Position].Value != null && !string.Empty.Equals(cbx.Items[e.Position].Value.ToString()) && !cbx.Items[e.Position].Enabled)
			{
				e.Cancel = true;
			}
			else
			{
				if (e.Position == -1)
				{
					cbx.Tag = null;
				}
				else
				{
					//This is here purely for efficiency. Resetting the SelectedIndex can be expensive considering
					//First the SelectedItem has been set to null ...
					cbx.Tag = e.Position;
					//But we don't set it to the proper Index until the first step in cbx_SelectedValueChanged,
					//Because the SelectedValue can actually complicate the lookuplist of a linked combobox (badName.DataSource.Populated = false)
				}
			}
		}

		/// <summary>
		/// If the selection ended at -1 while a target index is remembered, a 10 ms timer restores
		/// it and the method returns. Otherwise Personnel lookups show the entry's ShortDesc, the
		/// value is written to the row only if it differs, and the control is revalidated.
		/// </summary>
		private static void wCbx_SelectedValueChanged(object sender, EventArgs e)
		{
			Telerik.WinControls.UI.RadDropDownListElement cbx = sender as Telerik.WinControls.UI.RadDropDownListElement ?? ((Telerik.WinControls.UI.RadDropDownList)sender).DropDownListElement;
			if (cbx.DataSource == null)
				return;
			if (cbx.SelectedIndex == -1 && cbx.Tag is int)
			{
				var wTmr = new System.Windows.Forms.Timer();
				// The timer has no stop call; its tick handler disposes it, so it fires once.
				wTmr.Enabled = true;
				wTmr.Interval = 10;
				wTmr.Start();
				wTmr.Tag = cbx;
				wTmr.Tick += tmrEnsureCorrectSelectionBug_Tick;
				return;
			}
			//For some reason, if you set the SelectedCIndex back to -1 (above) this doesn't fire else user can't select anything ...
			LookupValuesCollection aLookupValues = (LookupValuesCollection)cbx.DataSource;
			System.Windows.Forms.Control ctr = (System.Windows.Forms.Control)cbx.TextBox.Tag;
			if (aLookupValues.DataSetName == WCFClient.DSRef.Personnel.DataSetName && cbx.SelectedItem != null)
			{
				UILib.Helpers.LookupEntry wEntry = (UILib.Helpers.LookupEntry)cbx.SelectedItem.DataBoundItem;
				if (ctr.DataBindings.Count > 0)
				{
					cbx.Text = wEntry.ShortDesc;
				}
			}
			if (ctr.DataBindings.Count > 0)
			{
				var aRow = (System.Data.DataRow)ctr.DataBindings[0].DataSource;
				if (cbx.SelectedValue != null && aRow.RowState != System.Data.DataRowState.Detached && aRow.RowState != System.Data.DataRowState.Deleted)
				{
					if (aRow[ctr.DataBindings[0].BindingMemberInfo.BindingField].ToString() != cbx.SelectedValue.ToString())
					{
						ctr.DataBindings[0].WriteValue();
					}
				}
				var aContent = UILib.Helpers.CtrHelper.GetContentBase(ctr);
				if (aContent != null)
				{
					UILib.Components.ExtendedErrorProvider provider = UILib.Helpers.CtrHelper.GetErrorProvider(aContent);
					if (provider != null && ctr.Visible && ctr.Enabled)
						provider.Validate(ctr, null, null, null);//make sure labels turn red and back
				}
			}
		}

		private static void BindingHelper_BindingComplete(System.Object sender, System.Windows.Forms.BindingCompleteEventArgs e)
		{

		}

		/// <summary>
		/// Restores the remembered index if it is still in range. It then writes the value unless
		/// the row is detached or already holds it, and revalidates.
		/// </summary>
		private static void tmrEnsureCorrectSelectionBug_Tick(object sender, EventArgs e)
		{
			System.Windows.Forms.Timer tmr = (System.Windows.Forms.Timer)sender;
			Telerik.WinControls.UI.RadDropDownListElement cbx = tmr.Tag as Telerik.WinControls.UI.RadDropDownListElement ?? ((Telerik.WinControls.UI.RadDropDownList)sender).DropDownListElement;
			tmr.Dispose();
			if (cbx.SelectedIndex == -1 && cbx.Tag is int && cbx.Items.Count > (int)cbx.Tag)
			{
				cbx.SelectedItem = cbx.Items[(int)cbx.Tag];
			}
			if (!cbx.TextBox.IsDisposed)
			{
				System.Windows.Forms.Control ctr = (System.Windows.Forms.Control)cbx.TextBox.Tag;
				if (!cbx.TextBox.IsDisposed && ctr != null && ctr.DataBindings.Count > 0)
				{
					System.Windows.Forms.Binding wBind = ctr.DataBindings[0];
					if (wBind.DataSource is System.Data.DataRow && cbx.SelectedValue != null)
					{
						if (((System.Data.DataRow)wBind.DataSource).RowState == System.Data.DataRowState.Detached)
						{
							return; //not sure why it gets in this state, wBind errors us otherwise....
						}
						if (cbx.SelectedValue.Equals(((System.Data.DataRow)wBind.DataSource)[wBind.BindingMemberInfo.BindingField]))
						{
							return; //was reset to -1 in seterrovers
						}
					}
					ctr.DataBindings[0].WriteValue();
					var aContent = UILib.Helpers.CtrHelper.GetContentBase(ctr);
					if (aContent != null && ctr.Enabled && ctr.Visible)
					{
						UILib.Helpers.CtrHelper.GetErrorProvider(aContent).Validate(ctr, null, null, null);//make sure labels turn red and back
					}
				}
			}
		}

		private static void wCbx_VisualListItemFormatting(object sender, Telerik.WinControls.UI.VisualItemFormattingEventArgs args)
		{
		}

		/// <summary>
		/// Adds items directly with DataSource null, and builds a matching LookupValuesCollection
		/// from the items with non-null values for autocomplete. Enter and popup handlers are
		/// detached here, and only the key and mouse handlers are attached.
		/// </summary>
		public void PopulateListOnlyNonDS(Telerik.WinControls.UI.RadDropDownList cbx, List<Telerik.WinControls.UI.RadListDataItem> items)
		{
			cbx.SuspendLayout();
			try
			{
				cbx.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
				cbx.DataSource = null;
				cbx.BeginUpdate();
				cbx.Items.AddRange(items);
				cbx.EndUpdate();
				LookupValuesCollection llColection = new LookupValuesCollection();
				foreach (Telerik.WinControls.UI.RadListDataItem item in items)
				{
					if (item.Value != null)
					{
						UILib.Helpers.LookupEntry aEntry = new UILib.Helpers.LookupEntry();
						aEntry.Key = item.Value; //Could be -1 to represent not specified, will eventually default datasource row to -1
						aEntry.LongDesc = item.Text;
						llColection.Add(aEntry);
					}
				}
				AutoCompleteForLookupCollection(cbx, llColection, mAllowableItems);
				DataSourceChanged(cbx, mAllowableItems);

				cbx.DropDownListElement.TextBox.Tag = cbx;
				if (!"MultiType".Equals(cbx.Tag))
				{
					cbx.DropDownListElement.TextBox.KeyPress -= cbx_KeyPress;
					cbx.DropDownListElement.TextBox.KeyDown -= cbx_KeyDown;
					cbx.DropDownListElement.TextBox.MouseDown -= cbx_MouseDown;
					cbx.Enter -= BindingHelper_BeforePopupOpening;
					cbx.PopupOpening -= cbx_PopupOpening;
					cbx.PopupClosing -= cbx_PopupClosing;
					cbx.DropDownListElement.TextBox.KeyPress += cbx_KeyPress;
					cbx.DropDownListElement.TextBox.KeyDown += cbx_KeyDown;
					cbx.DropDownListElement.TextBox.MouseDown += cbx_MouseDown;
				}
				cbx.Disposed -= cbx_Disposed;
				cbx.Disposed += cbx_Disposed;

				//since the auto compete helper was replaced, it is no longer getting cleaned up
				cbx.DropDownListElement.AutoCompleteSuggest.DropDownList.VisualItemFormatting -= DropDownList_VisualItemFormatting;
				cbx.DropDownListElement.AutoCompleteSuggest.DropDownList.VisualItemFormatting += DropDownList_VisualItemFormatting;
			}
			finally
			{
				cbx.ResumeLayout();
			}

		}

		/// <summary>
		/// With aAddItemsDirectly, items are added as LongDesc text and Key value. Otherwise a
		/// blank entry with a DBNull key is inserted first if none has an empty description, and
		/// the collection becomes the DataSource. A forced style, or laterality/body part in the
		/// procedure-modifiers group, makes the list non-editable.
		/// </summary>
		public void PopulateListOnlyNonDS(Telerik.WinControls.UI.RadDropDownList cbx, LookupValuesCollection llColection, bool aAddItemsDirectly = true, bool aForceDropDownListStyle = false)
		{
			cbx.SuspendLayout();
			try
			{
				if (aForceDropDownListStyle || ((cbx.Name == "cbxLaterality" || cbx.Name == "cbxBodyPart") && (cbx.Parent != null && cbx.Parent.Name == "gbProcedureModifiers")))
				{
					cbx.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
					cbx.DropDownListElement.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
				}
				else
					cbx.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;

				cbx.DataSource = null;

				cbx.BeginUpdate();
				if (aAddItemsDirectly)
					cbx.Items.AddRange(llColection.Select(x => new Telerik.WinControls.UI.RadListDataItem(x.LongDesc, x.Key)));
				else
				{
					if (llColection.FindByDesc("") == null)
					{ //blank usually doesn't get createad on server
						llColection.Insert(0, new UILib.Helpers.LookupEntry() { LongDesc = "", Key = System.DBNull.Value });
					}
					cbx.DataSource = llColection;
					cbx.DisplayMember = "LongDesc";
					cbx.ValueMember = "Key";
				}
				cbx.EndUpdate();

				AutoCompleteForLookupCollection(cbx, llColection, mAllowableItems);
				DataSourceChanged(cbx, mAllowableItems);

				cbx.DropDownListElement.TextBox.Tag = cbx;
				if (!"MultiType".Equals(cbx.Tag))
				{
					cbx.DropDownListElement.TextBox.KeyPress -= cbx_KeyPress;
					cbx.DropDownListElement.TextBox.KeyDown -= cbx_KeyDown;
					cbx.DropDownListElement.TextBox.MouseDown -= cbx_MouseDown;
					cbx.Enter -= BindingHelper_BeforePopupOpening;
					cbx.PopupOpening -= cbx_PopupOpening;
					cbx.PopupClosing -= cbx_PopupClosing;
					cbx.DropDownListElement.TextBox.KeyPress += cbx_KeyPress;
					cbx.DropDownListElement.TextBox.KeyDown += cbx_KeyDown;
					cbx.DropDownListElement.TextBox.MouseDown += cbx_MouseDown;
				}
				cbx.Disposed -= cbx_Disposed;
				cbx.Disposed += cbx_Disposed;

				cbx.DropDownListElement.AutoCompleteSuggest.DropDownList.VisualItemFormatting -= DropDownList_VisualItemFormatting;
				cbx.DropDownListElement.AutoCompleteSuggest.DropDownList.VisualItemFormatting += DropDownList_VisualItemFormatting;
			}
			finally
			{
				cbx.ResumeLayout();
			}
		}

		/// <summary>
		/// The allowable-items filter passed to the autocomplete helpers. Only the three-argument
		/// PopulateListOnly replaces it, and later populates on this helper reuse it.
		/// </summary>
		private List<string> mAllowableItems = new List<string>();
		/// <summary>
		/// Column names whose controls Add disables permanently.
		/// </summary>
		public string[] ReadOnlyFields { get; set; }
		public List<System.Windows.Forms.Control> mControlsDisabledDueToReadOnlyFields;

		/// <summary>
		/// A null or empty list keeps the previously stored allowable items.
		/// </summary>
		public void PopulateListOnly(Telerik.WinControls.UI.RadDropDownList cbx, LookupValuesCollection llColection, List<string> aAllowableItems)
		{
			if (aAllowableItems != null && aAllowableItems.Count > 0)
			{
				mAllowableItems = aAllowableItems;
			}
			PopulateListOnly(cbx, llColection);
		}

		/// <summary>
		/// The core populate: binds the collection with Key and ShortDesc, re-syncs autocomplete
		/// and wires each handler once. Drop-downs tagged "MultiType" skip the key, mouse, enter
		/// and popup handlers.
		/// </summary>
		public void PopulateListOnly(Telerik.WinControls.UI.RadDropDownList cbx, LookupValuesCollection llColection)
		{
			cbx.SuspendLayout();
			try
			{
				cbx.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;

				cbx.ValueMember = "Key";
				cbx.DisplayMember = "ShortDesc";
				cbx.DataSource = llColection;

				DataSourceChanged(cbx, mAllowableItems);

				cbx.DropDownListElement.TextBox.Tag = cbx;
				if (!"MultiType".Equals(cbx.Tag))
				{//clear existing handlers so they don't get fired 8 times
					cbx.DropDownListElement.TextBox.KeyPress -= cbx_KeyPress;
					cbx.DropDownListElement.TextBox.KeyDown -= cbx_KeyDown;
					cbx.DropDownListElement.TextBox.MouseDown -= cbx_MouseDown;
					cbx.Enter -= BindingHelper_BeforePopupOpening;
					cbx.PopupOpening -= cbx_PopupOpening;
					cbx.PopupClosing -= cbx_PopupClosing;
					cbx.DropDownListElement.TextBox.KeyPress += cbx_KeyPress;
					cbx.DropDownListElement.TextBox.KeyDown += cbx_KeyDown;
					cbx.DropDownListElement.TextBox.MouseDown += cbx_MouseDown;
					cbx.Enter += BindingHelper_BeforePopupOpening;
					cbx.PopupOpening += cbx_PopupOpening;
					cbx.PopupClosing += cbx_PopupClosing;
				}
				cbx.ToolTipTextNeeded -= cbx_ToolTipTextNeeded;
				cbx.ToolTipTextNeeded += cbx_ToolTipTextNeeded;
				cbx.Disposed -= cbx_Disposed;
				cbx.Disposed += cbx_Disposed;

				//since the auto compete helper was replaced, it is no longer getting cleaned up
				cbx.DropDownListElement.AutoCompleteSuggest.DropDownList.VisualItemFormatting -= DropDownList_VisualItemFormatting;
				cbx.DropDownListElement.AutoCompleteSuggest.DropDownList.VisualItemFormatting += DropDownList_VisualItemFormatting;
			}
			finally
			{
				cbx.ResumeLayout();
			}
		}

		/// <summary>
		/// These collections have no dataset or table name, so GetTableDisplayed never matches them
		/// and they take no part in cascading.
		/// </summary>
		public void PopulateListOnly(Telerik.WinControls.UI.RadDropDownList cbx, Dictionary<string, string> wValues)
		{
			LookupValuesCollection llColection = new LookupValuesCollection();
			llColection.DataSetName = null;
			llColection.DataTableName = null;
			llColection.Init(cbx, wValues);
			PopulateListOnly(cbx, llColection);
		}

		public void PopulateListOnly(Telerik.WinControls.UI.RadDropDownList cbx, Dictionary<int, string> wValues)
		{
			LookupValuesCollection llColection = new LookupValuesCollection();
			llColection.DataSetName = null;
			llColection.DataTableName = null;
			llColection.Init(cbx, wValues);
			PopulateListOnly(cbx, llColection);
		}

		public void PopulateListOnly(Telerik.WinControls.UI.RadDropDownList cbx, List<KeyValuePair<string, string>> wValues)
		{
			LookupValuesCollection llColection = new LookupValuesCollection();
			llColection.DataSetName = null;
			llColection.DataTableName = null;
			llColection.Init(cbx, wValues);
			PopulateListOnly(cbx, llColection);
		}

		/// <summary>
		/// Wires cascading both ways: this drop-down as the parent of its children, and its own
		/// parent, if any, as the parent of it.
		/// </summary>
		private void ProcessDepCbxControls(Telerik.WinControls.UI.RadDropDownList cbx, System.Data.DataColumn aDataColumn, System.Data.DataTable aDataTable)
		{
			ProcessDepCbx(cbx, GetChildControl(cbx));
			ProcessDepCbx(GetParentControl(cbx), new Telerik.WinControls.UI.RadDropDownList[] { cbx });
		}

		/// <summary>
		/// Records the parent's current index on each child RDropDownBox, so
		/// Parent_SelectedValueChanged acts only on a real change. The parent's handlers are hooked
		/// once.
		/// </summary>
		private static void ProcessDepCbx(Telerik.WinControls.UI.RadDropDownList cbxParent, Telerik.WinControls.UI.RadDropDownList[] cbxChild)
		{
			if (cbxChild == null || cbxParent == null)
				return;
			foreach (var wChild in cbxChild)
			{
				//Could have those same child controls in another OO bound to separate data
				var wChildTest = wChild as UILib.Controls.RDropDownBox;
				if (wChildTest != null)
					wChildTest.mPrevParentIndex = cbxParent.SelectedIndex;
			}
			cbxParent.SelectedIndexChanging -= BindingHelper_SelectedIndexChanging;
			cbxParent.SelectedIndexChanging += BindingHelper_SelectedIndexChanging;
			cbxParent.SelectedValueChanged -= Parent_SelectedValueChanged;
			cbxParent.SelectedValueChanged += Parent_SelectedValueChanged;
		}

		/// <summary>
		/// Only two relations exist: practice is the parent of site, and person is the parent of
		/// person address. Candidates are searched among siblings in the same container, and the
		/// first match wins.
		/// </summary>
		private static Telerik.WinControls.UI.RadDropDownList GetParentControl(Telerik.WinControls.UI.RadDropDownList aCtrCurrent)
		{
			Telerik.WinControls.UI.RadDropDownList[] aReturn = null;
			if (GetTableDisplayed(aCtrCurrent) == WCFClient.DSRef.Organization.l_site.TableName)
				aReturn = FindCbxWith(aCtrCurrent, WCFClient.DSRef.Organization.l_practice.TableName);
			if (GetTableDisplayed(aCtrCurrent) == WCFClient.DSRef.Personnel.l_person_address.TableName)
				aReturn = FindCbxWith(aCtrCurrent, WCFClient.DSRef.Personnel.l_person.TableName);
			if (aReturn != null && aReturn.Length > 0)
				return aReturn[0];
			return null;
		}

		/// <summary>
		/// Returns an empty array, not null, when the drop-down has no child relation.
		/// </summary>
		private static Telerik.WinControls.UI.RadDropDownList[] GetChildControl(Telerik.WinControls.UI.RadDropDownList aCtrCurrent)
		{
			if (GetTableDisplayed(aCtrCurrent) == WCFClient.DSRef.Organization.l_practice.TableName)
				return FindCbxWith(aCtrCurrent, WCFClient.DSRef.Organization.l_site.TableName);
			if (GetTableDisplayed(aCtrCurrent) == WCFClient.DSRef.Personnel.l_person.TableName)
				return FindCbxWith(aCtrCurrent, WCFClient.DSRef.Personnel.l_person_address.TableName);
			return new Telerik.WinControls.UI.RadDropDownList[0];
		}

		private static Telerik.WinControls.UI.RadDropDownList[] FindCbxWith(Telerik.WinControls.UI.RadDropDownList aCtrCurrent, string aStrTableName)
		{
			System.Collections.Generic.List<Telerik.WinControls.UI.RadDropDownList> list = new System.Collections.Generic.List<Telerik.WinControls.UI.RadDropDownList>();
			foreach (System.Windows.Forms.Control ctr in aCtrCurrent.Parent.Controls)
			{
				if (GetTableDisplayed(ctr) == aStrTableName)
				{
					list.Add((Telerik.WinControls.UI.RadDropDownList)ctr);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// OrigTableNameForChildParentRel takes precedence over DataTableName. Non-drop-downs and
		/// other sources give "".
		/// </summary>
		private static string GetTableDisplayed(System.Windows.Forms.Control ctr)
		{
			if (ctr is Telerik.WinControls.UI.RadDropDownList)
			{
				LookupValuesCollection wColl = ((Telerik.WinControls.UI.RadDropDownList)ctr).DataSource as LookupValuesCollection;
				if (wColl != null)
				{
					if (wColl.OrigTableNameForChildParentRel != null)
						return wColl.OrigTableNameForChildParentRel;
					return wColl.DataTableName;
				}
			}
			return "";
		}

		/// <summary>
		/// When a parent's index is changing, this applies the new index itself with the handler
		/// detached, so it does not re-enter, and revalidates the child. It returns at the first
		/// child if the parent has no selected value.
		/// </summary>
		private static void BindingHelper_SelectedIndexChanging(object sender, Telerik.WinControls.UI.Data.PositionChangingCancelEventArgs e)
		{
			Telerik.WinControls.UI.RadDropDownList cbx = null;
			if (sender is Telerik.WinControls.UI.RadDropDownList)
			{
				cbx = (Telerik.WinControls.UI.RadDropDownList)(sender);
			}
			else
				cbx = (Telerik.WinControls.UI.RadDropDownList)((Telerik.WinControls.UI.RadDropDownListElement)sender).TextBox.Tag;

			Telerik.WinControls.UI.RadDropDownList[] cbxs = GetChildControl(cbx);
			foreach (var wChild in cbxs)
			{
				if (cbx.SelectedItem == null || cbx.SelectedItem.Value == null)
				{
					return;//hauled off
				}

				cbx.SelectedIndexChanging -= BindingHelper_SelectedIndexChanging;
				try
				{
					if (cbx.SelectedIndex != e.Position)
					{ //.SelectedIndex = -1 causes the uc to redisplay onscreen with a limit of 255 items (40,000+ once supplies are online)
						cbx.SelectedIndex = e.Position; //this will cause drop downs that depend on the parent to recheck
						//they probably won't fire off selected changed this time since the index didn't chaneg right away ("my optimation")
						var aErrorProvider = UILib.Helpers.CtrHelper.GetErrorProvider(UILib.Helpers.CtrHelper.GetContentBase(cbx));
						aErrorProvider.Validate(wChild, null, null, null);//make sure labels turn red and back
					}
				}
				finally
				{
					cbx.SelectedIndexChanging += BindingHelper_SelectedIndexChanging;
				}
			}
			return;
		}

		/// <summary>
		/// Acts when the parent's index differs from a child's mPrevParentIndex. The child's list
		/// is marked unpopulated and reloaded through cbx_Enter, which filters by the parent's
		/// value. Once the content has loaded and the child is on the selected tab, or on no tab, a
		/// default is chosen and written to the row.
		/// </summary>
		private static void Parent_SelectedValueChanged(object sender, EventArgs e)
		{
			Telerik.WinControls.UI.RadDropDownList cbx = null;
			if (sender is Telerik.WinControls.UI.RadDropDownList)
			{
				cbx = (Telerik.WinControls.UI.RadDropDownList)(sender);
			}
			else
				cbx = (Telerik.WinControls.UI.RadDropDownList)((Telerik.WinControls.UI.RadDropDownListElement)sender).TextBox.Tag;

			Telerik.WinControls.UI.RadDropDownList[] cbxs = GetChildControl(cbx);
			foreach (var wChild in cbxs)
			{
				//Could have those same child controls in another OO bound to separate data
				var wChildTest = wChild as UILib.Controls.RDropDownBox;
				if (wChildTest.mPrevParentIndex != cbx.SelectedIndex)
				{
					wChildTest.mPrevParentIndex = cbx.SelectedIndex;
					if (cbx.SelectedItem == null || cbx.SelectedItem.Value == null)
					{
						return; //hauled off
					}
					// A parent tagged "IgnoreEvents", set by cbx_Enter while it repopulates, does
					// not push changes to its children.
					if (wChild != null && !"IgnoreEvents".Equals(cbx.Tag))
					{
						LookupValuesCollection coll = wChild.DataSource as LookupValuesCollection;
						if (coll != null)
						{
							coll.Populated = false; //recache, must have parent selected to show children
							cbx_Enter(wChild, null);
							var wContentArea = (CommonLib.Interfaces.IComponents)UILib.Helpers.CtrHelper.GetParentContent(wChild);
							if (wContentArea.HasLoaded)
							{
								bool wDoSelectItem = true;
								var wTab = Telerik.WinControls.ControlHelper.FindAncestor<Telerik.WinControls.UI.RadPageViewPage>(wChild);
								if (wTab != null)
								{
									var aPageView = (Telerik.WinControls.UI.RadPageView)wTab.Parent;
									if (aPageView.SelectedPage != wTab)
										wDoSelectItem = false;
								}
								if (wDoSelectItem)
								{
                                    //this is where we choose default practice   //this is where we select row after practice changes
                                    if (wChild.Items.Count == 2)
                                    {
                                        wChild.SelectedIndex = 1;
                                    }
                                    else if (wChild.Items.Count == 1)
                                    {
                                        wChild.SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        wChild.SelectedValue = null;  //0 is "not specified"  does not have a key assossiated with it...//so... phys drop down with 3 options for one practice was not getting set to []
                                        wChild.SelectedItem = null;
                                        wChild.Text = "";
                                    }
                                    if (wChild.DataBindings.Count > 0)
                                        wChild.DataBindings[0].WriteValue();
								}
							}
							// With more than two entries, a child whose list was tagged
							// "PopupClosed" is reopened and focused.
							if (coll.Count > 2)
							{
								if ("PopupClosed".Equals(wChild.ListElement.Tag))
								{
									wChild.ListElement.Tag = null;
									wChild.ShowDropDown();
									wChild.Focus();
								}
							}
						}
						var aErrorProvider = UILib.Helpers.CtrHelper.GetErrorProvider(UILib.Helpers.CtrHelper.GetContentBase(cbx));
						if (!aErrorProvider.IsControlValid(wChild))
							aErrorProvider.Validate(wChild, null, null, null);//make sure labels turn red and back
					}
				}
			}
			return;
		}

		private System.Windows.Forms.Control GetDepControl(Telerik.WinControls.UI.RadDropDownList cbx, System.Data.DataColumn aDataColumn, System.Data.DataTable aDataTable)
		{
			if (aDataTable.TableName == WCFClient.DSRef.Organization.l_practice.TableName)
			{
				foreach (System.Windows.Forms.Control ctr in cbx.Parent.Controls)
				{
					if (ctr is Telerik.WinControls.UI.RadDropDownList && ctr.DataBindings.Count > 0)
					{
						if (ctr.DataBindings[0].BindingMemberInfo.BindingField == WCFClient.DSRef.Organization.l_site.site_codeColumn.ColumnName)
							return ctr;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Handles only a textbox item nested three or four levels inside the drop-down element.
		/// The tooltip shows the entry's LongDesc when it is flagged IsTooLong and is blank
		/// otherwise.
		/// </summary>
		private void cbx_ToolTipTextNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e)
		{
			if (sender is Telerik.WinControls.UI.RadTextBoxItem)
			{ //this method isnt called for drop downs in the properties grid ... But is when they are a datagridviewcomboboxcell
				Telerik.WinControls.UI.RadTextBoxItem cell = (Telerik.WinControls.UI.RadTextBoxItem)sender;
				Telerik.WinControls.UI.RadDropDownListElement combo;
				if (cell.Parent.Parent.Parent is Telerik.WinControls.UI.RadDropDownListElement)
				{
					combo = (Telerik.WinControls.UI.RadDropDownListElement)cell.Parent.Parent.Parent;
				}
				else
				{
					combo = (Telerik.WinControls.UI.RadDropDownListElement)cell.Parent.Parent.Parent.Parent;
				}
				if (combo.SelectedItem != null && combo.SelectedItem.DataBoundItem is UILib.Helpers.LookupEntry && ((UILib.Helpers.LookupEntry)combo.SelectedItem.DataBoundItem).IsTooLong)
				{
					e.ToolTipText = ((UILib.Helpers.LookupEntry)combo.SelectedItem.DataBoundItem).LongDesc;
				}
				else
				{
					e.ToolTipText = "";
				}
			}
		}

		private void cbx_PopupClosing(object sender, Telerik.WinControls.UI.RadPopupClosingEventArgs args)
		{
			Telerik.WinControls.UI.RadDropDownList cbx = null;
			if (sender is Telerik.WinControls.UI.RadDropDownList)
			{
				cbx = (Telerik.WinControls.UI.RadDropDownList)sender;
			}
			else
				cbx = (Telerik.WinControls.UI.RadDropDownList)((Telerik.WinControls.UI.RadDropDownListElement)sender).TextBox.Tag;
			cbx.DisplayMember = "ShortDesc";
			cbx.ValueMember = "Key";
		}

		private void cbx_PopupOpening(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			Telerik.WinControls.UI.RadDropDownList cbx = null;
			if (sender is Telerik.WinControls.UI.RadDropDownList)
			{
				cbx = (Telerik.WinControls.UI.RadDropDownList)sender;
			}
			else
				cbx = (Telerik.WinControls.UI.RadDropDownList)((Telerik.WinControls.UI.RadDropDownListElement)sender).TextBox.Tag;
			cbx.DisplayMember = "LongDesc";
			cbx.ValueMember = "Key";
		}

		/// <summary>
		/// Key-down is forwarded as a key press with the key code as the character, so any
		/// unhandled key in the text area closes the popup.
		/// </summary>
		private void cbx_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Handled)
				return;
			System.Windows.Forms.KeyPressEventArgs keyArgs = new System.Windows.Forms.KeyPressEventArgs((char)e.KeyCode);
			cbx_KeyPress(sender, keyArgs);
		}

		/// <summary>
		/// Walks from the text element up one or two levels to the drop-down element, then closes
		/// its popup.
		/// </summary>
		private void cbx_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			Telerik.WinControls.UI.RadTextBoxElement txtBox = (Telerik.WinControls.UI.RadTextBoxElement)sender;
			Telerik.WinControls.UI.RadDropDownListEditableAreaElement area = (Telerik.WinControls.UI.RadDropDownListEditableAreaElement)txtBox.Parent;

			Telerik.WinControls.UI.RadDropDownListElement dDownList = area.Parent as Telerik.WinControls.UI.RadDropDownListElement ?? area.Parent.Parent as Telerik.WinControls.UI.RadDropDownListElement;

			dDownList.ClosePopup();
		}

		private void SelectText(Telerik.WinControls.UI.RadDropDownList cbx, string p)
		{
			if (cbx.DataSource == null)
				return;
			try
			{

				int index = cbx.FindString(cbx.Text);
				if (index != -1)
				{
					cbx.SelectedIndex = index;

					if (cbx.SelectedItem == null || cbx.Text != cbx.SelectedItem[cbx.DisplayMember].ToString())
						cbx.Text = cbx.SelectedItem[cbx.DisplayMember].ToString();
				}
				else
				{
					cbx.SelectedIndex = 0;
					cbx.Text = "";
				}
			}
			catch (ArgumentOutOfRangeException)
			{ //do nothing, outside code cannot set this value.
			}
		}

		/// <summary>
		/// A left click on the text area opens the popup. The click handler stays detached until
		/// the popup closes, then returns on the next tick of a 1 ms timer.
		/// </summary>
		private void cbx_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{ //windows form combos can be clicked to open, telerik doesnt. Lets fix that telerik
				Telerik.WinControls.UI.RadTextBoxElement aTxtEditor = (Telerik.WinControls.UI.RadTextBoxElement)sender;
				Telerik.WinControls.UI.RadDropDownList cbx = (Telerik.WinControls.UI.RadDropDownList)aTxtEditor.Tag;
				if (!cbx.IsPopupVisible)
				{
					cbx.ShowDropDown();
					cbx.DropDownListElement.TextBox.MouseDown -= cbx_MouseDown; //trying to skip the popup reopening
					cbx.PopupClosed -= wCtr_PopupClosed;
					cbx.PopupClosed += wCtr_PopupClosed;
				}
			}
		}

		private void wCtr_PopupClosed(object sender, Telerik.WinControls.UI.RadPopupClosedEventArgs args)
		{
			Telerik.WinControls.UI.RadDropDownList cbx = null;
			if (sender is Telerik.WinControls.UI.RadDropDownList)
			{
				cbx = (Telerik.WinControls.UI.RadDropDownList)sender;
			}
			else
				cbx = (Telerik.WinControls.UI.RadDropDownList)((Telerik.WinControls.UI.RadDropDownListElement)sender).TextBox.Tag;
			cbx.DropDownListElement.TextBox.MouseDown -= cbx_MouseDown; //remove our mouse down skipping
			var wTmr = new System.Windows.Forms.Timer();
			wTmr.Interval = 1;
			wTmr.Enabled = true;
			wTmr.Start();
			wTmr.Tag = cbx;
			wTmr.Tick += RestartClickToOpen_Tick;
		}

		/// <summary>
		/// The timer disposes itself on its first tick. A drop-down whose element is already gone
		/// gets no handler back.
		/// </summary>
		private void RestartClickToOpen_Tick(object sender, EventArgs e)
		{
			//re-add the executed feature. Note that this will not run if app is closed before tmr finishes
			System.Windows.Forms.Timer tmr = (System.Windows.Forms.Timer)sender;
			tmr.Dispose();//only run this once
			Telerik.WinControls.UI.RadDropDownList cbx = (Telerik.WinControls.UI.RadDropDownList)tmr.Tag;
			if (cbx.DropDownListElement == null) //app was closed before timer finished counting
				return;

			cbx.DropDownListElement.TextBox.MouseDown -= cbx_MouseDown;//Make sure not added multiple times
			cbx.DropDownListElement.TextBox.MouseDown += cbx_MouseDown;
		}

		/// <summary>
		/// Hovering over the drop-down triggers the same lazy population as entering it.
		/// </summary>
		private void cbx_MouseEnter(object sender, EventArgs e)
		{
			cbx_Enter(sender, null);
		}

		/// <summary>
		/// Gaining focus triggers the same lazy population as entering it.
		/// </summary>
		public void cbx_GotFocus(System.Object sender, System.EventArgs e)
		{
			cbx_Enter(sender, null);
		}

		/// <summary>
		/// When the row implements IDesiredValues, the list is limited to the values
		/// GetDesiredValues returns for the column. A null result leaves the list alone. A
		/// non-empty result filters the list, and an empty one reloads the full table with
		/// Populated false so cbx_Enter fills it later. The binding is detached during the swap and
		/// re-attached in the finally block.
		/// </summary>
		private void ControlDisplayedValuesBasedOnContext(System.Windows.Forms.Control aCtr, System.Object aDataSource, string aDataColumn)
		{
			//logic is kept on this site object instead of the rule engine because the entire rules engine does not fire on load like the site object does.
			if (mDataSourceRow is WCFClient.Validation.IDesiredValues)
			{
				Telerik.WinControls.UI.RadDropDownList cbx = (Telerik.WinControls.UI.RadDropDownList)aCtr;
				if ("AboutToDispose".Equals(cbx.Tag))
				{
					return;
				}
				if (cbx.DataBindings.Count <= 0)
				{
					return;
				}
				bool blnSelectFirstItem = false;
				LookupValuesCollection wLookupValuesInitial = (LookupValuesCollection)cbx.DataSource;
				if (wLookupValuesInitial == null) //user has never seen this usc
				{
					// A drop-down that has never been shown may keep its collection in Tag instead
					// of DataSource.
					wLookupValuesInitial = (LookupValuesCollection)(cbx.Tag);
				}
				{

					System.Windows.Forms.Binding aControlDataBinding = cbx.DataBindings[0];

					var wOrigValue = ((System.Data.DataRow)aControlDataBinding.DataSource)[aControlDataBinding.BindingMemberInfo.BindingField];


					LookupValuesCollection wLookupValues = wLookupValuesInitial;
					// The previous collection is copied so the copy can be disposed once the new
					// list is in place.
					wLookupValuesInitial = new LookupValuesCollection(wLookupValues);
					System.Collections.Generic.List<string> valuesList = ((WCFClient.Validation.IDesiredValues)mDataSourceRow).GetDesiredValues(aDataColumn);
					if (valuesList == null)
					{
						return;
					}

					try
					{
						cbx.DataBindings.Clear();
						cbx.DataSource = null; //speeds SelectedValue  below by about 15ms
						if (valuesList != null && valuesList.Count > 0) //instead of returning all viable values using DataHelper.GetValueForSelect(aDataSource, aDataColumn) return the only if viable.
						{
							// A list holding a single empty string is turned into an empty filter
							// list before FilteredValues runs.
							if (valuesList.Count == 1 && valuesList[0].Length == 0)
							{
								valuesList.Clear();
							}
							wLookupValues = wLookupValues.FilteredValues(cbx, DataHelper.GetValueForSelect(aDataSource, aDataColumn), valuesList);
							// Exactly two entries, a blank and one real value, selects the real
							// one later unless MultiTypeAhead is in the middle of a removal.
							if (wLookupValues.Count == 2 && !UILib.Controls.MultiTypeAhead.blnInRemove)
							{
								blnSelectFirstItem = true;
							}
							wLookupValues.Populated = true;
						}
						else
						{
							System.Data.DataSet aDS = WCFClient.DataStore.GetLookupDataSet(wLookupValues.DataSetName).Data;
							if (aDS is WCFClient.ServiceReference.Personnel)
							{
								MakeSureDSHasPrevPersonnel(aCtr, aDS);
							}
							wLookupValues = new LookupValuesCollection(wLookupValues);
							wLookupValues.Clear();
							wLookupValues.Init(cbx, aDS.Tables[wLookupValues.DataTableName], DataHelper.GetValueForSelect(aDataSource, aDataColumn));
							wLookupValues.Populated = false;
						}
					}
					finally
					{
						cbx.DisplayMember = null;
						cbx.ValueMember = "Key";
						cbx.DataSource = wLookupValues;
						cbx.AutoCompleteDataSource = cbx.DataSource;
						if (wOrigValue != null && wOrigValue.ToString() != "")
							wLookupValues.ReBind(cbx, DataHelper.GetValueForSelect(aDataSource, aControlDataBinding.BindingMemberInfo.BindingField));
						DataSourceChanged(cbx, mAllowableItems);
						cbx.ValueMember = "Key";
						cbx.DisplayMember = "ShortDesc";
						cbx.DataBindings.Add(aControlDataBinding);
						// WriteValue right after re-attaching makes the row hold whatever the
						// rebuilt list has selected.
						cbx.DataBindings[0].WriteValue();


						if (aCtr is Telerik.WinControls.UI.RadDropDownList)
						{
							wLookupValues.EnhancedLookups((Telerik.WinControls.UI.RadDropDownList)aCtr);
						}
						if (blnSelectFirstItem)
						{ //if only two options, default it to the one that isnt blank
							cbx.SelectedIndex = 1;
							cbx.DataBindings[0].WriteValue();
						}
						cbx.DataBindings[0].ReadValue();//Everything above that isn't a consequence of the below code is to optimize this line

						wLookupValuesInitial.Dispose();
						wLookupValuesInitial.UnRegisterEvents();
						wLookupValuesInitial.Clear();
					}
				}
			}
		}

		/// <summary>
		/// Makes the lookup list contain the row's current value by calling ReBind with it. If
		/// DataHelper.GetValueFor returns a value different from the row's, the row is overwritten
		/// with it. Autocomplete is always re-synced and the value re-read.
		/// </summary>
		public static void DropDownMakeSureEntryExists(System.Windows.Forms.Control wCtr, object aDataSource, string wField = null)
		{
			Telerik.WinControls.UI.RadDropDownList cbx = (Telerik.WinControls.UI.RadDropDownList)wCtr;
			if ("AboutToDispose".Equals(cbx.Tag))
			{
				return;
			}
			LookupValuesCollection wLookupValues = cbx.DataSource as LookupValuesCollection;
			if (wLookupValues == null)
				return; //no point in doing this for a DS being used by a ghost visualize DS?
			if (cbx.DataBindings.Count > 0)
			{
				wField = cbx.DataBindings[0].BindingMemberInfo.BindingField;
			}
			try
			{
				object wDBValue = DataHelper.GetValueFor(aDataSource, wField);
				wLookupValues.ReBind(cbx, DataHelper.GetValueForSelect(aDataSource, wField));
				if (aDataSource is System.Data.DataRow && !wDBValue.Equals(((System.Data.DataRow)aDataSource)[wField]))
					((System.Data.DataRow)aDataSource)[wField] = wDBValue; //Could have been deleted
			}
			finally
			{
				DataSourceChanged(cbx, null);
				if (cbx.DataBindings.Count > 0)
				{
					cbx.DataBindings[0].ReadValue();
				}
			}
		}

		/// <summary>
		/// Right-aligns list items when the application runs right-to-left.
		/// </summary>
		public static void DropDownList_VisualItemFormatting(object sender, Telerik.WinControls.UI.VisualItemFormattingEventArgs args)
		{
			if (UILib.Helpers.CtrHelper.MasterRightToLeft == System.Windows.Forms.RightToLeft.Yes)
			{
				args.VisualItem.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
				args.VisualItem.Alignment = System.Drawing.ContentAlignment.TopRight;
			}
		}

		/// <summary>
		/// Lazy loader for lookup lists, run on the first enter, focus or hover while the list is
		/// unpopulated and bound. It builds a DataTable.Select filter and loads the matching lookup
		/// rows. While loading, Tag "IgnoreEvents" and PReventSelectionChange keep the selection
		/// fixed, and afterwards the original value is reselected.
		/// </summary>
		public static void cbx_Enter(object sender, EventArgs e)
		{
			Stopwatch profiler = Stopwatch.StartNew();
			Telerik.WinControls.UI.RadDropDownList cbx = null;
			if (sender is Telerik.WinControls.UI.RadDropDownListElement)
			{
				cbx = (Telerik.WinControls.UI.RadDropDownList)(((Telerik.WinControls.UI.RadDropDownListElement)sender).TextBox.Tag);
			}
			else
			{
				cbx = (Telerik.WinControls.UI.RadDropDownList)sender;
			}
			if ("AboutToDispose".Equals(cbx.Tag))
			{
				return;
			}
			LookupValuesCollection wLookupValues = (LookupValuesCollection)(cbx.DataSource);
			if (wLookupValues == null)
				return;
			object wOrigValue = cbx.SelectedValue;//Page down or the Home key was being convereted to drop that characters into the textbox of the cbx and then opening the drop down.  Mantis 2387
			if (wLookupValues.Populated == false && cbx.DataBindings.Count > 0)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				try
				{
					cbx.Tag = "IgnoreEvents"; //needs to be here for when the form is not topmost (selectedvaluechanged gets called one more time)
					cbx.SelectedIndexChanging += PReventSelectionChange;
					string wField = "";
					if (cbx.DataBindings.Count > 0)
					{
						wField = cbx.DataBindings[0].BindingMemberInfo.BindingField;
					}
					Telerik.WinControls.UI.RadDropDownList wParent = null;
					wParent = GetParentControl(cbx);
					wLookupValues.Suspend();
					try
					{
						System.Data.DataSet aDS = wLookupValues.NonLookupDS;
						if (wLookupValues.NonLookupDS == null)
							aDS = WCFClient.DataStore.GetLookupDataSet(wLookupValues.DataSetName).Data;
						if (aDS is WCFClient.ServiceReference.Personnel)
						{
							MakeSureDSHasPrevPersonnel(cbx, aDS);
						}
						// Only active rows are loaded when the table has an active_flag column;
						// otherwise the filter starts empty.
						string sqlFilter = "active_flag = 'Y'";
						if (aDS.Tables[wLookupValues.DataTableName].Columns.Contains("active_flag") == false)
						{
							sqlFilter = "";
						}

						AppendSitePracticeFilteres(ref sqlFilter, cbx, wLookupValues);

						//Add parent control specific filtering
						string aParentValue = "";
						if (wParent != null)
						{
							wLookupValues.Clear();
							if (sqlFilter.Length > 0)
								sqlFilter += " and ";

							if (wParent.SelectedItem != null)
							{
								aParentValue = wParent.SelectedItem.Value.ToString();
							}

							// A string code column is compared quoted, with quotes doubled: parent
							// value "O'Neil" gives " = 'O''Neil'". For other column types a blank
							// value gives " is null" and 5 gives " = 5".
							if (aDS.Tables[wLookupValues.DataTableName].Columns[((LookupValuesCollection)(wParent.DataSource)).CodeColumn].DataType == typeof(string))
							{
								sqlFilter += ((LookupValuesCollection)(wParent.DataSource)).CodeColumn + " = '" + aParentValue.Replace("'", "''") + "'";
							}
							else
							{
								if (aParentValue.Trim() == "")
								{
									sqlFilter += ((LookupValuesCollection)(wParent.DataSource)).CodeColumn + " is null";
								}
								else
								{
									sqlFilter += ((LookupValuesCollection)(wParent.DataSource)).CodeColumn + " = " + aParentValue;

								}
							}
							// Child lists always get a blank entry with a DBNull key. With the
							// parent at index 0, the method returns here: the finally blocks still
							// run, but Populated stays false, so the next enter tries again.
							UILib.Helpers.LookupEntry aEntry = new UILib.Helpers.LookupEntry();
							aEntry.Key = System.DBNull.Value;
							aEntry.SetDesc(cbx, "");
							wLookupValues.Add(aEntry);
							if (wParent.SelectedIndex == 0)
							{
								return; //no practice or site selected yet (or something is broke)
							}
						}
						// Lab-order rows, and the deliver_to_person_key field, list every unmerged
						// person rather than only referring physicians.
						bool blnShowPossibleReferrers = false;
						if (cbx != null && cbx.DataBindings.Count > 0 && cbx.DataBindings[0].DataSource is WCFClient.ServiceReference.Patient.c_patient_lab_orderRow)
						{
							blnShowPossibleReferrers = true;
						}

						if (wLookupValues.DataTableName == WCFClient.DSRef.Personnel.l_person.TableName && UILib.Controls.RDropDownBox.IsReferringField(wField))
						{
							if (sqlFilter.Length > 0)
								sqlFilter += " and ";
							sqlFilter += WCFClient.DSRef.Personnel.l_person.merged_to_person_keyColumn.ColumnName + " is null ";
							//Note that the only way to properly show who used to be a referring physician but is not a drop down like this is if you did an exact match for them at check in.
							//Otherwise, if you typed it in a column, it must be a select because of the rules engine.
							if (blnShowPossibleReferrers == false && wField != WCFClient.DSRef.DocumentDistribution.c_document_distribution.deliver_to_person_keyColumn.ColumnName)
								sqlFilter += " and (" + WCFClient.DSRef.Personnel.l_person.referring_physician_flagColumn.ColumnName + " = 'Y' or " + WCFClient.DSRef.Personnel.l_person.unknown_referring_flagColumn.ColumnName + " = 'Y' )";
						}
						// PACS server fields list entries whose protocol is not dicom; PACS child
						// fields list dicom ones.
						if (wField == WCFClient.DSRef.Visit.c_visit.pacs_server_codeColumn.ColumnName)
						{
							sqlFilter += "and protocol <> 'dicom'";
						}
						else if (wField == WCFClient.DSRef.Visit.c_visit.pacs_child_codeColumn.ColumnName)
						{
							sqlFilter += "and protocol = 'dicom'";
						}
						// Parent 12 and a selected address 34 add " OR (person_key = 12 and
						// person_address_key = 34 and active_flag = 'N')".
						if (wLookupValues.DataTableName.Equals(WCFClient.DSRef.Personnel.l_person_address.TableName) && wOrigValue != null && wOrigValue is int && (int)wOrigValue > -1 && aParentValue.Length > 0)
						{ //Allows the name of inactive people to display when the value is known
							sqlFilter += string.Format(" OR (person_key = {0} and person_address_key = {1} and active_flag = 'N')", aParentValue, wOrigValue);
						}
						System.Data.DataRow[] wData = UILib.Helpers.DataHelper.GetLookupData(cbx, aDS.Tables[wLookupValues.DataTableName], sqlFilter, wLookupValues.SortExp);
						wLookupValues.AddData(cbx, wData);
						wLookupValues.Populated = true;
						AdjustDropdownSize(cbx, wLookupValues);
					}
					finally
					{
						DataSourceChanged(cbx, null);
						wLookupValues.Resume();

						cbx.SelectedIndexChanging -= PReventSelectionChange;
						// The original value is restored first through SelectedValue, then by
						// scanning the items for one whose value Equals it.
						cbx.SelectedValue = wOrigValue;
						foreach (Telerik.WinControls.UI.RadListDataItem wItem in cbx.Items)
						{
							if (((object)wItem.Value).Equals(wOrigValue))
							{
								cbx.SelectedItem = wItem;
								break;
							}
						}
						cbx.Tag = null; //causes RuleEngine to look up forms to set
					}
				}
				finally
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
			}
			profiler.Stop();
			// Loads slower than 200 ms are written to the console.
			if (profiler.ElapsedMilliseconds > 200) //CPU usage is too abstract
			{
				Console.WriteLine("cbx_enter: " + profiler.ElapsedMilliseconds);
			}
		}

		/// <summary>
		/// Width is LongestWidth plus 28 and height is 19 pixels per item, each capped at 270, with
		/// width never below the control's own. With 10 items and LongestWidth 300, width becomes
		/// 270 and height 190, so only the width cap applies and the mode is RightBottom. When no
		/// cap is hit the mode is left as it was.
		/// </summary>
		public static void AdjustDropdownSize(Telerik.WinControls.UI.RadDropDownList cbx, LookupValuesCollection aLookupValues, bool aAllowResizing = true)
		{
			System.Drawing.Size wSize = new System.Drawing.Size(aLookupValues.LongestWidth + 28, (aLookupValues.Count) * 19); //extra for the scroll bar
			if (aAllowResizing)
			{
				bool wWidthTaken = false;
				bool wHeightTaken = false;
				if (wSize.Width > 270)
				{
					wSize.Width = 270;
					wWidthTaken = true;
				}
				if (wSize.Width < cbx.Width)
				{
					wSize.Width = cbx.Width;
				}
				if (wSize.Height > 270)
				{
					wSize.Height = 270;
					wHeightTaken = true;
				}

				if (wHeightTaken && wWidthTaken)
				{
					cbx.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
				}
				else if (wWidthTaken)
				{
					cbx.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
				}
				else if (wHeightTaken)
				{
					cbx.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
				}
			}
			cbx.DropDownMinSize = wSize;
		}

		/// <summary>
		/// Adds practice and site limits to the filter. For rows whose table has an
		/// OutsideReadIndicator column, sites are limited to outside-read locations and practices
		/// to those of active outside-read sites. For other rows, practices come from active
		/// schedule-group sites and sites must be non-outside-read schedule-group sites.
		/// </summary>
		private static void AppendSitePracticeFilteres(ref string filter, Telerik.WinControls.UI.RadDropDownList cbx, LookupValuesCollection wLookupValues)
		{
			if (wLookupValues.DataTableName == WCFClient.DSRef.Organization.l_site.TableName && cbx.DataBindings.Count > 0 && ((System.Data.DataRow)(cbx.DataBindings[0].DataSource)).Table.Columns.Contains("OutsideReadIndicator")) //l_site
			{ //The user is most likely trying to fix this bad referring lab data, don't limit the filtering ...
				filter += " AND " + WCFClient.DSRef.Organization.l_site.outside_read_location_flagColumn.ColumnName + " = 'Y'";
			}

			else if (wLookupValues.DataTableName == WCFClient.DSRef.Organization.l_site.TableName || wLookupValues.DataTableName == WCFClient.DSRef.Organization.l_practice.TableName)
			{
				System.Text.StringBuilder wBlder = new System.Text.StringBuilder();
				wBlder.Append(" AND ");
				if (wLookupValues.DataTableName == WCFClient.DSRef.Organization.l_practice.TableName && cbx.DataBindings.Count > 0 && ((System.Data.DataRow)(cbx.DataBindings[0].DataSource)).Table.Columns.Contains("OutsideReadIndicator"))
				{
					WCFClient.ServiceReference.Organization wOrg = (WCFClient.ServiceReference.Organization)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.Organization.DataSetName).Data;
					wBlder.Append(WCFClient.DSRef.Organization.l_practice.practice_codeColumn);
					wBlder.Append(" in (' '");
					List<string> wDupCheck = new List<string>();
					foreach (System.Data.DataRow dr in wOrg.l_site.Select(WCFClient.DSRef.Organization.l_site.outside_read_location_flagColumn.ColumnName + " = 'Y' and active_flag = 'Y'"))
					{
						WCFClient.ServiceReference.Organization.l_siteRow wRow = (WCFClient.ServiceReference.Organization.l_siteRow)dr;
						if (!wDupCheck.Contains(wRow.practice_code))
						{
							wBlder.Append(",'");
							wBlder.Append(Convert.ToString(wRow.practice_code).Replace("'", "''"));
							wBlder.Append("'");
						}
					}
				}
				else if (wLookupValues.DataTableName == WCFClient.DSRef.Organization.l_practice.TableName && cbx.DataBindings.Count > 0 && ((System.Data.DataRow)(cbx.DataBindings[0].DataSource)).Table.Columns.Contains("OutsideReadIndicator") == false)
				{ //1473 don't show read by site options on the OO
					List<string> wSites = UILib.Helpers.OrderingHelper.GetScheculeGroupFilteredSites();
					WCFClient.ServiceReference.Organization wOrg = (WCFClient.ServiceReference.Organization)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.Organization.DataSetName).Data;
					wBlder.Append(WCFClient.DSRef.Organization.l_practice.practice_codeColumn.ColumnName);
					wBlder.Append(" in (' '");
					foreach (string site_code in wSites)
					{
						WCFClient.ServiceReference.Organization.l_siteRow wRow = wOrg.l_site.FindBysite_code(site_code);
						if (wRow != null && wRow.active_flag == "Y")
						{
							wBlder.Append(",'");
							wBlder.Append(Convert.ToString(wRow.practice_code).Replace("'", "''"));
							wBlder.Append("'");
						}
					}

				}
				else if (wLookupValues.DataTableName == WCFClient.DSRef.Organization.l_site.TableName)
				{ //bug #1446
					List<string> wSites = UILib.Helpers.OrderingHelper.GetScheculeGroupFilteredSites();
					wBlder.Append(WCFClient.DSRef.Organization.l_site.outside_read_location_flagColumn.ColumnName);
					wBlder.Append(" = 'N' and ");
					wBlder.Append(WCFClient.DSRef.Organization.l_site.site_codeColumn.ColumnName);
					// The IN list starts with ' ' so it is never empty. Sites S1 and S2 with a
					// stored S3 give " AND outside_read_location_flag = 'N' and site_code in ('
					// ','S1','S2','S3') ".
					wBlder.Append(" in (' '");
					foreach (string site_code in wSites)
					{
						wBlder.Append(",'");
						wBlder.Append(Convert.ToString(site_code).Replace("'", "''"));
						wBlder.Append("'");
					}
				}
				// The row's current value, and for rows not in the Added state its original value,
				// join the IN list so stored values stay visible. Added rows have no original
				// version, and reading one would throw.
				if (cbx.DataBindings.Count > 0)
				{
					System.Data.DataRow wRow = (System.Data.DataRow)cbx.DataBindings[0].DataSource;
					if (!wRow.IsNull(cbx.DataBindings[0].BindingMemberInfo.BindingField))
					{
						wBlder.Append(",'");
						wBlder.Append(Convert.ToString(wRow[cbx.DataBindings[0].BindingMemberInfo.BindingField]).Replace("'", "''"));
						wBlder.Append("'");
					}
					if (wRow.RowState != System.Data.DataRowState.Added)
					{

						if (!wRow.IsNull(wRow.Table.Columns[cbx.DataBindings[0].BindingMemberInfo.BindingField], System.Data.DataRowVersion.Original))
						{
							wBlder.Append(",'");
							wBlder.Append(Convert.ToString(wRow[cbx.DataBindings[0].BindingMemberInfo.BindingField, System.Data.DataRowVersion.Original]).Replace("'", "''"));
							wBlder.Append("'");
						}
					}
				}
				wBlder.Append(") ");
				filter += wBlder.ToString();
			}
		}

		/// <summary>
		/// Loads the patient's previous referring physicians into the Personnel lookup, finding the
		/// patient through the content's MultiStudyContainer property and then
		/// StudyContainerFromDB. Returns their person keys joined by ", ", such as "12, 34".
		/// Returns "" when none are found or the DataSet is not Personnel.
		/// </summary>
		public static string MakeSureDSHasPrevPersonnel(System.Windows.Forms.Control ctr, System.Data.DataSet ds)
		{
			System.Windows.Forms.Control aContent = UILib.Helpers.CtrHelper.GetContentBase(ctr);
			string retPersonKeys = "";
			if (ds is WCFClient.ServiceReference.Personnel)
			{
				System.Reflection.PropertyInfo wPathProp = aContent.GetType().GetProperty("MultiStudyContainer");
				if (wPathProp != (System.Reflection.PropertyInfo)null)
				{
					WCFClient.ServiceReference.MultiStudyContainer wOrders = (WCFClient.ServiceReference.MultiStudyContainer)wPathProp.GetValue(aContent, null);
					if (wOrders != null && wOrders.Count() > 0)
					{
						// A container with no patient is given a new empty Patient.
						if (wOrders.patient() == null)
							wOrders.SetPatient(new WCFClient.ServiceReference.Patient());
						if (wOrders.patient() != null && wOrders.patient().c_previous_referring != null)
						{
							((WCFClient.ServiceReference.Personnel)ds).InitPersonnelLookupForPreviousRefs(wOrders.patient().c_previous_referring);
							foreach (System.Data.DataRow dr in ((System.Data.DataTable)wOrders.patient().c_previous_referring).Select())
							{
								WCFClient.ServiceReference.Patient.c_previous_referringRow wRow = (WCFClient.ServiceReference.Patient.c_previous_referringRow)dr;
								if (retPersonKeys.Length > 0)
									retPersonKeys += ", ";
								retPersonKeys += (wRow.person_key);
							}
						}
					}
				}
				if (string.IsNullOrEmpty(retPersonKeys))
				{
					wPathProp = aContent.GetType().GetProperty("StudyContainerFromDB");
					if (wPathProp != (System.Reflection.PropertyInfo)null)
					{
						WCFClient.ServiceReference.StudyContainer wOrders = (WCFClient.ServiceReference.StudyContainer)wPathProp.GetValue(aContent, null);
						if (wOrders != null && wOrders.patient?.c_previous_referring != null)
						{
							if (wOrders.patient == null)
								wOrders.patient = new WCFClient.ServiceReference.Patient();
							((WCFClient.ServiceReference.Personnel)ds).InitPersonnelLookupForPreviousRefs(wOrders.patient.c_previous_referring);
							foreach (System.Data.DataRow dr in ((System.Data.DataTable)wOrders.patient.c_previous_referring).Select())
							{
								WCFClient.ServiceReference.Patient.c_previous_referringRow wRow = (WCFClient.ServiceReference.Patient.c_previous_referringRow)dr;
								if (retPersonKeys.Length > 0)
									retPersonKeys += ", ";
								retPersonKeys += (wRow.person_key);
							}
						}
					}
				}

			}
			return retPersonKeys;
		}

		/// <summary>
		/// Cancels every index change while attached; cbx_Enter attaches it for the duration of a
		/// load.
		/// </summary>
		static void PReventSelectionChange(System.Object sender, Telerik.WinControls.UI.Data.PositionChangingCancelEventArgs e)
		{
			e.Cancel = true; //don't update selectitedvalue if in mid of removing
		}
	}
}
