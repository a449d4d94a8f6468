/*
 * List of ValidationRule objects, serialized to XML under a Validators root element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CommonLib.Validation
{
    [XmlRoot("Validators")]
    public class Validators : List<ValidationRule>
    {
        #region Constructors
        public Validators()
            : base()
        {
        }
        #endregion
    }
}
