using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace UILib.Controls.DrawingTool.Shapes
{
	[Serializable]
	public class Arrow : Shape
	{
		
		[NonSerialized]
		private Pen mArrowPen ;
		
		/// <summary>
		/// Line mode and absent mode both suppress the arrowhead, whichever head style is chosen.
		/// </summary>
		public bool UseSmallArrow = false;		// use the small built-in arrowhead
        public bool UseLineMode = false;		// if true then just draw a line.
        public bool UseAbsentMode = false;	// if true then draw a box at the beginning of the line.

		public LinkedList<Point> mPoints = new LinkedList<Point>();

		public Arrow() {
            Console.WriteLine("entering Arrow constructor");

            minSize = new Size(3, 3);
			size = minSize;
			color = Color.IndianRed;

			IsMoveable = false;
			IsResizeable = false;
			UseSmallArrow = false;
            CreateSolidLinePen();
        }

		/// <summary>
		/// override the default so we can select the CustomEndCap type
		/// </summary>
		private void CreateSolidLinePen()
		{
            if (IsInvertedImage)
            {
                // invert the fill color.  it will be negated because ImageColorInverter.cs is getting an 
                // inverted image
                Color aInvertedColor = Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
                mArrowPen = new Pen(aInvertedColor, minSize.Width);
            }
            else
            {
				mArrowPen = new Pen(color, minSize.Width);
            }

            if (!(UseLineMode || UseAbsentMode))
            {
                if (UseSmallArrow)
                {
                    mArrowPen.EndCap = LineCap.ArrowAnchor;
                }
                else
                {
                    // The cap is a V from (-3,-4) through the tip (0,1) to (3,-4). Its coordinates
                    // are scaled by the pen width, which is 3 here.
                    mArrowPen.EndCap = LineCap.Custom;
                    using (GraphicsPath capPath = new GraphicsPath())
                    {
                        capPath.AddLine(-3, -4, 0, 1);
                        capPath.AddLine(0, 1, 3, -4);
                        mArrowPen.CustomEndCap = new CustomLineCap(null, capPath);
                    }
                }
            }        
		}

		/// <summary>
		/// Tests whether the point lies near one of the shape's points
		/// </summary>
		/// <param name="aPoint"></param>
		/// <returns></returns>
		public override bool ContainsPoint(Point aPoint){
			bool containsPoint = false;
			
			// Only the stored points are tested, not the segment drawn between them.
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
            if (mPoints.Count > 1)
            {
                // if the absent mode check box was checked then draw a box at the beginning of the line
                if (UseAbsentMode && mPoints.Count > 3)
                {
                    Point[] line1Points = new Point[2];
                    Point[] line2Points = new Point[2];
                    line1Points[0] = mPoints.ToArray()[0];
                    line1Points[1] = mPoints.ToArray()[1];
                    line2Points[0] = mPoints.ToArray()[2];
                    line2Points[1] = mPoints.ToArray()[mPoints.Count - 1];
                    g.DrawLines(mArrowPen, line1Points);
                    g.DrawLines(mArrowPen, line2Points);
                    // The box size is point 1 minus point 0, so it is positive only when point 1
                    // lies to the right of and below point 0.
                    g.FillRectangle(new SolidBrush(Color.Transparent), line1Points[0].X, line1Points[0].Y, line1Points[1].X - line1Points[0].X, line1Points[1].Y - line1Points[0].Y);
                    g.DrawRectangle(mArrowPen, line1Points[0].X, line1Points[0].Y, line1Points[1].X - line1Points[0].X, line1Points[1].Y - line1Points[0].Y);
                }
                else
                {
                    Point[] linePoints = new Point[2];
                    linePoints[0] = mPoints.ToArray()[0];
                    linePoints[1] = mPoints.ToArray()[mPoints.Count - 1];
                    g.DrawLines(mArrowPen, linePoints);
                }
            }
		}

		public void AddPoint(Point point){
			mPoints.AddLast(point);
		}

		public override void Dispose(){
			base.Dispose();
			mArrowPen = null;
			mPoints.Clear();
			mPoints = null;
		}
	}
}
