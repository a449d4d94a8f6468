/*
 * Keeps one process-wide set of per-workstation audio preferences (recording device, playback
 * device and recording gain) and converts it to and from JSON. LoadPreferredAudioDevices must run
 * first. Until it succeeds, the lookups return null or false, and AddWorkstation cannot work.
 * Workstation and WorkstationSettings implement ISerializable, so Json.NET builds and writes them
 * through their custom constructors and GetObjectData. The settings become a JSON object keyed by
 * workstation name, and each Workstation takes its name from that key rather than from its own
 * data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using CommonLib;

namespace AudioLib.Dictation.Helpers
{
	public static class AudioDevices
	{
		private static WorkstationSettings mWorkstationSettings;

		public static void LoadPreferredAudioDevices(string aPreferredAudioDevices)
		{
			try
			{
				// If parsing fails, the exception is only logged and the assignment is skipped, so
				// any settings loaded earlier stay in effect.
				mWorkstationSettings = JsonConvert.DeserializeObject<WorkstationSettings>(aPreferredAudioDevices);
			}
			catch (Exception ex)
			{
				Logger.WriteVerbose("Error LoadPreferredAudioDevices in Audio Device:" + ex.ToString());
			}
		}

		public static Workstation GetWorkstationByName(string aWorkstationName)
		{
			// An unknown name, or settings that were never loaded, gives null instead of an
			// exception.
			if (mWorkstationSettings != null && mWorkstationSettings.WorkstationsDictionary.ContainsKey(aWorkstationName))
			{
				return mWorkstationSettings.WorkstationsDictionary[aWorkstationName];
			}
			return null;
		}

		public static string GetPreferredAudioDevices()
		{
			try
			{
				if (mWorkstationSettings != null)
				{
					return JsonConvert.SerializeObject(mWorkstationSettings);
				}
				return null;
			}
			catch (Exception ex)
			{
				Logger.WriteVerbose("Error GetPreferredAudioDevices in Audio Device:" + ex.ToString());
			}
			return null;
		}

		public static bool WorkstationExists(string aWorkstationName)
		{
			if (mWorkstationSettings != null && mWorkstationSettings.WorkstationsDictionary.ContainsKey(aWorkstationName))
			{
				return true;
			}
			return false;
		}

		public static void AddWorkstation(Workstation aWorkstation)
		{
			// The settings must already be loaded. A name that is already present makes
			// Dictionary.Add throw, so callers should check WorkstationExists first.
			mWorkstationSettings.WorkstationsDictionary.Add(aWorkstation.WorkstationName, aWorkstation);
		}
	}

	[Serializable]
	public class Workstation : ISerializable
	{
		private string mWorkstationName = "";

		private string mRecordingDevice = "";

		private string mPlaybackDevice = "";

		private int mRecordingGain;

		public string WorkstationName
		{
			get { return mWorkstationName; }
			set { mWorkstationName = value; }
		}

		public string RecordingDevice
		{
			get { return mRecordingDevice; }
			set { mRecordingDevice = value; }
		}

		public string PlaybackDevice
		{
			get { return mPlaybackDevice; }
			set { mPlaybackDevice = value; }
		}

		public int RecordingGain
		{
			get { return mRecordingGain; }
			set { mRecordingGain = value; }
		}

		public Workstation()
		{

		}

		/// <summary>
		/// Only the three known keys are read and any others are ignored. A missing key leaves its
		/// field at the empty-string or zero default. WorkstationName is not read here because
		/// GetObjectData never writes it.
		/// </summary>
		public Workstation(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				SerializationEntry sEntry = enumerator.Current;

				switch (sEntry.Name)
				{
					case "recordingDevice":
						mRecordingDevice = info.GetString("recordingDevice");
						break;
					case "playbackDevice":
						mPlaybackDevice = info.GetString("playbackDevice");
						break;
					case "recordingGain":
						mRecordingGain = info.GetInt32("recordingGain");
						break;
				}
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("recordingDevice", mRecordingDevice);
			info.AddValue("playbackDevice", mPlaybackDevice);
			info.AddValue("recordingGain", mRecordingGain);
		}
	}

	[Serializable]
	public class WorkstationSettings : ISerializable
	{
		private Dictionary<string, Workstation> mWorkstationsDictionary = new Dictionary<string, Workstation>();

		protected WorkstationSettings(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			SerializationInfoEnumerator list = info.GetEnumerator();

			while (list.MoveNext())
			{
				SerializationEntry sEntry = list.Current;

				// Each entry's value is the nested workstation object, parsed again from its text.
				// For example, key "Desk1" with {"recordingDevice":"Mic","recordingGain":5} yields
				// a Workstation named "Desk1".
				Workstation ws = JsonConvert.DeserializeObject<Workstation>(sEntry.Value.ToString());
				ws.WorkstationName = sEntry.Name;

				mWorkstationsDictionary.Add(sEntry.Name, ws);
			}
		}

		public Dictionary<string, Workstation> WorkstationsDictionary
		{
			get
			{
				return mWorkstationsDictionary;
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			foreach (var ws in mWorkstationsDictionary)
			{
				// Writing each workstation under its name matches the key-to-name mapping in the
				// constructor above, so the data round-trips.
				info.AddValue(ws.Key, ws.Value);
			}
		}
	}


}
