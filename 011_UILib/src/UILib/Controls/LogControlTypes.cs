namespace UILib.Controls
{
    /// <summary>
    /// How a log control takes its text (the type column of l_log_control).
    /// </summary>
    public enum LogControlType
    {
        Text,
        AutoText,
        FreeAndAutotext
    }

    /// <summary>
    /// Names the row of l_log_control (log_control_code) that configures a LogTextBox.
    /// </summary>
    public enum LogControlCode
    {
        None
    }
}
