using System;

namespace UILib.Helpers
{

    /// <summary>
    /// Basic Custom Exception, used to display error to user instead of log file (error would be same regardless)
    /// </summary>
    public class UserException : Exception
    {
        /// <summary>
        /// Carries a message meant to be shown to the user.
        /// </summary>
        public UserException(string msg) : base(msg) { }

        public UserException(string msg, Exception inner) : base(msg, inner) { }

        public UserException()
        {
        }
    }
}
