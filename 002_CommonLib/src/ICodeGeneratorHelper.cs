/*
 * Generates random codes from a 32-character alphabet and splits codes into dash-separated groups
 * of four for display. Each character is drawn separately from one cryptographic random number
 * generator that every call shares.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CommonLib
{
    public class iCodeGeneratorHelper
    {
        private static RandomNumberGenerator _random = new RNGCryptoServiceProvider();

        private static string VaidationCharacters = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";

        public static string FormatCode(string aCode)
        {
            string lstrResult = "";

            for (int i = 0; i < aCode.Length; i++)
            {
                lstrResult += aCode[i].ToString();

                // No dash follows the last group: "ABCDEFGH" gives "ABCD-EFGH", and nine
                // characters give "ABCD-EFGH-J".
                if ((i + 1) % 4 == 0 && (i + 1) < aCode.Length)
                {
                    lstrResult += "-";
                }

            }
           
            return lstrResult;
        }

        private static char GetRandomValidationCharacter()
        {
            byte[] lBytes = new byte[4];
            _random.GetBytes(lBytes);
            int randomValue = (int)(BitConverter.ToUInt32(lBytes, 0) % (uint)VaidationCharacters.Length);
            return VaidationCharacters[randomValue];
        }

        public static string GenerateRandomValidationCode(int aLength)
        {
            string lstrValidationCode = "";

            for (int i = 0; i < aLength; i++)
            {
                lstrValidationCode += GetRandomValidationCharacter().ToString();
            }
            
            return lstrValidationCode;
        }
    }
}
