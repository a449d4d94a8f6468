/*
 * Holds patient details as public string fields, with the date of birth also kept as a string.
 */
namespace AudioLib.Dictation
{
    public class PatientInfo
    {
        public string mFirstName;
        public string mMiddleName;
        public string mLastName;
        public string mTitle;
        public string mDOB;
        public string mGender;
        public string mPatientId;
        public string mCalvero;
    }
}
