/*
 * Runs configured validation rules against the DataSets held by a study container and returns the
 * failures as newline-separated messages. The outer Validate first refreshes computed fields. It
 * then fills and merges tables that the billing-exception rules name but that hold no rows, and
 * drops injury rows tied to inactive insurance. After that it passes each rule's table, row by
 * row, to the per-row Validate. The per-row Validate selects rules for the table and column, reads
 * and normalises the value, gates on status, runs the rule, and may defer to child rules whose
 * values are gathered from related DataSets. Results come back wrapped in warning tags or with
 * {column} placeholders filled from the row, and static helpers read that markup back or map a
 * DataSet to its study container.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CommonLib;
using System.Windows.Forms;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Xml.Serialization;
using CommonLib.Validation.Interfaces;
using CommonLib.Validation.Interfaces.DataSetInterfaces;
using System.Net.Http;
using System.Diagnostics.Eventing.Reader;

namespace CommonLib.Validation
{
    /// <summary>
    /// Pairs one rule container, which supplies rules and is initialised through this class, with
    /// one filler that loads tables from storage when they are empty at validation time.
    /// </summary>
    public class CustomValidationHelper
    {
        ValidationRuleContainer mContainer;
        IGenericFiller mFiller;

        private static object mLock = new object();

        /// <summary>
        /// Shared by all instances; a positive result from Compare(ruleStatus, status) is read by
        /// Validate as the status not having reached the rule's OnOrAfterStatus.
        /// </summary>
        private static StatusComparer mStatusComparer = new StatusComparer();

        /// <summary>
        /// Plain-text warning marker; IsWarning recognises it, and GetWarningText turns the tagged
        /// form into this prefix.
        /// </summary>
        public static readonly string WarningPrefix = "Warning: ";
        /// <summary>
        /// Validate, IsWarning and the other readers write or search the literal "&lt;Warning&gt;"
        /// text rather than these fields, so changing a field value alone does not change the
        /// markup they produce or detect.
        /// </summary>
        public static readonly string WarningPrefixOpen = "<Warning>";
        public static readonly string WarningPrefixClose = "</Warning>";

        /// <summary>
        /// Neither argument is checked here; a null container or filler only fails when a method
        /// first uses it.
        /// </summary>
        public CustomValidationHelper(ValidationRuleContainer aContainer, IGenericFiller aFiller)
        {
            mContainer = aContainer;
            mFiller = aFiller;
        }
        /// <summary>
        /// Appends one " - " prefixed block per failing dataset.table.field key to wErrorMessage
        /// and sets aUpdatedStatus to true when anything was added; it never sets it back to false,
        /// so a caller's earlier true survives. aBillingStatusCode is passed by reference but this
        /// method does not assign it.
        /// </summary>
        public void Validate(IStudyContainer aContainer, ref string aBillingStatusCode, ref string wErrorMessage, ref bool aUpdatedStatus, string aPracticeCode, string aIntendedUIAction, string aStatus)
        {
            aContainer.SetStudyContainerReferences(aContainer);
            // Computed fields are refreshed before any rule reads a value, so rules see derived
            // columns that match the current data.
            UpdateServiceSideCalcFields(aContainer);

            // Only billing-exception rules drive this pass, although the per-row Validate below
            // may still match other rule types on the same column.
            Validators topLevelValidators = mContainer.GetTopLevelValidators(x => x.AlertType == ValidationFailureBehavior.BillingException);
            
            bool wAppliedValidation = false;
            ValidationRule wMatchingValidator = null;

            // These three steps must run before the loop: the loop reads tables through
            // getTableFromContainer, so empty tables need to be filled first, and injury pruning
            // runs after the merge so merged injury rows are pruned too.
            string[] wTablesValidatedButNotPresent = GetMissingTableNames(aContainer, topLevelValidators);
            MergeInMissingTables(aContainer, wTablesValidatedButNotPresent);
            RemoveNonApplicableInjuries(aContainer);

            // Holds keys that already produced a message. A key is added only on failure, so a
            // second rule on the same field is skipped once the first has reported, but it runs
            // again if the first passed.
            List<string> mValidated = new List<string>();
            // Sorting by dataset, table and field gives a stable message order across calls
            // regardless of how the container lists its rules.
            foreach (ValidationRule validator in topLevelValidators.OrderBy(x => x.DataSetName).ThenBy(x => x.DataTableName).ThenBy(x => x.FieldName))
            {
                // Null when the container has no DataSet of that name or the DataSet has no such
                // table; the rule is then skipped silently.
                DataTable dt = getTableFromContainer(aContainer, validator);

                if (dt != null)
                {
                    string wNameKey = validator.DataSetName + "." + validator.DataTableName + "." + validator.FieldName;

                    if (!mValidated.Contains(wNameKey))
                    {
                        // The first row whose validation yields a message ends the row loop, so
                        // each key adds at most one message per call. For example, with three rows
                        // where row 2 fails, row 3 is never checked.
                        foreach (DataRow wRow in dt.Rows)
                        {
                            string wMsg = Validate(dt, wRow, validator.FieldName, out wAppliedValidation, ref wMatchingValidator, aPracticeCode, aIntendedUIAction, aStatus);
                            // Turns "A\nB" into " - A\n - B"; an empty result stays empty, so the
                            // check below still means nothing failed.
                            wMsg = AddPrefixToEachLine(wMsg);
                            if (!string.IsNullOrEmpty(wMsg))
                            {
                                wErrorMessage += wMsg + "\n";
                                mValidated.Add(wNameKey);
                                aUpdatedStatus = true;
                                break;
                            }
                            else if (validator.FieldName == ValidationRule.sComputedExpression)
                            {
                                break;
                            }
                        }
                        // Special case for validations on empty tables.
                        if (dt.Rows.Count == 0)
                        {
                            // With no rows the loop above did nothing, so a null row is passed.
                            // That lets rules that match on the absence of data, and computed
                            // expressions, still report.
                            string wMsg = Validate(dt, null, validator.FieldName, out wAppliedValidation, ref wMatchingValidator, aPracticeCode, aIntendedUIAction, aStatus);
                            wMsg = AddPrefixToEachLine(wMsg);
                            if (!string.IsNullOrEmpty(wMsg))
                            {
                                mValidated.Add(wNameKey);
                                wErrorMessage += wMsg + "\n";
                                aUpdatedStatus = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only injury rows whose patient_insurance_key belongs to an active insurance linked
        /// to this visit. Injuries come from the visit DataSet and insurance rows from the patient
        /// DataSet.
        /// </summary>
        private void RemoveNonApplicableInjuries(IStudyContainer aStudyContainer)
        {
            try
            {
                if ((aStudyContainer.patient != null) && (aStudyContainer.visit != null))
                {
                    DataSet visit = aStudyContainer.visit.c_visit.DataSet;
                    DataSet patient = aStudyContainer.patient.c_patient.DataSet;

                    DataTable c_visit_x_patient_insurance_DT = visit.Tables["c_visit_x_patient_insurance"];
                    DataTable c_patient_injury_DT = visit.Tables["c_patient_injury"];
                    DataTable c_patient_insurance_DT = patient.Tables["c_patient_insurance"];

                    // Any of the three tables being absent means there is nothing to compare
                    // against, so pruning is skipped.
                    if (c_patient_injury_DT == null || c_visit_x_patient_insurance_DT == null || c_patient_insurance_DT == null)
                    {
                        return;
                    }

                    if (c_patient_injury_DT.Rows.Count == 0)
                    {
                        return;
                    }

                    // Collects keys of visit-linked insurances whose patient insurance row has
                    // active_flag exactly "Y"; a key that appears several times is added each
                    // time, which does not change the Contains test below.
                    List<int> list = new List<int>();
                    foreach (DataRow row in c_visit_x_patient_insurance_DT.Rows)
                    {
                        // Field values of Deleted rows cannot be read without naming a row
                        // version, so such rows are skipped before indexing.
                        if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                        {
                            int key = Convert.ToInt32(row["patient_insurance_key"]);
                            // Rows.Find needs a primary key on c_patient_insurance; without one it
                            // throws, and the catch below logs it before any injury row has been
                            // removed.
                            DataRow pi_row = c_patient_insurance_DT.Rows.Find(key);
                            if (pi_row != null)
                            {
                                if (Convert.ToString(pi_row["active_flag"]) == "Y")
                                {
                                    list.Add(key);
                                }
                            }
                        }
                    }

                    // Walks backwards so RemoveAt does not shift rows not yet visited. For
                    // example, removing index 3 of 5 leaves indices 0 to 2 unchanged for the next
                    // steps.
                    for (int i = c_patient_injury_DT.Rows.Count - 1; i >= 0; i--)
                    {
                        // A DBNull patient_insurance_key makes Convert.ToInt32 throw here, leaving
                        // rows already removed in this loop gone and the rest kept.
                        if (c_patient_injury_DT.Rows[i].RowState != DataRowState.Deleted && !list.Contains(Convert.ToInt32(c_patient_injury_DT.Rows[i]["patient_insurance_key"])))
                        {
                            // RemoveAt takes the row out of the collection outright rather than
                            // marking it Deleted, so no pending delete is left for the row to be
                            // saved later.
                            c_patient_injury_DT.Rows.RemoveAt(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so validation continues with whatever pruning
                // was done.
                Logger.WriteError("caught exception: " + ex.ToString());
            }
        }


        /// <summary>
        /// Empty segments are dropped, so "A\n\nB\n" becomes " - A\n - B", with no trailing
        /// newline. Text without "\n" just gets the prefix, and "\r" characters are kept inside the
        /// segments.
        /// </summary>
        private string AddPrefixToEachLine(string aBackslashNDelimitedStrings, string aPrefix=" - ")
        {
            if(String.IsNullOrEmpty(aBackslashNDelimitedStrings))
            {
                return "";
            }
            if(!aBackslashNDelimitedStrings.Contains("\n"))
            {
                return aPrefix + aBackslashNDelimitedStrings;
            }
            StringBuilder ret = new StringBuilder();
            var split = aBackslashNDelimitedStrings.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i<split.Length; i++)
            {
                ret.Append(aPrefix);
                ret.Append(split[i]);
                if(i != split.Length-1)
                {
                    ret.Append("\n");
                }
            }
            return ret.ToString();
        }

        /// <summary>
        /// Null entries in the container's DataSet array are skipped, and DataSets that do not
        /// implement the interface are left as they are.
        /// </summary>
        private static void UpdateServiceSideCalcFields(IStudyContainer aContainer)
        {
            foreach (DataSet ds in aContainer.ToArray())
            {
                if (ds != null && ds is IServiceSideCalcFields)
                {
                    ((IServiceSideCalcFields)ds).UpdateCalcFields();
                }
            }
        }

        /// <summary>
        /// Reloads the listed tables once for each study key and merges each result into the
        /// container. With study keys 12 and -1, only "12" is filled, because negative numeric keys
        /// are skipped when the fill method ends in "_Key". A key that does not parse as a number
        /// is still filled.
        /// </summary>
        private void MergeInMissingTables(IStudyContainer aContainer, string[] wTablesValidatedButNotPresent)
        {
            if (wTablesValidatedButNotPresent == null || wTablesValidatedButNotPresent.Length == 0)
            {
                return;
            }
            // With no study DataSet both outputs are empty, so the loop does not run and nothing
            // is filled.
            DetermineBestFillMethod(aContainer, out string wFillBy, out string[] wFilterValues);
            foreach (string wFK in wFilterValues)
            {
                if (!(int.TryParse(wFK, out int wKeyVal) && wKeyVal < 0 && wFillBy.EndsWith("_Key")))
                {
                    IStudyContainer wNewContainer = mFiller.Fill(wFillBy, wFK, wTablesValidatedButNotPresent);
                    MergeStudyContainers(aContainer, wNewContainer, wTablesValidatedButNotPresent);
                }
            }
        }

        /// <summary>
        /// Matches DataSets by DataSetName and merges a new DataSet only when at least one of the
        /// requested tables came back with rows. The whole DataSet is merged, not just those
        /// tables, and preserveChanges true keeps the current values of rows that already exist in
        /// the target.
        /// </summary>
        private void MergeStudyContainers(IStudyContainer aContainer, IStudyContainer aNewContainer, string[] aExtraTables)
        {
            if (aExtraTables == null || aExtraTables.Length == 0)
            {
                return;
            }
            DataSet[] newArray = aNewContainer.ToArray();
            DataSet[] oldArray = aContainer.ToArray();
            for (int i = 0; i < oldArray.Length; i++)
            {
                DataSet wDS = oldArray[i];
                if (wDS != null)
                {
                    DataSet wNewDS = newArray.FirstOrDefault(x => (x != null) && (x.DataSetName == wDS.DataSetName));
                    if ((wNewDS != null) && aExtraTables.Any(x => (wNewDS.Tables.Contains(x)) && (wNewDS.Tables[x].Rows.Count > 0)))
                    {
                        wDS.Merge(wNewDS, true);
                    }
                }
            }
        }

        /// <summary>
        /// Study keys are the only fill method here: one filter value per c_study row, taken as a
        /// string, with "Study_Study_Key" as the fill method. Without a study DataSet both outputs
        /// stay empty.
        /// </summary>
        private void DetermineBestFillMethod(IStudyContainer aContainer, out string wFillBy, out string[] wFilterValues)
        {
            wFillBy = "";
            wFilterValues = new string[] { };
            if (aContainer.study == null)
            {
                return;
            }
            wFillBy = "Study_Study_Key";
            wFilterValues = aContainer.study.c_study.AsEnumerable().Select(x => Convert.ToString(x["study_key"])).ToArray();
        }

        /// <summary>
        /// Lists tables that exist in a matching DataSet but hold no rows, covering the rules and
        /// one level of their children. A table absent from its DataSet is not listed. Names are
        /// collected without their DataSet, so the same table name under two DataSets counts once.
        /// </summary>
        private string[] GetMissingTableNames(IStudyContainer aContainer, Validators wValidators)
        {
            List<string> wRetVal = new List<string>();
            var wValidatorsIncludingChildValidators = wValidators.Select(v => (DataSetName: v.DataSetName, DataTableName: v.DataTableName)).ToList();
            foreach (var wValidator in wValidators.Where(x => x.ChildValidators != null && x.ChildValidators.Length > 0))
            {
                foreach(var wChildValidator in wValidator.ChildValidators)
                {
                    wValidatorsIncludingChildValidators.Add((DataSetName: wChildValidator.DataSetName, DataTableName: wChildValidator.DataTableName));
                }
            }

            foreach (var wTable in wValidatorsIncludingChildValidators)
            {
                // Null entries in the container array are skipped by the null-conditional
                // comparison; the first DataSet with the matching name is the only one checked.
                DataSet wMatch = aContainer.ToArray().FirstOrDefault(x => x?.DataSetName == wTable.DataSetName);
                if (wMatch != null)
                {
                    if (wMatch.Tables.Contains(wTable.DataTableName) && (wMatch.Tables[wTable.DataTableName].Rows.Count == 0))
                    {
                        if (!wRetVal.Contains(wTable.DataTableName))
                        {
                            wRetVal.Add(wTable.DataTableName);
                        }
                    }
                }
            }
            // An empty eligibility response also pulls in the request table, even when the request
            // table already has rows; Distinct removes the duplicate if it was already listed.
            if (wRetVal.Contains("c_eligibility_response"))
            {
                wRetVal.Add("c_eligibility_request");
            }
            return wRetVal.Distinct().ToArray();
        }

        /// <summary>
        /// Returns null when the DataSet is missing, and the name indexer on Tables also returns
        /// null when the table is absent, so callers need only one null check.
        /// </summary>
        private DataTable getTableFromContainer(IStudyContainer aContainer, ValidationRule wValidator)
        {
            DataSet wTargetDataSet = aContainer.ToArray().FirstOrDefault(x => x?.DataSetName == wValidator.DataSetName);
            return wTargetDataSet?.Tables[wValidator.DataTableName];
        }

        /// <summary>
        /// Bytes are read as UTF-8 text and deserialised into Validators; malformed XML makes the
        /// serializer throw InvalidOperationException.
        /// </summary>
        public static Validators getValidatorsFromBytes(byte[] aValidatorBytes)
        {
            string wValidatorsXml = Encoding.UTF8.GetString(aValidatorBytes);
            XmlSerializer xml = new XmlSerializer(typeof(Validators));
            StringReader stringReader = new StringReader(wValidatorsXml);
            return (Validators)xml.Deserialize(stringReader);
        }

       
        
        /// <summary>
        /// Public callers always run with aApplyDefaultValues false, so default-value rules are
        /// excluded on this path.
        /// </summary>
        public string Validate(DataTable aDataTable, DataRow aDataRow, string aColumnName, out bool aAppliedValidation, ref ValidationRule aMatchingRule, string aPracticeCode = "", string aIntendedUIAction = "", string aStatus = "")
        {
            return Validate(aDataTable, aDataRow, aColumnName, out aAppliedValidation, ref aMatchingRule, aPracticeCode, aIntendedUIAction, aStatus, false);
        }
        /// <param name="aAppliedValidation">Since validators can match on absence of the row, we need this additional return variable telling us if the validator actually did get applied or 
        /// if no validation actually happened</param>
        internal string Validate(DataTable aDataTable, DataRow aDataRow, string aColumnName, out bool aAppliedValidation, ref ValidationRule aMatchingRule, string aPracticeCode = "", string aIntendedUIAction = "", string aStatus = "", bool aApplyDefaultValues = false)
        {
            // Resets both outputs up front, so a caller's earlier aMatchingRule is always
            // replaced, and a row that cannot be read returns "" with aAppliedValidation false.
            string message = "";
            aAppliedValidation = false;
            aMatchingRule = null;

            if (aDataRow != null) {
                if (aDataRow.RowState == DataRowState.Detached || aDataRow.RowState == DataRowState.Deleted) {
                    // Can't access the fields, so bail now before actually attempting to change any fields
                    return message;
                }
            }

            // get a list, highest priority to lowest priority
            var validators = mContainer.GetValidators(aDataTable.TableName, aColumnName, aPracticeCode, aIntendedUIAction, aApplyDefaultValues);
            // Ends as the last rule that failed, or the last allow-any or default-value rule
            // reached; each match overwrites the one before.
            ValidationRule matchedRule = null;

            if (validators != null && validators.Count > 0)
            {
                foreach (ValidationRule rule in validators)
                {
                    // Child-condition rules are evaluated only through ValidateChildren as part of
                    // a parent rule.
                    if (rule.IsChildCondition)
                    {
                        // only applies if called from a child validation.
                    }
                    else
                    {
                        // Default-value rules run only in default mode and all other rules only
                        // outside it, so the two modes never share a rule.
                        if ((aApplyDefaultValues && rule.ValidatorType != ValidatorType.DefaultValueValidator) || (!aApplyDefaultValues && rule.ValidatorType == ValidatorType.DefaultValueValidator))
                        {
                            // No match
                        }
                        else {
                            // Select applies the rule's filter to the whole table and skips the
                            // rule when this row is not among the results. With a null row the
                            // filter is not applied at all.
                            if (!string.IsNullOrEmpty(rule.AdditionalRowFilter) && aDataRow != null) {
                                var x = aDataRow.Table.Select(rule.AdditionalRowFilter).Where(r => r == aDataRow).ToArray();
                                if (x.Length == 0) {
                                    continue;
                                }
                            }
                            object outValue = null;
                            object parsedValue = null;
                            if (aColumnName != ValidationRule.sComputedExpression)
                            {
                                // Dotted field names are resolved through the table's lookup
                                // navigation. This uses the rule's FieldName rather than
                                // aColumnName.
                                if ((aDataTable is ILookupNavigation) && aDataRow != null && rule.FieldName.Contains(".")) {
                                    outValue = ((ILookupNavigation)aDataTable).GetValueFromDataTableDotColumn(aDataRow, rule.FieldName);
                                } else if (aDataRow != null) {
                                    outValue = aDataRow[aColumnName];
                                } else {
                                    
                                    // With no row, only the flag tables supply a value, taken from
                                    // the row for the rule's flag code; for other tables the value
                                    // stays null.
                                    if (aDataTable.TableName == "c_patient_x_flag" || aDataTable.TableName == "c_order_x_patient_flag")
                                    {
                                        outValue = GetFieldValueFromMatchingFlag(aDataTable, aColumnName, rule, outValue);
                                    }
                                }

                                // A null value becomes "" for range and domain rules. For a range
                                // rule, an unparsable value such as "" or "abc" also sets message
                                // to the rule's template before the rule itself runs.
                                parsedValue = ParseValue(outValue, ref message, rule);
                                // Interpretation text is validated against its PlainText column
                                // when present, which bypasses ParseValue's normalisation.
                                if (aDataTable.TableName == "c_interpretation" && rule.FieldName == "interpretation_text")
                                {
                                    parsedValue = GetPlainText(aDataTable, aDataRow, rule, parsedValue);
                                }
                                
                            }
                            else
                            {
                                // computed expression
                                if (string.IsNullOrEmpty(rule.Expression))
                                {
                                    continue;
                                }
                                // Compute aggregates over the table's rows that match
                                // ExpressionFilter; an aggregate over no rows returns DBNull,
                                // which ParseValue turns into "".
                                outValue = aDataTable.Compute(rule.Expression, rule.ExpressionFilter);
                                parsedValue = ParseValue(outValue, ref message, rule);
                            }

                            ValidationResults results;

                            // Rules tied to a status apply only once the passed status has reached
                            // it. Otherwise they apply only when the intended UI action maps to a
                            // status that has reached it. An empty status or an unmapped action
                            // skips the rule.
                            if (!string.IsNullOrEmpty(rule.OnOrAfterStatus))
                            {
                                if(aStatus == "")
                                {
                                    // can't apply the row if no status was passed in 
                                    continue;
                                }
                                else
                                {
                                    var compVal = mStatusComparer.Compare(rule.OnOrAfterStatus, aStatus);
                                    if (compVal > 0)
                                    {
                                        // "Xs" (random status) > "Draft" (rule status) 
                                        var actionStatus = "";
                                        if (!String.IsNullOrEmpty(aIntendedUIAction))
                                        {
                                            actionStatus = ActionStatusMapping.GetStatusFromAction(aIntendedUIAction);
                                        }
                                        // in our example, actionStatus should be "complete" because the user intends to "sign" this order.
                                        if (String.IsNullOrEmpty(actionStatus) || mStatusComparer.Compare(rule.OnOrAfterStatus, actionStatus) > 0)
                                        {
                                            // user doesn't actually intend to sign this order, so no validation applies
                                            continue;
                                        }
                                    }
                                }
                            }
                            
                            // Without children the rule counts as applied whatever its outcome;
                            // with children, ValidateChildren decides below.
                            if(rule.ChildValidators == null)
                            {
                                // If a rule has no children, then no further matching is needed to determine that a rule was applied.  A child validator must be specified if the rule did not actually get applied.
                                aAppliedValidation = true;
                            }

                            results = rule.Validate(parsedValue);


                            // A blank value is turned into a failure with the rule's template even
                            // when the rule passed it, unless the rule is negated or matches on no
                            // options selected. For example, a required domain rule given DBNull
                            // fails here.
                            if (results.IsValid && Convert.ToString(parsedValue) == "" && rule.MatchType != MatchTypeBehavior.NoOptionsSelected && !rule.Negated)
                            {
                                var results2 = new ValidationResults();
                                results2.AddResult(new ValidationResult(rule.MessageTemplate, aDataRow, aColumnName, rule.Name, rule.EntLibValidator));
                                results = results2;
                            }

                            // Allow-any and default-value rules match whether or not they pass, so
                            // they always become matchedRule when reached.
                            if (!results.IsValid || rule.ValidatorType == ValidatorType.AllowAnyInputValidator || rule.ValidatorType == ValidatorType.DefaultValueValidator)
                            {
                                matchedRule = rule;
                                // The first message is taken as is, and later ones are appended on
                                // a new line only when the text is not already contained in the
                                // message, so repeated templates appear once.
                                if (message == "" && results.ToArray().Length > 0)
                                {
                                    message = results.ToArray()[0].Message;
                                }
                                else if (results.ToArray().Length > 0 && message?.Contains(results.ToArray()[0].Message) == false)
                                {
                                    message += "\n" + results.ToArray()[0].Message;
                                }

                                // child validators should not go down their FAILURE/Warning path
                                if (rule.ChildValidators != null)
                                {
                                    bool wAppliedValidation;
                                    // The children's result replaces message rather than extending
                                    // it, so text gathered from earlier rules in this loop is
                                    // dropped.
                                    message = ValidateChildren(aDataTable, aDataRow, rule, results, out wAppliedValidation);
                                    if(wAppliedValidation)
                                    {
                                        aAppliedValidation = true;
                                    }
                                    // When the children produced no message and were not
                                    // satisfied, the rule no longer counts as matched, so no
                                    // warning wrapping or default-value name is returned for it.
                                    if (message == "" && !wAppliedValidation)
                                    {
                                        matchedRule = null;
                                    }
                                }

                                // Rules come from highest to lowest priority, so a failing
                                // billing-exception rule with a message stops lower-priority rules
                                // from being checked.
                                if (!results.IsValid && !string.IsNullOrEmpty(message) && rule.AlertType == ValidationFailureBehavior.BillingException)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
       
            aMatchingRule = matchedRule;

            // Placeholders such as {study_key} are filled from the row before the result is
            // wrapped.
            message = EnhanceValidationMessage(matchedRule, aDataTable, message, aDataRow);

            // A matched warning rule is wrapped even when message is empty, giving
            // "<Warning></Warning>", which callers treat as a non-empty result.
            if (matchedRule != null && matchedRule.AlertType == ValidationFailureBehavior.Warning)
            {
                return $"<Warning>{message}</Warning>";
            }
            else if (matchedRule != null && matchedRule.ValidatorType == ValidatorType.DefaultValueValidator && aApplyDefaultValues)
            {
                return matchedRule.Name;
            }

            return message;
            
            
        }

        /// <summary>
        /// True when any line, split on "\r" or "\n", contains the plain prefix or the opening tag
        /// anywhere. For example, "A\n - &lt;Warning&gt;B&lt;/Warning&gt;" is a warning.
        /// </summary>
        public static bool IsWarning(string aMessage)
        {
            if (String.IsNullOrEmpty(aMessage))
            {
                return false;
            }

            var allMessages = aMessage.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var message in allMessages)
            {
                if (message.Contains(CustomValidationHelper.WarningPrefix) || message.Contains("<Warning>"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// "&lt;Warning&gt;Missing X&lt;/Warning&gt;" becomes "Warning: Missing X"; non-warning
        /// text is returned unchanged and untrimmed.
        /// </summary>
        public static string GetWarningText(string aMessage)
        {
            if (IsWarning(aMessage))
            {
                return aMessage.Replace("<Warning>", CustomValidationHelper.WarningPrefix)
                    .Replace("</Warning>", "")
                    .Trim();
            }
            
            return aMessage;
        }


        /// <summary>
        /// After stripping warning markup, the text must equal a rule template exactly. Inactive
        /// rules are included, while a message with filled placeholders, a " - " prefix or several
        /// lines will not match.
        /// </summary>
        public bool DoesMessageMatchACustomValidationRule(string aMessage)
        {
            string wMessageText = string.IsNullOrEmpty(aMessage) ? "" : aMessage
                .Replace("<Warning>", "")
                .Replace("</Warning>", "")
                .Replace(WarningPrefix, "")
                .Trim();
            foreach (ValidationRule wValidator in mContainer.ValidatorCollection)
            {
                if (wValidator.MessageTemplate == wMessageText)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Falls back to the value passed in when there is no row, no PlainText column, or the rule
        /// is on another table or field.
        /// </summary>
        private static object GetPlainText(DataTable aDataTable, DataRow aDataRow, ValidationRule wValidator, object wParsedValue)
        {
            if (wValidator.DataTableName == "c_interpretation" && wValidator.FieldName == "interpretation_text" && aDataRow != null && aDataTable.Columns.Contains("PlainText"))
            {
                wParsedValue = Convert.ToString(aDataRow["PlainText"]);
            }
            return wParsedValue;
        }

        /// <summary>
        /// Takes the first non-deleted row whose flag code equals the rule's first domain member,
        /// compared case-sensitively; when no row matches, the incoming value is returned.
        /// </summary>
        private static object GetFieldValueFromMatchingFlag(DataTable aDataTable, string aColumnName, ValidationRule wValidator, object wFieldValue)
        {
            DataRow wTargetDataRow = null;
            wTargetDataRow = aDataTable.AsEnumerable().FirstOrDefault(x => x.RowState != DataRowState.Deleted && Convert.ToString(x["patient_flag_code"]) == wValidator.DomainMembers[0]);
            if (wTargetDataRow != null)
            {
                wFieldValue = wTargetDataRow[aColumnName];
            }
            return wFieldValue;
        }

        public static bool ContextRowRelatesToPrimaryStudy(DataRow aDataRow)
        {
            /// If a validation rule is being validated for a certain instantiation of a c_study/c_study_item (like a row of c_study), 
            /// this function checks to see if the instantiation is the primary study or study_item being considered in the Study/Order/Visit DS.  
            /// This is to conditionalize whether a child condition (like the existence of a child condition) is really valid.  
            /// For instance a child condition on the existence of a held push inherently only applies to the scientific study when it is primary, 
            /// and not when the study_item on the same DS is in the edit list for a follow up to study being performed today.
            /// 
            /// Of special note, we don't check here if the table matches in aDataRow.Table.TableName because it could be c_study_item_order or
            /// c_study_item_patient, etc.  But checking the primary row of tables "c_study" or "c_study_item" is sufficient.
            if (aDataRow == null)
            {
                return true; // just return true for validations that match against nil rows (i.e., table doesn't exist at all etc)
            }
            // The table name is kept separately because primary_table may be redirected to
            // c_study_item below.
            string target_table = aDataRow.Table.TableName;
            
            DataTable primary_table = aDataRow.Table;
            // Rows outside the Study DataSet, or with no primary row recorded, count as primary.
            // For example, a c_study_item_order row with study_item_key 7 is false when the
            // primary item's key is 9.
            if (primary_table.DataSet?.DataSetName == "Study")
            {
                if(aDataRow.Table.TableName.StartsWith("c_study_item"))
                {
                    primary_table = aDataRow.Table.DataSet.Tables["c_study_item"];  // each study_item has its own table in the DataSet.  This is so the linq-to-dataset mechanism can know what object to wrap the row in.
                }
                if (target_table == "c_study" && primary_table.ExtendedProperties.ContainsKey("PrimaryStudyRow") && (primary_table.ExtendedProperties["PrimaryStudyRow"] is DataRow))
                {
                    DataRow dr = (DataRow)primary_table.ExtendedProperties["PrimaryStudyRow"];
                    return (Convert.ToInt32(aDataRow["study_key"]) == Convert.ToInt32(dr["study_key"]));
                }
                else if (target_table.StartsWith("c_study_item") && primary_table.ExtendedProperties.ContainsKey("PrimaryStudyItemRow") && (primary_table.ExtendedProperties["PrimaryStudyItemRow"] is DataRow))
                {
                    DataRow dr = (DataRow)primary_table.ExtendedProperties["PrimaryStudyItemRow"];
                    return (Convert.ToInt32(aDataRow["study_item_key"]) == Convert.ToInt32(dr["study_item_key"]));
                }
            }
            return true;
        }

        #region private functions
        /// <summary>
        /// Without a matching row, the message is returned with its braces intact.
        /// </summary>
        private string EnhanceValidationMessage(ValidationRule aValidator, DataTable aDataTable, string aErrorMessage, DataRow aDataRow)
        {
            if (aValidator?.FieldName == ValidationRule.sComputedExpression)
            {
                // For computed-expression rules the first current row matching the rule's filter
                // supplies the placeholder values. A filter that Select rejects is ignored, and
                // the passed row is kept.
                try
                {
                    var x = aDataTable.Select(aValidator.ExpressionFilter, "", DataViewRowState.CurrentRows);
                    if (x.Length > 0)
                    {
                        aDataRow = x[0];
                    }
                }
                catch { }
            }

            if (aDataRow == null)
            {
                return aErrorMessage;
            }

            if (!string.IsNullOrEmpty(aErrorMessage) && aErrorMessage.Contains("{"))
            {
                // Splitting on both braces yields text fragments as well as names. "Value
                // {study_key} is {status}" gives "Value ", "study_key", " is ", "status" and "".
                // Only fragments without spaces are tried as columns, and names that resolve to
                // nothing stay in braces.
                var split = aErrorMessage.Split(new[] { '{', '}' });
                foreach (string s in split)
                {
                    if (!string.IsNullOrEmpty(s) && !s.Contains(" "))
                    {
                        string colName = s;
                        if (aDataRow.Table.Columns.Contains(colName))
                        {
                            aErrorMessage = aErrorMessage.Replace("{" + colName + "}", Convert.ToString(aDataRow[colName]));
                        }
                        else if (aDataRow.Table is ILookupNavigation && colName.Contains("."))
                        {
                            object outValue = ((ILookupNavigation)aDataRow.Table).GetValueFromDataTableDotColumn(aDataRow, colName);
                            aErrorMessage = aErrorMessage.Replace("{" + colName + "}", Convert.ToString(outValue));
                        }
                    }
                }
            }

            return aErrorMessage;
        }

        /// <summary>
        /// All active children must be satisfied, and a child is satisfied when any one of its
        /// gathered values passes. When they hold, the parent's raw template is returned if the
        /// parent produced at least one result; otherwise "" is returned with aAppliedValidation
        /// still true. Placeholders are filled later by the caller.
        /// </summary>
        private static string ValidateChildren(DataTable aDataTable, DataRow aDataRow, ValidationRule wValidator, ValidationResults wResults, out bool aAppliedValidation)
        {
            string wRetVal = "";
            bool wMassagedValidation = true;
            aAppliedValidation = false;

            if (wValidator.ChildValidators != null)
            {
                foreach (var wChild in wValidator.ChildValidators)
                {
                    if (wChild.ActiveFlag)
                    {
                        var wChildsTableRows = GetChildValidationFieldValues(wChild, aDataTable, aDataRow);
                        // see if the child tested true for existance of any row (hopefully there's just one) 
                        if (wChildsTableRows.Length == 0)
                        {
                            // A child with no values is skipped when it ignores nulls, and
                            // otherwise fails the whole set.
                            if (wChild.IgnoreNulls)
                            {
                                continue;
                            }
                            wMassagedValidation = false;
                            break;
                        }
                        bool pass = false;

                        foreach (object wObj in wChildsTableRows)
                        {
                            // Values that ParseValue rejects, such as text for a range child, are
                            // skipped rather than failing the child at once.
                            string message = null;
                            object wParsedValObj = wObj;
                            // the below call gets the numbers paired up the way we need.
                            wParsedValObj = ParseValue(wParsedValObj, ref message, wChild);
                            if (string.IsNullOrEmpty(message))
                            {
                                var valResults = wChild.Validate(wParsedValObj);
                                if (valResults.IsValid)
                                {
                                    pass = true;
                                    break;
                                }
                            }
                        }
                        if (!pass)
                        {
                            wMassagedValidation = false;
                            break;
                        }
                    }
                }
            }
            // The loop only checks that the parent's results are non-empty; the first result
            // itself is not read.
            if (wMassagedValidation)
            {
                foreach (ValidationResult result in wResults)
                {
                    wRetVal = wValidator.MessageTemplate;
                    break;
                }
                aAppliedValidation = true;
            }
            return wRetVal;
        }

        /// <summary>
        /// Normalises by rule type. DBNull becomes "". Range rules need a double, so "3.5" gives
        /// 3.5, while "x" keeps "x" and sets the message. Domain values are upper-cased and
        /// trimmed, so " ab " gives "AB". Date rules convert only when parsing succeeds. Parsing
        /// and upper-casing use the current culture.
        /// </summary>
        private static object ParseValue(Object aValue, ref string wRetVal, ValidationRule wValidator)
        {
            object wObj = aValue;
            if (wObj is System.DBNull)
            {
                wObj = string.Empty;
            }

            if (wValidator.ValidatorType == ValidatorType.RangeValidator)
            {
                if (double.TryParse(Convert.ToString(wObj), out double D))
                {
                    wObj = D;
                }
                else
                {
                    wRetVal = wValidator.MessageTemplate;
                }
            }
            else if (wValidator.ValidatorType == ValidatorType.DomainValidator)
            {
                // Don't care about case mismatch, compare as upcase
                wObj = Convert.ToString(wObj).ToUpper().Trim();
            }
            else if ((wValidator.ValidatorType == ValidatorType.DateTimeRangeValidator) || (wValidator.ValidatorType == ValidatorType.RelativeDateTimeValidator))
            {
                if (DateTime.TryParse(Convert.ToString(wObj), out DateTime timeResult))
                {
                    wObj = timeResult;
                }
            }

            return wObj;
        }

        /// <summary>
        /// A rule with a filter never matches a null row. Select leaves out deleted rows by
        /// default, so a deleted row fails any filter.
        /// </summary>
        private static bool DoesChildRuleMatchFilter(ValidationRule aChild, DataTable aDataTable, DataRow aDataRow)
        {
            if (!string.IsNullOrEmpty(aChild.AdditionalRowFilter))
            {
                if(aDataRow == null)
                {
                    return false;
                }
                var x = aDataRow.Table.Select(aChild.AdditionalRowFilter);
                return x.Contains(aDataRow);
            }
            return true;
        }


        /// <summary>
        /// Chooses the tables first. With no row, the same DataSet's copy of the child's table is
        /// used. A row on the child's own table uses the passed table. A DataSet with the same name
        /// is searched by table name. Otherwise related DataSets are found through the study
        /// container, which can yield one table per study.
        /// </summary>
        private static object[] GetChildValidationFieldValues(ValidationRule aChild, DataTable aDataTable, DataRow aDataRow)
        {
            // We will ignore same data set contraints, since children could have things fetched in multiple ways.  Allow manual exceptions
            // here in this function for source tables which are contained within the same DataSet where the starting rule DT resides.
            List<object> wChildsTableRows = new List<object>();

            // there's an interesting case that no data row was passed in, but we have a data table and our child is in that same table.

            List<DataTable> wDT = null;
            // This branch does not compare DataSet names, only whether the table exists in the
            // current DataSet.
            if (aDataRow == null && aDataTable != null && aDataTable.DataSet.Tables.Contains(aChild.DataTableName))
            {
                wDT = new List<DataTable>() { aDataTable.DataSet.Tables[aChild.DataTableName] };
            }
            else if (aDataRow != null && aChild.DataTableName == aDataRow.Table.TableName)
            {
                wDT = new List<DataTable>() { aDataTable };
            }
            else if (aChild.DataSetName == aDataTable.DataSet.DataSetName)
            {
                // special cases manually coded
                wDT = new List<DataTable>();
                // A same-named DataSet without the table leaves the list empty, so the child gets
                // no values.
                if (aDataTable.DataSet.Tables.Contains(aChild.DataTableName))
                {
                    wDT.Add(aDataTable.DataSet.Tables[aChild.DataTableName]);
                }
            }
            else
            {
                // First navigate to the correct studycontainer
                // Then back from STUDY, VISIT, or ORDER to find the related studycontainer
                // Then pass that in as the aContainer reference instead of aDataTable.DataSet
                IStudyContainer aContainer = GetStudyContainerFromDataSet(aDataTable.DataSet);
                DataSet[] wRelatedDS = null;

                // DataSets of a type GetStudyContainerFromDataSet does not recognise give no
                // container, and the child gets no values.
                if (aContainer != null)
                {
                    wRelatedDS = GetRelatedDataSetFromStudyContainer(aContainer, aChild.DataSetName);
                }
                if (wRelatedDS != null && wRelatedDS.Length > 0)
                {
                    foreach (var item in wRelatedDS)
                    {
                        if (wDT == null)
                        {
                            wDT = new List<DataTable>();
                        }
                        if (item.Tables.Contains(aChild.DataTableName))
                        {
                            wDT.Add(item.Tables[aChild.DataTableName]);
                        }
                    }
                }
            }

            if (wDT != null)
            {
                foreach (var wDataTable in wDT)
                {
                    // Computed children contribute one aggregate per table, whatever the row.
                    if (aChild.FieldName == ValidationRule.sComputedExpression)
                    {
                        wChildsTableRows.Add(wDataTable.Compute(aChild.Expression, aChild.ExpressionFilter));
                    }
                    else if (wDataTable.Columns.Contains(aChild.FieldName) || aChild.FieldName.Contains("."))
                    {
                        // When a primary study row is recorded, only its value counts, and the
                        // other c_study rows are ignored.
                        if (wDataTable.TableName == "c_study" && wDataTable.ExtendedProperties.ContainsKey("PrimaryStudyRow") && (wDataTable.ExtendedProperties["PrimaryStudyRow"] is DataRow))
                        {
                            DataRow wDR = (DataRow)wDataTable.ExtendedProperties["PrimaryStudyRow"];
                            wChildsTableRows.Add(wDR[aChild.FieldName]);
                        }
                        else if (wDataTable.TableName == "c_study_item" && wDataTable.ExtendedProperties.ContainsKey("PrimaryStudyItemRow") && (wDataTable.ExtendedProperties["PrimaryStudyItemRow"] is DataRow))
                        {
                            DataRow wDR = (DataRow)wDataTable.ExtendedProperties["PrimaryStudyItemRow"];
                            wChildsTableRows.Add(wDR[aChild.FieldName]);
                        }
                        else if (wDataTable.TableName.StartsWith("c_study_item") && wDataTable.ExtendedProperties.ContainsKey("PrimaryStudyItemRow") && (wDataTable.ExtendedProperties["PrimaryStudyItemRow"] is DataRow))
                        {
                            // Other c_study_item tables contribute rows sharing the primary item's
                            // key. With primary key 5 and rows keyed 5, 5 and 8, both rows keyed 5
                            // count, but when the child rule is on this same table only the row
                            // under validation does.
                            DataRow wDR = (DataRow)wDataTable.ExtendedProperties["PrimaryStudyItemRow"];
                            int wpsik = Convert.ToInt32(wDR["study_item_key"]);
                            foreach (DataRow queueRow in wDataTable.Rows)
                            {
                                if (queueRow.RowState == DataRowState.Deleted)
                                {
                                    continue;
                                }
                                int qsik = Convert.ToInt32(queueRow["study_item_key"]);
                                if (qsik == wpsik)
                                {
                                    if(aChild.DataTableName == wDataTable.TableName)
                                    {
                                        // self-referential rule of study_items may need this event; comparison by row equality
                                        if(queueRow == aDataRow)
                                        {
                                            wChildsTableRows.Add(queueRow[aChild.FieldName]);
                                        }
                                    }
                                    else
                                    {
                                        wChildsTableRows.Add(queueRow[aChild.FieldName]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Flag rows match their code against the child's first domain member,
                            // ignoring case, unlike the case-sensitive lookup in
                            // GetFieldValueFromMatchingFlag.
                            if (wDataTable.TableName == "c_patient_x_flag" || wDataTable.TableName == "c_order_x_patient_flag")
                            {
                                foreach (DataRow wDR in wDataTable.Select())
                                {
                                    if (string.Equals(Convert.ToString(wDR["patient_flag_code"]), aChild.DomainMembers[0], StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        wChildsTableRows.Add(wDR[aChild.FieldName]);
                                    }
                                }
                            }
                            else if (wDataTable.TableName == "c_interpretation")
                            {
                                // Only the latest interpretation row is considered, and it
                                // contributes nothing when the child's filter excludes it.
                                var wDR = wDataTable.Rows[ReportingDataSetHelper.GetLatestInterpretation(wDataTable.DataSet, "c_interpretation")];
                                if (DoesChildRuleMatchFilter(aChild, wDataTable, wDR))
                                {
                                    if (aChild.FieldName == "interpretation_text" && wDataTable.Columns.Contains("PlainText"))
                                    {
                                        wChildsTableRows.Add(wDR["PlainText"]);
                                    }
                                    else
                                    {
                                        wChildsTableRows.Add(wDR[aChild.FieldName]);
                                    }
                                }
                            }
                            else if (aChild.DataTableName == wDataTable?.TableName && wDataTable.Columns.Contains(aChild.FieldName) && aDataRow != null && aDataRow.Table == wDataTable) //  if it's in the what we passed in, and the row matches up, just return it
                            {
                                // The row under validation counts only when its active_flag is
                                // exactly "Y", so DBNull or any other value excludes it.
                                if (wDataTable.Columns.Contains("active_flag")) {
                                    if(Convert.ToString(aDataRow["active_flag"]) == "Y") {
                                        if (DoesChildRuleMatchFilter(aChild, wDataTable, aDataRow))
                                        {
                                            wChildsTableRows.Add(aDataRow[aChild.FieldName]);
                                        }
                                    }
                                }
                                else
                                {
                                    if (DoesChildRuleMatchFilter(aChild, wDataTable, aDataRow))
                                    {
                                        wChildsTableRows.Add(aDataRow[aChild.FieldName]);
                                    }
                                }
                            }
                            else
                            {
                                // Fallback: every non-deleted row passing the filter counts unless
                                // active_flag is exactly "N", so here a DBNull flag is included.
                                string wFieldName = aChild.FieldName;
                                bool wActiveFlagExists = wDataTable.Columns.Contains("active_flag");
                                foreach (DataRow wDataRow in wDataTable.Rows)
                                {
                                    if (DoesChildRuleMatchFilter(aChild, wDataTable, wDataRow) && wDataRow.RowState != DataRowState.Deleted)
                                    {
                                        if (wActiveFlagExists && Convert.ToString(wDataRow["active_flag"]) == "N")
                                        {
                                            continue;
                                        }

                                        if ((wDataTable is ILookupNavigation) && wDataRow != null && wFieldName.Contains("."))
                                        {
                                            object outValue = ((ILookupNavigation)wDataTable).GetValueFromDataTableDotColumn(wDataRow, wFieldName);
                                            wChildsTableRows.Add(outValue);
                                        }
                                        else if (aChild.DataTableName == wDataTable.TableName)
                                        {
                                            wChildsTableRows.Add(wDataRow[aChild.FieldName]);
                                        }
                                        else
                                        {
                                            wChildsTableRows.Add(wDataRow[aChild.FieldName]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return wChildsTableRows.ToArray();
        }

        /// Every scenario should have a related DataSet available */
        private static DataSet[] GetRelatedDataSetFromStudyContainer(IStudyContainer aContainer, string aDataSetName)
        {
            // A single container supplies its six DataSets. A multi-study container supplies
            // patient and visit plus the study and order of each contained container that has
            // rows. The result is filtered by DataSetName, so it can hold one Study DataSet per
            // study.
            DataSet[] wRelatedDS = null;
            if (aContainer.MultiStudyContainer == null || aContainer.MultiStudyContainer.Count() == 0)
            {
                wRelatedDS = new DataSet[] { (DataSet)aContainer.patient, (DataSet)aContainer.visit, (DataSet)aContainer.order, (DataSet)aContainer.study, (DataSet)aContainer.scanDocument, (DataSet)aContainer.imageRequest };
            }
            else
            {
                // Get all all study_items from each preceding study through a multistudycontainer
                List<DataSet> wSources = new List<DataSet>();
                wSources.Add((DataSet)aContainer.patient);
                wSources.Add((DataSet)aContainer.visit);
                foreach (var wContainer in aContainer.MultiStudyContainer.ToFullArray())
                {
                    if (wContainer.study != null && wContainer.study.c_study.Rows.Count > 0)
                    {
                        wSources.Add((DataSet)wContainer.study);
                    }
                    if (wContainer.order != null && wContainer.order.c_order.Rows.Count > 0)
                    {
                        wSources.Add((DataSet)wContainer.order);
                    }
                }
                wRelatedDS = wSources.ToArray();
            }

            // Null entries, such as a container without an order, are dropped before the name
            // test.
            return wRelatedDS.Where(x => x != null && x.DataSetName == aDataSetName).ToArray();
        }
        #region GetStudyContainerFromDataSet

        /// Take the DataSet and go up to the corresponding studycontainer 
        private static IStudyContainer GetStudyContainerFromDataSet(DataSet wDS)
        {
            // This recursive copy-already-pulled stuff was done because I don't want to change the constructor of Patient_DS, Visit_DS, Order_DS, and Study_DS to something besides "The sole owner is the StudyContainer" at this
            // point in the software lifecycle, and because pulling the StudyContainer may require SQL calls of its own and might be undesirable in many cases.  Also, it should be safe because we only access the parent
            // in this logical scope, we don't modify it.

            IStudyContainer wRetVal = null;
            // The first interface that matches decides the result, and a DataSet of none of these
            // types, or a null one, yields null.
            if (wDS is IPatientDS)
            {
                wRetVal = ((IPatientDS)wDS).StudyContainer;
            }
            else if (wDS is IVisitDS)
            {
                wRetVal = ((IVisitDS)wDS).StudyContainer;
            }
            else if (wDS is IOrderDS)
            {
                wRetVal = ((IOrderDS)wDS).StudyContainer;
            }
            else if (wDS is IStudyDS)
            {
                wRetVal = ((IStudyDS)wDS).StudyContainer;
            }
            else if (wDS is IScanDocumentDS)
            {
                wRetVal = ((IScanDocumentDS)wDS).StudyContainer;
            }
            else if (wDS is IImageRequestDS)
            {
                wRetVal = ((IImageRequestDS)wDS).StudyContainer;
            }
            else if (wDS is IScanDocumentListDS)
            {
                wRetVal = ((IScanDocumentListDS)wDS).StudyContainer;
            }
            return wRetVal;
        }

        /// <summary>
        /// A row whose table belongs to no DataSet passes null on and gets null back.
        /// </summary>
        public static IStudyContainer getStudyContainerFromDataRow(DataRow dataRow)
        {
            DataSet wDS = dataRow.Table.DataSet;
            return GetStudyContainerFromDataSet(wDS);
        }

        public static IStudyContainer getStudyContainerFromDataTable(DataTable aDataTable) {
            DataSet wDS = aDataTable.DataSet;
            return GetStudyContainerFromDataSet(wDS);
        }
        #endregion
        /// GetStudyContainerFromDataSet
        #endregion

        internal Validators GetValidatorsByValidatorType(ValidatorType validatorType)
        {
            // These members forward to the shared rule container without further logic.
            return mContainer.GetValidatorsByValidatorType(validatorType);
        }

        internal ValidationRule GetValidatorByName(string aName)
        {
            return mContainer.GetValidatorByName(aName);
        }

        public bool DoesTableHaveCustomValidation(string aTableName)
        {
            return mContainer.DoesTableHaveCustomValidation(aTableName);
        }
        public bool DoesColumnHaveCustomValidation(string aFieldName)
        {
            return mContainer.DoesColumnHaveCustomValidation(aFieldName);
        }

        public bool DoesTableHaveComputedExpressions(string aTableName)
        {
            return mContainer.DoesTableHaveComputedExpressions(aTableName);
        }

        public void Initialize(DataSet wValidation, List<ValidationFailureBehavior> aRuleTypes, Func<DataSet, List<ValidationFailureBehavior>, Validators> aValidationRowAdapterBuildFromValidationLookup = null)
        {
            // Rule types and the optional builder delegate go straight to the container, which
            // every instance of this class reads from.
            mContainer.Initialize(wValidation, aRuleTypes, aValidationRowAdapterBuildFromValidationLookup);
        }

        public void ReInitialize(DataSet wValidation, List<ValidationFailureBehavior> aRuleTypes, Func<DataSet, List<ValidationFailureBehavior>, Validators> aValidationRowAdapterBuildFromValidationLookup = null)
        {
            mContainer.ReInitialize(wValidation, aRuleTypes, aValidationRowAdapterBuildFromValidationLookup);
        }

        public bool DoesColumnHaveCustomValidationMessage(string wFieldName, string aMessage)
        {
            // Active rules on the field match when the template equals the message. Warning rules
            // also match when the message ends with the template, so "Warning: Missing X" matches
            // the template "Missing X".
            return DoesColumnHaveCustomValidation(wFieldName) && this.mContainer.ValidatorCollection.Any(x => (x.FieldName == wFieldName) && ((x.AlertType == ValidationFailureBehavior.Warning && aMessage.EndsWith(x.MessageTemplate)) || x.MessageTemplate == aMessage) && x.ActiveFlag);
        }


        internal string ValidateExpressions(System.Windows.Forms.Control aContentBase, DataTable aTable, string aPracticeCode) {
            // Tables without custom validation return "" without looking up a container.
            if (DoesTableHaveCustomValidation(aTable.TableName)) {
                IStudyContainer wStudyContainer = GetStudyContainerFromDataSet(aTable.DataSet);
                bool wAppliedValidation = false;
                // The status used for OnOrAfterStatus gating is the highest status found in the
                // container, and the intended action is read from the container too.
                string wStatus = ExamStatusHelper.GetMaxStatusFromContainer(wStudyContainer);
                ValidationRule wMatchingRule = null;
                // A null row and the computed-expression column mean only table-level expression
                // rules are evaluated.
                var msg = Validate(aTable, null, ValidationRule.sComputedExpression, out wAppliedValidation, ref wMatchingRule, aPracticeCode, Convert.ToString(wStudyContainer.IntendedUIAction), wStatus);
                return msg;
            }
            return "";
        }
    }
}
