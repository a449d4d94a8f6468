using System;
using System.Data;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CommonLib
{
	public class ProcedurePickerHelper
	{

        public DataSet mProcedurePickerDS;
        public DataSet mProcedureCodeDS;
        public DataSet mProcedureCodeGeneralDS;
        public DataSet mProcedurePlanDS;
        public DataSet mMedicalGroupDS = null;
        public DataSet mUMCoverageDS = null;
        public DataSet mCarrierDS = null;
        public bool mBlnDesigner;

        public bool mBlnUserFriendlyNames = true;
        public string mClientApplicationCode = "";
        public string mProcedurePickerGroup = "RP-Default";
        public string mCarrierCode;
        public static int ProcedureCodePlanKey;

        public rTreeNode BuildProcedurePickerTree(string aPracticeCode, string wProcedureCodeSearchString, bool blnIncludeInactiveProcedureCodes)
        {
            //Make this random number as unique and random as possible. We only want to add this character
            //when a procedure is both a procedure_code and a procedure_plan.  If someone picks this code a new
            //procedure plan will be added with a unique name, and a new procedure-code is added with a unique name
            //that will do the exact same thing as the existing procedure-code

            ProcedureCodePlanKey = new Random().Next();

            bool blnShowSearchMenu = false;
            rTreeNode lRootTreeItem = new rTreeNode(new TreeData());
            lRootTreeItem.data.Tag = new Dictionary<string, List<string>>
                {
                    { "ProcedureCode", new List<string>() },
                    { "ProcedurePlan", new List<string>() },
                };

            // Both lookups return Hashtables keyed by code (values are empty strings). Under the
            // key "~~sortedBySort~~" they also hold a List<string> with the same codes in
            // description order.
            Hashtable lTempProcedureCodes = GetProcedureCodes(blnIncludeInactiveProcedureCodes, false, wProcedureCodeSearchString, mProcedurePickerGroup
                                                            , mProcedureCodeDS, mProcedurePickerDS);

            Hashtable lTempProcedurePlans = GetProcedurePlans(blnIncludeInactiveProcedureCodes, false, wProcedureCodeSearchString, mProcedurePickerGroup
                                                           , mProcedurePlanDS, mProcedurePickerDS);

            //If the search exactly matches both a procedure_code and a procedure_plan, then add the special plan-codes.
            if (lTempProcedureCodes.ContainsKey(wProcedureCodeSearchString.ToUpper())
                    && lTempProcedurePlans.ContainsKey(wProcedureCodeSearchString.ToUpper()))
            {
                blnShowSearchMenu = true;
            }

            // First pass: put every visible code and plan of the group into the root's Tag lists.
            // Filter-value nodes claim entries from these lists later. Whatever is left over
            // becomes direct children of the root.
            foreach (DataRow lProcedurePickerMetadataDR in mProcedurePickerDS.Tables["l_procedure_picker_metadata"]
                                                            .Select("procedure_picker_group_code = '" + mProcedurePickerGroup.Replace("'", "''") + "'"
                                                                        , "procedure_code"))
            {
                //Build the correct list (procedure-codes, or procedure-plans)
                if (!lProcedurePickerMetadataDR.IsNull("procedure_plan_code"))
                {
                    string lPlanCode = lProcedurePickerMetadataDR["procedure_plan_code"].ToString();

                    //If there is a blnShowSearchMenu then add the special lPlanCode.
                    if (blnShowSearchMenu)
                    {
                        // In search mode a plan whose code appears in the metadata is only ever
                        // added with the key suffix. The suffix tells it apart from the procedure
                        // code of the same name.
                        if (!((Dictionary<string, List<string>>)lRootTreeItem.data.Tag)["ProcedurePlan"].Contains(lPlanCode) //Only add it if it's not there.
                                && lTempProcedurePlans.Contains(lPlanCode) //Only add it if the search is OK with it.
                                && !((Dictionary<string, List<string>>)lRootTreeItem.data.Tag)["ProcedurePlan"].Contains(lPlanCode + ProcedureCodePlanKey.ToString()) //Only add it if the special code is not there.
                                )
                        {
                            lPlanCode += ProcedureCodePlanKey.ToString();
                            ((Dictionary<string, List<string>>)lRootTreeItem.data.Tag)["ProcedurePlan"].Add(lPlanCode);
                        }
                    }
                    else if (!((Dictionary<string, List<string>>)lRootTreeItem.data.Tag)["ProcedurePlan"].Contains(lPlanCode) //Only add it if it's not there.
                                && lTempProcedurePlans.Contains(lPlanCode) //Only add it if the search is OK with it.
                            )
                    {
                        //If temp code contains it, that means it should have the special key at the end of it so it displays 2 procedures.
                        if (lTempProcedureCodes.ContainsKey(lPlanCode) && !blnShowSearchMenu)
                        {
                            if (!((Dictionary<string, List<string>>)lRootTreeItem.data.Tag)["ProcedurePlan"].Contains(lPlanCode + ProcedureCodePlanKey.ToString()))
                            {
                                lPlanCode += ProcedureCodePlanKey.ToString();
                                ((Dictionary<string, List<string>>)lRootTreeItem.data.Tag)["ProcedurePlan"].Add(lPlanCode);
                            }
                        }
                        else
                        {
                            ((Dictionary<string, List<string>>)lRootTreeItem.data.Tag)["ProcedurePlan"].Add(lPlanCode);
                        }
                    }
                }
                else
                {
                    string lProcedureCode = lProcedurePickerMetadataDR["procedure_code"].ToString();
                    //Only add it if it's not there.
                    //Only add it if the search is OK with it.
                    if (!((Dictionary<string, List<string>>)lRootTreeItem.data.Tag)["ProcedureCode"].Contains(lProcedureCode)
                                    && lTempProcedureCodes.Contains(lProcedureCode))
                    {
                        ((Dictionary<string, List<string>>)lRootTreeItem.data.Tag)["ProcedureCode"].Add(lProcedureCode);
                    }
                }
            }

            // In designer mode a "{question}" folder gets one subfolder per scheduling question,
            // in display order. The 3-digit prefix keeps them sorted as text: the 12th question
            // becomes "012 - CODE".
            if (mBlnDesigner)
            {
                int lSortNumber = 0;
                foreach (DataRow lQuestionDR in mProcedurePickerDS.Tables["l_scheduling_question"].Select("", "display_order"))
                {
                    lSortNumber++;
                    string lSortPrefix = string.Format("{0} - ", lSortNumber.ToString("D3"));

                    //Add folder for each scheduling question
                    lRootTreeItem.EnsureExists("{question}", "{question}")
                                    .EnsureExists((lSortPrefix + (string)lQuestionDR["scheduling_question_code"]), (string)lSortPrefix + (string)lQuestionDR["scheduling_question_code"]);
                }
            }


            //Add all the procedure picker nodes to the filter value tree
            bool lBlnFlag = true; //false if we need to accept changes on procedure_picker_metadata DataSet

            //We need to accept changes after we put values into _value_display_order, but only if there are no changes in the DS
            //We accept changes since the _value_display_order is not saved.
            if (mProcedurePickerDS.Tables["l_procedure_picker_metadata"].GetChanges() == null)
            {
                lBlnFlag = false;
            }

            // _value_display_order copies the filter value's display_order into each metadata row
            // so Select below can sort by it. This throws if a metadata row has no matching filter
            // value, because the code indexes [0].
            if (!mProcedurePickerDS.Tables["l_procedure_picker_metadata"].Columns.Contains("_value_display_order"))
                mProcedurePickerDS.Tables["l_procedure_picker_metadata"].Columns.Add("_value_display_order", typeof(int));

            foreach (DataRow lDR in mProcedurePickerDS.Tables["l_procedure_picker_metadata"].Select())
                lDR["_value_display_order"] = mProcedurePickerDS.Tables["l_procedure_picker_filter_value"]
                                                .Select("procedure_picker_filter_value_key = " + lDR["procedure_picker_filter_value_key"].ToString())[0]["display_order"];

            if (!lBlnFlag)
                mProcedurePickerDS.Tables["l_procedure_picker_metadata"].AcceptChanges();

            // The tree is built one active filter type at a time, in display order.
            // ResolveLeafNodes runs after each type, so the next type nests under the nodes the
            // previous one created.
            foreach (DataRow dr in mProcedurePickerDS.Tables["l_procedure_picker_filter_type"].Select("active_flag = 'Y'", "display_order"))
            {
                foreach (DataRow pickerDR in mProcedurePickerDS.Tables["l_procedure_picker_metadata"]
                                                .Select("procedure_picker_group_code = '" + mProcedurePickerGroup.Replace("'", "''") + "' and "
                                                        + "procedure_picker_filter_type_code = '" + dr["procedure_picker_filter_type_code"].ToString().Replace("'", "''") + "'", "_value_display_order, procedure_code"))
                {

                    string lProcedureCode = "";
                    string lProcedurePlanCode = "";

                    // pick a table based on procedure_code or procedure_code_plan
                    if (!pickerDR.IsNull("procedure_plan_code"))
                    {
                        lProcedurePlanCode = pickerDR["procedure_plan_code"].ToString();

                        //If the plan is not in the DS then it's not returned from the appropriate search, so don't include it
                        if (!lTempProcedurePlans.Contains(lProcedurePlanCode))
                            continue;

                    }
                    else
                    {
                        lProcedureCode = pickerDR["procedure_code"].ToString();

                        //If the code is not in the DS then it's not returned from the appropriate search, so don't include it
                        if (!lTempProcedureCodes.Contains(lProcedureCode))
                            continue;
                    }

                    string lXValueKey = pickerDR["procedure_picker_filter_value_key"].ToString();
                    string lXTypeCode = pickerDR["procedure_picker_filter_type_code"].ToString();


                    //Get procedure_picker_filter_value for this procedure_picker_filter_value_key
                    DataRow lValueDR = mProcedurePickerDS.Tables["l_procedure_picker_filter_value"].Select("procedure_picker_filter_value_key = " + lXValueKey)[0];

                    //If the value is inactive then don't put it into the tree
                    if (lValueDR["active_flag"].ToString() == "N")
                        continue;

                    string lValueDescription = lValueDR["procedure_picker_filter_value"].ToString();

                    //If in designer then append body part and laterality to description; make sure symbols can't be erased
                    if (mBlnDesigner)
                    {
                        DataRow[] questionDR = mProcedurePickerDS.Tables["l_procedure_picker_filter_value_x_scheduling_question"]
                                                .Select("procedure_picker_group_code = '" + mProcedurePickerGroup.Replace("'", "''") + "' and "
                                                        + "procedure_picker_filter_value_key = " + lXValueKey);
                        if (questionDR.Length != 0)
                        {
                            foreach (DataRow dr1 in questionDR)
                            {
                                if (!String.IsNullOrEmpty(lProcedureCode))
                                {
                                    DataRow[] procDR = mProcedureCodeDS.Tables["l_procedure_code"].Select("procedure_code = '" + lProcedureCode.Replace("'", "''") + "'");
                                    if (procDR.Length != 0)
                                        lRootTreeItem.EnsureExists("{question}", "{question}")
                                                    .EnsureExists((string)dr1["scheduling_question_code"], (string)dr1["scheduling_question_code"])
                                                    .EnsureExists(lProcedureCode, lProcedureCode + " - " + procDR[0]["description"].ToString());
                                }
                                else if (!String.IsNullOrEmpty(lProcedurePlanCode))
                                {
                                    DataRow[] planDR = mProcedurePlanDS.Tables["l_procedure_plan"].Select("procedure_plan_code = '" + lProcedurePlanCode.Replace("'", "''") + "'");
                                    if (planDR.Length != 0)
                                        lRootTreeItem.EnsureExists("{question}", "{question}")
                                                    .EnsureExists((string)dr1["scheduling_question_code"], (string)dr1["scheduling_question_code"])
                                                    .EnsureExists(lProcedurePlanCode, lProcedurePlanCode + " - " + planDR[0]["description"].ToString());
                                }
                            }
                        }
                    }

                    //Don't put questions - these can only be added by one of the optional inserts
                    if (lXTypeCode != "{question}")
                    {
                        if (!String.IsNullOrEmpty(lProcedurePlanCode))
                        {
                            List<rTreeNode> lNodesWithProcedurePlan1 = new List<rTreeNode>();
                            //If there is a temp procedure-code with the same name as a procedure-plan
                            //then add the special procedure-plan code
                            if (lTempProcedureCodes.ContainsKey(lProcedurePlanCode))
                            {
                                lNodesWithProcedurePlan1 = GetNodesWithProcedurePlan(lRootTreeItem, lProcedurePlanCode + ProcedureCodePlanKey.ToString());
                            }
                            else
                            {
                                lNodesWithProcedurePlan1 = GetNodesWithProcedurePlan(lRootTreeItem, lProcedurePlanCode);
                            }

                            foreach (rTreeNode lMatchingNode in lNodesWithProcedurePlan1)
                            {
                                // Matching is by filter value key. Several metadata rows with the
                                // same value under one parent share a single node and each add a
                                // leaf to it.
                                rTreeNode lValueNode = FindNode(lMatchingNode, lXValueKey);

                                //Find or build the value's node - we need to know if it exists or
                                if (lValueNode == null)
                                {
                                    // The laterality and body part text is appended to
                                    // lValueDescription itself. If a second parent node is built
                                    // for the same row, the suffixes appear twice.
                                    if (mBlnDesigner)
                                    {
                                        if (lValueDR["laterality_code"] != DBNull.Value)
                                            lValueDescription += " (" + lValueDR["laterality_code"].ToString() + ")";
                                        if (lValueDR["body_part_code"] != DBNull.Value)
                                            lValueDescription += " (" + lValueDR["body_part_code"].ToString() + ")";
                                    }

                                    lValueNode = new rTreeNode(new TreeData());
                                    lValueNode.data.ValueKey = lXValueKey;
                                    lValueNode.data.ToolTipText = dr["description"].ToString();
                                    lValueNode.data.DisplayText = lValueDescription;
                                    //Set the header text - only set for those users who can modify the orders.
                                    if (dr["header_text"] != DBNull.Value && dr["header_text"].ToString().Trim().Length > 0)
                                    {
                                        if (string.IsNullOrEmpty(mClientApplicationCode) || mClientApplicationCode == "PatientPortal")
                                        {
                                            lValueNode.data.HeaderText = dr["header_text"].ToString();
                                        }
                                    }
                                    //Set the header text - only set for those provider or scheduling reps who can modify the orders.
                                    if (dr["rp_header_text"] != DBNull.Value && dr["rp_header_text"].ToString().Trim().Length > 0 && mClientApplicationCode == "ReferringPortal")
                                    {
                                        lValueNode.data.HeaderText = dr["rp_header_text"].ToString();
                                    }

                                    lValueNode.data.Tag = new List<LeafNode>();
                                    // The node has to be attached before the best-match lookups
                                    // run, because they walk parent links to collect the selected
                                    // value keys.
                                    lMatchingNode.AddChild(lValueNode);
                                    lValueNode.data.GuidedTextTitle = FindGuidedTextTitleWithBestMatch(lValueNode);
                                    lValueNode.data.GuidedText = FindGuidedTextWithBestMatch(lValueNode);
                                    lValueNode.data.ExtendedProperty = FindExtendedPropertyWithBestMatch(lValueNode, "PPC:", lProcedurePlanCode);
                                } //<- build the value's node

                                //Check for call node need
                                if (lValueDR["call_us_flag"].Equals("Y"))
                                {
                                    rTreeNode lCallNode = FindNode(lValueNode, "{call}");

                                    //Add a call node since there is non
                                    if (lCallNode == null)
                                    {
                                        lCallNode = new rTreeNode(new TreeData("{call}", "{call}"));
                                        lCallNode.data.ToolTipText = "{call}";
                                        lValueNode.AddChild(lCallNode);

                                        lCallNode.data.Tag = new List<LeafNode>();
                                    }
                                    //Put the leaf node into the tag data since we want to preserve the ListView
                                    ((List<LeafNode>)lCallNode.data.Tag).Add(new LeafNode(lProcedurePlanCode));
                                }
                                else
                                {
                                    //Put the leaf node into the tag data since we want to preserve the ListView
                                    //If this code has the special key on the end then it should not resolve to procedure-code
                                    if (blnShowSearchMenu)
                                    {
                                        ((List<LeafNode>)lValueNode.data.Tag).Add(new LeafNode(lProcedurePlanCode + ProcedureCodePlanKey.ToString()));
                                    }
                                    //Check for a special key
                                    else if (lTempProcedureCodes.ContainsKey(lProcedurePlanCode))
                                    {
                                        ((List<LeafNode>)lValueNode.data.Tag).Add(new LeafNode(lProcedurePlanCode + ProcedureCodePlanKey.ToString()));
                                    }
                                    else
                                    {
                                        ((List<LeafNode>)lValueNode.data.Tag).Add(new LeafNode(lProcedurePlanCode));
                                    }
                                }
                            }

                        }
                        else
                        {
                            // Code rows follow the same build as plan rows, but without the suffix
                            // handling. Extended properties are looked up with the "PC:" prefix
                            // instead of "PPC:".
                            List<rTreeNode> lNodesWithProcedure = GetNodesWithProcedure(lRootTreeItem, lProcedureCode);
                            foreach (rTreeNode lMatchingNode in lNodesWithProcedure)
                            {
                                rTreeNode lValueNode = FindNode(lMatchingNode, lXValueKey);

                                //Find or build the value's node - we need to know if it exists or
                                if (lValueNode == null)
                                {
                                    if (mBlnDesigner)
                                    {
                                        if (lValueDR["laterality_code"] != DBNull.Value)
                                            lValueDescription += " (" + lValueDR["laterality_code"].ToString() + ")";
                                        if (lValueDR["body_part_code"] != DBNull.Value)
                                            lValueDescription += " (" + lValueDR["body_part_code"].ToString() + ")";
                                    }

                                    lValueNode = new rTreeNode(new TreeData());
                                    lValueNode.data.ValueKey = lXValueKey;
                                    lValueNode.data.ToolTipText = dr["description"].ToString();
                                    lValueNode.data.DisplayText = lValueDescription;
                                    if (dr["header_text"] != DBNull.Value && dr["header_text"].ToString().Trim().Length > 0)
                                    {
                                        if (string.IsNullOrEmpty(mClientApplicationCode) || mClientApplicationCode == "PatientPortal")
                                        {
                                            lValueNode.data.HeaderText = dr["header_text"].ToString();
                                        }
                                    }
                                    //Set the header text - only set for those provider or scheduling reps who can modify the orders.
                                    if (dr["rp_header_text"] != DBNull.Value && dr["rp_header_text"].ToString().Trim().Length > 0 && mClientApplicationCode == "ReferringPortal")
                                    {
                                        lValueNode.data.HeaderText = dr["rp_header_text"].ToString();
                                    }

                                    lValueNode.data.Tag = new List<LeafNode>();
                                    lMatchingNode.AddChild(lValueNode);
                                    lValueNode.data.GuidedTextTitle = FindGuidedTextTitleWithBestMatch(lValueNode);
                                    lValueNode.data.GuidedText = FindGuidedTextWithBestMatch(lValueNode);
                                    lValueNode.data.ExtendedProperty = FindExtendedPropertyWithBestMatch(lValueNode, "PC:", lProcedureCode);
                                } //<- build the value's node

                                //Check for call node need
                                if (lValueDR["call_us_flag"].Equals("Y"))
                                {
                                    rTreeNode lCallNode = FindNode(lValueNode, "{call}");

                                    //Add a call node since there is non
                                    if (lCallNode == null)
                                    {
                                        lCallNode = new rTreeNode(new TreeData("{call}", "{call}"));
                                        lCallNode.data.ToolTipText = "{call}";
                                        lValueNode.AddChild(lCallNode);

                                        lCallNode.data.Tag = new List<LeafNode>();
                                    }
                                    //Put the leaf node into the tag data since we want to preserve the ListView
                                    ((List<LeafNode>)lCallNode.data.Tag).Add(new LeafNode(lProcedureCode));
                                }
                                else
                                {
                                    //Put the leaf node into the tag data since we want to preserve the ListView
                                    ((List<LeafNode>)lValueNode.data.Tag).Add(new LeafNode(lProcedureCode));
                                }
                            }
                        }

                    }
                }

                //At this point we have a menu level, but we have leaf nodes that must be resolved to actual nodes
                //Do this recursively.
                ResolveLeafNodes(lRootTreeItem);
            }

            //Given our resolved tree, lets see if we have any procedures/plans that were NOT put into the filter,
            //But should still be displayed in the menu!
            AddProcedureCodesToNodes(lRootTreeItem, aPracticeCode);
            AddProcedurePlansToNodes(lRootTreeItem, aPracticeCode);

            return lRootTreeItem;
        }

        /// <summary>
        /// Search terms are newline-separated and upper-cased. "-x" excludes a row whose code
        /// equals x or whose description contains x. "+x" requires that. A bare term lets a row in
        /// on a match. Rows are kept only if some bare term matched or there were no bare terms...
        /// only if no bare terms exist is the start false, so a search of only "+"/"-" terms
        /// returns nothing.
        /// </summary>
        public static Hashtable GetProcedureCodes(bool blnIncludeInactiveProcedures, bool blnIncludeUnmappedProcedures, string wSearchString
                                                , string wProcedurePickerGroupCode, DataSet wProcedureCodeDS, DataSet mProcedurePickerDS)
        {
            Hashtable wRet = new Hashtable();
            wRet["~~sortedBySort~~"] = new List<string>();
            string sort = "description, procedure_code";

            string filter = "";
            // An empty filter in DataTable.Select returns every row.
            if (blnIncludeInactiveProcedures == false)
                filter = "active_flag = 'Y'";

            Hashtable lFilterProcedureCodeHT = GetUniqueProcedureCodes(mProcedurePickerDS, wProcedurePickerGroupCode);
            List<string> lSearchStrings = new List<string>();

            if (wSearchString != null && wSearchString.Trim().Length > 0)//check if any search
            {
                lSearchStrings = new List<string>(wSearchString.ToUpper().Trim().Replace("\r", "").Split(new char[] { '\n' }
                                    , StringSplitOptions.RemoveEmptyEntries));
            }

            foreach (DataRow dr in wProcedureCodeDS.Tables["l_procedure_code"].Select(filter, sort))
            {
                string code = dr["procedure_code"].ToString();
                bool canInsert = false;

                //if there is no search string return everything
                if (lSearchStrings.Count == 0)
                {
                    canInsert = true;
                }
                else
                {
                    foreach (string str in lSearchStrings)
                    {
                        string search = str;
                        bool blnDoNotContain = false;
                        bool somethingElse = false;

                        //Check for NOT statement
                        if (search.StartsWith("-"))
                        {
                            blnDoNotContain = true;
                            search = search.Substring(1);
                            //Check for CONTAIN statement
                        }
                        else if (search.StartsWith("+"))
                        {
                            somethingElse = true;
                            search = search.Substring(1);
                        }

                        if (blnDoNotContain)
                        {
                            if (code.ToUpper().Equals(search.Trim()))
                            {
                                canInsert = false;
                                break;
                            }
                            else if (dr["description"].ToString().ToUpper().Contains(search.Trim()))
                            {
                                canInsert = false;
                                break;
                            }
                        }
                        else if (somethingElse)
                        {
                            bool containsSearch = false;

                            if (code.ToUpper().Equals(search.Trim()))
                            {
                                containsSearch = true;
                            }
                            else if (dr["description"].ToString().ToUpper().Contains(search.Trim()))
                            {
                                containsSearch = true;
                            }

                            //"Should Contain"
                            if (!containsSearch)
                            {
                                canInsert = false;
                                break;
                            }
                        }
                        else
                        {
                            if (code.ToUpper().Equals(search.Trim()))
                            {
                                canInsert = true;
                            }
                            if (dr["description"].ToString().ToUpper().Contains(search.Trim()))
                            {
                                canInsert = true;
                            }
                        }
                    }
                }

                //Take it out if not unmapped procedurees
                if (canInsert && !blnIncludeUnmappedProcedures)
                {
                    if (!lFilterProcedureCodeHT.Contains(code))
                    {
                        canInsert = false;
                    }
                }

                if (canInsert)
                {
                    ((List<string>)wRet["~~sortedBySort~~"]).Add(code);
                    // Hashtable.Add throws on a duplicate key, so a procedure_code that appears
                    // twice in l_procedure_code stops the whole build.
                    wRet.Add(code, "");
                }
            }

            return wRet;
        }

        // Get a list of Procedure Codes that are on the List of the current Procedure Picker Group (if any)
        // These will be used to filter the list.
        private static Hashtable GetUniqueProcedureCodes(DataSet mProcedurePickerDS, string wProcedurePickerGroupCode)
        {
            Hashtable lRET = new Hashtable();

            foreach (DataRow lProcedurePickerDR in mProcedurePickerDS.Tables["l_procedure_picker_metadata"].Select("procedure_picker_group_code = '" + wProcedurePickerGroupCode.Replace("'", "''") + "'"))
            {
                // Plan-only metadata rows have a null procedure_code and are skipped.
                if (lProcedurePickerDR["procedure_code"] != DBNull.Value)
                {
                    string lProcedureCode = lProcedurePickerDR["procedure_code"].ToString();
                    if (!lRET.Contains(lProcedureCode))
                        lRET.Add(lProcedureCode, "");
                }
            }
            return lRET;
        }

        //Get all nodes that has the given procedureCode in their Tag
        public static List<rTreeNode> GetNodesWithProcedure(rTreeNode aTree, string aProcedureCode)
        {
            List<rTreeNode> lRet = new List<rTreeNode>();
            GetNodesWithProcedure(aTree, aProcedureCode, lRet);
            return lRet;
        }

        private static void GetNodesWithProcedure(rTreeNode aTree, string aProcedureCode, List<rTreeNode> wRet)
        {
            //we're assuming that the aTree can be a simple node or a TREEDATA node
            if ((aTree.data.Tag is Dictionary<string, List<string>>)
                    && ((Dictionary<string, List<string>>)aTree.data.Tag)["ProcedureCode"].Contains(aProcedureCode))
            {
                wRet.Add(aTree);
            }

            if (aTree.Nodes != null)
            {
                foreach (rTreeNode tChild in aTree.Nodes)
                {
                    GetNodesWithProcedure(tChild, aProcedureCode, wRet);
                }
            }
        }

        /// <summary>
        /// Uses the same search grammar and group filter as GetProcedureCodes, applied to
        /// procedure_plan_code and the plan description.
        /// </summary>
        public static Hashtable GetProcedurePlans(bool blnIncludeInactiveProcedures, bool blnIncludeUnmappedProcedures 
                                                , string aSearchString, string aProcedurePickerGroupCode
                                                , DataSet aProcedurePlanDS, DataSet aProcedurePickerDS)
        {
            Hashtable lRET = new Hashtable();
            lRET["~~sortedBySort~~"] = new List<string>();
            string sort = "description, procedure_plan_code";

            string filter = "";
            if (blnIncludeInactiveProcedures == false)
                filter = "active_flag = 'Y'";

            Hashtable filterProcedurePlanHT = GetUniqueProcedurePlans(aProcedurePickerDS, aProcedurePickerGroupCode);
            List<string> searchStrings = new List<string>();

            if (aSearchString != null && aSearchString.Trim().Length > 0)
            { //check if any search
                searchStrings = new List<string>(aSearchString.ToUpper().Trim().Replace("\r", "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            }

            foreach (DataRow plan in aProcedurePlanDS.Tables["l_procedure_plan"].Select(filter, sort))
            {
                string planCode = plan["procedure_plan_code"].ToString();
                bool canInsert = false;
                
                //if there is no search string return everything
                if (searchStrings.Count == 0)
                {
                    canInsert = true;
                }
                else
                {
                    foreach (string str in searchStrings)
                    {
                        string search = str;
                        bool blnDoNotContain = false;
                        bool somethingElse = false;

                        //Check for NOT statement
                        if (search.StartsWith("-"))
                        {
                            blnDoNotContain = true;
                            search = search.Substring(1);
                            //Check for CONTAIN statement
                        }
                        else if (search.StartsWith("+"))
                        {
                            somethingElse = true;
                            search = search.Substring(1);
                        }
                    
                        if (blnDoNotContain)
                        {
                            if (planCode.ToUpper().Equals(search.Trim()))
                            {
                                canInsert = false;
                                break;
                            }
                            else if (plan["description"].ToString().ToUpper().Contains(search.Trim()))
                            {
                                canInsert = false;
                                break;
                            }
                        }
                        else if (somethingElse)
                        {
                            bool containsSearch = false;
                            
                            if (planCode.ToUpper().Equals(search.Trim()))
                            {
                                containsSearch = true;
                            }
                            else if (plan["description"].ToString().ToUpper().Contains(search.Trim()))
                            {
                                containsSearch = true;
                            }

                            //"Should Contain"
                            if (!containsSearch)
                            {
                                canInsert = false;
                                break;
                            }
                        }
                        else
                        {
                            if (planCode.ToUpper().Equals(search.Trim()))
                            {
                                canInsert = true;
                            }
                            if (plan["description"].ToString().ToUpper().Contains(search.Trim()))
                            {
                                canInsert = true;
                            }
                        }
                    }
                }
    
                //unmapped procedure plan
                if (canInsert && !blnIncludeUnmappedProcedures)
                {
                    if (!filterProcedurePlanHT.Contains(planCode))
                    {
                        canInsert = false;
                    }
                }

                if (canInsert)
                {
                    ((List<string>)lRET["~~sortedBySort~~"]).Add(planCode);
                    lRET.Add(planCode, "");
                }
            }

            return lRET;
        }

        private static Hashtable GetUniqueProcedurePlans(DataSet aProcedurePickerDS, string aProcedurePickerGroupCode)
        {
            Hashtable lRET = new Hashtable();
            foreach (DataRow lDR in aProcedurePickerDS.Tables["l_procedure_picker_metadata"].Select("procedure_picker_group_code = '" + (aProcedurePickerGroupCode ?? "").Replace("'", "''") + "'"))
            {
                // The keys are the raw column values, DBNull included. Code-only rows therefore
                // add a DBNull key, and Contains(planCode) still matches on string values.
                if (!lRET.Contains(lDR["procedure_plan_code"]))
                    lRET.Add(lDR["procedure_plan_code"], "");
            }
            return lRET;
        }

        //Get all nodes that has the given procedurePlanCode in their Tag 
        public static List<rTreeNode> GetNodesWithProcedurePlan(rTreeNode aTree, string aProcedurePlanCode)
        {
            List<rTreeNode> lRet = new List<rTreeNode>();
            GetNodesWithProcedurePlan(aTree, aProcedurePlanCode, lRet);
            return lRet;
        }

        private static void GetNodesWithProcedurePlan(rTreeNode aTree, string aProcedurePlanCode, List<rTreeNode> aRet)
        {
            //we're assuming that the aTree can be a simple node or a TREEDATA node
            if (aTree.data.Tag is Dictionary<string, List<string>>)
            {
                List<string> lProcedurePlanList = ((Dictionary<string, List<string>>)aTree.data.Tag)["ProcedurePlan"];

                // The suffixed form is accepted as well, so one call finds the nodes whether the
                // plan was stored with or without the key.
                if (lProcedurePlanList.Contains(aProcedurePlanCode) || lProcedurePlanList.Contains(aProcedurePlanCode + ProcedureCodePlanKey.ToString()))
                {
                    aRet.Add(aTree);
                }
            }

            if (aTree.Nodes != null)
            {
                foreach (rTreeNode tChild in aTree.Nodes)
                {
                    GetNodesWithProcedurePlan(tChild, aProcedurePlanCode, aRet);
                }
            }
        }

        /// <summary>
        /// Only direct children are searched, not the whole subtree.
        /// </summary>
        private static rTreeNode FindNode(rTreeNode aNode, string aKey)
        {
            if (aNode.Nodes == null)
                return null;
            foreach (rTreeNode tNode in aNode.Nodes)
            {
                if (tNode.data.ValueKey != null && tNode.data.ValueKey.Equals(aKey))
                {
                    return tNode;
                }
            }

            return null;
        }

        
        //It's useful that each menus leaf nodes contains a list of procedure-codes and list of procedure-plans that can populate this menu.  
        //When we get to the last level of the menu all leaf nodes must be added to this list of procedure-codes or list of procedure-plans.
        private static void ResolveLeafNodes(rTreeNode aTree)
        {
            if (aTree.Nodes == null)
                return;

            foreach (rTreeNode tNode in aTree.Nodes)
            {
                ResolveLeafNodes(tNode);

                // check for leaf nodes
                if ((tNode.parent != null)
                        && (tNode.data.Tag is List<LeafNode>)
                        && (tNode.parent.data.Tag is Dictionary<string, List<string>>))
                {
                    List<string> tNodeCodeList = new List<string>();
                    List<string> parentCodeList = ((Dictionary<string, List<string>>)tNode.parent.data.Tag)["ProcedureCode"];

                    List<string> tNodePlanList = new List<string>();
                    List<string> parentPlanList = ((Dictionary<string, List<string>>)tNode.parent.data.Tag)["ProcedurePlan"];

                    foreach (LeafNode tLeafData in (List<LeafNode>)tNode.data.Tag)
                    {
                        //Add to tNodeCodeList 
                        if (!tNodeCodeList.Contains(tLeafData.NodeName))
                        {
                            tNodeCodeList.Add(tLeafData.NodeName);
                        }

                        //Remove from parent list
                        if (parentCodeList.Contains(tLeafData.NodeName))
                        {
                            parentCodeList.Remove(tLeafData.NodeName);
                        }
                    }

                    foreach (LeafNode tLeafData in (List<LeafNode>)tNode.data.Tag)
                    {
                        //Add to tNodePlanList 
                        if (!tNodePlanList.Contains(tLeafData.NodeName))
                        {
                            tNodePlanList.Add(tLeafData.NodeName);
                        }

                        //Remove from parent list
                        if (parentPlanList.Contains(tLeafData.NodeName))
                        {
                            parentPlanList.Remove(tLeafData.NodeName);
                        }
                    }

                    Dictionary<string, List<string>> lTempList = new Dictionary<string, List<string>>();
                    lTempList.Add("ProcedureCode", tNodeCodeList);
                    lTempList.Add("ProcedurePlan", tNodePlanList);

                    tNode.data.Tag = lTempList;
                }
            }
        }

        private void AddProcedureCodesToNodes(rTreeNode aTree, string aPracticeCode)
        {
            if (aTree.Nodes == null)
                return;

            foreach (rTreeNode tNode in aTree.Nodes)
            {
                AddProcedureCodesToNodes(tNode, aPracticeCode);

                //Let's check to see if there are any procedures in this node's tag that have yet to be added.
                if (tNode.data.Tag is Dictionary<string, List<string>>)
                {
                    // A copy of the list is walked because entries are removed from it inside the
                    // loop.
                    foreach (string tProcedureCode in (new List<string>(((Dictionary<string, List<string>>)tNode.data.Tag)["ProcedureCode"].ToArray())))
                    {
                        DataRow wProcedureCodeRow = null;
                        DataRow[] lRows = mProcedureCodeDS.Tables["l_procedure_code"].Select("procedure_code = '" + tProcedureCode.Replace("'", "''") + "'");

                        if (lRows.Length != 0)
                            wProcedureCodeRow = lRows[0];

                        if (wProcedureCodeRow != null)
                        {
                            rTreeNode tChild = new rTreeNode(new TreeData());
                            bool lRequiresUM = DoesPrimaryInsuranceAndProcedureRequireUM(tProcedureCode);

                            string lMainDesc = wProcedureCodeRow["description"].ToString();
                            string lAltDesc = GetAltProcedureDesc(wProcedureCodeRow["procedure_code"].ToString(), aPracticeCode, mProcedurePickerGroup
                                                                    , mProcedureCodeDS, mProcedureCodeGeneralDS);

                            // With user-friendly names on and a general description available, the
                            // general description is shown and the main description becomes the
                            // tooltip. Otherwise the two swap.
                            if (mBlnUserFriendlyNames && lAltDesc.Length > 0)
                            {
                                tChild.data.DisplayText = wProcedureCodeRow["procedure_code"]?.ToString() + " - " + lAltDesc;
                                tChild.data.ToolTipText = lMainDesc;
                            }
                            else
                            {
                                tChild.data.DisplayText = wProcedureCodeRow["procedure_code"]?.ToString() + " - " + lMainDesc;
                                tChild.data.ToolTipText = lAltDesc;
                            }

                            //Show that the Procedure is not active.
                            if ("N".Equals(wProcedureCodeRow["active_flag"].ToString()))
                            {
                                tChild.data.DisplayText += " [inactive]";
                            }

                            tChild.data.ProcedureCode = wProcedureCodeRow["procedure_code"].ToString();
                            tChild.data.UMAuhtorizationRequired = lRequiresUM ? "Y" : "N";

                            tNode.AddChild(tChild);
                        }

                        //Remove this procedure-code if is still in the list.  It was going to be left over because this procedure_code
                        //was not added when the filters were added.  If this is in the list at this point then it is not displaying 
                        //in the tree, and we need to alert the user to that fact to they can correct this condition.
                        if (((Dictionary<string, List<string>>)tNode.data.Tag)["ProcedureCode"].Contains(tProcedureCode))
                        {
                            ((Dictionary<string, List<string>>)tNode.data.Tag)["ProcedureCode"].Remove(tProcedureCode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Descriptions are chosen in order of specificity: practice and group, then any practice
        /// with the group, then the practice with any group, then neither. Within a tier the first
        /// row by practice_code and key wins. An empty string is returned when nothing matches.
        /// This throws if the referenced general description row is missing.
        /// </summary>
        public static string GetAltProcedureDesc(string aProcedureCode, string aPracticeCode, string aProcedurePickerGroupCode
                                                , DataSet aProcedureCodeDS, DataSet aProcedureCodeGeneralDS)
        {
            List<DataRow> lGeneralDesc = new List<DataRow>();
            foreach (DataRow lProcedureGeneralDR in aProcedureCodeDS.Tables["l_procedure_x_general_description"]
                                                                    .Select("procedure_code = '" + aProcedureCode.Replace("'", "''") + "'"
                                                                            , "practice_code, procedure_x_general_description_key"))
            {
                lGeneralDesc.Add(lProcedureGeneralDR);
            }

            //BEGIN by Specific Practice and Procedure Picker...  END by Specific Practice and Procedure Picker
            foreach (DataRow lProcedureGeneralDR in lGeneralDesc)
            {
                if (lProcedureGeneralDR["practice_code"] != DBNull.Value && lProcedureGeneralDR["practice_code"].Equals(aPracticeCode)
                        && lProcedureGeneralDR["procedure_picker_group_code"] != DBNull.Value && lProcedureGeneralDR["procedure_picker_group_code"].Equals(aProcedurePickerGroupCode))
                {
                    return aProcedureCodeGeneralDS.Tables["l_procedure_general_description"]
                                                        .Select("procedure_general_description_code = '" + lProcedureGeneralDR["procedure_general_description_code"].ToString().Replace("'", "''") + "'")[0]["description"].ToString();
                }
            }

            //BEGIN by All Practices or NULL Practices and specific Procedure Picker...  END by All Practice and specific Procedure Picker
            foreach (DataRow lProcedureGeneralDR in lGeneralDesc)
            {
                if (lProcedureGeneralDR["practice_code"] == DBNull.Value
                        && lProcedureGeneralDR["procedure_picker_group_code"] != DBNull.Value
                            && lProcedureGeneralDR["procedure_picker_group_code"].Equals(aProcedurePickerGroupCode))
                {
                    return aProcedureCodeGeneralDS.Tables["l_procedure_general_description"]
                                                        .Select("procedure_general_description_code = '" + lProcedureGeneralDR["procedure_general_description_code"].ToString().Replace("'", "''") + "'")[0]["description"].ToString();
                }
            }

            //BEGIN by Specific Practice and All Procedure Pickers...  END by Specific Practice and All Procedure Pickers
            foreach (DataRow lProcedureGeneralDR in lGeneralDesc)
            {
                if (lProcedureGeneralDR["practice_code"] != DBNull.Value && lProcedureGeneralDR["practice_code"].Equals(aPracticeCode)
                        && lProcedureGeneralDR["procedure_picker_group_code"] == DBNull.Value)
                {
                    return aProcedureCodeGeneralDS.Tables["l_procedure_general_description"]
                                                        .Select("procedure_general_description_code = '" + lProcedureGeneralDR["procedure_general_description_code"].ToString().Replace("'", "''") + "'")[0]["description"].ToString();
                }
            }

            //BEGIN by All Practices or NULL Practices and All Procedure Pickers...  END by All Practices or NULL Practices and All Procedure Pickers
            foreach (DataRow lProcedureGeneralDR in lGeneralDesc)
            {
                if (lProcedureGeneralDR["practice_code"] == DBNull.Value
                        && lProcedureGeneralDR["procedure_picker_group_code"] == DBNull.Value)
                {
                    return aProcedureCodeGeneralDS.Tables["l_procedure_general_description"]
                                                        .Select("procedure_general_description_code = '" + lProcedureGeneralDR["procedure_general_description_code"].ToString().Replace("'", "''") + "'")[0]["description"].ToString();
                }
            }

            return "";
        }

        private void AddProcedurePlansToNodes(rTreeNode aTree, string aPracticeCode)
        {
            // The flag is set for every plan entry before it is used, so its value never carries
            // over between entries.
            bool blShouldCompareWithProcedureCodes = false;

            if (aTree.Nodes == null)
                return;

            foreach (rTreeNode tNode in aTree.Nodes)
            {
                AddProcedurePlansToNodes(tNode, aPracticeCode);

                //Let's check to see if there are any procedures in this node's tag that have yet to be added.
                if (tNode.data.Tag is Dictionary<string, List<string>>)
                {
                    foreach (string tProcedurePlan in (new List<string>(((Dictionary<string, List<string>>)tNode.data.Tag)["ProcedurePlan"].ToArray())))
                    {
                        //we need to clean the code
                        string cleanedCode = tProcedurePlan;

                        // A plan is recognised as suffixed when it ends with the key's digits.
                        // That suffix is stripped to get the real plan code for the lookups.
                        if (cleanedCode.EndsWith(ProcedureCodePlanKey.ToString()))
                        {
                            blShouldCompareWithProcedureCodes = true;
                            cleanedCode = cleanedCode.Substring(0, cleanedCode.Length - ProcedureCodePlanKey.ToString().Length);
                        }
                        else
                        {
                            blShouldCompareWithProcedureCodes = false;
                            cleanedCode = tProcedurePlan;
                        }

                        DataRow lProcedurePlanRow = null;

                        DataRow[] lRows = mProcedurePlanDS.Tables["l_procedure_plan"].Select("procedure_plan_code = '" + cleanedCode.Replace("'", "''") + "'");
                        
                        DataRow[] lProcedureRows = mProcedureCodeDS.Tables["l_procedure_code"].Select("procedure_code = '" + cleanedCode.Replace("'", "''") + "'");

                        //There are procedures and procedure plans with the same name.
                        //However we are looking for the procedure plan with that name.
                        //if rows for the procedure plan is null then that means 
                        //we must look for the procedure code since they are 
                        //two different pieces of data
                        if (lRows.Length != 0
                                && lProcedureRows.Length != 0
                                && !blShouldCompareWithProcedureCodes)
                        {
                            lProcedurePlanRow = null;
                        }
                        else if (lRows.Length != 0)
                        {
                            lProcedurePlanRow = lRows[0];
                        }

                        //We found a procedure-plan
                        if (lProcedurePlanRow != null)
                        {
                            //This might be a special procedure-plan that was a procedure-code and procedure-plan with the same name.

                            rTreeNode tChild = new rTreeNode(new TreeData());

                            string lMainDesc = lProcedurePlanRow["description"].ToString();
                            string lAltDesc = lMainDesc;

                            // lAltDesc is always the main description, so both branches show the
                            // same text. The tooltip is set to the main description whatever the
                            // branch.
                            if (mBlnUserFriendlyNames && lAltDesc.Length > 0)
                            {
                                tChild.data.DisplayText = lProcedurePlanRow["procedure_plan_code"]?.ToString() + " - " + lAltDesc;
                                tChild.data.ToolTipText = lMainDesc;
                            }
                            else
                            {
                                tChild.data.DisplayText = lProcedurePlanRow["procedure_plan_code"]?.ToString() + " - " + lMainDesc;
                                tChild.data.ToolTipText = lAltDesc;
                            }

                            tChild.data.ToolTipText = lMainDesc;

                            //Show that the Procedure is not active.
                            if ("N".Equals(lProcedurePlanRow["active_flag"].ToString()))
                            {
                                tChild.data.DisplayText += " [inactive]";
                            }

                            tChild.data.ProcedurePlanCode = lProcedurePlanRow["procedure_plan_code"].ToString();

                            //Loop through Procedure Plan and see if any procedure will need UM
                            DataRow[] lProcedurePlanItemRows = mProcedurePlanDS.Tables["l_procedure_plan_item"]
                                                                    .Select("procedure_plan_code = '" + cleanedCode.Replace("'", "''") + "' and site_code is null");
                            bool lShoudRequireUM = false;
                            foreach (DataRow lProcedurePlanDR in lProcedurePlanItemRows)
                            {
                                string tProcedureCode = lProcedurePlanDR["procedure_code"].ToString();

                                lShoudRequireUM = DoesPrimaryInsuranceAndProcedureRequireUM(tProcedureCode);

                                if (lShoudRequireUM == true)
                                {
                                    break;
                                }
                            }

                            tChild.data.UMAuhtorizationRequired = lShoudRequireUM ? "Y" : "N";
                            tNode.AddChild(tChild);
                        }

                        //Remove this procedure-plan if is still in the list.  It was going to be left over because this procedure_plan
                        //was not added when the filters were added.  If this is in the list at this point then it is not displaying 
                        //in the tree, and we need to alert the user to that fact to they can correct this condition.

                        if (((Dictionary<string, List<string>>)tNode.data.Tag)["ProcedurePlan"].Contains(cleanedCode))
                        {
                            ((Dictionary<string, List<string>>)tNode.data.Tag)["ProcedurePlan"].Remove(cleanedCode);
                        }
                        //Remove procedure-code_plan if it is still in the list.  It was going to be left over because this node
                        //was not added when the filters were added.  If this is in the list at this point then it is not displaying 
                        //in the tree, and we need to alert the user to that fact to they can correct this condition
                        else if (((Dictionary<string, List<string>>)tNode.data.Tag)["ProcedurePlan"].Contains(cleanedCode + ProcedureCodePlanKey.ToString()))
                        {
                            ((Dictionary<string, List<string>>)tNode.data.Tag)["ProcedurePlan"].Remove(cleanedCode + ProcedureCodePlanKey.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the carrier's medical group has an authorization rule for any billing
        /// code of the procedure whose UM coverage has authorization_flag "Y". Returns false when
        /// there is no carrier code, no carrier DataSet, no carrier row or no medical group.
        /// </summary>
        private bool DoesPrimaryInsuranceAndProcedureRequireUM(string aProcedureCode)
        {
            bool blnReturnValue = false;
            if (!string.IsNullOrEmpty(aProcedureCode)
                        && mCarrierDS != null
                            && !string.IsNullOrEmpty(mCarrierCode))
            {
                //get the medical_group_code for this primary insurance
                DataRow[] drPrimaryInsurance = mCarrierDS.Tables["l_carrier"].Select("carrier_code = '" + mCarrierCode.Replace("'", "''") + "'");

                if (drPrimaryInsurance.Count() > 0)
                {
                    if (!drPrimaryInsurance[0].IsNull("medical_group_code"))
                    {
                        string strMedicalGroupCode = drPrimaryInsurance[0]["medical_group_code"].ToString();
                        foreach (DataRow dr in mProcedureCodeDS.Tables["l_procedure_code_x_billing_code"].Select("procedure_code='" + aProcedureCode.Replace("'", "''") + "'"))
                        {
                            //Loop through all the Authorization_rules with this medical_group_code and that contains this billing_code

                            DataRow[] drAuthorizationRules = mMedicalGroupDS.Tables["l_authorization_rules"].Select("medical_group_code='" + strMedicalGroupCode.Replace("'", "''") + "' and  billing_code = '" + dr["billing_code"].ToString().Replace("'", "''") + "'");
                            foreach (DataRow drAuthorizationRule in drAuthorizationRules)
                            {

                                //get the authorization flag for the um_coverage_code of the Authorization_rules
                                string UMCoverageCode = drAuthorizationRule["um_coverage_code"].ToString();
                                DataRow[] drUMCoverage = mUMCoverageDS.Tables["l_um_coverage"].Select("um_coverage_code='" + UMCoverageCode.Replace("'", "''") + "'");
                                if (drUMCoverage.Count() > 0)
                                {
                                    if (drUMCoverage[0]["authorization_flag"].ToString().ToUpper() == "Y")
                                    {
                                        blnReturnValue = true;
                                        break;
                                    }
                                }
                            }
                            if (blnReturnValue)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return blnReturnValue;
        }


        /// <summary>
        /// The caches are keyed by guided text key and live as long as this instance. Changes to
        /// the guided text tables after the first lookup are not seen.
        /// </summary>
        Hashtable mGuidedTextCache = new Hashtable();
        Hashtable mGuidedTextTitleCache = new Hashtable();

        //To find guided text with the best match someone selects all possible nodes and each guided text have a list of 
        //prerequisite_filter_values. When we got to the last nodes of the menu we know the last node and the function will 
        //walk back to the top and add each parent node to an array and compare that to the prerequisite_filter_values
        //The guided text with the same NUMBER of Childs in prerequisite_filter_values as the values we selected is the best match
        private string FindGuidedTextWithBestMatch(rTreeNode wCurrentNode)
        {
            //Return blank if no node selected
            if (string.IsNullOrEmpty(wCurrentNode.data.ValueKey))
            {
                return "";
            }

            string wRollingList = ",";
            for (rTreeNode lCurrentNode = wCurrentNode
                    ; lCurrentNode.parent != null ; lCurrentNode = lCurrentNode.parent)
            {
                // Only filter value nodes contribute. The root is left out because the loop stops
                // when parent is null.
                if (lCurrentNode.data.ValueKey != null && lCurrentNode.data.ProcedureCode == null
                                                        && lCurrentNode.data.ProcedurePlanCode == null)
                {
                    wRollingList = wRollingList + lCurrentNode.data.ValueKey + ",";
                }
            }

            int lMaxNumberOfMatches = 0;
            DataRow lMatchingGuidedTextDR = null;

            foreach (DataRow lPrerequisiteFilterValueDR in mProcedurePickerDS.Tables["l_procedure_picker_guided_text_entry"]
                                                            .Select("procedure_picker_group_code = '" + mProcedurePickerGroup.Replace("'", "''") + "'"))
            {
                string lPrerequisiteFilterValue = lPrerequisiteFilterValueDR["prerequisite_filter_values"].ToString();

                if (lPrerequisiteFilterValue == wRollingList)
                {
                    //we have a match. Get the guided text and show it
                    return GetGuidedText((int)lPrerequisiteFilterValueDR["procedure_picker_guided_text_key"]);
                }

                // Only entries whose last key is this node are candidates. A candidate counts only
                // if all of its keys are on the path, and the one with the most keys wins. Ties go
                // to the first row. For the path ",12,7,", the entry ",7," scores 1 and ",3,7,"
                // scores 0.
                if (lPrerequisiteFilterValue.EndsWith("," + wCurrentNode.data.ValueKey + ","))
                {
                    //we have a match we didn't pick the top node and this entry contains the proceduer we have selected
                    //lets count how mutch of this entry matches
                    List<int> tListPre = StringToIntList(lPrerequisiteFilterValue);
                    List<int> tListNow = StringToIntList(wRollingList);

                    //This is the total matche, we need at least all to match
                    int lTotalMatch = 0;

                    foreach (int lIntPre in tListPre)
                    {
                        if (!tListNow.Contains(lIntPre))
                        {
                            lTotalMatch = 0;
                            break;
                        }
                        else
                        {
                            lTotalMatch++;
                        }
                    }

                    if (lTotalMatch > lMaxNumberOfMatches)
                    {
                        //Better match then earlier guessings
                        lMaxNumberOfMatches = lTotalMatch;
                        lMatchingGuidedTextDR = lPrerequisiteFilterValueDR;
                    }
                }
            }

            //We have passed through the loop and have checked all ProcedureGuidedText, no perfrect match found
            //If we have found a "best match" then that one needs to be returned, else return "" cause no match found
            if (lMatchingGuidedTextDR == null)
            {
                return "";
            }

            return GetGuidedText((int)lMatchingGuidedTextDR["procedure_picker_guided_text_key"]);
        }

        //Same function as FindGuidedTextWithBestMatch, but now for the Guided Text Title and not the Guided Text itself
        private string FindGuidedTextTitleWithBestMatch(rTreeNode wCurrentNode)
        {
            //Return blank if no node selected
            if (string.IsNullOrEmpty(wCurrentNode.data.ValueKey))
            {
                return "";
            }

            string wRollingList = ",";
            for (rTreeNode lCurrentNode = wCurrentNode
                    ; lCurrentNode.parent != null ; lCurrentNode = lCurrentNode.parent)
            {
                if (lCurrentNode.data.ValueKey != null && lCurrentNode.data.ProcedureCode == null
                                                        && lCurrentNode.data.ProcedurePlanCode == null)
                {
                    wRollingList = wRollingList + lCurrentNode.data.ValueKey + ",";
                }
            }

            int lMaxNumberOfMatches = 0;
            DataRow lMatchingGuidedTextDR = null;

            foreach (DataRow lPrerequisiteFilterValueDR in mProcedurePickerDS.Tables["l_procedure_picker_guided_text_entry"]
                                                            .Select("procedure_picker_group_code = '" + mProcedurePickerGroup.Replace("'", "''") + "'"))
            {
                string lPrerequisiteFilterValue = lPrerequisiteFilterValueDR["prerequisite_filter_values"].ToString();

                if (lPrerequisiteFilterValue == wRollingList)
                {
                    //we have a match. Get the guided text and show it
                    return GetGuidedTextTitle((int)lPrerequisiteFilterValueDR["procedure_picker_guided_text_key"]);
                }

                if (lPrerequisiteFilterValue.EndsWith("," + wCurrentNode.data.ValueKey + ","))
                {
                    //we have a match we didn't pick the top node and this entry contains the proceduer we have selected
                    //lets count how mutch of this entry matches
                    List<int> tListPre = StringToIntList(lPrerequisiteFilterValue);
                    List<int> tListNow = StringToIntList(wRollingList);

                    //This is the total matche, we need at least all to match
                    int lTotalMatch = 0;

                    foreach (int lIntPre in tListPre)
                    {
                        if (!tListNow.Contains(lIntPre))
                        {
                            lTotalMatch = 0;
                            break;
                        }
                        else
                        {
                            lTotalMatch++;
                        }
                    }

                    if (lTotalMatch > lMaxNumberOfMatches)
                    {
                        //Better match then earlier guessings
                        lMaxNumberOfMatches = lTotalMatch;
                        lMatchingGuidedTextDR = lPrerequisiteFilterValueDR;
                    }
                }
            }

            //We have passed through the loop and have checked all ProcedureGuidedText, no perfrect match found
            //If we have found a "best match" then that one needs to be returned, else return "" cause no match found
            if (lMatchingGuidedTextDR == null)
            {
                return "";
            }

            return GetGuidedTextTitle((int)lMatchingGuidedTextDR["procedure_picker_guided_text_key"]);
        }

        //Same function as FindGuidedTextWithBestMatch, but now for the Extended Properties and not the Guided Text itself
        private string FindExtendedPropertyWithBestMatch(rTreeNode wCurrentNode, string aProcedureType, string aProcedureCode)
        {
            //Return blank if no node selected
            if (string.IsNullOrEmpty(wCurrentNode.data.ValueKey))
            {
                return "";
            }

            // Same path collection as the guided text lookup. The code or plan is then appended
            // with its "PC:" or "PPC:" prefix.
            string lCurrentNodeKeys = ",";
            for (rTreeNode lCurrentNode = wCurrentNode
                    ; lCurrentNode.parent != null; lCurrentNode = lCurrentNode.parent)
            {
                if (lCurrentNode.data.ValueKey != null && lCurrentNode.data.ProcedureCode == null
                                                        && lCurrentNode.data.ProcedurePlanCode == null)
                {
                    lCurrentNodeKeys = lCurrentNodeKeys + lCurrentNode.data.ValueKey + ",";
                }
            }

            return FindExtendedPropertyWithBestMatch(lCurrentNodeKeys, aProcedureType, aProcedureCode);
        }

        public string FindExtendedPropertyWithBestMatch(string aCurrentNodeKeys, string aProcedureType, string aProcedureCode)
        {
            //Return blank if no node selected
            if (string.IsNullOrEmpty(aCurrentNodeKeys.Trim(',')))
            {
                return "";
            }

            //add the procedureCodeorPlancode if it's not alread in there (it's already in there if it's calling from the dll)
            if (!aCurrentNodeKeys.TrimEnd(',').EndsWith(aProcedureCode))
                aCurrentNodeKeys = aCurrentNodeKeys.Trim(',') + "," + aProcedureType + aProcedureCode;

            int lMaxNumberOfMatches = 0;
            DataRow lMatchingExtPropDR = null;

            foreach (DataRow lExtPropFilterValueDR in mProcedurePickerDS.Tables["l_procedure_picker_Extended_Properties"]
                                                        .Select("procedure_picker_group_code = '" + mProcedurePickerGroup.Replace("'", "''") + "'"))
            {
                string lPrerequisiteFilterValue = lExtPropFilterValueDR["prerequisite_filter_values"].ToString();

                if (lPrerequisiteFilterValue == aCurrentNodeKeys)
                {
                    //we have a match. Get the extended properties and return them
                    return lExtPropFilterValueDR["extended_properties"].ToString();
                }

                //We need to see if our prerequisite filterlist ends with the last typed procedure code.
                //In some cases there may be two.
                if (lPrerequisiteFilterValue.Trim(',').EndsWith(aProcedureCode))
                {
                    //we have a match we didn't pick the top node and this entry contains the proceduer we have selected
                    //lets count how mutch of this entry matches
                    List<string> tListPre = StringToStringList(lPrerequisiteFilterValue);
                    List<string> tListNow = StringToStringList(aCurrentNodeKeys);

                    //This is the total matche, we need at least all to match
                    int lTotalMatch = 0;

                    foreach (string lIntPre in tListPre)
                    {
                        if (!tListNow.Contains(lIntPre))
                        {
                            lTotalMatch = 0;
                            break;
                        }
                        else
                        {
                            lTotalMatch++;
                        }
                    }

                    if (lTotalMatch > lMaxNumberOfMatches)
                    {
                        //Better match then earlier guessings
                        lMaxNumberOfMatches = lTotalMatch;
                        lMatchingExtPropDR = lExtPropFilterValueDR;
                    }
                }
            }

            //We have passed through the loop and have checked all Extended Properties, no perfrect match found
            //If we have found a "best match" then that one needs to be returned, else return "" cause no match found
            if (lMatchingExtPropDR == null)
            {
                return "";
            }

            return lMatchingExtPropDR["extended_properties"].ToString();
        }

        private List<int> StringToIntList(string wComb)
        {
            List<int> retList = new List<int>();
            foreach (string str in wComb.Split(new Char[] { ',' }
                                                        , StringSplitOptions.RemoveEmptyEntries))
            {
                // This throws FormatException when a prerequisite list holds anything but
                // integers.
                retList.Add(int.Parse(str));
            }
            return retList;
        }

        private List<string> StringToStringList(string wComb)
        {
            List<string> retList = new List<string>();
            foreach (string str in wComb.Split(new Char[] { ',' }
                                                        , StringSplitOptions.RemoveEmptyEntries))
            {
                if (!string.IsNullOrEmpty(str))
                {

                    retList.Add(str);
                }
            }
            return retList;
        }

        private string GetGuidedText(int aKey)
        {
            // Check the cache to see if we've already converted this
            // particular guided text entry to inline-styled HTML
            if (mGuidedTextCache.Contains(aKey))
            {
                return mGuidedTextCache[aKey].ToString();
            }

            string lGuidedText = mProcedurePickerDS.Tables["l_procedure_picker_guided_text"]
                                                                    .Select("procedure_picker_guided_text_key = " + aKey.ToString())[0]["text"].ToString();

            lGuidedText = lGuidedText.Replace("<head>", "");
            lGuidedText = lGuidedText.Replace("</head>", "");
            lGuidedText = lGuidedText.Replace("<body>", "");
            lGuidedText = lGuidedText.Replace("</body>", "");

            // Take out the style tag, if it exists. We want to apply the styles inline.
            int lStyleStart = lGuidedText.IndexOf("<style ");
            // Adding 8, the length of "</style>", makes lStyleEnd point past the closing tag. The
            // test "> 7" means the tag was found, because a miss gives -1 + 8.
            int lStyleEnd = lGuidedText.IndexOf("</style>") + 8;
            string lStyleData = "";

            if (lStyleStart > -1 && lStyleEnd > 7)
            {
                //Remove line breaks to ensure we have a valid Html text
                lGuidedText = Regex.Replace(lGuidedText, @"\r\n?|\n", "");
                lStyleStart = lGuidedText.IndexOf("<style ");
                lStyleEnd = lGuidedText.IndexOf("</style>") + 8;
                
                lStyleData = lGuidedText.Substring(lStyleStart, lStyleEnd - lStyleStart).Replace(Environment.NewLine, "");
                // Anything before the style block is dropped. The style block is then put in front
                // of the rest so InlineHTML can apply it to the markup that follows.
                lGuidedText = lGuidedText.Substring(lStyleEnd);
            }

            lGuidedText = lStyleData + lGuidedText;

            string lRet = StdString.InlineHTML(lGuidedText);
            mGuidedTextCache[aKey] = lRet;

            return lRet;
        }

        private string GetGuidedTextTitle(int aKey)
        {
            // Check the cache to see if we've already converted this
            // particular guided text title entry to inline-styled HTML
            if (mGuidedTextTitleCache.Contains(aKey))
            {
                return mGuidedTextTitleCache[aKey].ToString();
            }

            var lGuidedTextTitle = StdString.InlineHTML(mProcedurePickerDS.Tables["l_procedure_picker_guided_text"]
                                                                  .Select("procedure_picker_guided_text_key = " + aKey.ToString())[0]["description"].ToString());

            mGuidedTextTitleCache[aKey] = lGuidedTextTitle;

            return lGuidedTextTitle;
        }

    }
}
