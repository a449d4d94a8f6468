/*
 * Alert rule that fires when four conditions all hold: the problem list contains a given
 * indication (coding scheme plus code), the patient has a severe allergy of a given type, a study
 * is scheduled on a modality of a given type, and the first active study item's procedure requires
 * contrast. ParameterValidation checks the four comma-separated parameters and stores their
 * descriptions in a static Hashtable shared by all instances. GetDefaultDescription reads those
 * descriptions back to build the alert text, optionally wrapping the indication in an education
 * link. GetDefaultDescription depends on mAlertRow, mVisitKey and mLangCode, which Execute sets,
 * so Execute has to run on an instance first.
 */
namespace UILib.Components.AlertFramework
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Windows.Forms;
    using CommonLib;
    using CommonLib.Configuration;
    using UILib.Helpers;
    using WCFClient;
    using WCFClient.ServiceReference;
    using static WCFClient.ServiceReference.AlertConfiguration;

    class IndicationAndSevereContrastAllergy: IAlert
    {
        /// <summary>
        /// Visit key as text, left null when the container has no visit row. It decides which
        /// anchor format GetDefaultDescription uses.
        /// </summary>
        private string mVisitKey;

        /// <summary>
        /// Row from the latest Execute call, whose alert_parameters GetDefaultDescription splits
        /// again.
        /// </summary>
        private l_alert_configurationRow mAlertRow;

        public bool IsACustomDescriptionAllowed() 
        {
            return false;
        }

        public bool Execute(StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow)
        {
            //Check parameters
            mAlertRow = aAlertRow;
            // mAlertRow is assigned before this check, so it is kept even when validation fails or
            // the container has no patient row.
            if (ParameterValidation(aAlertRow).Length > 0 || aStudyContainer == null || aStudyContainer.patient == null || aStudyContainer.patient.c_patient.Count == 0)
            {
                return false;
            }

            //Pre-validation
            Patient.c_patientRow patientRow = aStudyContainer.patient.c_patient[0];
            if (!patientRow.Isprimary_language_codeNull())
            {
                // The language code is lower-cased for the link's language parameter. Without a
                // primary language, the field keeps its current value, which is "en" unless an
                // earlier call changed it.
                mLangCode = patientRow.primary_language_code.ToLower();
            }
            if (aStudyContainer.visit != null && aStudyContainer.visit.c_visit != null && aStudyContainer.visit.c_visit.Count > 0)
            {
                mVisitKey = aStudyContainer.visit.c_visit[0].visit_key.ToString();
            }
            
            // Validation has ensured exactly four parts here. Scheme and indication code are
            // lower-cased now, while allergy and modality type codes are compared ignoring case
            // further down.
            var parameters = aAlertRow.alert_parameters.Split(',');
            string codingSchemeName = parameters[0].Trim().ToLower();

            string indicationCode = parameters[1].Trim().ToLower();
            string allergyCode = parameters[2].Trim();
            string modalityType = parameters[3].Trim();
            
            bool hasProblem = false;
            bool hasAllergy = false;
            bool hasModality = false;

            //Check Indication
            if (aStudyContainer != null && aStudyContainer.patient != null && aStudyContainer.patient.c_patient_problem_list != null)
            {
                var indicationKeys = aStudyContainer.patient.c_patient_problem_list.Rows.Cast<Patient.c_patient_problem_listRow>().Select(row => row.indication_key).ToArray();

                //get list of ICD points of current codes so user can show helpful description
                Indication indications = DataStoreBase.GetLookupDataSet<Indication>();
                // If any problem key is missing from the Indication lookup set, all problem keys
                // are fetched from the store once and merged into that set. This lets the Select
                // below find their rows.
                foreach(int key in indicationKeys) {
                    bool found = indications.l_indication.FindByindication_key(key) != null;
                    if (!found)
                    {
                        DataContainer dc = DataStore.FindIcdByIds(indicationKeys);
                        indications.Merge(dc.Data);
                        break;
                    }
                }

                //Check if any problems linked to same indication id
                foreach (Patient.c_patient_problem_listRow listRow in aStudyContainer.patient.c_patient_problem_list.Select())
                {
                    // Both the indication code and the coding scheme must equal the parameters,
                    // ignoring case. For example, parameters "ICD10, AB1, ..." match a row with
                    // scheme "icd10" and code "ab1".
                    var data = indications.Tables[0].Select("indication_key=" + listRow.indication_key.ToString());
                    if (((Indication.l_indicationRow)data[0]).indication_code.ToLower() == indicationCode
                        && ((Indication.l_indicationRow)data[0]).coding_scheme.ToLower() == codingSchemeName)
                    {
                        hasProblem = true;
                        break;
                    }
                }

                //If so, check allergy type and severity.
                if (hasProblem)
                {
                    foreach(Patient.c_patient_drug_allergyRow allergyRow in aStudyContainer.patient.c_patient_drug_allergy.Select())
                    {
                        // The allergy must match the type code ignoring case and have severity
                        // "severe" in any letter case.
                        if (allergyRow.drug_allergy_type_code.ToLower().Equals(allergyCode.ToLower()) && allergyRow.severity.ToLower().Equals("severe"))
                        {
                            hasAllergy = true;
                            break;
                        }
                    }

                    //only continue if allergy found
                    if (hasAllergy)
                    {
                        //Check if there is a study linked to the scheduled modality type
                        if (aStudyContainer.study != null && aStudyContainer.study.c_study != null && aStudyContainer.study.c_study.Count > 0)
                        {
                            foreach (Study.c_studyRow row in aStudyContainer.study.c_study.Select())
                            {
                                // Any c_study row whose scheduled modality resolves to the
                                // configured modality type sets hasModality. Modality codes
                                // missing from the lookup are skipped.
                                Modality modalities = DataStoreBase.GetLookupDataSet<Modality>();
                                Modality.l_modalityRow modality = modalities.l_modality.FindBymodality_code(row.scheduled_modality_code);
                                if(modality != null && modality.modality_type_code.ToLower().Equals(modalityType.ToLower()))
                                {
                                    hasModality = true;
                                    break;
                                }
                            }
                        }
                        
                        //Check if study needs contrast
                        if(hasModality && aStudyContainer.study.c_study_item != null)
                        {

                            // Only the first active study item's procedure is checked for
                            // contrast, whereas AlertBase.HasStudyRequiringContrast looks at every
                            // active item.
                            if (aStudyContainer.study.c_study_item.Select("active_flag = 'Y'").Length > 0)
                            {
                                var studyItems = aStudyContainer.study.c_study_item.Select("active_flag = 'Y'");
                                var singleItem = (Study.c_study_itemRow)studyItems[0];
                                ProcedureCode procedureCodes = DataStoreBase.GetLookupDataSet<ProcedureCode>();
                                ProcedureCode.l_procedure_codeRow procedure = procedureCodes.l_procedure_code.FindByprocedure_code(singleItem.procedure_code);
                                // The flag is lower-cased before comparing, so "Y" and "y" both
                                // count.
                                if (procedure != null && procedure.requires_contrast_flag.ToLower().Equals("y"))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Validates the format for indications since we use the code instead of the description
        /// </summary>
        public string ParameterValidation(l_alert_configurationRow aAlertRow)
        {
            if (aAlertRow.Isalert_parametersNull())
            {
                return string.Format("({0}) required format is ", aAlertRow.alert_configuration_code) + GetParameterInfo();
            }
            var parameters = aAlertRow.alert_parameters.Split(',');
            // Empty parts are kept, so "a,b,,d" has four parts and goes on to be checked with an
            // empty allergy code.
            if (parameters.Length != 4)
            {
                return String.Format("({0}) required format is ", aAlertRow.alert_configuration_code) + GetParameterInfo();
            }
            // Cache keys join labels and trimmed values with "~~". For example, scheme ICD10 and
            // code AB1 give "CodingScheme~~ICD10~~IndicationCode~~AB1". String keys are
            // case-sensitive, so the same code in different case is looked up again.
            if (!mPreviousValidatedCode.Contains("CodingScheme~~" + parameters[0].Trim() + "~~IndicationCode~~" + parameters[1].Trim()))
            {
                // The lookup receives the parameters as written. An id above zero counts as found,
                // and the description of the first fetched indication row is cached.
                int id = IcdCodeHelper.FindIcdCodeIdByNameAndScheme(parameters[1], parameters[0]);
                Indication wIcdSearchDataSet = (Indication)DataStore.FindIcdByIds(new int[] { id }).Data;
                if (id > 0)
                {
                    mPreviousValidatedCode.Add("CodingScheme~~" + parameters[0].Trim() + "~~IndicationCode~~" + parameters[1].Trim(), wIcdSearchDataSet.l_indication.Rows[0]["description"].ToString());
                }
                else 
                {
                    return String.Format("({0}) ", aAlertRow.alert_configuration_code) + "Indication coding scheme plus code is invalid - parameter format is " + GetParameterInfo();
                }
            }

            if (!mPreviousValidatedCode.Contains("AllergyCode~~" + parameters[2].Trim()))
            {
                Allergy wAllergies = DataStoreBase.GetLookupDataSet<Allergy>();
                if (wAllergies.l_allergy.FindByallergy_code(parameters[2].Trim()) == null)
                {
                    return String.Format("({0}) ", aAlertRow.alert_configuration_code) + "Allergy code is invalid - parameter format is " + GetParameterInfo();
                }
                mPreviousValidatedCode.Add("AllergyCode~~" + parameters[2].Trim(), wAllergies.l_allergy.FindByallergy_code(parameters[2].Trim()).description);
            }
            if (!mPreviousValidatedCode.Contains("ModalityTypeCode~~" + parameters[3].Trim()))
            {
                ModalityType wMod = DataStoreBase.GetLookupDataSet<ModalityType>();
                if (wMod.l_modality_type.FindBymodality_type_code(parameters[3].Trim()) == null)
                {
                    return String.Format("({0}) ", aAlertRow.alert_configuration_code) + "Modality type code is invalid - parameter format is " + GetParameterInfo();
                }
                mPreviousValidatedCode.Add("ModalityTypeCode~~" + parameters[3].Trim(), wMod.l_modality_type.FindBymodality_type_code(parameters[3].Trim()).description);
            }
            return "";
        }

        /// <summary>
        /// Static, so validated codes and their descriptions are shared by every instance and are
        /// never removed by this class.
        /// </summary>
        static Hashtable mPreviousValidatedCode = new Hashtable();

        public bool IsConfigurable() { return true; }

        /// <summary>
        /// returns a derived default description from the one maintained from the current alerts configuration
        /// </summary>
        public string GetDefaultDescription()
        {
            // Cache lookups use trimmed values without lower-casing, matching the keys
            // ParameterValidation writes. A code not yet validated leaves its description empty.
            var parameters = mAlertRow.alert_parameters.Split(',');
            string codingSchemeName = parameters[0].Trim();
            string indicationCode = parameters[1].Trim();
            string allergyCode = parameters[2].Trim();
            string modalityType = parameters[3].Trim();


            var wAllergyDescription = "";
            if(mPreviousValidatedCode["AllergyCode~~" + allergyCode] != null)
            {
                wAllergyDescription = mPreviousValidatedCode["AllergyCode~~" + allergyCode].ToString();
            }

            var wIndicationDescription = "";
            if (mPreviousValidatedCode["CodingScheme~~" + codingSchemeName + "~~IndicationCode~~" + indicationCode] != null)
            {
                wIndicationDescription = mPreviousValidatedCode["CodingScheme~~" + codingSchemeName + "~~IndicationCode~~" + indicationCode].ToString();
            }

            string wEndUrl = Config.MUMedlinePlusConnectBaseUrl.CurrentValue;
            
            // The indication is reloaded by id to read its coding scheme, which picks the search
            // prefix: the ICD9 setting, the ICD10 setting, or the SNOMED setting for any other
            // scheme.
            int id = IcdCodeHelper.FindIcdCodeIdByNameAndScheme(indicationCode, codingSchemeName);
            Indication wIndications = DataStoreBase.GetLookupDataSet<Indication>();
            Indication.InitIndicationByKey(wIndications, id);
            Indication.l_indicationRow wRow = wIndications.l_indication.FindByindication_key(id);
            string wMuSearchCriteriaPreText = "";

            switch (wRow.coding_scheme)
            {
                case "ICD9":
                    wMuSearchCriteriaPreText = Config.MUMedlinePlusConnectProblemSearchICD9.CurrentValue;
                    break;
                case "ICD10":
                    wMuSearchCriteriaPreText = Config.MUMedlinePlusConnectProblemSearchICD10.CurrentValue;
                    break;
                default:
                    wMuSearchCriteriaPreText = Config.MUMedlinePlusConnectProblemSearchSNOMED.CurrentValue;
                    break;
            }
            
            // Any setting other than "N" enables the link. The query string joins the
            // scheme-specific prefix, the indication code and the patient's language code.
            if (Config.MUMedlinePlusConnectEnabled.CurrentValue != "N")
            {
                string wFullWebUrl = string.Format(wEndUrl + "?{0}&{1}&{2}", wMuSearchCriteriaPreText,
                    "mainSearchCriteria.v.c=" + indicationCode,
                    "informationRecipient.languageCode.c=" + mLangCode.ToString());
                // Without a visit key, the anchor target is "#" followed by the URL. With one, it
                // starts with "#MUProvidedEducation", the key and another "#"; for example, visit
                // 42 gives "#MUProvidedEducation42#" followed by the URL.
                if(mVisitKey == null){
                    wIndicationDescription = string.Format("<a href='#{0}'>{1}</a>", wFullWebUrl, wIndicationDescription);
                }else{
                    wIndicationDescription = string.Format("<a href='#MUProvidedEducation{0}#{1}'>{2}</a>", mVisitKey, wFullWebUrl, wIndicationDescription);
                }
            }
             // The modality type is inserted as the raw parameter text, while the allergy and
             // indication use their cached descriptions, or the link built above.
             return string.Format("Patient has a severe {0} allergy, a {1} and scheduled for a {2} with contrast", wAllergyDescription, wIndicationDescription, modalityType);
        }
        /// <summary>
        /// Used for the link's language parameter. It changes only when Execute finds a primary
        /// language on the patient.
        /// </summary>
        private string mLangCode = "en";


        public string GetParameterInfo() { return "<CodingScheme, <IndicationCode>, <Contrast AllergyCode>, <ModalityTypeCode>"; }

    }
}
