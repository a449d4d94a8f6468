using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace UILib.GlobalHooks
{
    /// <summary>
    /// Static-only wrapper; the private constructor blocks instances.
    /// </summary>
    public class KeyboardInfo
    {
        [DllImport("user32", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern short GetKeyState(int vKey);

        private KeyboardInfo() { }

        // this looks up the state of the keyboard for a particular key

        /// <summary>
        /// There are 3 states a button can have regarding the keyboard:
        /// 
        ///     * on, and being/been key-pressed
        ///     * on, but not being key-pressed =toggled
        ///     * off - never key-pressed
        /// </summary>
        public static KeyStateInfo GetKeyState(Keys key)
        {
            short keyState = GetKeyState((int)key);

            // GetKeyState's low byte carries the toggle bit and its high byte the down bit, so on
            // little-endian bits[0] is toggle and bits[1] is pressed.
            byte[] bits = BitConverter.GetBytes(keyState);

            bool isToggled = bits[0] > 0;
            bool isPressed = bits[1] > 0;

            return new KeyStateInfo(key, isPressed, isToggled);
        }
    }
}
