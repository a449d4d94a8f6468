using System;
using System.Collections.Generic;
using System.Linq;

namespace PACSIntegrationFramework.Base
{
    /// <summary>
    /// The ids of one study as the RIS and the archive know it; two instances with the same ids
    /// are equal, so lists can be combined and subtracted.
    /// </summary>
    [Serializable]
    public class PACSStudyIDs
    {
        public string AccessionNumber { get; set; }
        public string ExternalID { get; set; }
        public int StudyKey { get; set; }

        public PACSStudyIDs()
        {
        }

        public PACSStudyIDs(int aStudyKey, string aAccessionNumber, string aExternalID = null)
        {
            StudyKey = aStudyKey;
            AccessionNumber = aAccessionNumber;
            ExternalID = aExternalID;
        }

        public override bool Equals(object obj)
        {
            PACSStudyIDs other = obj as PACSStudyIDs;
            return other != null && other.StudyKey == StudyKey && other.AccessionNumber == AccessionNumber && other.ExternalID == ExternalID;
        }

        public override int GetHashCode()
        {
            return StudyKey.GetHashCode() ^ (AccessionNumber ?? "").GetHashCode() ^ (ExternalID ?? "").GetHashCode();
        }

        public override string ToString()
        {
            return AccessionNumber;
        }
    }

    /// <summary>
    /// An ordered list of study ids; + and - give new lists and leave both operands unchanged.
    /// </summary>
    [Serializable]
    public class PACSStudyIDsList
    {
        private List<PACSStudyIDs> mList;

        public List<PACSStudyIDs> List
        {
            get { return mList; }
        }

        public PACSStudyIDsList()
        {
            mList = new List<PACSStudyIDs>();
        }

        public PACSStudyIDsList(List<PACSStudyIDs> aList)
        {
            mList = new List<PACSStudyIDs>(aList);
        }

        public void Add(PACSStudyIDs aStudyIds)
        {
            mList.Add(aStudyIds);
        }

        public void Add(PACSStudyIDsList aStudyIds)
        {
            if (aStudyIds != null)
            {
                mList.AddRange(aStudyIds.List.ToList());
            }
        }

        public void Remove(PACSStudyIDsList aStudyIds)
        {
            if (aStudyIds != null)
            {
                mList.RemoveAll(x => aStudyIds.List.Contains(x));
            }
        }

        /// <summary>
        /// Sorts in place by study key and returns this list.
        /// </summary>
        public PACSStudyIDsList Sort()
        {
            mList.Sort((a, b) => a.StudyKey.CompareTo(b.StudyKey));
            return this;
        }

        public PACSStudyIDs getByAccessionNumber(string aAccessionNumber)
        {
            return mList.FirstOrDefault(x => x.AccessionNumber == aAccessionNumber);
        }

        /// <summary>
        /// The lists in order, each study once.
        /// </summary>
        public static PACSStudyIDsList Combine(params PACSStudyIDsList[] aLists)
        {
            PACSStudyIDsList result = new PACSStudyIDsList();
            foreach (PACSStudyIDsList list in aLists)
            {
                if (list != null)
                {
                    result.mList.AddRange(list.List.Where(x => !result.mList.Contains(x)).ToList());
                }
            }
            return result;
        }

        public static PACSStudyIDsList operator +(PACSStudyIDsList a, PACSStudyIDsList b)
        {
            return Combine(a, b);
        }

        public static PACSStudyIDsList operator -(PACSStudyIDsList a, PACSStudyIDsList b)
        {
            return new PACSStudyIDsList(a.List.Where(x => b == null || !b.List.Contains(x)).ToList());
        }
    }
}
