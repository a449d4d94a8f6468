/*
 * Formats Enterprise Library log entries by walking a brace template and putting entry fields in
 * place of its tokens, then optionally encrypts the line with AES. The template comes from the
 * configured template attribute; Format splits it on closing braces and matches each piece by
 * prefix. When encryption is on and the static ENCRYPTION_PASSWORD is non-empty, each line gets a
 * fresh random IV and a key derived once per formatter instance. The result is then the Base64 IV
 * followed by the Base64 ciphertext.
 */
using System;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Collections.Specialized;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using System.Security.Cryptography;
using System.Security;

namespace CommonLib {
    /// <summary>
    /// This attribute lets Enterprise Library configuration build the formatter as a custom
    /// formatter and pass the configured attributes to the constructor.
    /// </summary>
    [ConfigurationElementType(typeof(CustomFormatterData))]
    public class jalreVelLogFormatter : TextFormatter
    {
        #region Properties

        private static SecureString mENCRYPTION_PASSWORD = new SecureString();

        /// <summary>
        /// The global static encryption password. This must be set if you wish to encrypt the logged data.
        /// </summary>
        public static SecureString ENCRYPTION_PASSWORD {
            get { return jalreVelLogFormatter.mENCRYPTION_PASSWORD; }
            set { jalreVelLogFormatter.mENCRYPTION_PASSWORD = value; }
        }

        /// <summary>
        /// Encryption also needs a non-empty ENCRYPTION_PASSWORD; if either condition is missing,
        /// lines stay in plain text.
        /// </summary>
        public static bool sEncryptionEnabled = true;

        #endregion

        #region Constructor(s)
        public jalreVelLogFormatter(NameValueCollection attributes) {
            this.Template = attributes["template"];
        } 
        #endregion

        #region Methods

        /// <summary>
        /// Cached derived key; once set it is reused, so a later change to ENCRYPTION_PASSWORD does
        /// not reach this instance.
        /// </summary>
        private Byte[] mPasswordBytes;
       
        public override string Format(LogEntry log)
        {

            string wstrMessage = "";

            // Splitting on '}' gives one piece per token plus any text after the last brace; for
            // "{tab}{message}" the pieces are "{tab", "{message" and "", which produce a space,
            // the trimmed message and then, from the empty piece, another space.
            foreach (string endWord in this.Template.Split('}'))
            {
                
                String wStartWord = "";
                // A piece with literal text before its brace keeps that text, so it matches only a
                // branch whose prefix it starts with, such as the one for "Message: {message";
                // anything else falls to the final else.
                if (endWord.StartsWith("{")) {
                    wStartWord = endWord.Substring(1, endWord.Length - 1);
                } else {
                    wStartWord = endWord;
                }
                #region Top list
                if (wStartWord.StartsWith("timestamp"))
                {
                    // Drops "timestamp" and then one character at each end, so
                    // "timestamp(yyyy-MM-dd)" yields the format "yyyy-MM-dd", applied to the local
                    // time.
                    wStartWord = wStartWord.Substring(9);
                    wStartWord = wStartWord.Substring(1, wStartWord.Length - 2);
                    wstrMessage += log.TimeStamp.ToLocalTime().ToString(wStartWord);
                    continue;
                }
                else if (wStartWord.StartsWith("Message: {message"))
                {
                    wstrMessage += log.Message.Trim();
                    continue;
                }
                else if (wStartWord.StartsWith("message"))
                {
                    wstrMessage += log.Message.Trim();
                    continue;
                }
                else if (wStartWord.StartsWith("severity"))
                {
                    // Padded to 11 characters so the fields that follow line up.
                    wstrMessage += log.Severity.ToString().PadRight(11);
                    continue;
                }
                else if (wStartWord.StartsWith("tab"))
                {
                    wstrMessage += " ";
                    continue;
                }
                else if (wStartWord.StartsWith("title"))
                {
                    wstrMessage += log.Title.Trim();
                    continue;
                }
                else if (wStartWord.StartsWith("eventId"))
                {
                    wstrMessage += (log.EventId).ToString();
                    continue;
                }
                else if (wStartWord.StartsWith("priority"))
                {
                    wstrMessage += (log.Priority).ToString();
                    continue;
                }
                else if (wStartWord.StartsWith("category"))
                {
                    // Category names are joined with no separator.
                    foreach (string wItem in log.Categories)
                    {
                        wstrMessage += wItem.ToString();
                    }
                    continue;
                }
                else if (wStartWord.StartsWith("machine"))
                {
                    wstrMessage += log.MachineName.Trim();
                    continue;
                }
                else if (wStartWord.StartsWith("AppDomainName"))
                {
                    wstrMessage += log.AppDomainName.Trim();
                    continue;
                }

                else if (wStartWord.StartsWith("ProcessId"))
                {
                    wstrMessage += log.ProcessId.Trim();
                    continue;
                }
                else if (wStartWord.StartsWith("ProcessName"))
                {
                    wstrMessage += log.ProcessName.Trim();
                    continue;
                }
                else if (wStartWord.StartsWith("ManagedThreadName") || wStartWord.StartsWith("ManagedThreadName"))
                {
                    wstrMessage += log.ManagedThreadName.Trim();
                    continue;
                }
                else if (wStartWord.StartsWith("Win32ThreadId"))
                {
                    wstrMessage += log.Win32ThreadId.Trim();
                    continue;
                }
                else if (wStartWord.StartsWith("ExtendedProperties"))
                {
                    wstrMessage += log.ExtendedProperties?.ToString();
                    continue;
                }
                else
                {
                    // Any unmatched piece, including literal text and the empty tail, adds a
                    // single space.
                    wstrMessage += " ";
                    continue;
                }
                #endregion            
            }

            if (sEncryptionEnabled && ENCRYPTION_PASSWORD.Length > 0) {
                // AES needs a 16-byte IV; a new one for each line means equal messages give
                // different ciphertext.
                var wInitialVector = AESEncryption.GenerateRandomNumber(16);
                var wCipherBytes = AESEncryption.EncryptBytes(System.Text.Encoding.UTF8.GetBytes(wstrMessage), GetEncryptionPasswordBytes(), wInitialVector);

                String wEncString = System.Convert.ToBase64String(wCipherBytes);
                // A 16-byte IV always encodes to 24 Base64 characters ending in "==", so a reader
                // can split the IV from the ciphertext at character 24.
                return System.Convert.ToBase64String(wInitialVector) + wEncString;
            } else
            {
                return wstrMessage;
            }
            
        }

        private Byte[] GetEncryptionPasswordBytes() {
            if(mPasswordBytes == null) {
                // Uses the same salt, hash, two iterations and 256-bit key size as the
                // AESEncryption defaults.
                mPasswordBytes = AESEncryption.GetGeneratedKey(jalreVelLogFormatter.ENCRYPTION_PASSWORD, "Kosher", "SHA1", 2, 256);
            }

            return mPasswordBytes;
        }



        #endregion

    }
}
