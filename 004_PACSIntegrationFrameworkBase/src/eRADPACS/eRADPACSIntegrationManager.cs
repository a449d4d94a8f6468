using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using CommonLib;
using PACSIntegrationFramework.Base;

namespace PACSIntegrationFramework.eRADPACS
{
    /// <summary>
    /// The integration with the eRAD PACS viewer, which answers its iface pages (the /iface/*.jsp
    /// templates of CommonLib.PACSHelper) at the address of the active PACSServerObject. Replies
    /// are in the viewer's text format that PACSHelper.InterpretPACSResponse reads.
    /// </summary>
    public class eRADPACSIntegrationManager : IntegrationManager
    {
        public const string PACSType = "eRADPACS";
        public const string ConfigFileName = "PACSServers.xml";

        public static string LogoutURL { get { return "/iface/logoutUser.jsp?sessionid={0}"; } }
        public static string CloseViewURL { get { return "/iface/closeView.jsp?cView={0}&sessionid={1}"; } }
        public static string LockWorkstationURL { get { return "/iface/lockWorkstation.jsp?sessionid={0}"; } }
        public static string UnlockWorkstationURL { get { return "/iface/unlockWorkstation.jsp?sessionid={0}"; } }
        public static string StateURL { get { return "/iface/getState.jsp?sessionid={0}"; } }
        public static string CacheStudiesURL { get { return "/iface/cacheStudies.jsp?cField={0}&cDelimiter={1}&cList={2}&sessionid={3}"; } }
        public static string XkeysURL { get { return "/iface/xkeys.jsp?cKeys={0}"; } }

        /// <summary>
        /// The server last made active in this process; Messager sends to it.
        /// </summary>
        public static PACSServerObject ActiveServer { get; private set; }

        private PACSServerObject mActiveServer;

        public eRADPACSIntegrationManager()
        {
            mSupportsRemove = true;
            mSupportsLocking = true;
        }

        public override string getPACSType()
        {
            return PACSType;
        }

        public override bool IsPACSAvailable()
        {
            return mActiveServer != null && !String.IsNullOrEmpty(mActiveServer.URL);
        }

        /// <summary>
        /// Drops queued and active calls and the login session, so the next call logs in again.
        /// </summary>
        public override void Reset()
        {
            ClearActiveCalls();
            LoginSessionID = null;
            BaseCall.LoginSessionID = null;
            mPacsIsConfused = false;
            CurrentSessionInfo = null;
        }

        /// <summary>
        /// Loads the eRADPACS servers of PACSServers.xml (a list of PACSServerObject elements).
        /// </summary>
        public override void Initialize(Control aControl, string aUserDataPath)
        {
            base.Initialize(aControl, aUserDataPath);
            XmlDocument doc = GetConfigDocument(ConfigFileName);
            if (doc != null)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PACSServerObject));
                foreach (XmlNode node in doc.SelectNodes("//PACSServerObject"))
                {
                    PACSServerObject server = (PACSServerObject)serializer.Deserialize(new XmlNodeReader(node));
                    if (server.PACSServerType == PACSType)
                    {
                        addPACSServer(server.PACSServerCode, server);
                    }
                }
            }
        }

        /// <summary>
        /// A server with caching enabled gets its cache manager.
        /// </summary>
        public override void addPACSServer(string aServerCode, PACSServerObject aObject)
        {
            base.addPACSServer(aServerCode, aObject);
            if (aObject.CacheEnabled && !mCacheManagers.ContainsKey(aServerCode))
            {
                mCacheManagers[aServerCode] = new eRADPACSCacheManager(this, aServerCode, mBaseControl);
            }
        }

        protected override void setActivePACSServer(string aPACSServerCode)
        {
            mPACSServers.TryGetValue(aPACSServerCode, out mActiveServer);
            ActiveServer = mActiveServer;
            LoginSessionID = null;
        }

        public PACSServerObject ActivePACSServer
        {
            get { return mActiveServer; }
        }

        /// <summary>
        /// The viewer knows a study by its external id when it has one, else by accession number.
        /// </summary>
        public override string GetId(PACSStudyIDs aStudyId)
        {
            return string.IsNullOrEmpty(aStudyId.ExternalID) ? aStudyId.AccessionNumber : aStudyId.ExternalID;
        }

        public static string BaseURL(PACSServerObject aServer)
        {
            return (String.IsNullOrEmpty(aServer.Protocol) ? "http" : aServer.Protocol) + "://" + aServer.URL + (aServer.Port.HasValue ? ":" + aServer.Port.Value : "");
        }

        /// <summary>
        /// Posts to one iface page of a server and reads the reply with PACSHelper.InterpretPACSResponse:
        /// Item1 the result ("OK", "FAILED"), Item2 the rows, Item3 the error text.
        /// </summary>
        public static Tuple<string, DataSet, string> Ask(CommonLib.Net.URLCaller aCaller, PACSServerObject aServer, string aPathAndQuery, string aContent, string aTableName, params string[] aColumns)
        {
            string response = aCaller.Call(BaseURL(aServer) + aPathAndQuery, aContent ?? "", "application/x-www-form-urlencoded", "POST", "utf-8", false);
            return PACSHelper.InterpretPACSResponse(response, aTableName, aColumns);
        }

        public Tuple<string, DataSet, string> Ask(string aPathAndQuery, string aContent, string aTableName, params string[] aColumns)
        {
            return Ask(URLCaller, mActiveServer, aPathAndQuery, aContent, aTableName, aColumns);
        }

        public static string Escape(object aValue)
        {
            return Uri.EscapeDataString(aValue == null ? "" : aValue.ToString());
        }

        public override LoginCall createLoginCall(object aControl, string aUserName, string aPassword, string aServerName)
        {
            return new eRADLoginCall(this, aControl, aUserName, aPassword, aServerName);
        }

        /// <summary>
        /// Logs in with the credentials last used; without any the login dialog asks for them.
        /// </summary>
        public override LoginCall createLoginCall(object aControl, string aServerName)
        {
            return new eRADLoginCall(this, aControl, mPreviousUserName, mPreviousPassword == null ? null : mPreviousPassword.ToManagedString(), aServerName);
        }

        public override LogoffCall createLogoffCall()
        {
            return new eRADLogoffCall(this);
        }

        public override ShowStudyCall createShowStudyCall(SessionInfo aForm, string aPatientID, PACSStudyIDsList aPrimaryStudies, PACSStudyIDsList aPriorsToLoad, PACSStudyIDsList aOtherRelevantPriors)
        {
            return new eRADShowStudyCall(this, aForm, aPatientID, aPrimaryStudies, aPriorsToLoad, aOtherRelevantPriors);
        }

        public override CloseViewSessionCall createCloseViewSessionCall(SessionInfo aForm)
        {
            return new eRADCloseViewSessionCall(this, aForm);
        }

        public override LockWorkstationCall createLockWorkstationCall(object aControl)
        {
            return new eRADLockWorkstationCall(this, aControl);
        }

        public override UnlockWorkstationCall createUnlockWorkstationCall(object aControl)
        {
            return new eRADUnlockWorkstationCall(this, aControl);
        }

        public override GetStateCall createGetStateCall()
        {
            return new eRADGetStateCall(this);
        }
    }
}
