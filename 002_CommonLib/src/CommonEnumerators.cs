/*
 * Enumerations with explicit numbers for UID kinds, milestone progress, the level a scanned
 * document attaches to, and date-time format settings. Changing a number changes the integer value
 * wherever a member is cast.
 */
using Localization;

namespace CommonLib
{
    public enum UIDType
    {
        Patient = 1,
        Study = 2,
        CCDA = 999 
    }

    /// <summary>
    /// Milestone status enumerator.
    /// </summary>
    public enum MilestoneStatus
    {
        Unknown = 0,
        Started = 1,
        Finished = 2,
    }
    

    public enum ScanDocumentAssociation
    {
        PatientLevel = 0,
        OrderLevel   = 1,
        ExamLevel    = 2,
        PersonLevel  = 3
    }
    
    public enum DateTimeConfigTypes
    {
        DateFormat = 0,
        PortalLongDateFormat = 1,
        TimeFormat = 2
    }
}
