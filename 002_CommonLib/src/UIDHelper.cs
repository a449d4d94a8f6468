/*
 * Builds dotted UID strings in the form root.type.extension.local_sequence, where the root is a
 * fixed constant, the type is the numeric value of a UIDType and the extension counts local-clock
 * milliseconds since a fixed reference moment.
 */
using System;

namespace CommonLib
{
    public static class UIDHelper
    {
        private const string mUIDRoot = "1.2.826.0.1.3680043.2.93.9";
        private const string mUIDFormat = "{0}.{1}.{2}.{3}";

        public static string Root
        {
            get
            {
                return mUIDRoot;
            }
        }

        public static string Extension
        {
            get
            {
                DateTime wJanFirst2011 = new DateTime(2011, 1, 1);
                // Ticks are 100 ns units, so dividing by 10,000 gives milliseconds; two Generate
                // calls in the same millisecond with equal type and sequence return the same
                // string.
                long wMilliSecondsSinceJanFirst2011 = (DateTime.Now.Ticks - wJanFirst2011.Ticks) / (10000);
                return wMilliSecondsSinceJanFirst2011.ToString();
            }
        }

        public static string Format
        {
            get
            {
                return string.Format(mUIDFormat, "root", "type", "extension", "local_sequence");
            }
        }

        public static string Generate(UIDType aType, string wSequence)
        {
            return string.Format(mUIDFormat, Root, (int)aType, Extension, wSequence);
        }
    }
}
