/*
 * A small image button, sized 22x20 with no caption, tied by ReferenceTable, ReferencePrimaryKey
 * and ReferenceColumn to the value being translated. When the user's access level for the
 * apply-translation key is not Full, the button hides itself, and at EndInit the text box named by
 * ReferenceField is widened to take over the freed space. Both the constructor and EndInit read
 * the access level, so the check runs at creation and again after designer initialization.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using UILib.Helpers;
using UILib.Managers;

namespace UILib.Controls
{
    [DefaultProperty("ReferenceField")]
    public class RadTranslateButton : Telerik.WinControls.UI.RadButton
    {
        private System.ComponentModel.IContainer components;
        
        private string mReferenceField;
        
        [Description("Gets or sets the name of the table that the translating feild belongs to ")]
        [Browsable(false)]
        public string ReferenceTable { get; set; }

        /// <summary>
        /// Holds a JSON object that maps primary key column names to values, as in the description.
        /// </summary>
        [Description("Gets or sets the json structure of the primary key(s) for the rows ex:'{\"gender_code\":\"F\"}' ")]
        [Category("Behavior")]
        [Browsable(false)]
        public string ReferencePrimaryKey { get; set; }

        [Description("Gets or sets the name of the column for the translating feild ")]
        [Category("Behavior")]
        [Browsable(false)]
        public string ReferenceColumn { get; set; }

        /// <summary>
        /// Names the control, searched for under Parent, that is widened when the button is hidden.
        /// </summary>
        [Description("Gets or sets the name of the column for the translating feild ")]
        [Category("Behavior")]
        [Browsable(true)]
        public string ReferenceField 
        { 
            get
            {
                return mReferenceField;
            }
            set
            {
                mReferenceField = value;
            }
        }

        [Browsable(false)]
        public string Value { get; set; }

        /// <summary>
        /// Overriding with an auto-property gives Text its own storage, so reads and writes through
        /// it never reach base.Text; the constructor writes base.Text directly to clear the shown
        /// caption.
        /// </summary>
        [DefaultValue("")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text { get; set; }

        public RadTranslateButton()
        {
            mReferenceField = "";
            InitializeComponent();
            // Any access level other than Full hides the button at construction.
            if (AccessManager.GetAccessLevel("Config.lookupeditor.ApplyTranslation") != Level.Full)
            { 
                this.Visible = false;
                if (!string.IsNullOrEmpty(ReferenceField))
                {
                    Control wControl = Parent.Controls.Find(ReferenceField, true).FirstOrDefault();
                    if (wControl != null)
                    {
                        if (wControl is TTextbox || wControl is Telerik.WinControls.UI.RadTextBox)
                        {
                            wControl.Size = new System.Drawing.Size(wControl.Size.Width + this.Size.Width, wControl.Size.Height);                          
                        }
                    }
                }
            }
            base.Text = "";
            Image = UILib.Properties.Resources.Translate;
            Size = new System.Drawing.Size(22, 20);
            AutoSize = false;
        }

        public override void EndInit()
        {
            if (!DesignerMode.IsDesignerMode)
            {
                // Skipped at design time, so the designer layout is left as drawn.
                if (AccessManager.GetAccessLevel("Config.lookupeditor.ApplyTranslation") != Level.Full && !string.IsNullOrEmpty(ReferenceField))
                {
                    // Find searches all descendants of Parent, and the first match is used.
                    Control wControl = Parent.Controls.Find(ReferenceField, true).FirstOrDefault();
                    if (wControl != null)
                    {
                        if (wControl is TTextbox || wControl is Telerik.WinControls.UI.RadTextBox)
                        {
                            // Fill-docked boxes already take all the space, so only other boxes
                            // grow: a 200-wide box beside this 22-wide button becomes 232.
                            if (wControl.Dock != DockStyle.Fill)
                            {
                                wControl.Size = new System.Drawing.Size(wControl.Size.Width + this.Size.Width +10 , wControl.Size.Height);
                            }
                        }
                    }
                }
            }
            base.EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.Text = "";
        }

        #endregion
    }
}
