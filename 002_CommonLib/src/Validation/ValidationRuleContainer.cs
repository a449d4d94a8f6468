/*
 * Loads validation rules and indexes them for fast lookup by column, table, practice code and UI
 * action. Initialize builds the rule collection, either from bytes or from a DataSet through a
 * caller-supplied builder, and passes each rule to AddValidator. AddValidator fills the lookup
 * dictionary, three quick-check sets and the static RequiredFields map. ReInitialize clears these
 * indexes before loading again. GetValidators merges the rules found under the specific key and
 * under less specific keys.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace CommonLib.Validation
{
    public class ValidationRuleContainer
    {
        #region Properties

        /// <summary>
        /// Static, so every instance shares one lock. Initialize holds it while calling
        /// AddValidator, which takes it again; Monitor locks are re-entrant on the same thread, so
        /// this does not block.
        /// </summary>
        private static object mLock = new Object();
        public Validators ValidatorCollection = new Validators();
        /// <summary>
        /// The key is "column.table.PRACTICE.action", built by GetCacheKey. Each list collects all
        /// active, non-child-condition rules that produce the same key.
        /// </summary>
        internal ConcurrentDictionary<string, List<ValidationRule>> mValidatorDictionary = new ConcurrentDictionary<string, List<ValidationRule>>();
        /// <summary>
        /// These three quick-check sets use only the column or the table name as their key. A
        /// column that has rules in any table therefore reports true for every table.
        /// </summary>
        internal ConcurrentDictionary<string, bool> mQuickCheckDoesColumnHaveCustomValidation = new ConcurrentDictionary<string, bool>();
        internal ConcurrentDictionary<string, bool> mQuickCheckDoesRowHaveCustomValidation = new ConcurrentDictionary<string, bool>();
        internal ConcurrentDictionary<string, bool> mQuickCheckDoesTableHaveComputedExpressions = new ConcurrentDictionary<string, bool>();

        /// <summary>
        /// Static and shared by all instances, so ReInitialize on any container clears it for every
        /// container. Keys are "table.column.practiceCode", and the practice code here is not
        /// upper-cased.
        /// </summary>
        public static Dictionary<string, bool> RequiredFields =  new Dictionary<string, bool>();

        #endregion Properties


        #region Public Methods
        public bool DoesTableHaveComputedExpressions(string aTableName)
        {
            return mQuickCheckDoesTableHaveComputedExpressions.ContainsKey(aTableName);
        }

        public bool DoesColumnHaveCustomValidation(string aColumnName)
        {
            return (mQuickCheckDoesColumnHaveCustomValidation.ContainsKey(aColumnName));
        }

        public bool DoesTableHaveCustomValidation(string aTableName)
        {
            return mQuickCheckDoesRowHaveCustomValidation.ContainsKey(aTableName);
        }

        /// <summary>
        /// Adds to the existing indexes without clearing them, so calling this twice indexes each
        /// rule twice. ReInitialize is the path that clears them first.
        /// </summary>
        public void Initialize(
            byte[] aValidatorBytes)
        {
            lock (mLock)
            {
                //Initialize our container
                this.ValidatorCollection = CustomValidationHelper.getValidatorsFromBytes(aValidatorBytes);

                foreach (ValidationRule rule in ValidatorCollection)
                {
                    AddValidator(rule);
                }
            }
        }

        /// <summary>
        /// The builder delegate is invoked directly, so a caller must pass one even though the
        /// parameter defaults to null.
        /// </summary>
        public void Initialize(DataSet aValidationDS, List<ValidationFailureBehavior> aRuleTypes, Func<DataSet, List<ValidationFailureBehavior>, Validators> aValidationRowAdapterBuildFromValidationLookup = null)
        {
            lock (mLock)
            {
                //Initialize our container
                this.ValidatorCollection = aValidationRowAdapterBuildFromValidationLookup(aValidationDS, aRuleTypes);

                foreach (ValidationRule rule in ValidatorCollection)
                {
                    AddValidator(rule);
                }
            }
        }



        public void ReInitialize(
            byte[] aValidatorBytes)
        {
            if (mValidatorDictionary != null)
            {
                mValidatorDictionary.Clear();
            }

            if (RequiredFields != null)
            {
                RequiredFields.Clear();
            }

            mQuickCheckDoesColumnHaveCustomValidation.Clear();
            mQuickCheckDoesRowHaveCustomValidation.Clear();
            mQuickCheckDoesTableHaveComputedExpressions.Clear();

            Initialize(aValidatorBytes);
        }

        public void ReInitialize(
            DataSet aValidationRulesDS,
            List<ValidationFailureBehavior> aRuleTypes,
            Func<DataSet, List<ValidationFailureBehavior>, Validators> aValidationRowAdapterBuildFromValidationLookup)
        {
            if (mValidatorDictionary != null)
            {
                mValidatorDictionary.Clear();
            }

            if (RequiredFields != null)
            {
                RequiredFields.Clear();
            }

            mQuickCheckDoesColumnHaveCustomValidation.Clear();
            mQuickCheckDoesRowHaveCustomValidation.Clear();
            mQuickCheckDoesTableHaveComputedExpressions.Clear();
            Initialize(aValidationRulesDS, aRuleTypes, aValidationRowAdapterBuildFromValidationLookup);
        }

        #endregion

        #region Internal Methods


        internal Validators GetValidatorsByValidatorType(ValidatorType aValidatorType)
        {
            Validators lValidators = new Validators();
            if (this.ValidatorCollection.Count > 0)
            {
                ValidationRule[] lFound = this.ValidatorCollection.Where(x => x.ValidatorType == aValidatorType).ToArray();
                if (lFound.Length > 0)
                {
                    lValidators.AddRange(lFound);
                }
            }
            return lValidators;
        }

        /// <summary>
        /// Returns the rules that have no ParentValidator and pass the optional filter. A null
        /// filter accepts every top-level rule.
        /// </summary>
        public Validators GetTopLevelValidators(Predicate<ValidationRule> aFilter = null)
        {
            Validators lValidators = new Validators();
            if (this.ValidatorCollection.Count > 0)
            {
                ValidationRule[] lFound = this.ValidatorCollection.Where(x => x.ParentValidator == null
                    && (aFilter == null || aFilter(x))).ToArray();
                if (lFound.Length > 0)
                {
                    lValidators.AddRange(lFound);
                }
            }
            return lValidators;
        }

        /// <summary>
        /// Throws when the table or column is missing. The field is reduced to its column name and
        /// the practice code is upper-cased. A null code or action becomes the empty string. For
        /// example, "t.status", "orders", "abc" and "Edit" give "status.orders.ABC.Edit".
        /// </summary>
        private static string GetCacheKey(string aPracticeCode, string aIntendedUIAction, string aTableName, string aColumnName)
        {
            if (string.IsNullOrEmpty(aTableName))
            {
                throw new ArgumentException("aTableName");
            }

            if (string.IsNullOrEmpty(aColumnName))
            {
                throw new ArgumentException("aColumnName");
            }

            aColumnName = GetColumnNameFromFieldName(aColumnName);

            string lUIActionCode;
            if (string.IsNullOrEmpty(aIntendedUIAction))
            {
                lUIActionCode = "";
            }
            else
            {
                lUIActionCode = aIntendedUIAction;
            }

            return String.Format("{0}.{1}.{2}.{3}", aColumnName, aTableName, aPracticeCode == null ? "" : aPracticeCode.ToUpper(), lUIActionCode);
        }

        /// <summary>
        /// Looks up to four keys, from most to least specific: exact, practice only, action only,
        /// and neither. Rules are appended in that order and skipped if already present. For
        /// practice "abc" and action "Edit" on "orders"/"status", the keys are
        /// "status.orders.ABC.Edit", "status.orders.ABC.", "status.orders..Edit" and
        /// "status.orders..".
        /// </summary>
        internal List<ValidationRule> GetValidators(string aTableName, string aColumnName, string aPracticeCode = "", string aIntendedUIAction = "", bool aOnlyDefaultValueValidators = false)
        {
            List<ValidationRule> lValidatorList = null;
            List<ValidationRule> lValidators = new List<ValidationRule>();

            string lCacheKey = GetCacheKey(aPracticeCode, aIntendedUIAction, aTableName, aColumnName);
            mValidatorDictionary.TryGetValue(lCacheKey, out lValidatorList);
            if (lValidatorList != null)
            {
                lValidators.AddRange(lValidatorList);

                lValidatorList = null;
            }

            // A null practice code also passes this test, and GetCacheKey then turns it into the
            // empty string, so the lookup repeats the reserved key below. Any duplicates are
            // filtered out.
            if (aPracticeCode != "")
            {
                string lPracticeCacheKey = GetCacheKey(aPracticeCode, "", aTableName, aColumnName);
                mValidatorDictionary.TryGetValue(lPracticeCacheKey, out lValidatorList);

                if (lValidatorList != null)
                {
                    AddToCollectionIfNotPresent(lValidatorList, lValidators);
                    lValidatorList = null;
                }
            }

            if (aIntendedUIAction != "")
            {
                string lIntendedUIActionCacheKey = GetCacheKey("", aIntendedUIAction, aTableName, aColumnName);
                mValidatorDictionary.TryGetValue(lIntendedUIActionCacheKey, out lValidatorList);
                if (lValidatorList != null)
                {
                    AddToCollectionIfNotPresent(lValidatorList, lValidators);
                    lValidatorList = null;
                }
            }

            //And one last check to get reserved validators we may have missed.
            string lReservedCacheKey = GetCacheKey("", "", aTableName, aColumnName);
            mValidatorDictionary.TryGetValue(lReservedCacheKey, out lValidatorList);
            if (lValidatorList != null)
            {
                AddToCollectionIfNotPresent(lValidatorList, lValidators);
                lValidatorList = null;
            }


            if (aOnlyDefaultValueValidators)
            {
                // The filter is applied after merging, so duplicates were already removed across
                // all four lookups.
                lValidators = lValidators.Where(x => x.ValidatorType == ValidatorType.DefaultValueValidator).ToList();
            }

            return lValidators;
        }

        /// <summary>
        /// Duplicates are detected with List.Contains, which uses the rule's Equals. The order of
        /// first appearance is kept.
        /// </summary>
        private static void AddToCollectionIfNotPresent(List<ValidationRule> aItemsToAdd, List<ValidationRule> lValidators)
        {
            foreach (ValidationRule rule in aItemsToAdd)
            {
                if (!lValidators.Contains(rule))
                {
                    lValidators.Add(rule);
                }
            }
        }

        /// <summary>
        /// Drops everything up to the first '.'. For example, "status" stays "status", "t.status"
        /// becomes "status" and "a.b.c" becomes "b.c".
        /// </summary>
        private static string GetColumnNameFromFieldName(string aFieldName)
        {
            if (!aFieldName.Contains("."))
            {
                return aFieldName;
            }
            else
            {
                return aFieldName.Substring(aFieldName.IndexOf(".") + 1);
            }
        }

        /// <summary>
        /// Inactive rules are ignored together with all their children. Active children are indexed
        /// before their parent. A rule is indexed only if it has a table and a field and is not a
        /// child condition.
        /// </summary>
        public void AddValidator(ValidationRule aValidator)
        {
            if (!aValidator.ActiveFlag)
            {
                return;
            }

            //Add any child validators
            if (aValidator.ChildValidators != null && aValidator.ChildValidators.Length > 0)
            {
                foreach (ValidationRule childRule in aValidator.ChildValidators)
                {
                    //Make sure that the child rule is active

                    if (childRule.ActiveFlag)
                    {
                        AddValidator(childRule);
                    }
                }
            }


            if (!String.IsNullOrEmpty(aValidator.DataTableName)
              && !string.IsNullOrEmpty(aValidator.FieldName)
              && !aValidator.IsChildCondition
              && aValidator.ActiveFlag
              )
            {
                lock (mLock)
                {
                    string lColumnName = GetColumnNameFromFieldName(aValidator.FieldName);

                    mQuickCheckDoesColumnHaveCustomValidation.TryAdd(lColumnName, true);
                    mQuickCheckDoesRowHaveCustomValidation.TryAdd(aValidator.DataTableName, true);

                    // A rule whose column equals the reserved computed-expression name marks its
                    // whole table for DoesTableHaveComputedExpressions.
                    if (lColumnName == ValidationRule.sComputedExpression)
                    {
                        mQuickCheckDoesTableHaveComputedExpressions.TryAdd(aValidator.DataTableName, true);
                    }

                    List<ValidationRule> lValidators = null;

                    string lCacheKey = GetCacheKey(aValidator.PracticeCode, aValidator.IntendedUIAction, aValidator.DataTableName, lColumnName);
                    mValidatorDictionary.TryGetValue(lCacheKey, out lValidators);
                    if (lValidators != null)
                    {
                        lValidators.Add(aValidator);
                    }
                    else
                    {
                        lValidators = new List<ValidationRule>();
                        lValidators.Add(aValidator);
                        mValidatorDictionary.TryAdd(lCacheKey, lValidators);
                    }


                    // A rule counts as required only if it rejects nulls (or supplies a default
                    // value), has no children, is not a child condition, has no OnOrAfterStatus,
                    // has no UI action, and is not a warning. A rule with a UI action on a "_flag"
                    // column gets past the check above but never matches the else-if below.
                    if (aValidator.IgnoreNulls == false || aValidator.ValidatorType == ValidatorType.DefaultValueValidator)
                    {
                        //Do not use warnings as required rules. They are as good as optional.
                        if (aValidator.ChildValidators == null || aValidator.ChildValidators.Length == 0)
                        {
                            if (!aValidator.IsChildCondition && String.IsNullOrEmpty(aValidator.OnOrAfterStatus))
                            {
                                if (String.IsNullOrEmpty(aValidator.IntendedUIAction) || lColumnName.EndsWith("_flag"))
                                {
                                    if (aValidator.AlertType == ValidationFailureBehavior.Warning)
                                    {
                                        return;
                                    }
                                    else if (String.IsNullOrEmpty(aValidator.IntendedUIAction))
                                    {
                                        RequiredFields[string.Format("{0}.{1}.{2}", aValidator.DataTableName, lColumnName, aValidator.PracticeCode)] = true;
                                    }
                                }
                            }
                        }
                    }
                }//End of lock block
            }
        }

        /// <summary>
        /// Returns the first rule in the collection with exactly this name, or null when none
        /// matches or the collection is empty.
        /// </summary>
        internal ValidationRule GetValidatorByName(string aName)
        {
            ValidationRule lValidator = null;
            if (this.ValidatorCollection.Count > 0)
            {
                //get the first one by name.
                lValidator = this.ValidatorCollection.FirstOrDefault(x => x.Name == aName);
            }
            return lValidator;
        }

        #endregion Internal Methods
    }
}
