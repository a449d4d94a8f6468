/*
 * Maps a PACS server lookup row: PACSServerCode is the key used to find or create the table row,
 * and the other four columns are editable.
 */
using CommonLib.Locations.Attributes;

namespace CommonLib.Locations.Models
{
    public class PACSServer : BaseLookupModel
    {

        [DataColumnName("pacs_server_code", key: true)]
        public string PACSServerCode { get; set; }

        [DataColumnName("protocol", editable: true)]
        public string Protocol { get; set; }

        [DataColumnName("url", editable: true)]
        public string URL { get; set; }

        /// <summary>
        /// When read from a row, the value is converted to int with Convert.ChangeType.
        /// </summary>
        [DataColumnName("port", editable: true)]
        public int Port { get; set; }

        [DataColumnName("display_order", editable: true)]
        public int DisplayOrder { get; set; }
    }
}
