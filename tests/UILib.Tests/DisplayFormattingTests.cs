/*
 * Checks how a person's full name and a long alert note are formatted for display, building a
 * detached Personnel row and plain strings rather than loading data.
 */
using System.Linq;
using UILib.Helpers;
using UILib.Helpers.RadGrid;
using WCFClient.ServiceReference;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// Names and notes as the screens, flags and tooltips show them.
    /// </summary>
    public class DisplayFormattingTests
    {
        /// <summary>
        /// The row is created from l_person but never added to its Rows; the name helper is given
        /// it directly.
        /// </summary>
        private static Personnel.l_personRow Person(string last, string first, string middle, string prefix, string suffix)
        {
            var ds = new Personnel();
            var row = ds.l_person.Newl_personRow();
            row["last_name"] = last;
            row["first_name"] = first;
            row["middle_name"] = middle;
            row["name_prefix_code"] = prefix;
            row["name_suffix_code"] = suffix;
            return row;
        }

        [Fact]
        public void FullNameWithPrefixAndSuffixPutsTheLastNameFirst()
        {
            Assert.Equal("Smith Jr, Dr John A", GenericFormattingHelper.GetUserFullNameWithPrefixSuffix(Person("Smith", "John", "A", "Dr", "Jr")));
        }

        [Fact]
        public void LongNoteLinesAreWrappedAtWordsWithinTheTooltipWidth()
        {
            // Forty five-letter words joined by single spaces make a 239-character line (200
            // letters plus 39 spaces), longer than the 150-character width checked below.
            string line = string.Join(" ", Enumerable.Repeat("abcde", 40));

            string note = AlertImageMap.FormatNote(line);

            string[] parts = note.Split(new[] { "<br>" }, System.StringSplitOptions.RemoveEmptyEntries);
            Assert.True(parts.Length > 1);
            Assert.All(parts, p => Assert.True(p.Length <= 150));
            // Joining the parts back with spaces must give the original line, so every break fell
            // where a space was.
            Assert.Equal(line, string.Join(" ", parts));
        }

        [Fact]
        public void ALongWordIsCutAtTheTooltipWidthWhenItsSpaceComesLater()
        {
            string word = new string('a', 200);

            // A 200-character word followed by " end" is cut at 150 characters, its other 50 stay
            // with " end", and each line ends with <br>; a 1200-character word yields 997
            // characters plus "...", 1000 in all once the breaks are removed.
            Assert.Equal(new string('a', 150) + "<br>" + new string('a', 50) + " end<br>", AlertImageMap.FormatNote(word + " end"));
            Assert.Equal(new string('a', 997) + "...", AlertImageMap.FormatNote(new string('a', 1200) + " end").Replace("<br>", ""));
        }
    }
}
