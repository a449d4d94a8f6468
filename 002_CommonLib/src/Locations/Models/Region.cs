using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using CommonLib.Locations.Attributes;

namespace CommonLib.Locations.Models
{
  /// <summary>
  /// region_code is the key here and an editable column on Practice. Parse has no validation
  /// attributes, so any string, null included, passes validation.
  /// </summary>
  public class Region : BaseLookupModel
  {

    /// <summary>
    /// Gets or sets the unique code for the region.
    /// </summary>
    [Searchable]
    [Display(Name="Region code")]
    [DataColumnName("region_code", key: true)]
    [Required]
    [StringLength(20)]
    public string RegionCode { get; set; }

    /// <summary>
    /// Gets or sets whether or not the region should be parsed by default ('Y') or not ('N').
    /// </summary>
    [DataColumnName("parse", editable: true)]
    public string Parse { get; set; }

    #region navigation properties

    public IEnumerable<Practice> Practices { get; set; }

    #endregion

  }
}
