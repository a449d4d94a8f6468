/*
 * Loads assemblies by file name from the folder of the executing assembly and returns types, or
 * enum member names, from them by reflection.
 */
using System.IO;
using System.Reflection;

namespace CommonLib.Validation
{
    public class EnumTypeHelper
    {
        public static string[] GetNames(string aAssemblyName, string aTypeName)
        {
            return System.Enum.GetNames(GetType(aAssemblyName, aTypeName));
        }

        public static System.Type GetType(string aAssemblyName, string aTypeName)
        {
            Assembly wAsm = Assembly.LoadFrom(Path.Combine(AssemblyDirectory, aAssemblyName));
            // Returns null when the type is not found, in which case Enum.GetNames in GetNames
            // throws.
            return wAsm.GetType(aTypeName);
        }

        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI, so its path is unescaped, e.g. "%20" back to a space,
                // before the folder is taken.
                System.UriBuilder wUri = new System.UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(System.Uri.UnescapeDataString(wUri.Path));
            }
        }

        public static Assembly GetAssemblyByName(string aAssemblyName)
        {   
            return Assembly.LoadFrom(Path.Combine(AssemblyDirectory, aAssemblyName));
        }
    }
}
