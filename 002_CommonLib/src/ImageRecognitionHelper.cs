/*
 * Runs image recognition for scanned document pages on background threads and writes the results
 * back into each page's DataSet on the UI thread. SummitForImageRec marks a page row as in
 * progress, clears its error rows and starts one thread per page. That thread waits in
 * GetProcessLock for a processing slot, then reuses a result stored under the page key or calls
 * GetResultsFromScriptSender, which posts a recompressed JPEG to the service's parse endpoint and
 * turns the JSON reply into an ImageRecResults with metadata entries. The result or the exception
 * is marshalled to the main shell with BeginInvoke, where the page's recognition and metadata rows
 * are replaced and the in-progress entry is dropped. Threads are tracked per content base control
 * so they can be aborted when that control is disposed, and all of this bookkeeping lives in
 * static Hashtables shared by every caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Specialized;
using System.Net;
using System.Threading.Tasks;

namespace CommonLib
{
    public class ImageRecognitionHelper
    {
        #region Members

        /// <summary>
        /// Keyed by the DataRow instance, not by its page key, with the time of submission as the
        /// value; that time is overwritten when the worker gets a slot. While a row is present,
        /// further submissions of it return early. The UI-thread update methods and the worker's
        /// error path remove it.
        /// </summary>
        private static Hashtable wPagesThatAreInProgress = new Hashtable();

        /// <summary>
        /// Rows whose worker is waiting for a processing slot. The value is the table's count plus
        /// one at the moment of insertion, so the first waiter gets 1 and the second gets 2. The
        /// entry is removed when a slot is granted, and again in the worker's finally block.
        /// </summary>
        private static Hashtable wPagesThatAreLocked = new Hashtable();

        /// <summary>
        /// Maps a content base control to the list of worker threads started for it, so
        /// AContentBase_Disposed can abort them all when the control goes away.
        /// </summary>
        private static Hashtable wThreadsByContentBase = new Hashtable();

        /// <summary>
        /// Number of workers currently holding a processing slot. GetProcessLock increments it, and
        /// ThreadToProcessImageRec decrements it only when that thread was granted a slot.
        /// </summary>
        private static int mInProgressCount = 0;

        private static object mInProgressLockObject = new object();

        /// <summary>
        /// Keyed by scan_document_page_key. It holds a per-key lock object created by
        /// ThreadToProcessImageRec, and any entry that is an ImageRecResults is returned as a
        /// cached result for that key.
        /// </summary>
        private static Hashtable mResultsByPageKey = new Hashtable();
        /// <summary>
        /// Raised on the UI thread with the content base as sender once recognition finishes and no
        /// page is left in progress. FireEventToReEvalInsuranceCardPolicyAssociations also raises
        /// it, with a null sender.
        /// </summary>
        public static EventHandler sFinishedImageRecognition;

        public static Random sRand = new Random();
        public static string mLatestVersion = "";

        /// <summary>
        /// Keyed by the composite string built in GetResultsFromScriptSender. Once it holds more
        /// than 100 entries it is replaced by an empty table.
        /// </summary>
        public static Hashtable mSmallResultCache = new Hashtable();

        /// <summary>
        /// Guards writes to mSmallResultCache; reads of that cache are not taken under this lock.
        /// </summary>
        private static object mSmallResultCacheLock = new object();

        // Cache this
        private static HttpClient mClient = null;

        #endregion Members

        /// <summary>
        /// Entry point for one page. It returns without doing anything for a content base whose
        /// type name contains InboundDocumentWindow, for a row that is already in progress, and for
        /// a row without a front image. Otherwise it registers the row, removes its old c_error
        /// rows and starts a worker thread that carries everything it needs in an object array.
        /// </summary>
        public static void SummitForImageRec(DataRow aPage, string aURL, string aAPIKey, Control aMainShell, Control aContentBase)
        {
            //Don't get image recognition results from ScriptSender if the parent window type is InboundDocumentWindow
            //since OpenPI handles the rec at this point for now.
            if (aContentBase != null && aContentBase.GetType().FullName.Contains("InboundDocumentWindow"))
            {
                return;
            }

            // A DBNull front image would make the byte[] cast below throw, so such rows are
            // skipped before anything is registered.
            if (wPagesThatAreInProgress[aPage] != null || aPage["front_face"] == DBNull.Value)
            {
                return;
            }

            lock (wPagesThatAreInProgress)
            {
                // The row is registered before the thread exists, so IsInProgress reports it at
                // once and repeated calls for the same row stop at the check above.
                wPagesThatAreInProgress.Add(aPage, DateTime.Now);
            }

            // This is the image as it was at submission. It travels to UpdateDROnMainThread, which
            // compares it with the current front_face to decide whether to resubmit.
            var lImageData = (byte[])aPage["front_face"];

            //Remove any old error rows.
            if (aPage.Table.DataSet.Tables.Contains("c_error") && aPage.Table.DataSet.Tables["c_error"].Select("scan_document_page_key = " + aPage["scan_document_page_key"].ToString()).Length > 0)
            {
                // The filter expression is built from the key's text, for example
                // "scan_document_page_key = 42". Matching rows are removed from the collection
                // outright instead of being marked deleted.
                foreach (DataRow wErrorRowToRemove in aPage.Table.DataSet.Tables["c_error"].Select("scan_document_page_key = " + aPage["scan_document_page_key"].ToString()))
                {
                    wErrorRowToRemove.Table.Rows.Remove(wErrorRowToRemove);
                }
            }
            // The thread is created but not started until it has been added to its content base's
            // list, so it cannot reach its finally block and try to remove itself before it is
            // listed.
            Thread lThread = new Thread(new ParameterizedThreadStart(ThreadToProcessImageRec));

            //Hashtable contents are not thread safe so if many threads are trying to enumerate this could potentialy cause a crash
            List<Thread> lThreadsByBase = null;
            // For a null or disposing control, lThreadsByBase stays null: the thread is not
            // tracked and no disposal will abort it.
            if ((aContentBase != null) && (!aContentBase.IsDisposed) && (!aContentBase.Disposing))
            {
                lock (wThreadsByContentBase)
                {
                    // Removing the handler before adding it keeps a single Disposed subscription
                    // per control, even after many submissions.
                    aContentBase.Disposed -= AContentBase_Disposed;
                    aContentBase.Disposed += AContentBase_Disposed;
                    if (wThreadsByContentBase[aContentBase] == null)
                        wThreadsByContentBase[aContentBase] = new List<Thread>();
                    lThreadsByBase = (List<Thread>)wThreadsByContentBase[aContentBase];
                    lThreadsByBase.Add(lThread);
                }
            }
            // The order of this array must match the indexes read at the top of
            // ThreadToProcessImageRec: row, image bytes, URL, API key, main shell, the thread
            // itself and its list.
            lThread.Start(new object[] { aPage, lImageData, aURL, aAPIKey, aMainShell, lThread, lThreadsByBase });
        }

        /// <summary>
        /// When a tracked control is disposed, every worker started for it is aborted and its entry
        /// is dropped. An aborted worker reaches its catch block with a ThreadAbortException, which
        /// is neither logged nor reported, and then runs its finally block.
        /// </summary>
        private static void AContentBase_Disposed(object sender, EventArgs e)
        {
            var lContentBase = (Control)sender;
            lContentBase.Disposed -= AContentBase_Disposed;
            lock (wThreadsByContentBase)
            {
                if (wThreadsByContentBase.ContainsKey(lContentBase))
                {
                    var k = (List<Thread>)wThreadsByContentBase[lContentBase];
                    foreach (var t in k)
                    {
                        t.Abort();
                    }

                    wThreadsByContentBase.Remove(lContentBase);
                }
            }
        }

        /// <summary>
        /// Worker body. It unpacks the argument array, waits for a slot, then gets results either
        /// from mResultsByPageKey or from the service under a per-key lock. Cleanup in finally
        /// releases the waiting entry, the thread-list entry and the slot. On success the results
        /// go to UpdateDROnMainThread and on failure the exception goes to
        /// UpdateDROnMainThreadWithError, both through BeginInvoke on the main shell.
        /// </summary>
        private static void ThreadToProcessImageRec(object obj)
        {
            var lScanDocumentPageRow = ((object[])obj)[0] as DataRow;
            var lImageData = (byte[])((object[])obj)[1];
            var lURL = ((object[])obj)[2] as string;
            var lAPIKey = ((object[])obj)[3] as string;
            var lMainShell = ((object[])obj)[4] as Control;
            var lThreadToRemove = ((object[])obj)[5] as Thread;
            var lThreadsByBase = ((object[])obj)[6] as List<Thread>;
            Control wKeyToRemove = null;
            var lResultsToShow = new ImageRecResults();
            // Set only after GetProcessLock returns, so a thread aborted while still waiting does
            // not decrement a count it never incremented.
            bool lHoldsSlot = false;
            try
            {
                GetProcessLock(lScanDocumentPageRow);
                lHoldsSlot = true;

                lock (wPagesThatAreInProgress)
                {
                    // Replaces the submission time with the time processing actually started.
                    wPagesThatAreInProgress[lScanDocumentPageRow] = DateTime.Now;
                }

                // Check cached results
                int lScanDocumentPageKey = (int) lScanDocumentPageRow["scan_document_page_key"];
                // This first lookup is done without a lock; the lookup inside the per-key lock
                // below repeats it.
                lResultsToShow = mResultsByPageKey[lScanDocumentPageKey] as ImageRecResults;
                if (lResultsToShow == null)
                {
                    // Optimization - limit parsing to one thread per document page
                    object lLockByKeyObject = new object();
                    lock (mResultsByPageKey)
                    {
                        // For keys above -1, every thread working on that key shares one lock
                        // object, so a second row with the same key waits and then checks the
                        // table again.
                        if (lScanDocumentPageKey > -1)
                        {
                            if (mResultsByPageKey[lScanDocumentPageKey] == null)
                            {
                                mResultsByPageKey[lScanDocumentPageKey] = new object();
                            }
                            lLockByKeyObject = mResultsByPageKey[lScanDocumentPageKey];
                        }
                    }

                    lock (lLockByKeyObject)
                    {
                        // Checked again after acquiring the lock, because another thread may have
                        // stored a result while this one waited.
                        lResultsToShow = mResultsByPageKey[lScanDocumentPageKey] as ImageRecResults;
                        if (lResultsToShow == null)
                        {
                            // The row's hash code becomes part of the small-cache key, so a cached
                            // result matches only the same page key together with the same row
                            // hash.
                            lResultsToShow = GetResultsFromScriptSender(lURL, lAPIKey, lImageData, lScanDocumentPageKey, lScanDocumentPageRow.GetHashCode());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A ThreadAbortException skips logging and error reporting. The runtime raises it
                // again when the catch block ends, so the return below is reached only for other
                // exceptions.
                if (!(ex is ThreadAbortException))
                {
                    Logger.WriteError("Error trying to get image recognition results from ScriptSender: " + ex.ToString());

                    // Once the shell is disposed there is no UI thread to marshal onto, so the
                    // error is only logged.
                    if (lMainShell.IsDisposed || lMainShell.Disposing)
                    {
                        return;
                    }

                    lMainShell.BeginInvoke(new Action<DataRow, Exception>(UpdateDROnMainThreadWithError), lScanDocumentPageRow, ex);
                }
                // In the error path the entry is also removed again later by
                // UpdateDROnMainThreadWithError.
                lock (wPagesThatAreInProgress)
                {
                    wPagesThatAreInProgress.Remove(lScanDocumentPageRow);
                }
                return;
            }
            finally
            {
                // The waiting entry is cleared whether or not a slot was granted, so a failed or
                // aborted waiter no longer counts as queued.
                lock (wPagesThatAreLocked)
                {
                    if (wPagesThatAreLocked.ContainsKey(lScanDocumentPageRow))
                    {
                        wPagesThatAreLocked.Remove(lScanDocumentPageRow);
                    }
                }
                if (lThreadsByBase != null)
                {
                    lock (wThreadsByContentBase)
                    {
                        lThreadsByBase.Remove(lThreadToRemove);
                        // Finds the control whose list is this thread's list, compared by
                        // reference. That control is also what UpdateDROnMainThread receives as
                        // aContentBase. If AContentBase_Disposed already removed the entry,
                        // wKeyToRemove stays null.
                        foreach (Control key in wThreadsByContentBase.Keys)
                        {
                            if (wThreadsByContentBase[key] == lThreadsByBase)
                                wKeyToRemove = key;
                        }
                        // The control's entry is dropped only after its last tracked thread has
                        // finished.
                        if ((lThreadsByBase.Count == 0) && (wKeyToRemove != null))
                        {
                            wThreadsByContentBase.Remove(wKeyToRemove);
                            wKeyToRemove.Disposed -= WKeyToremove_Disposed;
                        }
                    }

                }
                // Releases the slot only when GetProcessLock granted one to this thread.
                if (lHoldsSlot)
                {
                    lock (mInProgressLockObject)
                    {
                        mInProgressCount--;
                    }
                }
            }
            // When the shell is gone, the results are not written to the DataSet.
            if (lMainShell.IsDisposed || lMainShell.Disposing)
            {
                return;
            }
            // wKeyToRemove is passed as the content base. When it is null, UpdateDROnMainThread
            // skips the disposal check, and its event condition no longer depends on other pages
            // still being in progress.
            lMainShell.BeginInvoke(new Action<DataRow, ImageRecResults, Control, byte[], Control, string, string>(UpdateDROnMainThread), lScanDocumentPageRow, lResultsToShow, wKeyToRemove, lImageData, lMainShell, lURL, lAPIKey);
        }

        /// <summary>
        /// Has an empty body; ThreadToProcessImageRec only ever unsubscribes it.
        /// </summary>
        private static void WKeyToremove_Disposed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Polls every 100 ms until a slot is free. A slot is taken when the count reads 2 or less,
        /// which admits three workers that arrive one after another. The thread then leaves the
        /// waiting table. Otherwise the row is added to the waiting table once with its position,
        /// for example 1 for the first thread queued behind three busy ones.
        /// </summary>
        private static void GetProcessLock(DataRow wPageRow)
        {
            Boolean lInProgress = false;
            while (lInProgress == false)
            {
                if (mInProgressCount <= 2)
                {
                    lock (mInProgressLockObject)
                    {
                        mInProgressCount++;
                        lock (wPagesThatAreLocked)
                        {
                            if (wPagesThatAreLocked.ContainsKey(wPageRow))
                            {
                                wPagesThatAreLocked.Remove(wPageRow);
                            }
                        }
                        break;
                    }
                }
                lock (wPagesThatAreLocked)
                {
                    if (!wPagesThatAreLocked.ContainsKey(wPageRow))
                    {
                        wPagesThatAreLocked.Add(wPageRow, wPagesThatAreLocked.Count + 1);
                    }
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Runs on the UI thread after a failure. It removes the page's recognition rows and their
        /// metadata, makes sure an _errors table with key and error columns exists, and adds one
        /// row holding the exception text. Any failure here, including a missing recognition table
        /// whose lookup yields null, is logged. The in-progress entry is removed in every case.
        /// </summary>
        private static void UpdateDROnMainThreadWithError(DataRow aPageDr, Exception aResults)
        {
            try
            {
                if (aResults != null)
                {
                    //remove any existing image recognition data in the table first
                    foreach (DataRow wRecDr in aPageDr.Table.DataSet.Tables["c_scan_document_page_image_recognition"].Select("scan_document_page_key = " + aPageDr["scan_document_page_key"].ToString()))
                    {
                        // Metadata rows are matched through the recognition key and removed before
                        // their parent recognition row.
                        foreach (DataRow wMetaDataRowToRemove in aPageDr.Table.DataSet.Tables["c_scan_document_page_image_recognition_metadata"].Select("scan_document_page_image_recognition_key = " + wRecDr["scan_document_page_image_recognition_key"].ToString()))
                        {
                            wMetaDataRowToRemove.Table.Rows.Remove(wMetaDataRowToRemove);
                        }
                        wRecDr.Table.Rows.Remove(wRecDr);
                    }

                    DataTable dt = null;
                    if (!aPageDr.Table.DataSet.Tables.Contains("_errors"))
                    {
                        // It tracks errors that the user is not aware of i.e.
                        // in background processes and threads.
                        // Add to avoid nulls later
                        dt = new DataTable("_errors");
                        dt.Columns.Add("scan_document_page_key", typeof(int));
                        dt.Columns.Add("error");
                        aPageDr.Table.DataSet.Tables.Add(dt);
                    }

                    dt = aPageDr.Table.DataSet.Tables["_errors"];
                    // Put any caught exceptions in to the error table
                    var lErrorRow = dt.NewRow();
                    lErrorRow["scan_document_page_key"] = aPageDr["scan_document_page_key"];
                    // The full ToString of the exception is stored, including its type and stack
                    // trace.
                    lErrorRow["error"] = aResults.ToString();
                    dt.Rows.Add(lErrorRow);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError("Error trying to update RIS ScanDocument DS: " + ex.ToString());
            }
            finally
            {
                lock (wPagesThatAreInProgress)
                {
                    wPagesThatAreInProgress.Remove(aPageDr);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread with a successful result. The early returns for a disposed content
        /// base or a deleted or detached row sit inside try, so the finally block still clears the
        /// in-progress entry and may raise the event, but the image-change check after try is
        /// skipped. With results present, the page's previous recognition data is replaced by one
        /// new recognition row plus one metadata row per entry.
        /// </summary>
        private static void UpdateDROnMainThread(DataRow aPageDr, ImageRecResults aResults, Control aContentBase, byte[] aImageData, Control aMainShell, string aUrl, string aApiKey)
        {
            try
            {
                if (aContentBase != null)
                {
                    if ((aContentBase.IsDisposed) || (aContentBase.Disposing))
                        return;
                }

                // Reading fields of a deleted or detached row would throw, so such rows are left
                // alone.
                if (aPageDr.RowState == DataRowState.Deleted || aPageDr.RowState == DataRowState.Detached)
                {
                    return;
                }

                // With null results nothing is written, but the finally block still clears the
                // in-progress entry.
                if (aResults != null)
                {
                    //remove any existing image recognition data in the table first
                    foreach (DataRow lRecDr in aPageDr.Table.DataSet.Tables["c_scan_document_page_image_recognition"].Select("scan_document_page_key = " + aPageDr["scan_document_page_key"].ToString()))
                    {
                        foreach (DataRow lMetaDataRowToRemove in aPageDr.Table.DataSet.Tables["c_scan_document_page_image_recognition_metadata"].Select("scan_document_page_image_recognition_key = " + lRecDr["scan_document_page_image_recognition_key"].ToString()))
                        {
                            lMetaDataRowToRemove.Table.Rows.Remove(lMetaDataRowToRemove);
                        }
                        lRecDr.Table.Rows.Remove(lRecDr);
                    }

                    // The new recognition row is added before its metadata is built, so the
                    // metadata rows link to whatever key value the row holds after it has been
                    // added.
                    var lNewRecDr = aPageDr.Table.DataSet.Tables["c_scan_document_page_image_recognition"].NewRow();
                    lNewRecDr["scan_document_page_key"] = aPageDr["scan_document_page_key"];
                    lNewRecDr["start_datetime"] = aResults.mStartDT;
                    lNewRecDr["finish_datetime"] = aResults.mEndDT;
                    lNewRecDr["version"] = aResults.mVersion;
                    lNewRecDr["full_text"] = aResults.fullText;
                    // A negative confidence marks a value that was not supplied, for example the
                    // -1 set during parsing, and the column is then left at its default.
                    if (aResults.mConfidence >= 0)
                    {
                        lNewRecDr["confidence"] = aResults.mConfidence;

                    }
                    lNewRecDr["active_flag"] = "Y";
                    aPageDr.Table.DataSet.Tables["c_scan_document_page_image_recognition"].Rows.Add(lNewRecDr);

                    foreach (var lMetaData in aResults.mMetaData)
                    {
                        var lMetaDataDr = aPageDr.Table.DataSet.Tables["c_scan_document_page_image_recognition_metadata"].NewRow();
                        lMetaDataDr["scan_document_page_image_recognition_key"] = lNewRecDr["scan_document_page_image_recognition_key"];
                        lMetaDataDr["attribute"] = lMetaData.mAttribute;
                        lMetaDataDr["value"] = lMetaData.mValue;
                        // Entries parsed from data, and meta entries other than document_type,
                        // carry -1 and so get no confidence value.
                        if (lMetaData.mConfidence >= 0)
                        {
                            lMetaDataDr["confidence"] = lMetaData.mConfidence;
                        }
                        aPageDr.Table.DataSet.Tables["c_scan_document_page_image_recognition_metadata"].Rows.Add(lMetaDataDr);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError("Error trying to update RIS ScanDocument DS: " + ex.ToString());
            }
            finally
            {
                lock (wPagesThatAreInProgress)
                {
                    wPagesThatAreInProgress.Remove(aPageDr);
                }
                // With no content base the event always fires. Otherwise it fires only once the
                // control is alive and no page is in progress; with two pages outstanding, only
                // the second completion raises it.
                if ((aContentBase == null) || ((!aContentBase.IsDisposed) && (!aContentBase.Disposing) && (wPagesThatAreInProgress.Count == 0)))
                {
                    if (sFinishedImageRecognition != null)
                    {
                        try
                        {
                            // The sender is the content base, which may be null, and the event
                            // args are null.
                            sFinishedImageRecognition(aContentBase, null);
                        }
                        finally
                        {

                        }
                    }
                }
            }

            // If the front image changed while the request was in flight, the page is resubmitted.
            // This runs after the early returns above have been passed, and a cleared front_face
            // reads as null, which counts as a change.
            if (!UnsafeCompare(aImageData, aPageDr["front_face"] as byte[]))
            {
                //The number of pages changed while we were doing OCR so start over
                SummitForImageRec(aPageDr, aUrl, aApiKey, aMainShell, aContentBase);
            }
        }
        /// <summary>
        /// Raises the finished event with a null sender, but only when no page is in progress and a
        /// handler is attached.
        /// </summary>
        public static void FireEventToReEvalInsuranceCardPolicyAssociations()
        {
            if ((wPagesThatAreInProgress.Count == 0) && (sFinishedImageRecognition != null))
            {

                try
                {
                    sFinishedImageRecognition(null, null);
                }
                finally
                {

                }


            }
        }
        /// <summary>
        /// Returns the in-progress timestamp for the row, or null when the row is not tracked.
        /// </summary>
        public static DateTime? IsInProgress(DataRow aPage)
        {
            lock (wPagesThatAreInProgress)
            {
                return (DateTime?)wPagesThatAreInProgress[aPage];
            }
        }
        /// <summary>
        /// With a null row, returns the number of waiting rows. For a row that is waiting it
        /// returns that same total, not the row's own position; otherwise it returns null. With two
        /// rows waiting, asking about either one returns 2.
        /// </summary>
        public static int? IsQueuedForProcessing(DataRow aPage)
        {
            if (aPage == null)
            {
                return wPagesThatAreLocked.Count;
            }
            lock (wPagesThatAreLocked)
            {
                if (wPagesThatAreLocked[aPage] != null)
                {
                    return wPagesThatAreLocked.Count;
                }
            }
            return null;
        }

        /// <summary>
        /// Byte-wise equality test. Identical references, including two nulls, are equal. A single
        /// null or a length difference means not equal. Otherwise it compares 8 bytes at a time and
        /// then handles the tail by length bits. For length 15 that is one 8-byte block, then 4, 2
        /// and 1 bytes, covering all 15.
        /// </summary>
        unsafe static bool UnsafeCompare(byte[] a1, byte[] a2)
        {
            if (a1 == a2)
                return true;
            if (a1 == null || a2 == null || a1.Length != a2.Length)
                return false;
            // Pinning keeps the garbage collector from moving the arrays while raw pointers read
            // them.
            fixed (byte* p1 = a1, p2 = a2)
            {
                byte* x1 = p1, x2 = p2;
                int l = a1.Length;
                for (int i = 0; i < l / 8; i++, x1 += 8, x2 += 8)
                    if (*((long*)x1) != *((long*)x2)) return false;
                if ((l & 4) != 0) { if (*((int*)x1) != *((int*)x2)) return false; x1 += 4; x2 += 4; }
                if ((l & 2) != 0) { if (*((short*)x1) != *((short*)x2)) return false; x1 += 2; x2 += 2; }
                if ((l & 1) != 0) if (*((byte*)x1) != *((byte*)x2)) return false;
                return true;
            }
        }

        /// <summary>
        /// Produces a perceptual fingerprint: the image is resampled to 32x32 and each pixel
        /// becomes 1 if dark (brightness below 0.5) or 0 otherwise. The 1024 resulting bytes are
        /// hashed with SHA-1 into 40 uppercase hex characters with the dashes removed.
        /// </summary>
        private static string GetImageHash(Bitmap bmpSource)
        {
            List<byte> lResult = new List<byte>();

            //Scale image to 32x32 pixels, reduce every pixel to 0 or 1 by its brightness and hash the result.

            //create new image with 32x32 pixel
            var bmpMin = new Bitmap(bmpSource, new Size(32, 32));

            for (var j = 0; j < bmpMin.Height; j++)
            {
                for (var i = 0; i < bmpMin.Width; i++)
                {
                    //reduce colors to true / false 
                    lResult.Add(bmpMin.GetPixel(i, j).GetBrightness() < (0.5f) ? (byte)1 : (byte)0);
                }
            }

            var sha1 = new SHA1Managed();
            string hash = BitConverter.ToString(sha1.ComputeHash(lResult.ToArray())).Replace("-", string.Empty);
            sha1.Dispose();
            bmpMin.Dispose();

            return hash;
        }
        /// <summary>
        /// Returns parsed recognition results for an image, from mSmallResultCache when possible.
        /// Otherwise it posts the image to the URL plus "/api/parse" and maps the JSON fields
        /// full_text, version, back_of_card_flag, logos, data and meta into an ImageRecResults.
        /// Image decoding, network and parse errors all propagate to the caller.
        /// </summary>
        public static ImageRecResults GetResultsFromScriptSender(string wUrl, string wApiKey, byte[] wImageData, int key, long wDrHash)
        {
            // Cases caused by pre-processing
            string image_hash = "";
            // Bytes that are not a readable image make FromStream throw, and that error propagates
            // to the caller before any request is sent.
            using (var ms = new MemoryStream(wImageData))
            {
                using (var image = Image.FromStream(ms))
                {
                    image_hash = GetImageHash((Bitmap)image) + image.Width + image.Height;
                }
            }

            // caching back results WITHOUT hash
            const long hashForNoRecord = long.MinValue;
            // Passing long.MinValue as the row hash or int.MinValue as the key skips both the
            // cache lookup and the cache store. An int hash code from ThreadToProcessImageRec can
            // never equal long.MinValue.
            const int recidForNoRecord = int.MinValue;
            // Cases caused by indexing
            image_hash = image_hash + key + "~" + wDrHash + "~";

            // The key is the fingerprint, then width and height with no separator, then the page
            // key and row hash each followed by "~". An 800x600 image with key 42 ends in
            // "80060042~" followed by the row hash and "~".
            if (wDrHash != hashForNoRecord && key != recidForNoRecord && mSmallResultCache.ContainsKey(image_hash))
            {
                return (ImageRecResults)mSmallResultCache[image_hash];
            }

            var lResults = new ImageRecResults();
            lResults.mStartDT = DateTimeOffset.Now;

            // Leading and trailing spaces, tabs, line breaks and slashes are trimmed before the
            // path is appended, so "svc/ " becomes "svc/api/parse". Waiting on Result blocks this
            // worker thread until Post completes and wraps a failure in an AggregateException.
            dynamic lJsonResult = JsonConvert.DeserializeObject(Http.Post(wUrl.Trim(' ', '\t', '\n', '\r', '/') + "/api/parse", wImageData, wApiKey).Result);
            // The whole parsed reply is stored as text in mRawResponse, with "{}" used if that
            // text is empty.
            string lResult = lJsonResult.ToString();
            if (string.IsNullOrEmpty(lResult))
            {
                lResult = "{}";
            }
            lResults.mRawResponse = lResult;
            string lVersion = lJsonResult["version"];
            if (lVersion == null)
            {
                lVersion = "0.0.0.0";
            }

            lResults.mVersion = lVersion;
            lResults.fullText = lJsonResult["full_text"];
            if (lResults.fullText == null)
            {
                lResults.fullText = "";
            }
            mLatestVersion = lVersion;

            // This assumes the reply has a meta object. A missing detection_confidence becomes
            // "-1", which the UI step treats as no confidence.
            string lAggregateConfidenceString = lJsonResult.meta["detection_confidence"];
            if (string.IsNullOrEmpty(lAggregateConfidenceString))
            {
                lAggregateConfidenceString = "-1";
            }

            // Only a JSON boolean true adds the BackOfCard entry; a string "true" or any other
            // value is ignored.
            object lBackOfCard = lJsonResult["back_of_card_flag"];
            if (lBackOfCard is JValue jValue && jValue.Value is bool b && b)
            {
                var lMetaData = new MetaData();
                lMetaData.mAttribute = "BackOfCard";
                lMetaData.mValue = "true";
                lResults.mMetaData.Add(lMetaData);
            }

            // The string is parsed with the invariant culture, matching how the JSON value is
            // written.
            lResults.mConfidence = decimal.Parse(lAggregateConfidenceString, System.Globalization.CultureInfo.InvariantCulture);
            // The end time is taken before the logos, data and meta loops, so it covers the
            // request and the top-level fields only.
            lResults.mEndDT = DateTimeOffset.Now;

            // Each logo becomes one metadata entry: id gives the value, name gives the attribute
            // with a "logo_" prefix, and confidence is cast to decimal. Other properties are
            // ignored. For example {"id":7,"name":"X","confidence":0.9} yields attribute logo_X,
            // value 7 and confidence 0.9.
            foreach (var logo in lJsonResult.logos)
            {
                var lJson = (JObject)logo;

                var lMetaData = new MetaData();

                foreach (JProperty lJProperty in lJson.Children())
                {
                    if (lJProperty.Name.Equals("id"))
                    {
                        lMetaData.mValue = lJProperty.Value.ToString();
                    }
                    else if (lJProperty.Name.Equals("name"))
                    {
                        lMetaData.mAttribute = "logo_" + lJProperty.Value.ToString();
                    }
                    else if (lJProperty.Name.Equals("confidence"))
                    {
                        lMetaData.mConfidence = (decimal)lJProperty.Value;
                    }

                }

                lResults.mMetaData.Add(lMetaData);
            }

            // Every property of data becomes an attribute/value pair with no confidence. A nested
            // object or array value is stored as its JSON text.
            foreach (var data in lJsonResult.data)
            {
                var lProp = (JProperty)data;
                var lMetaData = new MetaData();
                lMetaData.mAttribute = lProp.Name;
                lMetaData.mValue = lProp.Value.ToString();
                lMetaData.mConfidence = -1;
                lResults.mMetaData.Add(lMetaData);
            }

            // Every meta property is kept, including detection_confidence itself; only
            // document_type receives a confidence value.
            foreach (var lMeta in lJsonResult.meta)
            {
                var lProp = (JProperty)lMeta;
                var lMetaData = new MetaData();
                lMetaData.mAttribute = lProp.Name;
                lMetaData.mValue = lProp.Value.ToString();
                if (lProp.Name.Equals("document_type"))
                {
                    // Only this metadata entry is scaled. The aggregate confidence stored on the
                    // results keeps the raw value, so a reply of 0.95 gives 0.95 on the
                    // recognition row and 95 here.
                    decimal lConfidence = (decimal)lJsonResult.meta["detection_confidence"].Value;
                    // Fractions below 1 are multiplied by 100, while values of 1 or more are kept
                    // as a percentage. For example, 0.95 becomes 95 and 95 stays 95.
                    if (lConfidence < 1)
                    {
                        lConfidence = (decimal)lJsonResult.meta["detection_confidence"].Value * (decimal)100;
                    }
                    lMetaData.mConfidence = lConfidence;
                }
                else
                {
                    lMetaData.mConfidence = -1;
                }
                lResults.mMetaData.Add(lMetaData);
            }

            // Results are stored only when neither sentinel was passed, mirroring the lookup
            // condition.
            if (key != recidForNoRecord && wDrHash != hashForNoRecord)
            {
                lock (mSmallResultCacheLock)
                {
                    mSmallResultCache[image_hash] = lResults;
                    // The reset happens right after the 101st entry is stored, so that entry is
                    // discarded along with the rest.
                    if (mSmallResultCache.Count > 100) { mSmallResultCache = new Hashtable(); }
                }
            }

            return lResults;
        }

        public static class Http
        {
            /// <summary>
            /// Re-encodes the image as JPEG at quality 60, then posts it as a multipart form field
            /// named file with the API key header, and returns the response body. It makes at most
            /// two attempts: only an HttpRequestException whose text mentions a 504 gateway timeout
            /// triggers the second attempt. Any other HttpRequestException is thrown at once, and
            /// other exception types pass straight through.
            /// </summary>
            public static async Task<string> Post(string uri, byte[] wData, string apiKey)
            {
                // reduce jpeg quality to 60 (default was 80) to keep the body small
                using (var ms = new MemoryStream(wData))
                {
                    {
                        // Any format FromStream can read is accepted; what gets sent is always the
                        // JPEG re-encoding.
                        var image = System.Drawing.Image.FromStream(ms);
                        ImageCodecInfo myImageCodecInfo;
                        Encoder myEncoder;
                        EncoderParameter myEncoderParameter;
                        EncoderParameters myEncoderParameters;

                        myImageCodecInfo = GetEncoderInfo("image/jpeg");
                        myEncoder = Encoder.Quality;

                        // 60 encoding gets to <5mb
                        // 80 encoding (defailt - about 5.6
                        myEncoderParameters = new EncoderParameters(1);
                        myEncoderParameter = new EncoderParameter(myEncoder, 60L);
                        myEncoderParameters.Param[0] = myEncoderParameter;
                        using (var memoryStreamOut = new MemoryStream())
                        {
                            // save image into the memory stream
                            image.Save(memoryStreamOut, myImageCodecInfo, myEncoderParameters);
                            // Only the local parameter is reassigned, so the caller's array keeps
                            // the original bytes used for the later change check.
                            wData = memoryStreamOut.ToArray();
                        }
                    }
                }

                // A placeholder that each caught gateway timeout replaces, so the final throw
                // reports the last timeout.
                Exception e = new Exception();
                // Make more resilient to failures - try twice
                for (var t = 0; t < 2; t++)
                {
                    try
                    {
                        // One HttpClient is created on first use and then shared by all later
                        // calls. Its 5-minute timeout and the connection limit of 10, set for the
                        // first URI's service point, apply from then on.
                        if (mClient == null)
                        {
                            mClient = new HttpClient();
                            // https://stackoverflow.com/questions/8722475/changing-the-default-connection-limit-on-httpwebrequest
                            ServicePointManager.FindServicePoint(new Uri(uri)).ConnectionLimit = 10;
                            // Increased timeout to allow for slower documents
                            mClient.Timeout = new TimeSpan(0, 5, 0);
                        }

                        // The boundary is derived from the current tick count in hex, matching the
                        // format HttpUploadFile uses.
                        using (var content = new MultipartFormDataContent("---------------------------" + DateTime.Now.Ticks.ToString("x")))
                        {
                            using (var fileContent = new ByteArrayContent(wData))
                            {
                                // The API key is attached as a header of the multipart content, so
                                // it is sent with the request body's headers.
                                content.Headers.Add("X-Api-Key", apiKey);

                                fileContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data");
                                // The name and file name are wrapped in literal quotes so they
                                // appear quoted in the Content-Disposition header.
                                fileContent.Headers.ContentDisposition.Name = "\"file\"";
                                fileContent.Headers.ContentDisposition.FileName = "\"file.jpg\"";
                                fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/octet-stream");
                                content.Add(fileContent, "file");

                                using (var message = await mClient.PostAsync(uri, content))
                                {
                                    // A non-success status throws an HttpRequestException whose
                                    // message includes the status code and reason, which is the
                                    // text the retry check below searches.
                                    message.EnsureSuccessStatusCode();

                                    return message.Content.ReadAsStringAsync().Result;
                                }
                            }
                        }
                    }
                    catch (HttpRequestException hwe)
                    {
                        e = hwe;
                        if (!hwe.ToString().Contains("504 (Gateway Time-out"))
                        {
                            throw;
                        }
                    }

                }
                // Reached only after both attempts ended with a gateway timeout.
                throw e;
            }

            /// <summary>
            /// Linear search of the installed encoders by MIME type, returning null when none
            /// matches.
            /// </summary>
            private static ImageCodecInfo GetEncoderInfo(String mimeType)
            {
                int j;
                ImageCodecInfo[] encoders;
                encoders = ImageCodecInfo.GetImageEncoders();
                for (j = 0; j < encoders.Length; ++j)
                {
                    if (encoders[j].MimeType == mimeType)
                        return encoders[j];
                }
                return null;
            }

        /// <summary>
        /// Sends a hand-built multipart/form-data POST using HttpWebRequest and the current default
        /// credentials. It writes one part per entry in nvc, then the file part, whose field name
        /// and file name are both paramName, and then the closing boundary. It returns the response
        /// body as text; on failure it closes any response and throws the error again.
        /// </summary>
        public static string HttpUploadFile(string url, byte[] wFileData, string paramName, string contentType = "application/octet-stream", NameValueCollection nvc = null)
        {
            string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
            // Every part is preceded by a line break, two dashes and the boundary, which is the
            // multipart delimiter form.
            byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

                HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(url);
            wr.ContentType = "multipart/form-data; boundary=" + boundary;
            wr.Method = "POST";
            wr.KeepAlive = true;
            wr.Credentials = System.Net.CredentialCache.DefaultCredentials;

            Stream rs = wr.GetRequestStream();

            string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";

            if (nvc != null)
            {
                foreach (string key in nvc.Keys)
                {
                    rs.Write(boundarybytes, 0, boundarybytes.Length);
                    string formitem = string.Format(formdataTemplate, key, nvc[key]);
                    byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
                    rs.Write(formitembytes, 0, formitembytes.Length);
                }
            }
            rs.Write(boundarybytes, 0, boundarybytes.Length);

            string headerTemplate = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";
            // paramName is used for both the field name and the file name.
            string header = string.Format(headerTemplate, paramName, paramName, contentType);
            byte[] headerbytes = System.Text.Encoding.UTF8.GetBytes(header);
            rs.Write(headerbytes, 0, headerbytes.Length);

            rs.Write(wFileData, 0, wFileData.Length);

            byte[] trailer = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
            rs.Write(trailer, 0, trailer.Length);
            // The body must be complete and the stream closed before GetResponse sends the request
            // and reads the reply.
            rs.Close();

            WebResponse wresp = null;
            try
            {
                // A non-success HTTP status makes GetResponse throw a WebException, which the
                // catch block passes on after cleanup.
                wresp = wr.GetResponse();
                Stream stream2 = wresp.GetResponseStream();
                StreamReader reader2 = new StreamReader(stream2);
                return reader2.ReadToEnd();
            }
            catch (Exception)
            {
                if (wresp != null)
                {
                    wresp.Close();
                    wresp = null;
                }
                throw;
            }
            finally
            {
                wr = null;
            }
        }
    }
    }
}
