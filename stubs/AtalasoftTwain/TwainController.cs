// Stands in for Atalasoft.Twain's TwainController, the TWAIN session of the scanning library: a plain stand-in
// with one scanner source whose feeder holds the image files (sorted by name) of the folder that the
// environment variable TWAIN_SCAN_FOLDER names, read afresh each time the source is enabled.
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Atalasoft.Twain
{
    /// <summary>The TWAIN session states, in the order a session passes through them.</summary>
    public enum TwainState
    {
        SourceManagerClosed,
        SourceManagerOpen,
        SourceOpen,
        SourceEnabled,
        TransferReady
    }

    public enum ImagePixelType
    {
        Gray,
        Rgb
    }

    public class TwainController
    {
        /// <summary>Names the folder whose image files are the pages in the feeder.</summary>
        public const string FolderVariable = "TWAIN_SCAN_FOLDER";

        Queue<string> mPages = new Queue<string>();

        public TwainState State { get; private set; }

        public bool DuplexEnabled { get; set; }

        public float Resolution { get; set; }

        public ImagePixelType PixelType { get; set; }

        /// <summary>The page size in inches.</summary>
        public SizeF FrameSize { get; set; }

        public void OpenSourceManager()
        {
            State = TwainState.SourceManagerOpen;
        }

        public void CloseSourceManager()
        {
            State = TwainState.SourceManagerClosed;
        }

        /// <summary>The one source, named after the folder, while the setting names a folder.</summary>
        public string[] GetSourceNames()
        {
            string wFolder = Environment.GetEnvironmentVariable(FolderVariable);
            if (string.IsNullOrEmpty(wFolder))
            {
                return new string[0];
            }
            return new string[] { Path.GetFileName(wFolder.TrimEnd('/', '\\')) };
        }

        public string DefaultSourceName
        {
            get { return GetSourceNames().FirstOrDefault(); }
        }

        public void OpenSource(string aName)
        {
            if (!GetSourceNames().Contains(aName))
            {
                throw new TwainException("No TWAIN source named '" + aName + "' is installed.");
            }
            State = TwainState.SourceOpen;
        }

        public void CloseSource()
        {
            State = TwainState.SourceManagerOpen;
        }

        /// <summary>Starts an acquisition: the folder's files go into the feeder.</summary>
        public void EnableSource(bool aShowUI)
        {
            string wFolder = Environment.GetEnvironmentVariable(FolderVariable);
            mPages = new Queue<string>(Directory.GetFiles(wFolder).OrderBy(f => f, StringComparer.Ordinal));
            State = mPages.Count > 0 ? TwainState.TransferReady : TwainState.SourceEnabled;
        }

        public void DisableSource()
        {
            mPages.Clear();
            State = TwainState.SourceOpen;
        }

        /// <summary>Hands over the next page; the file is read into memory so it stays free.</summary>
        public Image TransferImage()
        {
            string wFile = mPages.Dequeue();
            if (mPages.Count == 0)
            {
                State = TwainState.SourceEnabled;
            }
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(wFile)));
        }
    }

    public class TwainException : Exception
    {
        public TwainException(string message) : base(message)
        {
        }
    }
}
