// Stand-in for Enterprise Library 5 Logging configuration
// (Microsoft.Practices.EnterpriseLibrary.Logging.Configuration): the loggingConfiguration
// section with its listeners, formatters, category sources, special sources and filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    /// <summary>
    /// This stub's LoggingSettings is filled from an XElement by Load, unlike the library's, which
    /// is a System.Configuration section read by the .NET configuration system.
    /// </summary>
    public class LoggingSettings : XmlConfigurationSection
    {
        public const string SectionName = "loggingConfiguration";

        private readonly TraceListenerDataCollection mTraceListeners = new TraceListenerDataCollection();

        public LoggingSettings()
        {
            TracingEnabled = true;
            DefaultCategory = "General";
            LogEnabled = true;
            MinimumPriority = int.MinValue;
            MaximumPriority = int.MaxValue;
            Formatters = new List<FormatterData>();
            CategorySources = new List<TraceSourceData>();
        }

        public string Name { get; set; }
        public bool TracingEnabled { get; set; }
        public string DefaultCategory { get; set; }

        public TraceListenerDataCollection TraceListeners
        {
            get { return mTraceListeners; }
        }

        /// <summary>
        /// Formatters, CategorySources and the special sources are internal lists and fields in
        /// this stub, unlike the library, which exposes them as public configuration collections
        /// and elements.
        /// </summary>
        internal List<FormatterData> Formatters { get; private set; }
        internal List<TraceSourceData> CategorySources { get; private set; }
        internal TraceSourceData AllEvents { get; set; }
        internal TraceSourceData NotProcessed { get; set; }
        internal TraceSourceData Errors { get; set; }

        // Filters: the log-enabled filter, the priority filter and the category filter.
        internal bool LogEnabled { get; set; }
        /// <summary>
        /// The library keeps log filters as a public LogFilters collection of filter data; this
        /// stub reads only filters whose type names the log-enabled, priority or category filter
        /// into these internal properties, and skips any other filter entry.
        /// </summary>
        internal int MinimumPriority { get; set; }
        internal int MaximumPriority { get; set; }
        internal bool CategoryFilterAllowAllExceptDenied { get; set; } = true;
        internal List<string> FilteredCategories { get; } = new List<string>();

        internal override void Load(XElement aElement)
        {
            Name = Attr(aElement, "name", "");
            TracingEnabled = !string.Equals(Attr(aElement, "tracingEnabled", "true"), "false", StringComparison.OrdinalIgnoreCase);
            DefaultCategory = Attr(aElement, "defaultCategory", "General");

            foreach (XElement wAdd in Adds(aElement, "listeners"))
            {
                mTraceListeners.Add(TraceListenerData.FromXml(wAdd));
            }
            foreach (XElement wAdd in Adds(aElement, "formatters"))
            {
                Formatters.Add(new FormatterData(wAdd));
            }
            foreach (XElement wAdd in Adds(aElement, "categorySources"))
            {
                CategorySources.Add(new TraceSourceData(wAdd));
            }
            XElement wSpecial = aElement.Element("specialSources");
            if (wSpecial != null)
            {
                AllEvents = wSpecial.Element("allEvents") == null ? null : new TraceSourceData(wSpecial.Element("allEvents"));
                NotProcessed = wSpecial.Element("notProcessed") == null ? null : new TraceSourceData(wSpecial.Element("notProcessed"));
                Errors = wSpecial.Element("errors") == null ? null : new TraceSourceData(wSpecial.Element("errors"));
            }
            foreach (XElement wAdd in Adds(aElement, "logFilters"))
            {
                string wType = Attr(wAdd, "type", "");
                if (wType.Contains("LogEnabledFilter"))
                {
                    LogEnabled = !string.Equals(Attr(wAdd, "enabled", "true"), "false", StringComparison.OrdinalIgnoreCase);
                }
                else if (wType.Contains("PriorityFilter"))
                {
                    MinimumPriority = int.Parse(Attr(wAdd, "minimumPriority", int.MinValue.ToString()));
                    MaximumPriority = int.Parse(Attr(wAdd, "maximumPriority", int.MaxValue.ToString()));
                }
                else if (wType.Contains("CategoryFilter"))
                {
                    CategoryFilterAllowAllExceptDenied = Attr(wAdd, "categoryFilterMode", "AllowAllExceptDenied") == "AllowAllExceptDenied";
                    FilteredCategories.AddRange(Adds(wAdd, "categoryFilters").Select(x => Attr(x, "name")));
                }
            }
        }
    }

    /// <summary>
    /// The configured trace listeners, by name.
    /// </summary>
    public class TraceListenerDataCollection : IEnumerable<TraceListenerData>
    {
        private readonly List<TraceListenerData> mItems = new List<TraceListenerData>();

        public bool Contains(string name)
        {
            return mItems.Any(x => x.Name == name);
        }

        public TraceListenerData Get(string name)
        {
            return mItems.FirstOrDefault(x => x.Name == name);
        }

        public void Add(TraceListenerData element)
        {
            mItems.Add(element);
        }

        public int Count
        {
            get { return mItems.Count; }
        }

        public IEnumerator<TraceListenerData> GetEnumerator()
        {
            return mItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class TraceListenerData
    {
        public TraceListenerData()
        {
            Filter = SourceLevels.All;
        }

        public string Name { get; set; }
        public SourceLevels Filter { get; set; }

        internal static TraceListenerData FromXml(XElement aElement)
        {
            string wType = (XmlConfigurationSection.Attr(aElement, "listenerDataType", "") + " " + XmlConfigurationSection.Attr(aElement, "type", ""));
            TraceListenerData wData;
            if (wType.Contains("RollingFlatFileTraceListener"))
            {
                RollingFlatFileTraceListenerData wRolling = new RollingFlatFileTraceListenerData();
                wRolling.RollSizeKB = int.Parse(XmlConfigurationSection.Attr(aElement, "rollSizeKB", "0"));
                wRolling.RollInterval = XmlConfigurationSection.Attr(aElement, "rollInterval", "None");
                wRolling.RollFileExistsBehavior = XmlConfigurationSection.Attr(aElement, "rollFileExistsBehavior", "Overwrite");
                wRolling.TimeStampPattern = XmlConfigurationSection.Attr(aElement, "timeStampPattern", "yyyy-MM-dd");
                wRolling.MaxArchivedFiles = int.Parse(XmlConfigurationSection.Attr(aElement, "maxArchivedFiles", "0"));
                wData = wRolling;
            }
            else if (wType.Contains("FlatFileTraceListener"))
            {
                wData = new FlatFileTraceListenerData();
            }
            else
            {
                // Listeners of other kinds (event log, e-mail, database) are kept by name but
                // write nothing.
                wData = new TraceListenerData();
            }
            wData.Name = XmlConfigurationSection.Attr(aElement, "name");
            wData.Filter = (SourceLevels)Enum.Parse(typeof(SourceLevels), XmlConfigurationSection.Attr(aElement, "filter", "All"));
            FlatFileTraceListenerData wFlat = wData as FlatFileTraceListenerData;
            if (wFlat != null)
            {
                wFlat.FileName = XmlConfigurationSection.Attr(aElement, "fileName", wFlat.FileName);
                wFlat.Header = XmlConfigurationSection.Attr(aElement, "header", wFlat.Header);
                wFlat.Footer = XmlConfigurationSection.Attr(aElement, "footer", wFlat.Footer);
                wFlat.Formatter = XmlConfigurationSection.Attr(aElement, "formatter");
            }
            return wData;
        }
    }

    public class FlatFileTraceListenerData : TraceListenerData
    {
        public FlatFileTraceListenerData()
        {
            FileName = "trace.log";
            Header = "----------------------------------------";
            Footer = "----------------------------------------";
        }

        public string FileName { get; set; }
        public string Header { get; set; }
        public string Footer { get; set; }
        public string Formatter { get; set; }
    }

    public class RollingFlatFileTraceListenerData : FlatFileTraceListenerData
    {
        public RollingFlatFileTraceListenerData()
        {
            FileName = "rolling.log";
            RollInterval = "None";
            RollFileExistsBehavior = "Overwrite";
            TimeStampPattern = "yyyy-MM-dd";
        }

        public int RollSizeKB { get; set; }
        /// <summary>None, Minute, Hour, Day, Week, Month, Year or Midnight.</summary>
        public string RollInterval { get; set; }
        /// <summary>Overwrite or Increment.</summary>
        public string RollFileExistsBehavior { get; set; }
        public string TimeStampPattern { get; set; }
        public int MaxArchivedFiles { get; set; }
    }

    /// <summary>
    /// Configuration of a formatter class of the program's own: the element's attributes are
    /// handed to its constructor.
    /// </summary>
    public class CustomFormatterData
    {
    }

    internal class FormatterData
    {
        public FormatterData(XElement aElement)
        {
            Name = XmlConfigurationSection.Attr(aElement, "name");
            TypeName = XmlConfigurationSection.Attr(aElement, "type", "");
            Template = XmlConfigurationSection.Attr(aElement, "template");
            Attributes = new NameValueCollection();
            foreach (XAttribute wAttribute in aElement.Attributes())
            {
                string wName = wAttribute.Name.LocalName;
                if (wName != "name" && wName != "type" && wName != "formatterDataType")
                {
                    Attributes[wName] = wAttribute.Value;
                }
            }
        }

        public string Name { get; private set; }
        public string TypeName { get; private set; }
        public string Template { get; private set; }
        public NameValueCollection Attributes { get; private set; }
    }

    internal class TraceSourceData
    {
        public TraceSourceData(XElement aElement)
        {
            Name = XmlConfigurationSection.Attr(aElement, "name");
            Level = (SourceLevels)Enum.Parse(typeof(SourceLevels), XmlConfigurationSection.Attr(aElement, "switchValue", "All"));
            Listeners = XmlConfigurationSection.Adds(aElement, "listeners").Select(x => XmlConfigurationSection.Attr(x, "name")).ToList();
        }

        public string Name { get; private set; }
        public SourceLevels Level { get; private set; }
        public List<string> Listeners { get; private set; }
    }
}
