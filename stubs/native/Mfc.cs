// Stand-in for MFC, the host framework the module's native classes derive from. It keeps only
// what the module reads back: the module state, the DLL attach and detach notices, document
// titles and paths, the recent-file list and the windows of CWnd::FromHandle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>The DllMain notices in order, as "InternalDllMain 1" (attach) or "RawDllMain 0" (detach).</summary>
	internal static readonly List<string> dllMainCalls = new List<string>();

	internal static readonly Dictionary<IntPtr, string> documentTitles = new Dictionary<IntPtr, string>();

	internal static readonly Dictionary<IntPtr, string> documentPaths = new Dictionary<IntPtr, string>();

	internal static readonly List<string> recentFiles = new List<string>();

	private static readonly Dictionary<IntPtr, IntPtr> windowObjects = new Dictionary<IntPtr, IntPtr>();

	private static readonly IntPtr moduleState = ZeroedBlock(2 * IntPtr.Size);

	private static readonly IntPtr documentClass = ZeroedBlock(IntPtr.Size);

	private static readonly IntPtr viewClass = ZeroedBlock(IntPtr.Size);

	private unsafe static IntPtr ZeroedBlock(int size)
	{
		IntPtr block = Marshal.AllocHGlobal(size);
		for (int i = 0; i < size; i++)
		{
			((byte*)block)[i] = 0;
		}
		return block;
	}

	/// <summary>Its +4 slot holds the application object; this module creates none.</summary>
	internal unsafe static partial AFX_MODULE_STATE* AfxGetModuleState()
	{
		return (AFX_MODULE_STATE*)moduleState;
	}

	internal static partial int AfxIsModuleDll()
	{
		return 1;
	}

	internal unsafe static partial HINSTANCE__* AfxGetInstanceHandleHelper()
	{
		return (HINSTANCE__*)Marshal.GetHINSTANCE(typeof(Module1).Module);
	}

	internal unsafe static partial int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2)
	{
		dllMainCalls.Add("InternalDllMain " + p1);
		return 1;
	}

	internal unsafe static partial int RawDllMain(HINSTANCE__* p0, uint p1, void* p2)
	{
		dllMainCalls.Add("RawDllMain " + p1);
		return 1;
	}

	/// <summary>Frees the thread's current exception object; no MFC exception is ever raised here.</summary>
	internal static partial void AfxTryCleanup()
	{
	}

	internal static partial void AfxThrowMemoryException()
	{
		throw new OutOfMemoryException();
	}

	internal static partial void AfxThrowOleException(int p0)
	{
		throw new COMException(null, p0);
	}

	/// <summary>CWnd::FromHandle: one CWnd block per window, its HWND at +32.</summary>
	internal unsafe static partial CWnd* WindowFromHandle(HWND__* p0)
	{
		if (p0 == null)
		{
			return null;
		}
		if (!windowObjects.TryGetValue((IntPtr)p0, out IntPtr window))
		{
			window = (IntPtr)@new(36u);
			*(HWND__**)((nint)window + 32) = p0;
			windowObjects[(IntPtr)p0] = window;
		}
		return (CWnd*)window;
	}

	/// <summary>CWnd::Default: there is no default window procedure to pass the message to.</summary>
	internal unsafe static partial int WindowDefault(CWnd* p0)
	{
		return 0;
	}

	internal unsafe static partial CRuntimeClass* DocumentGetThisClass()
	{
		return (CRuntimeClass*)documentClass;
	}

	internal unsafe static partial CRuntimeClass* ViewGetThisClass()
	{
		return (CRuntimeClass*)viewClass;
	}

	internal unsafe static partial CDocument* DocumentConstruct(CDocument* p0)
	{
		DocumentSetModifiedFlag(p0, 0);
		return p0;
	}

	internal unsafe static partial void DocumentSetTitle(CDocument* p0, char* p1)
	{
		documentTitles[(IntPtr)p0] = new string(p1);
	}

	/// <summary>SetPathName: keeps the path, and the title becomes the file name.</summary>
	internal unsafe static partial void DocumentSetPathName(CDocument* p0, char* p1, int p2)
	{
		string path = new string(p1);
		documentPaths[(IntPtr)p0] = path;
		documentTitles[(IntPtr)p0] = Path.GetFileName(path);
	}

	internal unsafe static partial int DocumentOnOpenDocument(CDocument* p0, char* p1)
	{
		return File.Exists(new string(p1)) ? 1 : 0;
	}

	/// <summary>SaveModified: nobody can answer the save prompt, so only an unmodified document may close.</summary>
	internal unsafe static partial int DocumentSaveModified(CDocument* p0)
	{
		return DocumentIsModified(p0) == 0 ? 1 : 0;
	}

	internal unsafe static partial CView* ViewConstruct(CView* p0)
	{
		*(HWND__**)((nint)p0 + 32) = null;
		return p0;
	}
}
