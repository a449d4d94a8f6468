/*
 * Returns true only when MRI65PlusAndLDL100Plus passes and AlertBase.HasProblem finds "HEART
 * DISEASE"; the problem check is skipped when the first fails.
 */
using WCFClient.ServiceReference;

namespace UILib.Components.AlertFramework
{
    internal class MRI65PlusHeartDiseaseAndLDL100Plus
    {
        public bool Execute(StudyContainer aStudyContainer)
        {
            if (new MRI65PlusAndLDL100Plus().Execute(aStudyContainer) && AlertBase.HasProblem(aStudyContainer, "HEART DISEASE"))
            {
                return true;
            }
            return false;
        }
    }
}
