/*
 * Keeps four per-user local files in step with a server config store under one namespace.
 * ManageCheckerFiles passes each path to Register. Register downloads the user's gzip-compressed
 * server copy, falls back to an "Initial"-prefixed template, and then attaches a
 * FileSystemWatcher. On each Changed event, fWatch_Changed reads the file, compresses it and
 * uploads it under the same user-prefixed key, building a new row when the server has none.
 * Compress and DeCompress are the gzip pair used for upload and download, so content stored by one
 * side is read back by the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using CommonLib;
using System.IO.Compression;

namespace UILib.Managers
{
    public class MtwUserConfigFileManager
    {
        /// <summary>
        /// Download and upload both use this namespace, so the server rows for these files live
        /// only under it.
        /// </summary>
        private const string NAMESPACE = "MtwUserConfig";
       
        /// <summary>
        /// All four registrations share one try block, so an exception that escapes Register stops
        /// the ones after it. It is logged and not rethrown.
        /// </summary>
        public static void ManageCheckerFiles()
        {
            try
            {
                Register(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MModal\\AnyModalEdit\\TextExpander.txt");
                Register(Application.UserAppDataPath + "\\userdic.tlx");
                Register(WCFClient.RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + "\\OptionDlg.config");
                Register(WCFClient.RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + "\\authorPlaybackSpeeds.dat");
            }
            catch (Exception ex)
            {
                CommonLib.Logger.WriteError("Failed to manage checker files with exception: " + ex.ToString());
            }
        }
        /// <summary>
        /// Downloads the server copy. Without a server copy it falls back to an "Initial" file; when
        /// the download fails, it does so only if no local file exists. A failure there is ignored.
        /// A watcher is attached either way.
        /// </summary>
        private static void Register(string clientFileName)
        {
            string aFileName = Path.GetFileName(clientFileName);
            string aPath = Directory.GetParent(clientFileName).FullName + "\\";
            // The folder must exist before the file is written or copied and before the watcher is
            // built, because FileSystemWatcher rejects a directory that does not exist.
            EnsureDirectoryExists(aPath);
            // The server key prefixes the user name, so user "u1" stores this file as
            // "u1_userdic.tlx" and each user gets a separate row.
            string aConfigFileName = WCFClient.DataStoreBase.UserName + "_" + aFileName;
            try
            {
                ConfigFile aConfigFile = ConfigFileAccessor.GetConfigFile(NAMESPACE, aConfigFileName);
                // Both a null result and an empty table count as "no server copy". Throwing
                // ApplicationException lets the catch tell this case apart from a failed fetch or
                // decompression.
                if (aConfigFile == null || aConfigFile.l_config_file.Count == 0)
                {
                    throw (new ApplicationException("user text expander doesn't exist, we will create a default file"));
                }
                else
                {
                    // Only the first row is used, and its contents are gunzipped and overwrite the
                    // local file unconditionally.
                    File.WriteAllBytes(clientFileName, DeCompress(aConfigFile.l_config_file[0].contents));
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // An ApplicationException means the server has no copy, so the template
                    // replaces even an existing local file. Any other failure only fills in a
                    // missing file, which keeps local edits when the server cannot be reached.
                    if (ex is ApplicationException || !File.Exists(clientFileName))
                    {
                        // The template sits in the output folder with "Initial" prepended to the
                        // name, for example "InitialOptionDlg.config". The overwrite flag lets it
                        // replace an existing file.
                        File.Copy(RISOutputPathHelper.GetRISOutputPath(Application.StartupPath) + "\\Initial" + aFileName, clientFileName, true);
                    }
                }
                catch
                {
                }
            }

            // The filter is the exact file name, so this watcher reports only the one registered
            // file.
            FileSystemWatcher aWatch = new FileSystemWatcher(aPath, aFileName);
            aWatch.Changed += new FileSystemEventHandler(fWatch_Changed);
            // Size, last-write and creation changes all raise Changed, so a single save can raise
            // several events, and each one leads to a separate upload.
            aWatch.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.CreationTime;
            aWatch.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Recurses up to the nearest existing ancestor, then creates folders on the way back down,
        /// so the deepest folder is created last.
        /// </summary>
        private static void EnsureDirectoryExists(string clientPath)
        {
            if (Directory.Exists(clientPath))
            {
                return;
            }
            else
            {
                EnsureDirectoryExists(Directory.GetParent(clientPath).FullName);

                Directory.CreateDirectory(clientPath);
            }
        }
        /// <summary>
        /// Uploads on every Changed event with no deduplication or retry; a locked file is logged
        /// and skipped.
        /// </summary>
        private static void fWatch_Changed(object sender, FileSystemEventArgs e)
        {
            ConfigFile aConfigFile = null;
            // Uses the same user-prefixed key that Register downloads, so an upload replaces the
            // row that is fetched at the next start.
            string aFileName = WCFClient.DataStoreBase.UserName + "_" + Path.GetFileName(e.FullPath);
            try
            {
                // Fetch errors are swallowed here and leave aConfigFile null, so a failed fetch
                // falls through to building a fresh row rather than skipping the upload.
                aConfigFile = ConfigFileAccessor.GetConfigFile(NAMESPACE, aFileName);
            }
            catch
            {
            }
            // A new row starts with empty contents and the current time, and its contents are
            // replaced below before the upload.
            if (aConfigFile == null || aConfigFile.l_config_file.Count < 1)
            {
                aConfigFile = new ConfigFile();
                ConfigFile.l_config_fileRow aRow = aConfigFile.l_config_file.Newl_config_fileRow();
                aRow.active_flag = "Y";
                aRow.contents = new byte[0];
                aRow.last_updated = DateTime.Now;
                aRow.name_space = NAMESPACE;
                aRow.file_name = aFileName;
                aConfigFile.l_config_file.Addl_config_fileRow(aRow);
            }
            byte[] aContents;
            try
            {
                // Another process may still hold the file during a Changed event. Only IOException
                // is caught, and this event is dropped after logging.
                aContents = File.ReadAllBytes(e.FullPath);
            }
            catch (IOException ex)
            {
                CommonLib.Logger.WriteError("Failed to read user config file with exception: " + ex.ToString());
                return;
            }
            // Only row 0 is updated, which matches the download path that reads only row 0.
            aConfigFile.l_config_file[0].contents = Compress(aContents);
            DataStore.UpdateConfigFile(aConfigFile);
        }

        /// <summary>
        /// Returns the complete gzip stream for aData, including header and footer.
        /// </summary>
        private static byte[] Compress(byte[] aData)
        {
            using (MemoryStream aMemoryStream = new MemoryStream())
            using (GZipStream gzip = new GZipStream(aMemoryStream, CompressionMode.Compress))
            {
                gzip.Write(aData, 0, aData.Length);
                // Closing the GZipStream flushes the final block and footer into the MemoryStream.
                // Without it the array would be truncated. ToArray still works on the closed
                // MemoryStream.
                gzip.Close();
                return aMemoryStream.ToArray();
            } 
        }

        /// <summary>
        /// Expects gzip data as produced by Compress and returns the decompressed bytes. The
        /// finally block disposes all three streams whether or not decompression throws.
        /// </summary>
        private static byte[] DeCompress(byte[] aData)
        {
            MemoryStream inStream = new MemoryStream(aData, 0, aData.Length);
            MemoryStream outStream = new MemoryStream();
            GZipStream Decompress = null;
            try
            {
                Decompress = new GZipStream(inStream, CompressionMode.Decompress);

                // CopyTo reads to the end of the gzip stream, and ToArray is evaluated before the
                // finally block disposes outStream.
                Decompress.CopyTo(outStream);
                return outStream.ToArray();
            }
            finally
            {
                if (Decompress != null)
                {
                    Decompress.Close();
                    Decompress.Dispose();
                }
                inStream.Close();
                inStream.Dispose();
                outStream.Close();
                outStream.Dispose();
            }
        }
    }
}
