/*
 * Provides a static logging facade over Enterprise Library Logging. The LogWriter is created
 * lazily on first use: getWriter reads the application's config file, rewrites the file path of
 * the flat-file trace listener under LogPath, waits briefly while that file is locked, and then
 * replaces the global container. Each Write method fixes a category, a priority and a
 * TraceEventType, then calls WriteLogText. WriteLogText can echo to the console, skips the writer
 * in test mode, and serializes writes. The Error event is raised for errors, for critical messages
 * and for failed writes. LogPath must be set before the first write to take effect.
 */
using System.IO;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using System;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using System.Diagnostics;

namespace CommonLib
{
    public class Logger
    {
        /// <summary>
        /// Holds the listener's relative file name after normalization, for example
        /// "\logs\debug.log". It stays "" until the writer has been built, so WriteDebug logs
        /// nothing before some other write has created the writer.
        /// </summary>
        private static string mPath = "";
        /// <summary>
        /// The base folder that is put in front of every listener file name. getWriter may replace
        /// it.
        /// </summary>
        public static String LogPath = System.Windows.Forms.Application.StartupPath;

        /// <summary>
        /// Raised with the message text as the sender and null event args.
        /// </summary>
        public static event EventHandler Error;
        private Logger()
        {
        }
        /// <summary>
        /// When true, WriteLogText never touches the writer, so the configuration is never loaded.
        /// </summary>
        public static bool sTestMode = false;
        
        /// <summary>
        /// Lazy&lt;T&gt; with a factory defaults to ExecutionAndPublication, so getWriter runs once
        /// even when several threads write at the same time. If getWriter throws, that exception is
        /// cached and rethrown on every later access.
        /// </summary>
        private static System.Lazy<LogWriter> mmWriter = new System.Lazy<LogWriter>(() =>{ return getWriter(); });
        private static LogWriter mWriter 
        { 
            get
            {
                return mmWriter.Value;
            }
        }
        public static bool sLogToConsole = false;

        /// <summary>
        ///     Taken from http://stackoverflow.com/questions/876473/is-there-a-way-to-check-if-a-file-is-in-use
        ///     
        ///     throw IO Exceptions if not accessable for some reason other than the file is locked
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            if (!File.Exists(file.FullName))
            {
                return false;
            }

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        private static LogWriter getWriter()
        {           
            // With no entry assembly, the configuration file is not read. The writer comes from
            // whatever container is current at that moment.
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
            {
                return EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
            }

            if (Application.ProductName.Equals("jalreVel RIS") || Application.ProductName.Equals("CitrixBridge"))
            {
                if (!Debugger.IsAttached)
                {
                    // This applies only to two particular product names and only when no debugger
                    // is attached. The log base becomes %AppData%\Company\Logs\Product\Version.
                    LogPath = System.Environment.ExpandEnvironmentVariables(String.Format("%AppData%\\{0}\\Logs\\{1}\\{2}", Application.CompanyName, Application.ProductName, Application.ProductVersion)); 
                }
            }

            // For example, App.exe gives App.exe.config in the startup folder.
            string configPath = Path.GetFileName(Application.ExecutablePath);
            string configFile = Path.Combine(Application.StartupPath, configPath + ".config");

            // fallback to web.config if app.config not found (website scanarios)
            if (!File.Exists(configFile) && File.Exists(Path.Combine(Application.StartupPath, "web.config")))
            {
                configFile = Path.Combine(Application.StartupPath, "web.config");
            }

            if (!File.Exists(configFile))
            {
                // With a debugger attached, a missing file does not throw, and the code goes on
                // with that path anyway.
                if (!Debugger.IsAttached)
                {
                    throw new FileNotFoundException("The configuration file does not exist: " + configFile);
                }

                // no config file hooked up      
                
            }

            var ecSource = new FileConfigurationSource(configFile);
            LoggingSettings Settings = ecSource.GetSection("loggingConfiguration") as LoggingSettings;
            // A rolling listener is preferred over a plain flat-file listener. If neither is
            // configured, a new flat-file listener writing to verbose_log\trace.log is added.
            if (Settings.TraceListeners.Contains("Rolling Flat File Trace Listener"))
            {
                 var aFFL = Settings.TraceListeners.Get("Rolling Flat File Trace Listener") as RollingFlatFileTraceListenerData;
                SetLogLocation(aFFL);

                int totalTimeWaiting = 0;
                int waitSegments = 50;
                // The counter grows before the comparison, so the loop sleeps at most 99 times for
                // 50 ms each, about 4950 ms. After that it continues whether or not the file is
                // still locked.
                while (IsFileLocked(new FileInfo(aFFL.FileName)) && (totalTimeWaiting += waitSegments) < 5000)
                {
                    Thread.Sleep(waitSegments);
                }                               
            }
            else if (Settings.TraceListeners.Contains("Flat File Trace Listener"))
            {
                SetLogLocation(Settings.TraceListeners.Get("Flat File Trace Listener") as FlatFileTraceListenerData);
            }
            else
            {
                FlatFileTraceListenerData newTraceFile = new FlatFileTraceListenerData();
                newTraceFile.FileName = "/verbose_log/trace.log";
                SetLogLocation(newTraceFile);
                Settings.TraceListeners.Add(newTraceFile);
            }

            // Replaces the process-wide container, so later resolutions from
            // EnterpriseLibraryContainer.Current use this configuration source.
            EnterpriseLibraryContainer.Current = EnterpriseLibraryContainer.CreateDefaultContainer(ecSource);
            return EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
        }

        /// <summary>
        /// For example, "logs/app.log" becomes "\logs\app.log", and the listener path becomes
        /// LogPath + "\logs\app.log". The RollingFlatFileTraceListenerData overload below applies
        /// the same steps.
        /// </summary>
        private static void SetLogLocation(FlatFileTraceListenerData aFFL)
        {
            String wFileName = aFFL.FileName;
           
            if (!wFileName.StartsWith("/"))
            {
                wFileName = "/" + wFileName;
            }

            wFileName = wFileName.Replace("/", "\\");

            aFFL.FileName = LogPath + wFileName;
            aFFL.FileName = aFFL.FileName.Replace("\\", "\\");
            mPath = wFileName;
        }

        private static void SetLogLocation(RollingFlatFileTraceListenerData aFFL)
        {
            String wFileName = aFFL.FileName;

            if (!wFileName.StartsWith("/"))
            {
                wFileName = "/" + wFileName;
            }

            wFileName = wFileName.Replace("/", "\\");

            aFFL.FileName = LogPath + wFileName;
            aFFL.FileName = aFFL.FileName.Replace("\\", "\\");
            mPath = wFileName;
        }

        /// <summary>
        /// Subscribers are notified before the entry is written, even when logging is disabled or
        /// in test mode. The priorities are 9 for critical, 8 for error, 7 for warning, 5 for
        /// information and 3 for all other entries.
        /// </summary>
        public static void WriteError(string aErrorMessage)
        {
            if (Error != null)
            {
                Error(aErrorMessage, null);
            }
            
            
            WriteLogText(aErrorMessage, new[] {"General"}, 8, TraceEventType.Error);
            
        }

        public static void WriteCriticalError(string aCriticalMessage)
        {
            if (Error != null)
            {
                Error(aCriticalMessage, null);
            }

            WriteLogText(aCriticalMessage, new[] { "General" }, 9, TraceEventType.Critical);
        }

        public static void WriteWarning(string aWarningMessage)
        {
            WriteLogText(aWarningMessage, new[] { "General" }, 7, TraceEventType.Warning);
        }

        public static void WriteInformation(string aInformationMessage)
        {
            WriteLogText(aInformationMessage, new[] { "General" }, 5, TraceEventType.Information);
        }

        public static void WriteVerbose(string aVerboseMessage)
        {
            WriteLogText(aVerboseMessage, new[] {"General"}, 3, TraceEventType.Verbose);
        }

        public static void WriteDebug(string aVerboseMessage)
        {
            if (mPath.Contains("debug.log"))
            {
                WriteLogText(aVerboseMessage, new[] { "General" }, 3, TraceEventType.Verbose);
            }
        }

        public static void WritePACSEntry(string aPACSMessage, string aCategory, TraceEventType aTraceEventType = TraceEventType.Verbose)
        {
            WriteLogText(aPACSMessage, new[] { aCategory }, 3, aTraceEventType);
        }

        public static void WritePerformance(string aMessage)
        {
            // The category name, including its trailing spaces, is what the logging configuration
            // has to match.
            WriteLogText(aMessage, new[] { "Performance   "}, 3, TraceEventType.Verbose);
        }

        public static void WriteUIPluginEntry(string aMessage, string aPluginName, string aPluginType)
        {
            // Each entry is logged under two categories: "UIPlugins[name] " and the plugin type.
            WriteLogText(aMessage, new[] {"UIPlugins[" + aPluginName + "] ", aPluginType}, 3, TraceEventType.Verbose);
        }

        /// <summary>
        /// Console output, such as "[General] - Error: msg", is produced even in test mode and does
        /// not depend on the writer.
        /// </summary>
        private static void WriteLogText(string aLogMessage, string[] aCategories, int aPriority, TraceEventType aTraceEventType)
        {
            if (sLogToConsole)
            {
                System.Console.WriteLine("[" + string.Join(".", aCategories) + "] - " + aTraceEventType.ToString() + ": " + aLogMessage);
            }

            // Reading mWriter here is what first builds the writer. Exceptions thrown while
            // building it are outside the try block and reach the caller.
            if (!sTestMode && mWriter.IsLoggingEnabled())
            {
                try
                {
                    // Locking on the shared writer serializes concurrent writes.
                    lock (mWriter)
                    {
                        mWriter.Write("4.23.359.0 " + aLogMessage, aCategories, aPriority, 1977, aTraceEventType);
                    }                                                            
                }
                catch (Exception aEx)
                {
                    // A failed write is reported only through Error and is never thrown to the
                    // caller.
                    if (Error != null)
                    {
                        Error("Failed to write log entry: " + aEx.ToString(),null);
                    }
                }                
            }



        }
    }
}
