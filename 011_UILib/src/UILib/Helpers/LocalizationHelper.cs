namespace UILib.Helpers
{
    public static class LocalizationHelper
    {
        /// <summary>
        /// The amount as currency in the current culture, e.g. 12.5 gives "$12.50" in en-US.
        /// </summary>
        public static string FormatCurrency(double aValue)
        {
            return aValue.ToString("C");
        }
    }
}
