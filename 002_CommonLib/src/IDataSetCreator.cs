/*
 * Contract to instantiate a DataSet by name, fire a created notification with it, and expose
 * DataName.
 */
using System.Data;

namespace CommonLib
{
    public interface IDataSetCreator
    {
        void FireDataSetCreated(DataSet ds);
        DataSet InstantiateDataSet(string aDataSetName);
        string DataName { get; }
    }
}
