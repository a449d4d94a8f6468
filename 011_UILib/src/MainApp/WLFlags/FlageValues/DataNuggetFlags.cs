using System.Collections;

namespace MainApp.WLFlags.FlageValues
{
    /// <summary>
    /// The flag list of the data nuggets. It keeps its own table, apart from the worklist flags of
    /// FlagValue; no nugget flag is defined yet, so InitFlags registers none.
    /// </summary>
    public class DataNuggetFlags : FlagValuesBase
    {
        private static readonly Hashtable mIndexByNuggetFlagName = new Hashtable();

        public DataNuggetFlags()
        {
            mIndexByName = mIndexByNuggetFlagName;
        }

        public static new void InitFlags()
        {
        }
    }
}
