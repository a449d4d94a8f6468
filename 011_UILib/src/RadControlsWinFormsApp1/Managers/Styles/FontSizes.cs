/*
 * Declares font size and font family choices, plus a style contract applied to a control.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RadControlsWinFormsApp1.Managers.Styles
{
    public enum FontSize: int { Small, Medium, Large, ExLarge}
    
    public interface IStyle
    {
        void Apply(Control aCtr, IContainer aContainer);
    }

    public enum RisFonts
    {
        Tahoma, Arial
    }
}
