// Plays the host of rTwain: starts the helper, asks for a batch and saves the pages it reads back.
// Mono keeps named shared memory inside one process and has no window messages between processes,
// so the helper runs in this process: its Main on a thread of its own, and the host finds its
// window through the handle the helper publishes and hands it the messages directly.
// Usage: mono rTwainHost.exe <folder of page images> <output folder>
using System;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using rTwain;

static class Program
{
    static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

    static void Main(string[] args)
    {
        Directory.CreateDirectory(args[1]);
        // The scanner stand-in feeds the pages of this folder.
        Environment.SetEnvironmentVariable("TWAIN_SCAN_FOLDER", args[0]);
        string tick = DateTime.Now.Ticks.ToString();
        string[] helperArgs = { "duplex=N", "resolution=150", "color=N", "wp=240", "bp=15", "w=8.5", "h=11",
            "scanner_path=" + Path.Combine(args[1], "scanner.txt"), "wtick=" + tick };
        var helper = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { helperArgs }));
        helper.SetApartmentState(ApartmentState.STA);
        helper.Start();

        var form = (Form)Control.FromHandle(new IntPtr(long.Parse(new BinaryReader(Open(tick + "rTwainHandle")).ReadString())));
        Send(form, Messages.WM_USER, Process.GetCurrentProcess().Id);
        Send(form, Messages.WM_USER + 2, 0);
        int count;
        while ((count = Send(form, Messages.WM_USER + 1, 0)) == 0)
        {
            Thread.Sleep(100);
        }
        // The last one is the end-of-batch marker.
        for (int i = 0; i < count - 1; i++)
        {
            Open(tick + "rTwainImageLock" + i).Dispose();
            using (var page = File.Create(Path.Combine(args[1], "page" + i + ".jpg")))
            {
                Open(tick + "rTwainImage" + i).CopyTo(page);
            }
            Console.WriteLine("saved page" + i + ".jpg");
        }
        Send(form, Messages.WM_USER + 153, 0);
        form.Invoke(new Action(form.Close));
        helper.Join();
    }

    /// <summary>Waits for the helper to publish the mapping and opens a view of it.</summary>
    static Stream Open(string name)
    {
        while (true)
        {
            try
            {
                return MemoryMappedFile.OpenExisting(name).CreateViewStream();
            }
            catch (FileNotFoundException)
            {
                Thread.Sleep(50);
            }
        }
    }

    /// <summary>Hands a message to the helper's window on its own thread and returns the answer.</summary>
    static int Send(Form form, int msg, int wParam)
    {
        return (int)form.Invoke(new Func<int>(() =>
        {
            object[] message = { Message.Create(form.Handle, msg, new IntPtr(wParam), IntPtr.Zero) };
            WndProc.Invoke(form, message);
            return ((Message)message[0]).Result.ToInt32();
        }));
    }
}
