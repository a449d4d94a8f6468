/*
 * Decides whether pre-certification is required by matching criteria against contract rules held
 * in a DataSet. Construction checks that eight tables and seven relations exist. It then stores
 * two lookup dictionaries in the DataSet's ExtendedProperties: contracts keyed by carrier code and
 * contracts keyed by carrier type code. IsPreCertRequired looks up contracts for the carrier, then
 * for the carrier type, and tests each contract's active rule sets against practice, age, carrier
 * and modality or billing conditions. ReInitialize drops the stored dictionaries so they are
 * rebuilt from the current rows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


namespace CommonLib
{
    public class PreCertContractHelper
    {
        /// <summary>
        /// Keys under which the two dictionaries are stored in ExtendedProperties; the getters
        /// below read them back by the same names.
        /// </summary>
        private readonly string ContractsByCarrier = "ContractsByCarrier";
        private readonly string ContractsByCarrierType = "ContractsByCarrierType";
        private DataSet mPreCertContract;

        /// <summary>
        /// Throws ArgumentException when a required table or relation is missing; the lookup
        /// dictionaries are built only when the DataSet does not already carry them.
        /// </summary>
        public PreCertContractHelper(DataSet aPreCertContract)
        {
            InitializeDataSet(aPreCertContract);
        }

        /// <summary>
        /// The field is set before caching because InitCache reads and writes the dictionaries
        /// through mPreCertContract, not through the parameter.
        /// </summary>
        void InitializeDataSet(DataSet aPreCertContract)
        {
            mPreCertContract = aPreCertContract;
            ValidateDataSet(aPreCertContract);
            InitCache(aPreCertContract);
        }

        /// <summary>
        /// Removing both stored dictionaries makes InitCache find them null and rebuild them; a
        /// DataSet that already carries them would otherwise keep its old lookups.
        /// </summary>
        public void ReInitialize(DataSet aPreCertContract, DataSet aBillingCode)
        {
            if (aPreCertContract.ExtendedProperties.ContainsKey(ContractsByCarrier))
            {
                aPreCertContract.ExtendedProperties.Remove(ContractsByCarrier);
            }
            if (aPreCertContract.ExtendedProperties.ContainsKey(ContractsByCarrierType))
            {
                aPreCertContract.ExtendedProperties.Remove(ContractsByCarrierType);
            }

            InitializeDataSet(aPreCertContract);
        }

        /// <summary>
        /// Set BillingCode table to Validate BillingCode with Precert Contract Rule
        /// </summary>
        public DataSet BillingCodeDS { get; set; }

        void ValidateDataSet(DataSet aPreCertContract)
        {
            // Every table and relation named here is later looked up by the same string in the
            // cache builder and the matchers.
            string[] tableNames = { 
		       "l_pre_cert_contract",
               "l_pre_cert_contract_ruleset",
               "l_pre_cert_contract_x_practice",
		       "l_pre_cert_contract_x_carrier",
		       "l_pre_cert_contract_x_modality_type",
		       "l_pre_cert_contract_x_billing_code",
               "l_pre_cert_contract_x_carrier_type",
               "l_pre_cert_contract_x_billing_modality_type"};

            string[] relateNames = new string[]      
            {
	             "FK_l_pre_cert_contract_x_billing_code_l_pre_cert_contract_ruleset",
               "FK_l_pre_cert_contract_x_modality_type_code_l_pre_cert_contract_ruleset", 
               "FK_l_pre_cert_contract_x_practice_code_l_pre_cert_contract_ruleset", 
		           "FK_l_pre_cert_contract_ruleset_l_pre_cert_contract",
		           "FK_l_pre_cert_contract_x_carrier_code_l_pre_cert_contract_ruleset",
                "FK_l_pre_cert_contract_x_billing_modality_type_l_pre_cert_contract_ruleset",
                "FK_l_pre_cert_contract_x_carrier_type_l_pre_cert_contract_ruleset"
            };

            foreach (string name in tableNames)
            {
                if(!aPreCertContract.Tables.Contains(name))
                {
                    throw new ArgumentException("Invalid PreCertContract DataSet");
                }
            }
            foreach (string relation in relateNames)
            {
                if( !aPreCertContract.Relations.Contains(relation))
                {
                    throw new ArgumentException("Invalid PreCertContract DataSet");
                }
            }
        }

        /// <summary>
        /// Set to the local time just before the dictionaries are rebuilt; being static, it is
        /// shared by every instance.
        /// </summary>
        public static DateTime RulesLastInitializedDate { get; set; }

        /// <summary>
        /// Inside a lock on the DataSet, both dictionaries are read again and built only if both
        /// are still absent, so concurrent callers on one DataSet do not rebuild them twice.
        /// </summary>
        void InitCache(DataSet aPreCertContract)
        {
          var cachedByCarrier = GetContractsByCarrier();
          var cachedByCarrierType = GetContractsByCarrierType();
          if (cachedByCarrier == null || cachedByCarrierType == null)
          {
            lock (aPreCertContract)
            {
              var cacheRecheckByCarrier = GetContractsByCarrier();
              var cacheRecheckByCarrierType = GetContractsByCarrierType();
              if (cacheRecheckByCarrier == null && cacheRecheckByCarrierType == null)
              {
                RulesLastInitializedDate = DateTime.Now;
                // Each carrier link row is walked up two relations, from link row to rule set to
                // contract, and grouped by carrier code. For example, two links for carrier A in
                // rule sets of one contract give A an array holding that contract row twice.
                mPreCertContract.ExtendedProperties[ContractsByCarrier] =
                  aPreCertContract.Tables["l_pre_cert_contract_x_carrier"].AsEnumerable()
                    .GroupBy(c => c["carrier_code"].ToString(),
                             c =>
                             c.GetParentRow("FK_l_pre_cert_contract_x_carrier_code_l_pre_cert_contract_ruleset")
                               .GetParentRow("FK_l_pre_cert_contract_ruleset_l_pre_cert_contract"))
                    .Select(x => new { CarrierCode = x.Key, ContractGroupRows = x.Select(row => row).ToArray() })
                    .ToDictionary(x => x.CarrierCode, x => x.ContractGroupRows);

                // Same grouping by carrier type code; the anonymous member keeps the name
                // CarrierCode but holds the carrier type code.
                mPreCertContract.ExtendedProperties[ContractsByCarrierType] =
                  aPreCertContract.Tables["l_pre_cert_contract_x_carrier_type"].AsEnumerable()
                    .GroupBy(c => c["carrier_type_code"].ToString(),
                             c =>
                             c.GetParentRow("FK_l_pre_cert_contract_x_carrier_type_l_pre_cert_contract_ruleset")
                               .GetParentRow("FK_l_pre_cert_contract_ruleset_l_pre_cert_contract"))
                    .Select(x => new { CarrierCode = x.Key, ContractGroupRows = x.Select(row => row).ToArray() })
                    .ToDictionary(x => x.CarrierCode, x => x.ContractGroupRows);
              }
            }
          }
        }

        /// <summary>
        /// Returns null when nothing is stored under the key, which is what InitCache tests to
        /// decide whether to build.
        /// </summary>
        Dictionary<string, DataRow[]> GetContractsByCarrier()
        {
            return mPreCertContract.ExtendedProperties[
                ContractsByCarrier] as Dictionary<string, DataRow[]>;
        }

        Dictionary<string, DataRow[]> GetContractsByCarrierType()
        {
          return mPreCertContract.ExtendedProperties[
              ContractsByCarrierType] as Dictionary<string, DataRow[]>;
        }

        /// <summary>
        /// Carrier contracts are tried first, and carrier type contracts only when none of those
        /// matched. The first contract whose rule sets match ends the search, and the result is
        /// false when neither code has contracts.
        /// </summary>
        public bool IsPreCertRequired(PreCertCriteria aPreCertCriteria)
        {
          bool wIsPreCertRequired = false;
          DataRow[] wContractForThisCarrier, wContractForThisCarrierType;

          GetPreCertContracts(aPreCertCriteria, out wContractForThisCarrier, out wContractForThisCarrierType); 
          if (wContractForThisCarrier != null)
          {
            foreach (DataRow contractRow in wContractForThisCarrier)
            {
              var ruleSets = GetRuleSets(contractRow);
              wIsPreCertRequired = IsMatchToRuleSets(ruleSets, aPreCertCriteria);
              if (wIsPreCertRequired)
              {
                break;
              }
            }
          }
          if (wIsPreCertRequired == false && wContractForThisCarrierType != null)
          {
            foreach (DataRow contractRow in wContractForThisCarrierType)
            {
              var ruleSets = GetRuleSets(contractRow);
              wIsPreCertRequired = IsMatchToRuleSets(ruleSets, aPreCertCriteria);
              if (wIsPreCertRequired)
              {
                break;
              }
            }
          }
          return wIsPreCertRequired;
        }

        /// <summary>
        /// Each output stays null when its code is null or empty or has no dictionary entry, and
        /// IsPreCertRequired then skips that list. Both dictionaries must already be stored by
        /// InitCache.
        /// </summary>
        void GetPreCertContracts(PreCertCriteria aCriteria, 
            out DataRow[] wContractForThisCarrier, out DataRow[] wContractForThisCarrierType)
        {
            var contractsByCarrier = GetContractsByCarrier();
            var contractsByCarrierType = GetContractsByCarrierType();
            wContractForThisCarrier = null;
            wContractForThisCarrierType = null;
            if (!string.IsNullOrEmpty(aCriteria.CarrierCode))
            {
                wContractForThisCarrier = contractsByCarrier.ContainsKey(aCriteria.CarrierCode)
                    ? contractsByCarrier[aCriteria.CarrierCode] : null;
            }
            if (!string.IsNullOrEmpty(aCriteria.CarrierTypeCode))
            {
                wContractForThisCarrierType = contractsByCarrierType.ContainsKey(aCriteria.CarrierTypeCode)
                    ? contractsByCarrierType[aCriteria.CarrierTypeCode] : null;
            }
        }

        /// <summary>
        /// A rule set matches only if it is active, fits the practice and the age, lists the
        /// carrier or the carrier type, and lists at least one of the modality type, billing
        /// modality type or billing code. For example, a rule with no practice links and no age
        /// limits that lists the carrier and the billing code matches even when the modality type
        /// is empty.
        /// </summary>
        bool IsMatchToRuleSets(DataRow[] aRuleSets, PreCertCriteria aPreCertCriteria)
        {
          return aRuleSets.Length > 0 &&
                 aRuleSets.Any(x => x["active_flag"].ToString().Equals("Y", StringComparison.CurrentCultureIgnoreCase) &&
                                     RuleMatchesPractice(x, aPreCertCriteria.PracticeCode) &&
                                     RuleMatchesAgeRange(x, aPreCertCriteria.PatientAge) &&
                                     (RuleMatchesCarrierCode(x, aPreCertCriteria.CarrierCode) ||
                                     RuleMatchesCarrierTypeCode(x, aPreCertCriteria.CarrierTypeCode)) &&
                                     (RuleMatchesModalityType(x, aPreCertCriteria.ModalityTypeCode) ||
                                    RuleMatchesBillingModalityType(x, aPreCertCriteria.BillingModalityTypeCode) ||
                                    RuleMatchesBillingCode(x, aPreCertCriteria.BillingCode)));
        }

        /// <summary>
        /// A null bound, or one at zero or below, is open. With a minimum of 18 and less-than 65,
        /// age 18 and age 40 pass, while age 65 fails because the upper bound is exclusive. A
        /// negative age means unknown and fails any rule with a bound column set.
        /// </summary>
        static bool RuleMatchesAgeRange(DataRow aRuleSetRow, int wPatientAge)
        {
            if (aRuleSetRow["less_than_age_in_years"] == DBNull.Value
                && aRuleSetRow["min_patient_age_in_years"] == DBNull.Value) return true; // matches all
            if (wPatientAge < 0) return false; // patient age not known

            bool wAgeMinMatches = aRuleSetRow["min_patient_age_in_years"] == DBNull.Value
                || (int)aRuleSetRow["min_patient_age_in_years"] <= 0
                || wPatientAge >= (int)aRuleSetRow["min_patient_age_in_years"];
            bool wAgeMaxMatches = aRuleSetRow["less_than_age_in_years"] == DBNull.Value
                || (int)aRuleSetRow["less_than_age_in_years"] <= 0
                || wPatientAge < (int)aRuleSetRow["less_than_age_in_years"];
            return wAgeMinMatches && wAgeMaxMatches;
        }

        /// <summary>
        /// Uses Rows.Find on the link table's primary key, rule set key plus code, so the row
        /// exists only if this rule set lists the carrier type. An empty code never matches.
        /// </summary>
        bool RuleMatchesCarrierTypeCode(DataRow aRuleSetRow, string aCarrierTypeCode)
        {
          if (string.IsNullOrEmpty(aCarrierTypeCode)) return false;
          DataRow[] wCarrierTypeRows =
            aRuleSetRow.GetChildRows("FK_l_pre_cert_contract_x_carrier_type_l_pre_cert_contract_ruleset");
          DataRow wKey = mPreCertContract.Tables["l_pre_cert_contract_x_carrier_type"].Rows.Find(
            new object[] { Convert.ToInt32(aRuleSetRow["pre_cert_contract_ruleset_key"]), aCarrierTypeCode });
          return wKey != null;
        }


        /// <summary>
        /// Same primary-key lookup as the carrier type check, against the carrier link table.
        /// </summary>
        bool RuleMatchesCarrierCode(DataRow aRuleSetRow, string aCarrierCode)
        {
            if (string.IsNullOrEmpty(aCarrierCode)) return false;
            DataRow[] wCarrierRows =
                aRuleSetRow.GetChildRows("FK_l_pre_cert_contract_x_carrier_code_l_pre_cert_contract_ruleset");
            DataRow wKey = mPreCertContract.Tables["l_pre_cert_contract_x_carrier"].Rows.Find(
                new object[] { Convert.ToInt32(aRuleSetRow["pre_cert_contract_ruleset_key"]), aCarrierCode });
            return wKey != null;
        }

        /// <summary>
        /// Same primary-key lookup, against the billing modality type link table.
        /// </summary>
        bool RuleMatchesBillingModalityType(DataRow aRuleSetRow, string aBillingModalityType)
        {
            if (string.IsNullOrEmpty(aBillingModalityType)) return false;
            DataRow[] wBillingModalityTypeRows =
                aRuleSetRow.GetChildRows("FK_l_pre_cert_contract_x_billing_modality_type_l_pre_cert_contract_ruleset");
            DataRow wKey = mPreCertContract.Tables["l_pre_cert_contract_x_billing_modality_type"].Rows.Find(
                new object[] { Convert.ToInt32(aRuleSetRow["pre_cert_contract_ruleset_key"]), aBillingModalityType });
            return wKey != null;
        }

        /// <summary>
        /// To find Contract assigned to given Carrier Code.
        /// </summary>
        /// <param name="aCarrier"></param>
        /// <returns></returns>
        public bool DoesCarrierHaveRules(string aCarrier, string aCarrierType)
        {
            // True when either code, if given, has at least one contract in the dictionaries; rule
            // sets and criteria are not evaluated.
            var contractsByCarrier = GetContractsByCarrier();
            var contractsByCarrierType = GetContractsByCarrierType();

            return (!string.IsNullOrEmpty(aCarrier) && contractsByCarrier.ContainsKey(aCarrier))
            || (!string.IsNullOrEmpty(aCarrierType) && contractsByCarrierType.ContainsKey(aCarrierType));
        }

        /// <summary>
        /// Same primary-key lookup, against the billing code link table.
        /// </summary>
        bool RuleMatchesBillingCode(DataRow aRuleSetRow, string aBillingCode)
        {
            if (string.IsNullOrEmpty(aBillingCode)) return false;
            DataRow[] wBillingCodeRows =
                aRuleSetRow.GetChildRows("FK_l_pre_cert_contract_x_billing_code_l_pre_cert_contract_ruleset");
            DataRow wKey = mPreCertContract.Tables["l_pre_cert_contract_x_billing_code"].Rows.Find(
                new object[] { Convert.ToInt32(aRuleSetRow["pre_cert_contract_ruleset_key"]), aBillingCode });
            return wKey != null;
        }

        /// <summary>
        /// Same primary-key lookup, against the modality type link table.
        /// </summary>
        bool RuleMatchesModalityType(DataRow aRuleSetRow, string aModalityType)
        {
            if (string.IsNullOrEmpty(aModalityType)) return false;
            DataRow[] wModalityRows =
                aRuleSetRow.GetChildRows("FK_l_pre_cert_contract_x_modality_type_code_l_pre_cert_contract_ruleset");
            DataRow wKey = mPreCertContract.Tables["l_pre_cert_contract_x_modality_type"].Rows.Find(
                new object[] { Convert.ToInt32(aRuleSetRow["pre_cert_contract_ruleset_key"]), aModalityType });
            return wKey != null;
        }

        /// <summary>
        /// Unlike the other matchers, an empty practice code or a rule set without practice links
        /// matches, so practice only narrows rule sets that list practices.
        /// </summary>
        bool RuleMatchesPractice(DataRow aRuleSetRow, string aPracticeCode)
        {
            if (string.IsNullOrEmpty(aPracticeCode)) return true;
            DataRow[] wPracticeRows =
                aRuleSetRow.GetChildRows("FK_l_pre_cert_contract_x_practice_code_l_pre_cert_contract_ruleset");
            if (wPracticeRows.Length == 0) return true; // Rule contains no pratices rules, so matches to all practices.
            DataRow wKey = mPreCertContract.Tables["l_pre_cert_contract_x_practice"].Rows.Find(
                new object[] { Convert.ToInt32(aRuleSetRow["pre_cert_contract_ruleset_key"]), aPracticeCode });
            return wKey != null;
        }

        /// <summary>
        /// Keeps only child rule sets whose active_flag is Y, ignoring case. A contract with none
        /// yields an empty array, which IsMatchToRuleSets treats as no match.
        /// </summary>
        DataRow[] GetRuleSets(DataRow aContractRow)
        {
            return aContractRow.GetChildRows(
                "FK_l_pre_cert_contract_ruleset_l_pre_cert_contract")
                .Where(x => x["active_flag"].ToString().Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                .ToArray();
        }
    }

    /// <summary>
    /// Inputs to IsPreCertRequired. Null or empty codes count as absent, and a negative PatientAge
    /// means the age is unknown.
    /// </summary>
    public class PreCertCriteria
    {
        public string CarrierCode { get; set; }
        public string CarrierTypeCode { get; set; }
        public string PracticeCode { get; set; }
        public string ModalityTypeCode { get; set; }
        public string BillingCode { get; set; }
        public string BillingModalityTypeCode { get; set; }
        public int PatientAge { get; set; }
    }
}
