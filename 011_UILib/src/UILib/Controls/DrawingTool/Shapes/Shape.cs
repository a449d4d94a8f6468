using System;
using System.Drawing;

using Telerik.WinControls;

namespace UILib.Controls.DrawingTool.Shapes
{
	/// <summary>
	/// Provides simple shapes (Triangle, Rectangle) which can be drawn to the Image to highlight a certain area.<para/>
	/// The shape can also be resized and repositioned.
	/// </summary>
	[Serializable]
	public abstract class Shape
	{
		/// <summary>
		/// Holds the minimum size of this Shape. (width / height)
		/// </summary>
		public Size minSize { get; set; }

		/// <summary>
		/// Holds the size of this Shape.
		/// </summary>
		public Size size { get; set; }

		/// <summary>
		/// This is the position of the center of the Shape.
		/// </summary>
		public Point center { get; set; }

		/// <summary>
		/// Holds the color of this Shape.
		/// </summary>
		public Color color { get; set; }

		/// <summary>
		/// If true, the Shape can be moved via Drag and Drop.
		/// </summary>
		public bool IsMoveable { get; set; }

		/// <summary>
		/// If true, the Shape can be resized via Drag and Drop.
		/// </summary>
		public bool IsResizeable { get; set; }

		/// <summary>
		/// Pens are not serializable, so the pen is left out of serialization and rebuilt lazily
		/// after deserialization.
		/// </summary>
		[NonSerialized]
		private Pen mOutlinePenVar;

		/// <summary>
		/// <para>Returns the Pen we use to draw the outline of the Shape.</para>
		/// <para>This property is here to avoid the Serialization issues with Pens.</para>
		/// </summary>
		protected Pen mOutlinePen
		{
			get
			{
				// Created on first use, so a deserialized Shape gets a fresh black pen with a
				// width of 1.5.
				if (mOutlinePenVar == null)
				{
					mOutlinePenVar = new Pen(Color.Black, 1.5f);
				}
				return mOutlinePenVar;
			}
		}

		/// <summary>
		/// Not serialized, so a deserialized Shape always starts as not inverted until this is set
		/// again.
		/// </summary>
		[NonSerialized]
		private bool mIsInvertedImage;

		/// <summary>
		/// <para>Normally Engineers should check this box to improve highlight visibility over a display that is rendered as an inverted negative.</para>
		/// <para>False --> Color of mOutlinePen is Black</para>
		/// <para>True --> Color of mOutlinePen is gray (WhiteSmoke)</para>
		/// </summary>
		public bool IsInvertedImage
		{
			get { return mIsInvertedImage; }
			set
			{
				mIsInvertedImage = value;
				// Only a black pen is switched; setting false later never turns it back to black,
				// and a non-black pen is left untouched.
				if ((mIsInvertedImage == true) && (mOutlinePen.Color == Color.Black))
				{
					mOutlinePen.Color = Color.WhiteSmoke;
				}
			}
		}

		/// <summary>
		/// Draws this Shape to the Graphics of the image.
		/// </summary>
		public abstract void Draw(Graphics g);

		/// <summary>
		/// Checks if the Point is at the edge of the Shape.
		/// </summary>
		/// <param name="aPoint">The point to check</param>
		/// <returns>Returns either Edge.None, Edge.Vertical or Edge.Horizontal</returns>
		public virtual Edge IsOverEdge(Point aPoint)
		{
			Edge result = Edge.None;
			// Integer halving: a width of 15 gives 7, so the right edge is taken at center.X + 7,
			// with a tolerance of 1 pixel on either side.
			bool isVerticalRight = ((Math.Abs((aPoint.X - center.X) - (size.Width / 2)) < 2));
			bool isVerticalLeft = ((Math.Abs((aPoint.X - center.X) + (size.Width / 2)) < 2));
			// The Y range is inclusive at both ends: center.Y - h/2 <= Y <= center.Y + h/2.
			bool xBetweenVertical = (aPoint.Y <= (center.Y + (size.Height / 2)) && !(aPoint.Y < (center.Y - (size.Height / 2))));

			bool isHorizontalTop = ((Math.Abs((aPoint.Y - center.Y) - (size.Height / 2)) < 2));
			bool isHorizontalBottom = ((Math.Abs((aPoint.Y - center.Y) + (size.Height / 2)) < 2));
			bool yBetweenHorizontal = (aPoint.X <= (center.X + (size.Width / 2)) && !(aPoint.X < (center.X - (size.Width / 2))));

			// Vertical edges win when a point lies near a corner, so corners resize horizontally.
			if ((isVerticalRight || isVerticalLeft) && xBetweenVertical)
			{
				result = Edge.Vertical;
			}
			else if ((isHorizontalTop || isHorizontalBottom) && yBetweenHorizontal)
			{
				result = Edge.Horizontal;
			}
			return result;
		}

		/// <summary>
		/// This method checks whether the given point is contained inside of the shape.
		/// </summary>
		public virtual bool ContainsPoint(Point aPoint)
		{
			// Rectangle.Contains excludes the right and bottom edge, so a point exactly on them
			// counts as outside here but can still hit IsOverEdge.
			Rectangle shapeRectangle = new Rectangle(new Point(center.X - (size.Width / 2), center.Y - (size.Height / 2)), size);
			return shapeRectangle.Contains(aPoint);
		}

		/// <summary>
		/// Run over all unmanaged objects here.
		/// </summary>
		public virtual void Dispose()
		{
			// This only drops the reference; the pen itself is not disposed here, and a later draw
			// recreates it through mOutlinePen.
			mOutlinePenVar = null;
		}
	}
}
