using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    #region VitalImages
    /// <summary>
    /// HS-49 Configurable if version of Vital viewer is less than 7.2.1.5
    /// </summary>
    public class PACSUseStudyOpenInfo : AConfigSettingBool
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // This must stay False for viewers older than 7.2.1.5.
                return "Value=Boolean, Default=[False] - When True, PACS integration tries to use the StudyOpenInfo response - This should be False for viewers prior to 7.2.1.5.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override bool DefaultValue
        {
            get
            {
                return false;
            }
        }
    }
    #endregion

    #region PACS Caching #14837

    /// <summary>
    /// System setting identifying the field used for caching studies (US #14837)
    /// </summary>
    public class PACSCacheField : AConfigSettingString
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // The value names a field in the PACS that flags a study for caching.
                return "Value=String, Default=[UDF7] - Field used in the PACS to indicate that the study should be cached.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override string DefaultValue
        {
            get
            {
                // UDF7 must be a real field in the PACS that can hold the delimited user list.
                return "UDF7";
            }
        }
    }

    /// <summary>
    /// Expected length of the PACS Cache field in the PACS database
    /// </summary>
    public class PACSCacheFieldLength : AConfigSettingInt
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // This is the expected length of the cache field. User ids joined by the delimiter
                // must fit within it.
                return "Value=Integer, Default=[32] - Expected length of the PACS Cache Field in the PACS database.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override int DefaultValue
        {
            get
            {
                // Up to 32 characters. For example, ids "ab^cd^ef" use 8 of them.
                return 32; // Won't have to change PACS DB anymore
            }
        }
    }

    /// <summary>
    /// System setting identifying the delimiter used for storing multipe users in our PACS cache field (US #14837)
    /// </summary>
    public class PACSCacheDelimiter : AConfigSettingString
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // The delimiter separates user ids in the cache field, so it must not appear
                // inside a user id.
                return "Value=String, Default=[^] - Delimiter to be used to separate user ids in the PACS cache field.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override string DefaultValue
        {
            get
            {
                // This is a single character, so each extra user costs one character of the field
                // length.
                return "^";
            }
        }
    }

    /// <summary>
    /// System setting for enabling PACS caching
    /// </summary>
    public class PACSCachingEnabled : AConfigSettingBool
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // Caching is off by default. The polling, delay and limit settings matter only
                // when it is enabled.
                return "Value=Boolean, Default=[False] - When True, PACS image caching functionality is enabled.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override bool DefaultValue
        {
            get
            {
                return false;
            }
        }
    }

    /// <summary>
    /// System setting defining the number of seconds we wait before polling after the initial worklist refresh
    /// that this client is still waiting for caches to be built for studies
    /// </summary>
    public class PACSCachingActivePollingIntervalInSeconds : AConfigSettingInt
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // This is the fast interval, in seconds, used while studies are still being
                // cached.
                return "Value=Seconds as Integer, Default=[5] - Number of seconds between each call to get caching status from PACS when actively caching studies.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override int DefaultValue
        {
            get
            {
                // Polling runs every 5 seconds while caching is active, compared with 60 seconds
                // on standby.
                return 5;
            }
        }
    }

    /// <summary>
    /// System setting defining the number of seconds we wait before polling once all requests studies have been cached
    /// </summary>
    public class PACSCachingStandbyPollingIntervalInSeconds : AConfigSettingInt
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // This is the slow interval, used once all requested studies are cached.
                return "Value=Seconds as Integer, Default=[60] - Number of seconds between each call to get caching status from PACS once all requested studies are cached.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override int DefaultValue
        {
            get
            {
                // 60 seconds is twelve times the active interval, which reduces PACS calls when
                // caching is idle.
                return 60;
            }
        }
    }

    /// <summary>
    /// System setting for defining the number of seconds we wait to call PACS to caching studies after the initial worklist refresh of a RIS user session.
    /// </summary>
    public class PACSCachingDelayInSeconds : AConfigSettingInt
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // This is the wait, in seconds, after the initial worklist refresh before any
                // caching call is made.
                return "Value=Time in seconds as Integer, Default=[30] - Number of seconds before PACS caching kicks in after the initial worklist refresh.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override int DefaultValue
        {
            get
            {
                // Caching starts 30 seconds after the first worklist refresh.
                return 30; // Changed in US #15576
            }
        }
    }

    /// <summary>
    /// System setting for defining the maximum number of studies allowable to cache
    /// </summary>
    public class PACSMaxNumCachedStudies : AConfigSettingInt
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // This limit applies per user, not system-wide.
                return "Value=Integer, Default=[5] - Number of studies allowable to cache per user.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override int DefaultValue
        {
            get
            {
                // Five studies per user means up to five user ids may share cache entries across
                // the field.
                return 5;
            }
        }
    }
    #endregion
    #region Interpretation Printing
    /// <summary>
    /// A system setting to determine whether soft returns in the interpretation printing should be replaced with hard breaks.
    /// </summary>
    public class InterpretationSoftBreaksEnabled : AConfigSettingBool
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // When True, each soft return becomes a single line break in the generated report.
                return "Value=Boolean, Default=[True] - When True, soft returns are converted to a single line break when generating a report.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override bool DefaultValue
        {
            get
            {
                return true;
            }
        }
    }

    #endregion
    #region Scan Document Type

    /// <summary>
    /// The System Setting to set the Document Type to be etched on the patient's scan when the patient was viewed via Photo ID.
    /// </summary>
    public class PhotoIDScanDocumentType : AConfigSettingString
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // The value is the document type shown by the ShowID button on patient merge.
                return "Value=String, Default=[License] - Scan document type to show when the user clicks the ShowID button on patient merge.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override string DefaultValue
        {
            get
            {
                // Updated in v2018.5.3 #26641
                return "License";
            }
        }
    }

    /// <summary>
    /// Provider Portal default scan document type for Clinical Documents from Insurance Authorization
    /// </summary>
    public class RPClinicalScanDocumentType : AConfigSettingString
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {

                // Updated in v3.2018.5.5 #27496
                return "Value='Scan Type Code' as String [from ScanType lookup table], Default=[ClinicalDocument] - Provider Portal default scan document type for Clinical Documents from Insurance Authorization. Added in v3.2018.5.5 #27496";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override string DefaultValue
        {
            get
            {
                // Updated in v3.2018.5.5 #27496
                return "ClinicalDocument";
            }
        }
    }

		/// <summary>
		/// Procedure Code used when generating follow-up/invitations from mammo cases
		/// </summary>
		public class DefaultMammoFollowUpOrderProcedureCode : AConfigSettingString
		{
			/// <summary>
			/// Gets the description.
			/// </summary>
			/// <value>
			/// The description.
			/// </value>
			public override string Description
			{
				get
				{
					// A single generic procedure code is used for both short-term follow-ups and
					// invitations.
					return "Value=String, Default=Blank - Generic procedure code to be used when a short-term follow-up or invitation is created.";
				}
			}

			/// <summary>
			/// Gets the default value.
			/// </summary>
			/// <value>
			/// The default value.
			/// </value>
			[NoDefault]
			public override string DefaultValue
			{
				get
				{
					// The empty default means no procedure code is configured.
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// The default cancel reason for a mammo corollary follow up that no longer needs to be performed.
		/// </summary>
		public class DefaultCancelReasonForRemindersOnAddendumSigned : AConfigSettingString
		{
			/// <summary>
			/// Gets the description.
			/// </summary>
			/// <value>
			/// The description.
			/// </value>
			public override string Description
			{
				get
				{
					// This applies only when a signed addendum needs no reminder and an earlier
					// reminder already exists.
					return "Value=String, Default=Blank - Cancel reason code used when an addendum is signed that does not require a reminder and a previous reminder exists.";
				}
			}

			/// <summary>
			/// Gets the default value.
			/// </summary>
			/// <value>
			/// The default value.
			/// </value>
			[NoDefault]
			public override string DefaultValue
			{
				get
				{
					// The empty default means no cancel reason code is configured.
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// CSV list of procedures that warrant inclusion in the list of studies written to the RADAR confirmation table.
		/// </summary>
		public class RADARProceduresToConfirm : AConfigSettingString
		{
			/// <summary>
			/// Gets the description.
			/// </summary>
			/// <value>
			/// The description.
			/// </value>
			public override string Description
			{
				get
				{
					// The value is a comma-separated list of procedure codes, such as "A1,B2".
					// Only listed procedures are included.
					return "Value=CSV as String, Default=Blank - Comma separated list of procedure codes to be included in the list of studies sent to RADAR for confirmation.";
				}
			}

			/// <summary>
			/// Gets the default value.
			/// </summary>
			/// <value>
			/// The default value.
			/// </value>
			[NoDefault]
			public override string DefaultValue
			{
				get
				{
					// An empty list includes no procedures.
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Determines whether or not to confirm all of a given day's studies or just the exact case they chose.
		/// </summary>
		public class RADARConfirmSameDayStudies : AConfigSettingBool
		{
			/// <summary>
			/// Gets the description.
			/// </summary>
			/// <value>
			/// The description.
			/// </value>
			public override string Description
			{
				get
				{
					// When True, confirming one study confirms all of that patient's studies on
					// the same day.
					return "Value=Boolean, Default=[True] - When True, confirming one study for a given day confirms all the patient's other studies for that day.";
				}
			}

			/// <summary>
			/// Gets the default value.
			/// </summary>
			/// <value>
			/// The default value.
			/// </value>
			public override bool DefaultValue
			{
				get
				{
					// True widens each confirmation from a single case to the patient's whole day.
					return true;
				}
			}
		}

		/// <summary>
		/// Number of days out to search for studies that are both eligible for inclusion in the confirmation list and for both the full and the basic interface files.
		/// </summary>
		public class RADARConfirmDaysOut : AConfigSettingInt
		{
			/// <summary>
			/// Gets the description.
			/// </summary>
			/// <value>
			/// The description.
			/// </value>
			public override string Description
			{
				get
				{
					// The search window is counted in days from today.
					return "Value=Days as Integer, Default=[3] - Number of days from today to search for studies to be included in the list for RADAR to confirm.";
				}
			}

			/// <summary>
			/// Gets the default value.
			/// </summary>
			/// <value>
			/// The default value.
			/// </value>
			public override int DefaultValue
			{
				get
				{
					// With 3 days, the search covers today plus the next three days of studies.
					return 3;
				}
			}
		}
		/// <summary>
		/// #30045
		/// The number of seconds that the verify credential feature will keep the last user as a button on the screen.
		/// </summary>
		public class SwapCredentialsKeepPreviousUserTimeout : AConfigSettingInt
		{
			/// <summary>
			/// Gets the description.
			/// </summary>
			/// <value>
			/// The description.
			/// </value>
			public override string Description
			{
				get
				{
					// The value is in seconds, not milliseconds.
					return "Value=Seconds as Integer, Default=[60] - Number of seconds that the verify credential feature will keep the last user as a button on the screen.";
				}
			}

			/// <summary>
			/// Gets the default value.
			/// </summary>
			/// <value>
			/// The default value.
			/// </value>
			public override int DefaultValue
			{
				get
				{
					// The previous-user button remains on screen for one minute.
					return 60;
				}
			}
		}
		/// <summary>
		/// In the QA Workflow, if this setting is enabled, then rejected signed studies will be excluded from
		/// the normal QA workflow after their corrections.  The assumption here is that the only revisions these
		/// will need are the minor revisions, so it would actually not be a revision that needs to go through 
		/// the QA workflow, but rather just to come out of the QA Workflow.
		/// </summary>
		public class BypassSignedQAWorkflowAfterCorrection : AConfigSettingBool
		{
			/// <summary>
			/// Gets the description.
			/// </summary>
			/// <value>
			/// The description.
			/// </value>
			public override string Description
			{
				get
				{
					// Updated in v2018.5.5 #24202
					return "Value=Boolean, Default=[False] - When True, Rejected Signed QA studies are excluded from QA workflow after correction.";
				}
			}

			/// <summary>
			/// Gets the default value.
			/// </summary>
			/// <value>
			/// The default value.
			/// </value>
			public override bool DefaultValue
			{
				get
				{
					// False keeps corrected studies in the QA workflow.
					return false;
				}
			}
		}

		/// <summary>
		/// In the Reserved Time Row functionality if this setting is ON, then our reserved time rows will display in our search results.
		/// This is a work around for some of our US clients that at this time use the reserved time row as a placeholder for actual appointments
		/// </summary>
		public class ReservedTimeSlotsReturnedinSearchResultsEnabled : AConfigSettingBool
		{
			/// <summary>
			/// Gets the description.
			/// </summary>
			/// <value>
			/// The description.
			/// </value>
			public override string Description
			{
				get
				{
          // When True, reserved time slots appear in search results as if they were available.
          return "Value=Boolean, Default=[True] - When True, reserved time slots from the Appointment screen will return in the available search results.";
				}
			}

			/// <summary>
			/// Gets the default value.
			/// </summary>
			/// <value>
			/// The default value.
			/// </value>
			public override bool DefaultValue
			{
				get
				{
					// True means reserved rows are included in search results by default.
					return true;
				}
			}
		}

    /// <summary>
    /// Written as part of US #76091 Max scan document to be placed persisted into the DB
    /// </summary>
    public class ScanDocumentMaxSizeInDB : AConfigSettingInt
    {
      /// <summary>
      /// Gets the description.
      /// </summary>
      /// <value>
      /// The description.
      /// </value>
      public override string Description
      {
        get
        {
                    	// Exceeding this total starts archiving at the next scheduled run, not
                    	// immediately.
                    	return "Value=Integer, Default=[2147483647] - Maximum size in GB that the system will persist scans documents directly in the db. When this value is exceeded the archive process will begin (at its next run time interval) to move scan documents to the archive.";
        }
      }

        /// <summary>
      /// Gets the default value.
      /// </summary>
      /// <value>
      /// The default value.
      /// </value>
      public override int DefaultValue
      {
        get
        {
          // Int32.MaxValue equals the 2147483647 in the description, so the two must change
          // together.
          return  Int32.MaxValue;
        }
      }
    }
    /// <summary>
    /// Written as part of US #76091 Min scan document to be placed persisted into the DB
    /// </summary>
    public class ScanDocumentMinSizeInDB : AConfigSettingInt
    {
          /// <summary>
          /// Gets the description.
          /// </summary>
          /// <value>
          /// The description.
          /// </value>
          public override string Description
          {
            get
            {
                                            	// Archiving continues until the total drops below
                                            	// this value, so it should be lower than
                                            	// ScanDocumentMaxSizeInDB.
                                            	return "Value=Integer, Default=[2147483647] - When scan document archiving is initiated, it will continue until the total size of all scans persisted in the database is reduced to below this threshold.";
            }
          }

            /// <summary>
          /// Gets the default value.
          /// </summary>
          /// <value>
          /// The default value.
          /// </value>
          public override int DefaultValue
          {
            get
            {
              // This is the same Int32.MaxValue as the maximum. The two together mean archiving is
              // never triggered by default.
              return  Int32.MaxValue;
            }
          }
    }
        /// <summary>
        /// System Setting created to verify the disk access is available, US#27865
        /// </summary>
        public class ScanDocumentArchiveLocationExistsTimeout : AConfigSettingInt
        {
            /// <summary>
            /// Gets the description.
            /// </summary>
            /// <value>
            /// The description.
            /// </value>
            public override string Description
            {
                get
                {
                    // Updated in v2020.2.2 #28664
                    return "Value=Milliseconds as Integer, Default=[1500] - Number of milliseconds before timing out when attempting to verify the ScanDocumentArchiveCurrentLocation is accessible. When [0], RIS will wait indefinitely. Added in #28664";
                }
            }

            /// <summary>
            /// Gets the default value.
            /// </summary>
            /// <value>
            /// The default value.
            /// </value>
            public override int DefaultValue
            {
                get
                {
                    // The wait is 1.5 seconds before the location is treated as unreachable.
                    return 1500;
                }
            }

        }


    /// <summary>
    /// Written as part of US #398 archive scan documents - The file path of the  archive location to place the scan documents.
    /// </summary>
    public class ScanDocumentArchiveCurrentLocation : AConfigSettingString
    {
      /// <summary>
      /// Gets the description.
      /// </summary>
      /// <value>
      /// The description.
      /// </value>
      public override string Description
      {
        get
        {
                            	// The path must match an entry in the l_scan_document_archive
                            	// lookup table.
                            	return "Value=File path as String, Default=[''] - This is archive location where the archive process will move scan documents to.  The value must match a value in the l_scan_document_archive lookup table.";
        }
      }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
      public override string DefaultValue
      {
        get
        {
          // The empty default means no archive location is configured.
          return "";
        }
      }
    }

        /// <summary>
        /// Archive start time setting #76091
        /// </summary>
        public class ScanDocumentArchiveStartTime : AConfigSettingTime
        {
            /// <summary>
            /// Gets the description.
            /// </summary>
            /// <value>
            /// The description.
            /// </value>
            public override string Description
            {
                get
                {
                                            					// The time uses 24-hour hh:mi format.
                                            					return "Value=Time [24 hour hh:mi format], Default=Blank - Wake time for the scan document archive process.";
                }
            }

            /// <summary>
            /// Gets the default value.
            /// </summary>
            /// <value>
            /// The default value.
            /// </value>
            public override TimeSpan DefaultValue
            {
                get
                {
                    // Midnight is used as the start time when the setting is not configured.
                    return new TimeSpan(0, 0, 0);
                }
            }

        }
        /// <summary>
        /// Archive stop time setting #76091
        /// </summary>
        public class ScanDocumentArchiveStopTime : AConfigSettingTime
        {
            /// <summary>
            /// Gets the description.
            /// </summary>
            /// <value>
            /// The description.
            /// </value>
            public override string Description
            {
                get
                {
	                                                                                                        // A stop time earlier than the start time wraps to
	                                                                                                        // the next day. For example, start 22:00 and stop
	                                                                                                        // 06:00 runs overnight.
	                                                                                                        return "Value=Time [24 hour hh:mi format], Default=Blank - Stop time for the scan document archive process. When less than ScanDocumentArchiveStartTime, the archive process will continue through the next day until the time is reached.";
                }
            }

            /// <summary>
            /// Gets the default value.
            /// </summary>
            /// <value>
            /// The default value.
            /// </value>
            public override TimeSpan DefaultValue
            {
                get
                {
                    // This is also midnight. The start and stop times are equal by default.
                    return new TimeSpan(0, 0, 0);
                }
            }

        }

	#endregion
}
