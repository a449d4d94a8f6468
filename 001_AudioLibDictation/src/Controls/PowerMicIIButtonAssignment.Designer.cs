namespace AudioLib.Dictation.Controls
{
    using Telerik.WinControls.UI;
    public partial class PowerMicIIButtonAssignment
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private RadPanel pnlPedalFunctions;
        private RadLabel lblCustomLeft;
        private RadLabel lblTabBackward;
        private RadLabel lblScan;
        private UILib.Controls.RDropDownBox mTranscribeDropDownList;
        private UILib.Controls.RDropDownBox mCustomLeftDropDownList;
        private Telerik.WinControls.UI.RadLabel lblTranscribe;
        private Telerik.WinControls.UI.RadLabel lblEnterSelect;
        private UILib.Controls.RDropDownBox mTabBackwardDropDownList;
        private UILib.Controls.RDropDownBox mCustomRightDropDownList;
        private Telerik.WinControls.UI.RadLabel lblCustomRight;
        private UILib.Controls.RDropDownBox mEnterSelectDropDownList;
        private UILib.Controls.RDropDownBox mScanDropDownList;
        private Telerik.WinControls.UI.RadLabel lblFastForward;
        private Telerik.WinControls.UI.RadLabel lblRewind;
        private UILib.Controls.RDropDownBox mRewindDropDownList;
        private UILib.Controls.RDropDownBox mFastForwardDropDownList;
        private Telerik.WinControls.UI.RadLabel lblStopPlay;
        private Telerik.WinControls.UI.RadLabel lblDictate;
        private UILib.Controls.RDropDownBox mDictateDropDownList;
        private UILib.Controls.RDropDownBox mStopPlayDropDownList;
        private Telerik.WinControls.UI.RadLabel lblTabForward;
        private UILib.Controls.RDropDownBox mTabForwardDropDownList;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void ControlLoad(object sender, System.EventArgs e)
        {
            base.ControlLoad(sender, e);
        }
    }
}
