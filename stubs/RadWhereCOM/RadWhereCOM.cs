// Stands in for Commissure.PACSConnector.RadWhereCOM, the COM connector of the PowerScribe dictation
// desktop, which these machines lack. It keeps the state its callers change (started, signed-in user,
// restrictions, the open report) over an in-memory report store seeded from RadWhereReports.xml beside
// the assembly, and raises the events that each call implies, on the calling thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Commissure.PACSConnector
{
    public delegate void RWC_AccessionNumbersChangedHandler(string siteName, string accessionNumbers, int status, bool isAddendum, string plainText, string richText);
    public delegate void RWC_ReportOpenedHandler(string siteName, string accessionNumbers, int status, bool isAddendum, string plainText, string richText);
    public delegate void RWC_ReportChangedHandler(string siteName, string accessionNumbers, int status, bool isAddendum, string plainText, string richText);
    public delegate void RWC_ReportClosedHandler(string siteName, string accessionNumbers, int status, bool isAddendum, string plainText, string richText);
    public delegate void RWC_AudioTranscribedHandler(bool TextRecognized);
    public delegate void RWC_DictationStartedHandler();
    public delegate void RWC_DictationStoppedHandler();
    public delegate void RWC_TerminatedHandler();
    public delegate void RWC_UserLoggedInHandler(string userName);
    public delegate void RWC_UserLoggedOutHandler(string userName);

    public class RadWhereCOM
    {
        // Report status values carried by the report events.
        public const int StatusNone = 0;
        public const int StatusDraft = 1;
        public const int StatusPrelim = 2;
        public const int StatusSigned = 3;

        public const string ReportsFileName = "RadWhereReports.xml";

        private class Report
        {
            public int Status;
            public string PlainText = string.Empty;
            public string RichText = string.Empty;
        }

        // The desktop's report store outlives a single connector instance.
        private static Dictionary<string, Report> sReports;
        private static readonly object sReportsLock = new object();

        private bool mStarted;
        private string mUsername = string.Empty;
        private string mSiteName = string.Empty;
        private string mAccessionNumbers = string.Empty;
        private bool mIsAddendum;
        private bool mIsPreview;

        public event RWC_AccessionNumbersChangedHandler AccessionNumbersChanged;
        public event RWC_AudioTranscribedHandler AudioTranscribed;
        public event RWC_DictationStartedHandler DictationStarted;
        public event RWC_DictationStoppedHandler DictationStopped;
        public event RWC_TerminatedHandler Terminated;
        public event RWC_ReportClosedHandler ReportClosed;
        public event RWC_ReportChangedHandler ReportChanged;
        public event RWC_ReportOpenedHandler ReportOpened;
        public event RWC_UserLoggedInHandler UserLoggedIn;
        public event RWC_UserLoggedOutHandler UserLoggedOut;

        public bool LoggedIn
        {
            get { return mStarted && mUsername.Length > 0; }
        }

        public string Username
        {
            get { return mUsername; }
        }

        public string AccessionNumbers
        {
            get { return mAccessionNumbers; }
        }

        public bool RestrictedSession { get; set; }

        public bool RestrictedWorkflow { get; set; }

        public void Start(ref bool started)
        {
            mStarted = true;
            started = true;
        }

        public bool Terminate()
        {
            if (!mStarted)
            {
                return false;
            }
            mStarted = false;
            mUsername = string.Empty;
            mAccessionNumbers = string.Empty;
            Terminated?.Invoke();
            return true;
        }

        public bool LoginEx(string userName, string password)
        {
            if (!mStarted || string.IsNullOrEmpty(userName) || LoggedIn)
            {
                return false;
            }
            mUsername = userName;
            UserLoggedIn?.Invoke(userName);
            return true;
        }

        public bool LogoutEx()
        {
            // A user with a report open has to close it first.
            if (!LoggedIn || mAccessionNumbers.Length > 0)
            {
                return false;
            }
            string lUserName = mUsername;
            mUsername = string.Empty;
            UserLoggedOut?.Invoke(lUserName);
            return true;
        }

        public bool OpenReport(string siteName, string accessionNumbers)
        {
            return Open(siteName, accessionNumbers, false);
        }

        /// <summary>
        /// Opens the report of the orders read-only: it can be closed or cancelled, not saved or signed.
        /// </summary>
        public bool PreviewOrders(string siteName, string accessionNumbers)
        {
            return Open(siteName, accessionNumbers, true);
        }

        /// <summary>
        /// Closes the open report: signed, as preliminary, or else kept as a draft.
        /// </summary>
        public bool CloseReport(bool sign, bool prelim)
        {
            if (mAccessionNumbers.Length == 0)
            {
                return false;
            }
            Report lReport = GetReport(mAccessionNumbers);
            if (!mIsPreview)
            {
                if (mIsAddendum && !sign)
                {
                    // An addendum to a signed report can only be signed or cancelled.
                    return false;
                }
                lReport.Status = sign ? StatusSigned : (prelim ? StatusPrelim : StatusDraft);
                Store(mAccessionNumbers, lReport);
            }
            else if (sign || prelim)
            {
                return false;
            }
            RaiseClosed(lReport);
            return true;
        }

        /// <summary>
        /// Saves the open report as a draft, closing it when asked.
        /// </summary>
        public bool SaveReport(bool close)
        {
            if (mAccessionNumbers.Length == 0 || mIsPreview || mIsAddendum)
            {
                return false;
            }
            Report lReport = GetReport(mAccessionNumbers);
            lReport.Status = StatusDraft;
            Store(mAccessionNumbers, lReport);
            if (close)
            {
                RaiseClosed(lReport);
            }
            else
            {
                ReportChanged?.Invoke(mSiteName, mAccessionNumbers, lReport.Status, mIsAddendum, lReport.PlainText, lReport.RichText);
            }
            return true;
        }

        /// <summary>
        /// Closes the open report without saving; with discard, its stored draft is deleted too.
        /// </summary>
        public bool CancelReport(bool discard)
        {
            if (mAccessionNumbers.Length == 0)
            {
                return false;
            }
            Report lReport = GetReport(mAccessionNumbers);
            if (discard && !mIsPreview && lReport.Status != StatusSigned)
            {
                lock (sReportsLock)
                {
                    sReports.Remove(mAccessionNumbers);
                }
                lReport = new Report();
            }
            RaiseClosed(lReport);
            return true;
        }

        private bool Open(string siteName, string accessionNumbers, bool preview)
        {
            if (!LoggedIn || mAccessionNumbers.Length > 0 || string.IsNullOrEmpty(accessionNumbers))
            {
                return false;
            }
            Report lReport = GetReport(accessionNumbers);
            mSiteName = siteName ?? string.Empty;
            mAccessionNumbers = accessionNumbers;
            mIsPreview = preview;
            // Opening a signed report starts an addendum to it.
            mIsAddendum = !preview && lReport.Status == StatusSigned;
            if (!preview)
            {
                ReportOpened?.Invoke(mSiteName, mAccessionNumbers, lReport.Status, mIsAddendum, lReport.PlainText, lReport.RichText);
            }
            AccessionNumbersChanged?.Invoke(mSiteName, mAccessionNumbers, lReport.Status, mIsAddendum, lReport.PlainText, lReport.RichText);
            return true;
        }

        private void RaiseClosed(Report aReport)
        {
            string lAccessionNumbers = mAccessionNumbers;
            bool lIsAddendum = mIsAddendum;
            mAccessionNumbers = string.Empty;
            mIsAddendum = false;
            mIsPreview = false;
            ReportClosed?.Invoke(mSiteName, lAccessionNumbers, aReport.Status, lIsAddendum, aReport.PlainText, aReport.RichText);
        }

        private static Report GetReport(string aAccessionNumbers)
        {
            lock (sReportsLock)
            {
                if (sReports == null)
                {
                    sReports = LoadReports();
                }
                Report lStored;
                if (sReports.TryGetValue(aAccessionNumbers, out lStored))
                {
                    return new Report { Status = lStored.Status, PlainText = lStored.PlainText, RichText = lStored.RichText };
                }
                return new Report();
            }
        }

        private static void Store(string aAccessionNumbers, Report aReport)
        {
            lock (sReportsLock)
            {
                sReports[aAccessionNumbers] = aReport;
            }
        }

        /// <summary>
        /// Reads the reports the desktop already holds: &lt;Reports&gt;&lt;Report Accession="" Status=""&gt;
        /// with &lt;PlainText&gt; and &lt;RichText&gt; children.
        /// </summary>
        private static Dictionary<string, Report> LoadReports()
        {
            var lReports = new Dictionary<string, Report>();
            string lPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ReportsFileName);
            if (!File.Exists(lPath))
            {
                lPath = Path.Combine(Path.GetDirectoryName(typeof(RadWhereCOM).Assembly.Location), ReportsFileName);
            }
            if (File.Exists(lPath))
            {
                var lDocument = new XmlDocument();
                lDocument.Load(lPath);
                foreach (XmlElement lElement in lDocument.SelectNodes("/Reports/Report"))
                {
                    lReports[lElement.GetAttribute("Accession")] = new Report
                    {
                        Status = int.Parse(lElement.GetAttribute("Status")),
                        PlainText = lElement.SelectSingleNode("PlainText")?.InnerText ?? string.Empty,
                        RichText = lElement.SelectSingleNode("RichText")?.InnerText ?? string.Empty
                    };
                }
            }
            return lReports;
        }
    }
}
