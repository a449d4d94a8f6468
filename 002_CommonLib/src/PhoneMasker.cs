using System;
using System.Text;
using CommonLib.Configuration;

namespace CommonLib 
{
	/// <summary>
	/// Formats phone numbers with the configured mask, or passes them through stripped when
	/// formatting is turned off.
	/// </summary>
	public class PhoneMasker
	{
		/// <summary>
		/// Removes only parentheses, dots, dashes and spaces. Letters and '+' stay, so the caller's
		/// digit check still sees them.
		/// </summary>
		public static string StripMask( string aTxt )
		{
			return aTxt.Replace( "(", "" ).Replace( ")", "" ).Replace( ".", "" ).Replace( "-", "" ).Replace( " ", "" );
		}

		public static string Format( object arg)
		{
            string formatString;

            //if we have format disabled then we do not need any formatting

            if (Config.PhoneNumberFormatDisabled.CurrentValue)
            {
                formatString = "";
            }
            else
            {
                // Each '#' is a digit slot for Int64.ToString. The trailing run of eight slots
                // leaves room for an extension after the ten-digit number.
                formatString = "(###) ###-#### ########";
            }


			// we allow only 0-9 numbers to be passed to this function
			string numberString = "";

			// Null and DBNull both become an empty string, so an empty mask template is returned
			// further down.
			if(arg != System.DBNull.Value && arg != null)
				numberString = StripMask( arg.ToString() );

            //if number start with 0 then it is either part of extension or country code
            if (numberString.StartsWith("0") || numberString.StartsWith("+"))
            {
                // A leading zero or '+' is returned stripped and never masked.
                return numberString;
            }
           
            if (Config.PhoneNumberFormatDisabled.CurrentValue)
            {
                // StartsWith("") is true for any string, so with formatting disabled every number
                // that reaches here is returned stripped.
                if (numberString.StartsWith("") || numberString.StartsWith("1")
                    || numberString.StartsWith("2") || numberString.StartsWith("3")
                    || numberString.StartsWith("4") || numberString.StartsWith("5")
                    || numberString.StartsWith("6") || numberString.StartsWith("7")
                    || numberString.StartsWith("8") || numberString.StartsWith("9"))
                {
                    return numberString;
                }
            }

			// Any character other than a digit, space or '+' rejects the whole input with an empty
			// string.
			foreach(char thisNumber in numberString)
			{
                //adding plus to the check as some voip numbers need the plus sign for internation calls
				if( !Char.IsNumber( thisNumber ) && thisNumber != ' ' && thisNumber != '+' )
					return "";
			}
			int digitStartIndex = -1;
			// This works on the raw text, not the stripped copy. Only spaces are removed below, so
			// input that still holds parentheses or dashes fails the Int64 parse and comes back
			// unmasked.
			string phoneNumber = arg == null ? "" : arg.ToString();
			string countryCode = "";
			if( phoneNumber.StartsWith( "+" ) && phoneNumber.IndexOf( ' ' ) > 1 )
			{
				string wICD = phoneNumber.Substring( 0, phoneNumber.IndexOf( ' ' ) + 1 );
				phoneNumber = phoneNumber.Remove( 0, wICD.Length );
				countryCode = wICD + " ";
			}
			phoneNumber = phoneNumber.Replace( " ", "" );
			StringBuilder formattedPhone = new StringBuilder();
			int inputCharacterCount = 0;
			// Copies one '#' per input digit. The first slot with no digit becomes "_" and later
			// unused slots are dropped. With 7 digits the ten-digit part ends as "###-#_".
			foreach( char c in formatString )
			{
				if ( c == '#' && inputCharacterCount < phoneNumber.Length)
				{
					formattedPhone.Append(c);
					inputCharacterCount++;
				}
				else if( c == '#' )
				{
					if( digitStartIndex == -1 )
					{
						formattedPhone.Append( "_" );
						digitStartIndex = formattedPhone.Length;
					}
				}
				else
				{
					formattedPhone.Append( c );
				}
			}

			// When every slot was filled, a "_" is still appended after the mask.
			if( digitStartIndex == -1 )
			{
				formattedPhone.Append( "_" );
			}

			// A blank number returns the template itself, so the caller gets the mask with its "_"
			// marker.
			if( phoneNumber.Trim().Length == 0 )
				return formattedPhone.ToString();

			countryCode = countryCode + GetFormattedPhoneNumber( phoneNumber, formattedPhone.ToString() );
			return countryCode;
		}
        /// <summary>
        /// returns the mask that is used to format the phone number. When configed accesscode "phone.number.format.disabled" is checked then it will return empty string
        /// </summary>
        /// <returns></returns>
        public static string GetMask()
        {
            if (Config.PhoneNumberFormatDisabled.CurrentValue)
            {
                return "";
            }
            else
            {
                return "(###) ###-#### ########";
            }
        }

        /// <summary>
        /// Applies the built mask through Int64 custom formatting. Text that is not a plain integer
        /// is returned unchanged.
        /// </summary>
        private static string GetFormattedPhoneNumber(string phoneNumber, string format)
        {
            var number = 0L;
            // String could be in format "208-555-1212 ext234" and will not be parsed, so this part will not format and replace it
            var validPhoneNumber = Int64.TryParse(phoneNumber, out number);
            if(validPhoneNumber)
                phoneNumber = number.ToString(format);

			return phoneNumber;
		}
	}
}
