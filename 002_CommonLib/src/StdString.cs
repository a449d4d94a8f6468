/*
 * Formats display text. InlineHTML turns plain multi-line text into simple HTML, and
 * GetNameFromUserIDWorklistFormat builds a worklist display name. The static fields hold localized
 * format and label strings, read from the Lang resources when the type initializes.
 */
using System;
using System.Text;

namespace CommonLib
{
	/// <summary>
	/// Summary description for StdString.
	/// </summary>
	public class StdString
	{
		public StdString()
		{
		}

		/// <summary>
		/// Text containing the U+0001 character is returned as everything after its first
		/// occurrence, unconverted. Otherwise, lines starting with - become list items and other
		/// lines end in a break tag. The lines Intro, - a, - b and End give Intro with a break, a
		/// ul list holding the items a and b (each keeping its leading space), then End with a
		/// break.
		/// </summary>
		public static string InlineHTML(string aHtml)
		{
			int pos = aHtml.IndexOf('\x0001');
			if (pos > -1) 
			{
				aHtml = aHtml.Substring(pos + 1);
			}
			else 
			{
				string[] lines = aHtml.Trim(new char[]{' ' , '\t' , '\n' , '\r'}).Replace("\r\n", "\n").Split('\n');
				StringBuilder sb = new StringBuilder();
				bool inulist = false;
				foreach(string line in lines)
				{
					if (line.Trim().StartsWith("-") && !inulist)
					{
						sb.Append("<ul>");
						inulist = true;
					}
					else if (!line.Trim().StartsWith("-") & inulist)
					{
						sb.Append("</ul>");
						inulist = false;
					}
					if (inulist)
					{
						sb.Append("<li>");
						sb.Append(line.Trim().Substring(1));
					}
					else
					{
						sb.Append(line);
						sb.Append("<br />");
					}
					if (inulist) sb.Append("</li>");
				}
				if (inulist) sb.Append("</ul>");
				aHtml = sb.ToString();
			}
			return aHtml;
		}

		public static string NameFormat = Localization.Lang.FORMATname10;
		public static string TabTitleFormat = Localization.Lang.FORMATtabtitle0colon21pound3;
		public static string TabTitleFormatForPatientFolder = Localization.Lang.Formattabtitlepatientfolder21pound3;
		public static string PatientNameFormat = Localization.Lang.FORMATpatientname201;
		public static string PatientNameFormatWithAgeGender = Localization.Lang.FORMATpatientnamewithagegender20134;
		#region used in Exam header - Worklist item button
		public static string ScanDocListPatient = Localization.Lang.TxtPatient;
		public static string ScanDocListOrder = Localization.Lang.LblOrder;
        public static string ScanDocListExam = Localization.Lang.Exam;
		public static string ScanDocListPersonnel = Localization.Lang.Personnel;
		#endregion

		/// <summary>
		/// A null first name, middle name or user ID counts as empty. A non-empty ID is trimmed,
		/// lowercased and put in parentheses, so Jane, Doe, M, JDOE gives Doe, Jane M (jdoe).
		/// </summary>
		public static string GetNameFromUserIDWorklistFormat(string wFirstName, string wLastName, string wMiddleName, string wUserID)
		{
			if(wFirstName == null)
				wFirstName = "";
			if(wMiddleName == null)
				wMiddleName = "";
			if(wUserID == null)
				wUserID = "";
			else if(wUserID != "")
				wUserID = " (" + wUserID.Trim().ToLower() + ")";
			return (wLastName + ", " + wFirstName + " " + wMiddleName + wUserID).Trim();
		}
	}
}
