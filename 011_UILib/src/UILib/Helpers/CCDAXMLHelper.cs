/*
 * Imports a patient's summary from a CDA XML document into the Patient DataSet. Demographics go
 * into the patient row, and the allergy, medication, problem-list and discharge-instructions
 * sections become new child rows or discharge notes. LoadPatientSummaryRecordFile finds each
 * section by its code and passes its entry or text nodes through GetSectionContainerData to a
 * reader for that section. Each reader matches codes against lookup DataSets from DataStore,
 * adding a row on a match and otherwise recording the entry in a problem dictionary keyed
 * "Type~code~codeSystem". GenerateProblemDescritpion turns those dictionaries into text, which
 * ProblemListMessageBox shows in a non-modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Text;

using CommonLib;
using Localization;

using RadControlsWinFormsApp1.Managers;
using Telerik.WinControls.UI;
using UILib.Forms;
using WCFClient;
using WCFClient.ServiceReference;

namespace UILib.Helpers
{
    /// <summary>
    /// All members are static except GetStructureData, so an instance is needed only to call that
    /// method.
    /// </summary>
    public class CCDAXMLHelper
    {
        /// <summary>
        /// Copies the first given name, family name, gender code and birth date from the document's
        /// patientRole into aPatientRow. The patientRole, given and family nodes must exist,
        /// because their members are read without null checks.
        /// </summary>
        public static Patient.c_patientRow LoadPatientInfomration(XmlDocument wCCDADocument, ref Patient.c_patientRow aPatientRow)
        {
            var x = new Dictionary<string, object>();
            XmlElement root = wCCDADocument.DocumentElement;
            XmlNamespaceManager NSMGR = new XmlNamespaceManager(wCCDADocument.NameTable);
            // Every XPath below uses the cda prefix; without binding it to urn:hl7-org:v3, queries
            // would not match the default-namespaced CDA elements.
            NSMGR.AddNamespace("cda", "urn:hl7-org:v3");

            XmlNode aPatientRole;
            aPatientRole = root.SelectSingleNode("//cda:patientRole", NSMGR);
            // SelectSingleNode takes only the first given element, so a second given name is not
            // copied.
            aPatientRow.first_name = aPatientRole.SelectSingleNode("cda:patient/cda:name/cda:given", NSMGR).InnerText;
            aPatientRow.last_name = aPatientRole.SelectSingleNode("cda:patient/cda:name/cda:family", NSMGR).InnerText;
            // An absent administrativeGenderCode or code attribute is handled by the helper; the
            // birth date below is treated as missing when the helper returns an empty string.
            aPatientRow.gender_code = CommonLib.XmlHelper.GetAttributeValueOrEmpty(aPatientRole.SelectSingleNode("cda:patient/cda:administrativeGenderCode", NSMGR), "code");
            string wBirthDate = CommonLib.XmlHelper.GetAttributeValueOrEmpty(aPatientRole.SelectSingleNode("cda:patient/cda:birthTime", NSMGR), "value");
            if (wBirthDate != "")
            {
                DateTime tempBirthDate;
                tempBirthDate = new DateTime();
                // The birth time is parsed as yyyyMMdd, so a value of 19800215 gives 15 February
                // 1980.
                CommonLib.DTHelper.SpecificTryParseCustomFormat(wBirthDate, "yyyyMMdd", out tempBirthDate);
                // A result still equal to DateTime.MinValue (what new DateTime() gives) counts as
                // unparsed, and the row keeps its existing birth_date.
                if (tempBirthDate.CompareTo(DateTime.MinValue) != 0)
                {
                    aPatientRow.birth_date = tempBirthDate;
                }
            }
            // The same row that came in by ref is updated in place and also returned.
            return aPatientRow;
        }

        /// <summary>
        /// Reads the four supported sections and returns them keyed by section code. A section that
        /// is not found is simply absent, so a document with none of them gives an empty
        /// dictionary. Rows are added to aStudyContainer.patient as a side effect.
        /// </summary>
        public static Dictionary<string, CCDASection> LoadPatientSummaryRecordFile(XmlDocument wCCDADocument, ref StudyContainer aStudyContainer)
        {
            // The wait cursor stays up while the lookups run, and the finally block restores it
            // even when a reader throws.
            Cursor.Current = Cursors.WaitCursor;

            var x = new Dictionary<string, CCDASection>();
            Dictionary<string, Dictionary<string, string>> wProblemsToImport = new Dictionary<string, Dictionary<string, string>>();
            try
            {
                /*
                    Section 48765 - 2 = Allergies, Adverse Reactions Section
                   10160 - 0 = Medications, History of Medication Use Section
                   11450 - 4 = Problem List, Problems Section
                    8653 - 8 = Hospital Discharge Instructions, Hospital Discharge Instructions Section

                */

                XmlElement root = wCCDADocument.DocumentElement;
                XmlNamespaceManager NSMGR = new XmlNamespaceManager(wCCDADocument.NameTable);
                NSMGR.AddNamespace("cda", "urn:hl7-org:v3");

                XmlNode aPatientRole;
                aPatientRole = root.SelectSingleNode("//cda:patientRole", NSMGR);
                XmlNode aSection;
                // Allergies, Adverse Reactions Section 
                aSection = root.SelectSingleNode("//cda:code[@code='48765-2']/..", NSMGR);
                if (aSection != null)
                {
                    // The allergy, medication and problem sections are read from their structured
                    // cda:entry children.
                    CCDASection wCCDASectionData = GetSectionEntryData(aSection, NSMGR, "48765-2", aStudyContainer.patient);
                    if (wCCDASectionData != null)
                    {
                        x.Add("48765-2", wCCDASectionData);
                    }
                }
                //Medications, History of Medication Use Section
                aSection = root.SelectSingleNode("//cda:code[@code='10160-0']/..", NSMGR);
                if (aSection != null)
                {
                    CCDASection wCCDASectionData = GetSectionEntryData(aSection, NSMGR, "10160-0", aStudyContainer.patient);
                    if (wCCDASectionData != null)
                    {
                        x.Add("10160-0", wCCDASectionData);
                    }
                }
                //Problem List, Problems Section
                aSection = root.SelectSingleNode("//cda:code[@code='11450-4']/..", NSMGR);
                if (aSection != null)
                {
                    CCDASection wCCDASectionData = GetSectionEntryData(aSection, NSMGR, "11450-4", aStudyContainer.patient);
                    if (wCCDASectionData != null)
                    {
                        x.Add("11450-4", wCCDASectionData);
                    }
                }
                //Hospital Discharge Instructions, Hospital Discharge Instructions Section
                aSection = root.SelectSingleNode("//cda:code[@code='8653-8']/..", NSMGR);
                if (aSection != null)
                {
                    // Discharge instructions are free text, so this reads the section's cda:text
                    // nodes instead of entries.
                    CCDASection wCCDASectionData = GetSectionTextData(aSection, NSMGR, "8653-8", aStudyContainer.patient);

                    if (wCCDASectionData != null)
                    {
                        x.Add("8653-8", wCCDASectionData);
                    }

                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return x;
        }

        /// <summary>
        /// Fills the section's title and display name and runs the reader for its cda:entry nodes.
        /// The problem dictionary the reader produces becomes wProblem. The section must have a
        /// cda:title child. Carriage returns are stripped from the title and it is trimmed.
        /// </summary>
        private static CCDASection GetSectionEntryData(XmlNode aSection, XmlNamespaceManager aNSMGR, string aSectionCode, DataSet aContainer)
        {
            CCDASection wCCDASection = new CCDASection();
            wCCDASection.Title = aSection.SelectSingleNode("cda:title", aNSMGR).InnerText.Replace("\r", "").Replace("\r", "").Trim();
            wCCDASection.DisplayName = CommonLib.XmlHelper.GetAttributeValueOrEmpty(aSection.SelectSingleNode("cda:code", aNSMGR), "displayName");
            Dictionary<string, string> aProblemImporting = null;
            wCCDASection.SectionData = GetSectionContainerData(aSection.SelectNodes("cda:entry", aNSMGR), aNSMGR, aSectionCode, aContainer, out aProblemImporting);
            wCCDASection.wProblem = aProblemImporting;
            return wCCDASection;
        }
        /// <summary>
        /// Same as GetSectionEntryData, except that it hands the reader the section's cda:text
        /// nodes instead of its entries.
        /// </summary>
        private static CCDASection GetSectionTextData(XmlNode aSection, XmlNamespaceManager aNSMGR, string aSectionCode, DataSet aContainer)
        {
            CCDASection wCCDASection = new CCDASection();
            wCCDASection.Title = aSection.SelectSingleNode("cda:title", aNSMGR).InnerText.Replace("\r", "").Replace("\r", "").Trim();
            wCCDASection.DisplayName = CommonLib.XmlHelper.GetAttributeValueOrEmpty(aSection.SelectSingleNode("cda:code", aNSMGR), "displayName");
            Dictionary<string, string> aProblemImporting = null;
            wCCDASection.SectionData = GetSectionContainerData(aSection.SelectNodes("cda:text", aNSMGR), aNSMGR, aSectionCode, aContainer, out aProblemImporting);
            wCCDASection.wProblem = aProblemImporting;
            return wCCDASection;
        }

        /// <summary>
        /// Calls the reader for aSectionCode only when aContainer is a Patient. For any other
        /// DataSet or an unlisted code, no rows are added and aProblemImporting comes back null. It
        /// is also null when every entry was imported or skipped.
        /// </summary>
        private static DataContainer GetSectionContainerData(XmlNodeList xmlNodeList, XmlNamespaceManager aNSMGR, string aSectionCode, DataSet aContainer, out Dictionary<string, string> aProblemImporting)
        {
            Dictionary<string, string> wProblemImporting = null;
            // Investigation Data
            if (aContainer is Patient)
            {
                Patient wPatient = (Patient)aContainer;
                switch (aSectionCode)
                {
                    case "48765-2":  // Allergies, Adverse Reactions Section 
                        GetAllergyData(xmlNodeList, aNSMGR, wPatient, out wProblemImporting);
                        break;
                    case "10160-0":  // Medications, History of Medication Use Section
                        GetMedicationData(xmlNodeList, aNSMGR, wPatient, out wProblemImporting);
                        break;
                    case "11450-4":  // Problem List, Problems Section
                        GetProblemListData(xmlNodeList, aNSMGR, wPatient, out wProblemImporting);
                        break;
                    case "8653-8":  // Hospital Discharge Instructions, Hospital Discharge Instructions Section
                        GetHospitalDischargeData(xmlNodeList, aNSMGR, wPatient, out wProblemImporting);
                        break;
                    default:
                        break;
                }
            }
            aProblemImporting = wProblemImporting;
            return null;
        }

        /*
         <entry typeCode="DRIV">
          <act classCode="ACT" moodCode="EVN">
            <templateId root="2.16.840.1.113883.10.20.22.4.30" extension="2014-06-09"/>
            <id extension="138F3322-50B0-4F95-BCCE-D9B863683CBB" root="cf576310-56e2-11e3-b185-0002a5d5c51b"/>
            <code nullFlavor="NA"/>
            <statusCode code="active"/>
            <effectiveTime>
              <low nullFlavor="NA"/>
            </effectiveTime>
            <entryRelationship inversionInd="false" typeCode="SUBJ">
              <observation classCode="OBS" moodCode="EVN">
                <templateId root="2.16.840.1.113883.10.20.22.4.28" extension="2014-06-09"/>
                <id extension="c6f88322-5398-4e65-a590-da2ee9cb1981" root="cf576310-56e2-11e3-b185-0002a5d5c51b"/>
                <code code="ASSERTION" codeSystem="2.16.840.1.113883.5.4"/>
                <statusCode code="completed"/>
                <effectiveTime>
                  <low nullFlavor="NA"/>
                </effectiveTime>
                <value code="73425007" codeSystem="2.16.840.1.113883.6.96" codeSystemName="SNOMED-CT" displayName="Inactive" xsi:type="CD"/>
              </observation>
            </entryRelationship>
            <entryRelationship inversionInd="false" typeCode="SUBJ">
              <observation classCode="OBS" moodCode="EVN">
                <templateId root="2.16.840.1.113883.10.20.22.4.8" extension="2014-06-09"/>
                <id extension="9969D25F-660A-458A-AD9A-B5C8A5ED97F2" root="cf576310-56e2-11e3-b185-0002a5d5c51b"/>
                <code code="SEV" codeSystem="2.16.840.1.113883.5.4"/>
                <statusCode code="completed"/>
                <value code="6736007" codeSystem="2.16.840.1.113883.6.96" codeSystemName="SNOMED-CT" displayName="Moderate" xsi:type="CD"/>
              </observation>
            </entryRelationship>
            <entryRelationship inversionInd="false" typeCode="SUBJ">
              <observation classCode="OBS" moodCode="EVN">
                <templateId root="2.16.840.1.113883.10.20.22.4.22" extension="2014-06-09"/>
                <id extension="84A308E3-6D27-41C4-A2DD-3F92553D3D85" root="cf576310-56e2-11e3-b185-0002a5d5c51b"/>
                <code nullFlavor="NA"/>
                <statusCode code="completed"/>
                <effectiveTime>
                  <low value="20000716"/>
                </effectiveTime>
                <value code="Z888" codeSystem="2.16.840.1.113883.6.3" codeSystemName="ICD10" displayName="Allergy status, other drugs, medicaments, and biological substances" xsi:type="CD"/>
              </observation>
            </entryRelationship>
            <entryRelationship inversionInd="false" typeCode="SUBJ">
              <observation classCode="OBS" moodCode="EVN">
                <templateId root="2.16.840.1.113883.10.20.22.4.9" extension="2014-06-09"/>
                <id extension="84F01704-6DC5-4e99-BF88-6A596DF82F7C" root="cf576310-56e2-11e3-b185-0002a5d5c51b"/>
                <code code="DGNSTATUS" codeSystem="2.16.840.1.113883.5.4"/>
                <statusCode code="completed"/>
                <value code="416786001" codeSystem="2.16.840.1.113883.6.96" xsi:type="CD">
                  <originalText>Rule Out</originalText>
                </value>
              </observation>
            </entryRelationship>
            <participant typeCode="CSM">
              <participantRole classCode="MANU">
                <id null="1"/>
                <playingEntity classCode="MMAT">
                  <code code="396485002" codeSystem="2.16.840.1.113883.6.96" codeSystemName="SNOMED-CT" displayName="Narcotic">
                    <translation code="N0000007446" codeSystem="2.16.840.1.113883.3.026.1.1" codeSystemName="RxNorm" displayName="Hydromorphone"/>
                  </code>
                </playingEntity>
              </participantRole>
            </participant>
          </act>
        </entry>

         */
        private static void GetAllergyData(XmlNodeList xmlNodeList, XmlNamespaceManager aNSMGR, Patient c_patient, out Dictionary<string, string> aProblemImporting)
        {
            // For each entry, finds the allergen code and matches it against the Allergy lookup by
            // code system. It then gathers dates, status, reaction and severity and appends a
            // c_patient_drug_allergy row tied to c_patient.c_patient[0], so the patient row must
            // already exist at index 0. Unmatched codes are recorded through AddProblemItem and
            // logged, and that entry is skipped.
            Dictionary<string, string> wProblemImporting = null;
            AllergySeverity wAllergySeverity = null;
            Allergy wAllergy = null;
            if (wAllergySeverity == null)
            {
                // Both lookup DataSets are fetched from DataStore once per call and shared by
                // every entry in the loop.
                wAllergySeverity = (AllergySeverity)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.AllergySeverity.DataSetName).Data;
            }
            if (wAllergy == null)
            {
                wAllergy = (Allergy)WCFClient.DataStore.GetLookupDataSet(WCFClient.DSRef.Allergy.DataSetName).Data;
            }
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                // Only the first observation under the act's entryRelationship elements is used as
                // the base for the allergen code and the dates.
                XmlNode aAllergyObservation = xmlNode.SelectSingleNode("cda:act/cda:entryRelationship/cda:observation", aNSMGR);
                XmlNode wAllergyCodeNode = aAllergyObservation.SelectSingleNode("cda:participant/cda:participantRole/cda:playingEntity/cda:code", aNSMGR);
                // An allergen code carrying nullFlavor is skipped silently, with no problem entry.
                if (XmlHelper.GetAttributeValueOrEmpty(wAllergyCodeNode, "nullFlavor") != "")
                {
                    continue;
                }
                Allergy.l_allergyRow wAllergyRow = null;
                // The match depends on the code system, labelled as in SectionProblems. RxNorm
                // codes are compared with hl7v3_value_set_code and FDB codes with allergy_code.
                // SNOMED codes are compared first with medication_class and then with
                // hl7v3_value_set_code. Any other system leaves the row null.
                switch (XmlHelper.GetAttributeValueOrEmpty(wAllergyCodeNode, "codeSystem"))
                {
                    case "2.16.840.1.113883.6.88":
                        {
                            wAllergyRow = wAllergy.l_allergy.FirstOrDefault(x => (!x.Ishl7v3_value_set_codeNull() && x.hl7v3_value_set_code == XmlHelper.GetAttributeValueOrEmpty(wAllergyCodeNode, "code")));
                        }
                        break;
                    case "2.16.840.1.113883.4.65":  // FDB
                        {
                            wAllergyRow = wAllergy.l_allergy.FirstOrDefault(x => (x.allergy_code == XmlHelper.GetAttributeValueOrEmpty(wAllergyCodeNode, "code")));
                        }
                        break;
                    case "2.16.840.1.113883.6.96":
                        {
                            wAllergyRow = wAllergy.l_allergy.FirstOrDefault(x => (!x.Ismedication_classNull() && x.medication_class == XmlHelper.GetAttributeValueOrEmpty(wAllergyCodeNode, "code")));
                            if (wAllergyRow == null)
                            {
                                wAllergyRow = wAllergy.l_allergy.FirstOrDefault(x => (!x.Ishl7v3_value_set_codeNull() && x.hl7v3_value_set_code == XmlHelper.GetAttributeValueOrEmpty(wAllergyCodeNode, "code")));
                            }
                        }
                        break;
                }
                // An unmatched allergen goes into the problem dictionary under an Insert key, and
                // its raw entry XML is logged; no row is added.
                if (wAllergyRow == null)
                {
                    wProblemImporting = AddProblemItem(wAllergyCodeNode, "", wProblemImporting);
                    Logger.WriteError("CCDA Import Missing Allergy Data:" + xmlNode.InnerXml);
                    continue;
                }
                // The start date comes from the observation's effectiveTime/low and falls back to
                // the act's. For example, an observation low with only nullFlavor has no value, so
                // an act low of 20000716 gives 16 July 2000.
                DateTime allergyStartDate = new DateTime();
                string wdatetime = XmlHelper.GetAttributeValueOrEmpty(aAllergyObservation.SelectSingleNode("cda:effectiveTime/cda:low", aNSMGR), "value");
                if (wdatetime != "")
                {
                    DTHelper.SpecificTryParseCustomFormat(wdatetime, "yyyyMMdd", out allergyStartDate);
                }
                else
                {
                    wdatetime = XmlHelper.GetAttributeValueOrEmpty(xmlNode.SelectSingleNode("cda:act/cda:effectiveTime/cda:low", aNSMGR), "value");
                    if (wdatetime != "")
                    {
                        DTHelper.SpecificTryParseCustomFormat(wdatetime, "yyyyMMdd", out allergyStartDate);
                    }
                }
                // The end date uses the same fallback, from the observation's high to the act's
                // high.
                DateTime allergyEndDate = new DateTime();
                wdatetime = XmlHelper.GetAttributeValueOrEmpty(aAllergyObservation.SelectSingleNode("cda:effectiveTime/cda:high", aNSMGR), "value");
                if (wdatetime != "")
                {
                    DTHelper.SpecificTryParseCustomFormat(wdatetime, "yyyyMMdd", out allergyEndDate);
                }
                else
                {
                    wdatetime = XmlHelper.GetAttributeValueOrEmpty(xmlNode.SelectSingleNode("cda:act/cda:effectiveTime/cda:high", aNSMGR), "value");
                    if (wdatetime != "")
                    {
                        DTHelper.SpecificTryParseCustomFormat(wdatetime, "yyyyMMdd", out allergyEndDate);
                    }
                }
                string wAllergyStatusCode = "";
                // The related observation is located by its templateId root, and '/..' steps from
                // templateId back up to the observation. HL7StatusCodeValue maps its value code,
                // so an unknown code leaves the status unset.
                XmlNode aAllergyStatusNode = aAllergyObservation.SelectSingleNode("cda:entryRelationship/cda:observation/cda:templateId[@root='2.16.840.1.113883.10.20.22.4.28']/..", aNSMGR);
                if (aAllergyStatusNode != null)
                {
                    wAllergyStatusCode = HL7StatusCodeValue(XmlHelper.GetAttributeValueOrEmpty(aAllergyStatusNode.SelectSingleNode("cda:value", aNSMGR), "code"));
                }
                string wAllergyReaction = "";
                // The reaction text prefers the value's displayName and falls back to its code.
                XmlNode aAllergyReactionNode = aAllergyObservation.SelectSingleNode("cda:entryRelationship/cda:observation/cda:templateId[@root='2.16.840.1.113883.10.20.22.4.9']/..", aNSMGR);
                if (aAllergyReactionNode != null)
                {
                    wAllergyReaction = XmlHelper.GetAttributeValueOrEmpty(aAllergyReactionNode.SelectSingleNode("cda:value", aNSMGR), "displayName");
                    if (wAllergyReaction == "")
                    {
                        wAllergyReaction = XmlHelper.GetAttributeValueOrEmpty(aAllergyReactionNode.SelectSingleNode("cda:value", aNSMGR), "code");
                    }
                }
                string wSeverity = "";
                // Severity tries the fixed SNOMED name map first, then the AllergySeverity lookup,
                // and finally the value's displayName; the first non-empty result wins. For
                // example, code 6736007 gives Moderate.
                XmlNode aAllergySeverityNode = aAllergyObservation.SelectSingleNode("cda:entryRelationship/cda:observation/cda:templateId[@root='2.16.840.1.113883.10.20.22.4.8']/..", aNSMGR);
                if (aAllergySeverityNode != null)
                {
                    wSeverity = SnomedDescription(XmlHelper.GetAttributeValueOrEmpty(aAllergySeverityNode.SelectSingleNode("cda:value", aNSMGR), "code"));
                    if (wSeverity == "")
                    {
                        AllergySeverity.l_allergy_severityRow wCriticalityRow = wAllergySeverity.l_allergy_severity.FirstOrDefault(x => !x.Ishl7v3_value_set_codeNull() && x.hl7v3_value_set_code == wSeverity.Trim());
                        if (wCriticalityRow != null)
                        {
                            wSeverity = wCriticalityRow.allergy_severity_code;
                        }
                    }
                    if (wSeverity == "")
                    {
                        wSeverity = XmlHelper.GetAttributeValueOrEmpty(aAllergySeverityNode.SelectSingleNode("cda:value", aNSMGR), "displayName");
                    }
                }
                Patient.c_patient_drug_allergyRow wNewPatientAllergy;

                // The new row is linked both through the typed parent relation and by copying
                // patient_key.
                wNewPatientAllergy = c_patient.c_patient_drug_allergy.Newc_patient_drug_allergyRow();
                wNewPatientAllergy.c_patientRow = c_patient.c_patient[0];
                wNewPatientAllergy.patient_key = c_patient.c_patient[0].patient_key;
                wNewPatientAllergy.drug_allergy_type_code = wAllergyRow.allergy_code;
                // A date still at DateTime.MinValue after parsing is treated as absent and stays
                // null in the row. Empty status, reaction and severity strings are likewise not
                // written.
                if (allergyStartDate.CompareTo(DateTime.MinValue) != 0)
                {
                    wNewPatientAllergy.allergy_start_date = allergyStartDate;
                }
                if (allergyEndDate.CompareTo(DateTime.MinValue) != 0)
                {
                    wNewPatientAllergy.allergy_end_date = allergyEndDate;
                }
                if (wAllergyStatusCode != "")
                {
                    wNewPatientAllergy.status = wAllergyStatusCode;
                }
                if (wAllergyReaction != "")
                {
                    wNewPatientAllergy.allergy_reaction = wAllergyReaction;
                }
                if (wSeverity != "")
                {
                    wNewPatientAllergy.severity = wSeverity;
                }
                c_patient.c_patient_drug_allergy.Addc_patient_drug_allergyRow(wNewPatientAllergy);
            }
            // Null when every entry matched or was skipped for nullFlavor.
            aProblemImporting = wProblemImporting;
        }

        private static void GetMedicationData(XmlNodeList xmlNodeList, XmlNamespaceManager aNSMGR, Patient c_patient, out Dictionary<string, string> aProblemImporting)
        {
            // For each substanceAdministration entry, matches the manufactured material code to
            // the Medication lookup. It then copies dose, dates and route into a new
            // c_patient_medication row. Unmatched entries are reported through AddProblemItem and
            // logged.
            Dictionary<string, string> wProblemImporting = null;
            Medication wMedication = null;
            if (wMedication == null)
            {
                // The lookup is fetched once per call and reused for every entry.
                wMedication = (Medication)DataStore.GetLookupDataSet(DSRef.Medication.DataSetName).Data;
            }

            foreach (XmlNode xmlNode in xmlNodeList)
            {
                XmlNode aMedicationActivity = xmlNode.SelectSingleNode("cda:substanceAdministration", aNSMGR);
                XmlNode wSubstanceCodeNode = aMedicationActivity.SelectSingleNode("cda:consumable/cda:manufacturedProduct/cda:manufacturedMaterial/cda:code", aNSMGR);
                Medication.l_medicationRow wMedicationRow = null;
                // For RxNorm codes, hl7v3_value_set_code is tried first; the inner break leaves
                // the switch on a hit. On a miss, a translation element in the FDB system is
                // compared with medication_code. FDB codes go straight to medication_code, and any
                // other system leaves the row null.
                switch (XmlHelper.GetAttributeValueOrEmpty(wSubstanceCodeNode, "codeSystem"))
                {
                    case "2.16.840.1.113883.6.88":
                        {
                            wMedicationRow = wMedication.l_medication.FirstOrDefault(x => (!x.Ishl7v3_value_set_codeNull() && x.hl7v3_value_set_code == XmlHelper.GetAttributeValueOrEmpty(wSubstanceCodeNode, "code")));
                            if (wMedicationRow != null)
                            {
                                break;
                            }
                            XmlNode wSubstancetranslationCodeNode = wSubstanceCodeNode.SelectSingleNode("cda:translation", aNSMGR);
                            if (wSubstancetranslationCodeNode != null)
                            {
                                if (XmlHelper.GetAttributeValueOrEmpty(wSubstancetranslationCodeNode, "codeSystem") == "2.16.840.1.113883.4.65")
                                {
                                    wMedicationRow = wMedication.l_medication.FirstOrDefault(x => (x.medication_code == XmlHelper.GetAttributeValueOrEmpty(wSubstancetranslationCodeNode, "code")));
                                }
                            }
                        }
                        break;
                    case "2.16.840.1.113883.4.65":  // FDB
                        {
                            wMedicationRow = wMedication.l_medication.FirstOrDefault(x => (x.medication_code == XmlHelper.GetAttributeValueOrEmpty(wSubstanceCodeNode, "code")));
                        }
                        break;
                }
                if (wMedicationRow == null)
                {
                    wProblemImporting = AddProblemItem(wSubstanceCodeNode, "", wProblemImporting);
                    Logger.WriteError("Warning: CCDA Import Missing Medication Data:" + xmlNode.InnerXml);
                    continue;
                }
                string aStrength = "";
                string aStrengthUOM = "";
                // Strength and its unit are copied only when doseQuantity has a value, so a unit
                // without a value is dropped.
                XmlNode aDoseQuantityNode = aMedicationActivity.SelectSingleNode("cda:doseQuantity", aNSMGR);
                if (aDoseQuantityNode != null)
                {
                    aStrength = XmlHelper.GetAttributeValueOrEmpty(aDoseQuantityNode, "value");
                    aStrengthUOM = XmlHelper.GetAttributeValueOrEmpty(aDoseQuantityNode, "unit");
                }

                // effectiveTime/low becomes the prescription date and effectiveTime/high the stop
                // date, both parsed as yyyyMMdd.
                DateTime aPrescriptionDate = new DateTime();
                string aPrescriptionDateString = XmlHelper.GetAttributeValueOrEmpty(aMedicationActivity.SelectSingleNode("cda:effectiveTime/cda:low", aNSMGR), "value");
                if (aPrescriptionDateString != "")
                {
                    DTHelper.SpecificTryParseCustomFormat(aPrescriptionDateString, "yyyyMMdd", out aPrescriptionDate);
                }
                DateTime aStopDateTime = new DateTime();
                string aStopDateString = XmlHelper.GetAttributeValueOrEmpty(aMedicationActivity.SelectSingleNode("cda:effectiveTime/cda:high", aNSMGR), "value");
                if (aStopDateString != "")
                {
                    DTHelper.SpecificTryParseCustomFormat(aStopDateString, "yyyyMMdd", out aStopDateTime);
                }
                string aPeriodValue = XmlHelper.GetAttributeValueOrEmpty(aMedicationActivity.SelectSingleNode("cda:effectiveTime/cda:period", aNSMGR), "value");
                string aPeriodUnit = XmlHelper.GetAttributeValueOrEmpty(aMedicationActivity.SelectSingleNode("cda:effectiveTime/cda:period", aNSMGR), "unit");

                string wRoute = XmlHelper.GetAttributeValueOrEmpty(aMedicationActivity.SelectSingleNode("cda:routeCode", aNSMGR), "displayName");

                Patient.c_patient_medicationRow wNewPatientMedication = c_patient.c_patient_medication.Newc_patient_medicationRow();
                wNewPatientMedication.c_patientRow = c_patient.c_patient[0];
                wNewPatientMedication.patient_key = c_patient.c_patient[0].patient_key;
                // The drug name comes from the lookup row's description, not from the document's
                // text.
                wNewPatientMedication.drug_name = wMedicationRow.description;

                string wRouteCode = XmlHelper.GetAttributeValueOrEmpty(aMedicationActivity.SelectSingleNode("cda:routeCode", aNSMGR), "displayName");
                // rxcui is filled from the matched lookup row's hl7v3_value_set_code whenever that
                // column is not null.
                if (!wMedicationRow.Ishl7v3_value_set_codeNull())
                {
                    int rxcui = int.MinValue;
                    int.TryParse(wMedicationRow.hl7v3_value_set_code.ToString(), out rxcui);
                    if (rxcui != int.MinValue)
                    {
                        wNewPatientMedication.rxcui = rxcui;
                    }
                }

                if (aStrength != "")
                {
                    wNewPatientMedication.strength = aStrength;
                    wNewPatientMedication.strength_uom = aStrengthUOM;
                }
                if (aPrescriptionDate.CompareTo(DateTime.MinValue) != 0)
                {
                    wNewPatientMedication.prescription_date = aPrescriptionDate;
                }
                if (wRouteCode != "")
                {
                    wNewPatientMedication.route = wRouteCode;
                }
                // ris_entered_flag is set to "Y" on every imported row.
                wNewPatientMedication.ris_entered_flag = "Y";
                // A stop date still at DateTime.MinValue means there was no usable
                // effectiveTime/high, so the medication is active and not archived. For example, a
                // high of 20200101 instead sets archive_status to Y and leaves active_flag
                // untouched.
                if (aStopDateTime <= DateTime.MinValue)
                {
                    wNewPatientMedication.active_flag = "Y";
                    wNewPatientMedication.archive_status = "N";
                }
                else
                {
                    wNewPatientMedication.archive_status = "Y";
                }

                c_patient.c_patient_medication.Addc_patient_medicationRow(wNewPatientMedication);
            }
            aProblemImporting = wProblemImporting;
        }

        private static void GetHospitalDischargeData(XmlNodeList xmlNodeList, XmlNamespaceManager aNSMGR, Patient aPatient, out Dictionary<string, string> aProblemImporting)
        {
            // Builds one discharge note from the section's text nodes. Each node adds its
            // cda:content text, then one bulleted line per list item and a deeper-indented line
            // per nested item.
            Dictionary<string, string> wProblemImporting = null;
            StringBuilder wDischargeNote = new StringBuilder();
            if (xmlNodeList != null)
            {
                foreach (XmlNode hospitalDischargeDetails in xmlNodeList)
                {
                    XmlNode content = hospitalDischargeDetails.SelectSingleNode("cda:content", aNSMGR);
                    string wDetailsText = "";
                    if (content != null)
                    {
                        // Each run of seven consecutive tabs is removed, while shorter runs of
                        // tabs stay in the text.
                        wDetailsText = content.InnerText.Replace("\t\t\t\t\t\t\t", "");
                    }
                    StringBuilder wDetailsList = new StringBuilder();
                    XmlNodeList wHospitalDetails = hospitalDischargeDetails.SelectNodes("cda:list/cda:item", aNSMGR);

                    foreach (XmlNode oHospitalDetails in wHospitalDetails)
                    {
                        XmlNode wHospitalDetailsList = oHospitalDetails.SelectSingleNode("cda:list", aNSMGR);
                        // Only the item's first child is printed. For example,
                        // <item>Rest<list>…</list></item> gives the line "\t-Rest", followed by
                        // "\t\t-" lines for the nested items.
                        wDetailsList.AppendLine("\t-" + oHospitalDetails.FirstChild.InnerText.Replace("\t\t\t\t\t\t\t", ""));
                        if (wHospitalDetailsList != null)
                        {
                            XmlNodeList wInnerHospitalDetails = wHospitalDetailsList.SelectNodes("cda:item", aNSMGR);
                            foreach (XmlNode oInnerHospitalDetails in wInnerHospitalDetails)
                            {
                                wDetailsList.AppendLine("\t\t-" + oInnerHospitalDetails.FirstChild.InnerText.Replace("\t\t\t\t\t\t\t", ""));
                            }
                        }
                    }
                    // The content text comes before the item lines, and each node's block ends
                    // with a line break.
                    wDischargeNote.AppendLine(wDetailsText);
                    wDischargeNote.AppendLine(wDetailsList.ToString());


                }
            }

            // A whitespace-only note leaves the patient row untouched. Otherwise discharge_notes
            // becomes the new note, a newline, then the row's notes value, or an empty string when
            // notes is null.
            if (wDischargeNote.ToString().Trim() != "")
            {
                string wFirstNote = "";
                if (!aPatient.c_patient[0].IsnotesNull()) { wFirstNote = aPatient.c_patient[0].notes; }
                aPatient.c_patient[0].discharge_notes = wDischargeNote.ToString() + "\n" + wFirstNote;

            }

            aProblemImporting = wProblemImporting;
        }

        private static void GetProblemListData(XmlNodeList xmlNodeList, XmlNamespaceManager aNSMGR, Patient wPatient, out Dictionary<string, string> aProblemImporting)
        {
            // For each problem act, resolves the observation value to an indication key through
            // SNOMED or ICD lookups. It then adds a c_patient_problem_list row with a display
            // name, dates and status.
            Dictionary<string, string> wProblemImporting = null;
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                XmlNode aProblemActivity = xmlNode.SelectSingleNode("cda:act", aNSMGR);
                XmlNode aValueNode = aProblemActivity.SelectSingleNode("cda:entryRelationship/cda:observation/cda:value", aNSMGR);
                // A value carrying nullFlavor is skipped silently, without a problem entry.
                if (XmlHelper.GetAttributeValueOrEmpty(aValueNode, "nullFlavor") != "")
                {
                    continue;
                }

                string aDiagnosisCode = "";
                string aAlternateDiagnosisCode = string.Empty;
                int aIndicationKey = 0;
                Indication.l_indicationRow aIndicationRow = null;
                string wCodeSystem = XmlHelper.GetAttributeValueOrEmpty(aValueNode, "codeSystem");
                // SNOMED values go to the Indication lookup first. When that finds nothing, the
                // SNOMED-to-ICD map gives a key, and a positive key loads that indication row from
                // the first row DataStore returns.
                if (wCodeSystem == "2.16.840.1.113883.6.96")
                {
                    string aDiagnosisSnomedCode = XmlHelper.GetAttributeValueOrEmpty(aValueNode, "code");
                    if (aDiagnosisSnomedCode != "")
                    {
                        Indication aIndication = (Indication)DataStore.GetLookupDataSet(DSRef.Indication.DataSetName).Data;
                        aIndicationRow = aIndication.l_indication.FindByindication_code(aDiagnosisSnomedCode, "SNOMED", DateTime.UtcNow);
                        if (aIndicationRow != null)
                        {
                            aDiagnosisCode = aIndicationRow.indication_code;
                            aIndicationKey = aIndicationRow.indication_key;
                        }
                        else
                        {
                            aIndicationKey = DataStore.GetIcdForSnomedMapValue(aDiagnosisSnomedCode);
                            if (aIndicationKey > 0)
                            {
                                DataContainer wDataContainer = DataStore.FindIcdByIds(new int[] { aIndicationKey });
                                aIndicationRow = (Indication.l_indicationRow)wDataContainer.Data.Tables[0].Rows[0];
                                aDiagnosisCode = aIndicationRow.indication_code;
                            }
                        }
                    }
                }
                else
                {
                    // A value in any other code system is treated as an ICD code: it is looked up
                    // by name as ICD-10, then as ICD9 when that gives 0. A positive id becomes the
                    // key and selects its lookup row. The code is kept even when both lookups
                    // fail, so the row is still added.
                    aDiagnosisCode = XmlHelper.GetAttributeValueOrEmpty(aValueNode, "code");
                    int wTempId = DataStore.FindIcd10IdByName(aDiagnosisCode, DateTime.Now);
                    if (wTempId == 0)
                    {
                        wTempId = IcdCodeHelper.FindIcdCodeIdByNameAndScheme(aDiagnosisCode, "ICD9");
                    }
                    if (wTempId > 0)
                    {
                        aIndicationKey = wTempId;
                        Indication wIndication = (Indication)DataStore.GetLookupDataSet(DSRef.Indication.DataSetName).Data;
                        aIndicationRow = wIndication.l_indication.FindByindication_key(aIndicationKey);
                    }
                }
                // When no code was found, the translation element's code is tried with the same
                // ICD-10 and ICD9 lookups. aValueNode moves to the translation, so a later problem
                // report names that node.
                if (aDiagnosisCode == "")
                {
                    aDiagnosisCode = XmlHelper.GetAttributeValueOrEmpty(aValueNode.SelectSingleNode("cda:translation", aNSMGR), "code");
                    if (aDiagnosisCode != null)
                    {
                        if (aDiagnosisCode != "")
                        {
                            aValueNode = aValueNode.SelectSingleNode("cda:translation", aNSMGR);
                            int wTempId = DataStore.FindIcd10IdByName(aDiagnosisCode, DateTime.Now);
                            if (wTempId == 0)
                            {
                                wTempId = IcdCodeHelper.FindIcdCodeIdByNameAndScheme(aDiagnosisCode, "ICD9");
                            }
                            if (wTempId > 0)
                            {
                                aAlternateDiagnosisCode = aDiagnosisCode;
                                aIndicationKey = wTempId;

                            }
                            if (aAlternateDiagnosisCode == "")
                            {
                                aDiagnosisCode = aAlternateDiagnosisCode;
                            }
                        }
                    }
                }
                // An entry still without a code is reported and logged instead of added.
                if (aDiagnosisCode == "")
                {
                    wProblemImporting = AddProblemItem(aValueNode, "", wProblemImporting);
                    Logger.WriteError("Warning: CCDA Import Missing Problem List Data:" + xmlNode.InnerXml);
                    continue;
                }
                DateTime aProblemListStartDate = new DateTime();
                // A low or high that carries nullFlavor is ignored; otherwise its value is parsed
                // as yyyyMMdd.
                if (XmlHelper.GetAttributeValueOrEmpty(aProblemActivity.SelectSingleNode("cda:effectiveTime/cda:low", aNSMGR), "nullFlavor") == "")
                {
                    string wdatetime = XmlHelper.GetAttributeValueOrEmpty(aProblemActivity.SelectSingleNode("cda:effectiveTime/cda:low", aNSMGR), "value");
                    if (wdatetime != "")
                    {
                        DTHelper.SpecificTryParseCustomFormat(wdatetime, "yyyyMMdd", out aProblemListStartDate);
                    }
                }
                DateTime aProblemListEndDate = new DateTime();
                if (XmlHelper.GetAttributeValueOrEmpty(aProblemActivity.SelectSingleNode("cda:effectiveTime/cda:high", aNSMGR), "nullFlavor") == "")
                {
                    string wdatetime = XmlHelper.GetAttributeValueOrEmpty(aProblemActivity.SelectSingleNode("cda:effectiveTime/cda:high", aNSMGR), "value");
                    if (wdatetime != "")
                    {
                        DTHelper.SpecificTryParseCustomFormat(wdatetime, "yyyyMMdd", out aProblemListEndDate);
                    }
                }
                // The _problemName column is added to the table at runtime to hold display text.
                // The Contains check stops it from being added twice across entries or calls.
                if (!wPatient.c_patient_problem_list.Columns.Contains("_problemName"))
                {
                    wPatient.c_patient_problem_list.Columns.Add(new DataColumn("_problemName", typeof(string)));
                }
                Patient.c_patient_problem_listRow wNewPatientProbelm = wPatient.c_patient_problem_list.Newc_patient_problem_listRow();
                if (aDiagnosisCode != "")
                {
                    wNewPatientProbelm.indication_key = aIndicationKey;
                }
                // The display text is "(code) description". Without a lookup row the description
                // is empty, so code ABC gives "(ABC) " with a trailing space.
                if (aIndicationRow == null)
                {
                    wNewPatientProbelm["_problemName"] = string.Format("({0}) {1}", aDiagnosisCode, "");
                }
                else
                {
                    wNewPatientProbelm["_problemName"] = string.Format("({0}) {1}", aIndicationRow.indication_code, aIndicationRow.description);
                }
                wNewPatientProbelm.c_patientRow = wPatient.c_patient[0];
                wNewPatientProbelm.patient_key = wPatient.c_patient[0].patient_key;
                if (aProblemListStartDate.CompareTo(DateTime.MinValue) != 0)
                {
                    wNewPatientProbelm.problem_start_date = aProblemListStartDate;
                }
                if (aProblemListEndDate.CompareTo(DateTime.MinValue) != 0)
                {
                    wNewPatientProbelm.problem_end_date = aProblemListEndDate;
                }
                string aProblemListStatus = XmlHelper.GetAttributeValueOrEmpty(aProblemActivity.SelectSingleNode("cda:statusCode", aNSMGR), "code");
                // The act's statusCode is compared case-insensitively. active maps to Active, and
                // completed or resolved map to Resolved. Any other value leaves the status unset
                // for the fallback below.
                switch (aProblemListStatus.ToLower())
                {
                    // Map to HL7 code
                    case "active":
                        wNewPatientProbelm.status = "Active";
                        break;
                    case "completed":
                    case "resolved":
                        wNewPatientProbelm.status = "Resolved";
                        break;
                }
                // The fallback gives InActive when both start and end dates are set, and Active
                // otherwise. For example, statusCode suspended with low 20190101 and high 20200101
                // gives InActive. Any exception from the null checks is swallowed, leaving the
                // status as it was.
                if (wNewPatientProbelm.IsstatusNull() || wNewPatientProbelm.status == "")
                {
                    try
                    {
                        if (!wNewPatientProbelm.Isproblem_start_dateNull() && !wNewPatientProbelm.Isproblem_end_dateNull())
                        {
                            wNewPatientProbelm.status = "InActive";
                        }
                        else
                        {
                            wNewPatientProbelm.status = "Active";
                        }
                    }
                    catch { }
                }
                wPatient.c_patient_problem_list.Addc_patient_problem_listRow(wNewPatientProbelm);
            }
            aProblemImporting = wProblemImporting;
        }

        /// <summary>
        /// Records a node with no issue text, which always produces an Insert key.
        /// </summary>
        private static Dictionary<string, string>  AddProblemItem(XmlNode aXMLNode, string aImportIssue, Dictionary<string, string> aProblemImporting)
        {
            return AddProblemItem(aXMLNode, null, null, aImportIssue, aProblemImporting);
        }
        /// <summary>
        /// Adds one entry keyed Type~code~codeSystem, with displayName as the value, and creates
        /// the dictionary on first use. Type is Update when aImportIssue is non-empty, and then the
        /// issue is appended to the description after a newline. A repeated key keeps its first
        /// description. For example, code 123 in codeSystem 2.16.840.1.113883.6.96 with no issue
        /// gives the key Insert~123~2.16.840.1.113883.6.96.
        /// </summary>
        private static Dictionary<string, string> AddProblemItem(XmlNode aXMLNode, XmlNode aParentXMLNode, XmlNamespaceManager aNsMg, string aImportIssue, Dictionary<string, string> aProblemImporting)
        {
            if (aProblemImporting == null) { aProblemImporting = new Dictionary<string, string>(); }
            string wType = "Insert";
                string wCode = XmlHelper.GetAttributeValueOrEmpty(aXMLNode, "code");
                string wCodeSystem = XmlHelper.GetAttributeValueOrEmpty(aXMLNode, "codeSystem");
                string wDisplayName = XmlHelper.GetAttributeValueOrEmpty(aXMLNode, "displayName");
                if (aImportIssue != "")
                {
                    wType = "Update";
                    wDisplayName = wDisplayName + Environment.NewLine + aImportIssue;
                }
                Dictionary<string, string> aTemp = new Dictionary<string, string>();
                aTemp.Add("Description", wDisplayName);

                string aKey = wType + "~" + wCode + "~" + wCodeSystem;
                if (!aProblemImporting.ContainsKey(aKey))
                {
                    aProblemImporting.Add(aKey, wDisplayName);
                }
            return aProblemImporting;
        }

        /// <summary>
        /// Maps the six SNOMED severity codes listed in the sample above to their display names.
        /// Any other code, including an empty one, returns an empty string so the caller falls back
        /// to the lookup or the displayName.
        /// </summary>
        private static string SnomedDescription(string aCode)
        {
            string rvalue = "";
            /*
             <templateId root="2.16.840.1.113883.10.20.22.4.8" extension="2014-06-09"/>
              <code code="SEV" codeSystem="2.16.840.1.113883.5.4"/>
              <statusCode code="completed"/>
              <value code="6736007" codeSystem="2.16.840.1.113883.6.96" codeSystemName="SNOMED-CT" displayName="Moderate" xsi:type="CD"/>

            <value code="255604002" codeSystem="2.16.840.1.113883.6.96" codeSystemName="SNOMED-CT" displayName="Mild">
            </value>
            <value code="6736007" codeSystem="2.16.840.1.113883.6.96" codeSystemName="SNOMED-CT" displayName="Moderate">
            </value>
            <value code="24484000" codeSystem="2.16.840.1.113883.6.96" codeSystemName="SNOMED-CT" displayName="Severe">
            </value>
            <value code="371923003" codeSystem="2.16.840.1.113883.6.96" codeSystemName="SNOMED-CT" displayName="Mild to moderate">
            </value>
            <value code="371924009" codeSystem="2.16.840.1.113883.6.96" codeSystemName="SNOMED-CT" displayName="Moderate to severe">
            </value>
            <value code="399166001" codeSystem="2.16.840.1.113883.6.96" codeSystemName="SNOMED-CT" displayName="Fatal">
            </value>            
             */
            switch (aCode)
            {
                case "255604002":
                    rvalue = "Mild";
                    break;
                case "6736007":
                    rvalue = "Moderate";
                    break;
                case "24484000":
                    rvalue = "Severe";
                    break;
                case "371923003":
                    rvalue = "Mild to moderate";
                    break;
                case "371924009":
                    rvalue = "Moderate to severe";
                    break;
                case "399166001":
                    rvalue = "Fatal";
                    break;
            }
            return rvalue;
        }


        /// <summary>
        /// Maps three status value codes to the Active, InActive and Resolved strings, the same
        /// spellings the problem-list status uses. Unknown codes give an empty string, and the
        /// allergy row's status then stays unset.
        /// </summary>
        private static string HL7StatusCodeValue(string aCode)
        {
            string rvalue = "";
            switch (aCode)
            {
                case "55561003":  // active
                    rvalue = "Active";
                    break;
                case "73425007":  // inactive
                    rvalue = "InActive";
                    break;
                case "413322009":  // resolved
                    rvalue = "Resolved";
                    break;
            }
            return rvalue;
        }
        /// <summary>
        /// Turns a CDA narrative table into a DataTable: a leading bool column titled with a single
        /// space, then one string column per header th, with body rows copied cell by cell. Returns
        /// null when the node's text is blank. The node must contain table/thead/tr and
        /// table/tbody.
        /// </summary>
        private DataTable GetStructureData(XmlNode axmlNode, XmlNamespaceManager aNSMGR)
        {
            // INPUT VALIDATION 
            XmlNode xmlNode = axmlNode;
            if (xmlNode.InnerText.Replace("\r", "").Replace("\r", "").Trim() == "")
            {
                return null;
            }

            // Data Table
            XmlNode aTableHeader = xmlNode.SelectSingleNode("cda:table/cda:thead/cda:tr", aNSMGR);
            DataTable table = new DataTable();
            // Column 0 is a checkbox column set to true on every row that receives cells, so data
            // columns start at index 1.
            table.Columns.Add(" ", typeof(bool));
            foreach (XmlNode column in aTableHeader.SelectNodes("cda:th", aNSMGR))
            {
                DataColumn acolumn = new DataColumn();
                acolumn.ColumnName = column.InnerText.Replace("\r", "").Replace("\r", "").Trim();
                acolumn.DataType = typeof(string);
                table.Columns.Add(acolumn);
            }
            xmlNode = xmlNode.SelectSingleNode("cda:table/cda:tbody", aNSMGR);
            int columnID = 1;
            bool skipTemplateTitle = false;
            foreach (XmlElement row in xmlNode.SelectNodes("cda:tr", aNSMGR))
            {
                // A body row whose td holds a content element starts a new DataRow. A row without
                // content starts one only while the table is empty, and otherwise continues the
                // previous DataRow.
                if (row.SelectSingleNode("cda:td/cda:content", aNSMGR) != null && !skipTemplateTitle)
                {
                    columnID = 1;
                    table.Rows.Add(table.NewRow());
                }
                else if (table.Rows.Count <= 0)
                {
                    table.Rows.Add(table.NewRow());
                    skipTemplateTitle = true;
                }
                else if (!skipTemplateTitle)
                {
                    // A continuation steps back one column, so its first cell overwrites the last
                    // cell written. For example, after a three-cell row columnID is 4, and a
                    // one-cell continuation writes column 3 again.
                    columnID--;
                }
                DataRow tableRow = table.Rows[table.Rows.Count - 1];
                tableRow[0] = true;
                foreach (XmlElement oCell in row.SelectNodes("cda:td", aNSMGR))
                {
                    string wNodeValue = "";
                    // A cell's content text is preferred over its full InnerText.
                    if (oCell.SelectNodes("cda:content", aNSMGR).Count > 0)
                    {
                        wNodeValue = oCell.SelectSingleNode("cda:content", aNSMGR).InnerText;
                    }
                    else
                    {
                        wNodeValue = oCell.InnerText;
                    }
                    tableRow[columnID] = wNodeValue;
                    columnID++;
                }
                skipTemplateTitle = false;
            }
            return table;
        }


        /// <summary>
        /// Builds the message listing entries that could not be matched: a header line, then each
        /// allergy, medication or problem-list section that has problems, with its localized
        /// heading and its lines from SectionProblems. The discharge section and any other key are
        /// never listed. Returns an empty string when no section qualifies.
        /// </summary>
        public static string GenerateProblemDescritpion(Dictionary<string, CCDASection> aCCDASections)
        {
            StringBuilder sb = new StringBuilder();

            foreach (var itm in aCCDASections.Keys)
            {
                // A section whose problem text trims to just "Description: " is left out. That
                // text comes from a single entry with an empty code, code system and description.
                if (aCCDASections[itm].wProblem != null)
                    if (aCCDASections[itm].wProblem.Count > 0)
                        if (SectionProblems(aCCDASections[itm]).Trim() != "Description: ")
                            switch (itm)
                            {
                                case "48765-2":
                                    sb.AppendLine(Lang.Allergies);
                                    sb.AppendLine(SectionProblems(aCCDASections[itm]));
                                    break;
                                case "10160-0":
                                    sb.AppendLine(Lang.Medications);
                                    sb.AppendLine(SectionProblems(aCCDASections[itm]));
                                    break;
                                case "11450-4":
                                    sb.AppendLine(Lang.ProblemList);
                                    sb.AppendLine(SectionProblems(aCCDASections[itm]));
                                    break;
                                default:
                                    break;
                            }
            }
            string wtempProblemListData = sb.ToString();
            if (wtempProblemListData.Trim() != "")
            {
                StringBuilder wTemp = new StringBuilder();
                // The localized header line is added only when at least one section produced text.
                wTemp.AppendLine(Lang.ProblemImportingCCDAInformation);
                wTemp.Append(wtempProblemListData);
                wtempProblemListData = wTemp.ToString();
            }

            return wtempProblemListData;
        }
        /// <summary>
        /// Splits each problem key on '~' back into its parts and writes one line per entry: a
        /// label for the known code systems, the code, then " Description: " and the stored text.
        /// For example, key Insert~123~2.16.840.1.113883.6.96 with Foo gives "Snomed Code: 123
        /// Description: Foo". The Insert or Update part is not shown.
        /// </summary>
        private static string SectionProblems(CCDASection aCCDASection)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string aTitle in aCCDASection.wProblem.Keys)
            {
                string aType = "";
                string aCode = "";
                string aCodeSystem = "";
                if (aTitle.Contains("~"))
                {
                    string[] aKeys = aTitle.Split('~');
                    aType = aKeys[0];
                    aCode = aKeys[1];
                    aCodeSystem = aKeys[2];
                }
                // A code system not in the list adds no label, only the bare code.
                if (aCodeSystem != "")
                {
                    string aValue = "";
                    switch (aCodeSystem)
                    {
                        case "2.16.840.1.113883.6.88":
                            aValue = "RxNorm Code: ";
                            break;
                        case "2.16.840.1.113883.6.96":
                            aValue = "Snomed Code: ";
                            break;
                        case "2.16.840.1.113883.4.65":
                            aValue = "FDB Code: ";
                            break;
                        default:
                            break;
                    }
                    sb.Append(aValue);
                }
                sb.Append(aCode);
                sb.AppendLine(" Description: " + aCCDASection.wProblem[aTitle]);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Shows the problem text in a dialog owned by aParent, and does nothing when the text is
        /// empty or whitespace. aProblems must not be null, because Trim is called on it.
        /// </summary>
        public static void ProblemListMessageBox(IWin32Window aParent, string aProblems)
        {
            if (aProblems.Trim() != "")
            {
                PopupDialogBase frm = new PopupDialogBase();
                frm.Name = "frmProblems";
                frm.Text = Localization.Lang.ProblemsImportingPatientInformation;
                // The width is held at 500 by equal minimum and maximum widths, while the height
                // may range from 100 to 400.
                frm.Size = new Size(500, 250);
                frm.MinimumSize = new Size(500, 100);
                frm.MaximumSize = new Size(500, 400);
                RichTextBox txtProblems = new RichTextBox();
                txtProblems.Multiline = true;
                txtProblems.AutoSize = true;
                txtProblems.Text = aProblems;
                txtProblems.SelectionStart = 0;
                Panel aBottomPanel = new Panel();
                aBottomPanel.Size = new Size(50, 50);

                RadButton btnOk = new RadButton();
                btnOk.Margin = new Padding(3, 3, 0, 0);
                btnOk.Name = "btnOK";
                btnOk.Size = new System.Drawing.Size(100, 24);
                btnOk.Location = new Point(225, 13);
                btnOk.TabIndex = 0;
                btnOk.Text = "Ok";
                // Ok closes the form with DialogResult.Cancel; the anonymous handler captures frm.
                btnOk.Click += delegate (object sender, EventArgs ev)
                {
                    frm.DialogResult = DialogResult.Cancel;
                    frm.Close();
                };
                aBottomPanel.Dock = DockStyle.Bottom;
                txtProblems.Dock = DockStyle.Fill;
                // Adding the fill text box before the bottom-docked panel lets the panel claim its
                // strip first, so the text box fills only what remains.
                frm.Controls.Add(txtProblems);
                aBottomPanel.Controls.Add(btnOk);
                frm.Controls.Add(aBottomPanel);
                txtProblems.BackColor = StyleManager.GetInstance().RadTextBoxBackColor;
                txtProblems.ForeColor = StyleManager.GetInstance().RadTextBoxForeColor;
                btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                // AcceptButton makes Enter trigger the Ok handler as well.
                frm.AcceptButton = btnOk;
                frm.StartPosition = FormStartPosition.CenterScreen;
                // Show rather than ShowDialog, so the call returns at once and the caller
                // continues while the dialog is open.
                frm.Show(aParent);
                frm.BringToFront();
            }
        }
    }
}
