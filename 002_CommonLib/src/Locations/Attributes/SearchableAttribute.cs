using System;

namespace CommonLib.Locations.Attributes
{
  /// <summary>
  /// Custom attribute for specifying if a given property should be seachable.  Used in Locations repository
  /// when constructing SELECT statements.
  /// </summary>
  [AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false)]
  public class SearchableAttribute : Attribute
  {

    /// <summary>
    /// Carries no data; only its presence on a property is meaningful.
    /// </summary>
    public SearchableAttribute()
    { }

  }
}
