using System;
using System.Drawing;
using System.IO;
using Atalasoft.Twain;

namespace rTwain
{
    /// <summary>
    /// The TWAIN session of the helper: opens the scanner kept in the preference file, acquires a
    /// batch with the host's settings and hands its pages over one at a time.
    /// </summary>
    public class Scan : IDisposable
    {
        /// <summary>
        /// The preference file; it holds the name of the scanner to use.
        /// </summary>
        public static string mScannerSelectionFile = "";

        /// <summary>
        /// Raised when the scanner is about to shut down.
        /// </summary>
        public static event EventHandler AboutToClose;

        static readonly string mLogFile = Path.Combine(Path.GetTempPath(), "rTwain.log");
        static readonly object mLogLock = new object();

        /// <summary>
        /// The helper's window; Form1 sets it after Init.
        /// </summary>
        public Form1 mMainForm;
        TwainController mController;
        // Lives as long as the session, so its finalizer closes a session left open.
        FreeScanner mFreeScanner;
        bool mLastScanSuccessful = true;

        public static Scan Init(string duplex, int resolution, string color, float width, float height, int whitePoint, int blackPoint)
        {
            Scan wScan = new Scan();
            wScan.mController = new TwainController();
            wScan.mFreeScanner = new FreeScanner(wScan.mController);
            wScan.mController.OpenSourceManager();

            string wScanner = File.Exists(mScannerSelectionFile) ? File.ReadAllText(mScannerSelectionFile).Trim() : "";
            if (Array.IndexOf(wScan.mController.GetSourceNames(), wScanner) < 0)
            {
                wScanner = wScan.mController.DefaultSourceName;
            }
            LogMessage("Opening scanner " + wScanner);
            wScan.mController.OpenSource(wScanner);
            wScan.ApplySettings(duplex, resolution, color, width, height, whitePoint, blackPoint);
            return wScan;
        }

        void ApplySettings(string duplex, int resolution, string color, float width, float height, int whitePoint, int blackPoint)
        {
            mController.DuplexEnabled = duplex == "Y";
            mController.Resolution = resolution;
            mController.PixelType = color == "Y" ? ImagePixelType.Rgb : ImagePixelType.Gray;
            mController.FrameSize = new SizeF(width, height);
            // Levels are only worth adjusting when the points differ from 0 and 255.
            Form1.mLevelsRequired = blackPoint != 0 || whitePoint != 255;
        }

        /// <summary>
        /// Starts a batch with the given settings.
        /// </summary>
        public void Resume(string duplex, int resolution, string color, float width, float height, int whitePoint, int blackPoint)
        {
            mLastScanSuccessful = false;
            ApplySettings(duplex, resolution, color, width, height, whitePoint, blackPoint);
            LogMessage("Scanning at " + resolution + " dpi, duplex " + duplex + ", color " + color);
            mController.EnableSource(false);
            mLastScanSuccessful = true;
        }

        /// <summary>
        /// Ends the batch; the source stays open for the next one.
        /// </summary>
        public void Pause()
        {
            if (mController.State >= TwainState.SourceEnabled)
            {
                mController.DisableSource();
            }
        }

        public bool HasMorePages()
        {
            return mController.State == TwainState.TransferReady;
        }

        public Image GetImage()
        {
            return mController.TransferImage();
        }

        /// <summary>
        /// False after a batch that failed to start.
        /// </summary>
        public bool WasLastScanSuccessful()
        {
            return mLastScanSuccessful;
        }

        /// <summary>
        /// Shuts the scanner down: the source and then the source manager are closed.
        /// </summary>
        public void Dispose()
        {
            LogMessage("Closing scanner");
            if (AboutToClose != null)
            {
                AboutToClose(this, EventArgs.Empty);
            }
            Pause();
            if (mController.State == TwainState.SourceOpen)
            {
                mController.CloseSource();
            }
            if (mController.State == TwainState.SourceManagerOpen)
            {
                mController.CloseSourceManager();
            }
        }

        public static void LogMessage(string aMessage)
        {
            try
            {
                lock (mLogLock)
                {
                    File.AppendAllText(mLogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + aMessage + Environment.NewLine);
                }
            }
            catch { }
        }

        /// <summary>
        /// Logs the message after a blank line, so each run starts a new paragraph of the log.
        /// </summary>
        public static void LogMessageNewLine(string aMessage)
        {
            try
            {
                lock (mLogLock)
                {
                    File.AppendAllText(mLogFile, Environment.NewLine);
                }
            }
            catch { }
            LogMessage(aMessage);
        }
    }
}
