/*
 * Reads key=value arguments, configures the hidden scanning form with them and runs it on an STA
 * message loop. wtick becomes the prefix of every shared mapping name, and duplex, resolution,
 * color, scanner_path, w and h must be present or start-up throws before the form runs. Unhandled
 * exceptions are logged by their innermost cause, and Restart relaunches the executable once with
 * the same arguments.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using Atalasoft.Twain;

namespace rTwain
{
    static class Program
    {
        /// <summary>
        /// Prefix for every mapping name shared with the client; empty when no wtick argument is
        /// given.
        /// </summary>
        public static string wTickArg = "";
        /// <summary>
        /// Set from the timeout argument; a value that is not a whole number throws in Main.
        /// </summary>
        public static int mWaitForInactive = 30; // seconds
        /// <summary>
        /// Kept for Restart, which passes them to the new process.
        /// </summary>
        static string[] mArgs = null;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            mArgs = args;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Hashtable wArgLookup = new Hashtable();
            ParseArguments(args, wArgLookup);

            if (wArgLookup.Contains("wtick"))
            {
                wTickArg = wArgLookup["wtick"].ToString();
            }
            if (wArgLookup.Contains("timeout"))
            {
                mWaitForInactive = int.Parse(wArgLookup["timeout"].ToString());
            }


            string wArgString = "";
            if (args != null)
            {
                foreach (string wArg in args)
                {
                    if (wArgString.Length > 0)
                    {
                        wArgString += ", ";
                    }
                    if (wArg != null)
                    {
                        wArgString += wArg;
                    }
                }

                Scan.LogMessageNewLine("Starting rTwain with: " + wArgString);
            }
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException +=CurrentDomain_UnhandledException;
            Application.EnterThreadModal += Application_EnterThreadModal;

            // Required arguments: a missing key yields null, ToString throws and start-up ends.
            string duplex = wArgLookup["duplex"].ToString();
            int resolution = int.Parse(wArgLookup["resolution"].ToString());
            string color = wArgLookup["color"].ToString();
            string prefpath = wArgLookup["scanner_path"].ToString();
            Form1 w = new Form1();
            // Default levels of 240 and 15, kept when wp or bp is absent or not a whole number.
            w.whitePoint = 240;
            w.blackPoint = 15;
            w.Duplex = duplex;
            w.Resolution = resolution;
            w.pWidth = float.Parse(wArgLookup["w"].ToString());
            w.pHeight = float.Parse(wArgLookup["h"].ToString());
            if (wArgLookup.Contains("wp")) {
                try
                {
                    w.whitePoint = int.Parse(wArgLookup["wp"].ToString());
                }
                catch { }
            }
            if (wArgLookup.Contains("bp"))
            {
                try
                {
                    w.blackPoint = int.Parse(wArgLookup["bp"].ToString());
                }
                catch { }
            }

            w.Color = color;
            w.ScannerPrefPath = prefpath;

            w.Opacity = 1;

            Application.Run(w);
            
     
        }

        

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception lExp = e.ExceptionObject as Exception;
            if (lExp != null)
            {
                // Only the innermost exception is logged.
                while (lExp.InnerException != null)
                {
                    lExp = lExp.InnerException;
                }
                Scan.LogMessageNewLine("Application_ThreadException: " + lExp.ToString());
            }
        }

        private static void Application_ThreadException(Object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Exception lExp = e.Exception;
            while (lExp.InnerException != null)
            {
                lExp = lExp.InnerException;
            }
            Scan.LogMessageNewLine("Application_ThreadException: " + lExp.ToString());
        }

        private static void Application_EnterThreadModal(Object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Keys are trimmed, lower-cased and stripped of every slash and dash, so "/Resolution =
        /// 300" stores "300" under resolution. Arguments without '=' or that split into other than
        /// two parts, such as a=b=c or a=, are skipped; a repeated key keeps its last value.
        /// </summary>
        private static void ParseArguments(string[] args, Hashtable wArgLookup)
        {
            foreach (string wArgument in args)
            {
                if (wArgument.Contains("="))
                {
                    String[] wParts = wArgument.Split(new Char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (wParts.Length == 2)
                    {
                        wArgLookup[wParts[0].Trim().ToLower().Replace("/", "").Replace("-", "")] = wParts[1].Trim();
                    }
                }
            }
        }


        /// <summary>
        /// Relaunches rTwain.exe, hidden, from the startup folder with each original argument
        /// quoted and inner quotes backslash-escaped, plus a trailing RESTART, then kills this
        /// process. If the last argument is already RESTART nothing happens, so a chain relaunches
        /// at most once. For args a=1 and b=2 the new command line is "a=1" "b=2" RESTART.
        /// </summary>
        internal static void Restart()
        {

            // only do this once
            if (mArgs[mArgs.Length - 1] != "RESTART")
            {
                Scan.LogMessage("Restarting once");
                // start a process to kill us
                Process wProc = Process.GetCurrentProcess();

                // restart ourselves
                Process wNewProc = new Process();
                wNewProc.StartInfo = new ProcessStartInfo();
                wNewProc.StartInfo.FileName = "rTwain.exe";
                wNewProc.StartInfo.WorkingDirectory = Application.StartupPath;
                string wArgs = "";
                foreach (string wArg in mArgs)
                {
                    wArgs += "\"" + (wArg ?? "").Replace("\"", "\\\"") + "\" ";
                }

                wArgs += "RESTART";
                wNewProc.StartInfo.Arguments = wArgs;

                wNewProc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                wNewProc.Start();

                // kill us
                wProc.Kill();
            }
        }
    }
}
