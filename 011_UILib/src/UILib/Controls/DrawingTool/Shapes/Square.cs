/*
 * Fills and outlines an axis-aligned rectangle centred on center, using a semi-transparent blue
 * brush that Draw rebuilds on each call, so changes to color and IsInvertedImage show on the next
 * Draw.
 */
using System;
using System.Drawing;

namespace UILib.Controls.DrawingTool.Shapes
{
	/// <summary>
	/// Simple Square shape.
	/// </summary>
	[Serializable]
	public class Square : Shape
	{
		[NonSerialized]
		private Brush mSolidBrush;

		public Square()
		{
			minSize = new Size(15, 15);
			size = minSize;
			color = Color.FromArgb(200, Color.Blue);
			IsMoveable = true;
			IsResizeable = true;

			CreateSolidBrush();
		}

		/// <summary>
		/// Inverting keeps alpha and flips each channel, so the default (200, 0, 0, 255) becomes
		/// (200, 255, 255, 0).
		/// </summary>
		private void CreateSolidBrush()
		{
			if (IsInvertedImage == true)
			{
				Color invertedColor = Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
				mSolidBrush = new SolidBrush(invertedColor);
			}
			else
			{
				mSolidBrush = new SolidBrush(color);
			}
		}

		public override void Draw(Graphics g)
		{
			CreateSolidBrush();
			g.FillRectangle(mSolidBrush, center.X - (size.Width / 2), center.Y - (size.Height / 2), size.Width, size.Height);
			g.DrawRectangle(mOutlinePen, center.X - (size.Width / 2), center.Y - (size.Height / 2), size.Width, size.Height);
		}

		public override void Dispose()
		{
			base.Dispose();
			mSolidBrush = null;
		}
	}
}
