/*
 * Supplies the value for the "$UserID" token; it returns whatever was last assigned, and is null
 * until a value is set.
 */
namespace CommonLib.Validation.DefaultValues
{
    public class CurrentUserDefault : IDefaultProvider
    {
        #region Members
        private readonly string mToken = "$UserID";
        private string mValue;
        #endregion

        #region IDefaultProvider Members
        public string Token
        {
            get { return mToken; }
        }

        public string Value
        {
            get { return mValue; }
            set { mValue = value; }
        }
        #endregion
    }
}
