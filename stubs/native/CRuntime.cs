// Stand-in for the C runtime and the Win32/OLE functions that the module's native half links.
// Memory comes from the process heap (HGlobal); window functions act on WinForms controls.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

internal partial class Module1
{
	private static readonly nint pointerCookie = new Random().Next(1, int.MaxValue);

	/// <summary>
	/// Sizes are those of the 32-bit build: each 4 bytes asked for become one pointer's width, so
	/// every slot the code addresses has room for a pointer or a GCHandle.
	/// </summary>
	internal unsafe static partial void* @new(uint p0)
	{
		return Marshal.AllocHGlobal((int)(p0 * IntPtr.Size / 4)).ToPointer();
	}

	internal unsafe static partial void delete(void* p0)
	{
		Marshal.FreeHGlobal((IntPtr)p0);
	}

	internal unsafe static partial void DeleteArray(void* p0)
	{
		Marshal.FreeHGlobal((IntPtr)p0);
	}

	internal unsafe static partial void* memmove(void* p0, void* p1, uint p2)
	{
		Buffer.MemoryCopy(p1, p0, p2, p2);
		return p0;
	}

	internal unsafe static void ___CxxCallUnwindDelDtor(delegate*<void*, void> dtor, void* p)
	{
		dtor(p);
	}

	internal unsafe static partial void _cexit()
	{
		Console.Out.Flush();
		Console.Error.Flush();
	}

	internal static partial void _com_issue_error(int p0)
	{
		throw new COMException(null, p0);
	}

	/// <summary>A narrow copy of a BSTR, allocated with new[].</summary>
	internal unsafe static partial sbyte* ConvertBSTRToString(char* p0)
	{
		if (p0 == null)
		{
			return null;
		}
		byte[] bytes = Encoding.Default.GetBytes(new string(p0, 0, (int)SysStringLen(p0)));
		sbyte* narrow = (sbyte*)@new((uint)bytes.Length + 1);
		Marshal.Copy(bytes, 0, (IntPtr)narrow, bytes.Length);
		narrow[bytes.Length] = 0;
		return narrow;
	}

	internal unsafe static partial char* ConvertStringToBSTR(sbyte* p0)
	{
		if (p0 == null)
		{
			return null;
		}
		fixed (char* wide = new string(p0))
		{
			return SysAllocString(wide);
		}
	}

	public static unsafe partial void* EncodePointer(void* Ptr)
	{
		return (void*)((nint)Ptr ^ pointerCookie);
	}

	public static unsafe partial void* DecodePointer(void* Ptr)
	{
		return (void*)((nint)Ptr ^ pointerCookie);
	}

	internal unsafe static partial int InterlockedIncrement(int* p0)
	{
		return Interlocked.Increment(ref *p0);
	}

	internal unsafe static partial int InterlockedDecrement(int* p0)
	{
		return Interlocked.Decrement(ref *p0);
	}

	internal unsafe static partial char* SysAllocString(char* p0)
	{
		if (p0 == null)
		{
			return null;
		}
		int length = 0;
		while (p0[length] != '\0')
		{
			length++;
		}
		return SysAllocStringByteLen((sbyte*)p0, (uint)length * 2);
	}

	/// <summary>
	/// A BSTR is a 4-byte byte length, the text and a 0 character; the pointer points at the text.
	/// </summary>
	internal unsafe static partial char* SysAllocStringByteLen(sbyte* p0, uint p1)
	{
		byte* block = (byte*)Marshal.AllocHGlobal((int)p1 + 6).ToPointer();
		*(uint*)block = p1;
		if (p0 != null)
		{
			Buffer.MemoryCopy(p0, block + 4, p1, p1);
		}
		block[p1 + 4] = 0;
		block[p1 + 5] = 0;
		return (char*)(block + 4);
	}

	internal unsafe static partial void SysFreeString(char* p0)
	{
		if (p0 != null)
		{
			Marshal.FreeHGlobal((IntPtr)((byte*)p0 - 4));
		}
	}

	internal unsafe static partial uint SysStringByteLen(char* p0)
	{
		return p0 == null ? 0u : *(uint*)((byte*)p0 - 4);
	}

	internal unsafe static partial uint SysStringLen(char* p0)
	{
		return SysStringByteLen(p0) / 2;
	}

	/// <summary>The attribute bits of a file or folder, or all bits set when it does not exist.</summary>
	internal unsafe static partial uint GetFileAttributesW(char* p0)
	{
		string path = new string(p0);
		if (!File.Exists(path) && !Directory.Exists(path))
		{
			return uint.MaxValue;
		}
		return (uint)File.GetAttributes(path);
	}

	internal unsafe static partial HWND__* GetParent(HWND__* p0)
	{
		Control parent = Control.FromHandle((IntPtr)p0)?.Parent;
		return parent == null ? null : (HWND__*)parent.Handle;
	}

	/// <summary>Runs the control's window procedure with the message and returns its result.</summary>
	internal unsafe static partial int SendMessageW(HWND__* p0, uint p1, uint p2, int p3)
	{
		Control control = Control.FromHandle((IntPtr)p0);
		if (control == null)
		{
			return 0;
		}
		object[] message = { Message.Create((IntPtr)p0, (int)p1, (IntPtr)p2, (IntPtr)p3) };
		typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, message);
		return (int)((Message)message[0]).Result;
	}

	internal unsafe static partial int MoveWindow(HWND__* p0, int p1, int p2, int p3, int p4, int p5)
	{
		Control control = Control.FromHandle((IntPtr)p0);
		if (control == null)
		{
			return 0;
		}
		control.SetBounds(p1, p2, p3, p4);
		if (p5 != 0)
		{
			control.Invalidate();
		}
		return 1;
	}
}
