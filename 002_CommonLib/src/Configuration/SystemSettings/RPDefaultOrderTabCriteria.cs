/*
 * Holds the default Referring Portal orders tab layout as a JSON array with two tabs: Ordered,
 * filtered to OrderSigned, and Pending, filtered to OrderPendingApproval. Both tabs cover 90 days
 * and sort by patient name ascending.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RPDefaultOrderTabCriteria: AConfigSettingString
	{
		public override string Description { get { return "Value=JSON as String, Default=[[{'tab_view_code':'ordered','name':'Ordered','filter_criteria':{'status_code':['OrderSigned'],'DayRange':'90'},'sort_criteria':{'patient_name':'ASC'},'display_order':1},{'tab_view_code':'pending','name':'Pending','filter_criteria':{'status_code':['OrderPendingApproval'], 'DayRange':'90', '(associated)':'(associated_value)'},'sort_criteria':{'patient_name':'ASC'},'system_criteria':{'MainNavRowCounter':'true','RowCounter':'true','RowCounterClass':'gray','RowCounterClass':'gray', 'FilterCriteria':'false'},'display_order':2}]] - JSON value to define default filter tab view criteria for the Referring Portal orders tab. Note: Click Value to open custom editor."; } }
		/// <summary>
		/// Single quotes become double quotes on read. Pending also carries an '(associated)' key
		/// and row-counter system criteria with FilterCriteria false, while Ordered has no system
		/// criteria.
		/// </summary>
		public override string DefaultValue { get { return "[{'tab_view_code':'ordered','name':'Ordered','filter_criteria':{'status_code':['OrderSigned'],'DayRange':'90'},'sort_criteria':{'patient_name':'ASC'},'display_order':1},{'tab_view_code':'pending','name':'Pending','filter_criteria':{'status_code':['OrderPendingApproval'], 'DayRange':'90', '(associated)':'(associated_value)'},'sort_criteria':{'patient_name':'ASC'},'system_criteria':{'MainNavRowCounter':'true','RowCounter':'true','RowCounterClass':'gray','RowCounterClass':'gray', 'FilterCriteria':'false'},'display_order':2}]".Replace("'", "\""); } }
		/// <summary>
		/// Shares the JSONWLTab type with the exam tab setting.
		/// </summary>
		public override string Type { get { return "JSONWLTab"; } }
	}
}
