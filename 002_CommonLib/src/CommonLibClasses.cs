/*
 * Groups small client-side helpers that share no state with each other: password hashing and
 * strength checks, random password generation, BMI strings from imperial or metric input,
 * splitting signature bytes into nibbles, a layered cache, and conversion of HL7 CDA XML into
 * plain text with padded tables. The cache is the only stateful part. CacheWrapper adds "~" plus
 * mSystemName to every key. It looks values up first in a synchronized hashtable, then in a
 * process MemoryCache, then in a disk-backed Enterprise Library cache manager that is created on
 * first use. CDA conversion walks each section and emits its title, paragraphs and tables; Table
 * widens each column to the longest field seen, including wrapped sub-rows, before rendering.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;
using System.Security;
using CommonLib.Configuration;
using System.Reflection;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Windows.Forms;
using System.Xml;
using CommonLib;
using System.Diagnostics;
using System.Linq;
using System.IO.IsolatedStorage;
using System.IO;
using System.Threading.Tasks;
using System.ServiceModel;
using ReportServer;
using Task = System.Threading.Tasks.Task;


namespace CommonLib {
    /// <summary>
    /// Account helpers, such as hashing, encryption and password security
    /// </summary>
    /// <example>
    /// <code>
    /// 
    /// if (AccountHelper.IsStrongPassword(password))
    /// 	....
    /// 
    /// </code>
    /// </example>
    public class AccountHelper
    {
        /// <summary>
        /// Calculate the SHA-256 hash for the specified text.
        /// </summary>
        /// <param name="text">text to hash</param>
        public static string CalculateSHA(string text)
        {
            // Hashes the UTF-8 bytes with SHA-256. BitConverter gives uppercase hex pairs joined
            // by dashes ("AB-CD-..."), and removing the dashes leaves a 64-character uppercase hex
            // string.
            UTF8Encoding encoder = new UTF8Encoding();
            SHA256Managed sha = new SHA256Managed();
            return System.BitConverter.ToString(sha.ComputeHash(encoder.GetBytes(text))).Replace("-", "");
        }

        /// <summary>
        /// Hashes the prefix bytes followed by the password bytes, so the same password under two
        /// different prefixes gives two different hashes. Returns "" when the password is null or
        /// empty, because GetPasswordChars then returns null.
        /// </summary>
        public static string CalculateSHA(string aUserIDPrefix, SecureString aPassword)
        {
            char[] wOriginalPasswordChars = GetPasswordChars(aPassword);
            if (wOriginalPasswordChars == null)
                return "";
            byte[] wMixedBytes = null;
            byte[] wPasswordAsBytes = null;
            try
            {
                byte[] wPrefixAsBytes = UTF8Encoding.UTF8.GetBytes(aUserIDPrefix);
                wPasswordAsBytes = UTF8Encoding.UTF8.GetBytes(wOriginalPasswordChars);

                // The buffer holds the prefix first and the password right after it. For example,
                // a 3-byte prefix and a 5-byte password give an 8-byte buffer, with the prefix at
                // 0..2 and the password at 3..7.
                wMixedBytes = new byte[wPrefixAsBytes.Length + wPasswordAsBytes.Length];

                Array.Copy(wPrefixAsBytes, wMixedBytes, wPrefixAsBytes.Length);
                Array.Copy(wPasswordAsBytes, 0, wMixedBytes, wPrefixAsBytes.Length, wPasswordAsBytes.Length);

                SHA256Managed sha = new SHA256Managed();
                return System.BitConverter.ToString(sha.ComputeHash(wMixedBytes)).Replace("-", "");
            }
            finally
            {
                   // The finally block overwrites every plaintext copy made here so the password
                   // does not stay readable in managed memory after hashing. The char array is
                   // filled with the character '0', not with '\0'.
                   for (int i = 0; i < wPasswordAsBytes.Length; ++i)
                        wPasswordAsBytes[i] = 0;

                    for (int i = 0; i < wMixedBytes.Length; ++i)
                        wMixedBytes[i] = 0;

                    for (int i = 0; i < wOriginalPasswordChars.Length; ++i)
                        wOriginalPasswordChars[i] = '0';

            }

        }

        /// <summary>
        /// Copies a SecureString into a plain char array through an unmanaged BSTR. Returns null
        /// for a null or empty input. The caller owns the returned array and is expected to
        /// overwrite it once done, as CalculateSHA does.
        /// </summary>
        public static char[] GetPasswordChars(SecureString aSecurePassword)
        {
            char[] wPasswordChars = null;

            IntPtr wBSTR = IntPtr.Zero;

            if (aSecurePassword?.Length > 0)
            {
                try
                {
                    wBSTR = Marshal.SecureStringToBSTR(aSecurePassword);
                    wPasswordChars = new char[aSecurePassword.Length];
                    Marshal.Copy(wBSTR, wPasswordChars, 0, aSecurePassword.Length);
                }
                finally
                {
                    // ZeroFreeBSTR clears the unmanaged copy before freeing it. Because it sits in
                    // finally, it runs even if the copy throws.
                    Marshal.ZeroFreeBSTR(wBSTR);
                }
            }

            return wPasswordChars;
        }


        /// <summary>
        /// Determine if the specified password is strong enough.  This test
        /// looks at the password policy configuration
        /// </summary>
        /// <param name="aPassword">password to test</param>
        /// <returns>True if the password is considered strong</returns>
        public static bool IsStrongPassword(SecureString aPassword)
        {
            // The pattern is read from configuration on every call. Matching is handed to
            // SecureStringExtensions.IsMatch, which receives the SecureString itself rather than a
            // plain string.
            string wRegex = Config.StrongPasswordRegex.CurrentValue;

            return SecureStringExtensions.IsMatch(aPassword, wRegex);
        }
    }

    /// <summary>
    /// Builds passwords as a color name, then one symbol, then a number from 0 to 999, for example
    /// "Teal#417". The two word lists are static and built once, when the type is first used.
    /// </summary>
    public class RandomPassword
    {
        private static List<string> sColors;  // list of color names
        private static List<string> sSymbols;  // list of symbols

        static RandomPassword()
        {
            sColors = new List<string>();
            sSymbols = new List<string>();

            // Finds all the colors within the System.Drawing.Color Class
            foreach (PropertyInfo wInfo in (typeof(Color)).GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public))
            {
                if (wInfo.PropertyType == typeof(Color))    // Are the properties in the class type Color?
                {
                    sColors.Add(wInfo.Name);   // If so, add to collection
                }
            }

            // There are many more characters we could use.  Decided to minimize this list for now.
            sSymbols.AddRange(new[] { "!", "@", "#", "$", ".", "-", "+", "=" });
        }
        public string Generate()
        {
            using (RandomNumberGenerator wRandom = RandomNumberGenerator.Create())
            {
                // Each of the three parts gets its own index from NextInt using one cryptographic
                // generator. The number is not zero-padded, so it ends up 1 to 3 digits long.
                return string.Format("{0}{1}{2}", sColors[NextInt(wRandom, sColors.Count)], sSymbols[NextInt(wRandom, sSymbols.Count)], NextInt(wRandom, 1000));
            }
        }

        /// <summary>
        /// Returns a uniform value in [0, aMaxValue) using rejection sampling over 32-bit random
        /// draws. Any aMaxValue of 1 or less returns 0 without reading the generator.
        /// </summary>
        private static int NextInt(RandomNumberGenerator aRandom, int aMaxValue)
        {
            if (aMaxValue <= 1)
                return 0;
            byte[] wBytes = new byte[4];
            ulong wRange = 4294967296UL;
            // wLimit is the largest multiple of aMaxValue that does not exceed 2^32. Draws at or
            // above it are repeated so the modulo below has no bias. For aMaxValue 1000, 2^32 %
            // 1000 = 296, so wLimit = 4294967000.
            ulong wLimit = wRange - (wRange % (ulong)aMaxValue);
            ulong wValue;
            do
            {
                aRandom.GetBytes(wBytes);
                wValue = BitConverter.ToUInt32(wBytes, 0);
            } while (wValue >= wLimit);
            return (int)(wValue % (ulong)aMaxValue);
        }
    }
    
    /// <summary>
    /// A plain pair of string properties. Both start as "" rather than null.
    /// </summary>
    public class BATRule
    {
        public string RuleType { get; set; } = "";
        public string RuleData { get; set; } = "";
    }

    public class BMIHelper
    {
        public static string mFeetSeperator = "ft";
        public static string mInchSeperator = "in";

        /// <summary>
        /// Parses heights like "5ft 10in" and computes weight(lb) * 703 / inches², formatted to one
        /// decimal. Returns "" for null input or when "ft" is absent or at position 0. Returns "0"
        /// when the parsed height is zero, and "" when the weight is blank or will not parse.
        /// Example: "5ft 10in" and "150" give 60 + 10 = 70 inches, 4900 squared, then 105450 / 4900
        /// = "21.5".
        /// </summary>
        public static string GetBMIString(string myHeight, string myWeight)
        {
            string wBMI = "";
            if (myHeight != null && myWeight != null)
            {
                double wFeet = 0;
                double wInches = 0;

                int wFeetLoc = myHeight.IndexOf("ft");
                int wInchLoc = myHeight.IndexOf("in");
                // With no "in" marker the whole string is used, so "6ft" and "6ft 2" are both
                // accepted; "6ft 2" gives 72 + 2 inches.
                if (wInchLoc < 0)
                    wInchLoc = myHeight.Length;

                if (wFeetLoc > 0 && myHeight.Length > 0 && myWeight.Length > 0)
                {
                    var wMyHeight = myHeight.Substring(0, wInchLoc).TrimEnd();
                    if (wMyHeight.Substring(0, wFeetLoc).Trim().Length > 0)
                    {
                        try
                        {
                            // The feet part is the text before "ft" and the inches part is the
                            // text after the two marker characters. StripNonNumber keeps only
                            // digit characters from each part.
                            wFeet = Convert.ToDouble(StripNonNumber(wMyHeight.Substring(0, wFeetLoc).Trim())) * 12;
                            if (wMyHeight.Substring(wFeetLoc + 2).Trim().Length > 0)
                            {
                                wInches = Convert.ToDouble(StripNonNumber(wMyHeight.Substring((wFeetLoc + 2)).Trim()));
                            }
                        }
                        catch (Exception ex)
                        {
                            wFeet = 0;
                            wInches = 0;
                        }
                    }
                    // The zero check avoids dividing by zero and gives "0" for a height that did
                    // not parse.
                    if (wFeet + wInches > 0)
                    {
                        wInches = wFeet + wInches;
                        wInches = wInches * wInches; // To send to power of 2
                        try
                        {
                            string myWeightToTrimmed = myWeight.Trim();
                            if ((!string.IsNullOrEmpty(myWeightToTrimmed)))
                            {
                                double wWeight = Convert.ToDouble(myWeightToTrimmed) * 703;
                                wBMI = string.Format("{0:0.0}", wWeight / wInches);
                            }
                            else
                            {
                                wBMI = "";
                            }
                        }
                        catch (Exception ex)
                        {
                            wBMI = "";
                        }
                    }
                    else
                    {
                        wBMI = "0";
                    }
                }
            }
            return wBMI;
        }

        /// <summary>
        /// Keeps characters for which Char.IsNumber is true, so '.', '-' and spaces are removed.
        /// Char.IsNumber also accepts non-ASCII numeric characters.
        /// </summary>
        private static string StripNonNumber(string aMeasurement)
        {
            StringBuilder wSB = new StringBuilder();
            for (int i = 0; i < aMeasurement.Length; i++)
            {
                char wChar = aMeasurement[i];

                if (Char.IsNumber(wChar))
                    wSB.Append(wChar);
            }
            return wSB.ToString().Trim();
        }

        /// <summary>
        /// BMI = kg / cm² * 10000, which equals kg/m². Example: 180 cm and 81 kg give 81 / 32400 *
        /// 10000 = "25.0". Text that will not parse leaves 0, which returns "".
        /// </summary>
        public static string GetBMIStringMetricCM(string myHeightCM, string myWeightKG)
        {
            string wBMI = "";
            if (myHeightCM != null && myWeightKG != null)
            {
                try
                {
                    if ((!string.IsNullOrEmpty(myHeightCM)) && (!string.IsNullOrEmpty(myWeightKG)))
                    {
                        double wHeightCM = 0;
                        Double.TryParse(myHeightCM.Trim(), out wHeightCM);
                        double wWeightKG = 0;
                        Double.TryParse(myWeightKG.Trim(), out wWeightKG);
                        if (wHeightCM == 0 || wWeightKG == 0)
                        {
                            wBMI = "";
                        }
                        else
                        {
                            wBMI = string.Format("{0:0.0}", wWeightKG / (wHeightCM * wHeightCM) * 10000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    wBMI = "";
                }
            }
                return wBMI;
         }
    }

    public class BookingSignature
    {
        /// <summary>
        /// Splits each byte into its high and low 4-bit halves, high first, so the list is twice as
        /// long as the input. Example: 0xAB (171) gives 10, 11.
        /// </summary>
        public static List<int> ExtractSignature(byte[] aSignature)
        {
            List<int> wList = new List<int>();
            foreach (byte wByte in aSignature)
            {
                var wLeftOver = wByte % 16;
                var wQuotient = wByte / 16;
                wList.Add(wQuotient);
                wList.Add(wLeftOver);
            }
            return wList;
        }
    }

    /// <summary>
    /// Wrapper around the in-memory and disk caches
    /// </summary>
    public class CacheWrapper
    {

        /// <summary>
        /// A process-wide MemoryCache. Only the three-argument Add writes to it, always with an
        /// absolute expiry.
        /// </summary>
        private static MemoryCache mMemoryCache = new MemoryCache("rRIS");
        private static ICacheManager mmCacheMgrDisk = null;
        /// <summary>
        /// Creates the disk cache manager on first access. If activation fails, it deletes the
        /// isolated storage root on a background task, waits up to 30 seconds, then retries once; a
        /// second failure is rethrown as IOException.
        /// </summary>
        private static ICacheManager mCacheMgrDisk
        { 
            get {
                if (mmCacheMgrDisk == null)
                    try
                    {
                        mmCacheMgrDisk = CacheFactory.GetCacheManager("Cache Manager");
                    }
                    catch (Microsoft.Practices.ServiceLocation.ActivationException)
                    {                   // Cache is corrupt, clean it up manually and try again
                        string wIsolatedStorageDir = GetStorageDir();
                        try
                        {
                            // A Wait that times out does not cancel the delete. The task keeps
                            // running while the retry below goes ahead.
                            var wTask = Task.Run(() => { Directory.Delete(wIsolatedStorageDir, true); });
                            if (!wTask.Wait(TimeSpan.FromSeconds(30)))                                          // If we don't finish in 30 seconds assume it is corrupt and move on
                                Logger.WriteError("Unable to clean isolated storage in 30 seconds or less");
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteError("The following error was encountered attempting to clean the isolated cache manually:");
                            Logger.WriteError(ex.ToString());
                        }
                        try { mmCacheMgrDisk = CacheFactory.GetCacheManager("Cache Manager"); }
                        catch (Exception ex) { throw new IOException("Cache Is Corrupt", ex); }
                    }
                return mmCacheMgrDisk;
                }
        } 
        
        


        /// <summary>
        /// Holds small values that are read often: DateTimeOffset values and certain named keys.
        /// GetData checks it first. Hashtable.Synchronized wraps it for concurrent use.
        /// </summary>
        private static Hashtable mDateTimeHash = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Appended to every key after "~", so entries for different system names do not collide.
        /// Changing it makes earlier entries unreachable under the new name.
        /// </summary>
        public static string mSystemName = "";

        private static DateTime mLastCheck = DateTime.MinValue;
        /// <summary>
        /// Makes only the first GetData call measure how much memory cache access added.
        /// </summary>
        private static bool blnFirstLoad = true;

        public static int mFirstTimeCacheMemoryIncrease = 0;

        /// <summary>
        /// Skips cleanup when another process with the same name is running, because user-scoped
        /// isolated storage is shared between them. Otherwise it removes all user-scope isolated
        /// storage on a background task, bounded by a 30-second wait.
        /// </summary>
        public static void CleanupCache()
        {
                if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
                {
                    Logger.WriteInformation("Unable to clean isolated storage due to more than one instance of ris.exe running on this workstation");
                    return;
                }

            try
                {
                    var wTask = Task.Run(() =>
                        {
                            IsolatedStorageFile wIState = IsolatedStorageFile.GetUserStoreForAssembly();
                            wIState.Close();
                            IsolatedStorageFile.Remove(IsolatedStorageScope.User);
                        }
                    );
                    if (!wTask.Wait(TimeSpan.FromSeconds(30)))
                        Logger.WriteError("Unable to clean isolated storage in 30 seconds or less");
            }
                catch (Exception ex)
                {
                    Logger.WriteError("The following error was encountered attempting to clean the isolated cache:");
                    Logger.WriteError(ex.ToString());
                }
        }

        /// <summary>
        /// Writes a small file to get a stream, reads that stream's private _fullPath field through
        /// reflection, and cuts the path just after "IsolatedStorage" plus one separator. For
        /// example, "...\IsolatedStorage\a\b\test.txt" becomes "...\IsolatedStorage\". This depends
        /// on that private field name.
        /// </summary>
        private static string GetStorageDir()
        {
            IsolatedStorageFile wIState = IsolatedStorageFile.GetUserStoreForAssembly();

            IsolatedStorageFileStream wStream = new IsolatedStorageFileStream("test.txt", FileMode.Create, wIState);
            StreamWriter wWriter = new StreamWriter(wStream);
            wWriter.WriteLine("Hello");
            wWriter.Close();
            wStream.Close();

            string wIsolatedStorageDir = wStream.GetType().GetField("_fullPath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wStream).ToString();
            wIsolatedStorageDir = wIsolatedStorageDir.Substring(0, (wIsolatedStorageDir.IndexOf("IsolatedStorage") + ("IsolatedStorage".Length + 1)));
            return wIsolatedStorageDir;
        }


        /// <summary>
        /// Follows private fields realCache, backingStore, store and m_RootDir on the default cache
        /// manager (no name passed) to show its storage folder as HTML with the system key. Any
        /// failure along the way returns "-".
        /// </summary>
        public static string GetCacheDetails()
        {
            try
            {
                Object wCacheManager = CacheFactory.GetCacheManager();
                wCacheManager = wCacheManager.GetType().GetField("realCache", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy).GetValue(wCacheManager);
                wCacheManager = wCacheManager.GetType().GetField("backingStore", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy).GetValue(wCacheManager);
                wCacheManager = wCacheManager.GetType().GetField("store", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy).GetValue(wCacheManager);
                wCacheManager = wCacheManager.GetType().GetField("m_RootDir", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy).GetValue(wCacheManager);
                return wCacheManager.ToString() + "  <br>(Note: With system key '" + mSystemName + "')";
            }
            catch(Exception ex)
            {
                return "-";
            }
        }

        /// <summary>
        /// Add an object to the cache
        /// </summary>
        /// <param name="aKey">Key of the object</param>
        /// <param name="aValue">Value of the object</param>
        /// <param name="aTimeToLive">How long the object should live in the cache</param>
        public static void Add(string aKey, object aValue, TimeSpan aTimeToLive)
        {
            // A "SystemConfig" value goes only to the hash. A DateTimeOffset value goes to the
            // hash and also continues into the memory cache with its expiry.
            if ((aValue is DateTimeOffset) || (aKey == "SystemConfig")) //Need to save these very recent, they just contain a date. no need to save it to disk and be able to track it down that way
            {
                mDateTimeHash[aKey + "~" + mSystemName] = aValue;
                if (aKey == "SystemConfig")
                    return;
            }

            var wCacheItem = new CacheItem(aKey + "~" + mSystemName);
            wCacheItem.Value = aValue;

            var wPolicy = new CacheItemPolicy();
            // The expiry is the current local time plus aTimeToLive.
            wPolicy.AbsoluteExpiration = new DateTimeOffset(DateTimeOffset.Now.DateTime + aTimeToLive);
            // Expired or memory-evicted IDisposable values are disposed here. Explicit removal and
            // cache-specific eviction skip disposal, so whoever calls Remove keeps ownership of
            // the value.
            wPolicy.RemovedCallback = (args) =>
            {
                if (args.RemovedReason != CacheEntryRemovedReason.Removed && args.RemovedReason != CacheEntryRemovedReason.CacheSpecificEviction && args.CacheItem.Value is IDisposable)
                    CacheWrapper.DisposeItem((IDisposable)args.CacheItem.Value);
            };
            // MemoryCache.Add does not replace an existing entry, so a second Add with the same
            // key leaves the first value in place.
            mMemoryCache.Add(wCacheItem, wPolicy);
        }

        /// <summary>
        /// Removal callbacks may run off the UI thread, so a control that needs it is disposed
        /// through a synchronous Invoke on its own thread.
        /// </summary>
        private static void DisposeItem(IDisposable aItem)
        {
            if (aItem is Control && ((Control)aItem).InvokeRequired)
                ((Control)aItem).Invoke(new Action<IDisposable>(CacheWrapper.DisposeItem), aItem);
            else
                aItem.Dispose();
        }

        /// <summary>
        /// Add an object to the cache
        /// </summary>
        /// <param name="aKey">Key of the object</param>
        /// <param name="aValue">Value of the object</param>
        public static void Add(string aKey, object aValue)
        {
            // "NewAccountReferringSelection" is never stored. "LookupList" is stored only in the
            // hash. "SystemConfig" goes into the hash and any disk copy is deleted. DateTimeOffset
            // values go into the hash and also on to disk. Everything else goes only to disk.
            string wKey = aKey + "~" + mSystemName;
            if (aValue is DateTimeOffset || aKey == "LookupList" || aKey == "SystemConfig" || aKey == "NewAccountReferringSelection") //Need to save these very recent, they just contain a date. no need to save it to disk and be able to track it down that way
            {
                if(aKey == "NewAccountReferringSelection")
                {
                    return;
                }
                mDateTimeHash[wKey] = aValue;
                if (aKey == "LookupList")
                    return;
                if (aKey == "SystemConfig")
                {
                    mCacheMgrDisk.Remove(wKey);
                    return;
                }
            }

            mCacheMgrDisk.Add(wKey, aValue);
        }

        /// <summary>
        /// Retreieve data from the cache
        /// </summary>
        /// <param name="aKey">Key to the data</param>
        /// <returns>The data or null if not found</returns>
        public static object GetData(string aKey)
        {
            // Lookup order is hash, then memory cache, then disk. Returns null when none of them
            // has the key.
            string wKey = aKey + "~" + mSystemName;

            int wPreviousWorkingSet = 0;
            if (blnFirstLoad)
            {
                blnFirstLoad = false;
                // Records the larger of the working set and the paged memory size, in MB (divided
                // by 10^6), before the first lookup.
                wPreviousWorkingSet = Math.Max((int)(Environment.WorkingSet / 1000000), (int)(Process.GetCurrentProcess().PagedMemorySize64 / 1000000));
            }

            try
            {
                Object wRetval = mDateTimeHash[wKey];

                if (wRetval != null)
                    return wRetval;

                wRetval = mMemoryCache.Get(wKey);

                if (wRetval != null)
                    return wRetval;

                wRetval = mCacheMgrDisk.GetData(wKey);
                int wCount = mCacheMgrDisk.Count;
                // A DateTimeOffset found on disk is copied into the hash, so later lookups stop at
                // the first tier.
                if (wRetval is DateTimeOffset)  //Theory is there will be space in memory for the cache now, after this many accesses to it. Make it faster in the future
                    mDateTimeHash[wKey] = wRetval;
                return wRetval;
            }
            finally
            {
                // After the first lookup, stores the memory growth and logs it when it is over 150
                // MB.
                if (wPreviousWorkingSet > 0)
                {
                    mFirstTimeCacheMemoryIncrease = (Math.Max((int)(Environment.WorkingSet / 1000000), (int)(Process.GetCurrentProcess().PagedMemorySize64 / 1000000)) - wPreviousWorkingSet);
                    if (mFirstTimeCacheMemoryIncrease > 150)
                        Logger.WriteVerbose(String.Format("First time cache access increased memory by {0}MB", mFirstTimeCacheMemoryIncrease));
                }
            }
        }

        public static void Remove(string aKey)
        {
            string wKey = aKey + "~" + mSystemName;
            
            // When the key is in the memory cache, that store and the hash are cleared, and any
            // copy on disk stays.
            if(mMemoryCache.Get(wKey) != null)
            {
                mMemoryCache.Remove(wKey);
                mDateTimeHash.Remove(wKey);
            }
            else
            {
                // Otherwise the key is cleared from the hash and the disk cache.
                if (mDateTimeHash[wKey] != null)
                    mDateTimeHash.Remove(wKey);

                mCacheMgrDisk.Remove(wKey);
            }
        }


        /// <summary>
        /// Add a object to the cache.  If the object already exists, then
        /// replace it with the new value.
        /// </summary>
        /// <param name="aKey">Key of the object</param>
        /// <param name="aValue">Value of the object</param>
        public static void AddOrUpdate(string aKey, object aValue)
        {
            // Routes values exactly like the two-argument Add. Values bound for disk go through
            // the same mCacheMgrDisk.Add call.
            string wKey = aKey + "~" + mSystemName;
            if (aValue is DateTimeOffset || aKey == "LookupList" || aKey == "SystemConfig" || aKey == "NewAccountReferringSelection") //Need to save these very recent, they just contain a date. no need to save it to disk and be able to track it down that way
            {
                if (aKey == "NewAccountReferringSelection")
                {
                    return;
                }
                mDateTimeHash[wKey] = aValue;
                if (aKey == "LookupList")
                    return;
                if (aKey == "SystemConfig")
                {
                    mCacheMgrDisk.Remove(wKey);
                    return;
                }
            }

            mCacheMgrDisk.Add(wKey, aValue);
        }

        /// <summary>
        /// Clears the cache table retreived from the server
        /// </summary>
        public static void Flush()
        {
            // Replaces the hash with a new synchronized instance and flushes the disk cache.
            // Memory-cache entries are left as they are.
            mDateTimeHash = Hashtable.Synchronized(new Hashtable());
            mCacheMgrDisk.Flush();
        }
    }
    /// <summary>
    /// This class converts a Continuity of Care Document (CCD/CDA) to text similar to how a text report would be
    /// in RIS
    /// </summary>
    public class CDAToTextConverter
    {
        /// <summary>
        /// CharacterCount follows Text length once Text is set. A field whose Text was never set
        /// reports 1.
        /// </summary>
        public class Field
        {
            private
                int mCharacterCount = 1;
            private string mText = "";
            public
                int CharacterCount
            {
                get { return mCharacterCount; }
            }
            public string Text
            {
                get { return mText; }
                set
                {
                    mText = value;
                    mCharacterCount = mText.Length;
                }
            }
        }

        /// <summary>
        /// A row of fields plus an optional sub-row that holds the continuation lines of multi-line
        /// fields. Sub-rows can nest, so a field with n lines produces a chain of n - 1 sub-rows.
        /// </summary>
        public class Row
        {
            string mFieldDelimiter = " ";
            List<Field> mFields;
            Row mSubRow;
            public Row()
            {
                mFields = new List<Field>();
            }
            /// <summary>
            /// Pre-fills blank fields so a new sub-row lines up under the columns its parent
            /// already has.
            /// </summary>
            public Row(int aCount)
            {
                mFields = new List<Field>(aCount);
                for (int i = 0; i < aCount; i++)
                {
                    mFields.Add(new Field());
                }
            }

            public void AddField(string aText)
            {
                Field wField = new Field();
                wField.Text = aText;
                AddField(wField);
            }

            public List<Field> Fields
            {
                get { return mFields; }
            }
            public void AddField(Field aField)
            {
                // Splits at the first newline: the first line stays in this row and the rest goes
                // to the sub-row. A field without a newline adds a blank to any existing sub-row
                // so the columns stay aligned. Example: row ["A"], then adding "B\r\nC" gives row
                // ["A","B"] and sub-row ["","C"].
                if (aField.Text.Contains(Environment.NewLine))
                {
                    if (mSubRow == null)
                    {
                        mSubRow = new Row(Fields.Count());
                    }
                    var wStrs = aField.Text.Split(new string[] { Environment.NewLine }, 2, StringSplitOptions.None);
                    aField.Text = wStrs[0];
                    var wSubField = new Field();
                    wSubField.Text = wStrs[1];
                    mSubRow.AddField(wSubField);
                }
                else
                {
                    if (mSubRow != null)
                        mSubRow.AddField(new Field());
                }
                mFields.Add(aField);
            }

            /// <summary>
            /// Returns the widest text in column j across this row and all of its sub-rows.
            /// </summary>
            public int getCharacterCountAt(int j)
            {
                int wCount = Fields[j].CharacterCount;
                if (mSubRow != null)
                {
                    return Math.Max(wCount, mSubRow.getCharacterCountAt(j));
                }
                else
                    return wCount;
            }

            /// <summary>
            /// Each field is prefixed with the delimiter and padded to its column width, then one
            /// delimiter closes the row, and sub-rows follow on new lines. Widths [3,5] with
            /// "A","BB" give " A   BB    ".
            /// </summary>
            public string ToString(List<int> aColumnWidths)
            {
                StringBuilder wSB = new StringBuilder();
                for (int i = 0; i < Fields.Count(); i++)
                {
                    wSB.Append(mFieldDelimiter + Fields[i].Text.PadRight(aColumnWidths[i]));
                }
                wSB.Append(mFieldDelimiter);
                if (mSubRow != null)
                {
                    wSB.Append(Environment.NewLine + mSubRow.ToString(aColumnWidths));
                }
                return wSB.ToString();
            }
        }

        public class Table
        {
            private List<Row> mRows = new List<Row>();
            private int mAllowableLength = 80;
            private List<int> mColumnWidths = new List<int>();
            private bool mIncludeRowDelimiters;
            public Table(int aAllowableLength)
            {
                mAllowableLength = aAllowableLength;
            }
            public void Add(Row aRow)
            {
                mRows.Add(aRow);
                RecalculateColumnWidths(aRow);
            }

            /// <summary>
            /// Widths only grow, and a row with more fields than seen before adds columns.
            /// </summary>
            private void RecalculateColumnWidths(Row aRow)
            {
                for (int i = 0; i < aRow.Fields.Count(); i++)
                {
                    var wCount = aRow.getCharacterCountAt(i);
                    if (i < mColumnWidths.Count())
                        mColumnWidths[i] = Math.Max(mColumnWidths[i], wCount);
                    else
                        mColumnWidths.Add(wCount);
                }
            }

            public override string ToString()
            {
                StringBuilder wSB = new StringBuilder();
                StringBuilder wRowDelimiters = new StringBuilder();
                // When mIncludeRowDelimiters is false, its default, wLineDelimiter is just a
                // newline. The output then begins with a blank line and each row is followed by
                // one. When it is true, each delimiter line looks like "+---+-----+".
                if (mIncludeRowDelimiters)
                {
                    foreach (var wWidth in mColumnWidths)
                    {
                        wRowDelimiters.Append("+" + new String('-', wWidth));
                    }
                    wRowDelimiters.Append("+");
                }

                var wLineDelimiter = wRowDelimiters.ToString() + Environment.NewLine;
                wSB.Append(wLineDelimiter);
                foreach (Row wRow in mRows)
                {
                    wSB.Append(wRow.ToString(mColumnWidths));
                    wSB.Append(Environment.NewLine);
                    wSB.Append(wLineDelimiter);
                }
                return wSB.ToString();
            }
        }

        private int mMaxLineSize = 80;
        public CDAToTextConverter(int aMaxLineSize)
        {
            mMaxLineSize = aMaxLineSize;
        }

        public string Convert(string aCDA)
        {
            string aRetval = "";
            try
            {
                // Whitespace is preserved so line breaks in the text survive. With a null
                // XmlResolver, external resources referenced by the document are not fetched.
                XmlDocument wCDADoc = new XmlDocument() { PreserveWhitespace = true, XmlResolver = null };
                wCDADoc.LoadXml(aCDA);

                XmlNamespaceManager wManager = new XmlNamespaceManager(wCDADoc.NameTable);
                // The prefix is needed because XPath matches namespaced elements only through a
                // bound prefix.
                wManager.AddNamespace("hl7", "urn:hl7-org:v3");

                var wSections = wCDADoc.SelectNodes("/hl7:ClinicalDocument/hl7:component/hl7:bodyChoice/hl7:StructuredBody/hl7:component/hl7:section", wManager);
                foreach (XmlNode wSection in wSections)
                {
                    var wTitleNode = wSection.SelectSingleNode("hl7:title", wManager);
                    if (wTitleNode != null)
                    {
                        if (wTitleNode.InnerXml.Length > 0)
                        {
                            // Each non-empty title is followed by a blank line.
                            aRetval += SanitizeXML(wTitleNode.InnerXml) + Environment.NewLine + Environment.NewLine;
                        }
                    }

                    XmlNode wTextNode = wSection.SelectSingleNode("hl7:text", wManager);
                    // Only paragraph and table children of the text element are rendered; other
                    // elements are skipped.
                    foreach (XmlNode wChildNode in wTextNode.ChildNodes)
                    {
                        String wTagName = wChildNode.LocalName;
                        if (wTagName.Equals("paragraph"))
                        {
                            aRetval += ProcessParagraph(wChildNode);
                        }
                        else if (wTagName.Equals("table"))
                        {
                            aRetval += ProcessTable(wChildNode);
                        }
                    }

                }

            }
            catch
            {
                // On any exception the raw input, trimmed, is returned in place of partial output.
                aRetval = aCDA;
            }
            return aRetval.Trim();
        }

        private string SanitizeXML(string aXMLText)
        {
            // Removes only '[' and ']'. Any other markup or entity escapes in InnerXml pass
            // through unchanged.
            return aXMLText.Replace("[", "").Replace("]", "");
        }

        /// <summary>
        /// Convert a CDA Table into a string
        /// </summary>
        /// <param name="aTableNode">The xmlnode to process and convert</param>
        /// <returns>The converted table XmlNode as a string</returns>
        protected virtual string ProcessTable(XmlNode aTableNode)
        {
            // Reads rows from the head, body and foot sections of the table, and each cell through
            // ProcessParagraph.
            Table wTable = new Table(mMaxLineSize);
            
            foreach(XmlNode wContent in aTableNode.ChildNodes)
            {
                // Children other than thead, tbody and tfoot, such as a caption, are ignored.
                if (wContent.LocalName != "thead" && wContent.LocalName != "tbody" && wContent.LocalName != "tfoot")
                    continue;
                foreach(XmlNode wNode in wContent.ChildNodes)
                {
                    // Whitespace text nodes kept by PreserveWhitespace are skipped here.
                    if (wNode.NodeType != XmlNodeType.Element)
                        continue;
                    Row wRow = new Row();
                    foreach(XmlNode wChild in wNode.ChildNodes)
                    {
                        if (wChild.NodeType != XmlNodeType.Element)
                            continue;
                        // Trimming removes the newline ProcessParagraph appends. Inner newlines
                        // remain and become sub-rows.
                        wRow.AddField(ProcessParagraph(wChild).Trim());
                    }
                    wTable.Add(wRow);
                }
            }

            return wTable.ToString()+Environment.NewLine;
        }

        protected virtual string ProcessParagraph(XmlNode aParagraphNode)
        {
            string wContent = "";
            foreach(XmlNode wChild in aParagraphNode.ChildNodes)
            {
                // Takes the InnerXml of content elements and the value of direct text nodes. Other
                // child elements are ignored.
                if (wChild.LocalName.Equals("content"))
                {
                    wContent += SanitizeXML(wChild.InnerXml);
                }
                else if (wChild.NodeType == XmlNodeType.Text)
                {
                    wContent += SanitizeXML(wChild.Value);
                }
            }

            // Rebuilds the text line by line. A line longer than mMaxLineSize is left out unless
            // mMaxLineSize is 0 or less. An empty last line is dropped, so every kept line ends
            // with a newline. Example: "abc\r\n" becomes "abc\r\n".
            var wLines = wContent.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            wContent = "";
            for (int i = 0;i<wLines.Length;i++)
            {
                var wLine = wLines[i];
                if (wLine.Length <= mMaxLineSize || mMaxLineSize <= 0)
                {
                    if ((i < wLines.Length - 1) || (wLine.Length > 0))
                    {
                        wContent += wLine + Environment.NewLine;
                    }
                }
            }
            return wContent;
        }
    }

    public class CDSMEnums
    {
        /// <summary>
        /// Values are explicit, so the enum's default value is the 0 member, not None.
        /// </summary>
        public enum CDSMManagerType
        {
            iGuide = 0,
            Infinx = 1,
            None = 2
        }
    }

    public class ClientLookupCacheSettings
    {
        /// <summary>
        /// TTL of old lookup table when new lookup table TTL maintained daily job executes
        /// </summary>
        public int LookupTableTTLMinutes { get; set; } = 60;

        /// <summary>
        /// Remains unchanged from LookupTableTTLMinutes in release 4.x.
        /// In release 5.0 it determines if the lookup strategy implemented with the High Priority Lookup stored proc calls is enabled.
        /// </summary>
        public bool EnableHighPriorityLookupStrategy { get; set; }
        public bool EnableHighPriorityLookupStrategySpecified { get; set; }

        /// <summary>
        /// Determines what the minimum age is of a lookup table index for it to be chosen by the high priority lookup strategy.
        /// It is ignored without the client knowing, by the fallback strategy.
        /// </summary>
        public int MinAgeInMinutesOfLookupTableIndexForHighPriorityLookupStrategy { get; set; } = 10;

        /// <summary>
        /// Creates Json to send to Client for processing
        /// </summary>
        public string JsonSerializeSettings()
        {
            // Serializes the public properties of this instance with Newtonsoft.Json.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Creates a ClientLookupCacheSettings from Json
        /// </summary>
        /// <param name="aSettings">Json holding the settings</param>
        public void JsonDeserializeSettings(string aSettings)
        {
            // Deserializes into a temporary object and copies three values onto this instance. A
            // property missing from the JSON takes the temporary's default (60, false, 10) and
            // overwrites the current value.
            ClientLookupCacheSettings wSettings = Newtonsoft.Json.JsonConvert.DeserializeObject<ClientLookupCacheSettings>(aSettings);
            LookupTableTTLMinutes = wSettings.LookupTableTTLMinutes;
            EnableHighPriorityLookupStrategy = wSettings.EnableHighPriorityLookupStrategy;
            MinAgeInMinutesOfLookupTableIndexForHighPriorityLookupStrategy = wSettings.MinAgeInMinutesOfLookupTableIndexForHighPriorityLookupStrategy;

            // By setting this it will serialise the property.  The default bool value is false, so it would not be serialised each time for this.
            // Whereas we want to maintain backwards compatibility for this.
            // Use this MS documented pattern for expanding a json format with an additional property (if required, most props are optional for backwards compatibility)
            EnableHighPriorityLookupStrategySpecified = true;
        }

        public override string ToString()
        {
            return string.Format("LookupTableTTLMinutes: {0}. EnableHighPriorityLookupStrategy: {1}.  MinAgeInMinutesOfLookupTableIndexForHighPriorityLookupStrategy: {2}", LookupTableTTLMinutes, EnableHighPriorityLookupStrategy, MinAgeInMinutesOfLookupTableIndexForHighPriorityLookupStrategy);
        }
    }
}
