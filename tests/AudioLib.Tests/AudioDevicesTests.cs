/*
 * Round-trips the preferred devices of workstations through the static AudioDevices store. One
 * workstation comes from JSON keyed by workstation name and another is added as an object. After
 * serializing and reloading, both must still be found with their devices and gain, and an unknown
 * name must not exist.
 */
using AudioLib.Dictation.Helpers;
using Xunit;

namespace AudioLib.Tests
{
    public class AudioDevicesTests
    {
        [Fact]
        public void WorkstationPreferredDevicesAreStoredAndRestored()
        {
            AudioDevices.LoadPreferredAudioDevices("{\"READ-01\":{\"recordingDevice\":\"Stand-in Microphone\",\"playbackDevice\":\"Stand-in Speaker\",\"recordingGain\":7}}");
            AudioDevices.AddWorkstation(new Workstation { WorkstationName = "READ-02", RecordingDevice = "USB Mic", PlaybackDevice = "Headset", RecordingGain = 3 });

            string wStored = AudioDevices.GetPreferredAudioDevices();
            AudioDevices.LoadPreferredAudioDevices(wStored);

            Workstation wFirst = AudioDevices.GetWorkstationByName("READ-01");
            Assert.Equal("Stand-in Microphone", wFirst.RecordingDevice);
            Assert.Equal(7, wFirst.RecordingGain);
            Workstation wSecond = AudioDevices.GetWorkstationByName("READ-02");
            Assert.Equal("READ-02", wSecond.WorkstationName);
            Assert.Equal("Headset", wSecond.PlaybackDevice);
            Assert.False(AudioDevices.WorkstationExists("READ-03"));
        }
    }
}
