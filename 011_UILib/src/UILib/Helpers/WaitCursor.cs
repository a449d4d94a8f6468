using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UILib.Helpers
{
	/// <summary>Represents busy cursor for a given control. Only one instance of WaitCursor should be created and disposed allthough it does not have to be.
	/// The cursor wil be diplayed while the control is in scope.</summary>
	public class WaitCursor : IDisposable
	{
		/// <summary>
		/// Counts open requests per control across all instances, so nested WaitCursor scopes on
		/// one control keep the cursor until the last one is disposed.
		/// </summary>
		private static Dictionary<Control, Int32> mWaitCursorRequests = new Dictionary<Control, Int32>(){ };
		/// <summary>Reference state of the control.</summary>
		private readonly Control mControl;
		/// <summary>Whether this instance has already been disposed.</summary>
		private Boolean mDisposed;

		/// <summary>Initializes a new instance of the <see cref="WaitCursor"/> class.</summary>
		/// <param name="aControl">The control to display the wait cursor for.</param>
		public WaitCursor(Control aControl)
		{
			// A null control, or a call that needs a cross-thread invoke, leaves mControl null,
			// and Dispose then does nothing.
			if (aControl?.InvokeRequired == false)
			{
				mControl = aControl;
				if (mWaitCursorRequests.ContainsKey(mControl))
				{
					mWaitCursorRequests[mControl]++;
				}
				else
				{
					mWaitCursorRequests[mControl] = 1;
				}
				this.SetIsWaitCursor(mControl, true);
			}
		}

		/// <summary>Disposes the instance of WaitCursor.</summary>
		public void Dispose()
		{
			// The flag stops a second Dispose from decrementing the shared count again.
			if (!mDisposed)
			{
				mDisposed = true;
				if (mControl != null)
				{
					if (--mWaitCursorRequests[mControl] == 0)
					{
						mWaitCursorRequests.Remove(mControl);
						this.SetIsWaitCursor(mControl, false);
					}
				}
			}
		}

		/// <summary>Gets whether wait cursor is on for given control.</summary>
		/// <param name="aControl">Control in question.</param>
		/// <returns>True if control has wait cursor, false otherwise.</returns>
		public static Boolean GetIsWaitCursor(Control aControl)
		{
			if (!mWaitCursorRequests.ContainsKey(aControl))
			{
				return false;
			}
			return mWaitCursorRequests[aControl] > 0;
		}

		/// <summary>Helper method to set wait cursor for given control.</summary>
		/// <param name="aControl">Control to set wait cursor for.</param>
		/// <param name="aValue">Value of wait cursor to be set: true if displayed.</param>
		private void SetIsWaitCursor(Control aControl, Boolean aValue)
		{
			if (aControl.UseWaitCursor != aValue)
			{
			    aControl.UseWaitCursor = aValue;
			}
			if ((aControl.Cursor == Cursors.WaitCursor) != aValue)
			{
				aControl.Cursor = aValue ? Cursors.WaitCursor : Cursors.Default;
			}

            // The global cursor is set whenever a request turns it on, but it is reset only when
            // no control has requests left.
            if ((mWaitCursorRequests.Count == 0 | aValue) && (Cursor.Current == Cursors.WaitCursor) != aValue)
            {
                Cursor.Current = aValue ? Cursors.WaitCursor : Cursors.Default;
            }
		}
	}
}
