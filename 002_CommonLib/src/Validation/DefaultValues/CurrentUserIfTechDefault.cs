using System;

namespace CommonLib.Validation.DefaultValues
{
    /// <summary>
    /// Supplies the "$UserIDIfTech" token. The stored user is returned only when FilterCriteria
    /// accepts it, and an empty string is returned otherwise, including when no filter is set.
    /// </summary>
    public class CurrentUserIfTechDefault : IDefaultProvider
    {
        #region Members
        private readonly string mToken = "$UserIDIfTech";
        private string mValue;
        #endregion

        #region IDefaultProvider Members
        public string Value
        {
            get {
                if (FilterCriteria != null && FilterCriteria(mValue))
                {
                    return mValue;
                }
                return "";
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
        /// A predicate with a single string argument, allowing for various different ways of determining
        /// if the associated user is a tech.
        /// </summary>
        public Predicate<string> FilterCriteria
        {
            get;
            set;
        }
    }
}
