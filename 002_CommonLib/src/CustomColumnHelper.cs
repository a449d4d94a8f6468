/*
 * Carries the parts of DataSets that a plain data transfer leaves behind: custom columns, meaning
 * columns whose names start with an underscore or an upper-case letter in tables that have a
 * primary key, with their non-null values keyed by primary key, plus each data set's extended
 * properties. Serialize gathers both through GetCustomColumnInfo and GetExtendedProperties and
 * writes them with a BinaryFormatter into two byte arrays. Deserialize can first merge
 * protobuf-serialized tables from aBin into the matching data sets. It then reads the arrays back
 * through a type-restricting binder and reapplies columns, values and properties to data sets
 * matched by DataSetName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace CommonLib {
    public class CustomColumnHelper
    {
        #region Serialization
        /// <summary>
        /// If aBlnIncludeCustomColumns is false, CustomColumns is set to null. ExtendedProperties
        /// is assigned only when at least one data set contributes a property; otherwise it keeps
        /// whatever value the caller passed in.
        /// </summary>
        public static void Serialize(DataSet[] aDataSets,
                     ref byte[] CustomColumns,
                     ref byte[] ExtendedProperties,
                     bool aBlnIncludeCustomColumns = true)
        {
            List<AdditionalColInfo> wAdditionalColInfos = new List<AdditionalColInfo>();
            Dictionary<string, PropertyCollection> wExtendedProperties = new Dictionary<string, PropertyCollection>();

            // Each entry must be non-null here, because GetCustomColumnInfo and
            // GetExtendedProperties both dereference it. Deserialize, by contrast, skips null
            // entries.
            foreach (DataSet wDataSet in aDataSets)
            {
                if (aBlnIncludeCustomColumns)
                {
                    List<AdditionalColInfo> wCustomColumnInfo = GetCustomColumnInfo(wDataSet);
                    if (wCustomColumnInfo.Count > 0)
                    {
                        wAdditionalColInfos.AddRange(wCustomColumnInfo);
                    }
                }


                PropertyCollection wDSExtendedProperties = GetExtendedProperties(wDataSet);
                if (wDSExtendedProperties != null && wDSExtendedProperties.Count > 0)
                {
                    // Properties are keyed by DataSetName, so when two data sets share a name only
                    // the later one's properties survive. Deserialize uses the same name to find
                    // the target data set.
                    wExtendedProperties[wDataSet.DataSetName] = wDSExtendedProperties;
                }
            }

            BinaryFormatter wColVaueformatter = new BinaryFormatter();
            MemoryStream wMemoryStream = MemoryStreamFactory.GetMemoryStream();
            MemoryStream wExtendedMemoryStream = MemoryStreamFactory.GetMemoryStream();
            try
            {
                if (aBlnIncludeCustomColumns)
                {
                    // The list is written even when it is empty, so with custom columns requested
                    // CustomColumns is a serialized empty list rather than null.
                    wColVaueformatter.Serialize(wMemoryStream, wAdditionalColInfos);
                    CustomColumns = wMemoryStream.ToArray();
                }
                else
                {
                    CustomColumns = null;
                }

                if (wExtendedProperties.Count > 0)
                {
                    wColVaueformatter.Serialize(wExtendedMemoryStream, wExtendedProperties);
                    ExtendedProperties = wExtendedMemoryStream.ToArray();
                }
            }
            finally
            {
                wMemoryStream.Close();
                wExtendedMemoryStream.Close();
            }
        }
        #endregion

        #region Deserialization
        /// <summary>
        /// Each ref argument that gets consumed is set to null, so calling again with the same
        /// variables does not apply its content twice. Custom column values are applied before
        /// extended properties, and both find their target by DataSetName among the non-null
        /// entries of aDataSets.
        /// </summary>
        public static void Deserialize(DataSet[] aDataSets,
                                   ref byte[] aCustomColumns,
                                   ref byte[] aExtendedProperties,
                                   ref byte[] aBin)
        {
            // When a protobuf payload is present it takes over. Its tables are merged in, its
            // extended properties replace aExtendedProperties, and aCustomColumns is dropped, so
            // only the container's properties are applied below.
            if (aBin != null && aBin.Length > 0)
            {

                using (MemoryStream wMemoryStream = new MemoryStream(aBin))
                {
                    ProtoBuf.Data.ProbuferDataSetContainer wDataSetContainer = ProtoBuf.Data.DataSerializer.DeserializeDataSets(wMemoryStream);
                    foreach (DataSet wInputDS in wDataSetContainer.mDataSets)
                    {
                        foreach (DataSet wContainedDS in aDataSets)
                        {
                            if (wInputDS.DataSetName.Equals(wContainedDS.DataSetName))
                            {
                                // Constraints are switched off before the merge so that incoming
                                // rows breaking a key or relation do not throw; they stay off
                                // afterwards.
                                wContainedDS.EnforceConstraints = false;
                                foreach (DataTable wDataTable in wInputDS.Tables)
                                {
                                    wContainedDS.Merge(wDataTable);
                                }
                                // Only the first data set with a matching name receives the
                                // tables. Input data sets with no match are ignored.
                                break;
                            }
                        }
                    }
                    aExtendedProperties = wDataSetContainer.ExtendedProperties;

                    // When grid is refreshed with a new resultset (ListFull), we never get a custom column value because (unlike the first time the DS is loaded) 
                    // we're not having a combined Serialize/Deserialize operation on the same side.
                    // So for AvaDoctor, at least, we are (at least in part because of design time or other limitations) best off always passing a tagged IL object rather than this byte[] array.
                    aCustomColumns = null;
                    aBin = null; // don't serialize it again
                }
            }

            Stopwatch wSerializeTimer = Stopwatch.StartNew();
            try
            {
                BinaryFormatter wColVaueformatter = new BinaryFormatter();
                wColVaueformatter.Binder = new DeserializationTypeBinder();
                // A repeated DataSetName overwrites the earlier entry in this lookup, so only the
                // last data set with that name is updated.
                Dictionary<string, DataSet> wContainedDataSets = new Dictionary<string, DataSet>();
                foreach (DataSet wContainedDS in aDataSets)
                {
                    if (wContainedDS != null)
                    {
                        wContainedDataSets[wContainedDS.DataSetName] = wContainedDS;
                    }
                }
                if (aCustomColumns != null && aCustomColumns.Length > 0)
                {
                    MemoryStream wMemoryStream = new MemoryStream(aCustomColumns);
                    try
                    {
                        // This read goes through the binder set above, which throws
                        // SerializationException for any type it does not allow.
                        List<AdditionalColInfo> wAdditionalColInfos = (List<AdditionalColInfo>)wColVaueformatter.Deserialize(wMemoryStream);

                        // wCurrentTable tracks the table that is inside a BeginInit/EndInit
                        // bracket. GetCustomColumnInfo emits entries table by table, so
                        // consecutive entries usually share one bracket, and a change of table
                        // closes the previous bracket before opening the next.
                        DataTable wCurrentTable = null;
                        foreach (AdditionalColInfo wAdditionalColInfo in wAdditionalColInfos)
                        {
                            if (wContainedDataSets.ContainsKey(wAdditionalColInfo.DataSetName))
                            {
                                // An unknown table name yields null from the Tables indexer and
                                // the entry is skipped. A DataSetName not present in aDataSets is
                                // skipped as well.
                                DataTable wTable = wContainedDataSets[wAdditionalColInfo.DataSetName].Tables[wAdditionalColInfo.TableName];
                                if (wTable != null)
                                {
                                    if (wCurrentTable != wTable)
                                    {
                                        if (wCurrentTable != null)
                                        {
                                            wCurrentTable.EndInit();
                                        }
                                        wTable.BeginInit();
                                        wCurrentTable = wTable;
                                    }
                                    if (!wTable.Columns.Contains(wAdditionalColInfo.ColumnName))
                                    {
                                        // A column that does not exist on this side is created
                                        // with the recorded type, so values of a column that
                                        // existed only where Serialize ran still arrive.
                                        wTable.Columns.Add(new DataColumn(wAdditionalColInfo.ColumnName, wAdditionalColInfo.DataType));
                                    }

                                    // in addition to the expression not being null, the expression also shouldn't be simply equal to an empty string. CachedData came across
                                    // this as the expression had been set to an empty string rather than being null as expected.
                                    if (wTable.Columns[wAdditionalColInfo.ColumnName].Expression == null || wTable.Columns[wAdditionalColInfo.ColumnName].Expression == "")
                                    {
                                        // Values are written only into columns that have no
                                        // expression. ReadOnly is cleared first so that the
                                        // assignment below does not throw.
                                        wTable.Columns[wAdditionalColInfo.ColumnName].ReadOnly = false;
                                        foreach (AdditionalColValues wAdditionalColValues in wAdditionalColInfo.Values)
                                        {
                                            // Find locates the row through the table's primary
                                            // key, with PKValues in the same order as the key
                                            // columns recorded by GetCustomColumnInfo. Rows that
                                            // are not found are skipped. For example, with key
                                            // (id, seq), PKValues [7, 2] finds the row with id 7
                                            // and seq 2.
                                            DataRow wRow = wTable.Rows.Find(wAdditionalColValues.PKValues.ToArray());
                                            if (wRow != null)
                                            {
                                                DataRowState wState = wRow.RowState;
                                                wRow[wAdditionalColInfo.ColumnName] = wAdditionalColValues.Value;
                                                // If the row was Unchanged and only this assignment
                                                // made it Modified, AcceptChanges returns it to
                                                // Unchanged so the restored value does not count as
                                                // a pending edit. Rows that were already Added or
                                                // Modified keep their state.
                                                if (wState == DataRowState.Unchanged && wRow.RowState == DataRowState.Modified)
                                                {
                                                    wRow.AcceptChanges();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Closes the bracket of the last table processed.
                        if (wCurrentTable != null)
                        {
                            wCurrentTable.EndInit();
                        }
                    }
                    finally
                    {
                        wMemoryStream.Close();
                        // This runs in finally, so the caller's argument is null afterwards even
                        // if the read threw.
                        aCustomColumns = null;
                    }
                }

                if (aExtendedProperties != null && aExtendedProperties.Length > 0)
                {
                    MemoryStream wMemoryStream = new MemoryStream(aExtendedProperties);
                    try
                    {

                        Dictionary<string, PropertyCollection> wExtnededProperties = (Dictionary<string, PropertyCollection>)wColVaueformatter.Deserialize(wMemoryStream);
                        foreach (string wDataSetName in wExtnededProperties.Keys)
                        {
                            DataSet wDataSet;
                            if (wContainedDataSets.TryGetValue(wDataSetName, out wDataSet))
                            {
                                foreach (object wKey in wExtnededProperties[wDataSetName].Keys)
                                {
                                    // Each stored key is copied into the data set's existing
                                    // ExtendedProperties. Equal keys are overwritten and other
                                    // existing keys are left untouched.
                                    wDataSet.ExtendedProperties[wKey] = wExtnededProperties[wDataSetName][wKey];
                                }
                            }
                        }
                    }
                    finally
                    {
                        wMemoryStream.Close();
                        aExtendedProperties = null;
                    }
                }
            }
            finally
            {
                // Only runs longer than 5 ms are logged. Because this sits in finally, it also
                // logs when an exception is leaving the method.
                if (wSerializeTimer.ElapsedMilliseconds > 5)
                {

                    Logger.WriteVerbose("$$$%% Deserialize took " + wSerializeTimer.ElapsedMilliseconds + " ms");
                }
            }
        }
        #endregion

        #region GetExtendedProperties
        /// <summary>
        /// Returns null when the data set has no extended properties, but can return an empty
        /// collection when every key is filtered out, which is why Serialize checks both. Values
        /// are converted to strings, so the stored values are types the reading binder accepts.
        /// </summary>
        private static PropertyCollection GetExtendedProperties(DataSet aDataSet)
        {
            PropertyCollection wRet = null;
            if (aDataSet.ExtendedProperties != null && aDataSet.ExtendedProperties.Count > 0)
            {
                wRet = new PropertyCollection();

                foreach (object wKey in aDataSet.ExtendedProperties.Keys)
                {

                    // Leaves out keys named grid, wScAllStudiesDS, wScAllStudies or ViewEdit, keys
                    // containing .FK_, and keys equal to the name of one of the data set's tables.
                    if (wKey.ToString() != "grid" && //"grid" strings used in multiple user controls
                        wKey.ToString() != "wScAllStudiesDS" && // Don't want to pass this along
                        wKey.ToString() != "wScAllStudies" && // Don't want to pass this along
                        !wKey.ToString().Contains(".FK_") && // IL2 cannot serialize this.
                        wKey.ToString() != "ViewEdit" && // IL2 cannot serialize this.
                        !aDataSet.Tables.Contains(wKey.ToString()))
                    {
                        // A Hashtable value that itself contains a grid key is dropped entirely.
                        if (!(aDataSet.ExtendedProperties[wKey] is Hashtable) ||
                            !((Hashtable)aDataSet.ExtendedProperties[wKey]).Contains("grid"))
                        {
                            if (aDataSet.ExtendedProperties[wKey] is Hashtable)
                            {
                                // A Hashtable value is copied with each entry's value converted to
                                // a string; its keys are kept as they are.
                                Hashtable wHash = new Hashtable();
                                Hashtable wInput = (Hashtable)aDataSet.ExtendedProperties[wKey];
                                foreach (object wHashKey in wInput.Keys)
                                {
                                    wHash[wHashKey] = Convert.ToString(wInput[wHashKey]);
                                }
                                wRet[wKey] = wHash;
                            }
                            else
                            {
                                wRet[wKey] = Convert.ToString(aDataSet.ExtendedProperties[wKey]); // some extended properties are non-serializable!
                            }
                        }
                    }

                }
            }
            return wRet;
        }
        #endregion

        #region GetCustomColumnInfo
        /// <summary>
        /// Only tables with a primary key take part, since values are later found by key. Each
        /// qualifying column yields an AdditionalColInfo even when no row has a value. Example: a
        /// table with key id and column _Flag, rows (1, true) and (2, null), plus a deleted row,
        /// gives one entry whose Values holds only {PKValues [1], Value true}.
        /// </summary>
        public static List<AdditionalColInfo> GetCustomColumnInfo(DataSet aDataSet)
        {
            List<AdditionalColInfo> wRet = new List<AdditionalColInfo>();
            foreach (DataTable wTable in aDataSet.Tables)
            {
                if (wTable.PrimaryKey.Length > 0)
                {

                    foreach (DataColumn wColumn in wTable.Columns)
                    {
                        string wColumnName = wColumn.ColumnName;
                        if (wColumnName.StartsWith("_") || char.IsUpper(wColumnName[0]))
                        {
                            AdditionalColInfo wAdditionalColInfo = new AdditionalColInfo
                            {
                                ColumnName = wColumnName,
                                DataType = wColumn.DataType,
                                TableName = wTable.TableName,
                                Values = new ArrayList(),
                                DataSetName = wTable.DataSet.DataSetName
                            };

                            foreach (DataRow wRow in wTable.Rows)
                            {
                                // The Deleted check comes first because reading a deleted row's
                                // current value throws.
                                if (wRow.RowState != DataRowState.Deleted && !wRow.IsNull(wColumn))
                                {
                                    ArrayList wPKValues = new ArrayList();
                                    for (int wPrimaryKeyOrderNumber = 0; wPrimaryKeyOrderNumber < wTable.PrimaryKey.Length; wPrimaryKeyOrderNumber++)
                                    {
                                        // Key values are taken in PrimaryKey order, which is the
                                        // order Rows.Find expects in Deserialize.
                                        wPKValues.Add(wRow[wTable.PrimaryKey[wPrimaryKeyOrderNumber]]);
                                    }

                                    wAdditionalColInfo.Values.Add(new AdditionalColValues
                                    {
                                        PKValues = wPKValues,
                                        Value = wRow[wColumn]
                                    });
                                }
                            }
                            wRet.Add(wAdditionalColInfo);
                        }
                    }
                }
            }
            return wRet;
        }

        #endregion

        /// <summary>
        /// Used by Deserialize to limit which types the BinaryFormatter may create from the byte
        /// arrays.
        /// </summary>
        private sealed class DeserializationTypeBinder : SerializationBinder
        {
            private static readonly HashSet<Type> sAllowedTypes = new HashSet<Type>
            {
                typeof(object), typeof(string), typeof(decimal), typeof(DateTime), typeof(DateTimeOffset),
                typeof(TimeSpan), typeof(Guid), typeof(DBNull),
                typeof(ArrayList), typeof(Hashtable), typeof(PropertyCollection),
                typeof(AdditionalColInfo), typeof(AdditionalColValues), typeof(List<AdditionalColInfo>),
                typeof(Dictionary<string, PropertyCollection>), typeof(KeyValuePair<string, PropertyCollection>)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // throwOnError is false, so a name that cannot be resolved gives null and is
                // reported through the exception below.
                Type wType = Type.GetType(typeName + ", " + assemblyName, false);
                // System.UnitySerializationHolder is allowed by name because BinaryFormatter
                // records values such as Type, as in AdditionalColInfo.DataType, and DBNull
                // through it.
                if (wType == null || !(typeName == "System.UnitySerializationHolder" || IsAllowed(wType)))
                {
                    throw new SerializationException("Unexpected type in serialized data: " + typeName);
                }
                return wType;
            }

            private static bool IsAllowed(Type aType)
            {
                if (aType.IsArray)
                {
                    // Only one-dimensional arrays whose element type is itself allowed pass. For
                    // example, int[] and string[] are accepted but int[,] is not.
                    return aType.GetArrayRank() == 1 && IsAllowed(aType.GetElementType());
                }
                // Besides primitives and the fixed set, string comparers from the core library are
                // admitted, because a serialized Dictionary<string, PropertyCollection> carries
                // its comparer.
                return aType.IsPrimitive || sAllowedTypes.Contains(aType) ||
                    (aType.Assembly == typeof(object).Assembly && typeof(IEqualityComparer<string>).IsAssignableFrom(aType));
            }
        }
        // Additional Columns
    }

    /// <summary>
    /// Describes one custom column of one table: where it lives, the type used to re-create it, and
    /// in Values one AdditionalColValues for each row that had a non-null value.
    /// </summary>
    [Serializable]
    public class AdditionalColInfo
    {
        public string DataSetName { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public Type DataType { get; set; }
        public ArrayList Values { get; set; }
    }

    /// <summary>
    /// One row's value for a custom column; PKValues follows the order of the table's primary-key
    /// columns.
    /// </summary>
    [Serializable]
    public class AdditionalColValues
    {
        public ArrayList PKValues { get; set; }
        public object Value { get; set; }
    }
}
