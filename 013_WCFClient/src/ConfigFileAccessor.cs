using WCFClient.ServiceReference;

namespace WCFClient
{
    /// <summary>
    /// Reads a server-stored configuration file (l_config_file row) by name space and file name.
    /// </summary>
    public static class ConfigFileAccessor
    {
        public static ConfigFile GetConfigFile(string aNameSpace, string aFileName)
        {
            return (ConfigFile)DataStore.GetConfigFile(aNameSpace, aFileName).Data;
        }
    }
}
