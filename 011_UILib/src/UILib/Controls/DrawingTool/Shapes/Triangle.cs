/*
 * Draws an upward-pointing isosceles triangle inside the size box centred on center. Draw rebuilds
 * the semi-transparent green fill brush on each call, recomputes the vertices and outlines them
 * with the base pen.
 */
using System;
using System.Drawing;

namespace UILib.Controls.DrawingTool.Shapes
{
	/// <summary>
	/// Simple Triangle shape.
	/// </summary>
	[Serializable]
	public class Triangle : Shape
	{
		[NonSerialized]
		private Brush mSolidBrush;
		private Point[] mVertices;

		public Triangle()
		{
			minSize = new Size(15, 15);
			size = minSize;
			color = Color.FromArgb(200, Color.Green);
			IsMoveable = true;
			IsResizeable = true;

			CreateSolidBrush();
		}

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
			// Vertices are bottom-left, top-middle and bottom-right; with center (50, 50) and size
			// 15x15, integer halving gives 7, so the points are (43, 57), (50, 43) and (57, 57).
			mVertices = new Point[]{
				new Point(center.X - (size.Width / 2), center.Y + (size.Height / 2)),
				new Point(center.X, center.Y - (size.Height / 2)),
				new Point(center.X + (size.Width / 2), center.Y + (size.Height / 2))
			};
			g.FillPolygon(mSolidBrush, mVertices);
			g.DrawPolygon(mOutlinePen, mVertices);
		}

		public override void Dispose()
		{
			base.Dispose();
			mSolidBrush = null;
		}
	}
}
