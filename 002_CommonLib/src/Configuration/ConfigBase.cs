/*
 * Defines typed wrappers over one raw string setting value. ConfigSettingBase holds the string.
 * Each abstract subclass hides CurrentValue with a typed property: its getter returns DefaultValue
 * when the raw string is unset and otherwise converts it, and its setter turns a typed value back
 * into text. Most conversion failures are rethrown as a plain Exception that carries the raw value
 * and, where one was caught, the original error. Concrete settings supply Description and
 * DefaultValue and may override Type.
 */
using System;
using System.Configuration;
using System.ServiceModel;

using System.Collections.Concurrent;
using CommonLib.DataSetWSServiceRef;
using CommonLib.EMR;

namespace CommonLib.Configuration
{
    public abstract class ConfigSettingBase
    {
        #region Constructor
        #endregion

        /// <summary>
        /// Raw text exactly as loaded or assigned; the typed subclasses read and write it through
        /// base.CurrentValue.
        /// </summary>
        private string mCurrentValue;

        /// <summary>
        /// Not virtual: subclasses hide it, so the property that runs depends on the static type of
        /// the reference, and code holding a ConfigSettingBase sees the raw string with no
        /// defaulting.
        /// </summary>
        public string CurrentValue
        {
            get { return mCurrentValue; }
            set { mCurrentValue = value; }
        }
    }

    public abstract class AConfigSettingString : ConfigSettingBase
    {
        #region Constructor
        #endregion

        public new string CurrentValue
        {
            get
            {
                var v = base.CurrentValue;

                if (v == null || v.Length == 0)
                {
                    return DefaultValue;
                }

                // Because an empty raw value yields the default, storing "" or '' (two quote
                // characters) is the way to make this setting read back as an empty string.
                if (v.ToLower().Equals("\"\"") || v.ToLower().Equals("''"))
                {
                    return "";
                }

                return v;
            }

            set
            {
                base.CurrentValue = value;
            }
        }

        #region Properties
        public virtual string Type { get { return "String"; } }
        public abstract string Description { get; }

        public abstract string DefaultValue { get; }

        #endregion
    }

    public abstract class AConfigSettingByteArray : ConfigSettingBase
    {
        #region Constructor
        #endregion

        public byte[] CurrentValue
        {
            get
            {
                var v = base.CurrentValue;

                if (v == null || v.Length == 0)
                {
                    return DefaultValue;
                }

                try
                {
                    // The raw text is base64, so for example "AQID" reads back as the bytes 1, 2,
                    // 3; malformed base64 throws FormatException, which is wrapped below.
                    return Convert.FromBase64String(v);
                }
                catch (Exception ex)
                {
                    throw (new Exception("Can't parse configuration value for system configuration setting as an integer.  Value is: " + v, ex));
                }
            }

            set
            {
                // Convert.ToBase64String throws ArgumentNullException for a null array, so null
                // cannot be stored through this setter.
                base.CurrentValue = Convert.ToBase64String(value);
            }
        }

        #region Properties
        public virtual string Type { get { return "byte[]"; } }
        public abstract string Description { get; }

        public abstract byte[] DefaultValue { get; }

        #endregion
    }

    public abstract class AConfigSettingInt : ConfigSettingBase
    {
        #region Constructor
        #endregion

        public int CurrentValue
        {
            get
            {
                var v = base.CurrentValue;

                if (v == null || v.Length == 0)
                {
                    return DefaultValue;
                }

                try
                {
                    // Convert.ToInt32 uses the current culture; "42" gives 42, while "4.2" or a
                    // number outside the Int32 range throws and is rewrapped below.
                    return Convert.ToInt32(v);
                }
                catch (Exception ex)
                {
                    throw (new Exception("Can't parse configuration value for system configuration setting as an integer.  Value is: " + v, ex));
                }
            }

            set
            {
                base.CurrentValue = Convert.ToString(value);
            }
        }

        #region Properties
        public virtual string Type { get { return "Int"; } }
        public abstract string Description { get; }

        public abstract int DefaultValue { get; }

        #endregion

    }

    public abstract class AConfigSettingEnum<T> : ConfigSettingBase
    {
        #region Constructor
        #endregion

        public string CurrentValue
        {
            get
            {
                var v = base.CurrentValue;

                if (v == null || v.Length == 0)
                {
                    // DefaultValue is returned as given, without being checked against the members
                    // of T.
                    return DefaultValue;
                }
                try
                {

                    // Enum.Parse here is case-sensitive and accepts a member name or a number; a
                    // raw "2" parses to the member with value 2, and GetName then returns that
                    // member's name, so numeric and named storage read back alike. An undefined
                    // number parses without error, and GetName then returns null.
                    var enumSetting = (T)Enum.Parse(typeof(T), v);
                    return Enum.GetName(typeof(T), enumSetting);
                }
                catch (Exception ex)
                {
                    throw (new Exception("Can't parse configuration value for system configuration setting as an integer.  Value is: " + v, ex));
                }
            }

            set
            {
                base.CurrentValue = value.ToString();
            }
        }

        #region Properties
        /// <summary>
        /// Produces text such as "enum " followed by the enum's namespace-qualified name.
        /// </summary>
        public virtual string Type { get { return "enum " + typeof(T).FullName.ToString(); } }
        public abstract string Description { get; }

        public abstract string DefaultValue { get; }

        #endregion
    }

    public abstract class AConfigSettingTime : ConfigSettingBase
    {
        #region Constructor
        #endregion

        public TimeSpan? CurrentValue
        {
            get
            {
                var v = base.CurrentValue;

                // Unless a subclass overrides ToString, it returns the runtime type's full name,
                // so the Contains checks below match on the concrete subclass name.
                if (v == null || v.Length == 0)
                {
                    // if not set, do not default morning time, mid morning time, afternoon time, mid afternoon time, or evening time
                    if (ToString().Contains("ScheduleMorningTimeofDay")
                        || ToString().Contains("ScheduleMidMorningTimeofDay")
                        || ToString().Contains("ScheduleAfternoonTimeofDay")
                        || ToString().Contains("ScheduleMidAfternoonTimeofDay")
                        || ToString().Contains("ScheduleEveningTimeofDay"))
                    {
                        return null;
                    }
                    // Other time settings fall back to DefaultValue, returned as a non-null
                    // TimeSpan.
                    return DefaultValue;
                }
                try
                {
                    TimeSpan cv;
                    DTHelper.SpecificTimeTryParse(v, out cv);
                    if (ToString().Contains("ScheduleEndofTimeofDay"))
                    {
                        // For the end-of-day setting, a parsed value whose Hours component is 0,
                        // such as 00:00 or 00:45, becomes 23:59, dropping any minutes.
                        if (cv.Hours == 0)
                        {
                            cv = new TimeSpan(23,59,0);
                        }
                    }
                    return cv;
                }
                catch (Exception ex)
                {
                    throw (new Exception("Can't parse configuration value for system configuration setting as an timespan.  Value is: " + v, ex));
                }
            }

            set
            {
                // Stores the text produced by DTHelper.TimeToString, which the getter later reads
                // with DTHelper.SpecificTimeTryParse.
                base.CurrentValue = DTHelper.TimeToString(value);
            }
        }

        #region Properties
        public virtual string Type { get { return "Time"; } }
        public abstract string Description { get; }

        public abstract TimeSpan DefaultValue { get; }

        #endregion
    }

    public abstract class AConfigSettingDateTime : ConfigSettingBase
    {
        #region Constructor
        #endregion

        public DateTime CurrentValue
        {
            get
            {
                var v = base.CurrentValue;

                if (v == null || v.Length == 0)
                {
                    return DefaultValue;
                }

                try
                {
                    DateTime cv;
                    // A false return throws inside the try, so that exception is caught below and
                    // wrapped again, leaving the first message in the outer exception's
                    // InnerException.
                    if(DTHelper.GlobalTryParse(v, out cv, true))
                    {
                        return cv;
                    }
                    else
                    {
                        throw (new Exception("Can't parse configuration value for system configuration setting as an DateTime.  Value is: " + v));
                    }
                }
                catch (Exception ex)
                {
                    throw (new Exception("Can't parse configuration value for system configuration setting as an DateTime.  Value is: " + v, ex));
                }
            }

            set
            {
                // Writes with DTHelper.DateTimeToString, so the getter's GlobalTryParse must
                // accept that format for a written value to read back.
                base.CurrentValue = DTHelper.DateTimeToString(value);
            }
        }

        #region Properties
        public virtual string Type { get { return "DateTime"; } }
        public abstract string Description { get; }

        public abstract DateTime DefaultValue { get; }

        #endregion
    }

    public abstract class AConfigSettingDecimal : ConfigSettingBase
    {
        #region Constructor
        #endregion

        public decimal CurrentValue
        {
            get
            {
                var v = base.CurrentValue;

                if (v == null || v.Length == 0)
                {
                    return DefaultValue;
                }

                try
                {
                    // Convert.ToDecimal follows the current culture, so the same text can give
                    // different numbers on machines with different decimal and group separators.
                    return Convert.ToDecimal(v);
                }
                catch (Exception ex)
                {
                    throw (new Exception("Can't parse configuration value for system configuration setting as an decimal.  Value is: " + v, ex));
                }
            }

            set
            {
                base.CurrentValue = Convert.ToString(value);
            }
        }

        #region Properties
        public virtual string Type { get { return "Decimal"; } }
        public abstract string Description { get; }

        public abstract decimal DefaultValue { get; }

        #endregion
    }

    public abstract class AConfigSettingBool : ConfigSettingBase
    {
        #region Constructor
        #endregion

        public bool CurrentValue
        {
            get
            {
                var v = base.CurrentValue;

                if (v == null || v.Length == 0)
                {
                    return DefaultValue;
                }

                // Matching ignores case after ToUpper: "y" and "true" give true, and "n" and
                // "False" give false, while "1" or "yes" reach the throw below.
                if (v.ToUpper().Equals("Y") || v.ToUpper().Equals("TRUE"))
                {
                    return true;
                }

                if (v.ToUpper().Equals("N") || v.ToUpper().Equals("FALSE"))
                {
                    return false;
                }

                // This throw carries no inner exception, since nothing was caught.
                throw (new Exception("Can't parse configuration value for system configuration setting as an boolean.  Value is: " + v));
            }

            set
            {
                // Convert.ToString(bool) writes "True" or "False", which the getter upper-cases
                // and matches, so values written here read back correctly.
                base.CurrentValue = Convert.ToString(value);
            }
        }

        #region Properties
        public virtual string Type { get { return "Bool"; } }
        public abstract string Description { get; }

        public abstract bool DefaultValue { get; }

        #endregion
    }

    public abstract class AConfigSettingDisplayFormat : ConfigSettingBase
    {
        #region Constructor
        #endregion

        public string CurrentValue
        {
            get
            {
                var v = base.CurrentValue;

                // Unlike most kinds, whitespace-only text counts as unset; the default is
                // lower-cased, but a stored value is returned in its own case.
                if (v == null || v.Trim().Length == 0)
                {
                    v = DefaultValue.ToLower();
                }

                return v;
            }

            set
            {
                base.CurrentValue = Convert.ToString(value);
            }
        }

        #region Properties
        public virtual string Type { get { return "DisplayFormat"; } }
        public abstract string Description { get; }

        public abstract string DefaultValue { get; }

        #endregion
    }

    public abstract class AConfigSettingCodeDescriptionFormat : ConfigSettingBase
    {
        #region Constructor
        #endregion

        public string CurrentValue
        {
            get
            {
                var v = base.CurrentValue;

                // Whitespace-only text also counts as unset here, and the default goes through the
                // same lower-casing and placeholder steps as a stored value.
                if (v == null || v.Trim().Length == 0)
                {
                    v = DefaultValue.ToLower();
                    v = v.Replace("{code}", "{0}");
                    v = v.Replace("{description}", "{1}");
                    return v;
                }

                // Lower-casing first lets any casing of the placeholders match; for example
                // "{Code} - {Description}" becomes "{code} - {description}" and then the
                // string.Format template "{0} - {1}", though literal text is lower-cased too.
                v = v.ToLower();
                v = v.Replace("{code}", "{0}");
                v = v.Replace("{description}", "{1}");
                return v;
            }

            set
            {
                base.CurrentValue = Convert.ToString(value);
            }
        }

        #region Properties
        public virtual string Type { get { return "CodeDescription"; } }
        public abstract string Description { get; }

        public abstract string DefaultValue { get; }

        #endregion
    }
}
