using System.Diagnostics;

namespace PACSIntegrationFramework.Base
{
    /// <summary>
    /// Writes PACS integration entries to the program log (CommonLib.Logger's PACS entries),
    /// prefixed with the side a message comes from and the session's accession number.
    /// </summary>
    public static class PACSLogger
    {
        public enum Origin { RIS, PACS }

        public const string LogCategoryCaching = "PACS Caching";
        private const string LogCategory = "PACS   ";

        public static void Log(string aMessage, SessionInfo aSessionInfo, string aCategory, TraceEventType aSeverity)
        {
            CommonLib.Logger.WritePACSEntry(Session(aSessionInfo) + aMessage, aCategory, aSeverity);
        }

        public static void Log(string aMessage, Origin aOrigin, SessionInfo aSessionInfo, string aCategory, TraceEventType aSeverity)
        {
            Log("[" + aOrigin + "] " + aMessage, aSessionInfo, aCategory, aSeverity);
        }

        public static void Log(string aMessage, SessionInfo aSessionInfo, Origin aOrigin, TraceEventType aSeverity)
        {
            Log(aMessage, aOrigin, aSessionInfo, LogCategory, aSeverity);
        }

        /// <summary>
        /// A message from one side about the other, e.g. RIS about PACS.
        /// </summary>
        public static void Log(string aMessage, Origin aOrigin, SessionInfo aSessionInfo, Origin aAbout, TraceEventType aSeverity)
        {
            Log("[" + aOrigin + " -> " + aAbout + "] " + aMessage, aSessionInfo, LogCategory, aSeverity);
        }

        private static string Session(SessionInfo aSessionInfo)
        {
            return aSessionInfo == null ? "" : "<acc#=" + aSessionInfo.AccessionNumber + "> ";
        }
    }
}
