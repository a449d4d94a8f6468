using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace RadControlsWinFormsApp1.Managers.Styles
{
    public partial class BaseStyle
    {
        /// <summary>
        /// A grid's cell editor is given the system font, as the grid's cells are.
        /// </summary>
        private static void wGrd_CellEditorInitialized(object sender, GridViewCellEventArgs e)
        {
            if (e.ActiveEditor is BaseInputEditor wEditor && wEditor.EditorElement is VisualElement wElement)
            {
                wElement.Font = GetSystemFont(FontStyle.Regular);
            }
        }

        /// <summary>
        /// The menu's items, and the items under them, take the menu's font.
        /// </summary>
        private static void SetMenuFont(Control aCtr, Font aFont)
        {
            SetItemsFont(((RadMenu)aCtr).Items, aFont);
        }

        private static void SetItemsFont(RadItemOwnerCollection aItems, Font aFont)
        {
            foreach (RadItem wItem in aItems)
            {
                wItem.Font = aFont;
                if (wItem is RadMenuItemBase wMenuItem)
                {
                    SetItemsFont(wMenuItem.Items, aFont);
                }
            }
        }

        /// <summary>
        /// The shared font of the system size and the style, kept in the same cache as ChangeFont's.
        /// </summary>
        private static Font GetSystemFont(FontStyle aStyle)
        {
            var lKey = SystemFontSizeInPoints.ToString() + "~" + aStyle;
            Font wFont = mFonts[lKey] as Font;
            if (wFont == null)
            {
                wFont = new Font(SystemFontName, SystemFontSizeInPoints, aStyle);
                mFonts[lKey] = wFont;
            }
            return wFont;
        }
    }
}
