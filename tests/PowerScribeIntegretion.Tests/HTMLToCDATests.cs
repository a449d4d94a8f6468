/*
 * Checks HTMLToCDA.BuildCDAFromHtml by feeding it HTML snippets and comparing the CDA narrative it
 * appends to a StringBuilder with exact expected strings. Bold and italic runs become styled
 * content elements, unordered list items gain a "- " prefix, ordered lists get the Arabic style,
 * and table cells wrap their text in a paragraph.
 */
using System.Text;
using PowerScribeIntegretion;
using Xunit;

namespace PowerScribeIntegretion.Tests
{
    public class HTMLToCDATests
    {
        /// <summary>
        /// Converts with the fixed accession number "ACC1" and returns only what BuildCDAFromHtml
        /// appended to the fresh, empty builder.
        /// </summary>
        static string Convert(string aHtml)
        {
            var ret = new StringBuilder();
            new HTMLToCDA().BuildCDAFromHtml("ACC1", ret, aHtml);
            return ret.ToString();
        }

        [Fact]
        public void EmphasisListsAndTableBecomeNarrative()
        {
            string cda = Convert("<div><p><b>Findings:</b> lungs <i>clear</i></p>"
                + "<ul><li>no effusion</li></ul><ol><li>Normal</li></ol>"
                + "<table><tr><td>R &amp; L</td></tr></table></div>");

            Assert.Equal("<paragraph><content styleCode='bold'>Findings:</content><content> lungs </content><content styleCode='italic'>clear</content></paragraph>"
                + "<list listType=\"unordered\"><item><paragraph><content>- no effusion</content></paragraph></item></list>"
                + "<list styleCode='Arabic' listType=\"ordered\"><item><paragraph><content>Normal</content></paragraph></item></list>"
                + "<table><tr><td><paragraph><content>R &amp; L</content></paragraph></td></tr></table>", cda);
        }

        [Fact]
        public void AnUndeclaredHyphenatedPrefixIsDroppedAndTheHtmlReadAgain()
        {
            // Neither attribute of the second p shows in the expected output; both paragraphs come
            // through as plain content.
            Assert.Equal("<paragraph><content>Intro</content></paragraph><paragraph><content>Text</content></paragraph>",
                Convert("<div><p>Intro</p><p class=\"a\" x-y:b=\"1\">Text</p></div>"));
        }
    }
}
