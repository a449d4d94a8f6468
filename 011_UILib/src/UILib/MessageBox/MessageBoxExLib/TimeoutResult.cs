namespace UILib.MessageBox.MessageBoxExLib
{
    /// <summary>
    /// Define the value that MessageBoxEx return, when the timeout is reached
    /// </summary>
    public enum TimeoutResult
    { 
        /// <summary>
        /// Return the default result.
        /// </summary>
        Default,

        /// <summary>
        /// Return <see cref="System.Windows.Forms.DialogResult.Cancel"/>
        /// <remarks>
        /// Like the standard behavior when the user clicks on the 'X' at the top right of the message box
        /// </remarks>
        /// </summary>
        Cancel,

        /// <summary>
        /// Return a timeout result.
        /// </summary>
        Timeout
    }
}
