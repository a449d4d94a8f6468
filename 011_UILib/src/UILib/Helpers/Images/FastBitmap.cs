/*
 * Gives unsafe pointer access to the pixels of a System.Drawing bitmap treated as 24-bit RGB, for
 * fast per-pixel reads, writes and level adjustments. LockBitmap locks the bitmap's bits and keeps
 * the start pointer and the padded row width, and UnlockBitmap releases the lock and clears them.
 * The pixel methods each get a PixelData pointer from PixelAt and read or write through it.
 * Grey-scale methods read only the red byte as the luminance and write the same value into all
 * three channels.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace UILib.Helpers.Images
{
  public partial class FastBitmap
  {
    /// <summary>
    /// Fields run blue, green, red to match the byte order of a 24bpp pixel in memory, so three
    /// bytes can be read as one PixelData; sizeof(PixelData) is 3.
    /// </summary>
    public struct PixelData
    {
      public byte blue;
      public byte green;
      public byte red;
    }

    //mBitmapWidth depends on the size of image
    private System.Drawing.Bitmap mBitmap = null;
    /// <summary>
    /// Row stride in bytes: the width times 3, rounded up to a multiple of 4.
    /// </summary>
    private int mBitmapWidth;
    private BitmapData mBitmapData = null;

    private unsafe byte* mPtrBase = null;

    //Caution: 
    //if you resize a file, these will not be reset, you maust dipose and create new;

    private int mLockWidth = -1;
    /// <summary>
    /// Height recorded when the bitmap is locked, paired with mLockWidth.
    /// </summary>
    private int mLockH = -1;

    public unsafe FastBitmap(Image aImage)
    {
      // The cast throws InvalidCastException when the image is not a Bitmap.
      Init((System.Drawing.Bitmap)aImage, aImage.HorizontalResolution);
    }

    public unsafe FastBitmap(Bitmap aBmp)
    {
      Init(aBmp, aBmp.HorizontalResolution);
    }


    public unsafe void Init(System.Drawing.Bitmap aBmp, float resolution)
    {
      mBitmap = aBmp;
      // Both resolutions get the same value, so the constructors make the vertical resolution
      // equal the horizontal one.
      Bitmap.SetResolution(resolution, resolution);
      mPtrBase = null;
      mBitmapData = null;
    }

    public Bitmap Bitmap
    {
      get { return mBitmap; }
    }


    public unsafe void SetPixel(int aX, int aY, System.Drawing.Color aColour)
    {
      try
      {
        PixelData* my_pixel = PixelAt(aX, aY);

        (*my_pixel).red = aColour.R;
        (*my_pixel).green = aColour.G;
        (*my_pixel).blue = aColour.B;
      }
      catch (AccessViolationException acv)
      {
        throw acv;
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    public unsafe System.Drawing.Color GetPixel(int aX, int aY)
    {
      PixelData* my_pixel = PixelAt(aX, aY);
      // Three-argument FromArgb gives alpha 255, since the 24bpp layout stores no alpha.
      return Color.FromArgb((*my_pixel).red, (*my_pixel).green, (*my_pixel).blue);
    }

    public unsafe int GetBWPixel(int aX, int aY)
    {
      PixelData* my_pixel = PixelAt(aX, aY);
      // Only red is read, which gives the luminance only for grey pixels whose three channels
      // match.
      return (*my_pixel).red;
    }

    private unsafe void LockBitmap()
    {
      GraphicsUnit unit = GraphicsUnit.Pixel;
      RectangleF boundsF = mBitmap.GetBounds(ref unit);
      mLockWidth = mBitmap.Width;
      mLockH = mBitmap.Height;

      //Width must be a multiple of 4... here it is

      Rectangle bounds = new Rectangle((int)boundsF.X, (int)boundsF.Y, (int)boundsF.Width, (int)boundsF.Height);
      // Example: width 5 gives 15 bytes; 15 % 4 is 3, so the stride becomes 4 * (3 + 1) = 16.
      // Width 4 gives 12 and stays.
      mBitmapWidth = (int)boundsF.Width * sizeof(PixelData);
      if (mBitmapWidth % 4 != 0)
      {
        mBitmapWidth = 4 * (mBitmapWidth / 4 + 1);
      }

      // Format24bppRgb presents the pixels as 3-byte BGR; ReadWrite lets changes go back into the
      // bitmap on UnlockBits.
      mBitmapData = mBitmap.LockBits(bounds, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
      mPtrBase = (byte*)mBitmapData.Scan0.ToPointer();

    }

    public unsafe void UnlockBitmap()
    {
      // The null check lets UnlockBitmap be called when nothing is locked.
      if (mBitmapData != null)
      {
        mBitmap.UnlockBits(mBitmapData);
      }

      mBitmapData = null;
      mPtrBase = null;
    }

    public unsafe void BWLevelAdjustment(int x, int y, byte[] mLevelLookup)
    {
      try
      {
        PixelData* p = PixelAt(x, y);

        //Don't even bother if white or black
        int lum = (*p).red;
        // Only values 1 to 254 reach the table, so it needs at least 255 entries; e.g.
        // mLevelLookup[100] = 80 turns the pixel into (80, 80, 80).
        if (lum == 255 || lum == 0) return;

        //Over White turn to white, under black turn to black
        int new_lum = mLevelLookup[lum];

        //Something to change?
        if (new_lum != lum)
        {
          (*p).red = (byte)new_lum;
          (*p).green = (byte)new_lum;
          (*p).blue = (byte)new_lum;
        }
      }
      catch (AccessViolationException acv)
      {
        throw acv;
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    internal unsafe void ColourLevelAdjustment(int x, int y, byte[] mLevelLookup)
    {
      try
      {
        PixelData* p = PixelAt(x, y);
        // Each channel is mapped on its own through the same table, which needs 256 entries
        // because any byte 0 to 255 can index it.
        p->red = mLevelLookup[p->red];
        p->green = mLevelLookup[p->green];
        p->blue = mLevelLookup[p->blue];
      }
      catch (AccessViolationException acv)
      {
        throw acv; 
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    public unsafe void SetBWPixelWithCutoff(int x, int y, int Cutoff)
    {
      try
      {
        PixelData* p = PixelAt(x, y);
        // Only red is tested. Pure black or white is left alone; with Cutoff 128, red 128 becomes
        // black and red 129 becomes white.
        if (((int)p->red == 255) || ((int)p->red == 0))
        {
          return;
        }
        else if ((int)p->red > Cutoff)
        {
          p->red = 255;
          p->green = 255;
          p->blue = 255;

        }
        else
        {
          p->red = 0;
          p->green = 0;
          p->blue = 0;
        }
      }
      catch (AccessViolationException acv)
      {
        throw acv;
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    public unsafe bool IsColor(int x, int y)
    {
      Color myColor = GetPixel(x, y);
      if ((!(myColor.R == myColor.G)) | (!(myColor.R == myColor.B)))
      {
        return true;
      }

      return false;
    }

    public int GetPixelLum(int x, int y, out bool mBlnColour)
    {
      Color color1 = this.GetPixel(x, y);
      // The smallest channel is the luminance. Example (100, 105, 108): min 100, excess 0 + 5 + 8
      // = 13 > 10, so it is flagged as colour and 100 is returned.
      int mint1 = Math.Min(Math.Min(color1.R, color1.G), color1.B);
      int num1 = color1.R - mint1 + (color1.G - mint1) + (color1.B - mint1);
      mBlnColour = false;
      if (num1 > 10)
      {
        mBlnColour = true;
      }
      return mint1;
    }

       public int GetPixelLumColor(int x, int y)
    {
      // Packed ARGB value whose alpha byte is always 255.
      return GetPixel(x, y).ToArgb();

    }
  }
}
