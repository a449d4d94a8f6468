// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation):
// the validator base, and the results a validation collects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    public abstract class Validator
    {
        protected Validator(string messageTemplate, string tag)
        {
            MessageTemplate = messageTemplate;
            Tag = tag;
        }

        /// <summary>
        /// This stub returns the stored template, which may be null; the library's getter falls
        /// back to the validator's default template when none is set, and here
        /// ValueValidator.LogFailure does that fallback itself.
        /// </summary>
        public string MessageTemplate { get; set; }
        public string Tag { get; set; }

        public ValidationResults Validate(object target)
        {
            ValidationResults wResults = new ValidationResults();
            DoValidate(target, target, null, wResults);
            return wResults;
        }

        public abstract void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults);

        /// <summary>
        /// The template may use {0} for the value, {1} for the key and {2} for the tag; doubled
        /// braces stand for single ones.
        /// </summary>
        protected internal void LogValidationResult(ValidationResults validationResults, string message, object target, string key)
        {
            validationResults.AddResult(new ValidationResult(message, target, key, Tag, this));
        }

        protected string FormatMessage(string aTemplate, object aObjectToValidate, string aKey)
        {
            try
            {
                return string.Format(CultureInfo.CurrentCulture, aTemplate ?? "", aObjectToValidate, aKey, Tag);
            }
            catch (FormatException)
            {
                return aTemplate;
            }
        }
    }

    public class ValidationResult
    {
        public ValidationResult(string message, object target, string key, string tag, Validator validator)
        {
            Message = message;
            Target = target;
            Key = key;
            Tag = tag;
            Validator = validator;
        }

        public string Message { get; private set; }
        public object Target { get; private set; }
        public string Key { get; private set; }
        public string Tag { get; private set; }
        public Validator Validator { get; private set; }
    }

    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> mResults = new List<ValidationResult>();

        public bool IsValid
        {
            get { return mResults.Count == 0; }
        }

        public int Count
        {
            get { return mResults.Count; }
        }

        public void AddResult(ValidationResult validationResult)
        {
            mResults.Add(validationResult);
        }

        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return mResults.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
