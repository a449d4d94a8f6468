namespace UILib.Helpers
{
    /// <summary>
    /// State shared by the data-error checks.
    /// </summary>
    public static class DataErrorHelper
    {
        /// <summary>
        /// The practice whose rules the last custom validation ran under.
        /// </summary>
        public static string CurrentPractice { get; set; }
    }
}
