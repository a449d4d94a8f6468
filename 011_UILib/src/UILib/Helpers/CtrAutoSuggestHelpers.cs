using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace UILib.Helpers
{


    /// <summary>
    /// Summary description for CustomAutoSuggestHelper.
    /// </summary>
    public class CustomAutoSuggestHelper : AutoCompleteSuggestHelper
    {
        /// <summary>
        /// Live-instance count and instance-to-list map shared by every helper of this class; the
        /// derived class keeps its own separate pair.
        /// </summary>
        private static int count = 0;
        private static Hashtable tracking = new Hashtable(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Set once a filter leaves the list empty and never cleared, so later extensions of that
        /// filter can skip refiltering.
        /// </summary>
        private bool mPrevFilterWasBlank;
        protected override StringComparison StringComparison
        {

            get { return StringComparison.InvariantCultureIgnoreCase; }
        }

        public override void AutoComplete(KeyPressEventArgs e)
        {
            base.AutoComplete(e);
        }

        public override string SetFindString(KeyPressEventArgs e)
        {
            return base.SetFindString(e);
        }



        public override void PopupClosed(object sender, RadPopupClosedEventArgs args)
        {
            base.PopupClosed(sender, args);

            if (sender is RadDropDownListElement &&
                ((RadDropDownListElement)sender).ElementTree != null &&
                ((RadDropDownListElement)sender).ElementTree.Control is RadDropDownList)
            {
                RadDropDownList ctr = (RadDropDownList)((RadDropDownListElement)sender).ElementTree.Control;
                // The posted call runs on the UI thread after the popup-closed handling has
                // finished, not inside it.
                CtrHelper.MainShell.BeginInvoke(new Action<RadDropDownList, RadPopupClosedEventArgs>(ForceSelectionChanged), ctr, args);
            }

        }
        public static void ForceSelectionChanged(RadDropDownList ctr, RadPopupClosedEventArgs args)
        {
        }
        Hashtable mAllowableItems = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
        public Hashtable AllowableItems
        {
            get { return mAllowableItems; }
        }



        public CustomAutoSuggestHelper(RadDropDownListElement aListElement, List<string> aAllowableItems)
            : this(aListElement)
        {
            if (aAllowableItems != null && aAllowableItems.Count > 0)
            {
                foreach (var wAllowable in aAllowableItems)
                {
                    // Only the keys matter here; the empty-string values are never read, and keys
                    // compare case-insensitively.
                    mAllowableItems[wAllowable] = "";
                }
            }
        }
        private string mPrevFilter = "";
        public CustomAutoSuggestHelper(RadDropDownListElement aListElement)
            : base(aListElement)
        {
            count++;
            // Registering here is what lets the element's Disposed event dispose this helper
            // exactly once.
            tracking[this] = DropDownList;
            // add, does not override, attempting to track potential leaks
            aListElement.Disposed += new EventHandler(aListElement_Disposed);
        }
        void aListElement_Disposed(object sender, EventArgs e)
        {


            // The tracking check stops a second Dispose after this instance has already been
            // removed from the map.
            if (tracking.Contains(this))
                Dispose();
        }
        public override void Dispose()
        {
            try
            {
                base.Dispose();
                // Any exception from here on, including a missing tracking entry, is swallowed, so
                // the removal and decrement below are skipped.
                tracking[this].Equals(DropDownList);
                if (!DropDownList.IsDisposed)
                    DropDownList.Dispose();
                // BUG: this was designed for global comboboxes --> if same object assigned to multiple.
                if (DropDownList.Filter != null)
                    DropDownList.Filter = null;
                tracking.Remove(this);
                count--;
            }
            catch
            {
                // ignored
            }
        }
        public CustomAutoSuggestHelper(RadDropDownListElement aListElement, string aFilter)
            : base(aListElement)
        {
            // The base class keeps the filter text in a private field named "filter"; reflection
            // is the only way this class sets it, so renaming that field breaks both this and
            // GetHTML.
            var wField = typeof(CustomAutoSuggestHelper).BaseType.GetField("filter", BindingFlags.NonPublic | BindingFlags.Instance);

            wField.SetValue(this, aFilter);
            count++;
        }

        public override void ApplyFilterToDropDown(string filter)
        {
            // A filter that extends the previous one cannot match more items than the previous one
            // did, so an empty result is reused without refiltering.
            if (filter.StartsWith(mPrevFilter) && mPrevFilterWasBlank && ((PopupEditorElement)DropDownList).ListElement.DataLayer.DataView.Count == 0)
                return;
            else
                base.ApplyFilterToDropDown(filter);

            mPrevFilter = filter;

            if (((PopupEditorElement)DropDownList).ListElement.DataLayer.DataView.Count == 0)
                mPrevFilterWasBlank = true;


            // Items in the allowable set are sorted before all others; the comparer is only
            // installed when that set has entries.
            if (mAllowableItems != null && mAllowableItems.Count > 0)
            {
                ((PopupEditorElement)DropDownList).ListElement.DataLayer.DataView.Comparer = new CustomComparer(mAllowableItems);
            }
        }

        protected override bool DefaultFilter(RadListDataItem item)
        {
            if (DefaultFilter(item.Text, null))
            {
                return true;
            }

            return false;
        }

        private bool DefaultFilter(string aText, List<MatchIndexs> aLstMatches)
        {
            return DefaultFilter(aText, aLstMatches, Filter);
        }



        public static bool DefaultFilter(RadListDataItem item, string aFilter)
        {
            if (DefaultFilter(item.Text, null, aFilter))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Searches for words in the filter when we have a dictionary. Current simple algotithm continues to separate
        /// words in the filter even when they are not found in the dictionary and then looks for each of the words in
        /// the dictionary. This algorithm, and the moving down in the filter can adversely affect looking for the words
        /// in consecutive order. --- Not sure if I have written the algorithm ideally!
        /// e.g. if the filter is 'hsw10123 tes t', there are lots more combinations that are generated than 'hsw1' +
        /// '0123 tes', '0123tes' + 't'. When the filter is past 'tes t'  aText goes from 11 to 0 characters, and there
        /// are no tests for matches, e.g. look into aText to see if we have '0123tes', and those are found at position
        /// 4 than the look for 't' again from position 4 would fail, but should pass if we searched at position 0.
        /// Want an algorithms that works out which substrings / words appear in the dictionary and which do not, e.g.
        /// for hsw10123 then do a search of the dictionary and find from the words in the dictionary, the longest
        /// matches and then do the searches
        /// </summary>
        /// <param name="aText"></param>
        /// <param name="aLstMatches"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        private static bool DefaultFilter(string aText, List<MatchIndexs> aLstMatches, string  filter)
        {
            // A plain case-insensitive prefix match is accepted first and highlighted from
            // position 0 across the whole filter length.
            if (aText.StartsWith(filter, StringComparison.InvariantCultureIgnoreCase))
            {
                if (aLstMatches != null)
                    aLstMatches.Add(new MatchIndexs(0, filter.Length));

                return true;
            }
            // The leading space lets the first word of the text match a filter word, since every
            // filter part begins with a space.
            var m = ' ' + aText;
            // This overwrites the characters in place inside the string, so every non letter or
            // digit in m becomes a space.
            ReplaceSpeicalChars(m);
            var wOrigSource = m;

            // A blank or all-space filter matches every item.
            if (filter.Trim().Length == 0)
                return true;

            // /,()[]\- are all special char that may appear in analytes, and are access key, so replace 
            // them so the wildcard consumes them 

            string[] wFilterParts = null;

            // Split filter parts are cached in statics shared by all instances, keyed by the
            // filter string, so a repeated filter skips the split.
            if (filter == mLastFilter)
            {
                wFilterParts = mLastFilterParts;
            }
            else
            {
                // The trailing space ensures the string is not empty before it is changed in
                // place, and the split drops it again.
                var wStr = filter + " ";
                ReplaceSpeicalChars(wStr);
                var wSplt = wStr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                wFilterParts = new string[wSplt.Length];
                for (int i = 0; i < wSplt.Length; i++)
                {
                    // Each part is prefixed with a space so it only matches at the start of a
                    // word; for example " ab" matches "x ab" but not "xab".
                    wFilterParts[i] = " " + wSplt[i];
                }
                mLastFilter = filter;
                mLastFilterParts = wFilterParts;
            }
            int wFirstIndex = 0;
            // not allowed to match past the first index
            for (int j = 0; j < wFilterParts.Length; j++)
            {
                if (wFirstIndex < 0)
                {
                    return false;
                }


                var wFilterWord = wFilterParts[j];
                // Words are searched in filter order, and each search starts no earlier than
                // wFirstIndex.
                var wPos = m.IndexOf(wFilterWord, wFirstIndex, StringComparison.CurrentCultureIgnoreCase);
                if (wPos == -1) return false;

                if (aLstMatches != null)
                    aLstMatches.Add(new MatchIndexs(wPos, wFilterWord.Length - 1));


                // now we must go from the place just after the previously-matched substring onwards
                if (j == wFilterParts.Length - 1) break; // filter parts should only consitst of whole words, so no point pressing on with next search

                // The distance from the match to the next space; for m " ab cd" and part " ab",
                // wPos is 0 and the next space is at 3, giving 3.
                var wLenOfSpaces = m.IndexOf(" ", wPos + 1) - wPos;// length of the word or words matched repeatedly until no space is obtained, i.e. the last word  
                if (wPos > 0 && wLenOfSpaces <= 0)
                {
                    // No space follows, so the match ran to the end of the text and the matched
                    // tail is cut off.
                    m = m.Substring(0, wPos);
                }
                else if (wPos > 0)
                {
                    // The matched word is blanked out with the same number of spaces, so later
                    // matches keep the same positions as in the original text.
                    m = m.Substring(0, wPos) + "".PadRight(wLenOfSpaces, ' ') + m.Substring(wLenOfSpaces + wPos);
                }
                else
                    wFirstIndex = wLenOfSpaces;

            }

            return true;
        }


        /// <summary>
        /// The string is edited through a pinned pointer, so the caller's string instance itself
        /// changes and no copy is made.
        /// </summary>
        private static void ReplaceSpeicalChars(string input)
        {
            unsafe
            {
                fixed (char* pChars = input)
                {
                    for (int i = 0; i < input.Length; i++)
                    {
                        // `@.'!~/ and /()[]
                        if (!char.IsLetterOrDigit(pChars[i]))
                            pChars[i] = ' ';
                    }
                }
            }
        }

        /// <summary>
        /// This should be merged with the method in DSUtil  SelectIfOnlyElement and  SelectIfFirstElement
        /// </summary>
        /// <param name="aCbx"></param>
        /// <param name="aAllowableItems"></param>
        /// <returns></returns>
        internal static bool SelectIfOnlyElement(RadDropDownList aCbx, List<string> aAllowableItems)
        {
            RadListDataItem wItem = null;
            // Returns true only if exactly one item, from the allowable values if any are given,
            // matches the typed text; a second match returns false at once.
            foreach (RadListDataItem wMatcher in aCbx.Items)
            {
                if (aAllowableItems != null && aAllowableItems.Count > 0)
                {
                    // A null item value is treated as an empty string for the allowable check.
                    if (!aAllowableItems.Contains(wMatcher.Value == null ? "" : wMatcher.Value.ToString()))
                        continue;

                }


                if (DefaultFilter(wMatcher, aCbx.Text.Trim()))
                {
                    if (wItem != null) return false;
                    wItem = wMatcher;
                }
            }
            if (wItem != null)
            {
                aCbx.SelectedItem = wItem;
                aCbx.SelectedValue = wItem.Value;
                // The text is set last so the control shows the chosen item's display value.
                aCbx.Text = wItem.DisplayValue.ToString();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Character class for . / , ( ) [ - ] ; this set is not used by this class's own filter,
        /// which replaces characters with ReplaceSpeicalChars.
        /// </summary>
        static string wRegExMaching = "[" + Regex.Escape(@"./,()[") + @"\-\]]";
        static string mLastFilter = null;
        static string[] mLastFilterParts = new string[] { };
        public virtual string GetHTML(string aText)
        {
            // A blank item text gets no markup at all, not even the html wrapper.
            if (aText.Trim().Length == 0) return "";

            var wField = typeof(CustomAutoSuggestHelper).BaseType.GetField("filter", BindingFlags.NonPublic | BindingFlags.Instance);
            var wFilter = (string)wField.GetValue(this);

            // With no filter the text is returned as it is, without the html wrapper.
            if (wFilter.Trim().Length == 0) return aText;

            var wLstMatches = new List<MatchIndexs>();
            if (!this.DefaultFilter(aText, wLstMatches)) return aText;

            var wRet = new StringBuilder(aText);

            // sort indexes
            wLstMatches.Sort();

            var wNumMatches = wLstMatches.Count;

            //seems to work overall, only seems to highlight the 'desired' bit --> the thing is once the '/' characters between units
            // have been changed to spaces, then the aText and the search become in synch
            if (CtrHelper.MasterRightToLeft != RightToLeft.Yes)
            {
                // insert one by one the matched parts with <b> in front and </b> after each
                for (int i = wLstMatches.Count - 1; i >= 0; i--)
                {
                    wRet.Insert(wLstMatches[i].Start + wLstMatches[i].Length, "</b>");
                    wRet.Insert(wLstMatches[i].Start, "<b>");
                }
            }

            // enclose with <html tags
            return string.Format("<html>{0}</html>", wRet.ToString());
        }

        public class CustomComparer : IComparer<RadListDataItem>
        {

            Hashtable mAllowableItems = null;
            public CustomComparer(Hashtable aAllowableItems)
            {
                if (aAllowableItems != null && aAllowableItems.Count > 0)
                {
                    mAllowableItems = aAllowableItems;
                }
            }
            public int Compare(RadListDataItem x, RadListDataItem y)
            {


                // A null item is looked up as an empty string, but the Value of a non-null item
                // must not be null. If the comparer was built with an empty set, mAllowableItems
                // is null and this call throws.
                bool wAX = mAllowableItems.Contains(x == null ? "" : x.Value.ToString());
                bool wAY = mAllowableItems.Contains(y == null ? "" : y.Value.ToString());

                if (wAX && !wAY) return -1;
                if (!wAX && wAY) return 1;

                // Among items on the same side of the allowable split, the order is by display
                // text.
                return x.Text.CompareTo(y.Text);

            }
        }
        /// <summary>
        /// Start and length of one highlighted span in the item text; instances sort by Start.
        /// </summary>
        public class MatchIndexs : System.IComparable
        {
            public int Start = 0;

            public int Length = 0;
            public MatchIndexs(int aStart, int aLen)
            {
                Start = aStart;
                Length = aLen;
            }
            /// <summary>
            /// Finds the first place aStrToFind occurs that no match already in the list starts at,
            /// so repeated words are each highlighted at their own place.
            /// </summary>
            public MatchIndexs(string wOrigSource, string aStrToFind, int aFilterLen, List<MatchIndexs> startAndLengthsRemoved)
            {
                Length = aFilterLen;


                try
                {
                    var wFound = true;
                    var pos = 0;
                    while (wFound)
                    {
                        Start = wOrigSource.IndexOf(aStrToFind, pos, StringComparison.CurrentCultureIgnoreCase);
                        wFound = false;
                        foreach (var item in startAndLengthsRemoved)
                        {
                            if (item.Start == Start)
                            {
                                pos = Start + 1;
                                wFound = true;
                            }
                        }
                    }

                    // If every occurrence is already taken, the first occurrence is used, so two
                    // spans can overlap.
                    if (Start == -1) Start = wOrigSource.IndexOf(aStrToFind, 0, StringComparison.CurrentCultureIgnoreCase);
                }

                catch
                {
                    Start = wOrigSource.IndexOf(aStrToFind, 0, StringComparison.CurrentCultureIgnoreCase);
                }
            }
            public int CompareTo(object obj)
            {
                return Start.CompareTo(((MatchIndexs)obj).Start);
            }
        }
    }



    /// <summary>
    /// Summary description for CustomAutoSuggestHelper.
    /// </summary>
    public class DSTableCustomAutoSuggestHelper : CustomAutoSuggestHelper
    {
        /// <summary>
        /// A separate count and tracking map from those in the base class, since static fields are
        /// not shared with the derived class.
        /// </summary>
        private static int count = 0;
        private static Hashtable tracking = new Hashtable(StringComparer.InvariantCultureIgnoreCase);



        public override void PopupClosed(object sender, RadPopupClosedEventArgs args)
        {
            base.PopupClosed(sender, args);

            if (sender is RadDropDownListElement &&
                ((RadDropDownListElement)sender).ElementTree != null &&
                ((RadDropDownListElement)sender).ElementTree.Control is RadDropDownList)
            {
                RadDropDownList ctr = (RadDropDownList)((RadDropDownListElement)sender).ElementTree.Control;
                CtrHelper.MainShell.BeginInvoke(new Action<RadDropDownList, RadPopupClosedEventArgs>(ForceSelectionChanged), ctr, args);
            }

        }
        public static void ForceSelectionChanged(RadDropDownList ctr, RadPopupClosedEventArgs args)
        {
        }
        Hashtable mAllowableItems = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
        public Hashtable AllowableItems
        {
            get { return mAllowableItems; }
        }



        public DSTableCustomAutoSuggestHelper(RadDropDownListElement aListElement, List<string> aAllowableItems)
            : this(aListElement)
        {
            if (aAllowableItems != null && aAllowableItems.Count > 0)
            {
                foreach (var wAllowable in aAllowableItems)
                {
                    mAllowableItems[wAllowable] = "";
                }
            }
        }
        public DSTableCustomAutoSuggestHelper(RadDropDownListElement aListElement)
            : base(aListElement)
        {
            count++;
            tracking[this] = DropDownList;
            // add, does not override, attempting to track potential leaks
            aListElement.Disposed += new EventHandler(aListElement_Disposed);
        }
        void aListElement_Disposed(object sender, EventArgs e)
        {
            if (tracking.Contains(this))
                Dispose();
        }
        public override void Dispose()
        {
            try
            {
                base.Dispose();
                tracking[this].Equals(DropDownList);
                if (!DropDownList.IsDisposed)
                    DropDownList.Dispose();
                // BUG: this was designed for global comboboxes --> if same object assigned to multiple.
                if (DropDownList.Filter != null)
                    DropDownList.Filter = null;
                tracking.Remove(this);
                count--;
            }
            catch
            {
                // ignored
            }
        }
        public DSTableCustomAutoSuggestHelper(RadDropDownListElement aListElement, string aFilter)
            : base(aListElement)
        {
            var wField = typeof(CustomAutoSuggestHelper).BaseType.GetField("filter", BindingFlags.NonPublic | BindingFlags.Instance);

            wField.SetValue(this, aFilter);
            count++;
        }

        public override void ApplyFilterToDropDown(string filter)
        {
            // Unlike the base class, this always refilters, with no skip for filters that only
            // extend an empty one.
            base.ApplyFilterToDropDown(filter);

            if (mAllowableItems != null && mAllowableItems.Count > 0)
            {
                ((PopupEditorElement)DropDownList).ListElement.DataLayer.DataView.Comparer = new CustomComparer(mAllowableItems);

            }
        }


        protected override bool DefaultFilter(RadListDataItem item)
        {

            if (DefaultFilter(item.Text, null))
            {
                return true;
            }
            return false;
        }

        private bool DefaultFilter(string aText, List<MatchIndexs> aLstMatches)
        {
            return DefaultFilter(aText, aLstMatches, Filter);
        }



        /// <summary>
        /// A match list is built here but only the true or false result is returned.
        /// </summary>
        public static bool DefaultFilter(RadListDataItem item, string aFilter)
        {
            var wLstMatches = new List<MatchIndexs>();
            if (DefaultFilter(item.Text, wLstMatches, aFilter))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Searches for words in the filter when we have a dictionary. Current simple algotithm continues to separate
        /// words in the filter even when they are not found in the dictionary and then looks for each of the words in
        /// the dictionary. This algorithm, and the moving down in the filter can adversely affect looking for the words
        /// in consecutive order. --- Not sure if I have written the algorithm ideally!
        /// e.g. if the filter is 'hsw10123 tes t', there are lots more combinations that are generated than 'hsw1' +
        /// '0123 tes', '0123tes' + 't'. When the filter is past 'tes t'  aText goes from 11 to 0 characters, and there
        /// are no tests for matches, e.g. look into aText to see if we have '0123tes', and those are found at position
        /// 4 than the look for 't' again from position 4 would fail, but should pass if we searched at position 0.
        /// Want an algorithms that works out which substrings / words appear in the dictionary and which do not, e.g.
        /// for hsw10123 then do a search of the dictionary and find from the words in the dictionary, the longest
        /// matches and then do the searches
        /// </summary>
        /// <param name="aText"></param>
        /// <param name="aLstMatches"></param>
        /// <param name="aFilter"></param>
        /// <returns></returns>
        private static bool DefaultFilter(string aText, List<MatchIndexs> aLstMatches, string aFilter)
        {
            if (aText.StartsWith(aFilter, StringComparison.InvariantCultureIgnoreCase))
            {
                if (aLstMatches != null)
                    aLstMatches.Add(new MatchIndexs(0, aFilter.Length));

                return true;
            }
            // Unlike the base class, only / , ( ) [ - ] become spaces here; dots and underscores
            // stay, so they can act as word starts below.
            var m = " " + Regex.Replace(aText, wRegExMaching, " ");
            var wOrigSource = m;

            // /,()[]\- are all special char that may appear in analytes, and are access key, so replace 
            // them so the wildcard consumes them

            var wFilterParts = aFilter.ToLower().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var wFilterWord in wFilterParts)
            {

                // Every search starts from 0, not from the previous match; order is kept only
                // because matched text is removed from m.
                var wPos = m.IndexOf(" " + wFilterWord, 0, StringComparison.CurrentCultureIgnoreCase);
                if (wPos == -1)
                {
                    // A word may also start after a dot or an underscore, as in "a.b" or "a_b",
                    // searched in that order.
                    wPos = m.IndexOf("." + wFilterWord, 0, StringComparison.CurrentCultureIgnoreCase);
                    if (wPos == -1)
                    {
                        wPos = m.IndexOf("_" + wFilterWord, 0, StringComparison.CurrentCultureIgnoreCase);
                        if (wPos == -1)
                            return false;
                    }
                }


                var wNextSpace = m.IndexOf(" ", wPos + 1, StringComparison.CurrentCultureIgnoreCase) - wPos;
                var wNextUnderline = m.IndexOf("_", wPos + 1, StringComparison.CurrentCultureIgnoreCase) - wPos;

                var wNextStop = m.IndexOf(".", wPos + 1, StringComparison.CurrentCultureIgnoreCase) - wPos;
                // The match ends at the nearest following space, underscore or dot, whichever
                // comes first.
                if (wNextSpace < 0 || (wNextUnderline < wNextSpace && wNextUnderline > -1))
                    wNextSpace = wNextUnderline;
                if (wNextSpace < 0 || (wNextStop < wNextSpace && wNextStop > -1))
                    wNextSpace = wNextStop;

                if (wNextSpace > 0)
                {
                    if (aLstMatches != null)
                        aLstMatches.Add(new MatchIndexs(wOrigSource, m.Substring(wPos, wNextSpace), wFilterWord.Length, aLstMatches));

                    // The matched word is removed, not blanked, so positions in m move. Spans are
                    // therefore found again in the unchanged wOrigSource.
                    m = m.Remove(wPos, wNextSpace);
                }
                else
                {
                    if (aLstMatches != null) aLstMatches.Add(new MatchIndexs(wOrigSource, m.Substring(wPos), wFilterWord.Length, aLstMatches));
                    m = m.Remove(wPos);
                }
            }

            return true;
        }

        /// <summary>
        /// This should be merged with the method in DSUtil  SelectIfOnlyElement and  SelectIfFirstElement
        /// </summary>
        /// <param name="aCbx"></param>
        /// <param name="aAllowableItems"></param>
        /// <returns></returns>
        internal static bool SelectIfOnlyElement(RadDropDownList aCbx, List<string> aAllowableItems)
        {
            RadListDataItem wItem = null;
            foreach (RadListDataItem wMatcher in aCbx.Items)
            {
                if (aAllowableItems != null && aAllowableItems.Count > 0)
                {
                    // Unlike the base class, the allowable check compares the item's Value object
                    // itself, without turning it into a string.
                    if (!aAllowableItems.Contains<object>(wMatcher.Value))
                        continue;

                }


                if (DefaultFilter(wMatcher, aCbx.Text.Trim()))
                {
                    if (wItem != null) return false;
                    wItem = wMatcher;
                }
            }
            if (wItem != null)
            {
                aCbx.SelectedItem = wItem;
                // Unlike the base class, SelectedValue is not set directly.
                aCbx.Text = wItem.DisplayValue.ToString();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Character class for / , ( ) [ - ] ; the dot is left out so dotted names stay as one
        /// word.
        /// </summary>
        static string wRegExMaching = "[" + Regex.Escape("/,()[") + @"\-\]]";



        public override string GetHTML(string aText)
        {
            if (aText.Trim().Length == 0) return "";

            var wField = typeof(CustomAutoSuggestHelper).BaseType.GetField("filter", BindingFlags.NonPublic | BindingFlags.Instance);
            var wFilter = (string)wField.GetValue(this);

            if (wFilter.Trim().Length == 0) return aText;

            var wLstMatches = new List<MatchIndexs>();
            if (!this.DefaultFilter(aText, wLstMatches)) return aText;

            var wRet = new StringBuilder(aText);

            // sort indexes
            wLstMatches.Sort();

            var wNumMatches = wLstMatches.Count;

            //seems to work overall, only seems to highlight the 'desired' bit --> the thing is once the '/' characters between units
            // have been changed to spaces, then the aText and the search become in synch
            if (CtrHelper.MasterRightToLeft != RightToLeft.Yes)
            {
                // insert one by one the matched parts with <b> in front and </b> after each
                for (int i = wLstMatches.Count - 1; i >= 0; i--)
                {
                    wRet.Insert(wLstMatches[i].Start + wLstMatches[i].Length, "</b>");
                    wRet.Insert(wLstMatches[i].Start, "<b>");
                }
            }

            // enclose with <html tags
            return string.Format("<html>{0}</html>", wRet.ToString());
        }


        public class CustomComparer : IComparer<RadListDataItem>
        {

            Hashtable mAllowableItems = null;
            public CustomComparer(Hashtable aAllowableItems)
            {
                if (aAllowableItems != null && aAllowableItems.Count > 0)
                {
                    mAllowableItems = aAllowableItems;
                }
            }
            public int Compare(RadListDataItem x, RadListDataItem y)
            {


                // Looks up the raw Value object, so a string key matches only a string Value; a
                // null Value makes this call throw.
                bool wAX = mAllowableItems.Contains(x.Value);
                bool wAY = mAllowableItems.Contains(y.Value);

                if (wAX && !wAY) return -1;
                if (!wAX && wAY) return 1;

                return x.Text.CompareTo(y.Text);

            }
        }
        public class MatchIndexs : System.IComparable
        {
            public int Start = 0;

            public int Length = 0;
            public MatchIndexs(int aStart, int aLen)
            {
                Start = aStart;
                Length = aLen;
            }
            public MatchIndexs(string wOrigSource, string aStrToFind, int aFilterLen, List<MatchIndexs> startAndLengthsRemoved)
            {
                Length = aFilterLen;


                try
                {
                    var wFound = true;
                    var pos = 0;
                    while (wFound)
                    {
                        Start = wOrigSource.IndexOf(aStrToFind, pos, StringComparison.CurrentCultureIgnoreCase);
                        wFound = false;
                        foreach (var item in startAndLengthsRemoved)
                        {
                            if (item.Start == Start)
                            {
                                pos = Start + 1;
                                wFound = true;
                            }
                        }
                    }

                    if (Start == -1) Start = wOrigSource.IndexOf(aStrToFind, 0, StringComparison.CurrentCultureIgnoreCase);
                }

                catch
                {
                    Start = wOrigSource.IndexOf(aStrToFind, 0, StringComparison.CurrentCultureIgnoreCase);
                }
            }
            public int CompareTo(object obj)
            {
                return Start.CompareTo(((MatchIndexs)obj).Start);
            }
        }
    }
}
