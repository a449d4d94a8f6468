using System.Data;
using WCFClient;

namespace UILib.Helpers
{
    /// <summary>
    /// Keeps cached lookup data sets current for one user.
    /// </summary>
    public static class rRisData
    {
        /// <summary>
        /// Fetches the lookup data set again from the server and merges the user's rows (those whose
        /// user_key is aUserKey) into the cached copy, so changes made since it was cached show.
        /// </summary>
        public static void MergeIn(DataSet aDataSet, int aUserKey)
        {
            DataSet wFresh = DataStore.GetLookupDataSet(aDataSet.DataSetName, true).Data;
            foreach (DataTable wTable in wFresh.Tables)
            {
                if (aDataSet.Tables.Contains(wTable.TableName) && wTable.Columns.Contains("user_key"))
                    aDataSet.Merge(wTable.Select("user_key = " + aUserKey));
            }
        }
    }
}
