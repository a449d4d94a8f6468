/*
 * Maps pairs of procedure codes to score and relevancy overrides read from an override table. It
 * also maps procedure codes to group codes, so that two procedures in a common group count as
 * fully relevant. The constructor fills a static Hashtable under a lock and reuses it while the
 * DataSet carries the same dt extended property as at the last load. GetAdjustment looks up pairs
 * through GetKey, so X/Y order never matters, then falls back to the blank-laterality key, then to
 * shared groups, and finally to an adjustment that changes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;


namespace CommonLib.Relevance
{
    /// <summary>
    /// Summary description for RelevanceOverrideLookup
    /// </summary>
    /// 

    public class RelevanceOverrideLookup
    {
        public class RelevanceAdjustment
        {
            /// <summary>
            /// When the flag is set, the caller replaces its word-based score with mScoreAdjustment
            /// / 2.
            /// </summary>
            public bool mBlnScoreAdjustmentFlag;
            public int mScoreAdjustment;

            /// <summary>
            /// When the override flag is set, mBlnRelevancyYN decides the flag. It defaults to
            /// true, so a fresh object means relevant if it is ever applied.
            /// </summary>
            public bool mBlnOverrideRelevancyFlag;
            public bool mBlnRelevancyYN = true;
        }

        private static object InitLock = new object();
        /// <summary>
        /// Both tables are static, so every instance reads whichever table the latest constructor
        /// built or reused.
        /// </summary>
        private static Hashtable mRelevanceAdjByKey = null;
        private static Hashtable sRelevanceAdjByKey = new Hashtable();

        /// <summary>
        /// The dt value of the DataSet at the last load, used to decide whether the cached table is
        /// still current.
        /// </summary>
        private static DateTimeOffset mRelevanceOffset = DateTimeOffset.MinValue;

        public RelevanceOverrideLookup(DataTable aRelevanceOverrideDT)
        {
            lock (InitLock)
            {
                // See if the one I have is correct
                if (sRelevanceAdjByKey.Count > 0 && aRelevanceOverrideDT.DataSet.ExtendedProperties.ContainsKey("dt"))
                {
                    if (((DateTimeOffset)aRelevanceOverrideDT.DataSet.ExtendedProperties["dt"]).Equals(mRelevanceOffset))
                    {
                        mRelevanceAdjByKey = sRelevanceAdjByKey;
                        return;
                    }
                }

                // Reload
                sRelevanceAdjByKey = new Hashtable();

                foreach (DataRow dr in aRelevanceOverrideDT.Select())
                {
                    // Only the string "Y" counts as active; other values or types skip the row.
                    if ("Y".Equals(dr["active_flag"]))
                    {
                        if (!dr.IsNull("procedure_code_y") && dr["procedure_code_y"].ToString().Length > 0)
                        {
                            // Get Key for X and Y procedures (X will always sort before Y)
                            string aKey = GetKey(dr, "procedure_code_x", "procedure_code_y", "laterality");

                            // When several rows produce the same key, the later row's adjustment
                            // replaces the earlier one.
                            RelevanceAdjustment ra = GetRelevanceAdjustment(dr);

                            sRelevanceAdjByKey[aKey] = ra;
                        }
                        else if (!dr.IsNull("group_code"))
                        {
                            // Rows with no Y code record group membership under "g:" plus the X
                            // code, reduced as in GetKey, as one string, or as a list once a code
                            // belongs to several groups.
                            string aGroupCodeX = dr["procedure_code_x"].ToString();
                            int gStartIdx = aGroupCodeX.LastIndexOf('[');
                            if (gStartIdx > -1 && aGroupCodeX.IndexOf(']', gStartIdx) > -1)
                            {
                                aGroupCodeX = aGroupCodeX.Substring(gStartIdx + 1, aGroupCodeX.IndexOf(']', gStartIdx) - gStartIdx - 1);
                            }
                            string aKey = "g:" + aGroupCodeX;
                            object oGrouping = sRelevanceAdjByKey[aKey];
                            if (oGrouping == null)
                            {
                                sRelevanceAdjByKey[aKey] = dr["group_code"].ToString().Trim().ToLower();
                            }
                            else if (oGrouping is List<string>)
                            {
                                ((List<string>)oGrouping).Add(dr["group_code"].ToString().Trim().ToLower());
                            }
                            else
                            {
                                List<string> ls = new List<string>();
                                ls.Add(oGrouping.ToString());
                                ls.Add(dr["group_code"].ToString().Trim().ToLower());
                                sRelevanceAdjByKey[aKey] = ls;
                            }
                        }
                    }
                }

                // The stamp is updated only when dt exists; otherwise the old stamp stays.
                if (aRelevanceOverrideDT.DataSet.ExtendedProperties.ContainsKey("dt"))
                {
                    mRelevanceOffset = (DateTimeOffset)aRelevanceOverrideDT.DataSet.ExtendedProperties["dt"];
                }

                mRelevanceAdjByKey = sRelevanceAdjByKey;
            }
        }

        public RelevanceAdjustment GetAdjustment(string aProcedureCodeX, string aProcedureCodeY, string aLateralityX, string aLateralityY)
        {
            // Two null lateralities, or two that are equal after trimming and uppercasing, count
            // as Same; anything else is Different. Override rows must therefore hold exactly Same
            // or Different, or be null, to be found.
            string lat = "Different";
            if (aLateralityY == aLateralityX ||
                (aLateralityX != null && aLateralityY != null && aLateralityX.Trim().ToUpper().Equals(aLateralityY.Trim().ToUpper())))
            {
                lat = "Same";
            }

            string key = this.GetKey(aProcedureCodeX, aProcedureCodeY, lat);
            RelevanceAdjustment ra = mRelevanceAdjByKey[key] as RelevanceAdjustment;

            // Tardy binding for blank laterality criteria...
            if (ra == null)
            {
                // Rows whose laterality is null were stored with an empty laterality, so they
                // apply to either case.
                key = this.GetKey(aProcedureCodeX, aProcedureCodeY, "");
                ra = mRelevanceAdjByKey[key] as RelevanceAdjustment;
            }

            if (ra == null && isCommonGrouping(aProcedureCodeX, aProcedureCodeY))
            {
                // A shared group marks the pair relevant with a score of 100, which the caller
                // halves to 50.
                return new RelevanceAdjustment 
                {
                    mBlnOverrideRelevancyFlag = true,
                    mBlnRelevancyYN = true,
                    mBlnScoreAdjustmentFlag = true,
                    mScoreAdjustment = 100
                };
            }

            if (ra == null)
            {
                // The fallback has no flags set, so the caller keeps its own score and flag.
                ra = new RelevanceAdjustment();
            }
            return ra;
        }

        private bool isCommonGrouping(string aCodeX, string aCodeY)
        {
            // Codes are reduced to their bracketed part, as in GetKey, so they match the "g:" keys
            // written by the constructor.
            int startIdx = aCodeX.LastIndexOf('[');
            int endIx = -1;
            if (startIdx > -1)
            {
                endIx = aCodeX.IndexOf(']', startIdx);
                if (endIx > -1)
                {
                    aCodeX = aCodeX.Substring(startIdx + 1, endIx - startIdx - 1);
                }
            }
            startIdx = aCodeY.LastIndexOf('[');
            if (startIdx > -1)
            {
                endIx = aCodeY.IndexOf(']', startIdx);
                if (endIx > -1)
                {
                    aCodeY = aCodeY.Substring(startIdx + 1, endIx - startIdx - 1);
                }
            }

            object oGroupX = mRelevanceAdjByKey["g:" + aCodeX];
            object oGroupY = mRelevanceAdjByKey["g:" + aCodeY];

            if (oGroupX == null || oGroupY == null)
            {
                return false;
            }

            // Each group value is a single string or a list of strings. The pair shares a group
            // when any group code of one equals any group code of the other.
            if (oGroupX is string && oGroupY is string)
            {
                return oGroupX.ToString() == oGroupY.ToString();
            }
            else if (oGroupX is string)
            {
                return ((List<string>)oGroupY).Contains(oGroupX.ToString());

            }
            else if (oGroupY is string)
            {
                return ((List<string>)oGroupX).Contains(oGroupY.ToString());
            }

            foreach (string s in ((List<string>)oGroupX))
            {
                if (((List<string>)oGroupY).Contains(s))
                {
                    return true;
                }
            }
            return false;
        }

        public string GetKey(DataRow aDr, string aCodeX, string aCodeY, string aLat)
        {
            // Direct casts: a null procedure code throws. A null laterality becomes the empty
            // string.
            string codeX = (string)aDr[aCodeX];
            string codeY = (string)aDr[aCodeY];

            string lat = "";
            if (!aDr.IsNull(aLat))
            {
                lat = (string)aDr[aLat];
            }

            return GetKey(codeX, codeY, lat);
        }

        public string GetKey(string aCodeX, string aCodeY, string aLat)
        {
            // Uses the text between the last '[' and the next ']' when both exist; otherwise the
            // whole code is kept.
            int startIdx = aCodeX.LastIndexOf('[');
            int endIx = -1;
            if (startIdx > -1)
            {
                endIx = aCodeX.IndexOf(']', startIdx);
                if (endIx > -1)
                {
                    aCodeX = aCodeX.Substring(startIdx + 1, endIx - startIdx - 1);
                }
            }
            startIdx = aCodeY.LastIndexOf('[');
            if (startIdx > -1)
            {
                endIx = aCodeY.IndexOf(']', startIdx);
                if (endIx > -1)
                {
                    aCodeY = aCodeY.Substring(startIdx + 1, endIx - startIdx - 1);
                }
            }

            string colSep = "~\n~";

            // Putting the smaller code first makes the key the same whichever code is passed as X.
            if (aCodeX.CompareTo(aCodeY) > 0)
            {
                string foo = aCodeX;
                aCodeX = aCodeY;
                aCodeY = foo;
            }

            // Example: "Head [B2]", "Chest [A1]" and "Same" become A1, then B2, then Same, joined
            // by the "~\n~" separator.
            return aCodeX + colSep + aCodeY + colSep + aLat;
        }

        public RelevanceAdjustment GetRelevanceAdjustment(DataRow aDr)
        {
            RelevanceAdjustment ra = new RelevanceAdjustment();
            // Set ScoreAdjustment
            if (aDr.IsNull("adjusted_score"))
            {
                ra.mBlnScoreAdjustmentFlag = false;
            }
            else
            {
                ra.mBlnScoreAdjustmentFlag = true;
                // int.Parse throws when adjusted_score is not an integer text.
                ra.mScoreAdjustment = int.Parse(aDr["adjusted_score"].ToString());
            }

            // Set OverrideRelevancy
            if (aDr.IsNull("override_relevancy"))
            {
                ra.mBlnOverrideRelevancyFlag = false;
                ra.mBlnRelevancyYN = true;
            }
            else
            {
                ra.mBlnOverrideRelevancyFlag = true;
                // Case-sensitive: any text starting with "Not" means not relevant, and every other
                // non-null value means relevant.
                if (aDr["override_relevancy"].ToString().StartsWith("Not"))
                {
                    ra.mBlnRelevancyYN = false;
                }
                else
                {
                    ra.mBlnRelevancyYN = true;
                }
            }

            return ra;
        }
    }
}
