/*
 * Drives rTwain's program inside the test process. Start runs its entry point on an STA thread
 * with scan arguments and a unique tick, waits for the form handle published in a memory map, and
 * sends WM_USER with this process's id. Each message is passed by calling the form's protected
 * WndProc on the form's thread, and the answer is read from the message's Result. Pages and errors
 * are read from memory maps whose names join the tick and a suffix. Each test gets its own
 * temporary folder, which TWAIN_SCAN_FOLDER names as the page source. Dispose closes the form,
 * joins the thread and deletes the folder.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using rTwain;
using Xunit;

namespace rTwain.Tests
{
    /// <summary>
    /// Plays the host within this process (Mono shares neither named memory nor window messages
    /// between processes): rTwain's Main runs on a thread of its own, over the scanner stand-in.
    /// </summary>
    public class ScanTests : IDisposable
    {
        /// <summary>
        /// WndProc is protected on Control, so reflection is used to hand a message straight to the
        /// form without a message queue.
        /// </summary>
        static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
        /// <summary>
        /// A new GUID folder for each test instance keeps the runs' files apart.
        /// </summary>
        readonly string mDir = Path.Combine(Path.GetTempPath(), "rTwainTests" + Guid.NewGuid().ToString("N"));
        string mTick;
        Form mForm;
        Thread mHelper;

        public ScanTests()
        {
            Directory.CreateDirectory(Path.Combine(mDir, "pages"));
            // The environment variable is process-wide and is set again for each test.
            Environment.SetEnvironmentVariable("TWAIN_SCAN_FOLDER", Path.Combine(mDir, "pages"));
        }

        public void Dispose()
        {
            if (mForm != null)
            {
                // Close must run on the form's thread, so it goes through Invoke, and Join then
                // waits for Main to return.
                mForm.Invoke(new Action(mForm.Close));
                mHelper.Join();
            }
            Directory.Delete(mDir, true);
        }

        static void RunMain(string[] args)
        {
            // The entry point is invoked by reflection, so any exception from Main arrives wrapped
            // in a TargetInvocationException.
            typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        void Start(params string[] extra)
        {
            // The tick makes this run's map names unique.
            mTick = Guid.NewGuid().ToString("N");
            string[] args = { "duplex=N", "resolution=100", "w=8.5", "h=11", "scanner_path=" + Path.Combine(mDir, "scanner.txt"), "wtick=" + mTick };
            string[] all = new string[args.Length + extra.Length];
            args.CopyTo(all, 0);
            extra.CopyTo(all, args.Length);
            mHelper = new Thread(() => RunMain(all));
            mHelper.SetApartmentState(ApartmentState.STA);
            mHelper.Start();
            // The handle's map exists a moment before the handle is written into it.
            long wHandle = 0;
            // The loop tries up to 200 times, 50 ms apart, until the string read from the handle
            // map parses as a number.
            for (int i = 0; i < 200 && !long.TryParse(new BinaryReader(Open("rTwainHandle")).ReadString(), out wHandle); i++)
            {
                Thread.Sleep(50);
            }
            // Control.FromHandle finds the form only because it lives in this process.
            mForm = (Form)Control.FromHandle(new IntPtr(wHandle));
            Send(Messages.WM_USER, Process.GetCurrentProcess().Id);
        }

        Stream Open(string name)
        {
            // OpenExisting throws FileNotFoundException until the program creates the map. After
            // 200 tries 50 ms apart, about ten seconds, a TimeoutException naming the map is
            // thrown.
            for (int i = 0; i < 200; i++)
            {
                try
                {
                    return MemoryMappedFile.OpenExisting(mTick + name).CreateViewStream();
                }
                catch (FileNotFoundException)
                {
                    Thread.Sleep(50);
                }
            }
            throw new TimeoutException(name);
        }

        int Send(int msg, int wParam)
        {
            return (int)mForm.Invoke(new Func<int>(() =>
            {
                // The Message sits in an array so that WndProc's by-ref parameter can be written
                // back through reflection, and its Result is read after the call.
                object[] message = { Message.Create(mForm.Handle, msg, new IntPtr(wParam), IntPtr.Zero) };
                WndProc.Invoke(mForm, message);
                return ((Message)message[0]).Result.ToInt32();
            }));
        }

        /// <summary>Asks for a batch and waits for the page count, end marker included.</summary>
        int ScanBatch()
        {
            // Starting a batch must answer 0. WM_USER+1 is then polled until it returns a nonzero
            // page count.
            Assert.Equal(0, Send(Messages.WM_USER + 2, 0));
            int count;
            while ((count = Send(Messages.WM_USER + 1, 0)) == 0)
            {
                Thread.Sleep(50);
            }
            return count;
        }

        /// <summary>A 200 dpi page of one colour, as a scanner would leave it.</summary>
        void WritePage(string name, Color colour)
        {
            // At 200 dpi, 400 by 300 pixels is a page of 2 by 1.5 inches, which at resolution=100
            // comes back as 200 by 150.
            using (var bmp = new Bitmap(400, 300))
            using (var g = Graphics.FromImage(bmp))
            using (var stream = new MemoryStream())
            {
                g.Clear(colour);
                bmp.Save(stream, ImageFormat.Jpeg);
                byte[] bytes = stream.ToArray();
                // JFIF density: units 1 (dots per inch), 200 x 200.
                bytes[13] = 1;
                bytes[14] = 0; bytes[15] = 200; bytes[16] = 0; bytes[17] = 200;
                File.WriteAllBytes(Path.Combine(mDir, "pages", name), bytes);
            }
        }

        static Hashtable Parse(params string[] args)
        {
            var lookup = new Hashtable();
            // ParseArguments is private and static on rTwain.Program, and it fills the Hashtable
            // passed to it.
            typeof(Form1).Assembly.GetType("rTwain.Program").GetMethod("ParseArguments", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { args, lookup });
            return lookup;
        }

        [Fact]
        public void ArgumentsAreKeyedWithoutSlashesAndEmptyValuesAreDropped()
        {
            // Leading slash and dash are removed, keys are lowercased and spaces around the equals
            // sign are trimmed. "wp=", "bp=1=2" and "duplex" leave no entry, so two keys remain.
            Hashtable lookup = Parse("/Resolution=300", "-Color = Y", "wp=", "bp=1=2", "duplex");
            Assert.Equal("300", lookup["resolution"]);
            Assert.Equal("Y", lookup["color"]);
            Assert.Equal(2, lookup.Count);
        }

        [Fact]
        public void MissingRequiredKeyThrowsBeforeTheFormIsCreated()
        {
            // Unlike Start's arguments, this list has neither wtick nor color. The missing key
            // surfaces as a NullReferenceException inside the reflection wrapper, before any form
            // opens.
            var error = Assert.Throws<TargetInvocationException>(() => RunMain(new[] { "duplex=Y", "resolution=300", "scanner_path=x", "w=8.5", "h=11" }));
            Assert.IsType<NullReferenceException>(error.InnerException);
            Assert.Empty(Application.OpenForms);
        }

        [Fact]
        public void BatchReachesSharedMemoryAsGreyLevelAdjustedJpegsAtTheRequestedResolution()
        {
            WritePage("1.jpg", Color.FromArgb(250, 230, 200));
            WritePage("2.jpg", Color.FromArgb(40, 60, 200));
            Start("color=N", "wp=240", "bp=15");

            // Two pages were written and three are counted, and the third map, rTwainImage2, holds
            // a zero byte.
            Assert.Equal(3, ScanBatch());
            // Luminance 232 stretched from 15..240 to 0..255 gives 245; 69 gives 61.
            int[] expected = { 245, 61 };
            for (int i = 0; i < 2; i++)
            {
                // Opening and disposing the lock map waits until the program has created it,
                // before the image is read.
                Open("rTwainImageLock" + i).Dispose();
                using (var page = new Bitmap(Open("rTwainImage" + i)))
                {
                    Assert.Equal(new Size(200, 150), page.Size);
                    Color pixel = page.GetPixel(100, 75);
                    Assert.InRange(pixel.R, expected[i] - 3, expected[i] + 3);
                    // G and B within 2 of R show that the page was made grey for color=N.
                    Assert.InRange(pixel.G - pixel.R, -2, 2);
                    Assert.InRange(pixel.B - pixel.R, -2, 2);
                }
            }
            Assert.Equal(0, Open("rTwainImage2").ReadByte());

            // After WM_USER+153 the program creates the rTwainComplete map, which Open waits for.
            Send(Messages.WM_USER + 153, 0);
            Open("rTwainComplete").Dispose();
        }

        [Fact]
        public void ScannerErrorReachesTheHostAndFailsTheNextBatch()
        {
            Start("color=Y");
            // The folder is repointed to a missing one after start, so reading pages fails and the
            // count of 1 below is the end marker alone.
            Environment.SetEnvironmentVariable("TWAIN_SCAN_FOLDER", Path.Combine(mDir, "missing"));

            Assert.Equal(1, ScanBatch());
            Open("rTwainErrorMessageLock").Dispose();
            string error = new StreamReader(Open("rTwainErrorMessage")).ReadToEnd();
            Assert.Contains("DirectoryNotFoundException", error);
            // Once an error has been reported, starting a batch answers 1 instead of 0.
            Assert.Equal(1, Send(Messages.WM_USER + 2, 0));
        }
    }
}
