/*
 * Synchronises the report editor's per-user files (user and global spell dictionaries, text
 * expander, ini and author settings XML) with the server config store. Each setup method downloads
 * through Register or GetConfigFile, or writes a default, and records the file's last-write time
 * in mRegisteredFiles. StartFileListener then watches the editor folder and the external
 * text-expander folder, and it needs ManageSpellCheckerFiles to have set mGlobalDictionary first.
 * On a change, fWatch_Changed skips files it has not registered or that are not newer than the
 * recorded time. It then mirrors text-expander copies, reloads lexicons, merges the global
 * dictionary against a local reference snapshot, and uploads gzip contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using CommonLib;
using System.IO.Compression;
using System.Xml;
using UILib.Controls.SpellCheck;

namespace UILib.Managers
{
    public class ReportEditorUserConfigFileManager
    {
        private const string NAMESPACE = "ReportingEditorUserConfig";
        /// <summary>
        /// Holds the folders already watched, so repeated StartFileListener calls do not create
        /// more watchers.
        /// </summary>
        private static List<string> mFileSystemWatches = new List<string>();
        private static string mTextExpanderPath;
        private static string mUserTextExpanderPath;
        private static string mSentryIniPath;
        /// <summary>
        /// Stays empty until ManageAuthorPlaybackSpeedFile runs, and the playback-speed getter and
        /// setter load the XML from this path.
        /// </summary>
        private static string mAuthorPlaybackSpeedFile = "";
        /// <summary>
        /// Set in a finally block, so spell-checker setup runs at most once per process even when a
        /// step fails.
        /// </summary>
        public static bool SpellCheckerFilesInitialized = false;
        /// <summary>
        /// An external copy of the text expander that is kept identical to the editor's copies in
        /// both directions.
        /// </summary>
        private static string mMModalTextExpanderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MModal\\AnyModalEdit\\TextExpander.txt";
        private static string mGlobalDictionary = ""; //stored on the server
        /// <summary>
        /// The merge in fWatch_Changed compares the global file against this snapshot to find words
        /// added or removed locally since the last sync.
        /// </summary>
        private static string mReferenceGlobalDictionary = ""; //stored locally as a reference
        /// <summary>
        /// The key is the bare file name without a folder, and the value is the last write time
        /// this class knows about. DateTime.MinValue marks a name that is registered but not yet
        /// timed. Watcher events with a write time that is not newer are ignored.
        /// </summary>
        private static Dictionary<string, DateTime> mRegisteredFiles = new Dictionary<string,DateTime>();
        
        public static void ManageAuthorPlaybackSpeedFile()
        {
            try
            {
                mAuthorPlaybackSpeedFile = RISOutputPathHelper.mEditorFilesFolder + "\\" + WCFClient.DataStoreBase.UserName + "_authorsettings.xml";
                // False means the server has no row, or the fetch failed with no local file, so an
                // empty AuthorSettings document is created.
                if (!Register(mAuthorPlaybackSpeedFile, true))
                {
                    XmlDocument aXmlDoc = new XmlDocument();

                    XmlDeclaration aXmlDeclaration = aXmlDoc.CreateXmlDeclaration("1.0", null, null);
                    aXmlDoc.AppendChild(aXmlDeclaration);

                    XmlElement root = aXmlDoc.CreateElement("AuthorSettings");
                    aXmlDoc.AppendChild(root);
                    aXmlDoc.Save(mAuthorPlaybackSpeedFile);

                    FileInfo aInfo = new FileInfo(mAuthorPlaybackSpeedFile);
                    // Recording the creation time means an event for this same write compares
                    // equal and is skipped rather than uploaded.
                    mRegisteredFiles[Path.GetFileName(mAuthorPlaybackSpeedFile)] = aInfo.LastWriteTime;
                }
            }
            catch
            {
                CommonLib.Logger.WriteError("Failed to manage spell checker files.");
            }
        }

        
      
        public static void ManageSpellCheckerFiles()
        {
            if (!SpellCheckerFilesInitialized)
            {
                try
                {
                    string aCheckerFile = RISOutputPathHelper.mEditorFilesFolder + "\\" + WCFClient.DataStoreBase.UserName + "_userdic.tlx";
                    if (!Register(aCheckerFile, true))
                    {
                        // The per-user dictionary starts from the shipped template when the server
                        // has none.
                        File.Copy(Application.StartupPath + "\\SpellChecker\\initial_userdic.tlx", aCheckerFile, true);
                        FileInfo aInfo = new FileInfo(aCheckerFile);
                        mRegisteredFiles[Path.GetFileName(aCheckerFile)] = aInfo.LastWriteTime;
                    }

                    mGlobalDictionary = RISOutputPathHelper.mEditorFilesFolder + "\\globaldic.tlx";
                    mReferenceGlobalDictionary = RISOutputPathHelper.mEditorFilesFolder + "\\Reference-globaldic.tlx";

                    // Deleting the local global dictionary forces GetConfigFile to write the
                    // server copy. With a file present, it writes only when the server copy is
                    // newer.
                    if (File.Exists(mGlobalDictionary))
                    {
                        File.Delete(mGlobalDictionary);
                    }

                    if (!Register(mGlobalDictionary, true))
                    {
                        // With no server global dictionary, it starts from the same template as
                        // the user dictionary.
                        File.Copy(Application.StartupPath + "\\SpellChecker\\initial_userdic.tlx", mGlobalDictionary, true);
                        FileInfo aInfo = new FileInfo(mGlobalDictionary);
                        mRegisteredFiles[Path.GetFileName(mGlobalDictionary)] = aInfo.LastWriteTime;

                    }
                    // The snapshot equals what was just downloaded or copied, and it serves as the
                    // baseline for the first merge.
                    File.Copy(mGlobalDictionary, mReferenceGlobalDictionary, true);
                    

                }
                catch (Exception ex)
                {
                    CommonLib.Logger.WriteError("Failed to manage spell checker files with exception: " + ex.ToString());
                }
                finally
                {
                    // The spell checker is initialised even after a failure above, using whatever
                    // files exist.
                    SpellCheckerFilesInitialized = true;
                    SpellCheckManager.InitSpellChecker();
                }
            }
        }
        
        public static void ManageTextExpanderFiles()
        {
            try
            {
                mTextExpanderPath = RISOutputPathHelper.mEditorFilesFolder + "\\TextExpander.txt";
                mUserTextExpanderPath = RISOutputPathHelper.mEditorFilesFolder + "\\" + WCFClient.DataStoreBase.UserName + "_TextExpander.txt";
                // The user copy is fetched directly and not through Register, so its name is not
                // added to mRegisteredFiles. When the server has none, the shipped default is
                // used.
                if (!GetConfigFile(mUserTextExpanderPath)) //regardless, load from server for this user
                {
                    File.Copy(Application.StartupPath + "\\TextExpander\\TextExpander.txt", mUserTextExpanderPath, true);
                }
                // The user copy is then pushed to the editor and external locations, so all three
                // start identical.
                File.Copy(mUserTextExpanderPath, mTextExpanderPath, true);
                File.Copy(mUserTextExpanderPath, mMModalTextExpanderPath, true);

                // With aGetConfig false, Register only records "TextExpander.txt" with
                // DateTime.MinValue and returns true. That name matches both the editor copy and
                // the external copy.
                if (!Register(mTextExpanderPath, false))
                {  
                    File.Copy(Application.StartupPath + "\\TextExpander\\TextExpander.txt", mTextExpanderPath, true);
                    FileInfo aInfo = new FileInfo(mTextExpanderPath);
                    mRegisteredFiles[Path.GetFileName(mTextExpanderPath)] = aInfo.LastWriteTime;
                }
            }
            catch (Exception ex)
            {
                CommonLib.Logger.WriteError("Failed to manage text expander files with exception: " + ex.ToString());
            }
        }

        public static void SentryIniFile()
        {
            try
            {
                mSentryIniPath = RISOutputPathHelper.mEditorFilesFolder + "\\" + WCFClient.DataStoreBase.UserName + "_ssce.ini";
                if (!Register(mSentryIniPath, true))
                {
                    // A fixed default ini is written only when the server has no copy.
                    File.WriteAllText(mSentryIniPath, "[SSCE User]\r\nMainLexPath = c:\\ssce\\runtime\\lex\r\nMainLexFiles = ssceam.tlx, ssceam2.clx\r\nHelpFile = c:\\ssce\\runtime\r\nUserLexPath = c:\\ssce\\runtime\\lex\r\nUserLexFiles = userdic.tlx, correct.tlx\r\nIgnoreCappedWords = 0\r\nIgnoreAllCapsWords = 0\r\nIgnoreMixedDigits = 0\r\nIgnoreMixedCase = 0\r\nIgnoreDomainNames = 1\r\nReportDoubledWords = 1\r\nAutoCorrect = 1\r\nLastSelectedLex = userdic.tlx\r\nCaseSensitive = 1\r\nSuggestSplitWords = 1\r\nPhoneticSuggestions = 0\r\nTypographicalSuggestions = 1\r\nSplitContractedWords = 0\r\nSplitHyphenatedWords = 1\r\nSplitWords = 0\r\nMinSuggestDepth = 30\r\nAllowAccentedCaps = 1\r\nBackupLex = 0\r\nDialogOriginX = 0\r\nDialogOriginY = 0\r\nIgnoreHTMLMarkups = 0\r\nIgnoreNonAlphaWords = 1\r\nReportMixedCaseWords = 0\r\nReportUncappedWords = 1\r\nReportWordsWithDigits = 0\r\nStripPossessives = 1\r\nIncludeAmpersand = 0\r\nIncludeSlash = 0\r\nCharSet = 1");
                    FileInfo aInfo = new FileInfo(mSentryIniPath);
                    mRegisteredFiles[Path.GetFileName(mSentryIniPath)] = aInfo.LastWriteTime;
                }
            }
            catch (Exception ex)
            {
                CommonLib.Logger.WriteError("Failed to sentry ini file with exception: " + ex.ToString());
            }
        }

        public static void StartFileListener()
        {
            // Requires ManageSpellCheckerFiles to have set mGlobalDictionary, because
            // Directory.GetParent throws on the initial empty string.
            string aGlobalDicPath = Directory.GetParent(mGlobalDictionary).FullName + "\\";
            EnsureDirectoryExists(aGlobalDicPath);
            string aMModalPath = Directory.GetParent(mMModalTextExpanderPath).FullName + "\\";
            EnsureDirectoryExists(aMModalPath);

            // Only the global-dictionary folder is checked, and both folders are added together,
            // so one check covers the pair.
            if (!mFileSystemWatches.Contains(aGlobalDicPath))
            {
                mFileSystemWatches.Add(aGlobalDicPath);
                mFileSystemWatches.Add(aMModalPath);
                // No name filter is set, so every change in the folder reaches the handler, which
                // filters by registered name.
                fWatch = new FileSystemWatcher(aGlobalDicPath);
                fWatch.Changed += new FileSystemEventHandler(fWatch_Changed);
                fWatch.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.CreationTime;
                fWatch.EnableRaisingEvents = true;

                fWatch2 = new FileSystemWatcher(aMModalPath);
                fWatch2.Changed += new FileSystemEventHandler(fWatch_Changed);
                fWatch2.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.CreationTime;
                fWatch2.EnableRaisingEvents = true;
                
            }
        }
        /// <summary>
        /// Returns true when the server supplied the file, when the fetch failed and a local copy
        /// exists, or when no fetch was asked for. On false the caller creates a default file and
        /// records its time.
        /// </summary>
        private static bool Register(string clientFileName, bool aGetConfig)
        {
            // Returns false only when a fetch was requested and GetConfigFile found no server row,
            // or the fetch failed with no local file.
            string aFileName = Path.GetFileName(clientFileName);
            string aConfigFileName = aFileName;
            // Dictionary.Add throws ArgumentException for a name already registered, so calling a
            // setup method a second time throws. That setup method logs the exception.
            mRegisteredFiles.Add(aFileName, DateTime.MinValue);
            if (aGetConfig)
            {
                if (GetConfigFile(clientFileName))
                {
                    FileInfo aFileInfo = new FileInfo(clientFileName);
                    // After a successful download, the file's current write time becomes the
                    // baseline. On false, the entry stays at MinValue until the caller records its
                    // default file.
                    mRegisteredFiles[aFileName] = aFileInfo.LastWriteTime;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
            
		}

		private static void fWatch_Changed(object sender, FileSystemEventArgs e)
        {
            bool aUpdateEnterprise = true;
            // Both watchers are paused so that the copies and writes below raise no events. The
            // finally block turns them back on. fWatch and fWatch2 are always created together in
            // StartFileListener.
            if (sender is FileSystemWatcher)
            {
                fWatch.EnableRaisingEvents = false;
                fWatch2.EnableRaisingEvents = false;
            }
            try
            {
                // For example, "TextExpander.txt" from either watched folder matches, while an
                // unregistered file in the editor folder is ignored.
                if (mRegisteredFiles.Keys.Contains(Path.GetFileName(e.FullPath)))
                {
                    
                    FileInfo aFileInfo = new FileInfo(e.FullPath);

                    // A write time not newer than the recorded one is skipped. This early return
                    // still runs the finally block, so the watchers are re-enabled.
                    if (aFileInfo.LastWriteTime <= mRegisteredFiles[Path.GetFileName(e.FullPath)])
                        return;
                    lock (mRegisteredFiles)
                    {
                        mRegisteredFiles[Path.GetFileName(e.FullPath)] = aFileInfo.LastWriteTime;
                    }

				
					ConfigFile aConfigFile = null;
					string lFName = Path.GetFileName(e.FullPath);

					// Whichever copy changed is copied over the other two. The upload always uses
					// the user file name, such as "u1_TextExpander.txt", which is the key
					// ManageTextExpanderFiles fetches.
					if (lFName.StartsWith("TextExpander"))
					{
						if (e.FullPath == mMModalTextExpanderPath)
						{
							File.Copy(mMModalTextExpanderPath, mTextExpanderPath, true);
							File.Copy(mMModalTextExpanderPath, mUserTextExpanderPath, true);
							lFName = Path.GetFileName(mUserTextExpanderPath);
						}
						else
						{
							File.Copy(mTextExpanderPath, mUserTextExpanderPath, true);
							File.Copy(mTextExpanderPath, mMModalTextExpanderPath, true);
							lFName = Path.GetFileName(mUserTextExpanderPath);
						}
					}
					
					// Matches both "u1_userdic.tlx" and "globaldic.tlx", so the lexicon is
					// reloaded before the upload.
					if (lFName.EndsWith("dic.tlx"))
					{
						SpellCheckManager.RefreshLexicon(lFName);
					}
					
					try
					{
						// A missing server file gets a new row built below and is uploaded as
						// new; a failed fetch skips this change.
						aConfigFile = ConfigFileAccessor.GetConfigFile(NAMESPACE, lFName);
					}
					catch
					{
						CommonLib.Logger.WriteError("Failed to fetch config file " + lFName + "; change not synchronised.");
						return;
					}

                    // A server with no row gets a new row, which is inserted by the upload below.
                    if (aConfigFile == null || aConfigFile.l_config_file.Count < 1)
                    {
                        aConfigFile = new ConfigFile();
                        ConfigFile.l_config_fileRow aRow = aConfigFile.l_config_file.Newl_config_fileRow();
                        aRow.active_flag = "Y";
                        aRow.contents = new byte[0];
                        aRow.last_updated = DateTime.Now;
                        aRow.name_space = NAMESPACE;
                        aRow.file_name = lFName;
                        aConfigFile.l_config_file.Addl_config_fileRow(aRow);
                    }
                    // Counters for up to three read attempts of the changed file.
                    int nattempts = 0;
                    bool lStillexception = true;
                    //check for whether we need to bring down someone elses changed dictionary
                    if (e.FullPath == mGlobalDictionary)
                    {
                        
                        List<string> llocalglobal = new List<string>();
                        List<string> lserverglobal = new List<string>();
                        // With reference {a,b,c} and local {a,c,d}, linserver is {d} (added
                        // locally) and linlocal is {b} (removed locally). Except also drops
                        // duplicate lines.
                        llocalglobal.AddRange(File.ReadAllLines(mGlobalDictionary));
                        lserverglobal.AddRange(File.ReadAllLines(mReferenceGlobalDictionary));
                        
                                List<string> linserver = llocalglobal.Except(lserverglobal).ToList<string>();
                        List<string> linlocal = lserverglobal.Except(llocalglobal).ToList<string>();
                        if (linserver.Count>0 || linlocal.Count>0)
                        {   //we have differences, but have we already copied the latest version from the server - is the local file version newer than the server version
                            FileInfo aServerInfo = new FileInfo(mReferenceGlobalDictionary);
                            // A reference snapshot older than the server's last_updated means
                            // another upload happened since this client's last sync. The server
                            // version then becomes the base of the merge instead of the reference.
                            if (aServerInfo.LastWriteTime < aConfigFile.l_config_file[0].last_updated.ToLocalTime())
                            {
                                File.WriteAllBytes(mGlobalDictionary, DeCompress(aConfigFile.l_config_file[0].contents)); //get the other server version
                                lserverglobal.Clear();
                                lserverglobal.AddRange(File.ReadAllLines(mGlobalDictionary));
                            }
                            
                            //remove any words that were removed locally
                            foreach(string s in linlocal)
                            {
                                // List.Remove drops only the first occurrence of each word.
                                lserverglobal.Remove(s);
                            }

                            //add any words added locally to the new version in our server
                            foreach (string s in linserver)
                            {
                                lserverglobal.Add(s);
                            }
                            //sort
                            lserverglobal.Sort();
                            File.Delete(mGlobalDictionary);//so the lock succeeds
 
                            File.WriteAllLines(mGlobalDictionary, lserverglobal);
                            // The reference now equals the merged content, so the next comparison
                            // starts from this result.
                            File.WriteAllLines(mReferenceGlobalDictionary, lserverglobal);
                        }
                        else
                        {
                            // An event with no word difference uploads nothing, for example when
                            // only the write time changed.
                            aUpdateEnterprise = false;
                        }
                    }
                    if (aUpdateEnterprise)
                    {
                        // Up to three reads, 100 ms apart. If all three fail, the contents already
                        // in the row (the fetched copy, or empty for a new row) are uploaded
                        // unchanged.
                        while (nattempts < 3 & lStillexception)
                        {
                            try
                            {
								// For the global dictionary, this reads the merged file written
								// above.
								aConfigFile.l_config_file[0].contents = Compress(File.ReadAllBytes(e.FullPath));
								lStillexception = false;
                            }
                            catch
                            {
                                Console.WriteLine("...error wreading file......error wreading file......error wreading file......error wreading file......error wreading file......error wreading file...");
                                Thread.Sleep(100);
                                nattempts++;
                                lStillexception = true;
                            }
                        }
						DataStore.UpdateConfigFile(aConfigFile);
					}
				}
			}
            catch (Exception ex)
            {
                CommonLib.Logger.WriteError("Error handling fWatch_Changed for file:" + e.FullPath + " with rasied exception: " + ex.ToString());
            }
            finally
            {
                if (sender is FileSystemWatcher)
                {
                    fWatch.EnableRaisingEvents = true;
                    fWatch2.EnableRaisingEvents = true;
                }
            }
        }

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

        static FileSystemWatcher fWatch;
        static FileSystemWatcher fWatch2;

        /// <summary>
        /// Returns the complete gzip stream, and Close flushes the footer before ToArray. Other
        /// classes can call it.
        /// </summary>
        public static byte[] Compress(byte[] aData)
        {
            using (MemoryStream aMemoryStream = new MemoryStream())
            using (GZipStream gzip = new GZipStream(aMemoryStream, CompressionMode.Compress))
            {
                gzip.Write(aData, 0, aData.Length);
                gzip.Close();
                return aMemoryStream.ToArray();
            } 
        }

        /// <summary>
        /// The inverse of Compress. The result is taken before the finally block disposes the
        /// streams.
        /// </summary>
        public static byte[] DeCompress(byte[] aData)
        {
            MemoryStream inStream = new MemoryStream(aData, 0, aData.Length);
            MemoryStream outStream = new MemoryStream();
            GZipStream Decompress = null;
            try
            {
                Decompress = new GZipStream(inStream, CompressionMode.Decompress);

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

        /// <summary>
        /// Writes the server copy to aSaveToFile only when the file is missing or older than the
        /// server's last_updated, converted to local time. Returns true whenever the server has a
        /// row, even if nothing was written, and false when it has no row. When the fetch fails,
        /// returns whether aSaveToFile exists.
        /// </summary>
        public static bool GetConfigFile(string aConfigNameSpace, string aConfigFileName, string aSaveToFile, bool aCompress)
        {
            try
            {
                // An empty target makes aConfigFileName itself the local path.
                if (String.IsNullOrEmpty(aSaveToFile))
                {
                    aSaveToFile = aConfigFileName;
                }
                ConfigFile aConfigFile = ConfigFileAccessor.GetConfigFile(aConfigNameSpace, Path.GetFileName(aConfigFileName));
                if (aConfigFile == null)
                {
                    // This ApplicationException makes the catch return false, the same as a server
                    // with no row.
                    throw (new ApplicationException("user text expander doesn't exist, we will create a default file"));
                }
                if (aConfigFile.l_config_file.Rows.Count > 0)
                {
                    if (File.Exists(aSaveToFile))
                    {                       
                        FileInfo aFileInfo = new FileInfo(aSaveToFile);
                        // For example, a local file written at 10:00 and a server copy updated at
                        // 09:00 local time leaves the file as it is, and the method still returns
                        // true.
                        if (aFileInfo.LastWriteTime < aConfigFile.l_config_file[0].last_updated.ToLocalTime())
                        {
                            if (aCompress)
                            {
                                File.WriteAllBytes(aSaveToFile, DeCompress(aConfigFile.l_config_file[0].contents));
                            }
                            else
                            {
                                File.WriteAllBytes(aSaveToFile, aConfigFile.l_config_file[0].contents);
                            }
                        }
                    }
                    else
                    {
                        if (aCompress)
                        {
                            File.WriteAllBytes(aSaveToFile, DeCompress(aConfigFile.l_config_file[0].contents));
                        }
                        else
                        {
                            File.WriteAllBytes(aSaveToFile, aConfigFile.l_config_file[0].contents);
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A failed fetch keeps the local copy when there is one.
                return !(ex is ApplicationException) && File.Exists(aSaveToFile);
            }
            return false;
        }

        /// <summary>
        /// Every file in this class is fetched gzip-compressed under NAMESPACE and saved to the
        /// given full path.
        /// </summary>
        public static bool GetConfigFile(string aFileNameComplete)
        {
            return GetConfigFile(NAMESPACE, aFileNameComplete, "", true);

        }

        /// <summary>
        /// Requires ManageAuthorPlaybackSpeedFile to have set the path, and reloads the file on
        /// every call. Returns the first matching Author's speed when it is positive, otherwise 1.
        /// Parsing and the setter's ToString both use the current culture.
        /// </summary>
        public static float GetAutorPlaybackSpeed(string aUserId)
        {
            XmlDocument aXmlDoc = new XmlDocument();
            aXmlDoc.Load(mAuthorPlaybackSpeedFile);
            XmlNodeList aNodes = aXmlDoc.SelectNodes("/AuthorSettings/Author");
            foreach (XmlNode aNode in aNodes)
            {
                if (aNode["UserId"].InnerText == aUserId)
                {
                    if (float.Parse(aNode["PlaybackSpeed"].InnerText) > 0f)
                    {
                        return float.Parse(aNode["PlaybackSpeed"].InnerText);
                    }
                }
            }

            return 1;
        }

        /// <summary>
        /// Updates the first Author with a matching UserId, or appends a new Author. Saving changes
        /// a registered file in the editor folder, so the watcher uploads it.
        /// </summary>
        public static void SetAuthorPlaybackSpeed(string aUserId, float aPlaybackSpeed)
        {
            XmlDocument aXmlDoc = new XmlDocument();
            aXmlDoc.Load(mAuthorPlaybackSpeedFile);
            XmlNodeList aNodes = aXmlDoc.SelectNodes("/AuthorSettings/Author");
            bool updatesaved = false;
            foreach (XmlNode aNode in aNodes)
            {
                if (aNode["UserId"].InnerText == aUserId)
                {
                    aNode["PlaybackSpeed"].InnerText = aPlaybackSpeed.ToString();
                    int nattempts = 0;
                    bool lStillexception = true;
                    // Up to three save attempts, 100 ms apart. The method then returns, even if
                    // every attempt failed.
                    while (nattempts < 3 & lStillexception)
                    {
                        try
                        {
                            aXmlDoc.Save(mAuthorPlaybackSpeedFile);
                            lStillexception = false;
                        }
                        catch
                        {
                            Console.WriteLine("...error writing file......error writing file......error writing file......error writing file......error writing file......error writing file...");
                            Thread.Sleep(100);
                            lStillexception = true;
                            nattempts++;
                        }
                    }
                    updatesaved = true;
                    return;
                }
            }

            // Reached only when no Author matched. The new node is saved once, without retries.
            if (!updatesaved)
            {
                XmlNode aAuthorSettings = aXmlDoc.SelectSingleNode("/AuthorSettings");
                XmlNode aAuthorNode = aXmlDoc.CreateNode(XmlNodeType.Element, "Author", "");
                XmlNode aIdNode = aXmlDoc.CreateNode(XmlNodeType.Element, "UserId", "");
                aIdNode.InnerText = aUserId;
                XmlNode aSpeedNode = aXmlDoc.CreateNode(XmlNodeType.Element, "PlaybackSpeed", "");
                aSpeedNode.InnerText = aPlaybackSpeed.ToString();
                aAuthorSettings.AppendChild(aAuthorNode);
                aAuthorNode.AppendChild(aIdNode);
                aAuthorNode.AppendChild(aSpeedNode);
                aXmlDoc.Save(mAuthorPlaybackSpeedFile);
            }
        }
    }
}
