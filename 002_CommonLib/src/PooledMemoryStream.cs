using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Collections.Concurrent;
using System.IO;

namespace CommonLib {
    /// <summary>
    /// we can't prevent the normal memory stream from being closed, so instead
    /// ignore the close that asp.net does automatically when returning a file response and let
    /// the VIRouter handle that cleanup
    /// </summary>
    public class PooledMemoryStream : MemoryStream {
        /// <summary>
        /// Set once a Close has handed this stream back to the factory; ReOpen clears it, so each
        /// use is released at most once.
        /// </summary>
        bool blnClosed = false;
        bool blnInRealDispose = false;

        public PooledMemoryStream(int initSize) : base(initSize) { }

        public MemoryStream GetOrigMemoryStream() {
            return this;
        }

        /// <summary>
        /// Call before reusing the stream, so the next Close releases it again.
        /// </summary>
        public void ReOpen() {
            blnClosed = false;
            Position = 0; //reset where to read from
            SetLength(0); //must be or else we start writing after the asp.net response headers
        }

        public override void Close() {
            if (blnInRealDispose) {
                base.Close();
                return;
            }
            if (!blnClosed) {
                MemoryStreamFactory.ReleaseMemoryStream(this); ;
                blnClosed = true;
            }
        }

        /// <summary>
        /// Routes a using block or Dispose call to Close, so the buffer goes back to the factory
        /// instead of being freed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (blnInRealDispose) {
                base.Dispose(disposing);
                return;
            }
            Close();
        }

        public void RealDispose() {
            // base.Close calls the virtual Dispose(true), and this flag lets that call reach the
            // base instead of releasing again.
            blnInRealDispose = true;
            try {
                base.Close();
                base.Dispose();
            } finally {
                blnInRealDispose = false;
            }
        }
    }
}
