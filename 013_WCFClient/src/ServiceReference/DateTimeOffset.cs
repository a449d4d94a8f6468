namespace WCFClient.ServiceReference
{
    /// <summary>
    /// The service's DateTimeOffset contract carries the local time and its offset in minutes.
    /// </summary>
    public partial struct DateTimeOffset
    {
        public System.DateTimeOffset ToSystemDateTimeOffset()
        {
            return new System.DateTimeOffset(System.DateTime.SpecifyKind(DateTime, System.DateTimeKind.Unspecified), System.TimeSpan.FromMinutes(OffsetMinutes));
        }
    }
}
