/*
 * Relays triggered shortcuts from the Telerik shortcut framework through ShortCutTriggered, and
 * registers the provider with RadShortcutManager only while it holds at least one shortcut. When
 * the process name contains "vshost", a static allShortcuts collection is shared by all instances,
 * and a key combination already added or reserved anywhere is silently not added again. Outside
 * that mode, no check across instances is made and allShortcuts stays null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;
using Telerik.WinControls;

namespace UILib.Managers
{
    public class ShortCutManager : IShortcutProvider
    {
        public delegate void ShortButEventHandler(ShortcutEventArgs e);
        public event ShortButEventHandler ShortCutTriggered;
        static RadShortcutCollection allShortcuts;
        RadShortcutCollection shortcuts;
        bool registered;
        public bool raiseEvents;

        /// <summary>
        /// Computed once on first access and then reused for the life of the process.
        /// </summary>
        static bool? mIsAttachedToDebugger;
        
        public void OnPartialShortcut(PartialShortcutEventArgs e)
        {
            // Marking a partial combination handled keeps the key from reaching other handlers.
            e.Handled = true;
        }

        public void OnShortcut(ShortcutEventArgs e)
        {
            if (ShortCutTriggered != null)
            {
                ShortCutTriggered(e);
            }
            // The shortcut is consumed even when nothing is subscribed.
            e.Handled = true;
        }

        /// <summary>
        /// Returns a new list, which is empty outside the "vshost" mode because allShortcuts is
        /// then never created.
        /// </summary>
        public static List<RadShortcut> GetAllActiveShortcuts()
        {
            List<RadShortcut> lResult = new List<RadShortcut>();
            if (allShortcuts != null)
            {
                foreach (RadShortcut rs in allShortcuts)
                {
                    lResult.Add(rs);
                }
            }
            return lResult;
        }

        /// <summary>
        /// Keeps registration in line with the count: the provider is added when the first shortcut
        /// exists and removed when none remain. The registered flag prevents adding or removing
        /// twice.
        /// </summary>
        public void OnShortcutsChanged()
        {
            if (shortcuts != null)
            {
                if (shortcuts.Count > 0)
                {
                    if (!this.registered)
                    {
                        RadShortcutManager.Instance.AddShortcutProvider(this);
                        this.registered = true;
                    }
                }
                else if (this.registered)
                {
                    RadShortcutManager.Instance.RemoveShortcutProvider(this);
                    this.registered = false;
                }
            }
        }

        RadShortcutCollection Shortcuts
        {
            get
            {
                if (this.shortcuts == null)
                {
                    // Created lazily and owned by this provider.
                    this.shortcuts = new RadShortcutCollection((IShortcutProvider)this);
                }
                return this.shortcuts;
            }
        }

        RadShortcutCollection IShortcutProvider.Shortcuts
        {
            get
            {
                return Shortcuts;
            }
        }

        public static bool IsAttachedToDebugger
        {
            get
            {
                if (!mIsAttachedToDebugger.HasValue)
                {
                    // Only the process name is checked, so this reports true only when the name
                    // contains "vshost".
                    mIsAttachedToDebugger = Process.GetCurrentProcess().ProcessName.Contains("vshost");
                }
                return mIsAttachedToDebugger.Value;
            }
        }

        public void AddShortcut(RadShortcut aShortcut)
        {
            if (IsAttachedToDebugger)
            {
                if (allShortcuts == null)
                {
                    // The shared collection is owned by a separate ShortCutManager instance.
                    // AddShortcut and ReserveShortcut are its only callers, and neither registers
                    // it with RadShortcutManager.
                    allShortcuts = new RadShortcutCollection(new ShortCutManager());
                }
                foreach (RadShortcut lAllReadyAdded in allShortcuts)
                {
                    // Duplicates are matched on modifiers plus key mappings. A duplicate is added
                    // neither to the shared set nor to this instance.
                    if (lAllReadyAdded.IsShortcutCombination(aShortcut.Modifiers, aShortcut.KeyMappings))
                    {
                        return;
                    }
                }
                allShortcuts.Add(aShortcut);
                Shortcuts.Add(aShortcut);
            }
            else
            {
                this.Shortcuts.Add(aShortcut);
            }
        }

        public void ClearShortcuts()
        {
            // In "vshost" mode, only this instance's shortcuts are released from the shared set,
            // so combinations reserved elsewhere stay blocked.
            if (ShortCutManager.IsAttachedToDebugger)
            {
                foreach(RadShortcut rs in Shortcuts)
                {
                    if (allShortcuts.Contains(rs))
                    {
                        allShortcuts.Remove(rs);
                    }
                }
            }
            this.Shortcuts.Clear();
        }
        /// <summary>
        /// Blocks a combination for all instances in "vshost" mode without attaching it to any
        /// provider. Outside that mode it does nothing.
        /// </summary>
        public static void ReserveShortcut(RadShortcut aShortcut)
        {
            if (IsAttachedToDebugger)
            {
                if (allShortcuts == null)
                {
                    allShortcuts = new RadShortcutCollection(new ShortCutManager());
                }
                foreach (RadShortcut lAllReadyAdded in allShortcuts)
                {
                    if (lAllReadyAdded.IsShortcutCombination(aShortcut.Modifiers, aShortcut.KeyMappings))
                    {
                        return;
                    }
                }
                allShortcuts.Add(aShortcut);
            }
        }

        public static void UnReserveShortcut(RadShortcut aShortcut)
        {
            if (IsAttachedToDebugger && allShortcuts != null)
            {
                // Removal relies on the collection's equality for RadShortcut, so the same
                // instance passed to ReserveShortcut should be passed here.
                allShortcuts.Remove(aShortcut);
            }
        }
    }
}
