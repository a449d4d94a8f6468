// Stand-in for Enterprise Library 5 Logging's flat-file and rolling flat-file trace listeners
// (Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners): append formatted entries to a
// text file, rolling it over by size or time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    internal class LogListener
    {
        public SourceLevels Filter { get; protected set; }

        public static LogListener Create(TraceListenerData aData, ILogFormatter aFormatter)
        {
            RollingFlatFileTraceListenerData wRolling = aData as RollingFlatFileTraceListenerData;
            if (wRolling != null)
            {
                return new RollingFlatFileListener(wRolling, aFormatter);
            }
            FlatFileTraceListenerData wFlat = aData as FlatFileTraceListenerData;
            if (wFlat != null)
            {
                return new FlatFileListener(wFlat, aFormatter);
            }
            // Any listener type other than flat file or rolling flat file gives a listener that
            // writes nothing in this stub. Enterprise Library builds the configured listener, such
            // as the event log or email listener.
            return new LogListener { Filter = aData.Filter };
        }

        public virtual void Write(LogEntry aLog)
        {
        }
    }

    internal class FlatFileListener : LogListener
    {
        // Writers in one process share a lock per file.
        private static readonly Dictionary<string, object> sFileLocks = new Dictionary<string, object>();

        protected readonly string mFileName;
        private readonly string mHeader;
        private readonly string mFooter;
        private readonly ILogFormatter mFormatter;

        public FlatFileListener(FlatFileTraceListenerData aData, ILogFormatter aFormatter)
        {
            Filter = aData.Filter;
            mFileName = RootedFileName(aData.FileName);
            mHeader = aData.Header;
            mFooter = aData.Footer;
            mFormatter = aFormatter;
        }

        /// <summary>
        /// Configured names are Windows paths: either separator is taken, and a relative name is
        /// under the program's folder.
        /// </summary>
        private static string RootedFileName(string aFileName)
        {
            string wName = aFileName.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            wName = Environment.ExpandEnvironmentVariables(wName);
            return Path.IsPathRooted(wName) ? wName : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, wName);
        }

        protected object FileLock
        {
            get
            {
                lock (sFileLocks)
                {
                    object wLock;
                    if (!sFileLocks.TryGetValue(mFileName, out wLock))
                    {
                        wLock = new object();
                        sFileLocks[mFileName] = wLock;
                    }
                    return wLock;
                }
            }
        }

        public override void Write(LogEntry aLog)
        {
            string wText = mFormatter == null ? aLog.Message : mFormatter.Format(aLog);
            StringBuilder wBuilder = new StringBuilder();
            if (!string.IsNullOrEmpty(mHeader))
            {
                wBuilder.AppendLine(mHeader);
            }
            wBuilder.AppendLine(wText);
            if (!string.IsNullOrEmpty(mFooter))
            {
                wBuilder.AppendLine(mFooter);
            }
            lock (FileLock)
            {
                string wDirectory = Path.GetDirectoryName(mFileName);
                if (!string.IsNullOrEmpty(wDirectory))
                {
                    Directory.CreateDirectory(wDirectory);
                }
                BeforeWrite();
                using (FileStream wStream = new FileStream(mFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                using (StreamWriter wWriter = new StreamWriter(wStream, new UTF8Encoding(false)))
                {
                    wWriter.Write(wBuilder.ToString());
                }
            }
        }

        protected virtual void BeforeWrite()
        {
        }
    }

    /// <summary>
    /// Before each write, the file is moved aside when it has reached its size or when its last
    /// write lies in an earlier roll interval than now. The archive is named
    /// name.timestamp[.n].ext; with Overwrite an archive of the same name is replaced, with
    /// Increment the next free number is taken. Beyond maxArchivedFiles the oldest archives are
    /// deleted.
    /// </summary>
    internal class RollingFlatFileListener : FlatFileListener
    {
        private readonly RollingFlatFileTraceListenerData mData;

        public RollingFlatFileListener(RollingFlatFileTraceListenerData aData, ILogFormatter aFormatter)
            : base(aData, aFormatter)
        {
            mData = aData;
        }

        protected override void BeforeWrite()
        {
            FileInfo wFile = new FileInfo(mFileName);
            if (!wFile.Exists || wFile.Length == 0)
            {
                return;
            }
            bool wBySize = mData.RollSizeKB > 0 && wFile.Length >= mData.RollSizeKB * 1024L;
            // Rolling by time compares the calendar period of the file's last write with that of
            // now, so Day and Midnight both roll when the date changes. Enterprise Library instead
            // rolls one interval after the file was created, and only Midnight is aligned to
            // midnight there.
            bool wByTime = PeriodOf(wFile.LastWriteTime) != PeriodOf(DateTime.Now);
            if (!wBySize && !wByTime)
            {
                return;
            }

            string wDirectory = Path.GetDirectoryName(mFileName);
            string wBase = Path.GetFileNameWithoutExtension(mFileName);
            string wExtension = Path.GetExtension(mFileName);
            string wStamp = DateTime.Now.ToString(mData.TimeStampPattern, CultureInfo.InvariantCulture);
            string wArchive = Path.Combine(wDirectory, wBase + "." + wStamp + wExtension);
            if (mData.RollFileExistsBehavior == "Increment")
            {
                for (int i = 1; File.Exists(wArchive); i++)
                {
                    wArchive = Path.Combine(wDirectory, wBase + "." + wStamp + "." + i + wExtension);
                }
            }
            else if (File.Exists(wArchive))
            {
                File.Delete(wArchive);
            }
            File.Move(mFileName, wArchive);

            if (mData.MaxArchivedFiles > 0)
            {
                foreach (FileInfo wOld in new DirectoryInfo(wDirectory).GetFiles(wBase + ".*" + wExtension)
                    .Where(x => x.FullName != mFileName)
                    .OrderByDescending(x => x.LastWriteTimeUtc)
                    .Skip(mData.MaxArchivedFiles))
                {
                    wOld.Delete();
                }
            }
        }

        private string PeriodOf(DateTime aTime)
        {
            switch (mData.RollInterval)
            {
                case "Minute": return aTime.ToString("yyyyMMddHHmm");
                case "Hour": return aTime.ToString("yyyyMMddHH");
                case "Day":
                case "Midnight": return aTime.ToString("yyyyMMdd");
                case "Week": return aTime.Date.AddDays(-(int)aTime.DayOfWeek).ToString("yyyyMMdd");
                case "Month": return aTime.ToString("yyyyMM");
                case "Year": return aTime.ToString("yyyy");
                default: return "";
            }
        }
    }
}
