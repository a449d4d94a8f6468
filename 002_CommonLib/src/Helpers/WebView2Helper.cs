using Microsoft.Web.WebView2.Core;
using System;
using System.IO;


namespace CommonLib.Helpers
{
    public class WebView2Helper
    {
        /// <summary>
        /// A fixed per-user folder under LocalApplicationData, shared by every WebView2 control
        /// that uses this environment.
        /// </summary>
        private static string sCacheFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "jalreVel", "jalreVel RIS", "Cache", "WebView2");

        /// <summary>
        /// Each read creates a new environment and blocks on .Result. Reading it on a UI thread
        /// that the async call needs can deadlock.
        /// </summary>
        public static CoreWebView2Environment BrowserEnvironment => CoreWebView2Environment.CreateAsync(null, sCacheFolder).Result;
    }
}
