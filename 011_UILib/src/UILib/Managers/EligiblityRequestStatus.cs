namespace UILib.Managers
{
    /// <summary>
    /// The internal_status stored on an eligibility response. The ordinals are stored and shared
    /// with InsuranceEligiblityStatus (3 is a warning), so they must not change.
    /// </summary>
    public enum EligiblityRequestStatus
    {
        ReadyToSend = 0,
        ActiveWithQuestions = 3
    }
}
