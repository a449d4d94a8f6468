using System;

namespace CommonLib.Locations.Attributes
{
  /// <summary>
  /// The data column name attribute is used to mark a property with a related database 
  /// column name.
  /// </summary>
	[AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false)]
	public class DataColumnNameAttribute : Attribute
	{
    /// <summary>
    /// Column name in the data table.
    /// </summary>
    string dataColumnName;

    /// <summary>
    /// Whether or not the column may be written back to the data table.
    /// </summary>
    bool editable;

    public string DataColumnName
    {
      get
      {
        return dataColumnName;
      }
    }


    /// <summary>
    /// Defaults to false, so CopyModelIntoDataTable skips the column unless editable: true is
    /// passed.
    /// </summary>
    public bool Editable
    {
      get { return editable; }
    }

    /// <summary>
    /// Marks the key property. CopyModelIntoDataTable requires exactly one per model and finds the
    /// row by its value.
    /// </summary>
    private bool key;

    public bool Key { get { return key; } }

    /// <summary>
    /// Sets the DataColumnName property to the passed in string.
    /// </summary>
    /// <param name="dataColumnName">Name of the column in the data table.</param>
    /// <param name="editable">Specifies whether or not this is a read-only property.</param>
    /// <param name="key">Specifies whether or not this is the PK property.</param>
    public DataColumnNameAttribute(string dataColumnName, bool editable = false, bool key = false)
    {
      this.dataColumnName = dataColumnName;
      this.editable = editable;
      this.key = key;
    }

	}
}
