// Stands in for the barcode scanner service library (CoreScanner): CCoreScanner / CCoreScannerClass.
// A plain stand-in: ScannerService plays the scanner service - scanners are attached and
// detached there and read barcodes - and every opened CCoreScanner registered for events gets
// the barcode (scan data XML with the label as space-separated hex bytes) and plug-and-play events.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace CoreScanner
{
    public delegate void _ICoreScannerEvents_BarcodeEventEventHandler(short eventType, ref string pscanData);
    public delegate void _ICoreScannerEvents_PNPEventEventHandler(short eventType, ref string ppnpData);

    public interface CCoreScanner
    {
        event _ICoreScannerEvents_BarcodeEventEventHandler BarcodeEvent;
        event _ICoreScannerEvents_PNPEventEventHandler PNPEvent;
        void Open(int reserved, short[] sfScannerTypesArray, short lengthOfScannerTypesArray, out int status);
        void Close(int appHandle, out int status);
        void GetScanners(out short numberOfScanners, int[] sfScannerIDList, out string outXML, out int status);
        void ExecCommand(int opcode, ref string inXML, out string outXML, out int status);
    }

    /// <summary>The stand-in scanner service.</summary>
    public static class ScannerService
    {
        internal static readonly List<int> Scanners = new List<int>();
        internal static readonly List<CCoreScannerClass> Clients = new List<CCoreScannerClass>();
        private static int sNextId = 1;

        public static int Attach()
        {
            int wId;
            lock (Scanners) { wId = sNextId++; Scanners.Add(wId); }
            Broadcast(c => c.RaisePnp(0, wId));
            return wId;
        }

        public static void Detach(int aScannerId)
        {
            lock (Scanners) Scanners.Remove(aScannerId);
            Broadcast(c => c.RaisePnp(1, aScannerId));
        }

        /// <summary>A scanner reads a barcode of the given type (e.g. 8 for Code 128).</summary>
        public static void Read(int aScannerId, string aLabel, int aDataType = 8)
        {
            var wHex = new StringBuilder();
            foreach (char c in aLabel) wHex.Append(wHex.Length == 0 ? "" : " ").Append("0x").Append(((int)c).ToString("X2"));
            string wXml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><outArgs><scannerID>" + aScannerId + "</scannerID><arg-xml><scandata>" +
                          "<datatype>" + aDataType + "</datatype><datalabel>" + wHex + "</datalabel></scandata></arg-xml></outArgs>";
            Broadcast(c => c.RaiseBarcode(wXml));
        }

        private static void Broadcast(Action<CCoreScannerClass> aSend)
        {
            List<CCoreScannerClass> wClients;
            lock (Clients) wClients = Clients.FindAll(c => c.IsOpen);
            foreach (var wClient in wClients) aSend(wClient);
        }
    }

    public class CCoreScannerClass : CCoreScanner
    {
        public const int REGISTER_FOR_EVENTS = 1001;
        public const int UNREGISTER_FOR_EVENTS = 1002;
        public const int DEVICE_SWITCH_HOST_MODE = 6200;
        public const int SUBSCRIBE_BARCODE = 1;
        public const int SUBSCRIBE_PNP = 4;

        internal bool IsOpen;
        private int mSubscribed;
        public event _ICoreScannerEvents_BarcodeEventEventHandler BarcodeEvent;
        public event _ICoreScannerEvents_PNPEventEventHandler PNPEvent;

        public void Open(int reserved, short[] sfScannerTypesArray, short lengthOfScannerTypesArray, out int status)
        {
            if (sfScannerTypesArray == null || lengthOfScannerTypesArray < 1 || sfScannerTypesArray.Length < lengthOfScannerTypesArray) { status = 1; return; }
            IsOpen = true;
            lock (ScannerService.Clients) if (!ScannerService.Clients.Contains(this)) ScannerService.Clients.Add(this);
            status = 0;
        }

        public void Close(int appHandle, out int status)
        {
            IsOpen = false;
            lock (ScannerService.Clients) ScannerService.Clients.Remove(this);
            status = 0;
        }

        public void GetScanners(out short numberOfScanners, int[] sfScannerIDList, out string outXML, out int status)
        {
            lock (ScannerService.Scanners)
            {
                numberOfScanners = (short)ScannerService.Scanners.Count;
                var wXml = new StringBuilder("<scanners>");
                for (int i = 0; i < ScannerService.Scanners.Count && i < sfScannerIDList.Length; i++)
                {
                    sfScannerIDList[i] = ScannerService.Scanners[i];
                    // Each scanner gets only its scannerID. The real scanner service also lists
                    // details such as the serial and model number.
                    wXml.Append("<scanner type=\"SNAPI\"><scannerID>").Append(ScannerService.Scanners[i]).Append("</scannerID></scanner>");
                }
                outXML = wXml.Append("</scanners>").ToString();
            }
            status = IsOpen ? 0 : 1;
        }

        /// <summary>
        /// Opcodes: 1001/1002 register/unregister for events (cmdArgs: count, then a comma list of
        /// 1 barcode, 4 pnp); 6200 switches a scanner's host mode. Status 0 on success.
        /// </summary>
        public void ExecCommand(int opcode, ref string inXML, out string outXML, out int status)
        {
            outXML = "<outArgs></outArgs>";
            status = 1;
            if (!IsOpen) return;
            var wArgs = new XmlDocument { XmlResolver = null };
            wArgs.LoadXml(inXML);
            switch (opcode)
            {
                case REGISTER_FOR_EVENTS:
                case UNREGISTER_FOR_EVENTS:
                    XmlNodeList wInts = wArgs.GetElementsByTagName("arg-int");
                    if (wInts.Count < 2) return;
                    int wMask = 0;
                    foreach (string wEvent in wInts[1].InnerText.Split(','))
                        wMask |= 1 << (int.Parse(wEvent.Trim()) - 1);
                    mSubscribed = opcode == REGISTER_FOR_EVENTS ? mSubscribed | wMask : mSubscribed & ~wMask;
                    status = 0;
                    return;
                case DEVICE_SWITCH_HOST_MODE:
                    XmlNodeList wId = wArgs.GetElementsByTagName("scannerID");
                    lock (ScannerService.Scanners)
                        status = wId.Count > 0 && ScannerService.Scanners.Contains(int.Parse(wId[0].InnerText)) ? 0 : 1;
                    return;
            }
        }

        internal void RaiseBarcode(string aXml)
        {
            if ((mSubscribed & (1 << (SUBSCRIBE_BARCODE - 1))) != 0) BarcodeEvent?.Invoke(1, ref aXml);
        }

        internal void RaisePnp(short aType, int aScannerId)
        {
            string wXml = "<outArgs><scannerID>" + aScannerId + "</scannerID></outArgs>";
            if ((mSubscribed & (1 << (SUBSCRIBE_PNP - 1))) != 0) PNPEvent?.Invoke(aType, ref wXml);
        }
    }
}
