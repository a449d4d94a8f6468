using System;
using System.Drawing;
using System.Linq;

namespace UILib.Helpers.RadGrid
{
    /// <summary>
    /// Images and tooltips of the AI category column: the value holds comma-separated category
    /// names, each drawn as a small badge with its first letter.
    /// </summary>
    public static class AICategoryImageMap
    {
        static int mThumbWidth = 14;
        static int mThumbHeight = 14;
        static int mPadding = 2;

        private static string[] Split(string aCategories)
        {
            return (aCategories ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => x.Length > 0).ToArray();
        }

        /// <summary>
        /// One badge per category, side by side; null when there is none.
        /// </summary>
        public static Image GetImage(string aCategories)
        {
            string[] wCategories = Split(aCategories);
            if (wCategories.Length == 0)
                return null;
            Bitmap wImage = new Bitmap(wCategories.Length * (mThumbWidth + mPadding), mThumbHeight);
            using (Graphics g = Graphics.FromImage(wImage))
            using (Font wFont = new Font(FontFamily.GenericSansSerif, 7f, FontStyle.Bold))
            using (StringFormat wFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                for (int i = 0; i < wCategories.Length; i++)
                {
                    Rectangle wRect = new Rectangle(i * (mThumbWidth + mPadding), 0, mThumbWidth - 1, mThumbHeight - 1);
                    g.FillEllipse(Brushes.SteelBlue, wRect);
                    g.DrawString(wCategories[i].Substring(0, 1).ToUpper(), wFont, Brushes.White, wRect, wFormat);
                }
            }
            return wImage;
        }

        /// <summary>
        /// The category names, one per line.
        /// </summary>
        public static string GetFlagToolTip(string aCategories)
        {
            return string.Join("<br>", Split(aCategories));
        }

        /// <summary>
        /// The letter of the badge under the point (each badge takes 16 px from the left), or ""
        /// past the last badge. Example: X=20 over "Lung, Bone" gives "B".
        /// </summary>
        public static string GetFlagQuickKey(Point aPoint, string aFlags, int aColumnWidth)
        {
            string[] wCategories = Split(aFlags);
            int wIndex = aPoint.X / (mThumbWidth + mPadding);
            return aPoint.X >= 0 && wIndex < wCategories.Length ? wCategories[wIndex].Substring(0, 1).ToUpper() : "";
        }
    }
}
