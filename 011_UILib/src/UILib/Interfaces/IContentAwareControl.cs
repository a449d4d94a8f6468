namespace UILib.Interfaces
{
    /// <summary>
    /// A control that follows the current content and is switched on and off with it.
    /// </summary>
    public interface IContentAwareControl
    {
        void Activate();
        void Deactivate();
    }
}
