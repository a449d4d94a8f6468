using System;
using System.Linq;
using WCFClient;
using WCFClient.ServiceReference;

namespace UILib.Helpers
{
    public class IdentityValidation
    {
        static Issuer aIssuer;

        /// <summary>
        /// Implementing Mod 10 Luhn Check.
        /// </summary>
        /// <param name="aNumber">Number to check</param>
        /// <returns>returns true if the number passes the check</returns>
        private static bool Mod10Check(string aNumber)
        {
            if (string.IsNullOrEmpty(aNumber)) return false;
            // Doubles every second digit counting from the right and adds the digits of each
            // product, for example 8 becomes 16, which counts as 7; any character that is not a
            // digit is ignored.
            var lSum =
                aNumber.Where(e => e >= '0' && e <= '9')
                    .Reverse()
                    .Select((e, i) => (e - 48) * (i % 2 == 0 ? 1 : 2))
                    .Sum((e) => e / 10 + e % 10);
            // An input made only of non-digits sums to 0 and so passes.
            return lSum % 10 == 0;
        }

        /// <summary>
        /// Utility for padding a given Number with zeros on the left, based on given total length
        /// </summary>
        /// <param name="Number">Number to pad with 0s</param>
        /// <param name="totalLength">Residual Length after padding with 0s</param>
        /// <returns></returns>
        private static string PadLeftWithZeros(String Number, int totalLength)
        {
            string lRetVal = "";

            if (String.IsNullOrEmpty(Number))
            {
                return lRetVal;
            }

            // Pads only; a number already at or beyond totalLength comes back unchanged.
            lRetVal = Number.PadLeft(totalLength, '0');

            return lRetVal;
        }


        /// <summary>
        /// Does the issuer associated with the patient insurance require identification validation of the subscriber id
        /// </summary>
        /// <param name="IssuerCode">Issuer code from the patient insurance</param>
        /// <returns></returns>
        public static bool DoesIssuerRequireIdentityValidation(String IssuerCode)
        {
            if (IssuerCode == null || IssuerCode == "")
            {
                return false;
            }

            aIssuer = (Issuer)DataStore.GetLookupDataSet(DSRef.Issuer.DataSetName).Data;
            var c = aIssuer.l_issuer.FindByissuer_code(IssuerCode);

            if (c != null && !c.Isidentity_validation_typeNull())
            {
                // Only a stored value that names a defined IdentityValidationType counts as
                // needing validation.
                if (Enum.IsDefined(typeof(DSRef.IdentityValidationType), (aIssuer.l_issuer.FindByissuer_code(IssuerCode).identity_validation_type)))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Run actual Validation against subscriber id number and return true/false 
        /// </summary>
        /// <param name="IssuerCode">Issuer Code from Patient</param>
        /// <param name="Number">Subscriber ID number</param>
        /// <returns></returns>
        public static bool DoesIssuerPassIdentityValidation(String IssuerCode, String Number)
        {
            if (Number == null)
            {
                return false;
            }

            // Both Luhn types run the same check; padding is done separately by
            // LeftPadIdentityWithZeros.
            aIssuer = (Issuer)DataStore.GetLookupDataSet(DSRef.Issuer.DataSetName).Data;

            if (aIssuer.l_issuer.FindByissuer_code(IssuerCode).identity_validation_type == DSRef.IdentityValidationType.MOD_10.ToString())
            {
                return Mod10Check(Number);
            }
            if (aIssuer.l_issuer.FindByissuer_code(IssuerCode).identity_validation_type == DSRef.IdentityValidationType.MOD_10_AND_PAD_TO_MASK.ToString())
            {
                return Mod10Check(Number);
            }
            return false;
        }

        /// <summary>
        /// Does Issuer require padding of ID if under the number of digits required and padding is required
        /// </summary>
        /// <param name="IssuerCode"></param>
        /// <returns></returns>
        public static bool DoesIdentityRequirePadding(String IssuerCode)
        {
            if (IssuerCode == null || IssuerCode == "")
            {
                return false;
            }

            aIssuer = (Issuer)DataStore.GetLookupDataSet(DSRef.Issuer.DataSetName).Data;

            if (aIssuer.l_issuer.FindByissuer_code(IssuerCode) == null)
            {
                return false;
            }


            var c = aIssuer.l_issuer.FindByissuer_code(IssuerCode);

            if (c != null && !c.Isidentity_validation_typeNull())
            {
                // Padding needs both the pad-to-mask type and a mask to measure the length
                // against.
                if (aIssuer.l_issuer.FindByissuer_code(IssuerCode).identity_validation_type == DSRef.IdentityValidationType.MOD_10_AND_PAD_TO_MASK.ToString() && !c.IsmaskNull())
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Take a number and left pad it with zeros if given configuration in issuer table for Issuer
        /// </summary>
        /// <param name="IssuerCode">Issuer Code to drive configuration</param>
        /// <param name="Number">Subscriber Number to consider padding</param>
        /// <returns></returns>
        public static string LeftPadIdentityWithZeros(String IssuerCode, String Number)
        {
            string lRetVal = Number;

            aIssuer = (Issuer)DataStore.GetLookupDataSet(DSRef.Issuer.DataSetName).Data;

            // Only the length of the mask is used, not its characters; for example a 9-character
            // mask turns "12345" into "000012345".
            string mask = aIssuer.l_issuer.FindByissuer_code(IssuerCode).mask;
            int maskLength = 0;
            if (mask.Length > 0)
            {
                maskLength = mask.Length;
            }
            int NumLength = 0;
            if (lRetVal.Length > 0)
            {
                NumLength = lRetVal.Length;
            }
            if (NumLength < maskLength)
            {
                lRetVal = IdentityValidation.PadLeftWithZeros(lRetVal, maskLength);
            }

            return lRetVal;
        }

    }
}
