using System;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace UILib.Helpers
{
    /// <summary>
    /// This is the actual code that runs in the grid background.
    /// </summary>
    public class MyTextEditorElement : RadTextBoxElement
    {
        /// <summary>
        /// This is an ordinary method, not a constructor, so CanFocus is set only when New is
        /// called explicitly.
        /// </summary>
        public void New()
        {
            this.CanFocus = true;
        }
        /// <summary>
        /// Returns the base type so that themes written for RadTextBoxElement also style this
        /// subclass.
        /// </summary>
        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(RadTextBoxElement);
            }
        }
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
        }
    }
}
