/*
 * Appends timing entries to per-section log files in a relative @PerformanceLogs directory.
 * RecordTraceDataAsync starts a thread per entry. That thread takes the static write lock, creates
 * the directory if needed and appends one tab-separated line to <section>.log. WriteQueue drains a
 * queue of trace items, groups their text by section and appends each group to that section's
 * file.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace CommonLib
{
	public class GenericPerformanceLogger
	{
		private static bool Enabled = true;
		private static TimeSpan BatchPeriod = TimeSpan.FromSeconds(5);
		private static DateTime sLastSaveTime = DateTime.Now;
		private static TimeSpan sLockTimeSpan = new TimeSpan(0, 5, 0);
		private static ConcurrentQueue<PerformanceTraceItem> sTraceQueue = new ConcurrentQueue<PerformanceTraceItem>();

		public static void RecordTraceDataAsync(string aSection, string aOperation, long aExecutionTime)
		{
			// When Enabled is false the call returns without starting a thread, so nothing is
			// written.
			if (!Enabled)
			{
				return;
			}

			// The caller does not wait for the write, and entries from separate calls may reach
			// the file in any order.
			new Thread(() => RecordTraceData(aSection, aOperation, aExecutionTime)).Start();
		}

		private static void RecordTraceData(string aSection, string aOperation, long aExecutionTime)
		{
			try
			{
				// The shared write lock stops concurrent threads from opening the same log file at
				// once, and the finally block releases it if file access throws.
				mLock.EnterWriteLock();
				if (!Directory.Exists("@PerformanceLogs"))
				{
					Directory.CreateDirectory("@PerformanceLogs");
				}
				using (StreamWriter mWriter = new StreamWriter("@PerformanceLogs\\" + aSection + ".log", true))
				{
					// For section Db, operation Query and time 42, Db.log gets a line with the
					// short time, a tab, then "Query, 42".
					mWriter.WriteLine(DateTime.Now.ToShortTimeString() + "\t" + String.Format("{0}, {1}", aOperation, aExecutionTime));
				}
			}
			finally
			{
				mLock.ExitWriteLock();
			}
		}

		private static void WriteQueue(ConcurrentQueue<PerformanceTraceItem> aTraceQueue)
		{
			try
			{
				Dictionary<string, List<string>> values = new Dictionary<string, List<string>>();
				while (aTraceQueue.Count > 0)
				{
					try
					{
						PerformanceTraceItem onePerformanceLogger = null;
						if (aTraceQueue.TryDequeue(out onePerformanceLogger))
						{
							if (!values.ContainsKey(onePerformanceLogger.Section))
							{
								values.Add(onePerformanceLogger.Section, new List<string>());
							}
							values[onePerformanceLogger.Section].Add(onePerformanceLogger.ToString());
						}
						sTraceQueue.Enqueue(onePerformanceLogger);
					}
					catch
					{
					}
				}

				if (!Directory.Exists("@PerformanceLogs"))
				{
					Directory.CreateDirectory("@PerformanceLogs");
				}

				foreach (KeyValuePair<string, List<string>> item in values)
				{
					using (StreamWriter mWriter = new StreamWriter("@PerformanceLogs\\" + item.Key + ".log", true))
					{
						foreach (string valuePart in item.Value)
						{
							mWriter.WriteLine(DateTime.Now.ToShortTimeString() + "\t" + valuePart);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.WriteError(ex.ToString());
			}
		}

		private static ReaderWriterLockSlim mLock = new ReaderWriterLockSlim();
	}
}
