using System.Data;
using WCFClient.ServiceReference;

namespace WCFClient
{
    /// <summary>
    /// Per-user data read straight from the server.
    /// </summary>
    public static class rRisData
    {
        /// <summary>
        /// The user's settings as the server holds them now.
        /// </summary>
        public static UserConfig GetUserConfigDetailsbyUserKey(int aUserKey)
        {
            return DataStore.GetUserConfigByUserKey(aUserKey);
        }

        /// <summary>
        /// Adds the user's group memberships from the server to the DataSet.
        /// </summary>
        public static void MergeIn(UserXUserGroup aUserXUserGroup, int aUserKey)
        {
            UserXUserGroup wFound = DataStore.GetUserGroupsByUserKey(aUserKey);
            lock (aUserXUserGroup)
            {
                aUserXUserGroup.Merge(wFound, false, MissingSchemaAction.Ignore);
                aUserXUserGroup.AcceptChanges();
            }
        }
    }
}
