/*
 * Enumerates edge orientations and drawable shape kinds; Edge.None is the default value.
 */
namespace UILib.Controls.DrawingTool.Shapes
{
    public enum Edge
    {
        None,
        Vertical,
        Horizontal
    }

    public enum ShapeTypes
    {
        Circle,
        Square,
        Triangle,
        Line,
        Arrow,
        Annotation
    }


}
