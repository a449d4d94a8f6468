using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using System.Net.Sockets;
using System.Threading;

namespace CommonLib
{
    /// <summary>
    /// Process-wide state shared by every caller: the last communication error, when it happened,
    /// and whether the user chose to retry or exit.
    /// </summary>
    public static class CommErrorHelper
    {
        /// <summary>
        /// Within 30 seconds of the last confirmed retry, threads other than the main thread retry
        /// without prompting.
        /// </summary>
        private static TimeSpan sMinRetryPromptInterval = new TimeSpan(0, 0, 30);
        private static object sPromptLock = new object();
        private static object sCheckDateLock = new object();
        private static bool sWantsRetry = true;
        private static DateTime sLastCommErrorDate = DateTime.MinValue;
        private static DateTime sLastConfirmedRetryIntent;
        private static Exception sLastCommError;
        private static bool sWantsExit = false;

        /// <summary>
        /// Socket error codes that IsRetryableException treats as transient. Any other socket error
        /// is not retried.
        /// </summary>
        private static List<SocketError> sRetryableSocketExceptions = new List<SocketError>(
            new SocketError[] {
                SocketError.ConnectionRefused,
            SocketError.HostDown,
            SocketError.ConnectionReset,
            SocketError.HostNotFound,
            SocketError.HostUnreachable,
            SocketError.NetworkDown,
            SocketError.NetworkUnreachable,
            SocketError.TryAgain });

        private static bool sIsWaitingForUserInput = false;

        public static DateTime LastCommErrorDate { get { return sLastCommErrorDate; } }

        /// <summary>
        /// The first two names match by prefix and the last two only exactly. For example,
        /// "GetWLCountX" counts as low priority but "UpdateTraceDataX" does not.
        /// </summary>
        public static bool IsLowPriorityMethodWithErrorHandling(string aMethodName)
        {
            return aMethodName.StartsWith("GetWLCount") ||
                    aMethodName.StartsWith("LogClientError") ||
                    aMethodName == "GetRadStatsForToday" ||
                    aMethodName == "UpdateTraceData";
        }

        /// <summary>
        /// Only low-priority methods can throw here. They get ServiceCallAbortedException while a
        /// retry prompt is pending, when the pool is empty, or when the last error is under one
        /// minute old.
        /// </summary>
        public static void RaiseExceptionIfServiceUnreachableAndLowPriority(string aMethodName, bool aConnectionPoolEmpty)
        {
            if (IsLowPriorityMethodWithErrorHandling(aMethodName))
            {
                // Abort at once.
                if (IsWaitingForUserInput || aConnectionPoolEmpty || (LastCommErrorDate > DateTime.Now.Subtract(new TimeSpan(0, 1, 0))))
                {
                    // we're not connected to the server (and don't want to be). Abort call.
                    Logger.WriteInformation(string.Format("Aborting call: {0}", aMethodName));

                    throw new ServiceCallAbortedException();
                }
            }
        }

        public static bool UserWantsExit { get { return sWantsExit; } set { sWantsExit = value; } }

        public static Exception LastCommError
        {
            get { return sLastCommError; }
            // Setting the error also stamps its time. That time drives the one-minute abort window
            // and the prompt check in ShouldRetry.
            set { sLastCommError = value; sLastCommErrorDate = DateTime.Now; }
        }
        /// <summary>
        /// Any result other than DialogResult.No counts as a retry. When this is null, a prompted
        /// decision always becomes exit.
        /// </summary>
        public static Func<DialogResult> sPromptFunction { get; set; }

        /// <summary>
        /// The message checks run first, so a matching message is retryable whatever the exception
        /// type.
        /// </summary>
        public static bool IsRetryableException(Exception e)

        {
            bool wRetVal = false;
            // This value is only read when e is a SocketException, and in that case it has already
            // been replaced by e.
            System.Net.Sockets.SocketException wSocketException = new SocketException();

            if (e is System.Net.Sockets.SocketException)
            {
                wSocketException = e as SocketException;
            }

            if (e.Message.Contains("The reliable session was faulted") ||
                e.Message.Equals("Services Disabled") ||
                e.Message.Contains("has stopped accepting wsrm sessions"))
            {
                wRetVal = true;
            }
            else if (e is System.Net.Sockets.SocketException && sRetryableSocketExceptions.Contains(wSocketException.SocketErrorCode))
            {
                wRetVal = true;
            }
            else if (e is System.TimeoutException)
            {
                wRetVal = true;
            }
            else if (e is System.ServiceModel.CommunicationObjectFaultedException)
            {
                wRetVal = true;
            }

            return wRetVal;
        }

        public static bool IsWaitingForUserInput { get { return sIsWaitingForUserInput; } }

        public static int MainThreadId { get; set; }

        /// <summary>
        /// Decides whether a retry should be done. The first retry is done automatically on "reliable session was faulted", endpoint not found and socket errors. Other retries may require user permission (that is not asked if the prompt interval hasn't expired).
        /// </summary>
        /// <param name="aRetriedCount">How many times have we retried until now.</param>
        /// <returns></returns>
        public static bool ShouldRetry(int aRetriedCount)
        {
            try
            {
                bool wMustAskUser = false;

                if (sWantsExit)
                {
                    // User has already told us to exit. Don't repeat, just get out.
                    return false;
                }

                if (aRetriedCount <= 1 &&
                    sLastCommError.ToString().Contains("reliable session was faulted"))
                {
                    // We don't want to wait and prompt for the user when communication faults.
                    Thread.Sleep(1000);
                    return true;
                }

                if (aRetriedCount <= 1 &&
                    (sLastCommError.ToString().Contains("EndpointNotFoundException") || sLastCommError is SocketException))
                {
                    // (Usually) during client startup we get an endpoint not found while waiting for the application service to come up.
                    Thread.Sleep(500);
                    return true;
                }

                lock (sCheckDateLock)
                {
                    if (sLastCommErrorDate == DateTime.MinValue ||
                        DateTime.Now.Subtract(sLastConfirmedRetryIntent) > sMinRetryPromptInterval)
                    {
                        wMustAskUser = true;
                    }
                }

                // At count 0, a prompt happens only when the date check above asked for one. At
                // count 1 and above, the prompt path is always taken.
                if (aRetriedCount >= 1)
                {
                    wMustAskUser = true; // Every retry after the first should prompt the user.
                }

                if (wMustAskUser)
                {
                    // This is set before the lock is taken, so low-priority calls abort while any
                    // thread waits for or shows the prompt.
                    sIsWaitingForUserInput = true;
                    lock (sPromptLock)
                    {
                        // another request may have confirmed retry
                        if (wMustAskUser)
                        {
                            bool wIsMainThread = Thread.CurrentThread.ManagedThreadId == MainThreadId;

                            // The main thread retries silently unless the count is a multiple of
                            // 5, so counts 1-4 are automatic and 5 prompts. Other threads retry
                            // silently within the 30 s window. Otherwise the prompt function
                            // decides.
                            if ((DateTime.Now.Subtract(sLastConfirmedRetryIntent) < sMinRetryPromptInterval && !wIsMainThread)
                                || ((aRetriedCount % 5 != 0 && wIsMainThread)) // retry five times automatically for main thread.
                                || sPromptFunction != null && sPromptFunction.Invoke() != DialogResult.No)
                            {
                                sWantsRetry = true;
                            }
                            else
                            {
                                // Nothing here resets this, so after an exit every later call
                                // returns false at the top.
                                sWantsExit = true;
                                sWantsRetry = false;
                            }
                        }
                        wMustAskUser = false;

                        // This is stamped on both outcomes, and it opens the silent-retry window
                        // for other threads.
                        sLastConfirmedRetryIntent = DateTime.Now;
                    }
                    sIsWaitingForUserInput = false;
                }

                return sWantsRetry;
            }
            catch(Exception ex)
            {
                Console.WriteLine("Caught exception: " + ex.ToString());
                // A bare throw keeps the original stack trace.
                throw; // If we arrive to this code on a thread that does not retry and without a catch it will be an unhanded exception.
            }
        }
    }

    public class ServiceCallAbortedException : Exception {
        public ServiceCallAbortedException() { }
    }
}
