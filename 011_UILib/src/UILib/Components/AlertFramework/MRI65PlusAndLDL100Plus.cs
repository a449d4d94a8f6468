/*
 * Returns true only when the first patient row has a birth date, DTHelper.GetAgeInYears on it
 * gives at least 65, and MRIAndLDL100Plus also returns true; the && chain stops early, so that
 * check runs only for patients 65 or older.
 */
using CommonLib;
using WCFClient.ServiceReference;

namespace UILib.Components.AlertFramework
{
    internal class MRI65PlusAndLDL100Plus
    {
        public bool Execute(StudyContainer aStudyContainer)
        {
            if (aStudyContainer.patient != null 
                && aStudyContainer.patient.c_patient != null
                && aStudyContainer.patient.c_patient.Count > 0
                && aStudyContainer.patient.c_patient[0].Isbirth_dateNull() == false
                && DTHelper.GetAgeInYears(aStudyContainer.patient.c_patient[0].birth_date) >= 65
                && new MRIAndLDL100Plus().Execute(aStudyContainer)
                )
            {
                return true;
            }
            return false;
        }
    }
}
