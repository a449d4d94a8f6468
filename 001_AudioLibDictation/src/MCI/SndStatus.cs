namespace AudioLib.Dictation.MCI
{
    /// <summary>
    /// State of the MCI sound subsystem: Uninitialized until an alias is opened (and again after
    /// any alias closes), Normal when open and idle, Working while playing or recording, Paused.
    /// </summary>
    public enum SndStatus
    {
        Uninitialized,
        Normal,
        Working,
        Paused
    }
}
