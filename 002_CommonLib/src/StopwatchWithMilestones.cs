/*
 * Times named milestones against one shared Stopwatch, storing for each name the
 * elapsed-millisecond offsets at which it was started and stopped. Start and Stop update a
 * dictionary under a lock on that dictionary and raise MilestoneStatusChanged while holding the
 * lock. The stopwatch runs only while at least one milestone is open, so idle gaps between
 * milestones are left out of later offsets. StopAll closes every open milestone and records the
 * end time, and GetMilestoneTimes, or its JSON form, reports the durations. Each name can be
 * started only once per instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Diagnostics;
using Newtonsoft.Json;

namespace CommonLib
{
    public class StopwatchWithMilestones
    {
        /// <summary>
        /// Count of milestones that have started but not yet stopped; when Stop brings it back to
        /// zero, the stopwatch is paused.
        /// </summary>
        private long mRunningTimers;

        public void Start(string aMilestone)
        {
            
            // Only the first Start sets StartTime; later calls keep it.
            if (StartTime == DateTimeOffset.MinValue)
            {
                StartTime = DateTimeOffset.Now;
            }

            // The check is repeated inside the lock so two threads can't both start the stopwatch.
            // Stopwatch.Start resumes rather than resets, so offsets keep growing across pauses.
            // Example: A runs from 0 to 100 ms and the watch pauses; B, started seconds later,
            // gets StartingPoint 100.
            if (!mStopwatch.IsRunning)
            {
                lock (mMileStoneStartStop)
                {
                    if (!mStopwatch.IsRunning)
                    {
                        mStopwatch.Start();
                    }
                }
            }

            lock (mMileStoneStartStop)
            {
                // A name stays in the dictionary after it stops, so restarting a finished
                // milestone also throws.
                if (mMileStoneStartStop.ContainsKey(aMilestone))
                {
                    throw new ArgumentException("Event cannot be started more than once");
                }


                mMileStoneStartStop[aMilestone] = new RelativeStartAndStop { StartingPoint = mStopwatch.ElapsedMilliseconds };
                mRunningTimers++;
                FireMilestoneStatusChanged(aMilestone, MilestoneStatus.Started);
            }
        }

        public event EventHandler<MilestoneEventArgs> MilestoneStatusChanged;

        private void FireMilestoneStatusChanged(string aName, MilestoneStatus aMilestoneStatus)
        {
            if (MilestoneStatusChanged != null)
            {
                MilestoneStatusChanged(this, new MilestoneEventArgs(aName, aMilestoneStatus));
            }
        }

        public void Stop(string aMilestone)
        {
            if (!mMileStoneStartStop.ContainsKey(aMilestone))
            {
                throw new ArgumentException("Event must be started before it can stop");
            }

            lock (mMileStoneStartStop)
            {

                // Stopping an already stopped milestone changes nothing and raises no event, so
                // StopAll can follow individual stops.
                if (!mMileStoneStartStop[aMilestone].EndingPoint.HasValue)
                {
                    mMileStoneStartStop[aMilestone].EndingPoint = mStopwatch.ElapsedMilliseconds;
                    mRunningTimers--;

                    FireMilestoneStatusChanged(aMilestone, MilestoneStatus.Finished);
                }

                if (mRunningTimers == 0)
                {
                    mStopwatch.Stop();
                }
            }
        }

        public void StopAll()
        {
            lock (mMileStoneStartStop)
            {
                // Stop takes the same lock again, which works because Monitor locks are reentrant
                // on one thread; the loop runs over a copy of the keys.
                foreach (var wStopWatchKey in mMileStoneStartStop.Keys.ToArray())
                {
                    Stop(wStopWatchKey);
                }
            }

            // Only the first StopAll sets EndTime.
            if (EndTime == DateTimeOffset.MinValue)
            {
                EndTime = DateTimeOffset.Now;
            }
        }

        public MilestoneTime[] GetMilestoneTimes()
        {
            List<MilestoneTime> wMilestones = new List<MilestoneTime>();

            lock (mMileStoneStartStop)
            {
                foreach (string wStopWatchKey in mMileStoneStartStop.Keys)
                {
                    MilestoneTime wMilestone = new MilestoneTime
                    {
                        MilestoneName = wStopWatchKey
                    };

                    RelativeStartAndStop wTime = mMileStoneStartStop[wStopWatchKey];

                    // A milestone that is still running keeps WasStopped false and
                    // TotalMilliseconds 0. Example: offsets 250 and 1000 give 750.
                    if (wTime.EndingPoint.HasValue)
                    {
                        wMilestone.WasStopped = true;
                        wMilestone.TotalMilliseconds = wTime.EndingPoint.Value - wTime.StartingPoint;
                    }

                    wMilestones.Add(wMilestone);
                }
            }

            return wMilestones.ToArray();
        }

        public string GetMilestoneTimesJSON()
        {
            // The JSON uses the names "Milestone" and "TotalMS" and leaves out WasStopped, so an
            // unfinished milestone shows as TotalMS 0.
            return JsonConvert.SerializeObject(GetMilestoneTimes(), Formatting.Indented);
        }

        /// <summary>
        /// Both stay at MinValue, which means "not set", until the first Start or the first
        /// StopAll.
        /// </summary>
        protected DateTimeOffset StartTime { get; set; } = DateTimeOffset.MinValue;
        protected DateTimeOffset EndTime { get; set; } = DateTimeOffset.MinValue;

        private Stopwatch mStopwatch = new Stopwatch();
        private Dictionary<string, RelativeStartAndStop> mMileStoneStartStop = new Dictionary<string, RelativeStartAndStop>();
    }

    /// <summary>
    /// Offsets are stopwatch milliseconds, not clock times; a null EndingPoint means the milestone
    /// is still running.
    /// </summary>
    class RelativeStartAndStop
    {
        public long StartingPoint { get; set; }
        public long? EndingPoint { get; set; }
    }

    public class MilestoneTime
    {
        [JsonProperty("Milestone")]
        public string MilestoneName { get; set; }
        [JsonProperty("TotalMS")]
        public long TotalMilliseconds { get; set; }

        [JsonIgnore]
        public bool WasStopped { get; set; }
    }

    public class MilestoneEventArgs : EventArgs
    {
        public MilestoneEventArgs(string aName, MilestoneStatus aStatus)
        {
            MilestoneName = aName;
            Status = aStatus;
        }

        public string MilestoneName { get; private set; }
        public MilestoneStatus Status { get; private set; }
    }
}
