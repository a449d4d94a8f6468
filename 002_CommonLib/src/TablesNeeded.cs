/*
 * Class attribute that holds the table names a data-consuming type needs.
 * DataConsumingUserControls reads it from a type, its fields and its bases, and unions the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CommonLib
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TablesNeeded : Attribute
    {
        private List<string> mTablesNeeded = new List<string>();

        public TablesNeeded(params string[] aTablesNeeded)
        {
            mTablesNeeded.AddRange(aTablesNeeded);
        }

        public List<string> GetTablesNeeded() { return mTablesNeeded; }

        public override string ToString()
        {
            return mTablesNeeded.ToArray().ToString();
        }
    }
}
