/*
 * Turns eligibility request rows and their JSON responses into a flat DataTable whose columns come
 * from a fixed list of labels. GetSQLTableForWarningString pairs each request with its response by
 * eligibility_request_key and hands both to PopulateDT. PopulateDT emits either one summary row or
 * one row per comment-bearing JSON object. PopulateDR fills the shared request and response fields
 * on each row, pulling values out of the raw JSON text with plain substring searches. GetDT must
 * run before PopulateDR, because it builds the shared column template and the case-insensitive
 * label-to-column-index lookup that PopulateDR reads.
 */
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json.Linq;
using System.Collections;
using Newtonsoft.Json;
using System;

namespace CommonLib.Helpers
{
    /// <summary>
    /// Holds only static state. The column template and the index lookup are filled once, on the
    /// first GetDT call, and are reused by every later call.
    /// </summary>
    public class EligibilityResultConverter
    {


        /// <summary>
        /// Schema template only. It never holds rows, and callers receive clones of it.
        /// </summary>
        static DataTable mDT = new DataTable("dt");

        /// <summary>
        /// Maps each label in wDistinctListOfEntries, with any " (int)" suffix still in place, to
        /// the ordinal of its column in the template. Lookups ignore case.
        /// </summary>
        static System.Collections.Hashtable CaseInsensitiveColumnLookup = new System.Collections.Hashtable ( StringComparer.InvariantCultureIgnoreCase );

        /// <summary>
        /// A label ending in " (int)" becomes an int column with that suffix removed. Every other
        /// label becomes a string column named exactly as written.
        /// </summary>
        public static List<string> wDistinctListOfEntries = new List<string>
        ( new [] { "LineItemComment",	"CarrierCode",	"MemberId",	"InsuranceSequenceID (int)", "PrimaryCarrierCode",	"SecondaryCarrierCode",	"front_full_text",	"back_full_text",	"AdditionalInsurancePolicies",	"PatientAge (int)",	"GroupID",	"PlanType",	"Group",	"Ins",	"InsType",	"PlanName",	"PayerID",	"InsuredOrSubscriber",	"Vendor",	"PlanNetwork",	"PayerName",	"UtilizationManagementOrganization",	"Provider",	"ManagedCareOrganization",	"IndependentPhysiciansAssociationIPA",	"GatewayProvider",	"ContractedServiceProvider",	"PlanSponsor",	"SecondaryPayer",	"TertiaryPayer",	"OriginCarrier",	"PreferredProviderOrganizationPPO",	"PrimaryPayer",	"Facility",	"PrimaryCareProvider",	"ReqSiteCode",	"ReqPracticeCode",	"AllText" });
        

        

        /// <summary>
        /// Each request row must have at least one response row with the same
        /// eligibility_request_key; otherwise indexing [0] throws. When wItemsContainingComments is
        /// supplied, that same list is used for every request instead of being found in each
        /// response.
        /// </summary>
        public static DataTable GetSQLTableForWarningString(DataTable wEligibilityRequest, DataTable wEligibilityResponse, bool blnExcludeLineItems = false, List < JToken> wItemsContainingComments = null)
        {
            // Called first so the lookup used by PopulateDR exists before any row is filled.
            DataTable wResults = GetDT();

            foreach (DataRow wReq in wEligibilityRequest.Select())
            {
                PopulateDT(wResults, wReq, wEligibilityResponse.Select("eligibility_request_key = " + wReq["eligibility_request_key"]?.ToString())[0], blnExcludeLineItems, wItemsContainingComments);
            }

            // Runs after all rows exist, so every null string cell ends as "". Amount, the int
            // columns and LineItemSampleContents keep DBNull.
            foreach (DataColumn wColumn in wResults.Columns)
            {
                foreach (var wRow in wResults.Select())
                {
                    if (wRow[wColumn] == DBNull.Value && wColumn.DataType == typeof(string) )
                    {
                        wRow[wColumn] = "";
                    }
                }
            }

            return wResults;
        }

        /// <summary>
        /// Parses result_before_special_conditions, or raw_result when that is null, and returns
        /// with no rows when both are null or the JSON parses to null.
        /// </summary>
        static void PopulateDT(DataTable dt, DataRow wReq, DataRow wRes, bool blnExcludeLineItems, List<JToken> wItemsContainingComments )
        {
            var wAmbiguousObj =	wRes["result_before_special_conditions"];

            if (wAmbiguousObj == DBNull.Value)
            {
                wAmbiguousObj = wRes["raw_result"];
            }

            if (wAmbiguousObj == DBNull.Value)
            {
                return;
            }

            dynamic data = Newtonsoft.Json.JsonConvert.DeserializeObject(wAmbiguousObj.ToString() );

            if (data == null)
                return;

            // Holds one entry per distinct additional policy, or a single "" when there are none.
            // The outer loop therefore always runs at least once.
            List<string> listOfInsurancesOtherThanPrimAndSec = new List<string>();

            if (data["plan"] != null && data["plan"]["additional_insurance_policies"] != null && data["plan"]["additional_insurance_policies"] is JArray && ((JArray)data["plan"]["additional_insurance_policies"]).Count > 0)
            {
                foreach (var wAdd in (JArray)data["plan"]["additional_insurance_policies"])
                {
                    if ( ! listOfInsurancesOtherThanPrimAndSec.Contains ( wAdd.ToString() ) )
                    listOfInsurancesOtherThanPrimAndSec.Add(wAdd.ToString());
                }
            }
            else
            {
                listOfInsurancesOtherThanPrimAndSec.Add("");
            }



            // Reassigning the parameter only affects this call. A caller's list is never replaced.
            if ( wItemsContainingComments == null )
                wItemsContainingComments = GetItems(data, "comments");

            foreach (string wPoliciesOutsidePrimAndSec in listOfInsurancesOtherThanPrimAndSec)
            {

                // Line-item mode writes one row per comment-bearing object and runs once for each
                // policy entry. It does not set AdditionalInsurancePolicies.
                if (blnExcludeLineItems)
                {

                    // Template row built once, on the first item, through PopulateDR and never
                    // added to the table. Each line-item row copies its non-null cells.
                    DataRow mNewResultRow = null;

                

                    foreach (var wLineItem in wItemsContainingComments)
                    {

                        string wComment = "";

                        if (wLineItem["comments"] is JArray wComments)
                        {
                            foreach (var wCommentLine in wComments)
                            {
                                if (wCommentLine.Value<string>() != null)
                                {
                                    // Each non-null comment is uppercased, trimmed and followed by
                                    // a space. The Trim when it is stored removes the last space,
                                    // so ["a ", "b"] becomes "A B".
                                    wComment += wCommentLine.Value<string>().ToString().ToUpper().Trim() + " ";
                                }
                            }
                        }

                        if (mNewResultRow == null)
                        {
                            mNewResultRow = dt.NewRow();
                            PopulateDR(mNewResultRow, wReq, wRes);
                        }



                        DataRow wLineItemRow = dt.NewRow();

                        foreach ( DataColumn c in dt.Columns )
                        {
                            if (mNewResultRow[c] != DBNull.Value)
                                wLineItemRow[c] = mNewResultRow[c];
                        }

                        wLineItemRow["LineItemComment"] = wComment.Trim();

                        // Keeps the JToken itself in the typed column and its JSON text in the
                        // string column beside it.
                        wLineItemRow["LineItemSampleContents"] = wLineItem;
                        wLineItemRow["LineItemContents"] = wLineItem.ToString();

                        if (wLineItem["level"] != null)
                        {
                            wLineItemRow["Level"] = wLineItem["level"].ToString();
                        }
                       

                        // Walks up the ancestors and sets Source from the nearest property named
                        // plan, services or service_providers. If none is found, Source stays null
                        // and becomes "" later.
                        JToken wParent = wLineItem.Parent;

                        while (wParent != null)
                        {
                            if (wParent is JProperty)
                            {
                                if (((JProperty)wParent).Name.Equals("plan"))
                                {
                                    wLineItemRow["Source"] = "plan";
                                    break;
                                }

                                if (((JProperty)wParent).Name.Equals("services"))
                                {
                                    wLineItemRow["Source"] = "service_type";
                                    break;
                                }

                                if (((JProperty)wParent).Name.Equals("service_providers"))
                                {
                                    wLineItemRow["Source"] = "service_providers";
                                    break;
                                }
                            }

                            wParent = wParent.Parent;
                        }


                        // The first matching test sets LineItemType: label, then plan_name, then
                        // percent, then amount under a copayment, then amount under a deductible.
                        // If the six-level Parent chain is shorter, the exception is swallowed and
                        // the row is still added with what was set.
                        try
                        {
                            if (wLineItem["eligibility_code_label"] != null && wLineItem["eligibility_code_label"].ToString().Length > 0)
                            {
                                wLineItemRow["LineItemType"] = wLineItem["eligibility_code_label"].ToString();
                            }
                            else if (wLineItem["plan_name"] != null && wLineItem["plan_name"].ToString().Length > 0)
                            {
                                wLineItemRow["LineItemType"] = $"plan_name: {wLineItem["plan_name"].ToString()}" ;
                            }
                            else if (wLineItem["percent"] != null )
                            {
                                wLineItemRow["LineItemType"] = $"co_ins: {wLineItem["percent"].ToString()}";

                                decimal wVal = 0;
                                // Amount is set only when the text parses as a decimal. Otherwise
                                // LineItemType still holds the raw text.
                                if (Decimal.TryParse(wLineItem["percent"].ToString(), out wVal))
                                {
                                    wLineItemRow["Amount"] = wVal;
                                }
                               
                            }
                            else if (wLineItem["amount"] != null && wLineItem.Parent.Parent.Parent.Parent.Parent.Parent.ToString().Contains("\"copayment\""))
                            {
                                wLineItemRow["LineItemType"] = $"co_pay: {wLineItem["amount"].ToString()}";

                                decimal wVal = 0;
                                if (Decimal.TryParse(wLineItem["amount"].ToString(), out wVal))
                                {
                                    wLineItemRow["Amount"] = wVal;
                                }
                            }
                            else if (wLineItem["amount"] != null && wLineItem.Parent.Parent.Parent.Parent.Parent.Parent.ToString().Contains("\"deductible\""))
                            {
                                wLineItemRow["LineItemType"] = $"Deductible : {wLineItem["amount"].ToString()}";

                                decimal wVal = 0;
                                if (Decimal.TryParse(wLineItem["amount"].ToString(), out wVal))
                                {
                                    wLineItemRow["Amount"] = wVal;
                                }
                            }
                        }
                        catch { }








                        dt.Rows.Add(wLineItemRow);

                    }

                    continue;
                }


                // Summary mode joins the comments of every item into one string. It keeps the
                // trailing space, unlike the Trim used in line-item mode.
                string wAllComments = "";


                foreach (var wLineItem in wItemsContainingComments)
                {
                    if (wLineItem["comments"] is JArray wComments)
                    {
                        foreach (var wCommentLine in wComments)
                        {
                            if (wCommentLine.Value<string>() != null)
                            {
                                wAllComments += wCommentLine.Value<string>().ToString().ToUpper().Trim() + " ";
                            }
                        }
                    }
                }

                // One summary row is added per policy entry, so three distinct additional policies
                // give three rows that differ only in AdditionalInsurancePolicies.
                DataRow wNewRow = dt.NewRow();

                PopulateDR(wNewRow, wReq, wRes);

                wNewRow["LineItemComment"] = wAllComments;




                wNewRow["AdditionalInsurancePolicies"] = wPoliciesOutsidePrimAndSec;

                dt.Rows.Add(wNewRow);

            }


        }

        static void PopulateDR(DataRow wNewRow, DataRow wReq, DataRow wRes)
        {

            wNewRow["CarrierCode"] = wReq["carrier_code"];
            wNewRow["MemberId"] = wRes["member_id"];

            // raw_result is stored as AllText, or "" when null. The cast to string below relies on
            // this cell being text.
            wNewRow["AllText"] = wRes["raw_result"] == DBNull.Value ? (object)"" : wRes["raw_result"];
            wNewRow["ReqSiteCode"] = wReq["requesting_site_code"];
            wNewRow["ReqPracticeCode"] = wReq["requesting_practice_code"];
            wNewRow["InsuranceSequenceID"] = wReq["carrier_sequence_id"];
            wNewRow["PatientAge"] = CalculateAge(wRes["patient_birth_date"]);
            wNewRow["PrimaryCarrierCode"] = wReq["primary_carrier_code"];
            wNewRow["SecondaryCarrierCode"] = wReq["secondary_carrier_code"];
            wNewRow["front_full_text"] = wReq["front_of_card"];
            wNewRow["back_full_text"] = wReq["back_of_card"];


            // Entity values are written through the column index from the lookup. They can
            // overwrite the request fields set above, but the eight assignments that follow
            // overwrite them in turn.
            var wJSONEntites = GetJSONEntitiies((string)wNewRow["AllText"]);
            foreach (string k in wJSONEntites.Keys)
            {
                if (wJSONEntites[k] != null)
                {
                    // Spaces and parentheses are stripped from the entity label before the lookup.
                    // For example, "Primary Care Provider" becomes "PrimaryCareProvider".
                    string wKey =  k.Replace(" " ,"").Replace("(","").Replace(")","");
                    if (CaseInsensitiveColumnLookup.ContainsKey(wKey) ) {
                        int wCol = (int)CaseInsensitiveColumnLookup[wKey];
                        wNewRow[wCol] = wJSONEntites[k];
                    } 
                }
            }



            // With an empty label, GetJSONValue returns " " plus the value, and the Trim removes
            // that leading space. PayerID keeps its "payer_id: " prefix.
            wNewRow["PayerName"] = GetJSONValue((string)wNewRow["AllText"], "", "\"payer_name\":").Trim().Replace ("\t","");
            wNewRow["PayerID"] = GetJSONValue((string)wNewRow["AllText"], "payer_id: ","\"payer_id\":").Trim().Replace ("\t","");
            wNewRow["PlanName"] = GetJSONValue((string)wNewRow["AllText"], "", "\"plan_name\":").Replace("\t", "").Trim();
            wNewRow["Group"] = GetJSONValue((string)wNewRow["AllText"], "", "\"group_name\":").Replace("\t", "").Trim();
            wNewRow["PlanType"] = GetJSONValue((string)wNewRow["AllText"], "", "\"plan_type_label\":").Replace("\t", "").Trim();
            wNewRow["GroupID"] = GetJSONValue((string)wNewRow["AllText"], "", "\"group_id\":").Replace("\t", "").Trim();
            // This search only matches text with no whitespace between insurance, the brace and
            // name.
            wNewRow["Ins"] = GetJSONValue((string)wNewRow["AllText"], "", "insurance\":{\"name\":" ).Replace("\t", "").Trim();
            wNewRow["InsType"] = GetJSONValue((string)wNewRow["AllText"], "", "\"insurance_type_label\":").Replace("\t", "").Trim();


        }

        /// <summary>
        /// Maps entity labels to last names, joining repeats with " | ". Each last name is recorded
        /// once across all labels.
        /// </summary>
        static System.Collections.Hashtable GetJSONEntitiies (string aJson)
        {
            Hashtable wResults = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
            Hashtable wFound = new Hashtable(StringComparer.InvariantCultureIgnoreCase);

            // The out parameter moves aJson past each match, so the next search finds the next
            // entity_code_label. The loop ends at the first label that is missing or empty.
            for (string wNodeValue = GetJSONValueImp(aJson, "", "\"entity_code_label\":", out aJson); wNodeValue.Length > 0; wNodeValue = GetJSONValueImp(aJson, "", "\"entity_code_label\":", out aJson))
            {
                // The first_name search covers all the remaining text, not only the current
                // entity. A last name is used only when no first_name follows anywhere after this
                // label.
                var wFirstName = GetJSONValue(aJson, wNodeValue, "\"first_name\":");
                if (wFirstName.Length == 0)
                {
                    var wlastName = GetJSONValue(aJson, "", "\"last_name\":").Trim();

                    if (wlastName.Length > 0  && ! wFound.Contains ( wlastName ) )
                    {
                        // Cuts the label at its first dot when the dot sits past index 2. For
                        // example, "Provider.Main" becomes "Provider".
                        if (wNodeValue.IndexOf(".") > 2)
                        {
                            wNodeValue = wNodeValue.Substring(0, wNodeValue.IndexOf("."));
                        }

                        if (wResults[wNodeValue.Trim()] == null)
                        {
                            wResults[wNodeValue.Trim()] = wlastName.Trim();
                        }
                        else
                        {
                            wResults[wNodeValue.Trim()] = wResults[wNodeValue.Trim()].ToString() + " | " + wlastName.Trim();
                        }

                        wFound[wlastName] = "Y";

                    }
                }
            }

            return wResults;
        }


        /// <summary>
        /// Wrapper that discards the remaining text.
        /// </summary>
        static string GetJSONValue(string aJson, string aLabel,  string aNode)
        {
            string wReminingTxt = "";
            return GetJSONValueImp(aJson, aLabel, aNode, out wReminingTxt);
        }
        /// <summary>
        /// Finds the first case-insensitive match of aNode and returns the text up to and including
        /// the closing quote of a quoted value, or else the next quote or comma, with quotes and
        /// whitespace trimmed. The +1 skips one character
        /// after the node text. For compact JSON such as "plan_name":"Gold", that character is the
        /// opening quote and the result is Gold. aRmainingTxt is everything after that skipped
        /// character, and it is empty when the node is not found.
        /// </summary>
        static string GetJSONValueImp ( string aJson, string aLabel,    string aNode, out string aRmainingTxt)
        {
            string wOut = "";
            aRmainingTxt = "";

            // Searches ignore case, so uppercasing the node does not change the match.
            int wStart = aJson.IndexOf(aNode.ToUpper(), StringComparison.OrdinalIgnoreCase);

            if (wStart > -1)
            {
                wStart = wStart + aNode.Length + 1;

                aRmainingTxt = aJson.Substring(wStart);

                var wEndChar = (aJson[wStart - 1] == '"' ? aJson.IndexOf('"', wStart) : aJson.IndexOfAny(new char[] { '"', ',' }, wStart)) - wStart + 1;



                wOut = aRmainingTxt.Substring(0,wEndChar);

                // For "key":null, the skipped character is n and the slice is "ull,", which is
                // mapped to an empty result.
                if (wOut.Equals("ull,"))
                {
                    wOut = "";
                }

                wOut = wOut.Trim(new Char[] { ' ', '\t', '\n', '\r', '"' }); 


                

                // An empty value returns "" with no label. Otherwise the label and a space are
                // prepended, even when the label is empty.
                if (wOut.Length > 0)  { wOut = aLabel + " " + wOut; }

            }

            return wOut;
        }

        /// <summary>
        /// Takes the difference in years and subtracts one if this year's birthday has not arrived.
        /// Someone born in June of year Y is 23 on the day before their birthday in year Y+24.
        /// DBNull passes through; any value other than DateTime fails the cast.
        /// </summary>
        static object CalculateAge(object dateOfBirthObj)
        {
            if (dateOfBirthObj is DBNull)
            {
                return DBNull.Value;
            }

            DateTime dateOfBirth = (DateTime)dateOfBirthObj;
            int age = 0;
            age = DateTime.Now.Year - dateOfBirth.Year;
            if (DateTime.Now.Date < dateOfBirth.Date.AddYears(age))
                age--;

            return age;
        }

        static DataTable GetDT()
        {
            // The lock serialises the one-time column build, so concurrent first calls cannot add
            // the columns twice.
            lock (mDT)
            {
                if (mDT.Columns.Count == 0)
                {
                    int wCol = 0;

                    mDT.Columns.Add("LineItemSampleContents", typeof(JToken));
                    mDT.Columns.Add("LineItemContents");
                    mDT.Columns.Add("LineItemType");
                    mDT.Columns.Add("Source");
                    mDT.Columns.Add("Level");
                    mDT.Columns.Add("Amount",typeof(Decimal) );

                    foreach (String wLabel in wDistinctListOfEntries)
                    {
                        // The index is stored before the column is added, so it equals the ordinal
                        // the new column receives. Because six fixed columns come first,
                        // LineItemComment maps to 6.
                        CaseInsensitiveColumnLookup[wLabel] = mDT.Columns.Count;

                        if (wLabel.EndsWith("(int)"))
                        {
                            // Removes the six characters of " (int)". For example, "PatientAge
                            // (int)" becomes "PatientAge".
                            mDT.Columns.Add(wLabel.Substring(0,wLabel.Length - 6), typeof(int));
                        }
                        else
                        {
                            mDT.Columns.Add(wLabel);
                        }

                        
                        wCol++;
                    }
                }

                // Returns a copy of the schema with no rows, so every caller gets its own table
                // with the same column order the lookup expects.
                return mDT.Clone();
            }
        }

        /// <summary>
        /// Collects every JSON object whose named field is an array. Children are visited before
        /// their parent, so nested objects come before the objects that contain them.
        /// </summary>
        private static List<JToken> GetItems(JToken wJsonData, string aContainingField)
        {
            List<JToken> wAll = new List<JToken>();

            GetItems(wJsonData, aContainingField, wAll);

            return wAll;
        }

        private static void GetItems(JToken wToken, string aContainingField, List<JToken> wLst )
        {
            try
            {
                if (wToken is JValue)
                {
                    return;
                }



                if (wToken is JArray wArray)
                {
                    foreach (var wEntry in wArray)
                    {
                        GetItems(wEntry, aContainingField, wLst);
                    }
                }
                else
                {
                    foreach (var wSub in wToken.Children() )
                    {
                        GetItems(wSub, aContainingField,wLst);
                    }

                    // A property's value has already been visited. The property itself is never
                    // collected.
                    if ( wToken is JProperty)
                        return;

                    // With a null field name, every object reached is collected.
                    if (aContainingField != null)
                    {
                        if (wToken[aContainingField] != null && wToken[aContainingField] is JArray)

                        {
                            wLst.Add(wToken);
                        }
                    }
                    else
                    {
                        wLst.Add(wToken);
                    }
                }

            }
            catch
            {

            }

        }

    }
}
