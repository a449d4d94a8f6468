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
    public delegate void RWC_AccessionNumbersChangedHandler(string aSiteName, string aAccessionNumbers, int aStatus, bool aIsAddendum, string aPlainText, string aRichText);
    public delegate void RWC_ReportOpenedHandler(string aSiteName, string aAccessionNumbers, int aStatus, bool aIsAddendum, string aPlainText, string aRichText);
    public delegate void RWC_ReportChangedHandler(string aSiteName, string aAccessionNumbers, int aStatus, bool aIsAddendum, string aPlainText, string aRichText);
    public delegate void RWC_ReportClosedHandler(string aSiteName, string aAccessionNumbers, int aStatus, bool aIsAddendum, string aPlainText, string aRichText);
    public delegate void RWC_AudioTranscribedHandler(bool aTextRecognized);
    public delegate void RWC_DictationStartedHandler();
    public delegate void RWC_DictationStoppedHandler();
    public delegate void RWC_TerminatedHandler();
    public delegate void RWC_UserLoggedInHandler(string aUserName);
    public delegate void RWC_UserLoggedOutHandler(string aUserName);

    public class RadWhereCOM
    {
        // Report status values carried by the report events.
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

        public void Start(ref bool aStarted)
        {
            mStarted = true;
            aStarted = true;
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

        public bool LoginEx(string aUserName, string aPassword)
        {
            if (!mStarted || string.IsNullOrEmpty(aUserName) || LoggedIn)
            {
                return false;
            }
            mUsername = aUserName;
            UserLoggedIn?.Invoke(aUserName);
            return true;
        }

        public bool LogoutEx()
        {
            // A user with a report open has to close it first.
            if (!LoggedIn || mAccessionNumbers.Length > 0)
            {
                return false;
            }
            string wUserName = mUsername;
            mUsername = string.Empty;
            UserLoggedOut?.Invoke(wUserName);
            return true;
        }

        public bool OpenReport(string aSiteName, string aAccessionNumbers)
        {
            return Open(aSiteName, aAccessionNumbers, false);
        }

        /// <summary>
        /// Opens the report of the orders read-only: it can be closed or cancelled, not saved or signed.
        /// </summary>
        public bool PreviewOrders(string aSiteName, string aAccessionNumbers)
        {
            return Open(aSiteName, aAccessionNumbers, true);
        }

        /// <summary>
        /// Closes the open report: signed, as preliminary, or else kept as a draft.
        /// </summary>
        public bool CloseReport(bool aSign, bool aPrelim)
        {
            if (mAccessionNumbers.Length == 0)
            {
                return false;
            }
            Report wReport = GetReport(mAccessionNumbers);
            if (!mIsPreview)
            {
                if (mIsAddendum && !aSign)
                {
                    // An addendum to a signed report can only be signed or cancelled.
                    return false;
                }
                wReport.Status = aSign ? StatusSigned : (aPrelim ? StatusPrelim : StatusDraft);
                Store(mAccessionNumbers, wReport);
            }
            else if (aSign || aPrelim)
            {
                return false;
            }
            RaiseClosed(wReport);
            return true;
        }

        /// <summary>
        /// Saves the open report as a draft, closing it when asked.
        /// </summary>
        public bool SaveReport(bool aClose)
        {
            if (mAccessionNumbers.Length == 0 || mIsPreview || mIsAddendum)
            {
                return false;
            }
            Report wReport = GetReport(mAccessionNumbers);
            wReport.Status = StatusDraft;
            Store(mAccessionNumbers, wReport);
            if (aClose)
            {
                RaiseClosed(wReport);
            }
            else
            {
                ReportChanged?.Invoke(mSiteName, mAccessionNumbers, wReport.Status, mIsAddendum, wReport.PlainText, wReport.RichText);
            }
            return true;
        }

        /// <summary>
        /// Closes the open report without saving; with discard, its stored draft is deleted too.
        /// </summary>
        public bool CancelReport(bool aDiscard)
        {
            if (mAccessionNumbers.Length == 0)
            {
                return false;
            }
            Report wReport = GetReport(mAccessionNumbers);
            if (aDiscard && !mIsPreview && wReport.Status != StatusSigned)
            {
                lock (sReportsLock)
                {
                    sReports.Remove(mAccessionNumbers);
                }
                wReport = new Report();
            }
            RaiseClosed(wReport);
            return true;
        }

        private bool Open(string aSiteName, string aAccessionNumbers, bool aPreview)
        {
            if (!LoggedIn || mAccessionNumbers.Length > 0 || string.IsNullOrEmpty(aAccessionNumbers))
            {
                return false;
            }
            Report wReport = GetReport(aAccessionNumbers);
            mSiteName = aSiteName ?? string.Empty;
            mAccessionNumbers = aAccessionNumbers;
            mIsPreview = aPreview;
            // Opening a signed report starts an addendum to it.
            mIsAddendum = !aPreview && wReport.Status == StatusSigned;
            if (!aPreview)
            {
                ReportOpened?.Invoke(mSiteName, mAccessionNumbers, wReport.Status, mIsAddendum, wReport.PlainText, wReport.RichText);
            }
            AccessionNumbersChanged?.Invoke(mSiteName, mAccessionNumbers, wReport.Status, mIsAddendum, wReport.PlainText, wReport.RichText);
            return true;
        }

        private void RaiseClosed(Report aReport)
        {
            string wAccessionNumbers = mAccessionNumbers;
            bool wIsAddendum = mIsAddendum;
            mAccessionNumbers = string.Empty;
            mIsAddendum = false;
            mIsPreview = false;
            ReportClosed?.Invoke(mSiteName, wAccessionNumbers, aReport.Status, wIsAddendum, aReport.PlainText, aReport.RichText);
        }

        private static Report GetReport(string aAccessionNumbers)
        {
            lock (sReportsLock)
            {
                if (sReports == null)
                {
                    sReports = LoadReports();
                }
                Report wStored;
                if (sReports.TryGetValue(aAccessionNumbers, out wStored))
                {
                    return new Report { Status = wStored.Status, PlainText = wStored.PlainText, RichText = wStored.RichText };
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
            var wReports = new Dictionary<string, Report>();
            string wPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ReportsFileName);
            if (!File.Exists(wPath))
            {
                wPath = Path.Combine(Path.GetDirectoryName(typeof(RadWhereCOM).Assembly.Location), ReportsFileName);
            }
            if (File.Exists(wPath))
            {
                var wDocument = new XmlDocument();
                wDocument.Load(wPath);
                foreach (XmlElement wElement in wDocument.SelectNodes("/Reports/Report"))
                {
                    wReports[wElement.GetAttribute("Accession")] = new Report
                    {
                        Status = int.Parse(wElement.GetAttribute("Status")),
                        PlainText = wElement.SelectSingleNode("PlainText")?.InnerText ?? string.Empty,
                        RichText = wElement.SelectSingleNode("RichText")?.InnerText ?? string.Empty
                    };
                }
            }
            return wReports;
        }
    }
}
