/*
 * Runs JavaScript text with the Jint engine, creating a fresh Engine on every call so that no
 * script state carries over between calls. It can return a script's completion value as a string
 * or a JsValue, or test a case-insensitive regular expression against a character array.
 */
using System;
using System.Linq;
using Jint;
using Jint.Native;

namespace CommonLib
{
    public class JavascriptFuncHelper
    {

        public static String EvalJScript(String JScript)
        {
            return Convert.ToString(EvalJScriptGetValue(JScript));
        }

        public static JsValue EvalJScriptGetValue(String JScript)
        {
            Engine engine = new Jint.Engine();
            try
            {
                return (engine.Execute(JScript)).GetCompletionValue();
            }
            catch (Exception oEx)
            {
                // A failing script comes back as a string value starting with "Error: ", which
                // callers cannot tell apart from a script that returns such text.
                return new JsValue("Error: " + oEx.Message);
            }
        }

        /// <summary>
        /// aRegex must not be null, because it is used before the try block. Any engine failure,
        /// such as an invalid pattern, yields false. For example, the text "Abc" with the pattern
        /// "b" gives a search index of 1, so the result is true.
        /// </summary>
        public static bool EvalRegexOnCharArray(char[] aText, String aRegex)
        {
            if ((aText == null) || (aText.Length == 0))
            {
                return false;
            }

            // need to escape / in javascript open j.net
            if (aRegex.Contains("/"))
            {
                // An unescaped "/" would end the /…/i regex literal built below.
                aRegex = aRegex.Replace("/","\\/");
            }

            Engine engine = new Jint.Engine();
            try
            {

                String fullJS = "var wText = String(CharArray); ";
                fullJS = fullJS + "\n wText.search(/" + aRegex + "/i)";

                // The string is built up inside the engine one character at a time, with each
                // append running as its own script.
                engine.SetValue("CharArray", Convert.ToString(aText[0]));
                for(int i = 1; i < aText.Length; i++)
                {
                    engine.SetValue("NextChar", aText[i].ToString());
                    engine.Execute("CharArray += NextChar");
                }

                JsValue value = (engine.Execute(fullJS)).GetCompletionValue();
                
                if (value.AsNumber() > -1)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
