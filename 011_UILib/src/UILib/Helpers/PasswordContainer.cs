/*
 * Holds named passwords as SecureString values. Initialize replaces the whole set from plain
 * strings and raises PasswordEntriesChanged, and GetPasswordByID looks one up; both work under a
 * lock on the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Security;

namespace UILib.Helpers
{
	public class PasswordContainer
	{
		public PasswordContainer() { }

		/// <summary>
		/// Static, so subscribers hear about Initialize on every instance.
		/// </summary>
		public static event EventHandler PasswordEntriesChanged;

		public void Initialize(Dictionary<string, String> aInitData)
		{
			lock (mPasswords)
			{
				// clear out
				mPasswords.Clear();

				foreach (String key in aInitData.Keys)
				{
					System.Security.SecureString sStr = new SecureString();
					String sPWord = aInitData[key];
					for (int i = 0; i < sPWord.Length; i++)
					{
						Char ch = sPWord[i];
						sStr.AppendChar(ch);
					}
					mPasswords[key] = sStr;
				}

				EventHandler tmp = PasswordEntriesChanged;
				if (tmp != null)
				{
					tmp(this, new EventArgs());
				}
			}
		}

		public SecureString GetPasswordByID(String aID)
		{
			lock (mPasswords)
			{
				if (mPasswords.ContainsKey(aID))
				{
					return mPasswords[aID];
				}
			}
			// An unknown ID returns null rather than throwing.
			return null;
		}

		private Dictionary<String, System.Security.SecureString> mPasswords = new Dictionary<String, SecureString>();
	}
}
