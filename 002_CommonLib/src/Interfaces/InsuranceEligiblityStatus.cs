using Localization;

namespace CommonLib.Interfaces
{
    public enum InsuranceEligiblityStatus
    {
        Approved = 1,
        Error = 2,
        Warnings = 3,
        Denied = 4,
        InProgress = 5,
        PayerNotResponding = 6,
        /// <summary>
        /// Values 99 and 999 lie outside the 1–6 run, so they are distinct from the real statuses.
        /// </summary>
        Insufficent = 99,
        NA = 999
    }

}
