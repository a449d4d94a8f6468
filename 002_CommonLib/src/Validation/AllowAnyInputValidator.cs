/*
 * An Enterprise Library value validator whose check does nothing, so every value passes whether
 * the validator is negated or not. The constructors only chain down to the base with a null tag
 * and an optional message template, and both default templates are empty.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace CommonLib.Validation
{
    public class AllowAnyInputValidator : ValueValidator
    {
        public AllowAnyInputValidator()
            : this(false)
        {
        }

        public AllowAnyInputValidator(bool negated)
            : this(negated, null)
        {
        }

        public AllowAnyInputValidator(string messageTemplate)
            : this(false, messageTemplate)
        {
        }

        public AllowAnyInputValidator(bool negated, string messageTemplate)
            : base(messageTemplate, null, negated)
        {
        }

        /// <summary>
        /// Adding nothing to validationResults is what makes every input count as valid.
        /// </summary>
        public override void DoValidate(Object objectToValidate, Object currentTarget, String key, ValidationResults validationResults)
        {
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return ""; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return ""; }
        }
    }
}
