namespace Common.Lib.UI
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// The object as T, or null when it is not one.
        /// </summary>
        public static T TryCast<T>(this object aObject) where T : class
        {
            return aObject as T;
        }
    }
}
