/*
 * Exercises SpellingCheckerEngine's static calls against a lexicon folder under the test output
 * directory. The tests check single words, suggestions and a temporary lexicon that accepts a word
 * once it is added. They also cover SentryEnabledRichTextBox, which colours a misspelt word with
 * its mark colour and leaves correct words in the fore colour. Each test relies on the engine's
 * main lexicon path and files being set first, and the box tests set the path again after creating
 * the box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Sentry;
using UILib.Controls.SpellCheck;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// Spell checking through SpellingCheckerEngine against the engine stand-in (stubs/SpellEngine)
    /// and its lexicon SpellChecker/en-US/ssceam.tlx.
    /// </summary>
    public class SpellCheckTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the lexicon path and file are set before
        /// every test, whatever order they run in.
        /// </summary>
        public SpellCheckTests()
        {
            SpellingCheckerEngine.SetMainLexPath(AppDomain.CurrentDomain.BaseDirectory + "\\SpellChecker\\en-US");
            SpellingCheckerEngine.SetMainLexFiles("ssceam.tlx");
        }

        [Fact]
        public void MisspelledWordIsReportedWithTheLexiconWordSuggested()
        {
            var other = new StringBuilder(SpellingCheckerEngine.MAX_WORD_SZ);
            // CheckWord returns a short status, so the enum value is cast to short to compare. The
            // correct word must give textOK, and the transposed one must give anything else.
            Assert.Equal((short)SpellingCheckerEngine.returnValues.textOK, SpellingCheckerEngine.CheckWord(SpellingCheckerEngine.GetSid(), "Normal", ref other));
            Assert.NotEqual((short)SpellingCheckerEngine.returnValues.textOK, SpellingCheckerEngine.CheckWord(SpellingCheckerEngine.GetSid(), "nromal", ref other));

            string[] suggestions;
            short[] scores;
            // The returned count is how many suggestions came back. The test needs at least one,
            // with the lexicon word first.
            short count = SpellingCheckerEngine.Suggest(SpellingCheckerEngine.GetSid(), "nromal", 100, out suggestions, out scores, 5);

            Assert.True(count > 0);
            Assert.Equal("normal", suggestions[0]);
        }

        [Fact]
        public void WordAddedToTheTemporaryLexiconIsAccepted()
        {
            short sid = SpellingCheckerEngine.GetSid();
            short tempLex = SpellingCheckerEngine.GetLexId("");
            var other = new StringBuilder(SpellingCheckerEngine.MAX_WORD_SZ);
            // The word is checked before it is added, so its later acceptance can only come from
            // AddToLex.
            Assert.NotEqual((short)SpellingCheckerEngine.returnValues.textOK, SpellingCheckerEngine.CheckWord(sid, "jdoe", ref other));

            SpellingCheckerEngine.AddToLex(sid, tempLex, "jdoe", SpellingCheckerEngine.lexActions.IGNORE, "");
            string[] words;
            // Reading the lexicon back shows the word was stored there, apart from the check that
            // now passes.
            SpellingCheckerEngine.GetLex(sid, tempLex, out words);

            Assert.Contains("jdoe", words);
            Assert.Equal((short)SpellingCheckerEngine.returnValues.textOK, SpellingCheckerEngine.CheckWord(sid, "jdoe", ref other));
        }

        [Fact]
        public void MisspeltWordInASpellCheckedBoxIsMarked()
        {
            using (var form = new Form())
            {
                var box = new SentryEnabledRichTextBox();
                // The box's first use points the engine at the program's folder; the test's lexicon is beside it.
                SpellingCheckerEngine.SetMainLexPath(AppDomain.CurrentDomain.BaseDirectory + "\\SpellChecker\\en-US");
                form.Controls.Add(box);
                form.Show();
                box.SpellCheckEnabled = true;

                // "Normal " is 7 characters, so Select(7, 7) covers exactly "pateint" and
                // Select(0, 6) covers exactly "Normal".
                box.Text = "Normal pateint";

                box.Select(7, 7);
                // Colours are compared with ToArgb so that two Color values with the same colour
                // but different names still count as equal.
                Assert.Equal(box.RTB1MarkColor.ToArgb(), box.SelectionColor.ToArgb());
                box.Select(0, 6);
                // The correctly spelt word must keep the box's own fore colour, which shows that
                // only the misspelt word is marked.
                Assert.Equal(box.ForeColor.ToArgb(), box.SelectionColor.ToArgb());
            }
        }

        [Fact]
        public void BoxMadeEditableAfterSpellCheckWasTurnedOnIsChecked()
        {
            using (var form = new Form())
            {
                var box = new SentryEnabledRichTextBox { ReadOnly = true };
                SpellingCheckerEngine.SetMainLexPath(AppDomain.CurrentDomain.BaseDirectory + "\\SpellChecker\\en-US");
                form.Controls.Add(box);
                form.Show();
                box.SpellCheckEnabled = true;
                // ReadOnly is cleared only after spell checking was turned on, and the marking
                // below must still happen.
                box.ReadOnly = false;

                box.Text = "Normal pateint";

                box.Select(7, 7);
                Assert.Equal(box.RTB1MarkColor.ToArgb(), box.SelectionColor.ToArgb());
            }
        }
    }
}
