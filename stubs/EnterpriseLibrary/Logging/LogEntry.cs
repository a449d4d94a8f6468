// Stand-in for Enterprise Library 5 Logging's LogEntry (Microsoft.Practices.EnterpriseLibrary.Logging):
// one message with its categories, priority, severity and the details of where it was written.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    [Serializable]
    public class LogEntry
    {
        public LogEntry()
        {
            Message = "";
            Title = "";
            Categories = new List<string>();
            Priority = -1;
            Severity = TraceEventType.Information;
            TimeStamp = DateTime.UtcNow;
            MachineName = Environment.MachineName;
            AppDomainName = AppDomain.CurrentDomain.FriendlyName;
            Process wProcess = Process.GetCurrentProcess();
            ProcessId = wProcess.Id.ToString();
            ProcessName = wProcess.ProcessName;
            ManagedThreadName = Thread.CurrentThread.Name ?? "";
            // This is the managed thread id in this stub, unlike Enterprise Library, which records
            // the native Win32 thread id.
            Win32ThreadId = Thread.CurrentThread.ManagedThreadId.ToString();
            ExtendedProperties = new Dictionary<string, object>();
        }

        public LogEntry(object message, ICollection<string> categories, int priority, int eventId, TraceEventType severity, string title, IDictionary<string, object> properties)
            : this()
        {
            Message = message == null ? "" : message.ToString();
            Categories = categories;
            Priority = priority;
            EventId = eventId;
            Severity = severity;
            Title = title ?? "";
            ExtendedProperties = properties ?? new Dictionary<string, object>();
        }

        public string Message { get; set; }
        public ICollection<string> Categories { get; set; }
        public int Priority { get; set; }
        public int EventId { get; set; }
        public TraceEventType Severity { get; set; }
        public string Title { get; set; }
        /// <summary>UTC time the entry was made.</summary>
        public DateTime TimeStamp { get; set; }
        public string MachineName { get; set; }
        public string AppDomainName { get; set; }
        public string ProcessId { get; set; }
        public string ProcessName { get; set; }
        public string ManagedThreadName { get; set; }
        public string Win32ThreadId { get; set; }
        public IDictionary<string, object> ExtendedProperties { get; set; }
    }
}
