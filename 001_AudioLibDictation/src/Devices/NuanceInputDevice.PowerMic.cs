using USBMGRLib;

namespace AudioLib.Dictation.Devices
{
	public partial class NuanceInputDevice
	{
		/// <summary>
		/// Opens the USB device manager, listens for microphones plugged in later and takes up
		/// one already attached.
		/// </summary>
		private void Initialize()
		{
			mNuanceUSBDeviceMgr = new USBDeviceMgr();
			mNuanceUSBDeviceMgr.DeviceConnected += mNuanceUSBDeviceMgr_DeviceConnected;
			StartMicrophone();
		}

		/// <summary>
		/// Takes up a PowerMic II: its buttons and scanner are joined to this device and the
		/// user's button and barcode functions are applied. Any other USB device is refused.
		/// </summary>
		private bool InitializePowerMic(IUSBDevice aDevice)
		{
			PowerMic2Obj lPowerMic = aDevice.USBDeviceObject as PowerMic2Obj;
			if (lPowerMic == null)
				return false;

			if (mPowerMic != null)
			{
				mPowerMic.ButtonPress -= mPowerMic_ButtonPress;
				mPowerMic.ButtonRelease -= mPowerMic_ButtonRelease;
				mPowerMic.ScanFinished -= mPowerMic_ScanFinished;
			}

			mPowerMic = lPowerMic;
			mPowerMic.ButtonPress += mPowerMic_ButtonPress;
			mPowerMic.ButtonRelease += mPowerMic_ButtonRelease;
			mPowerMic.ScanFinished += mPowerMic_ScanFinished;

			if (mNuanceDevices == null)
				mNuanceDevices = new System.Collections.ArrayList();
			if (!mNuanceDevices.Contains(mPowerMic))
				mNuanceDevices.Add(mPowerMic);

			logNuanceInputDeviceTraceMessage(mPowerMic.ToString(), "PowerMicInitialized");
			SetUserConfigPowerMicIIButtonFunctions();
			SetUserConfigBarCodeMode();
			return true;
		}
	}
}
