/*
 * A scheduler that, while Ctrl is held, turns the mouse wheel into ZoomInEvent and ZoomOutEvent
 * instead of scrolling. Key down sets IsScrollWheelZoom from the Ctrl state, any key up clears it,
 * and OnMouseWheel reads it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace UILib.Controls
{
    public class RScheduler : RadScheduler
    {
        public RScheduler()
        {
        }

        public override string ThemeClassName
        {
            get
            {
                // Uses the stock scheduler theme for this subclass.
                return typeof(RadScheduler).FullName;
            }
        }

        public bool IsScrollWheelZoom { get; set; }
        /// <summary>
        /// True while a zoom handler runs; wheel events that arrive during that time are ignored.
        /// </summary>
        private bool IsZooming;
        public event EventHandler ZoomInEvent;
        public event EventHandler ZoomOutEvent;
      
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (IsScrollWheelZoom)
            {
                if (IsZooming)
                    return;

                // An upward wheel (positive Delta) zooms in, a downward wheel zooms out, and zero
                // does nothing. In zoom mode the base handler is skipped, so the view does not
                // scroll.
                if (e.Delta > 0)
                {
                    if (ZoomInEvent != null)
                    {
                        IsZooming = true;
                        ZoomInEvent.Invoke(this, null);
                        IsZooming = false;
                    }
                }
                else if (e.Delta < 0)
                {
                    if (ZoomOutEvent != null)
                    {
                        IsZooming = true;
                        ZoomOutEvent.Invoke(this, null);
                        IsZooming = false;
                    }
                }
            }
            else
            {
                base.OnMouseWheel(e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // IsScrollWheelZoom can also be set from outside; this overwrites it on every key
            // press.
            IsScrollWheelZoom = e.Control;
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            IsScrollWheelZoom = false;
            base.OnKeyUp(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Clearing the events releases subscribers before the control is disposed.
            ZoomInEvent = null;
            ZoomOutEvent = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
