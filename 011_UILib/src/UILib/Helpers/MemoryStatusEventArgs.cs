/*
 * Event arguments holding one settable flag that says whether the memory warning limit is
 * exceeded.
 */
using System;

namespace UILib.Helpers
{
    public class MemoryStatusEventArgs : System.EventArgs
    {
        public bool OverMemoryWarningLimit { get; set; }
        public MemoryStatusEventArgs(bool aOverMemoryWarningLimit)
        {
            OverMemoryWarningLimit = aOverMemoryWarningLimit;
        }
    }


}
