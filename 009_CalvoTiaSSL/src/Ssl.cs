/*
 * Checks a licence key's expiry date and provides small debugging helpers. SslLicValid derives an
 * identifier from the key and reads an expiry YYMM value, either from a local .lic file or from a
 * web page. It compares that value with today's month and reports false, with LicenseYYMM set,
 * only when the licence has lapsed and the checks do not excuse it. IsDev and IsDev2 look for
 * signs of a development machine through registry keys and files near the running executable. The
 * Printf methods join their arguments into one line and pass it to the private OurPrintf, which
 * appends it to a log file, a child edit control of a window with class "DBWin", or a message box.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Reflection;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CalvoTia.SSL
{
	/// <summary>
	/// Summary description for Ssl.
	/// </summary>
	public class Ssl
	{
		//
		// Message Box Flags
		public const int SSLFLAG_RETURN_MSG_ID	= 1;
		public const int SSLFLAG_FIRST_MSG_ONLY = 2;

		// Message Box Return Values
		public const int MSG_FILE_NOT_FOUND	= 1;
		public const int MSG_READ_ERROR		= 3;
		public const int MSG_WRITE_ERROR	= 4;
		public const int MSG_MEMORY_LOCK	= 5;
		public const int MSG_OTHER			= 99;

		/// <summary>
		/// Returns true whenever the check passes or cannot be completed, including a failed
		/// download or an odd-length reply, and in those cases LicenseYYMM stays 0.
		/// </summary>
		public static bool SslLicValid(string key, ref int LicenseYYMM)
		{
			string url = "";
			string fn = "";
			string number = "";
			string filename = "";
			int	yyn = 0;
			int	expiration = 0;
			int	actual = 0;
			int now = 0;
			int year = 0;
			int month = 0;
			int year_win = 0;
			int current = 0;
			bool fromDisk = false;
			bool vdbOK = false;

			LicenseYYMM = 0;
			// An 'A' at index 24 accepts the key at once unless the executable appears to be
			// running from a development folder.
			if (key.Length >= 25 && key[24] == 'A')
			{
				if (!IsDev2())
					return true;
			}

			if (key.Length >= 25 && key[24] == 'F')
				fromDisk = true;

				// After truncation only indexes 0 to 22 remain, so the identifier is built from
				// index 16 and indexes 18 to 22.
				if (key.Length > 23)
					key = key.Substring(0,23);
				// For example, with '7' at index 16 and "12345" at 18 to 22, fn is "smo712345",
				// number is "712345", the file is "smo712345.lic" and the URL ends in
				// "smo712345.htm".
				if (key[16] >= '0' &&  key[16] <= '9')
				{
					fn = "smo" + key[16] + key.Substring(18);
					number = fn.Substring(3);
				}
				else
				{
					fn = "srab" + key.Substring(18);
					number = fn.Substring(4);
				}
				filename = fn + ".lic";
				fn = fn + ".htm";
				url = "http://www.licensing.example/lic_exp/";
				url = url + fn;

				if (fromDisk && File.Exists(filename))
				{
					try
					{
						FileStream br  = new FileStream( filename,FileMode.Open);
						byte[] chrs = new byte[4];
						// The first four bytes are skipped; the next two little-endian integers
						// are the expiry value and the identifier it belongs to.
						br.Read(chrs,0,4);

						// YYMM stuff
						br.Read(chrs,0, 4);
						int lyymm = ToInt(chrs);
						br.Read(chrs,0, 4);
						int lyym = ToInt(chrs);
						// The file's expiry is used only if its stored identifier equals the one
						// derived from the key; otherwise the web lookup runs.
						if (lyym == Convert.ToInt32(number))
						{
							expiration = lyymm;
							vdbOK =  true;
						}
						br.Close();
					}
					catch (System.Exception )
					{
					}
				}

				if (!vdbOK)
				{
					// *** Get Exp Date from WEB **
					byte[] data;
					string temp;

					WebClient wc = new WebClient();
					try
					{
						data = wc.DownloadData(url);
					}
					catch (System.Exception )
					{
						return true;
					}
					wc.Dispose();
					UTF8Encoding  encoding = new UTF8Encoding();
					temp = encoding.GetString(data);
					// The reply must be 4 to 10 characters long, and only its first four are
					// parsed as the expiry value.
					if (temp.Length < 4 || temp.Length > 10)
						return true;				

					if (temp.Length > 4)
						temp = temp.Substring(0, 4);
					expiration = Convert.ToInt32(temp);
				}

				// The value splits into year_win and a two-digit part; parts 21 to 32 map to 1 to
				// 12, and 13 to 20 or above 32 are capped at 12. For 1523, year becomes 3 and
				// actual is 15*12+3+3 = 186, three months beyond the expiry month.
				year_win = expiration/100;
				yyn = year = expiration-(year_win*100);
				if (year >= 21 && year <= 32)
					year -=20;
				if (year > 32)
					year = 12;
				if (year > 12 && year < 21)
					year = 12;
				actual = year_win*12+year+3;

				now = DateTime.Today.Year-2000;
				month = DateTime.Today.Month;
				current = now*12 + month;

				// Both sides count months since year 2000, so the licence stays valid while today
				// is earlier than actual.
				if (current < actual)
					return true;

				// A lapsed licence whose raw two-digit part is 1 to 12 is still accepted unless a
				// development tool is found in the registry.
				if (yyn >= 1 && yyn <= 12 && !IsDev())
					return true;
				LicenseYYMM = year_win*100+year;
				return false;
		}

		/// <summary>
		/// Assembles the first four bytes as a little-endian integer; for example, bytes 0x34,
		/// 0x12, 0, 0 give 0x1234.
		/// </summary>
		private static int ToInt(byte[] chrs)
		{
			int[] nums = new int[4];

			for (int i=0;i<4;i++)
				nums[i] = chrs[i];
			return nums[3] << 24 | nums[2] << 16 | nums[1] << 8 | nums[0];
		}
		/// <summary>
		/// Reports a development machine if any listed class key or software key exists with at
		/// least one subkey.
		/// </summary>
		private static bool IsDev()
		{
			if (HasClassKey("VisualStudio.DTE"))
				return true;
			if (HasClassKey("VisualStudio.DTE.7.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.7.1"))
				return true;
			if (HasClassKey("VisualStudio.DTE.8.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.9.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.10.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.11.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.12.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.13.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.14.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.15.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.16.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.17.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.18.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.19.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.20.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.21.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.22.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.23.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.24.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.25.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.26.0"))
				return true;
			if (HasClassKey("VisualStudio.DTE.27.0"))
				return true;
			if (HasKey("Software\\Embarcadero\\BDS"))
				return true;
			if (HasKey("Software\\Microsoft\\VisualFoxPro"))
				return true;
			if (HasKey("Software\\Microsoft\\Visual Basic"))
				return true;

			return false;
		}
		/// <summary>
		/// Looks for debug symbol files beside the executable, then for source or project files in
		/// its folder and each parent folder.
		/// </summary>
		private static bool IsDev2() // true if run from a development folder
		{
			Assembly entryAssembly = Assembly.GetEntryAssembly();
			if (entryAssembly == null)
				return false;

			String exe = entryAssembly.Location;
			if (exe == null || exe.Length == 0)
				return false;

			exe = exe.ToLower();
			// Executables whose path does not end in ".exe" are never treated as being in a
			// development folder.
			if (exe.EndsWith(".exe")) // Application?
			{
				int pos = exe.Length;
				exe = exe.Substring(0, pos - 4);
				if (File.Exists(exe + ".pdb"))
					return true;
				if (File.Exists(exe + ".map"))
					return true;
			}
			else
				return false;

			if (HasFileExt(exe, "*.sln"))
				return true;
			if (HasFileExt(exe, "*.dpr"))
				return true;
			if (HasFileExt(exe, "*.dproj"))
				return true;
			if (HasFileExt(exe, "*.vbp"))
				return true;
			if (HasFileExt(exe, "*.prg"))
				return true;
			if (HasFileExt(exe, "*.pjx"))
				return true;
			if (HasFileExt(exe, "*.c"))
				return true;
			if (HasFileExt(exe, "*.cs"))
				return true;
			if (HasFileExt(exe, "*.pas"))
				return true;
			return false;
		}
		/// <summary>
		/// Each pass strips the last path segment, so the first search is the executable's own
		/// folder. The walk stops before a drive root such as "c:", which is never searched.
		/// </summary>
		private static bool HasFileExt(String exe, String ext)
		{
			while (true)
			{
				int pos = exe.LastIndexOf('\\');
				if (pos < 0)
					return false;
				exe = exe.Substring(0, pos);
				if (exe.EndsWith(":")) // Drive root?
					return false;
				String [] files = Directory.GetFiles(exe, ext);
				if (files != null && files.Length >= 1)
					return true;
			}
		}
		/// <summary>
		/// A missing key makes OpenSubKey return null, and the resulting exception is caught, so
		/// the answer is false rather than an error.
		/// </summary>
		private static bool HasClassKey(String key)
		{
			bool result = false;
			RegistryKey rkey = null;
			try
			{
				rkey = Registry.ClassesRoot.OpenSubKey(key, false);
				result = (rkey.GetSubKeyNames().Length >= 1);
				rkey.Close();
				if (result)
					return true;
			}
			catch(System.Exception)
			{ }

			return false;
		}
		/// <summary>
		/// Checks the same path under the local machine hive first and then the current user hive.
		/// </summary>
		private static bool HasKey(String key)
		{
			bool result = false;
			RegistryKey rkey = null;
			try
			{
				rkey = Registry.LocalMachine.OpenSubKey(key, false);
				result = (rkey.GetSubKeyNames().Length >= 1);
				rkey.Close();
				if (result)
					return true;
			}
			catch(System.Exception)
			{ }
			try
			{
				rkey = Registry.CurrentUser.OpenSubKey(key, false);
				result = (rkey.GetSubKeyNames().Length >= 1);
				rkey.Close();
				if (result)
					return true;
			}
			catch(System.Exception)
			{ }

			return false;
		}

		internal bool True(int val)
			{ return val != 0; }
		internal bool False(int val)
			{ return val == 0; }
		/// <summary>
		/// Arguments are joined with single spaces and any null argument is written as "null
		/// object"; the same joining is repeated in each Printf method below.
		/// </summary>
		public bool OurPrintf(params object[] msg)
		{
			//send output to debug window
			string formatted_text = "";
			foreach (object obj in msg)
			{
				if (formatted_text.Length > 0)
					formatted_text += " ";
				if (obj != null)
					formatted_text += obj.ToString();
				else
					formatted_text += "null object";
			}
			// Passing false sends the text to the debug window or a message box instead of the log
			// file.
			return OurPrintf(formatted_text, false);
		}
		public static bool StcDiskPrintf(params object[] msg)
		{
			//send output to log file
			string formatted_text = "";
			foreach (object obj in msg)
			{
				if (formatted_text.Length > 0)
					formatted_text += " ";
				if (obj != null)
					formatted_text += obj.ToString();
				else
					formatted_text += "null object";
			}
			return OurPrintf(formatted_text, true); //force to log
		}
		public bool DiskPrintf(params object[] msg)
		{
			return LogPrintf(msg);
		}
		public bool LogPrintf(params object[] msg)
		{
			string formatted_text = "";
			foreach (object obj in msg)
			{
				if (formatted_text.Length > 0)
					formatted_text += " ";
				if (obj != null)
					formatted_text += obj.ToString();
				else
					formatted_text += "null object";
			}
			return OurPrintf(formatted_text, true); //force to log
		}

		public static bool StcPrintf(params object[] msg)
		{
			//send output to debug window
			string formatted_text = "";
			foreach (object obj in msg)
			{
				if (formatted_text.Length > 0)
					formatted_text += " ";
				if (obj != null)
					formatted_text += obj.ToString();
				else
					formatted_text += "null object";
			}
			return OurPrintf(formatted_text, false);
		}
		/// <summary>
		/// With LogIt set, the method appends a timestamped line to the log file and returns false
		/// only if writing fails; otherwise it always returns true.
		/// </summary>
		private static bool OurPrintf(object msg, bool LogIt)
		{
			const string log_file = "c:\\temp\\wpn.log";
			string text;
			IntPtr cwnd;
			text = msg.ToString();
			if (LogIt)
			{
				try {
					StreamWriter sw = new StreamWriter(log_file, true, Encoding.ASCII );// append
					DateTime t = DateTime.Now;
					String str = t.ToString();
					sw.Write(str);
					sw.Write(" --> ");
					sw.WriteLine(text);
					sw.Close();
				}
				catch(System.Exception)
				{
					return false;
				}
			}
			else
			{
				IntPtr NullCursor = (IntPtr)0; 
				cwnd = Ssl.Win32.FindWindow("DBWin", null);
				// Text goes to the first child window of the "DBWin" window, and a message box is
				// used when either window is missing.
				if (NullCursor != cwnd)
					cwnd = Ssl.Win32.GetWindow(cwnd, Win32.GW_CHILD);
				if (NullCursor != cwnd)
				{
					bool TypeIsText = false;
					// TypeIsText becomes true as soon as any character below a space is found.
					for (int i=0;i < text.Length;i++)
					{
						if (text[i] >= ' ')
							continue;
						TypeIsText = true;
						break;
					}
					if (text.Length < 32 && TypeIsText)
						text += "\r\n";

				// Setting the selection at 0x7fff puts the caret at the end of shorter text, so
				// REPLACESEL appends, and SCROLLCARET then brings the new text into view.
				Ssl.Win32.SendMessage(cwnd, Win32.EM_SETSEL, (IntPtr)0x7fff, (IntPtr)0x7fff);
				Ssl.Win32.SendMessage(cwnd, Win32.EM_REPLACESEL, (IntPtr)0, text);
				Ssl.Win32.SendMessage(cwnd, Win32.EM_SCROLLCARET, (IntPtr)0, (IntPtr)0);
				if (TypeIsText)
				{
					//blank line
					text = "\r\n";
					Ssl.Win32.SendMessage(cwnd, Win32.EM_SETSEL, (IntPtr)0x7fff, (IntPtr)0x7fff);
					Ssl.Win32.SendMessage(cwnd, Win32.EM_REPLACESEL, (IntPtr)0, text);
					Ssl.Win32.SendMessage(cwnd, Win32.EM_SCROLLCARET, (IntPtr)0, (IntPtr)0);
				}
				}
				else
				{
					MessageBox.Show(text, "", MessageBoxButtons.OK);
				}
			}
			return true;
		}


		/// <summary>
		/// Computes x*y/z in 64 bits and rounds up when the remainder is at least half of z.
		/// MulDiv(7,3,4) gives 21/4 with remainder 1, below 2, so 5; MulDiv(5,3,2) gives 7 with
		/// remainder 1, at least 1, so 8.
		/// </summary>
		internal int MulDiv(int x, int y, int z)
		{
			long m, d;

			long a = (long)x * (long)y;
			d = a / z;
			m = a % z;
			if (m >= (z >> 1))
				d++;
			return (int) d;
		}

	/// <summary>
	/// Declares the user32 calls and message numbers that OurPrintf uses to write into the debug
	/// window's edit control.
	/// </summary>
	internal class Win32
	{ 
		internal const int GW_CHILD = 5;
		internal const int EM_SETSEL				= 0xB1;
		internal const int EM_SCROLLCARET			= 0xB7;
		internal const int EM_REPLACESEL			= 0xC2;

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr FindWindow(string ClsName, string WinName);
		[DllImport("user32.dll", CharSet = CharSet.Unicode)] 
		internal static extern 
		IntPtr GetWindow(IntPtr hWnd, int cmd);  
		[DllImport("user32.dll", CharSet = CharSet.Auto)] 
		internal static extern  
		bool SendMessage(IntPtr hWnd, [MarshalAs(UnmanagedType.U4)] int Msg,    
			IntPtr wParam,
			IntPtr lParam);
		/// <summary>
		/// This overload passes lParam as a string, which REPLACESEL needs for the text it inserts.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]  
		internal static extern 
		bool SendMessage(IntPtr hWnd, [MarshalAs(UnmanagedType.U4)] int Msg,    
			IntPtr wParam, string lParam);
    }
	}
}
