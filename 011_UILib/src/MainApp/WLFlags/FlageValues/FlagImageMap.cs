/*
 * Turns strings of flag characters into small images and maps mouse positions over those images to
 * flags. Each flag resolves through FlagValue to a resource image, scaled to a 14×14 thumbnail.
 * Flags are laid side by side with a 2-pixel gap, and the composed strip is cached. The hit-test
 * methods turn a mouse X into a character index using that same 16-pixel step, mirroring it for
 * right-to-left layout. They then return the flag's quick key or a localised tooltip. A single
 * static table caches both single images and strips.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using CommonLib.FlagValues;
using UILib.Helpers;
namespace MainApp.WLFlags.FlageValues
{
    public class FlagImageMap
    {
        /// <summary>
        /// Holds single thumbnails keyed by resource name and composed strips keyed by trimmed flag
        /// string, in one shared table.
        /// </summary>
        static Hashtable mImagesByFlagName = new Hashtable();
        static int mPadding = 2;
        static int mThumWidth = 14;
        static int mThumHeigth = 14;
        public FlagImageMap() : base()
        {
        }

        /// <summary>
        /// Resource thumbnails are cached on first load. A missing resource makes GetObject return
        /// null, which ends in the catch. The error-icon thumbnail is not cached, so the lookup
        /// repeats on every call.
        /// </summary>
        public static Image GetSingleFlagImage(string aFlagName)
        {
            Image im = null;
            try
            {
                im = (Image)mImagesByFlagName[aFlagName];
                if (im == null)
                {
                    
                    System.Drawing.Image myBitMap = (System.Drawing.Image)UILib.Properties.Resources.ResourceManager.GetObject(aFlagName, UILib.Properties.Resources.Culture);
                    im = myBitMap.GetThumbnailImage(mThumWidth, mThumHeigth, null, IntPtr.Zero);
                    mImagesByFlagName[aFlagName] = im;
                }
            }
            catch
            {
                return SystemIcons.Error.ToBitmap().GetThumbnailImage(mThumWidth, mThumHeigth, null, IntPtr.Zero);
            }
            return im;
        }
        /// <summary>
        /// Each flag occupies 16 pixels (14 wide plus 2 padding). Left to right, with 3 flags, X =
        /// 35 gives index 2 and X = 48 returns "". Right to left, in a column 100 wide the strip
        /// starts at 100 − 48 = 52, so X = 70 gives (70 − 52) / 16 = index 1.
        /// </summary>
        public static string GetFlagQuickKey(System.Drawing.Point aPoint, string aFlags, int aColumnWidth)
        {
            // Trim runs before the try, so a null aFlags throws a NullReferenceException instead
            // of returning "".
            aFlags = aFlags.Trim();
            if (aFlags.Length == 0) { return ""; }
            string retVal = "";
            try
            {
                int idx = aFlags.Length - 1;
                int defaultPixelsPerAlert = mThumWidth + mPadding;
                if (CtrHelper.MasterRightToLeft == System.Windows.Forms.RightToLeft.No)
                {
                    if (aPoint.X < (aFlags.Length * defaultPixelsPerAlert))
                    {
                        idx = aPoint.X / defaultPixelsPerAlert; //Within range
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    int leftPadding = aColumnWidth - (aFlags.Length * defaultPixelsPerAlert);
                    if (aPoint.X >= leftPadding)
                    {
                        idx = (aPoint.X - leftPadding) / defaultPixelsPerAlert;
                    }
                    else
                    {
                        return "";
                    }
                }
                // Right to left, an X at or past the column width can give an index past the end,
                // so it is clamped to the last flag.
                if (idx >= aFlags.Length)
                {
                    idx = aFlags.Length - 1;
                }
                // Any exception from FlagValue parsing or lookup is swallowed, and the method then
                // returns "".
                FlagValue Flags = (FlagValue)FlagValue.FromString(aFlags);
                if (aFlags == null || aFlags.Length <= idx) { return ""; }
                if (idx < 0) { return ""; }
                string sDisplay = Flags.GetDisplayName(aFlags[idx]);
                retVal = Flags.GetQuickKey(sDisplay).ToString();
            }
            catch
            { }
            return retVal;
        }
        /// <summary>
        /// Hit-tests exactly like GetFlagQuickKey and returns the localised flag name, a
        /// directional character, then the quick key in parentheses.
        /// </summary>
        public static string GetFlagToolTip(DataRow aRow, System.Drawing.Point aPoint, string aFlags, int aColumnWidth)
        {
            aFlags = aFlags.Trim();
            if (aFlags.Length == 0) { return ""; }
            string retVal = "";
            try
            {
                int idx = aFlags.Length - 1;
                int defaultPixelsPerAlert = mThumWidth + mPadding;
                if (CtrHelper.MasterRightToLeft == System.Windows.Forms.RightToLeft.No)
                {
                    if (aPoint.X < (aFlags.Length * defaultPixelsPerAlert))
                    {
                        idx = aPoint.X / defaultPixelsPerAlert; //Within range
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    int leftPadding = aColumnWidth - (aFlags.Length * defaultPixelsPerAlert);
                    if (aPoint.X >= leftPadding)
                    {
                        idx = (aPoint.X - leftPadding) / defaultPixelsPerAlert;
                    }
                    else
                    {
                        return "";
                    }
                }
                if (idx >= aFlags.Length)
                {
                    idx = aFlags.Length - 1;
                }
                FlagValue Flags = (FlagValue)FlagValue.FromString(aFlags);
                if (aFlags == null || aFlags.Length <= idx) { return ""; }
                if (idx < 0) { return ""; }
                string sDisplay = Flags.GetDisplayName(aFlags[idx]);
                string sLeftToRight = CtrHelper.GetDirectionalCharacter();
                retVal = FlagValue.GetLocalizedDisplayName(sDisplay) + sLeftToRight + " (" + Flags.GetQuickKey(sDisplay).ToString() + ")";
            }
            catch
            { }
            return retVal;
        }
        /// <summary>
        /// Each character is drawn in string order. A character whose image lookup throws is
        /// skipped without leaving a gap. Example: "AB" with both images found gives a bitmap 2 ×
        /// (14 + 2) = 32 wide and 14 high, with the last 2 pixels empty.
        /// </summary>
        public static Image GetFlagsImage(string flags)
        {
            flags = flags.Trim();
            if (flags.Length == 0) { return null; }
            // Parsing happens outside any try, so an unparseable flag string throws to the caller,
            // even when a cached image exists.
            FlagValue mf = (FlagValue)FlagValue.FromString(flags);
            Image retVal = (Image)mImagesByFlagName[flags];
            if (retVal == null)
            {
                List<Image> imList = new List<Image>();
                int totalWidth = 0;
                int totalHight = 0;
                string str1 = flags;
                for (int ii = 0; ii < str1.Length; ii++)
                {
                    char flag = str1[ii];
                    try
                    {
                        string imageName = mf.GetImageName(flag);
                        imList.Add(GetSingleFlagImage(imageName));
                        totalWidth += imList[imList.Count - 1].Width + mPadding;
                        // The height is taken from the last image drawn. All thumbnails, including
                        // the error icon, are 14 high.
                        totalHight = imList[imList.Count - 1].Height;
                    }
                    catch { }
                }
                // When no image could be built, null is returned and nothing is cached, so the
                // next call tries again.
                if (imList.Count > 0)
                {
                    retVal = new Bitmap(totalWidth, totalHight);
                    Graphics gra = Graphics.FromImage(retVal);
                    totalWidth = 0;
                    foreach (Image mImage in imList)
                    {
                        gra.DrawImage(mImage, totalWidth, 0, mImage.Width, mImage.Height);
                        totalWidth += mImage.Width + mPadding;
                    }
                    gra.Dispose();
                    mImagesByFlagName[flags] = retVal; //Immage is calculated
                }
            }
            return retVal;
        }
    }
}
