/*
 * Holds the default UM Portal orders tab layout as a JSON array of four tabs: Pending,
 * Recommended, Not Recommended and Returned, with display_order 1 to 4. Only Pending uses a 90-day
 * range and a patient-name sort. The other three filter on um_status_code and sort by
 * UMStatusResolution ascending.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
	public class UMPDefaultOrderTabCriteria: AConfigSettingString
	{
		public override string Description { get { return "Value=JSON as String, Default=[[{'tab_view_code':'pending','name':'Pending','filter_criteria':{'DayRange':'90'},'sort_criteria':{'patient_name':'ASC'},'system_criteria':{'UMFilter':'UMStatus', 'Hidden - Columns':['finalizaed_date']},'display_order':1},{'tab_view_code':'recommended','name':'Recommended','filter_criteria':{'um_status_code':['Recommended']},'sort_criteria':{'UMStatusResolution':'ASC'},'system_criteria':{'UMFilter':'UMResolution'},'display_order':2},{'tab_view_code':'not_recommended','name':'Not Recommended','filter_criteria':{'um_status_code':['NotRecommended']},'sort_criteria':{'UMStatusResolution':'ASC'},'system_criteria':{'UMFilter':'UMResolution'},'display_order':3},{'tab_view_code':'returned','name':'Returned','filter_criteria':{'um_status_code':['ReturnedCompleted','ReturnedNotInitiated']},'sort_criteria':{'UMStatusResolution':'ASC'},'system_criteria':{'UMFilter':'UMStatusResolution'},'display_order':4}]] - JSON value to define default filter tab view criteria for the UM Portal orders tab. Note: Click Value to open custom editor."; } }
		/// <summary>
		/// Replace converts single quotes to double quotes on read, so the literal needs no escaped
		/// quotes. Each tab's system_criteria sets a UMFilter: UMStatus for Pending, UMResolution
		/// for Recommended and Not Recommended, and UMStatusResolution for Returned. Returned
		/// matches both ReturnedCompleted and ReturnedNotInitiated.
		/// </summary>
		public override string DefaultValue { get { return "[{'tab_view_code':'pending','name':'Pending','filter_criteria':{'DayRange':'90'},'sort_criteria':{'patient_name':'ASC'},'system_criteria':{'UMFilter':'UMStatus', 'Hidden-Columns':['finalizaed_date']},'display_order':1},{'tab_view_code':'recommended','name':'Recommended','filter_criteria':{'um_status_code':['Recommended']},'sort_criteria':{'UMStatusResolution':'ASC'},'system_criteria':{'UMFilter':'UMResolution'},'display_order':2},{'tab_view_code':'not_recommended','name':'Not Recommended','filter_criteria':{'um_status_code':['NotRecommended']},'sort_criteria':{'UMStatusResolution':'ASC'},'system_criteria':{'UMFilter':'UMResolution'},'display_order':3},{'tab_view_code':'returned','name':'Returned','filter_criteria':{'um_status_code':['ReturnedCompleted','ReturnedNotInitiated']},'sort_criteria':{'UMStatusResolution':'ASC'},'system_criteria':{'UMFilter':'UMStatusResolution'},'display_order':4}]".Replace("'", "\""); } } 
		/// <summary>
		/// Shares the JSONWLTab type with the Referring Portal tab settings.
		/// </summary>
		public override string Type { get { return "JSONWLTab"; } }
	}
}
