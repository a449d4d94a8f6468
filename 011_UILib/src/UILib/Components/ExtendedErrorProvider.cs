/*
 * Extends the WinForms ErrorProvider so it validates the Telerik and custom controls it is bound
 * to. OurErrorBinding hooks text-change, lost-focus, parent and dispose events (plus selection
 * changes on drop-down lists), and those handlers call Validate. Validate builds an error string
 * in stages: control-specific checks, the bound row's IDataErrorInfo message, and custom rules run
 * through the static ValidationHelper. It then shows the result through SetErrorState and
 * SetError, which raise ErrorSet. Shared state includes a per-control re-entrancy list, a
 * form-validation flag with suspend/resume flags, and the WarningsDisplayed list that hides
 * warnings already shown. The list of controls with errors comes from the base class's private
 * table, read by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Interfaces;
using CommonLib.Validation;
using CommonLib.Validation.Interfaces;
using Localization;
using MainApp.Content.Registration.Insurance;
using System.Linq;
using System.Text.RegularExpressions;
using UILib.Components.AlertFramework;
using UILib.Controls;
using UILib.Helpers;
using UILib.Interfaces;
using UILib.Managers;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.Visit;
using WCFClient.Validation;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.UI.Data;

namespace UILib.Components
{
	// Inherits the default ErrorProvider and extends few features to attach validations.
	[ToolboxBitmap(typeof(ErrorProvider))]
	public class ExtendedErrorProvider : ErrorProvider, ISupportInitialize
	{
		#region VARIABLES

		/// <summary>
		/// When true, Validate skips its built-in checks: grid row validation, drop-down text
		/// matching, required/blank checks, the IDataErrorInfo message and list-view row checks.
		/// Only the custom rules from ValidationHelper still run.
		/// </summary>
		public bool                      CustomValidationOnly;

		/// <summary>
		/// Warning texts treated as already shown. HasWarningBeenDisplayed matches a line when any
		/// entry ends with that line's warning text. This class only reads the list; callers fill
		/// it.
		/// </summary>
		public List<string>              WarningsDisplayed = new List<string>();
		#endregion

		/// <summary>
		/// Reads the base ErrorProvider's private per-control table, first under the name "items",
		/// then "controls". ControlsWithErrors and IsControlValid cast its value to an IDictionary
		/// keyed by control, so both depend on one of these fields existing.
		/// </summary>
		private static FieldInfo FieldInfoItems = typeof(ErrorProvider).GetField("items", BindingHelper.NonPublicInstanceFlags) ?? typeof(ErrorProvider).GetField("controls", BindingHelper.NonPublicInstanceFlags); // Mono names the table "controls"
		/// <summary>
		/// Static, so it is shared by every instance. ValidateBindingContents looks it up again on
		/// each lost-focus event for the current container type.
		/// </summary>
		private static PropertyInfo pInfoFrorStudyContainer = null;

		/// <summary>
		/// True only while ValidateForm runs. It makes nested ValidateForm calls and
		/// ValidateDelayed return without doing anything.
		/// </summary>
		bool                             mBlnValidatingForm;
		/// <summary>
		/// Together with mPrevValue, this records the last control validated on lost focus and its
		/// text. ValidateBindingContents uses it to skip a TTextbox whose text has not changed
		/// since then.
		/// </summary>
		private Control                  mPrevControl;
		private object                   mPrevValue;
		/// <summary>
		/// Re-entrancy guard. Validate returns at once for a control already in this list. A
		/// control is added just before the try block and removed in its finally, so every path
		/// after the add removes it again.
		/// </summary>
		private List<Control> ctrsBeingValidated = new List<Control>();
		private ComputedExpressionHelper mComputedExpressionHelper = new ComputedExpressionHelper();

		#region CONSTRUCTORS
		public ExtendedErrorProvider()
		{
		}

		/// <summary>
		/// Drops event subscribers and held references before the base class disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			ErrorSet      = null;
			ErrorsCleared = null;
			DataSource    = null;
			mPrevControl  = null;
			mPrevValue    = null;

			base.Dispose(disposing);
		}
		public ExtendedErrorProvider(ContainerControl aParentControl)
			: base(aParentControl)
		{
			ErrorsCleared = null;
			ErrorSet      = null;
		}

		public ExtendedErrorProvider(IContainer aContainer)
			: base(aContainer)
		{
		}
		#endregion CONSTRUCTORS

		#region PUBLIC FUNCTIONS

		/// <summary>
		/// Hides the base SetError. It does nothing for a null control or one not yet placed on a
		/// form. A non-empty message also refreshes the control so the icon repaints. ErrorSet is
		/// raised for empty messages too, so listeners also see errors being cleared.
		/// </summary>
		public void SetError(Control aControl, string aValue)
		{
			if (aControl == null)
			{
				return;
			}

			var frm = CtrHelper.FindParentForm(aControl);

			if (frm == null)
			{
				return;
			}

			var oldError = GetError(aControl);

			SetIconAlignment(aControl);
			base.SetError(aControl, aValue);

			if (aValue.Length > 0)
			{
				aControl.Refresh();
			}

			if (ErrorSet != null)
			{
				ErrorSet(aControl, aValue);
			}
		}

		/// <summary>
		/// For a left-to-right UI culture, puts the icon middle-left and switches the provider's
		/// RightToLeft off. For a right-to-left culture, only sets the icon padding to -10 and
		/// leaves the alignment as it is.
		/// </summary>
		private void SetIconAlignment(Control aControl)
		{
			if (!Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
			{
				SetIconAlignment(aControl, ErrorIconAlignment.MiddleLeft);

				if (RightToLeft)
				{
					RightToLeft = false;
				}
			}
			else
			{
				SetIconPadding(aControl, -10);
			}
		}

		/// <summary>
		/// Hides the base Clear and raises ErrorsCleared afterwards. A call made through an
		/// ErrorProvider reference runs only the base Clear, so the event is not raised.
		/// </summary>
		public new void Clear()
		{
			base.Clear();

			if (ErrorsCleared != null)
			{
				ErrorsCleared(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raised at the end of every SetError on this class, with the control and the message,
		/// which may be empty.
		/// </summary>
		public delegate void ErrorSetMethod(Control aControl, string aValue);
		public event ErrorSetMethod ErrorSet;
		public event EventHandler   ErrorsCleared;

		#endregion

		#region PROPERTIES
		/// <summary>
		/// Walks the keys of the base table and keeps only controls whose current error text is
		/// non-empty. The table can hold controls whose error was set to empty.
		/// </summary>
		[Browsable(false)]
		public Control[] ControlsWithErrors
		{
			get
			{
				var wList = new List<Control>();
				foreach (Control wCtr in ((IDictionary)FieldInfoItems.GetValue(this)).Keys)
				{
					var wError = GetError(wCtr);
					if (wError != null && wError != "")
					{
						wList.Add(wCtr);
					}
				}

				return wList.ToArray();
			}
		}

		/// <summary>
		/// Rebuilds the ControlsWithErrors array on each read.
		/// </summary>
		public int ErrorCount
		{
			get
			{
				return ControlsWithErrors.Length;
			}
		}

		public bool HasErrors
		{
			get
			{
				return ErrorCount > 0;
			}
		}

	#endregion

		#region VALIDATION
		/// <summary>
		/// In some cases the version info for a control comes from the patient facility instead of the practice
		/// facility. I don't want to change the PRACTICE_FACILITY cache on the client while the app is running.
		/// In most cases GetPracticeCode is good enough, but in these cases I we can specify a default, to prevent
		/// using a server call to get DSRef.Patient.PatientFacility(PatientKey).
		/// </summary>
		public string DefaultPracticeCode { get; set; }

		/// <summary>
		/// Computes one error string per control; later stages may overwrite earlier ones. The
		/// order is: insurance, then grid/button/unbound checks, then the drop-down match, then the
		/// explicit row and column (aRow/aColumnName), then MultiTypeAhead, then the
		/// required/IDataErrorInfo checks plus custom rules, then the list view. The result is
		/// shown unless the control is disabled while in error, no error existed before or after,
		/// or the bound field's access level is below Full. Exceptions are logged and swallowed.
		/// </summary>
		public void Validate(Control aCtr, DataTable aTable = null, DataRow aRow = null, string aColumnName = null)
		{
			// This grid is skipped before the re-entrancy guard, so its error state is never
			// touched here.
			if(aCtr is RGridView && aCtr.Name == "radGridUserPersonView")
			{
				return;
			}

			//Issue is with the DTP control that is part of the patient history.
			//When you navigate up/down order history(without saving) and the end date is greater than today, we get, an error saying End date cannot be in future.
			if("NoValidation".Equals(aCtr.Tag))
			{
				SetErrorState(aCtr, "");
				return;
			}


			if (ctrsBeingValidated.Contains(aCtr))
			{
				return;
			}
			else
			{
				ctrsBeingValidated.Add(aCtr);
			}

			ValidationRule wMatchingRule = null;
			// True when the first binding targets the patient_id column. Such controls are still
			// validated when read-only or when the container has not finished loading.
			var wFromPatientSummary = aCtr.DataBindings.Count > 0 && aCtr.DataBindings[0].BindingMemberInfo.BindingField == WCFClient.DSRef.Patient.c_patient.patient_idColumn.ColumnName;

			try
			{
				// A disposed or disposing control only has its error cleared.
				if (aCtr.IsDisposed || aCtr.Disposing)
				{
					Clear(aCtr);
					return;
				}

				if (aCtr is RadTextBox && ((RadTextBox)aCtr).ReadOnly && !wFromPatientSummary)
				{
					return;
				}
				if (aCtr is DtPicker && ((DtPicker)aCtr).ReadOnly)
				{
					return;
				}

				// Containers that implement IComponents are not validated until HasLoaded is true.
				if (ContainerControl is IComponents && !((IComponents)ContainerControl).HasLoaded && !wFromPatientSummary)
				{
					return;
				}

				String wErrorString = "";
				
				if (aCtr is IContentPaneCommon)
				{
					((IContentPaneCommon)aCtr).PreValidation();
				}

				#region Insurance

				if (aCtr is IInsuranceControl)
				{
					wErrorString = ValidateInsurances((IInsuranceControl)aCtr);
				}

				#endregion

				IDataErrorInfo errorObject = null;
				Binding        wBinding = null;

				// An unbound RadTextBox may be registered through a BindingHelper custom binding.
				// The live helpers are searched, and a Text binding is built on the helper's row,
				// using the member name stored for this control. errorObject is set only if that
				// row implements IDataErrorInfo.
				if (aCtr is RadTextBox && aCtr.DataBindings.Count == 0)
				{
					foreach (var wRef in BindingHelper.mReferencesWithCustomBindings)
					{
						if (wRef.IsAlive)
						{
							var wHelper = wRef.Target as BindingHelper;
							if (wHelper != null && wHelper.mCustomBindings.Contains(aCtr))
							{
								errorObject = wHelper.mDataSourceRow as IDataErrorInfo;
								wBinding    = new Binding("Text", wHelper.mDataSourceRow, wHelper.mCustomBindings[aCtr] as string);
								break;
							}
						}
					}

				}


				#region Grid Validation

				// Custom rules run over the grid's rows first. If the grid already shows an error
				// and ValidateRows also reports row errors, the method returns and leaves the
				// existing message in place.
				if (aCtr is RGridView)
				{
					var wGrid = (RGridView)aCtr;
					wErrorString = DoCustomValidation(wGrid);
					if (!CustomValidationOnly)
					{
						var wIsError = RadGridHelper.ValidateRows((RGridView)aCtr, null);
						var wGridError = GetError(aCtr);
						if(!string.IsNullOrEmpty(wGridError) & wIsError)
						{
							return;
						}
						// Some grid errors have no matching row error, such as duplicate CALVERO or
						// identity failure. These are kept as the grid's message. Otherwise the
						// custom-rule result stands.
						if(IsManualGridValidationError(wGridError))
						{
							wErrorString = wGridError;
						}
					}
				}
				else if (aCtr is RadButton && aCtr.Tag is DataSet[]) 
				{
					// Special Validation Requirement for Patient Flag Button.
					wErrorString = ValidateButton(aCtr);
				}	//if this is not a bound object, not an insurance control and not a required control
				else if ((aCtr.DataBindings.Count == 0 && wBinding==null || aCtr is RadGroupBox) && !"Required".Equals(aCtr.Tag) || (!aCtr.Enabled && aCtr.Visible))
				{
					//and it does not have validation requirements
					if (!(aCtr is MultiTypeAhead && ((MultiTypeAhead)aCtr).DataSource != null))
					{
					    // Reached for a control with no binding (or a group box) that is not
					    // tagged "Required", or for one that is disabled but visible. It stops
					    // here unless it is a MultiTypeAhead with a data source, an explicit row
					    // was passed, or it is an insurance control.
					    if (aRow == null && !(aCtr is IInsuranceControl))
					    {
							return;
					    }
					}
				}

				#endregion

				// DtPicker and LogTextBox are persisted before the binding and its data source are
				// read below.
				if (aCtr is DtPicker)
				{
					((DtPicker)aCtr).Persist();
				}

				if (aCtr is LogTextBox)
				{
					((LogTextBox)aCtr).Persist();
				}

				// A real first binding replaces any custom binding found above, and its data
				// source becomes the IDataErrorInfo source.
				if (aCtr.DataBindings.Count > 0 || (wBinding!=null && errorObject!=null))
				{
					if (aCtr.DataBindings.Count > 0)
					{
						wBinding = aCtr.DataBindings[0];
						errorObject = wBinding.DataSource as IDataErrorInfo;
					}

					#region Combobox Validation
					// Non-empty typed text is accepted when it equals the selected item's text
					// after trimming, or when any data-bound item's ShortDesc or LongDesc equals
					// it. Example: text "X " with nothing selected and an item whose ShortDesc is
					// "X" is valid. Otherwise the result is InvalidSelection, which is reformatted
					// with the text further down.
					if (aCtr is RadDropDownList && !CustomValidationOnly)
					{
						var wCbx = (RadDropDownList)aCtr;

						if(wCbx.Text.Trim().Length > 0)
						{
							Boolean IsValid = true;
							if(wCbx.SelectedItem == null)
							{
								IsValid = false;
							}
							// To check display value is identical or not.
							else if(!wCbx.SelectedItem.Text.ToString().Trim().Equals(wCbx.Text.Trim()))
							{
								IsValid = false;
							}

							if(!IsValid)
							{
								foreach (RadListDataItem itm in wCbx.Items)
								{
									if(itm.DataBoundItem != null)
									{
										if(((LookupEntry)itm.DataBoundItem).ShortDesc.ToString().Trim().Equals(wCbx.Text.Trim()) ||
											((LookupEntry)itm.DataBoundItem).LongDesc.ToString().Trim().Equals(wCbx.Text.Trim()))
										{
											IsValid = true;
											break;
										}
									}

								}
							}
							
							if (!IsValid)
							{
								wErrorString = Lang.InvalidSelection;
							}
						}
						
						#endregion
					}
				}
				// An explicit row replaces everything computed so far with the custom-rule result
				// for aColumnName, starting from an empty string.
				if (aRow != null)
				{
					ValidationRule wMatchingRule2 = null;
					wErrorString = DoCustomValidationByRowAndColumn("", aTable, aRow, aColumnName, out wMatchingRule2);
				}

				// A required MultiTypeAhead with no items gets isrequired. The custom rules then
				// run over the display-field column of each row in its source. A non-empty
				// incoming error is returned unchanged at the first row unless a rule fires.
				if(aCtr is MultiTypeAhead)
				{
					if (((MultiTypeAhead)aCtr).IsRequired && ((MultiTypeAhead)aCtr).ItemCount == 0 && !CustomValidationOnly)
						wErrorString = Lang.isrequired;

					wErrorString = DoCustomValidation(wErrorString, (MultiTypeAhead)aCtr, out wMatchingRule);
				}

				// is this a dbinding
				if (errorObject != null || "Required".Equals(aCtr.Tag))
				{
					if (!CustomValidationOnly)
					{
						#region Blank Validation
						//if there was no other errors(No loss in custom validation cases)
						if ("Required".Equals(aCtr.Tag))
						{
							if (aCtr.Text.Trim().Length == 0)
							{
								wErrorString = Lang.isrequired;
							}
						}
						else if (wErrorString.Length == 0)
						{
							// get data bindings error message
							wErrorString = errorObject[wBinding.BindingMemberInfo.BindingField];
						}
						#endregion

						else if (wErrorString == Lang.InvalidSelection)
						{
							wErrorString = String.Format(Lang.DoesNotAllowTheValue0, aCtr.Text.Trim());
						}
					}

					wErrorString = DoCustomValidation(wErrorString, errorObject, wBinding, out wMatchingRule);

				}

				// Overrides every earlier result: empty when the list view's required rows are
				// valid, otherwise a required message naming the parent's text.
				if (aCtr is RadListViewR && !CustomValidationOnly)
				{
					var wListView = (RadListViewR) aCtr;
					if (wListView.ValidateRowsRequired())
						wErrorString = string.Empty;
					else
						wErrorString = string.Format(Lang._0IsRequired1, aCtr.Parent.Text);
				}


				#region Coloring

				// With an error, a DtPicker inside the "pnlDtpBorder" panel gets a transparent
				// panel background. A control that CtrHelper reports as disabled keeps whatever
				// error it already shows, because the method returns before setting anything.
				if (wErrorString != null && wErrorString.Length > 0)
				{
					if (aCtr is DtPicker && aCtr.Parent != null && aCtr.Parent is Panel && aCtr.Parent.Name.Equals("pnlDtpBorder"))
					{
						((Panel)aCtr.Parent).BackColor = Color.Transparent;
					}
					if (!CtrHelper.IsEnabled(aCtr))
					{
						return;
					}
				}
				
				#endregion
				
				// did we change the status ?
				if ((wErrorString == "") && string.IsNullOrEmpty(GetError(aCtr)))
				{
					return;
				}

				if (wErrorString == null)
				{
					wErrorString = "";
				}

				// Builds the access key "Custom.Visibility.Data.<DataSet>.<Table>.<field>" from
				// the first binding. For example, DataSet "Patient", table "c_patient" and field
				// "name" give "Custom.Visibility.Data.Patient.c_patient.name". Any level other
				// than Full leaves the displayed error untouched.
				Boolean blnEncrypted = false;

				if (aCtr.DataBindings.Count > 0)
				{
					var wRow = aCtr.DataBindings[0].DataSource as DataRow;
					if (wRow != null && wRow.Table.DataSet != null)
					{
						var wLevel = AccessManager.GetAccessLevel("Custom.Visibility.Data." + 
							wRow.Table.DataSet.DataSetName + "." + wRow.Table.TableName + "." + 
							aCtr.DataBindings[0].BindingMemberInfo.BindingField);
						if (wLevel != Level.Full)
						{
							blnEncrypted = true;
						}
					}
				}
				if (!blnEncrypted)
				{
					//if there was an error
					SetErrorState(aCtr, wErrorString);
					aCtr.Invalidate();
				}
			}
			catch (Exception aEx)
			{
				// Failures are only logged; the finally block still releases the re-entrancy
				// guard.
				Logger.WriteError(string.Format("Validation of a {0} failed with: {1}", aCtr.Name, aEx.ToString()));
			}
			finally
			{
				ctrsBeingValidated.Remove(aCtr);
			}
		}

		/// <summary>
		/// For each live insurance row with a sequence_id, this collects its eligibility request
		/// key. It runs custom rules for each insurance column name, then each carrier-lookup
		/// column name, against that row, keeping the first error. It then visits non-deleted
		/// eligibility responses whose request key was collected. For each, it finds the request
		/// group, then the first insurance row in that group, and validates that row against every
		/// eligibility column that has a custom rule. The first error found there is returned at
		/// once.
		/// </summary>
		private string ValidateInsurances(IInsuranceControl aCtr)
		{
			var wErrorString       = "";
			var c_visit_x_patient_insuranceTable = aCtr.GetVisitXPatientInsuranceTable();
			var c_carrierTable     = aCtr.GetCarrierLookup();

			if (c_visit_x_patient_insuranceTable != null)
			{
				var eligibilty_request_keys = new List<int>();

				foreach (var _rw in c_visit_x_patient_insuranceTable.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.RowState != DataRowState.Detached && !x.IsNull("sequence_id")))
				{
					if (PFRHelper.HasEligiblityRequestKey((c_visit_x_patient_insuranceRow)_rw))
					{
						eligibilty_request_keys.Add(
							PFRHelper.GetEligiblityRequestKey(((c_visit_x_patient_insuranceRow)_rw), DataRowVersion.Current));
					}


					ValidationRule wMatchingRule;

					foreach (DataColumn wColumn in c_visit_x_patient_insuranceTable.Columns)
					{
						if (String.IsNullOrEmpty(wErrorString))
						{
							wErrorString = DoCustomValidationByRowAndColumn(wErrorString, c_visit_x_patient_insuranceTable, _rw,
								wColumn.ColumnName, out wMatchingRule);
							if (!String.IsNullOrEmpty(wErrorString))
							{
								break;
							}
						}
					}

					if (String.IsNullOrEmpty(wErrorString))
					{
						foreach (DataColumn wColumn in c_carrierTable.Columns)
						{
							wErrorString = DoCustomValidationByRowAndColumn(wErrorString, c_visit_x_patient_insuranceTable, _rw,
								wColumn.ColumnName, out wMatchingRule);
							if (!String.IsNullOrEmpty(wErrorString))
							{
								break;
							}
						}
					}

				}
				// Expects the dataset to hold the c_eligibility_response and
				// c_eligibility_request_group tables.
				var wEligibilityTable = c_visit_x_patient_insuranceTable.DataSet.Tables["c_eligibility_response"];

				foreach (DataRow wRow in wEligibilityTable.Rows)
				{
					if (wRow.RowState != DataRowState.Deleted && eligibilty_request_keys.Contains(Convert.ToInt32(wRow["eligibility_request_key"])))
					{
						var wExistingEligibillityTableGroup = c_visit_x_patient_insuranceTable.DataSet.Tables["c_eligibility_request_group"].Select("eligibility_request_key = " + wRow["eligibility_request_key"]);

						if (wExistingEligibillityTableGroup.Length > 0)
						{
							var wGroupKey = (int)wExistingEligibillityTableGroup[0]["eligibility_request_group_key"];
							if (c_visit_x_patient_insuranceTable.Select("eligibility_request_group_key = " + wGroupKey).Length > 0)
							{
								// Find the row youre trying to return eligibility for
								var dataRow =
									c_visit_x_patient_insuranceTable.Select(
										"eligibility_request_group_key = " + wGroupKey)[0];

								foreach (DataColumn ecolumn in wEligibilityTable.Columns)
								{
									if (ValidationHelper.DoesColumnHaveCustomValidation(ecolumn.ColumnName))
									{
										ValidationRule wMatchingRule = null;

										// Validate Eligibility information based on visit_x_insurance information
										if (String.IsNullOrEmpty(wErrorString))
										{
											wErrorString = DoCustomValidationByRowAndColumn("", c_visit_x_patient_insuranceTable, dataRow, ecolumn.ColumnName, out wMatchingRule);
											if (!String.IsNullOrEmpty(wErrorString))
											{
												return wErrorString;
											}
										}
									}

								}
							}
						}
					}
				}
			}

			return wErrorString;
		}

		/// <summary>
		/// There are few cases where we want to force a grid validation error but there is no relation to the rows errors? Wierd.
		/// </summary>
		private bool IsManualGridValidationError(string aValidationError)
		{
			var wIdentityValidationFailedRegExPattern = Lang.IdentityValidationFailedFor0.Replace("{0}", "(.+)").Replace("{1}", "(.+)");
			if(System.Text.RegularExpressions.Regex.IsMatch(aValidationError, wIdentityValidationFailedRegExPattern))
			{
				return true;
			}

			var wDupCalveroRegExPattern = Lang.DuplicateMRNcolon01.Replace("{0}", "(.+)").Replace("{1}", "(.+)");
			if(System.Text.RegularExpressions.Regex.IsMatch(aValidationError, wDupCalveroRegExPattern))
			{
				return true;
			}

			if(aValidationError.EndsWith(" has a conflicting time range.") || aValidationError.EndsWith(" is missing a site."))
			{
				return true;
			}

			return
				aValidationError == Lang.ExternalPatientIdNeedsToBeMatchedToInternalPatient1 ||
				aValidationError == Lang.ExternalPatientIdNeedsToBeMatchedToInternalPatient  ||
				 aValidationError == Lang.CALVERO + " " + Lang.isrequired ||
				 aValidationError == Lang.Issuer + " " + Lang.isrequired;
		}

		/// <summary>
		/// Only the button named "btnFlags" is checked; any other button yields an empty string.
		/// </summary>
		private string ValidateButton(Control aCtr)
		{
			String wErrorString = "";
			if (aCtr is RadButton && aCtr.Name == "btnFlags")
			{
				wErrorString = ValidatePatientFlags(aCtr, wErrorString);
			}

			return wErrorString;
		}

		/// <summary>
		/// Scans the Tag array for the "Patient" and "Order" datasets and stops once both are
		/// found. It validates patient_flag_code at table level (null row) in c_patient_x_flag, and
		/// in c_order_x_patient_flag only if the first check passed. Without a Patient dataset, the
		/// incoming string is returned unchanged.
		/// </summary>
		private string ValidatePatientFlags(Control aCtr, String wErrorString)
		{
			if (aCtr.Tag is DataSet[])
			{
				var tableInfos = (DataSet[])aCtr.Tag;

				System.Data.DataSet wDataSetPatient = null;
				System.Data.DataSet wDataSetOrder = null;

				foreach (var wDataSet in tableInfos)
				{
					if (wDataSet.DataSetName.Equals("Patient"))
					{
						wDataSetPatient = wDataSet;
						if (wDataSetOrder != null)
							break;
					}
					else if (wDataSet.DataSetName.Equals("Order"))
					{
						wDataSetOrder = wDataSet;
						if (wDataSetPatient != null)
							break;
					}
				}

				if (wDataSetPatient == null)
					return wErrorString;

				ValidationRule wMatchingRule = null;
				wErrorString = DoCustomValidationByRowAndColumn(wErrorString, wDataSetPatient.Tables["c_patient_x_flag"], null, "patient_flag_code", out wMatchingRule);
				if (String.IsNullOrEmpty(wErrorString) && wDataSetOrder != null)
				{
					wErrorString = DoCustomValidationByRowAndColumn(wErrorString, wDataSetOrder.Tables["c_order_x_patient_flag"], null, "patient_flag_code", out wMatchingRule);
				}
			}
			return wErrorString;
		}

		/// <summary>
		/// The table comes from a DataView, from a DataSet plus DataMember, or from a DataTable;
		/// any other source gives "". Only rows tied to the primary study are checked. If there are
		/// none, one null row is used so table-level rules still run. Each row starts from its
		/// RowError, so a non-empty RowError is returned at the first column.
		/// </summary>
		private string DoCustomValidation(RGridView wGrid)
		{
			DataTable wTable = null;

			if (wGrid.DataSource is DataView)
			{
				wTable = ((DataView)wGrid.DataSource).Table;
			}
			else if (wGrid.DataSource is DataSet)
			{
				var wDataSet = (DataSet)wGrid.DataSource;
				if (wDataSet.Tables.Contains(wGrid.DataMember))
				{
					wTable = wDataSet.Tables[wGrid.DataMember];
				}
			}
			else if (wGrid.DataSource is DataTable)
			{
				wTable = wGrid.DataSource as DataTable;
			}

			if (wTable != null)
			{
				var wRowsToValidate = new List<DataRow>();

				foreach (DataRow wRow in wTable.Select())
				{
					if (CustomValidationHelper.ContextRowRelatesToPrimaryStudy(wRow))
					{
						wRowsToValidate.Add(wRow);
					}
				}
				if (wRowsToValidate.Count == 0) wRowsToValidate.Add(null);

				foreach (DataRow wRow in wRowsToValidate)
				{
					var wErrorString = "";
					if(wRow != null) wErrorString = wRow.RowError;
					
					ValidationRule wMatchingRule;
					foreach (DataColumn wColumn in wTable.Columns)
					{
						wErrorString = DoCustomValidationByRowAndColumn(wErrorString, wTable, wRow, wColumn.ColumnName,
							out wMatchingRule);

						if (!String.IsNullOrEmpty(wErrorString))
						{
							return wErrorString;
						}
					}
				}

			}
			return "";
		}

		/// <summary>
		/// Returns the first error found across the source rows, or the table-level result when the
		/// source has no rows.
		/// </summary>
		private string DoCustomValidation(string aErrorString, MultiTypeAhead aCtr, out ValidationRule aMatchingRule)
		{
			var wDisplayField = aCtr.DisplayField.ToString();
			aMatchingRule = null;
			DataTable wDataTable = null;

			if (aCtr.DataSource != null)
			{
				wDataTable = aCtr.DataSource.Table; 
			}

			if (wDataTable != null)
			{
				if (wDataTable.Rows.Count > 0)
				{
					foreach (DataRow wDataRow in wDataTable.Rows)
					{
						aErrorString = DoCustomValidationByRowAndColumn(aErrorString, wDataTable, wDataRow, wDisplayField, out aMatchingRule);
						if (!String.IsNullOrEmpty(aErrorString))
						{
							break;
						}
					}
				}
				else
				{
					aErrorString = DoCustomValidationByRowAndColumn(aErrorString, wDataTable, null, wDisplayField, out aMatchingRule);
				}
			}

			return aErrorString;
		}

		/// <summary>
		/// Shared by every instance. While it is null, custom validation is skipped and error
		/// strings pass through unchanged.
		/// </summary>
		public static CustomValidationHelper ValidationHelper { get; set; }

		/// <summary>
		/// Uses the binding's DataRow source directly, or else the current DataRowView of its
		/// binding manager when the position is valid. Otherwise the input is returned as is, with
		/// null turned into "".
		/// </summary>
		private string DoCustomValidation(string aErrorString, IDataErrorInfo aErrorInfo, Binding aBinding, out ValidationRule aMatchingRule)
		{
			DataRow wRow = null;
			aMatchingRule = null;
			if (aErrorString == null)
			{
				aErrorString = "";
			}

			if (aBinding != null)
			{
				wRow = aBinding.DataSource as DataRow;
			}
			else
			{
				return aErrorString;
			}

			if (wRow == null)
			{
				var wManager = aBinding.BindingManagerBase;
				var wView = wManager != null && wManager.Position >= 0 ? wManager.Current as DataRowView : null;
				if (wView == null)
				{
					return aErrorString;
				}
				wRow = wView.Row;
			}

			var c = aBinding.BindingMemberInfo.BindingField;

			aErrorString = DoCustomValidationByRowAndColumn(aErrorString, wRow.Table, wRow, c, out aMatchingRule);

			return aErrorString;
		}

		/// <summary>
		/// Does nothing unless ValidationHelper has a rule for this column name. It resolves the
		/// study container from the row, or from the table when the row is null. The practice code
		/// falls back to DefaultPracticeCode and is also written to the static
		/// DataErrorHelper.CurrentPractice. The helper's message replaces the input only when it
		/// reports an error state.
		/// </summary>
		private string DoCustomValidationByRowAndColumn(string aErrorString, DataTable aDataTable, DataRow aRow, string wColName, out ValidationRule aMatchingRule)
		{
			aMatchingRule = null;
			if (ValidationHelper != null && ValidationHelper.DoesColumnHaveCustomValidation(wColName))
			{
				StudyContainer aStudyContainer = null;

				if (aRow != null)
				{
					aStudyContainer = (StudyContainer) CustomValidationHelper.getStudyContainerFromDataRow(aRow);
				}
				else
				{
					aStudyContainer = (StudyContainer)CustomValidationHelper.getStudyContainerFromDataTable(aDataTable);
				}

				var wPracticeCode = PracticeHelper.GetPracticeCode(aStudyContainer);
				if (string.IsNullOrEmpty(wPracticeCode))
				{
					wPracticeCode = DefaultPracticeCode;
				}

				DataErrorHelper.CurrentPractice = wPracticeCode;
				var wIntendedUIAction = aStudyContainer == null || !aStudyContainer.IntendedUIAction.HasValue ? "" : aStudyContainer.IntendedUIAction.Value.ToString();

				var wExamStatus = aStudyContainer != null && 
					aStudyContainer.order != null &&
					aStudyContainer.order.c_order.Count > 0 
					? ExamStatusHelper.GetMaxStatusFromContainer(aStudyContainer) 
					: "";

				var wDataRow = aRow;
				bool blnErrorState = false;
				var wCustomValidationError = ValidationHelper.Validate(aDataTable, wDataRow, wColName, out blnErrorState, ref aMatchingRule, wPracticeCode, wIntendedUIAction, wExamStatus);
				if (blnErrorState)
				{
					aErrorString = wCustomValidationError;
				}

				// this is because telerik intercepts any kind of validation from the errorprovider.
				if (aErrorString != null && aErrorString.StartsWith(CustomValidationHelper.WarningPrefixOpen))
				{
					var wGetMessageToDisplay = aErrorString.Replace(CustomValidationHelper.WarningPrefixOpen, CustomValidationHelper.WarningPrefix).Replace(CustomValidationHelper.WarningPrefixClose, "");
					if (!HasWarningBeenDisplayed(wGetMessageToDisplay))
					{
						aErrorString = wGetMessageToDisplay;
					}
					else
					{
						aErrorString = GetErrorStringMinusWarningsAlreadyDisplayed(aErrorString);
					}
				}
				else if (aErrorString.Equals("is required"))
				{
					aErrorString = Lang.isrequired;
				}
			}

			return aErrorString;
		}

		/// <summary>
		/// Splits on CR/LF and removes every line already displayed by plain text replacement, then
		/// passes what is left through GetWarningText.
		/// </summary>
		public string GetErrorStringMinusWarningsAlreadyDisplayed(string aErrorString)
		{
			var wErrorString = aErrorString;
			if(!string.IsNullOrEmpty(aErrorString))
			{
				var wWarnings = aErrorString.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string wWarning in wWarnings)
				{
					if (HasWarningBeenDisplayed(wWarning))
					{
						wErrorString = wErrorString.Replace(wWarning, "");
					}
				}
			}

			wErrorString = CustomValidationHelper.GetWarningText(wErrorString);

			return wErrorString;
		}

		/// <summary>
		/// True when any CR/LF-separated line's warning text is the ending of some
		/// WarningsDisplayed entry; empty input gives false.
		/// </summary>
		private bool HasWarningBeenDisplayed(string aFormattedWarning)
		{
			if (String.IsNullOrEmpty(aFormattedWarning))
			{
				return false;
			}

			String[] wWarningLines = aFormattedWarning.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);

			foreach (string wLine in wWarningLines)
			{
				if (!String.IsNullOrEmpty(WarningsDisplayed.Find(x => x.EndsWith(CustomValidationHelper.GetWarningText(wLine)))))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Normalizes null to "" and passes the result on to SetError, so an empty result clears
		/// the icon.
		/// </summary>
		public void SetErrorState(Control aCtr, String wErrorString)
		{
			var oldError = GetError(aCtr);

			if (wErrorString == null)
			{
				wErrorString = "";
			}

			if (oldError == null)
			{
				oldError = "";
			}

			SetIconAlignment(aCtr);
			
			if (wErrorString.Length > 0)
			{
				SetError(aCtr, wErrorString);
				
			}
			else
			{
				SetError(aCtr, "");
			}
		}

		/// <summary>
		/// While suspended, ValidateForm only records that it was asked for; Resume then runs a
		/// single ValidateForm.
		/// </summary>
		bool blnValidateFormSusspended;
		bool blnValidateFormRequested;

		/// <summary>
		/// Validates every control that CtrHelper.GetControls returns. It remembers the selected
		/// page of the first RadPageView in the parent content. If validation leaves a different
		/// page selected, it pumps pending messages and reselects the original page.
		/// </summary>
		public void ValidateForm(Control aCtr)
		{
			if (mBlnValidatingForm)
			{
				return;
			}

			if (blnValidateFormSusspended)
			{
				blnValidateFormRequested = true;
				return;
			}

			mBlnValidatingForm = true;
			try
			{
				//make sure the first tab page gets validated first to avoid problems
				var wPageView = (RadPageView)CtrHelper.GetControl(CtrHelper.GetParentContent(aCtr), typeof(RadPageView));
				RadPageViewPage wSelectedPage = null;

				if (wPageView != null)
				{
					wSelectedPage = wPageView.SelectedPage;
				}

				try
				{
					foreach (Control child in CtrHelper.GetControls(aCtr))
					{
						Validate(child);
					}
				}
				finally
				{
					if (wSelectedPage != null && wPageView.SelectedPage != wSelectedPage)
					{
						Application.DoEvents();
						wPageView.SelectedPage = wSelectedPage;
					}
				}
			}
			finally
			{
				mBlnValidatingForm = false;
			}
		}

		/// <summary>
		/// Same loop as ValidateForm, but with no re-entrancy flag, no suspend check and no page
		/// restore.
		/// </summary>
		public void ValidateChildren(Control aCtr)
		{
			foreach (Control child in CtrHelper.GetControls(aCtr))
			{
				Validate(child);
			}
		}
		#endregion

		/// <summary>
		/// A control missing from the base table, or one with an empty error, counts as valid.
		/// </summary>
		public bool IsControlValid(Control aCtr)
		{
			var wError = "";
			var itms = (IDictionary)FieldInfoItems.GetValue(this);
			if (itms.Contains(aCtr))
			{
				wError = GetError(aCtr);
				if (wError != null && wError.Length > 0)
				{
					return false;
				}
			}

			return true;
		}

		#region EVENTS
		/// <summary>
		/// Each handler is removed before it is added, so repeated calls leave exactly one
		/// subscription of each.
		/// </summary>
		public void OurErrorBinding(Control aCtr)
		{
			if (aCtr is RadDropDownList)
			{
				((RadDropDownList)aCtr).SelectedIndexChanged -= cbxIndexChanged;
				((RadDropDownList)aCtr).SelectedIndexChanged += cbxIndexChanged;
			}

			aCtr.Disposed       -= aCtr_Disposed;
			aCtr.TextChanged    -= ValidateBindingContentsOnChange;
			aCtr.LostFocus      -= ValidateBindingContents;
			aCtr.ParentChanged  -= aCtr_ParentChanged;

			aCtr.ParentChanged  += aCtr_ParentChanged;
			aCtr.Disposed       += aCtr_Disposed;
			aCtr.TextChanged    += ValidateBindingContentsOnChange;
			aCtr.LostFocus      += ValidateBindingContents;
		}

		/// <summary>
		/// Rewires the handlers while the control still has a parent. Once it loses its parent, all
		/// handlers, including this one, stay detached until OurErrorBinding is called again, and a
		/// drop-down list's data source is cleared with any exception ignored.
		/// </summary>
		void aCtr_ParentChanged(object aSender, EventArgs e)
		{
			var ctrOld = (Control)aSender;

			ctrOld.Disposed      -= aCtr_Disposed;
			ctrOld.TextChanged   -= ValidateBindingContentsOnChange;
			ctrOld.LostFocus     -= ValidateBindingContents;
			ctrOld.ParentChanged -= aCtr_ParentChanged;

			if (ctrOld.Parent != null)
			{
				ctrOld.ParentChanged += aCtr_ParentChanged;
				ctrOld.Disposed      += aCtr_Disposed;
				ctrOld.TextChanged   += ValidateBindingContentsOnChange;
				ctrOld.LostFocus     += ValidateBindingContents;
			}
			else
			{
				if (ctrOld is RadDropDownList && !ctrOld.Disposing)
				{
					try
					{
						((RadDropDownList)ctrOld).DataSource = null;
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Runs only after the container has loaded. The sender may be the list control or its
		/// element. The handler walks from the data-bound selected item to its popup form, then to
		/// the owning element, then to the RadDropDownList stored in that element's TextBox.Tag.
		/// Only a bound list is then validated, and later, through ValidateDelayed.
		/// </summary>
		void cbxIndexChanged(object aSender, PositionChangedEventArgs e)
		{
			if (ContainerControl is IComponents && !((IComponents)ContainerControl).HasLoaded)
			{
				return;
			}

			var cbxElem = aSender as RadDropDownListElement;
			if (aSender is RadDropDownList)
			{
				cbxElem = ((RadDropDownList)aSender).DropDownListElement;
			}

			if (cbxElem.SelectedItem == null)
			{
				return;
			}

			DropDownPopupForm wFrm = null;
			try
			{
				if (cbxElem.SelectedItem.IsDataBound && cbxElem.SelectedItem.DataBoundItem != null)
				{
					wFrm = cbxElem.SelectedItem.OwnerControl as DropDownPopupForm;
				}
			}
			catch 
			{
			}

			if (wFrm != null)
			{
				var ctrOwner = wFrm.OwnerDropDownListElement;
				if (ctrOwner.TextBox.Tag is RadDropDownList)
				{
					var wCtr = (RadDropDownList)ctrOwner.TextBox.Tag;
					if (wCtr.DataBindings.Count == 0)
					{
						return;
					}
					ValidateDelayed(wCtr);
				}
			}
		}

		/// <summary>
		/// Posts validation to the control's message queue with the control as sender, so it runs
		/// after the current event finishes. It is skipped while that control or a whole form is
		/// being validated, and when the control has no handle.
		/// </summary>
		private void ValidateDelayed(Control control)
		{
			if (ctrsBeingValidated.Contains(control) || mBlnValidatingForm)
			{
				return;
			}

			if(!control.Disposing && !control.IsDisposed && control.IsHandleCreated)
			{
				control.BeginInvoke(new EventHandler(PostValidateControl), new object[] { control, null });
			}
		}

		private void PostValidateControl(object sender, EventArgs e)
		{
			Validate((Control)sender);
		}

		/// <summary>
		/// Clears the remembered control and value whichever bound control was disposed.
		/// </summary>
		void aCtr_Disposed(object aSender, EventArgs aArg)
		{
			var ctrOld = (Control)aSender;

			ctrOld.Disposed      -= aCtr_Disposed;
			ctrOld.TextChanged   -= ValidateBindingContentsOnChange;
			ctrOld.LostFocus     -= ValidateBindingContents;
			ctrOld.ParentChanged -= aCtr_ParentChanged;

			mPrevControl = null;
			mPrevValue   = null;

			if (ctrOld is RadDropDownList)
			{
				((RadDropDownList)ctrOld).SelectedIndexChanged -= cbxIndexChanged;
			}
		}

		/// <summary>
		/// On lost focus, a TTextbox whose text matches what was last recorded for it is skipped.
		/// For an IComponents container, nothing runs before load; after load, alerts are evaluated
		/// when the container has a MultiStudyContainer property, and the control and its text are
		/// recorded. Other containers validate without recording.
		/// </summary>
		void ValidateBindingContents(object aSender, EventArgs aArg)
		{
			if (aSender is TTextbox && mPrevControl == aSender && ((Control)aSender).Text.Equals(mPrevValue))
			{
				return;
			}

			if (ContainerControl is IComponents)
			{
				var wForm = ((IComponents)ContainerControl);
				if (!wForm.HasLoaded)
				{
					return;
				}

				pInfoFrorStudyContainer = ContainerControl.GetType().GetProperty("MultiStudyContainer");
				if(pInfoFrorStudyContainer != null)
					AlertFactory.EvaluateAlerts(wForm, (MultiStudyContainer)pInfoFrorStudyContainer.GetValue(wForm, null));

				mPrevControl = (Control)aSender;
				mPrevValue = ((Control)aSender).Text;
			}
			Validate((Control)aSender);
		}

		/// <summary>
		/// DtPicker validates only on lost focus. Other controls are revalidated on each text
		/// change only while they show an error, so typing can clear an error but new errors appear
		/// on lost focus.
		/// </summary>
		void ValidateBindingContentsOnChange(object aSender, EventArgs aArg)
		{
			var validationOnLostFocus = aSender is DtPicker;
			if (validationOnLostFocus)
			{
				return;
			}

			if (!IsControlValid((Control)aSender))
			{
				Validate((Control)aSender);
			}
			((Control)aSender).Refresh();
		}
		#endregion

		public ToolStripErrorDropDown ErrorDropDown { get; set; }

		/// <summary>
		/// A null control clears every control with an error; otherwise only the matching control
		/// is cleared. The loop walks a snapshot array, so SetError calls do not disturb it.
		/// </summary>
		public void Clear(Control aCtr)
		{
			foreach (Control errorControl in ControlsWithErrors)
			{
				if (aCtr == null)
				{
					SetError(errorControl, "");
				}

				if (errorControl == aCtr)
				{
					SetError(errorControl, "");
					return;
				}
			}
		}

		/// <summary>
		/// Removes error menu entries whose grid row is no longer bound to a DataRowView, or whose
		/// row is Unchanged. Entries are collected first and removed afterwards, so the menu is not
		/// changed while being enumerated. ErrorDropDown must be set before this is called.
		/// </summary>
		public void ReCheckGridValidation()
		{
			var wItemsToRemove = new List<RadMenuItem>();
			foreach (RadMenuItem item in ErrorDropDown.Items)
			{
				if (item.Tag is Hashtable)
				{
					var ht = (Hashtable)item.Tag;
					if (ht.Contains("Row"))
					{
						var wDataRow = ((GridViewDataRowInfo)ht["Row"]).DataBoundItem as DataRowView;
						if(wDataRow == null || wDataRow.Row.RowState == DataRowState.Unchanged)
						{
							wItemsToRemove.Add(item);
						}
					}
				}
			}

			foreach (var wItem in wItemsToRemove)
			{
				var ht = (Hashtable)wItem.Tag;
				ErrorDropDown.RemoveErrorRow((RGridView)ht["Control"], (GridViewRowInfo)ht["Row"]);
			}
		}

		/// <summary>
		/// Also discards any request recorded during an earlier suspension.
		/// </summary>
		public void Susspend()
		{
			blnValidateFormRequested = false;
			blnValidateFormSusspended = true;
		}

		public void Resume(Control frm)
		{
			blnValidateFormSusspended = false;
			if (blnValidateFormRequested)
			{
				ValidateForm(frm);
			}
		}

		/// <summary>
		/// Runs the computed-expression checks with the shared ValidationHelper. It filters
		/// repeated warnings and sets the result on contentBase through the provider passed in,
		/// which need not be this instance.
		/// </summary>
		public void ValidateComputedExpressions(Control contentBase, ExtendedErrorProvider wErrorProvider, List<DataTable> aDataTables, string aPracticeCode)
		{
			var wErrorString = mComputedExpressionHelper.ValidateComputedExpressions(
					contentBase, 
					ValidationHelper,
					aDataTables, 
					aPracticeCode,
					(aValidationError)=>wErrorProvider.GetErrorStringMinusWarningsAlreadyDisplayed(aValidationError));
			wErrorProvider.SetError(contentBase, wErrorString);
		}
	}
}
