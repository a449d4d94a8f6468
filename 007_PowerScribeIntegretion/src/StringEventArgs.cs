using System;

namespace PowerScribeIntegretion
{
    /// <summary>
    /// Event data carrying one message, as raised through PowerScribeInterface.StateChanged
    /// </summary>
    public class StringEventArgs : EventArgs
    {
        public StringEventArgs(string aEventString)
        {
            EventString = aEventString;
        }

        public string EventString { get; private set; }
    }
}
