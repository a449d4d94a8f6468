namespace rTwain
{
    /// <summary>
    /// The window messages the host sends; its commands are offsets from WM_USER.
    /// </summary>
    public static class Messages
    {
        public const int WM_USER = 0x400;
    }
}
