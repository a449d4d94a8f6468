/*
 * Declares a session callback and StatusFlags, whose power-of-two values combine with bitwise OR;
 * NA, which is zero, means no flag is set.
 */
using System;
using System.Windows.Forms;
using PACSIntegrationFramework;
using System.ComponentModel.Composition;

namespace PACSIntegrationFramework.Base
{
	public delegate void SessionInfoEventHandler(SessionInfo aFormInfo);

	[Flags]
	public enum StatusFlags { NA = 0, OpenRequested = 1, Opening = 2, Opened = 4, CloseRequested = 8, Closing = 16, Closed = 32, BookmarkRequested = 64, EmptyViewSession = 128, NewSession = 256 };
}
