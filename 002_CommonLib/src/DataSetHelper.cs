/*
 * Converts DataSets to and from a compact binary layout. ToByteArray writes the DataSet name, the
 * namespace, and for each table its name, its column names and types, its row count and each row
 * as a BinaryFormatter object array, with optional gzip compression. ToDataSet detects gzip by its
 * header bytes, decompresses, and reads the same layout into a new or supplied DataSet, limiting
 * row value types through RowValueBinder. The other helpers assign values only when they differ,
 * accept rows with no real edits, score search results, decide carrier applicability and build
 * delivery text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.ExceptionServices;
using System.Linq;

using CommonLib.Configuration;
using CommonLib.DataTransferObject;
using CommonLib.Interface;

namespace CommonLib {
  public static class DataSetHelper {
    /// <summary>
    /// Raised after a gzip payload is decompressed, with the data name and the size read from the
    /// gzip trailer, but only when a handler is attached and the size passes the threshold check in
    /// ToDataSet.
    /// </summary>
    public static event Action<string,int> FireEventToLogDecompressStreamToStreamSize;

    /// <summary>
    /// Returns null when aData is null, but aCreator must still be non-null because its DataName is
    /// read first. When mergeDS is given, tables and columns are merged into it and
    /// FireDataSetCreated is not raised.
    /// </summary>
    public static DataSet ToDataSet(IDataSetCreator aCreator, byte[] aData, DataSet mergeDS = null) {
      MemoryStream ms = aData != null ? new MemoryStream(aData) : null;
      string data_name = "";
      if (aCreator.DataName != null) data_name = aCreator.DataName;

      if (aData != null) {
        if (aData.Length > 2 && aData[0] == 0x1f && aData[1] == 0x8b) {
          // 0x1f 0x8b is gzip compressed data
          ms.Seek(ms.Length - 4, SeekOrigin.Begin); // Decompressed size is in the last four bytes of gzip stream.
          int b1 = ms.ReadByte(); //The bytes are little endian based.
          int b2 = ms.ReadByte();
          int b3 = ms.ReadByte();
          int b4 = ms.ReadByte();
          // Worked example: trailer bytes 0xA0 0x86 0x01 0x00 give 0xA0 + (0x86 << 8) + (0x01 <<
          // 16) = 100000; '+' binds tighter than '|', but the shifted parts share no bits, so the
          // result is the same.
          int decompressedSize = (b4 << 24) | (b3 << 16) + (b2 << 8) + b1;

          ms.Position = 0;
          try {
            MemoryStream out_ms;
            ZipHelper.DecompressStreamToStream(ms, out out_ms);
            // The compressed stream is released here and ms is replaced by the decompressed
            // stream, which the reader below uses.
            ms.Dispose();

            ms = out_ms;

            if (CommonLib.DataSetHelper.FireEventToLogDecompressStreamToStreamSize != null) {
              // Logs the first time a data name exceeds 100000 bytes, then again only when that
              // name arrives larger than its last logged size; for example, 150000 and then 120000
              // logs once.
              if ((!wPrevLoggedDecompressObject.ContainsKey(data_name) && decompressedSize > 100000) ||
                  (wPrevLoggedDecompressObject.ContainsKey(data_name) && (int)wPrevLoggedDecompressObject[data_name] < decompressedSize)) {
                lock (wPrevLoggedDecompressObject) {
                  wPrevLoggedDecompressObject[data_name] = decompressedSize;
                }
                CommonLib.DataSetHelper.FireEventToLogDecompressStreamToStreamSize(data_name, decompressedSize);
              }
            }
          } catch (Exception ex) {
            // Any decompression failure is wrapped with the data name and the trailer size in
            // thousands of bytes; it is raised outside the later try, so the ReGet handling does
            // not apply to it.
            throw new Exception(string.Format("Failed to decompress {0} size: {1}kb", data_name, decompressedSize / 1000), ex);
          }
        }
      }

      DataSet ds = null;

      if (aData != null) {
        // Rewinds to the start, because the gzip path leaves the decompressed stream at an unknown
        // position and the plain path has not been read yet.
        ms.Position = 0;

        //Read Metadata.
        BinaryReader br = new BinaryReader(ms);
        // Read order must match what ToByteArray writes: DataSet name, namespace, table count,
        // then per table its name, column count, name and type pairs, row count and rows.
        string ds_name = br.ReadString();
        bool dropConstraints = false;
        // A name such as "Study DropConstraints" becomes "Study", and all constraints are removed
        // before loading.
        if (ds_name.EndsWith(" DropConstraints")) {
          dropConstraints = true;
          ds_name = ds_name.Substring(0, ds_name.IndexOf(" DropConstraints"));
        }
        try {
          if (mergeDS != null) {
            ds = mergeDS;
          }
          else {
            ds = aCreator.InstantiateDataSet(ds_name);
            aCreator.FireDataSetCreated(ds);
          }

          ds.DataSetName = ds_name;

          if (dropConstraints) DropConstraints(ds);

          // Set before any rows load, so rows can arrive in any order without key or relation
          // checks; the returned DataSet keeps it false.
          ds.EnforceConstraints = false;

          string ns = br.ReadString();
          ds.Namespace = ns;
          int cnt = br.ReadInt32();
          for (int i = 0; i < cnt; i++) {
            string table_name = br.ReadString();
            DataTable dt = null;

            // Tables already in a typed or merged DataSet are filled in place; unknown table names
            // are created empty.
            if (ds.Tables.Contains(table_name)) {
              dt = ds.Tables[table_name];
            }
            else {
              dt = new DataTable(table_name);
              ds.Tables.Add(dt);
            }
            dt.BeginInit();
            int cols_cnt = br.ReadInt32();

            // save computed columns so that the final column list of each data table contains computed columns at the end
            var computedColumns = new List<DataColumn>();
            // Any existing column whose name starts with an upper-case letter is treated as
            // computed and moved aside, so the streamed columns take the leading positions.
            foreach (DataColumn dc in dt.Columns) {
              if (Char.IsUpper(dc.ColumnName[0])) {
                computedColumns.Add(dc);
              }
            }
            foreach (DataColumn dc in computedColumns) {
              dt.Columns.Remove(dc);
            }


            // Streamed columns already present keep their existing type; new ones get the type
            // resolved from the written type name.
            for (int j = 0; j < cols_cnt; j++) {
              string col_name = br.ReadString();
              string col_type = br.ReadString();

              if (!dt.Columns.Contains(col_name)) {
                dt.Columns.Add(col_name, Type.GetType(col_type));
              }
            }
            
            foreach (DataColumn dc in computedColumns) {
              if (!dt.Columns.Contains(dc.ColumnName)) {
                dt.Columns.Add(dc);
              }
            }
            dt.EndInit();

            dt.BeginLoadData();
            dt.ExtendedProperties.Add("SusspendValidation", true);
            int rows_cnt = br.ReadInt32();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new RowValueBinder();
            // Sized for rows_cnt * 4 entries with load factor 1.0. Equal strings within one table
            // then share a single instance, e.g. a city repeated in 1000 rows is stored once.
            Hashtable commonValueCache = new Hashtable(rows_cnt * 4, 1.0f);  // Reduce memory usage, dedupe similar strings.
            for (int j = 0; j < rows_cnt; j++) {
              DataRow dr = dt.NewRow();
              // Each row is one serialized object[] read from the same stream. Values are assigned
              // by position k, so they land in the table's column order.
              object[] objs = (object[])bf.Deserialize(ms);
              for (int k = 0; k < objs.Length; k++) {
                string so = objs[k] as string;
                // "Y", "N" and "system" are mapped to static instances shared by every table and
                // every call, not just this table's cache.
                if ("Y".Equals(so)) {
                  dr[k] = wCommonStringY;
                } else if ("N".Equals(so)) {
                  dr[k] = wCommonStringN;
                } else if ("system".Equals(so)) {
                  dr[k] = wCommonStringSystem;
                } else if (so !=null) {
                  string dedupeString = commonValueCache[so] as string;
                  if (dedupeString != null) {
                    dr[k] = dedupeString;
                  } else {
                    dr[k] = so;
                    commonValueCache.Add(so, so);
                  }
                } else {
                  dr[k] = objs[k];
                }
              }
              dt.Rows.Add(dr);
              // Marks each loaded row Unchanged, so a received DataSet starts with no pending
              // changes.
              dr.AcceptChanges();
            }
            dt.ExtendedProperties.Remove("SusspendValidation");
            dt.EndLoadData();
          }
        }
        catch (Exception ex) {
          bool blnReGet = false;
          if (ds != null) {
            foreach (DataTable dt in ds.Tables) {
              // If any table name starts with "l_", the failure is not thrown; the partly loaded
              // DataSet is returned with ReGet set to "Y" so the caller can request the data
              // again.
              if (dt.TableName.StartsWith("l_")) {  //This was a lookup table being sent
                blnReGet = true;
              }
            }
            if (blnReGet) {
              //There is a problem getting the lookups, maybe server needs a redeploy
              //Send back the dataset and ask for an update
              ds.ExtendedProperties.Add("ReGet", "Y");
              return ds;
            }
          }
          // Rethrows the inner exception when there is one, otherwise the original, keeping its
          // original stack trace.
          ExceptionDispatchInfo.Capture((ex.InnerException == null) ? ex : ex.InnerException).Throw();
        }
        finally {
          // Runs on every exit, including the ReGet return, so the streams are closed before the
          // DataSet reaches the caller.
          br.Close();
          br.Dispose();
          ms.Close();
          ms.Dispose();
        }
      }

      return ds;
    }

    public static void PushProposedToCurrent(DataSet[] aDataSets) {
      foreach (DataSet ds in aDataSets) {
        foreach (DataTable dt in ds.Tables) {
          // Select takes a snapshot array of added and modified rows, and EndEdit commits any
          // proposed values still open in an edit.
          foreach (DataRow dr in dt.Select("", "", DataViewRowState.ModifiedCurrent | DataViewRowState.Added)) {
            dr.EndEdit();
          }
        }
      }
    }

    /// <summary>This check only applies for WCFClient. For DateTimeOffset values of scheduled_start_date the DateTime
    /// part is compared first, then the normal equal check is performed.</summary>
    public static void ReferencesCSSet(DataRow aRow, DataColumn aColumn, object aValue) {
      // When the optimized-assignments setting is on, a value equal to the current one is not
      // written, so the row does not turn Modified. For a WCFClient study row's
      // scheduled_start_date, only the DateTime parts of the two DateTimeOffsets are compared, so
      // a different offset with the same clock time counts as equal. With the setting off, the
      // value is always assigned.
      if (aRow.RowState == DataRowState.Deleted) return; //Cannot set values in a deleted datarow

      if (Config.IsInitialized && Config.OptimizedDataSetAssignments.CurrentValue) {
        if (aRow[aColumn] is DateTimeOffset && aValue is DateTimeOffset && (aColumn.ColumnName).Equals("scheduled_start_date") &&
            aRow.GetType().FullName.Equals("WCFClient.ServiceReference.Study+c_studyRow")) {
          DateTimeOffset dtoFromRow = (DateTimeOffset)aRow[aColumn];
          DateTime dtDateFromRow = dtoFromRow.DateTime;
          if (dtDateFromRow.Equals(((DateTimeOffset)aValue).DateTime)) {
            return;
          }
        }
        if (aRow[aColumn].Equals(aValue)) {
          return;
        }
      }
      aRow[aColumn] = aValue;
    }

    public static void SetValue(DataRow aRow, DataColumn aColumn, object aValue) {
      SetValue(aRow, aColumn.ColumnName, aValue);
    }
    /// <summary>
    /// Compares with object.Equals on the boxed values, so an int 1 against a long 1 counts as
    /// different and is written. Returns true only when an assignment happened.
    /// </summary>
    public static bool SetValue(DataRow aRow, string aColumn, object aValue) {
      if (!aRow[aColumn].Equals(aValue)) {
        aRow[aColumn] = aValue;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Clears every table's constraints and allows nulls and duplicates in every column, so
    /// incoming rows cannot be rejected by the schema.
    /// </summary>
    private static void DropConstraints(DataSet aDataSet) {
      foreach (DataTable dt in aDataSet.Tables) {
        dt.Constraints.Clear();
        foreach (DataColumn dc in dt.Columns) {
          dc.AllowDBNull = true;
          dc.Unique = false;
        }
      }
    }

    /// <summary>
    /// Controls only whether ToByteArray compresses; ToDataSet detects gzip from the data itself,
    /// whatever this value is.
    /// </summary>
    public static bool GZipCompressData {
      get;
      set;
    }

    /// <summary>
    /// Scores each row of the first table into an int "Rank" column, adding the column if needed.
    /// Example: searching "Ann Lee", a row "Anna Lee" gets 3 for the first-name prefix and 5 for
    /// the exact last name; matching birth month and day but not year adds 4, for 12. The highest
    /// possible score is 75.
    /// </summary>
    public static void RankResults(DataSet aSearchResults, string wFirstName, string wLastName, bool aBlnBirthDateProvided, DateTime aBirthDate, string aCALVERO, string aPhoneNumber, string aZipCode) {
      if (!aSearchResults.Tables[0].Columns.Contains("Rank")) {
        aSearchResults.Tables[0].Columns.Add("Rank", typeof(int));
      }
      foreach (DataRow dr in aSearchResults.Tables[0].Select()) {
        int iRank = 0;
        if (wFirstName != null && wFirstName.Trim().Length > 0) {
          // The exact match uses the untrimmed search name, while the prefix match trims and
          // lower-cases it.
          if (!dr.IsNull("first_name") && dr["first_name"].ToString().Equals(wFirstName, StringComparison.InvariantCultureIgnoreCase)) {
            iRank += 5;
          }
          else if (!dr.IsNull("first_name") && dr["first_name"].ToString().ToLower().StartsWith(wFirstName.Trim().ToLower())) {
          
            iRank += 3;
          }
          if (!dr.IsNull("formatted_first_name") && dr["formatted_first_name"].ToString().Equals(wFirstName, StringComparison.InvariantCultureIgnoreCase)) {
            iRank += 2;
          }
        }
        if (wLastName != null && wLastName.Trim().Length > 0) {
          // last_name has no null check; DBNull converts to an empty string, so it matches only an
          // empty search name.
          if (dr["last_name"].ToString().Equals(wLastName, StringComparison.InvariantCultureIgnoreCase)) {
            iRank += 5;
          }
          else if (dr["last_name"].ToString().ToLower().StartsWith(wLastName.Trim().ToLower())) {
            iRank += 3;
          }
          if (!dr.IsNull("formatted_last_name") && dr["formatted_last_name"].ToString().Equals(wLastName, StringComparison.InvariantCultureIgnoreCase)) {
            iRank += 2;
          }
        }

        if (aBlnBirthDateProvided && !dr.IsNull("birth_date")) {
          if (((DateTime)dr["birth_date"]).Month.Equals(aBirthDate.Month)) {
            iRank += 2;
          }
          if (((DateTime)dr["birth_date"]).Day.Equals(aBirthDate.Day)) {
            iRank += 2;
          }
          if (((DateTime)dr["birth_date"]).Year.Equals(aBirthDate.Year)) {
            iRank += 2;
          }
        }
        if (aCALVERO != null && aCALVERO.Trim().Length > 0) {
          if (dr["patient_id"].ToString().Equals(aCALVERO, StringComparison.InvariantCultureIgnoreCase)) {
            iRank += 25;
          }
          if (!dr.IsNull("previous_patient_id") && dr["previous_patient_id"].ToString().Equals(aCALVERO, StringComparison.InvariantCultureIgnoreCase)) {
            iRank += 15;
          }
        }
        // Both sides go through PhoneMasker.StripMask, so formatting characters do not affect the
        // match; a match on home and mobile counts twice.
        if (aPhoneNumber != null && PhoneMasker.StripMask(aPhoneNumber).Trim().Length > 0) {
          if (!dr.IsNull("home_phone_number") && PhoneMasker.StripMask(dr["home_phone_number"].ToString()).Equals(PhoneMasker.StripMask(aPhoneNumber), StringComparison.InvariantCultureIgnoreCase)) {
            iRank += 5;
          }

          if (!dr.IsNull("mobile_phone_number") && PhoneMasker.StripMask(dr["mobile_phone_number"].ToString()).Equals(PhoneMasker.StripMask(aPhoneNumber), StringComparison.InvariantCultureIgnoreCase)) {
            iRank += 5;
          }
        }

        if (aZipCode != null && aZipCode.Trim().Length > 0) {
          if (!dr.IsNull("primary_address_zipcode") && dr["primary_address_zipcode"].ToString().Equals(aZipCode, StringComparison.InvariantCultureIgnoreCase)) {
            iRank += 5;
          }
        }
        dr["Rank"] = iRank;
      }
    }

    /// <summary>
    /// Accepts any mix of DataTables and DataSets and ignores other arguments. It returns each
    /// Unchanged row once, even when a table is passed both directly and through its DataSet.
    /// </summary>
    internal static List<DataRow> GetUnchangedRows(params object[] wArgsDataTableOrDataSets) {
      List<DataRow> drList = new List<DataRow>();
      List<DataTable> dtList = new List<DataTable>();
      foreach (object obj in wArgsDataTableOrDataSets) {
        if (obj is DataTable) {
          dtList.Add((DataTable)obj);
        } if (obj is DataSet) {
          DataSet ds = (DataSet)obj;
          foreach (DataTable dt in ds.Tables) {
            dtList.Add(dt);
          }
        }
      }
      foreach (DataTable dt in dtList) {
        foreach (DataRow dr in dt.Select("", "", DataViewRowState.Unchanged)) {
          if (!drList.Contains(dr)) {
            drList.Add(dr);
          }
        }
      }
      return drList;
    }

    /// <summary>
    /// Meant for the list from GetUnchangedRows taken before an edit. Rows that turned Modified but
    /// whose Original and Current values are equal in every column are accepted back to Unchanged.
    /// </summary>
    internal static void AcceptChangesIfRowHasNoRealChanges(List<DataRow> wUnchangedRows) {
      foreach (DataRow dr in wUnchangedRows) {
        if (dr.RowState == DataRowState.Modified) {
          bool realChange = false;
          foreach (DataColumn dc in dr.Table.Columns) {
            if (!dr[dc, DataRowVersion.Original].Equals(dr[dc, DataRowVersion.Current])) {
              realChange = true;
              break;
            }
          }
          if (!realChange) {
            dr.AcceptChanges();
          }
        }
      }
    }

    /// <summary>
    /// The proposed value replaces the row value for the column being changed, because the row does
    /// not hold it yet. DBNull in a string column becomes "" so later string checks work.
    /// </summary>
    private static object GetValue(DataRow dataRow, DataColumn aPropValColumn, object wProposedValue, string wColumnToGetValueOn) {
      object val = DBNull.Value;
      if (aPropValColumn != null && aPropValColumn.ColumnName == wColumnToGetValueOn) {
        val = wProposedValue;
      } else {
        val = dataRow[wColumnToGetValueOn];
      }
      if (val == DBNull.Value && dataRow.Table.Columns[wColumnToGetValueOn].DataType == typeof(string)) {
        val = "";
      }
      return val;
    }

    private static void AppendLine(StringBuilder aSb, string aVal) {
      string sVal = aVal.Trim();
      // Skips blank values and values ending in ':', and puts a newline only between entries.
      if (sVal.Length == 0 || sVal[sVal.Length - 1] == ':') return;
      if (aSb.Length > 0) aSb.Append("\n");

      aSb.Append(sVal);
    }


    #region GetOtherFeesHelpText Helper
    /// <summary>
    /// aSelectedSite and aSelectedPractice must be non-null because their Length is read. With no
    /// associations, no practice selected, or no site selected and no practice associations, every
    /// carrier applies. Example: practice flag "Y" with P1 listed and site flag "N" with S1 listed;
    /// selecting P1 and S1 finds P1 (applicable), then S1 under "N" turns it off, and the site
    /// section leaves it false.
    /// </summary>
    public static bool IsCarrierApplicable(DataRow[] wCarrierPractices, DataRow[] wCarrierSites, DataRow drCarrier, string aSelectedSite, string aSelectedPractice) {
      //if the selected Site or Practice has no existing carrier association - shows all carriers
      if (wCarrierPractices.Length == 0 && wCarrierSites.Length == 0) return true; //else condition for this case is already handled by first two if conditions
      if (aSelectedSite.Length == 0 && wCarrierPractices.Length == 0) return true;
      if (aSelectedPractice.Length == 0) return true;

      #region Practice Applicability
      bool blnApplicableCarrier = true;
      if (aSelectedPractice != "") {
        // A "Y" practice flag means only listed practices apply. A carrier with no practice rows
        // and an "N" flag is handled the same way.
        if (drCarrier["practice_selection_inclusion_flag"].ToString() == "Y" || (wCarrierPractices.Length == 0 && drCarrier["practice_selection_inclusion_flag"].ToString() == "N")) {
          if (wCarrierPractices.Length == 0) {
            blnApplicableCarrier = true;
            if (wCarrierSites.Length != 0 && aSelectedSite != "" && drCarrier["site_selection_inclusion_flag"].ToString() == "Y") {
              blnApplicableCarrier = false;
            }
          } else {
            blnApplicableCarrier = false;
            foreach (DataRow drPractice in wCarrierPractices) {
              if (drPractice["practice_code"].Equals(aSelectedPractice)) {
                blnApplicableCarrier = true;
                if (aSelectedSite != "") {
                  foreach (DataRow drSite in wCarrierSites) {
                    if (drSite["site_code"].Equals(aSelectedSite) && drCarrier["site_selection_inclusion_flag"].ToString() == "N") {
                      blnApplicableCarrier = false;
                      break;
                    }
                  }
                }
                break;
              }
            }
          }
        } else {
          // Any other flag with practice rows acts as an exclusion list: the selected practice
          // being listed makes the carrier not applicable.
          foreach (DataRow drPractice in wCarrierPractices) {
            if (drPractice["practice_code"].Equals(aSelectedPractice)) {
              blnApplicableCarrier = false;
              break;
            }
          }
        }

      }
      #endregion
      #region Site Applicability
      // A site flag of "N" excludes a listed selected site; a "Y" flag lets a listed selected site
      // restore a carrier the practice rules excluded.
      if (blnApplicableCarrier && drCarrier["site_selection_inclusion_flag"].ToString() == "N") {
        if (aSelectedSite != "") {
          foreach (DataRow drSite in wCarrierSites) {
            if (drSite["site_code"].Equals(aSelectedSite)) {
              blnApplicableCarrier = false;
              break;
            }
          }
        }
      } else if (!blnApplicableCarrier && drCarrier["site_selection_inclusion_flag"].ToString() == "Y" && aSelectedSite != "") {
        foreach (DataRow drSite in wCarrierSites) {
          if (drSite["site_code"].Equals(aSelectedSite)) {
            blnApplicableCarrier = true;
            break;
          }
        }
      }
      #endregion
      if (blnApplicableCarrier) {
        return true;
      }
      return false;
    }
    #endregion

    /// <summary>
    /// Shared instances given to every loaded "Y", "N" and "system" cell, so these common values
    /// are not stored once per row.
    /// </summary>
    private static string wCommonStringY = "Y";
    private static string wCommonStringN = "N";
    private static string wCommonStringSystem = "system";

    #region Serialize
    /// <summary>
    /// Returns null for a null DataSet. Only names, namespace, column types and row values are
    /// written; row states and extended properties are not. Row value types must be among those
    /// RowValueBinder allows, or ToDataSet will reject them.
    /// </summary>
    public static byte[] ToByteArray(DataSet aDataSet) {
      byte[] ret = null;

      if (aDataSet != null) {
        MemoryStream ms = new MemoryStream();
        BinaryWriter bw = new BinaryWriter(ms);

        bw.Write(aDataSet.DataSetName);
        bw.Write(aDataSet.Namespace);

        bw.Write(aDataSet.Tables.Count);
        foreach (DataTable dt in aDataSet.Tables) {
          bw.Write(dt.TableName);
          bw.Write(dt.Columns.Count);
          foreach (DataColumn dc in dt.Columns) {
            bw.Write(dc.ColumnName);
            bw.Write(dc.DataType.ToString());
          }
          bw.Write(dt.Rows.Count);
          BinaryFormatter bf = new BinaryFormatter();
          foreach (DataRow dr in dt.Rows) {
            bf.Serialize(ms, dr.ItemArray);
          }
        }

        if (GZipCompressData) {
          ret = ZipHelper.CompressStream(ms);
        } else {
          ret = ms.ToArray();
        }

        bw.Close(); bw.Dispose();
        ms.Dispose();
      }
      return ret;
    }

    /// <summary>
    /// Produces one line per enabled delivery option, separated by newlines. Example: fax flag "Y"
    /// with an empty number and print flag "Y" gives "Fax to\nPrint Reports".
    /// </summary>
    public static string GetDeliveryString(DataRow aDataRow, DataColumn aAltColumnValue, object aAltValue, DataTable EMRLookup) {
      string reportDeliveryFaxNumber = GetValue(aDataRow, aAltColumnValue, aAltValue, "report_delivery_fax_number").ToString();
      string reportDeliveryFaxFlag = GetValue(aDataRow, aAltColumnValue, aAltValue, "report_delivery_fax_flag").ToString();
      string reportDeliveryPrintFlag = GetValue(aDataRow, aAltColumnValue, aAltValue, "report_delivery_print_flag").ToString();
      string imageDeliveryMethod = GetValue(aDataRow, aAltColumnValue, aAltValue, "image_delivery_method").ToString();
      string reportDeliveryEmail = GetValue(aDataRow, aAltColumnValue, aAltValue, "report_delivery_email").ToString();
      string reportDeliveryEmailFlag = GetValue(aDataRow, aAltColumnValue, aAltValue, "report_delivery_email_flag").ToString();
      string reportDeliveryEMRFlag = GetValue(aDataRow, aAltColumnValue, aAltValue, "report_delivery_emr_flag").ToString();
      string reportDeliveryEMRCode = GetValue(aDataRow, aAltColumnValue, aAltValue, "report_delivery_emr_code").ToString();

      StringBuilder sb = new StringBuilder();
      if (reportDeliveryFaxFlag == "Y") AppendLine(sb, "Fax to " + reportDeliveryFaxNumber);
      if (reportDeliveryPrintFlag == "Y") AppendLine(sb, "Print Reports");
      if (reportDeliveryEmailFlag == "Y") AppendLine(sb, "Email to " + reportDeliveryEmail);
      if (reportDeliveryEMRFlag == "Y") {
        if (reportDeliveryEMRCode == null) reportDeliveryEMRCode = "";

        // Single quotes are doubled so the code can sit inside the filter literal; only the first
        // match with a non-null description is used.
        DataRow[] emrRow = EMRLookup.Select("emr_code = '" + reportDeliveryEMRCode.Replace("'", "''") + "'");

        if (emrRow != null && emrRow.Length != 0 && !emrRow[0].IsNull("description")) {
          AppendLine(sb, "EMR to " + emrRow[0]["description"].ToString());
        }
      }
      if (imageDeliveryMethod != "") AppendLine(sb, "Deliver Image using " + imageDeliveryMethod);

      return sb.ToString();
    }

    #endregion
    /// <summary>
    /// Maps each data name to the largest decompressed size logged for it, shared by all ToDataSet
    /// calls; writes are made under its lock.
    /// </summary>
    private static Hashtable wPrevLoggedDecompressObject = new Hashtable();

    /// <summary>
    /// Allow-list binder used while reading rows. The runtime holder type that carries DBNull is
    /// resolved from the DBNull assembly, and listed types match by full name. Any other type
    /// throws a SerializationException, which ToDataSet handles through its ReGet or rethrow path.
    /// </summary>
    private sealed class RowValueBinder : SerializationBinder {
      private static readonly Type[] wAllowedTypes = new Type[] {
        typeof(object[]), typeof(string), typeof(DBNull), typeof(bool), typeof(char), typeof(sbyte), typeof(byte),
        typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float),
        typeof(double), typeof(decimal), typeof(DateTime), typeof(DateTimeOffset), typeof(TimeSpan), typeof(Guid), typeof(byte[])
      };

      public override Type BindToType(string assemblyName, string typeName) {
        // DBNull values are written through the runtime's UnitySerializationHolder.
        if (typeName == "System.UnitySerializationHolder") return typeof(DBNull).Assembly.GetType(typeName);
        foreach (Type t in wAllowedTypes) {
          if (t.FullName == typeName) return t;
        }
        throw new SerializationException("Unexpected type in row data: " + typeName);
      }
    }
  }
}
