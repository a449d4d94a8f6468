/*
 * String constants naming message subtypes and a contact type, so callers can compare against or
 * assign them without repeating literals.
 */
namespace CommonLib.RADAR
{
    public static class RADARMessageHelper
    {
        // RADAR Message Subtypes
        public const string RADAR_Report_Delivery = "Report Delivery";
        /// <summary>
        /// Upper-case form of RADAR_Report_Delivery for matching text that is already upper-cased,
        /// since the two constants differ under ordinal comparison.
        /// </summary>
        public const string RADAR_Report_Delivery_Upper = "REPORT DELIVERY";
        public const string RADAR_ScheduleAlert = "Schedule Alert";
        public const string RADAR_RisQuickMessage = "RIS QUICK MESSAGE";
        public const string RADAR_SecurePic = "SecurePIC";
        public const string RADAR_UM_Alert = "UM Alert";
        public const string RADAR_RisAppointmentSummary = "RIS APPOINTMENT SUMMARY";
        public const string RADAR_CCDA = "RIS CCDA";
        public const string QuickMessage_Contact_Type = "QuickMessage";
        public const string RADAR_GFE = "GOOD FAITH ESTIMATE";
        public const string RADAR_LAY_LETTER = "Lay Letter";

        public const string RADAR_Secure_MultiPIC = "RADAR_Secure_MultiPIC";
    }
}
