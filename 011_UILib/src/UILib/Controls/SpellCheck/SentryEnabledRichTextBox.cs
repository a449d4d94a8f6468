/*
 * Extends RichTextBox with spell checking through SpellingCheckerEngine. While checking is
 * requested and the box is editable, text, selection and Enter events call RunCheck, which either
 * rechecks all text or asks the engine for a background check. A right click moves the caret to
 * the clicked word; opening the context menu inserts suggestions and commands for that word, and
 * closing it removes them. Lexicon refreshes and the menu commands set a flag so the next check
 * covers all text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Sentry;
using UILib.Helpers;
using UILib.Managers;

namespace UILib.Controls.SpellCheck
{
	public class SentryEnabledRichTextBox : RichTextBox
	{
		/// <summary>
		/// Requested state; the SpellCheckEnabled getter also requires the box to be editable.
		/// </summary>
		private bool mSpellCheckEnabled = false;

		public bool SpellCheckEnabled
		{
			// The spell checking is disabled if the RichTextBox is read-only.
			// The rest of the documentation just says it is enabled, so the expectation would be that the setter would not allow the value to be set to true if this is read-only.
			get 
			{
				return mSpellCheckEnabled && !ReadOnly; 
			}
			// Detaching before attaching prevents double subscription on repeated sets; when the
			// effective state is false only the selection, text and Enter handlers end up
			// detached, and the menu handlers guard themselves.
			set
			{
				mSpellCheckEnabled = value;

				SelectionChanged -= new EventHandler(SentryEnabledRichTextBox_SelectionChanged);
				TextChanged -= new EventHandler(SentryEnabledRichTextBox_TextChanged);
				Enter -= new EventHandler(SentryEnabledRichTextBox_Enter);

				if (SpellCheckEnabled)
				{
					SelectionChanged += new EventHandler(SentryEnabledRichTextBox_SelectionChanged);
					TextChanged += new EventHandler(SentryEnabledRichTextBox_TextChanged);
					Enter += new EventHandler(SentryEnabledRichTextBox_Enter);

					if (ContextMenuStrip != null)
					{
						ContextMenuStrip.Opening -= new CancelEventHandler(ContextMenuStrip_Opening);
						ContextMenuStrip.Closed -= new ToolStripDropDownClosedEventHandler(ContextMenuStrip_Closed);

						ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
						ContextMenuStrip.Closed += new ToolStripDropDownClosedEventHandler(ContextMenuStrip_Closed);
					}

					SpellCheckManager.RefreshedLexicon -= new EventHandler(SpellCheckManager_RefreshedLexicon);
					SpellCheckManager.RefreshedLexicon += new EventHandler(SpellCheckManager_RefreshedLexicon);
				}
			}
		}

		/// <summary>
		/// Re-applies the request so toggling ReadOnly detaches or reattaches the check handlers.
		/// </summary>
		protected override void OnReadOnlyChanged(EventArgs e)
		{
			base.OnReadOnlyChanged(e);
			SpellCheckEnabled = mSpellCheckEnabled;
		}

		public SentryEnabledRichTextBox()
		{
			InitializeComponent();            

			if (DesignerMode.IsDesignerMode == false)
			{
				ReportEditorUserConfigFileManager.ManageSpellCheckerFiles();

				// The static list is shared by all instances, so once it holds the user name, a
				// tab and "i", later instances skip adding the user name as IGNORE and rereading
				// the lexicon.
				if (mTemporaryLexiconWords.Contains(WCFClient.DataStoreBase.UserName + '\t' + "i") == false)
				{
					SpellingCheckerEngine.AddToLex(SpellingCheckerEngine.GetSid(), SpellingCheckerEngine.GetLexId(""), WCFClient.DataStoreBase.UserName, SpellingCheckerEngine.lexActions.IGNORE, "");
					SpellingCheckerEngine.GetLex(SpellingCheckerEngine.GetSid(), SpellingCheckerEngine.GetLexId(""), out mTemporaryLexiconWords);
				}
			}
		}

		private void SpellCheckManager_RefreshedLexicon(object sender, EventArgs e)
		{
			// Whenever the lexicon gets refreshed in SpellCheckManager, we will want to recheck everything.
			mShouldRunRecheckAll = true;
		}

		private void SentryEnabledRichTextBox_TextChanged(object sender, EventArgs e)
		{
			// Changes made while unfocused, with text present, get a full recheck instead of a
			// background notification.
			if (this.Focused == false && this.Text.Length > 0)
			{
				mShouldRunRecheckAll = true;
			}
			RunCheck();
		}

		// spelling checking variables
		private uint RTB1Options = ((uint)SpellingCheckerEngine.spellCtrlOptions.CheckUC | (uint)SpellingCheckerEngine.spellCtrlOptions.NoApoSplit);
		public Color RTB1MarkColor = System.Drawing.Color.Red;
		private bool mShouldRunRecheckAll;

		/// <summary>
		/// Skips hidden, empty or busy boxes; mIsRunningCheck blocks re-entry from events raised
		/// during a check and is reset in finally so a throwing call cannot block later checks.
		/// </summary>
		private void RunCheck()
		{
			if (Visible == true && Text.Length > 0 && mIsRunningCheck == false)
			{
				mIsRunningCheck = true;

				try
				{
					if (mShouldRunRecheckAll == true)
					{
						// Detached during the full recheck so events raised while marking are not
						// handled; the flag is cleared before reattaching.
						SelectionChanged -= new EventHandler(SentryEnabledRichTextBox_SelectionChanged);
						TextChanged -= new EventHandler(SentryEnabledRichTextBox_TextChanged);
                        SpellingCheckerEngine.CheckCtrlBackgroundRecheckAll(this.Handle, RTB1Options, RTB1MarkColor);

						mShouldRunRecheckAll = false;
						SelectionChanged += new EventHandler(SentryEnabledRichTextBox_SelectionChanged);
						TextChanged += new EventHandler(SentryEnabledRichTextBox_TextChanged);
					}
					else
					{
                        SpellingCheckerEngine.CheckCtrlBackgroundNotify(this.Handle, RTB1Options, RTB1MarkColor);
					}
				}
				finally
				{
					mIsRunningCheck = false;
				}
			}
		}

		#region Spell Checking focus/update methods

		bool mIsRunningCheck = false;

		private void SentryEnabledRichTextBox_SelectionChanged(object sender, EventArgs e)
		{
			RunCheck();
		}

		private void SentryEnabledRichTextBox_Enter(object sender, EventArgs e)
		{
			RunCheck();
		}

		#endregion

		#region Context Menu Handling

		List<ToolStripItem> mSpellingToolStripItems = new List<ToolStripItem>();

		private void SentryEnabledRichTextBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				// A non-empty selection survives only if the click lies strictly after its start
				// and before its end: with start 10 and length 5, a click at 12 keeps it, while
				// one at 10 or 15 collapses the caret there.
				int clickIndex = GetCharIndexFromPosition(e.Location);

				// if the selection is zero length or that the caret is outside of the current selection, then
				// select the word at the mouse location and use that for the spell-checking context 
				if (SelectionLength == 0 || SelectionStart >= clickIndex || SelectionStart + SelectionLength <= clickIndex)
				{
					SelectionLength = 0;
					SelectionStart = clickIndex;
				}
			}
		}

		private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (SpellCheckEnabled == false)
			{
				return;
			}

			GetWordAtCaret();

			StringBuilder sb = new StringBuilder();
			Int16 check = SpellingCheckerEngine.CheckWord(SpellingCheckerEngine.GetSid(), mCurrentWord, ref sb);
			// Nothing is added when the word checks as textOK. Items go in at index 0, so top down
			// the menu reads: suggestions in engine order, separator, Add to dictionary, Spelling,
			// separator, then its own items; each is recorded for Closed to remove.
			if (check != (short)SpellingCheckerEngine.returnValues.textOK)
			{
				string[] suggestions = new string[5];
				short[] scores = new short[5];
				SpellingCheckerEngine.Suggest(SpellingCheckerEngine.GetSid(), mCurrentWord, 100, out suggestions, out scores, suggestions.Length);

				ContextMenuStrip menu = ContextMenuStrip;
				ToolStripItem item;

				item = new ToolStripSeparator();
				mSpellingToolStripItems.Add(item);
				menu.Items.Insert(0, item);

				item = new ToolStripMenuItem(Localization.Lang.Spelling, Properties.Resources.spellcheck);
				mSpellingToolStripItems.Add(item);
				menu.Items.Insert(0, item);

				item = new ToolStripMenuItem(Localization.Lang.AddToDictionary);
				mSpellingToolStripItems.Add(item);
				menu.Items.Insert(0, item);

				item = new ToolStripSeparator();
				mSpellingToolStripItems.Add(item);
				menu.Items.Insert(0, item);

				for (int i = suggestions.Length - 1; i >= 0; i--)
				{
					if (suggestions[i].Length > 0)
					{
						item = new ToolStripMenuItem(suggestions[i]);
						mSpellingToolStripItems.Add(item);
						menu.Items.Insert(0, item);
					}
				}

				// Detach before attach keeps a single ItemClicked subscription although Opening
				// runs on every open.
				menu.ItemClicked -= new ToolStripItemClickedEventHandler(SuggestionContextMenu_ItemClicked);
				menu.ItemClicked += new ToolStripItemClickedEventHandler(SuggestionContextMenu_ItemClicked);

				e.Cancel = false;
			}
		}

		private void SuggestionContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Only items this control inserted count; commands are matched by localized text, and
			// any other inserted item is a suggestion replacing mCurrentWord.
			if (mSpellingToolStripItems.Contains(e.ClickedItem))
			{
				if (e.ClickedItem.Text == Localization.Lang.Spelling)
				{
					HideSelection = false;
					(sender as ContextMenuStrip).Close();
					SpellingCheckerEngine.CheckCtrlDlg(Parent.Handle, Handle, false);
					mShouldRunRecheckAll = true;
					RunCheck();
					return;
				}
				else if (e.ClickedItem.Text == Localization.Lang.AddToDictionary)
				{
					SpellingCheckerEngine.AddToLex(SpellingCheckerEngine.GetSid(), SpellingCheckerEngine.GetLexId(WCFClient.DataStoreBase.UserName + "_userdic.tlx"), mCurrentWord, SpellingCheckerEngine.lexActions.IGNORE, "");
					mShouldRunRecheckAll = true;
					RunCheck();
					return;
				}

				// With "teh" at 6 and "the" chosen, characters 6 to 8 are selected, set to
				// ForeColor and replaced, and the caret lands at 9.
				SelectionStart = mCurrentWordStart;
				SelectionLength = mCurrentWord.Length;
				SelectionColor = ForeColor;
				SelectedText = e.ClickedItem.Text;
				SelectionStart = mCurrentWordStart + e.ClickedItem.Text.Length;
				SelectionLength = 0;

				RunCheck();
			}
		}

		private void ContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			if (SpellCheckEnabled == false)
			{
				return;
			}

			// Removes every inserted item so the next opening starts from the menu's own items.
			foreach (ToolStripItem item in mSpellingToolStripItems)
			{
				ContextMenuStrip.Items.Remove(item);
			}
			mSpellingToolStripItems.Clear();
		}

		/// <summary>
		/// This property has been overriden in order to prevent us from redcuing the ContextMenu to default Windows functionality.
		/// </summary>
		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{
				return base.ContextMenuStrip;
			}
			set
			{
				// Handlers move from the old menu to the new one, attached only while checking is
				// effectively enabled.
				if (ContextMenuStrip != null)
				{
					ContextMenuStrip.Opening -= new CancelEventHandler(ContextMenuStrip_Opening);
					ContextMenuStrip.Closed -= new ToolStripDropDownClosedEventHandler(ContextMenuStrip_Closed);
				}

				base.ContextMenuStrip = value;

				if (SpellCheckEnabled && ContextMenuStrip != null)
				{
					ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
					ContextMenuStrip.Closed += new ToolStripDropDownClosedEventHandler(ContextMenuStrip_Closed);
				}
			}
		}

		[Obsolete("This property has been deprecated and should no longer be used. Use ContextMenuStrip instead.", true)]
		public override ContextMenu ContextMenu
		{
			get
			{
				return base.ContextMenu;
			}
			set
			{
				base.ContextMenu = value;
			}
		}

		private string mCurrentWord;
		private int mCurrentWordStart;
		private void GetWordAtCaret()
		{
			string text = Text;
			text = text.Replace('\n', ' ');

			int selectStart = SelectionStart;
			int iPos = text.IndexOf(' ', selectStart);
			if (iPos != -1)
			{
				text = text.Substring(0, iPos);
			}

			iPos = text.LastIndexOf(' ');
			if (iPos != -1)
			{
				text = text.Substring(iPos + 1);
			}

			mCurrentWord = text;
			for (int i = mCurrentWord.Length - 1; i >= 0; --i)
			{
				if (char.IsLetterOrDigit(mCurrentWord[i]) == true)
				{
					mCurrentWord = mCurrentWord.Substring(0, i + 1);
					break;
				}
			}
			mCurrentWordStart = iPos >= 0 ? iPos + 1 : 0;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// A static event holds a reference to this control until it unsubscribes.
			SpellCheckManager.RefreshedLexicon -= new EventHandler(SpellCheckManager_RefreshedLexicon);
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private IContainer components = null;
		/// <summary>
		/// Shared by all instances and filled from the lexicon by the constructor.
		/// </summary>
		public static string[] mTemporaryLexiconWords = new string[0];

		/// <summary>
		/// Gives each instance an empty context menu and hooks MouseDown whether or not checking is
		/// enabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();

			ContextMenuStrip = new ContextMenuStrip();

			MouseDown += SentryEnabledRichTextBox_MouseDown;

			this.ResumeLayout(false);
		}
	}
}
