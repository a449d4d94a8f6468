/*
 * Builds the icons and tooltips for a grid's alert-flag column. Flag codes arrive as one
 * comma-separated string. ReorderAlerts sorts them by the patient-flag lookup's display order,
 * GetSingleFlagImage loads each icon from config-file bytes, and GetFlagsImage draws the icons
 * side by side. GetFlagToolTipAsync maps a mouse X position to one flag, fetches the patient's
 * alerts on a background task and renders an HTML table through getEnhancedTooltip. Images, sort
 * ranks and base64 strings are kept in the ExtendedProperties of the patient-flag dataset, which
 * is cached for ten seconds, so they last only as long as that dataset instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using CommonLib;

namespace UILib.Helpers.RadGrid
{
	public class AlertImageMap
	{
		/// <summary>
		/// Gap in pixels after each icon. With the 16-pixel thumb width, every flag takes an
		/// 18-pixel slot when mouse positions are mapped.
		/// </summary>
		private static int mPadding = 2;
		private static int mThumbWidth = 16;
		private static int mThumbHeight = 16;
		/// <summary>
		/// Images keyed either by a single flag code or by a whole flag string from GetFlagsImage.
		/// A key mapped to null records that no icon exists, so callers also check Contains. The
		/// table lives on the current lookup dataset, so a freshly fetched dataset starts with an
		/// empty one.
		/// </summary>
		private static Hashtable mImagesByFlagName
		{
			get
			{
				var ds = GetPatientFlagDS();
				if (ds.ExtendedProperties.ContainsKey("_mImagesByFlagName"))
					return (Hashtable)ds.ExtendedProperties["_mImagesByFlagName"];

				var ht = new Hashtable();
				ds.ExtendedProperties["_mImagesByFlagName"] = ht;
				return ht;
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns the patient-flag lookup. Once the ten-second cache entry lapses, it is fetched
		/// again through DataStoreBase.
		/// </summary>
		static PatientFlag GetPatientFlagDS()
		{
			PatientFlag ds = null;
			var key = "AlertImageMapPatientFlag";

			ds = CacheWrapper.GetData(key) as PatientFlag;
			if (ds == null)
			{
				ds = DataStoreBase.GetLookupDataSet<PatientFlag>();
				CacheWrapper.Add(key, ds, new TimeSpan(0, 0, 10));
			}
			return ds;
		}

		/// <summary>
		/// Same ten-second caching as GetPatientFlagDS, for the personnel lookup that
		/// getEnhancedTooltip reads.
		/// </summary>
		static Personnel GetPersonnelDS()
		{
			Personnel ds = null;
			var key = "AlertImageMapPersonnel";

			ds = CacheWrapper.GetData(key) as Personnel;
			if (ds == null)
			{
				ds = DataStoreBase.GetLookupDataSet<Personnel>();
				CacheWrapper.Add(key, ds, new TimeSpan(0, 0, 10));
			}
			return ds;
		}

		/// <summary>
		/// Returns an icon only when the code exists, is active ("Y") and names an icon file, and
		/// exactly one AlertIcon config file with that name is found. Any exception returns a 16x16
		/// thumbnail of the system error icon, which is not cached.
		/// </summary>
		public static Image GetSingleFlagImage(string aFlagName)
		{
			Image image = null;
			try
			{
				// Strips backslashes, double quotes and commas, so a quoted entry such as "ABC"
				// matches the bare code.
				aFlagName = aFlagName.Replace("\\", "").Replace("\"", "").Replace(",", "");
				image = (Image)mImagesByFlagName[aFlagName];
				// A stored null means an earlier attempt found no icon, and Contains tells that
				// apart from a code never tried.
				if (image == null && !mImagesByFlagName.Contains(aFlagName))
				{
					var lookup = GetPatientFlagDS();
					var row = lookup.l_patient_flag.FindBypatient_flag_code(aFlagName);
					string filename = "";
					if (row != null && !row.Isflag_icon_filenameNull() && row.active_flag == "Y")
					{
						filename = row.flag_icon_filename;
						ConfigFile config = ConfigFileAccessor.GetConfigFile("AlertIcon", filename);
						if (config != null && config.l_config_file.Count == 1)
						{
							byte[] buffer = config.l_config_file[0].contents;
							image = (Bitmap)Bitmap.FromStream(new MemoryStream(buffer));
							((Bitmap)image).MakeTransparent();
							mImagesByFlagName[aFlagName] = image;
						}
						else
						{
							mImagesByFlagName[aFlagName] = null;
						}
					}
					else
					{
						mImagesByFlagName[aFlagName] = null;
					}
				}
			}
			catch
			{
				return SystemIcons.Error.ToBitmap().GetThumbnailImage(mThumbWidth, mThumbHeight, null, IntPtr.Zero);
			}
			return image;
		}

		public static string GetFlagQuickKey(Point aPoint, string aFlags, int aColumnWidth)
		{
			return "";
		}

		/// <summary>
		/// Cache of already sorted flag strings, held for one minute. It is wrapped with
		/// Hashtable.Synchronized so concurrent writers are serialized.
		/// </summary>
		private static Hashtable getSortedAlertCache()
		{
			Hashtable tooltipCache = null;
			string keyname = "getSortedAlertCache";
			tooltipCache = CacheWrapper.GetData(keyname) as Hashtable;
			if (tooltipCache == null)
			{
				tooltipCache = Hashtable.Synchronized(new Hashtable());
				CacheWrapper.Add(keyname, tooltipCache, new TimeSpan(0, 1, 0));
			}
			return tooltipCache;
		}

		/// <summary>
		/// Null or empty input gives "". A single entry is returned trimmed but otherwise
		/// unchanged, quotes included. Longer lists are sorted once and cached under the trimmed
		/// input.
		/// </summary>
		public static string ReorderAlerts(string aAlerts)
		{
			if (string.IsNullOrEmpty(aAlerts))
			{
				return "";
			}

			string wAlerts = aAlerts.Trim();
			string[] wSplitAlerts = wAlerts.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

			if (wSplitAlerts.Length == 1)
			{
				return wAlerts;
			}

			var cache = getSortedAlertCache();
			string retval = cache[wAlerts] as string;
			// An empty cached value counts as a miss and is recomputed.
			if (string.IsNullOrEmpty(retval))
			{
				var wFlagDS = GetPatientFlagDS();
				retval = SortAlerts(wSplitAlerts, wFlagDS);
				cache[wAlerts] = retval;
			}
			return retval;
		}

		/// <summary>
		/// Ranks every lookup code by display_order, then description, numbering them 0, 1, 2… in
		/// that order. Codes not in the lookup get rank 1000 and keep their relative order, because
		/// OrderBy is stable. Example: A (order 2), B (order 1) and unknown X given as "A,X,B"
		/// become "B,A,X".
		/// </summary>
		private static string SortAlerts(string[] wSplitAlerts, PatientFlag wFlagDS)
		{
			int wIdx = 0;
			string wRetval;
			string dictionarykey = "__flagSortDictionary";
			var wFlagSortDictionary = wFlagDS.ExtendedProperties[dictionarykey] as Dictionary<string, int>;
			if (wFlagSortDictionary == null)
			{
				// wIdx++ runs as the sorted rows are enumerated, so each code's value is its
				// position. The dictionary is stored on the dataset and built once per instance.
				wFlagSortDictionary =
				wFlagDS.l_patient_flag.OrderBy(x => x.display_order).ThenBy(x => Convert.ToString(x["description"])).
					ToDictionary(x => x.patient_flag_code, y => wIdx++);
				wFlagDS.ExtendedProperties[dictionarykey] = wFlagSortDictionary;
			}

			// Quotes are removed before ranking, so "A" and A rank the same.
			wRetval = string.Join(",", wSplitAlerts.Select(x => x.Replace("\"", "")).OrderBy(x => wFlagSortDictionary.ContainsKey(x) ? wFlagSortDictionary[x] : 1000));
			// An entry with a leading space, e.g. " B" from "A, B", is unknown to the ranks; this
			// closes the gap it leaves after its comma.
			return wRetval.Replace(", ", ",");
		}

		/// <summary>
		/// Returns "" when the flags are empty, the point lies outside the drawn icons, no matching
		/// alert exists, or anything throws.
		/// </summary>
		public static async Task<string> GetFlagToolTipAsync(DataRow aRow, Point aPoint, string aFlags, int aColumnWidth)
		{
			if (aFlags == null)
			{
				aFlags = "";
			}
			aFlags = aFlags.Trim();
			var wSplitAlerts = new string[] { };
			if (aFlags.Length == 0)
				return "";
			try
			{
				int wMouseX, wTotalFlagsWidth;

				wMouseX = aFlags.Length - 1;
				wTotalFlagsWidth = mThumbWidth + mPadding;

				wSplitAlerts = ReorderAlerts(aFlags).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				var wFlagLookUp = GetPatientFlagDS();
				// Keeps only active flags that have an icon file, the same test GetSingleFlagImage
				// applies, so indexes match the drawn icons.
				wSplitAlerts = wSplitAlerts.Where(x =>
				{
					var flagRow = wFlagLookUp.l_patient_flag.FindBypatient_flag_code(x.Replace("\"", ""));
					return flagRow != null && flagRow.active_flag == "Y" && !flagRow.Isflag_icon_filenameNull();
				}).ToArray();

				// Left-to-right layout: icons start at X=0 in 18-pixel slots. With 3 flags, X=40
				// gives 40/18 = 2, the third flag; X of 54 or more is outside.
				if (CtrHelper.MasterRightToLeft == RightToLeft.No)
				{
					if (aPoint.X < (wSplitAlerts.Length * wTotalFlagsWidth))
					{
						wMouseX = aPoint.X / wTotalFlagsWidth;
					}
					else
					{
						return "";
					}
				}
				else
				{
					// Right-to-left layout: icons are right-aligned. For a 100-pixel column with 3
					// flags they start at 46, so X=70 gives (70-46)/18 = 1.
					int wTotalGridFlagWidth = aColumnWidth - (wSplitAlerts.Length * wTotalFlagsWidth);
					if (aPoint.X >= wTotalGridFlagWidth)
					{
						wMouseX = (aPoint.X - wTotalGridFlagWidth) / wTotalFlagsWidth;
					}
					else
					{
						return "";
					}
				}


				// Clamps the index to the last flag.
				if (wMouseX >= wSplitAlerts.Length)
				{
					wMouseX = wSplitAlerts.Length - 1;
				}

				// Drops flags whose image fails to load, as GetFlagsImage would skip them.
				var wSplitAlertsList = wSplitAlerts.Where(x => GetSingleFlagImage(x) != null).ToList();
				string wCurrentFlag = wSplitAlertsList[wMouseX];

				var wFlagRow = wFlagLookUp.l_patient_flag.FindBypatient_flag_code(wCurrentFlag.Replace("\"", ""));

				// Stored in a static field for getEnhancedTooltip to read.
				sPersonnel = GetPersonnelDS();

				// The row must carry patient_key and order_key columns.
				var wAlerts = await GetPatientAlertsAsync(Convert.ToInt32(aRow["patient_key"]), Convert.ToInt32(aRow["order_key"]));


				// Picks the alert for this flag; when none matches, getEnhancedTooltip returns "".
				return getEnhancedTooltip(wFlagRow, wAlerts.FirstOrDefault(x => x.FlagCode == wFlagRow.patient_flag_code));
			}
			catch (Exception)
			{
				return "";
			}
		}
		/// <summary>
		/// Latest background alert fetch and its "patient.order" key, shared by all callers so that
		/// a repeat request can join the running task.
		/// </summary>
		private static Task<PatientAlertInfo[]> sGetDataTask = null;
		private static string sGetDataTaskKey = null;
		private static Personnel sPersonnel = null;
		/// <summary>
		/// Produces nothing unless both the lookup row and the alert are present. An OrderKey above
		/// 0 labels the alert order-level, otherwise patient-level. The icon is embedded as an
		/// inline base64 PNG, and right-to-left mode adds direction:rtl and right alignment.
		/// </summary>
		private static string getEnhancedTooltip(PatientFlag.l_patient_flagRow wFlagLookupRow, PatientAlertInfo patientAlertInfo)
		{
			StringBuilder wRetval = new StringBuilder();
			if (patientAlertInfo != null && wFlagLookupRow != null)
			{
				if(CtrHelper.MasterRightToLeft == RightToLeft.Yes)
				{
					wRetval.Append("<table style='direction:rtl;'>");
				}
				else
				{
					wRetval.Append("<table>");
				}
				wRetval.Append("<tr>");

				if (!wFlagLookupRow.Isflag_icon_filenameNull())
				{
					wRetval.Append("<td  valign='top'>");

					Image wFlagImage = GetSingleFlagImage(wFlagLookupRow.patient_flag_code);

					wRetval.Append("<img src='data:image/png;base64, " + getBase64String(wFlagLookupRow, wFlagImage) + "' width=28px height=28px/>");

					wRetval.Append("</td>");
				}

				if (CtrHelper.MasterRightToLeft == RightToLeft.Yes)
				{
					wRetval.Append("<td align='right'>");
				}
				else
				{
					wRetval.Append("<td>");
				}

				wRetval.Append(patientAlertInfo.OrderKey > 0 ? Localization.Lang.OrderLevelAlertColon : Localization.Lang.PatientLevelAlertColon);
				wRetval.Append("<br>");
				wRetval.Append("<b>" + wFlagLookupRow.description + "</b>");
				if (!string.IsNullOrEmpty(patientAlertInfo.Note))
				{
					var wAppendLine = false;
					// FormatNote cuts notes over 1000 characters, so a prompt to open the alert is
					// added after them.
					if (patientAlertInfo.Note.Length > 1000)
					{
						wAppendLine = true;
					}
					wRetval.Append("<br>");
					wRetval.Append(Localization.Lang.NotesColon);
					wRetval.Append(" ");
					wRetval.Append(FormatNote(patientAlertInfo.Note));
					if (wAppendLine)
					{
						wRetval.Append("<br>");
						wRetval.Append("<b>[" + Localization.Lang.OpenAlertToViewCompleteNote + "]</b>");
					}
				}
				wRetval.Append("<br>");
				wRetval.Append(Localization.Lang.UpdatedColon);
				wRetval.Append(" ");
				wRetval.Append(DTHelper.DateToString(patientAlertInfo.LastUpdatedDate.DateTime));
				wRetval.Append(" ");
				wRetval.Append(Localization.Lang.UpdatedBy);
				wRetval.Append(" ");
				// Loads the personnel entry for that user id before l_user is searched. If no row
				// is found, the raw id is shown.
				sPersonnel.InitPersonnelLookupByUserID(patientAlertInfo.LastUpdatedBy);
				var wUserRow = sPersonnel.l_user.FirstOrDefault(x => x.user_id == patientAlertInfo.LastUpdatedBy);
				if (wUserRow != null)
				{
					wRetval.Append(GenericFormattingHelper.GetUserProperName(wUserRow.l_personRow));
				}
				else
				{
					wRetval.Append(patientAlertInfo.LastUpdatedBy);

				}
				wRetval.Append("</td>");
				wRetval.Append("</tr></table>");
			}
			return wRetval.ToString();

		}

		/// <summary>
		/// Notes over 1000 characters are cut at the last space before index 1000, or at 997
		/// characters if there is none, and "..." is appended. Each line is then wrapped to at most
		/// 150 characters, breaking at spaces where possible. Every output line, the last included,
		/// ends with &lt;br&gt;, or with Environment.NewLine when aIsHtml is false.
		/// </summary>
		public static string FormatNote(string aNote, bool aIsHtml = true, bool aTrim = true)
		{
			int wMaxChars = 150;
			string wRetval = "";
			string wNewLine = "<br>";
			if (!aIsHtml)
			{
				wNewLine = Environment.NewLine;
			}
			if (aTrim && aNote.Length > 1000)
			{
				// A space at index 0 does not count as a break point.
				if (aNote.Substring(0, 1000).LastIndexOf(" ") > 0)
				{
					var wEndIndex = aNote.Substring(0, 1000).LastIndexOf(" ");
					aNote = aNote.Substring(0, wEndIndex) + "...";
				}
				else
				{
					aNote = aNote.Substring(0, 1000 - 3) + "...";
				}
			}
			// Only Environment.NewLine sequences split lines here.
			var wSplitNote = aNote.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			foreach (var wLine in wSplitNote)
			{
				if (wLine.Length > wMaxChars)
				{
					var wRemainder = wLine;
					while (wRemainder.Length > wMaxChars)
					{
						// Breaks at the last space. If that lies beyond 150, the search is
						// repeated within the first 150 characters, and the space itself is
						// dropped. Example: a 200-character line with spaces at 140 and 180 yields
						// a 140-character line and a 59-character remainder.
						if (wRemainder.LastIndexOf(" ") > 0)
						{
							var wEndIndex = wRemainder.LastIndexOf(" ");
							if (wEndIndex > wMaxChars)
							{
								wEndIndex = wRemainder.Substring(0, wMaxChars).LastIndexOf(" ");
							}
							// No space within the first 150 characters, so the line is cut hard at
							// 150.
							if (wEndIndex < 0)
							{
								wRetval += wRemainder.Substring(0, wMaxChars) + wNewLine;
								wRemainder = wRemainder.Substring(wMaxChars);
								continue;
							}
							wRetval += wRemainder.Substring(0, wEndIndex) + wNewLine;
							wRemainder = wRemainder.Substring(wEndIndex + 1);
						}
						else
						{
							wRetval += wRemainder.Substring(0, wMaxChars) + wNewLine;
							wRemainder = wRemainder.Substring(wMaxChars);
						}
					}
					wRetval += wRemainder + wNewLine;
				}
				else
				{
					wRetval += wLine + wNewLine;
				}
			}
			return wRetval;
		}

		/// <summary>
		/// PNG-encodes once per flag code and keeps the text on the flag table. Later calls return
		/// the stored string whatever image is passed.
		/// </summary>
		private static string getBase64String(PatientFlag.l_patient_flagRow aFlagLookupRow, Image wFlagImage)
		{
			string wRetval = "";
			var wKeyName = "__BASE64IMAGE__" + aFlagLookupRow.patient_flag_code;
			//check if we have string already available in table extended property
			if (!aFlagLookupRow.Table.ExtendedProperties.ContainsKey(wKeyName))
			{
				using (MemoryStream ms = new MemoryStream())
				{
					//save image to stream
					wFlagImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
					wRetval = Convert.ToBase64String(ms.ToArray());
				}
				aFlagLookupRow.Table.ExtendedProperties[wKeyName] = wRetval;
			}
			else
			{
				wRetval = aFlagLookupRow.Table.ExtendedProperties[wKeyName] as string;
			}
			return wRetval;
		}

		/// <summary>
		/// A call made while a fetch is running receives that task when it is for the same patient
		/// and order.
		/// </summary>
		private static Task<PatientAlertInfo[]> GetPatientAlertsAsync(int aPatientKey, int aOrderKey)
		{
			// Key such as "12.34" for patient 12, order 34.
			string wTaskKey = aPatientKey.ToString() + "." + aOrderKey.ToString();
			// Only a still-running task for the same key is shared. Any other key starts a new
			// fetch and replaces the shared task.
			if (sGetDataTask != null && !sGetDataTask.IsCompleted && !sGetDataTask.IsCanceled && !sGetDataTask.IsFaulted && sGetDataTaskKey == wTaskKey)
			{
				return sGetDataTask;
			}
			sGetDataTaskKey = wTaskKey;
			sGetDataTask = Task.Run(() =>
			{
				try
				{
					string key = "__AlertInfo__" + aPatientKey.ToString() + "." + aOrderKey.ToString();
					// Alert arrays are cached for 60 seconds per patient and order.
					var retval = CacheWrapper.GetData(key) as PatientAlertInfo[];
					if (retval != null)
					{
						return retval;
					}
					else
					{
						retval = DataStore.GetPatientAlertInfo(aPatientKey, aOrderKey);
						CacheWrapper.Add(key, retval, TimeSpan.FromSeconds(60));
						return retval;

					}
				}
				catch (Exception ex)
				{
					// Errors are logged and yield an empty array, so callers see no alerts rather
					// than a fault.
					Logger.WriteError("Caught exception: " + ex.ToString());
				}
				return new PatientAlertInfo[] { };
			});
			return sGetDataTask;
		}


		/// <summary>
		/// Lays the icons of a comma-separated flag string left to right, each followed by 2 pixels
		/// of padding. The height is that of the last icon, so two 16x16 icons give a 36x16 bitmap.
		/// The result is cached under the whole string; when no icon loads, null is returned,
		/// nothing is stored and later calls try again.
		/// </summary>
		public static Image GetFlagsImage(string flags)
		{
			flags = flags.Trim();
			if (flags.Length == 0)
				return null;

			Image image = (Image)mImagesByFlagName[flags];
			if (image == null && !mImagesByFlagName.Contains(flags))
			{
				List<Image> images = new List<Image>();
				int width = 0;
				int height = 0;
				foreach (var alert in flags.Split(','))
				{
					try
					{
						// Flags are drawn in the order given; this method does not reorder them.
						Image img = GetSingleFlagImage(alert.Replace("\"", ""));
						if (img != null)
						{
							images.Add(img);
							width += images[images.Count - 1].Width + mPadding;
							height = images[images.Count - 1].Height;
						}
					}
					catch
					{
					}
				}
				if (images.Count > 0)
				{
					image = new Bitmap(width, height);
					Graphics g = Graphics.FromImage(image);

					width = 0;
					foreach (Image img in images)
					{
						g.DrawImage(img, width, 0, img.Width, img.Height);
						width += img.Width + mPadding;
					}

					g.Dispose();
					mImagesByFlagName[flags] = image;
				}
			}
			return image;
		}

	}
}
