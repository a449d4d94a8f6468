/*
 * Watches the control tree of one container control and reports each control it finds through the
 * static ControlIntercepted event. On the container's first Layout it walks the whole tree, then
 * hooks ControlAdded, ControlRemoved and Disposed so that controls added later are intercepted on
 * their first Layout, or on their first Paint for UserControls. Live controls sit in
 * mActiveControls and removed-but-undisposed ones sit in mPrevControls. Each intercepted control
 * is also put in a static weak-reference queue that every instance shares, and the static report
 * methods read that queue to find controls that are disposed but still reachable. Dispose unhooks
 * everything, and a 4-second timer then finishes the cleanup and calls
 * MemoryHealthMonitor.CheckMemoryHealth.
 */
using CommonLib;
using CommonLib.Interfaces;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using UILib.Controls;
using UILib.Helpers;

namespace UILib.Components
{
    /// <summary>
    /// Nothing is intercepted until ContainerControl is set, either directly or through Site in the
    /// designer, and until ControlIntercepted has a subscriber when that container first lays out.
    /// </summary>
    public class ControlIntercept : Component
    {
        /// <summary>
        /// Makes sure Dispose creates at most one cleanup timer for this instance.
        /// </summary>
        private bool mStartedCheckTimer = false;
        /// <summary>
        /// Keys are the intercepted controls and values are mContainer. The synchronized wrapper
        /// serializes writes but does not make enumeration safe, which is why Dispose retries its
        /// snapshot of mPrevControls.
        /// </summary>
        private Hashtable mActiveControls = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
        /// <summary>
        /// Holds controls removed from their parent while not disposed. If one is intercepted
        /// again, BaseInterception takes it out and passes true as the last event argument.
        /// </summary>
        private Hashtable mPrevControls = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
        /// <summary>
        /// Starts at MinValue so the first call to PrunePreviousControls is not held back by the
        /// time limit.
        /// </summary>
        private DateTime mLastFlushOfPrevControls = DateTime.MinValue;

        /// <summary>
        /// A weak reference is a way to track an item and find out if it has been disposed so that the garbage collector can clean it up.
        /// Maintaining a queue of each and every weak reference seems like the right approach to find out if an object is still in memory
        /// </summary>
        private static ConcurrentQueue<MemoryRef> mWeakRefToObjectsInMemory = new System.Collections.Concurrent.ConcurrentQueue<MemoryRef>();
        /// <summary>
        /// Holds the queue size after the last CleanDeadReferences. BaseInterception compacts the
        /// queue once it holds more than twice this value, so with the initial 10 the compaction
        /// runs when the 21st entry is added.
        /// </summary>
        private static int sizeAfterCleanUp = 10;
        /// <summary>
        /// Please be careful messing with these constants. If you don't know what you are doing the kenel has lost
        /// a lot of cpu power 
        /// </summary>
        private static readonly int mMinControlsBeforePruning = 1;
        /// <summary>
        /// Together with mMinControlsBeforePruning, pruning runs only when mPrevControls holds at
        /// least 2 controls and more than 15 seconds have passed since the last prune.
        /// </summary>
        private static readonly int mMinSecondsBetweenPruning = 15;

        /// <summary>
        /// Get a bunch of weak references to controls that have been disposed, but still have a reference
        /// to them is system memory. When controls don't get disposed, this is a sign of a memory leak.
        /// 
        /// Important note: it's less important if they are still in memory and more important if the number
        /// of objects in memory is increasing. Not sure why this is the case -- too many unknowns at the moment.
        /// </summary>
        /// <returns></returns>
        public static ConcurrentQueue<WeakReference> GetDisposedButInMemoryMemoryRefs()
        {
            // Compacts the queue first, so dead entries and repeated entries for the same object
            // are dropped before the copy is made.
            ControlIntercept.CleanDeadReferences();
            ConcurrentQueue<WeakReference> wWeakReferences = new ConcurrentQueue<WeakReference>();
            // Keeps only entries whose target is still alive and wraps each target in a fresh
            // WeakReference. Disposal is not checked here; MemoryHealthMonitor.WarnIfLeaking later
            // filters for disposed Controls.
            mWeakRefToObjectsInMemory.Where(x => x.wr != null && x.wr.Target != null && x.wr.IsAlive == true).ToList().ForEach(x => wWeakReferences.Enqueue(new WeakReference(x.wr.Target)));
            return wWeakReferences;
        }

        /// <summary>
        /// Pairs a weak reference with the local time it was created, which is the moment the
        /// object entered tracking. That time becomes the HH:mm:ss stamp in
        /// GetDisplosedInMemoryByTarget.
        /// </summary>
        private class MemoryRef
        {
            public System.WeakReference wr;
            public DateTime dt;
            public MemoryRef(object obj)
            {
                wr = new WeakReference(obj);
                dt = DateTime.Now;
            } 
        }

        /// <summary>
        /// Returns one sorted line per distinct "HH:mm:ss label" for disposed, still-alive entries
        /// whose label equals wTarget exactly. Labels are built the same way as in
        /// GetDisposedButInMemory, so a caller can pass back a key from that report. No compaction
        /// runs first; the Contains check on the list removes repeated lines.
        /// </summary>
        public static string GetDisplosedInMemoryByTarget(string wTarget)
        {
            System.Collections.Hashtable wCount = new Hashtable();
            List<string> wList = new List<string>();
            var wList2 = mWeakRefToObjectsInMemory;
            foreach (MemoryRef wMemRef in wList2)
            {
                if (wMemRef.wr.IsAlive)
                {
                    // Only a disposed WinForms Control or a disposed Telerik DisposableObject
                    // counts. Live objects of other types are skipped.
                    if ((wMemRef.wr.Target is System.Windows.Forms.Control &&
                        ((System.Windows.Forms.Control)wMemRef.wr.Target).IsDisposed == true) ||
                        (wMemRef.wr.Target is Telerik.WinControls.DisposableObject &&
                        ((Telerik.WinControls.DisposableObject)wMemRef.wr.Target).IsDisposed == true))
                    {
                        string wWhat = "???";
                        // Labels are built as follows. IComponents implementers get "*" plus the
                        // short type name. Named controls get their Name. Everything else gets
                        // "Type " plus the full type name, for example "Type
                        // System.Windows.Forms.Panel" for an unnamed Panel.
                        if (wMemRef.wr.Target is IComponents)
                        {
                            wWhat = "*" + wMemRef.wr.Target.GetType().Name;
                        }
                        else if (wMemRef.wr.Target is System.Windows.Forms.Control)
                        {
                            if (((System.Windows.Forms.Control)wMemRef.wr.Target).Name != null &&
                                ((System.Windows.Forms.Control)wMemRef.wr.Target).Name.Length > 0)
                            {
                                wWhat = ((System.Windows.Forms.Control)wMemRef.wr.Target).Name;
                            }
                            else
                            {
                                wWhat = "Type " + wMemRef.wr.Target.GetType()?.ToString();
                            }
                        }
                        else
                        {
                            wWhat = "Type " + wMemRef.wr.Target.GetType()?.ToString();
                        }

                        if (wWhat.Equals(wTarget) == true)
                        {
                            // The time prefix makes the later Sort order lines by interception
                            // time, within a single day.
                            if (wList.Contains(wMemRef.dt.ToString("HH:mm:ss") + " " + wWhat) == false)
                            {
                                wList.Add(wMemRef.dt.ToString("HH:mm:ss") + " " + wWhat);
                            }
                        }
                    }
                }
            }
            wList.Sort();
            return string.Join(Environment.NewLine, wList.ToArray());
        }

        /// <summary>
        /// This method looks at the weak referenced memory items and creates a count of the 
        /// object types that have been disposed but are still alive in memory.
        /// </summary>
        /// <param name="blnExtended"></param>
        public static string GetDisposedButInMemory(bool blnExtended = false)
        {
            // Compacts first so each live object is counted once, even if it was intercepted
            // several times.
            ControlIntercept.CleanDeadReferences();
            StringBuilder list = new StringBuilder();
            Hashtable wCount = new Hashtable();

            var wList2 = mWeakRefToObjectsInMemory;
            foreach (MemoryRef wMemRef in wList2)
            {
                if (wMemRef.wr.IsAlive)
                {
                    if ((wMemRef.wr.Target is System.Windows.Forms.Control &&
                        ((System.Windows.Forms.Control)wMemRef.wr.Target).IsDisposed == true) ||
                        (wMemRef.wr.Target is Telerik.WinControls.DisposableObject &&
                        ((Telerik.WinControls.DisposableObject)wMemRef.wr.Target).IsDisposed == true))
                    {
                        string wWhat = "???";
                        // Same labelling rules as GetDisplosedInMemoryByTarget. The "*" prefix
                        // marks IComponents entries so the code below can list them separately.
                        if (wMemRef.wr.Target is IComponents)
                        {
                            wWhat = "*" + wMemRef.wr.Target.GetType().Name;
                        }
                        else if (wMemRef.wr.Target is System.Windows.Forms.Control)
                        {
                            if (((System.Windows.Forms.Control)wMemRef.wr.Target).Name != null && 
                                ((System.Windows.Forms.Control)wMemRef.wr.Target).Name.Length > 0)
                            {
                                wWhat = ((System.Windows.Forms.Control)wMemRef.wr.Target).Name;
                            }
                            else
                            {
                                wWhat = "Type " + wMemRef.wr.Target.GetType()?.ToString();
                            }
                        }
                        else
                        {
                            wWhat = "Type " + wMemRef.wr.Target.GetType()?.ToString();
                        }

                        if (wWhat.Length > 0)
                        {
                            if (wCount.Contains(wWhat) == false)
                            {
                                wCount.Add(wWhat, 0);
                            }
                            // Counts disposed-but-alive objects per label.
                            wCount[wWhat] = ((int)wCount[wWhat]) + 1;
                        }
                    }
                }
            }
            // The loop below breaks only when ctr is greater than wMax, so the non-extended report
            // can list up to 6 non-"*" labels (ctr 0 to 5).
            int wMax = 5;
            if (blnExtended == true)
            {
                wMax = Int16.MaxValue;
            } 
            List<string> wRemove = new List<string>();
            List<int> wSort = new List<int>();
            foreach (string wKey in wCount.Keys)
            {
                // "*" labels are always written first and without limit. They are then taken out
                // of wCount so they play no part in the threshold below.
                if (wKey.StartsWith("*"))
                {
                    wRemove.Add(wKey);
                    list.Append(wKey + ": " + wCount[wKey].ToString());
                    list.Append(Environment.NewLine);
                }
                else
                {
                    wSort.Add((int)wCount[wKey]);
                }
            }
            foreach (string wKey in wRemove)
            {
                wCount.Remove(wKey);
            }
            // wSort is ascending, so wSort[Count - 6] is the sixth-largest count. For example,
            // counts 1 to 8 give wNum 2 and a threshold of 3. With fewer than 6 labels, wNum is
            // clamped to 0 and the smallest count is used.
            wSort.Sort();

            int wNum = wSort.Count - 6;
            if (wNum < 0) { wNum = 0; }
            int ctr = 0;
            // Labels come out in Hashtable order, not by count. If every label was a "*" label,
            // wCount is empty, the body never runs, and wSort[0] is never read.
            foreach (string wKey in wCount.Keys)
            {
                if (ctr > wMax)
                {
                    break;
                }
                // In extended mode every label is written. Otherwise a label must reach the
                // threshold and have more than one instance. The || short-circuit also means
                // extended mode never indexes wSort.
                if (blnExtended == true || ( (int)wCount[wKey] >= wSort[wNum] && (int)wCount[wKey] > 1) )
                {
                    list.Append(wKey + ": " + wCount[wKey].ToString());
                    list.Append(Environment.NewLine);
                    ctr++;
                }
            }
            return list.ToString();
        } 

        /// <summary>
        /// This method cleans up dead references. The reason why we want to only remove dead references
        /// and why we want to keep live ones is to allow us to evaluate a timeline to see if objects
        /// are being removed and added to the queue.
        /// /// </summary>
        public static void CleanDeadReferences()
        {
            // Rebuilds the queue from a snapshot and keeps only live entries. For each target only
            // the first entry survives, so the earliest timestamp is kept. Each entry is compared
            // against every entry already kept.
            ConcurrentQueue<ControlIntercept.MemoryRef> wList = new ConcurrentQueue<ControlIntercept.MemoryRef>();
            ControlIntercept.MemoryRef[] wMemoryRefs = mWeakRefToObjectsInMemory.ToArray();
            foreach (ControlIntercept.MemoryRef wRef in wMemoryRefs)
            {
                if (wRef.wr.IsAlive)
                {
                    bool isMatch = false;
                    foreach(MemoryRef wMemRef in wList)
                    {
                        if(wMemRef.wr.Target ==  wRef.wr.Target)
                        {
                            isMatch = true;
                            break;
                        }
                    }
                    if(isMatch == false)
                    {
                        wList.Enqueue(wRef);
                    }
                }
                
            }
            // Need to make sure that the old ones are removed
            mWeakRefToObjectsInMemory = wList;
            // Sets the new baseline for the compaction trigger in BaseInterception. If no entries
            // survive this becomes 0, so the very next enqueue triggers another compaction.
            sizeAfterCleanUp = wList.Count;
        }

        /// <summary>
        /// Disposes the components in the designer container, detaches from the container's Layout,
        /// unhooks controls in mPrevControls that are already disposed, and leaves any still-active
        /// controls for the delayed timer to handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (mContainer != null)
            {
               // This walks every component in the container passed to the constructor, not only
               // the controls this class tracks.
               foreach (Component wComponent in mContainer.Components)
               {
                   wComponent.Dispose();
               }
            }
            if (mContainerControl != null)
            {
                mContainerControl.Layout -= ContainerControl_Layout;
            }

            List<object> wList = null;
            // Enumerating a Hashtable throws InvalidOperationException if another thread changes
            // it mid-loop, so the snapshot is tried up to 10 times. Only the tenth failure is
            // logged, and in that case wList keeps whatever part was copied.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    wList = new List<object>();
                    foreach (object n in mPrevControls.Keys)
                    {
                        wList.Add(n);
                    }
                }
                catch (System.InvalidOperationException e)
                {
                    if (i == 9)
                    {
                        Logger.WriteError("ControlIntercept field to properly dispose of some objects:" + e.ToString());
                    }
                    continue;
                }
                break;
            }

            // Only controls that are already disposed are unhooked here. Undisposed ones stay in
            // mPrevControls until the timer clears it.
            foreach (object n in wList)
            {
                if (n is System.Windows.Forms.Control &&
                    ((System.Windows.Forms.Control)n).IsDisposed == true)
                {
                    aCtr_Disposed(n, null);
                }
            }

            mContainerControl = null;
            // The WinForms timer ticks on the UI thread's message loop, so subscribing after Start
            // still catches the first tick, 4 seconds later.
            if (mActiveControls.Count > 0 && mStartedCheckTimer == false)
            {
                System.Windows.Forms.Timer wTmr = new System.Windows.Forms.Timer();
                wTmr.Interval = 4000;
                wTmr.Start();
                wTmr.Enabled = true;
                wTmr.Tick += new EventHandler(tmrCheckForUnDisposedCtrsDebugOnly_Tick);
                mStartedCheckTimer = true;
            }
        }

        /// <summary>
        /// Fires once: it stops, unhooks and disposes its own timer before doing any work.
        /// </summary>
        private void tmrCheckForUnDisposedCtrsDebugOnly_Tick(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer wTmr = (System.Windows.Forms.Timer)sender;
            wTmr.Stop();
            wTmr.Tick -= new EventHandler(tmrCheckForUnDisposedCtrsDebugOnly_Tick);
            wTmr.Dispose();

            if (mActiveControls.Count > 0)
            {
                // The keys are copied first because aCtr_Disposed removes entries from
                // mActiveControls while the loop runs.
                List<System.Windows.Forms.Control> wList = new List<System.Windows.Forms.Control>();
                foreach (System.Windows.Forms.Control wCtr in mActiveControls.Keys)
                {
                    wList.Add(wCtr);
                }

                foreach (System.Windows.Forms.Control wCtr in wList)
                {
                    if (wCtr is Telerik.WinControls.UI.Docking.ToolTabStrip ||
                        wCtr is Telerik.WinControls.UI.Docking.DocumentTabStrip ||
                        wCtr is Telerik.WinControls.UI.Docking.DocumentContainer ||
                        wCtr is Telerik.WinControls.UI.RadSplitContainer)
                    {
                        // These just can't be cleaned up -- doesn't seem to matter because they don't have
                        // objects that need to be cleaned up. Quick note -- they have a timer that references
                        // them, but that doesn't seem to improve the memory situation.
                        aCtr_Disposed(wCtr, null);
                    } 
                    else
                    {
                        // aCtr_Disposed removes the control from both tables and unsubscribes
                        // itself from Disposed, so the Dispose call below does not run it a second
                        // time.
                        aCtr_Disposed(wCtr, null);
                    }
                    try
                    {
                        // Any exception from disposing a leftover control is swallowed, and the
                        // loop moves on to the next one.
                        wCtr.Dispose();
                    }
                    catch
                    {
                        continue;
                    }
                }
            }

            // Unhooks whatever is still listed, empties both tables, and asks MemoryHealthMonitor
            // for a leak check, which it rate-limits itself.
            if (mActiveControls.Count > 0 || mPrevControls.Count > 0)
            {
                CleanUpControlInterceptEvents(mActiveControls);
                mActiveControls.Clear();
                CleanUpControlInterceptEvents(mPrevControls);
                mPrevControls.Clear();
                MemoryHealthMonitor.CheckMemoryHealth();
            }
        }

        /// <summary>
        /// Removes every handler this class may have attached. Removing a handler that was never
        /// added does nothing, so it is fine to call this on any tracked control.
        /// </summary>
        private void CleanUpControlInterceptEvents(Hashtable aControlHash)
        {
            foreach (object wObj in aControlHash.Keys)
            {
                Control wCtr = wObj as System.Windows.Forms.Control;
                if (wCtr != null)
                {
                    wCtr.ControlAdded -= new System.Windows.Forms.ControlEventHandler(aCtr_ControlAdded);
                    wCtr.ControlRemoved -= new System.Windows.Forms.ControlEventHandler(aCtr_ControlRemoved);

                    wCtr.Disposed -= new EventHandler(aCtr_Disposed);
                    wCtr.Disposed -= new EventHandler(Control_Disposed);
                    wCtr.Layout -= new LayoutEventHandler(Control_Layout);
                    wCtr.Paint -= ControlIntercept_Paint;
                }
                
            }
        }

        /// <summary>
        /// Static, so every instance raises the same event for its own controls. Subscribers
        /// receive the container control, the intercepted control, the designer container, and
        /// whether the control had been removed earlier.
        /// </summary>
        public static event ControlInterceptHandler ControlIntercepted;
        private System.Windows.Forms.ContainerControl mContainerControl = null;
        public System.Windows.Forms.ContainerControl ContainerControl
        {
            get
            {
                return mContainerControl;
            }
            set
            {
                // Detaches from the old container before switching. The handler is attached to the
                // new container only outside the designer, and -= then += keeps it to a single
                // subscription.
                if (mContainerControl != null)
                {
                    mContainerControl.Layout -= ContainerControl_Layout;
                }
                if (mContainerControl != value)
                {
                    mContainerControl = value;
                    if (UILib.Helpers.DesignerMode.IsDesignerMode == false)
                    {
                        RadControlsWinFormsApp1.Managers.StyleManager wManager = RadControlsWinFormsApp1.Managers.StyleManager.GetInstance();
                        mContainerControl.Layout -= ContainerControl_Layout;
                        mContainerControl.Layout += ContainerControl_Layout;
                    }
                }
            }
        }
        private IContainer mContainer;

        public ControlIntercept()
        { }

        /// <summary>
        /// Used when a container is supplied. Dispose later disposes every component in it.
        /// </summary>
        public ControlIntercept(IContainer aContainer)
        {
            mContainer = aContainer;
        }

        /// <summary>
        /// One-shot handler: it detaches on the container's first Layout, so the full tree walk
        /// happens only once. Controls added later are picked up through the ControlAdded hooks.
        /// </summary>
        private void ContainerControl_Layout(object aSender, System.Windows.Forms.LayoutEventArgs aArg)
        {
            if (UILib.Helpers.DesignerMode.IsDesignerMode == true)
            {
                return;
            }
            mContainerControl.Layout -= ContainerControl_Layout;
            if (UILib.Helpers.DesignerMode.IsDesignerMode == true)
            {
                return;
            }
            // If nothing subscribes to ControlIntercepted by the first layout, the handler has
            // already detached and this container's tree is never walked.
            if (ControlIntercept.ControlIntercepted != null)
            {
                BaseInterception(mContainerControl);
            }
        }



        /// <summary>
        /// Raises ControlIntercepted for a control the first time it becomes active, then recurses
        /// into its children and hooks it for later child changes and for disposal.
        /// </summary>
        private void BaseInterception(Control aCtr)
        {
            if (Ignore(aCtr) == true)
            {
                return;
            }

            // Command bars, rich text editors, children of an RGridView and RadColorBox controls
            // are skipped completely. They are not reported, walked or hooked.
            if (aCtr is Telerik.WinControls.UI.RadCommandBar)
            {
                return;
            }
            if (aCtr.GetType().FullName.Equals("Telerik.WinControls.UI.RadRichTextEditor"))
            {
                return;
            }
            if (aCtr.Parent is UILib.Controls.RGridView)
            {
                return;
            }
            if(aCtr is RadColorBox)
            {
                return;
            }
            // Keeps a strong reference to types named in the ControlLeaker environment variable,
            // so those controls stay in memory after disposal and show up in the leak reports.
            if (ControlLeaker.IsEnabled && ControlLeaker.ShouldSimulateLeak(aCtr))
            {
                ControlLeaker.IntentionallyLeak(aCtr);
            }

            // A control already in mActiveControls is not reported again. Removing a control from
            // its parent moves it to mPrevControls, which makes it reportable again if it is
            // re-added.
            if (mActiveControls.Contains(aCtr) == false)
            {
                // If a new control is added and it was previously disposed, we don't want to
                // run the flush timer  
                bool wWasPrevControl = mPrevControls.Contains(aCtr);
                if (wWasPrevControl == true)
                {
                    mPrevControls.Remove(aCtr);
                }

                ControlIntercept.ControlIntercepted(mContainerControl, aCtr, mContainer, wWasPrevControl);

                // Children of an RGridView are neither walked nor hooked.
                if (!(aCtr is RGridView))
                {
                    // You can't foreach over an array that is being modified by the collection process that would
                    // increase that array. the idea here is to find controls that aren't added to their container 
                    // yet.
                    List<Control> wRemainingControls = new List<Control>();
                    // Children are copied into a list first because event handlers may add
                    // controls to aCtr.Controls during the recursion.
                    foreach (Control w in aCtr.Controls)
                    {
                        if (Ignore(w) == false)
                        {
                            wRemainingControls.Add(w);
                        }
                    }
                    foreach (Control w in wRemainingControls)
                    {
                        if (Ignore(w) == false)
                        {
                            BaseInterception(w);
                        }
                    }
                    // These hooks let aCtr_ControlAdded attach one-shot Layout or Paint hooks to
                    // later children, and let aCtr_ControlRemoved move removed subtrees into
                    // mPrevControls.
                    aCtr.ControlAdded -= new ControlEventHandler(aCtr_ControlAdded);
                    aCtr.ControlAdded += new ControlEventHandler(aCtr_ControlAdded);
                    aCtr.ControlRemoved -= new ControlEventHandler(aCtr_ControlRemoved);
                    aCtr.ControlRemoved += new ControlEventHandler(aCtr_ControlRemoved);
                }
                mActiveControls[aCtr] = mContainer;
                // Each interception adds a new queue entry, including re-interceptions of the same
                // control. CleanDeadReferences later collapses them to one entry.
                mWeakRefToObjectsInMemory.Enqueue(new MemoryRef(aCtr));

                aCtr.Disposed -= new EventHandler(aCtr_Disposed);
                aCtr.Disposed += new EventHandler(aCtr_Disposed);
            }
            // Compaction happens only after the queue has doubled since the last cleanup, which
            // limits the cost of the repeated-entry comparison.
            if (ControlIntercept.mWeakRefToObjectsInMemory.Count > sizeAfterCleanUp * 2)
            {
                CleanDeadReferences();
            }
        }

        /// <summary>
        /// Only a control whose Name is exactly "ReusableAmountToCollectNotes" is ignored, together
        /// with its whole subtree.
        /// </summary>
        private bool Ignore(Control wCtr)
        {
            if (wCtr.Name.Equals("ReusableAmountToCollectNotes"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Puts any object into the shared weak-reference queue without intercepting it. Reports
        /// include it only once it is a disposed Control or DisposableObject that is still alive.
        /// </summary>
        public static void AddControlToMemoryTracking(object aCtr)
        {
            mWeakRefToObjectsInMemory.Enqueue(new MemoryRef(aCtr));
        }
        /// <summary>
        /// Runs from the Disposed event, from Dispose and from the timer. It removes the control
        /// from both tables and detaches this class's handlers. If the sender is not a Control, the
        /// cast fails and the exception is logged.
        /// </summary>
        private void aCtr_Disposed(object aSender, EventArgs aArg)
        {
            try
            {
                Control wCtr = (Control)aSender;

                // A RadCheckBox's Behavior object is disposed explicitly along with the control.
                if (wCtr is Telerik.WinControls.UI.RadCheckBox wCheckBox)
                {
                    var wObj = wCheckBox.Behavior;
                    wCheckBox.Behavior.Dispose();
                }
                mActiveControls.Remove(aSender);
                mPrevControls.Remove(aSender);
                wCtr.ControlAdded -= new ControlEventHandler(aCtr_ControlAdded);
                wCtr.ControlRemoved -= new ControlEventHandler(aCtr_ControlRemoved);
                wCtr.Disposed -= new EventHandler(aCtr_Disposed);
                
                if(wCtr is UserControl)
                {
                    ((UserControl)wCtr).Paint -= ControlIntercept_Paint;
                }

                wCtr.Layout -= Control_Layout;
                CtrHelper.ClearCachedLayoutEventArgs(wCtr);
            }
            catch(Exception wException)
            {
                Logger.WriteError("Caught exception in control intercept's control disposed method: " + wException.ToString());
                return;
            }
        }
        /// <summary>
        /// When called by the event, aArg.Control is the removed child. The recursive calls pass
        /// null, so the sender itself is processed. Each control in the removed subtree leaves
        /// mActiveControls and, if not disposed, goes into mPrevControls.
        /// </summary>
        private void aCtr_ControlRemoved(object aSender, ControlEventArgs aArg)
        {
            Control wCtr = (Control)aSender;
            if (aArg != null)
            {
                wCtr = aArg.Control;
            }
            foreach (Control w in wCtr.Controls)
            {
                aCtr_ControlRemoved(w, null);
            }
            mActiveControls.Remove(wCtr);
            if (mPrevControls.Contains(wCtr) == false && wCtr.IsDisposed == false)
            {
                mPrevControls.Add(wCtr, "");
            }
            wCtr.ControlAdded -= new ControlEventHandler(aCtr_ControlAdded);
            wCtr.ControlRemoved -= new ControlEventHandler(aCtr_ControlRemoved);

            // Every removal gives pruning a chance to run. Its count and time limits decide
            // whether it actually does.
            PrunePreviousControls();
        }

        /// <summary>
        /// Replaces mPrevControls with a new table that holds only the undisposed controls.
        /// Disposed ones are unhooked and dropped. For example, three entries with one disposed
        /// leave two in the new table and one unhooked.
        /// </summary>
        private void PrunePreviousControls()
        {
            if (mPrevControls.Count > mMinControlsBeforePruning && 
                mLastFlushOfPrevControls < DateTime.Now.Subtract(TimeSpan.FromSeconds(mMinSecondsBetweenPruning)))
            {
                Hashtable wOldPrevControls = mPrevControls;
                mPrevControls = Hashtable.Synchronized(new System.Collections.Hashtable());
                List<Control> wList = new List<Control>();
                
                foreach (object wObject in wOldPrevControls.Keys)
                {
                    Control wCtr = wObject as System.Windows.Forms.Control;
                    if(wCtr != null && wCtr.IsDisposed == false)
                    {
                        mPrevControls.Add(wCtr, null);
                        wList.Add(wCtr);
                    }
                }
                foreach (Control wCtr in wList)
                {
                    wOldPrevControls.Remove(wCtr);
                }
                // The survivors were taken out of the old table, so only disposed controls are
                // left there to unhook.
                CleanUpControlInterceptEvents(wOldPrevControls);

                mLastFlushOfPrevControls = DateTime.Now;
            }
        }

        /// <summary>
        /// Does not intercept immediately. It arms a one-shot hook that calls BaseInterception
        /// later, once the new child has been painted or laid out.
        /// </summary>
        private void aCtr_ControlAdded(object aSender, ControlEventArgs aArg)
        {
            if (aArg.Control is Telerik.WinControls.UI.RadCommandBar)
            {
                return;
            }

            // UserControls are intercepted on their first Paint, so the interception comes after
            // whatever the control does before it is shown.
            if(aArg.Control is UserControl)
            {
                // The layout is not guaranteed to be called before the control is disposed and then attempted to show
                // to the user. This will delay the control from being shown until it gets processed in the layout step. I'm 
                // using paint instead of load because load isn't guaranteed to be executed before the control is disposed.
                ((UserControl)aArg.Control).Paint -= ControlIntercept_Paint;
                // The Disposed hook is removed here and added again at the end, so it is attached
                // exactly once.
                aArg.Control.Disposed -= Control_Disposed;
                ((UserControl)aArg.Control).Paint += ControlIntercept_Paint;
            } 
            else if (aArg.Control is Telerik.WinControls.UI.HostedTextBoxBase)
            {
                // This control type causes an error related to mConverter not being found in 
                // the paint event on rare occasions (first observed in the DateControl)
                // We haven't found a solution, so we are just bypassing the layout here
                return;
            }
            else
            {
                // Only repaint the control when the layout event is executed
                aArg.Control.Layout -= Control_Layout;
                // Other controls are intercepted on their first Layout.
                aArg.Control.Layout += Control_Layout;
            }
            // In case the control is removed, set a hook to remove it from the intercept hashtable
            aArg.Control.Disposed -= Control_Disposed;
            // If the child is disposed before its hook fires, Control_Disposed removes the pending
            // Layout or Paint hook.
            aArg.Control.Disposed += Control_Disposed;
        }

        /// <summary>
        /// Clears only the pending one-shot hooks. Removal from the tracking tables is left to
        /// aCtr_Disposed.
        /// </summary>
        private void Control_Disposed(object sender, EventArgs e)
        {
            ((Control)sender).Disposed -= new EventHandler(Control_Disposed);
            ((Control)sender).Layout -= new LayoutEventHandler(Control_Layout);
            if(sender is UserControl)
            {
                ((UserControl)sender).Paint -= ControlIntercept_Paint;
            }
        }

        // prevents an error about the mConverter not being found in Tools (probably in some drawing command)
        private void ControlIntercept_Paint(object sender, PaintEventArgs e)
        {
            ((UserControl)sender).Paint -= new PaintEventHandler(ControlIntercept_Paint);
            // Passes a null LayoutEventArgs. Control_Layout only reads the sender, so the Paint
            // path runs the same interception as the Layout path.
            Control_Layout(sender, null);
        }

        /// <summary>
        /// One-shot handler: it removes its own Layout and Disposed hooks before intercepting, so
        /// each hook fires at most once.
        /// </summary>
        private void Control_Layout(object aSender, LayoutEventArgs aArg)
        {
            Control wCtr = (Control)aSender;
            wCtr.Disposed -= new EventHandler(Control_Disposed);
            wCtr.Layout -= new LayoutEventHandler(Control_Layout);
            
            if(UILib.Helpers.DesignerMode.IsDesignerMode == false)
            { 
                // In the designer the hooks are still removed, but no interception happens.
                BaseInterception(wCtr);
            }
        }

        /// <summary>
        /// When the designer places this component, its root component is taken as ContainerControl
        /// if it is a ContainerControl.
        /// </summary>
        public override ISite Site
        {
            get
            {
                return base.Site;
            }
            set
            {
                base.Site = value;
                if (value == null)
                {
                    return;
                }

                IDesignerHost wIDesignerHost = value.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as IDesignerHost;
                IComponent wIComponent = wIDesignerHost.RootComponent;

                if (wIComponent is System.Windows.Forms.ContainerControl)
                {
                    this.ContainerControl = (wIComponent as System.Windows.Forms.ContainerControl);
                }
            }
        }

        #region Control Leaker
        /// <summary>
        /// There are cases where the ControlIntercept object won't notice a memory leak from a type, but it can be worked around the problem by detaching the layout
        /// event in the Dispose Method. This can help the WeakReference counter inside of the Control Intercept object notice the issue so that it can catch the error
        /// faster than when the user will next notice it. We could also use this to help all debug a memory leak in a control.
        /// </summary>
        public static class ControlLeaker
        {
            /// <summary>
            /// Null means not yet read. The first read enables the leaker when the user-level
            /// environment variable is non-empty. Any assignment turns it on; the assigned value is
            /// not read.
            /// </summary>
            private static bool? mIsEnabled = null;
            public static bool IsEnabled
            {
                get
                {
                    if (mIsEnabled.HasValue == false)
                    {
                        var wConfiguration = GetControlsToLeakFromMemoryVariable();
                        
                        mIsEnabled =  string.IsNullOrEmpty(wConfiguration) == false;
                    }
                    return mIsEnabled.Value;
                }
                set
                {
                    mIsEnabled = true;
                }
            }

            private static readonly string mEnvironmentVariableName = "RISControlsToLeakCSV";
            private static string GetControlsToLeakFromMemoryVariable()
            {
                // Reads the variable at user scope and returns an empty string when it is not set.
                return System.Environment.GetEnvironmentVariable(mEnvironmentVariableName, System.EnvironmentVariableTarget.User) ?? "";
            }

            /// <summary>
            /// Filled from the variable on first use, with spaces removed, and matched against the
            /// short type name. For example, "FooControl, BarControl" becomes
            /// {"FooControl","BarControl"}. An empty variable adds a single empty string, which
            /// matches no type.
            /// </summary>
            private static HashSet<string> mControlTypesToLeak = new HashSet<string>();
            public static bool ShouldSimulateLeak(System.Object aObject)
            {
                if (IsEnabled)
                {
                    if (mControlTypesToLeak.Count == 0)
                    {
                        var wConfiguration = GetControlsToLeakFromMemoryVariable();
                        if (wConfiguration != null)
                        {
                            wConfiguration = wConfiguration.Replace(" ", "");
                            lock (mControlTypesToLeak)
                            {
                                wConfiguration.Split(',').ToList().ForEach(x => mControlTypesToLeak.Add(x));
                            }
                        }
                    }
                    return mControlTypesToLeak.Contains(aObject.GetType().Name);
                }
                return false;
            }

            /// <summary>
            /// Holds strong references to these objects, so they are never collected and stay
            /// listed as disposed-but-alive.
            /// </summary>
            private static ArrayList smObjectsToLeakIntentionally = new System.Collections.ArrayList();
            public static void IntentionallyLeak(System.Object aObject)
            {
                if (IsEnabled)
                {
                    smObjectsToLeakIntentionally.Add(aObject);
                }
            }
        }
        #endregion
    }
}
