using System;
using System.Data;
using System.Linq;

namespace WCFClient.ServiceReference
{
    public partial class Indication
    {
        /// <summary>
        /// Adds the indication of the key from the server when the DataSet lacks it.
        /// </summary>
        public static void InitIndicationByKey(Indication aIndications, int aIndicationKey)
        {
            if (aIndications.l_indication.FindByindication_key(aIndicationKey) != null)
            {
                return;
            }
            DataSet wFound = DataStore.GetIndicationByKey(aIndicationKey).Data;
            lock (aIndications)
            {
                aIndications.Merge(wFound, false, MissingSchemaAction.Ignore);
                aIndications.AcceptChanges();
            }
        }

        public partial class l_indicationDataTable
        {
            /// <summary>
            /// The indication of the code in the coding scheme, or null.
            /// </summary>
            public l_indicationRow FindByindication_code(string aCode, string aCodingScheme, DateTime aDate)
            {
                return this.FirstOrDefault(x => x.RowState != DataRowState.Deleted && !x.Isindication_codeNull() && x.indication_code == aCode
                    && !x.Iscoding_schemeNull() && string.Equals(x.coding_scheme, aCodingScheme, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
