namespace UILib.Helpers.Images
{
  public partial class FastBitmap
  {
    public int Width
    {
      get { return mBitmap.Width; }
    }

    public int Height
    {
      get { return mBitmap.Height; }
    }

    /// <summary>
    /// The pixel in the locked 24bpp bits; the bitmap is locked on first use and stays locked
    /// until UnlockBitmap.
    /// </summary>
    private unsafe PixelData* PixelAt(int aX, int aY)
    {
      if (mPtrBase == null)
      {
        LockBitmap();
      }
      return (PixelData*)(mPtrBase + aY * mBitmapWidth + aX * sizeof(PixelData));
    }

    /// <summary>
    /// Turns the pixel grey by its luminance (0.299 R + 0.587 G + 0.114 B).
    /// </summary>
    public unsafe void MakeBWPixel(int aX, int aY)
    {
      PixelData* p = PixelAt(aX, aY);
      byte lum = (byte)(0.299 * p->red + 0.587 * p->green + 0.114 * p->blue);
      p->red = lum;
      p->green = lum;
      p->blue = lum;
    }
  }
}
