/*
 * Holds the default tab layout for the Referring Portal exams list as a JSON array with three
 * tabs: Completed, Scheduled and In Progress. Each tab filters on portal_status_code within a
 * 90-day range and sorts by patient name ascending. The text is written with single quotes and
 * converted to double quotes on read, and Type tags it as tab criteria.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class RPDefaultExamTabCriteria: AConfigSettingString
	{
		public override string Description { get { return "Value=JSON as String, Default=[[{'tab_view_code':'Completed','name':'Completed','filter_criteria':{'DayRange':'90','portal_status_code':['Completed','Approved']},'sort_criteria':{'patient_name':'ASC'},'system_criteria':{'Hidden-Columns':['portal_status_code']},'display_order':1},{'tab_view_code':'Scheduled','name':'Scheduled','filter_criteria':{'DayRange':'90','portal_status_code':['Scheduled']},'sort_criteria':{'patient_name':'ASC'},'system_criteria':{'Hidden-Columns':['portal_status_code']},'display_order':2},{'tab_view_code':'InProgress','name':'In Progress','filter_criteria':{'DayRange':'90','portal_status_code':['In Progress']},'sort_criteria':{'patient_name':'ASC'},'system_criteria': {'DayRangeFilterCriteria':'false','Hidden-Columns':['portal_status_code'},'display_order':3}]] - JSON value to define default filter tab view criteria for the Referring Portal exams tab. Note: Click Value to open custom editor."; } }
		/// <summary>
		/// Replace turns every single quote into a double quote, so the returned default uses
		/// standard JSON quoting. The Description is not converted and keeps its single quotes.
		/// Every tab hides the portal_status_code column, and only In Progress sets
		/// DayRangeFilterCriteria to false. Completed matches both Completed and Approved.
		/// </summary>
		public override string DefaultValue { get { return "[{'tab_view_code':'Completed','name':'Completed','filter_criteria':{'DayRange':'90','portal_status_code':['Completed','Approved']},'sort_criteria':{'patient_name':'ASC'},'system_criteria':{'Hidden-Columns':['portal_status_code']},'display_order':1},{'tab_view_code':'Scheduled','name':'Scheduled','filter_criteria':{'DayRange':'90','portal_status_code':['Scheduled']},'sort_criteria':{'patient_name':'ASC'},'system_criteria':{'Hidden-Columns':['portal_status_code']},'display_order':2},{'tab_view_code':'InProgress','name':'In Progress','filter_criteria':{'DayRange':'90','portal_status_code':['In Progress']},'sort_criteria':{'patient_name':'ASC'},'system_criteria': {'DayRangeFilterCriteria':'false','Hidden-Columns':['portal_status_code']},'display_order':3}]".Replace("'", "\""); } }
		/// <summary>
		/// Overrides the base Type with JSONWLTab, the same value that the other two tab-criteria
		/// settings here return.
		/// </summary>
		public override string Type { get { return "JSONWLTab"; } }
	}
}
