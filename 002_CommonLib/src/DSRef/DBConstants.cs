namespace CommonLib.DSRef
{
    /// <summary>
    /// Names shared by the lookup tables.
    /// </summary>
    public static class Common
    {
        public static class DBConstants
        {
            public const string ACTIVE_FLAG_COLUMN = "active_flag";
            public const string DESCRIPTION_COLUMN = "description";
        }
    }
}
