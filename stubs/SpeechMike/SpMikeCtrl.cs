// Stands in for the SpeechMike SDK control (PIA.SpMikeCtrl): SpeechMikeControlClass, its event
// interface and enumerations. A plain stand-in: SpeechMikeHardware plays the USB bus - devices
// are plugged in and out there, their buttons and pedals pressed and barcodes scanned - and every
// activated control receives the resulting events. LED states and foot-pedal messages are kept
// per device.
using System;
using System.Collections.Generic;

namespace PIA.SpMikeCtrl
{
    public enum spmControlDeviceEvent
    {
        spmcNONE = 0,
        spmEventRec = 1, spmEventRecRelease = 2,
        spmEventStop = 3, spmEventStopRelease = 4,
        spmEventPlay = 5, spmEventPlayRelease = 6,
        spmEventRw = 7, spmEventRwRelease = 8,
        spmEventFf = 9, spmEventFfRelease = 10,
        spmEventEOL = 11, spmEventEOLRelease = 12,
        spmEventInstr = 13, spmEventInstrRelease = 14,
        spmEventInsOvr = 15, spmEventInsOvrRelease = 16,
        spmEventFunction1 = 17, spmEventFunction1Release = 18,
        spmEventFunction2 = 19, spmEventFunction2Release = 20,
        spmEventFunction3 = 21, spmEventFunction3Release = 22,
        spmEventFunction4 = 23, spmEventFunction4Release = 24,
        spmEventCommand = 25, spmEventCommandRelease = 26,
        spmEventTrigger = 27, spmEventTriggerRelease = 28,
        // messages a foot-controller pedal can be set to send
        spmcESTOP = 100, spmcESTOPReleased = 101,
        spmcESTOP_TOGGLE = 102,
        spmcRECORD_START = 103, spmcRECORD_STARTReleased = 104,
        spmcRECORD_TOGGLE = 105,
        spmcREWIND_TOGGLE = 106,
        spmcPLAY_START = 107, spmcPLAY_STARTReleased = 108
    }

    public enum spmDeviceID { spmFOOT_CONTROLLER = 3 }
    public enum DataDeviceType { All = 0, SpeechMikeII = 1, SpeechMikeIII = 2, FootPedal = 3 }
    public enum SpeechMikeDevice { SpeechMike = 0, SpeechMikeInsOvrButton = 1 }
    public enum spmLEDColor { spmLEDColorRed = 0, spmLEDColorGreen = 1 }
    public enum spmLEDState { spmLEDStateOff = 0, spmLEDStateOn = 1, spmLEDStateSlowBlink = 2 }
    public enum spmBarcodeMode { spmBarcodeModeText = 0, spmBarcodeModeEvent = 1 }
    /// <summary>
    /// These five enumerations have no members in this stub, whereas the SDK's types carry the
    /// status and event values that their events report.
    /// </summary>
    public enum spmBatteryStatus { }
    public enum spmDockStatus { }
    public enum spmFirmwareTransferError { }
    public enum spmWirelessStatus { }
    public enum spmMotionControlEvent { }

    public delegate void _DSpeechMikeControlEvents_SPMEventButtonEventHandler(int lDeviceID, spmControlDeviceEvent EventId);
    public delegate void _DSpeechMikeControlEvents_SPMEventBarcodeEventHandler(int lDeviceID, ref string lPtr);
    public delegate void _DSpeechMikeControlEvents_SPMEventDeviceConnectedEventHandler(int lDeviceID);
    public delegate void _DSpeechMikeControlEvents_SPMEventDeviceDisconnectedEventHandler(int lDeviceID);

    /// <summary>The control's event interface, as an event sink implements it.</summary>
    public interface _DSpeechMikeControlEvents
    {
        void SPMEventBarcode(int lDeviceID, ref string lPtr);
        void SPMEventBatteryStatusChanged(int lDeviceID, spmBatteryStatus enBatteryStatus);
        void SPMEventButton(int lDeviceID, spmControlDeviceEvent EventId);
        void SPMEventDeviceConnected(int lDeviceID);
        void SPMEventDeviceDisconnected(int lDeviceID);
        void SPMEventDockStatusChanged(int lDeviceID, spmDockStatus enDockStatus);
        void SPMEventFirmwareTransferError(int lDeviceID, spmFirmwareTransferError enFirmwareTransferError);
        void SPMEventFirmwareUpgradeProgress(int lDeviceID, int lPercent);
        void SPMEventUSBGapDetected(int lDeviceID);
        void SPMEventWirelessStatusChanged(int lDeviceID, spmWirelessStatus enWirelessStatus);
        void SPMEventMotionControl(int lDeviceID, spmMotionControlEvent enMotionControl);
        void SPMEventUSBGap(int lDeviceID, int lGaps);
    }

    /// <summary>The stand-in's USB bus: the devices plugged in and what their users do.</summary>
    public static class SpeechMikeHardware
    {
        internal class Device
        {
            public int Id;
            public DataDeviceType Type;
            public spmBarcodeMode BarcodeMode = spmBarcodeMode.spmBarcodeModeText;
            public readonly Dictionary<int, spmControlDeviceEvent> Pedals = new Dictionary<int, spmControlDeviceEvent>();
            public readonly Dictionary<string, spmLEDState> Leds = new Dictionary<string, spmLEDState>();
        }

        internal static readonly List<Device> Devices = new List<Device>();
        internal static readonly List<SpeechMikeControlClass> Controls = new List<SpeechMikeControlClass>();
        private static int sNextId = 1;

        /// <summary>Plugs a device in; a foot controller comes with pedals 1-3 sending rewind, play and forward.</summary>
        public static int Connect(DataDeviceType aType)
        {
            var wDevice = new Device { Id = sNextId++, Type = aType };
            if (aType == DataDeviceType.FootPedal)
            {
                wDevice.Pedals[1] = spmControlDeviceEvent.spmEventRw;
                wDevice.Pedals[2] = spmControlDeviceEvent.spmEventPlay;
                wDevice.Pedals[3] = spmControlDeviceEvent.spmEventFf;
            }
            lock (Devices) Devices.Add(wDevice);
            foreach (var wControl in ActiveControls()) wControl.RaiseConnected(wDevice.Id);
            return wDevice.Id;
        }

        public static void Disconnect(int aDeviceId)
        {
            lock (Devices) Devices.RemoveAll(d => d.Id == aDeviceId);
            foreach (var wControl in ActiveControls()) wControl.RaiseDisconnected(aDeviceId);
        }

        /// <summary>A button press or release on a microphone.</summary>
        public static void Press(int aDeviceId, spmControlDeviceEvent aEvent)
        {
            Find(aDeviceId);
            foreach (var wControl in ActiveControls()) wControl.RaiseButton(aDeviceId, aEvent);
        }

        /// <summary>A foot-controller pedal pressed (or released): it sends the message set for the pedal.</summary>
        public static void PressPedal(int aDeviceId, int aPedal, bool aReleased = false)
        {
            spmControlDeviceEvent wMessage;
            if (!Find(aDeviceId).Pedals.TryGetValue(aPedal, out wMessage)) throw new ArgumentOutOfRangeException("aPedal");
            if (aReleased)
            {
                spmControlDeviceEvent wRelease;
                if (!Enum.TryParse(wMessage + "Release", out wRelease) && !Enum.TryParse(wMessage + "Released", out wRelease)) return;
                wMessage = wRelease;
            }
            foreach (var wControl in ActiveControls()) wControl.RaiseButton(aDeviceId, wMessage);
        }

        /// <summary>A barcode read by a microphone's scanner; delivered as an event in event mode.</summary>
        public static void Scan(int aDeviceId, string aBarcode)
        {
            if (Find(aDeviceId).BarcodeMode != spmBarcodeMode.spmBarcodeModeEvent) return;
            foreach (var wControl in ActiveControls()) wControl.RaiseBarcode(aDeviceId, aBarcode);
        }

        internal static Device Find(int aDeviceId)
        {
            lock (Devices)
                foreach (var wDevice in Devices)
                    if (wDevice.Id == aDeviceId) return wDevice;
            throw new ArgumentException("No SpeechMike device " + aDeviceId);
        }

        internal static List<Device> OfType(int aType)
        {
            lock (Devices) return Devices.FindAll(d => aType == 0 || (int)d.Type == aType);
        }

        private static List<SpeechMikeControlClass> ActiveControls()
        {
            lock (Controls) return Controls.FindAll(c => c.IsActive);
        }
    }

    public class SpeechMikeControlClass
    {
        /// <summary>
        /// Only four of the twelve methods of _DSpeechMikeControlEvents appear here as events. The
        /// interop class exposes an event for each method of that interface, so battery, dock,
        /// firmware, wireless, motion-control and USB-gap handlers have nothing to attach to in
        /// this stub.
        /// </summary>
        public event _DSpeechMikeControlEvents_SPMEventButtonEventHandler SPMEventButton;
        public event _DSpeechMikeControlEvents_SPMEventBarcodeEventHandler SPMEventBarcode;
        public event _DSpeechMikeControlEvents_SPMEventDeviceConnectedEventHandler SPMEventDeviceConnected;
        public event _DSpeechMikeControlEvents_SPMEventDeviceDisconnectedEventHandler SPMEventDeviceDisconnected;

        internal bool IsActive;

        public SpeechMikeControlClass()
        {
            lock (SpeechMikeHardware.Controls) SpeechMikeHardware.Controls.Add(this);
        }

        /// <summary>Opens the control: starts event delivery and announces the devices already plugged in, as a device plugged in later is.</summary>
        public void Activate()
        {
            if (IsActive) return;
            IsActive = true;
            foreach (var wDevice in SpeechMikeHardware.OfType(0)) RaiseConnected(wDevice.Id);
        }
        public void Deactivate() { IsActive = false; }

        /// <summary>Leaves the bus for good.</summary>
        public void Deinitialize()
        {
            IsActive = false;
            lock (SpeechMikeHardware.Controls) SpeechMikeHardware.Controls.Remove(this);
        }

        /// <summary>Devices of one DataDeviceType (0 counts all).</summary>
        public int get_NumberOfDevices(int aDeviceType) { return SpeechMikeHardware.OfType(aDeviceType).Count; }

        public void set_BarcodeMode(int aDeviceType, spmBarcodeMode aMode)
        {
            foreach (var wDevice in SpeechMikeHardware.OfType(aDeviceType)) wDevice.BarcodeMode = aMode;
        }

        public void SetLED(int aDeviceType, int aLed, spmLEDColor aColor, spmLEDState aState)
        {
            foreach (var wDevice in SpeechMikeHardware.OfType(aDeviceType))
                if (wDevice.Type != DataDeviceType.FootPedal) wDevice.Leds[(SpeechMikeDevice)aLed + "/" + aColor] = aState;
        }

        /// <summary>Throws for a pedal the foot controller does not have.</summary>
        public void SetFootControlPedalMessage(spmDeviceID aDevice, int aPedal, spmControlDeviceEvent aMessage)
        {
            var wPedals = FootControllers(aDevice);
            if (!wPedals.TrueForAll(d => d.Pedals.ContainsKey(aPedal)))
                throw new ArgumentOutOfRangeException("aPedal", "The foot controller has no pedal " + aPedal);
            foreach (var wDevice in wPedals) wDevice.Pedals[aPedal] = aMessage;
        }

        /// <summary>Throws for a pedal the foot controller does not have.</summary>
        public void GetFootControlPedalMessage(spmDeviceID aDevice, int aPedal, out spmControlDeviceEvent aMessage)
        {
            var wPedals = FootControllers(aDevice);
            if (wPedals.Count == 0 || !wPedals[0].Pedals.TryGetValue(aPedal, out aMessage))
                throw new ArgumentOutOfRangeException("aPedal", "The foot controller has no pedal " + aPedal);
        }

        private static List<SpeechMikeHardware.Device> FootControllers(spmDeviceID aDevice)
        {
            var wPedals = SpeechMikeHardware.OfType((int)DataDeviceType.FootPedal);
            if (wPedals.Count == 0) throw new InvalidOperationException("No foot controller connected");
            return wPedals;
        }

        internal void RaiseButton(int aId, spmControlDeviceEvent aEvent) { SPMEventButton?.Invoke(aId, aEvent); }
        internal void RaiseBarcode(int aId, string aBarcode) { SPMEventBarcode?.Invoke(aId, ref aBarcode); }
        internal void RaiseConnected(int aId) { SPMEventDeviceConnected?.Invoke(aId); }
        internal void RaiseDisconnected(int aId) { SPMEventDeviceDisconnected?.Invoke(aId); }
    }
}
