/*
 * Copies the configured browser user-agent string into a WebClient's User-Agent header when
 * configuration is initialized and the value isn't blank, returning whether it did.
 */
using CommonLib.Configuration;
using System.Net;

namespace CommonLib.Helpers
{
    public class UserAgentHelper
    {
        public static bool SetUserAgentFromConfig(WebClient aWebClient)
        {
            if (Config.IsInitialized && !string.IsNullOrWhiteSpace(Config.BrowserUserAgentString.CurrentValue))
            {
                aWebClient.Headers.Add(HttpRequestHeader.UserAgent, Config.BrowserUserAgentString.CurrentValue);
                return true;
            }

            return false;
        }
    }
}
