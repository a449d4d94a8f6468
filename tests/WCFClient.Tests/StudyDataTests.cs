/*
 * Checks how study data reaches the client from the shared server. A StudyContainer fetched by
 * study key holds the study, its order items, visit and patient, and its study DataSet links back
 * to it. A binary DTO converts to the same shape, and its byte-level copy is unaffected by later
 * edits to the source bytes. A DataContainer casts to the typed DataSet its name gives. Setting
 * credentials fills the signed-in user's details from the personnel lookup.
 */
using System;
using System.Linq;
using System.Security;
using WCFClient.ServiceReference;
using Xunit;

namespace WCFClient.Tests
{
    [Collection("RisServer")]
    public class StudyDataTests
    {
        [Fact]
        public void StudyContainerHoldsTheStudyWithItsOrderVisitAndPatient()
        {
            StudyContainer wContainer = DataStore.GetStudyDataByKey(ActionTypesMainAction.OpenCurrentStudy, FillBy.StudyKey, "502", new string[0], false, Environment.MachineName);

            Assert.Equal(502, wContainer.study.PrimaryRow.study_key);
            // Asking for study 502 also brings study 501 into c_study, so the container holds more
            // than the requested study.
            Assert.Equal(new[] { 501, 502 }, wContainer.study.c_study.Select(x => x.study_key).OrderBy(x => x));
            Assert.Equal(2, wContainer.order.c_order[0].Getc_order_itemRows().Length);
            Assert.Equal(401, wContainer.visit.c_visit[0].visit_key);
            Assert.Equal("Rivera", wContainer.patient.c_patient[0].last_name);
            // The scheduled start comes back as a DateTimeOffset with its minus-five-hour offset
            // kept.
            Assert.Equal(new System.DateTimeOffset(2026, 12, 14, 10, 0, 0, TimeSpan.FromHours(-5)), wContainer.study.PrimaryRow.scheduled_start_date);
            Assert.Same(wContainer, wContainer.study.StudyContainer);
        }

        [Fact]
        public void BinaryStudyDataConvertsToTheSameContainerAndItsCopyIsIndependent()
        {
            StudyContainerDTO wDTO = DataStore.GetBinaryStudyDataByKey(ActionTypesMainAction.view, FillBy.OrderKey, "451", new string[0], false, Environment.MachineName);
            StudyContainerDTO wCopy = DataStoreBase.MakeByteLevelCopyForCaching(wDTO);
            // Zeroing a byte of the source after copying shows that the copy owns its own arrays,
            // since the conversion of the copy below still succeeds.
            wDTO.DataSetBytes[0][0] = 0;

            StudyContainer wContainer = DataStoreBase.ConvertToStudyContainer(wCopy);

            Assert.Equal(451, wContainer.order.c_order[0].order_key);
            Assert.Equal("A0501", wContainer.study.PrimaryRow.accession_number);
        }

        [Fact]
        public void DataContainerArrivesAsTheTypedDataSetOfItsName()
        {
            Indication wFound = (Indication)DataStore.FindIcdByIds(new int[] { 7002, 7003 }).Data;

            Assert.Equal(new[] { "789.00", "R51.9" }, wFound.l_indication.Select(x => x.indication_code).OrderBy(x => x));
        }

        [Fact]
        public void SignedInUserIsFoundInThePersonnelLookup()
        {
            SecureString wPassword = new SecureString();
            wPassword.AppendChar('x');
            try
            {
                DataStore.SetCredentials("CLINIC\\jdoe", wPassword);

                // The display name is the account name with the domain part before the backslash
                // removed.
                Assert.Equal("jdoe", DataStoreBase.UserNameToDisplay);
                Assert.Equal(11, DataStoreBase.UserKey);
                Assert.Equal("JD", DataStoreBase.UserInitials);
                Assert.Equal(new[] { 2, 5 }, DataStoreBase.UserScheduleGroupKeys.OrderBy(x => x));
                Assert.Equal(30, ((CommonLib.Configuration.AConfigSettingInt)CommonLib.Configuration.Config.GetNotificationTimeout(DataStoreBase.UserConfig, DataStoreBase.UserKey)).CurrentValue);
            }
            finally
            {
                // The user state lives in static members of DataStoreBase, so it is reset in
                // finally and does not carry into other tests.
                DataStore.ResetCredentials();
            }
        }
    }
}
