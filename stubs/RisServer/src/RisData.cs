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
