/*
 * Forces a RadGroupBox into the Office group-box look, then applies the base style. The cast
 * throws InvalidCastException for any other control type.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RadControlsWinFormsApp1.Managers.Styles;
using Telerik.WinControls.UI;

namespace UILib.Managers.Styles
{
    public class GroupBoxStyle : BaseStyle
    {
        public override void Apply(Control aCtr, IContainer aContainer)
        {
            RadGroupBox lCtr = (RadGroupBox)aCtr;
             lCtr.GroupBoxStyle = RadGroupBoxStyle.Office;
            base.Apply(lCtr, aContainer);
        }

    }
}
