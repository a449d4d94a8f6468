/*
 * Static setup and refresh for the spelling engine: InitSpellChecker points the engine at its ini
 * file, the main lexicons found in a culture-named folder and the per-user and global user
 * lexicons, and stores the session id. RefreshLexicon syncs one lexicon and raises
 * RefreshedLexicon, which spell-check text boxes use to schedule a full recheck.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace UILib.Controls.SpellCheck
{
	public static class SpellCheckManager
	{
		// Product key of the spelling engine; placeholder value.
		private const int SpellingEngineKey = 0;

		public static event EventHandler RefreshedLexicon;

		public static string[] getMainLexFiles()
		{
			return GetAvailableDictionaries().ToArray<string>();
		}

		/// <summary>
		/// Returns bare file names, not paths, of .tlx, .clx and .utlx files in the culture folder;
		/// an empty folder gives an empty list.
		/// </summary>
		public static List<string> GetAvailableDictionaries()
		{
			List<string> lexFiles = new List<string>();

			DirectoryInfo di = new DirectoryInfo(CreateRetrieveSpellCheckerDirectory());

			FileInfo[] files = di.GetFiles("*.tlx").Union(di.GetFiles("*.clx")).Union(di.GetFiles("*.utlx")).ToArray();

			foreach (FileInfo f in files)
			{
				lexFiles.Add(f.Name);
			}

			return lexFiles;
		}

		public static string CreateRetrieveSpellCheckerDirectory()
		{
			// Spaces and backslashes are trimmed from both ends of the assembly folder before
			// appending, so with culture en-US the result ends in \SpellChecker\en-US; the folder
			// is created when missing.
			string folderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Trim(new[] { ' ', '\\' }) + "\\SpellChecker\\" + UILib.Helpers.CtrHelper.DefaultCulture.Name;
			if (Directory.Exists(folderPath) == false)
			{
				Directory.CreateDirectory(folderPath);
			}
			return folderPath;
		}

		public static Int16 SessionId
		{
			get;
			set;
		}

		public static void InitSpellChecker()
		{
			UILib.Managers.ReportEditorUserConfigFileManager.SentryIniFile();

			int result = Sentry.SpellingCheckerEngine.SetIniFile(WCFClient.RISOutputPathHelper.mEditorFilesFolder + "\\" + WCFClient.DataStoreBase.UserName + "_ssce.ini");
			Int16 ok = Sentry.SpellingCheckerEngine.SetKey(SpellingEngineKey);

			SessionId = Sentry.SpellingCheckerEngine.GetSid();

			ok = Sentry.SpellingCheckerEngine.SetMainLexPath(System.Windows.Forms.Application.StartupPath + "\\SpellChecker\\" + UILib.Helpers.CtrHelper.DefaultCulture.Name);
			// Main lexicon names are joined with commas, for example "a.tlx,b.clx".
			Int16 sce_resultValue = Sentry.SpellingCheckerEngine.SetMainLexFiles(String.Join(",", getMainLexFiles()));

			ok = Sentry.SpellingCheckerEngine.SetUserLexPath(WCFClient.RISOutputPathHelper.mEditorFilesFolder);
			ok = Sentry.SpellingCheckerEngine.SetUserLexFiles(WCFClient.DataStoreBase.UserName + "_userdic.tlx" + ",globaldic.tlx");
		}

		public static void RefreshLexicon(string aLexicon)
		{
			Sentry.SpellingCheckerEngine.SyncLex(Sentry.SpellingCheckerEngine.GetSid(), Sentry.SpellingCheckerEngine.GetLexId(aLexicon));

			if (RefreshedLexicon != null)
			{
				RefreshedLexicon(null, null);
			}
		}
	}
}
