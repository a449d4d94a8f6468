using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Security;

namespace CommonLib {
    /// <summary>
    /// Static AES helpers in CBC mode with PKCS7 padding. Keys come from PasswordDeriveBytes over a
    /// password and an ASCII salt. Text is UTF-8 encoded before encryption and Base64 encoded after
    /// it.
    /// </summary>
    public static class AESEncryption
    {
        /// <summary>
        /// Returns an encrypted String from all defaults. I know it's dissapointing.
        /// </summary>
        /// <param name="aPlainText">The text you wish to encrypt. Something that is currently readable to anyone who looks at it.</param>
        /// <param name="aPassword">You password to encrypt this string with. You probably don;t want to save this value for obvious reasons.</param>
        /// <param name="aInitialVector">The initialization vector, 128 bits in length.</param>
        /// <param name="aSalt">Salting adds random values to a mathematical algorithm. By defualt I will say Kosher.</param>
        /// <param name="aHashAlgorithm">We will provide SHA1, but we have 512 bit hash algorithms you can use.</param>
        /// <param name="aPasswordIterations">The number of iterations with this algorithm and password that are required during the encryption process.</param>
        /// <param name="aKeySize">You can change the size of the encryption and decryption key sizes.</param>
        /// <returns></returns>
        public static string Encrypt(string aPlainText, string aPassword, byte[] aInitialVector, string aSalt = "Kosher", string aHashAlgorithm = "SHA1", int aPasswordIterations = 2, int aKeySize = 256)
        {
            // Null or empty input returns an empty string instead of ciphertext. Decrypt also
            // returns "" for "", so the pair round-trips.
            if (string.IsNullOrEmpty(aPlainText))
                return string.Empty;
            byte[] wPlainTextBytes = Encoding.UTF8.GetBytes(aPlainText);
            // The defaults here (2 iterations) differ from the defaults of GetGeneratedKey
            // (10000). Decrypt must receive the same salt, hash, iteration count and key size, or
            // it derives a different key.
            byte[] wKeyBytes = GetGeneratedKey(aPassword, aSalt, aHashAlgorithm, aPasswordIterations, aKeySize);

            // The IV is not part of the output, so the caller has to keep it for Decrypt.
            return Convert.ToBase64String(EncryptBytes(wPlainTextBytes, wKeyBytes, aInitialVector));
        }

        /// <summary>
        /// Returns an encrypted String from all defaults. I know it's dissapointing.
        /// </summary>
        /// <param name="aPlainText">The text you wish to encrypt. Something that is currently readable to anyone who looks at it.</param>
        /// <param name="aPassword">You password to encrypt this string with. You probably don;t want to save this value for obvious reasons.</param>
        /// <param name="aInitialVector">The initialization vector, 128 bits in length.</param>
        /// <param name="aSalt">Salting adds random values to a mathematical algorithm. By defualt I will say Kosher.</param>
        /// <param name="aHashAlgorithm">We will provide SHA1, but we have 512 bit hash algorithms you can use.</param>
        /// <param name="aPasswordIterations">The number of iterations with this algorithm and password that are required during the encryption process.</param>
        /// <param name="aKeySize">You can change the size of the encryption and decryption key sizes.</param>
        /// <returns></returns>
        public static string Encrypt(System.Security.SecureString aPlainText, string aPassword, byte[] aInitialVector, string aSalt = "Kosher", string aHashAlgorithm = "SHA1", int aPasswordIterations = 2, int aKeySize = 256)
        {
            // Reading Length on a null SecureString throws, so this overload has no null shortcut.
            if (aPlainText.Length == 0)
                return string.Empty;
            // The plain text is copied out of the SecureString so it can be encoded. The copy is
            // overwritten in the finally block.
            char[] wPlainTextChars = SecureStringExtensions.GetPasswordChars(aPlainText);
            try
            {
                
                byte[] wPlainTextBytes = Encoding.UTF8.GetBytes(wPlainTextChars);
                byte[] wKeyBytes = GetGeneratedKey(aPassword, aSalt, aHashAlgorithm, aPasswordIterations, aKeySize);

                return Convert.ToBase64String(EncryptBytes(wPlainTextBytes, wKeyBytes, aInitialVector));
            } finally
            {
                // Runs even when key derivation or encryption throws, so the copied characters
                // never outlive the call.
                for (int i = 0; i < wPlainTextChars.Length; i++) wPlainTextChars[i] = '0';
            }
        }

        /// <summary>
        /// Generates an encryption/decryption key.  Call once for enryption, and save the generated random key for later decryption.
        /// </summary>
        /// <param name="Password">Password to encrypt or decrypt with.</param>
        /// <param name="Salt">Salt to use.</param>
        /// <param name="HashAlgorithm">Hashing algorithm to use, i.e. "MD5" or "SHA1"</param>
        /// <param name="PasswordIterations">Number of iterations to perform genering the password hash value.</param>
        /// <param name="KeySize">The size. The strength.</param>
        /// <returns></returns>
        public static byte[] GetGeneratedKey(string aPassword, string Salt, string HashAlgorithm = "SHA1", int PasswordIterations = 10000, int KeySize = 256)
        {
            // Salt is ASCII encoded, so non-ASCII characters in it become '?'. Two such salts can
            // then derive the same key.
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(Salt);
            using (var password = new PasswordDeriveBytes(aPassword, saltValueBytes, HashAlgorithm, PasswordIterations))
            {
                // KeySize is in bits. For example, 256 gives 32 bytes. AES accepts only 16, 24 or
                // 32 byte keys, so KeySize must be 128, 192 or 256.
                return password.GetBytes(KeySize / 8);
            }
        }
        
        /// <summary>
        /// Generates an encryption/decryption key.  Call once for enryption, and save the generated random key for later decryption.
        /// </summary>
        /// <param name="Password">Password to encrypt or decrypt with.</param>
        /// <param name="Salt">Salt to use.</param>
        /// <param name="HashAlgorithm">Hashing algorithm to use, i.e. "MD5" or "SHA1"</param>
        /// <param name="PasswordIterations">Number of iterations to perform genering the password hash value.</param>
        /// <param name="KeySize">The size. The strength.</param>
        /// <returns></returns>
        public static byte[] GetGeneratedKey(System.Security.SecureString aPassword, string Salt, string HashAlgorithm = "SHA1", int PasswordIterations = 10000, int KeySize = 256)
        {
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(Salt);
            char[] wPWChars = SecureStringExtensions.GetPasswordChars(aPassword);
            // Each char keeps only its low 8 bits. Passwords that differ only above U+00FF give
            // identical bytes and so identical keys.
            byte[] wPWBytes = new byte[wPWChars.Length];
            for (var i = 0; i < wPWChars.Length; i++)
                wPWBytes[i] = (byte)wPWChars[i];
            try
            {
                using (var password = new PasswordDeriveBytes(wPWBytes, saltValueBytes, HashAlgorithm, PasswordIterations))
                {
                    return password.GetBytes(KeySize / 8);
                }
            } finally
            {
                // Both arrays have the password's length, so one loop clears both. It runs even if
                // derivation throws.
                for (int i =0; i < wPWChars.Length; i++)
                {
                    wPWChars[i] = '\0';
                    wPWBytes[i] = 0;
                }
            }
        }
        

        /// <summary>
        /// Your handy dandy way of encrypting an Encrypt Text with a password
        /// </summary>
        /// <param name="aPlainText">Your text</param>
        /// <param name="aPassword">Your password.</param>
        /// <returns></returns>
        [Obsolete]
        public static string Encrypt(string aPlainText, string aPassword)
        {
            // Uses the fixed IV from GetLegacyInitializationVectorBytes. Text written here can
            // only be read back through the matching obsolete Decrypt.
            return AESEncryption.Encrypt(aPlainText, aPassword, GetLegacyInitializationVectorBytes(), "Kosher", "SHA1", 2, 256);
        }

        /// <summary>
        /// Your decrypt thing.
        /// </summary>
        /// <param name="aEncryptedText">The encrypted String</param>
        /// <param name="aPassword">The password.</param>
        /// <returns>Returns the original value.</returns>
        [Obsolete]
        public static string Decrypt(string aEncryptedText, string aPassword)
        {
            return Decrypt(aEncryptedText, aPassword, GetLegacyInitializationVectorBytes());
        }

        /// <summary>
        /// Decrypts a string encrypted with the Encrypt function in this class.
        /// </summary>
        /// <param name="aEncryptedText">The encrypted string.</param>
        /// <param name="aPassword">The password used to enrypted the String.</param>
        /// <param name="aInitialVector">The initialization vector used to encrypt.</param>
        /// <param name="aSalt">Add a dash of salt.</param>
        /// <param name="aHashAlgorithm">Hash that baby out.</param>
        /// <param name="aPasswordIterations">How many cycles of Hashing do we need to do?</param>
        /// <param name="aKeySize">Pick your key strength.</param>
        /// <returns></returns>
        public static string Decrypt(string aEncryptedText, string aPassword, byte[] aInitialVector, string aSalt = "Kosher", string aHashAlgorithm = "SHA1", int aPasswordIterations = 2, int aKeySize = 256)
        {
            if (String.IsNullOrEmpty(aEncryptedText))
                return "";
            byte[] wCipherBytes = null;
            // Base64 decoding is tried only when the text ends with '=', or when its length is a
            // multiple of 4 and its second half has no space. Any other text is treated as never
            // encrypted and returned unchanged. For example, "hello world" (length 11) comes back
            // as is.
            if (aEncryptedText.EndsWith("=") || (aEncryptedText.Length % 4 == 0 && aEncryptedText.IndexOf(' ', aEncryptedText.Length / 2) == -1))
            {
                try
                {
                    wCipherBytes = Convert.FromBase64String(aEncryptedText);
                }
                catch (FormatException ex)
                {
                    // Any FormatException leaves wCipherBytes null, so the input is returned
                    // unchanged by the check below.
                    if (ex.Message == "Invalid length for a Base-64 char array or string.")
                    {
                        return aEncryptedText;
                    }
                }
            }
            if (wCipherBytes == null)
                return aEncryptedText;
            byte[] wKeyBytes = GetGeneratedKey(aPassword, aSalt, aHashAlgorithm, aPasswordIterations, aKeySize);

            byte[] wPlainTextBytes = new byte[wCipherBytes.Length];
            try {
                wPlainTextBytes = DecryptBytes(wCipherBytes, wKeyBytes, aInitialVector);
            } catch (System.Security.Cryptography.CryptographicException ex) {
                // A length error means the decoded bytes are not whole 16-byte blocks, so the
                // input is returned as plain text. Other CryptographicExceptions, such as bad
                // padding under a wrong key, are rethrown.
                if (ex.Message == "Length of the data to decrypt is invalid.") {
                    return aEncryptedText;
                }
                throw;
            }
            return Encoding.UTF8.GetString(wPlainTextBytes);
        }

        /// <summary>
        /// Decrypts a string encrypted with the Encrypt function in this class and returns the plain bytes.
        /// </summary>
        public static byte[] DecryptAndGetBytes(string aEncryptedText, string aPassword, byte[] aInitialVector, string aSalt = "Kosher", string aHashAlgorithm = "SHA1", int aPasswordIterations = 2, int aKeySize = 256)
        {
            // Same flow as Decrypt, except that every case where Decrypt returns its input returns
            // null here.
            if (String.IsNullOrEmpty(aEncryptedText))
                return null;
            byte[] wCipherBytes = null;
            if (aEncryptedText.EndsWith("=") || (aEncryptedText.Length % 4 == 0 && aEncryptedText.IndexOf(' ', aEncryptedText.Length / 2) == -1))
            {
                try
                {
                    wCipherBytes = Convert.FromBase64String(aEncryptedText);
                }
                catch (FormatException ex)
                {
                    if (ex.Message == "Invalid length for a Base-64 char array or string.")
                    {
                        return null;
                    }
                }
            }
            if (wCipherBytes == null)
                return null;
            byte[] wKeyBytes = GetGeneratedKey(aPassword, aSalt, aHashAlgorithm, aPasswordIterations, aKeySize);

            byte[] wPlainTextBytes = new byte[wCipherBytes.Length];
            try {
                wPlainTextBytes = DecryptBytes(wCipherBytes, wKeyBytes, aInitialVector);
            } catch (System.Security.Cryptography.CryptographicException ex) {
                if (ex.Message == "Length of the data to decrypt is invalid.") {
                    return null;
                }
                throw;
            }
            return wPlainTextBytes;
        }

        /// <summary>
        /// Grabs a random number, generally used for getting the IV
        /// </summary>
        /// <param name="aLength">Number of bytes to grab.</param>
        /// <returns></returns>
        public static byte[] GenerateRandomNumber(int aLength)
        {
            // Cryptographic random bytes. Pass 16 to get an AES IV.
            using (var generator = new RNGCryptoServiceProvider())
            {
                byte[] nonce = new byte[aLength];
                generator.GetBytes(nonce);

                return nonce;
            }
        }
        /// <summary>
        /// Encrypts a byte array with a key
        /// </summary>
        /// <param name="aDataToEncrypt">Byte array to be encrypted</param>
        /// <param name="aKey">Generated kry from GetGeneratedKey</param>
        /// <param name="aIV">Initial Value for the AES provider.</param>
        /// <returns></returns>
        public static byte[] EncryptBytes(byte[] aDataToEncrypt, byte[] aKey, byte[] aIV)
        {
            using (AesCryptoServiceProvider aesProvider = new AesCryptoServiceProvider())
            {
                aesProvider.Mode = CipherMode.CBC;
                aesProvider.Padding = PaddingMode.PKCS7;
                aesProvider.Key = aKey;
                // The IV must be 16 bytes (the AES block size) and the key 16, 24 or 32 bytes.
                // Otherwise these setters throw.
                aesProvider.IV = aIV;

                using (MemoryStream wMS = new MemoryStream())
                {
                    using (ICryptoTransform wTransform = aesProvider.CreateEncryptor())
                    {
                        using (CryptoStream wCS = new CryptoStream(wMS, wTransform, CryptoStreamMode.Write))
                        {
                            wCS.Write(aDataToEncrypt, 0, aDataToEncrypt.Length);
                            // Writes the padded last block. PKCS7 always adds 1 to 16 bytes, so
                            // the output length is the input rounded up to the next multiple of
                            // 16. For example, 20 bytes become 32 and 32 bytes become 48.
                            wCS.FlushFinalBlock();
                            
                            return wMS.ToArray();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposing the CryptoStream writes the final padded block and also closes aOutputStream.
        /// The action must finish all writing before it returns.
        /// </summary>
        public static void EncryptToStream(Stream aOutputStream, Action<Stream> aSerializationAction, byte[] aKey, byte[] aIV) {
            using (AesCryptoServiceProvider aesProvider = new AesCryptoServiceProvider()) {
                aesProvider.Mode = CipherMode.CBC;
                aesProvider.Padding = PaddingMode.PKCS7;
                aesProvider.Key = aKey;
                aesProvider.IV = aIV;

                using (ICryptoTransform wTransform = aesProvider.CreateEncryptor()) {
                    using (CryptoStream wCS = new CryptoStream(aOutputStream, wTransform, CryptoStreamMode.Write)) {
                        aSerializationAction(wCS);
                        return;
                     
                    }
                }
            }
        }

        /// <summary>
        /// Padding is checked when the action reads the last block. Disposing the CryptoStream also
        /// closes aInputStream.
        /// </summary>
        public static void DecryptFromStream(Stream aInputStream, Action<Stream> aDeserializationAction, byte[] aKey, byte[] aIV) {

            using (AesCryptoServiceProvider aesProvider = new AesCryptoServiceProvider()) {
                aesProvider.Mode = CipherMode.CBC;
                aesProvider.Padding = PaddingMode.PKCS7;
                aesProvider.Key = aKey;
                aesProvider.IV = aIV;

                using (ICryptoTransform wTransform = aesProvider.CreateDecryptor()) {
                    using (CryptoStream wCS = new CryptoStream(aInputStream, wTransform, CryptoStreamMode.Read)) {
                        aDeserializationAction(wCS);
                        return;

                    }
                }
            }
        }

        /// <summary>
        /// Decrypt an Encrypted Byte array.
        /// </summary>
        /// <param name="aEncryptedBytes">An encrypted byte array, as returned by EncryptBytes.</param>
        /// <param name="aKey">The secret key used to encrypt.</param>
        /// <param name="aIV">Initial Value for the AES provider.</param>
        /// <returns>Byte array.</returns>
        public static byte[] DecryptBytes(byte[] aEncryptedBytes, byte[] aKey, byte[] aIV)
        {
            using (AesCryptoServiceProvider aesProvider = new AesCryptoServiceProvider())
            {
                aesProvider.Mode = CipherMode.CBC;
                aesProvider.Padding = PaddingMode.PKCS7;
                aesProvider.Key = aKey;
                aesProvider.IV = aIV;

                using (MemoryStream wMS = new MemoryStream())
                {
                    using (ICryptoTransform wTransform = aesProvider.CreateDecryptor())
                    {
                        using (CryptoStream wCS = new CryptoStream(wMS, wTransform, CryptoStreamMode.Write))
                        {
                            wCS.Write(aEncryptedBytes, 0, aEncryptedBytes.Length);
                            // Padding is removed here, and a wrong key or IV usually surfaces here
                            // as a CryptographicException.
                            wCS.FlushFinalBlock();

                            return wMS.ToArray();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Don't use this.
        /// </summary>
        /// <returns></returns>
        [Obsolete]
        public static byte[] GetLegacyInitializationVectorBytes()
        {
            // 16 ASCII characters give the 16-byte IV that the obsolete overloads use. Data they
            // wrote can only be read back with it.
            return Encoding.ASCII.GetBytes("OFRna73m*aze01xY");
        }
    }
    

}
