using CommonLib.Locations.Attributes;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;

namespace CommonLib.Locations.Helpers
{
  /// <summary>
  /// Maps between DataRows and models by DataColumnName attributes. Properties without the
  /// attribute are ignored in both directions.
  /// </summary>
  public class DataRowCopier
  {
    /// <summary>
    /// Copies a given data row into a new instance of type 'T'.  Generic type 'T' 
    /// must have attributes that match the names of the columns in the dataRow for
    /// this function to work.
    /// 
    /// It adds a list of available columns to the generic type 'T', if it has a field
    /// called "AvailableColumns" (type string[]).
    /// </summary>
    /// <typeparam name="T">The generic model type sent.</typeparam>
    /// <param name="dataRow">The data row to cycle through to grab data.</param>
    /// <returns>A new T type data row with all matching columns from dataRow.</returns>
    public static T GetModelFromDataRow<T>(System.Data.DataRow dataRow) where T : new()
    {
      T model = new T();
      if (dataRow == null)
        throw new ArgumentNullException("dataRow cannot be null!");

      // Public properties include inherited ones, so BaseLookupModel columns map for every derived
      // model.
      System.Reflection.PropertyInfo[] properties = model.GetType().GetProperties();


      // doing this the hard way because reflection is hard...
      foreach (System.Reflection.PropertyInfo prop in properties)
      {
        var attribute = Attribute.GetCustomAttribute(prop, typeof(DataColumnNameAttribute)) as DataColumnNameAttribute;

        if (attribute != null)
        {
          string attributeVal = attribute.DataColumnName;

          // check to see if the datarow has this column, if it does 
          // set this value in the model
          if (dataRow.Table.Columns.Contains(attributeVal))
          {
            // the value
            object val = dataRow[attributeVal];

            // DBNull becomes null. For a non-nullable value type such as int, reflection stores
            // the default, 0.
            if (val == DBNull.Value)
              prop.SetValue(model, null);
            else
            {
              // get the property type

              var propType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
              // An int? property converts as int. A DateTimeOffset property needs the column to
              // hold DateTimeOffset already, since Convert.ChangeType cannot produce one from
              // other types.
              var convertedValue = Convert.ChangeType(val, propType);
              prop.SetValue(model, convertedValue);
            }
          }
        }
      }

      // Receives every column name of the source table, whether mapped or not.
      var availableColumnField = properties.Where(p => p.Name == "AvailableColumns").FirstOrDefault();

      if (availableColumnField != null && availableColumnField.PropertyType.Equals(typeof(string[])))
      {
        string[] availableColumns = dataRow.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray<string>();
        availableColumnField.SetValue(model, availableColumns);
      }

      return model;
    }


    public static void CopyModelIntoDataTable(object model, System.Data.DataTable dataTable)
    {
      var props = model.GetType().GetProperties();

      var keyProps = props.Where(p => Attribute.GetCustomAttribute(p, typeof(DataColumnNameAttribute)) != null && (Attribute.GetCustomAttribute(p, typeof(DataColumnNameAttribute)) as DataColumnNameAttribute).Key).Select(p => new Tuple<System.Reflection.PropertyInfo, DataColumnNameAttribute>(p, Attribute.GetCustomAttribute(p, typeof(DataColumnNameAttribute)) as DataColumnNameAttribute));

      // Zero or several key properties throw before any row is touched.
      if (keyProps.Count() != 1)
        throw new System.InvalidOperationException("Models must have one and exactly one key property to use this this function.");

      var keyColumnNameProp = keyProps.First().Item1;
      var keyColumnNameAttr = keyProps.First().Item2;

      object keyPropValue = keyColumnNameProp.GetValue(model);
      // Rows.Find needs a primary key on the table and throws otherwise. A null result means no
      // row has this key, and only then is the key column written.
      DataRow row = dataTable.Rows.Find(keyPropValue);

      bool needsCreating = false;
      if (row == null)
      {
        row = dataTable.NewRow();
        row[keyColumnNameAttr.DataColumnName] = keyPropValue;
        needsCreating = true;
      }

      foreach (var prop in props)
      {
        // continue if the key column
        if (prop.Name == keyColumnNameProp.Name)
          continue;

        var attr = Attribute.GetCustomAttribute(prop, typeof(DataColumnNameAttribute)) as DataColumnNameAttribute;

        if (attr == null)
          continue;

        // Non-editable columns, such as last_updated, are never written back.
        if (!attr.Editable)
          continue;

        // A column that fails to copy is skipped, and the remaining columns are still copied.
        try
        {

          object val = prop.GetValue(model);

          if (val == null)
            row[attr.DataColumnName] = DBNull.Value;
          else
            row[attr.DataColumnName] = val;
        }
        catch (Exception)
        {
          // if the columns dont line up this might be called...ignore and continue
        }

      }

      if (needsCreating)
      {
        // The row is added only after all values are set. An existing row was edited in place.
        dataTable.Rows.Add(row);
      }
    }
  }
}
