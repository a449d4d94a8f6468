using System;
using System.ComponentModel.DataAnnotations;
using CommonLib.Locations.Attributes;

namespace CommonLib.Locations.Models
{
  /// <summary>
  /// Only ActiveFlag and Description are editable, so last_updated_by_user_id and last_updated are
  /// read from rows but never written back by CopyModelIntoDataTable. AvailableColumns has no
  /// DataColumnName and is filled only by GetModelFromDataRow.
  /// </summary>
  public class BaseLookupModel
  {
        

    /// <summary>
    /// Gets or sets the username of the person who last updated the lookup record.
    /// </summary>
    [DataColumnName("last_updated_by_user_id")]
    [Display(Name="Last updated by")]
    public string LastUpdateBy { get; set; }

    /// <summary>
    /// Gets or sets the datetimeoffset of the date when the lookup record was last updated.
    /// </summary>
    [Display(Name="Last updated")]
    [DataColumnName("last_updated")]
    public DateTimeOffset LastUpdated { get; set; }

    /// <summary>
    /// Gets or sets whether or not the lookup record is active ('Y') or inactive ('N').
    /// </summary>
    [Display(Name="Active")]
    [DataColumnName("active_flag", editable: true)]
    [Required]
    [StringLength(1, ErrorMessage="Active flag cannot exceed one character")]
    [RegularExpression("^[YN]$", ErrorMessage = "Active flag must be Y or N.")]
    public string ActiveFlag { get; set; }

    /// <summary>
    /// Gets or sets the description of the lookup record.
    /// </summary>
    [Searchable]
    [Display(Name="Description")]
    [DataColumnName("description", editable: true)]
    [Required]
    [StringLength(500)]
    public string Description { get; set; }

    /// <summary>
    /// Enumerates the available columns for a given table
    /// </summary>
    public string[] AvailableColumns { get; set; }

  }
}
