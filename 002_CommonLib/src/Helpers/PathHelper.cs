/*
 * Resolves folders for user and shared application data. Both methods read a marker file,
 * UpdateServers.txt or else InstallDir.txt, relative to the working directory. Empty or "-"
 * content selects the startup folder, optionally passed through RISOutputPathResolver. An
 * executable path containing \source\ selects the working directory. Otherwise a per-user or
 * ProgramData folder is built from the WinForms application paths.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CommonLib.Helpers
{
    public class PathHelper
    {

        /// <summary>
        /// This is indicating if the installations of CLDataQA, R10 Client, CLARA or RISCenter
        /// are actually going to use the %ProgramData%\[Vendor Name] or %AppData%\[Vendor Name]\[Username] as a directory path
        /// </summary>
        public static bool UserSpecificInstallations = false;

        /// <summary>
        /// Optional hook that maps the startup folder to another path; when it is null, the startup
        /// folder is returned as is.
        /// </summary>
        public static GetRISOutputPath RISOutputPathResolver;

        public static string GetUserDataPath()
        {
            string lTextCheck = "";

            //Read from file
            if (File.Exists("UpdateServers.txt"))
            {
                lTextCheck = File.ReadAllText("UpdateServers.txt");
            }
            else
            {
                if (File.Exists("InstallDir.txt"))
                {
                    lTextCheck = File.ReadAllText("InstallDir.txt");
                }
            }

            // With neither file present the text stays empty, so this method falls back to the
            // startup folder.
            if (lTextCheck.Trim() == "-" || lTextCheck == "")
            {
                if (RISOutputPathResolver != null)
                {
                    return RISOutputPathResolver?.Invoke(Application.StartupPath);
                }
                else
                {
                    return Application.StartupPath;
                }
            }
            else if (Application.ExecutablePath.Contains("\\source\\")) //Debugging
            {
                return Directory.GetCurrentDirectory();
            }
            else
            {
                // Drops the last segment of UserAppDataPath, so ...\Roaming\Co\Prod\1.0 becomes
                // ...\Roaming\Co\Prod; the extra 1 removes the separator.
                return Application.UserAppDataPath.Substring(0, Application.UserAppDataPath.Length - Path.GetFileName(Application.UserAppDataPath).Length - 1);
            }
        }

        public static string GetCommonDataPath()
        {
            string lTextCheck = "";

            //Read from file
            if (File.Exists("UpdateServers.txt"))
            {
                lTextCheck = File.ReadAllText("UpdateServers.txt");
            }
            else
            {
                if (File.Exists("InstallDir.txt"))
                {
                    lTextCheck = File.ReadAllText("InstallDir.txt");
                }
                else
                {
                    // Unlike GetUserDataPath, missing files lead past the startup branch to the
                    // installed-data folders.
                    lTextCheck = "NA";
                }
            }

            if (lTextCheck.Trim() == "-" || lTextCheck == "")
            {
                if (RISOutputPathResolver != null)
                {
                    return RISOutputPathResolver?.Invoke(Application.StartupPath);
                }
                else
                {
                    return Application.StartupPath;
                }
            }
            else if (Application.ExecutablePath.Contains("\\source\\")) //Debugging
            {
                return Directory.GetCurrentDirectory();
            }
            else
            {
                if (UserSpecificInstallations)
                {
                    // The parent drops the last folder of the local per-user app data path.
                    return Directory.GetParent(Application.LocalUserAppDataPath).FullName;
                }
                else
                {
                    // Builds the shared path %ProgramData%\Company\Product, with both names taken
                    // from the assembly's company and product attributes.
                    return Environment.ExpandEnvironmentVariables(string.Format(@"%ProgramData%\{0}\{1}",
                        Application.CompanyName, Application.ProductName));
                }
            }
        }


        public delegate string GetRISOutputPath(string aPath);
    }
}
