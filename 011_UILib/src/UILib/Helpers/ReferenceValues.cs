namespace UILib.Helpers
{
    /// <summary>
    /// The values the data's Y/N flag columns hold.
    /// </summary>
    public static class ReferenceValues
    {
        public const string Yes = "Y";
        public const string No = "N";
    }
}
