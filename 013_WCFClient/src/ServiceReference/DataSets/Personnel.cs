using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WCFClient.ServiceReference
{
    public partial class Personnel
    {
        private readonly HashSet<int> mLoadedPersonKeys = new HashSet<int>();
        private readonly HashSet<string> mLoadedUserIDs = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The personnel lookup holds the active people; this adds the person of the key (or the
        /// user of that key) with their addresses, users and user settings from the server, once.
        /// </summary>
        public void InitPersonnelLookupByPersonKey(int aPersonKey)
        {
            lock (mLoadedPersonKeys)
            {
                if (!mLoadedPersonKeys.Add(aPersonKey))
                {
                    return;
                }
            }
            MergeFromServer(DataStore.FindPersonnel(new int[] { aPersonKey }, new string[0]));
        }

        public void InitPersonnelLookupByUserID(string aUserID)
        {
            if (string.IsNullOrEmpty(aUserID))
            {
                return;
            }
            lock (mLoadedPersonKeys)
            {
                if (!mLoadedUserIDs.Add(aUserID))
                {
                    return;
                }
            }
            MergeFromServer(DataStore.FindPersonnel(new int[0], new string[] { aUserID }));
        }

        /// <summary>
        /// Adds the people a patient was referred by before.
        /// </summary>
        public void InitPersonnelLookupForPreviousRefs(Patient.c_previous_referringDataTable aPreviousReferring)
        {
            int[] wKeys = aPreviousReferring.Where(x => x.RowState != DataRowState.Deleted && !x.Isperson_keyNull() && l_person.FindByperson_key(x.person_key) == null)
                .Select(x => x.person_key).Distinct().ToArray();
            if (wKeys.Length > 0)
            {
                MergeFromServer(DataStore.FindPersonnel(wKeys, new string[0]));
            }
        }

        private void MergeFromServer(Personnel aFound)
        {
            lock (mLoadedPersonKeys)
            {
                // Rows changed here (e.g. user settings) keep their changes.
                Merge(aFound, true, MissingSchemaAction.Ignore);
            }
        }

        public partial class l_personDataTable
        {
            /// <summary>
            /// Finds the person, fetching them from the server when the lookup lacks them.
            /// </summary>
            public l_personRow FindByperson_key_WithCheck(int aPersonKey)
            {
                l_personRow wRow = FindByperson_key(aPersonKey);
                if (wRow == null)
                {
                    ((Personnel)DataSet).InitPersonnelLookupByPersonKey(aPersonKey);
                    wRow = FindByperson_key(aPersonKey);
                }
                return wRow;
            }
        }
    }
}
