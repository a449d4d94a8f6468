using System.Data;

namespace CommonLib
{
    public static class ReportingDataSetHelper
    {
        /// <summary>
        /// Index of the last row of the table that is not deleted (rows are added in order, so the
        /// latest interpretation comes last), or -1 when there is none.
        /// </summary>
        public static int GetLatestInterpretation(DataSet aDataSet, string aTableName)
        {
            DataTable wTable = aDataSet.Tables[aTableName];
            for (int i = wTable.Rows.Count - 1; i >= 0; i--)
            {
                if (wTable.Rows[i].RowState != DataRowState.Deleted)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
