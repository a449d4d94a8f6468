/*
 * Immutable snapshot of one key's state: whether it is held down and whether it is toggled.
 * Default describes Keys.None with both flags false.
 */
using System.Windows.Forms;

namespace UILib.GlobalHooks
{
    public struct KeyStateInfo
    {
        private Keys _key;
        private bool _isPressed;
        private bool _isToggled;

        public KeyStateInfo(Keys key, bool ispressed, bool istoggled)
        {
            _key = key;
            _isPressed = ispressed;
            _isToggled = istoggled;
        }
        public static KeyStateInfo Default { get { return new KeyStateInfo(Keys.None, false, false); } }

        public Keys Key { get { return _key; } }
        public bool IsPressed { get { return _isPressed; } }
        public bool IsToggled { get { return _isToggled; } }

    }
}
