/*
 * Holds four private auto-properties (colour, size, text and icon) and an empty constructor.
 */
using System.Drawing;

namespace UILib.Controls.DrawingTool
{
	public class ShapeTool
	{
		Color color { get; set; }
		int size { get; set; }
		string Text { get; set; }
		Image icon { get; set; }

		public ShapeTool()
		{
			
		}
	}
}
