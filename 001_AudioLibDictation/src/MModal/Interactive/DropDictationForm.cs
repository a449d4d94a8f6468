/*
 * A borderless 284x109 form that, on every paint, builds a rounded-rectangle path, makes it the
 * window's Region so everything outside is clipped, and outlines it with a black pen 4 pixels
 * wide.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AudioLib.Dictation.MModal.Interactive
{
    using UILib.Helpers.LocalizedControls;

    public class DropDictationForm : LocalRadForm
    {
        private System.ComponentModel.IContainer components = null;

        public DropDictationForm()
        {
            InitializeComponent();
        }

        private void DropDictationForm_Paint(object sender, PaintEventArgs e)
        {
            // Create graphics path. 
            GraphicsPath myPath2 = new GraphicsPath();
            myPath2.StartFigure();
            // Each corner arc uses a 40x40 box, giving a 20-pixel radius. At a width of 284, the
            // top edge runs from x=40 to x=244 between the two top arcs.
            myPath2.AddArc(new Rectangle(0, 0, 40, 40), 180, 90);
            myPath2.AddLine(40, 0, Width - 40, 0);
            myPath2.AddArc(new Rectangle(Width - 40, 0, 40, 40), -90, 90);
            myPath2.AddLine(Width, 40, Width, Height - 40);
            myPath2.AddArc(new Rectangle(Width - 40, Height - 40, 40, 40), 0, 90);
            myPath2.AddLine(Width - 40, Height, 40, Height);
            myPath2.AddArc(new Rectangle(0, Height - 40, 40, 40), 90, 90);
            myPath2.CloseFigure();
            // Setting the Region on each paint makes the window shape follow the current Width and
            // Height after a resize.
            this.Region = new Region(myPath2);
            SolidBrush blackbrush = new SolidBrush(Color.Black);
            Pen blackpen = new Pen(blackbrush, 4);
            // The pen is centered on the path and the Region clips the outer half, so only part of
            // the 4-pixel outline shows.
            e.Graphics.DrawPath(blackpen, myPath2);
            blackpen.Dispose();
            myPath2.Dispose();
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 109);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DropDictationForm";
            this.Text = "DropDictationForm";
            this.Paint += new PaintEventHandler(this.DropDictationForm_Paint);
            this.ResumeLayout(false);
        }
    }
}
