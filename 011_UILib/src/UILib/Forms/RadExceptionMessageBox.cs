/*
 * Turns an exception into a message box for the user. ShowMessage unwraps the exception to the one
 * worth showing, picks an owner window, and gives up if a RadMessageBox is already visible. The
 * box then depends on the type. User exceptions get a plain OK box, and argument exceptions get a
 * Close-only error box. All others get friendly text from GetFriendlyMessage plus a Details button
 * that opens a full exception viewer. Any failure while displaying is written to the console and
 * the critical log rather than rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telerik.WinControls;
using System.Windows.Forms;
using Microsoft.SqlServer.MessageBox;
using UILib.MessageBox.MessageBoxExLib;
using UILib.Helpers;
using System.Reflection;

namespace UILib.Forms
{
    public class RadExceptionMessageBox : RadMessageBox
    {
        public static void ShowMessage(Exception aException)
        {
            Exception childException;

            try
            {
                childException = aException;

                // Steps past reflection invocation wrappers, and past exceptions that have no
                // stack trace but wrap another, until it reaches an exception that is neither.
                while (childException is System.Reflection.TargetInvocationException ||
                       (childException.StackTrace == null &&
                        childException.InnerException != null))
                {
                    childException = childException.InnerException;
                }

                string errorMsg = childException.Message;

                // Longer messages are cut to 297 characters plus "...", so the shown text is at
                // most 300 characters.
                if (errorMsg.Length > 300)
                {
                    errorMsg = childException.Message.Substring(0, 297) + "...";
                }

                Control displayOwner = null;

                // The process's main window is used as owner only if it maps to a control usable
                // from this thread that is created and not disposed. Otherwise a new topmost form
                // is used, so the box still appears in front.
                if (System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle != IntPtr.Zero)
                {
                    displayOwner = Control.FromHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);

                    if (displayOwner == null
                        || (displayOwner != null && (displayOwner.InvokeRequired || !displayOwner.Created || displayOwner.IsDisposed))
                       )
                    {
                        displayOwner = null;
                    }
                }

                if (displayOwner == null)
                {
                    displayOwner = new Form()
                    {
                        TopMost = true
                    };
                }

                // Reads RadMessageBox's private static field "radMessageBoxForm" by reflection to
                // learn whether a box is already visible. If one is, this call shows nothing.
                FieldInfo fieldInfo = typeof(RadMessageBox).GetField("radMessageBoxForm", BindingFlags.NonPublic | BindingFlags.Static);

                System.Windows.Forms.Form messageBoxForm = (Form)fieldInfo.GetValue(null);

                if (messageBoxForm != null && messageBoxForm.Visible == true)//There is already some message box instance open, do not throw a friendly error message, Its Pointless
                    return;

                DialogResult result = DialogResult.OK;

                if (childException is UILib.Helpers.UserException)
                {
                    result = CommonLib.RadMessageBoxHelper.ShowMessageBox(displayOwner, errorMsg, Application.ProductName, MessageBoxButtons.OK, null);
                }
                else
                {
                    // Relabels the Ok button with the localized close text and Cancel with the
                    // details text, so pressing Details returns Cancel.
                    Hashtable h = new Hashtable();
                    h.Add(MessageBoxExButtons.Ok.ToString(), Localization.Lang.ButClose);
                    h.Add(MessageBoxExButtons.Cancel.ToString(), Localization.Lang.Details);

                    // This branch does not assign result, which stays OK, so no details window
                    // follows an argument exception.
                    if (childException is System.ArgumentException)
                    {
                        CommonLib.RadMessageBoxHelper.ShowMessageBox(displayOwner, childException.Message, Application.ProductName, MessageBoxButtons.OK, RadMessageIcon.Error, h);
                    }
                    else
                    {
                        string friendlyMessage = GetFriendlyMessage(childException, errorMsg);

                        result = CommonLib.RadMessageBoxHelper.ShowMessageBox(displayOwner, friendlyMessage, Application.ProductName, MessageBoxButtons.OKCancel, h);
                    }
                }

                // The details viewer gets the original aException, not the unwrapped one, so the
                // whole chain of exceptions is visible there.
                if (result == DialogResult.Cancel)
                {
                    ExceptionMessageBox wMsgDetails = new ExceptionMessageBox();
                    wMsgDetails.OnCopyToClipboard += new CopyToClipboardEventHandler(wMsgDetails_OnCopyToClipboard);
                    wMsgDetails.Message = aException;
                    wMsgDetails.Show(new Form()
                    {
                        TopMost = true
                    });
                }
            }

            catch (Exception ex)
            {
                // Errors here are logged together with the original exception's message and stack
                // trace instead of being rethrown, so reporting a failure does not throw back into
                // the caller.
                System.Console.WriteLine(ex.Message);
                System.Console.WriteLine(ex.StackTrace);

                CommonLib.Logger.WriteCriticalError("Error displaying error message, " + ex.Message + ": " + aException.Message + aException.StackTrace);
            }
        }

        /// <summary>
        /// Builds the text for the friendly box. A message starting with "~" is shown as written,
        /// without the "~". Otherwise, if the stack trace contains "(", the first frame with ":line
        /// " (or the whole trace if none has it) is cut before its "(". It is then trimmed to its
        /// last two dot-separated parts, giving a "Class : Method" reference. Without such a trace,
        /// a generic sentence is put before the message.
        /// </summary>
        static string GetFriendlyMessage(Exception childException, string aMessage)
        {
            string messageText;

            messageText = aMessage;

            if (childException.StackTrace != null && childException.StackTrace.Contains("(") && !aMessage.StartsWith("~"))
            {
                string line = childException.StackTrace;
                string[] lines = childException.StackTrace.Split('\n');

                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i].Contains(":line "))
                    {
                        line = lines[i];
                        break;
                    }
                }

                string funcName = line.Substring(0, line.IndexOf('('));

                // A constructor frame such as "Foo..ctor" becomes "Foo.ctor", so the split still
                // yields one class part and one method part.
                funcName = funcName.Replace("..", ".");

                int endlessLoopPrevention = 0;

                while (funcName.Count(x => x == '.') > 1)//keep only Class.Function
                {
                    funcName = funcName.Substring(funcName.IndexOf('.') + 1);
                    endlessLoopPrevention += 1;

                    // The loop drops one leading segment per pass. The counter ends it with an
                    // ArgumentException after 100 passes, which ShowMessage's catch then logs.
                    if (endlessLoopPrevention > 100)
                    {
                        throw new ArgumentException("Error displaying error message: " + aMessage);
                    }
                }

                messageText = funcName;

                string className = messageText.Substring(0, messageText.IndexOf('.'));
                string methodName = messageText.Substring(messageText.IndexOf('.') + 1);

                messageText = Localization.Lang.AnUnexpectedErrorOccurredcolon + " " + aMessage + "\n\nError reference (" + className + " : " + methodName + ")";
            }
            else
            {
                if (messageText.StartsWith("~"))
                {
                    messageText = messageText.Substring(1);
                }
                else
                {
                    messageText = Localization.Lang.AnUnexpectedErrorOccurredDot + "\n\nThe error was: " + aMessage;
                }
            }

            return messageText;
        }

        /// <summary>
        /// Puts a space before each capital and lowercases every character, then drops a leading
        /// space: "AnError" becomes "an error".
        /// </summary>
        private static string FormatCamelCaseText(string aTextMessage)
        {
            StringBuilder builder = new StringBuilder();

            string S = aTextMessage;

            for (int i = 0; i < S.Length; i++)
            {
                Char c = S[i];
                if (Char.IsUpper(c)) builder.Append(" ");
                builder.Append(Char.ToLower(c));
            }

            if (builder[0] == ' ')
            {
                builder.Remove(0, 1);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Static relay for the details viewer's copy-to-clipboard request, so listeners subscribe
        /// once and hear it from every details window.
        /// </summary>
        public static event CopyToClipboardEventHandler CopyToClipBoardRequested;
        private static void wMsgDetails_OnCopyToClipboard(object sender, CopyToClipboardEventArgs e)
        {
            if (CopyToClipBoardRequested != null)
            {
                CopyToClipBoardRequested(sender, e);
            }
        }
    }
}
