/*
 * Keeps the application's current organization as static region, practice and site codes and
 * raises CurrentOrgChanged when SetOrg changes them. The codes are checked against the cached
 * Organization lookup dataset before they are stored. The remaining methods read that same dataset
 * to list active regions, practices and sites, or to find practice rows. The comma-joined site
 * list follows whatever SetOrg last stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using WCFClient;
using WCFClient.ServiceReference;

namespace UILib.Managers
{
	public class OrgManager
	{
		public static event EventHandler CurrentOrgChanged;
		
		/// <summary>
		/// Overwritten on every read of OrganizationPath, so it only holds the last path that was
		/// built; SetOrg clears it.
		/// </summary>
		private static string sCurrentPath = String.Empty;
		public static string CurrentRegionCode { get; private set; }
		public static string CurrentPracticeCode { get; private set; }
		public static string CurrentSiteCode { get; private set; }
		
		/// <summary>
		/// Each non-empty code adds one segment: region "R1" and practice "P2" with no site give
		/// "/R1/P2", and no codes at all give "/".
		/// </summary>
		public static string OrganizationPath
		{
			get
			{
				string path = "/";
				if (!string.IsNullOrEmpty(CurrentRegionCode))
				{
					path += CurrentRegionCode;
				}
				if (!string.IsNullOrEmpty(CurrentPracticeCode))
				{
					path += "/" + CurrentPracticeCode;
				}
				if (!string.IsNullOrEmpty(CurrentSiteCode))
				{
					path += "/" + CurrentSiteCode;
				}
				sCurrentPath = path;
				return sCurrentPath;
			}
		}

		/// <summary>
		/// On failed validation the current codes stay as they were and false is returned. On
		/// success all three codes are assigned before the event fires, so handlers already see the
		/// new values.
		/// </summary>
		public static bool SetOrg(string aRegionCode, string aPracticeCode, string aSiteCode)
		{
			bool changed = false;

			Console.WriteLine("OrgManager.SetOrg: {0}, {1}, {2}", aRegionCode, aPracticeCode, aSiteCode);
			if (ValidateOrg(aRegionCode, aPracticeCode, aSiteCode))
			{
				// String != compares values, so null and an empty string count as different and
				// raise the event.
				if (CurrentSiteCode != aSiteCode ||
					  CurrentPracticeCode != aPracticeCode ||
					  CurrentRegionCode != aRegionCode
          )
				{
					changed = true;
				}

				CurrentRegionCode = aRegionCode;
				CurrentPracticeCode = aPracticeCode;
				CurrentSiteCode = aSiteCode;
				
				if (changed && CurrentOrgChanged != null)
				{
					CurrentOrgChanged(null, new EventArgs());
				}

				sCurrentPath = string.Empty;
				Console.WriteLine("Leaving OrgManager.SetOrg with path: " + OrganizationPath);
				return true;
			}
			else
			{
				Console.WriteLine("Leaving OrgManager.SetOrg with path: " + OrganizationPath);
				return false;
			}
			
		}

		/// <summary>
		/// Only the most specific non-empty code is looked up. A site must exist, belong to the
		/// given practice, and that practice's region must match. A practice alone must exist under
		/// the region. All three codes empty passes, which lets SetOrg clear the organization.
		/// </summary>
		private static bool ValidateOrg(string aRegionCode, string aPracticeCode, string aSiteCode)
		{
			Organization org = DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Organization>();

			if (!string.IsNullOrEmpty(aSiteCode))
			{
				Organization.l_siteRow drSite = org.l_site.FindBysite_code(aSiteCode);

				if (drSite != null && drSite.practice_code == aPracticeCode &&
					drSite.l_practiceRow.region_code == aRegionCode)
				{
					return true;
				}
				return false;
			}
			else if (!string.IsNullOrEmpty(aPracticeCode))
			{
				Organization.l_practiceRow drPractice = org.l_practice.FindBypractice_code(aPracticeCode);

				if (drPractice != null && drPractice.region_code == aRegionCode)
				{
					return true;
				}
				return false;
			}
			else if (!string.IsNullOrEmpty(aRegionCode))
			{

				Organization.l_regionRow drRegion = org.l_region.FindByregion_code(aRegionCode);

				if (drRegion != null)
				{
					return true;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// A selected site wins outright. Otherwise the current practice's sites are joined, e.g.
		/// "S1,S2", and an unknown practice gives an empty string.
		/// </summary>
		public static string GetWSSiteCodeList(bool aIncludeInactiveSites)
		{
			if( !String.IsNullOrEmpty(CurrentSiteCode))
				return CurrentSiteCode;
			StringBuilder sb = new StringBuilder();
			List<string> sites = OrgManager.GetSitesForPracticeIncludeOutsideReadSites(CurrentPracticeCode, aIncludeInactiveSites);
			foreach(string site in sites)
			{
				if(sb.Length > 0)
					sb.Append(",");
				sb.Append(site);
			}
			return sb.ToString();
		}
		/// <summary>
		/// Sites are not filtered by outside_read_location_flag. Inactive sites are added only when
		/// aIncludeInactiveSites is true.
		/// </summary>
		public static List<string> GetSitesForPracticeIncludeOutsideReadSites(string aPracticeCode, bool aIncludeInactiveSites)
		{
			List<string> sites = new List<string>();
			Organization org = DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Organization>();
			Organization.l_practiceRow drPractice = org.l_practice.FindBypractice_code(aPracticeCode);
			if ( drPractice != null )
			{
				foreach ( Organization.l_siteRow drSite in drPractice.Getl_siteRows() )
				{
					if ( drSite.active_flag == "Y"
						|| aIncludeInactiveSites
						)
					{
						sites.Add(drSite.site_code);
					}
				}
			}
			return sites;
		}
		/// <summary>
		/// Only active sites whose outside-read flag is "N" are kept, so outside-read locations are
		/// excluded here.
		/// </summary>
		public static List<string> GetSitesForPractice(string aPracticeCode)
		{
			List<string> sites = new List<string>();
			Organization org = DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Organization>();
			Organization.l_practiceRow drPractice = org.l_practice.FindBypractice_code(aPracticeCode);
			if (drPractice != null)
			{
				foreach (Organization.l_siteRow drSite in drPractice.Getl_siteRows())
				{
					if (drSite.outside_read_location_flag == "N" && drSite.active_flag == "Y" )
					{
						sites.Add(drSite.site_code);
					}
				}
			}
			return sites;
		}

		public static List<string> GetAllPractices()
		{
			List<string> practices = new List<string>();
			Organization org = DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Organization>();

			// Select() with no filter returns every practice row; inactive ones are then skipped.
			foreach (DataRow dr in org.l_practice.Select())
			{
				Organization.l_practiceRow drPractice = (Organization.l_practiceRow)dr;

				if (drPractice.active_flag == "Y")
				{
					practices.Add(drPractice.practice_code);
				}
			}
			return practices;
		}

		public static List<string> GetPracticesForRegion(string aRegionCode)
		{
			List<string> practices = new List<string>();
			Organization org = DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Organization>();
			Organization.l_regionRow drRegion = org.l_region.FindByregion_code(aRegionCode);

			if (drRegion != null)
			{
				foreach (Organization.l_practiceRow drPractice in drRegion.Getl_practiceRows())
				{
					if (drPractice.active_flag == "Y")
					{
						practices.Add(drPractice.practice_code);
					}
				}
			}
			return practices;
		}

		public static List<string> GetRegions()
		{
			List<string> regions = new List<string>();
			Organization org = DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Organization>();
			foreach (Organization.l_regionRow drRegion in org.l_region.Rows)
			{
				if (drRegion.active_flag == "Y")
				{
					regions.Add(drRegion.region_code);
				}
			}
			return regions;
		}

		/// <summary>
		/// Returns null when the practice code derived from the study container has no row in the
		/// lookup table.
		/// </summary>
		public static Organization.l_practiceRow GetPracticeRowFromStudyContainer( StudyContainer aStudyContainer )
		{
			Organization lLookupOrganizationData = (Organization) DataStore.GetLookupDataSet( typeof( WCFClient.ServiceReference.Organization ).Name ).Data;
			return lLookupOrganizationData.l_practice.FindBypractice_code( Helpers.PracticeHelper.GetPracticeCode( aStudyContainer ) );
		}

		public static Organization.l_practiceRow GetPracticeRowFromPracticeCode( string aPracticeCode )
		{
			Organization lLookupOrganizationData = (Organization) DataStore.GetLookupDataSet( typeof( WCFClient.ServiceReference.Organization ).Name ).Data;
			return lLookupOrganizationData.l_practice.FindBypractice_code( aPracticeCode );
		}
	}
}
