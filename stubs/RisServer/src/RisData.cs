// Stand-in for the application server's database: each DataSet's tables are read from
// Schemas/<Name>.xsd (the client's schema) and Data/<Name>.xml beside the program, and kept in
// memory; what the client submits is stored in them.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace RisServer
{
    public class RisData
    {
        private readonly string mFolder;
        private readonly Dictionary<string, DataSet> mDataSets = new Dictionary<string, DataSet>();
        private readonly Dictionary<string, DateTimeOffset> mLastUpdated = new Dictionary<string, DateTimeOffset>();

        public RisData(string aFolder)
        {
            mFolder = aFolder;
        }

        public object SyncRoot { get { return mDataSets; } }

        /// <summary>
        /// The DataSet of that name, loaded on first use. Callers lock SyncRoot.
        /// </summary>
        public DataSet Get(string aDataSetName)
        {
            DataSet wDataSet;
            if (mDataSets.TryGetValue(aDataSetName, out wDataSet))
            {
                return wDataSet;
            }
            string wSchema = Path.Combine(mFolder, "Schemas", aDataSetName + ".xsd");
            if (!File.Exists(wSchema) || aDataSetName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("Unknown DataSet: " + aDataSetName);
            }
            wDataSet = new DataSet();
            wDataSet.ReadXmlSchema(wSchema);
            string wData = Path.Combine(mFolder, "Data", aDataSetName + ".xml");
            DateTimeOffset wLastUpdated = File.GetLastWriteTime(wSchema);
            if (File.Exists(wData))
            {
                wDataSet.ReadXml(wData, XmlReadMode.IgnoreSchema);
                wLastUpdated = File.GetLastWriteTime(wData);
            }
            wDataSet.AcceptChanges();
            mDataSets[aDataSetName] = wDataSet;
            mLastUpdated[aDataSetName] = wLastUpdated;
            return wDataSet;
        }

        public DateTimeOffset GetLastUpdated(string aDataSetName)
        {
            Get(aDataSetName);
            return mLastUpdated[aDataSetName];
        }

        /// <summary>
        /// Marks the DataSet changed after rows were stored in it.
        /// </summary>
        public void Touch(string aDataSetName)
        {
            Get(aDataSetName).AcceptChanges();
            mLastUpdated[aDataSetName] = DateTimeOffset.Now;
        }

        /// <summary>
        /// Copies the rows of one table that pass the filter into the same table of the result
        /// (a clone of the named DataSet) and returns them.
        /// </summary>
        public DataRow[] CopyRows(DataSet aResult, string aDataSetName, string aTableName, Func<DataRow, bool> aFilter)
        {
            List<DataRow> wCopied = new List<DataRow>();
            foreach (DataRow wRow in Get(aDataSetName).Tables[aTableName].Rows)
            {
                if (wRow.RowState != DataRowState.Deleted && aFilter(wRow))
                {
                    aResult.Tables[aTableName].ImportRow(wRow);
                    wCopied.Add(wRow);
                }
            }
            return wCopied.ToArray();
        }

        /// <summary>
        /// An empty DataSet with the named one's schema, its constraints off so that child rows
        /// may come without their parents.
        /// </summary>
        public DataSet Empty(string aDataSetName)
        {
            DataSet wResult = Get(aDataSetName).Clone();
            wResult.EnforceConstraints = false;
            return wResult;
        }

        /// <summary>
        /// The next key for a table: one more than the largest present, at least 1.
        /// </summary>
        public long NextKey(string aDataSetName, string aTableName, string aKeyColumn)
        {
            long wMax = 0;
            foreach (DataRow wRow in Get(aDataSetName).Tables[aTableName].Rows)
            {
                if (wRow.RowState != DataRowState.Deleted && !wRow.IsNull(aKeyColumn))
                {
                    wMax = Math.Max(wMax, Convert.ToInt64(wRow[aKeyColumn]));
                }
            }
            return wMax + 1;
        }

        /// <summary>
        /// The names of every DataSet whose schema ships beside the program.
        /// </summary>
        public IEnumerable<string> AllNames()
        {
            foreach (string wFile in Directory.GetFiles(Path.Combine(mFolder, "Schemas"), "*.xsd"))
            {
                yield return Path.GetFileNameWithoutExtension(wFile);
            }
        }

        /// <summary>
        /// A DataSet with the named one's schema holding only the given rows of one table.
        /// </summary>
        public DataSet Select(string aDataSetName, string aTableName, Func<DataRow, bool> aFilter)
        {
            DataSet wSource = Get(aDataSetName);
            DataSet wResult = wSource.Clone();
            wResult.EnforceConstraints = false;
            foreach (DataRow wRow in wSource.Tables[aTableName].Rows)
            {
                if (aFilter(wRow))
                {
                    wResult.Tables[aTableName].ImportRow(wRow);
                }
            }
            return wResult;
        }
    }
}
