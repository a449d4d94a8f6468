// Stand-in for Enterprise Library 5 Logging's TextFormatter
// (Microsoft.Practices.EnterpriseLibrary.Logging.Formatters): fills a template's {token}s from a
// log entry.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    public interface ILogFormatter
    {
        string Format(LogEntry log);
    }

    public class TextFormatter : ILogFormatter
    {
        public const string DefaultTemplate = "Timestamp: {timestamp}{newline}Message: {message}{newline}Category: {category}{newline}Priority: {priority}{newline}EventId: {eventid}{newline}Severity: {severity}{newline}Title:{title}{newline}Machine: {machine}{newline}Application Domain: {appDomain}{newline}Process Id: {processId}{newline}Process Name: {processName}{newline}Win32 Thread Id: {win32ThreadId}{newline}Thread Name: {threadName}{newline}";

        private static readonly Regex sToken = new Regex(@"\{(\w+)(?:\(([^)]*)\))?\}");

        public TextFormatter()
            : this(DefaultTemplate)
        {
        }

        public TextFormatter(string template)
        {
            Template = string.IsNullOrEmpty(template) ? DefaultTemplate : template;
        }

        public string Template { get; set; }

        public virtual string Format(LogEntry log)
        {
            // Tokens not handled in Token, such as the library's {property(name)}, are left as
            // written in this stub, while the library fills them in.
            return sToken.Replace(Template, m => Token(log, m.Groups[1].Value, m.Groups[2].Success ? m.Groups[2].Value : null) ?? m.Value);
        }

        private static string Token(LogEntry log, string aName, string aArgument)
        {
            switch (aName.ToLowerInvariant())
            {
                case "timestamp":
                    // "local" or a "local:" prefix gives local time; otherwise UTC as logged.
                    DateTime wTime = log.TimeStamp;
                    string wFormat = aArgument;
                    if (wFormat != null && wFormat.StartsWith("local", StringComparison.Ordinal))
                    {
                        wTime = wTime.ToLocalTime();
                        wFormat = wFormat.Length > 6 ? wFormat.Substring(6) : null;
                    }
                    return string.IsNullOrEmpty(wFormat) ? wTime.ToString(CultureInfo.CurrentCulture) : wTime.ToString(wFormat, CultureInfo.CurrentCulture);
                case "message": return log.Message;
                case "category": return string.Join(", ", log.Categories ?? new string[0]);
                case "priority": return log.Priority.ToString(CultureInfo.CurrentCulture);
                case "eventid": return log.EventId.ToString(CultureInfo.CurrentCulture);
                case "severity": return log.Severity.ToString();
                case "title": return log.Title;
                case "machine":
                case "localmachine": return log.MachineName;
                case "appdomain":
                case "localappdomain": return log.AppDomainName;
                case "processid":
                case "localprocessid": return log.ProcessId;
                case "processname":
                case "localprocessname": return log.ProcessName;
                case "threadname": return log.ManagedThreadName;
                case "win32threadid": return log.Win32ThreadId;
                case "newline": return Environment.NewLine;
                case "tab": return "\t";
                case "keyvalue":
                    object wValue;
                    return aArgument != null && log.ExtendedProperties != null && log.ExtendedProperties.TryGetValue(aArgument, out wValue) ? Convert.ToString(wValue) : "";
                case "dictionary":
                    return log.ExtendedProperties == null ? "" : string.Concat(log.ExtendedProperties.Select(x => (aArgument ?? "{key} - {value}").Replace("{key}", x.Key).Replace("{value}", Convert.ToString(x.Value))));
                default:
                    return null;
            }
        }
    }
}
