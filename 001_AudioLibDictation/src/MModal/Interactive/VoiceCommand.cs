using System.Collections;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Text;
using AudioLib.Dictation.Devices;

namespace AudioLib.Dictation.MModal.Interactive
{
    /// <summary>
    /// Builds JSGF grammar text. Each command becomes a public rule whose alternatives are every
    /// catch phrase followed by the command.
    /// </summary>
    public static class VoiceCommand
    {
        /// <summary>
        /// Creates Grammar for given list of commands. Each command may have many triggers controlled through list of CatchPhrases
        /// CommandId for each command will be returned as the Command itself.  You find it in the synthesized data structure
        /// </summary>
        /// <param name="aCatchPhrases">Command triggers</param>
        /// <param name="aGrammarName">Name of Grammar that will be created</param>
        /// <param name="aCommandList">List of commands for which command Ids will be Command values</param>
        /// <returns>Grammar string</returns>
        public static string CreateGrammar(List<string> aCatchPhrases, string aGrammarName, List<string> aCommandList)
        {
            // Example: phrases {"go", "open"}, grammar "Nav", commands {"next page"} give "#JSGF
            // V1.0 ASCII en;grammar Nav;public <nextpage> = (go next page | open next page)
            // {this.commandId='next page'};".
            StringBuilder wSBuf = new StringBuilder();

            wSBuf.Append("#JSGF V1.0 ASCII en;grammar ");
            wSBuf.Append(aGrammarName);
            wSBuf.Append(";");

            foreach (string wCommand in aCommandList)
            {
                string wCPhrase = "";
                // With an empty phrase list the rule body is empty and the grammar text is not
                // valid.
                for (int i = 0; i < aCatchPhrases.Count; i++)
                {
                    if (i == 0)
                    {
                        wCPhrase += "(";
                    }

                    string wMacroPhrase = aCatchPhrases[i] + " " + wCommand;
                    wCPhrase += wMacroPhrase;

                    // Only for the "Macros" grammar is each full phrase also added to the
                    // recognizer vocabulary, so the macro phrases can be recognized as words.
                    if (aGrammarName == "Macros" && InteractiveDevice.Instance.mASyncRecognizer != null)
                    {
                        InteractiveDevice.Instance.mASyncRecognizer.addWord(wMacroPhrase, wMacroPhrase, wMacroPhrase, "@@MACRO@", -2.3f);
                    }

                    if (i + 1 < aCatchPhrases.Count)
                    {
                        wCPhrase += " | ";
                    }
                    else
                    {
                        wCPhrase += ")";
                    }
                }

                wSBuf.Append("public <");
                // Rule names cannot contain spaces. Commands that differ only by spaces map to the
                // same rule name.
                wSBuf.Append(wCommand.Replace(" ", string.Empty));  // Remove spaces
                wSBuf.Append("> = ");
                wSBuf.Append(wCPhrase);
                wSBuf.Append(" {this.commandId='");
                // The command is inserted between single quotes as is, so a quote in a command
                // breaks the tag.
                wSBuf.Append(wCommand);
                wSBuf.Append("'};");
            }

            return wSBuf.ToString();
        }

        /// <summary>
        /// For each given command create a CatchPhrase command grammar. CommandId will be the string value that you associated with the command
        ///     you find it in the Recognition object in the synthesized data structure
        /// </summary>
        /// <param name="aCatchPhrases">Command triggers</param>
        /// <param name="aGrammarName">Name of Grammar that will be created</param>
        /// <param name="wPhraseAndCommandId">List of commands for which command Ids will be automated managed</param>
        /// <returns>Grammar string</returns>
        public static string CreateGrammarWithPhraseAndCommandId(List<string> aCatchPhrases, string aGrammarName, ArrayList wPhraseAndCommandId)
        {
            StringBuilder wSBuf = new StringBuilder();

            wSBuf.Append("#JSGF V1.0 ASCII en;grammar ");
            wSBuf.Append(aGrammarName);
            wSBuf.Append(";");

            // Each entry must be a string array of phrase text and command id; anything else
            // throws an InvalidCastException.
            foreach (string[] wCommand in wPhraseAndCommandId)
            {
                string wCPhrase = "";
                for (int i = 0; i < aCatchPhrases.Count; i++)
                {
                    if (i == 0)
                    {
                        wCPhrase += "(";
                    }

                    wCPhrase += aCatchPhrases[i] + " " + wCommand[0];

                    if (i + 1 < aCatchPhrases.Count)
                    {
                        wCPhrase += " | ";
                    }
                    else
                    {
                        wCPhrase += ")";
                    }
                }

                wSBuf.Append("public <");
                wSBuf.Append(wCommand[0].Replace(" ", string.Empty));  // Remove spaces
                wSBuf.Append("> = ");
                wSBuf.Append(wCPhrase);
                wSBuf.Append(" {this.commandId='");
                wSBuf.Append(wCommand[1]);
                wSBuf.Append("'};");
            }

            return wSBuf.ToString();
        }

        /// <summary>
        /// Creates Grammar for given list of commands. Each command may have many triggers controlled through list of CatchPhrases
        /// CommandId for each command will be returned as the Command itself.  You find it in the synthesized data structure
        /// </summary>
        /// <param name="aCatchPhrase">Command trigger</param>
        /// <param name="aGrammarName">Name of Grammar that will be created</param>
        /// <param name="aCommandList">List of commands for which command Ids will be Command values</param>
        /// <returns>Grammar string</returns>
        public static string CreateGrammar(string aCatchPhrase, string aGrammarName, List<string> aCommandList)
        {
            //Create a list of one string
            List<string> wCatchPhraseList = new List<string>();
            wCatchPhraseList.Add(aCatchPhrase);

            return CreateGrammar(wCatchPhraseList, aGrammarName, aCommandList);
        }
    }
}
