/*
 * Raises two parameterless, application-wide static events, each through a Send method that does
 * nothing when no handler is attached. AssignButtonEvents searches this class only after
 * DictationEvents, so a method of the same name there would be bound instead.
 */
namespace CommonLib
{
    public class ApplicationEvents
    {
        #region Define Events
        public static event InputDeviceInvocableEventHandler ToggleViewMinMax;
        public static event InputDeviceInvocableEventHandler BringRisToFront;

        #endregion

        #region Send Application Events
        [Localization("ApplicationEvent_ToggleViewMinMax_Name", "ApplicationEvent_ToggleViewMinMax_Description")]
        public static void SendToggleViewMinMaxEvent()
        {
            if (ToggleViewMinMax != null)
                ToggleViewMinMax.Invoke();
        }

        [Localization("ApplicationEvent_BringRisToFront_Name", "ApplicationEvent_BringRisToFront_Description")]
        public static void SendBringRisToFrontEvent()
        {
            if (BringRisToFront != null)
                BringRisToFront.Invoke();
        }
        #endregion
    }
}
