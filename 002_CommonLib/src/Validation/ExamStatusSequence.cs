/*
 * Ranks exam statuses by a numeric sequence. For each sequence number it also keeps a list of the
 * statuses at that rank or any later one. The static constructor loads the table once through
 * AddStatus in ascending sequence order, and the cumulative lists depend on that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonLib.Validation
{
    public class ExamStatusSequence
    {
        /// <summary>
        /// Maps a sequence number to its own statuses followed by every status added later with a
        /// higher rank.
        /// </summary>
        private static Dictionary<int, List<string>> mSortedStatuses;
        /// <summary>
        /// Maps a status name to its sequence number; the first sequence given for a name is kept.
        /// </summary>
        private static Dictionary<string, int> mSequencesByStatus;

        static ExamStatusSequence()
        {
            mSortedStatuses = new Dictionary<int, List<string>>();
            mSequencesByStatus = new Dictionary<string, int>();
            LoadStatuses();
        }

        private static void LoadStatuses()
        {
            lock (mSortedStatuses)
            {
                // Only the rank lists are cleared; the name map keeps its earlier entries.
                mSortedStatuses.Clear();

                // Because each later status is also appended to every lower rank that exists, rank
                // 0 ends up listing all statuses.
                AddStatus(0, "ActionComplete");
                AddStatus(0, "ActionPending");
                AddStatus(0, "Cancelled");
                AddStatus(0, "Discontinued");
                AddStatus(0, "PendingCancellation");
                AddStatus(0, "RepeatDone");
                AddStatus(0, "Void");

                AddStatus(30, "?");              
                AddStatus(30, "Scheduled");

                AddStatus(35, "CheckingIn");

                AddStatus(40, "Arrived");

                AddStatus(45, "Started");

                AddStatus(50, "ExamDoneTechOnly");

                AddStatus(51, "HoldCodeCompleted");

                AddStatus(55, "ExamDone");

                AddStatus(56, "ExtReportVerified");

                AddStatus(60, "Dictated");

                AddStatus(65, "Transcribed");

                AddStatus(70, "ReportDrafted");

                AddStatus(75, "Billed");
                AddStatus(75, "TentativelySigned1");
                
                AddStatus(80, "Signed1");
            }
        }

        public static string[] GetStatusesOnOrAfterSequence(int aSequence)
        {
            List<string> wStatuses = new List<string>();
            // Only exact rank numbers match. E.g. 40 gives "Arrived" followed by every later
            // status, while 41 gives an empty array.
            if (mSortedStatuses.ContainsKey(aSequence))
            {
                wStatuses = mSortedStatuses[aSequence];
            }
            return wStatuses.ToArray();
        }

        private static void AddStatus(int aSequence, string aStatus)
        {
            if (!mSortedStatuses.ContainsKey(aSequence))
            {
                mSortedStatuses[aSequence] = new List<string>();
            }

            if (!mSequencesByStatus.ContainsKey(aStatus))
            {
                mSequencesByStatus.Add(aStatus, aSequence); 
            }

            List<string> wStatusesForSequence = mSortedStatuses[aSequence];
            if (!wStatusesForSequence.Contains(aStatus))
            {
                wStatusesForSequence.Add(aStatus);
            }

            // A status reaches only ranks that already exist, so adding in ascending order is
            // required. A lower rank added later would miss the higher statuses.
            foreach(int wSeq in mSortedStatuses.Keys)
            {
                List<string> wStatusesForSeq = mSortedStatuses[wSeq];
                if (wSeq < aSequence)
                {
                    if (!wStatusesForSeq.Contains(aStatus))
                    {
                        wStatusesForSeq.Add(aStatus);
                    }
                }
            }
        }

        public static string[] GetEquivalentOrLaterStatuses(string aStatus)
        {
            // Throws KeyNotFoundException for an unknown status. ToArray returns a copy, so
            // callers cannot change the stored list.
            int wSequence = mSequencesByStatus[aStatus];
            return mSortedStatuses[wSequence].ToArray();
        }

        public static int GetStatusSequence(string aStatus)
        {
            return mSequencesByStatus[aStatus];
        }
    }
}
