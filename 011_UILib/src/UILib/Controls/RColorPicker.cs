/*
 * A color box whose color dialog shows only the basic colors, with custom colors and color saving
 * turned off, styled with the stock color box theme. Dispose tears down the components container,
 * the color dialog and the base control, in that order.
 */
using System;
using Telerik.WinControls.UI;

namespace UILib.Controls
{
    public class RColorPicker : RadColorBox 
    {
        public RColorPicker()
        {
            InitializeComponent();
            this.ColorDialog.ColorDialogForm.ShowBasicColors = true;
            this.ColorDialog.ColorDialogForm.AllowColorSaving = false;
            this.ColorDialog.ColorDialogForm.ShowCustomColors = false;
        }


        public override string ThemeClassName
        {
            get
            {
                // Returning the base type's name lets the stock color box theme apply to this
                // subclass.
                return typeof(RadColorBox).FullName;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Each step has its own try block, so a failure in one is logged as a warning and the
            // later steps still run; no exception leaves Dispose.
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            catch (Exception ex)
            {
                CommonLib.Logger.WriteWarning("Caught exception: " + ex.ToString());
            }
            try
            {

                if (this.ColorDialog != null)
                {
                    this.ColorDialog.Dispose();
                }
            }
            catch (Exception ex)
            {
                CommonLib.Logger.WriteWarning("Caught exception: " + ex.ToString());
            }
            try
            {
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                CommonLib.Logger.WriteWarning("Caught exception: " + ex.ToString());
            }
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
