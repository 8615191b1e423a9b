// Stand-in for ATL's CString: the object is one pointer slot that holds a 0-terminated UTF-16
// copy of the text on the process heap.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal unsafe static partial ATL.CStringT* StringConstruct(ATL.CStringT* p0, ATL.CStringT* p1)
	{
		// Copies the text into a new block of its own, where ATL's copy constructor shares the
		// source's reference-counted buffer.
		string text = new string(StringGetString((ATL.CSimpleStringT*)p1));
		*(IntPtr*)p0 = Marshal.StringToHGlobalUni(text);
		return p0;
	}

	internal unsafe static partial void StringDestruct(ATL.CStringT* p0)
	{
		Marshal.FreeHGlobal(*(IntPtr*)p0);
		*(IntPtr*)p0 = IntPtr.Zero;
	}

	internal unsafe static partial char* StringGetString(ATL.CSimpleStringT* p0)
	{
		return *(char**)p0;
	}

	internal unsafe static partial int StringGetLength(ATL.CSimpleStringT* p0)
	{
		return new string(StringGetString(p0)).Length;
	}

	internal unsafe static partial char StringGetAt(ATL.CSimpleStringT* p0, int p1)
	{
		return StringGetString(p0)[p1];
	}

	internal unsafe static partial bool StringIsEmpty(ATL.CSimpleStringT* p0)
	{
		return StringGetLength(p0) == 0;
	}

	internal unsafe static partial int StringCompare(ATL.CStringT* p0, char* p1)
	{
		return Math.Sign(string.CompareOrdinal(new string(StringGetString((ATL.CSimpleStringT*)p0)), new string(p1)));
	}
}
