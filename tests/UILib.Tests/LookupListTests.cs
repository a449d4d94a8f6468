/*
 * Checks two lookup types through their public results. A key-to-text dictionary given to
 * LookupValuesCollection with the InactiveLast option must come back in a set order. Entries must
 * be found by key and by text whatever the case. An exact-text search over a 1001-item drop-down
 * list must give the right index after items are renamed.
 */
using System.Collections.Generic;
using Localization;
using UILib.Controls;
using UILib.Helpers;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// Drop-down lookup lists built by LookupValuesCollection.
    /// </summary>
    public class LookupListTests
    {
        [Fact]
        public void InactiveLastPutsABlankFirstAndInactiveEntriesAtTheEnd()
        {
            // The marker comes from the Lang resource, so the test follows whatever localized text
            // the collection looks for.
            string inactive = "Dr Old (" + Lang._Portal_Inactive + ")";
            var values = new Dictionary<string, string> { { "1", inactive }, { "2", "Dr Brown" }, { "3", "Dr Green" } };

            var list = new LookupValuesCollection(values, "InactiveLast");

            // Three values plus a blank entry make four. The blank takes index 0 and the active
            // names follow. The inactive name, though it has the lowest key, comes last.
            Assert.Equal(4, list.Count);
            Assert.Equal("", ((LookupEntry)list[0]).LongDesc);
            Assert.Equal("Dr Brown", ((LookupEntry)list[1]).LongDesc);
            Assert.Equal("Dr Green", ((LookupEntry)list[2]).LongDesc);
            Assert.Equal(inactive, ((LookupEntry)list[3]).LongDesc);
        }

        [Fact]
        public void EntriesAreFoundByKeyAndByTextWhateverTheCase()
        {
            var list = new LookupValuesCollection(new Dictionary<string, string> { { "CT", "Computed Tomography" }, { "MR", "Magnetic Resonance" } }, null);

            Assert.Equal("MR", list.FindByDesc("magnetic resonance").Key);
            // "ct" finds the "CT" entry despite the case, and a text with no match gives null
            // rather than throwing.
            Assert.Equal("Computed Tomography", list.GetAtKey("ct").LongDesc);
            Assert.Null(list.FindByDesc("Ultrasound"));
        }

        [Fact]
        public void LongDropDownListFindsRenamedEntriesAndTheFirstOfTwoLikeTexts()
        {
            var list = new RDropDownListElementForMultiType();
            for (int i = 0; i < 1001; i++)
            {
                list.Items.Add("Item " + i);
            }
            // Item 700 now differs from item 5 only in case, so the search must still answer 5,
            // the earlier of the two.
            list.Items[700].Text = "item 5";
            Assert.Equal(5, list.FindStringExact("Item 5"));

            list.Items[700].Text = "Item 700";
            Assert.Equal(3, list.FindStringExact("Item 3"));
            // The rename after earlier searches checks that the search sees index 900's new text
            // and not an old one.
            list.Items[900].Text = "Renamed";
            Assert.Equal(900, list.FindStringExact("Renamed"));
        }
    }
}
