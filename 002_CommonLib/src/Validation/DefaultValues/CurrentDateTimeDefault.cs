using System;

namespace CommonLib.Validation.DefaultValues
{
    /// <summary>
    /// Supplies the "$CurrentDateTime" token, either as the current time or by reformatting a
    /// stored value.
    /// </summary>
    public class CurrentDateTimeDefault : IDefaultProvider
    {
        #region Members
        private readonly string mToken = "$CurrentDateTime";
        private string mValue;
        #endregion

        #region IDefaultProvider Members
        public string Value
        {
            get
            {
                // The getter overwrites mValue only in replace mode; in non-replace mode the
                // stored value is left as set and reformatted on each read.
                if (ReplaceValueWithCurrentDateTime)
                {
                    if (!String.IsNullOrEmpty(DateFormat))
                    {
                        mValue = DateTime.Now.ToString(DateFormat);
                    }
                    else
                    {
                        mValue = DateTime.Now.ToString();
                    }
                }
                else if (!String.IsNullOrEmpty(DateFormat))
                {
                    // Parses the stored value using the current culture, so a null or unparsable
                    // value throws here.
                    return DateTime.Parse(mValue).ToString(DateFormat);
                }
                return mValue;
            }
            set
            {
                mValue = value;
            }
        }

        public string Token
        {
            get { return mToken; }
        }
        #endregion

        /// <summary>
        /// If set to true, any value initialized for this class will be ignored and replaced
        /// with the current date time.
        /// </summary>
        public bool ReplaceValueWithCurrentDateTime
        {
            get;
            set;
        }

        public string DateFormat
        {
            get;
            set;
        }
    }
}
