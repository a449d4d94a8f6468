/*
 * Provides a Telerik drop-down text box with suggest-mode autocomplete, and a variant whose list
 * element finds exact text matches through a case-insensitive hash index once the list holds more
 * than 1000 items. TxtWithAuthCompleteIndexed swaps in that element through the element factory,
 * so its list element uses the indexed FindStringExact. The index maps each item text to its first
 * position. The lookup itself rebuilds the index whenever the index's size, or the entry it
 * probes, disagrees with Items. The base control hides its inner borders, hooks key handlers,
 * raises BeforeLostFocus ahead of LostFocus, and tears down its lookup data source when disposed.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using CommonLib;
using System.ComponentModel;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Elements;
using UILib.Helpers;

namespace UILib.Controls
{
    public class RDropDownListElementForMultiType : RadDropDownListElement
    {
        /// <summary>
        /// Maps item text, compared with the invariant culture and ignoring case, to its position
        /// in Items; it stays null until the first indexed lookup.
        /// </summary>
        private Hashtable mIndexes;

        public void IndexItems()
        {
            // A fresh table replaces the old one, so entries for removed items don't survive a
            // rebuild.
            mIndexes = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
            for (var i = 0; i < Items.Count; i++)
            {
                // Duplicate texts (ignoring case) share one key, and the first index is kept; the
                // entry count then stays below Items.Count, so every lookup rebuilds the index.
                if (!mIndexes.ContainsKey(Items[i].ToString()))
                {
                    mIndexes[Items[i].ToString()] = i;
                }
            }
        }

        /// <summary>
        /// True only when s has an entry and the item at that stored position still has that text.
        /// This catches an index made stale by edits that kept Items.Count the same, such as
        /// replacing one item. It relies on FindStringExact testing mIndexes for null first.
        /// </summary>
        private bool IndexMatches(string s)
        {
            if (!mIndexes.ContainsKey(s))
            {
                return false;
            }

            var i = (int)mIndexes[s];
            return i < Items.Count && string.Equals(Items[i].ToString(), s, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Only the single-argument overload uses the index; this one always runs the base search
        /// from startIndex.
        /// </summary>
        public override int FindStringExact(string s, int startIndex)
        {
            return base.FindStringExact(s, startIndex);
        }

        public override int FindStringExact(string s)
        {
            // Lists of 1000 items or fewer skip the index and fall through to the base search.
            if (Items.Count > 1000)
            {
                // The index is rebuilt whenever its entry count differs from the item count, so
                // the first lookup after a load pays the full build cost; a missing or outdated
                // entry also rebuilds it.
                if (mIndexes == null || mIndexes.Count != Items.Count || !IndexMatches(s))
                {
                    IndexItems();
                }

                if (mIndexes != null)
                {
                    if (mIndexes.ContainsKey(s))
                    {
                        // Returns the first position stored for that text. For example, with
                        // "Apple" at 3 and "APPLE" at 7, looking up "apple" gives 3.
                        return (int)mIndexes[s];
                    }

                    return  -1;
                }
            }

            return base.FindStringExact(s);
        }
    }

    public class TxtWithAuthCompleteIndexed : TxtWithAuthComplete
    {
        /// <summary>
        /// Factory override, so this control's list element is the indexed element.
        /// </summary>
        protected override RadDropDownListElement  CreateDropDownListElement()
        {
            return new RDropDownListElementForMultiType();
        }
    }
    public partial class TxtWithAuthComplete : RDropDownBox
    {
        /// <summary>
        /// Reports RadDropDownList's type name, so the theme for that type styles this control
        /// instead of one keyed to this class's name.
        /// </summary>
        public override string ThemeClassName
        {
            get { return typeof(RadDropDownList).FullName; }
        }

        /// <summary>
        /// Creates a new auto complete text box
        /// </summary>
        public TxtWithAuthComplete()
        {
            this.MinimumSize = new System.Drawing.Size(150, 16);

            // Keeps a 1-pixel border on the list element, while the next line and the loop below
            // hide the text box and editor borders, so a single outline shows.
            this.DropDownListElement.BorderThickness = new Padding(1, 1, 1, 1);
            this.DropDownListElement.TextBox.Border.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            this.Padding = new Padding(0, 0, 0, 0);
            this.Margin = new Padding(0, 0, 0, 0);
            this.DropDownListElement.TextBox.Padding = new Padding(2, 1, 2, 1);


            foreach (Telerik.WinControls.RadElement element in this.DropDownListElement.EditorElement.Children)
            {
                if (element is BorderPrimitive)
                {
                    ((BorderPrimitive)element).Visibility = Telerik.WinControls.ElementVisibility.Hidden;
                }
            }

            this.AutoCompleteMode = AutoCompleteMode.Suggest;
            
            // The handlers go on the inner text box item, since that is where typed keys arrive.
            this.DropDownListElement.EditableElement.TextBox.TextBoxItem.PreviewKeyDown += new PreviewKeyDownEventHandler(TextBoxItem_PreviewKeyDown);

            this.DropDownListElement.EditableElement.TextBox.TextBoxItem.KeyUp += new KeyEventHandler(TextBoxItem_KeyUp);
        }

        public event EventHandler BeforeLostFocus;
        /// <summary>
        /// Raises BeforeLostFocus before base.OnLostFocus, so its subscribers run ahead of
        /// LostFocus handlers.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            if (this.BeforeLostFocus != null)
            {
                this.BeforeLostFocus(this, e);
            }

            base.OnLostFocus(e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Bindings are cleared first, so none pushes values while the data source is being
                // torn down.
                this.DataBindings.Clear();
                try
                {
                    LookupValuesCollection lookupDataSource = this.DataSource as LookupValuesCollection;
                    // Both sources are detached before the collection is disposed, so the control
                    // no longer refers to it.
                    this.DataSource = null;
                    this.AutoCompleteDataSource = null;
                    if (lookupDataSource != null)
                    {
                        lookupDataSource.UnRegisterEvents();
                        lookupDataSource.Dispose();
                        lookupDataSource.Clear();
                    }
                }
                catch
                {

                }
                // Errors while detaching the data source are ignored so that base disposal still
                // runs; errors from base disposal are logged rather than thrown.
                base.Dispose(disposing);
                base.Events.Dispose();
            }
            catch (Exception exp)
            {
                Logger.WriteError("Unexpect exception closing TxtWithAutoComplete: " + exp.Message + exp.StackTrace);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.DropDownListElement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // DropDownListElement
            // 
            this.DropDownListElement.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.DropDownListElement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
