/*
 * Eligibility status values with explicit numbers. Several members alias others, so Eligible and
 * Approved are the same value 1 and compare equal.
 */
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
        Insufficent = 99,
        NA = 999,

        // Names the eligibility manager (UILib) uses; several name the same stored value.
        noReturn = 0,
        Eligible = Approved,
        Warning = Warnings,
        NotEligible = Denied,
        Pending = InProgress,
        ExceptionFromInsurance = 7,
        ReverifyNeeded = 8,
        Details = 9,
        Unknown = 10,
        Questionable = 11,
        Unresolvable = Insufficent,
        NotKnown = NA
    }

}
