/*
 * Keeps a plugin's configuration in two dictionaries. One holds defaults that a subclass registers
 * with AddDefaultConfig and exposes through DefaultConfig. The other holds the active settings
 * passed to SetConfiguration and read with GetConfigValue.
 */
using System.Collections.Generic;



namespace CommonLib.PluginBases
{
    public class ConfigurablePortalPluginBase
    {
        #region Protected Variables

        protected bool mURLLevelPlugin = false;

        #endregion

        #region Properties

        /// <summary>
        /// true if the plugin key is part of the url from worklist.aspx
        /// </summary>
        public bool URLLevelPlugin
        {
            get { return mURLLevelPlugin; }
        }

        #endregion

        #region Private Variables

        private Dictionary<string, string> mDefaultConfig = new Dictionary<string, string>();
        /// <summary>
        /// Starts null, so SetConfiguration must run before any GetConfigValue call. The caller's
        /// dictionary is stored by reference.
        /// </summary>
        private Dictionary<string, string> mPluginConfig = null;
        
        #endregion
        
        public void SetConfiguration(Dictionary<string, string> aConfig)
        {
            mPluginConfig = aConfig;
        }

        protected string GetConfigValue(string aKey)
        {
            // A missing key yields an empty string; the value in mDefaultConfig is not consulted.
            if (mPluginConfig.ContainsKey(aKey))
            {
                return mPluginConfig[aKey];
            }
            return string.Empty;
        }

        public virtual string Transform(string aSourceValue)
        {
            // The base type has no transformation, so a plugin used through Transform needs its
            // own override.
            throw new System.NotImplementedException();
        }

        protected void AddDefaultConfig(string aKey, string aValue)
        {
            // The first value registered for a key is kept; later calls with the same key change
            // nothing.
            if (!mDefaultConfig.ContainsKey(aKey))
            {
                mDefaultConfig.Add(aKey, aValue);
            }
        }

        public Dictionary<string, string> DefaultConfig
        {
            get { return mDefaultConfig; }
        }

    }
}
