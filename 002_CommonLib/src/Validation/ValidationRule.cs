/*
 * Holds one configurable validation rule: its parameters, its check of its own configuration, and
 * how it is applied to a single value. Setting ValidatorType, FieldName or Name changes
 * ReadOnlyAttribute flags through reflection, so a designer shows only the parameters the chosen
 * type uses. Rules whose own name or parent's name starts with _CorePrefix are locked down this
 * way. The expression and filter setters test their text against an empty instance of the named
 * typed DataSet, which is loaded by reflection from a client or service assembly. Validate lazily
 * turns the rule and its child conditions into Enterprise Library validators with BuildValidator,
 * applies IgnoreNulls, and runs them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace CommonLib.Validation
{
    [Serializable]
    [XmlRoot("ValidationRule")]
    public class ValidationRule
    {
        private string mName;
        /// <summary>
        /// The built validator is excluded from binary serialization; after
        /// deserialization mValidator is null and Validate rebuilds it.
        /// </summary>
        [OptionalField]
        private ValidatorType mValidatorType;
        [NonSerialized]
        private Validator mValidator;
        private string mMessageTemplate;
        private string mPracticeCode;
        private string mFieldName;
        private string mLowerBound;
        private string mUpperBound;
        private string mRegexPattern;
        private string mExpression;
        private string mExpressionFilter;
        private string mAdditionalRowFilter;

        [Category("General")]
        [Description("Uniquely identifies this validation rule")]
        [ReadOnly(false)]
        public string Name
        {
            get { return mName; }
            set
            {
                // Null passes this check; ValidateRuleConfig separately rejects a null or empty
                // name.
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentException("A rule's name cannot be more than 50 characters");
                }

                // The event fires only when there is a subscriber and the name actually changes,
                // so assigning the same name again asks no handler. A handler rejects the new name
                // by setting Cancel.
                if (NameChanging != null && value != mName)
                {
                    NameChangingEventArgs args = new NameChangingEventArgs();
                    args.NewName = value;
                    args.OldName = mName;
                    NameChanging(this, args);
                    if (args.Cancel)
                    {
                        // The exception text is chosen from the proposed name: a cancelled name
                        // such as '@Core_X' gets the prefix message, and any other cancelled name
                        // is reported as a duplicate.
                        if (args.NewName.StartsWith(_CorePrefix))
                        {
                            throw new ArgumentException("A rule's name cannot begin with " + _CorePrefix);
                        }
                        else
                        {
                            throw new ArgumentException("duplicate name");
                        }
                    }
                }

                mName = value;
            }
        }

        /// <summary>
        /// Null until Validate first builds it, and null again after binary deserialization.
        /// </summary>
        public Validator EntLibValidator
        {
            get { return mValidator; }
        }

        [Category("General")]
        [Description("Determines the type of validation that will occur")]
        [RefreshProperties(RefreshProperties.All)]
        [ReadOnly(false)]
        public ValidatorType ValidatorType
        {
            get { return mValidatorType; }
            set 
            {
                // The type is stored before the checks below, so the read-only flags are computed
                // for the new type. The new value also remains stored when the condition check
                // below throws.
                mValidatorType = value;

                SetAttributesAsReadOnlyBasedOnValidator();
                if (this.ValidatorType == ValidatorType.AllowAnyInputValidator) 
                {
                    // AllowAnyInput rules clear IgnoreNulls, so empty values are turned into null
                    // and passed to the validator rather than skipped.
                    IgnoreNulls = false;
                }

                if (this.ValidatorType == ValidatorType.DefaultValueValidator && IsChildCondition)
                {
                    throw new ArgumentException("Default Value Validators can not be used on conditions");
                }
            }
        }

        /// <summary>
        /// Resets every public property to writable, then makes each type-specific parameter
        /// read-only unless the current ValidatorType uses it. Passing aForceWriteable leaves those
        /// parameters writable. The core-rule lock runs last and overrides both. Example: for
        /// RegexValidator, RegexPattern and IgnoreNulls stay writable, while DomainMembers, the
        /// bounds, the units and DefaultValue become read-only.
        /// </summary>
        public void SetAttributesAsReadOnlyBasedOnValidator(bool aForceWriteable = false)
        {
            SetAllPropertiesWriteable();

            SetReadOnlyAttribute("RegexPattern", new ValidatorType[] { ValidatorType.RegexValidator }, aForceWriteable);
            SetReadOnlyAttribute("DomainMembers", new ValidatorType[] { ValidatorType.DomainValidator }, aForceWriteable);
            SetReadOnlyAttribute("LowerBound", new ValidatorType[] { ValidatorType.RangeValidator, ValidatorType.StringLengthValidator, ValidatorType.DateTimeRangeValidator, ValidatorType.RelativeDateTimeValidator }, aForceWriteable);
            SetReadOnlyAttribute("UpperBound", new ValidatorType[] { ValidatorType.RangeValidator, ValidatorType.StringLengthValidator, ValidatorType.DateTimeRangeValidator, ValidatorType.RelativeDateTimeValidator }, aForceWriteable);
            SetReadOnlyAttribute("LowerBoundUnit", new ValidatorType[] { ValidatorType.RelativeDateTimeValidator }, aForceWriteable);
            SetReadOnlyAttribute("UpperBoundUnit", new ValidatorType[] { ValidatorType.RelativeDateTimeValidator }, aForceWriteable);
            // IgnoreNulls is editable for every validator type except NotNull.
            SetReadOnlyAttribute("IgnoreNulls", GetAllValidatorTypesExcept(ValidatorType.NotNull), aForceWriteable);
            SetReadOnlyAttribute("DefaultValue", new ValidatorType[] { ValidatorType.DefaultValueValidator }, aForceWriteable);

            SetAllReadOnlyIfCoreRule();
        }

        private void SetAllPropertiesWriteable()
        {
            foreach (string prop in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Select(x => x.Name).ToArray())
            {
                SetPropertyReadOnly(prop, false);
            }
        }

        private void SetAllReadOnlyIfCoreRule()
        {
            // While a debugger is attached, core rules stay editable.
            if (Debugger.IsAttached)
            {
                return;
            }
            // A rule counts as core when its own name, or its parent's name, begins with
            // _CorePrefix.
            if ((! string.IsNullOrEmpty(Name) && Name.StartsWith(_CorePrefix)) ||
                (ParentValidator != null && !string.IsNullOrEmpty(ParentValidator.Name) && ParentValidator.Name.StartsWith(_CorePrefix)))
            {
                string[] props = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Select(x => x.Name).ToArray();
                string[] nonReadOnlyProps = new string[] { };
                // A top-level core rule keeps ActiveFlag and MessageTemplate editable. A child of
                // a core rule keeps the list empty, so all of its properties become read-only.
                if (ParentValidator == null) 
                {
                    nonReadOnlyProps = new string[]
                    {
                        "ActiveFlag",
                        "MessageTemplate"
                    };
                }
                foreach (string prop in props)
                {
                    if (! nonReadOnlyProps.Contains(prop))
                    {
                        SetPropertyReadOnly(prop, true);
                    }
                    else
                    {
                        SetPropertyReadOnly(prop, false);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the list from Enum.GetValues, so new enum members are included automatically.
        /// </summary>
        private static ValidatorType[] GetAllValidatorTypesExcept(ValidatorType aValidatorType)
        {
            List<ValidatorType> lListOfValidatorTypes = new List<ValidatorType>();
            foreach (object lValidatorType in Enum.GetValues(typeof(ValidatorType)))
            {
                if ((ValidatorType)lValidatorType != aValidatorType)
                {
                    lListOfValidatorTypes.Add((ValidatorType)lValidatorType);
                }
            }
            return lListOfValidatorTypes.ToArray();
        }

        /// <summary>
        /// ReadOnlyAttribute exposes no setter, so its private flag is written through reflection.
        /// The flag lives on the attribute object taken from the type's property descriptors, not
        /// in a field of this rule. The property becomes read-only when its type list lacks
        /// mValidatorType, unless aForceWriteable is set.
        /// </summary>
        private void SetReadOnlyAttribute(string aPropertyName, ValidatorType[] aValidValidatorTypes, bool aForceWriteable = true)
        {
            // The descriptor indexer returns null for an unknown name, so aPropertyName must be a
            // property of this type.
            ReadOnlyAttribute attrib = (ReadOnlyAttribute)TypeDescriptor.GetProperties(GetType())[aPropertyName].Attributes[typeof(ReadOnlyAttribute)];
            // Mono keeps the flag in the auto-property's backing field instead of "isReadOnly".
            FieldInfo isReadOnly = attrib.GetType().GetField("isReadOnly", BindingFlags.NonPublic | BindingFlags.Instance)
                ?? attrib.GetType().GetField("<IsReadOnly>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance);
            if (aForceWriteable)
            {
                isReadOnly.SetValue(attrib, false);
            }
            else
            {
                isReadOnly.SetValue(attrib, !aValidValidatorTypes.Contains(mValidatorType));
            }
        }

        [Category("General")]
        [Description("The message that will be displayed if validation fails")]
        [ReadOnly(false)]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string MessageTemplate
        {
            get { return mMessageTemplate; }
            set
            {
                // Lengths up to 1000 are accepted, and null is allowed.
                if (value != null && value.Length > 1000)
                {
                    throw new ArgumentException("Message template must be less than 1000 characters");
                }
                mMessageTemplate = value;
            }
        }

        /// <summary>
        /// Child conditions. Validate marks each one as IsChildCondition and builds its validator
        /// together with this rule's validator.
        /// </summary>
        [Browsable(false)]
        public ValidationRule[] ChildValidators { get; set; }
        /// <summary>
        /// The owning rule of a child condition; the core-rule lock also checks this rule's name.
        /// </summary>
        [Browsable(false)]
        public ValidationRule ParentValidator { get; set; }

        [Category("General")]
        [Description("Determines whether null values will bypass validation")]
        [ReadOnly(false)]
        public bool IgnoreNulls { get; set; }

        [Category("General")]
        [Description("If true, values that match the validation criteria will FAIL instead of pass")]
        [ReadOnly(false)]
        public bool Negated { get; set; }

        [Category("General")]
        [Description("Identifies the practice to which this rule applies.  If not specified the rule will apply to all practices")]
        [ReadOnly(false)]
        public string PracticeCode
        {
            get { return mPracticeCode; }
            set
            {
                // Lengths up to 20 are accepted, and null is allowed.
                if (value != null && value.Length > 20)
                {
                    throw new ArgumentException("practice code must be less than 20 characters");
                }
                mPracticeCode = value;
            }
        }

        [Category("Status Filters")]
        [Description("A validation rule may be limited to a specific action e.g. UI_StudyScheduled.  If not specified, the rule will apply to all actions")]
        [TypeConverter(typeof(ActionTypeConverter))]
        [ReadOnly(false)]
        public string IntendedUIAction { get; set; }

        [Category("Status Filters")]
        [Description("A validation rule may be limited to a status and those statuses that come later in the workflow e.g. Arrived, Started, ExamDone, etc.  If not specified, the rule will apply to all actions")]
        [TypeConverter(typeof(ExamStatusTypeConverter))]
        [ReadOnly(false)]
        public string OnOrAfterStatus { get; set; }

        [Category("General")]
        [Description("Specifies the result of the validation (e.g. Warning, PreventSave, BillingException)")]
        [ReadOnly(false)]
        public ValidationFailureBehavior AlertType { get; set; }

        [Category("General")]
        [Browsable(false)]
        [Description("Determines the validation behavior when there are 0 or more rows.  By default, 0 matching rows cannot fail validation, otherwise choose MustMatchAtLeastOne or MustMatchAll")]
        [ReadOnly(false)]
        public MatchTypeBehavior MatchType { get; set; }

        [Category("Data Mapping")]
        [Description("Identifies the dataset that contains the table/column to be validated")]
        [TypeConverter(typeof(DataSetConverter))]
        [ReadOnly(false)]
        public string DataSetName { get; set; }

        [NotNullValidator]
        [Category("Data Mapping")]
        [Description("Identifies the table that contains the column to be validated")]
        [TypeConverter(typeof(DataTableConverter))]
        [ReadOnly(false)]
        public string DataTableName { get; set; }

        [NotNullValidator]
        [Category("Data Mapping")]
        [Description("Identifies the column to be validated")]
        [TypeConverter(typeof(DataColumnConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [ReadOnly(false)]
        public string FieldName
        {
            get { return mFieldName; }
            set
            {
                // The value is stored first because
                // SetExpressionPropertiesReadOnlyBasedOnDataField reads FieldName.
                mFieldName = value;
                SetExpressionPropertiesReadOnlyBasedOnDataField();
                if (mFieldName == sComputedExpression)
                {
                    // Choosing the computed-expression sentinel clears the row filter. The empty
                    // string passes the AdditionalRowFilter setter without loading a DataSet,
                    // because ValidateAdditionalRowFilter skips empty text.
                    AdditionalRowFilter = "";
                }
            }
        }

        [Category("Misc Parameters")]
        [Description("the default value to be applied if a DefaultValue rule matches")]
        [ReadOnly(false)]
        public string DefaultValue { get; set; }

        [Category("Range Parameters")]
        [Description("Identifies the minimum value in the acceptable range")]
        [ReadOnly(false)]
        public string LowerBound
        {
            get { return mLowerBound; }
            set
            {
                // Lengths up to 30 are accepted. BuildValidator later parses the text according to
                // ValidatorType, for example '5' as a double for RangeValidator or as an int for
                // StringLengthValidator.
                if (value != null && value.Length > 30)
                {
                    throw new ArgumentException("Lower bound length must be less than 30 characters");
                }
                mLowerBound = value;
            }
        }

        [Category("Range Parameters")]
        [Description("Identifies the unit of time for the minimum value in the acceptable range")]
        [ReadOnly(false)]
        public DateTimeUnit LowerBoundUnit { get; set; }

        [Category("Range Parameters")]
        [Description("Identifies the maximum value in the acceptable range")]
        [ReadOnly(false)]
        public string UpperBound
        {
            get { return mUpperBound; }
            set
            {
                // Same length limit and parsing as LowerBound.
                if (value != null && value.Length > 30)
                {
                    throw new ArgumentException("Upper bound length must be less than 30 characters");
                }
                mUpperBound = value;
            }
        }

        [Category("Range Parameters")]
        [Description("Identifies the unit of time for the maximum value in the acceptable range")]
        [ReadOnly(false)]
        public DateTimeUnit UpperBoundUnit { get; set; }

        [Category("Misc Parameters")]
        [Description("Identifies the regular expression to be used for a RegexValidator")]
        [ReadOnly(false)]
        public string RegexPattern
        {
            get { return mRegexPattern; }
            set
            {
                // Lengths up to 250 are accepted. BuildValidator matches the pattern
                // case-insensitively.
                if (value != null && value.Length > 250)
                {
                    throw new ArgumentException("Regex pattern must be less than 250 characters");
                }
                mRegexPattern = value;
            }
        }

        [Category("Misc Parameters")]
        [Description("Identifies a list of acceptable values")]
        [ReadOnly(false)]
        public string[] DomainMembers { get; set; }

        [Browsable(false)]
        public bool IsChildCondition { get; set; }

        [Category("Table Expressions")]
        [ReadOnly(false)]
        [Description("Provides an expression that will run against a data table and provide Count, Sum, Avg, Min, Max and other logic that considers multiple rows")]
        public string Expression
        {
            get { return mExpression; }
            set
            {
                // The text is stored before the check, because ValidateExpression reads the
                // property; the text remains stored when the setter throws.
                mExpression = value;
                string lErrorMsg = ValidateExpression();
                if (!string.IsNullOrEmpty(lErrorMsg))
                {
                    throw new ArgumentException(lErrorMsg);
                }
            }
        }

        [Category("Table Expressions")]
        [ReadOnly(false)]
        [Description("Identifies a filter that determines which rows should be used in conjuction with the Expression e.g. active_flag = 'Y'")]
        public string ExpressionFilter
        {
            get { return mExpressionFilter; }
            set
            {
                // The filter is tested in the same Compute call as the current Expression, so the
                // two are checked together.
                mExpressionFilter = value;
                string lErrorMsg = ValidateExpressionFilter();
                if (!string.IsNullOrEmpty(lErrorMsg))
                {
                    throw new ArgumentException(lErrorMsg);
                }
            }
        }

        /// <summary>
        /// One of the two properties a top-level core rule leaves editable.
        /// </summary>
        [Category("General")]
        [Description("Identifies whether this rule is enabled")]
        public bool ActiveFlag { get; set; }

        [Category("Misc Parameters")]
        [ReadOnly(false)]
        [Description("The row in DataTable will not be validated unless it matches this optional filter.  e.g. sequence_id = 1")]
        public string AdditionalRowFilter
        {
            get { return mAdditionalRowFilter; }
            set 
            {
                // Empty text skips the check, so clearing the filter never loads a DataSet.
                mAdditionalRowFilter = value;
                string lErrorMsg = ValidateAdditionalRowFilter();
                if (! string.IsNullOrEmpty(lErrorMsg))
                {
                    throw new ArgumentException(lErrorMsg);
                }
            }
        }

        /// <summary>
        /// On first use, builds this rule's validator, then marks each child as a condition and
        /// builds its validator too. When BuildValidator returns null for an unmapped type, the
        /// empty result set is returned unchanged.
        /// </summary>
        public ValidationResults Validate(object aValue)
        {
            ValidationResults lResults = new ValidationResults();
            if (mValidator == null)
            {
                mValidator = BuildValidator(this);
                if (ChildValidators != null)
                {
                    foreach (ValidationRule childRule in ChildValidators)
                    {
                        childRule.IsChildCondition = true;
                        childRule.mValidator = childRule.BuildValidator(childRule);
                    }
                }
            }
            if (mValidator != null)
            {
                // With IgnoreNulls set, null and empty strings skip validation. Whitespace-only
                // text is not empty here, so '  ' still reaches the validator unchanged.
                if (string.IsNullOrEmpty(Convert.ToString(aValue)) && IgnoreNulls)
                {
                    return lResults;
                }
                // Without IgnoreNulls, null, empty and whitespace-only values are all passed as
                // null. A non-negated NotNull rule therefore reports '   ' as missing.
                if (!IgnoreNulls)
                {
                    if (aValue == null || Convert.ToString(aValue).Trim() == "")
                    {
                                aValue = null;
                    }
                }
                lResults = mValidator.Validate(aValue);
            }

            return lResults;
        }

        /// <summary>
        /// Returns a message for the first configuration problem found, or an empty string. The
        /// checks run in a fixed order and stop at the first failure, so only one problem is
        /// reported per call.
        /// </summary>
        public string ValidateRuleConfig()
        {
            string lRuleConfigErrorMsg = "";
        
            // Strips doubled braces and the {0} to {2} tokens, so any brace left afterwards is
            // treated as unsupported. Example: 'Value {0} in {{exam_date}}' reduces to 'Value  in
            // exam_date' and passes, while 'Limit {3}' keeps its braces and fails.
            string lMessageTemplateWithoutPlaceholders = MessageTemplate;
            if (! string.IsNullOrEmpty(MessageTemplate)) 
            {
                lMessageTemplateWithoutPlaceholders = MessageTemplate.Replace("{{", "").Replace("}}", "");
                lMessageTemplateWithoutPlaceholders = lMessageTemplateWithoutPlaceholders.Replace("{0}", "").Replace("{1}", "").Replace("{2}", "");
            }

            if (string.IsNullOrEmpty(DataSetName))
            {
                lRuleConfigErrorMsg = "DataSetName is missing";
            }
            else if (string.IsNullOrEmpty(DataTableName))
            {
                lRuleConfigErrorMsg = "DataTableName is missing";
            }
            else if (string.IsNullOrEmpty(FieldName))
            {
                lRuleConfigErrorMsg = "FieldName is missing";
            }
            else if (string.IsNullOrEmpty(Name) || Name.Length > 50)
            {
                lRuleConfigErrorMsg = "A rule's name cannot be more than 50 characters";
            }
            else if (string.IsNullOrEmpty(MessageTemplate) && ! ShouldMessageTemplateAndIgnoreNullsBeReadOnly())
            {
                lRuleConfigErrorMsg = "MessageTemplate is required";
            }
            else if (IsChildCondition && ValidatorType == ValidatorType.DefaultValueValidator)
            {
                lRuleConfigErrorMsg = "A condition cannot have a validator type of DefaultValueValidator";
            }
            else if (! string.IsNullOrEmpty(Expression) && ! string.IsNullOrEmpty(ValidateExpression()))
            {
                lRuleConfigErrorMsg = ValidateExpression();
            }
            else if (FieldName == sComputedExpression && string.IsNullOrEmpty(Expression))
            {
                lRuleConfigErrorMsg = "A computed expression cannot have an empty expression";
            }
            else if (! string.IsNullOrEmpty(ExpressionFilter) && ! string.IsNullOrEmpty(ValidateExpressionFilter()))
            {
                lRuleConfigErrorMsg = ValidateExpressionFilter();
            }
            else if (! string.IsNullOrEmpty(AdditionalRowFilter))
            {
                lRuleConfigErrorMsg = ValidateAdditionalRowFilter();
            }
            else if (!string.IsNullOrEmpty(lMessageTemplateWithoutPlaceholders) && (lMessageTemplateWithoutPlaceholders.Contains("{") || lMessageTemplateWithoutPlaceholders.Contains("}")))
            {
                lRuleConfigErrorMsg = "A MessageTemplate cannot contain single curly braces.  Use double braces for column names";
            }
            else
            {
                // Each required name is read by reflection; null counts as missing, and so does a
                // string[] with no entries. Example: a DomainValidator with an empty DomainMembers
                // array yields "'DomainMembers' is missing". Bool and enum properties such as
                // IgnoreNulls and the units box to non-null values and so pass.
                foreach (string lRequiredProperty in RequiredProperties.GetRequiredProperties(ValidatorType))
                {
                    PropertyInfo lProperty = this.GetType().GetProperty(lRequiredProperty, BindingFlags.Instance | BindingFlags.Public);
                    object lValue = lProperty.GetValue(this, null);
                    if (lValue == null || (lProperty.PropertyType == typeof(string[])) && ((string[])lValue).Length == 0)
                    {
                        lRuleConfigErrorMsg = string.Format("'{0}' is missing", lRequiredProperty);
                        break;
                    }
                }
            }

            return lRuleConfigErrorMsg;
        }

        /// <summary>
        /// Compute runs on the empty table of a new DataSet instance, so the syntax and column
        /// names are checked against the schema without any data. Any exception becomes the
        /// returned message.
        /// </summary>
        private string ValidateExpressionFilter()
        {
            string lErrorMsg = "";
            DataSet lDataSet = GetDataSetForValidation(DataSetName);
            try
            {
                lDataSet.Tables[DataTableName].Compute(Expression, ExpressionFilter);
            }
            catch (Exception ex)
            {
                lErrorMsg = "Invalid expression filter: " + ex.Message;
            }

            return lErrorMsg;
        }

        /// <summary>
        /// Select on the empty table checks the filter's syntax and columns. Empty text returns no
        /// error without loading a DataSet.
        /// </summary>
        private string ValidateAdditionalRowFilter()
        {
            string lErrorMsg = "";
            if (!string.IsNullOrEmpty(mAdditionalRowFilter))
            {
                DataSet lDataSet = GetDataSetForValidation(DataSetName);
                try
                {
                    lDataSet.Tables[DataTableName].Select(mAdditionalRowFilter);
                }
                catch (Exception ex)
                {
                    lErrorMsg = "Invalid additional row filter: " + ex.Message;
                }
            }

            return lErrorMsg;
        }

        /// <summary>
        /// Runs the expression with no row filter; an empty returned string means the expression
        /// was accepted.
        /// </summary>
        private string ValidateExpression()
        {
            string lErrorMsg = "";
            DataSet lDataSet = GetDataSetForValidation(DataSetName);
            try
            {
                lDataSet.Tables[DataTableName].Compute(Expression, "");
            }
            catch (Exception ex)
            {
                lErrorMsg = "Invalid expression: " + ex.Message;
            }

            return lErrorMsg;
        }

        /// <summary>
        /// Static and shared by all rules: resolved on the first call and reused afterwards,
        /// together with the matching namespace prefix.
        /// </summary>
        private static Assembly mDSAssembly = null;
        private static string mDSNamespacePrefix = "";
        /// <summary>
        /// Tries the client executable first and falls back to the service assembly when that
        /// lookup throws; the prefix is set to match the assembly chosen. Each call creates a new
        /// DataSet, for example 'ExamDS' resolves to 'WCFClient.ServiceReference.ExamDS' when the
        /// client assembly is found.
        /// </summary>
        private DataSet GetDataSetForValidation(string aDataSetName)
        {
			if (mDSAssembly == null) 
			{
				try 
				{
					mDSAssembly = EnumTypeHelper.GetAssemblyByName("WCFClient.exe");
					mDSNamespacePrefix = "WCFClient.ServiceReference.";
				} 
				catch {
					mDSAssembly = EnumTypeHelper.GetAssemblyByName("WCFService.dll");
					mDSNamespacePrefix = "WCFService.DataAccess.Datasets.Clinical.";
				}
			}
            return (DataSet)Activator.CreateInstance(mDSAssembly.GetType(mDSNamespacePrefix + aDataSetName));
        }

        /// <summary>
        /// Maps the rule's type to an Enterprise Library validator, with every bound inclusive and
        /// parsed from the string properties. Example: a RangeValidator with bounds '1' and '10'
        /// accepts 1 and 10 and rejects 10.5. NotNull takes Negated before the message, unlike the
        /// other types, and an unmapped type returns null.
        /// </summary>
        private Validator BuildValidator(ValidationRule aRule)
        {
            Validator lValidator = null;

            switch (aRule.ValidatorType)
            {
                case ValidatorType.NotNull:
                    lValidator = new NotNullValidator(aRule.Negated, aRule.MessageTemplate);
                    break;
                case ValidatorType.RangeValidator:
                    lValidator = new RangeValidator<double>(Convert.ToDouble(aRule.LowerBound), RangeBoundaryType.Inclusive, Convert.ToDouble(aRule.UpperBound), RangeBoundaryType.Inclusive, aRule.MessageTemplate, aRule.Negated);
                    break;
                case ValidatorType.DomainValidator:
                    // Members are upper-cased, for example {'Yes','no'} becomes {'YES','NO'}, so a
                    // value has to be upper-case to match.
                    lValidator = new DomainValidator<string>(aRule.DomainMembers.Select(x => x.ToUpper()).ToArray(), aRule.MessageTemplate, aRule.Negated);
                    break;
                case ValidatorType.StringLengthValidator:
                    lValidator = new StringLengthValidator(Convert.ToInt32(aRule.LowerBound), RangeBoundaryType.Inclusive, Convert.ToInt32(aRule.UpperBound), RangeBoundaryType.Inclusive, aRule.MessageTemplate, aRule.Negated);
                    break;
                case ValidatorType.RegexValidator:
                    lValidator = new RegexValidator(aRule.RegexPattern, RegexOptions.IgnoreCase, aRule.MessageTemplate, aRule.Negated);
                    break;
                case ValidatorType.DateTimeRangeValidator:
                    // The bounds are parsed with the current thread culture, so the same bound
                    // text can mean different dates under different cultures.
                    lValidator = new DateTimeRangeValidator(
                        DateTime.Parse(aRule.LowerBound, System.Threading.Thread.CurrentThread.CurrentCulture),
                        RangeBoundaryType.Inclusive,
                        DateTime.Parse(aRule.UpperBound, System.Threading.Thread.CurrentThread.CurrentCulture),
                        RangeBoundaryType.Inclusive,
                        aRule.MessageTemplate,
                        aRule.Negated);
                    break;
                case ValidatorType.RelativeDateTimeValidator:
                    // The bounds are integer counts of LowerBoundUnit and UpperBoundUnit.
                    lValidator = new RelativeDateTimeValidator(
                        Convert.ToInt32(aRule.LowerBound),
                        aRule.LowerBoundUnit,
                        RangeBoundaryType.Inclusive,
                        Convert.ToInt32(aRule.UpperBound),
                        aRule.UpperBoundUnit,
                        RangeBoundaryType.Inclusive,
                        aRule.MessageTemplate,
                        aRule.Negated);
                    break;
                case ValidatorType.AllowAnyInputValidator:
                    lValidator = new AllowAnyInputValidator();
                    break;
                case ValidatorType.DefaultValueValidator:
                    lValidator = new DefaultValueValidator();
                    break; 
            }

            return lValidator;
        }

        /// <summary>
        /// The label priority is default value, then condition, then billing exception. Example: a
        /// condition named R1 on Exam.Status gives " Condition -  R1 (Exam.Status)", and an
        /// unlabelled rule gives " R1 (Exam.Status)".
        /// </summary>
        public override string ToString()
        {
            string lRuleType = "";
            if (mValidatorType == ValidatorType.DefaultValueValidator)
            {
                lRuleType = " Default Value - ";
            }
            else if (IsChildCondition)
            {
                lRuleType = " Condition - ";
            }
            else if (AlertType == ValidationFailureBehavior.BillingException)
            {
                lRuleType = " Billing Exception - ";
            }
            return string.Format("{0} {1} ({2}.{3})", lRuleType, Name, DataTableName, FieldName);
        }

        /// <summary>
        /// Handlers can reject a proposed name by setting Cancel, which makes the Name setter
        /// throw.
        /// </summary>
        public event EventHandler<NameChangingEventArgs> NameChanging;

        /// <summary>
        /// MessageTemplate becomes read-only for conditions, default-value rules and allow-any
        /// rules, the same cases in which ValidateRuleConfig does not require it.
        /// </summary>
        public void SetMessageTemplateReadOnly()
        {
            SetPropertyReadOnly("MessageTemplate", ShouldMessageTemplateAndIgnoreNullsBeReadOnly());
        }

        /// <summary>
        /// Writes the named property's ReadOnlyAttribute flag directly through reflection, using
        /// the same field lookup as SetReadOnlyAttribute but with no validator-type logic.
        /// </summary>
        public void SetPropertyReadOnly(string aPropertyName, bool aReadOnly)
        {
            ReadOnlyAttribute attrib = (ReadOnlyAttribute)TypeDescriptor.GetProperties(GetType())[aPropertyName].Attributes[typeof(ReadOnlyAttribute)];
            // Mono keeps the flag in the auto-property's backing field instead of "isReadOnly".
            FieldInfo isReadOnly = attrib.GetType().GetField("isReadOnly", BindingFlags.NonPublic | BindingFlags.Instance)
                ?? attrib.GetType().GetField("<IsReadOnly>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance);
            isReadOnly.SetValue(attrib, aReadOnly);
        }

        public void SetExpressionPropertiesReadOnlyBasedOnDataField()
        {
            // Expression and ExpressionFilter are editable only when FieldName is the
            // computed-expression sentinel and the rule is not core; an attached debugger lifts
            // the core condition. AdditionalRowFilter follows the opposite rule.
            SetPropertyReadOnly("Expression", ((sComputedExpression != FieldName) ||
                ((Name != null) && ((Name.StartsWith(_CorePrefix) && ! Debugger.IsAttached)))));
            SetPropertyReadOnly("ExpressionFilter", ((sComputedExpression != FieldName) ||
                ((Name != null) && ((Name.StartsWith(_CorePrefix) && !Debugger.IsAttached)))));
            SetPropertyReadOnly("AdditionalRowFilter", sComputedExpression == FieldName);
        }

        private bool ShouldMessageTemplateAndIgnoreNullsBeReadOnly()
        {
            return IsChildCondition ||
                ValidatorType == ValidatorType.DefaultValueValidator ||
                ValidatorType == ValidatorType.AllowAnyInputValidator;
        }

        /// <summary>
        /// Name prefix that marks core rules, whose properties are locked unless a debugger is
        /// attached.
        /// </summary>
        public static readonly string _CorePrefix = "@Core_";

        /// <summary>
        /// FieldName sentinel that unlocks Expression and ExpressionFilter, locks
        /// AdditionalRowFilter and requires a non-empty Expression.
        /// </summary>
        public static readonly string sComputedExpression = "(ComputedExpression)";
    }

    /// <summary>
    /// Carries the old and proposed names to NameChanging handlers, which reject the change by
    /// setting Cancel.
    /// </summary>
    public class NameChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public string OldName { get; set; }
        public string NewName { get; set; }
    }
}
