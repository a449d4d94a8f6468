using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using CommonLib.Locations.Attributes;

namespace CommonLib.Locations.Models
{
  /// <summary>
  /// PracticeCode is the key, so CopyModelIntoDataTable writes practice_code only when it adds a
  /// new row. region_code is the key column of Region but an ordinary editable column here, so it
  /// is written back. time_zone_id, logo_file_name, cds_object_id and cds_check_sum lack editable:
  /// true. They are filled by GetModelFromDataRow but never written back, and cds_check_sum reads
  /// as 0 when the column is DBNull. MUFlag has a Y/N pattern but no Required. RegularExpression
  /// accepts null or empty, so MUFlag may be left unset, while ActiveFlag must be Y or N. The
  /// StringLength, Required and RegularExpression attributes are checked only by a DataAnnotations
  /// validator; DataRowCopier does not enforce them and copies any value as it stands. Sites and
  /// Region carry no DataColumnName, so the copier neither fills nor writes them. They remain null
  /// unless assigned separately. Searchable marks almost every text column here except the key-like
  /// codes for time zone, logo and CDS.
  /// </summary>
  public class Practice : BaseLookupModel
  {

    /// <summary>
    /// Gets or sets the unique code of the practice.
    /// </summary>
    [Display(Name = "Practice Code")]
    [DataColumnName("practice_code", key: true)]
    [Required]
    [Searchable]
    [StringLength(20)]
    public string PracticeCode { get; set; }

    /// <summary>
    /// Gets or sets the unique code for the region that the practice belongs to.
    /// </summary>
    [Display(Name = "Region Code")]
    [DataColumnName("region_code", editable: true)]
    [Required]
    [Searchable]
    [StringLength(20)]
    public string RegionCode { get; set; }

    /// <summary>
    /// Gets or sets the first line of the street address for the practice.
    /// </summary>
    [Display(Name="Address 1")]
    [StringLength(100)]
    [Searchable]
    [DataColumnName("address_line1", editable: true)]
    public string Address1 { get; set; }

    /// <summary>
    /// Gets or sets the second line of the street address for the practice.
    /// </summary>
    [StringLength(100)]
    [Display(Name="Address 2")]
    [Searchable]
    [DataColumnName("address_line2", editable: true)]
    public string Address2 { get; set; }

    /// <summary>
    /// Gets or sets the city for the practice.
    /// </summary>
    [StringLength(100)]
    [Display(Name="City")]
    [Searchable]
    [DataColumnName("city", editable: true)]
    public string City { get; set; }

    /// <summary>
    /// Gets or sets the state of the practice.
    /// </summary>
    [StringLength(100)]
    [Display(Name="State")]
    [Searchable]
    [DataColumnName("state", editable: true)]
    public string State { get; set; }

    /// <summary>
    /// Gets or sets the country of the practice.
    /// </summary>
    [StringLength(100)]
    [Display(Name="Country")]
    [Searchable]
    [DataColumnName("country", editable: true)]
    public string Country { get; set; }

    /// <summary>
    /// Gets or sets the zip code of the practice.
    /// </summary>
    [StringLength(10)]
    [Display(Name="Zip")]
    [Searchable]
    [DataColumnName("zipcode", editable: true)]
    public string Zip { get; set; }

    /// <summary>
    /// Gets or sets the main telephone number for the practice.
    /// </summary>
    [StringLength(20)]
    [Display(Name="Main Phone")]
    [Searchable]
    [DataColumnName("main_phone_number", editable: true)]
    public string Phone { get; set; }

    /// <summary>
    /// Gets or sets the main fax number for the practice.
    /// </summary>
    [StringLength(20)]
    [Display(Name="Main Fax")]
    [Searchable]
    [DataColumnName("main_fax_number", editable: true)]
    public string Fax { get; set; }

    /// <summary>
    /// Gets or sets user-entered notes about the practice.
    /// </summary>
    [StringLength(1000)]
    [Display(Name="Practice Notes")]
    [Searchable]
    [DataColumnName("practice_notes", editable: true)]
    public string PracticeNotes { get; set; }

    /// <summary>
    /// Gets or sets the contact name of the person who may be contacted at the practice.
    /// </summary>
    [StringLength(200)]
    [Display(Name="Contact Name")]
    [Searchable]
    [DataColumnName("contact_name", editable: true)]
    public string ContactName { get; set; }

    /// <summary>
    /// Gets or sets the contact telephone number for the contact person for the practice.
    /// </summary>
    [StringLength(20)]
    [Display(Name="Contact Phone")]
    [Searchable]
    [DataColumnName("contact_phone_number", editable: true)]
    public string ContactPhone { get; set; }

    /// <summary>
    /// Gets or sets the contact mobile number for the contact person for the practice.
    /// </summary>
    [StringLength(20)]
    [Display(Name="Contact Mobile")]
    [Searchable]
    [DataColumnName("contact_mobile_number", editable: true)]
    public string ContactMobile { get; set; }

    /// <summary>
    /// Gets or sets the contact fax number for the contact person for the practice.
    /// </summary>
    [StringLength(20)]
    [Display(Name="Contact Fax")]
    [Searchable]
    [DataColumnName("contact_fax_number", editable: true)]
    public string ContactFax { get; set; }

    /// <summary>
    /// Gets or sets the contact email address for the contact person for the practice.
    /// </summary>
    [StringLength(200)]
    [Display(Name="Contact Email")]
    [Searchable]
    [DataColumnName("contact_email_address", editable: true)]
    public string ContactEmail { get; set; }

    /// <summary>
    /// Gets or sets user-entered notes about the contact for the practice.
    /// </summary>
    [StringLength(1000)]
    [Display(Name="Contact Notes")]
    [Searchable]
    [DataColumnName("contact_notes", editable: true)]
    public string ContactNotes { get; set; }

    /// <summary>
    /// Gets or sets the code for the time zone that the practice is located in.
    /// </summary>
    [StringLength(100)]
    [DataColumnName("time_zone_id")]
    public string TimeZoneId { get; set; }

    /// <summary>
    /// Gets or sets the file name for the logo to be used for the practice.
    /// </summary>
    [StringLength(500)]
    [DataColumnName("logo_file_name")]
    public string LogoFileName { get; set; }

    /// <summary>
    /// Gets or sets the CDS object identifier for the practice.
    /// </summary>
    [StringLength(100)]
    [DataColumnName("cds_object_id")]
    public string CDSObjectId { get; set; }

    /// <summary>
    /// Gets or sets the CDS checksum associated with the location object.
    /// </summary>
    [DataColumnName("cds_check_sum")]
    public int CDSCheckSum { get; set; }

    /// <summary>
    /// Gets or sets whether or not the practice is actively producing meaningful use data.
    /// </summary>
    [Display(Name="MU Active")]
    [StringLength(1)]
    [RegularExpression("^[YN]$", ErrorMessage = "MU Flag must be a Y or N.")]
    [DataColumnName("mu_flag", editable: true)]
    public string MUFlag { get; set; }

    #region navigation properties

    /// <summary>
    /// List of sites associated with a practice.
    /// </summary>
    public IEnumerable<Site> Sites { get; set; }

    /// <summary>
    /// Not mapped by DataColumnName, so DataRowCopier neither fills nor writes it.
    /// </summary>
    public Region Region { get; set; }

    #endregion

  }
}
