/*
 * Connects to barcode scanners through the CoreScanner COM library and forwards each decoded scan
 * to a handler chosen by name from user configuration. SetUserConfigBarCodeMode picks the handler,
 * and each constructed instance opens the shared scanner object, sets up connected devices and,
 * when Open succeeds, subscribes to events. Scan events arrive as XML, and their hex-encoded label
 * is turned into a string before it reaches BarCodeEvent. Device plug events re-run the same
 * device setup, and trace messages go through one formatter that adds the current user name.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using CoreScanner;
using CommonLib;
using CommonLib.Configuration;
using WCFClient;
using System.Xml;

#endregion

namespace AudioLib.Dictation.Devices
{
    public partial class MotorolaSymbolBarcodeInputDevice
    {
        /// <summary>
        /// One scanner object shared by every instance; Initialize creates it only when it is still
        /// null, so later instances reuse it.
        /// </summary>
        static private CCoreScanner mCoreScanner;

        /// <summary>
        /// Static, so all instances forward scans to the same handler; while it is null,
        /// mCoreScanner_BarcodeEvent drops scans without decoding them.
        /// </summary>
        public static BarCodeDeviceInvocableEventHandler mBarCodeEvent = null;
        public static BarCodeDeviceInvocableEventHandler BarCodeEvent
        {
            set { mBarCodeEvent = value; }
            get { return mBarCodeEvent; }
        }

        public delegate void BarCodeEventHandler(string aBarCode);

        public static void SetUserConfigBarCodeMode()
        {
            // Must run before scans are expected, because it is the only shown code that fills the
            // handler from the stored user setting.
            mBarCodeEvent = AssignSpeechMikeBarCodeEvents((Config.GetSpeechMikeBarCodeEvent(DataStoreBase.UserConfig, DataStoreBase.UserKey) as AConfigSettingString).CurrentValue);
        }

        /// <summary>
        /// Resolves the configured string as the name of a public method on BarCodeEvents and binds
        /// it as a static delegate. An unknown name shows a message and returns null, which turns
        /// barcode forwarding off. Overloaded names make GetMethod throw, and an instance method
        /// makes CreateDelegate throw.
        /// </summary>
        private static BarCodeDeviceInvocableEventHandler AssignSpeechMikeBarCodeEvents(string aConfigValue)
        {
            MethodInfo handler = typeof(BarCodeEvents).GetMethod(aConfigValue);

            if (handler == null)
            {
                RadMessageBoxHelper.BeginShowMessageBox("Value " + aConfigValue + " is not a value for Speech Mic barcode events", null);
                return null;
            }
            return Delegate.CreateDelegate(typeof(BarCodeDeviceInvocableEventHandler), handler) as BarCodeDeviceInvocableEventHandler;
        }

        public MotorolaSymbolBarcodeInputDevice()
        {
            Initialize();
        }

        /// <summary>
        /// Open must come before the event subscription and the scanner count. A COMException is
        /// logged as information, not as an error, and any other exception is logged as an error;
        /// neither is rethrown, so the constructor always completes.
        /// </summary>
        private void Initialize()
        {
            try
            {
                if (mCoreScanner == null)
                {
                    mCoreScanner = new CCoreScannerClass();
                }

                short[] scannerTypes = new short[1];          // Scanner Types you are interested in
                scannerTypes[0] = 1;                          // 1 for all scanner types
                short numberOfScannerTypes = 1;               // Size of the scannerTypes array
                int status;                                   // Extended API return code

                mCoreScanner.Open(0, scannerTypes, numberOfScannerTypes, out status);

                // Check the CoreScanner API status
                if (status == 0)
                {
                    logMotorolaSymbolBarcodeInputDeviceTraceMessage("Motorola barcode scanner", "Open successful");
                }
                else
                {
                    logMotorolaSymbolBarcodeInputDeviceTraceMessage("Motorola barcode scanner", "Open failed");
                }

                // If Open API is successful, subscribe for barcode and pnp events
                if (status == 0)
                {
                    // Subscription and the device count are reached only when Open returns status
                    // 0. With any other status, control falls through straight to
                    // InitializeDevices.
                    SubscribeToEvents();

                    // get count of connected and turned on scanners
                    short numOfScanners = GetDeviceCount();

                    if (numOfScanners <= 0)
                    {
                        logMotorolaSymbolBarcodeInputDeviceTraceMessage("Motorola barcode scanner", "No devices connected");
                        // Leaving here skips InitializeDevices. The PNP handler runs setup later
                        // when a scanner connects.
                        return;
                    }
                }

                InitializeDevices();
            }
            catch (COMException e)
            {
                Logger.WriteInformation("Installation of the Motorola barcode scanner software not found:" + e.ToString());
            }
            catch (Exception e)
            {
                Logger.WriteError("Error initializing Motorola barcode scanner:" + e.ToString());
            }
        }

        /// <summary>
        /// Initial setup to be performed for the connected scanner. It switches
        /// the scanner to the configured host mode.
        /// </summary>
        private void InitializeDevices()
        {
            int status;
            int opCode = 6200;
            string outXML;
            string inXML = "<inArgs>" +
                                "<scannerID>1</scannerID>" +
                                "<cmdArgs>" +
                                    "<arg-string>XUA-45001-1</arg-string>" +
                                    "<arg-bool>TRUE</arg-bool>" +
                                    "<arg-bool>FALSE</arg-bool>" +
                                "</cmdArgs>" +
                            "</inArgs>";

            // The status and the output XML are not checked, so the trace below is written
            // whatever the command returns.
            mCoreScanner.ExecCommand(opCode, ref inXML, out outXML, out status);

            logMotorolaSymbolBarcodeInputDeviceTraceMessage("Motorola barcode scanner", "Device initialized");
        }

        /// <summary>
        /// Event to represent device status change
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="ppnpData"></param>
        private void mCoreScanner_PNPEvent(short eventType, ref string ppnpData)
        {
            // Only event type 1 is treated as a disconnect. Every other value counts as a connect
            // and triggers device setup again.
            if (eventType == 1)
            {
                logMotorolaSymbolBarcodeInputDeviceTraceMessage("Motorola barcode scanner", "Device disconnected");
            }
            else
            {
                logMotorolaSymbolBarcodeInputDeviceTraceMessage("Motorola barcode scanner", "Device connected");
                InitializeDevices();
            }
        }

        private short GetDeviceCount()
        {
            short deviceCount = 0;

            try
            {
                string connectedScanners;
                short numOfScanners;
                // Preallocated buffer of 255 ids for the COM call to fill. Only the returned count
                // is used here.
                int[] scannerIds = new int[255];
                int status;

                mCoreScanner.GetScanners(out numOfScanners, scannerIds, out connectedScanners, out status);

                deviceCount = numOfScanners;
            }
            catch (Exception e)
            {
                // Any failure reports zero devices, which makes Initialize log that nothing is
                // connected and return early.
                deviceCount = 0;
                Logger.WriteError("Error getting deivce count Motorola barcode scanner:" + e.ToString());
            }

            return deviceCount;
        }

        private void mCoreScanner_BarcodeEvent(short eventType, ref string pscanData)
        {
            logMotorolaSymbolBarcodeInputDeviceTraceMessage("Motorola barcode scanner", "Motorola barcode scanner: Barcode event received: " + pscanData);

            if (BarCodeEvent != null)
            {
                // The label is decoded only when a handler is set. Malformed XML or a missing
                // element throws out of this event method.
                string barcodeData = ShowBarcodeLabel(pscanData);
                logMotorolaSymbolBarcodeInputDeviceTraceMessage("Motorola barcode scanner", "Barcode data: " + barcodeData);
                BarCodeEvent(barcodeData);
            }
        }

        /// <summary>
        /// Reads the first datalabel element as space-separated hex tokens and turns each token
        /// into one character. For example, "0x41 0x42" gives "AB", because Convert.ToInt32 with
        /// base 16 accepts the 0x prefix. The first empty token, for instance from a double space,
        /// ends decoding, so later tokens are ignored. A missing datalabel or datatype element
        /// makes Item(0) return null and causes a NullReferenceException.
        /// </summary>
        private string ShowBarcodeLabel(string strXml)
        {
            Debug.WriteLine("Initial XML" + strXml);
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, external resources referenced by the XML are not loaded.
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(strXml);
            String strDecode = string.Empty;
            String[] strDecodeOut;
            string strDecodeDataTemp = xmldoc.DocumentElement.GetElementsByTagName("datalabel").Item(0).InnerText;
            string strBarcodeType = xmldoc.DocumentElement.GetElementsByTagName("datatype").Item(0).InnerText;
            strDecodeOut = strDecodeDataTemp.Split(' ');
            foreach (string i in strDecodeOut)
            {
                if (string.IsNullOrEmpty(i))
                    break;
                strDecode = strDecode + ((char)Convert.ToInt32(i, 16)).ToString();
            }
            Console.WriteLine("CoreScanner API: Barcode value =" + strDecode);
            return strDecode;
        }

        /// <summary>
        /// Same parsing and decoding as ShowBarcodeLabel, giving the same string for the same XML.
        /// </summary>
        private string GetDeviceNameAndModel(string strXml)
        {
            Debug.WriteLine("Initial XML" + strXml);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(strXml);
            String strDecode = string.Empty;
            String[] strDecodeOut;
            string strDecodeDataTemp = xmldoc.DocumentElement.GetElementsByTagName("datalabel").Item(0).InnerText;
            string strBarcodeType = xmldoc.DocumentElement.GetElementsByTagName("datatype").Item(0).InnerText;
            strDecodeOut = strDecodeDataTemp.Split(' ');
            foreach (string i in strDecodeOut)
            {
                if (string.IsNullOrEmpty(i))
                    break;
                strDecode = strDecode + ((char)Convert.ToInt32(i, 16)).ToString();
            }

            Console.WriteLine("CoreScanner API: Barcode value =" + strDecode);
            return strDecode;
        }

        static private void logMotorolaSymbolBarcodeInputDeviceTraceMessage(string aDevice, string aMsg)
        {
            // With user "kim", device "Motorola barcode scanner" and message "Open successful",
            // this produces "User: kim  - MotorolaSymbolBarcodeInputDevice: Motorola barcode
            // scanner  Event: Open successful".
            string msg2 = String.Format("User: {0}  - MotorolaSymbolBarcodeInputDevice: {1}  Event: {2}",
                                            DataStoreBase.UserName, aDevice, aMsg);
            Logger.WriteVerbose(msg2);
        }
    }
}
