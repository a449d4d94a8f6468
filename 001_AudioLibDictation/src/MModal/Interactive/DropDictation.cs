/*
 * A borderless, transparent 204x53 Rad form whose Paint handler draws nothing, plus two image
 * helpers. OvalImage clips an image to the ellipse inscribed in its bounds. RoundCorners repaints
 * an image with rounded corners over a solid background color.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AudioLib.Dictation.MModal.Interactive
{
    using UILib.Helpers.LocalizedControls;

    public class DropDictation : LocalRadForm
    {
        private System.ComponentModel.IContainer components = null;

        public DropDictation()
        {
            InitializeComponent();
        }

        private void DropDictation_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Returns a new bitmap the same size as img, drawn only inside an ellipse that touches all
        /// four edges; a 100x50 image gives a 100-wide, 50-tall oval. Pixels outside the ellipse
        /// stay at the new bitmap's initial transparent value. The caller owns the returned bitmap.
        /// </summary>
        public static Image OvalImage(Image img)
        {
            Bitmap newBmp = new Bitmap(img.Width, img.Height);
            using (GraphicsPath gp = new GraphicsPath())
            {
                gp.AddEllipse(0, 0, img.Width, img.Height);

                using (Graphics gfx = Graphics.FromImage(newBmp))
                {
                    gfx.SetClip(gp);
                    gfx.DrawImage(img, Point.Empty);
                }
            }
            return newBmp;
        }

        /// <summary>
        /// CornerRadius is doubled because AddArc takes the arc's bounding box, so radius 10 gives
        /// 20x20 corner boxes. The image is painted through a TextureBrush anchored at the origin,
        /// so it lines up one-to-one. Areas outside the rounded path keep BackgroundColor.
        /// </summary>
        public Image RoundCorners(Image StartImage, int CornerRadius, Color BackgroundColor)
        {
            CornerRadius *= 2;
            Bitmap RoundedImage = new Bitmap(StartImage.Width, StartImage.Height);
            Graphics g = Graphics.FromImage(RoundedImage);
            g.Clear(BackgroundColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Brush brush = new TextureBrush(StartImage);
            GraphicsPath gp = new GraphicsPath();
            gp.AddArc(0, 0, CornerRadius, CornerRadius, 180, 90);
            gp.AddArc(0 + RoundedImage.Width - CornerRadius, 0, CornerRadius, CornerRadius, 270, 90);
            gp.AddArc(0 + RoundedImage.Width - CornerRadius, 0 + RoundedImage.Height - CornerRadius, CornerRadius, CornerRadius, 0, 90);
            gp.AddArc(0, 0 + RoundedImage.Height - CornerRadius, CornerRadius, CornerRadius, 90, 90);
            g.FillPath(brush, gp);
            return RoundedImage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(204, 53);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DropDictation";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DropDictation";
            this.Paint += new PaintEventHandler(this.DropDictation_Paint);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
