/*
 * Alert rule that fires when any insurance attached to the current visit points to a carrier
 * marked inactive. Execute collects the patient_insurance_key values linked to the visit, ignoring
 * deleted links. It then keeps the patient insurance rows that are not deleted, are active, have a
 * carrier code and use one of those keys. Those carriers are loaded into the Carrier lookup set,
 * and each one's active_flag is checked.
 */
namespace UILib.Components.AlertFramework
{
    using System.Collections.Generic;
    using System.Linq;
    using WCFClient;
    using WCFClient.ServiceReference;
    using AlertConfiguration = WCFClient.ServiceReference.AlertConfiguration;

    using System.Windows.Forms;

    internal class InactiveCarrierAppliedToVisit : AlertBase
    {
        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, AlertConfiguration.l_alert_configurationRow aAlertRow)
        {
            bool wFired = false;

            // The alert needs at least one patient row, one patient insurance row and one
            // visit-insurance link; otherwise it returns false.
            if (aStudyContainer != null && aStudyContainer.patient != null 
                && aStudyContainer.patient.c_patient.Count > 0 && aStudyContainer.patient.c_patient_insurance.Count > 0
                && aStudyContainer.visit != null && aStudyContainer.visit.c_visit_x_patient_insurance.Count > 0)
            {
                // Determine which patient insurance x visit we need to inspect
                List<int> wPatInsKeysForThisVisit = aStudyContainer.visit.c_visit_x_patient_insurance.Where(x => x.RowState != System.Data.DataRowState.Deleted).Select(x => x.patient_insurance_key).ToList<int>();

                // Get a list of all carrier codes for the patient insurance rows that apply to this visit
                List<string> wCarrierCodes = (from x_pi in aStudyContainer.patient.c_patient_insurance where x_pi.RowState != System.Data.DataRowState.Deleted && x_pi.active_flag == "Y" && !x_pi.IsNull("carrier_code") && wPatInsKeysForThisVisit.Contains(x_pi.patient_insurance_key) 
                                              select x_pi.carrier_code).ToList<string>();
                Carrier wCarrier = DataStoreBase.GetLookupDataSet<Carrier>();
                // The collected codes are initialised into the same wCarrier set that the loop
                // below searches by carrier code.
                WCFClient.ServiceReference.Carrier.InitCarriersByCarrierCode(wCarrier, wCarrierCodes.ToArray<string>());
                foreach (string wCarrCode in wCarrierCodes)
                {
                    Carrier.l_carrierRow wCarr = wCarrier.l_carrier.FindBycarrier_code_WithCheck(wCarrCode);
                    // Only an explicit "N" fires, and the first such carrier ends the loop. An
                    // empty code list leaves the result false.
                    if(wCarr.active_flag == "N")
                    {
                        wFired = true;
                        break;
                    }
                }
            }

            return wFired;
        }

        /// <summary>
        /// Performs the same carrier load by code as the call inside Execute.
        /// </summary>
        void LoadCarriersIntoCache(Carrier aCarrier, List<string> wCarrierCodes)
        {
            WCFClient.ServiceReference.Carrier.InitCarriersByCarrierCode(aCarrier, wCarrierCodes.ToArray<string>());
        }
    }
}
