// Stand-in for the C++ standard library internals behind the module's list and deque helpers.
// A deque of CString keeps +0 its container proxy, +4 its block of CString slots, +12 the offset
// of the first element and +16 the element count, which DequeEnd reads.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>Allocates count list nodes: next and previous links, then the CString value.</summary>
	internal unsafe static std._List_nod._Node* NodeAllocate(uint count, int hint)
	{
		return (std._List_nod._Node*)@new(count * 12u);
	}

	/// <summary>The iterator adopts the container proxy of the right-hand iterator.</summary>
	internal unsafe static void IteratorBaseAdopt(std._Iterator_base12* o, std._Iterator_base12* _Right)
	{
		*(int*)o = *(int*)_Right;
	}

	internal unsafe static void ProxyConstructAt(std.proxy_allocator* _Alval, std._Container_proxy* _Pdest, std._Container_proxy* _Src)
	{
		memmove(_Pdest, _Src, 8u);
	}

	internal unsafe static void DequeValConstruct(std._Deque_val* o)
	{
		*(int*)o = 0;
		*(IntPtr*)((nint)o + 4) = IntPtr.Zero;
		*(int*)((nint)o + 12) = 0;
		*(int*)((nint)o + 16) = 0;
	}

	internal unsafe static void DequeValPushBack(std._Deque_val* o, ATL.CStringT* _Val)
	{
		int count = *(int*)((nint)o + 16);
		IntPtr block = *(IntPtr*)((nint)o + 4);
		block = block == IntPtr.Zero ? Marshal.AllocHGlobal(IntPtr.Size) : Marshal.ReAllocHGlobal(block, (IntPtr)((count + 1) * IntPtr.Size));
		StringConstruct((ATL.CStringT*)((nint)block + count * IntPtr.Size), _Val);
		*(IntPtr*)((nint)o + 4) = block;
		*(int*)((nint)o + 16) = count + 1;
	}

	internal unsafe static void DequeValDestruct(std._Deque_val* o)
	{
		IntPtr block = *(IntPtr*)((nint)o + 4);
		for (int i = 0; i < *(int*)((nint)o + 16); i++)
		{
			StringDestruct((ATL.CStringT*)((nint)block + i * IntPtr.Size));
		}
		Marshal.FreeHGlobal(block);
		DequeValConstruct(o);
	}
}
