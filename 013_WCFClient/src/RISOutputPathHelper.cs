using System;

namespace WCFClient
{
    /// <summary>
    /// Where the client keeps its output files (dictations, autosaves, capture logs, editor
    /// files): the program's own folder.
    /// </summary>
    public static class RISOutputPathHelper
    {
        public static string mEditorFilesFolder = GetRISOutputPath(AppDomain.CurrentDomain.BaseDirectory) + "\\EditorFiles";

        public static string GetRISOutputPath(string aStartupPath)
        {
            return aStartupPath.TrimEnd('\\', '/');
        }
    }
}
