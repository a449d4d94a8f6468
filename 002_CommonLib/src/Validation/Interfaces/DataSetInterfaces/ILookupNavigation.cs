/*
 * Contract for supplying extra DataColumns and reading a row value by a table-dot-column name.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces.DataSetInterfaces
{
    public interface ILookupNavigation
    {
        DataColumn[] GetExtraDataColumns();
        object GetValueFromDataTableDotColumn(DataRow aRow, string aDataTableDotColumnName);
    }
}
