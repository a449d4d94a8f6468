/*
 * Looks up addresses, counties and zip codes through WCFClient.DataStore and keeps recent answers
 * in static hashtables, so repeated lookups skip the service. Address results are cached per zip
 * and per city/state/country and returned through Copy(). County and zip tables come from the
 * nested CountiesCache and ZipCodeCache, which record keys in insertion order and evict the oldest
 * one before adding once more than ten are held. GetZipCodesByCounty regroups zip rows by county
 * under a lock, while GetCounties, GetCountyByZip and GetCountiesByZip reshape county tables for
 * callers. All of this state is static and shared by every caller in the process.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using WCFClient.ServiceReference;

namespace UILib.Helpers
{
	public class ZipCodeHelper
	{
		#region UI stuff

		/// <summary>
		/// This is the zip-keyed address cache. GetAddresses clears it as a whole rather than
		/// evicting single entries.
		/// </summary>
		private static Hashtable mAddressesByZip = new Hashtable();
        /// <summary>
        /// The key is city, state and country joined with "~".
        /// </summary>
        private static Hashtable mAddressesByCityState = new Hashtable();
        /// <summary>
        /// This table is rebuilt on each GetZipCodesByCounty call and maps an upper-cased county
        /// name to its list of (zip, state name) pairs.
        /// </summary>
        private static Hashtable mZipAndStateCodesByCounty = null;

        /// <summary>
        /// This lock serializes the rebuilding of mZipAndStateCodesByCounty.
        /// </summary>
        private static object InitLock = new object();

        public static AddressSearchResults GetAddresses(string aZipCode="")
		{
			// The default "" is an ordinary key, so a call with no argument caches the service's
			// answer for the empty zip like any other.
			AddressSearchResults wAddressRows = (AddressSearchResults)mAddressesByZip[aZipCode];
			if (wAddressRows == null)
			{
				// When more than ten zips are held, the whole table is replaced before the new
				// entry goes in. For example, with 11 cached, a miss leaves a table holding only
				// the new zip.
				if (mAddressesByZip.Count > 10)
					mAddressesByZip = new Hashtable();
				wAddressRows = (AddressSearchResults)WCFClient.DataStore.GetAddressFromZipcode(aZipCode).Data;
				mAddressesByZip[aZipCode] = wAddressRows;
			}
			// Callers receive the result of Copy() on the cached rows, not the cached object
			// itself.
			return (AddressSearchResults )wAddressRows.Copy();
		}
		public static AddressSearchResults GetAddresses(string aCity, string aState, string aCountry)
		{
			// For city "Austin", state "TX" and country "US", the key is "Austin~TX~US".
			AddressSearchResults wAddressRows = (AddressSearchResults)mAddressesByCityState[aCity + "~" + aState + "~" + aCountry];
			if (wAddressRows == null)
			{
				wAddressRows = (AddressSearchResults)WCFClient.DataStore.GetAddressFromCityState(aCity, aState, aCountry).Data;
				lock (mAddressesByCityState)
					mAddressesByCityState[aCity + "~" + aState + "~" + aCountry] = wAddressRows;
			}
			return (AddressSearchResults)wAddressRows.Copy();
		}


        public static List<KeyValuePair<string, string>> GetZipCodesByCounty(string aCounty)
        {
            // The county is normalized so " orange " and "Orange" both become "ORANGE". A null
            // county throws here.
            aCounty = aCounty.Trim().ToUpper();

            Hashtable wZipAndStateCodesByCounty;
            lock (InitLock)
            {
                // The zip rows are fetched through ZipCodeCache with the normalized name, and each
                // returned row is grouped by its own county column, also trimmed and upper-cased
                // so it compares equal to aCounty.
                DataSet zipList = ZipCodeCache.GetAllZipCodes(aCounty).Data;
                // The table is replaced on every call rather than cleared, so a table an earlier
                // call already took stays intact.
                mZipAndStateCodesByCounty = new Hashtable();

                foreach (DataRow rdr in zipList.Tables[0].Select())
                {
                    string county = rdr["county"].ToString().Trim().ToUpper();
                    string stateName = rdr["state_name"].ToString();
                    string zip = rdr["zipcode"].ToString();

                    // hashtable locater of lists based on county
                    if (!mZipAndStateCodesByCounty.Contains(county))
                    {
                        mZipAndStateCodesByCounty[county] = new List<KeyValuePair<string, string>>();
                    }

                    // list of zip / stateName keyPair
                    List<KeyValuePair<string, string>> statesAndZips = (List<KeyValuePair<string, string>>)mZipAndStateCodesByCounty[county];
                    statesAndZips.Add(new KeyValuePair<string, string>(zip, stateName));
                }
                // The table is copied to a local inside the lock so the lookup below reads the
                // table built by this call, even if another call replaces the field afterwards.
                wZipAndStateCodesByCounty = mZipAndStateCodesByCounty;
            }

            if (wZipAndStateCodesByCounty.Contains(aCounty))
            {
                // This returns the list held in the shared table, not a copy.
                return (List<KeyValuePair<string, string>>)wZipAndStateCodesByCounty[aCounty];
            }
            else
            {
                // An unknown county gives a new empty list, never null.
                return new List<KeyValuePair<string, string>>();
            }
        }

        public static Dictionary<string, string> GetCounties(WCFClient.ServiceReference.Patient.c_patientRow wPatientDR = null)
        {
            string county = null;
            // The patient's county is used only when a row is passed and its county field is not
            // null.
            if (wPatientDR != null && wPatientDR.Isprimary_address_countyNull() == false)
            {
                county = wPatientDR.primary_address_county;
            }
            DataContainer counties = CountiesCache.GetAllCounties();
            DataTable counties2 = counties.Data.Tables[0];
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // A blank key and value go in first, so the result always holds an empty choice.
            dict.Add("", "");
            // Rows are read sorted by the county column, and each title becomes both key and
            // value. Assigning through the indexer lets a repeated title overwrite the earlier
            // entry instead of throwing as Add would.
            foreach (DataRow rdr in counties2.Select("", "county", DataViewRowState.CurrentRows))
            {
                // When the patient's county matches a listed title, it is cleared so it is not
                // added a second time.
                if (county == rdr["title"].ToString())
                {
                    // Don't need to add again
                    county = null;
                }
                dict[rdr["title"].ToString()] = rdr["title"].ToString();
            }
            // Deal with case where patient county does not come from adress list
            if (county != null)
            {
                // A patient county that is not in the county list is still added, so it appears in
                // the result.
                dict[county] = county;
            }
            return dict;
		}

		public static string GetCountyByZip(string aZipCode)
		{
			// This is the DataContainer held in CountiesCache for this zip, so the row removals
			// below change the cached table itself.
			DataContainer counties = ZipCodeHelper.CountiesCache.GetCounties(aZipCode);
			DataTable counties2 = counties.Data.Tables[0];
			Hashtable wFound = new Hashtable();
			// Select() returns an array of rows, so rows can be removed from the table during the
			// loop without breaking the enumeration. A row whose state_name plus county has
			// already been seen is removed.
			foreach(DataRow wRow in counties2.Select())
			{//remove duplicate
				string wKey = wRow["state_name"].ToString() + wRow["county"].ToString();
				if(wFound.Contains(wKey))
					counties2.Rows.Remove(wRow);
				else
					wFound[wKey] = "Y";
			}
			// Returns the first row's title, or "" when the zip has no county rows.
			if(counties2.Rows.Count > 0)
			{
                return counties2.Rows[0]["title"].ToString();
			}

			return "";
		}

        public static DataTable GetCountiesByZip(string aZipCode = null)
        {
            DataSet wDs = new DataSet();
            // Constraint enforcement is turned off on the new DataSet before any rows are merged
            // in.
            wDs.EnforceConstraints = false;

            DataTable wDumpCountyDT = new DataTable();
            wDs.Tables.Add(wDumpCountyDT);

            // A null or empty zip yields every county; otherwise only the counties for that zip
            // are returned.
            if (string.IsNullOrEmpty(aZipCode))
            {
                DataContainer counties = ZipCodeHelper.CountiesCache.GetAllCounties();
                DataTable counties2 = counties.Data.Tables[0];
                // Merge copies the cached rows into the new table, so the caller gets a table
                // separate from the cached one.
                wDumpCountyDT.Merge(counties2);
            }
            else
            {
                DataContainer counties = ZipCodeHelper.CountiesCache.GetCounties(aZipCode);
                DataTable counties2 = counties.Data.Tables[0];
                wDumpCountyDT.Merge(counties2);
            }

            return wDumpCountyDT;
        }

        #endregion

        #region Dictionaries of counties/zipCodes

        /// <summary>
        /// Serves county list and counties for zipcode
        /// </summary>
        public class CountiesCache
        {
            /// <summary>
            /// This lock guards writes to mCache.
            /// </summary>
            private static object mCacheLock = new object();
            private static DataContainer mCache = null;

            /// <summary>
            /// mCountiesCache maps zip code to DataContainer, and mZipCodeStack records the zip
            /// keys in insertion order for eviction.
            /// </summary>
            private static Hashtable mCountiesCache = new Hashtable(); // zipcode : DataContainer  
            private static List<string> mZipCodeStack = new List<string>();

            public static DataContainer GetAllCounties()
            {
                DataContainer c = mCache;
                // On first use the full county list is fetched from the service and stored, and
                // later calls return the stored container.
                if (mCache == null)
                {
                    if (c == null)
                    {
                        c = WCFClient.DataStore.GetAllCounties();
                    }

                    lock (mCacheLock)
                    {
                        mCache = c;
                    }
                }
                return c;
            }

            public static DataContainer GetCounties(string aZipCode)
            {
                DataContainer c = mCountiesCache[aZipCode] as DataContainer;
                if (c == null)
                {
                    if (c == null)
                    {
                        c = WCFClient.DataStore.GetCounties(aZipCode);
                    }

                    lock (mZipCodeStack)
                    {
                        // Eviction runs before the add. With 11 entries cached, one is removed and
                        // the new zip brings the count back to 11.
                        SrinkCache();

                        mZipCodeStack.Add(aZipCode);
                        mCountiesCache[aZipCode] = c;
                    }
                }
                return c;
            }

            private static void SrinkCache()
            {
                // Eviction happens only above ten entries and removes the earliest key in
                // mZipCodeStack that is not the empty string. An empty-string key is skipped, so
                // it stays cached.
                if (mCountiesCache.Count > 10)
                {
                    string itemToRemove = null;
                    foreach (string key in mZipCodeStack)
                    {
                        if (key != string.Empty)
                        {
                            itemToRemove = key;
                            break;
                        }
                    }

                    if (itemToRemove != null)
                    {
                        mZipCodeStack.Remove(itemToRemove);
                        mCountiesCache.Remove(itemToRemove);
                    }
                }
            }
        }

        /// <summary>
        /// All zip codes for county
        /// </summary>
        public class ZipCodeCache
        {
            /// <summary>
            /// mCountiesCache here maps county to a DataContainer of its zip rows, and
            /// mZipCodeStack records those county keys in insertion order.
            /// </summary>
            private static Hashtable mCountiesCache = new Hashtable(); // county : DataContainer  
            private static List<string> mZipCodeStack = new List<string>();


            /// <summary>
            /// This follows the same pattern as CountiesCache.GetCounties but is keyed by county.
            /// GetZipCodesByCounty passes a trimmed, upper-cased name, so differently cased inputs
            /// share one entry.
            /// </summary>
            public static DataContainer GetAllZipCodes(string aCounty)
            {
                DataContainer c = mCountiesCache[aCounty] as DataContainer;
                if (c == null)
                {
                    if (c == null)
                    {
                        c = WCFClient.DataStore.GetAllZipCodes(aCounty);
                    }

                    lock (mZipCodeStack)
                    {
                        // Eviction runs before the new county is recorded. With 11 cached, one is
                        // dropped and the new entry makes 11 again.
                        SrinkCache();

                        mZipCodeStack.Add(aCounty);
                        mCountiesCache[aCounty] = c;
                    }
                }
                return c;
            }


            private static void SrinkCache()
            {
                // Once more than ten counties are held, this removes the oldest county key that is
                // not the empty string.
                if (mCountiesCache.Count > 10)
                {
                    string itemToRemove = null;
                    foreach (string key in mZipCodeStack)
                    {
                        if (key != string.Empty)
                        {
                            itemToRemove = key;
                            break;
                        }
                    }

                    if (itemToRemove != null)
                    {
                        mZipCodeStack.Remove(itemToRemove);
                        mCountiesCache.Remove(itemToRemove);
                    }
                }
            }
        }
        #endregion
    }
}
