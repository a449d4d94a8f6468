using System;
using Telerik.WinControls.UI;

namespace UIPlugins.RISInterfaces
{
    /// <summary>
    /// Status buttons are found by name; the name-based calls depend on those names matching the
    /// button names.
    /// </summary>
    public interface IStatusButtons
    {
        #region Methods

        RadButton AddExtraButton(string aText, int aPosition);
        /// <summary>
        /// Returns a bool telling whether the change was made.
        /// </summary>
        bool setButtonEnabledByName(string aName, bool aEnabled);
        /// <summary>
        /// Turns the buttons back on after they were disabled.
        /// </summary>
        void ReEnableButtons();

        /// <summary>
        /// It is required to update status buttons when the ScreenHelper shows data
        /// </summary>
        event System.Action StatusButtonsEnablingCompleted;

        void SetButtonVisible(string aName, bool aVisible);

        bool IsButtonEnabled(string aName);
        /// <summary>
        /// Looks up a status button by its name.
        /// </summary>
        RadButton GetButton(string aName);

        #endregion Methods
    }
}
