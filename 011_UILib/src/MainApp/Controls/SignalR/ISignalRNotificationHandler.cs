namespace MainApp.Controls.SignalR
{
    /// <summary>
    /// Handles the notifications of one DB action for a registration (see
    /// SignalRNotificationHandlerFactory.RegisterHandler).
    /// </summary>
    public interface ISignalRNotificationHandler
    {
        void Init(SignalRHelper.RegistrationStruct aRegistration);
        void Process();
    }
}
