using Microsoft.Practices.EnterpriseLibrary.Logging;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace CommonLib {
    /// <summary>
    /// basically reduces cost of creating new objects zillions of times by instead stuffing the "used" objects into a queue
    /// for another thread to "clean" and then put them into a pool for reuse. The intent here is to handle objects like a massive
    /// StringBuilder or MemoryStream with a giant byte[]
    /// 
    /// So basically, each object would get used, called PutObject, then another thread cleans it, calls a function on it (PrepareForReuse)
    /// and frees it. That lets another request call GetObject and get a clean one. No activating/deactivating, just two different
    /// threads operating on the clean / dirty sides of the queues.
    /// 
    /// The point is to skip garbage collection if possible aka leaving a dirty object referenced as long as possible while using 
    /// another thread to clean it. Then the Pooled object actually relies upon it to stay referenced.
    /// 
    /// Start the cleanup process manually by calling the constructor with ObjectPool&lt;MyObject&gt; mPool = new ObjectPool&lt;MyObject&gt;(...)
    /// Then call mPool.GetObject() rather than "new MyObject()", call mPool.PutObject(aMyObject) instead of releasing it
    /// </summary>
    /// <typeparam name="T">any class with a public constructor having zero parameters</typeparam>
    public class OurObjectPool<T> where T : class {
        /// <summary>
        /// Each instance owns its own pool and cleanup queue.
        /// </summary>
        private ObjectPool<T> mPool = null;
        private Action<T> mPrepareForReuse = null;
        private Func<T> mObjectGenerator = null;

        //this blocking collection is thread safe and "fencepost safe", so no messy coordination is needed
        private BlockingCollection<T> mCleanUpCollection = new BlockingCollection<T>();
        //allow the garbage collection thread to be told to shut down so the program restarts
        private static volatile bool sShuttingDown = false;

        /// <summary>
        /// The loop reads the flag only between items, so a loop blocked in Take ends after the
        /// next object arrives.
        /// </summary>
        public static void Shutdown() {
            sShuttingDown = true;
        }

        /// <summary>
        /// constructor calls Task.Factory.StartNew(this.Process, TaskCreationOptions.LongRunning)
        /// </summary>
        /// <param name="aObjectGenerator">method that can generate a new T type object like "() => new T()" as a lambda expression</param>
        /// <param name="aPrepareForReuse">method that can reset the object to clear it and make it ready for use again like "d => d.Clear()"</param>
        public OurObjectPool(Func<T> aObjectGenerator, Action<T> aPrepareForReuse) {
            // Both delegates are required; a null one throws before any cleanup task starts.
            if (aObjectGenerator == null)
                throw new ArgumentNullException("ObjectGenerator");
            if (aPrepareForReuse == null)
                throw new ArgumentNullException("PrepareForReuse action");
            mObjectGenerator = aObjectGenerator;
            mPrepareForReuse = aPrepareForReuse;
            mPool = new ObjectPool<T>(mObjectGenerator);
            ProcessReuseCollection();
        }

        private void ProcessReuseCollection() {
            // LongRunning requests a dedicated thread because the loop spends its life blocked in
            // Take.
            Task.Factory.StartNew(() => {
                try {
                    while (!sShuttingDown) {
                        //just blocks ad infinitum taking objects from the "uh oh they are dirty but we are fast enough to check them really quickly again now before the GC can remove them" pool!
                        T obj = mCleanUpCollection.Take();
                        // Objects are reset on this thread before being freed, so callers never
                        // wait on the reset.
                        mPrepareForReuse((obj));
                        mPool.Free(obj);
                    }
                } catch (InvalidOperationException) {
                    sShuttingDown = true;
                } catch (Exception e) {
                    // Any failure in the reset or free ends the loop for good; the error is logged
                    // and no new loop starts.
                    sShuttingDown = true;
                    Logger.WriteError("Caught exception: " + e.ToString());
                }
            }, TaskCreationOptions.LongRunning);
        }

        public T GetObject() {
            return mPool.Allocate();
        }

        public void PutObject(T aInstance) {
            // After shutdown objects are reset on the caller's thread and neither queued nor
            // returned to the pool.
            if (sShuttingDown)
                mPrepareForReuse(aInstance);
            else
                mCleanUpCollection.Add(aInstance);
        }
    }
}
