/*
 * Loads the CDImportLib library at run time from a zip archive and returns CDImportClient objects
 * through the ICDImportClient interface. The first call picks a new per-run folder under
 * application data and hooks assembly resolution. While no library is loaded, the archive comes
 * from system-level configuration or else the base directory, and ExtractUsing unpacks and loads
 * it. The static fields hold this state for the whole process.
 */
using System;
using System.IO;
using Telerik.WinControls.Zip;
using System.Reflection;
using System.Collections.Generic;
using CommonLib;
using CDImportLib;
using System.Linq;
using WCFClient;

namespace UILib.Helpers
{
    public class CDImportLibFactory
    {
        /// <summary>
        /// Null until an extraction succeeds, so each GetInstance call retries loading until then.
        /// </summary>
        static Assembly mAssembly = null;
        /// <summary>
        /// Per-run extraction folder ending in a backslash; empty means the resolve handler is not
        /// registered yet. Once set it is reused by every retry.
        /// </summary>
        static string mDLLPath = "";
        /// <summary>
        /// Dependency assemblies loaded from the archive; entries are only ever added.
        /// </summary>
        static List<Assembly> wAssLoaded = new List<Assembly>();
        public static ICDImportClient GetInstance(string driveToUse)
        {

            if (string.IsNullOrEmpty(mDLLPath))
            {
                var newRunID = Guid.NewGuid();
                mDLLPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CDImportLib\" + newRunID.ToString() +  @"\";
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler((object sender, ResolveEventArgs args) =>
                {
                    // Reduces a full assembly name to its simple name plus .dll, e.g. "Foo,
                    // Culture=neutral" becomes "Foo.dll".
                    string assemblyToLoad = args.Name.Contains(",") ? args.Name.Substring(0, args.Name.IndexOf(',')) : args.Name;
                    assemblyToLoad += ".dll";

                    string rootLocation = new System.IO.FileInfo(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath).Directory.FullName;
                    string fullname = System.IO.Path.Combine(rootLocation, assemblyToLoad);
                    try
                    {
                        // Looks beside the executing assembly first, then in the extraction
                        // folder; returning null leaves the load failure to the runtime.
                        return Assembly.LoadFile(fullname);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            return Assembly.LoadFile(mDLLPath + Path.GetFileName(fullname));
                        }
                        catch
                        {
                            return null;
                        }
                    }
                });
            }

            bool blnWasJustLoaded = false;
            if (mAssembly == null)
            {
                blnWasJustLoaded = true;
                string description;
                long aCompressedSize;

                byte[] oData = (byte[])ConfigFileHelper.GetSystemLevelConfigurationFile(@"CDImportLib.zip", out description, out aCompressedSize);
                Stream sZipFile = null;
                // A missing description, a size under 40 bytes or "NOFILE" selects the archive in
                // the base directory; if that file is absent, the FileStream constructor throws
                // out of GetInstance.
                if (string.IsNullOrEmpty(description) || aCompressedSize < 40 || description == "NOFILE")
                {
                    FileStream fsInput = new FileStream(AppDomain.CurrentDomain.BaseDirectory + @"\CDImportLib.zip", FileMode.Open);
                    sZipFile = fsInput;
                }
                else
                {
                    MemoryStream fsInput = new MemoryStream(oData);
                    sZipFile = fsInput;
                }

                // If the configured archive fails, the local archive is tried once; errors from
                // that second try are swallowed and mAssembly stays null.
                try
                {
                    ExtractUsing(sZipFile);
                }
                catch (Exception ex)
                {
                    Logger.WriteError("Failed to load CDImportLib.zip via '" + description + "' error: " + ex.ToString());
                    FileStream fsInput = new FileStream(AppDomain.CurrentDomain.BaseDirectory + @"\CDImportLib.zip", FileMode.Open);
                    try
                    {
                        ExtractUsing(fsInput);
                    }
                    catch { }
                }

            }
            if (mAssembly != null)
            {
                // Finds the type by case-insensitive name and passes driveToUse to its
                // constructor; the version is traced only on the call that did the load.
                ICDImportClient o = (ICDImportClient)mAssembly.CreateInstance("CDImportLib.CDImportClient", true, BindingFlags.Default, null, new object[] { driveToUse }, null, null);
                if (blnWasJustLoaded)
                {
#pragma warning disable CS0618
                    TraceHelper.AddTraceMessage("CDImport", "Version", o.GetVersion());
#pragma warning restore CS0618
                }
                return o;
            }
            return null;
        }
        /// <summary>
        /// Deletes the whole CDImportLib folder, including earlier runs' folders, ignoring failures
        /// such as files in use, then recreates this run's folder. DLLs are all written first, then
        /// dependencies are loaded, then the main library. Entries are flattened to their file
        /// name, so same-named DLLs overwrite one another. The stream is disposed in every case.
        /// </summary>
        private static void ExtractUsing(Stream s)
        {
            try
            {
                using (ZipArchive archive = new ZipArchive(s))
                {
                    try
                    {
                        if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CDImportLib\"))
                        {
                            Directory.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CDImportLib\", true);
                        }
                    }
                    catch
                    {
                    }
                    Directory.CreateDirectory(mDLLPath);
                    foreach (var entry in archive.Entries)
                    {
                        if (entry.FullName.ToLower().EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                        {
                            Stream sOut = entry.Open();
                            using (var ms = new MemoryStream())
                            {
                                sOut.CopyTo(ms);
                                File.WriteAllBytes(mDLLPath + Path.GetFileName(entry.FullName), ms.ToArray());
                            }
                        }
                    }
                    foreach (var entry in archive.Entries)
                    {
                        if (entry.FullName.ToLower().EndsWith(".dll", StringComparison.OrdinalIgnoreCase)
                            && !entry.FullName.ToLower().Contains("cdimportlib.dll"))
                        {
                            wAssLoaded.Add(Assembly.LoadFile(mDLLPath + Path.GetFileName(entry.FullName)));
                        }
                    }
                    foreach (var entry in archive.Entries)
                    {
                        // If several entries match, the last one loaded becomes mAssembly.
                        if (entry.FullName.ToLower().Contains("cdimportlib.dll"))
                        {
                            mAssembly = Assembly.LoadFile(mDLLPath + Path.GetFileName(entry.FullName));
                        }
                    }
                }
            }
            finally
            {
                s.Dispose();
            }
        }
    }
}
