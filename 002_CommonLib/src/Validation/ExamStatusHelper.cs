/*
 * Finds the highest exam status among a container's study rows, ranking statuses by their
 * ExamStatusSequence number through StatusComparer. Deleted rows and rows with a null status_code
 * are ignored. An empty string comes back when no row remains.
 */
using System;

namespace CommonLib.Validation
{
    public class ExamStatusHelper
    {
        private static StatusComparer mComparer = new StatusComparer();
        public static string GetMaxStatusFromContainer(Interfaces.IStudyContainer aContainer)
        {
            string wMaxStatus = "";

            if (aContainer != null && aContainer.study != null)
            {
                if (aContainer.study.c_study.Rows.Count > 0)
                {
                    foreach(System.Data.DataRow wCStudyDR in aContainer.study.c_study.Rows)
                    {
                        if (wCStudyDR.RowState == System.Data.DataRowState.Deleted || wCStudyDR.IsNull("status_code"))
                        {
                            continue;
                        }
                        if (wMaxStatus == "" && !wCStudyDR.IsNull("status_code"))
                        {
                            wMaxStatus = System.Convert.ToString(wCStudyDR["status_code"]);
                        }
                        else
                        {
                            string wCurrentCStudyStatus = System.Convert.ToString(wCStudyDR["status_code"]);
                            // Only a strictly higher rank replaces the current maximum, so among
                            // equal ranks the first row wins. E.g. "Billed" followed by
                            // "TentativelySigned1", both rank 75, keeps "Billed". An unknown
                            // status throws from the sequence lookup.
                            if (mComparer.Compare(wCurrentCStudyStatus, wMaxStatus) > 0)
                            {
                                wMaxStatus = wCurrentCStudyStatus;
                            }
                        }
                    }
                }
            }
            
            return wMaxStatus;
        }
    }
}
