using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace UILib.Controls.DrawingTool.Shapes
{
	/// <summary>
	/// Circle Shape.
	/// </summary>
	[Serializable]
	public class Circle : Shape
	{

        [NonSerialized]
		private Brush mSolidBrush ;

		/// <summary>
		/// Constructor
		/// </summary>
		public Circle() {
			// Size is the full diameter, centred on center. With 15, integer division gives a box
			// starting 7 px before the centre.
			minSize = new Size(15,15);
			size = minSize;
			color = Color.FromArgb(200, Color.Brown);

			IsMoveable = true;
			IsResizeable = true;
            CreateSolidBrush();
        }

        /// <summary>
        /// override so that we can adjust the colors for dark images
        /// </summary>
        private void CreateSolidBrush()
        {
            // Inversion keeps alpha, so the 200 transparency of the default colour survives.
            if (IsInvertedImage)
            {
                // invert the fill color.  it will be negated because ImageColorInverter.cs is getting an 
                // inverted image
                Color aInvertedColor = Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
                mSolidBrush = new SolidBrush(aInvertedColor);
            }
            else
            {
                mSolidBrush = new SolidBrush(color);
            }
        }

		/// <summary>
		/// Must override to draw the shape
		/// </summary>
		/// <param name="g"></param>
		public override void Draw(Graphics g){
            CreateSolidBrush();
			g.FillEllipse(mSolidBrush, center.X - (size.Width/2), center.Y - (size.Height/2), size.Width, size.Height);
			g.DrawEllipse(mOutlinePen, center.X - (size.Width/2), center.Y - (size.Height/2), size.Width, size.Height);
		}

		public override void Dispose(){
			base.Dispose();
			mSolidBrush = null;
		}
	}
}
