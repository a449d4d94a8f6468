/*
 * Declares two parameterless methods, ActivateIContentAwareControl and
 * DeactivateIContentAwareControl, returning nothing.
 */
namespace UILib.Interfaces
{
    public interface IApplicationCommandAndControl
    {
        void ActivateIContentAwareControl();
        void DeactivateIContentAwareControl();
    }
}
