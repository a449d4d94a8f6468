/*
 * Wraps a Telerik text box so its text is always trimmed, both when read and when written. When it
 * loses focus, it copies its text into every other TTextbox under the same content container that
 * is bound to the same data source and field. It records whether it was ever entered. On disposal
 * it detaches itself from its parent, including the internal ReflectParent property reached by
 * reflection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using UILib.Helpers;

namespace UILib.Controls {
    public class TTextbox : RadTextBox, ICustomControlCacheData {
        /// <summary>
        /// While true, the Text setter ignores every assignment, including the one Sync makes.
        /// </summary>
        public bool SusspendTextChanges;

        public TTextbox() {
            AutoSize = false;
            TabStop = true;
            // Persist is only wired at run time, so it never runs inside the designer.
            if (!DesignerMode.IsDesignerMode) {
                Leave += TTextbox_Leave;
            }
            SecureTextBoxHelper = new SecureTextBoxHelper(this);
        }

        public SecureTextBoxHelper SecureTextBoxHelper { get; set; }


        /// <summary>
        /// Reports the base RadTextBox type name so themes style this subclass like a plain
        /// RadTextBox.
        /// </summary>
        public override string ThemeClassName {
            get { return typeof(RadTextBox).FullName; }
        }

        protected override void Dispose(bool disposing) {
            // Parent references are cleared before the base disposal runs.
            ClearReflectParentProperty();
            base.Dispose(disposing);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text {
            get {
                // A stored "  abc " is read back as "abc".
                return base.Text.Trim();
            }
            set {
                if (SusspendTextChanges) return;
                // Null clears the text. Otherwise the trimmed value is written only when it
                // differs, so setting " a " over "a" changes nothing.
                if (value == null && base.Text != null) {
                    if (base.Text.Length > 0) base.Text = string.Empty;
                } else if (base.Text != value.Trim()) {
                    base.Text = value.Trim();
                }
            }
        }
        private bool mWasVisited;
        protected override void OnEnter(EventArgs aArgs) {
            // Set on the first entry and never reset.
            mWasVisited = true;
            base.OnEnter(aArgs);
        }

        void TTextbox_Leave(object sender, EventArgs e) {
            Persist();
        }

        internal void Persist() {
            // Re-queues itself on the UI thread when called from another thread.
            if (InvokeRequired) {
                BeginInvoke(new Action(Persist));
                return;
            }
            var vControls = UILib.Helpers.CtrHelper.GetControls(CtrHelper.GetContentBase(this)); // Get all controls
            foreach (Control ctrl in vControls) {
                if (ctrl is TTextbox) {
                    // Only the first binding of each box is compared.
                    if ((((TTextbox)ctrl).DataBindings.Count > 0) && (DataBindings.Count > 0)) { // If both text boxes have databindings...
                        if (((TTextbox)ctrl).DataBindings[0].DataSource == DataBindings[0].DataSource) { // ...bound to the same datasource
                            if ((((TTextbox)ctrl).DataBindings[0].BindingMemberInfo.BindingField == DataBindings[0].BindingMemberInfo.BindingField)) { // if the same table and column
                                if (ctrl != this) {
                                    ((TTextbox)ctrl).Sync(this);
                                }
                            }
                        }
                    }
                }
            }
        }
        private void Sync(TTextbox aTextBox) {
            // Goes through the Text setter, so the value is trimmed and SusspendTextChanges is
            // honoured.
            this.Text = aTextBox.Text;
        }

        public bool WasVisited {
            get {
                return mWasVisited;
            }
        }
        public string FullTabIndex {
            get { return mFullTabIndex; }
            set { mFullTabIndex = value; }
        }
        string mFullTabIndex;

        void ClearReflectParentProperty() {
            // The reflected property is looked up once and cached in a static field shared by all
            // instances.
            if (mReflectParentProperty == null) {
                // (reflect) access internal/private control property
                mReflectParentProperty = typeof(System.Windows.Forms.Control).GetProperty("ReflectParent",
                                         System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            }
            mReflectParentProperty?.SetValue(this, null);
            // The public Parent is cleared as well.
            base.Parent = null;
        }

        static System.Reflection.PropertyInfo mReflectParentProperty;
    }
}
