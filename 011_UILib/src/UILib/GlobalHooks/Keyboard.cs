/*
 * Tracks key presses application-wide by filtering window messages before they reach any control.
 * On first use of Keyboard, the static constructor registers one KeyMessageFilter. The filter
 * records each key's down or up state in a table and raises the static KeyDown and KeyUp events.
 * IsKeyPressed combines that table with the live key state read through KeyboardInfo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UILib.Forms;

namespace UILib.GlobalHooks
{
    public class Keyboard
    {
        //reference for keyboard key constants 
        //http://www.pinvoke.net/default.aspx/Constants/WM.html
        public class KeyMessageFilter : IMessageFilter
        {
            private const Int32 WM_KEYDOWN = 0x100;
            private const Int32 WM_KEYUP = 0x101;

            /// <summary>
            /// Keyed by the virtual-key code taken from the message's WParam. Entries are added on
            /// the first key-down or key-up for a key and are never removed.
            /// </summary>
            private Dictionary<Keys, Boolean> m_keyTable = new Dictionary<Keys, Boolean>();
            /// <summary>
            /// Reflects only the latest message: after A down, B down and A up it is false,
            /// although B is still held.
            /// </summary>
            private Boolean m_keyPressed;

            public Dictionary<Keys, Boolean> KeyTable
            {
                get { return m_keyTable; }
                private set { m_keyTable = value; }
            }

            public Boolean IsKeyPressed()
            {
                return m_keyPressed;
            }

            public Boolean IsKeyPressed(Keys k)
            {
                bool v;

                if (KeyTable.TryGetValue(k, out v))
                {
                    return v;
                }

                return false;
            }

            /// <summary>
            /// Only changes keys already in the table and never adds new ones.
            /// </summary>
            public void SetKeyPressedOff(Keys k)
            {
                if (KeyTable.ContainsKey(k))
                {
                    KeyTable[k] = false;
                }
            }

            /// <summary>
            /// Returning true swallows the message, which happens only when a KeyDown handler sets
            /// Handled. Handlers are called with a null sender. If a handler throws, the exception
            /// is shown and the message passes on. On key-up, that early return also skips clearing
            /// m_keyPressed.
            /// </summary>
            public Boolean PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_KEYDOWN)
                {
                    KeyTable[(Keys)(int)m.WParam] = true;
                    m_keyPressed = true;

                    if (KeyDown != null)
                    {
                        KeyEventArgs e = new KeyEventArgs((Keys)(int)m.WParam);
                        try
                        {
                            KeyDown(null, e);
                        }
                        catch (Exception ex)
                        {
                            RadExceptionMessageBox.ShowMessage(ex);
                            return false;
                        }
                        if (e.Handled == true)
                            return true;
                    }
                }

                if (m.Msg == WM_KEYUP)
                {
                    KeyTable[(Keys)(int)m.WParam] = false;

                    if (KeyUp != null)
                    {
                        KeyEventArgs e = new KeyEventArgs((Keys)(int)m.WParam);
                        try
                        {
                            KeyUp(null, e);
                        }
                        catch (Exception ex)
                        {
                            RadExceptionMessageBox.ShowMessage(ex);
                            return false;

                        }
                    }
                    m_keyPressed = false;
                }
                return false;
            }
        }

        private static KeyMessageFilter mFilter;

        public static event KeyEventHandler KeyDown;
        public static event KeyEventHandler KeyUp;

        static Keyboard()
        {
            mFilter = new KeyMessageFilter();
            Application.AddMessageFilter(mFilter);
        }

        public static bool IsKeyPressed(Keys k)
        {
            // Both sources must agree. The filter must have seen a key-down not yet followed by a
            // key-up or SetKeyPressedOff, and GetKeyState must report the key as held now, so a
            // table entry on its own does not count as a press.
            if (mFilter.IsKeyPressed(k) == true)//True when keypresss event occurs for that key
            {
                return KeyboardInfo.GetKeyState(k).IsPressed;
            }

            return false;
        }

        public static void SetKeyPressedOff(Keys k)
        {
            mFilter.SetKeyPressedOff(k);
        }
    }
}
