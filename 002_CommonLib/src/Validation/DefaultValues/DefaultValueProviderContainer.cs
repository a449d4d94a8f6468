/*
 * Holds the fixed set of token providers that DefaultValueParser walks when replacing tokens in
 * text. It also lets a caller assign a value to one provider, chosen by its exact type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonLib.Validation.DefaultValues
{
    public class DefaultValueProviderContainer : IEnumerable<IDefaultProvider>
    {
        public static string CurrentUserID { get; set; }
        private List<IDefaultProvider> mList = new List<IDefaultProvider>();

        public DefaultValueProviderContainer()
        {
            mList.Add(new CurrentUserDefault());
            mList.Add(new CurrentUserIfTechDefault());
            mList.Add(new CurrentDateTimeDefault());
            // Longer tokens must be replaced first, because "$UserID" is a prefix of
            // "$UserIDIfTech". Sorting by length (16, 13, 7) puts "$CurrentDateTime", then
            // "$UserIDIfTech", then "$UserID" in that order.
            mList = mList.OrderByDescending(x => x.Token.Length).ToList<IDefaultProvider>();
        }
        #region IEnumerable Members
        IEnumerator<IDefaultProvider> IEnumerable<IDefaultProvider>.GetEnumerator()
        {
            return mList.GetEnumerator();
        }
        #endregion
        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mList.GetEnumerator();
        }
        #endregion

        public void SetDefaultValue<T>(string aValue)
            where T : IDefaultProvider
        {
            // The type must match exactly; a subclass of T is not found, and a missing provider
            // throws ArgumentException.
            IDefaultProvider provider = mList.FirstOrDefault(x => x.GetType() == typeof(T));
            if (provider == null)
                throw new ArgumentException("Default Provider not found");
            provider.Value = aValue;
        }
        
    }

}
