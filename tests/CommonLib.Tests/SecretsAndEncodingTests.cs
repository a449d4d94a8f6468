/*
 * Checks CommonLib's secret and encoding helpers by round trips. AES text encrypted with a
 * password and IV comes back only with that same pair. SecureString values compare by content, and
 * compressed text decompresses to the original. MethodCallStats arrays keep their values through
 * SerializeList and DeserializeList. Each test builds its own input, so none depends on another or
 * on run order.
 */
using System.Security.Cryptography;
using CommonLib.ServiceCallStats;
using Xunit;

namespace CommonLib.Tests
{
    public class SecretsAndEncodingTests
    {
        [Fact]
        public void AesRoundTripsWithThePasswordOnly()
        {
            // A fresh 16-byte IV. Decrypt needs the same IV back, so it is kept in a local for
            // both calls.
            byte[] iv = AESEncryption.GenerateRandomNumber(16);
            string encrypted = AESEncryption.Encrypt("patient 42", "s3cret", iv);

            Assert.NotEqual("patient 42", encrypted);
            Assert.Equal("patient 42", AESEncryption.Decrypt(encrypted, "s3cret", iv));
            // A wrong password may either throw CryptographicException or yield some other text,
            // so both outcomes become a value that must differ from the plaintext.
            string withWrongPassword;
            try { withWrongPassword = AESEncryption.Decrypt(encrypted, "wrong", iv); }
            catch (CryptographicException) { withWrongPassword = null; }
            Assert.NotEqual("patient 42", withWrongPassword);
        }

        [Fact]
        public void SecureStringsCompareByContent()
        {
            var secret = "pa55word".ToSecureString();

            Assert.Equal("pa55word", secret.ToManagedString());
            Assert.True(secret.IsEqual("pa55word".ToSecureString()));
            Assert.False(secret.IsEqual("pa55wore".ToSecureString()));
        }

        [Fact]
        public void CompressionRoundTripsText()
        {
            // The 500 repeated characters make the text shrink when compressed. The accented
            // letters check that non-ASCII characters survive the round trip.
            string text = new string('a', 500) + " é ü";

            string compressed = CompressionHelper.Compress(text);

            Assert.True(compressed.Length < text.Length);
            Assert.Equal(text, CompressionHelper.Decompress(compressed));
        }

        [Fact]
        public void CallStatsSurviveSerialisation()
        {
            var stats = new[] { new MethodCallStats { MethodName = "GetStudy", TimesCalled = 3, TotalMS = 120, StatOwner = "DataStore" } };

            MethodCallStats[] back = MethodCallStatsSerialization.DeserializeList(MethodCallStatsSerialization.SerializeList(stats));

            Assert.Single(back);
            Assert.Equal("GetStudy", back[0].MethodName);
            Assert.Equal(3, back[0].TimesCalled);
            Assert.Equal(120, back[0].TotalMS);
        }

        [Fact]
        public void AesBytesWithTheWrongPasswordFail()
        {
            byte[] iv = new byte[16];
            string encrypted = AESEncryption.Encrypt("patient 42", "s3cret", iv);

            Assert.Equal("patient 42", System.Text.Encoding.UTF8.GetString(AESEncryption.DecryptAndGetBytes(encrypted, "s3cret", iv)));
            // Unlike Decrypt in the first test, the byte form must throw here. ThrowsAny also
            // accepts subclasses of CryptographicException.
            Assert.ThrowsAny<CryptographicException>(() => AESEncryption.DecryptAndGetBytes(encrypted, "wrong", iv));
        }
    }
}
