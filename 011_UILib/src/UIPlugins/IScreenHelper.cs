using System;
using WCFClient.ServiceReference;
using System.Data;

namespace UIPlugins
{
    /// <summary>
    /// Screen-side helper the shell uses to load, save, close and track a content screen. It is
    /// disposable, so the owner should dispose it when the screen is finished.
    /// </summary>
    public interface IScreenHelper : System.IDisposable
    {
        #region Properties

        string ContentGuid { get; }
        /// <summary>
        /// Row of worklist data the screen is working on.
        /// </summary>
        DataRow WorkListData { get; set; }
        /// <summary>
        /// Areas where plugins can add their own status items and menu controls.
        /// </summary>
        Telerik.WinControls.RadItemOwnerCollection CustomStatusArea { get; }
        System.Windows.Forms.Panel CustomMenuArea { get; }

        #endregion Properties

        #region Methods 

        void ReGetData();
        void DisplayData();
        bool Close();
        bool SaveAndClose();
        /// <summary>
        /// Called when the screen's tab becomes the selected one.
        /// </summary>
        void TabSelected();

        /// <summary>
        /// flag to tell if instance of form has closed
        /// </summary>
        bool HasClosed { get; }
        /// <summary>
        /// True once the screen has finished loading.
        /// </summary>
        bool HasLoaded { get; }
        #endregion Methods

        /// <summary>
        /// flag to tell if instance of form has saved
        /// </summary>
        bool HasSaved { get; }

        /// <summary>
        /// flag to tell if instance of form has saved STATUS change
        /// </summary>
        bool HasSavedStatusChange { get; }

        /// <summary>
        /// Closing passes a flag about the next action; Closed passes any unhandled exception and
        /// whether the screen really closed.
        /// </summary>
        event ScreenClosedContentHandler Closed;
        event ScreenClosingContentHandler Closing;
        event ScreenChangingContentHandler Changing;

        /// <summary>
        /// notifies subscribers that we are refreshing...can use this to block input
        /// we are starting to refresh
        /// </summary>
        event System.EventHandler RefreshStarted;

        /// <summary>
        /// notifies subscribers that we are refreshing...can use this to block input
        /// we are done refreshing
        /// </summary>
        event System.EventHandler RefreshFinished;

        /// <summary>
        /// called when the screen wants to change its title
        /// </summary>
        event System.EventHandler TitleChanged;

        /// <summary>
        /// The object the screen was launched with.
        /// </summary>
        object LaunchObject { get; set; }

        /// <summary>
        /// Credentials used for service calls from this screen.
        /// </summary>
        WCFClient.DataStoreBase.OurCredential Credentials { get; set; }

        /// <summary>
        /// allow the app to decide if it would like to run save on a background thread and display
        /// a busy indicator or not.
        /// </summary>
        bool ThreadedSave { get; set; }

        /// <summary>
        /// True while a save is running, including a threaded one.
        /// </summary>
        bool IsSaving { get; }

        #region thread blocking feature
        /// <summary>
        /// Shows a waiting message while work is being done.
        /// </summary>
        /// <param name="aTimeoutValue">timeout before the not responding message is shown</param>
        /// <param name="aWaitingString">enough info for user to decipher what the app is doing</param>
        /// <param name="aNotRespondingString">message shown when the timeout is reached</param>
        /// <param name="aLogMessage">message to log</param>
        /// <param name="aLessIntrusiveWarning">show a less intrusive warning</param>
        /// <param name="aMRE">gain access to an event that marks the end of task completion and start to execution</param>
        System.Threading.Tasks.Task ShowMessageAsTask(
            int aTimeoutValue,
            string aWaitingString,
            string aNotRespondingString,
            string aLogMessage,
            bool aLessIntrusiveWarning,
            System.Threading.Tasks.Task aWorkToDo = null,
            bool aUnlockMainShellWhenComplete = true,
            System.Threading.ManualResetEvent aMRE = null
        );

        /// <summary>
        /// Same parameters as ShowMessageAsTask but returns nothing to await. By default the main
        /// shell is unlocked when the work completes.
        /// </summary>
        void ShowMessage(
            int aTimeoutValue,
            string aWaitingString,
            string aNotRespondingString,
            string aLogMessage,
            bool aLessIntrusiveWarning,
            System.Threading.Tasks.Task aWorkToDo = null,
            bool aUnlockMainShellWhenComplete = true,
            System.Threading.ManualResetEvent aMRE = null);

        /// <summary>
        /// True while a waiting message is shown.
        /// </summary>
        bool WaitMessageIsRunning { get; }

        /// <summary>
        /// Closes the waiting message.
        /// </summary>
        void CloseTimeoutWaitingMessage(string aLogMessage);

        /// <summary>
        /// Overload that also chooses whether the main shell is unlocked.
        /// </summary>
        void CloseTimeoutWaitingMessage(string aLogMessage, bool aUnlockMainshell);

        /// <summary>
        /// True if the user aborted the waiting message.
        /// </summary>
        bool AbortClicked { get; }
        #endregion

        /// <summary>
        /// The WinForms control that shows this screen.
        /// </summary>
        System.Windows.Forms.Control Control { get; }
    }

    /// <summary>
    /// Happens when the content want to change its title
    /// </summary>
    /// <param name="aContentScreen">the content that wants to change its title</param>
    public delegate void ScreenChangingContentHandler(object aContentScreen);

    /// <summary>
    /// Content is closing...time to tell the shell to stop trying to display/interact with
    /// the closing content.
    /// </summary>
    /// <param name="aContentScreen">the screen that just closed</param>
    public delegate void ScreenClosedContentHandler(object aContentScreen, System.Exception aUnhandledException, bool aBlnScreenClosed);

    /// <summary>
    /// aBlnNextAction is passed along with the closing screen.
    /// </summary>
    public delegate void ScreenClosingContentHandler(object aContentScreen, bool aBlnNextAction);
}
