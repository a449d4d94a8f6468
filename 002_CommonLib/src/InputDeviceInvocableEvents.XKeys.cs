/*
 * Carries string-valued events, each raised by its own send method that hands the string to
 * subscribers unchanged. They use xKeysInvocableEventHandler instead of the parameterless handler
 * and carry no Localization attribute. AssignButtonEvents, which searches only DictationEvents and
 * ApplicationEvents, never binds them.
 */
namespace CommonLib
{
    public class XkeysEvents
    {
        #region Define Events
        /// <summary>
        /// Event names differ from their raising methods in casing and wording. For example,
        /// sendNavigateField is raised by SendNavigateFieldEvent, and setReportBIRAD by
        /// SendReportBIRADEvent.
        /// </summary>
        public static event xKeysInvocableEventHandler sendNavigateField;
        public static event xKeysInvocableEventHandler setReportBIRAD;
        public static event xKeysInvocableEventHandler xKeysInsertMacrobyName;
        public static event xKeysInvocableEventHandler xKeysInsertTempbyName;
        public static event xKeysInvocableEventHandler xKeysInsertBreastDensityByCode;
        public static event xKeysInvocableEventHandler xKeysRecordAudio;
        public static event xKeysInvocableEventHandler xKeysSetRecommendation;

        #endregion

        /// <summary>
        /// Like the other event classes, these methods do nothing when nothing is subscribed.
        /// </summary>
        public static void sendRecommendationEvent(string aRecommendatiobPosition)
        {
            if (xKeysSetRecommendation != null)
                xKeysSetRecommendation(aRecommendatiobPosition);
        }

        public static void sendRecordAudioEvent(string aCommand)
        {
            if (xKeysRecordAudio != null)
                xKeysRecordAudio(aCommand);
        }

        /// <summary>
        /// Null or empty field names are ignored.
        /// </summary>
        public static void SendNavigateFieldEvent(string aField)
        {
            // This is the only method here that filters its argument; the others pass null or
            // empty strings through to handlers.
            if (aField != null && aField != "" && sendNavigateField != null)
                sendNavigateField(aField);
        }

        public static void SendReportBIRADEvent(string aBIRAD)
        {
            if (setReportBIRAD != null)
                setReportBIRAD(aBIRAD);
        }

        /// <summary>
        /// Passes the macro name as given; matching it to a macro is left to subscribers.
        /// </summary>
        public static void SendMarcoInsertEvent(string aMacroName)
        {
            if (xKeysInsertMacrobyName != null)
                xKeysInsertMacrobyName(aMacroName);
        }

        public static void SendTemplateInsertEvent(string aTempName)
        {
            if (xKeysInsertTempbyName != null)
                xKeysInsertTempbyName(aTempName);
        }

        public static void SendInsertBreastDensityByCodeEvent(string aDeansityCode)
        {
            if (xKeysInsertBreastDensityByCode != null)
                xKeysInsertBreastDensityByCode(aDeansityCode);
        }
    }
}
