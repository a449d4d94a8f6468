/*
 * Hooks this scanner object up to the CoreScanner service. First the barcode and plug-and-play
 * events are bound to their handlers, and only then does a command ask the service to send those
 * event kinds.
 */
using CoreScanner;

namespace AudioLib.Dictation.Devices
{
    public partial class MotorolaSymbolBarcodeInputDevice
    {
        /// <summary>
        /// Joins the barcode and plug-and-play handlers and registers them with the scanner
        /// service (event ids 1 barcode, 4 plug-and-play).
        /// </summary>
        private void SubscribeToEvents()
        {
            // Each handler is removed before it is added, so calling this method again still
            // leaves exactly one subscription and no event runs a handler twice.
            mCoreScanner.BarcodeEvent -= mCoreScanner_BarcodeEvent;
            mCoreScanner.BarcodeEvent += mCoreScanner_BarcodeEvent;
            mCoreScanner.PNPEvent -= mCoreScanner_PNPEvent;
            mCoreScanner.PNPEvent += mCoreScanner_PNPEvent;

            int status;
            string outXML;
            string inXML = "<inArgs>" +
                                "<cmdArgs>" +
                                    "<arg-int>2</arg-int>" +
                                    "<arg-int>1,4</arg-int>" +
                                "</cmdArgs>" +
                            "</inArgs>";
            mCoreScanner.ExecCommand(1001, ref inXML, out outXML, out status);
        }
    }
}
