/*
 * Declares Activate and Deactivate plus three parameterless hooks for each, none returning a
 * value.
 */
namespace UILib.Interfaces {
    public interface IActivatableControl
    {
        void Activate();
        void OnActivating();
        void OnActivate();
        void OnActivated();
        void Deactivate();
        void OnDeactivating();
        void OnDeactivate();
        void OnDeactivated();
    }
}
