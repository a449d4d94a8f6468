/*
 * Replaces a grid combo-box cell's displayed text for a few known columns with lookup results,
 * choosing the branch by the bound column's FieldName. The Text getter reads the cell Value and,
 * for bound rows, the underlying DataRowView. Lookup datasets are loaded lazily and kept per cell
 * element. For carrier_code, the cell's Tag serves as a Hashtable cache of earlier texts.
 */
using System;
using System.Collections;
using System.Reflection;

using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using System.Drawing.Drawing2D;
using Telerik.WinControls.Primitives;
using WCFClient;
using WCFClient.ServiceReference;

namespace MainApp.Controls.Grid.GridColumn
{
    public class GridComboBoxOurCellElement : GridComboBoxCellElement
    {
        /// <summary>
        /// Each lookup dataset is fetched from DataStoreBase the first time this cell reads a
        /// matching column's text, then reused.
        /// </summary>
        private HL7v3Vocabulary mHL7VocLookup;
        private Contrast mContrastLookup;
        
        public GridComboBoxOurCellElement(Telerik.WinControls.UI.GridViewColumn column, Telerik.WinControls.UI.GridRowElement row)
            : base(column, row)
        {
        }

        /// <summary>
        /// Runs the base disposal first, then uses reflection to set the non-public parent field
        /// declared on RadElement to null, so the disposed element no longer refers to its former
        /// parent.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            //Workaround until telerik fixes their component...
            typeof(RadElement).GetField("parent", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, null);
        }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
        }

        /// <summary>
        /// Only NullReferenceException is swallowed; any other exception from the base SetContent
        /// still propagates.
        /// </summary>
        public override void SetContent()
        {
            try
            {
                base.SetContent();
            }
            catch(System.NullReferenceException)
            {
                //ROMTS-601
                //Do nothing. When we close a tab while a lookup scheduled task is excuting it will through this exception.
            }
        }

        /// <summary>
        /// Only the getter is customized. Branches are tried in order and the first match wins;
        /// columns not listed here fall through to base.Text.
        /// </summary>
        public override string Text
        {
            set
            {
                base.Text = value;
            }
            get
            {
                // Returns an empty string when there is no bound item, the row is deleted, or no
                // contrast row has the value's string form as its code. The bound item is cast to
                // DataRowView, so rows must be bound that way.
                if (ColumnInfo != null && ColumnInfo.FieldName != null && ColumnInfo.FieldName.Equals("contrast_code") && Value != null)
                {
                    if (mContrastLookup == null)
                    {
                        mContrastLookup = DataStoreBase.GetLookupDataSet<Contrast>();
                    }

                    if (RowInfo != null &&
                        RowInfo.DataBoundItem != null &&
                        ((System.Data.DataRowView)RowInfo.DataBoundItem).Row.RowState != System.Data.DataRowState.Deleted)
                    {
                        Contrast.l_contrastRow l_l_contrastRow = mContrastLookup.l_contrast.FindBycontrast_code(Value.ToString());

                        if (l_l_contrastRow != null)
                        {
                            return l_l_contrastRow.description;
                        }
                    }
                    return "";
                }
                else if (ColumnInfo != null && ColumnInfo.FieldName != null && ColumnInfo.FieldName.Equals("hl7v3_value_set_code") && Value != null)
                {
                    if (mHL7VocLookup == null)
                    {
                        mHL7VocLookup = DataStoreBase.GetLookupDataSet<HL7v3Vocabulary>();
                    }

                    if (RowInfo != null &&
                        RowInfo.DataBoundItem != null &&
                        ((System.Data.DataRowView)RowInfo.DataBoundItem).Row.RowState != System.Data.DataRowState.Deleted)
                    {
                        // The value set comes from the same row's hl7v3_value_set_oid column. A
                        // DBNull there becomes null through the as cast, so the lookup is skipped
                        // and an empty string is returned.
                        String value_set_oid = ((System.Data.DataRowView)RowInfo.DataBoundItem).Row["hl7v3_value_set_oid"] as String;
                        if (value_set_oid != null && value_set_oid.Length > 0)
                        {
                            HL7v3Vocabulary.l_hl7v3_voc_value_codeRow l_l_hl7v3_voc_value_codeRow = mHL7VocLookup.l_hl7v3_voc_value_code.FindByvalue_set_oidcode(value_set_oid, Value.ToString());

                            if (l_l_hl7v3_voc_value_codeRow != null)
                            {
                                // Joins code and display name with a hyphen, e.g. code F with
                                // display name Female gives F-Female.
                                return l_l_hl7v3_voc_value_codeRow.code + "-" + l_l_hl7v3_voc_value_codeRow.display_name;
                            }
                        }
                    }
                    return "";
                }
                else if (ColumnInfo != null && ColumnInfo.FieldName != null && ColumnInfo.FieldName.Equals("um_resolution_code") && Value != null)
                {
                    if (RowInfo != null && RowInfo.DataBoundItem != null &&
                        ((System.Data.DataRowView)RowInfo.DataBoundItem).Row.RowState != System.Data.DataRowState.Deleted)
                    {
                        // Reads the column from the data row rather than from Value; a DBNull
                        // there becomes null through the as cast, so null is returned.
                        String l_um_resolution_code = ((System.Data.DataRowView)RowInfo.DataBoundItem).Row["um_resolution_code"] as String;

                        return l_um_resolution_code;
                    }
                    else if (Value != null && Value != DBNull.Value)
                    {
                        return Value.ToString();
                    }
                    return "";
                }
                else if (ColumnInfo != null && ColumnInfo.FieldName != null && ColumnInfo.FieldName.Equals("coding_status_code") && Value != null)
                {
                    return Value.ToString();
                }
                else if (ColumnInfo != null && ColumnInfo.FieldName != null && ColumnInfo.FieldName.Equals("carrier_code") && 
                         base.Text != null && base.Text == "" && 
                         Tag is Hashtable && 
                         Value != null)
                {
                    // When the base text is empty, a text cached earlier for this Value is
                    // returned. On a cache miss, control falls to the final return of the empty
                    // base text.
                    String wText = ((Hashtable)Tag)[Value] as String;
                    if (wText != null)
                        return wText;
                }
                else if (ColumnInfo != null && ColumnInfo.FieldName != null && ColumnInfo.FieldName.Equals("carrier_code") && 
                        Value != null && 
                        Value.ToString().Length > 0 && 
                        base.Text != null && 
                        base.Text.Contains("-") == true)
                {
                    // Caches each hyphenated base text under its Value in the Tag Hashtable,
                    // creating the table on first use, so later reads with an empty base text can
                    // show it again.
                    if (!(Tag is Hashtable))
                        Tag = new Hashtable();

                    ((Hashtable)Tag)[Value] = base.Text;
                }
                
                return base.Text;
            }

        }

    }
}
