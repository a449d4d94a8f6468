using System;
using System.Data;
using System.Linq;

namespace WCFClient.ServiceReference
{
    public partial class UserConfig
    {
        public partial class l_user_configRow
        {
            /// <summary>
            /// The value of one setting (code) of this row's user, DBNull when the user has none.
            /// </summary>
            public object GetValueForKey(string aKey)
            {
                l_user_configRow wRow = FindSetting(aKey);
                return wRow == null || wRow.IsvalueNull() ? (object)DBNull.Value : wRow.value;
            }

            /// <summary>
            /// Sets one setting (code) of this row's user, adding the user's row for it when
            /// there is none.
            /// </summary>
            public void SetValueForKey(string aKey, object aValue)
            {
                l_user_configRow wRow = FindSetting(aKey);
                if (wRow == null)
                {
                    l_user_configDataTable wTable = (l_user_configDataTable)Table;
                    wRow = wTable.Newl_user_configRow();
                    wRow.user_key = user_key;
                    wRow.code = aKey;
                    wTable.Addl_user_configRow(wRow);
                }
                wRow["value"] = aValue == null ? DBNull.Value : (object)aValue.ToString();
            }

            private l_user_configRow FindSetting(string aKey)
            {
                return ((l_user_configDataTable)Table).FirstOrDefault(x => x.RowState != DataRowState.Deleted && !x.Isuser_keyNull() && x.user_key == user_key && !x.IscodeNull() && x.code == aKey);
            }
        }
    }
}
