/*
 * Builds clipboard contents only when a format is requested, pulling them from the editor held at
 * construction. Rich text is written from the normalized block selection, plain text comes from
 * the selected text, and "SSClipInfo" returns the editor's clip info.
 */
using System.Windows.Forms;

namespace CalvoTia.TE
{
	/// <summary>
	/// Derived class of DataObject that lets TER control the formats
	/// available on the clipboard.
	/// </summary>
	public class OurDataObject : DataObject
	{
		Tern e;
		CCtl ctl;
		internal OurDataObject(Tern tern)
		{
			e = tern;
			ctl = e.ctl;
		}
		public override object GetData(string fmt)
		{
			return GetData(fmt,false);
		}
		public override object GetData(string fmt, bool convert)
		{
			if(fmt=="Rich Text Format")
			{
				ctl.NormalizeBlock();
				string st;
				// After this write, the result is read from e.RtfClipData. When that is null,
				// control falls through to return null.
				ctl.RtfWrite(SB_TeRtfWrite.BLOCK,"",out st);
				if(e.RtfClipData!=null)
					return new string(e.RtfClipData);
			}
			else if(fmt=="UnicodeText" || fmt=="Text")
			{
				return e.TerGetTextSel();
			}
			else if(fmt=="SSClipInfo")
				return e.ClipInfo;
			return null;
		}

		public override bool GetDataPresent(string fmt)
		{
			return GetDataPresent(fmt,false);
		}

		public override bool GetDataPresent(string fmt, bool convert)
		{
			// These four formats are reported as present whether or not conversion is requested.
			if(fmt=="Text" || fmt=="UnicodeText" || fmt=="Rich Text Format" || fmt=="SSClipInfo")
				return true;
			return false;
		}
	}
}
