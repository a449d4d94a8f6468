/*
 * Declares the system message kinds as enum values.
 */
namespace CommonLib {
    public class MessageTypes {
        /// <summary>
        /// Each member has an explicit integer, so reordering members leaves its number unchanged.
        /// </summary>
        public enum SystemMessageTypes { Message = 3, Alert = 2, Warning = 1, New = 4 };
    }
}
