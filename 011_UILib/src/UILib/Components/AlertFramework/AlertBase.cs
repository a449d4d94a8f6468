/*
 * Shared base for alert rules. Every IAlert member has a neutral default: it never fires, is
 * configurable, allows a custom description, gives no parameter info and returns an empty
 * validation message. Derived rules override only what they need. The remaining helpers answer
 * yes/no questions about a StudyContainer's patient, visit and study tables: age range, contrast
 * procedures, active problems, vaccines, allergies, medications, lab values and smoking status.
 * Each helper returns false when a container part it needs is null or empty. Several resolve codes
 * through lookup data sets and then match text without regard to case.
 */
namespace UILib.Components.AlertFramework
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using WCFClient.ServiceReference;
    using System.Data;
    using CommonLib;
    using WCFClient;
    using CommonLib.Configuration;
    using AlertConfiguration = WCFClient.ServiceReference.AlertConfiguration;
    using UILib.Helpers;

    /// <summary>
    /// you may override only the methods needed by the derived class.
    /// </summary>
    public class AlertBase : IAlert
    {
        #region IAlert Members

        public virtual bool Execute(StudyContainer aStudyContainer, Control aContentBase, AlertConfiguration.l_alert_configurationRow aAlertRow)
        {
            return false;
        }

        public virtual bool IsConfigurable() { return true; }

        public virtual bool IsACustomDescriptionAllowed() { return true; }

        public virtual string GetDefaultDescription() { return ""; }

        public virtual string GetParameterInfo() { return null; }

        /// <summary>
        /// An empty string means the parameters are valid. AgeGreaterThan treats any non-empty
        /// result as a configuration error and skips firing.
        /// </summary>
        public virtual string ParameterValidation(AlertConfiguration.l_alert_configurationRow aAlertRow) { return ""; }

        #endregion

        /// <summary>
        /// Returns true when at least one active study item has a procedure code whose lookup row
        /// has requires_contrast_flag "Y". Items with a null procedure_code are skipped. The loop
        /// keeps scanning after a match, which gives the same result as stopping at the first hit.
        /// </summary>
        internal bool HasStudyRequiringContrast(StudyContainer aStudyContainer)
        {
            if (aStudyContainer == null || aStudyContainer.study == null || aStudyContainer.study.c_study_item == null)
            {
                return false;
            }

            bool wRequiresContrast = false;
            ProcedureCode wProcedureCodes = DataStoreBase.GetLookupDataSet<ProcedureCode>();
            // DataTable.Select with only a filter works on current rows, so deleted study items
            // are not considered.
            DataRow[] wRows = aStudyContainer.study.c_study_item.Select("active_flag = 'Y'");
            foreach (Study.c_study_itemRow wRow in wRows)
            {
                if (!wRow.IsNull(aStudyContainer.study.c_study_item.procedure_codeColumn.ColumnName)
                    && wProcedureCodes.l_procedure_code.FindByprocedure_code(wRow.procedure_code).requires_contrast_flag == "Y")
                {
                    wRequiresContrast = true;
                }
            }
            if (!wRequiresContrast)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both bounds are inclusive. With aAgeLower 18 and aAgeHigher 65, ages 18 and 65 return
        /// true while 17 and 66 return false. A missing patient row or a null birth_date gives
        /// false.
        /// </summary>
        internal bool IsAgeBetween(StudyContainer aStudyContainer, int aAgeLower, int aAgeHigher)
        {
            if (aStudyContainer != null && aStudyContainer.patient != null && aStudyContainer.patient.c_patient != null && aStudyContainer.patient.c_patient.Count > 0 && !aStudyContainer.patient.c_patient[0].IsNull("birth_date"))
            {
                int wAge = DTHelper.GetAgeInYears(aStudyContainer.patient.c_patient[0].birth_date);
                if (wAge >= aAgeLower && wAge <= aAgeHigher)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks whether aProblemText appears, ignoring case, inside the description of any
        /// indication on the patient's problem list. Only problem rows whose status is null or
        /// exactly "Active" are counted.
        /// </summary>
        internal static bool HasProblem(StudyContainer aStudyContainer, string aProblemText)
        {
            if (aStudyContainer != null && aStudyContainer.patient != null
                && aStudyContainer.patient.c_patient_problem_list != null && aStudyContainer.patient.c_patient_problem_list.Select().Count() > 0)
            {
                int[] wArr = aStudyContainer.patient.c_patient_problem_list.Select()
                                .Cast<Patient.c_patient_problem_listRow>()
                                .Select(row => row.indication_key)
                                .ToArray();

                // Indication data may already be stored on the study's ExtendedProperties under
                // "foundProblemIndications". Only when that entry is absent is it built, with the
                // result passed through PopulateIndicationData once per c_study row.
                DataContainer wIndications = (DataContainer)aStudyContainer.study.ExtendedProperties["foundProblemIndications"];
                if (wIndications == null)
                {
                    foreach (Study.c_studyRow wRow in aStudyContainer.study.c_study.Select())
                    {
                        wIndications = UILib.Helpers.DataHelper.PopulateIndicationData(aStudyContainer, wIndications, wRow);
                    }
                }

                if (wIndications != null)
                {
                    foreach (Patient.c_patient_problem_listRow wRow in aStudyContainer.patient.c_patient_problem_list.Select())
                    {
                        if (wRow.IsstatusNull() || wRow.status == "Active")
                        {
                            // Indications are found by indication_key in the first table of the
                            // container, and a key with no row is passed over. For example, the
                            // text "diab" matches a description "Type 2 Diabetes".
                            DataRow[] wFunc = wIndications.Data.Tables[0].Select("indication_key=" + wRow.indication_key.ToString());
                            if (wFunc.Length > 0 && ((Indication.l_indicationRow)wFunc[0]).description.ToUpper().Contains(aProblemText.ToUpper()))
                                return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Like HasProblem, but compares the indication code for equality after trimming and
        /// upper-casing both sides, so " ab1 " equals "AB1". It fetches indications for every
        /// problem-list key from the data store instead of using the study's cached container.
        /// </summary>
        internal static bool HasProblemCode(StudyContainer aStudyContainer, string aProblemCode)
        {
            if (aStudyContainer != null && aStudyContainer.patient != null
                && aStudyContainer.patient.c_patient_problem_list != null && aStudyContainer.patient.c_patient_problem_list.Select().Count() > 0)
            {
                int[] wArr = aStudyContainer.patient.c_patient_problem_list.Select()
                                .Cast<Patient.c_patient_problem_listRow>()
                                .Select(row => row.indication_key)
                                .ToArray();

                DataContainer wIndications = WCFClient.DataStore.FindIcdByIds(wArr);

                foreach (Patient.c_patient_problem_listRow wRow in aStudyContainer.patient.c_patient_problem_list.Select())
                {
                    if (wRow.IsstatusNull() || wRow.status == "Active")
                    {
                        DataRow[] resultRow = wIndications.Data.Tables[0].Select("indication_key=" + wRow.indication_key.ToString());
                        if (resultRow.Length > 0 && ((Indication.l_indicationRow)resultRow[0]).indication_code.ToUpper().Trim().Equals(aProblemCode.ToUpper().Trim()))
                        {
                            return true;
                        }

                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Checks each immunization whose vaccine description or short description contains
        /// aVaccineText, ignoring case. The value DTHelper.GetAgeInYears returns for
        /// immunization_date must be at least years. For example, with years 10, a result of 12
        /// fires and a result of 9 does not.
        /// </summary>
        public bool HasVaccine(StudyContainer aStudyContainer, string aVaccineText, int years)
        {
            if (aStudyContainer != null && aStudyContainer.patient != null
                && aStudyContainer.patient.c_patient_immunization != null && aStudyContainer.patient.c_patient_immunization.Select().Count() > 0)
            {
                Vaccine wVaccines = new Vaccine();
                // The vaccine lookup set is requested by the DataSetName of a fresh instance, and
                // that instance is then replaced by the returned data.
                var ds = DataStore.GetLookupDataSet(wVaccines.DataSetName);
                wVaccines = (Vaccine)ds.Data;

                foreach (DataRow wRow in aStudyContainer.patient.c_patient_immunization.Select())
                {
                    Patient.c_patient_immunizationRow wImmuniz = (Patient.c_patient_immunizationRow)wRow;
                    Vaccine.l_vaccineRow wVaccine = wVaccines.l_vaccine.FindByvaccine_code(wImmuniz.immunization_code);

                    if (wVaccine.description.ToUpper().Contains(aVaccineText.ToUpper()) || wVaccine.short_description.ToUpper().Contains(aVaccineText.ToUpper()))
                    {
                        int wAge = DTHelper.GetAgeInYears(wImmuniz.immunization_date);
                        if (wAge >= years)
                        {
                            return true;
                        }
                    }
                }
            }


            return false;
        }
        /// <summary>
        /// Only drug-allergy rows whose status upper-cases to "ACTIVE" are examined. Each type code
        /// is resolved through the allergy lookup, and aAllergyName must appear, ignoring case,
        /// inside that allergy's description.
        /// </summary>
        public bool HasAllergy(StudyContainer aStudyContainer, string aAllergyName)
        {
            if (aStudyContainer != null && aStudyContainer.patient != null
                && aStudyContainer.patient.c_patient_drug_allergy != null && aStudyContainer.patient.c_patient_drug_allergy.Select().Count() > 0)
            {
                Allergy wAllergies = new Allergy();
                var ds = DataStore.GetLookupDataSet(wAllergies.DataSetName);
                wAllergies = (Allergy)ds.Data;

                foreach (DataRow wRow in aStudyContainer.patient.c_patient_drug_allergy.Select())
                {
                    Patient.c_patient_drug_allergyRow wDrugAllergy = (Patient.c_patient_drug_allergyRow)wRow;
                    if (wDrugAllergy.status.ToUpper().Equals("ACTIVE"))
                    {
                        Allergy.l_allergyRow wAllergy = wAllergies.l_allergy.FindByallergy_code(wDrugAllergy.drug_allergy_type_code);

                        if (wAllergy.description.ToUpper().Contains(aAllergyName.ToUpper()))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// aMedicationText is matched, ignoring case, as a substring of each medication's
        /// drug_name. No status or date filter is applied.
        /// </summary>
        protected static bool OnMedication(StudyContainer aStudyContainer, string aMedicationText)
        {
            if (aStudyContainer != null && aStudyContainer.patient != null
                && aStudyContainer.patient.c_patient_medication != null && aStudyContainer.patient.c_patient_medication.Select().Count() > 0)
            {
                foreach (DataRow wRow in aStudyContainer.patient.c_patient_medication.Select())
                {
                    Patient.c_patient_medicationRow wMedication = (Patient.c_patient_medicationRow)wRow;
                    if (wMedication.drug_name.ToUpper().Contains(aMedicationText.ToUpper()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Rows are walked newest observation_date first, but any matching row counts. An older
        /// high value therefore fires even when newer values are lower. Values such as "7.5" fail
        /// int.TryParse and are skipped. Only the row's code is trimmed, and the code comparison is
        /// case-sensitive.
        /// </summary>
        internal static bool IsLabObservationValueGreaterThan(StudyContainer aStudyContainer, string aLabObservationCode, int aValueMax)
        {
            if (aStudyContainer != null && aStudyContainer.patient != null && aStudyContainer.patient.c_patient_lab_observation != null
                && aStudyContainer.patient.c_patient_lab_observation.Select().Count() > 0)
            {
                foreach (DataRow wRow in aStudyContainer.patient.c_patient_lab_observation.Select("", aStudyContainer.patient.c_patient_lab_observation.observation_dateColumn.ColumnName + " DESC"))
                {
                    Patient.c_patient_lab_observationRow wLabRow = (Patient.c_patient_lab_observationRow)wRow;
                    int wRet = 0;
                    if (int.TryParse(wLabRow.observation_value, out wRet)
                        && wLabRow.lab_observation_code.Trim() == aLabObservationCode
                        && wRet > aValueMax)
                    {
                        return true;
                    }
                }

            }

            return false;
        }

        /// <summary>
        /// Only the first visit row's smoking_status_code is read. It counts as smoking when its
        /// lookup row exists, is active and has tobacco_user_flag "Y". An unknown code gives false.
        /// </summary>
        public static bool IsSmoker(StudyContainer aStudyContainer)
        {
            if (aStudyContainer != null && aStudyContainer.visit != null && aStudyContainer.visit.c_visit != null
                && aStudyContainer.visit.c_visit.Rows.Count > 0 && !aStudyContainer.visit.c_visit[0].Issmoking_status_codeNull())
            {
                SmokingStatus wSmokingStatus = DataStoreBase.GetLookupDataSet<SmokingStatus>();
                SmokingStatus.l_smoking_statusRow wSmokingStatusRow = wSmokingStatus.l_smoking_status.FindBysmoking_status_code(aStudyContainer.visit.c_visit[0].smoking_status_code);
                if (wSmokingStatusRow != null && wSmokingStatusRow.active_flag == "Y" && wSmokingStatusRow.tobacco_user_flag == "Y")
                {
                    return true;
                }
            }

            return false;
        }
    }
}
