// Stand-in for Enterprise Library 5 Logging's LogWriter (Microsoft.Practices.EnterpriseLibrary.Logging):
// routes each entry through the configured filters and category sources to their trace
// listeners (flat file and rolling flat file).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogWriter : IDisposable
    {
        private readonly LoggingSettings mSettings;
        private readonly Dictionary<string, LogListener> mListeners = new Dictionary<string, LogListener>();

        public LogWriter(LoggingSettings settings)
        {
            mSettings = settings;
            Dictionary<string, ILogFormatter> wFormatters = new Dictionary<string, ILogFormatter>();
            foreach (FormatterData wFormatter in settings.Formatters)
            {
                wFormatters[wFormatter.Name] = CreateFormatter(wFormatter);
            }
            foreach (TraceListenerData wData in settings.TraceListeners)
            {
                if (wData.Name == null)
                {
                    continue;
                }
                ILogFormatter wFormatter = null;
                FlatFileTraceListenerData wFlat = wData as FlatFileTraceListenerData;
                if (wFlat != null && wFlat.Formatter != null)
                {
                    wFormatters.TryGetValue(wFlat.Formatter, out wFormatter);
                }
                mListeners[wData.Name] = LogListener.Create(wData, wFormatter);
            }
        }

        private static ILogFormatter CreateFormatter(FormatterData aData)
        {
            Type wType = Type.GetType(aData.TypeName, false);
            if (wType == null)
            {
                // The type name may be partial (no version); look through the loaded assemblies.
                string wTypeName = aData.TypeName.Split(',')[0].Trim();
                wType = AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType(wTypeName, false)).FirstOrDefault(x => x != null);
            }
            if (wType == null || wType == typeof(TextFormatter))
            {
                return new TextFormatter(aData.Template);
            }
            ConstructorInfo wAttributesConstructor = wType.GetConstructor(new[] { typeof(System.Collections.Specialized.NameValueCollection) });
            if (wAttributesConstructor != null)
            {
                return (ILogFormatter)wAttributesConstructor.Invoke(new object[] { aData.Attributes });
            }
            ConstructorInfo wTemplateConstructor = wType.GetConstructor(new[] { typeof(string) });
            if (wTemplateConstructor != null)
            {
                return (ILogFormatter)wTemplateConstructor.Invoke(new object[] { aData.Template });
            }
            return (ILogFormatter)Activator.CreateInstance(wType);
        }

        public bool IsLoggingEnabled()
        {
            return mSettings.LogEnabled;
        }

        public void Write(object message, IEnumerable<string> categories, int priority, int eventId, TraceEventType severity)
        {
            Write(new LogEntry(message, categories.ToList(), priority, eventId, severity, "", null));
        }

        public void Write(LogEntry log)
        {
            if (!mSettings.LogEnabled || log.Priority < mSettings.MinimumPriority || log.Priority > mSettings.MaximumPriority)
            {
                return;
            }
            if (log.Categories.Any(x => mSettings.FilteredCategories.Contains(x) == mSettings.CategoryFilterAllowAllExceptDenied))
            {
                return;
            }

            List<TraceSourceData> wSources = new List<TraceSourceData>();
            foreach (string wCategory in log.Categories)
            {
                TraceSourceData wSource = mSettings.CategorySources.FirstOrDefault(x => x.Name == wCategory);
                if (wSource != null)
                {
                    wSources.Add(wSource);
                }
            }
            if (wSources.Count == 0 && mSettings.NotProcessed != null)
            {
                wSources.Add(mSettings.NotProcessed);
            }
            if (mSettings.AllEvents != null)
            {
                wSources.Add(mSettings.AllEvents);
            }

            // Each listener gets the entry once, even when several of its sources match.
            HashSet<string> wDone = new HashSet<string>();
            foreach (TraceSourceData wSource in wSources)
            {
                if (!Passes(wSource.Level, log.Severity))
                {
                    continue;
                }
                foreach (string wListenerName in wSource.Listeners)
                {
                    if (!wDone.Add(wListenerName))
                    {
                        continue;
                    }
                    LogListener wListener;
                    if (mListeners.TryGetValue(wListenerName, out wListener) && Passes(wListener.Filter, log.Severity))
                    {
                        try
                        {
                            wListener.Write(log);
                        }
                        catch (Exception ex)
                        {
                            ReportError(log, wListenerName, ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A listener that fails is reported to the "errors" special source; a failure there is
        /// dropped.
        /// </summary>
        private void ReportError(LogEntry aLog, string aListenerName, Exception aException)
        {
            if (mSettings.Errors == null)
            {
                return;
            }
            LogEntry wError = new LogEntry("Tracing to LogSource '" + aListenerName + "' failed. Processing for other sources will continue. " + aException + Environment.NewLine + "Original entry: " + aLog.Message,
                new List<string>(), aLog.Priority, aLog.EventId, TraceEventType.Error, "Logging error", null);
            foreach (string wListenerName in mSettings.Errors.Listeners.Where(x => x != aListenerName))
            {
                LogListener wListener;
                if (mListeners.TryGetValue(wListenerName, out wListener))
                {
                    try
                    {
                        wListener.Write(wError);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private static bool Passes(SourceLevels aLevel, TraceEventType aSeverity)
        {
            return ((int)aLevel & (int)aSeverity) != 0;
        }

        /// <summary>
        /// Does nothing in this stub, unlike Enterprise Library, which disposes its trace
        /// listeners. Here each flat-file write opens and closes its file, so nothing is left open.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
