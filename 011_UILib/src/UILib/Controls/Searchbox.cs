/*
 * A search field built from a TTextbox whose inner text box item is moved, together with an X
 * button element, into a dock panel, with the item docked left and the button docked right. Typing
 * raises SearchTextChanged, and key releases raise KeyUp. The X clears the text and refocuses, and
 * focusing the field selects all its text. BuildSearchBox must run after InitializeComponent,
 * which creates txtSearch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace UILib.Controls
{
    public class Searchbox : UserControl, ISupportInitialize
    {
        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private TTextbox txtSearch;
        #endregion

        public Searchbox()
        {
            InitializeComponent();
            BuildSearchBox();
            this.GotFocus += Searchbox_GotFocus;
        }

        /// <summary>
        /// Focus given to the user control is passed on to the inner text box.
        /// </summary>
        private void Searchbox_GotFocus(object sender, EventArgs e)
        {
            this.txtSearch.Focus();
        }

        private void BuildSearchBox()
        {
            RadButtonElement wDeleteSearch = new RadButtonElement("X");
            // Removing before adding keeps a single handler.
            wDeleteSearch.Click -= wDeleteSearch_Click;
            wDeleteSearch.Click += wDeleteSearch_Click; ;

            RadTextBoxItem wTextBoxItem = txtSearch.TextBoxElement.TextBoxItem;


            wTextBoxItem.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            wTextBoxItem.KeyUp -= wTextBoxItem_KeyUp;
            wTextBoxItem.KeyUp += wTextBoxItem_KeyUp;
            wTextBoxItem.GotFocus += WTextBoxItem_GotFocus;
            wTextBoxItem.TextChanged += WTextBoxItem_TextChanged;



            // The item is detached from the text box element and re-added inside the dock panel,
            // which then takes its place as the element's child.
            txtSearch.TextBoxElement.Children.Remove(wTextBoxItem);
            DockLayoutPanel.SetDock(wTextBoxItem, Telerik.WinControls.Layouts.Dock.Left);
            DockLayoutPanel.SetDock(wDeleteSearch, Telerik.WinControls.Layouts.Dock.Right);
            DockLayoutPanel wLayOutPanel = new DockLayoutPanel();
            wLayOutPanel.Children.Add(wDeleteSearch);
            wLayOutPanel.Children.Add(wTextBoxItem);

            txtSearch.TextBoxElement.Children.Add(wLayOutPanel);

        }

        private void WTextBoxItem_TextChanged(object sender, EventArgs e)
        {
            if (SearchTextChanged != null)
            {
                // The sender passed on is the inner text box item, not the Searchbox.
                SearchTextChanged.Invoke(sender, e);
            }
        }

        private void WTextBoxItem_GotFocus(object sender, EventArgs e)
        {
            this.txtSearch.SelectAll();
        }

        /// <summary>
        /// This event hides Control.KeyUp on this type and carries the inner item's key-up events.
        /// </summary>
        public event EventHandler<KeyEventArgs> KeyUp;
        public event EventHandler SearchTextChanged;

        public string NullText
        {
            get { return txtSearch.NullText; }
            set { txtSearch.NullText = value; }
        }

        public string SearchText
        {
            get { return txtSearch.Text; }
            set { txtSearch.Text = value; }
        }

        private void wTextBoxItem_KeyUp(object sender, KeyEventArgs e)
        {
            if (KeyUp != null)
            {
                KeyUp.Invoke(sender, e);
            }
        }

        private void wDeleteSearch_Click(object sender, EventArgs e)
        {
            this.txtSearch.Text = "";
            this.txtSearch.Focus();
        }

        /// <summary>
        /// Left empty so designer code that calls ISupportInitialize on this control has something
        /// to call; all setup happens in the constructor.
        /// </summary>
        public void BeginInit()
        {

        }

        public void EndInit()
        {
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSearch = new TTextbox();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            this.SuspendLayout();

            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Location = new System.Drawing.Point(0, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(150, 20);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.AutoSize = false;
            this.txtSearch.TabStop = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.txtSearch);
            this.Name = "Searchbox";
            this.Size = new System.Drawing.Size(150, 20);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
