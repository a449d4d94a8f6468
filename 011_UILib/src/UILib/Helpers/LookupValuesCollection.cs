/*
 * Keeps an ordered list of LookupEntry key/description pairs for Telerik drop-down lists, with two
 * hashtables mapping each key and each long description to its slot, and exposes it through
 * IBindingList and ListChanged. Entries come from dictionaries, key/value lists, or DataTable
 * rows. The Init overloads that read tables work out the code, description and sort columns, and
 * AddData turns rows into entries. Remove only nulls a slot and records it in mRemovedIdxs, so
 * IndexOf, Count and the indexer translate between slot positions and visible positions. The
 * collection is its own enumerator and shares one position field, so loops over one instance must
 * not be nested.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.ExceptionMessageBox;

using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;
using static WCFClient.ServiceReference.ProcedureCode;
using static WCFClient.ServiceReference.ProcedurePlan;

using CommonLib;

using Localization;

using Telerik.WinControls.UI;
using static WCFClient.ServiceReference.ReadingGroup;
using static WCFClient.ServiceReference.Issuer;
using CommonLib.Configuration;

#endregion

namespace UILib.Helpers {
    /// <summary>
    /// Implements enumerable and enumerator on the same object, so each GetEnumerator call rewinds
    /// the single shared position rather than creating a new cursor.
    /// </summary>
    public class LookupValuesCollection : IEnumerable<LookupEntry>, IEnumerator, IEnumerator<LookupEntry>, System.ComponentModel.IBindingList, IDisposable {
        /// <summary>
        /// Raises a Reset with index -1 so bound controls re-read the whole list. Unlike the other
        /// notifications, it does not check mBlnSuspend.
        /// </summary>
        public void FireChangeEvent() {
            if (ListChanged != null)
                ListChanged(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Raised by Add, Insert, SetAtKey, Remove and Clear unless mBlnSuspend is set, and by
        /// Resume, FireChangeEvent and EnhancedLookups in every case.
        /// </summary>
        public event System.ComponentModel.ListChangedEventHandler ListChanged;

        /// <summary>
        /// Name passed to DataStore.GetLookupDataSet by ReBind and FilteredValues. While it is
        /// null, ReBind loads no rows and FilteredValues returns null.
        /// </summary>
        public string DataSetName { get; set; }

        /// <summary>
        /// Table inside the data set that rows are selected from. EnhancedLookups also compares it
        /// with the person address and lab provider table names to decide whether to rewrite
        /// descriptions.
        /// </summary>
        public string DataTableName { get; set; }

        /// <summary>
        /// Sort argument for DataTable.Select. Init and FilteredValues fill it when it is empty.
        /// </summary>
        public string SortExp { get; set; }

        public string DescColumn { get; set; }

        public string CodeColumn { get; set; }

        public string OrigTableNameForChildParentRel { get; set; }

        /// <summary>
        /// Slots hold null after Remove, so positions here are internal and can differ from the
        /// positions binding clients see.
        /// </summary>
        List<LookupEntry> mItems = new List<LookupEntry>();

        /// <summary>
        /// Largest width returned by LookupEntry.SetDesc for entries added through AddEntry or
        /// rewritten by EnhancedLookups. Entries from the Add-only paths do not update it.
        /// </summary>
        public int LongestWidth {
            get; set;
        }

        /// <summary>
        /// Maps Key to a slot in mItems. String keys compare ignoring case; other keys such as
        /// boxed ints or DBNull fall back to ordinary Equals. A duplicate key overwrites the slot,
        /// so lookups find the latest entry.
        /// </summary>
        Hashtable mItemIndexByKey = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Maps LongDesc to a slot, with the same comparison rules and overwrite-on-duplicate
        /// behaviour as the key index.
        /// </summary>
        Hashtable mItemIndexByDesc = new Hashtable(StringComparer.InvariantCultureIgnoreCase);

        public bool Populated { get; set; }

        public LookupValuesCollection() {
        }

        /// <summary>
        /// Copies only entries whose Active flag is set when blnRemoveInactive is true.
        /// </summary>
        public LookupValuesCollection(LookupValuesCollection wLookupValues, bool blnRemoveInactive) {
            CopyConstruct(wLookupValues, blnRemoveInactive);
        }

        public LookupValuesCollection(LookupValuesCollection wLookupValues) {
            CopyConstruct(wLookupValues, false);
        }

        /// <summary>
        /// Walks the source with its shared enumerator, which rewinds the source's position. It
        /// adds the same LookupEntry objects rather than new ones, then copies the column, sort,
        /// width and populated settings. A console line is written when the copy takes more than
        /// 100 ms.
        /// </summary>
        private void CopyConstruct (LookupValuesCollection wLookupValues, bool blnRemoveInactive) {
            var stopWatch = Stopwatch.StartNew();
            foreach(LookupEntry le in wLookupValues) {
                if (!blnRemoveInactive || le.Active)
                    Add(le);
            }

            this.DataSetName = wLookupValues.DataSetName;
            this.DataTableName = wLookupValues.DataTableName;
            this.SortExp = wLookupValues.SortExp;
            this.DescColumn = wLookupValues.DescColumn;
            this.CodeColumn = wLookupValues.CodeColumn;
            this.LongestWidth = wLookupValues.LongestWidth;
            this.Populated = wLookupValues.Populated;
            stopWatch.Stop();

            if (stopWatch.ElapsedMilliseconds > 100)
                Console.WriteLine("DEEP COPY PERFORMED: " + stopWatch.ElapsedMilliseconds.ToString());
        }

        /// <summary>
        /// Builds entries straight from a dictionary, in the dictionary's enumeration order,
        /// starting with a blank entry keyed by the empty string. When aControl is given, each
        /// entry is built through the LookupEntry constructor that takes the control.
        /// </summary>
        public LookupValuesCollection(Dictionary<string,string> aDictionary, string aNullValueDescription, RadDropDownList aControl = null) {
            // "InactiveLast" is a mode switch, not a caption. The blank entry gets an empty
            // description, active items follow, and items marked inactive go at the end.
            if (aNullValueDescription == "InactiveLast") {
                aNullValueDescription = "";
                if (aNullValueDescription != null)
                {
                    Add(new LookupEntry
                    {
                        Key = "",
                        LongDesc = aNullValueDescription
                    });
                }

                // First pass adds only values that do not end with the localized "(inactive)"
                // marker, built as "(" + Lang._Portal_Inactive + ")".
                foreach (var itm in aDictionary) {
                    if (!itm.Value.EndsWith("(" + Lang._Portal_Inactive + ")")) {
                        if (aControl != null)
                        {
                            Add(new LookupEntry(aControl, itm.Key, itm.Value));
                        } else
                        {
                            Add(new LookupEntry
                            {
                                Key = itm.Key,
                                LongDesc = itm.Value
                            });
                        }
                    }
                }
                // Second pass adds the marked values, so they follow every active one in the same
                // relative order.
                foreach (var itm in aDictionary)
                {
                    if (itm.Value.EndsWith("(" + Lang._Portal_Inactive + ")")) {
                        if (aControl != null)
                        {
                            Add(new LookupEntry(aControl, itm.Key, itm.Value));
                        }
                        else
                        {
                            Add(new LookupEntry
                            {
                                Key = itm.Key,
                                LongDesc = itm.Value
                            });
                        }
                    }
                }
            }
            else {
                // A null description means no blank entry is added. An empty string adds a blank
                // entry with empty text.
                if (aNullValueDescription != null)
                {
                    Add(new LookupEntry
                    {
                        Key = "",
                        LongDesc = aNullValueDescription
                    });
                }

                foreach (var itm in aDictionary)
                {
                    if (aControl != null) {
                        Add(new LookupEntry(aControl, itm.Key, itm.Value));
                    } else {
                        Add(new LookupEntry() {
                            Key = itm.Key,
                            LongDesc = itm.Value
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the table in a fresh DataView, so no row filter applies when rows are later
        /// selected.
        /// </summary>
        public void Init(RadDropDownList cbx, System.Data.DataTable aDataTable, string aSelectedValue) {
            Init(cbx, new System.Data.DataView(aDataTable), aSelectedValue);
        }

        /// <summary>
        /// Fills in any empty DescColumn, CodeColumn and SortExp from table-name conventions. It
        /// then either binds the control through ReBind or loads every row that matches the view's
        /// RowFilter.
        /// </summary>
        public void Init(RadDropDownList cbx, System.Data.DataView aData, string aSelectedValue) {
            // Defaults to "description" and uses "Description" only when the lower-case name is
            // absent. Known tables then override the choice.
            if (DescColumn == null || DescColumn.Length == 0) {
                DescColumn = "description";
                if (!aData.Table.Columns.Contains("description") && aData.Table.Columns.Contains("Description"))
                    DescColumn = "Description";

                switch (aData.Table.TableName) {
                    case "l_schedule_group":
                        DescColumn = "name";
                        break;
                    case "l_referring_practice":
                        DescColumn = "practice_name";
                        break;
                    // "_description" is a computed column that AddData adds to reading group
                    // tables.
                    case "l_reading_group":
                        DescColumn = "_description";
                        break;
                    // Legal documents use Clean_Document_Name when that column exists, and
                    // document_title otherwise.
                    case "l_legal_document":
                        if (aData.Table.Columns.Contains("Clean_Document_Name"))
                        {
                            DescColumn = "Clean_Document_Name";
                        }
                        else
                        {
                            if (aData.Table.Columns.Contains("Document_Name_With_Type"))
                            {
                                DescColumn = "document_title";
                            }
                            else
                            {
                                DescColumn = "document_title";
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            
            // Derives the code column from the table name. For example, "l_gender" becomes
            // "l_gender_code" and then "gender_code" after the prefix strip below, while the
            // listed tables use fixed key columns.
            if (CodeColumn == null || CodeColumn.Length == 0) {
                CodeColumn = aData.Table.TableName;
                if (!CodeColumn.EndsWith("_code")) {
                    CodeColumn += "_code";
                }

                switch (aData.Table.TableName) {
                    case "l_resource":
                    CodeColumn = "resource_key";
                        break;
                    case "l_indications":
                        CodeColumn = "indication_key";
                        break;
                    case "l_referring_practice":
                        CodeColumn = "referring_practice_key";
                        break;
                    case "l_reading_group":
                        CodeColumn = "reading_group_key";
                        break;
                    case "l_user_group":
                        CodeColumn = "user_group_key";
                        break;
                    case "l_schedule_group":
                        CodeColumn = "schedule_group_key";
                        break;
                    default:
                        break;
                }

                // A table named "s_contact_type" yields "s_contact_type_code", which is cut to
                // "contact_type_code".
                if (CodeColumn.StartsWith("l_") || CodeColumn.Equals("s_contact_type_code"))
                    CodeColumn = CodeColumn.Substring(2);

                // Falls back to the first primary key column. A table without a primary key makes
                // PrimaryKey[0] throw IndexOutOfRangeException.
                if (!aData.Table.Columns.Contains(CodeColumn)) {
                    CodeColumn = aData.Table.PrimaryKey[0].ColumnName;
                }
            }

            // When no description column exists, the code itself is shown as the description.
            if (!aData.Table.Columns.Contains(DescColumn)) {
                DescColumn = CodeColumn;
            }

            // With a display_order column the result is, for example, "display_order,
            // description"; without one, it is just the description column.
            if (SortExp == null || SortExp.Length == 0) {
                // we need to sort it...
                string s = DescColumn;
                if (aData.Table.Columns.Contains("display_order")) {
                    s = "display_order";
                }
                SortExp = s;
                if (SortExp != DescColumn) {
                    SortExp += ", " + DescColumn;
                }
            }

            // With a control, only a DBNull-keyed blank entry is added, and ReBind loads the rows
            // matching aSelectedValue. A null aSelectedValue leaves just the blank entry.
            if (cbx != null) {
                    LookupEntry jumpstart = new LookupEntry();
                    jumpstart.Key = DBNull.Value;
                    jumpstart.SetDesc(cbx, "");
                    Add(jumpstart);
                ReBind(cbx, aSelectedValue);
            } else {
                // Without a control, every row passing the view's RowFilter is loaded, in SortExp
                // order.
                AddData(null, aData.Table.Select(aData.RowFilter, SortExp));
            }
        }

        /// <summary>
        /// Returns a new collection holding a blank entry plus the rows whose code is in
        /// lDesiredValues or matches aSelectedValue. When the table has active_flag, only active
        /// rows are kept. It reads NonLookupDS when set, otherwise the shared lookup data set.
        /// </summary>
        internal LookupValuesCollection FilteredValues(RadDropDownList cbx, string aSelectedValue, List<string> lDesiredValues) {
            if (DataSetName != null) {
                System.Data.DataSet ds = NonLookupDS;
                if (ds == null) {
                    ds = DataStore.GetLookupDataSet(DataSetName).Data;
                }

                // Personnel data sets go through BindingHelper.MakeSureDSHasPrevPersonnel with the
                // control before rows are selected.
                if (ds is WCFClient.ServiceReference.Personnel) {
                    BindingHelper.MakeSureDSHasPrevPersonnel(cbx, ds);
                }

                LookupValuesCollection filteredValues = new LookupValuesCollection();
                filteredValues.DataSetName = ds.DataSetName;
                filteredValues.DataTableName = DataTableName;

                // Init lets the new collection derive its own code, description and sort columns,
                // which its AddData call below uses. Clear then throws away the rows Init loaded.
                filteredValues.Init(null, ds.Tables[DataTableName], aSelectedValue);

                filteredValues.Clear();

                // This blank entry is built explicitly as active with empty short and long
                // descriptions, so it binds as the empty choice.
                LookupEntry blankValue = new LookupEntry();
                blankValue.Key = DBNull.Value;
                blankValue.Active = true;
                blankValue.LongDesc = "";
                blankValue.ShortDesc = "";

                filteredValues.Add(blankValue);

                System.Data.DataTable dt = ds.Tables[DataTableName];

                // Fills this instance's empty CodeColumn using a shorter list of table overrides
                // than Init. The result names the column in the row filter built below.
                if (CodeColumn == null || CodeColumn.Length == 0)
                {
                    CodeColumn = dt.TableName;
                    if (!CodeColumn.EndsWith("_code"))
                    {
                        CodeColumn += "_code";
                    }

                    switch (dt.TableName)
                    {
                        case "l_resource":
                            CodeColumn = "resource_key";
                            break;
                        case "l_user_group":
                            CodeColumn = "user_group_key";
                            break;
                        case "l_schedule_group":
                            CodeColumn = "schedule_group_key";
                            break;
                        default:
                            break;
                    }
                    if (CodeColumn.StartsWith("l_"))
                    {
                        CodeColumn = CodeColumn.Substring(2);
                    }
                    if (!dt.Columns.Contains(CodeColumn))
                    {
                        CodeColumn = dt.PrimaryKey[0].ColumnName;
                    }
                }
                if (!dt.Columns.Contains(DescColumn))
                {
                    DescColumn = CodeColumn;
                }

                if (SortExp == null || SortExp.Length == 0) {
                    // we need to sort it...
                    string s = DescColumn;
                    if (dt.Columns.Contains("display_order")) {
                        s = "display_order";
                    }
                    SortExp = s;
                    if (SortExp != DescColumn) {
                        SortExp += ", " + DescColumn;
                    }
                }

                // Example: desired ["3","7"], CodeColumn "resource_key" and aSelectedValue " = 5"
                // give "resource_key IN  ('-1',3,7)  OR resource_key = 5".
                string rowFilter = "";

                if (lDesiredValues.Count > 0)
                {
                    rowFilter += CodeColumn + " IN ";
                    rowFilter += " (";
                    // The fixed first element lets every real value be appended with a leading
                    // comma.
                    rowFilter += "'-1'"; // for null search

                    int iDesiredValue = int.MinValue;
                    // Only the first value decides the format. If it parses as an int, all values
                    // are written unquoted.
                    bool blnIsInt = int.TryParse(lDesiredValues[0], out iDesiredValue);

                    if (blnIsInt)
                    {
                        foreach (string value in lDesiredValues)
                        {
                            rowFilter += "," + value;
                        }
                            
                    }
                    else
                    {
                        foreach (string value in lDesiredValues)
                        {
                            // String values are quoted, and embedded apostrophes are doubled as
                            // the DataTable expression syntax requires, so O'Neil becomes
                            // 'O''Neil'.
                            rowFilter += ",'" + (value ?? "").Replace("'", "''") + "'";
                        }
                    }

                    rowFilter += ") ";

                    // OR is added only when a selected-value condition follows.
                    if (aSelectedValue != "")
                    {
                        rowFilter += " OR ";
                    }
                }

                if (aSelectedValue != "")
                {
                    // aSelectedValue is a condition suffix such as " = 5" appended directly to the
                    // column name.
                    rowFilter += CodeColumn + aSelectedValue;
                }

                if (dt.Columns.Contains("active_flag"))
                {
                    // Parentheses keep the OR inside the active test, for example "active_flag =
                    // 'Y' AND (resource_key IN (...) OR resource_key = 5)".
                    rowFilter = "active_flag = 'Y' AND (" + rowFilter + ")";
                }

                filteredValues.AddData(null, ds.Tables[DataTableName].Select(rowFilter, SortExp));
                return filteredValues;
            
            }
            return null;
        }

        /// <summary>
        /// Set on the first AddEntry call and then reused for every later row this instance adds,
        /// so all rows are assumed to share one table shape.
        /// </summary>
        bool blnContainsActiveFlag = false;
        bool blnCheckedActiveFlag = false;

        /// <summary>
        /// Loads rows where CodeColumn + aSelectedValue holds. For example, "= 12" selects
        /// "resource_key= 12". The values "IS NULL", "= ''" and "= " clear the control's selection
        /// instead of querying.
        /// </summary>
        public void ReBind(RadDropDownList cbx, string aSelectedValue) {
            if (aSelectedValue != null && aSelectedValue.ToUpper().Trim() != "IS NULL" && DataSetName != null) {
                System.Data.DataSet ds = NonLookupDS;
                if (ds == null) {
                    ds = WCFClient.DataStore.GetLookupDataSet(DataSetName).Data;
                }

                if (ds is WCFClient.ServiceReference.Personnel) {
                    int iPersonnelKey = 0;
                    // Trims spaces and equals signs to reach the key, so " = 42" becomes 42. The
                    // data set is then asked to load that person so the Select below can find the
                    // row.
                    bool blnIsInt = int.TryParse(aSelectedValue.Trim(new char[] { ' ', '=' }), out iPersonnelKey);

                    if (blnIsInt) {
                        // Set values with the desired data...
                        (ds as WCFClient.ServiceReference.Personnel).InitPersonnelLookupByPersonKey(iPersonnelKey);
                    }
                }

                AddData(cbx, ds.Tables[DataTableName].Select(CodeColumn + aSelectedValue, SortExp));
            } else {
                if (aSelectedValue != null && (aSelectedValue.ToUpper().Trim() == "IS NULL" || aSelectedValue.ToUpper().Trim() == "= ''" || aSelectedValue.ToUpper().Trim() == "= ")) {
                    cbx.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// While true, AddEntry appends rows without checking for an existing key.
        /// </summary>
        bool mBlnSuspendExistanceCheck = false;

        /// <summary>
        /// Chooses a description pattern per typed row, then turns each row into an entry. How the
        /// pattern is rendered is left to LookupEntry.SetDesc.
        /// </summary>
        public void AddData(RadDropDownList cbx, System.Data.DataRow[] dataRows) {
            // With at most the blank entry present, the duplicate lookup for each row is skipped.
            if (Count <= 1)
            {
                mBlnSuspendExistanceCheck = true;
            }
            try {
                foreach (System.Data.DataRow row in dataRows) {
                    // Procedure codes show their code after the description. Without a control,
                    // the pattern also carries a " [*]" marker.
                    if (row is WCFClient.ServiceReference.ProcedureCode.l_procedure_codeRow) {
                        if (cbx == null)
                        {
                            AddEntry(cbx, row, CodeColumn, DescColumn + " [*] (" + CodeColumn + ")");
                        } else {
                            AddEntry(cbx, row, CodeColumn, DescColumn + " (" + CodeColumn + ")");
                        }
                    } else if (row is l_reading_groupRow) {
                        l_reading_groupDataTable dt = ((l_reading_groupDataTable)row.Table);
                        // Adds the expression column once to the shared DataTable. A row with
                        // practice_code ABC and description Xray yields "(ABC) Xray".
                        if (!dt.Columns.Contains("_description")) {
                            dt.Columns.Add("_description", typeof(string), "'(' + practice_code + ') ' + description");
                        }
                        AddEntry(cbx, row, CodeColumn, "_description");
                    } else if (row is l_procedure_planRow) {
                        AddEntry(cbx, row, CodeColumn, DescColumn + " (" + CodeColumn + ")");
                    } else if (row is WCFClient.ServiceReference.Indication.l_indicationRow) {
                        AddEntry(cbx, row, CodeColumn, DescColumn + " (" + CodeColumn + ")");
                    } else if (row is WCFClient.ServiceReference.Organization.l_practiceRow || row is WCFClient.ServiceReference.Organization.l_siteRow) {
                        // The configured format receives the code column name as {0} and the
                        // description column name as {1}.
                        AddEntry(cbx, row, CodeColumn, string.Format(((AConfigSettingCodeDescriptionFormat)Config.LocationLayoutFormatString).CurrentValue, CodeColumn, DescColumn));
                    } else if (row is l_issuerRow && (row as l_issuerRow).primary_issuer_flag == "Y") {
                        // Appends the localized primary marker to the row itself, which changes
                        // the shared data set. The EndsWith check stops the marker being repeated
                        // on a later rebind.
                        if (!(row as l_issuerRow).description.EndsWith(Lang.leftsqbracketprimaryrightsqbracketlc)) {
                            (row as l_issuerRow).description = (row as l_issuerRow).description + Lang.leftsqbracketprimaryrightsqbracketlc;
                        }
                        AddEntry(cbx, row, CodeColumn, DescColumn);
                    } else {
                        AddEntry(cbx, row, CodeColumn, DescColumn);
                    }
                }
                // Address rewriting needs a control, so it runs only when one is given.
                if (cbx != null) {
                    EnhancedLookups(cbx);
                }
            } finally {
                // Runs even when a row throws, so later AddEntry calls go back to checking for
                // duplicates.
                mBlnSuspendExistanceCheck = false;
            }
        }

        /// <summary>
        /// Reads the key from CodeColumn, sets the description from the row and keeps the returned
        /// width. Only an active_flag value of "N" marks the entry inactive; null or any other
        /// value leaves it active. The l_gender column object is used only for its column name.
        /// </summary>
        private void AddEntry(RadDropDownList cbx, System.Data.DataRow dr, string CodeColumn, string DescColumn) {
            LookupEntry le = new LookupEntry();

            le.Key = dr[CodeColumn];

            int width = le.SetDesc(cbx, dr, DescColumn);

            le.Active = true;
            if (!blnCheckedActiveFlag) {
                blnContainsActiveFlag = dr.Table.Columns.Contains(DSRef.Gender.l_gender.active_flagColumn.ColumnName);
                blnCheckedActiveFlag = true;
            }
            if (blnContainsActiveFlag && !dr.IsNull(DSRef.Gender.l_gender.active_flagColumn.ColumnName) && dr[DSRef.Gender.l_gender.active_flagColumn.ColumnName].ToString() == "N") {
                le.Active = false;
            }

            // With a control and checking enabled, a row whose key already exists replaces that
            // entry through SetAtKey without touching LongestWidth. Otherwise the entry is
            // appended.
            if (!mBlnSuspendExistanceCheck && cbx != null && GetAtKey(le.Key) != null)
            {
                // If the item has the same key already in the collection, then we just need to find it, and set the value accordingly...
                SetAtKey(le.Key, le);
            } else {
                if (width > LongestWidth)
                    LongestWidth = width;

                Add(le);
            }
        }

        /// <summary>
        /// These static caches are shared by every instance and reloaded only when DataStore
        /// reports a different last-updated time for the data set.
        /// </summary>
        static WCFClient.ServiceReference.Personnel mPResLookup = null;
        static WCFClient.ServiceReference.LabProvider mLabProviderLookup = null;
        static DateTimeOffset mDtLastUpdated = DateTimeOffset.MinValue;
        static DateTimeOffset mDtLastUpdatedLabProvider = DateTimeOffset.MinValue;

        /// <summary>
        /// Rewrites each non-blank entry's description as an address for person address or lab
        /// provider tables, then raises one Reset event if anything changed. Keys must convert to
        /// Int32.
        /// </summary>
        public void EnhancedLookups(RadDropDownList cbx) {
            bool blnChanged = false;

            // Person Address
            if (DataTableName == DSRef.Personnel.l_person_address.TableName) {
                DateTimeOffset lastUpdatePRes = DataStore.GetLookupDataSetLastUpdated(DSRef.Personnel.DataSetName);
                if (mPResLookup == null || !lastUpdatePRes.Equals(mDtLastUpdated)) {
                    mPResLookup = (WCFClient.ServiceReference.Personnel)DataStore.GetLookupDataSet("Personnel").Data;
                    BindingHelper.MakeSureDSHasPrevPersonnel(cbx, mPResLookup);

                    mDtLastUpdated = lastUpdatePRes;
                }

                // Parts are joined with ", " and null parts are skipped. For example, line1 L and
                // city C with a null zipcode give "L, C, "; with every part null the text is "(no
                // address on file)".
                foreach (LookupEntry le in this) {
                    if (le.Key != DBNull.Value) {
                        WCFClient.ServiceReference.Personnel.l_person_addressRow uar = mPResLookup.l_person_address.FindByperson_address_key(Convert.ToInt32(le.Key));

                        // A miss triggers one reload of the Personnel data set and a retry, since
                        // new rows may exist even when the timestamp matches. Entries still not
                        // found keep their old description.
                        if (uar == null) {
                            mPResLookup = (WCFClient.ServiceReference.Personnel)DataStore.GetLookupDataSet("Personnel").Data;
                            BindingHelper.MakeSureDSHasPrevPersonnel(cbx, mPResLookup);

                            mDtLastUpdated = lastUpdatePRes;

                            uar = mPResLookup.l_person_address.FindByperson_address_key(Convert.ToInt32(le.Key));
                        }

                        if (uar != null) {
                            string sString = "";
                            if (!uar.Isaddress_line1Null()) {
                                sString += uar.address_line1 + ", ";
                            }
                            if (!uar.Isaddress_line2Null()) {
                                sString += uar.address_line2 + ", ";
                            }
                            if (!uar.IscityNull()) {
                                sString += uar.city + ", ";
                            }
                            if (!uar.IsstateNull()) {
                                sString += uar.state + ", ";
                            }
                            if (!uar.IszipcodeNull()) {
                                sString += uar.zipcode;
                            }

                            if (sString == "")
                                sString = "(no address on file)";

                            int width = le.SetDesc(cbx, sString);

                            if (width > LongestWidth)
                                LongestWidth = width;

                            blnChanged = true;
                        }
                    }
                }
            }

            // Lab Provider Address
            if (DataTableName == DSRef.LabProvider.l_lab_provider.TableName) {
                DateTimeOffset lastUpdateLabProvider = DataStore.GetLookupDataSetLastUpdated(DSRef.LabProvider.DataSetName);
                if (mLabProviderLookup == null || !lastUpdateLabProvider.Equals(mDtLastUpdatedLabProvider)) {
                    mLabProviderLookup = (WCFClient.ServiceReference.LabProvider)DataStore.GetLookupDataSet("LabProvider").Data;
                    mDtLastUpdatedLabProvider = lastUpdateLabProvider;
                }

                foreach (LookupEntry le in this) {
                    if (le.Key != DBNull.Value) {
                        WCFClient.ServiceReference.LabProvider.l_lab_providerRow ulpr = mLabProviderLookup.l_lab_provider.FindBylab_provider_key(Convert.ToInt32(le.Key));

                        string sString = "";
                        if (ulpr != null) {
                            if (!ulpr.IsdescriptionNull()) {
                                sString += ulpr.description + " - ";
                            }

                            if (!ulpr.Isaddress_line1Null()) {
                                sString += ulpr.address_line1 + ", ";
                            }
                            if (!ulpr.Isaddress_line2Null()) {
                                sString += ulpr.address_line2 + ", ";
                            }
                            if (!ulpr.IscityNull()) {
                                sString += ulpr.city + ", ";
                            }
                            if (!ulpr.IsstateNull()) {
                                sString += ulpr.state + ", ";
                            }
                            if (!ulpr.IszipcodeNull()) {
                                sString += ulpr.zipcode;
                            }

                            if (sString == "")
                                sString = "(no address on file)";
                        }

                        int width = le.SetDesc(cbx, sString);

                        if (width > LongestWidth)
                            LongestWidth = width;

                        blnChanged = true;
                    }
                }
            }

            // One Reset replaces a notification per entry.
            if (blnChanged && ListChanged != null)
                ListChanged(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Keeps the list order. An empty key becomes DBNull so the entry matches a database null.
        /// </summary>
        internal void Init(RadDropDownList cbx, List<KeyValuePair<string, string>> wValues) {
            foreach (KeyValuePair<string, string> value in wValues) {
                LookupEntry le = new LookupEntry();
                le.Key = value.Key;
                if (value.Key == "")
                    le.Key = DBNull.Value;
                le.SetDesc(cbx, value.Value);
                Add(le);
            }
        }

        /// <summary>
        /// Same mapping as the list overload, but the order follows the dictionary's key
        /// enumeration.
        /// </summary>
        internal void Init(RadDropDownList cbx, Dictionary<string, string> wValues) {
            foreach (string key in wValues.Keys) {
                LookupEntry le = new LookupEntry();
                le.Key = key;
                if (key == "")
                    le.Key = DBNull.Value;
                le.SetDesc(cbx, wValues[key]);
                Add(le);
            }
        }

        /// <summary>
        /// Keys are stored as boxed ints. No key is mapped to DBNull here.
        /// </summary>
        internal void Init(RadDropDownList cbx, Dictionary<int, string> wValues) {
            foreach (int key in wValues.Keys) {
                LookupEntry le = new LookupEntry();
                le.Key = key;
                le.SetDesc(cbx, wValues[key]);
                Add(le);
            }
        }

        #region IEnumerable<LookupEntry> Members
        
        /// <summary>
        /// Both indexes point at the new slot. Key and LongDesc must be non-null, because Hashtable
        /// rejects null keys. The event reports the visible index from IndexOf, not the slot
        /// position.
        /// </summary>
        public void Add(LookupEntry item) {
            mItems.Add(item);
            mItemIndexByKey[item.Key] = mItems.Count - 1;
            mItemIndexByDesc[item.LongDesc] = mItems.Count - 1;

            if (ListChanged != null && !mBlnSuspend)
                ListChanged(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemAdded, IndexOf(item.Key)));

        }

        /// <summary>
        /// Returns the entry whose long description matches, ignoring case. An unknown description
        /// returns null.
        /// </summary>
        public LookupEntry FindByDesc(string desc) {
            if (mItemIndexByDesc[desc] is int && (int)mItemIndexByDesc[desc] > -1) {
                return mItems[(int)mItemIndexByDesc[desc]];
            }

            return null;
        }

        /// <summary>
        /// When DBNull is not stored, the lookup retries with "", so a blank entry keyed by an
        /// empty string is found as well.
        /// </summary>
        public LookupEntry GetAtKey(object key) {
            if (mItemIndexByKey[key] is int && (int)mItemIndexByKey[key] > -1) {
                return mItems[(int)mItemIndexByKey[key]];
            } else {
                if (mItemIndexByKey[key] == null && key == DBNull.Value) {
                    return GetAtKey("");
                }

                return null;
            }
        }

        /// <summary>
        /// Locates the slot by value.Key and replaces its entry only when it is not Equals to the
        /// stored one. It then points the description index at that slot and raises ItemChanged
        /// only if something changed. A key that is not present does nothing.
        /// </summary>
        public void SetAtKey(object key, LookupEntry value) {
            if (mItemIndexByKey[value.Key] is int && (int)mItemIndexByKey[value.Key] > -1) {
                bool fireEvent = false;
                if (!value.Equals(mItems[(int)mItemIndexByKey[value.Key]])) {
                    mItems[(int)mItemIndexByKey[value.Key]] = value;
                    fireEvent = true;
                }

                if (!mItemIndexByKey[value.Key].Equals(mItemIndexByDesc[value.LongDesc])) {
                    mItemIndexByDesc[value.LongDesc] = mItemIndexByKey[value.Key];
                    fireEvent = true;
                }

                if (ListChanged != null && !mBlnSuspend && fireEvent)
                    ListChanged(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemChanged, IndexOf(value.Key)));

            }
        }

        /// <summary>
        /// Creates fresh list, index and removed-slot objects instead of emptying the old ones.
        /// </summary>
        public void Clear() {
            mItems = new List<LookupEntry>();
            mItemIndexByDesc = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
            mItemIndexByKey = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
            mRemovedIdxs = new SortedList();

            if (ListChanged != null && !mBlnSuspend)
                ListChanged(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Matches any entry whose Key equals a stored key, with string keys compared ignoring
        /// case, so a different LookupEntry object with the same key counts as contained.
        /// </summary>
        public bool Contains(LookupEntry item) {
            // Since the hashtable uses the object as the key, we can rely on that...
            // As it does a proper reference comparison - we dont even have to go into the list to find out
            return mItemIndexByKey.Contains(item.Key);
        }

        /// <summary>
        /// Raises ItemDeleted first, while the visible index is still valid, and ignores any
        /// exception from listeners. The slot is then nulled and recorded, and the method returns
        /// false when the key is absent.
        /// </summary>
        public bool Remove(LookupEntry item) {
            if (mItemIndexByKey[item.Key] is int && (int)mItemIndexByKey[item.Key] > -1) {
                int iInternalIdx = (int)mItemIndexByKey[item.Key];
                int iIndex = IndexOf(item.Key);

                if (ListChanged != null && !mBlnSuspend) {
                    try {
                        ListChanged(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemDeleted, iIndex));
                    }
                    catch
                    {
                    }
                }

                mItemIndexByKey.Remove(item.Key);
                mItemIndexByDesc.Remove(item.LongDesc);
                mItems[iInternalIdx] = null;

                mRemovedIdxs.Add(iInternalIdx, iInternalIdx);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the entry for good, without an event, then inserts it at the given slot
        /// position. Insert raises ItemAdded.
        /// </summary>
        public void Relocate(LookupEntry item, int index) {
            RemoveEntryPermanently(item);
            Insert(index, item);
        }

        /// <summary>
        /// Rewinds the shared position and returns this object, so a second loop over the same
        /// instance restarts the first.
        /// </summary>
        public IEnumerator<LookupEntry> GetEnumerator() {
            mPos = -1;
            return this;
        }

        IEnumerator IEnumerable.GetEnumerator() {
            mPos = -1;
            return this;
        }

        /// <summary>
        /// Counts list slots minus soft-removed ones. For example, five slots with one removal
        /// gives 4.
        /// </summary>
        public int Count {
            get {
                return mItems.Count - mRemovedIdxs.Count;
            }
        }

        public bool IsReadOnly {
            get { return false; }
        }

        int mPos = -1;

        /// <summary>
        /// If read before MoveNext, it advances by itself. It reads the list directly, so a
        /// position past the end throws.
        /// </summary>
        public object Current {
            get {
                if (mPos == -1)
                    MoveNext();

                return mItems[mPos];
            }
        }

        /// <summary>
        /// Skips nulled slots. With [A, null, C] and the position on A, one call lands on C.
        /// </summary>
        public bool MoveNext() {
            mPos++;

            // due to deleted sections
            while (mItems.Count > mPos && mItems[mPos] == null) {
                mPos++;
            }

            return mPos < mItems.Count;
        }

        public void Reset() {
            mPos = -1;
        }
        #endregion

        #region IEnumerator<LookupEntry> Members

        LookupEntry IEnumerator<LookupEntry>.Current {
            get {
                return (LookupEntry)this.Current;
            }
        }

        /// <summary>
        /// Disposing, which foreach does at the end, only rewinds the position.
        /// </summary>
        public void Dispose() {
            mPos = -1;
        }
        #endregion


        /// <summary>
        /// Drops all storage and listeners. Afterwards any member that touches the items throws
        /// NullReferenceException.
        /// </summary>
        public void UnRegisterEvents() {
            mItemIndexByDesc = null;
            mItemIndexByKey = null;
            mItems = null;
            if (ListChanged != null) {
                ListChanged = null;
            }
        }

        #region IBindingList Members
        /// <summary>
        /// Key-based membership test that includes the DBNull to "" fallback of GetAtKey.
        /// </summary>
        public bool Contains(object value) {
            if (GetAtKey(value) != null)
                return true;

            return false;
        }

        /// <summary>
        /// Soft-removed slot positions, kept in ascending order so the index translations can stop
        /// at the first larger one.
        /// </summary>
        SortedList mRemovedIdxs = new SortedList();

        /// <summary>
        /// Visible index is the slot minus the count of removed slots at or below it. With removed
        /// {1,3}, slot 4 gives 4 - 2 = 2.
        /// </summary>
        public int IndexOf(object value) {
            if (!mItemIndexByKey.ContainsKey(value))
                return -1;

            int realIdx = (int)mItemIndexByKey[value];
            int offsetIdx = 0;
            foreach (int k in mRemovedIdxs.Keys) {
                if (k > realIdx)
                    break;

                offsetIdx++;
            }

            return (realIdx - offsetIdx);
        }

        /// <summary>
        /// Turns a visible index into a slot by stepping past each removed slot at or below the
        /// running value. With removed {1,3}, visible 2 becomes 3 and then 4.
        /// </summary>
        private int GetInternalIndexOf(int idx) {
            foreach (int k in mRemovedIdxs.Keys) {
                if (k > idx) {
                    break;
                }

                idx++;
            }

            return idx;
        }

        public void Remove(object value) {
            LookupEntry le = GetAtKey(value);
            if (le == null)
                return;

            Remove(le);
        }

        /// <summary>
        /// Index is a slot position in mItems. Stored indexes at or after it move up by one before
        /// the new entry is mapped. Keys whose text is empty are left unchanged.
        /// </summary>
        public void Insert(int index, object value) {
            mItems.Insert(index, (value as LookupEntry));
            List<string> keys = new List<string>();
            foreach (DictionaryEntry de in mItemIndexByKey) {
                keys.Add(de.Key.ToString());
            }

            foreach (string key in keys) {
                if (string.IsNullOrEmpty(key))
                    continue;

                if ((int)mItemIndexByKey[key] >= index)
                    mItemIndexByKey[key] = (int)mItemIndexByKey[key] + 1;
            }

            keys.Clear();
            foreach (DictionaryEntry de in mItemIndexByDesc) {
                keys.Add(de.Key.ToString());
            }

            foreach (string key in keys) {
                if (string.IsNullOrEmpty(key))
                    continue;

                if ((int)mItemIndexByDesc[key] >= index)
                    mItemIndexByDesc[key] = (int)mItemIndexByDesc[key] + 1;
            }

            mItemIndexByKey[(value as LookupEntry).Key] = index;
            mItemIndexByDesc[(value as LookupEntry).LongDesc] = index;

            if (ListChanged != null && !mBlnSuspend)
                ListChanged(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.ItemAdded, IndexOf((value as LookupEntry).Key)));
        }

        public void RemoveEntryPermanently(object value) {
            LookupEntry le = GetAtKey(value);
            if (le == null)
                return;

            RemoveEntryPermanently(le);
        }

        /// <summary>
        /// Takes the entry out of the list and both indexes, without raising any event. Stored
        /// indexes at or after its position move down by one, and a removed-slot marker at that
        /// position is dropped.
        /// </summary>
        public void RemoveEntryPermanently(LookupEntry item) {
            int iOriginalIdx = IndexOf(item.Key);

            mItemIndexByKey.Remove(item.Key);
            List<string> keys = new List<string>();
            foreach (DictionaryEntry de in mItemIndexByKey) {
                keys.Add(de.Key.ToString());
            }

            foreach (string key in keys) {
                if (string.IsNullOrEmpty(key))
                    continue;

                if ((int)mItemIndexByKey[key] >= iOriginalIdx)
                    mItemIndexByKey[key] = (int)mItemIndexByKey[key] - 1;
            }

            mItemIndexByDesc.Remove(item.LongDesc);
            keys.Clear();
            foreach (DictionaryEntry de in mItemIndexByDesc) {
                keys.Add(de.Key.ToString());
            }

            foreach (string key in keys) {
                if (string.IsNullOrEmpty(key))
                    continue;

                if ((int)mItemIndexByDesc[key] >= iOriginalIdx)
                    mItemIndexByDesc[key] = (int)mItemIndexByDesc[key] - 1;
            }

            if (mRemovedIdxs.ContainsKey(iOriginalIdx))
                mRemovedIdxs.Remove(iOriginalIdx);

            mItems.Remove(item);
        }

        /// <summary>
        /// Takes a visible index and soft-removes the entry there.
        /// </summary>
        public void RemoveAt(int index) {
            Remove((LookupEntry)this[index]);
        }

        /// <summary>
        /// Reads by visible index; assignment is rejected.
        /// </summary>
        public object this[int index] {
            get {
                int iIndex = GetInternalIndexOf(index);
                return mItems[iIndex];
            }
            set {
                throw new NotSupportedException();
            }
        }

        public void CopyTo(LookupEntry[] array, int arrayIndex) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports change notification and searching as supported and sorting as unsupported, which
        /// binding controls use to decide what to ask for.
        /// </summary>
        public bool SupportsChangeNotification {
            get { return true; }
        }

        public bool SupportsSearching {
            get { return true; }
        }

        public bool SupportsSorting {
            get { return false; }
        }

        public bool IsFixedSize {
            get { return false; }
        }

        public bool IsSorted {
            get { return false; }
        }

        /// <summary>
        /// Synchronization members throw, so callers cannot lock through SyncRoot.
        /// </summary>
        public bool IsSynchronized {
            get { throw new NotSupportedException(); }
        }

        public object SyncRoot {
            get { throw new NotSupportedException(); }
        }

        public void CopyTo(Array array, int index) {
            throw new NotSupportedException();
        }

        #region These aren't implemented - only for BindingList compatibility
        public void ApplySort(System.ComponentModel.PropertyDescriptor property, System.ComponentModel.ListSortDirection direction) {
            throw new NotSupportedException();
        }

        public void RemoveSort() {
            throw new NotSupportedException();
        }

        public void RemoveIndex(System.ComponentModel.PropertyDescriptor property) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The object overload always throws; entries must be added through Add(LookupEntry).
        /// </summary>
        public int Add(object value) {
            throw new NotSupportedException();
        }

        public System.ComponentModel.ListSortDirection SortDirection {
            get { throw new NotSupportedException(); }
        }

        public System.ComponentModel.PropertyDescriptor SortProperty {
            get { throw new NotSupportedException(); }
        }

        public void AddIndex(System.ComponentModel.PropertyDescriptor property) {
            throw new NotSupportedException();
        }

        public object AddNew() {
            throw new NotSupportedException();
        }

        public bool AllowEdit {
            get { throw new NotSupportedException(); }
        }

        public bool AllowNew {
            get { throw new NotSupportedException(); }
        }

        public bool AllowRemove {
            get { throw new NotSupportedException(); }
        }

        public int Find(System.ComponentModel.PropertyDescriptor property, object key) {
            throw new NotSupportedException();
        }
        #endregion
        #endregion

        /// <summary>
        /// While true, Add, Insert, SetAtKey, Remove and Clear raise no events. Resume ends the
        /// pause with a single Reset.
        /// </summary>
        bool mBlnSuspend = false;

        internal void Suspend() {
            mBlnSuspend = true;
        }

        internal void Resume() {
            mBlnSuspend = false;

            if (ListChanged != null)
                ListChanged(this, new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
        }

        // DS is used when the lookup will not be persisted (such as for patient data)...
        public System.Data.DataSet NonLookupDS { get; set; }
    }
}
