using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using CommonLib.Interfaces;
using Telerik.WinControls.UI;
using UILib.Components;

namespace UILib.Helpers
{
    /// <summary>
    /// Control-tree helpers shared by the screens: finding the content a control sits in, its error
    /// provider, its tab order, focusing and the right-to-left settings of the main window.
    /// </summary>
    public static class CtrHelper
    {
        /// <summary>
        /// The main window; set by the program at start-up and used to marshal calls onto its thread.
        /// </summary>
        public static Form MainShell;

        /// <summary>
        /// Right-to-left setting of the main window, set by the calling window before its controls are built.
        /// </summary>
        public static RightToLeft MasterRightToLeft = RightToLeft.No;

        public static CultureInfo DefaultCulture = CultureInfo.CurrentUICulture;

        private static readonly FieldInfo mCachedLayoutEventArgs = typeof(Control).GetField("cachedLayoutEventArgs", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// The right-to-left mark when the main window runs right to left, else nothing.
        /// </summary>
        public static string GetDirectionalCharacter()
        {
            return MasterRightToLeft == RightToLeft.Yes ? "\u200F" : "";
        }

        /// <summary>
        /// The content (the nearest control implementing IComponents) holding the control, the control itself included.
        /// </summary>
        public static Control GetContentBase(this Control aCtr)
        {
            for (Control wCtr = aCtr; wCtr != null; wCtr = wCtr.Parent)
            {
                if (wCtr is IComponents)
                    return wCtr;
            }
            return null;
        }

        /// <summary>
        /// The content that holds the control, starting from its parent.
        /// </summary>
        public static Control GetParentContent(Control aCtr)
        {
            return aCtr == null ? null : GetContentBase(aCtr.Parent);
        }

        public static bool GetIsReadOnlyContent(Control aCtr)
        {
            return GetContentBase(aCtr) is IReadOnly wReadOnly && wReadOnly.ReadOnly;
        }

        /// <summary>
        /// The error provider among the components of the content holding the control.
        /// </summary>
        public static ExtendedErrorProvider GetErrorProvider(this Control aCtr)
        {
            IContainer wComponents = (GetContentBase(aCtr) as IComponents)?.Components;
            if (wComponents == null)
                return null;
            foreach (IComponent wComponent in wComponents.Components)
            {
                if (wComponent is ExtendedErrorProvider wProvider)
                    return wProvider;
            }
            return null;
        }

        public static ToolTip GetToolTipProvider(IContainer aComponents)
        {
            if (aComponents == null)
                return null;
            foreach (IComponent wComponent in aComponents.Components)
            {
                if (wComponent is ToolTip wTip)
                    return wTip;
            }
            return null;
        }

        /// <summary>
        /// All controls under the control, depth first.
        /// </summary>
        public static List<Control> GetControls(this Control aCtr)
        {
            List<Control> wList = new List<Control>();
            if (aCtr != null)
                AddControls(aCtr, wList);
            return wList;
        }

        private static void AddControls(Control aCtr, List<Control> aList)
        {
            foreach (Control wChild in aCtr.Controls)
            {
                aList.Add(wChild);
                AddControls(wChild, aList);
            }
        }

        public static List<Control> GetControlsByType(Control aCtr, Type aType)
        {
            return GetControls(aCtr).FindAll(c => aType.IsInstanceOfType(c));
        }

        /// <summary>
        /// The first control of the type under the control, or null.
        /// </summary>
        public static Control GetControl(Control aCtr, Type aType)
        {
            foreach (Control wCtr in GetControls(aCtr))
            {
                if (aType.IsInstanceOfType(wCtr))
                    return wCtr;
            }
            return null;
        }

        public static Form FindParentForm(Control aCtr)
        {
            return aCtr?.FindForm();
        }

        public static bool IsEnabled(Control aCtr)
        {
            return aCtr.Enabled;
        }

        /// <summary>
        /// The tab indexes from the top control down to this one, each zero-padded, so that the
        /// strings sort in tab order across containers.
        /// </summary>
        public static string GetFullTabIndex(Control aCtr)
        {
            string wIndex = "";
            for (Control wCtr = aCtr; wCtr != null; wCtr = wCtr.Parent)
                wIndex = wCtr.TabIndex.ToString("D5") + "." + wIndex;
            return wIndex;
        }

        /// <summary>
        /// Brings forward every page-view page the control sits on.
        /// </summary>
        public static void FocusTab(Control aCtr)
        {
            for (Control wCtr = aCtr; wCtr != null; wCtr = wCtr.Parent)
            {
                if (wCtr is RadPageViewPage wPage && wPage.Owner != null && wPage.Owner.SelectedPage != wPage)
                    wPage.Owner.SelectedPage = wPage;
            }
        }

        public static void FocusControl(this Control aCtr)
        {
            if (aCtr == null)
                return;
            FocusTab(aCtr);
            aCtr.Focus();
        }

        /// <summary>
        /// Collects the controls under the control that sit on selected pages only.
        /// </summary>
        public static void GetControlInActiveTabs(Control aCtr, List<Control> aControls)
        {
            foreach (Control wChild in aCtr.Controls)
            {
                if (wChild is RadPageViewPage wPage && wPage.Owner != null && wPage.Owner.SelectedPage != wPage)
                    continue;
                aControls.Add(wChild);
                GetControlInActiveTabs(wChild, aControls);
            }
        }

        /// <summary>
        /// The first enabled, visible control that holds no text yet.
        /// </summary>
        public static Control GetFirstControlNeedingInput(List<Control> aControls)
        {
            foreach (Control wCtr in aControls)
            {
                if (wCtr.Enabled && wCtr.Visible && string.IsNullOrWhiteSpace(wCtr.Text))
                    return wCtr;
            }
            return null;
        }

        public static void Resize(Control aCtr, System.Drawing.Size aSize)
        {
            if (aCtr.Size != aSize)
                aCtr.Size = aSize;
        }

        public static void ApplyReadonlyCtrStyle(RadTextBox aCtr)
        {
            aCtr.ReadOnly = true;
        }

        public static ContextMenuStrip GetContextMenuNotDisposing(Control aCtr)
        {
            return aCtr.ContextMenuStrip;
        }

        public static void ClearWithDispose(Control.ControlCollection aControls)
        {
            for (int i = aControls.Count - 1; i >= 0; i--)
                aControls[i].Dispose();
            aControls.Clear();
        }

        /// <summary>
        /// Drops the layout arguments a control caches, which keep a removed child alive.
        /// </summary>
        public static void ClearCachedLayoutEventArgs(Control aCtr)
        {
            mCachedLayoutEventArgs?.SetValue(aCtr, null);
        }
    }
}
