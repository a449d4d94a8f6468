using Microsoft.Web.WebView2.Core;
using System;
using System.IO;
using System.Threading.Tasks;


namespace CommonLib.Helpers
{
    public class WebView2Helper
    {
        /// <summary>
        /// A fixed per-user folder under LocalApplicationData, shared by every WebView2 control
        /// that uses this environment.
        /// </summary>
        private static string sCacheFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "jalreVel", "jalreVel RIS", "Cache", "WebView2");

        private static Task<CoreWebView2Environment> sBrowserEnvironment;

        /// <summary>
        /// Created on the first read and shared by every later one. Await it on the UI thread;
        /// blocking that thread on it deadlocks.
        /// </summary>
        public static Task<CoreWebView2Environment> BrowserEnvironment => sBrowserEnvironment ?? (sBrowserEnvironment = CoreWebView2Environment.CreateAsync(null, sCacheFolder));
    }
}
