/*
 * Builds the text of a reply that quotes an earlier message. Any contact info comes first, then a
 * dashed separator, the From, Sent and Subject lines, a blank line, and the earlier message with
 * its outer spaces and line breaks trimmed.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using CommonLib;

namespace CommonLib
{
	public class PortalStringHelper
	{
		public static String ReplyStringHeader = "\n\n--------------------------------------------------\n";
		public static string ReplyMessageString( string aPreviousMessage, string aFromUser, DateTime aSentDate, 
			string aSubject, string wDateTimeFormat, string contactInfo ="")
		{
			StringBuilder myNewMessage = new StringBuilder();
            // Matches an "CALVERO:" label, whitespace, digits and a newline.
            Regex myCALVERORegex = new Regex(@"(CALVERO:)\s+(\d+)\n", RegexOptions.IgnoreCase);
			MatchCollection wMatches = myCALVERORegex.Matches( aPreviousMessage );
			// Only the last CALVERO line of the previous message is removed from contactInfo, so the
			// same line is not repeated above the quote.
			if(wMatches.Count > 0 && contactInfo != null)
			{
				Match wMatch = wMatches[(wMatches.Count - 1)];
				contactInfo = contactInfo.Replace(wMatch.Value, "");
				myNewMessage.Append(contactInfo);
			}
			else if (contactInfo != null && contactInfo != "")
			{
				myNewMessage.Append(contactInfo);
			}


			if( aFromUser != null && aFromUser.Length > 0 )
			{
				myNewMessage.Append( ReplyStringHeader );
				myNewMessage.Append( "From: " );
			}
			else
			{
				// With no sender, the separator loses its trailing newlines and no From label is
				// written, so the dashes sit directly above the Sent line.
				myNewMessage.Append( ReplyStringHeader.TrimEnd( new char[] { '\n' } ) );
			}
			
			myNewMessage.Append( aFromUser );
			myNewMessage.Append( "\nSent: " );
			myNewMessage.Append( aSentDate.ToString( wDateTimeFormat ) );
			myNewMessage.Append( "\nSubject: " );
			myNewMessage.Append( aSubject );
			myNewMessage.Append( "\n" );

			myNewMessage.Append( "\n" );
			// Only leading and trailing spaces, CR and LF are removed; inner lines of the quoted
			// message stay as they are.
			myNewMessage.Append( aPreviousMessage.Trim( new char[] { ' ', '\n', '\r' } ) );
			return myNewMessage.ToString();

		}
	}
}
