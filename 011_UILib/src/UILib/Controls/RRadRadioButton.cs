using System;
using Telerik.WinControls.UI;

namespace UILib.Controls
{
    /// <summary>
    /// A radio button bound to a data column through Value: it stands for the value in its Tag, is
    /// checked when the column holds that value, and writes it to the column when the user checks it.
    /// </summary>
    public class RRadRadioButton : RadRadioButton
    {
        private object mValue = DBNull.Value;

        public RRadRadioButton()
        {
            CheckedChanged += (s, e) =>
            {
                if (IsChecked)
                    ValueChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        public event EventHandler ValueChanged;

        public object Value
        {
            get { return IsChecked ? Tag : mValue; }
            set
            {
                mValue = value;
                IsChecked = Tag != null && Convert.ToString(Tag) == Convert.ToString(value);
            }
        }
    }
}
