// Stands in for TheArtOfDev.HtmlRenderer.WinForms' HtmlToolTip: a tool tip whose text is simple
// HTML. Line breaks (<br>, </tr>, </p>) start new lines, other tags are dropped and entities decoded,
// and the tip is sized to and painted with the resulting text.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TheArtOfDev.HtmlRenderer.WinForms
{
    public class HtmlToolTip : ToolTip
    {
        /// <summary>The control the tip is shown for.</summary>
        private Control _associatedControl;

        private static readonly Font mFont = SystemFonts.DefaultFont;

        /// <summary>The text last passed to Show, which GetToolTip does not return.</summary>
        private string mShownText;

        public HtmlToolTip()
        {
            OwnerDraw = true;
            Popup += OnToolTipPopup;
            Draw += OnToolTipDraw;
        }

        /// <summary>
        /// The plain text of the HTML: "a<br>b &amp; c" gives "a\nb & c".
        /// </summary>
        public static string ToPlainText(string aHtml)
        {
            string wText = Regex.Replace(aHtml ?? "", @"<\s*(br|/tr|/p|/div)\s*/?\s*>", "\n", RegexOptions.IgnoreCase);
            wText = Regex.Replace(wText, "<[^>]*>", "");
            return WebUtility.HtmlDecode(wText).Replace("\r", "").Trim('\n');
        }

        public new void Show(string text, IWin32Window window, int x, int y, int duration)
        {
            mShownText = text;
            base.Show(text, window, x, y, duration);
        }

        private void OnToolTipPopup(object sender, PopupEventArgs e)
        {
            _associatedControl = e.AssociatedControl;
            string wText = GetToolTip(e.AssociatedControl);
            if (string.IsNullOrEmpty(wText))
                wText = mShownText;
            Size wSize = TextRenderer.MeasureText(ToPlainText(wText), mFont);
            e.ToolTipSize = new Size(wSize.Width + 8, wSize.Height + 8);
        }

        private void OnToolTipDraw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            TextRenderer.DrawText(e.Graphics, ToPlainText(e.ToolTipText), mFont, new Point(e.Bounds.X + 4, e.Bounds.Y + 4), SystemColors.InfoText);
        }
    }
}
