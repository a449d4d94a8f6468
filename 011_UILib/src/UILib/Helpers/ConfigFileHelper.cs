/*
 * Stores and loads per-user, system-level and patient-data configuration files as rows of a
 * ConfigFile data set, each holding one serialized object. Every read goes through
 * GetConfigurationFileDS, which always returns a data set with at least one row, so the getters
 * and updaters can index row 0 directly. Writes serialize the object with BinaryFormatter and gzip
 * it into the row's contents. Reads reverse this through a binder that only admits a fixed set of
 * types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.IO.Compression;
using CommonLib;
using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;

namespace UILib.Helpers
{
    public class ConfigFileHelper
    {
        public static ConfigFile GetConfigurationFileDS(string fFileName)
        {
            return GetConfigurationFileDS(fFileName, false, false);
        }
        public static ConfigFile GetSystemLevelConfigurationFileDS(string fFileName)
        {
            return GetConfigurationFileDS(fFileName, false, true);
        }
        /// <summary>
        /// Unless blnSystemLevel is set, the user name is prefixed to the file name: for user U and
        /// file "grid" the row is looked up as "U_grid". Any exception from the lookup leaves ds
        /// null, so it is treated like a missing file.
        /// </summary>
        public static ConfigFile GetConfigurationFileDS(string fFileName, bool blnPatientData, bool blnSystemLevel = false)
        {
            ConfigFile ds = null;
            string strFileName = DataStoreBase.UserName + "_" + fFileName;
            if (blnSystemLevel)
                strFileName = fFileName;
            try
            {
                if (blnPatientData)
                {
                    ds = (ConfigFile)DataStore.GetConfigFile("ns", strFileName).Data;
                }
                else
                {
                    ds = ConfigFileAccessor.GetConfigFile("ns", strFileName);
                }
            }
            catch
            {
            }
            // A missing or empty result is replaced by one active row with zero-length contents.
            // Every getter reads zero-length contents as "no data", and the update methods fill
            // this row before saving.
            if (ds == null || ds.l_config_file.Count < 1)
            {
                ds = new ConfigFile();
                ConfigFile.l_config_fileRow r = ds.l_config_file.Newl_config_fileRow();
                r.active_flag = "Y";
                r.contents = new byte[0];
                r.last_updated = DateTime.Now;
                r.name_space = "ns";
                r.file_name = strFileName;
                ds.l_config_file.Addl_config_fileRow(r);
            }
            return ds;
        }
        /// <summary>
        /// Returns null for an empty row, and also when decompression or deserialization throws.
        /// </summary>
        public static object GetConfigurationFileWithPatientData(string fFileName)
        {
            ConfigFile ds = GetConfigurationFileDS(fFileName, true, false);
            try
            {
                if (ds.l_config_file[0].contents.Length == 0)
                    return null;
                return DeCompress(ds.l_config_file[0].contents);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns MinValue when the file has no contents, even if a row with a timestamp was
        /// returned. The stored DateTime converts implicitly to DateTimeOffset.
        /// </summary>
        public static DateTimeOffset GetSystemLevelConfigurationFileLastUpdated(string fFileName)
        {
            ConfigFile ds = GetSystemLevelConfigurationFileDS(fFileName);
            try
            {
                if (ds.l_config_file[0].contents.Length == 0)
                    return DateTimeOffset.MinValue;
                return ds.l_config_file[0].last_updated;
            }
            catch
            {
                return DateTimeOffset.MinValue;
            }
        }
        public static object GetSystemLevelConfigurationFile(string fFileName)
        {
            string temp;
            long temp2;
            return GetSystemLevelConfigurationFile(fFileName, out temp, out temp2);
        }

        /// <summary>
        /// The description is read before the contents check, so it is returned even when the
        /// object is null. aCompressedSize is the gzip length of the stored bytes, and stays 0 when
        /// the contents are empty.
        /// </summary>
        public static object GetSystemLevelConfigurationFile(string fFileName, out string description, out long aCompressedSize)
        {
            ConfigFile ds = GetSystemLevelConfigurationFileDS(fFileName);
            aCompressedSize = 0;
            description = "";
            if (!ds.l_config_file[0].IsdescriptionNull())
                description = ds.l_config_file[0].description;
            try
            {
                if (ds.l_config_file[0].contents.Length == 0)
                    return null;
                aCompressedSize = ds.l_config_file[0].contents.Length;
                return DeCompress(ds.l_config_file[0].contents);
            }
            catch
            {
                return null;
            }
        }

        public static object GetConfigurationFile(string fFileName)
        {
            ConfigFile ds = GetConfigurationFileDS(fFileName);
            try
            {
                if (ds.l_config_file[0].contents.Length == 0)
                    return null;
                return DeCompress(ds.l_config_file[0].contents);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// The boolean selects the patient-data lookup, and blnSystemLevel defaults to false, so
        /// the row name carries the user prefix.
        /// </summary>
        public static void UpdateConfigurationFileWithPatientData(string fFileName, object data)
        {
            ConfigFile ds = GetConfigurationFileDS(fFileName, true);
            ds.l_config_file[0].contents = Compress(data);
            DataStoreBase.UpdateConfigFileWithPatientData(ds);
        }
        public static void UpdateConfigurationFile(string fFileName, object data)
        {
            ConfigFile ds = GetConfigurationFileDS(fFileName);
            ds.l_config_file[0].contents = Compress(data);
            DataStore.UpdateConfigFile(ds);
        }
        /// <summary>
        /// A null description keeps whatever description the row already has, while a non-null one
        /// overwrites it.
        /// </summary>
        public static void UpdateSystemLevelConfigurationFile(string fFileName, object data, string description = null)
        {
            ConfigFile ds = GetSystemLevelConfigurationFileDS(fFileName);
            ds.l_config_file[0].contents = Compress(data);
            if (description != null)
                ds.l_config_file[0].description = description;
            DataStore.UpdateConfigFile(ds);
        }
        /// <summary>
        /// Serializes the object to bytes first, then gzips those bytes in a second stream.
        /// </summary>
        private static byte[] Compress(object o)
        {
            byte[] dat = null;
            // serialize and convert to a byte array
            MemoryStream fs = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            try
            {
                bf.Serialize(fs, o);
            }
            finally
            {
                dat = fs.ToArray();
                fs.Close();
            }
            // compress
            MemoryStream ms = new MemoryStream();
            GZipStream g = new GZipStream(ms, CompressionMode.Compress);
            try
            {
                g.Write(dat, 0, dat.Length);
                // Closing the GZipStream before ms.ToArray flushes the final block and the gzip
                // trailer. Without it the returned array would be truncated.
                g.Close();
                return ms.ToArray();
            }
            finally
            {
                g.Dispose();
                ms.Close();
                ms.Dispose();
            }

        }
        /// <summary>
        /// Callers only pass non-empty arrays, and any exception thrown here is caught by them.
        /// </summary>
        private static object DeCompress(byte[] aData)
        {
            MemoryStream ms = new MemoryStream(aData, 0, aData.Length);
            // The last four bytes of a gzip stream hold the uncompressed length modulo 2^32,
            // stored little-endian.
            ms.Seek(ms.Length - 4, SeekOrigin.Begin);
            int t1 = ms.ReadByte();
            int t2 = ms.ReadByte();
            int t3 = ms.ReadByte();
            int t4 = ms.ReadByte();
            // Little-endian assembly of the trailer. For example, the bytes 0x10, 0x27, 0x00, 0x00
            // give 0x2710 = 10000.
            int size = (t4 << 24) + (t3 << 16) + (t2 << 8) + t1;
            ms.Position = 0;
            // The preallocated capacity is capped at 25 MiB, however large the trailer claims the
            // data is.
            MemoryStream msOut = new MemoryStream(Math.Min(size, 25 * 1024 * 1024));
            GZipStream g = null;
            try
            {
                g = new GZipStream(ms, CompressionMode.Decompress);
                BinaryFormatter bf = new BinaryFormatter();
                // The binder is consulted for every type named in the stream, so an unlisted type
                // aborts deserialization with a SerializationException.
                bf.Binder = new ConfigFileBinder();
                return bf.UnsafeDeserialize(g, null);
            }
            finally
            {
                if (g != null)
                {
                    g.Close();
                    g.Dispose();
                }
                ms.Close();
                ms.Dispose();
                msOut.Close();
                msOut.Dispose();
            }
        }

        /// <summary>
        /// Admits only the types config files are stored as: primitives and their arrays, strings,
        /// hashtables and data sets, with the version and enums a data set writes.
        /// </summary>
        private sealed class ConfigFileBinder : SerializationBinder
        {
            /// <summary>
            /// Data set serialization also names Version, SerializationFormat and
            /// SchemaSerializationMode, so these are listed next to DataSet.
            /// </summary>
            private static readonly HashSet<Type> sAllowedTypes = new HashSet<Type>
            {
                typeof(string), typeof(Version), typeof(Hashtable), typeof(DataSet), typeof(SerializationFormat), typeof(SchemaSerializationMode)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The second argument makes GetType return null instead of throwing. The null case
                // then gets the same exception as a disallowed type.
                Type wType = Type.GetType(typeName + ", " + assemblyName, false);
                if (wType == null || !IsAllowed(wType))
                {
                    throw new SerializationException("Unexpected type in config file: " + typeName);
                }
                return wType;
            }

            /// <summary>
            /// Checks arrays recursively by element type and accepts only rank 1 at each level.
            /// Under this rule int[] and string[][] pass, while int[,] and object[] fail.
            /// </summary>
            private static bool IsAllowed(Type aType)
            {
                if (aType.IsArray)
                {
                    return aType.GetArrayRank() == 1 && IsAllowed(aType.GetElementType());
                }
                return aType.IsPrimitive || sAllowedTypes.Contains(aType);
            }
        }
    }
}
