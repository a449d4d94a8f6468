using System;
using System.Collections.Generic;
using System.Threading;

namespace WCFClient
{
    /// <summary>
    /// Messages for the console, queued by any thread and written out in order on a pool thread,
    /// so the caller never waits for the console.
    /// </summary>
    public static class ConsoleMessageQueue
    {
        private static Queue<string> sMessages = new Queue<string>();
        private static bool sWriting = false;

        public static void AddMessageToQueue(string aMessage)
        {
            lock (sMessages)
            {
                sMessages.Enqueue(DateTime.Now.ToString("HH:mm:ss.fff") + " " + aMessage);
                if (sWriting)
                {
                    return;
                }
                sWriting = true;
            }
            ThreadPool.QueueUserWorkItem(WriteQueuedMessages);
        }

        private static void WriteQueuedMessages(object aState)
        {
            while (true)
            {
                string wMessage;
                lock (sMessages)
                {
                    if (sMessages.Count == 0)
                    {
                        sWriting = false;
                        return;
                    }
                    wMessage = sMessages.Dequeue();
                }
                Console.WriteLine(wMessage);
            }
        }
    }
}
