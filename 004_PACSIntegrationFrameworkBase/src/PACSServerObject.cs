/*
 * Describes one configured PACS server: its code, type, protocol, URL and port, plus cache and
 * option settings. The attributes map each property to an XML element of the same name under a
 * PACSServerObject root, so instances can be read from and written to XML with XmlSerializer. A
 * server can also be built in code with the full constructor. IntegrationManager keeps these
 * objects keyed by server code.
 */
using System.Xml;
using System.Xml.Serialization;
using PACSIntegrationFramework;

namespace PACSIntegrationFramework.Base
{
    [XmlRoot("PACSServerObject")]
    public class PACSServerObject
    {
        private string mPACSServerCode;
        private string mPACSServerType;
        private string mProtocol;
        private string mURL;
        /// <summary>
        /// Nullable, so a missing Port element leaves the port unset instead of forcing a number.
        /// </summary>
        private int? mPort;
        private string mCacheField;
        private string mCacheDelimiter;
        private bool mCacheEnabled;
        private string mConfigOptions;

        [XmlElement("PACSServerCode")]
        public string PACSServerCode
        {
            get { return mPACSServerCode; }
            set { mPACSServerCode = value; }
        }

        [XmlElement("PACSServerType")]
        public string PACSServerType
        {
            get { return mPACSServerType; }
            set { mPACSServerType = value; }
        }

        [XmlElement("Protocol")]
        public string Protocol
        {
            get { return mProtocol; }
            set { mProtocol = value; }
        }

        [XmlElement("URL")]
        public string URL
        {
            get { return mURL; }
            set { mURL = value; }
        }

        [XmlElement("Port")]
        public int? Port
        {
            get { return mPort; }
            set { mPort = value; }
        }

        [XmlElement("CacheField")]
        public string CacheField
        {
            get { return mCacheField; }
            set { mCacheField = value; }
        }

        [XmlElement("CacheDelimiter")]
        public string CacheDelimiter
        {
            get { return mCacheDelimiter; }
            set { mCacheDelimiter = value; }
        }

        [XmlElement("CacheEnabled")]
        public bool CacheEnabled
        {
            get { return mCacheEnabled; }
            set { mCacheEnabled = value; }
        }

        [XmlElement("ConfigOptions")]
        public string ConfigOptions
        {
            get { return mConfigOptions; }
            set { mConfigOptions = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; the settings are then filled in
        /// through the property setters.
        /// </summary>
        public PACSServerObject()
        {
        }

        /// <summary>
        /// Copies every argument into its field as given, without any checks or defaults.
        /// </summary>
        public PACSServerObject(string aPACSServerCode, string aPACSServerType, string aProtocol, string aURL, int? aPort, string aCacheField, string aCacheDelimiter, bool aCacheEnabled, string aConfigOptions)
        {
            this.mPACSServerCode = aPACSServerCode;
            this.mPACSServerType = aPACSServerType;
            this.mProtocol = aProtocol;
            this.mURL = aURL;
            this.mPort = aPort;
            this.mCacheField = aCacheField;
            this.mCacheDelimiter = aCacheDelimiter;
            this.mCacheEnabled = aCacheEnabled;
            this.mConfigOptions = aConfigOptions;
        }
    }
}
