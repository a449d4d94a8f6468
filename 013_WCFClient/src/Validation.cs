using System.Collections;
using System.Collections.Generic;

namespace WCFClient.Validation
{
    /// <summary>
    /// A row that tells whether a column applies to it (is shown).
    /// </summary>
    public interface IVisible
    {
        bool IsVisible(string aColumnName);
    }

    /// <summary>
    /// A row that tells whether a column must be filled in.
    /// </summary>
    public interface IRequired
    {
        bool IsRequired(string aColumnName);
    }

    /// <summary>
    /// A row that gives a column's default value for a new row.
    /// </summary>
    public interface IDefault
    {
        object GetDefault(string aColumnName, object aContext);
    }

    /// <summary>
    /// A row that tells which values a column should offer.
    /// </summary>
    public interface IDesiredValues
    {
        List<string> GetDesiredValues(string aColumnName);
    }

    /// <summary>
    /// The columns found required, per "DataSet.table".
    /// </summary>
    public static class RequiredData
    {
        public static Hashtable mRequiredColumnsByTable = Hashtable.Synchronized(new Hashtable());
    }
}
