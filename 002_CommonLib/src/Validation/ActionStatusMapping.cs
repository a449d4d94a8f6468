/*
 * Maps a UI action name to a status code through a fixed table built once in the static
 * constructor. An action not in the table yields an empty string rather than an exception.
 */
using System.Collections.Generic;

namespace CommonLib.Validation
{
    public static class ActionStatusMapping
    {
        private static Dictionary<string, string> mActionStatus;
        static ActionStatusMapping()
        {
            mActionStatus = new Dictionary<string, string>();
            mActionStatus.Add("UI_PatientCheckingIn", "CheckingIn");
            mActionStatus.Add("UI_PatientArrived", "Arrived");
        }

        public static string GetStatusFromAction(string aAction)
        {
            string wResult = "";
            if (mActionStatus.ContainsKey(aAction))
            {
                wResult = mActionStatus[aAction];
            }
            return wResult;
        }
    }
}
