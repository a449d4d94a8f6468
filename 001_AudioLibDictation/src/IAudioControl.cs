namespace AudioLib.Dictation
{
    /// <summary>
    /// Contract of a dictation audio control; BaseAudioControl implements it for every control
    /// kind (MCI, M*Modal player, recorder and interactive).
    /// </summary>
    public interface IAudioControl
    {
    }
}
