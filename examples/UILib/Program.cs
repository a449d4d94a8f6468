/*
 * Runs three independent UILib jobs in turn, sharing nothing but the console. Each word of the
 * text is looked up in the spelling engine, and only rejected words get up to three suggestions.
 * Two shapes are serialized with a blank 64×48 bitmap and read back. One value is escaped for CSV.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Sentry;
using UILib.Controls.DrawingTool;
using UILib.Controls.DrawingTool.Shapes;
using UILib.Helpers;

namespace UILibExample
{
    /// <summary>
    /// A few UILib jobs from the command line: spell-checking a sentence (with suggestions) against
    /// the lexicon beside the program, saving drawing-tool shapes and loading them back, and a
    /// worklist value escaped for CSV export.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // With no arguments, a sentence with two misspelled words is checked; arguments are
            // joined with single spaces.
            string text = args.Length > 0 ? string.Join(" ", args) : "No acute fractrue of the spnie";
            SpellingCheckerEngine.SetMainLexPath(AppDomain.CurrentDomain.BaseDirectory + "\\SpellChecker\\en-US");
            SpellingCheckerEngine.SetMainLexFiles("ssceam.tlx");
            foreach (string word in text.Split(new[] { ' ', ',', '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var other = new StringBuilder(SpellingCheckerEngine.MAX_WORD_SZ);
                // A word the engine accepts returns OK_RSLT and is skipped before any suggestion
                // is asked for.
                if (SpellingCheckerEngine.CheckWord(SpellingCheckerEngine.GetSid(), word, ref other) == SpellingCheckerEngine.OK_RSLT)
                    continue;
                string[] suggestions;
                short[] scores;
                short n = SpellingCheckerEngine.Suggest(SpellingCheckerEngine.GetSid(), word, 100, out suggestions, out scores, 3);
                // Suggest returns how many entries are valid, so only the first n suggestions are
                // joined; zero prints "(none)".
                Console.WriteLine("'{0}' misspelled; try: {1}", word, n > 0 ? string.Join(", ", suggestions, 0, n) : "(none)");
            }

            using (var background = new Bitmap(64, 48))
            {
                byte[] saved = SaveLoad.SerializeShapesToArray(new List<Shape> { new Circle(), new Arrow() }, background);
                ArrayList meta;
                List<Shape> loaded = SaveLoad.DeserializeShapesFromArray(saved, background, out meta);
                // The last entry of meta is printed, so loading must return at least one metadata
                // element.
                Console.WriteLine("Drawing saved in {0} bytes, loaded {1} shapes; {2}", saved.Length, loaded.Count, meta[meta.Count - 1]);
            }

            Console.WriteLine("CSV value: {0}", Csv.Escape("Smith, John \"Jack\""));
        }
    }
}
