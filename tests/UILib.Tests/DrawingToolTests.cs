/*
 * Round-trips shapes through SaveLoad's byte-array serializer together with a background bitmap.
 * The tests check that shape types, their order and a Lines shape's points survive, and that the
 * metadata list returned by the loader holds a BackgroundsMatch pair telling whether the loading
 * background equals the saving one.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using UILib.Controls.DrawingTool;
using UILib.Controls.DrawingTool.Shapes;
using Xunit;

namespace UILib.Tests
{
    public class DrawingToolTests
    {
        [Fact]
        public void SavedShapesLoadBackWithTheirBackgroundVerified()
        {
            using (var background = new Bitmap(40, 30))
            {
                var shapes = new List<Shape> { new Circle(), new Square() };

                // The same bitmap is passed to both save and load, so the metadata is expected to
                // report a match.
                byte[] saved = SaveLoad.SerializeShapesToArray(shapes, background);
                ArrayList meta;
                List<Shape> loaded = SaveLoad.DeserializeShapesFromArray(saved, background, out meta);

                Assert.Equal(2, loaded.Count);
                Assert.IsType<Circle>(loaded[0]);
                Assert.IsType<Square>(loaded[1]);
                // The metadata is an untyped ArrayList; the check relies on KeyValuePair value
                // equality of both the key and the flag.
                Assert.Contains(new KeyValuePair<string, bool>("BackgroundsMatch", true), meta.ToArray());
            }
        }

        [Fact]
        public void SavedScarLinesLoadBackWithTheirPoints()
        {
            using (var background = new Bitmap(40, 30))
            {
                var scar = new Lines();
                scar.AddPoint(new Point(5, 7));
                scar.AddPoint(new Point(30, 20));

                byte[] saved = SaveLoad.SerializeShapesToArray(new List<Shape> { scar }, background);
                ArrayList meta;
                List<Shape> loaded = SaveLoad.DeserializeShapesFromArray(saved, background, out meta);

                Assert.Equal(new[] { new Point(5, 7), new Point(30, 20) }, ((Lines)Assert.Single(loaded)).mPoints);
            }
        }

        [Fact]
        public void LoadingOverAnotherBackgroundReportsTheMismatch()
        {
            using (var background = new Bitmap(40, 30))
            using (var other = new Bitmap(40, 30))
            {
                // The two bitmaps are the same 40x30 size and differ only in their pixels once
                // this one is cleared to red.
                using (Graphics g = Graphics.FromImage(other))
                    g.Clear(Color.Red);
                byte[] saved = SaveLoad.SerializeShapesToArray(new List<Shape> { new Circle() }, background);

                ArrayList meta;
                SaveLoad.DeserializeShapesFromArray(saved, other, out meta);

                Assert.Contains(new KeyValuePair<string, bool>("BackgroundsMatch", false), meta.ToArray());
            }
        }
    }
}
