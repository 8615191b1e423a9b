// Stand-in for ATL's CString: the object is one pointer slot that holds a 0-terminated UTF-16
// copy of the text on the process heap.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal unsafe static partial ATL.al* amo(ATL.al* p0, ATL.al* p1)
	{
		string text = new string(amx((ATL.am*)p1));
		*(IntPtr*)p0 = Marshal.StringToHGlobalUni(text);
		return p0;
	}

	internal unsafe static partial void amz(ATL.al* p0)
	{
		Marshal.FreeHGlobal(*(IntPtr*)p0);
		*(IntPtr*)p0 = IntPtr.Zero;
	}

	internal unsafe static partial char* amx(ATL.am* p0)
	{
		return *(char**)p0;
	}

	internal unsafe static partial int amy(ATL.am* p0)
	{
		return new string(amx(p0)).Length;
	}

	internal unsafe static partial char anh(ATL.am* p0, int p1)
	{
		return amx(p0)[p1];
	}

	internal unsafe static partial bool aor(ATL.am* p0)
	{
		return amy(p0) == 0;
	}

	internal unsafe static partial int apt(ATL.al* p0, char* p1)
	{
		return Math.Sign(string.CompareOrdinal(new string(amx((ATL.am*)p0)), new string(p1)));
	}
}
