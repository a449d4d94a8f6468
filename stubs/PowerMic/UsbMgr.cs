// Stands in for the PowerMic USB device manager (USBMGRLib): USBDeviceMgr, IUSBDevice and the
// PowerMic2Obj microphone with its buttons, LED and scanner. A plain stand-in: PowerMicHardware
// plays the USB bus - microphones are plugged in there and their buttons pressed and barcodes
// scanned - and every device manager sees the devices and raises DeviceConnected.
using System;
using System.Collections.Generic;

namespace USBMGRLib
{
    public enum PMII_MICBUTTONS
    {
        pmbtnNONE = 0,
        pmbtnSTOP_PLAY, pmbtnBACKWARD, pmbtnRECORD_PAUSE, pmbtnFORWARD,
        pmbtnINSERT_ISRT, pmbtnCMD_OVRWRT, pmbnSPEECH_TRANSCRIBE,
        pmbtnCUSTOM_LEFT, pmbtnCUSTOM_RIGHT, pmbtnENTER_SELECT, pmbtnSCAN
    }

    public enum MicLedStateType { mlsCleAllOFF = 0, mlsCleRedON = 1, mlsCleBlueON = 2 }

    public delegate void _IUSBDeviceMgrEvents_DeviceConnectedEventHandler(IUSBDevice pDevice);
    public delegate void _IPowerMic2ObjEvents_ButtonPressEventHandler(PMII_MICBUTTONS btncode);
    public delegate void _IPowerMic2ObjEvents_ButtonReleaseEventHandler(PMII_MICBUTTONS btncode);
    public delegate void _IPowerMic2ObjEvents_ScanFinishedEventHandler(string pbstrData, int pbSuccess);

    public interface IUSBDevice
    {
        object USBDeviceObject { get; }
    }

    public class PowerMic2Obj : IUSBDevice
    {
        public event _IPowerMic2ObjEvents_ButtonPressEventHandler ButtonPress;
        public event _IPowerMic2ObjEvents_ButtonReleaseEventHandler ButtonRelease;
        public event _IPowerMic2ObjEvents_ScanFinishedEventHandler ScanFinished;

        public object USBDeviceObject { get { return this; } }
        public MicLedStateType LedState { get; private set; }
        public void SetLedState(MicLedStateType aState) { LedState = aState; }
        public override string ToString() { return "PowerMic II"; }

        internal void RaisePress(PMII_MICBUTTONS aButton) { ButtonPress?.Invoke(aButton); }
        internal void RaiseRelease(PMII_MICBUTTONS aButton) { ButtonRelease?.Invoke(aButton); }
        internal void RaiseScan(string aData) { ScanFinished?.Invoke(aData, 1); }
    }

    /// <summary>The stand-in's USB bus.</summary>
    public static class PowerMicHardware
    {
        internal static readonly List<PowerMic2Obj> Devices = new List<PowerMic2Obj>();
        internal static readonly List<USBDeviceMgr> Managers = new List<USBDeviceMgr>();

        public static PowerMic2Obj Connect()
        {
            var wMic = new PowerMic2Obj();
            lock (Devices) Devices.Add(wMic);
            List<USBDeviceMgr> wManagers;
            lock (Managers) wManagers = new List<USBDeviceMgr>(Managers);
            foreach (var wManager in wManagers) wManager.RaiseConnected(wMic);
            return wMic;
        }

        public static void Disconnect(PowerMic2Obj aMic) { lock (Devices) Devices.Remove(aMic); }
        public static void Click(PowerMic2Obj aMic, PMII_MICBUTTONS aButton) { aMic.RaisePress(aButton); aMic.RaiseRelease(aButton); }
        public static void Press(PowerMic2Obj aMic, PMII_MICBUTTONS aButton) { aMic.RaisePress(aButton); }
        public static void Release(PowerMic2Obj aMic, PMII_MICBUTTONS aButton) { aMic.RaiseRelease(aButton); }
        public static void Scan(PowerMic2Obj aMic, string aData) { aMic.RaiseScan(aData); }
    }

    public class USBDeviceMgr
    {
        public event _IUSBDeviceMgrEvents_DeviceConnectedEventHandler DeviceConnected;

        public USBDeviceMgr() { lock (PowerMicHardware.Managers) PowerMicHardware.Managers.Add(this); }

        public ushort DeviceCount { get { lock (PowerMicHardware.Devices) return (ushort)PowerMicHardware.Devices.Count; } }

        public IUSBDevice get_Device(ushort aIndex) { lock (PowerMicHardware.Devices) return PowerMicHardware.Devices[aIndex]; }

        internal void RaiseConnected(IUSBDevice aDevice) { DeviceConnected?.Invoke(aDevice); }
    }
}
