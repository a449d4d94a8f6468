using System;

namespace CommonLib.Validation.DefaultValues
{
    public class DefaultValueParser
    {
        public DefaultValueProviderContainer Providers { get; set; }

        /// <summary>
        /// Replaces tokens with their corresponding default provider generated values
        /// </summary>
        /// <param name="aInput">The unmodified text containing tokens.</param>
        /// <returns>The text originally supplied with tokens replaced with other values, if any tokens were
        /// identified.</returns>
        public string ReplaceTokens(string aInput)
        {
            // A null or empty input, or a missing provider container, returns the input unchanged.
            if (Providers != null && !String.IsNullOrEmpty(aInput))
            {
                // Providers are visited longest token first, so "$UserIDIfTech" is replaced before
                // "$UserID" could match its prefix.
                foreach (IDefaultProvider provider in Providers)
                {
                    // A null provider Value deletes the token from the text, because
                    // string.Replace treats null as empty.
                    if (aInput.Contains(provider.Token))
                        aInput = aInput.Replace(provider.Token, provider.Value);
                }
            }
            return aInput;
        }
    }
}
