/*
 * An annotation shape. Normally it draws a small cross at its first point, a leader line to its
 * last point, and an optional note at the end. In icon mode it draws only a small cross, plus a
 * box in absent mode. Points arrive in order through AddPoint. The pens, font and brush are not
 * serialized, and Draw rebuilds them each time from the current colours and the IsInvertedImage
 * flag. Hit testing accepts a click near any stored point or, with three or more points, on or
 * beside the straight line from the first point to the last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace UILib.Controls.DrawingTool.Shapes
{
	/// <summary>
	/// Annotation Shape.
	/// </summary>
	[Serializable]
	public class Annotation : Shape
	{
		
		/// <summary>
		/// These fields are not serialized, so after deserialization they stay null until
		/// CreateDrawingTools runs, which Draw always does first.
		/// </summary>
		[NonSerialized]
		private Pen mAnnotationPen ;
		
		[NonSerialized]
		private Pen mLinePen ;
		
		public bool UseIconMode = false;	// using an icon representation for this shape
        public bool UseAbsentMode = false;
		public Color lineColor { get; set; }
		public string note { get; set; }
		[NonSerialized]
        private Font noteFont;
		[NonSerialized]
        private Brush noteBrush;	// used our own brush depending on the settings

		public Guid id;		// mainly used for dictionary object lookups this is not the same as the stored key

		/// <summary>
		/// The order of this list matters: the first point anchors the cross, and the last point
		/// ends the leader line and places the note.
		/// </summary>
		public LinkedList<Point> mPoints = new LinkedList<Point>();

		/// <summary>
		/// Constructor
		/// </summary>
		public Annotation() {
            Console.WriteLine("entering Annotation constructor");
            // The width of minSize doubles as the pen width for both the cross and the line.
            minSize = new Size(3,3);
			size = minSize;
			color = Color.Goldenrod;
			lineColor = Color.Black;
            noteBrush = Brushes.Black;
            note = String.Empty;
			id = System.Guid.NewGuid();

			IsMoveable = false;
			IsResizeable = false;
			UseIconMode = false;
            noteFont = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            CreateDrawingTools();
		}

		/// <summary>
		/// override the default so we can set a defualt color
		/// </summary>
		private void CreateDrawingTools()
		{
            noteFont = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            if (IsInvertedImage)
            {
                // invert the fill color.  it will be negated because ImageColorInverter.cs is getting an 
                // inverted image
                noteBrush = Brushes.White;
                // Each RGB channel is flipped and alpha is kept. For example, Goldenrod
                // (218,165,32) becomes (37,90,223).
                Color aInvertedColor = Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
                Color aInvertedLineColor = Color.FromArgb(lineColor.A, 255 - lineColor.R, 255 - lineColor.G, 255 - lineColor.B);
                mAnnotationPen = new Pen(aInvertedColor, minSize.Width);
                mLinePen = new Pen(aInvertedLineColor, minSize.Width);
            }
            else
            {
                noteBrush = Brushes.Black;
				mAnnotationPen = new Pen(color, minSize.Width);
                mLinePen = new Pen(lineColor, minSize.Width);
            }
		}

		/// <summary>
		/// Must override to test whether the point lies on the shape
		/// </summary>
		/// <param name="aPoint"></param>
		/// <returns></returns>
		public override bool ContainsPoint(Point aPoint){
			bool containsPoint = false;
            
            foreach (Point p in mPoints)
            {
                // The tolerance covers a 5x5 box, so a click at (10,10) hits any stored point from
                // (8,8) to (12,12).
                if ((Math.Abs(aPoint.X - p.X) < 3) && (Math.Abs(aPoint.Y - p.Y)) < 3)
                {
                    return true;
                }
            }

            if (mPoints.Count > 2)
            {
                // Only the first and last points define the line. Points in between are ignored
                // here. linePoints is lazy, so each Contains call reruns the generator.
                IEnumerable<Point> linePoints = GetPointsOnLine(mPoints.ToArray()[0].X, mPoints.ToArray()[0].Y, mPoints.ToArray()[mPoints.Count - 1].X, mPoints.ToArray()[mPoints.Count - 1].Y);
                if (linePoints.Contains(aPoint))
                {
                    return true;
                }

				// Starting from (x,y), the steps below test (x-1,y), (x-1,y-1), (x,y-1), (x+1,y)
				// and finally (x,y+1).
				Point modifyPoint = aPoint;
				modifyPoint.X = modifyPoint.X - 1;
                if (linePoints.Contains(modifyPoint))
                {
                    return true;
                }
                modifyPoint.Y = modifyPoint.Y - 1;
                if (linePoints.Contains(modifyPoint))
                {
                    return true;
                }
				modifyPoint.X = modifyPoint.X + 1;
                if (linePoints.Contains(modifyPoint))
                {
                    return true;
                }
                modifyPoint.X = modifyPoint.X + 1;
                modifyPoint.Y = modifyPoint.Y + 1;
                if (linePoints.Contains(modifyPoint))
                {
                    return true;
                }
                modifyPoint.X = modifyPoint.X - 1;
                modifyPoint.Y = modifyPoint.Y + 1;
                if (linePoints.Contains(modifyPoint))
                {
                    return true;
                }
            }

			return containsPoint;
		}

        /// <summary>
        /// http://en.wikipedia.org/wiki/Bresenham's_line_algorithm#Further_Uses
        /// </summary>
        /// <param name="x0"></param>
        /// <param name="y0"></param>
        /// <param name="x1"></param>
        /// <param name="y1"></param>
        /// <returns></returns>
        public IEnumerable<Point> GetPointsOnLine(int x0, int y0, int x1, int y1)
        {
            // A steep line has its axes swapped so that x always drives the loop. The endpoints
            // are then swapped so that x increases. Points are yielded from the lower-x end, so
            // the order may be the reverse of the arguments. For example, (0,0) to (4,2) gives
            // dx=4, dy=2 and an initial error of 2. It yields (0,0), (1,0), (2,1), (3,1), (4,2),
            // with y stepping each time the error drops below zero.
            bool steep = Math.Abs(y1 - y0) > Math.Abs(x1 - x0);
            if (steep) { int t; t = x0; x0 = y0; y0 = t; t = x1; x1 = y1; y1 = t; }
            if (x0 > x1) { int t; t = x0; x0 = x1; x1 = t; t = y0; y0 = y1; y1 = t; }

            int dx = x1 - x0;
            int dy = Math.Abs(y1 - y0);
            int error = dx / 2;
            int ystep = (y0 < y1) ? 1 : -1;
            int y = y0;
            for (int x = x0; x <= x1; x++)
            {
                yield return new Point((steep ? y : x), (steep ? x : y));
                error -= dy;
                if (error < 0)
                {
                    y += ystep;
                    error += dx;
                }
            }
        }

		/// <summary>
		/// Must override to draw the shape
		/// </summary>
		/// <param name="g"></param>
		public override void Draw(Graphics g){
            // Tools are rebuilt on every draw, so colour or inversion changes made since the last
            // draw take effect.
            CreateDrawingTools();
            if (UseIconMode && mPoints.Count > 0)
            {
                // The icon is two diagonals of a 10-pixel square whose corner sits 1 pixel up and
                // left of the first point.
                g.DrawLine(mAnnotationPen, mPoints.ToArray()[0].X - 1, mPoints.ToArray()[0].Y - 1, mPoints.ToArray()[0].X + 9, mPoints.ToArray()[0].Y + 9);
                g.DrawLine(mAnnotationPen, mPoints.ToArray()[0].X - 1, mPoints.ToArray()[0].Y + 9, mPoints.ToArray()[0].X + 9, mPoints.ToArray()[0].Y - 1);
                
                // if the record is an absent record then draw an absent icon
                if (UseAbsentMode)
                {
                    g.FillRectangle(new SolidBrush(Color.Transparent), mPoints.ToArray()[0].X - 1, mPoints.ToArray()[0].Y - 1, 10, 10);
                    g.DrawRectangle(mAnnotationPen, mPoints.ToArray()[0].X - 1, mPoints.ToArray()[0].Y - 1, 10, 10);                    
                }
            }
            else
            {
                // Outside icon mode, an annotation needs at least two points. With a single point,
                // nothing is drawn.
                if (mPoints.Count > 1)
                {
                    Point[] linePoints = new Point[2];
					Point noteStartPoint = mPoints.ToArray()[mPoints.Count - 1];
                    linePoints[0] = mPoints.ToArray()[0];
                    linePoints[1] = mPoints.ToArray()[mPoints.Count-1];

                    // The line start is moved 10 pixels toward the end point, horizontally and,
                    // when the end is higher, vertically. This keeps the line clear of the 5-pixel
                    // cross. For example, a start of (100,100) and an end of (50,40) give a line
                    // from (90,90), and the note is placed at (50,25).
                    if (linePoints[0].X > linePoints[1].X)
                    {
                        linePoints[0].X = linePoints[0].X - 10;
                    }
                    if (linePoints[0].X < linePoints[1].X)
                    {
                        linePoints[0].X = linePoints[0].X + 10;
                    }
                    if (linePoints[0].Y > linePoints[1].Y)
                    {
                        linePoints[0].Y = linePoints[0].Y - 10;
                        noteStartPoint.Y = noteStartPoint.Y - 15;
                    }




                    g.DrawLines(mLinePen, linePoints);

                    g.DrawLine(mAnnotationPen, mPoints.ToArray()[0].X - 5, mPoints.ToArray()[0].Y - 5, mPoints.ToArray()[0].X + 5, mPoints.ToArray()[0].Y + 5);
                    g.DrawLine(mAnnotationPen, mPoints.ToArray()[0].X - 5, mPoints.ToArray()[0].Y + 5, mPoints.ToArray()[0].X + 5, mPoints.ToArray()[0].Y - 5);

                    if ((note != null) && (note != string.Empty)){
                        StringFormat drawFormat = new StringFormat();
                        drawFormat.LineAlignment = StringAlignment.Near;
                        drawFormat.Alignment = StringAlignment.Near;
                        // The note's top-left corner sits at noteStartPoint, raised 15 pixels when
                        // the line runs upward.
                        g.DrawString(note, noteFont, noteBrush, noteStartPoint, drawFormat );
                    }
                }
            }
		}

		/// <summary>
		/// The sentinel (-1,-1) is returned until at least two points exist.
		/// </summary>
		public Point EndPoint(){
			if (mPoints.Count < 2){
				return new Point(-1,-1);
			}
			return mPoints.ToArray()[mPoints.Count-1];
		}

		public void AddPoint(Point point){
			mPoints.AddLast(point);
		}

		/// <summary>
		/// After this call mPoints is null, so any later Draw, ContainsPoint or AddPoint throws.
		/// </summary>
		public override void Dispose(){
			base.Dispose();
			mAnnotationPen = null;
			mLinePen = null;
			mPoints.Clear();
			mPoints = null;
		}
	}
}
