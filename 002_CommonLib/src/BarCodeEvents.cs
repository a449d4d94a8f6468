/*
 * Raises events that carry a scanned barcode string, one send method per event. Each method passes
 * the string to subscribers unchanged and does nothing when none are attached. Each method carries
 * a Localization attribute with a name key and a description key. The delegate type takes a
 * string, and AssignButtonEvents searches only DictationEvents and ApplicationEvents, so these
 * methods are never bound by it.
 */
namespace CommonLib
{
    public class BarCodeEvents
    {
        #region Define Events
        public static event BarCodeDeviceInvocableEventHandler DiagnoseOnAccessionNumber;
        public static event BarCodeDeviceInvocableEventHandler PatientSearchOnCalveroNumber;
        public static event BarCodeDeviceInvocableEventHandler TextOnly;

        #endregion


        #region Send BarCode Events
        [Localization("BarCodeEvent_DiagnoseOnAccessionNumber_Name", "BarCodeEvent_DiagnoseOnAccessionNumber_Description")]
        public static void SendDiagnoseOnAccessionNumberEvent(string aBarCode)
        {
            if (DiagnoseOnAccessionNumber != null)
                DiagnoseOnAccessionNumber.Invoke(aBarCode);
        }

        [Localization("BarCodeEvent_PatientSearchOnCalveroNumber_Name", "BarCodeEvent_PatientSearchOnCalveroNumber_Description")]
        public static void SendPatientSearchOnCalveroNumberEvent(string aBarCode)
        {
            if (PatientSearchOnCalveroNumber != null)
                PatientSearchOnCalveroNumber.Invoke(aBarCode);
        }

        [Localization("BarCodeEvent_InsertTextOnly_Name", "BarCodeEvent_InsertTextOnly_Description")]
        public static void SendInsertTextOnlyEvent(string aBarCode)
        {
            if (TextOnly != null)
                TextOnly.Invoke(aBarCode);
        }

        /// <summary>
        /// Unlike DictationEvents.SendNothingEvent, this raises no event at all, so it is a true
        /// no-op that keeps the same string signature as the other choices.
        /// </summary>
        [Localization("BarCodeEvent_Nothing_Name", "BarCodeEvent_Nothing_Description")]
        public static void SendNothingEvent(string aBarCode)
        {
            // do nothing
        }
        #endregion
    }
}
