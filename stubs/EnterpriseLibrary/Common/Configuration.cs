// Stand-in for Enterprise Library 5 Common (Microsoft.Practices.EnterpriseLibrary.Common.Configuration):
// configuration sources that read the Enterprise Library sections of a .config file, and the
// container that builds the log writer and cache managers those sections describe.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Names the configuration data class that describes a custom provider (e.g. a formatter).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; private set; }
    }

    public interface IConfigurationSource
    {
        ConfigurationSection GetSection(string sectionName);
    }

    /// <summary>
    /// Base of the Enterprise Library sections: each is read from the raw XML of its element.
    /// </summary>
    public abstract class XmlConfigurationSection : ConfigurationSection
    {
        protected override void DeserializeSection(XmlReader reader)
        {
            Load(XElement.Load(reader));
        }

        internal abstract void Load(XElement aElement);

        internal static string Attr(XElement aElement, string aName, string aDefault = null)
        {
            XAttribute wAttribute = aElement.Attribute(aName);
            return wAttribute == null ? aDefault : wAttribute.Value;
        }

        internal static IEnumerable<XElement> Adds(XElement aElement, string aCollection)
        {
            XElement wCollection = aElement.Element(aCollection);
            return wCollection == null ? Enumerable.Empty<XElement>() : wCollection.Elements("add");
        }
    }

    /// <summary>
    /// Reads sections from a .config file. Each section is read once and the same object is
    /// handed out again, so changes made to it before a container is built are seen by that
    /// container.
    /// </summary>
    public class FileConfigurationSource : IConfigurationSource
    {
        private readonly string mFileName;
        private readonly Dictionary<string, ConfigurationSection> mSections = new Dictionary<string, ConfigurationSection>();

        public FileConfigurationSource(string configurationFilepath)
        {
            if (string.IsNullOrEmpty(configurationFilepath))
            {
                throw new ArgumentException("The configuration file path must be given", "configurationFilepath");
            }
            mFileName = Path.IsPathRooted(configurationFilepath)
                ? configurationFilepath
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configurationFilepath);
        }

        /// <summary>
        /// Sections stay cached for the life of the source in this stub. Enterprise Library's file
        /// source also watches the file and reloads its sections when the file changes.
        /// </summary>
        public ConfigurationSection GetSection(string sectionName)
        {
            lock (mSections)
            {
                ConfigurationSection wSection;
                if (!mSections.TryGetValue(sectionName, out wSection))
                {
                    wSection = ReadSection(mFileName, sectionName);
                    mSections[sectionName] = wSection;
                }
                return wSection;
            }
        }

        internal static ConfigurationSection ReadSection(string aFileName, string aSectionName)
        {
            if (!File.Exists(aFileName))
            {
                throw new ConfigurationErrorsException("The configuration file " + aFileName + " could not be found.");
            }
            XDocument wDocument = XDocument.Load(aFileName);
            XElement wElement = wDocument.Root == null ? null : wDocument.Root.Element(aSectionName);
            if (wElement == null)
            {
                return null;
            }

            XmlConfigurationSection wSection;
            // Only the logging and caching sections are known here, and any other name gives null.
            // Enterprise Library instead builds whatever section type the file's configSections
            // declares.
            switch (aSectionName)
            {
                case LoggingSettings.SectionName:
                    wSection = new LoggingSettings();
                    break;
                case CacheManagerSettings.SectionName:
                    wSection = new CacheManagerSettings();
                    break;
                default:
                    return null;
            }
            wSection.Load(wElement);
            return wSection;
        }
    }

    /// <summary>
    /// Reads sections from the running program's own .config file.
    /// </summary>
    public class SystemConfigurationSource : IConfigurationSource
    {
        private readonly FileConfigurationSource mSource;

        public SystemConfigurationSource()
        {
            mSource = new FileConfigurationSource(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        }

        public ConfigurationSection GetSection(string sectionName)
        {
            try
            {
                return mSource.GetSection(sectionName);
            }
            catch (ConfigurationErrorsException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// The container that builds the configured Enterprise Library objects: the log writer and
    /// the cache managers. Until set, Current reads the program's own .config file.
    /// </summary>
    public static class EnterpriseLibraryContainer
    {
        private static IServiceLocator mCurrent;
        private static readonly object mLock = new object();

        public static IServiceLocator Current
        {
            get
            {
                lock (mLock)
                {
                    if (mCurrent == null)
                    {
                        mCurrent = CreateDefaultContainer(new SystemConfigurationSource());
                    }
                    return mCurrent;
                }
            }
            set
            {
                lock (mLock)
                {
                    mCurrent = value;
                }
            }
        }

        public static IServiceLocator CreateDefaultContainer(IConfigurationSource configSource)
        {
            return new ConfiguredContainer(configSource);
        }
    }

    /// <summary>
    /// Builds each object once, on first request, from the sections of its source.
    /// </summary>
    internal class ConfiguredContainer : IServiceLocator
    {
        private readonly IConfigurationSource mSource;
        private readonly Dictionary<string, object> mInstances = new Dictionary<string, object>();

        public ConfiguredContainer(IConfigurationSource aSource)
        {
            mSource = aSource;
        }

        public TService GetInstance<TService>()
        {
            return GetInstance<TService>(null);
        }

        public TService GetInstance<TService>(string key)
        {
            lock (mInstances)
            {
                string wId = typeof(TService).FullName + "/" + key;
                object wInstance;
                if (!mInstances.TryGetValue(wId, out wInstance))
                {
                    try
                    {
                        wInstance = Build(typeof(TService), key);
                    }
                    catch (ActivationException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        throw new ActivationException(string.Format("Activation error occured while trying to get instance of type {0}, key \"{1}\"", typeof(TService).Name, key), ex);
                    }
                    mInstances[wId] = wInstance;
                }
                return (TService)wInstance;
            }
        }

        /// <summary>
        /// Only LogWriter and ICacheManager can be built in this stub, and any other type throws
        /// ActivationException. The Enterprise Library container can also build the other
        /// configured blocks and registered types.
        /// </summary>
        private object Build(Type aType, string aKey)
        {
            if (aType == typeof(LogWriter))
            {
                LoggingSettings wSettings = mSource.GetSection(LoggingSettings.SectionName) as LoggingSettings;
                if (wSettings == null)
                {
                    throw new ActivationException("The configuration has no " + LoggingSettings.SectionName + " section");
                }
                return new LogWriter(wSettings);
            }
            if (aType == typeof(ICacheManager))
            {
                CacheManagerSettings wSettings = mSource.GetSection(CacheManagerSettings.SectionName) as CacheManagerSettings;
                if (wSettings == null)
                {
                    throw new ActivationException("The configuration has no " + CacheManagerSettings.SectionName + " section");
                }
                string wName = string.IsNullOrEmpty(aKey) ? wSettings.DefaultCacheManager : aKey;
                CacheManagerData wData = wSettings.CacheManagers.FirstOrDefault(x => x.Name == wName);
                if (wData == null)
                {
                    throw new ActivationException("No cache manager named \"" + wName + "\" is configured");
                }
                return new CacheManager(wData, wSettings.BackingStores.FirstOrDefault(x => x.Name == wData.BackingStoreName));
            }
            throw new ActivationException("The container cannot build " + aType.FullName);
        }
    }
}
