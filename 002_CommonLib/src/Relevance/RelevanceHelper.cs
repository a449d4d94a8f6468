/*
 * Scores every study in a worklist table against one base study. It writes a 0–100 number into the
 * Relevance column and Y or N into Relevance Flag. CalculateRelevance splits each study's modality
 * code and procedure text into uppercase words and picks the active relevance rules that fit the
 * base study through GetRelevanceFilters and GetRelevantModalityTypes. GetRelevanceFilters must
 * run first because it fills the row list that GetRelevantModalityTypes reads. Half of a score
 * comes from shared words weighted by GetScore's configured factors and half from how recent the
 * study is. RelevanceOverrideLookup entries, status codes and a laterality rule can then replace
 * the score or change the flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommonLib.Configuration;

namespace CommonLib.Relevance
{
    public class RelevanceHelper
    {
        /// <summary>
        /// Names of the two output columns that CalculateRelevance creates on the worklist when
        /// they are absent.
        /// </summary>
        public static string CCRelevance      = "Relevance";
        public static string CCRelevanceFlag  = "Relevance Flag";

        /// <summary>
        /// The two output columns plus the input columns that CalculateRelevance reads from
        /// worklist rows.
        /// </summary>
        public static List<string> RequiredColumnsToCalculateRelevance = new List<string>()
                                                                             {
                                                                                 CCRelevance,
                                                                                 CCRelevanceFlag,
                                                                                 "room",
                                                                                 "scheduled_start_date",
                                                                                 "procedures",
                                                                                 "study_key",
                                                                                 "laterality",
                                                                                 "status_code"
                                                                             };

        /// <summary>
        /// Adds/updates the relevancy columns for each row, using the configured relevancy rules. This is a computationally-intensive call - intended for batch operations where a lot of rows need their relevancies calculated.
        /// </summary>
        /// <param name="aWorklistDT"></param>
        /// <param name="aStudyKey"></param>
        /// <param name="aModalityTypesDT"></param>
        /// <param name="aBodyPartsDT"></param>
        /// <param name="aModalitysDT"></param>
        /// <param name="aLaterality"></param>
        /// <param name="aRelevanceDT"></param>
        public static void CalculateRelevance(DataTable aWorklistDT, int aStudyKey, DataTable aModalityTypesDT, 
        	                                  DataTable aBodyPartsDT, DataTable aModalitysDT, DataTable aLaterality, 
        	                                  DataTable aRelevanceDT)
        {
            // The base study that every other row is compared with; it stays null until a row's
            // study_key matches.
            DataRow CurrentRow = null;
            DataTable WorklistDT = aWorklistDT;

            #region Add the relevancy columns to the worklist data set if needed

            // Columns are added only when absent, so repeated calls reuse them; rows the method
            // never assigns keep DBNull.
            if (!WorklistDT.Columns.Contains(CCRelevance))
            {
                WorklistDT.Columns.Add(CCRelevance, typeof(decimal));
            }

            //Set Relevance column
            if (!WorklistDT.Columns.Contains(CCRelevanceFlag))
            {
                WorklistDT.Columns.Add(CCRelevanceFlag, typeof(string));
            }

            #endregion

            #region Initialize other stuff

            //get row from worklist dt for specified study key
            foreach (DataRow dr in WorklistDT.Select())
            {
                // object.Equals against a boxed int matches only when the column holds Int32
                // values equal to aStudyKey.
                if (dr["study_key"].Equals(aStudyKey))
                {
                    CurrentRow = dr;
                    break;
                }
            }

            // If the study key wasn't found, just bail out and return what the caller
            // gave us.
            if (CurrentRow == null)
            {
                // With no match the table keeps the added columns, but no row gets a value.
                return;
            }

            // shortcut for handling the current date.
            DateTimeOffset now = DateTimeOffset.Now;

            string ccRoom = "room";
            string ccScheduledStartDate = "scheduled_start_date";
            string ccProcedures = "procedures";

            bool isRoomDefined = false;
            // Room counts as defined only when the base study has one. Without it, no other
            // study's modality is looked up either, so every study's word list lacks a modality
            // word.
            if (CurrentRow.Table.Columns.Contains(ccRoom) && !CurrentRow.IsNull(ccRoom))
            {
                isRoomDefined = true;
            }
            bool isScheduledStartDateDefined = false;
            // Only the column's presence is checked here; each other row's null date is tested in
            // the scoring loop.
            if (CurrentRow.Table.Columns.Contains(ccScheduledStartDate))
            {
                isScheduledStartDateDefined = true;
            }

            // Get the modality type for the current study, if there is a Room defined.
            string currentStudyModality = "";
            if (isRoomDefined)
            {
                // The base room must have a modality_code row, since [0] on an empty result throws
                // out of this method. Quotes are doubled to keep the filter expression valid.
                currentStudyModality = aModalitysDT.Select("modality_code = '" + CurrentRow[ccRoom].ToString().Replace("'", "''") + "'")[0]["modality_type_code"].ToString().Trim().ToUpper();
            }

            string[] splitChars = new string[] 
            		{ "/", " ", "-", ",", ":", "^", "(", ")", "[", "]", "<", ">" };

            // Break up the procedures for the current study.
            List<string> currentStudyProcedureWords = new List<string>();
               bool isProceduresDefined = false;
            if (CurrentRow.Table.Columns.Contains(ccProcedures))
            {
            	isProceduresDefined = true;
                // Example: modality CT and procedures "CT Head W/O Contrast" give "CT CT HEAD W/O
                // CONTRAST", which splits into CT, CT, HEAD, W, O, CONTRAST. The Distinct step
                // below then reduces this to CT, HEAD, W, O, CONTRAST.
                currentStudyProcedureWords = new List<string>((currentStudyModality + " " + CurrentRow[ccProcedures].ToString()).ToUpper().Split(splitChars, 
                                            StringSplitOptions.RemoveEmptyEntries));
            }
            // Remove the "and" word from the procedure words.
            currentStudyProcedureWords.Remove("&");

            #endregion

            #region Gather lookup tables

            // These tables are used as sets, with empty-string values, of active codes and
            // descriptions. A row whose fields fail is skipped by the empty catch. Modality type
            // descriptions are trimmed but not uppercased, unlike the other two tables.
            Hashtable modalityTypesHT = new Hashtable();
            foreach (DataRow dr in aModalityTypesDT.Select("active_flag = 'Y'"))
            {
                try
                {
                    modalityTypesHT[dr["modality_type_code"].ToString().ToUpper().Trim()] = "";
                    modalityTypesHT[dr["description"].ToString().Trim()] = "";
                }
                catch
                {
                }
            }

            Hashtable bodyPartsHT = new Hashtable();
            foreach (DataRow dr in aBodyPartsDT.Select("active_flag = 'Y'"))
            {
                try
                {
                    bodyPartsHT[dr["body_part_code"].ToString().ToUpper().Trim()] = "";
                    bodyPartsHT[dr["description"].ToString().ToUpper().Trim()] = "";
                }
                catch
                {
                }
            }

            Hashtable lateralitiesHT = new Hashtable();
            foreach (DataRow dr in aLaterality.Select("active_flag = 'Y'"))
            {
                try
                {
                    lateralitiesHT[dr["laterality_code"].ToString().ToUpper().Trim()] = "";
                    lateralitiesHT[dr["description"].ToString().ToUpper().Trim()] = "";
                }
                catch
                {
                }
            }

            #endregion

            #region Reduce the relevance words list to only include distinct values.

			// Duplicates would otherwise be counted more than once in the denominator.
			currentStudyProcedureWords = new List<string>(currentStudyProcedureWords.Distinct());

			#endregion

            #region Get Relevance criteria words from Relevance table

            // Go through the relevance rows that match this study's modality, and
            // gather the "current study criteria" and the "acceptable modalities" 
            // words.
            List<DataRow> relevantRelevanceRows = new List<DataRow>();

            // Get the body part words for the current study. (null if none)
            List<string> relevanceStudyCriteria = 
            	GetRelevanceFilters(aRelevanceDT, relevantRelevanceRows, 
            	                    currentStudyProcedureWords, bodyPartsHT, currentStudyModality);

            // Get the modality words for the current study. (null if none)
            List<string> relevantModalityTypes = GetRelevantModalityTypes(relevantRelevanceRows, currentStudyModality);

            #endregion

            // Get the master list of all procedure words, which include the matching study 
            // criteria and the current study procedure words
            List<string> allProcedureWords = new List<string>(currentStudyProcedureWords.ToArray());
			// Rule words missing from the base words are inserted at index 0, so they end up ahead
			// of the study's own words. A null list means there is no word restriction and adds
			// nothing.
			if (relevanceStudyCriteria != null) 
			{
				foreach (string relWord in relevanceStudyCriteria) 
				{
					if (!allProcedureWords.Contains(relWord)) { allProcedureWords.Insert(0, relWord); }
				}
			}
			
            // Sum of the weights of the base study's words. Each other study's matched-word sum is
            // divided by it.
            double baseStudyDenominator = 0.0;

            #region Construct baseStudyDenominator

            // Starts with every base word and loses each word that appears in some other study,
            // leaving only the words unique to the base study.
            var otherWordsNotInBase = new Hashtable();
            foreach (string s in allProcedureWords)
            {
            	otherWordsNotInBase[s] = s;
            }
			
            foreach (DataRow otherRow in aWorklistDT.Select())
            {
                if (!CurrentRow.Equals(otherRow))
                {
                    string otherModality = "";
                    // An other study gets a modality word only when the base room is defined and
                    // its own room is set. An unknown room leaves the word empty instead of
                    // throwing.
                    if (isRoomDefined && !otherRow.IsNull(ccRoom))
                    {
                        DataRow[] otherModalityRows = aModalitysDT.Select("modality_code = '" + otherRow[ccRoom].ToString().Replace("'", "''") + "'");
                        if (otherModalityRows.Length > 0)
                        {
                            otherModality = otherModalityRows[0]["modality_type_code"].ToString().Trim().ToUpper();
                        }
                    }
                    foreach (string otherWord in (otherModality + " " + otherRow[ccProcedures].ToString()).ToUpper().Split(splitChars, 
                                                                                                                           StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (otherWordsNotInBase.Contains(otherWord)) 
                        {
                            otherWordsNotInBase.Remove(otherWord);
                        }
                    }
                }
            }
            
            // Unique words add 30% of their score and are removed from allProcedureWords, so no
            // other study can match them. Example, with weights body part 10, modality 5 and other
            // words 2 and no rule words: base words CT, HEAD, CONTRAST with CONTRAST in no other
            // study add 0.3 × 2 = 0.6 here. The loop below adds 10 for HEAD and 5 for CT, giving
            // 15.6.
            foreach (string s in otherWordsNotInBase.Keys)
            {
            	try
            	{
					baseStudyDenominator += GetScore(s, bodyPartsHT, null, modalityTypesHT, relevanceStudyCriteria) * 0.3;
					
					allProcedureWords.Remove(s);
				}
            	catch 
            	{}
            }

            for (int i = 0; i < allProcedureWords.Count; i++)
            {
                string s = allProcedureWords[i];
                try
                {
                    // Add the word to the other words not in base.
                    otherWordsNotInBase[s] = s;
                    
                    // The laterality weight is tried only for the last remaining word. The
                    // numerator loop likewise tries it only for the other study's last word.
                    if (i == allProcedureWords.Count - 1)
                    {
                        // Get laterality on last loop
                        baseStudyDenominator += GetScore(s, bodyPartsHT, lateralitiesHT, modalityTypesHT, relevanceStudyCriteria);
                    }
                    else
                    {
                        baseStudyDenominator += GetScore(s, bodyPartsHT, null, modalityTypesHT, relevanceStudyCriteria);
                    }
                }
                catch
                {
                }
            }

            #endregion

            // aRelevanceDT must belong to a DataSet that contains an l_relevance_override table.
            RelevanceOverrideLookup relevanceOverride = new RelevanceOverrideLookup(aRelevanceDT.DataSet.Tables["l_relevance_override"]);

            // Set up the array of lateralities that are relevant only if they are the same as the current.

            List<string> lateralitiesThatAreNotRelevant = new List<string>();
            
            // Case-insensitive so that configured laterality codes match regardless of case.
            aLaterality.CaseSensitive = false;
            // Each configured code is turned into its uppercase description when aLaterality has
            // that code; otherwise the text itself is used, uppercased.
            foreach (string s in Config.LateralitiesThatAreNotRelevant.CurrentValue.Split(new char[] { ',' }, 
                                                                                          StringSplitOptions.RemoveEmptyEntries))
            {
                string latFilter = s.Trim();
                
                DataRow[] drArray = aLaterality.Select("laterality_code = '" + latFilter.Replace("'", "''") + "'");
                if (drArray.Length > 0)
                {
                    lateralitiesThatAreNotRelevant.Add(drArray[0]["description"].ToString().ToUpper());
                }
                else
                {
                    lateralitiesThatAreNotRelevant.Add(s.ToUpper());
                }
            }

            bool isBaseStudyALateralityThatIsOnTheNonrelevantList = false;

            // "as string" turns DBNull into null, which becomes the text NULL. A configured NULL
            // entry therefore matches studies that have no laterality.
            string baseStudyLaterality = CurrentRow["laterality"] as string;
            if (baseStudyLaterality == null)
            {
                baseStudyLaterality = "NULL";
            }

            if (lateralitiesThatAreNotRelevant.Contains(baseStudyLaterality.ToUpper()))
            {
                isBaseStudyALateralityThatIsOnTheNonrelevantList = true;
            }


            // Assess each study against the base study, using the relevance rules.

            foreach (DataRow otherStudyRow in WorklistDT.Select())
            {
                // Each row starts as not relevant. Any exception while scoring it is swallowed by
                // the catch, leaving that row's two cells unchanged.
                string relevance = "N";
                
                try
                {
                    if (CurrentRow.Equals(otherStudyRow))
                    {
                        // The base study is always fully relevant to itself.
                        otherStudyRow[CCRelevance] = 100;
                        otherStudyRow[CCRelevanceFlag] = "Y";
                        continue;
                    }

                    // Get the other study's modality:
                    string thisOtherStudyModality = "";
                    if(isRoomDefined && !otherStudyRow.IsNull("room"))
                    {
                        // Throws when the room has no modality_code row; the catch then skips this
                        // study.
                        thisOtherStudyModality = aModalitysDT.Select("modality_code = '" + otherStudyRow["room"].ToString().Replace("'", "''") + "'")[0]["modality_type_code"].ToString().Trim().ToUpper();
                    }
                    
                    // Determine whether the thisOtherStudyModality matches the baseStudyModality OR
                    // the modality words in the relevance file filtered on modality.
                    bool isModalityMatched = false;

                    // A null list means some chosen rule accepts every modality.
                    if (relevantModalityTypes == null)
                    {
                        isModalityMatched = true;
                    }
                    else if (relevantModalityTypes.Contains(thisOtherStudyModality))
                    {
                        isModalityMatched = true;
                    }

                    // 5200 weeks is the age at which the recency share reaches zero.
                    int numberOfWeeksForCompleteMatch = 5200;

                    // Calculate score adjustment based on study date recency
                    double scoreAdjustmentForRecency = 0.0;

                    if (isScheduledStartDateDefined && !otherStudyRow.IsNull(ccScheduledStartDate))
                    {
                        DateTimeOffset studyDate = DateTimeOffset.Now;
                        // The column must hold DateTimeOffset values; any other type throws and
                        // the row is skipped.
                        studyDate = (DateTimeOffset)otherStudyRow[ccScheduledStartDate];

                        TimeSpan timeSinceStudy = now.Subtract(studyDate);

                        // The absolute value makes future dates lose recency just as past dates
                        // do.
                        double delta = Math.Abs(timeSinceStudy.TotalDays) / 7;
                        
                        if (otherStudyRow.Table.Columns.Contains("status_code") && 
                        	otherStudyRow["status_code"].ToString().ToUpper().Contains("CANCEL"))
                        {
                            // Cancelled studies get no recency credit.
                            delta = numberOfWeeksForCompleteMatch;
                        }
                        
                        if (delta > numberOfWeeksForCompleteMatch)
                        {
                            delta = numberOfWeeksForCompleteMatch;
                        }
                        // Example: a study 52 weeks old gives (5200 − 52) / 5200 × 50 = 49.5; a
                        // cancelled study gives 0.
                        scoreAdjustmentForRecency = (numberOfWeeksForCompleteMatch - delta) / numberOfWeeksForCompleteMatch * 50;
                    }
                    
                    // Get the relevance adjustment object that's based on these procedure codes.
                    RelevanceOverrideLookup.RelevanceAdjustment roa = new RelevanceOverrideLookup.RelevanceAdjustment();

                    // Without procedures on both rows, roa keeps its defaults: no score adjustment
                    // and no relevancy override.
                    if (isProceduresDefined)
                    {
                        string baseProcedureCode = CurrentRow[ccProcedures] as string;
                        string otherProcedureCode = otherStudyRow[ccProcedures] as string;
                        string baseLaterality = CurrentRow["laterality"] as string;
                        string otherLaterality = otherStudyRow["laterality"] as string;
                        
                        if (otherProcedureCode != null && baseProcedureCode != null)
                        {
                            // The lookup ignores which study is X and which is Y, and compares the
                            // two lateralities as Same or Different.
                            roa = relevanceOverride.GetAdjustment(baseProcedureCode, 
                                                                  otherProcedureCode, 
                                                                  baseLaterality, 
                                                                  otherLaterality);
                        }
                    }

                    double relevanceScore = 0.0;

                    // Identical procedure values make the study relevant before any word matching.
                    if (isProceduresDefined && CurrentRow[ccProcedures].Equals(otherStudyRow[ccProcedures]))
                    {
                        relevance = "Y";
                    }

                    double relevanceNumerator = 0.0;

                    // Go through my copy of the procedure words list.  Do some of them point to body parts?
                    List<string> procedureWordsCopyList = new List<string>(allProcedureWords);
                    
                    // The other study's words, built like the base words and made distinct.
                    List<string> uniqueProcedureWordsForOtherStudy = 
                    	new List<string>(new List<string>(((thisOtherStudyModality + " " + otherStudyRow[ccProcedures]).ToUpper().Split
						                         			              (splitChars, 
						                         			               StringSplitOptions.RemoveEmptyEntries))).Distinct());

                    // Body part words shared with the base study all count as the first one found.
                    string firstMatchedBodyPart = "";
                   	// Body-part words that the base list also contains all collapse into the first
                   	// one found, so at most one shared body part scores. Example: CT, HEAD, NECK
                   	// with both body parts shared becomes CT, HEAD, HEAD, and the Distinct below
                   	// leaves CT, HEAD.
                   	for(int i = 0; i < uniqueProcedureWordsForOtherStudy.Count; i++)
                    {
                        string word = uniqueProcedureWordsForOtherStudy[i];
                        if (bodyPartsHT.Contains(word) && procedureWordsCopyList.Contains(word))
                        {
                            if (firstMatchedBodyPart == "")
                            {
                                firstMatchedBodyPart = word;
                            }
                            else
                            {
                                uniqueProcedureWordsForOtherStudy[i] = firstMatchedBodyPart;
                            }
                        }
                    }

                    uniqueProcedureWordsForOtherStudy = new List<string>(uniqueProcedureWordsForOtherStudy.Distinct());

                    for (int i = 0; i < uniqueProcedureWordsForOtherStudy.Count; i++)
                    {
                        string thisWord = uniqueProcedureWordsForOtherStudy[i];

                        // If the modality is acceptable and a word matches the base study relevance rules
                        // (or there are no rules), the study is relevant.
                        if ("N".Equals(relevance) && isModalityMatched)
                        {
                            // A single rule word is enough to mark the study relevant, and only
                            // when its modality is acceptable.
                            if (relevanceStudyCriteria == null || relevanceStudyCriteria.Contains(thisWord))
                            {
                                relevance = "Y";        // Set relevancy to yes - the procedures are similar.
                            }
                        }

                        // Removing the word from the copy makes each base word score at most once
                        // for this study.
                        if (procedureWordsCopyList.Contains(thisWord))
                        {
                            procedureWordsCopyList.Remove(thisWord);
                            
                            if (i == uniqueProcedureWordsForOtherStudy.Count - 1)
                            {
                                // Get laterality on last loop 
                                relevanceNumerator += GetScore(thisWord, bodyPartsHT, lateralitiesHT, modalityTypesHT, 
                                                               relevanceStudyCriteria);
                            }
                            else
                            {
                                relevanceNumerator += GetScore(thisWord, bodyPartsHT, null, modalityTypesHT, relevanceStudyCriteria);
                            }
                        }
                    }

                    // The relevance base is needed to compare against the relevance numerator to compute the relevance score.
                    const double weightingFactor = 50;
                    // A zero denominator is replaced by 0.1 to avoid division by zero. The
                    // replacement holds for every later row.
                    if (baseStudyDenominator == 0)
                    {
                        baseStudyDenominator = 0.1;
                    }

                    // Example: numerator 15 over denominator 15.6 gives 15 / 15.6 × 50 ≈ 48.08.
                    // The cap keeps this share at 50 or less.
                    double fractionalRelevance = relevanceNumerator / baseStudyDenominator * weightingFactor;

                    if (fractionalRelevance > weightingFactor)
                    {
                        fractionalRelevance = weightingFactor;
                    }
                    relevanceScore = fractionalRelevance;

                    // Some study statuses mean that the exam is irrelevant for judging similarity and relevance.
                    if (otherStudyRow.Table.Columns.Contains("status_code") && 
                    	!otherStudyRow["status_code"].ToString().ToLower().Contains("signed1") && 
                        !otherStudyRow["status_code"].ToString().ToLower().Contains("examdone") && 
                        !otherStudyRow["status_code"].ToString().ToLower().Contains("transcribed") && 
                        !otherStudyRow["status_code"].ToString().ToLower().Contains("reportdrafted") && 
                        !otherStudyRow["status_code"].ToString().ToLower().Contains("tentativelysigned1") && 
                        !otherStudyRow["status_code"].ToString().ToLower().Contains("examdonetechonly") && 
                        !otherStudyRow["status_code"].ToString().ToLower().Contains("extreportverified") && 
                        !otherStudyRow["status_code"].ToString().ToLower().Contains("dictated"))
                    {
                        // A status column whose value contains none of the listed completed or
                        // reported states forces N, whatever words matched.
                        relevance = "N";
                        // Only the score adjustment survives; the rebuilt object has no relevancy
                        // override, so the N set above stands.
                        roa = new RelevanceOverrideLookup.RelevanceAdjustment
                        {
                            mBlnScoreAdjustmentFlag = roa.mBlnScoreAdjustmentFlag,
                            mScoreAdjustment = roa.mScoreAdjustment
                        };
                    }

                    // Finally!  Adjust the score by how recent the study is, and other overriding relevance rules.
                    if (roa.mBlnScoreAdjustmentFlag)
                    {
                        // Integer division: an adjusted_score of 75 gives 37, and a shared group's
                        // 100 gives 50, the same as the word-share cap.
                        relevanceScore = roa.mScoreAdjustment / 2;
                    }

                    // An override row decides the flag outright, replacing both the word match and
                    // the identical-procedure rule.
                    if (roa.mBlnOverrideRelevancyFlag)
                    {
                        if (roa.mBlnRelevancyYN)
                        {
                            relevance = "Y";
                        }
                        else
                        {
                            relevance = "N";
                        }
                    }
                    
                    string otherStudyLaterality = otherStudyRow["laterality"] as string;
                    if (otherStudyLaterality == null)
                    {
                        otherStudyLaterality = "NULL";
                    }

                    // Runs after the overrides, so it wins over them. Example: with LEFT and RIGHT
                    // configured, a LEFT base study makes a RIGHT study N, while a BILATERAL
                    // study, not on the list, keeps its flag.
                    if (isBaseStudyALateralityThatIsOnTheNonrelevantList && 
                        !baseStudyLaterality.ToUpper().Equals(otherStudyLaterality.ToUpper()) && 
                        lateralitiesThatAreNotRelevant.Contains(otherStudyLaterality.ToUpper()))
                    {
                        relevance = "N";
                    }

                    // Word or adjusted share (at most 50) plus recency share (at most 50), so the
                    // result is at most 100.
                    otherStudyRow[CCRelevance] = relevanceScore + scoreAdjustmentForRecency;
                    otherStudyRow[CCRelevanceFlag] = relevance;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Get the procedure words from the rows that are relevant given the procedure words of our base
        /// study.
        /// </summary>
        /// <param name="aRelevantRelevanceRows"></param>
        /// <param name="aModalityStr"></param>
        /// <returns></returns>
        private static List<string> GetRelevantModalityTypes(List<DataRow> aRelevantRelevanceRows, string aModalityStr)
        {
            // Collects the acceptable modalities of the rule rows chosen by GetRelevanceFilters.
            // The result is null, meaning any modality, as soon as one row leaves
            // acceptable_modalities empty.
            List<string> relevantModalitys = new List<string>();
            
            foreach (DataRow drRelevanceFilter in aRelevantRelevanceRows)
            {
                // Once the list is null it stays null, whatever the later rows hold.
                if (relevantModalitys != null)
                {
                    if (drRelevanceFilter.IsNull("acceptable_modalities"))
                    {
                        relevantModalitys = null;
                    }
                    else
                    {
                        // The values are split on commas and uppercased but not trimmed, so they
                        // are compared exactly as written.
                        relevantModalitys.AddRange(
                            drRelevanceFilter["acceptable_modalities"].ToString().ToUpper().Split(
                                new char[] { ',' }, 
                                StringSplitOptions.RemoveEmptyEntries));
                    }
                }
            }

            // The base modality is always acceptable. With no chosen rows and no base modality,
            // the result is an empty list, which matches no study.
            if (relevantModalitys != null && 
                (!relevantModalitys.Contains(aModalityStr) && 
                 (aModalityStr.Length > 0)))
            {
                relevantModalitys.Add(aModalityStr);
            }

            return relevantModalitys;
        }

        /// <summary>
        /// Gets the specified relevance filters for the base study.
        /// This method is expected to add the relevant relevance rows to the list from the set
        /// aRelevanceRows.
        /// The return value is words that need to match for the target studies to be considered possible
        /// relevance matches.
        /// </summary>
        /// <param name="aRelevanceDt"></param>
        /// <param name="aRelevantRelevanceRows"></param>
        /// <param name="procedureWords"></param>
        /// <param name="aBodyPartsHT"></param>
        /// <param name="aModality"></param>
        /// <returns></returns>
        private static List<string> GetRelevanceFilters(DataTable aRelevanceDt, List<DataRow> aRelevantRelevanceRows, 
                                                        List<string> procedureWords, 
                                                        Hashtable aBodyPartsHT, string aModality)
        {
            #region Go through relevance rows looking to find a modality match
            
            // Rules for the base study's modality are tried first; with no modality this pass is
            // skipped.
            if (aModality.Length > 0)
            {
                foreach (DataRow drRelevance in aRelevanceDt.Rows)
                {
                    if (drRelevance["active_flag"].ToString() == "Y")
                    {
                        // A rule applies when its modality equals the base modality and its
                        // current_study_criteria is empty or is one of the base study's words.
                        if (!drRelevance.IsNull("modality_type_code") && 
                            (drRelevance["modality_type_code"].ToString().Length > 0 && 
                             drRelevance["modality_type_code"].Equals(aModality)))
                        {
                            if (drRelevance.IsNull("current_study_criteria"))
                            {
                                aRelevantRelevanceRows.Add(drRelevance);
                                continue;
                            }
                            else if (procedureWords.Contains(drRelevance["current_study_criteria"].ToString().ToUpper().Trim()))
                            {
                                aRelevantRelevanceRows.Add(drRelevance);
                                continue;
                            }
                        }
                    }
                }
            }


            #endregion

            #region  If there's no match, then go do this:
            // Only when no modality-specific rule applied are the rules with no modality code
            // tried, under the same word test.
            if (aRelevantRelevanceRows.Count == 0)
            {
                // No relevance match based on modality, test catch-all rows
                foreach (DataRow drRelevance in aRelevanceDt.Rows)
                {
                    if (drRelevance["active_flag"].ToString() == "Y")
                    {
                        if (drRelevance.IsNull("modality_type_code") || drRelevance["modality_type_code"].ToString().Length == 0)
                        {
                            if (drRelevance.IsNull("current_study_criteria"))
                            {
                                aRelevantRelevanceRows.Add(drRelevance);
                                continue;
                            }
                            else if (procedureWords.Contains(drRelevance["current_study_criteria"].ToString().ToUpper().Trim()))
                            {
                                aRelevantRelevanceRows.Add(drRelevance);
                                continue;
                            }
                        }
                    }
                }
            } 

            #endregion

            // Turns the chosen rows into the words another study must contain. A null result means
            // there is no word restriction.
            List<string> results = new List<string>();

            foreach (DataRow drRelevance in aRelevantRelevanceRows)
            {
                if (results != null)
                {
                    // A single chosen row without matching_study_criteria removes the restriction
                    // for all rows.
                    if (drRelevance.IsNull("matching_study_criteria"))
                    {
                        results = null;
                    }
                    else
                    {
                        // A null current_study_criteria becomes an empty string here, and no split
                        // word can ever equal it.
                        string studyCriteria = drRelevance["current_study_criteria"].ToString().ToUpper().Trim();
                        if (!results.Contains(studyCriteria))
                        {
                            results.Add(studyCriteria);
                        }
                        foreach (string s in drRelevance["matching_study_criteria"].ToString().ToUpper().Split(
                                                 new char[] { ',' }, 
                                                 StringSplitOptions.RemoveEmptyEntries))
                        {
                            studyCriteria = s.ToUpper().Trim();
                            if (!results.Contains(studyCriteria))
                            {
                                results.Add(studyCriteria);
                            }
                        }
                    }
                }
            }

            if (results != null)
            {
                // The base study's body-part words are always acceptable matches when a
                // restriction exists. They are also added when no rule applied, giving a list of
                // body-part words only.
                foreach (string s in procedureWords)
                {
                    string procedureWord = s.ToUpper().Trim();
                    if (aBodyPartsHT.Contains(procedureWord) && !results.Contains(procedureWord))
                    {
                        results.Add(procedureWord);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Gets the score for the specified word.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="wHtBodyParts"></param>
        /// <param name="wHtLateralities"></param>
        /// <param name="wHtModalitys"></param>
        /// <param name="wRelevanceStudyCriteria"></param>
        /// <returns></returns>
        private static double GetScore(string str, Hashtable wHtBodyParts, Hashtable wHtLateralities, 
                                       Hashtable wHtModalitys, List<string> wRelevanceStudyCriteria)
        {
            // The weights are read from configuration on every call, so a changed setting takes
            // effect on the next word scored.
            int weightingFactorContrast = Config.RelevanceWeightingFactorContrast.CurrentValue;
            int weightingFactorKeywords = Config.RelevanceWeightingFactorKeywords.CurrentValue;
            int weightingFactorLaterality = Config.RelevanceWeightingFactorLaterality.CurrentValue;
            int weightingFactorBodyPart = Config.RelevanceWeightingFactorBodyPart.CurrentValue;
            int weightingFactorModality = Config.RelevanceWeightingFactorModality.CurrentValue;
            int weightingFactorOtherWords = Config.RelevanceWeightingFactorOtherWords.CurrentValue;

            double result = 0;
            
			// W and WO always get the contrast weight, even when that weight is zero. The other
			// categories are skipped when their weight is zero, so the word falls through to the
			// next one.
			if (str == "W" || str == "WO")
            {
                result = weightingFactorContrast;
            }
            else if (wRelevanceStudyCriteria != null && wRelevanceStudyCriteria.IndexOf(str) > -1 && weightingFactorKeywords != 0)
            {
                result = weightingFactorKeywords;
            }
            else if (wHtLateralities != null && wHtLateralities.Contains(str) && weightingFactorLaterality != 0)
            {
                result = weightingFactorLaterality;
            }
            else if (wHtBodyParts.Contains(str) && weightingFactorBodyPart != 0)
            {
                result = weightingFactorBodyPart;
            }
            else if (wHtModalitys.Contains(str) && weightingFactorModality != 0)
            {
                result = weightingFactorModality;
            }
            else
            {
                // Words in no category get the other-words weight.
                result = weightingFactorOtherWords;
            }


            return result;
        }
    }
}
