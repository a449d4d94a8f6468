/*
 * Maps DB action names to handler types. GetHandler builds a new instance on each call through the
 * type's parameterless constructor and returns null for an unknown action. Registering an action
 * again replaces its earlier type.
 */
using System;
using System.Collections.Generic;

namespace MainApp.Controls.SignalR
{
    public class SignalRNotificationHandlerFactory
    {
        private static Dictionary<string, Type> mHandlerTypes = new Dictionary<string, Type>();

        public static void RegisterHandler(string aDBAction, Type aHandlerType)
        {
            mHandlerTypes[aDBAction] = aHandlerType;
        }

        public static ISignalRNotificationHandler GetHandler(string aDBAction)
        {
            if (mHandlerTypes.ContainsKey(aDBAction))
            {
                ISignalRNotificationHandler l_handler = (ISignalRNotificationHandler)Activator.CreateInstance(mHandlerTypes[aDBAction]);
                return l_handler;
            }
            return null;
        }

    }
}
