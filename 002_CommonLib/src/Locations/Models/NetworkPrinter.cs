/*
 * Maps a network printer lookup row; rows are found by NetworkPrinterCode, and DisplayOrder is not
 * marked editable for write-back.
 */
using CommonLib.Locations.Attributes;

namespace CommonLib.Locations.Models
{
  public class NetworkPrinter : BaseLookupModel
  {

        [DataColumnName("network_printer_code", key: true)]
        public string NetworkPrinterCode { get; set; }

        [DataColumnName("display_order")]
        public int DisplayOrder { get; set; }
    }
}
