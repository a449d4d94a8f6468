using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Timers;
using CommonLib;
using WCFClient;
using WCFClient.ServiceReference;

namespace UILib.Managers
{
	/// <summary>
	/// Holds static, process-wide chair state for the current practice, so every caller shares one
	/// current chair and one primary chair.
	/// </summary>
	public class ChairManager
	{
		#region Events
		/// <summary>
		/// Notifies you when the current chair for the user/practice changes (perhaps because the user switched practices or selected a new chair)
		/// </summary>
		public static event EventHandler CurrentChairChanged;

        // no current chair set means we haven't prompted the user to select a chair yet, however other work could have taken place up to this point
        // (a study could be opened, an order could be worked on before the system was configured).  Once the chair prompt is show, no state should change within the app
        // or work might be lost.
        //
        // This event needs to be handled by the top form of any work flow that that could open a work flow that needs to be postponed
        // until the user selects a chair.
        /// <summary>
        /// Occurs when [chair prompt required].
        /// </summary>
        /// <remarks>Used to get the user to select a new Chair, once PracticeManager is setup.</remarks>
        public static event EventHandler ChairPromptRequired;

        /// <summary>
        /// Occurs when the primary chair is changed.
        /// </summary>
		public static event EventHandler PrimaryChairChanged;

		/// <summary>
		/// Occurs when no chair has been selected.
		/// </summary>
		public static event EventHandler NoChairSelected;
		#endregion

		#region Fields
		/// <summary>
		/// Each occupancy sent to the server expires after twice this interval (2 hours), so one
		/// missed timer tick does not drop the user's occupancy.
		/// </summary>
		private static int sRefreshIntervalInMS = 3600000; // 60 minutes
		private static Timer sRefreshTimer = null;
		private static bool? sIsChairWorkflowEnabled;
		#endregion

		#region Properties
		/// <summary>
		/// Chair code of the current chair for the user based on the current practice
		/// </summary>
		public static string CurrentChairCode { get; private set; }
		
		/// <summary>
		/// Chair description of the current chair for the user based on the current practice
		/// </summary>
		public static string CurrentChairDescription { get; private set; }
		
		/// <summary>
		/// Current practice code
		/// </summary>
		public static string CurrentPractice { get; private set; }
		
		/// <summary>
		/// The user's primary chair description in the current practice
		/// </summary>
		public static string PrimaryChairDescription { get; private set; }
		
		/// <summary>
		/// The user's primary chair code in the current practice
		/// </summary>
		public static string PrimaryChairCode { get; private set; }
		#endregion

		#region Public methods
		/// <summary>
		/// Raises the NoChairSelected event.
		/// </summary>
		public static void SetNoChairSelected()
		{
			if (NoChairSelected != null)
				NoChairSelected(null, new EventArgs());
		}

        /// <summary>
        /// Sets the chair.
        /// </summary>
        /// <param name="aChairCode">A chair code.</param>
        /// <param name="aPracticeCode">A practice code.</param>
        /// <exception cref="System.ArgumentException">invalid chair/practice</exception>
		public static void SetChair(string aChairCode, string aPracticeCode)
		{
			// A blank chair code is accepted even though it matches no row; it means no specific
			// chair and is shown as "(all)".
			Chair wChairDS = DataStoreBase.GetLookupDataSet<Chair>();

			Chair.l_chairRow wChairRow = wChairDS.l_chair.FirstOrDefault(x => x.active_flag == "Y" && x.chair_code == aChairCode && x.practice_code == aPracticeCode);

			// If you can't find the chair/practice combination, and you selected a non-blank chair code, you're invalid
			if (wChairRow != null || aChairCode == "")
			{
				// Practice and chair are assigned before the primary check and the persist step,
				// because both of those read these properties.
				CurrentPractice = aPracticeCode;
				CurrentChairCode = aChairCode;
				if (wChairRow != null)
					CurrentChairDescription = wChairRow.description;
				else
					CurrentChairDescription = "(all)";

                // This must run before PersistChairSelections so the occupancy list is built from
                // the updated primary chair.
                SetPrimaryChairIfNullOrInvalid();
                // This also starts the hourly refresh timer the first time a chair is set.
                PersistChairSelections(wChairDS);
				
				if (CurrentChairChanged != null)
					CurrentChairChanged(null, new EventArgs());
			}
			else
				throw new ArgumentException("invalid chair/practice");
		}

		/// <summary>
		/// Persists the chair selections.
		/// </summary>
		/// <param name="wChairDS">The chair data source.</param>
		private static void PersistChairSelections(Chair wChairDS)
		{
			// The list holds at most two entries: the primary chair, and the current chair when it
			// differs from the primary.
			List<ChairOccupancy> wOccupancyList = new List<ChairOccupancy>();
			// Starting the timer here means it only runs after a chair has been set at least once.
			InitializeRefreshTimer();

			// Try to build a chair occupancy object for the desired primary chair for the specified practice
			ChairOccupancy wPrimaryNewOccupancy = BuildChairOccupancy(wChairDS, PrimaryChairCode, CurrentPractice, true);
			// This is null when the primary chair has no row in the current practice, for example
			// a blank code, so it is simply left out.
			if (wPrimaryNewOccupancy != null)
				wOccupancyList.Add(wPrimaryNewOccupancy);

			// Try to build an occupancy object for the current chair in case it's not the desired primary chair for that practice.
			if (CurrentChairCode != PrimaryChairCode)
			{
				ChairOccupancy wCurrentChairOccupancy = BuildChairOccupancy(wChairDS, CurrentChairCode, CurrentPractice, false);
				if (wCurrentChairOccupancy != null)
					wOccupancyList.Add(wCurrentChairOccupancy);
			}

			// No server call is made when neither chair resolves to a row.
			if (wOccupancyList.Count > 0)
				DataStore.UpdateChairOccupants(wOccupancyList.ToArray());
		}

		/// <summary>
		/// Initialize the timer that re-associates chair occupancy when the chair hasn't changed. The occupancy needs to be refreshed
		/// in the background because a user may stay on a chair for a long period of time theoretically can choose not to change the
		/// chair.
		/// </summary>
		private static void InitializeRefreshTimer()
		{
			// The timer is created only once; later calls reuse it, and it is never stopped.
			if (sRefreshTimer == null)
			{
				sRefreshTimer = new Timer();
				sRefreshTimer.Interval = sRefreshIntervalInMS;
				// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread,
				// so the handler must not touch UI controls.
				sRefreshTimer.Elapsed += (s, e) =>
				{
					// Refresh the occupancy.
					RefreshChairOccupancy();
				};
				sRefreshTimer.Start();
			}
		}
        
		/// <summary>
		/// Refreshes the chair occupancy.
		/// </summary>
		public static void RefreshChairOccupancy()
		{
            try
            {   
                //refreshing is pointless if user not logged in SCR 25531
                if (!string.IsNullOrEmpty(PrimaryChairCode))
                {
                    Chair wChairDS = DataStoreBase.GetLookupDataSet<Chair>();
                    PersistChairSelections(wChairDS);
                }
            }
            catch (Exception e)
            {
                // An exception that escaped a System.Timers.Timer handler would be swallowed
                // silently, so it is logged here instead.
                Logger.WriteError("Caught exception refreshing chair occupancy: " + e.ToString());
                // Don't let exceptions thrown by the timer elapsed event handler propagate up.
            }
		}

		/// <summary>
		/// Builds the chair occupancy if possible.
		/// </summary>
		/// <param name="aChairDS">The chair data source.</param>
		/// <param name="aChairCode">The chair code.</param>
		/// <param name="aPracticeCode">The practice code.</param>
		/// <param name="aPrimaryFlag">if set to <c>true</c> [primary flag].</param>
		private static ChairOccupancy BuildChairOccupancy(Chair aChairDS, string aChairCode, string aPracticeCode, bool aPrimaryFlag)
		{
			// Unlike SetChair, this lookup ignores active_flag, so an inactive chair still gets an
			// occupancy entry.
			Chair.l_chairRow wChairRow = aChairDS.l_chair.FirstOrDefault(x => x.chair_code == aChairCode && x.practice_code == aPracticeCode);
			ChairOccupancy wChairOccupancy = null;
			
			if (wChairRow != null)
			{
				wChairOccupancy = new ChairOccupancy();
				wChairOccupancy.ChairKey = wChairRow.chair_key;
				wChairOccupancy.ChairKeySpecified = true;
                // For example, 2 × 3,600,000 ms means the occupancy expires 2 hours from now, in
                // local time.
                wChairOccupancy.ExpirationDate = DateTime.Now.AddMilliseconds(2 *sRefreshIntervalInMS);
				wChairOccupancy.ExpirationDateSpecified = true;
				wChairOccupancy.OccupantUserID = DataStoreBase.UserName;
				wChairOccupancy.PrimaryChairFlag = aPrimaryFlag;
				wChairOccupancy.PrimaryChairFlagSpecified = true;
			}

			return wChairOccupancy;
		}

        /// <summary>
        /// Sets the primary chair as the chair id of the studies being saved when they have no chair id yet.
        /// </summary>
        public static void DataStore_WebServiceCallStarted(object sender, WCFClient.DataStoreBase.WebServiceCallEventArgs e)
		{
            // Only UpdateStudyData calls whose first argument is OpenOrder, OpenCurrentStudy or
            // CloseAndCreateNewOrder get a chair stamped onto their studies.
            if (e.MethodName.StartsWith("UpdateStudyData"))
            {
                // this if block is just an optimization of GetActionCodeFromActionTypesMainAction(x) where
                // assuming x will be OpenOrder, OpenCurrentStudy, or CloseAndCreateNewOrder with some
                // safety checks around the types used in object[] e.Args
                if (((object[])e.Args)[0].ToString() == ActionTypesMainAction.OpenOrder.ToString() 
                    || ((object[])e.Args)[0].ToString() == ActionTypesMainAction.OpenCurrentStudy.ToString()
                    || ((object[])e.Args)[0].ToString() == ActionTypesMainAction.CloseAndCreateNewOrder.ToString())
                {
                    if (((object[])e.Args)[1] is StudyContainer)
                    {
                        StudyContainer wStudyData = (StudyContainer)((object[])e.Args)[1];
                        if (wStudyData.study != null)
                        {
							// Only set the study row's chair id if the incoming data has no chair id set and our current practice is chair enabled and our
							// current primary chair is in our current practice.
                            if (wStudyData.study.PrimaryRow.Ischair_idNull() &&
								!string.IsNullOrEmpty(PrimaryChairCode) &&
								IsPracticeChairEnabled(OrgManager.CurrentPracticeCode) &&
								GetChairsForPractice(CurrentPractice).ContainsKey(PrimaryChairCode))
							{
                                foreach (Study.c_studyRow wStudyRow in wStudyData.study.c_study)
                                {
                                    wStudyRow.chair_id = PrimaryChairCode;
                                }
                            }
                        }
                    }
                }
            }
			return;
		}

		/// <summary>
		/// If there is not a primary chair, or the current chair is not in the current practice, set the primary chair to the current chair.
		/// </summary>
		private static void SetPrimaryChairIfNullOrInvalid()
		{
			// A blank current chair, meaning "(all)", never becomes the primary chair.
			if (string.IsNullOrEmpty(CurrentChairCode))
				return;

			// The primary chair is replaced when it is empty or when the current chair is not an
			// active chair of the current practice.
			bool wSetPrimary = string.IsNullOrEmpty(PrimaryChairCode) || !GetChairsForPractice(OrgManager.CurrentPracticeCode).ContainsKey(CurrentChairCode);
			if (wSetPrimary)
			{
				PrimaryChairCode = CurrentChairCode;
				PrimaryChairDescription = CurrentChairDescription;
				if (PrimaryChairChanged != null)
					PrimaryChairChanged(null, new EventArgs());
			}
		}

		/// <summary>
		/// Initializes the chair manager.
		/// </summary>
		public static void InitializeChairManager()
		{
			// Removing the handler before adding it keeps repeated initialisation from subscribing
			// the handler twice.
			OrgManager.CurrentOrgChanged -= OrgManager_CurrentOrgChanged;
			OrgManager.CurrentOrgChanged += OrgManager_CurrentOrgChanged;
		}

		/// <summary>
		/// Gets a value indicating whether [chair workflow is enabled].
		/// </summary>
		/// <returns>True if the chair workflow is supported for the user and associated practices for the organization, false otherwise.</returns>
		public static bool IsChairWorkflowEnabled()
		{
			// The result is computed once and cached for the life of the process; later changes to
			// the user's role or practices are not picked up.
			if (!sIsChairWorkflowEnabled.HasValue)
				sIsChairWorkflowEnabled = IsUserARadiologist() && IsUserAssociatedWithChairEnabledPractices();
			
			return sIsChairWorkflowEnabled.Value;
		}

		/// <summary>
		/// Gets a value indicating whether the user is a radiologist or not.
		/// </summary>
		/// <returns>True if the user is a radiologist, false otherwise. All exceptions are handled and false is returned.</returns>
		public static bool IsUserARadiologist()
		{
			bool wIsUserRadiologist = false;
			try
			{
				// Get the user data from the lookup data
				Personnel wPersonnelDS = DataStoreBase.GetLookupDataSet<Personnel>();
				Personnel.l_userRow wUserRow = wPersonnelDS.l_user.FindByuser_key(DataStoreBase.UserKey);

                // The row may be missing from the lookup cache, so it is loaded once and looked up
                // again.
                if (wUserRow == null)
                {
                    wPersonnelDS.InitPersonnelLookupByPersonKey(DataStoreBase.UserKey);
                    wUserRow = wPersonnelDS.l_user.FindByuser_key(DataStoreBase.UserKey);
            }

				// Evaluate whether or not the user was marked appropriately.
				if (wUserRow != null)
					wIsUserRadiologist = (wUserRow.l_personRow.radiologist_flag == "Y");
			}
			catch (Exception eX)
			{
				// Don't compound the error by throwing up more exceptions if things go wrong.
				Logger.WriteError("Caught error evaluating whether user was a radiologist.  " + eX.ToString());
				return false;
			}

			return wIsUserRadiologist;
		}

        /// <summary>
        /// Gets a value indicating whether the user is a active _radiologist or not.
        /// </summary>
        /// <returns>True if the user is a radiologist, false otherwise. All exceptions are handled and false is returned.</returns>
        public static bool IsUserAnActiveRadiologist(string aUserID = null)
        {
            bool wIsUserActiveRadiologist = false;
            try
            {
                // Get the user data from the lookup data
                var wUserRow = GetUserRowFromUserId(aUserID);

                // Evaluate whether or not the user was marked appropriately.
                if (wUserRow != null)
                    wIsUserActiveRadiologist = wUserRow.l_personRow.radiologist_flag == "Y" && wUserRow.active_flag == "Y" && wUserRow.l_personRow.active_flag == "Y";
            }
            catch (Exception eX)
            {
                // Don't compound the error by throwing up more exceptions if things go wrong.
                Logger.WriteError("Caught error evaluating whether user was a active radiologist.  " + eX.ToString());
                return false;
            }

            return wIsUserActiveRadiologist;
        }

        /// <summary>
        /// Returns true for a radiologist whose user record or person record is flagged "N"; any
        /// other value of those flags is not treated as inactive.
        /// </summary>
        public static bool IsUserAnInactiveRadiologist(string aUserID = null)
        {
            bool wIsUserActiveRadiologist = false;
            try
            {
                // Get the user data from the lookup data
                var wUserRow = GetUserRowFromUserId(aUserID);

                // Evaluate whether or not the user was marked appropriately.
                if (wUserRow != null)
                    wIsUserActiveRadiologist = wUserRow.l_personRow.radiologist_flag == "Y" && (wUserRow.active_flag == "N" || wUserRow.l_personRow.active_flag == "N");
            }
            catch (Exception eX)
            {
                // Don't compound the error by throwing up more exceptions if things go wrong.
                Logger.WriteError("Caught error evaluating whether user was a active radiologist.  " + eX.ToString());
                return false;
            }

            return wIsUserActiveRadiologist;
        }

        public static Personnel.l_userRow GetUserRowFromUserId(string aUserID)
        {
            // Get the user data from the lookup data
            var wPersonnelDS = DataStoreBase.GetLookupDataSet<Personnel>();
            
            Personnel.l_userRow wUserRow = null;
            // A null user ID returns null without running a query, even though the callers'
            // parameter defaults to null.
            if (aUserID != null)
            {
                // Single quotes are doubled so the ID can sit inside a DataTable.Select string
                // literal.
                string wEscapedUserID = aUserID.Replace("'", "''");
                var foundRows = wPersonnelDS.l_user.Select($"user_id = '{wEscapedUserID}'");

                //it's possible that somebody caused the lookup to refresh before we were called. If so just init again and redo the Find
                if (foundRows.Length == 0)
                {
                    wPersonnelDS.InitPersonnelLookupByUserID(aUserID);
                    foundRows = wPersonnelDS.l_user.Select($"user_id = '{wEscapedUserID}'");
                }


                if (foundRows.Length > 0)
                    wUserRow = (foundRows[0] as Personnel.l_userRow);
            }

            return wUserRow;
        }

			/// <summary>
		/// Handles the CurrentOrgChanged event of the OrgManager control.
		/// </summary>
		/// <exception cref="ArgumentException">invalid chair/practice</exception>
		private static void OrgManager_CurrentOrgChanged(object sender, EventArgs e)
		{
			// Does nothing when the practice has not changed, so raising the event again does not
			// prompt a second time.
			if (CurrentPractice != OrgManager.CurrentPracticeCode)
			{
				// A blank practice code is let through so that clearing the practice also clears
				// the chair.
				if (IsChairWorkflowEnabled() &&
					(string.IsNullOrEmpty(OrgManager.CurrentPracticeCode) || IsPracticeChairEnabled(OrgManager.CurrentPracticeCode)))
				{
					Organization wOrganizationDS = DataStoreBase.GetLookupDataSet<Organization>();

					Organization.l_practiceRow wPracticeRow = wOrganizationDS.l_practice.FindBypractice_code(OrgManager.CurrentPracticeCode);
					string wPreviousChairCode = CurrentChairCode;

					CurrentPractice = OrgManager.CurrentPracticeCode;
					// The chair is cleared before the user is prompted, so the prompt starts with
					// no current chair.
					CurrentChairCode = string.Empty;
					CurrentChairDescription = string.Empty;

					if (wPracticeRow != null && !wPracticeRow.Ischair_enabled_flagNull() && wPracticeRow.chair_enabled_flag == "Y")
					{
						Chair wChairDS = DataStoreBase.GetLookupDataSet<Chair>();
						// When a chair-enabled practice has no active chairs, no prompt is raised
						// and the current chair stays empty.
						if (wChairDS.l_chair.Any(x => x.active_flag == "Y" && x.practice_code == wPracticeRow.practice_code))
						{
							// Clear the primary chair if the previous chair code is not in the chair list for the new practice.
							if (!string.IsNullOrEmpty(wPreviousChairCode) && !GetChairsForPractice(OrgManager.CurrentPracticeCode).ContainsKey(wPreviousChairCode))
								PrimaryChairCode = string.Empty;

                            // Subscribers have to hold back any workflow until a chair is chosen,
                            // so that state does not change while the prompt is shown.
                            if (ChairPromptRequired != null)
								ChairPromptRequired(null, new EventArgs());
						}
					}
					else
						SetChair(string.Empty, OrgManager.CurrentPracticeCode);
				}
			}
		}

		/// <summary>
		/// Gets the chairs for the specified practice. This data is cached with the lookup data.
		/// </summary>
		/// <param name="aPracticeCode">The practice code.</param>
		/// <returns>If chair enabled, then a dictionary of chairCode->description, sorted by display_order then descrption; Otherwise, an empty dictionary.</returns>
		public static Dictionary<string, string> GetChairsForPractice(string aPracticeCode)
		{
			Chair wChairDS = DataStoreBase.GetLookupDataSet<Chair>();

            // ToDictionary throws if one practice has two active rows with the same chair_code.
            // Dictionary enumeration order is not guaranteed to keep this sort.
            return wChairDS.l_chair.Where(x => x.practice_code == aPracticeCode && x.active_flag == "Y")
                .OrderBy(x => x.display_order)
                .ThenBy(x => x.description)
				.ToDictionary(x => x.chair_code, x => x.description);
		}

		/// <summary>
		/// Determines whether the user is associated with any chair-enabled practice.
		/// </summary>
		/// <returns>True if the user is associated with any chair-enabled practice, false otherwise.</returns>
		public static bool IsUserAssociatedWithChairEnabledPractices()
		{
			bool wIsUserWithChairEnabledPractices = false;

			Personnel wPersonnelDS = DataStoreBase.GetLookupDataSet<Personnel>();
			Personnel.l_personRow wPersonRow = wPersonnelDS.l_person.FindByperson_key_WithCheck(DataStoreBase.UserKey);
			if (wPersonRow != null)
			{
				Organization wOrganizationDS = DataStoreBase.GetLookupDataSet<Organization>();
				// Stops at the first chair-enabled practice the user belongs to.
				foreach (Personnel.l_practice_x_personRow wPracticeRow in wPersonRow.Getl_practice_x_personRows())
				{
					if (IsPracticeChairEnabled(wOrganizationDS, wPracticeRow.practice_code))
					{
						wIsUserWithChairEnabledPractices = true;
						break;
					}
				}
			}

			return wIsUserWithChairEnabledPractices;
		}

		/// <summary>
		/// Determines whether the specified practice is chair enabled.
		/// </summary>
		/// <param name="aPracticeCode">The practice code.</param>
		/// <returns>True if the practice is chair enabled, false otherwise.</returns>
		public static bool IsPracticeChairEnabled(string aPracticeCode)
		{
			Organization wOrganizationDS = DataStoreBase.GetLookupDataSet<Organization>();
			return IsPracticeChairEnabled(wOrganizationDS, aPracticeCode);
		}

		/// <summary>
		/// Determines whether the specified practice is chair enabled.
		/// </summary>
		/// <param name="aOrganizationDS">A organization data set.</param>
		/// <param name="aPracticeCode">The practice code.</param>
		/// <returns>True if the practice is chair enabled, false otherwise.</returns>
		private static bool IsPracticeChairEnabled(Organization aOrganizationDS, string aPracticeCode)
		{
			Organization.l_practiceRow wPracticeRow = aOrganizationDS.l_practice.FindBypractice_code(aPracticeCode);
			return ((wPracticeRow != null) && !wPracticeRow.Ischair_enabled_flagNull() && wPracticeRow.chair_enabled_flag == "Y");
		}

		/// <summary>
		/// Checks to see if the Chair Prompt is required for a given practice
		/// </summary>
		/// <param name="aPracticeCode">The practice code.</param>
		/// <returns>True if the practice is chair required, false otherwise.</returns>
		public static bool IsChairPromptRequired(string aPracticeCode)
		{
			if (GetChairsForPractice(aPracticeCode).Count > 0)
			{
				Organization wOrganizationDS = DataStoreBase.GetLookupDataSet<Organization>();
				Organization.l_practiceRow wPracticeRow = wOrganizationDS.l_practice.FindBypractice_code(aPracticeCode);

				// wPracticeRow is not checked for null or a null flag here, so a practice that has
				// chairs but no practice row would throw.
				return wPracticeRow.chair_enabled_flag == "Y";
			}
			return false;
		}
		#endregion
    }
}
