using System.Linq;

namespace WCFClient.ServiceReference
{
    public partial class Carrier
    {
        /// <summary>
        /// The carrier lookup holds the active carriers; this adds the rows of the given codes
        /// that it lacks (inactive ones included) from the server.
        /// </summary>
        public static void InitCarriersByCarrierCode(Carrier aCarriers, string[] aCarrierCodes)
        {
            string[] wMissing = aCarrierCodes.Where(x => !string.IsNullOrEmpty(x) && aCarriers.l_carrier.FindBycarrier_code(x) == null).Distinct().ToArray();
            if (wMissing.Length == 0)
            {
                return;
            }
            Carrier wFound = DataStore.FindCarriersByCarrierCode(wMissing);
            lock (aCarriers)
            {
                aCarriers.Merge(wFound, false, System.Data.MissingSchemaAction.Ignore);
                aCarriers.AcceptChanges();
            }
        }

        public static void InitCarriersByCarrierCode(Carrier aCarriers, string aCarrierCode)
        {
            InitCarriersByCarrierCode(aCarriers, new string[] { aCarrierCode });
        }

        public partial class l_carrierDataTable
        {
            /// <summary>
            /// Finds the carrier, fetching it from the server when the lookup lacks it.
            /// </summary>
            public l_carrierRow FindBycarrier_code_WithCheck(string aCarrierCode)
            {
                l_carrierRow wRow = FindBycarrier_code(aCarrierCode);
                if (wRow == null && aCarrierCode != null)
                {
                    InitCarriersByCarrierCode((Carrier)DataSet, new string[] { aCarrierCode });
                    wRow = FindBycarrier_code(aCarrierCode);
                }
                return wRow;
            }
        }
    }
}
