/*
 * A TableLayoutPanel that turns on user painting, all painting in WM_PAINT and optimized double
 * buffering, so its drawing goes through an off-screen buffer. The container overload also
 * registers the panel with a designer container.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace UILib.Controls
{
    public class DBLayoutPanel : TableLayoutPanel
    {
        private System.ComponentModel.IContainer components;
        public DBLayoutPanel()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public DBLayoutPanel(IContainer container)
        {
            // Adding the panel to the container lets the container dispose it along with itself.
            container.Add(this);

            InitializeComponent();
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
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
            this.components = new System.ComponentModel.Container();
        }
    }
}
