/*
 * Returns the straight-line distance between two points, rounded to an int; for example, (0,0) to
 * (3,4) gives 5.
 */
using System;
using System.Drawing;

namespace UILib.Controls.DrawingTool
{
	public static class PointHelper
	{
		public static int DistanceBetweenPoints(Point aPoint1, Point aPoint2)
		{
			return Convert.ToInt32(Math.Sqrt(Math.Pow((double)(aPoint1.X - aPoint2.X), 2) + Math.Pow((double)(aPoint1.Y - aPoint2.Y), 2)));
		}

	}
}
