/*
 * Holds one process-wide main window. Once it is set, assigning the same instance again passes,
 * while any other value, including null, throws ArgumentException.
 */
using System;

using UILib.Interfaces;
using UILib.Controls;

namespace UILib.Managers
{
    public class WMIMainWindowManager
    {
        private static IWMIMainWindow mMainWindow = null;
        public static IWMIMainWindow MainWindow
        {
            get
            {
                return mMainWindow;
            }
            set
            {
                if (mMainWindow != null && mMainWindow != value)
                {
                    throw new ArgumentException("WMIMainWindowManager already has a MainWindow");
                }
                mMainWindow = value;
            }
        }
    }
}
