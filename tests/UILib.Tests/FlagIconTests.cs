using System.Drawing;
using CommonLib.FlagValues;
using MainApp.WLFlags.FlageValues;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// Worklist flag icons and the tooltip under the mouse, as the flag column draws them.
    /// </summary>
    public class FlagIconTests
    {
        private static readonly object mInitLock = new object();
        private static bool mInitialized;

        public FlagIconTests()
        {
            lock (mInitLock)
            {
                if (!mInitialized)
                {
                    FlagValuesBase.AuthRequest += aRight => true;
                    FlagValue.InitFlags();
                    mInitialized = true;
                }
            }
        }

        [Fact]
        public void EachFlagAddsOneIconToTheStrip()
        {
            Image strip = FlagImageMap.GetFlagsImage("sn");

            Assert.Equal(2 * (14 + 2), strip.Width);
            Assert.Equal(14, strip.Height);
        }

        [Fact]
        public void TooltipNamesTheFlagUnderTheMouseWithItsKey()
        {
            Assert.Equal(FlagValue.GetLocalizedDisplayName(FlagValue.FlagExamStat) + " (s)", FlagImageMap.GetFlagToolTip(null, new Point(3, 5), "sn", 100));
            Assert.Equal(FlagValue.GetLocalizedDisplayName(FlagValue.FlagNotes) + " (n)", FlagImageMap.GetFlagToolTip(null, new Point(20, 5), "sn", 100));
            Assert.Equal("", FlagImageMap.GetFlagToolTip(null, new Point(40, 5), "sn", 100));
        }
    }
}
