/*
 * Defines the contract a data screen exposes to its host: reload, display, save and close
 * operations, events raised around loading, validation and saving, and getters for the screen's
 * helper, status buttons, procedure picker and page view. Save and close methods return a bool
 * result, and HasChanges is the only settable property.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MainApp.Interfaces;
using Telerik.WinControls.UI;
using UIPlugins;
using UIPlugins.RISInterfaces;
using WCFClient.ServiceReference;

namespace MainApp.Interfaces
{
    public interface IDataScreen
    {
        bool HasChanges { get; set; }
        bool IsSaving { get; }
        bool InSaveStartedEvents { get; }
        string ContentGuid { get; }
        void UIPlugin_ReloadScreen(bool aResetLocals);
        void ReGetData();
        void DisplayData();
        bool Close();
        bool SaveAndClose();
        /// <summary>
        /// Omitting aReloadAfterSave passes true, so a caller must pass false explicitly to request
        /// no reload.
        /// </summary>
        bool SaveWithoutClosing(ActionTypesMainAction aSaveAction, bool aReloadAfterSave = true);

        event DataRowChangeEventHandler ChangeMade;
        /// <summary>
        /// CancelEventHandler lets a subscriber set Cancel on the event args; DataSaving uses the
        /// same handler type.
        /// </summary>
        event System.ComponentModel.CancelEventHandler SaveStarted;
        event EventHandler StudyUpdateCompleted;
        event EventHandler DisplayDataFinished;
        event EventHandler Deactived;
        event EventHandler Activated;
        event EventHandler BeforeValidation;
        event EventHandler AfterValidation;
        event EventHandler SaveFailed;
        event EventHandler SaveCompleted;
        event EventHandler FinishedLoading;
        event EventHandler FinishedRetrieval;
        event System.ComponentModel.CancelEventHandler DataSaving;
        event EventHandler InitializationComplete;
        event EventHandler GenericClosed;
        event EventHandler CustomIntegrationButtonsAdded;
        RadButton AddCustomIntegrationButton(string aText);
        RadButton AddCustomIntegrationButton(string aText, int aPosition);

        StudyContainer StudyContainerFromDB { get; }
        IScreenHelper getScreenHelper();
        IStatusButtons getStatusButtons();
        IProcedurePicker GetProcedurePicker();
        RadPageView GetRadPageView();
        string ScreenName { get; }
        bool HasDisplayDataFinished { get; }
        Form ParentForm { get; }
        void DisableReferrings();
    }
}
