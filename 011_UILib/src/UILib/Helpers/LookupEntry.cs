using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace UILib.Helpers
{
    /// <summary>
    /// One entry of a LookupValuesCollection: a key with the text shown for it in a drop-down.
    /// </summary>
    public class LookupEntry
    {
        private string mShortDesc;

        public LookupEntry()
        {
        }

        /// <summary>
        /// An entry whose key and text are the same value.
        /// </summary>
        public LookupEntry(string aValue)
        {
            Key = aValue;
            LongDesc = aValue;
            Active = true;
        }

        public LookupEntry(RadDropDownList aControl, object aKey, string aDesc)
        {
            Key = aKey;
            Active = true;
            SetDesc(aControl, aDesc);
        }

        public object Key { get; set; }

        public string KeyAsString
        {
            get { return Convert.ToString(Key); }
        }

        /// <summary>
        /// The text shown in the list; the long text unless set apart.
        /// </summary>
        public string ShortDesc
        {
            get { return mShortDesc ?? LongDesc; }
            set { mShortDesc = value; }
        }

        public string LongDesc { get; set; }

        /// <summary>
        /// Text shown in place of LongDesc when set.
        /// </summary>
        public string AltDesc { get; set; }

        public bool Active { get; set; }

        /// <summary>
        /// The name of the lookup table the entry came from.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// The text is wider than the control that shows it.
        /// </summary>
        public bool IsTooLong { get; set; }

        /// <summary>
        /// Sets the text and returns its width in pixels in the control's font (0 without a control).
        /// </summary>
        public int SetDesc(RadDropDownList aControl, string aDesc)
        {
            LongDesc = aDesc;
            mShortDesc = null;
            if (aControl == null)
                return 0;
            int wWidth = TextRenderer.MeasureText(aDesc ?? "", aControl.Font).Width;
            IsTooLong = aControl.Width > 0 && wWidth > aControl.Width;
            return wWidth;
        }

        /// <summary>
        /// Sets the text from a row: each column name in aDescFormat is replaced by the row's value.
        /// Example: "description (procedure_code)" gives "Chest (71045)".
        /// </summary>
        public int SetDesc(RadDropDownList aControl, DataRow aRow, string aDescFormat)
        {
            string wDesc = Regex.Replace(aDescFormat, @"\w+", m => aRow.Table.Columns.Contains(m.Value) ? Convert.ToString(aRow[m.Value]) : m.Value);
            return SetDesc(aControl, wDesc);
        }
    }
}
