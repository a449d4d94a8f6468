// Stand-in for the application server's operations that WCFClient calls, over the tables of
// RisData: lookups, personnel, ICD codes, eligibility, studies, configuration files and the
// logs the client writes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;

namespace RisServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class StudyService : IStudyService
    {
        private readonly RisData mData;
        private readonly DataTable mPricesUnavailable = new DataTable("price_unavailable");
        private readonly Dictionary<string, DataTable> mUserTables = new Dictionary<string, DataTable>();

        public StudyService(RisData aData)
        {
            mData = aData;
            mPricesUnavailable.Columns.Add("eligibility_request_key", typeof(int));
            mPricesUnavailable.Columns.Add("site_code", typeof(string));
            mPricesUnavailable.Columns.Add("carrier_code", typeof(string));
            mPricesUnavailable.Columns.Add("billing_code", typeof(string));
            mPricesUnavailable.Columns.Add("modifier_code", typeof(string));
            mPricesUnavailable.Columns.Add("found_cost", typeof(decimal));
            mPricesUnavailable.Columns.Add("reported", typeof(DateTime));
        }

        private static bool Is(DataRow aRow, string aColumn, object aValue)
        {
            return aRow.Table.Columns.Contains(aColumn) && !aRow.IsNull(aColumn) && aRow[aColumn].Equals(aValue);
        }

        private static int[] ToInts(IEnumerable<DataRow> aRows, string aColumn)
        {
            return aRows.Where(x => !x.IsNull(aColumn)).Select(x => Convert.ToInt32(x[aColumn])).Distinct().ToArray();
        }

        private T Locked<T>(Func<T> aWork)
        {
            lock (mData.SyncRoot)
            {
                return aWork();
            }
        }

        private void Locked(Action aWork)
        {
            lock (mData.SyncRoot)
            {
                aWork();
            }
        }

        #region Lookups

        /// <summary>
        /// A lookup DataSet whole, except that the carrier lookup leaves out inactive carriers
        /// (the client fetches those by code), the personnel lookup leaves out inactive people
        /// and the user settings (fetched per person) and the group memberships come per user.
        /// </summary>
        public DataSet GetLookupData(string aDataSetName)
        {
            return Locked(() =>
            {
                if (aDataSetName == "Carrier")
                {
                    return mData.Select("Carrier", "l_carrier", x => !"N".Equals(x["active_flag"] as string));
                }
                if (aDataSetName == "UserXUserGroup")
                {
                    // Group memberships are fetched per user (GetUserGroupsByUserKey).
                    return mData.Empty("UserXUserGroup");
                }
                if (aDataSetName == "Personnel")
                {
                    DataSet wResult = mData.Empty("Personnel");
                    DataRow[] wPeople = mData.CopyRows(wResult, "Personnel", "l_person", x => !"N".Equals(x["active_flag"] as string));
                    int[] wKeys = ToInts(wPeople, "person_key");
                    mData.CopyRows(wResult, "Personnel", "l_user", x => wKeys.Contains(Convert.ToInt32(x["person_key"] == DBNull.Value ? 0 : x["person_key"])));
                    mData.CopyRows(wResult, "Personnel", "l_person_address", x => Is(x, "person_key", x["person_key"]) && wKeys.Contains((int)x["person_key"]));
                    mData.CopyRows(wResult, "Personnel", "l_practice_x_person", x => !x.IsNull("person_key") && wKeys.Contains((int)x["person_key"]));
                    return wResult;
                }
                return mData.Get(aDataSetName).Copy();
            });
        }

        public DateTimeOffsetValue GetLookupDataLastUpdated(string aDataSetName)
        {
            return Locked(() => DateTimeOffsetValue.From(mData.GetLastUpdated(aDataSetName)));
        }

        public DataSet FindCarriersByCarrierCode(string[] aCarrierCodes)
        {
            return Locked(() => mData.Select("Carrier", "l_carrier", x => aCarrierCodes.Contains(x["carrier_code"] as string)));
        }

        public DataContainer GetAllCarriers()
        {
            return Locked(() => new DataContainer() { Data = mData.Get("Carrier").Copy() });
        }

        /// <summary>
        /// The people of the keys and the users of the ids (a user key counts as a person key
        /// too), with their users, addresses and user settings.
        /// </summary>
        public DataSet FindPersonnel(int[] aPersonKeys, string[] aUserIDs)
        {
            return Locked(() =>
            {
                DataSet wResult = mData.Empty("Personnel");
                DataRow[] wUsers = mData.CopyRows(wResult, "Personnel", "l_user", x =>
                    aPersonKeys.Contains((int)x["user_key"]) || (!x.IsNull("person_key") && aPersonKeys.Contains((int)x["person_key"]))
                    || aUserIDs.Any(y => string.Equals(y, x["user_id"] as string, StringComparison.OrdinalIgnoreCase)));
                int[] wPeople = aPersonKeys.Concat(ToInts(wUsers, "person_key")).Distinct().ToArray();
                int[] wUserKeys = aPersonKeys.Concat(ToInts(wUsers, "user_key")).Distinct().ToArray();
                mData.CopyRows(wResult, "Personnel", "l_person", x => wPeople.Contains((int)x["person_key"]));
                mData.CopyRows(wResult, "Personnel", "l_person_address", x => !x.IsNull("person_key") && wPeople.Contains((int)x["person_key"]));
                mData.CopyRows(wResult, "Personnel", "l_user_config", x => !x.IsNull("user_key") && wUserKeys.Contains((int)x["user_key"]));
                return wResult;
            });
        }

        public DataSet GetUserConfigByUserKey(int aUserKey)
        {
            return Locked(() => mData.Select("UserConfig", "l_user_config", x => Is(x, "user_key", aUserKey)));
        }

        public DataSet GetUserGroupsByUserKey(int aUserKey)
        {
            return Locked(() => mData.Select("UserXUserGroup", "l_user_x_user_group", x => Is(x, "user_key", aUserKey)));
        }

        /// <summary>
        /// A row may be deleted only when no other table holds its key value in a column of the
        /// key's name.
        /// </summary>
        public bool CanRowBeDeleted(string aTableName, ColumnDetail[] aKeyColumns)
        {
            return Locked(() =>
            {
                foreach (string wName in mData.AllNames())
                {
                    foreach (DataTable wTable in mData.Get(wName).Tables)
                    {
                        if (wTable.TableName == aTableName)
                        {
                            continue;
                        }
                        foreach (ColumnDetail wKey in aKeyColumns)
                        {
                            if (wTable.Columns.Contains(wKey.Name) && wTable.Rows.Cast<DataRow>().Any(x => x.RowState != DataRowState.Deleted && !x.IsNull(wKey.Name) && Convert.ToString(x[wKey.Name], CultureInfo.InvariantCulture) == wKey.Value))
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            });
        }

        #endregion

        #region ICD codes

        private DataContainer Indications(Func<DataRow, bool> aFilter)
        {
            return Locked(() => new DataContainer() { Data = mData.Select("Indication", "l_indication", aFilter) });
        }

        public DataContainer FindIcdByIds(int[] aIndicationKeys)
        {
            return Indications(x => Is(x, "indication_key", x["indication_key"]) && aIndicationKeys.Contains((int)x["indication_key"]));
        }

        public DataContainer GetIndicationByKey(int aIndicationKey)
        {
            return Indications(x => Is(x, "indication_key", aIndicationKey));
        }

        public string FindIcdDescriptionById(int aIndicationKey)
        {
            DataSet wFound = GetIndicationByKey(aIndicationKey).Data;
            return wFound.Tables["l_indication"].Rows.Count == 0 ? null : wFound.Tables["l_indication"].Rows[0]["description"] as string;
        }

        /// <summary>
        /// The key of the code in the scheme, 0 when there is none.
        /// </summary>
        public int FindIcdCodeIdByNameAndScheme(string aCode, string aScheme, DateTime aDate)
        {
            DataSet wFound = Indications(x => Is(x, "indication_code", aCode) && Is(x, "coding_scheme", aScheme)).Data;
            return wFound.Tables["l_indication"].Rows.Count == 0 ? 0 : (int)wFound.Tables["l_indication"].Rows[0]["indication_key"];
        }

        public int FindIcd10IdByName(string aName, DateTime aDate)
        {
            return FindIcdCodeIdByNameAndScheme(aName, "ICD10", aDate);
        }

        public int GetIcdForSnomedMapValue(string aSnomedCode)
        {
            return Locked(() =>
            {
                DataRow wMap = mData.Get("SnomedMap").Tables["l_snomed_map"].Rows.Find(aSnomedCode);
                return wMap == null ? 0 : (int)wMap["indication_key"];
            });
        }

        #endregion

        #region Addresses

        private DataContainer Addresses(Func<DataRow, bool> aFilter)
        {
            return Locked(() => new DataContainer() { Data = mData.Select("AddressSearchResults", "l_address_search_results", aFilter) });
        }

        public DataContainer GetAddressFromZipcode(string aZipCode)
        {
            return Addresses(x => Is(x, "zipcode", aZipCode));
        }

        public DataContainer GetAddressFromCityState(string aCity, string aState, string aCountry)
        {
            return Addresses(x => string.Equals(x["city"] as string, aCity, StringComparison.OrdinalIgnoreCase) && Is(x, "state", aState) && (string.IsNullOrEmpty(aCountry) || Is(x, "country", aCountry)));
        }

        public DataContainer GetAllZipCodes(string aCounty)
        {
            return Addresses(x => string.Equals((x["county"] as string ?? "").Trim(), (aCounty ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public DataContainer GetCounties(string aZipCode)
        {
            return GetAddressFromZipcode(aZipCode);
        }

        /// <summary>
        /// One row per county and state.
        /// </summary>
        public DataContainer GetAllCounties()
        {
            HashSet<string> wSeen = new HashSet<string>();
            return Addresses(x => wSeen.Add((x["state_name"] as string) + "|" + (x["county"] as string)));
        }

        #endregion

        #region Studies

        /// <summary>
        /// The patient, visit, order and study data reached from the key: a study key gives its
        /// order, an order key (or order) the order, a visit key the visit's orders.
        /// </summary>
        private StudyContainer BuildContainer(string aFillBy, string aKey)
        {
            int wKey = int.Parse(aKey, CultureInfo.InvariantCulture);
            DataSet wStudy = mData.Empty("Study"), wOrder = mData.Empty("Order"), wVisit = mData.Empty("Visit"), wPatient = mData.Empty("Patient");
            int[] wOrderKeys;
            if (aFillBy == "StudyKey")
            {
                wOrderKeys = ToInts(mData.Get("Study").Tables["c_study"].Rows.Cast<DataRow>().Where(x => Is(x, "study_key", wKey)), "order_key");
            }
            else if (aFillBy == "VisitKey")
            {
                wOrderKeys = ToInts(mData.Get("Order").Tables["c_order"].Rows.Cast<DataRow>().Where(x => Is(x, "visit_key", wKey)), "order_key");
            }
            else
            {
                wOrderKeys = new int[] { wKey };
            }
            DataRow[] wOrders = mData.CopyRows(wOrder, "Order", "c_order", x => wOrderKeys.Contains((int)x["order_key"]));
            DataRow[] wItems = mData.CopyRows(wOrder, "Order", "c_order_item", x => Is(x, "order_key", x["order_key"]) && wOrderKeys.Contains((int)x["order_key"]));
            int[] wItemKeys = ToInts(wItems, "order_item_key");
            mData.CopyRows(wOrder, "Order", "c_order_item_certification", x => wItemKeys.Contains((int)x["order_item_key"]));
            mData.CopyRows(wOrder, "Order", "c_order_item_indication", x => Is(x, "order_item_key", x["order_item_key"]) && wItemKeys.Contains((int)x["order_item_key"]));
            mData.CopyRows(wOrder, "Order", "c_order_x_patient_flag", x => Is(x, "order_key", x["order_key"]) && wOrderKeys.Contains((int)x["order_key"]));

            // The study of the key comes first: it is the container's primary study.
            DataRow[] wStudies = mData.Get("Study").Tables["c_study"].Rows.Cast<DataRow>()
                .Where(x => Is(x, "order_key", x["order_key"]) && wOrderKeys.Contains((int)x["order_key"]))
                .OrderBy(x => aFillBy == "StudyKey" && Is(x, "study_key", wKey) ? 0 : 1).ToArray();
            foreach (DataRow wRow in wStudies)
            {
                wStudy.Tables["c_study"].ImportRow(wRow);
            }
            int[] wStudyKeys = ToInts(wStudies, "study_key");
            DataRow[] wStudyItems = mData.CopyRows(wStudy, "Study", "c_study_item", x => Is(x, "study_key", x["study_key"]) && wStudyKeys.Contains((int)x["study_key"]));
            int[] wStudyItemKeys = ToInts(wStudyItems, "study_item_key");
            mData.CopyRows(wStudy, "Study", "c_study_item_certification", x => Is(x, "study_item_key", x["study_item_key"]) && wStudyItemKeys.Contains((int)x["study_item_key"]));

            int[] wVisitKeys = ToInts(wOrders, "visit_key");
            DataRow[] wVisits = mData.CopyRows(wVisit, "Visit", "c_visit", x => wVisitKeys.Contains((int)x["visit_key"]));
            mData.CopyRows(wVisit, "Visit", "c_visit_x_patient_insurance", x => wVisitKeys.Contains((int)x["visit_key"]));
            int[] wGroupKeys = ToInts(mData.CopyRows(wVisit, "Visit", "c_financial_group", x => Is(x, "visit_key", x["visit_key"]) && wVisitKeys.Contains((int)x["visit_key"])), "financial_group_key");
            foreach (string wTable in new string[] { "c_financial_group_override", "c_financial_group_x_procedure_billing_code" })
            {
                mData.CopyRows(wVisit, "Visit", wTable, x => Is(x, "financial_group_key", x["financial_group_key"]) && wGroupKeys.Contains((int)x["financial_group_key"]));
            }
            int[] wPatientKeys = ToInts(wOrders, "patient_key").Concat(ToInts(wVisits, "patient_key")).Distinct().ToArray();
            mData.CopyRows(wPatient, "Patient", "c_patient", x => wPatientKeys.Contains((int)x["patient_key"]));
            foreach (string wTable in new string[] { "c_patient_insurance", "c_patient_x_flag", "c_patient_medication", "c_patient_drug_allergy", "c_patient_problem_list" })
            {
                mData.CopyRows(wPatient, "Patient", wTable, x => Is(x, "patient_key", x["patient_key"]) && wPatientKeys.Contains((int)x["patient_key"]));
            }
            foreach (DataSet wData in new DataSet[] { wStudy, wOrder, wVisit, wPatient })
            {
                wData.AcceptChanges();
            }
            return new StudyContainer() { patient = wPatient, visit = wVisit, order = wOrder, study = wStudy };
        }

        public StudyContainer GetStudyDataByKey(string aMainAction, string aFillBy, string aKey, string[] aTables, bool aLock, string aMachineName)
        {
            return Locked(() => { StudyContainer wContainer = BuildContainer(aFillBy, aKey); wContainer.IntendedUIAction = aMainAction; return wContainer; });
        }

        /// <summary>
        /// Stores the container's study rows over the stored ones; the notification hub is told of
        /// the saved study, the container's primary (first) one.
        /// </summary>
        public void UpdateStudyData(string aMainAction, StudyContainer aStudyData)
        {
            string wApiKey = GetDBActionSignalRServiceAPIKey();
            Locked(() =>
            {
                mData.Get("Study").Tables["c_study"].Merge(aStudyData.study.Tables["c_study"], false, MissingSchemaAction.Ignore);
                mData.Touch("Study");
                HubNotifier.StudyChanged(mData, aStudyData.study.Tables["c_study"].Rows[0], aMainAction, wApiKey);
            });
        }

        /// <summary>
        /// The same data as GetStudyDataByKey, each DataSet as its XML (schema and diffgram).
        /// </summary>
        public StudyContainerDTO GetBinaryStudyDataByKey(string aMainAction, string aFillBy, string aKey, string[] aTables, bool aLock, string aMachineName)
        {
            StudyContainer wContainer = GetStudyDataByKey(aMainAction, aFillBy, aKey, aTables, aLock, aMachineName);
            DataSet[] wDataSets = new DataSet[] { wContainer.patient, wContainer.visit, wContainer.order, wContainer.study };
            return new StudyContainerDTO()
            {
                DataSetNames = wDataSets.Select(x => x.DataSetName).ToArray(),
                DataSetBytes = wDataSets.Select(x =>
                {
                    using (MemoryStream wStream = new MemoryStream())
                    {
                        x.WriteXml(wStream, XmlWriteMode.WriteSchema);
                        return wStream.ToArray();
                    }
                }).ToArray()
            };
        }

        /// <summary>
        /// The studies linked with the study (same linked_id), the study itself included.
        /// </summary>
        public StudyContainer GetLinkedStudyRows(string aStudyKey)
        {
            return Locked(() =>
            {
                DataRow[] wLinked = LinkedStudies(int.Parse(aStudyKey, CultureInfo.InvariantCulture));
                DataSet wStudy = mData.Empty("Study");
                foreach (DataRow wRow in wLinked)
                {
                    wStudy.Tables["c_study"].ImportRow(wRow);
                }
                wStudy.AcceptChanges();
                return new StudyContainer() { study = wStudy };
            });
        }

        private DataRow[] LinkedStudies(int aStudyKey)
        {
            DataTable wStudies = mData.Get("Study").Tables["c_study"];
            DataRow wStudy = wStudies.Rows.Find(aStudyKey);
            if (wStudy == null)
            {
                return new DataRow[0];
            }
            if (wStudy.IsNull("linked_id"))
            {
                return new DataRow[] { wStudy };
            }
            return wStudies.Rows.Cast<DataRow>().Where(x => Is(x, "linked_id", wStudy["linked_id"])).ToArray();
        }

        public LinkedStudyTooltipData[] GetLinkedStudyTooltipData(int aStudyKey)
        {
            return Locked(() => LinkedStudies(aStudyKey).Select(x => new LinkedStudyTooltipData()
            {
                IsPrimary = Is(x, "study_key", aStudyKey),
                ProcedureCode = x["procedure_code"] as string,
                AccessionNumber = x["accession_number"] as string,
                StatusCode = x["status_code"] as string
            }).ToArray());
        }

        /// <summary>
        /// The other studies booked on the same modality at the same start as the study.
        /// </summary>
        public AppointmentConflictTooltipData GetAppointmentConflictTooltipData(int aStudyKey)
        {
            return Locked(() =>
            {
                DataTable wStudies = mData.Get("Study").Tables["c_study"];
                DataRow wStudy = wStudies.Rows.Find(aStudyKey);
                AppointmentConflictTooltipData wData = new AppointmentConflictTooltipData() { StudyItemConflicts = new StudyItemConflict[0] };
                if (wStudy == null)
                {
                    return wData;
                }
                wData.IsSchedulingConflictApproved = Is(wStudy, "scheduling_conflict_approved_flag", "Y");
                wData.StudyItemConflicts = wStudies.Rows.Cast<DataRow>()
                    .Where(x => x != wStudy && Is(x, "scheduled_modality_code", wStudy["scheduled_modality_code"]) && Is(x, "scheduled_start_date", wStudy["scheduled_start_date"]))
                    .Select(x => new StudyItemConflict() { ConflictDescription = string.Format("Study {0} ({1}) is booked on {2} at the same time. ", x["study_key"], x["procedure_code"], x["scheduled_modality_code"]) })
                    .ToArray();
                return wData;
            });
        }

        private DateTimeOffsetValue LastUpdated(string aDataSetName, string aTableName, object aKey)
        {
            return Locked(() =>
            {
                DataRow wRow = mData.Get(aDataSetName).Tables[aTableName].Rows.Find(aKey);
                return wRow == null || wRow.IsNull("last_updated") ? DateTimeOffsetValue.From(DateTimeOffset.MinValue) : DateTimeOffsetValue.From((DateTimeOffset)wRow["last_updated"]);
            });
        }

        public DateTimeOffsetValue GetLastUpdatedByStudy(int aStudyKey)
        {
            return LastUpdated("Study", "c_study", aStudyKey);
        }

        public DateTimeOffsetValue GetLastUpdatedByOrder(int aOrderKey)
        {
            return LastUpdated("Order", "c_order", aOrderKey);
        }

        public DateTimeOffsetValue GetLastUpdatedByOrderUM(int aOrderKey)
        {
            return LastUpdated("Order", "c_order", aOrderKey);
        }

        public UMTooltipData GetUMTooltipData(int aOrderKey)
        {
            return Locked(() =>
            {
                DataRow wOrder = mData.Get("Order").Tables["c_order"].Rows.Find(aOrderKey);
                if (wOrder == null)
                {
                    return null;
                }
                return new UMTooltipData()
                {
                    IsExamStat = Is(wOrder, "exam_stat_flag", "Y"),
                    UMAuthorizationNumber = wOrder["um_authorization_number"] as string,
                    UMPriority = wOrder["um_priority"] as string,
                    OrderItems = mData.Get("Order").Tables["c_order_item"].Rows.Cast<DataRow>().Where(x => Is(x, "order_key", aOrderKey)).Select(x => new OrderItemData()
                    {
                        HasUMFlag = Is(x, "um_flag", "Y"),
                        IsUMConfirmationRequired = Is(x, "um_confirmation_required_flag", "Y"),
                        WasUMConfirmationReceived = Is(x, "um_confirmation_received_flag", "Y"),
                        ProcedureCode = x["procedure_code"] as string,
                        ProcedureDescription = x["procedure_description"] as string,
                        LateralityCode = x["laterality_code"] as string,
                        UMStatusCode = x["um_status_code"] as string,
                        UMResolutionCode = x["um_resolution_code"] as string
                    }).ToArray()
                };
            });
        }

        public AUCTooltipData[] GetAUCTooltipData(int aOrderKey, int aStudyKey)
        {
            return Locked(() =>
            {
                DataRow wOrder = mData.Get("Order").Tables["c_order"].Rows.Find(aOrderKey);
                string wHardship = wOrder == null ? null : wOrder["auc_hardship_code"] as string;
                return mData.Get("Study").Tables["c_study"].Rows.Cast<DataRow>()
                    .Where(x => Is(x, "order_key", aOrderKey) && (aStudyKey <= 0 || Is(x, "study_key", aStudyKey)))
                    .Select(x => new AUCTooltipData()
                    {
                        ProcedureCode = x["procedure_code"] as string,
                        HardshipCode = wHardship,
                        AdherenceCodes = mData.Get("Study").Tables["c_study_item_certification"].Rows.Cast<DataRow>()
                            .Where(y => Is(y, "study_key", x["study_key"]) && !y.IsNull("auc_adherence_code")).Select(y => (string)y["auc_adherence_code"]).Distinct().ToArray()
                    }).ToArray();
            });
        }

        /// <summary>
        /// AUC is needed when the carrier and one of the billing codes both call for it.
        /// </summary>
        public bool IsAUCRequired(string aCarrierCode, string[] aBillingCodes)
        {
            return Locked(() =>
            {
                DataRow wCarrier = mData.Get("Carrier").Tables["l_carrier"].Rows.Find(aCarrierCode);
                return wCarrier != null && Is(wCarrier, "auc_required_flag", "Y")
                    && aBillingCodes.Select(x => mData.Get("BillingCode").Tables["l_billing_code"].Rows.Find(x)).Any(x => x != null && Is(x, "auc_required_flag", "Y"));
            });
        }

        public PatientAlertInfo[] GetPatientAlertInfo(int aPatientKey, int aOrderKey)
        {
            return Locked(() =>
            {
                Func<DataRow, int, PatientAlertInfo> wInfo = (x, aOrder) => new PatientAlertInfo()
                {
                    FlagCode = x["patient_flag_code"] as string,
                    OrderKey = aOrder,
                    Note = x["note"] as string,
                    LastUpdatedBy = x["last_updated_by_user_id"] as string,
                    LastUpdatedDate = DateTimeOffsetValue.From(x.IsNull("last_updated") ? DateTimeOffset.MinValue : (DateTimeOffset)x["last_updated"])
                };
                return mData.Get("Patient").Tables["c_patient_x_flag"].Rows.Cast<DataRow>().Where(x => Is(x, "patient_key", aPatientKey)).Select(x => wInfo(x, 0))
                    .Concat(mData.Get("Order").Tables["c_order_x_patient_flag"].Rows.Cast<DataRow>().Where(x => Is(x, "order_key", aOrderKey)).Select(x => wInfo(x, aOrderKey)))
                    .ToArray();
            });
        }

        private DataContainer Worklist(Func<DataRow, bool> aFilter)
        {
            return Locked(() => new DataContainer() { Data = mData.Select("Worklist", "c_client_worklist", aFilter) });
        }

        public DataContainer GetPatientFolder(int aPatientKey, string[] aColumns, bool aIncludeAll)
        {
            return Worklist(x => Is(x, "patient_key", aPatientKey));
        }

        public DataContainer GetPatientFolderByOrder(int aPatientKey, int aOrderKey, string[] aColumns, bool aIncludeAll)
        {
            return Worklist(x => Is(x, "patient_key", aPatientKey) && Is(x, "order_key", aOrderKey));
        }

        public DataContainer GetPatientFolderByStudy(int aPatientKey, int aOrderKey, int aStudyKey, string[] aColumns, bool aIncludeAll)
        {
            return Worklist(x => Is(x, "patient_key", aPatientKey) && Is(x, "order_key", aOrderKey) && Is(x, "study_key", aStudyKey));
        }

        /// <summary>
        /// A missing order or study key comes as -1 and matches any.
        /// </summary>
        public DataContainer GetMyFolderItem(int aMyFolderKey, int aPatientKey, int aOrderKey, int aStudyKey)
        {
            return Worklist(x => Is(x, "my_folder_key", aMyFolderKey) && Is(x, "patient_key", aPatientKey)
                && (aOrderKey < 0 || Is(x, "order_key", aOrderKey)) && (aStudyKey < 0 || Is(x, "study_key", aStudyKey)));
        }

        public DataContainer GetScanDocumentListByOrderKey(int aPatientKey, int aOrderKey)
        {
            return Locked(() => new DataContainer() { Data = mData.Select("ScanDocumentList", "c_vw_scan_document_list", x => Is(x, "patient_key", aPatientKey) && Is(x, "order_key", aOrderKey)) });
        }

        /// <summary>
        /// The change commands logged after the earliest action key up to the latest for the
        /// patient (and the order and study, when given).
        /// </summary>
        public string[] GetPatientModifications(long aEarliestActionKey, long aLatestActionKey, string aPatientId, string aIssuerOfPatientId, int aOrderKey, int aStudyKey)
        {
            return Locked(() => mData.Get("PatientAction").Tables["c_patient_action"].Rows.Cast<DataRow>()
                .Where(x => (long)x["action_key"] > aEarliestActionKey && (long)x["action_key"] <= aLatestActionKey
                    && Is(x, "patient_id", aPatientId) && Is(x, "issuer_of_patient_id", aIssuerOfPatientId)
                    && (aOrderKey <= 0 || Is(x, "order_key", aOrderKey)) && (aStudyKey <= 0 || Is(x, "study_key", aStudyKey)))
                .OrderBy(x => (long)x["action_key"]).Select(x => x["command"] as string).ToArray());
        }

        public byte[] GetDictation(int aDictationKey)
        {
            return Locked(() =>
            {
                DataRow wRow = mData.Get("Dictation").Tables["c_dictation"].Rows.Find(aDictationKey);
                return wRow == null ? null : wRow["audio"] as byte[];
            });
        }

        #endregion

        #region Eligibility and authorisations

        private DataSet Eligibility(Func<DataRow, bool> aRequests)
        {
            DataSet wResult = mData.Empty("EligibilityRequest");
            int[] wKeys = ToInts(mData.CopyRows(wResult, "EligibilityRequest", "c_eligibility_request", aRequests), "eligibility_request_key");
            mData.CopyRows(wResult, "EligibilityRequest", "c_eligibility_response", x => Is(x, "eligibility_request_key", x["eligibility_request_key"]) && wKeys.Contains((int)x["eligibility_request_key"]));
            wResult.AcceptChanges();
            return wResult;
        }

        /// <summary>
        /// Stores the new requests under new keys and returns the keys in the requests' order.
        /// </summary>
        public int[] SubmitEligiblityRequest(DataSet aEligibilityRequest)
        {
            return Locked(() =>
            {
                DataTable wStore = mData.Get("EligibilityRequest").Tables["c_eligibility_request"];
                List<int> wKeys = new List<int>();
                foreach (DataRow wRow in aEligibilityRequest.Tables["c_eligibility_request"].Rows)
                {
                    if (wRow.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    int wKey = (int)mData.NextKey("EligibilityRequest", "c_eligibility_request", "eligibility_request_key");
                    DataRow wNew = wStore.NewRow();
                    foreach (DataColumn wColumn in wRow.Table.Columns)
                    {
                        if (wStore.Columns.Contains(wColumn.ColumnName))
                        {
                            wNew[wColumn.ColumnName] = wRow[wColumn];
                        }
                    }
                    wNew["eligibility_request_key"] = wKey;
                    wNew["last_updated"] = DateTimeOffset.Now;
                    wStore.Rows.Add(wNew);
                    wKeys.Add(wKey);
                }
                mData.Touch("EligibilityRequest");
                return wKeys.ToArray();
            });
        }

        /// <summary>
        /// The requests of the comma-separated keys with their responses so far.
        /// </summary>
        public DataSet GetEligibilityByKeys(string aEligibilityRequestKeys, int aWaitSeconds)
        {
            int[] wKeys = aEligibilityRequestKeys.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x.Trim(), CultureInfo.InvariantCulture)).ToArray();
            return Locked(() => Eligibility(x => wKeys.Contains((int)x["eligibility_request_key"])));
        }

        public DataSet GetEligibilityByVisitKey(int aVisitKey)
        {
            return Locked(() => Eligibility(x => Is(x, "visit_key", aVisitKey)));
        }

        public DataSet GetEligibilityByAPIKey(string aAPIKey)
        {
            return Locked(() =>
            {
                int[] wKeys = ToInts(mData.Get("EligibilityRequest").Tables["c_eligibility_response"].Rows.Cast<DataRow>().Where(x => Is(x, "eligible_api_id", aAPIKey)), "eligibility_request_key");
                return Eligibility(x => wKeys.Contains((int)x["eligibility_request_key"]));
            });
        }

        public DataContainer GetAutoCertRequestResponseByKeys(int[] aAutoCertRequestKeys)
        {
            return Locked(() =>
            {
                DataSet wResult = mData.Empty("AutoCertRequestResponse");
                mData.CopyRows(wResult, "AutoCertRequestResponse", "c_auto_cert_request", x => aAutoCertRequestKeys.Contains((int)x["auto_cert_request_key"]));
                mData.CopyRows(wResult, "AutoCertRequestResponse", "c_auto_cert_response", x => Is(x, "auto_cert_request_key", x["auto_cert_request_key"]) && aAutoCertRequestKeys.Contains((int)x["auto_cert_request_key"]));
                wResult.AcceptChanges();
                return new DataContainer() { Data = wResult };
            });
        }

        /// <summary>
        /// Stores the requests and responses; new requests (negative keys) get keys, and the
        /// pairs of temporary and new key are returned.
        /// </summary>
        public KeyValuePairOfintint[] SaveAutoCertRequestResponse(DataSet aAutoCertRequestResponse)
        {
            return Locked(() =>
            {
                List<KeyValuePairOfintint> wNewKeys = new List<KeyValuePairOfintint>();
                DataSet wStore = mData.Get("AutoCertRequestResponse");
                foreach (DataRow wRow in aAutoCertRequestResponse.Tables["c_auto_cert_request"].Rows.Cast<DataRow>().Where(x => x.RowState != DataRowState.Deleted).ToArray())
                {
                    int wKey = (int)wRow["auto_cert_request_key"];
                    if (wKey < 0)
                    {
                        int wNew = (int)mData.NextKey("AutoCertRequestResponse", "c_auto_cert_request", "auto_cert_request_key");
                        wNewKeys.Add(new KeyValuePairOfintint() { key = wKey, value = wNew });
                        foreach (DataTable wTable in aAutoCertRequestResponse.Tables)
                        {
                            foreach (DataRow wChild in wTable.Rows.Cast<DataRow>().Where(x => x.RowState != DataRowState.Deleted && Is(x, "auto_cert_request_key", wKey)).ToArray())
                            {
                                wChild["auto_cert_request_key"] = wNew;
                            }
                        }
                    }
                    wStore.Tables["c_auto_cert_request"].LoadDataRow(wRow.ItemArray, true);
                }
                foreach (DataRow wRow in aAutoCertRequestResponse.Tables["c_auto_cert_response"].Rows.Cast<DataRow>().Where(x => x.RowState != DataRowState.Deleted))
                {
                    wStore.Tables["c_auto_cert_response"].ImportRow(wRow);
                }
                mData.Touch("AutoCertRequestResponse");
                return wNewKeys.ToArray();
            });
        }

        /// <summary>
        /// The fee of the billing code for the site and carrier in force on the date of service;
        /// no modifier matches a row without one (or "0"). Null when there is none.
        /// </summary>
        public string GetFeeValue(string aSite, string aCarrierCode, string aBillingCode, string aModifier, DateTime aDOS)
        {
            string wModifier = string.IsNullOrEmpty(aModifier) || aModifier == "0" ? "" : aModifier;
            return Locked(() =>
            {
                DataRow wFee = mData.Get("FeeSchedule").Tables["l_fee_schedule"].Rows.Cast<DataRow>().FirstOrDefault(x =>
                    Is(x, "site_code", aSite) && Is(x, "carrier_code", aCarrierCode) && Is(x, "billing_code", aBillingCode)
                    && ((x["modifier_code"] as string) ?? "").Replace("0", "") == wModifier.Replace("0", "")
                    && (x.IsNull("effective_date") || (DateTime)x["effective_date"] <= aDOS)
                    && (x.IsNull("expiration_date") || aDOS < (DateTime)x["expiration_date"]));
                if (wFee == null || wFee.IsNull("fee_amount"))
                {
                    return null;
                }
                return ((decimal)wFee["fee_amount"]).ToString(CultureInfo.InvariantCulture);
            });
        }

        public void ReportPriceUnavailable(int aEligibilityRequestKey, string aSiteCode, string aCarrierCode, string aBillingCode, string aModifier, decimal aFoundCost)
        {
            lock (mPricesUnavailable)
            {
                mPricesUnavailable.Rows.Add(aEligibilityRequestKey, aSiteCode, aCarrierCode, aBillingCode, aModifier, aFoundCost, DateTime.Now);
            }
            Console.WriteLine("Price unavailable: site {0}, carrier {1}, code {2}, modifier {3}, found {4}", aSiteCode, aCarrierCode, aBillingCode, aModifier, aFoundCost);
        }

        #endregion

        #region Configuration files, settings and logs

        public DataContainer GetConfigFile(string aNameSpace, string aFileName)
        {
            return Locked(() => new DataContainer() { Data = mData.Select("ConfigFile", "l_config_file", x => Is(x, "name_space", aNameSpace) && Is(x, "file_name", aFileName)) });
        }

        /// <summary>
        /// Stores each file by name space and file name, replacing the one stored before.
        /// </summary>
        public void UpdateConfigFile(DataSet aConfigFile)
        {
            Locked(() =>
            {
                DataTable wStore = mData.Get("ConfigFile").Tables["l_config_file"];
                foreach (DataRow wRow in aConfigFile.Tables["l_config_file"].Rows.Cast<DataRow>().Where(x => x.RowState != DataRowState.Deleted))
                {
                    foreach (DataRow wOld in wStore.Rows.Cast<DataRow>().Where(x => x.RowState != DataRowState.Deleted && Is(x, "name_space", wRow["name_space"]) && Is(x, "file_name", wRow["file_name"])).ToArray())
                    {
                        wOld.Delete();
                    }
                    DataRow wNew = wStore.NewRow();
                    foreach (DataColumn wColumn in wStore.Columns)
                    {
                        if (wRow.Table.Columns.Contains(wColumn.ColumnName))
                        {
                            wNew[wColumn] = wRow[wColumn.ColumnName];
                        }
                    }
                    wNew["last_updated"] = DateTimeOffset.Now;
                    wStore.Rows.Add(wNew);
                }
                mData.Touch("ConfigFile");
            });
        }

        public string GetDBActionSignalRServiceAPIKey()
        {
            return Locked(() =>
            {
                DataRow wRow = mData.Get("ServerSettings").Tables["l_server_setting"].Rows.Find("DBActionSignalRServiceAPIKey");
                return wRow == null ? null : wRow["value"] as string;
            });
        }

        public long CreateInterpreationBody(string aConfigData)
        {
            return Locked(() =>
            {
                long wKey = mData.NextKey("InterpretationBody", "c_interpretation_body", "interpretation_body_key");
                mData.Get("InterpretationBody").Tables["c_interpretation_body"].Rows.Add(wKey, aConfigData, DateTimeOffset.Now);
                mData.Touch("InterpretationBody");
                return wKey;
            });
        }

        /// <summary>
        /// Keeps each table of the DataSet by name, adding to (or with aReplace replacing) what
        /// was stored before under that name.
        /// </summary>
        public void InsertIntoUserTable(DataSet aData, bool aReplace)
        {
            lock (mUserTables)
            {
                foreach (DataTable wTable in aData.Tables)
                {
                    DataTable wStored;
                    if (aReplace || !mUserTables.TryGetValue(wTable.TableName, out wStored))
                    {
                        mUserTables[wTable.TableName] = wTable.Copy();
                    }
                    else
                    {
                        wStored.Merge(wTable, false, MissingSchemaAction.Add);
                    }
                }
            }
        }

        /// <summary>
        /// Records each occupant's chairs, replacing the occupant's earlier records of the same
        /// chair.
        /// </summary>
        public void UpdateChairOccupants(ChairOccupancy[] aChairOccupancies)
        {
            Locked(() =>
            {
                DataTable wStore = mData.Get("ChairOccupancy").Tables["c_chair_occupancy"];
                foreach (ChairOccupancy wOccupancy in aChairOccupancies.Where(x => x != null))
                {
                    wStore.LoadDataRow(new object[] { wOccupancy.ChairKey, wOccupancy.OccupantUserID, wOccupancy.ExpirationDate, wOccupancy.PrimaryChairFlag ? "Y" : "N" }, true);
                }
                mData.Touch("ChairOccupancy");
            });
        }

        public void UpdateTraceData(TraceInfo[] aTraceInfo)
        {
            Locked(() =>
            {
                DataTable wStore = mData.Get("TraceData").Tables["c_trace"];
                foreach (TraceInfo wTrace in aTraceInfo)
                {
                    wStore.Rows.Add(mData.NextKey("TraceData", "c_trace", "trace_key"), wTrace.Description, wTrace.Notes, wTrace.StartDate.ToDateTimeOffset(), wTrace.EndDate.ToDateTimeOffset(), wTrace.SourceDescription, wTrace.UserID, wTrace.MetaData);
                }
                mData.Touch("TraceData");
            });
        }

        public void WriteAuditLogMessage(string aMessage, string aNotes, int aPatientKey, int aVisitKey, int aOrderKey, int aStudyKey, bool aAlert)
        {
            Locked(() =>
            {
                mData.Get("AuditLog").Tables["c_audit_log"].Rows.Add(mData.NextKey("AuditLog", "c_audit_log", "audit_log_key"), aMessage, aNotes, aPatientKey, aVisitKey, aOrderKey, aStudyKey, aAlert ? "Y" : "N", null, DateTimeOffset.Now);
                mData.Touch("AuditLog");
            });
        }

        #endregion
    }
}
