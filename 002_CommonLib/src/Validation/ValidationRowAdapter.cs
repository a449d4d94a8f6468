/*
 * Converts rows of the l_validation_rule table into a Validators collection of ValidationRule
 * objects, and writes such a collection back into that table. Loading runs in two passes: first
 * the rows with no parent code, filtered by alert type, then the child rows, each of which
 * attaches to a parent already loaded under that name. When one row fails, the exception is caught
 * and a rule code is put on a skip list so later children of that parent are passed over. The
 * error is logged through a static dictionary shared by all calls and threads, which holds back
 * repeats until the table's latest last_updated value changes. Saving walks each rule and recurses
 * into its children, writing DBNull where loading would turn DBNull into an empty string or
 * DateTimeUnit.None.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Concurrent;

namespace CommonLib.Validation
{
	public static class ValidationRowAdapter
	{
		/// <summary>
		/// Maps a rule code to the table's max(last_updated) text at the time that code's error was
		/// last logged.
		/// </summary>
		private static ConcurrentDictionary<string, string> exceptionDictionary = new ConcurrentDictionary<string, string>();

		/// <summary>
		/// A null or empty aListOfTypesToLoad loads every alert type. Child rows are not filtered
		/// by their own alert type; they are kept or skipped only through their parent's code.
		/// </summary>
		public static Validators BuildFromValidationLookup(DataSet aValidationDS, List<ValidationFailureBehavior> aListOfTypesToLoad = null)
		{
			Validators validators = new Validators();
			// Codes of parent rules that were filtered out or failed, plus parents of failed
			// children; any child whose parent code is listed here is skipped.
			List<string> list = new List<string>();
			// Parents are loaded first so that each child can find its parent among the rules
			// already in validators.
			DataRow[] array = (from x in aValidationDS.Tables["l_validation_rule"].AsEnumerable()
			where x.IsNull("parent_validation_rule_code")
			select x).ToArray<DataRow>();
			foreach (DataRow dataRow in array)
			{
				if (!AlertTypeMatchesList(aListOfTypesToLoad, Convert.ToString(dataRow["alert_type"])))
				{
					list.Add(Convert.ToString(dataRow["validation_rule_code"]));
				}
				else
				{
					try
					{
						AddValidatorFromRow(validators, dataRow);
					}
					catch (Exception wException)
					{
						string text = Convert.ToString(dataRow["validation_rule_code"]);
						list.Add(text);
						// A failed parent is logged under its own code.
						RemoveRepetitiveError(text, dataRow, wException);
					}
				}
			}
			// Child rows are processed in table order.
			array = (from x in aValidationDS.Tables["l_validation_rule"].AsEnumerable()
			where !x.IsNull("parent_validation_rule_code")
			select x).ToArray<DataRow>();
			foreach (DataRow dataRow2 in array)
			{
				try
				{
					if (list.Contains(Convert.ToString(dataRow2["parent_validation_rule_code"])))
					{
						continue;
					}
					AddValidatorFromRow(validators, dataRow2);
				}
				catch (Exception wException2)
				{
					// The parent's code is recorded, not the child's. If parent P has children C1
					// and C2 and C1 throws, P goes on the list and C2 is skipped, while P and any
					// siblings loaded before C1 stay in validators.
					string text2 = Convert.ToString(dataRow2["parent_validation_rule_code"]);
					list.Add(text2);
					RemoveRepetitiveError(text2, dataRow2, wException2);
				}
			}
			return validators;
		}
		/// <summary>
		/// Logs an error at most once per rule code for each value of the table's latest
		/// last_updated.
		/// </summary>
		private static void RemoveRepetitiveError(string wValidationRuleCode, DataRow wRow, Exception e)
		{
			// The maximum is taken over every row in the table, so an edit to any rule row allows
			// every code to be logged again.
			string text = wRow.Table.Compute("max(last_updated)", "").ToString();
			// Both branches add and log the first time a code is seen; only the empty-dictionary
			// branch also writes the verbose line.
			if (!exceptionDictionary.IsEmpty)
			{
				if (!exceptionDictionary.ContainsKey(wValidationRuleCode))
				{
					exceptionDictionary.TryAdd(wValidationRuleCode, text);
					Logger.WriteError(" TryAdd Caught exception on rule " + wValidationRuleCode + " -- " + e.ToString());
					return;
				}
				string value;
				exceptionDictionary.TryGetValue(wValidationRuleCode, out value);
				// Code X is logged at stamp A, and a later load that fails on X with stamp A stays
				// silent. Once an edit raises the maximum to B, X is logged once more and stored
				// as B.
				if (!exceptionDictionary.ContainsKey(wValidationRuleCode) || !value.Equals(text))
				{
					Logger.WriteError("TryUpdate Caught exception on rule  " + wValidationRuleCode + "--" + e.ToString());
					// TryUpdate replaces the value only if it still equals the one read, so if
					// another thread has stored a newer stamp, that stamp is kept.
					exceptionDictionary.TryUpdate(wValidationRuleCode, text, value);
					return;
				}
			}
			else if (!exceptionDictionary.ContainsKey(wValidationRuleCode))
			{
				Logger.WriteVerbose("Validation rule is added");
				exceptionDictionary.TryAdd(wValidationRuleCode, text);
				Logger.WriteError(" TryAdd Caught exception on rule " + wValidationRuleCode + " -- " + e.ToString());
			}
		}
		private static bool AlertTypeMatchesList(List<ValidationFailureBehavior> aListOfTypesToLoad, string aAlertType)
		{
			// The alert_type text is compared with each enum member's name, ignoring case.
			return aListOfTypesToLoad == null || aListOfTypesToLoad.Count == 0 || aListOfTypesToLoad.Any((ValidationFailureBehavior x) => x.ToString().Equals(aAlertType, StringComparison.CurrentCultureIgnoreCase));
		}
		private static void AddValidatorFromRow(Validators aValidators, DataRow aRuleRow)
		{
			ValidationRule validationRule = new ValidationRule();
			// Only an exact "Y" gives true; "y", "N" or DBNull (read as an empty string) give
			// false.
			validationRule.ActiveFlag = (Convert.ToString(aRuleRow["active_flag"]) == "Y");
			// Enum.Parse throws on an empty or unknown name. The exception reaches
			// BuildFromValidationLookup, which drops the rule.
			validationRule.AlertType = (ValidationFailureBehavior)Enum.Parse(typeof(ValidationFailureBehavior), Convert.ToString(aRuleRow["alert_type"]));
			validationRule.DataSetName = Convert.ToString(aRuleRow["data_set_name"]);
			validationRule.DataTableName = Convert.ToString(aRuleRow["data_table_name"]);
			validationRule.FieldName = Convert.ToString(aRuleRow["field_name"]);
			validationRule.Negated = (!aRuleRow.IsNull("negated_flag") && Convert.ToString(aRuleRow["negated_flag"]) == "Y");
			validationRule.IgnoreNulls = (Convert.ToString(aRuleRow["ignore_nulls_flag"]) == "Y");
			validationRule.IntendedUIAction = (aRuleRow.IsNull("intended_ui_action") ? "" : Convert.ToString(aRuleRow["intended_ui_action"]));
			validationRule.IsChildCondition = !aRuleRow.IsNull("parent_validation_rule_code");
			validationRule.LowerBound = (aRuleRow.IsNull("lower_bound") ? "" : Convert.ToString(aRuleRow["lower_bound"]));
			// A null unit becomes None, and SaveSingleRule writes None back as DBNull.
			validationRule.LowerBoundUnit = (aRuleRow.IsNull("lower_bound_unit") ? DateTimeUnit.None : ((DateTimeUnit)Enum.Parse(typeof(DateTimeUnit), Convert.ToString(aRuleRow["lower_bound_unit"]))));
			validationRule.UpperBound = (aRuleRow.IsNull("upper_bound") ? "" : Convert.ToString(aRuleRow["upper_bound"]));
			validationRule.UpperBoundUnit = (aRuleRow.IsNull("upper_bound_unit") ? DateTimeUnit.None : ((DateTimeUnit)Enum.Parse(typeof(DateTimeUnit), Convert.ToString(aRuleRow["upper_bound_unit"]))));
			validationRule.ValidatorType = (ValidatorType)Enum.Parse(typeof(ValidatorType), Convert.ToString(aRuleRow["validator_type"]));
			MatchTypeBehavior valueResult;
			// Unlike the other enum columns, an unknown or empty match_type falls back to Default
			// instead of failing.
			if (Enum.TryParse(Convert.ToString(aRuleRow["match_type"]), out valueResult))
			{
				validationRule.MatchType = valueResult;
			}
			else
			{
				validationRule.MatchType = MatchTypeBehavior.Default;
			}
			validationRule.PracticeCode = (aRuleRow.IsNull("practice_code") ? "" : Convert.ToString(aRuleRow["practice_code"]));
			validationRule.RegexPattern = (aRuleRow.IsNull("regex_pattern") ? "" : Convert.ToString(aRuleRow["regex_pattern"]));
			validationRule.OnOrAfterStatus = (aRuleRow.IsNull("on_or_after_status_code") ? "" : Convert.ToString(aRuleRow["on_or_after_status_code"]));
			validationRule.MessageTemplate = (aRuleRow.IsNull("message_template") ? "" : Convert.ToString(aRuleRow["message_template"]));
			validationRule.Name = Convert.ToString(aRuleRow["validation_rule_code"]);
			validationRule.DefaultValue = (aRuleRow.IsNull("default_value") ? "" : Convert.ToString(aRuleRow["default_value"]));
			validationRule.Expression = (aRuleRow.IsNull("expression") ? "" : Convert.ToString(aRuleRow["expression"]));
			validationRule.ExpressionFilter = (aRuleRow.IsNull("expression_filter") ? "" : Convert.ToString(aRuleRow["expression_filter"]));
			// The column is optional. When it is absent, AdditionalRowFilter keeps its default.
			if (aRuleRow.Table.Columns.Contains("additional_row_filter"))
			{
				validationRule.AdditionalRowFilter = (aRuleRow.IsNull("additional_row_filter") ? "" : Convert.ToString(aRuleRow["additional_row_filter"]));
			}
			// When the column is null, DomainMembers is left unset.
			if (!aRuleRow.IsNull("domain_members"))
			{
				validationRule.DomainMembers = DeserializeDomainMembers(aRuleRow);
			}
			// The child is linked into its parent's ChildValidators before ValidateRuleConfig
			// runs. If that check then fails, the child is unlinked from the parent again and is
			// never added to the collection.
			if (validationRule.IsChildCondition)
			{
				// The parent is looked up by Name among rules already in aValidators, which can
				// include children added earlier in the second pass. If none matches, the rule is
				// added on its own with IsChildCondition true and no ParentValidator.
				ValidationRule validationRule2 = aValidators.FirstOrDefault((ValidationRule x) => x.Name.Equals(Convert.ToString(aRuleRow["parent_validation_rule_code"])));
				if (validationRule2 != null)
				{
					validationRule.ParentValidator = validationRule2;
					// ChildValidators is an array, so a new array is built with this child
					// appended.
					List<ValidationRule> list = new List<ValidationRule>();
					if (validationRule2.ChildValidators != null && validationRule2.ChildValidators.Length != 0)
					{
						list.AddRange(validationRule2.ChildValidators);
					}
					list.Add(validationRule);
					validationRule2.ChildValidators = list.ToArray();
				}
			}
			// Any non-empty result from ValidateRuleConfig counts as a failure, and its text is
			// not passed on.
			if (!string.IsNullOrEmpty(validationRule.ValidateRuleConfig()))
			{
				if (validationRule.ParentValidator != null && validationRule.ParentValidator.ChildValidators != null)
				{
					validationRule.ParentValidator.ChildValidators = validationRule.ParentValidator.ChildValidators.Where((ValidationRule x) => x != validationRule).ToArray();
				}
				throw new ArgumentException("error building validation rule");
			}
			// Children go into the same flat collection as their parents.
			aValidators.Add(validationRule);
		}
		private static string[] DeserializeDomainMembers(DataRow wRow)
		{
			// This placeholder is always replaced. Text that the string[] serializer cannot read
			// throws InvalidOperationException, which drops the rule.
			string[] array = new string[0];
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(string[]));
			using (StringReader stringReader = new StringReader(Convert.ToString(wRow["domain_members"])))
			{
				array = (string[])xmlSerializer.Deserialize(stringReader);
			}
			return array;
		}
		private static string SerializeDomainMembers(ValidationRule aRule)
		{
			// An empty string means no members, and SaveSingleRule stores it as DBNull.
			if (aRule.DomainMembers == null || aRule.DomainMembers.Length == 0)
			{
				return string.Empty;
			}
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(string[]));
			using (StringWriter stringWriter = new StringWriter())
			{
				xmlSerializer.Serialize(stringWriter, aRule.DomainMembers);
				return stringWriter.ToString();
			}
		}
		/// <summary>
		/// Children loaded by BuildFromValidationLookup are also in the collection, so they can be
		/// written twice. The second write finds the row by Name and sets it again from the same
		/// rule.
		/// </summary>
		public static void SaveRulesToDataSet(Validators aValidators, DataSet aValidationRulesDS)
		{
			foreach (ValidationRule wRule in aValidators)
			{
				SaveSingleRule(aValidationRulesDS, wRule);
			}
		}
		private static void SaveSingleRule(DataSet aValidationRulesDS, ValidationRule wRule)
		{
			// Rows.Find requires a primary key on the table, and the rule's Name is looked up as
			// that key. A row that is found is updated in place.
			DataRow dataRow = aValidationRulesDS.Tables["l_validation_rule"].Rows.Find(wRule.Name);
			if (dataRow == null)
			{
				dataRow = aValidationRulesDS.Tables["l_validation_rule"].NewRow();
			}
			// A child whose parent row is not in the table is not written, and a row just created
			// stays detached and is discarded. If a child is reached in the flat loop before its
			// parent, it is skipped here and then written during the parent's recursion.
			if (wRule.IsChildCondition && aValidationRulesDS.Tables["l_validation_rule"].Rows.Find(wRule.ParentValidator?.Name) == null)
			{
				return;
			}
			dataRow["active_flag"] = (wRule.ActiveFlag ? "Y" : "N");
			dataRow["alert_type"] = wRule.AlertType.ToString();
			dataRow["match_type"] = (string.IsNullOrEmpty(wRule.MatchType.ToString()) ? MatchTypeBehavior.Default.ToString() : wRule.MatchType.ToString());
			dataRow["data_set_name"] = wRule.DataSetName;
			dataRow["data_table_name"] = wRule.DataTableName;
			dataRow["field_name"] = wRule.FieldName;
			// Serializing writes the members as XML text; empty or missing members become DBNull
			// below.
			dataRow["domain_members"] = SerializeDomainMembers(wRule);
			if (Convert.ToString(dataRow["domain_members"]) == "")
			{
				dataRow["domain_members"] = DBNull.Value;
			}
			dataRow["validation_rule_code"] = wRule.Name;
			dataRow["negated_flag"] = (wRule.Negated ? "Y" : "N");
			dataRow["ignore_nulls_flag"] = (wRule.IgnoreNulls ? "Y" : "N");
			if (string.IsNullOrEmpty(wRule.IntendedUIAction))
			{
				dataRow["intended_ui_action"] = DBNull.Value;
			}
			else
			{
				dataRow["intended_ui_action"] = wRule.IntendedUIAction;
			}
			if (string.IsNullOrEmpty(wRule.OnOrAfterStatus))
			{
				dataRow["on_or_after_status_code"] = DBNull.Value;
			}
			else
			{
				dataRow["on_or_after_status_code"] = wRule.OnOrAfterStatus;
			}
			if (string.IsNullOrEmpty(wRule.LowerBound))
			{
				dataRow["lower_bound"] = DBNull.Value;
			}
			else
			{
				dataRow["lower_bound"] = wRule.LowerBound;
			}
			if (wRule.LowerBoundUnit == DateTimeUnit.None)
			{
				dataRow["lower_bound_unit"] = DBNull.Value;
			}
			else
			{
				dataRow["lower_bound_unit"] = wRule.LowerBoundUnit.ToString();
			}
			if (string.IsNullOrEmpty(wRule.UpperBound))
			{
				dataRow["upper_bound"] = DBNull.Value;
			}
			else
			{
				dataRow["upper_bound"] = wRule.UpperBound;
			}
			if (wRule.UpperBoundUnit == DateTimeUnit.None)
			{
				dataRow["upper_bound_unit"] = DBNull.Value;
			}
			else
			{
				dataRow["upper_bound_unit"] = wRule.UpperBoundUnit.ToString();
			}
			if (string.IsNullOrEmpty(wRule.MessageTemplate))
			{
				dataRow["message_template"] = DBNull.Value;
			}
			else
			{
				dataRow["message_template"] = wRule.MessageTemplate;
			}
			if (string.IsNullOrEmpty(wRule.PracticeCode))
			{
				dataRow["practice_code"] = DBNull.Value;
			}
			else
			{
				dataRow["practice_code"] = wRule.PracticeCode;
			}
			if (string.IsNullOrEmpty(wRule.RegexPattern))
			{
				dataRow["regex_pattern"] = DBNull.Value;
			}
			else
			{
				dataRow["regex_pattern"] = wRule.RegexPattern;
			}
			if (string.IsNullOrEmpty(wRule.DefaultValue))
			{
				dataRow["default_value"] = DBNull.Value;
			}
			else
			{
				dataRow["default_value"] = wRule.DefaultValue;
			}
			if (string.IsNullOrEmpty(wRule.Expression))
			{
				dataRow["expression"] = DBNull.Value;
			}
			else
			{
				dataRow["expression"] = wRule.Expression;
			}
			if (string.IsNullOrEmpty(wRule.ExpressionFilter))
			{
				dataRow["expression_filter"] = DBNull.Value;
			}
			else
			{
				dataRow["expression_filter"] = wRule.ExpressionFilter;
			}
			dataRow["validator_type"] = wRule.ValidatorType.ToString();
			if (wRule.ParentValidator == null)
			{
				dataRow["parent_validation_rule_code"] = DBNull.Value;
			}
			else
			{
				dataRow["parent_validation_rule_code"] = wRule.ParentValidator.Name;
			}
			// This column is optional in the table, so it is written only when the column is present.
			if (dataRow.Table.Columns.Contains("additional_row_filter"))
			{
				if (string.IsNullOrEmpty(wRule.AdditionalRowFilter))
				{
					dataRow["additional_row_filter"] = DBNull.Value;
				}
				else
				{
					dataRow["additional_row_filter"] = wRule.AdditionalRowFilter;
				}
			}
			// A newly created row is added only after all its columns are set.
			if (dataRow.RowState == DataRowState.Detached)
			{
				aValidationRulesDS.Tables["l_validation_rule"].Rows.Add(dataRow);
			}
			if (wRule.ChildValidators != null && wRule.ChildValidators.Length != 0)
			{
				ValidationRule[] childValidators = wRule.ChildValidators;
				foreach (ValidationRule validationRule in childValidators)
				{
					// ParentValidator is set to wRule so the child's parent_validation_rule_code
					// is wRule.Name, and the check above finds the row just written.
					validationRule.ParentValidator = wRule;
					SaveSingleRule(aValidationRulesDS, validationRule);
				}
			}
		}
	}
}
