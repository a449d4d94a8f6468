/*
 * Applies border, status-bar and background colors to the owning control e by storing them in its
 * fields and asking for a repaint; most setters first create the control's handle so its buffers
 * exist.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using System.Windows.Forms;

namespace CalvoTia.TE {
    internal partial class CDraw:COp {
        public bool TerSetBorderLineColor(Color BorderLineColor) {
            e.PageBorderLineColor = BorderLineColor;
            e.Invalidate();
            return true;
        }

        public bool TerSetStatusColor(Color TextColor, Color BkColor) {
            if (!e.IsHandleCreated) e.TerCreateControl();
            e.StatusColor = TextColor;
            e.StatusBkColor = BkColor;
            if (e.ToolbarBrush != null) e.ToolbarBrush.Dispose();
            // The brush keeps the color it was built with, so it is rebuilt after the old one is
            // disposed.
            e.ToolbarBrush = new SolidBrush (e.StatusBkColor);
            if (e.TerTlb != null) e.TerTlb.Invalidate();
            if (e.PvTlb != null) e.PvTlb.Invalidate();
            // Marks the ruler for redrawing on the next paint.
            e.RulerPending = true;
            e.Invalidate();
            return true;
        }
        public Graphics TerGetBufferGr() {
            if (!e.IsHandleCreated) e.TerCreateControl();
            return e.BufGr;
        }

        public bool TerSetCtlColor(Color BkColor, bool repaint) {
            if (!e.IsHandleCreated) e.TerCreateControl();
            e.TextDefBkColor = e.TextBorderColor = BkColor;
            // Only a true repaint argument redraws through TerRepaint; otherwise the control is
            // just invalidated.
            if (repaint) e.TerRepaint(true);
            else e.Invalidate();
            return true;
        }
    }
}
