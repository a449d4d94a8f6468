namespace CommonLib
{
    /// <summary>
    /// Actions invoked with a string argument such as a field, macro, template or code name.
    /// </summary>
    public class XkeysEvents
    {
        #region Define Events
        public static event xKeysInvocableEventHandler sendNavigateField;
        public static event xKeysInvocableEventHandler setReportBIRAD;
        public static event xKeysInvocableEventHandler xKeysInsertMacrobyName;
        public static event xKeysInvocableEventHandler xKeysInsertTempbyName;
        public static event xKeysInvocableEventHandler xKeysInsertBreastDensityByCode;
        public static event xKeysInvocableEventHandler xKeysRecordAudio;
        public static event xKeysInvocableEventHandler xKeysSetRecommendation;

        #endregion

        /// <summary>
        /// Unlike the other event classes, these methods invoke without a null check and throw
        /// NullReferenceException when nothing is subscribed.
        /// </summary>
        public static void sendRecommendationEvent(string aRecommendatiobPosition)
        {
            xKeysSetRecommendation(aRecommendatiobPosition);
        }

        public static void sendRecordAudioEvent(string aCommand)
        {
            xKeysRecordAudio(aCommand);
        }

        /// <summary>
        /// Null or empty field names are ignored; otherwise a subscriber must exist.
        /// </summary>
        public static void SendNavigateFieldEvent(string aField)
        {
            if (aField != null && aField != "")
                sendNavigateField(aField);
        }

        public static void SendReportBIRADEvent(string aBIRAD)
        {
            setReportBIRAD(aBIRAD);
        }

        public static void SendMarcoInsertEvent(string aMacroName)
        {
            xKeysInsertMacrobyName(aMacroName);
        }

        public static void SendTemplateInsertEvent(string aTempName)
        {
            xKeysInsertTempbyName(aTempName);
        }

        public static void SendInsertBreastDensityByCodeEvent(string aDeansityCode)
        {
            xKeysInsertBreastDensityByCode(aDeansityCode);
        }
    }
}
