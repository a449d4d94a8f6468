/*
 * Parses markup values for an XML/HTML import: colour names, rgb() and hex colours, attribute
 * lists and style declarations, and lengths converted to twips. ExtractHtmlAttrib2 keeps the last
 * parsed argument string and its name/value pairs in the Attr* fields, so repeated lookups on the
 * same string skip the parse. SizeToTwips2 returns a percentage as a negative number, and
 * ApplyXmlTablePctWidth turns negative row widths into twip cell widths. The rest are low-level
 * helpers: hex and %XX decoding, base64 decoding, reads that work on either a FileStream or an
 * in-memory buffer with a shared index, and array resizing.
 */
using System;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CalvoTia.TE.Auto;

namespace CalvoTia.TE
{
	partial class CXml : COp
	{
		/// <summary>
		/// Returns the colour for a CSS-style value and sets pIsColor when the text was recognised
		/// as a colour: a known name, an rgb(...) form or a #-prefixed hex value. ForceWhite turns
		/// a white result into tc.CLR_WHITE_FORCE.
		/// </summary>
		internal Color OldExtractHtmlColor2( string str, out bool pIsColor, bool ForceWhite )
		{
			int loc=0;
			int i,j,len,idx,lent;
			int[] x=new int[3];
			pIsColor=false;
			// An empty value gives white with pIsColor still false.
			if( str=="" )return tc.CLR_WHITE;

			string lstr;string tstr=str;

			// Only the text before the first space is matched against names, so "red solid"
			// matches "red". A value that starts with a space leaves i at 0, and the whole string
			// is used.
			for( i=0;i<str.Length;i++ )
				if( str[i]==' ' )
					break;

			if(i>0 && i<str.Length )tstr=str.Substring( 0,i );

			pIsColor=true;

			// Names match case-insensitively through OurCmp, and the first match wins. Each hex
			// literal here holds the named colour's red value in the low byte and blue in the high
			// byte: red is 0x0000ff and blue is 0xff0000.
			if( OurCmp(tstr,"aqua") )			return ToColor( 0xffff00 ); 
			else if( OurCmp(tstr,"black") )		return tc.CLR_BLACK;
			else if( OurCmp(tstr,"blue") )		return ToColor( 0xff0000 );	 
			else if( OurCmp(tstr,"fuchsia") )	return ToColor( 0xff00ff );
			else if( OurCmp(tstr,"gray") )		return ToColor( 0x808080 );	 
			else if( OurCmp(tstr,"green") )		return ToColor( 0x008000 );	 
			else if( OurCmp(tstr,"lime") )		return ToColor( 0x00ff00 );
			else if( OurCmp(tstr,"maroon") )	return ToColor( 0x000080 );
			else if( OurCmp(tstr,"navy") )		return ToColor( 0x800000 );	 
			else if( OurCmp(tstr,"olive") )		return ToColor( 0x008080 );	 
			else if( OurCmp(tstr,"purple") )	return ToColor( 0x800080 );
			else if( OurCmp(tstr,"red") )		return ToColor( 0x0000ff );
			else if( OurCmp(tstr,"silver") )	return ToColor( 0xc0c0c0 );
			else if( OurCmp(tstr,"teal") )		return ToColor( 0x808000 );
			else if( OurCmp(tstr,"white") )		return ForceWhite ? tc.CLR_WHITE_FORCE:tc.CLR_WHITE;
			else if( OurCmp(tstr,"yellow") )	return ToColor( 0x00ffff );
			else if( OurCmp(tstr,"aliceblue") )	return ToColor( 0xfff8f0 );
			else if( OurCmp(tstr,"aquamarine") ) return ToColor( 0xd4ff7f );
			else if( OurCmp(tstr,"beige") )		return ToColor( 0xdcf5f5 );
			else if( OurCmp(tstr,"blanchedalmond") ) return ToColor( 0xcdebff );
			else if( OurCmp(tstr,"brown") )		return ToColor( 0x2a2aa5 );	 
			else if( OurCmp(tstr,"cadetblue") )	return ToColor( 0xa09e5f );	 
			else if( OurCmp(tstr,"chocolate") )	return ToColor( 0x1e69d2 );	 
			else if( OurCmp(tstr,"cornflowerblue") ) return ToColor( 0xed9564 );
			else if( OurCmp(tstr,"crimson") )	return ToColor( 0x3614dc );
			else if( OurCmp(tstr,"darkblue") )	return ToColor( 0x8b0000 );
			else if( OurCmp(tstr,"darkgoldenrod") ) return ToColor( 0x0b86b8 );	
			else if( OurCmp(tstr,"darkgreen") )	return ToColor( 0x006400 );
			else if( OurCmp(tstr,"darkmagenta") ) return ToColor( 0x8b008b );
			else if( OurCmp(tstr,"darkorange") ) return ToColor( 0x008cff );	 
			else if( OurCmp(tstr,"darkred") )	return ToColor( 0x00008b );
			else if( OurCmp(tstr,"darkseagreen") ) return ToColor( 0x8fbc8f );
			else if( OurCmp(tstr,"darkslategrey") ) return ToColor( 0x4f4f2f );
			else if( OurCmp(tstr,"darkviolet") ) return ToColor( 0xd30094 );	
			else if( OurCmp(tstr,"deepskyblue") ) return ToColor( 0xffbf00 );	
			else if( OurCmp(tstr,"dodgerblue") ) return ToColor( 0xff901e );	
			else if( OurCmp(tstr,"floralwhite") ) return ToColor( 0xf0faff );	
			else if( OurCmp(tstr,"gainsboro") )	return ToColor( 0xdcdcdc );
			else if( OurCmp(tstr,"antiquewhite") ) return ToColor( 0xd7ebfa );	
			else if( OurCmp(tstr,"azure") )		return ToColor( 0xfffff0 );	 
			else if( OurCmp(tstr,"bisque") )	return ToColor( 0xc4e4ff );	 
			else if( OurCmp(tstr,"blueviolet") ) return ToColor( 0xe22b8a );
			else if( OurCmp(tstr,"burlywood") )	return ToColor( 0x87b8de );
			else if( OurCmp(tstr,"chartreuse") ) return ToColor( 0x00ff7f );	
			else if( OurCmp(tstr,"coral") )		return ToColor( 0x507fff );	 
			else if( OurCmp(tstr,"cornsilk") )	return ToColor( 0xdcf8ff );	 
			else if( OurCmp(tstr,"cyan") )		return ToColor( 0xffff00 );	 
			else if( OurCmp(tstr,"darkcyan") )	return ToColor( 0x8b8b00 );	 
			else if( OurCmp(tstr,"darkgrey") )	return ToColor( 0xa9a9a9 );	 
			else if( OurCmp(tstr,"darkkhaki") )	return ToColor( 0x6bb7bd );	 
			else if( OurCmp(tstr,"darkolivegreen") ) return ToColor( 0x2f6b55 );
			else if( OurCmp(tstr,"darkorchid") ) return ToColor( 0xcc3299 );	 
			else if( OurCmp(tstr,"darksalmon") ) return ToColor( 0x7a96e9 );	
			else if( OurCmp(tstr,"darkslateblue") ) return ToColor( 0x8b3d48 );
			else if( OurCmp(tstr,"darkturquoise") ) return ToColor( 0xd1ce00 );	
			else if( OurCmp(tstr,"deeppink") )	return ToColor( 0x9314ff );	 
			else if( OurCmp(tstr,"dimgrey") )	return ToColor( 0x696969 );	 
			else if( OurCmp(tstr,"firebrick") )	return ToColor( 0x2222b2 );	 
			else if( OurCmp(tstr,"forestgreen") ) return ToColor( 0x228b22 );	
			else if( OurCmp(tstr,"ghostwhite") ) return ToColor( 0xfff8f8 );	
			else if( OurCmp(tstr,"gold") )		return ToColor( 0x00d7ff );	 
			else if( OurCmp(tstr,"greenyellow") ) return ToColor( 0x2fffad );	
			else if( OurCmp(tstr,"hotpink") )	return ToColor( 0xb469ff );	 
			else if( OurCmp(tstr,"indigo") )	return ToColor( 0x82004b );	 
			else if( OurCmp(tstr,"khaki") )		return ToColor( 0x8ce6f0 );	 
			else if( OurCmp(tstr,"lavenderblush") ) return ToColor( 0xf5f0ff );
			else if( OurCmp(tstr,"lemonchiffon") ) return ToColor( 0xcdfaff );
			else if( OurCmp(tstr,"lightcoral") ) return ToColor( 0x8080f0 );	
			else if( OurCmp(tstr,"lightgoldenrodyellow") ) return ToColor( 0xd2fafa );
			else if( OurCmp(tstr,"lightgrey") )	return ToColor( 0xd3d3d3 );	 
			else if( OurCmp(tstr,"lightsalmon") ) return ToColor( 0x7aa0ff );
			else if( OurCmp(tstr,"lightskyblue") ) return ToColor( 0xface87 );
			else if( OurCmp(tstr,"lightsteelblue") ) return ToColor( 0xdec4b0 );
			else if( OurCmp(tstr,"limegreen") )	return ToColor( 0x32cd32 );	 
			else if( OurCmp(tstr,"magenta") )	return ToColor( 0xff00ff );	 
			else if( OurCmp(tstr,"mediumblue") ) return ToColor( 0xcd0000 );	 
			else if( OurCmp(tstr,"mediumpurple") ) return ToColor( 0xdb7093 );	 
			else if( OurCmp(tstr,"mediumslateblue") ) return ToColor( 0xee687b );
			else if( OurCmp(tstr,"mediumturquoise") ) return ToColor( 0xccd148 );
			else if( OurCmp(tstr,"midnightblue") ) return ToColor( 0x701919 );
			else if( OurCmp(tstr,"mistyrose") )	return ToColor( 0xe1e4ff );	 
			else if( OurCmp(tstr,"navajowhite") ) return ToColor( 0xaddeff );	
			else if( OurCmp(tstr,"olivedrab") )	return ToColor( 0x238e6b );	 
			else if( OurCmp(tstr,"orangered") )	return ToColor( 0x0045ff );	 
			else if( OurCmp(tstr,"goldenrod") )	return ToColor( 0x20a5da );	 
			else if( OurCmp(tstr,"honeydew") )	return ToColor( 0xf0fff0 );	 
			else if( OurCmp(tstr,"indianred") )	return ToColor( 0x5c5ccd );	 
			else if( OurCmp(tstr,"ivory") ) 	return ToColor( 0xf0ffff );	 
			else if( OurCmp(tstr,"lavender") )	return ToColor( 0xfae6e6 );	 
			else if( OurCmp(tstr,"lawngreen") )	return ToColor( 0x00fc7c );	 
			else if( OurCmp(tstr,"lightblue") )	return ToColor( 0xe6d8ad );	 
			else if( OurCmp(tstr,"lightcyan") )	return ToColor( 0xffffe0 );	 
			else if( OurCmp(tstr,"lightgreen") ) return ToColor( 0x90ee90 );	
			else if( OurCmp(tstr,"lightpink") ) return ToColor( 0xc1b6ff );	 
			else if( OurCmp(tstr,"lightseagreen") ) return ToColor( 0xaab220 );	
			else if( OurCmp(tstr,"lightslategrey") ) return ToColor( 0x998877 );
			else if( OurCmp(tstr,"lightyellow") ) return ToColor( 0xe0ffff );	
			else if( OurCmp(tstr,"linen") )		return ToColor( 0xe6f0fa );	 
			else if( OurCmp(tstr,"mediumaquamarine") ) return ToColor( 0xaacd66 );
			else if( OurCmp(tstr,"mediumorchid") ) return ToColor( 0xd355ba );	
			else if( OurCmp(tstr,"mediumseagreen") ) return ToColor( 0x71b33c );
			else if( OurCmp(tstr,"mediumspringgreen") ) return ToColor( 0x9afa00 );
			else if( OurCmp(tstr,"mediumvioletred") ) return ToColor( 0x8515c7 );
			else if( OurCmp(tstr,"mintcream") )	return ToColor( 0xfafff5 );	 
			else if( OurCmp(tstr,"moccasin") )	return ToColor( 0xb5e4ff );	 
			else if( OurCmp(tstr,"oldlace") )	return ToColor( 0xe6f5fd );	 
			else if( OurCmp(tstr,"orange") )	return ToColor( 0x00a5ff );	 
			else if( OurCmp(tstr,"orchid") )	return ToColor( 0xd670da );	 
			else if( OurCmp(tstr,"palegoldenrod") ) return ToColor( 0xaae8ee );	
			else if( OurCmp(tstr,"paleturquoise") ) return ToColor( 0xeeeeaf );	
			else if( OurCmp(tstr,"papayawhip") ) return ToColor( 0xd5efff );	 
			else if( OurCmp(tstr,"peru") )		return ToColor( 0x3f85cd );	 
			else if( OurCmp(tstr,"plum") )		return ToColor( 0xdda0dd );	 
			else if( OurCmp(tstr,"rosybrown") )	return ToColor( 0x8f8fbc );	 
			else if( OurCmp(tstr,"saddlebrown") ) return ToColor( 0x13458b );	
			else if( OurCmp(tstr,"sandybrown") ) return ToColor( 0x60a4f4 );	 
			else if( OurCmp(tstr,"seashell") )	return ToColor( 0xeef5ff );	 
			else if( OurCmp(tstr,"skyblue") )	return ToColor( 0xebce87 );	 
			else if( OurCmp(tstr,"slategrey") )	return ToColor( 0x908070 );	 
			else if( OurCmp(tstr,"springgreen") ) return ToColor( 0x7fff00 );	
			else if( OurCmp(tstr,"tan") )		return ToColor( 0x8cb4d2 );	 
			else if( OurCmp(tstr,"tomato") )		return ToColor( 0x4763ff );
			else if( OurCmp(tstr,"violet") )		return ToColor( 0xee82ee );
			else if( OurCmp(tstr,"whitesmoke") )	return ToColor( 0xf5f5f5 );
			else if( OurCmp(tstr,"palegreen") )	return ToColor( 0x98fb98 );
			else if( OurCmp(tstr,"palevioletred") ) return ToColor( 0x9370db );
			else if( OurCmp(tstr,"peachpuff") )	return ToColor( 0xb9adff );	 
			else if( OurCmp(tstr,"pink") )		return ToColor( 0xcbc0ff );	 
			else if( OurCmp(tstr,"powderblue") )	return ToColor( 0xe6e0b0 );
			else if( OurCmp(tstr,"royalblue") )	return ToColor( 0xe16941 );	 
			else if( OurCmp(tstr,"salmon") )		return ToColor( 0x7280fa );	 
			else if( OurCmp(tstr,"seagreen") )	return ToColor( 0x578b2e );	 
			else if( OurCmp(tstr,"sienna") )		return ToColor( 0x2d52a0 );	 
			else if( OurCmp(tstr,"slateblue") )	return ToColor( 0xcd5a6a );	 
			else if( OurCmp(tstr,"snow") )		return ToColor( 0xfafaff );	 
			else if( OurCmp(tstr,"steelblue") )	return ToColor( 0xb48246 );	 
			else if( OurCmp(tstr,"thistle") )	return ToColor( 0xd8bfd8 );	 
			else if( OurCmp(tstr,"turquoise") )	return ToColor( 0xd0e040 );	 
			else if( OurCmp(tstr,"wheat") )		return ToColor( 0xb3def5 );	 
			else if( OurCmp(tstr,"yellowgreen") ) return ToColor( 0x32cd9a );
			else if( OurCmp(tstr,"transparent") ) return tc.CLR_WHITE;
			else if( OurCmp(tstr,"window") )    return tc.CLR_WHITE;
			else if( OurCmp(tstr,"windowText") )    return tc.CLR_BLACK;

			// No name matched. From here only the rgb( prefix or a leading '#' sets pIsColor back
			// to true.
			pIsColor=false;
			Color ar;

			// The prefix is checked on the full string and is case-sensitive. "rgb(10,20,30)"
			// reads "10" from index 4 up to the comma at 6, "20" from 7, and "30" from 10 up to
			// the ')'.
			if( str.Length>3 && str[0]=='r' && str[1]=='g' && str[2]=='b' && str[3]=='(' )
			{
				// Any component the loop does not reach keeps 255.
				x[0]=x[1]=x[2]=255;

				len=str.Length;
				// Scanning stops at 50 characters, so text past that is ignored.
				if( len > 50 )len=50;
				lstr="";
				idx=4;

				for( i=0;i<3;i++ )
				{
					for( j=idx;j<len;j++ )
					{
						if( str[j]==',' || str[j]==')' )
							break;
						lstr+=str[j];
					}

					x[i]=ToInt( lstr );
					lstr="";
					// Resumes one past the ',' or ')' that ended the previous component.
					idx=j+1;
				}

				pIsColor=true;
				ar=Color.FromArgb( x[0], x[1], x[2] );
				// rgb and hex results equal to white are mapped to the forced white, just as the
				// name "white" is.
				if( ForceWhite && IsSameColor(ar, tc.CLR_WHITE ))
					ar=tc.CLR_WHITE_FORCE;
				return ar;
			}

			// A hex value without '#' is still parsed below, but pIsColor stays false.
			if( str[0]=='#' )
			{
				pIsColor=true;
				loc=1;
			}

			// For "#ff8000", lent is 6, giving 255, 128 and 0. Only complete two-digit pairs are
			// read, and any missing component stays 0.
			lent=(str.Substring(loc)).Length;
			if( lent>=2 )
				x[0]=HexStrToDec( str.Substring(loc), 2 );
			if( lent>=4 )
				x[1]=HexStrToDec( str.Substring(loc+2), 2 );
			if( lent>=6 )
				x[2]=HexStrToDec( str.Substring(loc+4), 2 );
		
			ar=Color.FromArgb( x[0], x[1], x[2] );
			if( ForceWhite && IsSameColor(ar, tc.CLR_WHITE ))
				ar=tc.CLR_WHITE_FORCE;
			return ar;
		}

		/// <summary>
		/// Style declarations use ':' between name and value and ';' between declarations.
		/// </summary>
		internal bool ExtractStyleAttrib( string args, string locate, out string OutText )
		{
			return ExtractHtmlAttrib2( args, locate, out OutText, ':', ';' );
		}

		/// <summary>
		/// HTML attributes use '='. The NUL delimiter makes an unquoted value end at the next
		/// space.
		/// </summary>
		internal bool ExtractHtmlAttrib( string args, string locate, out string OutText )
		{
			return ExtractHtmlAttrib2( args, locate, out OutText, '=', '\0' );
		}

		/// <summary>
		/// Finds the value for name locate in args. Returns true and sets OutText on a match;
		/// otherwise it returns false. Every pair in args is parsed once, and the result is cached
		/// for later calls with the same string and separators.
		/// </summary>
		internal bool ExtractHtmlAttrib2( string args, string locate, out string OutText, char AssignChar, char delim )
		{
			string Str;
			string OutText2="";
			OutText="";

			if( args == null )args="";

			// Parses again when the argument string or either separator differs from the cached
			// call.
			if( args!=AttrArgs || AttrAssignChar!=AssignChar || AttrDelim!=delim || AttrCount>=30 )
			{
				AttrArgs=args;
				AttrAssignChar=AssignChar;
				AttrDelim=delim;
				AttrCount=0;

				int Return;
				int idx=0;
				bool found=false;

				// ExtractNextPair returns the number of characters it consumed and 0 only when the
				// rest is empty or blank, so idx moves forward on every pass and the loop ends.
				while( (Return=ExtractNextPair( args.Substring(idx), out Str, out OutText, AssignChar, delim ))>0 )
				{
					// At most 29 pairs are cached. Later pairs are still searched during this
					// parse but not on cached lookups.
					if( AttrCount+1<30 )
					{
						AttrString[AttrCount]=Str;
						AttrValue[AttrCount]=OutText;
						AttrCount++;
					}

					// The first pair with a matching name wins. The loop keeps going so the cache
					// is filled with every pair.
					if( !found && OurCmp(Str,locate) )
					{
						OutText2=OutText;
						found=true;
					}

					idx+=Return;
				}
			
				if( found )
				{
					OutText=OutText2;
					// Only an exact lowercase "style" request gets its value lowercased.
					if( locate=="style" )
						OutText=OutText.ToLower();
					return true;
				}
				else
				{
					OutText="";
					return false;
				}
			}
			else
			{
				for( int i=0;i<AttrCount;i++ )
				{
					// Cached lookups compare case-insensitively in the invariant culture, while a
					// fresh parse uses OurCmp.
					if( String.Compare( locate, AttrString[i], true, CultureInfo.InvariantCulture)==0 )
					{
						OutText=AttrValue[i];
						if( locate=="style" )
							OutText=OutText.ToLower();
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Reads one name and optional value from the start of str and returns how many characters
		/// were consumed. For "color:red; font-size:12pt" in style mode, the first call gives
		/// "color" and "red" and returns 10. The next call skips the space and gives "font-size"
		/// and "12pt".
		/// </summary>
		internal int ExtractNextPair( string str, out string CurWord, out string value, char AssignChar, char delim )
		{
			int idx=0;
			char cQuote1='"';
			char cQuote2='\'';
			char tdelim=(char)0;
			bool QuoteFound=false;

			CurWord=value="";

			int len=str.Length;
			if( len==0 )
				return 0;
			
			while( idx<len &&
				str[idx]==' ' )
				idx++;

			if( idx==len )
				return 0;

			int loc1=idx;

			// A name ends at AssignChar, a space or '='. '=' is accepted as assignment even in
			// style mode.
			while( idx<len &&
				str[idx]!=AssignChar &&
				str[idx]!='=' &&
				str[idx]!=' ' )
				idx++;

			int size=idx-loc1;
			CurWord=str.Substring( loc1, size );

			if( idx==len )
				return idx;

			while( idx<len &&
				str[idx]==' ' )
				idx++;

			if( idx==len )
				return idx;
			// A name with no assignment after it, such as "nowrap width=5", returns with an empty
			// value and leaves the next name for the following call.
			if( str[idx]!=AssignChar && str[idx]!='=' )
				return idx;

			idx++;

			while( idx<len &&
				str[idx]==' ' )
				idx++;

			if( idx==len )
				return idx;

			// A value opening with either quote runs to the same quote character, so spaces and
			// delimiters inside it are kept.
			if( str[idx]==cQuote1 || str[idx]==cQuote2 )
			{
				QuoteFound=true;
				tdelim=str[idx];
				idx++;
			}

			loc1=idx;

			// For unquoted values tdelim stays NUL, so only the checks below end the value.
			while( idx<len &&
				str[idx]!=tdelim )
			{
				if( !QuoteFound )
				{
					// With no delimiter, which is HTML mode, a space ends the value; in style mode
					// the delimiter does.
					if( delim==0 && str[idx]==' ' )
						break;
					if( str[idx]==delim )
						break;
				}
				idx++;
			}

			size=idx-loc1;
			value=str.Substring( loc1, size );

			// Consumes the closing quote and then one delimiter, so the next call starts on the
			// following pair.
			if( idx<len && str[idx]==tdelim )
				idx++;
			if( idx<len && delim!=(char)0 && str[idx]==delim )
				idx++;

			return idx;
		}

		internal int SizeToTwips( string size, bool horz )
		{
			bool Dummy;
			return SizeToTwips2( size, horz, false, out Dummy, true );
		}

		internal int SizeToTwips( string size, bool horz, bool HandlePercentage, out bool pIsPercentage )
		{
			return SizeToTwips2( size, horz, HandlePercentage, out pIsPercentage, true );
		}

		/// <summary>
		/// Converts the first number-with-unit in size to twips. The text before the first digit,
		/// '.', '-' or '+' is skipped, and a value without any gives 0. With HandlePercentage,
		/// "50%" returns -50 and sets pIsPercentage; "0%" is raised to -1 so the result stays
		/// negative.
		/// </summary>
		internal int SizeToTwips2( string size, bool horz, bool HandlePercentage, out bool pIsPercentage, bool DefaultScr )
		{
			int i,j,k,len;
			int val=0;
			int pixel;
			string str=null;
			pIsPercentage=false;

			len=size.Length;
			for( i=0;i<len;i++ )
			{
				if( '0'<=size[i] && size[i]<='9' )
					break;
				if( size[i]=='.' )
					break;
				if( size[i]=='-' || size[i]=='+' )
					break;
			}
			if( i==len )
				return 0;

			j=i;
			for( ;i<len;i++ )
				if( size[i]==' ' )
					break;
			k=i;

			// The token runs up to the next space and is held in e.TempString1, so whatever was
			// stored there before is overwritten.
			e.TempString1=size.Substring( j, k-j );
			e.TempString1.ToUpper();

			len=e.TempString1.Length;
			if( len>1 && e.TempString1[len-1]=='%' && HandlePercentage )
			{
				e.TempString1=e.TempString1.Substring(0,len-1);
				pixel=ToInt( e.TempString1 );
				if( pixel<1 ) pixel=1;
				pIsPercentage=true;
				return -pixel;
			}
			else
			{
				// Unit suffixes are checked only on tokens longer than two characters. Shorter
				// tokens such as "12" fall to the plain-number branch below.
				if( len>2 )
				{
					if( len>=2 )
						str=e.TempString1.Substring(len-2);
					else
						str="";

					if( OurCmp( str, "pt" ) )
					{
						e.TempString1=e.TempString1.Substring(0,len-2);
						// Points times 20: "12pt" gives 240. pt, in, mm and cm are parsed with
						// UsaStrToDouble, so they accept fractions. pi, em and px go through
						// ToInt.
						val=( (int)(UsaStrToDouble(e.TempString1) * 20.000) );
					}
					else if( OurCmp( str, "pi" ) )
					{
						e.TempString1=e.TempString1.Substring(0,len-2);
						val=( ToInt(e.TempString1) * 12 * 20 );
					}
					else if( OurCmp( str, "in" ) )
					{
						e.TempString1=e.TempString1.Substring(0,len-2);
						val=( (int)(UsaStrToDouble(e.TempString1)*1440.000) );
					}
					else if( OurCmp( str, "mm" ) )
					{
						e.TempString1=e.TempString1.Substring(0,len-2);
						// One inch is 1440 twips and 25.4 mm: "10mm" gives 144000/254 = 566.9,
						// cast to 566.
						val=( (int)(UsaStrToDouble(e.TempString1)*14400.000/254.000) );
					}
					else if( OurCmp( str, "cm" ) )
					{
						e.TempString1=e.TempString1.Substring(0,len-2);
						val=( (int)(UsaStrToDouble(e.TempString1)*1440.000*100.000/254.000) );
					}
					else if( OurCmp( str, "em" ) )
					{
						e.TempString1=e.TempString1.Substring(0,len-2);
						// em is scaled exactly like pi, at 240 twips per unit.
						val=ToInt(e.TempString1)*12*20;
					}
					else if( OurCmp( str, "px" ) )
					{
						e.TempString1=e.TempString1.Substring(0,len-2);
						pixel=ToInt(e.TempString1);
						if( horz )
							val=ScrToTwipsX( pixel );
						else
							val=ScrToTwipsY( pixel );
					}
					else
					{
						// An unknown suffix or no unit is read as a number and, when DefaultScr is
						// set, converted as screen pixels along the axis chosen by horz.
						pixel=val=ToInt(e.TempString1);
						
						if( DefaultScr )
						{
							if( horz )
								val=ScrToTwipsX( pixel );
							else
								val=ScrToTwipsY( pixel );
						}
					}
				}
				else
				{
					pixel=val=ToInt(e.TempString1);

					if( DefaultScr )
					{
						if( horz )
							val=ScrToTwipsX( pixel );
						else
							val=ScrToTwipsY( pixel );
					}
				}
				return val;
			}
		}

		/// <summary>
		/// Resolves percentage widths on table rows. An in-use row whose FixWidth is negative takes
		/// -FixWidth percent of its section's wrap width. Cells carrying their own percentage get a
		/// share of that width, and the remaining cells are rescaled to it. Always returns true.
		/// </summary>
		internal bool ApplyXmlTablePctWidth()
		{
			int j,curRow;

			for( curRow=1;curRow<e.TotalTableRows;curRow++ )
				if( e.TableRow[curRow].InUse &&
					e.TableRow[curRow].FixWidth >= 0 )
						continue;

			if( curRow > e.TotalTableRows )
				return true;

			SetCellLines();

			for( curRow=1;curRow<e.TotalTableRows;curRow++ )
			{
				if( !e.TableRow[curRow].InUse ||
					e.TableRow[curRow].FixWidth >= 0 )
						continue;

				int MyCell=e.TableRow[curRow].FirstCell;
				int MyLine=e.cell[MyCell].FirstLine;
				int MySection=GetSection(MyLine);

				// The wrap width is found from the section of the row's first cell's first line
				// and converted to twips.
				int avail=TerWrapWidth2( -1, MySection, false, 0 );
				avail=UnitToTwipsX( avail );

				// With a wrap width of 9000 twips and FixWidth -50, avail is 4500.
				avail=MulDiv( avail, -e.TableRow[curRow].FixWidth, 100 );

				MyCell=e.TableRow[curRow].FirstCell;

				for( ;MyCell>0;MyCell=e.cell[MyCell].NextCell )
				{
					// A cell with clftsWidth 2 treats clwWidth as a fraction of 5000. A clwWidth
					// of 2500 in a row of 4500 gives 2250.
					if( e.CellAux[MyCell].clftsWidth==2 && e.CellAux[MyCell].clwWidth>0 )
						e.cell[MyCell].width=MulDiv( avail, e.CellAux[MyCell].clwWidth, 5000 );
				}

				// j totals every cell in the row, including the ones just set.
				j=0;
				MyCell=e.TableRow[curRow].FirstCell;

				for( ;MyCell>0;MyCell=e.cell[MyCell].NextCell )
					j=j+e.cell[MyCell].width;
			
				MyCell=e.TableRow[curRow].FirstCell;

				for( ;MyCell>0;MyCell=e.cell[MyCell].NextCell )
				{
					if( e.CellAux[MyCell].clftsWidth==2 && e.CellAux[MyCell].clwWidth>0 )
						continue;

					// Every other cell is scaled by avail/j. For example, cells of 2250, 1000 and
					// 1000 give j = 4250, and each 1000 becomes 1058.
					e.cell[MyCell].width = MulDiv( e.cell[MyCell].width, avail, j );
				}
			}

			return true;
		}

		/// <summary>
		/// Feeds one control word and its parameter to ProcessRtfControl as if it had been read
		/// from RTF. The fields are then cleared, so the rtf object is not left marked as holding a
		/// control word.
		/// </summary>
		internal bool ToRtfControl( tc.ClsRtf rtf, string CurWord, int IntParam )
		{
			rtf.CurWord=CurWord;
			rtf.IntParam=IntParam;
			rtf.IsControlWord=true;
			ProcessRtfControl( rtf );
			rtf.CurWord="";
			rtf.IntParam=0;
			rtf.IsControlWord=false;
			return true;
		}

		/// <summary>
		/// Case-insensitive comparison using the current culture.
		/// </summary>
		internal bool OurCmp( String x, String y )
		{
			return( String.Compare( x, y, true )==0 );
		}
		
		/// <summary>
		/// Replaces each %XX sequence in str with the character whose code is the hex value XX:
		/// "a%20b" becomes "a b". Null and empty strings are left as they are. The result is never
		/// longer than the input.
		/// </summary>
		internal bool XlateHexChars( ref string str )
		{
			int len, s;
			if( str==null ) return true;
			len=str.Length;
			if( len==0 ) return true;

			char[] tmp=new char[ len+1 ];

			int i,j;
			int a;

			for( i=j=0; i<len; i++,j++ )
			{
				// The '%' and both digit positions must exist; a '%' in the last two characters is
				// copied as is.
				if( i+2<len && str[i]=='%' )
				{
					a=HexStrToDec( str.Substring(i+1,2), 2 );
				
					tmp[j]=(char)a;
					i=i+2;
				}
				else
					tmp[j]=str[i];
			}

			str=new string( tmp, 0, j );

			return true;
		}

		/// <summary>
		/// Reads hex digits from right to left with place values of 1, 16, 256 and so on, after an
		/// optional lowercase "0x" prefix. "0x1A" gives 10 + 1×16 = 26.
		/// </summary>
		int HexToDec( string str )
		{
			int i,len;
			int loc,val=0,m;
			int ret;
			char chr;

			len=str.Length;
			ret=0;
			m=1;
			loc=0;
			if( len>=2 && str[0]=='0' && str[1]=='x' )
				loc=2;

			for( i=len-1;i>=loc;i-- )
			{
				chr=str[i];
				if( '0'<=chr && chr<='9' )
					val=(int)(chr-'0');
				else if( 'A'<=chr && chr<='F' )
					val=(int)(10+(chr-'A'));
				else if( 'a'<=chr && chr<='f' )
					val=(int)(10+(chr-'a'));

				ret+=(m*val);
				m=m*16;
			}

			return ret;
		}

		/// <summary>
		/// Converts the first len characters of str from hex, case-insensitively, so str must hold
		/// at least len characters. ("ff8000", 2) gives 15 + 15×16 = 255. A non-hex character adds
		/// 0 but still takes up a place.
		/// </summary>
		internal int HexStrToDec( String str, int len )
		{
			int ret=0;
			int m=1;
			char tmp;

			for( int i=len-1;i>=0;i-- )
			{
				tmp=Char.ToUpper( str[i] );

				if( tmp>='0' && tmp<='9' )
					ret=ret+m*(int)(tmp-'0');

				if( tmp>='A' && tmp<='F' )
					ret=ret+m*(int)(tmp-'A'+10);
				
				m=m*16;
			}
			return ret;
		}

		/// <summary>
		/// Copies size bytes into a new OutBuf, either from iStream or, when it is null, from InBuf
		/// starting at InBufIdx. OutBuf is allocated before any check, so the caller gets an array
		/// even when this returns false.
		/// </summary>
		internal bool TerFarRead( FileStream iStream, byte[] InBuf, ref int InBufIdx,
			int InBufLen, int size, out byte[] OutBuf )
		{
			OutBuf=new byte[size];

			if( iStream!=null )
			{
				try {
					iStream.Read( OutBuf, 0, size );
				}
				catch( Exception )
				{
					return false;
				}
			}
			else
			{
				// In buffer mode a read past InBufLen fails, and InBufIdx is left unchanged.
				if( InBufIdx+size > InBufLen )
					return false;
				for( int i=0; i<size; i++ )
					OutBuf[i]=InBuf[InBufIdx+i];
			}

			// InBufIdx advances in both modes, so it tracks the read position either way.
			InBufIdx=InBufIdx+size;
			return true;
		}
		
		/// <summary>
		/// Moves forward SkipBytes from the current position. In stream mode this seeks the stream;
		/// in buffer mode it checks the bound. InBufIdx advances in both modes.
		/// </summary>
		internal bool TerFarSkip( FileStream iStream, byte[] InBuf, ref int InBufIdx,
			int InBufLen, int SkipBytes )
		{
			if( iStream!=null )
			{
				try {
					iStream.Seek( SkipBytes, SeekOrigin.Current );
				}
				catch( Exception )
				{
					return false;
				}
			}
			else
			{
				if( InBufIdx+SkipBytes > InBufLen )
					return false;
			}

			InBufIdx=InBufIdx+SkipBytes;
			return true;
		}

		/// <summary>
		/// Sets an absolute position. In buffer mode NewPos may equal InBufLen, which is the end of
		/// the data, but not exceed it.
		/// </summary>
		internal bool TerFarPos( FileStream iStream, byte[] InBuf, ref int InBufIdx, int InBufLen, int NewPos )
		{
			if( iStream!=null )
			{
				try {
					iStream.Seek( NewPos, SeekOrigin.Begin );
				}
				catch( Exception )
				{
					return false;
				}
			}
			else
			{
				if( NewPos > InBufLen )
					return false;
			}

			InBufIdx=NewPos;
			return true;
		}

		/// <summary>
		/// Decodes base64 text into bytes and reports the decoded length in pOutLen. Every four
		/// input characters become three output bytes.
		/// </summary>
		byte[] DecodeBase64( string InStr, int len, out int pOutLen )
		{
			byte[] OutBuf=null;
			int i,j,k,a,olen;
			int loc=0;
			int n;
			byte[] ptable;
			byte z,x,c,v;
			byte[] tstr;
			bool UseNet=false;

			pOutLen=0;

			if( UseNet )
			{
				string temp=InStr.Substring( 0, len );

				byte[] ret=Convert.FromBase64String( temp );
				pOutLen=ret.Length;
				return ret;
			}

			char[] tstr0=InStr.ToCharArray();
			// The whole of InStr is decoded; the len argument is replaced here.
			len=InStr.Length;

			// Three spare zero bytes let a trailing group shorter than four characters be read
			// without going out of range.
			tstr=new byte[len+3];

			for( i=0;i<len;i++ )
				tstr[i]=(byte)tstr0[i];

			// Builds the map from characters to 6-bit values: 'A'-'Z' are 0-25, 'a'-'z' are 26-51,
			// '0'-'9' are 52-61, '+' is 62 and '/' is 63. Every other character, including '=',
			// maps to 0.
			ptable=new byte[256];

			for( i=0;i<256;i++ )
				ptable[i]=0;

			for( i=0;i<26;i++ )
				ptable[65+i]=(byte)(i+0);
			for( i=0;i<26;i++ )
				ptable[97+i]=(byte)(i+26);
			for( i=0;i<10;i++ )
				ptable[48+i]=(byte)(i+52);

			ptable[(byte)'+']=(byte)62;
			ptable[(byte)'/']=(byte)63;
			// The group count rounds up, so 6 characters make 2 groups and an output of 6 bytes
			// before padding is removed.
			n=len/4;
			if( n*4<len )
				n++;

			olen=n*3;
			OutBuf=new byte[olen+1];

			for( i=0;i<n;i++ )
			{
				j=i*4;
				z=tstr[j];
				x=tstr[j+1];
				c=tstr[j+2];
				v=tstr[j+3];

				z=ptable[(byte)z];
				x=ptable[(byte)x];
				c=ptable[(byte)c];
				v=ptable[(byte)v];

				k=i*3;
				// For "TWFu", the values 19, 22, 5 and 46 give (76+1), (96+1) and (64+46), which
				// are the bytes 77, 97 and 110. The cast to byte keeps only the low four bits of x
				// for the second byte.
				OutBuf[k]=(byte)((z<<2)+(x>>4));
				OutBuf[k+1]=(byte)((byte)((x&255)<<4)+((byte)c>>2));
				OutBuf[k+2]=(byte)(((c&3)<<6)+v);
			}

			// Each trailing '=' removes one output byte, so "TQ==" gives a length of 1.
			for( i=len-1;i>0;i-- )
			{
				if( tstr[i]==(byte)'=' )
					olen--;
				else
					break;
			}

			// One zero byte is written just past the decoded data and is not counted in pOutLen.
			OutBuf[olen]=(byte)0;
			pOutLen=olen;
			return OutBuf;
		}

        /// <summary>
        /// Each ReAlloc overload returns a new array of count entries holding the first entries of
        /// OldObj, up to whichever length is smaller. Growing leaves the new slots at their default
        /// value, and shrinking drops the tail. A null OldObj gives an array of defaults.
        /// </summary>
        internal tc.StrXmlRels[] ReAlloc( tc.StrXmlRels[] OldObj, int count )
        {
            tc.StrXmlRels[] obj=new tc.StrXmlRels[count];

            if( OldObj!=null )
            {
                for( int i=0;i<count && i<OldObj.Length;i++ )
                    obj[i]=OldObj[i];
            }
            return( obj );
        }

        internal tc.StrXmlStyle[] ReAlloc( tc.StrXmlStyle[] OldObj, int count )
        {
            tc.StrXmlStyle[] obj=new tc.StrXmlStyle[count];

            if( OldObj!=null )
            {
                for( int i=0;i<count && i<OldObj.Length;i++ )
                    obj[i]=OldObj[i];
            }
            return( obj );
        }

        internal tc.StrTableStyle[] ReAlloc( tc.StrTableStyle[] OldObj, int count )
        {
            tc.StrTableStyle[] obj=new tc.StrTableStyle[count];

            if( OldObj!=null )
            {
                for( int i=0;i<count && i<OldObj.Length;i++ )
                    obj[i]=OldObj[i];
            }
            return( obj );
        }

        internal tc.StrXmlFont[] ReAlloc( tc.StrXmlFont[] OldObj, int count )
        {
            tc.StrXmlFont[] obj=new tc.StrXmlFont[count];

            if( OldObj!=null )
            {
                for( int i=0;i<count && i<OldObj.Length;i++ )
                    obj[i]=OldObj[i];
            }
            return( obj );
        }

        internal tc.StrXmlScript[] ReAlloc( tc.StrXmlScript[] OldObj, int count )
        {
            tc.StrXmlScript[] obj=new tc.StrXmlScript[count];

            if( OldObj!=null )
            {
                for( int i=0;i<count && i<OldObj.Length;i++ )
                    obj[i]=OldObj[i];
            }
            return( obj );
        }

        internal tc.StrXmlShapeId[] ReAlloc( tc.StrXmlShapeId[] OldObj, int count )
        {
            tc.StrXmlShapeId[] obj=new tc.StrXmlShapeId[count];

            if( OldObj!=null )
            {
                for( int i=0;i<count && i<OldObj.Length;i++ )
                    obj[i]=OldObj[i];
            }
            return( obj );
        }
    }
}
