using System.ComponentModel.DataAnnotations;
using CommonLib.Locations.Attributes;

namespace CommonLib.Locations.Models
{
  public class Site : BaseLookupModel
  {
        /// <summary>
        /// Gets or sets the unique code of the site.
        /// </summary>
        [DataColumnName("site_code", key: true)]
        [Required]
        [StringLength(20)]
        [Searchable]
        [Display(Name="Site Code")]
        public string SiteCode { get; set; }

        /// <summary>
        /// Gets or sets the unique code of the practice that this site belongs to.
        /// </summary>
        [Required]
        [StringLength(20)]
        [Display(Name="Practice Code")]
        [Searchable]
        [DataColumnName("practice_code", editable: true)]
        public string PracticeCode { get; set; }

        /// <summary>
        /// Gets or sets the tax ID number of the site (ie EIN).
        /// </summary>
        [StringLength(20)]
        [Display(Name="Tax Id Number")]
        [DataColumnName("tax_id_number", editable: true)]
        public string TaxIdNumber { get; set; }

        /// <summary>
        /// Gets or sets the first line of the street address for the site.
        /// </summary>
        [StringLength(100)]
        [Display(Name="Address 1")]
        [Searchable]
        [DataColumnName("address_line1", editable: true)]
        public string Address1 { get; set; }

        /// <summary>
        /// Gets or sets the second line of the street address for the site.
        /// </summary>
        [Display(Name="Address 2")]
        [StringLength(100)]
        [Searchable]
        [DataColumnName("address_line2", editable: true)]
        public string Address2 { get; set; }

        /// <summary>
        /// Gets or sets the city that the site is located in.
        /// </summary>
        [StringLength(100)]
        [Display(Name="City")]
        [Searchable]
        [DataColumnName("city", editable: true)]
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the state that the site is located in.
        /// </summary>
        [Display(Name="State")]
        [StringLength(100)]
        [Searchable]
        [DataColumnName("state", editable: true)]
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the country that the site is located in.
        /// </summary>
        [Display(Name="Country")]
        [StringLength(100)]

        [Searchable]
        [DataColumnName("country", editable: true)]
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets the zip code that the site is located in.
        /// </summary>
        [StringLength(10)]
        [Display(Name="Zip Code")]
        [Searchable]
        [DataColumnName("zipcode", editable: true)]
        public string Zip { get; set; }

        /// <summary>
        /// Gets or sets the main telephone number of the site.
        /// </summary>
        [Display(Name="Main Phone")]
        [StringLength(20)]
        [Searchable]
        [DataColumnName("main_phone_number", editable: true)]
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets the main fax number of the site.
        /// </summary>
        [Display(Name="Main Fax")]
        [StringLength(20)]
        [Searchable]
        [DataColumnName("main_fax_number", editable: true)]
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets free-form notes about the site.
        /// </summary>
        [Display(Name="Site Notes")]
        [StringLength(1000)]
        [Searchable]
        [DataColumnName("site_notes", editable: true)]
        public string SiteNotes { get; set; }

        /// <summary>
        /// Gets or sets the name of the contact person for the site.
        /// </summary>
        [Display(Name="Contact Name")]
        [StringLength(200)]
        [Searchable]
        [DataColumnName("contact_name", editable: true)]
        public string ContactName { get; set; }

        /// <summary>
        /// Gets or sets the telephone number of the site contact.
        /// </summary>
        [Display(Name="Contact Phone")]
        [StringLength(20)]
        [Searchable]
        [DataColumnName("contact_phone_number", editable: true)]
        public string ContactPhone { get; set; }

        /// <summary>
        /// Gets or sets the mobile telephone number of the site contact.
        /// </summary>
        [Display(Name="Contact Mobile")]
        [StringLength(20)]
        [Searchable]
        [DataColumnName("contact_mobile_number", editable: true)]
        public string ContactMobile { get; set; }

        /// <summary>
        /// Gets or sets the fax number of the site contact.
        /// </summary>
        [Display(Name="Contact Fax")]
        [StringLength(20)]
        [Searchable]
        [DataColumnName("contact_fax_number", editable: true)]
        public string ContactFax { get; set; }

        /// <summary>
        /// Gets or sets the email address of the site contact.
        /// </summary>
        [Display(Name="Contact Email")]
        [StringLength(200)]
        [Searchable]
        [DataColumnName("contact_email_address", editable: true)]
        public string ContactEmail { get; set; }

        /// <summary>
        /// Gets or sets free form notes about the site contact.
        /// </summary>
        [Display(Name="Contact Notes")]
        [StringLength(1000)]
        [Searchable]
        [DataColumnName("contact_notes", editable: true)]
        public string ContactNotes { get; set; }

        /// <summary>
        /// Gets or sets the logo file name for the logo to be used for the job distribution system.
        /// </summary>
        [Display(Name="Logo File Name")]
        [StringLength(500)]
        [DataColumnName("logo_file_name")]
        public string LogoFileName { get; set; }

        /// <summary>
        /// Gets or sets the default template key for the practice.
        /// </summary>
        [Display(Name="Template Key")]
        [DataColumnName("template_key")]
        public int TemplateKey { get; set; }

        /// <summary>
        /// Gets or sets the 'Outside Read Location' ('Y' or 'N') flag for the site.
        /// </summary>
        [Display(Name="Outside Read Location")]
        [Required]
        [StringLength(1)]
        [RegularExpression("^[YN]$", ErrorMessage = "Outside read flag must be Y or N")]
        [DataColumnName("outside_read_location_flag", editable: true)]
        public string OutsideReadFlag { get; set; }

        /// <summary>
        /// Gets or sets the code for a network printer.
        /// </summary>
        [StringLength(50)]
        [Display(Name = "Network Printer Code")]
        [DataColumnName("network_printer_code", editable: true)]
        public string NetworkPrinterCode { get; set; }

        /// <summary>
        /// Gets or sets the code for a PACS server.
        /// </summary>
        [Display(Name = "PACS Server Code")]
        [StringLength(20)]
        [DataColumnName("pacs_server_code", editable: true)]
        public string PacsServerCode { get; set; }

        /// <summary>
        /// Gets or sets the flag which indicates whether or not insurance information is required to create a job at the site.
        /// </summary>
        [Display(Name="Insurance Required")]
        [Required]
        [StringLength(1)]
        [RegularExpression("^[YN]$", ErrorMessage = "Insurance required flag must be Y or N")]
        [DataColumnName("insurance_required_flag", editable: true)]
        public string InsuranceRequiredFlag { get; set; }

        /// <summary>
        /// Gets or sets the value of Diagnostic Report Template Path.
        /// </summary>
        [Display(Name="Diagnostic Report Template Path")]
        [DataColumnName("diagnostic_report_template_path")]
        public string DiagnosticReportTemplatePath { get; set; }

        /// <summary>
        /// Parent practice associated with this site.
        /// </summary>
        public Practice Practice { get; set; }
    }
}
