using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace AudioLib.Dictation.MCI
{
	/// <summary>
	/// Provides simple MCI and RIFFWAVE sound interface.
	/// This class is singleton, so you must access all objects via Instance property.
	/// Call Initialize() to initialize sound subsystem.
	/// </summary>
	/// <seealso cref="Initialize(string)"/>
	public sealed class MciCaptureCtrlProxySS
	{
		/// <summary>
		/// Size of the buffer that receives MCI error text in GetError; longer messages are cut to
		/// fit.
		/// </summary>
		private const int BufferLength = 256; // predefined buffer length	

		// singleton instance
		private static MciCaptureCtrlProxySS _instance = null;

		// current status
		private static SndStatus _status;

		private IntPtr _handle = IntPtr.Zero;

		private SafeNativeMethods.MCI_RECORD_PARMS _parmsRecord;
		private SafeNativeMethods.MCI_OPEN_PARMS _parmsOpen;
		private uint _deviceID = 0;
		private uint _err = 0;

		/// <summary>
		/// MCI speed is given in thousandths of the normal rate, so 1000 plays at normal speed.
		/// </summary>
		int _speed = 1000;

		int _seekOffset = 0;

		/// <summary>
		/// A new recording is opened as 16-bit mono PCM at 11025 samples per second; the byte rate
		/// and alignment below must stay consistent with these three values.
		/// </summary>
		private const int mBitsPerSample = 16;
		private const int mChannels = 1;
		private const int mSamplesPerSec = 11025;

		/// <summary>
		/// Filled by GetAvailablePlaybackDevices and GetAvailableRecordingDevices in device index
		/// order. A device's position in these arrays is the index handed to MCI when a device is
		/// picked by name.
		/// </summary>
		private SafeNativeMethods.WAVEOUTCAPS[] _outputDeviceList;
		private SafeNativeMethods.WAVEINCAPS[] _intputDeviceList;

		/// <summary>
		/// Singleton accessor 
		/// </summary>
		public static MciCaptureCtrlProxySS Instance
		{
			// Created on first access.
			get
			{
				if (_instance == null)
				{
					_instance = new MciCaptureCtrlProxySS();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Current sound status.
		/// </summary>
		public SndStatus Status
		{
			get { return _status; }
		}

		/// <summary>
		/// Indicates that currently audio is playing.
		/// </summary>
		public bool IsWorking
		{
			get { return _status == SndStatus.Working; }
		}

		/// <summary>
		/// Condition that indicates audio is paused
		/// </summary>
		public bool IsPaused
		{
			get { return _status == SndStatus.Paused; }
		}

		/// <summary>
		/// Indicates whether sound subsystem already initialized or not
		/// </summary>
		public bool IsInitialized
		{
			get { return _status != SndStatus.Uninitialized; }
		}

		/// <summary>
		/// Indicates whether sound subsystem is normal or not
		/// </summary>
		public bool IsNormal
		{
			get { return _status == SndStatus.Normal; }
		}

		/// <summary>
		/// Number of milliseconds the playback cursor moves on a seek.
		/// </summary>
		public int SeekOffset
		{
			// Defaults to 0, so a relative Seek does not move the cursor until this is set.
			get { return _seekOffset; }
			set { _seekOffset = value; }
		}

		/// <summary>
		/// Derived from the format constants: 11025 samples/s × 1 channel × 2 bytes = 22050
		/// bytes/s, and alignment is 1 channel × 2 bytes = 2.
		/// </summary>
		private int mBytesPerSecond = 22050;
		private int mAlignement = 2;
		private string _outputDevice = string.Empty;
		private string _inputDevice = string.Empty;

		/// <summary>
		/// Maps each alias to the MCI device ID returned by its open command. Every alias command
		/// first checks this map and does nothing for an unknown alias.
		/// </summary>
		private Dictionary<string, uint> _openedDevices = new Dictionary<string, uint>();

		/// <summary>
		/// Constructor
		/// </summary>
		private MciCaptureCtrlProxySS()
		{
			// silence
		}

		/// <summary>
		/// Initialize sound subsystem with default alias.
		/// </summary>
		public void Initialize(string aAlias)
		{
			Initialize(aAlias, string.Empty);
		}

		/// <summary>
		/// Initialize sound subsystem with handle which will receive notifications
		/// </summary>
		/// <param name="handle">notification receiver handle</param>
		public void Initialize(string aAlias, IntPtr handle)
		{
			Initialize(aAlias, string.Empty, handle);
		}

		/// <summary>
		/// Initialize sound subsystem with specified file.
		/// </summary>
		/// <param name="fileName">file name to open</param>
		public void Initialize(string aAlias, string fileName)
		{
			Initialize(aAlias, fileName, IntPtr.Zero);
		}

		/// <summary>
		/// Initialize sound subsystem with specific file and handle.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="handle"></param>
		public void Initialize(string aAlias, string fileName, IntPtr handle)
		{
			SetNotifyHandle(handle);
			InternalInitialize(aAlias, fileName);
		}

		/// <summary>
		/// Play currently loaded audio file
		/// </summary>
		public void Play(string aAlias)
		{
			Play(aAlias, true);
		}

		/// <summary>
		/// Play currently loaded audio file
		/// </summary>
		/// <param name="async">not used, playback is always asynchronous</param>
		public void Play(string aAlias, bool async)
		{
			// The async flag is not passed on, so playback always starts without waiting.
			InternalPlay(aAlias, async);
		}

		/// <summary>
		/// Record new file
		/// </summary>
		/// <param name="overwrite">true - overwrite current file, false - append to it</param>
		/// <param name="from">record from position</param>
		/// <param name="length">number of milliseconds to record</param>
		/// <param name="async">whether recording should be asynchronous</param>
		public void Record(string aAlias, bool overwrite, int from = 0, int length = 0, bool async = true)
		{
			InternalRecord(aAlias, from, length, async, overwrite);
		}

		/// <summary>
		/// Move playback cursor by the seek offset, or to the start or end.
		/// </summary>
		/// <param name="aForward">true - forwards, false - backwards.</param>
		public void Seek(string aAlias, bool aForward, bool aToEnd)
		{
			InternalSeek(aAlias, aForward, aToEnd);
		}

		/// <summary>
		/// Pause playing or recording audio file
		/// </summary>
		public void Pause(string aAlias)
		{
			InternalPause(aAlias);
		}

		/// <summary>
		/// Resume playing or recording audio file.
		/// File should be paused first, otherwise nothing to resume.
		/// </summary>
		/// <seealso cref="Pause(string)"/>
		public void Resume(string aAlias)
		{
			InternalResume(aAlias);
		}

		/// <summary>
		/// Stop playing or recording audio file.
		/// </summary>
		public void Stop(string aAlias)
		{
			InternalStop(aAlias);
		}

		/// <summary>
		/// Close audio file.
		/// </summary>
		public void Close(string aAlias)
		{
			InternalClose(aAlias);
		}

		/// <summary>
		/// Save current recording to file.
		/// </summary>
		/// <param name="fileName">file name to save</param>
		public void Save(string aAlias, string fileName)
		{
			InternalSave(aAlias, fileName);
		}

		/// <summary>
		/// Dispose audio subsystem.
		/// </summary>
		public void Dispose(string aAlias)
		{
			Close(aAlias);
		}

		/// <summary>
		/// Set notification handle.
		/// </summary>
		/// <param name="handle">window handle which will receive notification message</param>
		/// <seealso cref="GetLastError()"/>
		public void SetNotifyHandle(IntPtr handle)
		{
			_handle = handle;
		}

		public int PlayBackSpeed
		{
			get
			{
				return _speed;
			}
		}

		public void SetPlayBackSpeed(string aAlias, int aSpeed)
		{
				// Values outside 3–4353 are ignored without an error, and the previous speed
				// stays.
				if ((aSpeed >= 3) && (aSpeed <= 4353))
				{
					_speed = aSpeed;

					// move to wanted position first
					string cmd = string.Format("set {0} speed {1}", aAlias, _speed);
					_err = SafeNativeMethods.mciSendString(cmd, null, 0, _handle);
					if (_err != 0)
					{
						ThrowException(_err);
					}
				}
		}

		/// <summary>
		/// Returns current audio device's level in decibels.
		/// </summary>
		/// <returns>audio level in DBs.</returns>
		public int GetAudioLevel(string aAlias)
		{
			return InternalGetAudioLevel(aAlias);
		}

		public int GetLength(string aAlias)
		{
			return InternalGetLength(aAlias);
		}

		public int GetPosition(string aAlias)
		{
			return InternalGetPosition(aAlias);
		}

		public void SetPosition(string aAlias, int aValue)
		{
			InternalSeek(aAlias, aValue);
		}

		public void SetInputDevice(string aAlias, string aDeviceName)
		{
			_inputDevice = aDeviceName;
			InternalSetInputDevice(aAlias, aDeviceName);
		}

		public void SetOutputDevice(string aAlias, string aDeviceName)
		{
			_outputDevice = aDeviceName;
			InternalSetOutputDevice(aAlias, aDeviceName);
		}

		private void InternalInitialize(string aAlias, string fileName)
		{
			IntPtr cb = IntPtr.Zero;
			StringBuilder buffer = new System.Text.StringBuilder();

			// Opening an alias that is already open closes it first. Closing also stops it and
			// resets the shared status.
			if (_openedDevices.ContainsKey(aAlias))
			{
				InternalClose(aAlias);
			}

			if (!_openedDevices.ContainsKey(aAlias))
			{
				// open file for recording or playback
				_err = SafeNativeMethods.mciSendString("open " + (String.IsNullOrEmpty(fileName) ? "new" : "\"" + fileName + "\"") + " type waveaudio alias " + aAlias, buffer, 128, cb);
				if (_err != 0)
				{
					ThrowException(_err); // throw exception
				}

				// The open reply holds the device ID as text. The check above prevents a duplicate
				// key here.
				_openedDevices.Add(aAlias, uint.Parse(buffer.ToString()));
			}

			// Device lists are refreshed on every open, before the remembered device names are
			// applied to the new alias.
			GetAvailableRecordingDevices();
			GetAvailablePlaybackDevices();
			InternalSetInputDevice(aAlias, _inputDevice);
			InternalSetOutputDevice(aAlias, _outputDevice);

			// The level-meter alias skips the format setup; only a new recording buffer gets the
			// PCM format and millisecond time format.
			if (aAlias != "audiolevel")
			{
				if (string.IsNullOrEmpty(fileName))
				{
					_err = SafeNativeMethods.mciSendString("set " + aAlias + " alignment " + mAlignement.ToString() + " bitspersample " + mBitsPerSample.ToString() + " samplespersec " + mSamplesPerSec.ToString() + " channels " + mChannels.ToString() + " bytespersec " + mBytesPerSecond.ToString() + " time format ms format tag pcm", buffer, 128, cb);
					_err = SafeNativeMethods.mciSendString("set " + aAlias + " time format ms", buffer, 128, cb);
				}
			}
			_deviceID = _parmsOpen.wDeviceID;
			_status = SndStatus.Normal;
		}

		public string[] GetAvailableRecordingDevices()
		{
			// When there are no devices, an empty array is returned and the cached list keeps its
			// previous contents.
			uint waveInDevices = SafeNativeMethods.waveInGetNumDevs();
			var devices = new List<string>();

			if (waveInDevices > 0)
			{
				_intputDeviceList = new SafeNativeMethods.WAVEINCAPS[waveInDevices];

				for (int i = 0; i < waveInDevices; i++)
				{
					SafeNativeMethods.WAVEINCAPS caps = new SafeNativeMethods.WAVEINCAPS();
					// The loop index is the waveIn device ID, which is the value later sent as the
					// MCI wave input.
					SafeNativeMethods.waveInGetDevCaps(i, ref caps, Marshal.SizeOf(typeof(SafeNativeMethods.WAVEINCAPS)));
					_intputDeviceList[i] = caps;
					devices.Add(caps.szPname);
				}
			}

			return devices.ToArray();
		}

		public string[] GetAvailablePlaybackDevices()
		{
			uint audioDevices = SafeNativeMethods.waveOutGetNumDevs();
			var devices = new List<string>();

			if (audioDevices > 0)
			{
				_outputDeviceList = new SafeNativeMethods.WAVEOUTCAPS[audioDevices];

				for (int i = 0; i < audioDevices; i++)
				{
					SafeNativeMethods.WAVEOUTCAPS caps = new SafeNativeMethods.WAVEOUTCAPS();
					uint result = SafeNativeMethods.waveOutGetDevCaps(i, ref caps, Marshal.SizeOf(typeof(SafeNativeMethods.WAVEOUTCAPS)));
					_outputDeviceList[i] = caps;
					devices.Add(caps.szPname); ;
				}
			}

			return devices.ToArray();
		}

		/// <summary>
		/// Enumerates playback devices without an instance and without touching the cached list.
		/// </summary>
		public static string[] GetAvailablePlaybackDevicesStatic()
		{
			uint audioDevices = SafeNativeMethods.waveOutGetNumDevs();
			var devices = new List<string>();
			if (audioDevices > 0)
			{
				SafeNativeMethods.WAVEOUTCAPS[] outputDeviceList;
				outputDeviceList = new SafeNativeMethods.WAVEOUTCAPS[audioDevices];

				for (int i = 0; i < audioDevices; i++)
				{
					SafeNativeMethods.WAVEOUTCAPS caps = new SafeNativeMethods.WAVEOUTCAPS();
					uint result = SafeNativeMethods.waveOutGetDevCaps(i, ref caps, Marshal.SizeOf(typeof(SafeNativeMethods.WAVEOUTCAPS)));
					outputDeviceList[i] = caps;
					devices.Add(caps.szPname); ;
				}
			}
			return devices.ToArray();
		}

		private void InternalSetOutputDevice(string aAlias, string aDeviceName)
		{
			// Throws when the alias is not open. Names must match exactly; an unknown or empty
			// name selects device 0.
			if (_openedDevices.ContainsKey(aAlias))
			{
				uint indexCounter = (uint)0;
				uint deviceId = _openedDevices[aAlias];
				if (_outputDeviceList != null)
				{
					foreach (var device in _outputDeviceList)
					{
						if (device.szPname == aDeviceName)
						{
							InternalSetOutputDevice(deviceId, (uint)indexCounter);
							break;
						}
						indexCounter++;
					}
					// The counter reaches the array length only when the loop ended without a
					// match.
					if (indexCounter == _outputDeviceList.Length)
					{
						InternalSetOutputDevice(deviceId, (uint)0);
					}
				}
			}
			else
			{
				ThrowException(new Exception("Device for " + aAlias + " not initialized"));
			}
		}

		private void InternalSetOutputDevice(uint aMciId, uint aDeviceId)
		{
			SafeNativeMethods.MCI_WAVE_SET_PARMS wavesetparms = new SafeNativeMethods.MCI_WAVE_SET_PARMS();
			wavesetparms.wOutput = aDeviceId;
			IntPtr pvoidMciWaveSetParams = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SafeNativeMethods.MCI_WAVE_SET_PARMS)));
			Marshal.StructureToPtr(wavesetparms, pvoidMciWaveSetParams, false);
			// The setting is sent to every open alias, not only to aAlias, so all aliases share
			// one output device.
			foreach (var openedDevice in _openedDevices)
			{
				_err = SafeNativeMethods.mciSendCommand(openedDevice.Value, SafeNativeMethods.MCI_SET, SafeNativeMethods.MCI_WAVE_OUTPUT, pvoidMciWaveSetParams);
			}
			wavesetparms = (SafeNativeMethods.MCI_WAVE_SET_PARMS)Marshal.PtrToStructure(pvoidMciWaveSetParams, typeof(SafeNativeMethods.MCI_WAVE_SET_PARMS));
			Marshal.FreeHGlobal(pvoidMciWaveSetParams);
		}

		private void InternalSetInputDevice(string aAlias, string aDeviceName)
		{
			if (_openedDevices.ContainsKey(aAlias))
			{
				uint indexCounter = (uint)0;
				uint deviceId = _openedDevices[aAlias];
				if (_intputDeviceList != null)
				{
					foreach (var device in _intputDeviceList)
					{
						if (device.szPname == aDeviceName)
						{
							InternalSetInputDevice(deviceId, (uint)indexCounter);
							break;
						}
						indexCounter++;
					}
					// The counter equals the list length only when no name matched, and then
					// device 0 is used.
					if (_intputDeviceList == null || indexCounter == _intputDeviceList.Length)
					{
						InternalSetInputDevice(deviceId, (uint)0);
					}
				}
			}
			else
			{
				ThrowException(new Exception("Device for " + aAlias + " not initialized"));
			}
		}

		private void InternalSetInputDevice(uint aMciId, uint aDeviceId)
		{
			SafeNativeMethods.MCI_WAVE_SET_PARMS wavesetparms = new SafeNativeMethods.MCI_WAVE_SET_PARMS();
			wavesetparms.wInput = aDeviceId;
			IntPtr pvoidMciWaveSetParams = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SafeNativeMethods.MCI_WAVE_SET_PARMS)));
			Marshal.StructureToPtr(wavesetparms, pvoidMciWaveSetParams, false);
			// As with output, the input device is applied to every open alias.
			foreach (var openedDevice in _openedDevices)
			{
				_err = SafeNativeMethods.mciSendCommand(openedDevice.Value, SafeNativeMethods.MCI_SET, SafeNativeMethods.MCI_WAVE_INPUT, pvoidMciWaveSetParams);
			}
			wavesetparms = (SafeNativeMethods.MCI_WAVE_SET_PARMS)Marshal.PtrToStructure(pvoidMciWaveSetParams, typeof(SafeNativeMethods.MCI_WAVE_SET_PARMS));
			Marshal.FreeHGlobal(pvoidMciWaveSetParams);
		}

		private void InternalPlay(string aAlias, bool async)
		{
			if (_openedDevices.ContainsKey(aAlias))
			{
				IntPtr cb = IntPtr.Zero;
				StringBuilder buffer = new System.Text.StringBuilder();

				// send command
				_err = SafeNativeMethods.mciSendString("play " + aAlias, buffer, 128, cb);
				if (_err != 0)
				{
					ThrowException(_err);
				}

				_status = SndStatus.Working;
			}
		}

		private void InternalRecord(string aAlias, int from, int length, bool async, bool overwrite)
		{
			if (_openedDevices.ContainsKey(aAlias))
			{
				// A negative length is rejected before anything is sent.
				if (length < 0)
				{
					ThrowException(new ArgumentOutOfRangeException("length", "Length cannot be less than zero."));
				}

				// setup length
				if (length > 0)
				{
					_parmsRecord.dwTo = (uint)length;
				}

				// Querying the level here opens the level-meter alias on first use, before
				// recording starts.
				InternalGetAudioLevel(aAlias);

				IntPtr cb = IntPtr.Zero;
				StringBuilder buffer = new System.Text.StringBuilder();

				// send command
				_err = SafeNativeMethods.mciSendString("record " + aAlias + (overwrite ? " overwrite" : ""), buffer, 128, cb);
				if (_err != 0)
				{
					ThrowException(_err);
				}
				_status = SndStatus.Working;
			}
		}

		private void InternalPause(string aAlias)
		{
			if (_openedDevices.ContainsKey(aAlias))
			{
				// Pause requires the shared status to be Working. Otherwise it throws a
				// SndException with code 0.
				if (!IsWorking)
				{
					ThrowException("Invalid operation. Check Status for more details.");
				}

				IntPtr cb = IntPtr.Zero;
				StringBuilder buffer = new System.Text.StringBuilder();

				// send command
				_err = SafeNativeMethods.mciSendString("pause " + aAlias, buffer, 128, cb);
				if (_err != 0)
				{
					ThrowException(_err);
				}
				_status = SndStatus.Paused;
			}
		}

		private void InternalResume(string aAlias)
		{
			if (_openedDevices.ContainsKey(aAlias))
			{
				// Resume requires the shared status to be Paused.
				if (!IsPaused)
				{
					ThrowException("Invalid operation. Check Status for more details.");
				}

				IntPtr cb = IntPtr.Zero;
				StringBuilder buffer = new System.Text.StringBuilder();

				// send command
				_err = SafeNativeMethods.mciSendString("resume " + aAlias, buffer, 128, cb);
				if (_err != 0)
				{
					ThrowException(_err);
				}
				_status = SndStatus.Working;
			}
		}

		private void InternalStop(string aAlias)
		{
			if (_openedDevices.ContainsKey(aAlias))
			{
				// Stopping when nothing is playing, recording or paused is a no-op rather than an
				// error.
				if (!(IsWorking || IsPaused))
				{
					return;
				}

				IntPtr cb = IntPtr.Zero;
				StringBuilder buffer = new System.Text.StringBuilder();

				// send command
				_err = SafeNativeMethods.mciSendString("stop " + aAlias, buffer, 128, cb);
				if (_err != 0)
				{
					ThrowException(_err);
				}
				_status = SndStatus.Normal;
			}
		}

		/// <summary>
		/// Get audio device level
		/// </summary>
		/// <returns></returns>
		private int InternalGetAudioLevel(string aAlias)
		{
			IntPtr cb = IntPtr.Zero;
			StringBuilder buffer = new System.Text.StringBuilder();
			// Queries the fixed level-meter alias regardless of aAlias.
			_err = SafeNativeMethods.mciSendString("Status audioLevel level", buffer, 128, cb);
			// Der Alias "audiolevel existiert nicht". Wir müssen ihn einmal einmalig zu Beginn einrichten,
			// falls er noch nicht exisitiert. Dann melden wir uns von ihm nicht mehr ab, 
			// und verwenden ihn andauernd weiter - auch zwischen den anderen Aufnahmen.
			if (263 == _err)
			{
				InternalInitialize("audiolevel", null);
				_err = SafeNativeMethods.mciSendString("Status audioLevel level", buffer, 128, cb);
			}
			if (_err != 0)
			{
				// Any MCI error is reported as level 0 instead of throwing.
				return 0;
			}

			int level = int.Parse(buffer.ToString());
			if (level == 0)
			{
				return 0;
			}

			// calculate DB level
			double dbLevel = 20 * Math.Log10((level) / (32767d));		// 32767 is max level

			return (int)Math.Round(dbLevel) + 90;
		}

		/// <summary>
		/// Returns 0 on any MCI error. The value is in milliseconds once the time format has been
		/// set to ms.
		/// </summary>
		private int InternalGetLength(string aAlias)
		{
			IntPtr cb = IntPtr.Zero;
			StringBuilder buffer = new System.Text.StringBuilder();
			_err = SafeNativeMethods.mciSendString("Status " + aAlias + " length", buffer, 128, cb);
			if (_err != 0)
			{
				return 0;
			}
			return int.Parse(buffer.ToString());
		}

		/// <summary>
		/// Unlike InternalGetLength, this throws on an MCI error and returns 0 only for an unknown
		/// alias.
		/// </summary>
		private uint InternalGetTrueLength(string aAlias)
		{
			if (_openedDevices.ContainsKey(aAlias))
			{
				IntPtr cb = IntPtr.Zero;
				StringBuilder buffer = new System.Text.StringBuilder();
				_err = SafeNativeMethods.mciSendString("Status " + aAlias + " length", buffer, 128, cb);
				if (_err != 0)
				{
					ThrowException(_err);
				}
				return uint.Parse(buffer.ToString());
			}
			return 0;
		}

		private int InternalGetPosition(string aAlias)
		{
			IntPtr cb = IntPtr.Zero;
			StringBuilder buffer = new System.Text.StringBuilder();
			_err = SafeNativeMethods.mciSendString("Status " + aAlias + " position", buffer, 128, cb);
			if (_err != 0)
			{
				return 0;
			}
			return int.Parse(buffer.ToString());
		}

		private uint InternalGetTruePosition(string aAlias)
		{
			if (_openedDevices.ContainsKey(aAlias))
			{
				IntPtr cb = IntPtr.Zero;
				StringBuilder buffer = new System.Text.StringBuilder();
				_err = SafeNativeMethods.mciSendString("Status " + aAlias + " position", buffer, 128, cb);
				if (_err != 0)
				{
					ThrowException(_err);
				}
				return uint.Parse(buffer.ToString());
			}
			return 0;
		}

		private void InternalSeek(string aAlias, int aPosition)
		{
			if (_openedDevices.ContainsKey(aAlias))
			{
				uint position;
				int desiredPosition;

				// Clamps the target to [0, length]. With a length of 5000, a request for 7000
				// seeks to 5000 and a request for −100 seeks to 0.
				position = (uint)InternalGetLength(aAlias);
				desiredPosition = aPosition;

				if (desiredPosition > position)
				{
					desiredPosition = (int)position;
				}

				if (desiredPosition < 0)
				{
					desiredPosition = 0;
				}

				IntPtr cb = IntPtr.Zero;
				StringBuilder buffer = new System.Text.StringBuilder();

				_err = SafeNativeMethods.mciSendString("seek " + aAlias + " to " + desiredPosition.ToString(), buffer, 128, cb);
				if (_err != 0)
				{
					ThrowException(_err);
				}
			}
		}

		private void InternalSeek(string aAlias, bool aForward, bool aToEnd)
		{
			if (_openedDevices.ContainsKey(aAlias))
			{
				// The current position is read with the throwing variant, so an MCI error aborts
				// the seek. Example with offset 1500 and position 4000: forward goes to 5500,
				// capped at the length; backward goes to 2500, floored at 0.
				int current = (int)InternalGetTruePosition(aAlias);

				if (aForward)
				{
					uint position = (uint)InternalGetLength(aAlias);
					if (aToEnd)
					{
						current = (int)position;
					}
					else
					{
						current += _seekOffset;

						if (current > position)
						{
							current = (int)position;
						}
					}
				}
				else
				{
					if (aToEnd)
					{
						current = 0;
					}
					else
					{
						current -= _seekOffset;

						if (current < 0)
						{
							current = 0;
						}
					}
				}

				IntPtr cb = IntPtr.Zero;
				StringBuilder buffer = new System.Text.StringBuilder();

				_err = SafeNativeMethods.mciSendString("seek " + aAlias + " to " + current.ToString(), buffer, 128, cb);
				if (_err != 0)
				{
					ThrowException(_err);
				}
			}
		}

		private void InternalClose(string aAlias)
		{
			if (_openedDevices.ContainsKey(aAlias))
			{
				// An active alias is stopped before it is closed.
				if (IsWorking || IsPaused)
				{
					Stop(aAlias);
				}

				IntPtr cb = IntPtr.Zero;
				StringBuilder buffer = new System.Text.StringBuilder();

				_err = SafeNativeMethods.mciSendString("close " + aAlias, buffer, 128, cb);

				if (_openedDevices.Count == 2 && aAlias != "audiolevel" && _openedDevices.ContainsKey("audiolevel"))
				{
					// only the audio level device will be left
					// cut it off, because that device remains open
					// after all others have been closed.
					// this causes access problems for other multimedia 
					// devices, so it is vital, to close this device too.
					_openedDevices.Remove("audiolevel");
					_err = SafeNativeMethods.mciSendString("close audiolevel", buffer, 128, cb);
				}
				// Only the result of the last close sent is checked.
				if (_err != 0)
				{
					ThrowException(_err);
				}
				// The alias leaves the map only after a successful close. If the close throws, the
				// alias stays registered.
				_openedDevices.Remove(aAlias);

				// Status becomes Uninitialized after any alias closes, even while other aliases
				// remain open.
				_status = SndStatus.Uninitialized;
			}
		}

		private void InternalSave(string aAlias, string fileName)
		{
			if (_openedDevices.ContainsKey(aAlias))
			{
				IntPtr cb = IntPtr.Zero;
				StringBuilder buffer = new System.Text.StringBuilder();

				// The file name is quoted so that paths with spaces stay one argument.
				_err = SafeNativeMethods.mciSendString("save " + aAlias + " \"" + fileName + "\"", buffer, 128, cb);

				if (_err != 0)
				{
					ThrowException(_err);
				}
			}
		}


		/// <summary>
		/// Return description of the last error code of operation.
		/// </summary>
		public string GetLastError()
		{
			// _err holds the result of the last MCI command from any method, including the format
			// commands whose results are not thrown.
			return GetError(_err);
		}


		/// <summary>
		/// Return last error code of operation as an out parameter.
		/// </summary>
		/// <param name="errCode">place where errCode value will be written.</param>
		public string GetLastError(out int errCode)
		{
			errCode = (int)_err;
			return GetError(_err);
		}

		// throws an exception with errCode
		private static void ThrowException(uint errCode)
		{
			ThrowException(GetError(errCode), errCode);
		}

		// throws an exception with message
		private static void ThrowException(string msg)
		{
			ThrowException(msg, 0);
		}

		// throws an exception with message and errCode
		private static void ThrowException(string msg, uint errCode)
		{
			// Never returns; the code after a ThrowException call in the callers runs only when no
			// error occurred.
			throw new SndException(msg, (int)errCode);
		}

		// throws an exception
		private static void ThrowException(Exception ex)
		{
			throw ex;
		}

		// gets error description from errCode
		private static string GetError(uint errCode)
		{
			StringBuilder buffer = new StringBuilder(BufferLength);
			SafeNativeMethods.mciGetErrorString(errCode, buffer, (uint)BufferLength);
			return buffer.ToString();
		}
	}
}
