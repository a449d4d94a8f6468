using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace MainApp.WLFlags.FlageValues
{
    /// <summary>
    /// Answers whether the current user holds the given right (e.g. "Flag.STATExam").
    /// </summary>
    public delegate bool AuthRequestHandler(string authString);

    /// <summary>
    /// Base of the worklist flag lists. The static table maps flag name, letter and index to each
    /// other, with "key-", "img-" and "shortcut-" entries; an instance holds the flags that are set.
    /// </summary>
    public class FlagValuesBase
    {
        protected static Hashtable mIndexByFlagName = new Hashtable();

        /// <summary>
        /// The table this instance reads; derived lists point it at their own table.
        /// </summary>
        public Hashtable mIndexByName = new Hashtable();

        /// <summary>
        /// Asked once per flag while the table is built. Without a subscriber no right is granted.
        /// </summary>
        public static event AuthRequestHandler AuthRequest;

        private readonly SortedSet<int> mSetIndexes = new SortedSet<int>();

        public static void InitFlags()
        {
        }

        protected static bool GetAuth(string aAuthString)
        {
            AuthRequestHandler handler = AuthRequest;
            return handler != null && handler(aAuthString);
        }

        /// <summary>
        /// Sets or clears the flag stored under the letter; letters not in the table are ignored.
        /// </summary>
        public void SetValue(char aLetter, bool aValue)
        {
            object index = mIndexByName[aLetter];
            if (!(index is int))
            {
                return;
            }
            if (aValue)
            {
                mSetIndexes.Add((int)index);
            }
            else
            {
                mSetIndexes.Remove((int)index);
            }
        }

        public static FlagValuesBase FromString(string p)
        {
            var val = new FlagValuesBase();
            foreach (char ch in p.Trim())
            {
                val.SetValue(ch, true);
            }
            return val;
        }

        /// <summary>
        /// The flag name stored under the letter, or an empty string.
        /// </summary>
        public string GetDisplayName(char aLetter)
        {
            object index = mIndexByName[aLetter];
            return index is int ? (string)mIndexByName[index] : "";
        }

        /// <summary>
        /// The letter the flag is stored under.
        /// </summary>
        public char GetStorageKey(string aFlagName)
        {
            return (char)mIndexByName["key-" + aFlagName];
        }

        public char GetQuickKey(string aFlagName)
        {
            return (char)mIndexByName["shortcut-" + aFlagName];
        }

        /// <summary>
        /// The image resource of the flag under the letter: its alternate name, else "flag_" and the
        /// name with spaces and dashes as underscores.
        /// </summary>
        public string GetImageName(char aLetter)
        {
            string flagName = GetDisplayName(aLetter);
            string alternate = mIndexByName["img-" + flagName] as string;
            return alternate ?? "flag_" + flagName.Replace(' ', '_').Replace('-', '_');
        }

        /// <summary>
        /// The letters of the set flags in index order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (int index in mSetIndexes)
            {
                sb.Append((char)mIndexByName["key-" + (string)mIndexByName[index]]);
            }
            return sb.ToString();
        }
    }
}
