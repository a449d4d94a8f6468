/*
 * A polyline shape: points appended through AddPoint are drawn as one connected line. Outside pen
 * mode, AddPoint also records short ticks across the direction of travel. A tick is added each
 * time a point lands more than 15 pixels from the previous tick point. Pen mode uses rounded caps
 * and joins and draws no ticks. Scar-icon mode adds a diagonal mark at the start and narrows the
 * pen. The pen is rebuilt on every Draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace UILib.Controls.DrawingTool.Shapes
{
	[Serializable]
	public class Lines : Shape
	{
		
		[NonSerialized]
		private Pen mLinePen ;
		
		public bool UsePenMode = false;
        public bool UseScarIconMode = false;

		public LinkedList<Point> mPoints = new LinkedList<Point>();
        /// <summary>
        /// Unlike the pen, the tick list and the last tick point are serialized along with the
        /// shape.
        /// </summary>
        private List<Point[]> mCrossLines = new List<Point[]>();
        private Point mLastScarPoint = new Point(0, 0);

		public Lines() {
            Console.WriteLine("entering Lines constructor");

            minSize = new Size(5,5);
			size = minSize;
			color = Color.RosyBrown;

			IsMoveable = false;
			IsResizeable = false;
			UsePenMode = false;
            UseScarIconMode = false;
            CreateSolidLinePen();
        }

		private void CreateSolidLinePen()
		{
            // In scar-icon mode this permanently overwrites minSize, so the pen stays 4 pixels
            // wide on every later draw.
            if (UseScarIconMode)
            {
                minSize = new Size(4, 4);
            }

            if (IsInvertedImage)
            {
                // invert the fill color.  it will be negated because ImageColorInverter.cs is getting an 
                // inverted image
                Color aInvertedColor = Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
                mLinePen = new Pen(aInvertedColor, minSize.Width);
            }
            else
            {
				mLinePen = new Pen(color, minSize.Width);
           }

            // rounded style? used for pen like mode
            if (UsePenMode)
			{
				mLinePen.EndCap = LineCap.Round;
				mLinePen.StartCap = LineCap.Round;
				mLinePen.LineJoin = LineJoin.Round;
			}
		}

		/// <summary>
		/// Tests whether the point lies near one of the shape's points
		/// </summary>
		/// <param name="aPoint"></param>
		/// <returns></returns>
		public override bool ContainsPoint(Point aPoint){
			bool containsPoint = false;
			
			foreach(Point p in mPoints){
				if ((Math.Abs(aPoint.X - p.X) < 3) && (Math.Abs(aPoint.Y - p.Y)) < 3){
					return true;					
				}	
			}
			return containsPoint;
		}

		/// <summary>
		/// Must override to draw the shape
		/// </summary>
		/// <param name="g"></param>
		public override void Draw(Graphics g){
            CreateSolidLinePen();
			if (mPoints.Count > 1){
				g.DrawLines(mLinePen, mPoints.ToArray());
			}

            if (UseScarIconMode && mPoints.Count > 0)
            {
                // add a mark to the start of the scar representing the center of the scar
                g.DrawLine(mLinePen, new Point() { X = mPoints.ToArray()[0].X + 2, Y = mPoints.ToArray()[0].Y + 8 }, new Point() { X = mPoints.ToArray()[0].X + 8, Y = mPoints.ToArray()[0].Y + 2 });
            }
            // Ticks are drawn only once at least two exist, so a single recorded tick stays
            // hidden.
            if (!UsePenMode && mCrossLines.Count > 1)
            {
                foreach (Point[] p in mCrossLines)
                {
                    g.DrawLine(mLinePen, p[0], p[1]);
                }
            }
		}

		public void AddPoint(Point point){
			mPoints.AddLast(point);
            // mLastScarPoint starts at (0,0), so the first point more than 15 pixels from the
            // origin gets a tick.
            if (!UsePenMode && PointHelper.DistanceBetweenPoints(mLastScarPoint, point) > 15)
            {
                double x = (double)point.X - (double)mLastScarPoint.X;
                double y = (double)point.Y - (double)mLastScarPoint.Y;
                // Atan of the step direction is taken. Because the points are more than 15 apart,
                // x and y are never both zero. A vertical step (x=0) gives plus or minus pi/2.
                double angle = Math.Atan(y / x);
                int crossDistance = 8;

                // The tick runs from (px-8sinθ, py+8cosθ) to (px+8sinθ, py-8cosθ), a 16-pixel
                // segment perpendicular to the step. For example, a horizontal step (θ=0) gives a
                // vertical tick from (px,py+8) to (px,py-8). The int casts truncate toward zero.
                int x1 = (int)((double)point.X - ((double)crossDistance * Math.Sin((double)angle)));
                int x2 = (int)((double)point.X + ((double)crossDistance * Math.Sin((double)Math.PI - (double)angle)));
                int y1 = (int)((double)point.Y + ((double)crossDistance * Math.Cos((double)angle)));
                int y2 = (int)((double)point.Y + ((double)crossDistance * Math.Cos((double)Math.PI - (double)angle)));

                mCrossLines.Add(new Point[] { new Point() { X = x1, Y = y1 }, new Point() { X = x2, Y = y2 } });
                mLastScarPoint = point;
            }
		}

		/// <summary>
		/// After this call mCrossLines is null, so Draw outside pen mode and AddPoint outside pen
		/// mode both throw.
		/// </summary>
		public override void Dispose(){
			base.Dispose();
			mLinePen = null;
            mCrossLines.Clear();
            mCrossLines = null;
		}
	}
}
