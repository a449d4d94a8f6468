namespace AudioLib.Dictation
{
    /// <summary>
    /// How a recording treats the audio after the cursor: Insert pushes it back, Overwrite
    /// replaces it. RecordingNotSupported marks a control that cannot record; None shows neither
    /// mode on the device LEDs.
    /// </summary>
    public enum RecordingMode
    {
        None,
        Insert,
        Overwrite,
        RecordingNotSupported
    }
}
