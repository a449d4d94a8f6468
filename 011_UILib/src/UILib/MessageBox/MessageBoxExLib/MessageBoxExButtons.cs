namespace UILib.MessageBox.MessageBoxExLib
{
    /// <summary>
    /// The buttons a MessageBoxEx can show; each name is the value Show returns for its button.
    /// </summary>
    public enum MessageBoxExButtons
    {
        Ok,
        Cancel,
        Yes,
        No,
        Abort,
        Retry,
        Ignore
    }
}
