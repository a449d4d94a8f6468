/*
 * Exercises FastBitmap's grey-level helpers on tiny 200 dpi bitmaps: a lookup table remaps grey
 * pixels, and a cutoff turns each pixel black or white. UnlockBitmap is called at the end of each
 * test, and the second test reads the bitmap back through Bitmap.GetPixel after it.
 */
using System.Drawing;
using UILib.Helpers.Images;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// The scanner's level adjustment works on grey pixels through FastBitmap.
    /// </summary>
    public class FastBitmapTests
    {
        [Fact]
        public void LevelAdjustmentRemapsGreysButKeepsBlackAndWhite()
        {
            using (var bmp = new Bitmap(3, 1))
            {
                bmp.SetResolution(200, 200);
                var fast = new FastBitmap(bmp);
                fast.SetPixel(0, 0, Color.FromArgb(100, 100, 100));
                fast.SetPixel(1, 0, Color.Black);
                fast.SetPixel(2, 0, Color.White);
                // The table inverts levels (i becomes 255 - i), so grey 100 maps to 155; the
                // asserts show black and white stay at 0 and 255 instead of being swapped.
                byte[] lookup = new byte[256];
                for (int i = 0; i < 256; i++)
                    lookup[i] = (byte)(255 - i);

                for (int x = 0; x < 3; x++)
                    fast.BWLevelAdjustment(x, 0, lookup);

                Assert.Equal(155, fast.GetBWPixel(0, 0));
                Assert.Equal(0, fast.GetBWPixel(1, 0));
                Assert.Equal(255, fast.GetBWPixel(2, 0));
                fast.UnlockBitmap();
            }
        }

        [Fact]
        public void CutoffTurnsGreysBlackOrWhite()
        {
            using (var bmp = new Bitmap(2, 1))
            {
                bmp.SetResolution(200, 200);
                var fast = new FastBitmap(bmp);
                fast.SetPixel(0, 0, Color.FromArgb(129, 129, 129));
                fast.SetPixel(1, 0, Color.FromArgb(128, 128, 128));

                // With cutoff 128, grey 129 becomes white and grey 128 becomes black, so a level
                // equal to the cutoff counts as dark.
                fast.SetBWPixelWithCutoff(0, 0, 128);
                fast.SetBWPixelWithCutoff(1, 0, 128);

                Assert.Equal(255, fast.GetBWPixel(0, 0));
                Assert.Equal(0, fast.GetBWPixel(1, 0));
                fast.UnlockBitmap();
                // After unlocking, the white written through FastBitmap is visible through the
                // ordinary Bitmap.GetPixel.
                Assert.Equal(Color.FromArgb(255, 255, 255).ToArgb(), bmp.GetPixel(0, 0).ToArgb());
            }
        }
    }
}
