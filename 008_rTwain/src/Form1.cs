/*
 * Runs a hidden, non-activating window that drives a scan session and hands each page to a
 * separate client process through named memory-mapped files. The client finds the window through a
 * mapping holding its handle, then sends WM_USER-based messages to set options, name its own
 * process, start a batch and poll for completion. During a batch an 80 ms timer on the UI thread
 * pulls pages from the Scan object, and SubmitImage numbers each one and hands it to a worker
 * thread that resamples, optionally grays and levels it, encodes JPEG and publishes it. A null
 * page is the end-of-batch marker.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using UILib.Helpers.Images;
using System.Linq;
using Atalasoft.Twain;
using System.Runtime.ConstrainedExecution;
using Timer = System.Windows.Forms.Timer;

namespace rTwain
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Client process named by a WM_USER message's WParam; it is replaced when a message names
        /// a different process id, and it is watched so this process ends when the client exits.
        /// </summary>
        private Process mParentProcess;
        /// <summary>
        /// Set by p_Exited so its shutdown runs once, even if both the Exited event and the polling
        /// timer reach it.
        /// </summary>
        bool blnInExit = false;
        /// <summary>
        /// "Y" or "N"; set from the command line, then by WM_USER+3, which maps a WParam of 0 to
        /// "Y" and any other value to "N".
        /// </summary>
        public string Duplex { get; set; }
        /// <summary>
        /// Target dots per inch; pages with a higher horizontal resolution are downsampled to it in
        /// SubmitImage.
        /// </summary>
        public int Resolution { get; set; }
        /// <summary>
        /// "Y" keeps pages in colour; any other value makes SubmitImage convert them to gray.
        /// WM_USER+5 sets "Y" for a WParam of 0.
        /// </summary>
        public string Color { get; set; }
        public string ScannerPrefPath { get; set; }
        /// <summary>
        /// Page size passed to Scan.Init and Scan.Resume; WM_USER+6 and +7 deliver it in
        /// thousandths, so a WParam of 8500 becomes 8.5.
        /// </summary>
        public float pWidth { get; set; }
        public float pHeight{ get; set; }
        /// <summary>
        /// Level bounds passed to Scan and used by AdjustLevels; Program defaults them to 240 and
        /// 15.
        /// </summary>
        public int whitePoint { get; set; }
        public int blackPoint { get; set; }

        /// <summary>
        /// Scan session created in tmrDelayStart_Tick; null until then.
        /// </summary>
        Scan mScan;
        /// <summary>
        /// Polls for pages every 80 ms; its Enabled flag also tells WM_USER+1 whether a batch is
        /// still running.
        /// </summary>
        Timer tmrCheckMorePages;
        /// <summary>
        /// Holds the mapping that publishes the window handle; as a static field it keeps that
        /// named mapping open for the life of the process.
        /// </summary>
        private static MemoryMappedFile mmfHandle = null;
        /// <summary>
        /// Every mapping published to the client; a name stays reachable only while its mapping is
        /// held here, so the list is emptied when a new batch starts. Locked on itself because
        /// worker threads add to it.
        /// </summary>
        List<MemoryMappedFile> mListOfFiles = new List<MemoryMappedFile>();
        /// <summary>
        /// Index given to the next submitted item and, once a batch ends, the count of items
        /// published in it, end marker included.
        /// </summary>
        int mImage = 0;
        /// <summary>
        /// Serializes index assignment and thread start in SubmitImage.
        /// </summary>
        object mSubmitLock = new object();

        // 255 is bw on first page
        // 240 is newsprint
        int mPrevWP = 255; 
        /// <summary>
        /// Black point the cached lookup was built for; starts at 0 and forms the cache key
        /// together with mPrevWP.
        /// </summary>
        int mPrevBP;
        /// <summary>
        /// Cached 256-entry gray-level map, null until the first AdjustLevels call.
        /// </summary>
        byte[] mLevelLookup;
        /// <summary>
        /// Guards the cache, since several SubmitImage workers may build it at the same time.
        /// </summary>
        object mLevelLookupLock = new object();
        private static bool _mLevelsRequired;

        /// <summary>
        /// Static switch read by SubmitImage workers: levels are applied to non-colour pages only
        /// when it is true.
        /// </summary>
        public static bool mLevelsRequired
        {
            get
            {
                return _mLevelsRequired;
            }

            set
            {
                _mLevelsRequired = value;
            }
        }

        /// <summary>
        /// Handles the client's messages. WM_USER+1 answers the poll; the other handled messages
        /// leave Result at 0 on success, and any exception in the second block sets Result to 1 and
        /// skips the default window procedure.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // default to not responding it
            m.Result = IntPtr.Zero;

            // first handle any messages we should intercept
            if (m.Msg == Messages.WM_USER + 153) // 1177 - wScanApi is going to shutdown, make sure we close all files
            {
                
                // Disposal happens before the other checks, and the message still falls through to
                // base.WndProc.
                mScan.Dispose();

            }
            try
            {
                // Poll for completion: 0 while the page timer runs, otherwise the count of items
                // published in the last batch. For example, three pages plus the end marker give
                // 4, under the names rTwainImage0 to rTwainImage3.
                if (m.Msg == Messages.WM_USER + 1)
                {
                    // only return the handle if they're at the end of the list of images & were already asking about the end
                    if (tmrCheckMorePages.Enabled)
                    {
                        m.Result = new IntPtr(0);
                    }
                    else
                    {
                        m.Result = new IntPtr(mImage);
                    }

                    return;
                }
            }
            catch
            {  // if laptop sleeps etc then we get into weird dead state- maybe see if we can tell when user activity suspended
                // and blow out?

                Scan.LogMessage("client has asked us to stop scan due to exception");
                mScan.Dispose();
            }

            try
            {
                // WParam carries the client's process id; a different id drops the old process and
                // its Exited handler.
                if (m.Msg == Messages.WM_USER)
                {
                    int aHandle = m.WParam.ToInt32();

                    // we have a different process id so this is direferent provider
                    if (mParentProcess != null)
                    {
                        if (mParentProcess.Id != aHandle)
                        {
                            mParentProcess.Exited -= p_Exited;
                            mParentProcess = null;
                        }
                    }
                    if (mParentProcess == null)
                    {
                        // The Exited handler is removed before it is added so it is never attached
                        // twice.
                        mParentProcess = Process.GetProcessById(m.WParam.ToInt32());
                        mParentProcess.Exited -= p_Exited;
                        mParentProcess.Exited += p_Exited;

                        // Checks HasExited every second as a second path into p_Exited; this timer
                        // runs for the rest of the process's life.
                        var tmrWaitForExit = new System.Windows.Forms.Timer();
                        tmrWaitForExit.Enabled = true;
                        tmrWaitForExit.Interval = 1000;
                        tmrWaitForExit.Tick += tmrWaitForParentProcessToExit_Tick;
                        tmrWaitForExit.Start();
                    }
                }
                // Starts a batch. Mappings from the previous batch are released first, so the
                // client must finish reading them before it sends this message.
                if (m.Msg == Messages.WM_USER + 2)
                {
                    // clear out anything that was there
                    lock (mListOfFiles)
                    {
                        foreach (MemoryMappedFile file in mListOfFiles)
                        {
                            file.Dispose();
                        }
                        mListOfFiles.Clear();
                    }

                    // A failed previous scan throws here, so the catch below answers 1 and no
                    // batch starts.
                    if (!mScan.WasLastScanSuccessful())
                    {
                        throw new Exception("LastScanFailed");
                    }
                    // Resume runs later through the message queue, so this message returns to the
                    // sender at once instead of waiting on the scanner.
                    this.BeginInvoke(new EventHandler(tmrResumeOnTimerSoWeCanRespondToClientASAP_Tick), new object[2]); 
                } else if (m.Msg == Messages.WM_USER + 3)
                {
                    Duplex = "N";
                    if (m.WParam.ToInt32() == 0)
                    {
                        Duplex = "Y";
                    }
                }
                else if (m.Msg == Messages.WM_USER + 4)
                {
                    Resolution = m.WParam.ToInt32();
                }
                else if (m.Msg == Messages.WM_USER + 5)
                {
                    Color = "N";
                    if (m.WParam.ToInt32() == 0)
                    {
                        Color = "Y";
                    }
                }
                else if (m.Msg == Messages.WM_USER + 6)
                {
                    pWidth = (float)(m.WParam.ToInt32() / 1000.0);
                }
                else if (m.Msg == Messages.WM_USER + 7)
                {
                    pHeight = (float)(m.WParam.ToInt32() / 1000.0);
                }
                else if(m.Msg == Messages.WM_USER + 8)
                {
                    whitePoint = m.WParam.ToInt32();
                }else if(m.Msg == Messages.WM_USER + 9)
                {
                    blackPoint = m.WParam.ToInt32();
                }

            }
            catch
            {
                // Result 1 tells the client the message failed.
                m.Result = new IntPtr(1);
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Starts the batch posted by WM_USER+2: releases old mappings, marks the batch running,
        /// restarts numbering at 0, resumes the scanner and reattaches the page handler.
        /// </summary>
        void tmrResumeOnTimerSoWeCanRespondToClientASAP_Tick(object sender, EventArgs e)
        {
            // clear out anything that was there
            lock (mListOfFiles)
            {
                foreach (MemoryMappedFile file in mListOfFiles)
                {
                    file.Dispose();
                }
                mListOfFiles.Clear();
            }
            // Enabled before Resume, so a WM_USER+1 poll arriving meanwhile answers 0.
            tmrCheckMorePages.Enabled = true;
            tmrCheckMorePages.Start();
            mImage = 0;

            try
            {
                mScan.Resume(Duplex, Resolution, Color, pWidth, pHeight, whitePoint, blackPoint);
            }
            catch (Exception error)
            {
                // A resume failure is published as an error message; the timer stays enabled and
                // the handler is still attached below.
                SubmitError(error);
            }
            // Remove then add keeps exactly one subscription, because WaitForNextScanRequest
            // detached it at the end of the last batch.
            tmrCheckMorePages.Tick -= tmrCheckMorePages_Tick;
            tmrCheckMorePages.Tick += tmrCheckMorePages_Tick;
        }

        void tmrWaitForParentProcessToExit_Tick(object sender, EventArgs e)
        {
            if (mParentProcess != null )
            {
                if (mParentProcess.HasExited)
                {
                    p_Exited(null, null);
                }
            }
        }

        /// <summary>
        /// Ends this process once the client is gone: disposes the scan and the form, then kills
        /// the current process. A second call returns at once.
        /// </summary>
        void p_Exited(object sender, EventArgs e)
        {
            // if we know it will exit, it will delete these files
            if (blnInExit)
            {
                return;
            }
            blnInExit = true;

            Scan.LogMessage("Stopping scan due to p_exited");
            mScan.Dispose();
            this.Dispose();

            // Kill ends the process at once, so ApplicationExit does not run and the operating
            // system closes the remaining mapping handles.
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Disposes every published mapping on a normal exit; the list itself is not cleared.
        /// </summary>
        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            lock (mListOfFiles)
            {
                foreach (MemoryMappedFile file in mListOfFiles)
                {
                    file.Dispose();
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Keeps the window from taking focus away from the user's active application.
                cp.ExStyle |= 0x8000000; // WS_EX_NOACTIVATE
                return cp;
            }
        }


        public Form1()
        {
            InitializeComponent();
            // Start-up is deferred through Load, the first Layout and then a timer, so scanning
            // begins only once the message loop is running.
            Load += Form1_Load;
            Application.ApplicationExit += Application_ApplicationExit;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Layout += Form1_Layout;
            Scan.AboutToClose += Scan_AboutToClose;
            
        }

        private void Scan_AboutToClose(object sender, EventArgs e)
        {
            // signal for the provider that they can ignore the "-1" response
            try
            {
                // A one-byte mapping whose existence is itself the signal; it is kept in the list
                // so the name stays open. Any failure, such as the name already existing, is
                // ignored.
                MemoryMappedFile mmf = MemoryMappedFile.CreateNew(Program.wTickArg + "rTwainComplete", 1);
                lock (mListOfFiles) { mListOfFiles.Add(mmf); }
            }
            catch { }
        }

        void Form1_Layout(object sender, LayoutEventArgs e)
        {
            // Runs once: the handler detaches itself and defers start-up through a 1 ms timer, so
            // Load and the first layout finish first.
            this.Visible = false;
            this.Layout -= Form1_Layout;
            
            Timer tmrDelayStart = new Timer();
            tmrDelayStart.Interval = 1;
            tmrDelayStart.Enabled = true;
            tmrDelayStart.Tick += tmrDelayStart_Tick;
            tmrDelayStart.Start();
        }

        void tmrDelayStart_Tick(object sender, EventArgs e)
        {
            // Created before anything else because WndProc and the tick handler read it.
            tmrCheckMorePages = new Timer();
            tmrCheckMorePages.Interval = 80;
            tmrCheckMorePages.Enabled = true;

            this.Visible = false;
            Timer tmr = (Timer)sender;
            // The one-shot start timer is disposed so it never fires again.
            tmr.Dispose();

            Scan.mScannerSelectionFile = this.ScannerPrefPath;
            Scan wTScan = null;
            try
            {
                // An Init failure goes to Finish, which publishes the error and the end marker and
                // then closes the form.
                wTScan = Scan.Init(Duplex, Resolution, Color, pWidth, pHeight, whitePoint, blackPoint);
                wTScan.mMainForm = this;

                mScan = wTScan;

                string handle = this.Handle.ToString();
                // Publishes this window's handle as decimal text under <wtick>rTwainHandle so the
                // client can send messages to it; BinaryWriter writes a length prefix before the
                // characters.
                mmfHandle = MemoryMappedFile.CreateNew(Program.wTickArg + "rTwainHandle", handle.Length);
                using (MemoryMappedViewStream stream = mmfHandle.CreateViewStream())
                {
                    BinaryWriter writer = new BinaryWriter(stream);
                    writer.Write(handle);
                }

            }
            catch (Exception exp)
            {
                Finish(wTScan, exp);
            }

            // Tag carries the session to the tick handler, which is also called once here so the
            // first page is checked without waiting 80 ms.
            tmrCheckMorePages.Start();
            tmrCheckMorePages.Tag = wTScan;
            tmrCheckMorePages.Tick += tmrCheckMorePages_Tick;

            tmrCheckMorePages_Tick(tmrCheckMorePages, null);
            this.Visible = false;
        }
        
       
        /// <summary>
        /// Pulls one page per tick. It detaches itself while working, so a tick raised while
        /// GetImage is busy cannot re-enter, and it reattaches only after a page is submitted. With
        /// no more pages it publishes the end marker and pauses. Any exception, including a null
        /// session after a failed Init, closes the form through Finish.
        /// </summary>
        void tmrCheckMorePages_Tick(object sender, EventArgs e)
        {
            Timer tmr = (Timer)sender;
            tmr.Tick -= tmrCheckMorePages_Tick;

            Scan wTScan = tmr.Tag as Scan;
            try
            {
                if (!wTScan.HasMorePages())
                {
                    try
                    {
                        SubmitImage(null);
                    }
                    catch { }

                    WaitForNextScanRequest(wTScan);
                    return;
                }

                Image frontFace = wTScan.GetImage();
                SubmitImage(frontFace);
                tmr.Tick += tmrCheckMorePages_Tick;
            }
            catch (Exception exp)
            {
                Finish(wTScan, exp);
            }
        }

        /// <summary>
        /// Marks the batch finished: disabling the timer makes WM_USER+1 report the item count, and
        /// the scanner stays paused until the next WM_USER+2.
        /// </summary>
        public void WaitForNextScanRequest(Scan wTScan)
        {
            tmrCheckMorePages.Stop();
            tmrCheckMorePages.Enabled = false;
            tmrCheckMorePages.Tick -= tmrCheckMorePages_Tick;
            wTScan.Pause();
            
        }
        
        
        /// <summary>
        /// Publishes an optional error, then the end marker, then closes the main form, which ends
        /// Application.Run.
        /// </summary>
        void Finish(Scan wTScan, Exception error)
        {
            if (error != null)
            {
                SubmitError(error);
            }

            try
            {
                // Errors from the end marker are swallowed so that Close still runs.
                SubmitImage(null);
            }
            catch
            {
            }

            Close();

        }

        /// <summary>
        /// Writes the exception text as ASCII into &lt;wtick&gt;rTwainErrorMessage, then creates
        /// &lt;wtick&gt;rTwainErrorMessageLock only after the text is written, so the lock's
        /// existence tells the client the message is complete. Both names are fixed, so a second
        /// error while the first is still held fails CreateNew and is only logged.
        /// </summary>
        void SubmitError(Exception error)
        {

            try
            {
                Scan.LogMessage("Submit Error: " + error.ToString());

                byte[] errorBytes = Encoding.ASCII.GetBytes(error.ToString());
                MemoryMappedFile mmf = MemoryMappedFile.CreateNew(Program.wTickArg + "rTwainErrorMessage", errorBytes.Length);
                lock (mListOfFiles) { mListOfFiles.Add(mmf); }
                using (MemoryMappedViewStream stream = mmf.CreateViewStream())
                {
                    BinaryWriter writer = new BinaryWriter(stream);
                    writer.Write(errorBytes);

                    //We need to add a "lock" file for the provider.
                    MemoryMappedFile errorLock = MemoryMappedFile.CreateNew(Program.wTickArg + "rTwainErrorMessageLock", 1);
                    lock (mListOfFiles) { mListOfFiles.Add(errorLock); }
                }
            }
            catch (Exception exp)
            {
                Scan.LogMessage("Error occured in SubmitError: " + exp.ToString());
            }

        }


        /// <summary>
        /// Calls FastBitmap.MakeBWPixel on every pixel, column by column.
        /// </summary>
        public static void MakeGrayscale(FastBitmap aFBmp)
        {
            for(int i = 0; i < aFBmp.Width; i++)
            {
                for(int j = 0; j < aFBmp.Height; j++)
                {
                    aFBmp.MakeBWPixel(i, j);
                }
            }
        }

        /// <summary>
        /// Scales by target over current horizontal DPI: a 5100 x 6600 page at 600 DPI with a
        /// target of 300 gives a factor of 0.5 and a 2550 x 3300 result tagged 300 DPI. The
        /// original is disposed and the caller's reference replaced.
        /// </summary>
        private void DownsizeToRes(ref Image aFrontFace, int wResolution)
        {

            float Factor = (float)wResolution / aFrontFace.HorizontalResolution;

            Bitmap NewSize = (Bitmap)ResizeImage(aFrontFace, new Size((int)(aFrontFace.Width * Factor), (int)(aFrontFace.Height * Factor)));
            NewSize.SetResolution((float)wResolution, (float)wResolution);

            aFrontFace.Dispose();

            aFrontFace = NewSize;
        }

        /// <summary>
        /// Fits the image inside size while keeping its aspect ratio, using the smaller of the
        /// width and height ratios. For a 1000 x 2000 source and a 500 x 500 box the ratios are 0.5
        /// and 0.25, giving 250 x 500. Drawn with bicubic interpolation.
        /// </summary>
        static Image ResizeImage(Image imgToResize, Size size)
        {
            //Get the image current width
            int sourceWidth = imgToResize.Width;
            //Get the image current height
            int sourceHeight = imgToResize.Height;
            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;
            //Calulate  width with new desired size
            nPercentW = ((float)size.Width / (float)sourceWidth);
            //Calculate height with new desired size
            nPercentH = ((float)size.Height / (float)sourceHeight);
            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;
            //New Width
            int destWidth = (int)(sourceWidth * nPercent);
            //New Height
            int destHeight = (int)(sourceHeight * nPercent);
            
            Bitmap b = new Bitmap(destWidth, destHeight);
            Graphics g = Graphics.FromImage((Image)b);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // Draw image with new width and height
            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();
            return (Image)b;
        }

        /// <summary>
        /// Runs twice per item. On the UI thread it pairs the page with the next index and starts
        /// an above-normal worker thread with both in an array. On that worker InvokeRequired is
        /// true, so it processes and publishes the page; a null page publishes a one-byte zero
        /// mapping as the end marker.
        /// </summary>
        void SubmitImage(object wFrontFaceObj)
        {
            

            if (!this.InvokeRequired)
            {
                // only let one thread be in here at a time in case one of the SubmitImage's ends up slower than the following one
                lock (mSubmitLock)
                {
                    // only need to spawn another thread when "InvokeRequired" is false
                    var wThread = new Thread(SubmitImage);
                    // The lock covers only the index and the thread start; workers for successive
                    // pages then run concurrently and may finish out of order.
                    wThread.Priority = ThreadPriority.AboveNormal;
                    wThread.Start(new object[] {wFrontFaceObj, mImage});
                    mImage += 1;
                }
                
                return;                

            }
            else
            {
                Image wFrontFace = (Image)((object[])wFrontFaceObj)[0];
                int wImage = (int)((object[])wFrontFaceObj)[1];
                Stopwatch sw = Stopwatch.StartNew();
                try
                {

                    using (MemoryStream stream = new MemoryStream(250000))
                    {
                        byte[] bytes = new byte[1];

                        if (wFrontFace != null)
                        {

                            // Pages at or below the target resolution are copied into a new Bitmap
                            // with the same resolution, so the rest of the method always works on
                            // a fresh Bitmap it owns.
                            if (wFrontFace.HorizontalResolution > Resolution)
                            {
                                DownsizeToRes(ref wFrontFace, Resolution);
                            }
                            else
                            {
                                // to avoid this: http://support.microsoft.com/kb/814675
                                // follow suggestion of just creating a new copy of the image
                                var ImageBuffer = new Bitmap(wFrontFace.Width, wFrontFace.Height);
                                Graphics g = Graphics.FromImage(ImageBuffer);
                                g.DrawImage(wFrontFace, 0, 0, wFrontFace.Width, wFrontFace.Height);
                                g.Dispose();
                                ImageBuffer.SetResolution(wFrontFace.HorizontalResolution, wFrontFace.VerticalResolution);
                                wFrontFace.Dispose();
                                wFrontFace = ImageBuffer;
                            }
                           
                            // Gray conversion and optional levels run on the locked bitmap, which
                            // is unlocked before saving.
                            if (Color != "Y")
                            {
                                FastBitmap wFBmp = new FastBitmap((Bitmap)wFrontFace);
                                MakeGrayscale(wFBmp);
                                if (mLevelsRequired)
                                {
                                    AdjustLevels(wFBmp, this.blackPoint, this.whitePoint);
                                    Scan.LogMessage("4 - " + sw.ElapsedMilliseconds);
                                }
                                wFBmp.UnlockBitmap();
                            }

                            // Encoded as JPEG. The bitmap is disposed once its bytes are taken,
                            // but wFrontFace stays non-null for the log lines below.
                            wFrontFace.Save(stream, ImageFormat.Jpeg);
                            bytes = stream.ToArray();
                            wFrontFace.Dispose();
                            Scan.LogMessage(sw.ElapsedMilliseconds.ToString());
                        }

                        // The mapping is sized to the data and named by item index;
                        // BinaryWriter.Write(byte[]) writes the raw bytes with no length prefix.
                        MemoryMappedFile mmf = MemoryMappedFile.CreateNew(Program.wTickArg + "rTwainImage" + wImage, bytes.Length);
                        lock (mListOfFiles) { mListOfFiles.Add(mmf); }
                        using (MemoryMappedViewStream mmfStream = mmf.CreateViewStream())
                        {
                            BinaryWriter writer = new BinaryWriter(mmfStream);
                            writer.Write(bytes);

                            //We need to add a "lock" file for the provider.
                            MemoryMappedFile imageLock = MemoryMappedFile.CreateNew(Program.wTickArg + "rTwainImageLock" + wImage, 1);
                            // The lock mapping is created only after the data is written, so its
                            // existence tells the client the image mapping is complete.
                            lock (mListOfFiles) { mListOfFiles.Add(imageLock); }
                        }

                        if (wFrontFace != null)
                        {
                            Scan.LogMessage("Submitted image #" + wImage);
                        }
                        else
                        {
                            Scan.LogMessage("Submitted end of image marker: " + wImage);
                        }
                    }
                }
                catch (Exception exp)
                {
                    if  (wFrontFace == null)
                    {
                        Scan.LogMessage("Error reported for end marker #" + wImage);
                    }
                    else
                    {
                        Scan.LogMessage("Error reported for image #" + wImage);
                    }
                    // Any failure becomes an error message; the index was already counted in
                    // mImage.
                    SubmitError(exp);
                }
            }
        }

        /// <summary>
        /// Builds or reuses the level lookup, then maps every pixel through it with
        /// BWLevelAdjustment.
        /// </summary>
        private void AdjustLevels(FastBitmap aFBmp, int blackPoint, int whitePoint)
        {
            InitLevelLookup(blackPoint, whitePoint);
            for (int i = 0; i < aFBmp.Width; i++)
            {
                for (int j = 0; j < aFBmp.Height; j++)
                {
                    aFBmp.BWLevelAdjustment(i, j, mLevelLookup);
                }
            }

        }

        /// <summary>
        /// Rebuilds the table only when none exists or the points changed. Entries 0 and 255 stay
        /// fixed; with black 15 and white 240, entry 100 becomes (100-15)/225*255 = 96, entry 10
        /// becomes 0 and entry 250 becomes 255.
        /// </summary>
        private void InitLevelLookup(int blackPoint, int whitePoint)
        {
            lock (mLevelLookupLock) // let other levels run first
            {
                if (mLevelLookup == null || mPrevBP != blackPoint || mPrevWP != whitePoint)
                {
                    byte[] lookup = new byte[256];
                    lookup[0] = 0;
                    lookup[255] = 255;
                    for (int i = 1; i < 255; i++)
                    {
                        lookup[i] = (byte)Adjusted2(i, blackPoint, whitePoint);
                    }
                    // The finished table is assigned in one step, so other workers see either the
                    // old table or the complete new one.
                    mLevelLookup = lookup;
                    mPrevBP = blackPoint;
                    mPrevWP = whitePoint;
                }
            }
        }

        /// <summary>
        /// Clamps the value into the black-to-white range, then scales it linearly to 0..255,
        /// truncating the result.
        /// </summary>
        private int Adjusted2(int aAmount, int aBlackPoint, int aWhitePoint)
        {
            int lAmount = aAmount;
            if (lAmount < aBlackPoint)
            {
                lAmount = aBlackPoint;
            }
            else if (lAmount > aWhitePoint)
            {
                lAmount = aWhitePoint;
            }
            lAmount = lAmount - aBlackPoint;
            double lPercent = (double)lAmount / (double)(aWhitePoint - aBlackPoint);
            lAmount = (int)(255.0 * lPercent);
            return lAmount;
        }
    }
}
