/*
 * Maps each validator type to the names of the rule properties it needs, in a table built once by
 * the static constructor. ValidationRule.ValidateRuleConfig reads each listed name by reflection
 * and reports the first one that is null or an empty array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonLib.Validation
{
    internal static class RequiredProperties
    {
        /// <summary>
        /// Types with no entry here, such as NotNull, have no required properties.
        /// </summary>
        private static Dictionary<ValidatorType, List<string>> mRequiredByType;

        static RequiredProperties()
        {
            mRequiredByType = new Dictionary<ValidatorType, List<string>>();

            mRequiredByType.Add(ValidatorType.RangeValidator, new List<string>() { "LowerBound", "UpperBound", "IgnoreNulls" });
            mRequiredByType.Add(ValidatorType.DomainValidator, new List<string>() { "DomainMembers", "IgnoreNulls" });
            mRequiredByType.Add(ValidatorType.StringLengthValidator, new List<string>() { "UpperBound", "LowerBound", "IgnoreNulls" });
            mRequiredByType.Add(ValidatorType.RegexValidator, new List<string>() { "RegexPattern", "IgnoreNulls" });
            mRequiredByType.Add(ValidatorType.DateTimeRangeValidator, new List<string>() { "UpperBound", "LowerBound", "IgnoreNulls" });
            mRequiredByType.Add(ValidatorType.RelativeDateTimeValidator, new List<string>() { "UpperBound", "LowerBound", "LowerBoundUnit", "UpperBoundUnit", "IgnoreNulls" });
            mRequiredByType.Add(ValidatorType.AllowAnyInputValidator, new List<string>() { });
            mRequiredByType.Add(ValidatorType.DefaultValueValidator, new List<string>() { "DefaultValue" });
        }

        /// <summary>
        /// Returns false for a type with no entry; the property name match is case-sensitive.
        /// </summary>
        public static bool IsRequiredProperty(ValidatorType aValidatorType, string wPropertyName)
        {
            return mRequiredByType.ContainsKey(aValidatorType) && mRequiredByType[aValidatorType].Contains(wPropertyName);
        }

        /// <summary>
        /// ToArray returns a new array on each call, so callers cannot change the table. The result
        /// is empty for NotNull, which has no entry, and for AllowAnyInputValidator, whose list is
        /// empty.
        /// </summary>
        public static string[] GetRequiredProperties(ValidatorType aType)
        {
            if (mRequiredByType.ContainsKey(aType))
            {
                return mRequiredByType[aType].ToArray();
            }
            return new string[] { };
        }
    }
}
