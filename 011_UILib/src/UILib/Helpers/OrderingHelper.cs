/*
 * Static helpers that answer ordering questions from cached lookup datasets and the current study:
 * whether the referring person is PECOS-registered, whether any visit insurance maps to a Medicare
 * carrier type, which sites the user's schedule groups reach, and which pre-certification details
 * and statuses to offer. Rows are found with DataTable.Select filter strings or typed FindBy
 * methods on the lookup datasets. GetScheculeGroupFilteredSites keeps one process-wide site list
 * in static fields. It rebuilds that list only when one of three lookup datasets reports a newer
 * update time, and IsPracticeInScheduleGroup reads through it.
 */
using CommonLib;
using Localization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WCFClient;
using WCFClient.ServiceReference;

namespace UILib.Helpers
{
    public static class OrderingHelper
    {
        public static bool isReferringPECOSRegistered(StudyContainer aContainer)
        {
            Personnel wPersonnelLookup = DataStoreBase.GetLookupDataSet<Personnel>();
            try
            {
                // Uses the first order row's requested_by_person_key and the first matching person
                // row. An empty order table, a missing person or any other exception falls to the
                // catch and yields false.
                Personnel.l_personRow wPerson = (Personnel.l_personRow)wPersonnelLookup.l_person.Select("person_key = " + aContainer.order.c_order[0].requested_by_person_key.ToString(), "")[0];
                return (wPerson.pecos_registered_flag == "Y");
            }
            catch
            {
                return false;
            }
        }

        public static bool isMedicare(StudyContainer aContainer)
        {
            bool wIsThereIsMedicare = false;

            // The result is true if at least one live visit insurance row resolves to a carrier
            // whose carrier type has medicare_type_flag "Y". The loop does not stop at the first
            // match.
            foreach (Visit.c_visit_x_patient_insuranceRow wVisInsuranceRow in aContainer.visit.c_visit_x_patient_insurance.Select())
            {
                // Rows marked deleted or detached are skipped, so only insurances still attached
                // to the visit are considered.
                if ((wVisInsuranceRow.RowState != DataRowState.Deleted) &&
                    (wVisInsuranceRow.RowState != DataRowState.Detached))
                {
                    string wCarrierCode = aContainer.patient.c_patient_insurance.FindBypatient_insurance_key(wVisInsuranceRow.patient_insurance_key).carrier_code;
                    if ((wCarrierCode != null) && (wCarrierCode.Length > 0))
                    {
                        Carrier wCarrierLookup = DataStoreBase.GetLookupDataSet<Carrier>();
                        CarrierType wCarrierTypeLookup = DataStoreBase.GetLookupDataSet<CarrierType>();
                        try
                        {
                            // Single quotes are doubled so the code stays a valid filter literal.
                            // A missing carrier or carrier type makes [0] throw, and the empty
                            // catch then treats that insurance as not Medicare.
                            string wCarrierTypeCode = ((Carrier.l_carrierRow)wCarrierLookup.l_carrier.Select("carrier_code = '" + wCarrierCode.Replace("'", "''") + "'")[0]).carrier_type_code;

                            CarrierType.l_carrier_typeRow wCarrierType = (CarrierType.l_carrier_typeRow)wCarrierTypeLookup.l_carrier_type.Select("carrier_type_code = '" + wCarrierTypeCode.Replace("'", "''") + "'")[0];
                            if (wCarrierType.medicare_type_flag == "Y")
                            {
                                wIsThereIsMedicare = true;
                            }
                        }
                        catch { }
                    }
                }
            }
            return wIsThereIsMedicare;
        }

        /// <summary>
        /// The cached site list, shared by every caller until the next rebuild.
        /// </summary>
        private static List<string> mFilteredSites = new List<string>();

        /// <summary>
        /// Tick stamp the cached list was built for; MinValue ensures the first call rebuilds.
        /// </summary>
        private static Int64 mLastScheduleOrModalityChange = Int64.MinValue;

        public static List<string> GetScheculeGroupFilteredSites()
        {
            // The stamp is the newest last-updated tick count among the ScheduleGroup, Modality
            // and Personnel lookups, so a refresh of any one of them invalidates the list.
            Int64 wMaxDorsetDate = Math.Max(Math.Max(DataStoreBase.GetLookupDataSetLastUpdated(DSRef.ScheduleGroup.DataSetName).Ticks, DataStoreBase.GetLookupDataSetLastUpdated(DSRef.Modality.DataSetName).Ticks), DataStoreBase.GetLookupDataSetLastUpdated(DSRef.Personnel.DataSetName).Ticks);
            if (wMaxDorsetDate == mLastScheduleOrModalityChange && mFilteredSites != null)
            {
                return mFilteredSites;
            }
            List<int> wScheduleGroupKeys = WCFClient.DataStoreBase.UserScheduleGroupKeys;

            ScheduleGroup wScheduleGroups = (ScheduleGroup)DataStore.GetLookupDataSet(DSRef.ScheduleGroup.DataSetName).Data;
            Modality wModality = (Modality)DataStore.GetLookupDataSet(DSRef.Modality.DataSetName).Data;

            mFilteredSites = new List<string>();
            // Keeps active procedure-modality rows in the user's schedule groups, maps each
            // modality to its site and keeps each site once, in first-seen order.
            foreach (ScheduleGroup.l_procedure_x_modalityRow wRow in wScheduleGroups.l_procedure_x_modality.Where(e =>
                wScheduleGroupKeys.Contains(e.schedule_group_key) &&
                e.active_flag == "Y").ToArray())
            {
                string wSite = wModality.l_modality.FindBymodality_code(wRow.modality_code).site_code;
                if (!mFilteredSites.Contains(wSite))
                {
                    mFilteredSites.Add(wSite);
                }
            }

            // The stamp is stored only after the list has been fully rebuilt.
            mLastScheduleOrModalityChange = wMaxDorsetDate;

            return mFilteredSites;
        }

        public static bool IsPracticeInScheduleGroup(string aPracticeCode)
        {
            Organization wOrg = (Organization)DataStore.GetLookupDataSet(DSRef.Organization.DataSetName).Data;
            List<string> wSchduleGroupSites = GetScheculeGroupFilteredSites();
            foreach (string wSite in wSchduleGroupSites)
            {
                // Practice codes are compared ignoring case with invariant culture; with no
                // filtered sites the method returns false.
                if (wOrg.l_site.FindBysite_code(wSite).practice_code.Equals(aPracticeCode, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        public static Dictionary<string, string> GetPrecertDetails(Order mOrderData = null)
        {
            Dictionary<string, string> wDict = new Dictionary<string, string>();
            PreCertDetails wPreCert = DataStoreBase.GetLookupDataSet<PreCertDetails>();
            if (mOrderData != null)
            {
                // When an order is given, a blank entry is offered first.
                wDict.Add("","");
            }
            // Only active details, sorted by display_order and then description.
            var preCertData = wPreCert.l_precert_detail.Select("active_flag = 'Y'", "display_order, description");
            foreach (WCFClient.ServiceReference.PreCertDetails.l_precert_detailRow wRow in preCertData)
            {
                // Details with no practice links are offered to everyone. Linked ones are offered
                // only when the first order row's filler_practice_code matches a linked practice.
                // They are offered unconditionally when there is no order or that column is null.
                DataRow[] rows = wRow.Getl_precert_detail_x_practiceRows();
                if (rows.Length == 0)
                {
                    AddEntry(wDict, wRow);
                }
                else if (mOrderData != null && (mOrderData.c_order[0])["filler_practice_code"] != DBNull.Value)
                {
                    foreach (var pcptRow in rows)
                    {
                        if (mOrderData != null && mOrderData.c_order.Count > 0 && ((WCFClient.ServiceReference.PreCertDetails.l_precert_detail_x_practiceRow)pcptRow).practice_code == mOrderData.c_order[0].filler_practice_code)
                        {
                            AddEntry(wDict, wRow);
                        }
                    }
                } else
                {
                    AddEntry(wDict, wRow);
                    
                }


            }
            return wDict;
        }
        private static void AddEntry(Dictionary<string, string> wRet, WCFClient.ServiceReference.PreCertDetails.l_precert_detailRow wRow)
        {
            // The key is always the detail code, and the shown text falls back to that code. For
            // example, code "X1" with description "  " gives X1 → X1.
            string wCode = wRow.precert_detail_code;
            if (!wRow.IsdescriptionNull() && wRow.description.Trim().Length > 0)
            {
                wCode = wRow.description;
            }

            wRet.Add(wRow.precert_detail_code, wCode);
        }

        /// <summary>
        /// Maps stored status values to localized labels; the empty pair gives a blank choice and
        /// "N" stands for not required.
        /// </summary>
        public static Dictionary<string, string> PreCertStatuses = new Dictionary<string, string>() { {"", ""}, { "Required", Lang.Required }, 
            { "Approved", Lang.Approved }, { "Pending Response", Lang.PendingResponse }, 
            { "Letter of intent", Lang.LetterOfIntent }, { "Denied", Lang.Denied }, { "Denied (Final)", Lang.DeniedFinal }, { "N", Lang.NotRequired1 }
        };
    }
}
