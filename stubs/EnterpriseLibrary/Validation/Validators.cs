// Stand-in for Enterprise Library 5 Validation's validators
// (Microsoft.Practices.EnterpriseLibrary.Validation.Validators): not-null, range, domain, string
// length, regular expression, date range and relative date range. A value passes when it meets
// the check, or, for a negated validator, when it does not; a null value (or one of the wrong
// type) fails every check but not-null's negated form.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    public enum RangeBoundaryType
    {
        Ignore,
        Inclusive,
        Exclusive
    }

    public enum DateTimeUnit
    {
        None,
        Second,
        Minute,
        Hour,
        Day,
        Month,
        Year
    }

    /// <summary>
    /// Marks a property that must not be null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
    public class NotNullValidatorAttribute : Attribute
    {
        /// <summary>
        /// In this stub the attribute only holds its settings and derives from Attribute alone,
        /// unlike the library's, which derives from ValidatorAttribute and builds a
        /// NotNullValidator.
        /// </summary>
        public bool Negated { get; set; }
        public string MessageTemplate { get; set; }
    }

    /// <summary>
    /// A validator whose message depends on whether it is negated.
    /// </summary>
    public abstract class ValueValidator : Validator
    {
        protected ValueValidator(string messageTemplate, string tag, bool negated)
            : base(messageTemplate, tag)
        {
            Negated = negated;
        }

        public bool Negated { get; private set; }

        protected abstract string DefaultNonNegatedMessageTemplate { get; }
        protected abstract string DefaultNegatedMessageTemplate { get; }

        protected void LogFailure(ValidationResults aResults, object aObjectToValidate, object aTarget, string aKey)
        {
            string wTemplate = MessageTemplate ?? (Negated ? DefaultNegatedMessageTemplate : DefaultNonNegatedMessageTemplate);
            LogValidationResult(aResults, FormatMessage(wTemplate, aObjectToValidate, aKey), aTarget, aKey);
        }

        /// <summary>
        /// Logs a failure when the value is null, when it is not a T, or when the check's outcome
        /// equals Negated.
        /// </summary>
        protected void Check<T>(object aObjectToValidate, object aTarget, string aKey, ValidationResults aResults, Func<T, bool> aIsValid)
        {
            if (aObjectToValidate == null || !(aObjectToValidate is T) || aIsValid((T)aObjectToValidate) == Negated)
            {
                LogFailure(aResults, aObjectToValidate, aTarget, aKey);
            }
        }
    }

    public class NotNullValidator : ValueValidator
    {
        public NotNullValidator()
            : this(false, null)
        {
        }

        public NotNullValidator(bool negated, string messageTemplate)
            : base(messageTemplate, null, negated)
        {
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if ((objectToValidate == null) != Negated)
            {
                LogFailure(validationResults, objectToValidate, currentTarget, key);
            }
        }

        protected override string DefaultNonNegatedMessageTemplate { get { return "The value cannot be null."; } }
        protected override string DefaultNegatedMessageTemplate { get { return "The value must be null."; } }
    }

    internal static class Bounds
    {
        public static bool InRange<T>(T aValue, T aLower, RangeBoundaryType aLowerType, T aUpper, RangeBoundaryType aUpperType) where T : IComparable
        {
            int wLower = aValue.CompareTo(aLower);
            int wUpper = aValue.CompareTo(aUpper);
            return (aLowerType == RangeBoundaryType.Ignore || wLower > 0 || (wLower == 0 && aLowerType == RangeBoundaryType.Inclusive))
                && (aUpperType == RangeBoundaryType.Ignore || wUpper < 0 || (wUpper == 0 && aUpperType == RangeBoundaryType.Inclusive));
        }
    }

    public class RangeValidator<T> : ValueValidator where T : IComparable
    {
        private readonly T mLowerBound;
        private readonly RangeBoundaryType mLowerBoundType;
        private readonly T mUpperBound;
        private readonly RangeBoundaryType mUpperBoundType;

        public RangeValidator(T lowerBound, RangeBoundaryType lowerBoundType, T upperBound, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            mLowerBound = lowerBound;
            mLowerBoundType = lowerBoundType;
            mUpperBound = upperBound;
            mUpperBoundType = upperBoundType;
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            Check<T>(objectToValidate, currentTarget, key, validationResults, x => Bounds.InRange(x, mLowerBound, mLowerBoundType, mUpperBound, mUpperBoundType));
        }

        protected override string DefaultNonNegatedMessageTemplate { get { return "The value must fall within the range \"" + mLowerBound + "\" to \"" + mUpperBound + "\"."; } }
        protected override string DefaultNegatedMessageTemplate { get { return "The value must not fall within the range \"" + mLowerBound + "\" to \"" + mUpperBound + "\"."; } }
    }

    public class DomainValidator<T> : ValueValidator
    {
        private readonly List<T> mDomain;

        public DomainValidator(IEnumerable<T> domain, string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            mDomain = domain.ToList();
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            Check<T>(objectToValidate, currentTarget, key, validationResults, x => mDomain.Contains(x));
        }

        protected override string DefaultNonNegatedMessageTemplate { get { return "The value is not part of the domain."; } }
        protected override string DefaultNegatedMessageTemplate { get { return "The value is part of the domain."; } }
    }

    public class StringLengthValidator : ValueValidator
    {
        private readonly int mLowerBound;
        private readonly RangeBoundaryType mLowerBoundType;
        private readonly int mUpperBound;
        private readonly RangeBoundaryType mUpperBoundType;

        public StringLengthValidator(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            mLowerBound = lowerBound;
            mLowerBoundType = lowerBoundType;
            mUpperBound = upperBound;
            mUpperBoundType = upperBoundType;
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            Check<string>(objectToValidate, currentTarget, key, validationResults, x => Bounds.InRange(x.Length, mLowerBound, mLowerBoundType, mUpperBound, mUpperBoundType));
        }

        protected override string DefaultNonNegatedMessageTemplate { get { return "The length of the value must fall within the range \"" + mLowerBound + "\" to \"" + mUpperBound + "\"."; } }
        protected override string DefaultNegatedMessageTemplate { get { return "The length of the value must not fall within the range \"" + mLowerBound + "\" to \"" + mUpperBound + "\"."; } }
    }

    public class RegexValidator : ValueValidator
    {
        private readonly Regex mRegex;

        public RegexValidator(string pattern, RegexOptions options, string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            mRegex = new Regex(pattern, options);
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            Check<string>(objectToValidate, currentTarget, key, validationResults, x => mRegex.IsMatch(x));
        }

        protected override string DefaultNonNegatedMessageTemplate { get { return "The value must match the regular expression \"" + mRegex + "\"."; } }
        protected override string DefaultNegatedMessageTemplate { get { return "The value must not match the regular expression \"" + mRegex + "\"."; } }
    }

    public class DateTimeRangeValidator : ValueValidator
    {
        private readonly DateTime mLowerBound;
        private readonly RangeBoundaryType mLowerBoundType;
        private readonly DateTime mUpperBound;
        private readonly RangeBoundaryType mUpperBoundType;

        public DateTimeRangeValidator(DateTime lowerBound, RangeBoundaryType lowerBoundType, DateTime upperBound, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            mLowerBound = lowerBound;
            mLowerBoundType = lowerBoundType;
            mUpperBound = upperBound;
            mUpperBoundType = upperBoundType;
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            Check<DateTime>(objectToValidate, currentTarget, key, validationResults, x => Bounds.InRange(x, mLowerBound, mLowerBoundType, mUpperBound, mUpperBoundType));
        }

        protected override string DefaultNonNegatedMessageTemplate { get { return "The value must fall within the range \"" + mLowerBound + "\" to \"" + mUpperBound + "\"."; } }
        protected override string DefaultNegatedMessageTemplate { get { return "The value must not fall within the range \"" + mLowerBound + "\" to \"" + mUpperBound + "\"."; } }
    }

    /// <summary>
    /// Checks a date against bounds counted from now, e.g. -18 Year to 0 Day; a bound in unit
    /// None is ignored.
    /// </summary>
    public class RelativeDateTimeValidator : ValueValidator
    {
        private readonly int mLowerBound;
        private readonly DateTimeUnit mLowerUnit;
        private readonly RangeBoundaryType mLowerBoundType;
        private readonly int mUpperBound;
        private readonly DateTimeUnit mUpperUnit;
        private readonly RangeBoundaryType mUpperBoundType;

        public RelativeDateTimeValidator(int lowerBound, DateTimeUnit lowerUnit, RangeBoundaryType lowerBoundType, int upperBound, DateTimeUnit upperUnit, RangeBoundaryType upperBoundType, string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            mLowerBound = lowerBound;
            mLowerUnit = lowerUnit;
            mLowerBoundType = lowerBoundType;
            mUpperBound = upperBound;
            mUpperUnit = upperUnit;
            mUpperBoundType = upperBoundType;
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            DateTime wNow = DateTime.Now;
            Check<DateTime>(objectToValidate, currentTarget, key, validationResults, x => Bounds.InRange(x,
                Add(wNow, mLowerUnit, mLowerBound), mLowerUnit == DateTimeUnit.None ? RangeBoundaryType.Ignore : mLowerBoundType,
                Add(wNow, mUpperUnit, mUpperBound), mUpperUnit == DateTimeUnit.None ? RangeBoundaryType.Ignore : mUpperBoundType));
        }

        private static DateTime Add(DateTime aNow, DateTimeUnit aUnit, int aCount)
        {
            switch (aUnit)
            {
                case DateTimeUnit.Second: return aNow.AddSeconds(aCount);
                case DateTimeUnit.Minute: return aNow.AddMinutes(aCount);
                case DateTimeUnit.Hour: return aNow.AddHours(aCount);
                case DateTimeUnit.Day: return aNow.AddDays(aCount);
                case DateTimeUnit.Month: return aNow.AddMonths(aCount);
                case DateTimeUnit.Year: return aNow.AddYears(aCount);
                default: return aNow;
            }
        }

        protected override string DefaultNonNegatedMessageTemplate { get { return "The date must fall within the range \"" + mLowerBound + " " + mLowerUnit + "\" to \"" + mUpperBound + " " + mUpperUnit + "\" from now."; } }
        protected override string DefaultNegatedMessageTemplate { get { return "The date must not fall within the range \"" + mLowerBound + " " + mLowerUnit + "\" to \"" + mUpperBound + " " + mUpperUnit + "\" from now."; } }
    }
}
