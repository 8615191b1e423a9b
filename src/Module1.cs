/*
 * Connects a native document and view framework to managed signal-editing services. Native
 * handlers wrap incoming COM item pointers as managed navigator items and forward them to the
 * adapter controller singleton or the current view context, mostly reporting 0 for success and
 * nonzero for failure. Managed objects owned by native structs live in GC handle slots that follow
 * an Init, Set, Get, Free order, while reference-counted BSTR blocks and small list and deque
 * helpers manage native strings. Module load counts each domain and runs its stages under a stored
 * failure message. DomainUnload and Cleanup undo that count, and exit functions sit in encoded,
 * growable lists guarded by a reference-counted lock.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Microsoft.VisualC;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 by the first DomainUnload through Interlocked.Exchange, so the unload teardown runs
	/// once per registration; ResetUnloadHandled puts it back to 0. FixedAddressValueType keeps
	/// each of these statics at one fixed address, so native code can hold a pointer to it.
	/// </summary>
	[FixedAddressValueType]
	internal static int unloadHandled;

	/// <summary>
	/// One of four progress markers, with the native, per-domain and per-process markers below;
	/// each Reset helper sets its marker back to NotRunning.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State vtableInitProgress;

	/// <summary>
	/// Cleared by ResetInitializedFlag; nothing in this class sets it to true.
	/// </summary>
	[FixedAddressValueType]
	internal static bool isInitialized;

	[FixedAddressValueType]
	internal static Progress.State nativeInitProgress;

	/// <summary>
	/// DomainUnload does nothing while this is 0, so unload work only follows a registration that
	/// set it.
	/// </summary>
	[FixedAddressValueType]
	internal static int unloadRegistered;

	[FixedAddressValueType]
	internal static Progress.State perAppDomainInitProgress;

	[FixedAddressValueType]
	internal static Progress.State perProcessInitProgress;

	/// <summary>
	/// Capacity of the per-domain exit list counted in entries, not bytes; _initatexit_app_domain
	/// sets it to 32 and _atexit_helper raises it when the list grows.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Encoded start of the per-domain exit list; it must pass through DecodePointer before it can
	/// be used as an address.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Encoded end of the stored entries; it equals the begin pointer while the list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value for the lock object, turned back into a handle by GetLockHandle; null
	/// means no handle is stored.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* lockHandle;

	/// <summary>
	/// Number of outstanding lock references; ReleaseLockReference frees the lock object when this
	/// reaches 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockReferenceCount;

	/// <summary>
	/// Reverses EncodePointer; _atexit_helper decodes the stored begin and end of an exit list
	/// before it reads or writes through them.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe partial void* DecodePointer(void* Ptr);

	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _encoded_null();

	/// <summary>
	/// Encodes a pointer before it is stored in an exit-list field, so the stored value is only
	/// usable after DecodePointer.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public static unsafe partial void* EncodePointer(void* Ptr);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* StringConstruct(ATL.CStringT* p0);

	/// <summary>
	/// Native allocation used by the lazy creators and the Create factories, all of which treat a
	/// null return as no object.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void* @new(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LocalFree(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowInvalidArgException();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Frees a BSTR; used by the CComBSTR and _bstr_t helpers for the wide text they own.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void SysFreeString(char* p0);

	/// <summary>
	/// Byte length of a BSTR, used with SysAllocStringByteLen so a copy keeps the exact byte
	/// content, embedded nulls included.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial uint SysStringByteLen(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal static partial void AfxThrowOleException(int p0);

	/// <summary>
	/// Raises a COM error for a code; the BSTR constructors call it when a data block or a string
	/// copy could not be allocated.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static partial void _com_issue_error(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	/// <summary>
	/// Single-argument native delete; distinct from the two-argument overload further down, whose
	/// body is empty.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void delete(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void DeleteArray(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal static partial void AfxThrowMemoryException();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial char* SysAllocStringByteLen(sbyte* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void free(void* p0);

	/// <summary>
	/// Atomic decrement used for the shared BSTR data count; it returns the value after the change.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int InterlockedDecrement(int* p0);

	/// <summary>
	/// Atomic increment used for the BSTR data count and the document count at offset 4; it returns
	/// the value after the change.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int InterlockedIncrement(int* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int memcmp(void* p0, void* p1, uint p2);

	/// <summary>
	/// Used by ScalarMove to copy pointer ranges; being memmove, the source and destination may
	/// overlap.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void* memmove(void* p0, void* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void amq(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.exception* amr(std.exception* p0, std.exception* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.exception* amr(std.exception* p0, sbyte** p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ams(std.exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial uint SysStringLen(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std._Container_base12* amt(std._Container_base12* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void amu(std._Container_base12* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void amv(std._Container_base12* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void amw(DSCSingleLineEditDialog* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial char* StringGetString(ATL.CSimpleStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int StringGetLength(ATL.CSimpleStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial ATL.CStringT* StringConstruct(ATL.CStringT* p0, ATL.CStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* StringConstruct(ATL.CStringT* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* StringConstruct(ATL.CStringT* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void StringDestruct(ATL.CStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* ana(ATL.CStringT* p0, ATL.CStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* anb(ATL.CStringT* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int anc(ATL.CStringT* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ane(ATL.CStringT* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* anb(ATL.CStringT* p0, ATL.CSimpleStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* anb(ATL.CStringT* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* anf(ATL.CStringT* p0, ATL.CStringT* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* ang(ATL.CStringT* p0, ATL.CStringT* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	internal unsafe static partial char StringGetAt(ATL.CSimpleStringT* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ani(ATL.CSimpleStringT* p0, char* p1, int p2, char* p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* StringConstruct(ATL.CStringT* p0, ATL.IAtlStringMgr* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.IAtlStringMgr* anj(ATL.CStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* ank();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern DSCDocumentManager* anl(DSCSignalEditorApp* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MODULE_STATE* AfxGetAppModuleState();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MAINTAIN_STATE2* anm(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ann(AFX_MAINTAIN_STATE2* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial sbyte* ConvertBSTRToString(char* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial char* ConvertStringToBSTR(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool anq(DSCDocumentManager* p0, uint p1, CRuntimeClass* p2, CRuntimeClass* p3, CRuntimeClass* p4, int p5, int p6);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern dg* anr(DSCDocumentManager* p0, ATL.CStringT* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern RttAccessManager* ans(RttAccessManager* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ant(RttAccessManager* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern DSCAbstractManagedFileContainer* anu(DSCKernelManagedFileTypeImpl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern DSCSingleLineEditDialog* anv(DSCSingleLineEditDialog* p0, CWnd* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void anw(DSCSingleLineEditDialog* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void anx(DSCSingleLineEditDialog* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void any(DSCSingleLineEditDialog* p0, ATL.CStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void anz(DSCSingleLineEditDialog* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* aoa(DSCSingleLineEditDialog* p0, ATL.CStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aob(DSCSingleLineEditDialog* p0, ATL.CStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aoc(DSCSingleLineEditDialog* p0, ATL.CStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int aod(DSCSingleLineEditDialog* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFileFind* aoe(CFileFind* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aof(CFileFind* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* aog(CFileFind* p0, ATL.CStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* aoh(CFileFind* p0, ATL.CStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* aoi(CFileFind* p0, ATL.CStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int aoj(CFileFind* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int aok(CFileFind* p0, char* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int aol(CFileFind* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _stricmp(sbyte* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* aom(ATL.CStringT* p0, ATL.CStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* aon(ATL.CStringT* p0, ATL.CStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aoo(DSCAbstractManagedFile* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int ManagedFileGetState(DSCAbstractManagedFile* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aoq(ATL.CSimpleStringT* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool StringIsEmpty(ATL.CSimpleStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial CWnd* WindowFromHandle(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFrameWnd* aou(CWnd* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int aov(CWnd* p0, tagWINDOWPLACEMENT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int aow(CWnd* p0, tagWINDOWPLACEMENT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial CRuntimeClass* DocumentGetThisClass();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial CDocument* DocumentConstruct(CDocument* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void DocumentSetTitle(CDocument* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void DocumentSetPathName(CDocument* p0, char* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int DocumentOnOpenDocument(CDocument* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int DocumentSaveModified(CDocument* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void apd(CDocument* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal static partial void AfxTryCleanup();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial HWND__* GetParent(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial AFX_MODULE_STATE* AfxGetModuleState();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ape(char* p0, ATL.CAtlTransactionManager* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern DSCAbstractManagedFile* apf(DSCAbstractManagedFile* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void ContainerUpdateEntry(DSCAbstractManagedFileContainer* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void ContainerRefresh(DSCAbstractManagedFileContainer* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool api(DSCAbstractManagedFileContainer* p0, ATL.CStringT* p1, uint p2, uint p3, int p4, uint* p5);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int apj(DSCAbstractManagedFileContainer* p0, IUnknown** p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_EXCEPTION_LINK* apk(AFX_EXCEPTION_LINK* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void apl(CException* p0);

	/// <summary>
	/// Read by IsFileReadOnly, which tests only the bit with value 1 of the returned attributes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial uint GetFileAttributesW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AfxMessageBox(char* p0, uint p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int IsWindowVisible(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void apm(CCmdTarget* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void apn(CCmdTarget* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial char* SysAllocString(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void apo(ATL.CSimpleStringT* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void apo(ATL.CSimpleStringT* p0, ATL.CSimpleStringT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CStringT* ana(ATL.CStringT* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int app(ATL.CStringT* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int apq(ATL.CStringT* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CSimpleStringT* apr(ATL.CSimpleStringT* p0, ATL.IAtlStringMgr* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aps(ATL.CSimpleStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int StringCompare(ATL.CStringT* p0, char* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CMultiDocTemplate* apu(DSCSignalEditorApp* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.IAtlStringMgr* AfxGetStringManager();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int apv(CWnd* p0, char* p1, char* p2, uint p3, tagRECT* p4, CWnd* p5, uint p6, CCreateContext* p7);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void apw(CWnd* p0, CWnd* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int WindowDefault(CWnd* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* SetParent(HWND__* p0, HWND__* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void apy(DSCAbstractManagedFile* p0, HWND__* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CObject* AfxDynamicDownCast(CRuntimeClass* p0, CObject* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial CRuntimeClass* ViewGetThisClass();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial CView* ViewConstruct(CView* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aqb(CView* p0, int p1, CView* p2, CView* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aqc(CView* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int aqd(CView* p0, tagCREATESTRUCTW* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aqe(CView* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.ThisCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void aqf(DSCComponentBaseApp* p0, int p1, HWND__* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int MoveWindow(HWND__* p0, int p1, int p2, int p3, int p4, int p5);

	/// <summary>
	/// Called with 1 from PostDllMainConstruct and with 0 from PostDllMainDestruct, and only when
	/// the module reported itself as a DLL.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal static partial int AfxIsModuleDll();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial HINSTANCE__* AfxGetInstanceHandleHelper();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __security_init_cookie();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Sleep(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void _cexit();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void terminate();

	/// <summary>
	/// Maps an error code to a thrown exception: the code that the BSTR and CComBSTR helpers use
	/// for a failed allocation goes to AfxThrowMemoryException, and any other code goes to
	/// AfxThrowOleException with hr unchanged.
	/// </summary>
	internal static void AtlThrow(int hr)
	{
		// Only this one code is treated as memory exhaustion; for example a failed SysAllocString
		// copy in ComBstrConstruct arrives here with it.
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	/// <summary>
	/// Frees the BSTR held in the wrapper's first field. The field keeps its old value, so the
	/// wrapper must not be freed again or read after this call.
	/// </summary>
	internal unsafe static void FreeComBstr(ATL.CComBSTR* o)
	{
		SysFreeString(*(char**)o);
	}

	/// <summary>
	/// Queues StaticCleanup on the module exit list through _atexit_m so it runs during teardown;
	/// the returned status is not checked here.
	/// </summary>
	internal unsafe static void RegisterStaticCleanup()
	{
		_atexit_m(&StaticCleanup);
	}

	/// <summary>
	/// Copy-constructs an iterator base: both 4-byte fields start at zero so the new iterator
	/// belongs to no container, and IteratorBaseAdopt then attaches it to whatever container _Right
	/// refers to.
	/// </summary>
	[SpecialName]
	internal unsafe static std._Iterator_base12* IteratorBaseCopy(std._Iterator_base12* o, std._Iterator_base12* _Right)
	{
		*(int*)o = 0;
		*(int*)((nint)o + 4) = 0;
		IteratorBaseAdopt(o, _Right);
		return o;
	}

	/// <summary>
	/// Destructor for the _bstr_t wrapper; drops its one reference through BstrFree, which also
	/// clears the stored pointer.
	/// </summary>
	internal unsafe static void BstrDestruct(_bstr_t* o)
	{
		BstrFree(o);
	}

	/// <summary>
	/// Adds a reference to the shared data block. Data_t keeps the wide text at offset 0, the
	/// cached narrow copy at 4 and the count at 8. A wrapper with no data block is left alone.
	/// </summary>
	internal unsafe static void BstrAddRef(_bstr_t* o)
	{
		_bstr_t.Data_t* data = *(_bstr_t.Data_t**)o;
		if (data != null)
		{
			InterlockedIncrement((int*)((nint)data + 8));
		}
	}

	/// <summary>
	/// Releases this wrapper's reference and nulls its data pointer, so a second call does nothing;
	/// the block itself is only freed when the count reaches zero inside BstrDataRelease.
	/// </summary>
	internal unsafe static void BstrFree(_bstr_t* o)
	{
		_bstr_t.Data_t* data = *(_bstr_t.Data_t**)o;
		if (data != null)
		{
			BstrDataRelease(data);
			*(_bstr_t.Data_t**)o = null;
		}
	}

	/// <summary>
	/// Decrements the shared count atomically and frees the block once it reaches zero. For two
	/// wrappers sharing one block, the first release returns 1 and keeps it, and the second returns
	/// 0, frees both strings and deletes the 12-byte block. Callers must not touch o after a zero
	/// return.
	/// </summary>
	internal unsafe static uint BstrDataRelease(_bstr_t.Data_t* o)
	{
		uint count = (uint)InterlockedDecrement((int*)((nint)o + 8));
		if (count == 0 && o != null)
		{
			BstrDataFree(o);
			delete(o);
		}
		return count;
	}

	/// <summary>
	/// Frees the two string buffers but not the block itself: the wide text at offset 0 with
	/// SysFreeString and the narrow copy at offset 4 with array delete. Either may be null, since
	/// the narrow copy is only made on request by BstrDataGetAnsi.
	/// </summary>
	internal unsafe static void BstrDataFree(_bstr_t.Data_t* o)
	{
		char* wide = *(char**)o;
		if (wide != null)
		{
			SysFreeString(wide);
		}
		sbyte* narrow = *(sbyte**)((nint)o + 4);
		if (narrow != null)
		{
			DeleteArray(narrow);
		}
	}

	/// <summary>
	/// The wrapper is created on first use and kept in adapterWrapper. If the allocation returns
	/// null, adapterWrapper stays null and the next call tries again. A throwing constructor frees
	/// the block in finally. No lock guards the first creation.
	/// </summary>
	internal unsafe static DSCAdapterWrapper* GetAdapterWrapper()
	{
		if (adapterWrapper == null)
		{
			// The wrapper needs 8 bytes; AdapterWrapperConstruct initializes the block in place
			// and returns it.
			DSCAdapterWrapper* memory = (DSCAdapterWrapper*)@new(8u);
			bool constructed = false;
			DSCAdapterWrapper* wrapper;
			try
			{
				if (memory != null)
				{
					wrapper = AdapterWrapperConstruct(memory);
				}
				else
				{
					wrapper = null;
				}
				constructed = true;
			}
			finally
			{
				// constructed is set only after the constructor returns, so this delete runs only
				// when AdapterWrapperConstruct threw and the block would otherwise be lost.
				if (!constructed)
				{
					delete(memory);
				}
			}
			adapterWrapper = wrapper;
		}
		return adapterWrapper;
	}

	/// <summary>
	/// Adapter callback that forwards the item's modified flag to the editor helper, created on
	/// demand by GetSignalEditorHelper; the wrapper pointer o is not read.
	/// </summary>
	internal unsafe static void OnModifiedChanged(DSCAdapterWrapper* o, dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item, [MarshalAs(UnmanagedType.U1)] bool modified)
	{
		SetEditorModified(GetSignalEditorHelper(), item, modified);
	}

	/// <summary>
	/// Same routing as OnModifiedChanged, but into SetEditorSaveState; the bool is passed through
	/// unchanged.
	/// </summary>
	internal unsafe static void OnSaveStateChanged(DSCAdapterWrapper* o, dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item, [MarshalAs(UnmanagedType.U1)] bool modified)
	{
		SetEditorSaveState(GetSignalEditorHelper(), item, modified);
	}

	/// <summary>
	/// Asks the helper to close the item's editor; saveBefore is passed through so CloseEditor
	/// decides whether saving comes first.
	/// </summary>
	internal unsafe static void OnCloseRequested(DSCAdapterWrapper* o, dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item, [MarshalAs(UnmanagedType.U1)] bool saveBefore)
	{
		CloseEditor(GetSignalEditorHelper(), item, saveBefore);
	}

	/// <summary>
	/// Opens a view through OpenElementView. The bool argument is not used, and the int status of
	/// the open is dropped, so a failed open is not reported back to the caller.
	/// </summary>
	internal unsafe static void OnOpenRequested(DSCAdapterWrapper* o, dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item, [MarshalAs(UnmanagedType.U1)] bool modified)
	{
		OpenElementView(GetSignalEditorHelper(), item);
	}

	/// <summary>
	/// Reacts only when the first argument renders as Name, taking the new name from args[2]. args
	/// must be non-null, and must hold at least three entries when the first is Name, because
	/// neither is checked here.
	/// </summary>
	internal unsafe static void OnPropertyChanged(DSCAdapterWrapper* o, dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item, object[] args)
	{
		if (args[0].ToString() == "Name")
		{
			RenameEditor(GetSignalEditorHelper(), item, args[2].ToString());
		}
	}

	/// <summary>
	/// A null array or an empty first argument is ignored; otherwise the first argument's text goes
	/// to RelocateEditor.
	/// </summary>
	internal unsafe static void OnItemRelocated(DSCAdapterWrapper* o, dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item, object[] args)
	{
		if (args != null)
		{
			string text = args[0].ToString();
			if (text != "")
			{
				RelocateEditor(GetSignalEditorHelper(), item, text);
			}
		}
	}

	/// <summary>
	/// Unlike OnPropertyChanged, the new name is the first argument here; a null array or empty
	/// text leaves the editor unchanged.
	/// </summary>
	internal unsafe static void OnItemRenamed(DSCAdapterWrapper* o, dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item, object[] args)
	{
		if (args != null)
		{
			string text = args[0].ToString();
			if (text != "")
			{
				RenameEditor(GetSignalEditorHelper(), item, text);
			}
		}
	}

	/// <summary>
	/// Returns the managed proxy the factory keeps in a GC handle at offset 4, creating it for
	/// pNativeTarget on the first call. Later calls return the stored proxy even for a different
	/// pNativeTarget, because the target is used only at creation.
	/// </summary>
	internal unsafe static DSCAdapterWrapper.delegate_proxy_type GetDelegateProxy(msclr.delegate_map.@internal.delegate_proxy_factory* o, DSCAdapterWrapper* pNativeTarget)
	{
		ProxyRoot* proxyRoot = (ProxyRoot*)((nint)o + 4);
		if (ProxyRootGet(proxyRoot) == null)
		{
			ProxyRootSet(proxyRoot, new DSCAdapterWrapper.delegate_proxy_type(pNativeTarget));
		}
		return ProxyRootGet(proxyRoot);
	}

	/// <summary>
	/// Allocates a normal GC handle with no target and stores it in the root's first word;
	/// AdapterControllerRootSet fills in the target later. Each root type in this class follows
	/// this Init, Set, Get, Free order.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static AdapterControllerRoot* AdapterControllerRootInit(AdapterControllerRoot* o)
	{
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(System.IntPtr*)o = handle;
		return o;
	}

	/// <summary>
	/// Releases the handle and zeroes the stored word; it must run once for each Init, after which
	/// the root holds zero and no handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void AdapterControllerRootFree(AdapterControllerRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Free();
		*(System.IntPtr*)o = System.IntPtr.Zero;
	}

	/// <summary>
	/// Same empty-handle setup as AdapterControllerRootInit, for the proxy slot that
	/// GetDelegateProxy reads.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ProxyRoot* ProxyRootInit(ProxyRoot* o)
	{
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(System.IntPtr*)o = handle;
		return o;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void ProxyRootFree(ProxyRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Free();
		*(System.IntPtr*)o = System.IntPtr.Zero;
	}

	/// <summary>
	/// Replaces the target of the existing handle; the handle value stays the same, so native code
	/// holding the root sees the new proxy.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ProxyRoot* ProxyRootSet(ProxyRoot* o, DSCAdapterWrapper.delegate_proxy_type t)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Target = t;
		return o;
	}

	/// <summary>
	/// Returns the current target, or null when nothing has been set, which is the test
	/// GetDelegateProxy uses to decide whether to create a proxy.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static DSCAdapterWrapper.delegate_proxy_type ProxyRootGet(ProxyRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		return (DSCAdapterWrapper.delegate_proxy_type)handle.Target;
	}

	/// <summary>
	/// Same read as ProxyRootGet, used where a target is expected to be present.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static DSCAdapterWrapper.delegate_proxy_type ProxyRootDeref(ProxyRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		return (DSCAdapterWrapper.delegate_proxy_type)handle.Target;
	}

	/// <summary>
	/// Two-argument delete with an empty body; the in-place construct helpers call it when a
	/// constructor throws, so those paths free nothing.
	/// </summary>
	internal unsafe static void delete(void* o, void* p)
	{
	}

	/// <summary>
	/// Takes ownership of src, freeing the previously held string first. Attaching the pointer
	/// already held does nothing, so a string is never freed while it is still stored.
	/// </summary>
	internal unsafe static void ComBstrAttach(ATL.CComBSTR* o, char* src)
	{
		char* current = *(char**)o;
		if (current != src)
		{
			SysFreeString(current);
			*(char**)o = src;
		}
	}

	/// <summary>
	/// Builds a wrapper from a narrow string in a new 12-byte block. A null allocation leaves data
	/// null and raises _com_issue_error with the same code AtlThrow treats as memory exhaustion; a
	/// throwing BstrDataConstruct has its block deleted in the finally.
	/// </summary>
	internal unsafe static _bstr_t* BstrConstruct(_bstr_t* o, sbyte* s)
	{
		_bstr_t.Data_t* memory = (_bstr_t.Data_t*)@new(12u);
		bool constructed = false;
		_bstr_t.Data_t* data;
		try
		{
			if (memory != null)
			{
				data = BstrDataConstruct(memory, s);
			}
			else
			{
				data = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory);
			}
		}
		*(_bstr_t.Data_t**)o = data;
		// The pointer is stored before this check, so when the error is raised the wrapper already
		// holds null rather than stale memory.
		if (data == null)
		{
			_com_issue_error(-2147024882);
		}
		return o;
	}

	/// <summary>
	/// Wide-string overload: fCopy decides in BstrDataConstruct whether bstr is copied or adopted.
	/// Allocation failure is handled as in the narrow overload.
	/// </summary>
	internal unsafe static _bstr_t* BstrConstruct(_bstr_t* o, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
	{
		_bstr_t.Data_t* memory = (_bstr_t.Data_t*)@new(12u);
		bool constructed = false;
		_bstr_t.Data_t* data;
		try
		{
			if (memory != null)
			{
				data = BstrDataConstruct(memory, bstr, fCopy);
			}
			else
			{
				data = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory);
			}
		}
		*(_bstr_t.Data_t**)o = data;
		if (data == null)
		{
			_com_issue_error(-2147024882);
		}
		return o;
	}

	/// <summary>
	/// Equality through BstrCompare, so a wrapper with no data equals any wrapper whose length is
	/// zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BstrEquals(_bstr_t* o, _bstr_t* str)
	{
		return BstrCompare(o, str) == 0;
	}

	/// <summary>
	/// Length in characters from SysStringLen; a wrapper with no data block counts as 0.
	/// </summary>
	internal unsafe static uint BstrLength(_bstr_t* o)
	{
		_bstr_t.Data_t* data = *(_bstr_t.Data_t**)o;
		uint result;
		if (data != null)
		{
			result = BstrDataLength(data);
		}
		else
		{
			result = 0u;
		}
		return result;
	}

	/// <summary>
	/// Orders two wrappers; wrappers sharing one block compare equal without reading any text. A
	/// null side counts as empty: null against a non-empty string gives -1, a non-empty string
	/// against null gives 1, and null against an empty string gives 0. Two real blocks go to
	/// BstrDataCompare.
	/// </summary>
	internal unsafe static int BstrCompare(_bstr_t* o, _bstr_t* str)
	{
		_bstr_t.Data_t* left = *(_bstr_t.Data_t**)o;
		_bstr_t.Data_t* right = *(_bstr_t.Data_t**)str;
		if (left == right)
		{
			return 0;
		}
		if (left == null)
		{
			int result = 0;
			if (BstrLength(str) != 0)
			{
				// The complement of 0 is -1, so a missing left string sorts before any non-empty
				// right string.
				result = ~result;
			}
			return result;
		}
		if (right == null)
		{
			int result;
			if (BstrLength(o) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}
		return BstrDataCompare(left, right);
	}

	/// <summary>
	/// Starts the count at 1 for the wrapper being built, clears the narrow cache and converts the
	/// narrow text into a new wide string. The conversion result is stored as returned, with no
	/// null check here.
	/// </summary>
	internal unsafe static _bstr_t.Data_t* BstrDataConstruct(_bstr_t.Data_t* o, sbyte* s)
	{
		*(int*)((nint)o + 4) = 0;
		*(int*)((nint)o + 8) = 1;
		*(char**)o = ConvertStringToBSTR(s);
		return o;
	}

	/// <summary>
	/// With fCopy and a non-null bstr, the block gets its own copy sized by SysStringByteLen, and a
	/// failed copy raises the memory error. Otherwise the pointer is adopted as is and is later
	/// freed by BstrDataFree when the count reaches zero.
	/// </summary>
	internal unsafe static _bstr_t.Data_t* BstrDataConstruct(_bstr_t.Data_t* o, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
	{
		*(int*)((nint)o + 4) = 0;
		*(int*)((nint)o + 8) = 1;
		if (fCopy && bstr != null)
		{
			char* copy = SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
			*(char**)o = copy;
			if (copy == null)
			{
				_com_issue_error(-2147024882);
			}
		}
		else
		{
			*(char**)o = bstr;
		}
		return o;
	}

	/// <summary>
	/// Builds the narrow copy on the first request and caches it at offset 4; later calls return
	/// the cached buffer, which BstrDataFree releases along with the block.
	/// </summary>
	internal unsafe static sbyte* BstrDataGetAnsi(_bstr_t.Data_t* o)
	{
		if (*(sbyte**)((nint)o + 4) == null)
		{
			*(sbyte**)((nint)o + 4) = ConvertBSTRToString(*(char**)o);
		}
		return *(sbyte**)((nint)o + 4);
	}

	/// <summary>
	/// Character count of the wide text; a null pointer gives 0 without calling SysStringLen.
	/// </summary>
	internal unsafe static uint BstrDataLength(_bstr_t.Data_t* o)
	{
		char* wide = *(char**)o;
		uint result;
		if (wide != null)
		{
			result = SysStringLen(wide);
		}
		else
		{
			result = 0u;
		}
		return result;
	}

	/// <summary>
	/// Compares code unit by code unit over the shorter length and returns the difference of the
	/// first mismatching pair; ab against ac gives b minus c, which is -1. If the shorter prefix
	/// matches, length decides: ab against abc gives -1, and equal lengths give 0.
	/// </summary>
	internal unsafe static int BstrDataCompare(_bstr_t.Data_t* o, _bstr_t.Data_t* str)
	{
		uint leftLength = SysStringLen(*(char**)o);
		uint rightLength = SysStringLen(*(char**)str);
		uint remaining = leftLength;
		// remaining starts at the shorter of the two lengths, so the loop never reads past the end
		// of either string.
		if (leftLength > rightLength)
		{
			remaining = rightLength;
		}
		char* left = *(char**)o;
		char* right = *(char**)str;
		int result;
		if (remaining > 0)
		{
			while (true)
			{
				remaining--;
				ushort leftChar = *(ushort*)left;
				ushort rightChar = *(ushort*)right;
				right = (char*)((nint)right + 2);
				left = (char*)((nint)left + 2);
				if (leftChar == rightChar)
				{
					if (remaining > 0)
					{
						continue;
					}
					break;
				}
				// Both pointers were already advanced by one 2-byte unit, so the mismatching pair
				// is read back 2 bytes behind them.
				return *(ushort*)((nint)left - 2) - *(ushort*)((nint)right - 2);
			}
		}
		if (leftLength < rightLength)
		{
			result = -1;
		}
		else
		{
			int order;
			if (leftLength != rightLength)
			{
				order = 1;
			}
			else
			{
				order = 0;
			}
			result = order;
		}
		return result;
	}

	internal unsafe static void ConnectionInitialize(DSCManagedConnection* o)
	{
	}

	/// <summary>
	/// Turns the controller's bool into a status: 0 when the license check returns true and 1
	/// otherwise.
	/// </summary>
	internal unsafe static int CheckSignalEditorLicense(DSCManagedConnection* o)
	{
		bool expected = true;
		int result;
		if (expected != dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.CheckSignalEditorLicense())
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Same mapping as the license check: 0 when the feature check returns true, 1 otherwise.
	/// </summary>
	internal unsafe static int CheckFeatureReadOnlyHandling(DSCManagedConnection* o)
	{
		bool expected = true;
		int result;
		if (expected != dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.CheckFeatureReadOnlyHandling())
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Wraps the native item as its managed interface and starts it through the controller. It
	/// returns 0 whenever Start returns normally; an exception from Start propagates to the native
	/// caller. StopItem, PauseItem and ContinueItem follow the same pattern.
	/// </summary>
	internal unsafe static int StartItem(DSCManagedConnection* o, ProjectExperimentInternalLib5.IDSNavigatorItem* Item)
	{
		dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item = ToManagedItem(GetSignalEditorHelper(), Item);
		dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.Start(item);
		return 0;
	}

	internal unsafe static int StopItem(DSCManagedConnection* o, ProjectExperimentInternalLib5.IDSNavigatorItem* Item)
	{
		dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item = ToManagedItem(GetSignalEditorHelper(), Item);
		dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.Stop(item);
		return 0;
	}

	internal unsafe static int PauseItem(DSCManagedConnection* o, ProjectExperimentInternalLib5.IDSNavigatorItem* Item)
	{
		dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item = ToManagedItem(GetSignalEditorHelper(), Item);
		dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.Pause(item);
		return 0;
	}

	internal unsafe static int ContinueItem(DSCManagedConnection* o, ProjectExperimentInternalLib5.IDSNavigatorItem* Item)
	{
		dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item = ToManagedItem(GetSignalEditorHelper(), Item);
		dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.Continue(item);
		return 0;
	}

	/// <summary>
	/// Lets the user pick one or more files with the stz extension and imports them under the item.
	/// The result starts as a failure code and becomes 0 only when the dialog returns OK and
	/// ImportElementItems succeeds; cancelling keeps the failure code.
	/// </summary>
	internal unsafe static int ImportElements(DSCManagedConnection* o, ProjectExperimentInternalLib5.IDSNavigatorItem* Item)
	{
		System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
		int result = -2147467259;
		openFileDialog.Filter = "SignalEditor files (*.stz)|*.stz";
		openFileDialog.ValidateNames = true;
		openFileDialog.Multiselect = true;
		if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			// The native item is only wrapped after OK, so a cancelled dialog never touches Item.
			dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item = ToManagedItem(GetSignalEditorHelper(), Item);
			if (dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.ImportElementItems(item, openFileDialog.FileNames, true))
			{
				result = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns OpenElementView's status: 0 when a view for the item opened, 1 otherwise.
	/// </summary>
	internal unsafe static int OpenElement(DSCManagedConnection* o, ProjectExperimentInternalLib5.IDSNavigatorItem* Item)
	{
		dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item = ToManagedItem(GetSignalEditorHelper(), Item);
		return OpenElementView(GetSignalEditorHelper(), item);
	}

	/// <summary>
	/// Status 0 when SaveElementItem reports success and 1 otherwise, matching the 0-for-success
	/// convention of the other handlers.
	/// </summary>
	internal unsafe static int SaveElement(DSCManagedConnection* o, ProjectExperimentInternalLib5.IDSNavigatorItem* elementItem)
	{
		int result = 1;
		dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item = ToManagedItem(GetSignalEditorHelper(), elementItem);
		if (dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.SaveElementItem(item))
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Creates a child item through the controller and opens it at once. A null new item gives 1;
	/// otherwise the open status is returned, so an element that was created but could not be shown
	/// also reports 1.
	/// </summary>
	internal unsafe static int NewElement(DSCManagedConnection* o, ProjectExperimentInternalLib5.IDSNavigatorItem* Item)
	{
		int result = 1;
		dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item = ToManagedItem(GetSignalEditorHelper(), Item);
		dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem newItem = dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.NewElementItem(item);
		if (newItem != null)
		{
			result = OpenElementView(GetSignalEditorHelper(), newItem);
		}
		return result;
	}

	/// <summary>
	/// Forwards a message ID and the isError flag to the helper's message adapter; the result is 0
	/// whenever the call returns.
	/// </summary>
	internal unsafe static int ShowMessage(DSCManagedConnection* o, int messageID, [MarshalAs(UnmanagedType.U1)] bool isError)
	{
		MessageAdapterShowMessage(GetMessageAdapter(GetSignalEditorHelper()), messageID, isError);
		return 0;
	}

	/// <summary>
	/// Copies both native wide strings into managed strings before forwarding; each must be
	/// null-terminated, and a null pointer becomes an empty string.
	/// </summary>
	internal unsafe static int ShowCodedMessage(DSCManagedConnection* o, char* messageCode, char* message)
	{
		MessageAdapterShowCodedMessage(GetMessageAdapter(GetSignalEditorHelper()), new string(messageCode), new string(message));
		return 0;
	}

	/// <summary>
	/// Same conversion as ShowCodedMessage, but routed to MessageAdapterLogCodedMessage.
	/// </summary>
	internal unsafe static int LogCodedMessage(DSCManagedConnection* o, char* messageCode, char* message)
	{
		MessageAdapterLogCodedMessage(GetMessageAdapter(GetSignalEditorHelper()), new string(messageCode), new string(message));
		return 0;
	}

	/// <summary>
	/// Returns 1 or 0. A null managed item gives 0 without asking the controller. Any nonzero
	/// onlinePlatformRequired counts as true: 2, for example, becomes required 1 and is passed as
	/// true.
	/// </summary>
	internal unsafe static int IsSignalGeneratorConfiguredForRtt(DSCManagedConnection* o, ProjectExperimentInternalLib5.IDSNavigatorItem* Item, int onlinePlatformRequired)
	{
		dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item = ToManagedItem(GetSignalEditorHelper(), Item);
		if (item != null)
		{
			byte required;
			if (onlinePlatformRequired == 0)
			{
				required = 0;
			}
			else
			{
				required = 1;
			}
			return dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.IsSignalGeneratorConfiguredForRTT(item, required != 0) ? 1 : 0;
		}
		return 0;
	}

	/// <summary>
	/// Creates a new selector control and returns its window handle as a raw pointer; reading
	/// Handle forces the window to be created.
	/// </summary>
	internal unsafe static void* CreateSegmentSelector(DSCManagedConnection* o)
	{
		System.IntPtr handle = new dSPACE.SignalEditor.ViewLibrary.SegmentSelector().Handle;
		return handle.ToPointer();
	}

	/// <summary>
	/// Init runs before Handle is read, so the window belongs to an initialized control.
	/// </summary>
	internal unsafe static void* CreateSignalConfigurationControl(DSCManagedConnection* o)
	{
		dSPACE.SignalEditor.ViewLibrary.SignalConfigurationControl signalConfigurationControl = new dSPACE.SignalEditor.ViewLibrary.SignalConfigurationControl();
		signalConfigurationControl.Init();
		System.IntPtr handle = signalConfigurationControl.Handle;
		return handle.ToPointer();
	}

	internal unsafe static void CleanUpConnections(DSCManagedConnection* o)
	{
		dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.CleanUpConnections();
	}

	/// <summary>
	/// Maps native command IDs onto view-library commands: 1 SaveAs, 2 Save, 3 Calculate, 4
	/// ShowDependentSignals. ID 0 and any unlisted ID are reported as not allowed, and the current
	/// context decides for the rest.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsCommandAllowed(DSCManagedConnection* o, int commandID)
	{
		switch (commandID)
		{
		case 0:
			return false;
		case 2:
			return dSPACE.SignalEditor.ViewLibrary.CurrentContext.Instance.IsCommandAllowed(dSPACE.SignalEditor.ViewLibrary.CommandIDs.Save);
		case 1:
			return dSPACE.SignalEditor.ViewLibrary.CurrentContext.Instance.IsCommandAllowed(dSPACE.SignalEditor.ViewLibrary.CommandIDs.SaveAs);
		case 3:
			return dSPACE.SignalEditor.ViewLibrary.CurrentContext.Instance.IsCommandAllowed(dSPACE.SignalEditor.ViewLibrary.CommandIDs.Calculate);
		case 4:
			return dSPACE.SignalEditor.ViewLibrary.CurrentContext.Instance.IsCommandAllowed(dSPACE.SignalEditor.ViewLibrary.CommandIDs.ShowDependentSignals);
		}
		return false;
	}

	/// <summary>
	/// Runs the mapped command in the current context: IDs 0 and 1 both run SaveAs, 2 runs Save, 3
	/// Calculate and 4 ShowDependentSignals; any other ID does nothing.
	/// </summary>
	internal unsafe static void DoCommand(DSCManagedConnection* o, int commandID)
	{
		switch (commandID)
		{
		case 0:
		case 1:
			dSPACE.SignalEditor.ViewLibrary.CurrentContext.Instance.DoCommand(dSPACE.SignalEditor.ViewLibrary.CommandIDs.SaveAs);
			break;
		case 2:
			dSPACE.SignalEditor.ViewLibrary.CurrentContext.Instance.DoCommand(dSPACE.SignalEditor.ViewLibrary.CommandIDs.Save);
			break;
		case 3:
			dSPACE.SignalEditor.ViewLibrary.CurrentContext.Instance.DoCommand(dSPACE.SignalEditor.ViewLibrary.CommandIDs.Calculate);
			break;
		case 4:
			dSPACE.SignalEditor.ViewLibrary.CurrentContext.Instance.DoCommand(dSPACE.SignalEditor.ViewLibrary.CommandIDs.ShowDependentSignals);
			break;
		}
	}

	/// <summary>
	/// Replaces the controller held by the existing handle without allocating a new one.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static AdapterControllerRoot* AdapterControllerRootSet(AdapterControllerRoot* o, dSPACE.SignalEditor.ControlDeskAdapter.AdapterController t)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Target = t;
		return o;
	}

	[SecuritySafeCritical]
	internal unsafe static dSPACE.SignalEditor.ControlDeskAdapter.AdapterController AdapterControllerRootGet(AdapterControllerRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		return (dSPACE.SignalEditor.ControlDeskAdapter.AdapterController)handle.Target;
	}

	/// <summary>
	/// Unlike the empty-handle Init helpers, this allocates the handle already pointing at t, so no
	/// separate Set call is needed; MessageRootFree releases it.
	/// </summary>
	internal unsafe static MessageRoot* MessageRootInit(MessageRoot* o, dSPACE.Common.MessageHandler.BaseMessage t)
	{
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(System.IntPtr*)o = handle;
		return o;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void MessageRootFree(MessageRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Free();
		*(System.IntPtr*)o = System.IntPtr.Zero;
	}

	[SecuritySafeCritical]
	internal unsafe static dSPACE.Common.MessageHandler.BaseMessage MessageRootGet(MessageRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		return (dSPACE.Common.MessageHandler.BaseMessage)handle.Target;
	}

	/// <summary>
	/// Compares only the first 4-byte word of each iterator; two iterators whose first words match
	/// count as equal whatever their other fields hold.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqual(std._List_const_iterator* o, std._List_const_iterator* _Right)
	{
		return *(int*)o != *(int*)_Right;
	}

	/// <summary>
	/// Sets the count at offset 4 to zero and allocates one head node whose two link words both
	/// point to itself, the shape of an empty circular list. The allocator argument is not read.
	/// </summary>
	internal unsafe static std.list* ListConstruct(std.list* o, std.string_allocator* _Al)
	{
		*(int*)((nint)o + 4) = 0;
		// NodeAllocate(1, 0) asks for a single node; its words at offsets 0 and 4 then become the
		// self links.
		std._List_nod._Node* head = NodeAllocate(1u, 0);
		*(std._List_nod._Node**)o = head;
		*(std._List_nod._Node**)head = head;
		*(std._List_nod._Node**)((nint)head + 4) = head;
		return o;
	}

	/// <summary>
	/// Deletes only the node stored at offset 0, the head set up by ListConstruct; any other nodes
	/// must already be released.
	/// </summary>
	internal unsafe static void ListFreeHead(std.list* o)
	{
		delete(*(void**)o);
	}

	/// <summary>
	/// count is ignored; the node is freed with a single delete.
	/// </summary>
	internal unsafe static void NodeDeallocate(std.node_allocator* o, std._List_nod._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Destroys only the string stored in the node and leaves its memory to NodeDeallocate.
	/// </summary>
	internal unsafe static void NodeDestroy(std.node_allocator* _Alval, std._List_nod._Node* _Pdest)
	{
		NodeValueDestroy(_Pdest);
	}

	/// <summary>
	/// Destruction is handed to the inner deque value, which the deque pointer is cast to directly.
	/// </summary>
	internal unsafe static void DequeDestruct(std.deque* o)
	{
		DequeValDestruct((std._Deque_val*)o);
	}

	/// <summary>
	/// Returns false only when the string is exactly one character long and that character is ch2:
	/// X against X gives false, while XY against X, or an empty string, gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringNotEqualChar(ATL.CStringT* str1, [MarshalAs(UnmanagedType.U2)] char ch2)
	{
		int result;
		if (StringGetLength((ATL.CSimpleStringT*)str1) == 1 && StringGetAt((ATL.CSimpleStringT*)str1, 0) == ch2)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	internal unsafe static std.deque* DequeConstruct(std.deque* o)
	{
		DequeValConstruct((std._Deque_val*)o);
		return o;
	}

	internal unsafe static void DequePushBack(std.deque* o, ATL.CStringT* _Val)
	{
		DequeValPushBack((std._Deque_val*)o, _Val);
	}

	/// <summary>
	/// Builds the end iterator from the sum of the 4-byte fields at offsets 12 and 16: for 3 and 5
	/// the iterator records position 8.
	/// </summary>
	internal unsafe static std._Deque_iterator* DequeEnd(std._Deque_val* o, std._Deque_iterator* p)
	{
		DequeIteratorConstruct((std._Deque_const_iterator*)p, (uint)(*(int*)((nint)o + 12) + *(int*)((nint)o + 16)), (std._Container_base12*)o);
		return p;
	}

	/// <summary>
	/// Copies the base part through IteratorBaseCopy, which attaches to p's container, then the
	/// position word at offset 8.
	/// </summary>
	[SpecialName]
	internal unsafe static std._Deque_const_iterator* DequeIteratorConstruct(std._Deque_const_iterator* o, std._Deque_const_iterator* p)
	{
		IteratorBaseCopy((std._Iterator_base12*)o, (std._Iterator_base12*)p);
		*(int*)((nint)o + 8) = *(int*)((nint)p + 8);
		return o;
	}

	/// <summary>
	/// Starts detached with both base words zero, then copies the container's first word when a
	/// deque is given; a null _Pdeque leaves the iterator tied to nothing but still records _Off.
	/// </summary>
	internal unsafe static std._Deque_const_iterator* DequeIteratorConstruct(std._Deque_const_iterator* o, uint _Off, std._Container_base12* _Pdeque)
	{
		*(int*)o = 0;
		*(int*)((nint)o + 4) = 0;
		if (_Pdeque != null)
		{
			*(int*)o = *(int*)_Pdeque;
		}
		*(int*)((nint)o + 8) = (int)_Off;
		return o;
	}

	/// <summary>
	/// Copy-constructs a string in place at _Pdest through ConstructString; the allocator is not
	/// read.
	/// </summary>
	internal unsafe static void AllocatorConstruct(std.string_allocator* _Alval, ATL.CStringT* _Pdest, ATL.CStringT* _Src)
	{
		ConstructString(_Pdest, _Src);
	}

	/// <summary>
	/// Destroys the string in place without releasing its storage.
	/// </summary>
	internal unsafe static void AllocatorDestroy(std.string_allocator* _Alval, ATL.CStringT* _Pdest)
	{
		StringDestruct(_Pdest);
	}

	/// <summary>
	/// Pointer elements need no construction, so moving them is a raw byte copy through ScalarMove;
	/// the returned pointer is one past the last slot written.
	/// </summary>
	internal unsafe static ATL.CStringT** UninitializedMove(ATL.CStringT** _First, ATL.CStringT** _Last, ATL.CStringT** _Dest, std.pointer_allocator* _Al)
	{
		std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
		return ScalarMove(_First, _Last, _Dest, _Al, tag);
	}

	/// <summary>
	/// Builds the container proxy in place at _Pdest through ProxyConstructAt.
	/// </summary>
	internal unsafe static void ProxyConstruct(std.proxy_allocator* _Alval, std._Container_proxy* _Pdest, std._Container_proxy* _Src)
	{
		ProxyConstructAt(_Alval, _Pdest, _Src);
	}

	/// <summary>
	/// The string value sits 8 bytes into the node, after the two link words.
	/// </summary>
	internal unsafe static void NodeValueDestroy(std._List_nod._Node* o)
	{
		StringDestruct((ATL.CStringT*)((nint)o + 8));
	}

	/// <summary>
	/// Copies the pointer range with memmove and returns the destination advanced by the bytes
	/// copied: three 4-byte entries give 12 bytes and a result at _Dest plus 12. An empty range
	/// copies nothing and returns _Dest.
	/// </summary>
	internal unsafe static ATL.CStringT** ScalarMove(ATL.CStringT** _First, ATL.CStringT** _Last, ATL.CStringT** _Dest, std.pointer_allocator* allocator, std._Scalar_ptr_iterator_tag tag)
	{
		// The span is shifted right by 2 and scaled back by 4, so each entry here occupies 4 bytes
		// and a partial entry is dropped.
		uint byteCount = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
		return (ATL.CStringT**)((nint)memmove(_Dest, _First, byteCount) + (int)byteCount);
	}

	/// <summary>
	/// Copy-constructs a string at _Ptr; a null _Ptr skips construction and counts as done. On a
	/// throw the finally calls the two-argument delete, whose body is empty, so the storage stays
	/// with the caller.
	/// </summary>
	internal unsafe static void ConstructString(ATL.CStringT* _Ptr, ATL.CStringT* _Val)
	{
		ATL.CStringT* place = _Ptr;
		void* memory = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
			}
			else
			{
				StringConstruct(_Ptr, _Val);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)place, memory);
			}
		}
	}

	/// <summary>
	/// Forwards to AllocatorConstructAt, which performs the same in-place copy as ConstructString.
	/// </summary>
	internal unsafe static void AllocatorConstructString(std.string_allocator* _Alval, ATL.CStringT* _Pdest, ATL.CStringT* _Src)
	{
		AllocatorConstructAt(_Alval, _Pdest, _Src);
	}

	/// <summary>
	/// A null _Ptr is skipped; a throwing StringConstruct reaches the empty two-argument delete, so
	/// nothing is released here.
	/// </summary>
	internal unsafe static void AllocatorConstructAt(std.string_allocator* o, ATL.CStringT* _Ptr, ATL.CStringT* _Val)
	{
		ATL.CStringT* place = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
			}
			else
			{
				StringConstruct(_Ptr, _Val);
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)place, _Ptr);
			}
		}
	}

	/// <summary>
	/// Stores a new managed message handler in the handle at the adapter's first word and
	/// initializes it with 69, 0 and the name SignalEditor. The handle must already exist from
	/// HandlerRootInit, because Set only changes its target.
	/// </summary>
	internal unsafe static void InitializeMessageAdapter(DSCMessageAdapter* o)
	{
		HandlerRootSet((HandlerRoot*)o, new dSPACE.Common.MessageHandler.DotNetAdapter.MessageHandlerBase());
		HandlerRootDeref((HandlerRoot*)o).InitializeMessageHandler(69, 0, "SignalEditor");
	}

	/// <summary>
	/// Empty-handle setup for the message handler slot that InitializeMessageAdapter fills.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static HandlerRoot* HandlerRootInit(HandlerRoot* o)
	{
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(System.IntPtr*)o = handle;
		return o;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void HandlerRootFree(HandlerRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Free();
		*(System.IntPtr*)o = System.IntPtr.Zero;
	}

	/// <summary>
	/// Replaces the handler target; the handle stays in place, so readers through Get or Deref see
	/// the new handler.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static HandlerRoot* HandlerRootSet(HandlerRoot* o, dSPACE.Common.MessageHandler.DotNetAdapter.MessageHandlerBase t)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Target = t;
		return o;
	}

	[SecuritySafeCritical]
	internal unsafe static dSPACE.Common.MessageHandler.DotNetAdapter.MessageHandlerBase HandlerRootGet(HandlerRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		return (dSPACE.Common.MessageHandler.DotNetAdapter.MessageHandlerBase)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static dSPACE.Common.MessageHandler.DotNetAdapter.MessageHandlerBase HandlerRootDeref(HandlerRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		return (dSPACE.Common.MessageHandler.DotNetAdapter.MessageHandlerBase)handle.Target;
	}

	/// <summary>
	/// Allocates the handle already pointing at t, like MessageRootInit; EditorMessageRootFree
	/// releases it.
	/// </summary>
	internal unsafe static EditorMessageRoot* EditorMessageRootInit(EditorMessageRoot* o, DSCSignalEditorMessage t)
	{
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(System.IntPtr*)o = handle;
		return o;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void EditorMessageRootFree(EditorMessageRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Free();
		*(System.IntPtr*)o = System.IntPtr.Zero;
	}

	[SecuritySafeCritical]
	internal unsafe static DSCSignalEditorMessage EditorMessageRootGet(EditorMessageRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		return (DSCSignalEditorMessage)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static DSCSignalEditorMessage EditorMessageRootDeref(EditorMessageRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		return (DSCSignalEditorMessage)handle.Target;
	}

	/// <summary>
	/// Copies pSrc into a new BSTR; a null source gives a null string, not an empty one. If the
	/// copy fails, null is stored first and AtlThrow raises the memory exception, so the wrapper is
	/// left holding null.
	/// </summary>
	internal unsafe static ATL.CComBSTR* ComBstrConstruct(ATL.CComBSTR* o, char* pSrc)
	{
		if (pSrc == null)
		{
			*(char**)o = null;
		}
		else
		{
			char* copy = SysAllocString(pSrc);
			*(char**)o = copy;
			if (copy == null)
			{
				AtlThrow(-2147024882);
			}
		}
		return o;
	}

	/// <summary>
	/// Ending an exception link runs AfxTryCleanup; the link argument is not read.
	/// </summary>
	internal unsafe static void ExceptionLinkDestruct(AFX_EXCEPTION_LINK* o)
	{
		AfxTryCleanup();
	}

	/// <summary>
	/// Single-object delete passed by address to ___CxxCallUnwindDelDtor when a constructor in one
	/// of the Create factories throws.
	/// </summary>
	internal unsafe static void DeleteInstance(void* p)
	{
		delete(p);
	}

	/// <summary>
	/// Atomically increments the count at offset 4 and returns the new value, 1 for the first call
	/// on a zeroed count.
	/// </summary>
	internal unsafe static int DocumentAddRef(ATL.IDocument* o)
	{
		return InterlockedIncrement((int*)((nint)o + 4));
	}

	/// <summary>
	/// Returns the pointer stored at offset 8 of the document adapter.
	/// </summary>
	internal unsafe static void* GetAdapterDocument(CDocument.CDocumentAdapter* o)
	{
		return *(void**)((nint)o + 8);
	}

	/// <summary>
	/// These six document hooks have empty bodies; calling them has no effect.
	/// </summary>
	internal unsafe static void DocumentNotify1(CDocument* o)
	{
	}

	internal unsafe static void DocumentNotify2(CDocument* o)
	{
	}

	internal unsafe static void DocumentNotify3(CDocument* o)
	{
	}

	internal unsafe static void DocumentNotify4(CDocument* o)
	{
	}

	internal unsafe static void DocumentNotify5(CDocument* o)
	{
	}

	internal unsafe static void DocumentNotify6(CDocument* o)
	{
	}

	/// <summary>
	/// Reads the application pointer from offset 4 of the module state that AfxGetModuleState
	/// returns, so the result depends on which module state is current.
	/// </summary>
	internal unsafe static CWinApp* AfxGetApp()
	{
		return *(CWinApp**)((nint)AfxGetModuleState() + 4);
	}

	/// <summary>
	/// The modified flag is the int at offset 72; DocumentSetModifiedFlag writes the same slot with
	/// bModified unchanged.
	/// </summary>
	internal unsafe static int DocumentIsModified(CDocument* o)
	{
		return *(int*)((nint)o + 72);
	}

	internal unsafe static void DocumentSetModifiedFlag(CDocument* o, int bModified)
	{
		*(int*)((nint)o + 72) = bModified;
	}

	/// <summary>
	/// Null-safe read of the pointer at offset 44; a null thread gives null.
	/// </summary>
	internal unsafe static void* GetThreadMainWindow(CWinThread* o)
	{
		void* result;
		if (o == null)
		{
			result = null;
		}
		else
		{
			result = *(void**)((nint)o + 44);
		}
		return result;
	}

	/// <summary>
	/// Builds from a null-terminated wide string that BstrDataConstruct copies; allocation failure
	/// is handled as in the other overloads.
	/// </summary>
	internal unsafe static _bstr_t* BstrConstruct(_bstr_t* o, char* s)
	{
		_bstr_t.Data_t* memory = (_bstr_t.Data_t*)@new(12u);
		bool constructed = false;
		_bstr_t.Data_t* data;
		try
		{
			if (memory != null)
			{
				data = BstrDataConstruct(memory, s);
			}
			else
			{
				data = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(memory);
			}
		}
		*(_bstr_t.Data_t**)o = data;
		if (data == null)
		{
			_com_issue_error(-2147024882);
		}
		return o;
	}

	/// <summary>
	/// A null s yields a null copy without error, while a failed copy of a real string raises the
	/// memory error; the count and cache are already set before that check.
	/// </summary>
	internal unsafe static _bstr_t.Data_t* BstrDataConstruct(_bstr_t.Data_t* o, char* s)
	{
		*(int*)((nint)o + 4) = 0;
		*(int*)((nint)o + 8) = 1;
		char* copy = SysAllocString(s);
		*(char**)o = copy;
		if (copy == null && s != null)
		{
			_com_issue_error(-2147024882);
		}
		return o;
	}

	/// <summary>
	/// Factory for a 224-byte file document: a null allocation gives null, and a throwing
	/// constructor hands the block to ___CxxCallUnwindDelDtor with DeleteInstance, which frees it
	/// as the exception continues.
	/// </summary>
	internal unsafe static CObject* CreateFileDocument()
	{
		FileDocument* memory = (FileDocument*)@new(224u);
		bool constructed = false;
		FileDocument* result;
		try
		{
			if (memory != null)
			{
				result = FileDocumentConstruct(memory);
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&DeleteInstance, memory);
			}
		}
		return (CObject*)result;
	}

	/// <summary>
	/// Reports the base document's runtime class as the base of this type.
	/// </summary>
	internal unsafe static CRuntimeClass* GetFileDocumentBaseClass()
	{
		return DocumentGetThisClass();
	}

	/// <summary>
	/// Same factory shape for the 232-byte signal editor document; its last 4 bytes, at offset 228,
	/// hold the GC handle for the navigator item.
	/// </summary>
	internal unsafe static CObject* CreateSignalEditorDocument()
	{
		DSCSignalEditorDocument* memory = (DSCSignalEditorDocument*)@new(232u);
		bool constructed = false;
		DSCSignalEditorDocument* result;
		try
		{
			if (memory != null)
			{
				result = SignalEditorDocumentConstruct(memory);
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&DeleteInstance, memory);
			}
		}
		return (CObject*)result;
	}

	/// <summary>
	/// Returns the same message map whatever o is.
	/// </summary>
	internal unsafe static AFX_MSGMAP* GetDocumentMessageMap(DSCSignalEditorDocument* o)
	{
		return GetDocumentThisMessageMap();
	}

	/// <summary>
	/// Stores the item in the handle at offset 228; the handle must already exist, since only its
	/// target is replaced.
	/// </summary>
	internal unsafe static void SetDocumentItem(DSCSignalEditorDocument* o, dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem Item)
	{
		ItemRootSet((ItemRoot*)((nint)o + 228), Item);
	}

	/// <summary>
	/// Returns null while no item has been set.
	/// </summary>
	internal unsafe static dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem GetDocumentItem(DSCSignalEditorDocument* o)
	{
		return ItemRootGet((ItemRoot*)((nint)o + 228));
	}

	/// <summary>
	/// Returns DocumentSaveModified's result as is; the item whose view gets closed is read from
	/// the handle at offset 228.
	/// </summary>
	internal unsafe static int SaveModifiedAndClose(DSCSignalEditorDocument* o)
	{
		// The view is closed only when DocumentSaveModified reports success. A cancelled save keeps
		// the document and its view open.
		int result = DocumentSaveModified((CDocument*)o);
		if (result != 0)
		{
			CloseElementView(GetSignalEditorHelper(), ItemRootGet((ItemRoot*)((nint)o + 228)));
		}
		return result;
	}

	/// <summary>
	/// Normalizes the base open result: any nonzero value becomes 1, and zero stays 0.
	/// </summary>
	internal unsafe static int OpenDocument(DSCSignalEditorDocument* o, char* lpszPathName)
	{
		int result;
		if (DocumentOnOpenDocument((CDocument*)o, lpszPathName) != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static void SetDocumentPathName(FileDocument* o, char* pszPathName, int bAddToMRU)
	{
		// The base call is always made without adding to the recent-file list. That step runs
		// separately through AddToRecentFileList when it is requested.
		DocumentSetPathName((CDocument*)o, pszPathName, 0);
		if (bAddToMRU != 0)
		{
			AddToRecentFileList(o);
		}
	}

	/// <summary>
	/// Reads a base address stored 176 bytes before o; when it is nonzero, the container lies 176
	/// bytes past that address and receives the file's current state. A zero address means there is
	/// no container, and nothing is updated.
	/// </summary>
	internal unsafe static void UpdateContainerEntry(FileDocument* o)
	{
		DSCAbstractManagedFileContainer* container;
		// The slot is read as a 4-byte int and then used as an address.
		int owner = *(int*)((nint)o - 176);
		if (owner != 0)
		{
			container = (DSCAbstractManagedFileContainer*)((nint)owner + 176);
		}
		else
		{
			container = null;
		}
		if (container != null)
		{
			ContainerUpdateEntry(container, ManagedFileGetState((DSCAbstractManagedFile*)o));
		}
	}

	/// <summary>
	/// Finds the container the same way as UpdateContainerEntry, then refreshes it as a whole
	/// instead of updating one entry.
	/// </summary>
	internal unsafe static void RefreshContainer(FileDocument* o)
	{
		DSCAbstractManagedFileContainer* container;
		int owner = *(int*)((nint)o - 176);
		if (owner != 0)
		{
			container = (DSCAbstractManagedFileContainer*)((nint)owner + 176);
		}
		else
		{
			container = null;
		}
		if (container != null)
		{
			ContainerRefresh(container);
		}
	}

	/// <summary>
	/// Both query hooks return 0 unconditionally.
	/// </summary>
	internal unsafe static int FileDocumentQuery1(FileDocument* o)
	{
		return 0;
	}

	internal unsafe static int FileDocumentQuery2(FileDocument* o)
	{
		return 0;
	}

	/// <summary>
	/// The path string sits 180 bytes before o. An empty path gives false without touching the file
	/// system; otherwise the attribute bit with value 1, the read-only attribute, decides.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFileReadOnly(FileDocument* o)
	{
		int result;
		ATL.CSimpleStringT* path = (ATL.CSimpleStringT*)((nint)o - 180);
		if (!StringIsEmpty(path) && (GetFileAttributesW(StringGetString(path)) & 1u) != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Empty-handle setup for the item slot at offset 228 of the signal editor document.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ItemRoot* ItemRootInit(ItemRoot* o)
	{
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(System.IntPtr*)o = handle;
		return o;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void ItemRootFree(ItemRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Free();
		*(System.IntPtr*)o = System.IntPtr.Zero;
	}

	/// <summary>
	/// Replaces the item target of the existing handle, which SetDocumentItem relies on.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ItemRoot* ItemRootSet(ItemRoot* o, dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem t)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Target = t;
		return o;
	}

	[SecuritySafeCritical]
	internal unsafe static dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem ItemRootGet(ItemRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		return (dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem)handle.Target;
	}

	/// <summary>
	/// Sends synchronously to the window handle at offset 32 and returns the message result; the
	/// window must already have a handle.
	/// </summary>
	internal unsafe static int WindowSendMessage(CWnd* o, uint message, uint wParam, int lParam)
	{
		return SendMessageW(*(HWND__**)((nint)o + 32), message, wParam, lParam);
	}

	/// <summary>
	/// Asks the system for the parent handle and maps it back to a window object through
	/// WindowFromHandle.
	/// </summary>
	internal unsafe static CWnd* WindowGetParent(CWnd* o)
	{
		return WindowFromHandle(GetParent(*(HWND__**)((nint)o + 32)));
	}

	internal unsafe static DSCSignalEditorHelper* GetSignalEditorHelper()
	{
		// This is the same lazy pattern for the helper in signalEditorHelper: created once on first
		// use, with a null allocation retried on the next call.
		if (signalEditorHelper == null)
		{
			// The helper needs 8 bytes; its word at offset 4 is the message adapter pointer that
			// GetMessageAdapter reads.
			DSCSignalEditorHelper* memory = (DSCSignalEditorHelper*)@new(8u);
			bool constructed = false;
			DSCSignalEditorHelper* helper;
			try
			{
				if (memory != null)
				{
					helper = SignalEditorHelperConstruct(memory);
				}
				else
				{
					helper = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete(memory);
				}
			}
			signalEditorHelper = helper;
		}
		return signalEditorHelper;
	}

	/// <summary>
	/// Reads the adapter pointer at offset 4 with no null check, so o must be a constructed helper.
	/// </summary>
	internal unsafe static DSCMessageAdapter* GetMessageAdapter(DSCSignalEditorHelper* o)
	{
		return *(DSCMessageAdapter**)((nint)o + 4);
	}

	/// <summary>
	/// Opens a view by item type and returns 0 on success, 1 otherwise. Type 38 is opened as a
	/// signal set and type 39 as a signal generator, which asks GetElementView with true; any other
	/// type returns 1. The controller is told the element is open only after the open, the view
	/// lookup and the show call all succeed.
	/// </summary>
	internal unsafe static int OpenElementView(DSCSignalEditorHelper* o, dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem managedItem)
	{
		int result = 1;
		switch (managedItem.Type)
		{
		case 38:
		{
			ASAM.HILAPI.Interfaces.Common.Signal.ISignalDescriptionSet signalSet = dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.OpenSignalSet(managedItem);
			if (signalSet != null)
			{
				// A null view leaves the result at 1 and the element is not reported as opened.
				DSCSignalEditorView* view = GetElementView(o, managedItem, false);
				if (view != null && ShowSignalSet(view, signalSet) != 0)
				{
					dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.NotifyOpenCloseElement(managedItem, true);
					result = 0;
				}
			}
			break;
		}
		case 39:
		{
			ASAM.HILAPI.Interfaces.MAPort.Stimulus.ISignalGenerator signalGenerator = dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.OpenSignalGenerator(managedItem);
			if (signalGenerator != null)
			{
				DSCSignalEditorView* view = GetElementView(o, managedItem, true);
				if (view != null && ShowSignalGenerator(view, signalGenerator) != 0)
				{
					dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.NotifyOpenCloseElement(managedItem, true);
					result = 0;
				}
			}
			break;
		}
		}
		return result;
	}

	/// <summary>
	/// Returns the managed navigator item behind the native COM pointer that the host handed in.
	/// The native pointer must be a live COM object.
	/// </summary>
	internal unsafe static dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem ToManagedItem(DSCSignalEditorHelper* o, ProjectExperimentInternalLib5.IDSNavigatorItem* nativeItem)
	{
		System.IntPtr iUnknown = new System.IntPtr(nativeItem);
		return (dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(iUnknown);
	}

	/// <summary>
	/// The bool from SaveElementItem is dropped, so a failed save is not reported here.
	/// </summary>
	internal unsafe static void SaveElementItem(DSCSignalEditorHelper* o, dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item)
	{
		dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.SaveElementItem(item);
	}

	internal unsafe static void CloseElementView(DSCSignalEditorHelper* o, dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item)
	{
		dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.CloseElementView(item);
	}

	/// <summary>
	/// Compares str1 with str2's character buffer; equal when StringCompare returns 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringEquals(ATL.CStringT* str1, ATL.CStringT* str2)
	{
		return StringCompare(str1, StringGetString((ATL.CSimpleStringT*)str2)) == 0;
	}

	/// <summary>
	/// Null-safe read of the window handle at offset 32; a null window gives a null handle.
	/// </summary>
	internal unsafe static HWND__* GetSafeHwnd(CWnd* o)
	{
		HWND__* result;
		if (o == null)
		{
			result = null;
		}
		else
		{
			result = *(HWND__**)((nint)o + 32);
		}
		return result;
	}

	/// <summary>
	/// Factory for a 128-byte base view, with the same null and unwind handling as the document
	/// factories.
	/// </summary>
	internal unsafe static CObject* CreateBaseView()
	{
		BaseView* memory = (BaseView*)@new(128u);
		bool constructed = false;
		BaseView* result;
		try
		{
			if (memory != null)
			{
				result = BaseViewConstruct(memory);
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&DeleteInstance, memory);
			}
		}
		return (CObject*)result;
	}

	/// <summary>
	/// Reports the base view class as this type's base.
	/// </summary>
	internal unsafe static CRuntimeClass* GetBaseViewClass()
	{
		return ViewGetThisClass();
	}

	/// <summary>
	/// 132 bytes: the base view's 128 plus the control handle slot at offset 128; creation and
	/// unwind follow CreateBaseView.
	/// </summary>
	internal unsafe static CObject* CreateSignalEditorView()
	{
		DSCSignalEditorView* memory = (DSCSignalEditorView*)@new(132u);
		bool constructed = false;
		DSCSignalEditorView* result;
		try
		{
			if (memory != null)
			{
				result = SignalEditorViewConstruct(memory);
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&DeleteInstance, memory);
			}
		}
		return (CObject*)result;
	}

	/// <summary>
	/// Returns the same message map whatever o is.
	/// </summary>
	internal unsafe static AFX_MSGMAP* GetViewMessageMap(DSCSignalEditorView* o)
	{
		return GetViewThisMessageMap();
	}

	/// <summary>
	/// Has an empty body; the view draws nothing itself.
	/// </summary>
	internal unsafe static void ViewOnDraw(DSCSignalEditorView* o, CDC* pDC)
	{
	}

	/// <summary>
	/// Runs default window processing first, then stretches the hosted control over the new client
	/// size from the top-left corner, with the final 1 asking MoveWindow to repaint. For 800 by 600
	/// the control moves to 0,0 with width 800 and height 600. Without a control, only the default
	/// processing runs.
	/// </summary>
	internal unsafe static void ViewOnSize(DSCSignalEditorView* o, uint nType, int cx, int cy)
	{
		WindowDefault((CWnd*)o);
		ControlRoot* control = (ControlRoot*)((nint)o + 128);
		if (ControlRootGet(control) != null)
		{
			System.IntPtr handle = ControlRootDeref(control).Handle;
			MoveWindow((HWND__*)handle.ToPointer(), 0, 0, cx, cy, 1);
		}
	}

	/// <summary>
	/// Gives the hosted control a fresh description set from the data controller, then calls Init,
	/// in that order. The control must already be set in the slot at offset 128, because Deref is
	/// used without a null check.
	/// </summary>
	internal unsafe static void InitializeView(DSCSignalEditorView* o)
	{
		ControlRoot* control = (ControlRoot*)((nint)o + 128);
		ControlRootDeref(control).SignalDescriptionSet = (HILAPI.dSPACE.Extensions.IDSSignalDescriptionSet)(object)HILAPI.dSPACE.Signal.DataController.Instance.CreateSignalDescriprionSet();
		ControlRootDeref(control).Init();
	}

	/// <summary>
	/// Returns 1 and makes the control the controller's active view only when the control exists
	/// and displays the set; otherwise returns 0 and leaves the active view unchanged.
	/// </summary>
	internal unsafe static int ShowSignalSet(DSCSignalEditorView* o, ASAM.HILAPI.Interfaces.Common.Signal.ISignalDescriptionSet signalSet)
	{
		ControlRoot* control = (ControlRoot*)((nint)o + 128);
		if (ControlRootGet(control) != null)
		{
			ControlRootDeref(control).SignalDescriptionSet = (HILAPI.dSPACE.Extensions.IDSSignalDescriptionSet)(object)signalSet;
			if (ControlRootDeref(control).ShowSignalDescriptionSet())
			{
				dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.ActiveView = ControlRootGet(control);
				return 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// Assigns the generator, then displays through the same ShowSignalDescriptionSet call used for
	/// sets; the result and active-view update follow ShowSignalSet.
	/// </summary>
	internal unsafe static int ShowSignalGenerator(DSCSignalEditorView* o, ASAM.HILAPI.Interfaces.MAPort.Stimulus.ISignalGenerator signalGen)
	{
		ControlRoot* control = (ControlRoot*)((nint)o + 128);
		if (ControlRootGet(control) != null)
		{
			ControlRootDeref(control).SignalGenerator = signalGen;
			if (ControlRootDeref(control).ShowSignalDescriptionSet())
			{
				dSPACE.SignalEditor.ControlDeskAdapter.AdapterController.Instance.ActiveView = ControlRootGet(control);
				return 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// The base view's drawing and three notification hooks have empty bodies.
	/// </summary>
	internal unsafe static void BaseViewOnDraw(BaseView* o, CDC* p)
	{
	}

	internal unsafe static void BaseViewNotify1(BaseView* o)
	{
	}

	internal unsafe static void BaseViewNotify2(BaseView* o)
	{
	}

	internal unsafe static void BaseViewNotify3(BaseView* o)
	{
	}

	/// <summary>
	/// Returns null, so the base view supplies no text.
	/// </summary>
	internal unsafe static char* BaseViewGetText(BaseView* o)
	{
		return null;
	}

	/// <summary>
	/// Empty-handle setup for the control slot; the overload below allocates it with a control
	/// already set.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ControlRoot* ControlRootInit(ControlRoot* o)
	{
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(System.IntPtr*)o = handle;
		return o;
	}

	/// <summary>
	/// Allocates the handle already pointing at t, so no ControlRootSet call is needed afterwards.
	/// </summary>
	internal unsafe static ControlRoot* ControlRootInit(ControlRoot* o, dSPACE.SignalEditor.ViewLibrary.SignalDescriptionSetControl t)
	{
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(System.IntPtr*)o = handle;
		return o;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void ControlRootFree(ControlRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Free();
		*(System.IntPtr*)o = System.IntPtr.Zero;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ControlRoot* ControlRootSet(ControlRoot* o, dSPACE.SignalEditor.ViewLibrary.SignalDescriptionSetControl t)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Target = t;
		return o;
	}

	/// <summary>
	/// Copies the control from another root; both roots keep separate handles to the same control,
	/// so each must be freed on its own.
	/// </summary>
	internal unsafe static ControlRoot* ControlRootSet(ControlRoot* o, ControlRoot* r)
	{
		dSPACE.SignalEditor.ViewLibrary.SignalDescriptionSetControl target = ControlRootGet(r);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Target = target;
		return o;
	}

	/// <summary>
	/// Returns null while no control is set, the test ViewOnSize and the Show methods make before
	/// using it.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static dSPACE.SignalEditor.ViewLibrary.SignalDescriptionSetControl ControlRootGet(ControlRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		return (dSPACE.SignalEditor.ViewLibrary.SignalDescriptionSetControl)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static dSPACE.SignalEditor.ViewLibrary.SignalDescriptionSetControl ControlRootDeref(ControlRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		return (dSPACE.SignalEditor.ViewLibrary.SignalDescriptionSetControl)handle.Target;
	}

	/// <summary>
	/// Records whether the module is a DLL in the first word and its instance handle in the second,
	/// then calls InternalDllMain with 1 only for a DLL. PostDllMainDestruct tests the same first
	/// word, so its call with 0 pairs with this one.
	/// </summary>
	internal unsafe static PostDllMain* PostDllMainConstruct(PostDllMain* o)
	{
		*(int*)o = 0;
		*(int*)o = AfxIsModuleDll();
		HINSTANCE__* instance = AfxGetInstanceHandleHelper();
		*(HINSTANCE__**)((nint)o + 4) = instance;
		if (*(int*)o != 0)
		{
			InternalDllMain(instance, 1u, null);
		}
		return o;
	}

	internal unsafe static void PostDllMainDestruct(PostDllMain* o)
	{
		if (*(int*)o != 0)
		{
			InternalDllMain(*(HINSTANCE__**)((nint)o + 4), 0u, null);
		}
	}

	/// <summary>
	/// Calls RawDllMain with 1 and null instance and reserved arguments, then returns the same
	/// object.
	/// </summary>
	internal unsafe static PostRawDllMain* PostRawDllMainConstruct(PostRawDllMain* o)
	{
		RawDllMain(null, 1u, null);
		return o;
	}

	/// <summary>
	/// Calls RawDllMain with 1 now and queues UninitializeRawDllMain, which calls it with 0, so the
	/// second call happens during teardown.
	/// </summary>
	internal unsafe static void InitializeRawDllMain()
	{
		RawDllMain(null, 1u, null);
		_atexit_m(&UninitializeRawDllMain);
	}

	internal unsafe static void UninitializeRawDllMain()
	{
		RawDllMain(null, 0u, null);
	}

	/// <summary>
	/// Decides from the two recorded native reasons, where uint.MaxValue means nothing was
	/// recorded. An unrecorded DllMain reason allows initialization, and so does any recorded
	/// vcclrit reason. Otherwise it is allowed unless the DllMain reason is 1 or 0: a recorded 2
	/// returns true, a recorded 1 returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanInitialize()
	{
		int dllMainReasonSet;
		if (__native_dllmain_reason == uint.MaxValue)
		{
			dllMainReasonSet = 0;
		}
		else
		{
			dllMainReasonSet = 1;
		}
		if (dllMainReasonSet == 0)
		{
			return true;
		}
		int vcclritReasonSet;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			vcclritReasonSet = 0;
		}
		else
		{
			vcclritReasonSet = 1;
		}
		if (vcclritReasonSet != 0)
		{
			return true;
		}
		int result;
		if (__native_dllmain_reason != 1 && __native_dllmain_reason != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Never returns normally; it wraps both the original load failure and the later cleanup
	/// failure so neither is lost.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	/// <summary>
	/// Copies the native GUID field by field: a 4-byte value at 0, two 2-byte values at 4 and 6,
	/// then the eight bytes at offsets 8 through 15.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static System.Guid ToGuid(_GUID* guid)
	{
		System.Guid result = new System.Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
		return result;
	}

	/// <summary>
	/// Ignores cookie and returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCookie(void* cookie)
	{
		System.GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Reads flags and native startup state only and changes nothing.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		int result;
		// Initialization is needed when the per-domain part has not run yet
		// (perAppDomainInitialized). It is also needed when the per-process part
		// (perProcessInitialized) has not run and native startup is still uninitialized.
		if ((HasPerAppDomainInitializers() && !perAppDomainInitialized) || (HasPerProcessInitializers() && !perProcessInitialized && __native_startup_state == __enative_startup_state.__uninitialized))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Each Reset helper returns one flag or progress marker to its starting value: 0, false or
	/// NotRunning.
	/// </summary>
	internal static void ResetUnloadRegistered()
	{
		unloadRegistered = 0;
	}

	internal static void ResetUnloadHandled()
	{
		unloadHandled = 0;
	}

	internal static void ResetInitializedFlag()
	{
		isInitialized = false;
	}

	internal static void ResetPerAppDomainInitProgress()
	{
		perAppDomainInitProgress = Progress.State.NotRunning;
	}

	internal static void ResetNativeInitProgress()
	{
		nativeInitProgress = Progress.State.NotRunning;
	}

	internal static void ResetPerProcessInitProgress()
	{
		perProcessInitProgress = Progress.State.NotRunning;
	}

	internal static void ResetVtableInitProgress()
	{
		vtableInitProgress = Progress.State.NotRunning;
	}

	/// <summary>
	/// Stores the failure text that Initialize reports if the default-domain initializers throw,
	/// then runs them.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* o)
	{
		MessageTextRootSet((MessageTextRoot*)o, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		RunDefaultDomainInitializers();
	}

	/// <summary>
	/// Updates the failure text, then subscribes DomainUnload to the module uninitializer so domain
	/// teardown reaches it.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(LanguageSupport* o)
	{
		MessageTextRootSet((MessageTextRoot*)o, "The C++ module failed to load during registration for the unload events.\n");
		EventHandler handler = DomainUnload;
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Runs the per-domain exit callbacks; Cleanup uses it when a load fails.
	/// </summary>
	[SecurityCritical]
	internal static void CallAppExitCallback()
	{
		_app_exit_callback();
	}

	[SecurityCritical]
	internal unsafe static int UninitializeNative(void* cookie)
	{
		// The per-domain flag is cleared after the exit callbacks, so a later load in the same
		// domain initializes again. The CRT exit and the native state reset run only if this
		// domain started the native part (nativeInitializedHere).
		_exit_callback();
		perAppDomainInitialized = false;
		if (nativeInitializedHere)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			nativeInitializedHere = false;
		}
		// The per-process flag is cleared whether or not this domain did the native shutdown.
		perProcessInitialized = false;
		return 0;
	}

	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object source, System.EventArgs arguments)
	{
		// Acts only after registration, and the Exchange lets only the first call through: it sets
		// unloadHandled to 1 and sees the old 0, while any later call sees 1 and returns.
		if (unloadRegistered != 0 && System.Threading.Interlocked.Exchange(ref unloadHandled, 1) == 0)
		{
			// domainCount counts the domains that have initialized. The domain that brings it to
			// zero also runs the process-wide teardown in UninitializeDefaultDomain.
			bool lastDomain = System.Threading.Interlocked.Decrement(ref domainCount) == 0;
			_app_exit_callback();
			if (lastDomain)
			{
				UninitializeDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Undoes the domain count that Initialize added before a failed load: it runs the exit
	/// callbacks and, for the last domain, the default-domain teardown. Any exception raised here
	/// is rethrown through ThrowNestedModuleLoadException together with the original failure.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void Cleanup(LanguageSupport* o, System.Exception innerException)
	{
		try
		{
			bool lastDomain = System.Threading.Interlocked.Decrement(ref domainCount) == 0;
			CallAppExitCallback();
			if (lastDomain)
			{
				UninitializeDefaultDomain();
			}
		}
		catch (System.Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			// A throw that is not an Exception has no object to carry, so null is passed as the
			// nested failure.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Creates the empty message-text handle at the start of the support object; later Set calls
	/// change only its text, and LanguageSupportDestruct frees it.
	/// </summary>
	[SecurityCritical]
	internal unsafe static LanguageSupport* LanguageSupportConstruct(LanguageSupport* o)
	{
		MessageTextRootInit((MessageTextRoot*)o);
		return o;
	}

	[SecurityCritical]
	internal unsafe static void LanguageSupportDestruct(LanguageSupport* o)
	{
		MessageTextRootFree((MessageTextRoot*)o);
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void Initialize(LanguageSupport* o)
	{
		// counted records whether this domain's increment happened, so the catch blocks undo it
		// only in that case.
		bool counted = false;
		System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			MessageTextRootSet((MessageTextRoot*)o, "The C++ module failed to load.\n");
			// The increment sits in the finally of a constrained region, so a thread abort cannot
			// separate it from setting counted.
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				System.Threading.Interlocked.Increment(ref domainCount);
				counted = true;
			}
			// If RunLoadStages throws, the catch blocks below roll back the domain count and rethrow
			// as ModuleLoadException. The message is whatever text was stored last, so each stage
			// overwrites it before it does its work.
			RunLoadStages(o);
		}
		catch (System.Exception innerException)
		{
			if (counted)
			{
				Cleanup(o, innerException);
			}
			// The exception carries the last stored message text, naming the stage that was
			// running.
			throw new ModuleLoadException(MessageTextRootGet((MessageTextRoot*)o), innerException);
		}
		catch
		{
			if (counted)
			{
				Cleanup(o, null);
			}
			throw new ModuleLoadException(MessageTextRootGet((MessageTextRoot*)o), null);
		}
	}

	/// <summary>
	/// Empty-handle setup for the failure text that each load stage overwrites.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static MessageTextRoot* MessageTextRootInit(MessageTextRoot* o)
	{
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(System.IntPtr*)o = handle;
		return o;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void MessageTextRootFree(MessageTextRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Free();
		*(System.IntPtr*)o = System.IntPtr.Zero;
	}

	/// <summary>
	/// Replaces the stored text; Initialize reads it back when building ModuleLoadException.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static MessageTextRoot* MessageTextRootSet(MessageTextRoot* o, string t)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		handle.Target = t;
		return o;
	}

	[SecuritySafeCritical]
	internal unsafe static string MessageTextRootGet(MessageTextRoot* o)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(*(System.IntPtr*)o);
		return (string)handle.Target;
	}

	/// <summary>
	/// Turns the stored pointer back into a boxed GCHandle; a null lockHandle gives null.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static System.ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			System.IntPtr handle = new System.IntPtr(lockHandle);
			return System.Runtime.InteropServices.GCHandle.FromIntPtr(handle);
		}
		return null;
	}

	/// <summary>
	/// True when GetLockObject returns an object, false otherwise.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		int result;
		if (GetLockObject() == null)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void AddLockReference()
	{
		// The lock object is created on the first reference only. lockHandle is cleared before
		// SetLockObject installs the new object, and the count restarts from 0.
		if (!IsLockInitialized())
		{
			lockHandle = null;
			SetLockObject(new object());
			lockReferenceCount = 0;
		}
		// Each call, the first included, adds one reference; ReleaseLockReference removes one.
		lockReferenceCount++;
	}

	/// <summary>
	/// Enters the monitor only when the lock object exists and reports whether it did;
	/// _atexit_helper does its work and calls ExitLock only after a true result.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnterLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			System.Threading.Monitor.Enter(GetLockObject());
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Leaves the monitor if the object exists; the thread must hold it from EnterLock, otherwise
	/// Monitor.Exit throws.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ExitLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			System.Threading.Monitor.Exit(GetLockObject());
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds a reference, creating the object on the first one, and reports whether a lock object
	/// now exists.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockReference();
		return IsLockInitialized();
	}

	/// <summary>
	/// Drops one reference and frees the object when none remain: after two InitializeLock calls,
	/// the first release leaves 1 and keeps the object, and the second frees it.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockReference()
	{
		lockReferenceCount--;
		if (lockReferenceCount == 0)
		{
			FreeLockObject();
		}
	}

	/// <summary>
	/// Appends func to an exit list given as a capacity in entries plus encoded begin and end
	/// pointers. Under the lock it decodes both, grows the block when full, stores func, advances
	/// end and encodes both back. Returns 0 when func was stored and -1 for a null func, a missing
	/// lock object, or when no reallocation can make room.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		if (func == null)
		{
			return -1;
		}
		delegate*<void> registered = null;
		if (EnterLock())
		{
			try
			{
				delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
				delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
				// usedBytes is the span already filled. Each entry is a function pointer, so
				// usedBytes / sizeof(delegate*<void>) is the number of registered entries.
				int usedBytes = (int)((nint)end - (nint)begin);
				// The block counts as full when the entry count exceeds capacity minus 1: with
				// capacity 32, 31 stored entries still leave room, while 32 stored entries trigger
				// growth.
				if (*__pexit_list_size - 1 < (uint)usedBytes / (uint)sizeof(delegate*<void>))
				{
					try
					{
						// The list grows by its current byte size, capped at 512 entries. For
						// example, 32 entries double to 64. At 1024 entries it grows by only 512.
						uint currentBytes = *__pexit_list_size * (uint)sizeof(delegate*<void>);
						uint growBytes = ((currentBytes >= 512 * sizeof(delegate*<void>)) ? 512u * (uint)sizeof(delegate*<void>) : currentBytes);
						System.IntPtr newSize = new System.IntPtr((int)(currentBytes + growBytes));
						System.IntPtr oldBlock = new System.IntPtr((void*)begin);
						System.IntPtr newBlock = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(oldBlock, newSize);
						// end keeps its byte distance from begin inside the new block, because the
						// old pointers are no longer valid after the move.
						end = (delegate*<void>*)((nint)newBlock.ToPointer() + (nint)usedBytes);
						begin = (delegate*<void>*)newBlock.ToPointer();
						uint size = *__pexit_list_size;
						// Capacity in entries grows by the same amount as the bytes, capped at 512
						// entries, keeping the count in step with the block.
						uint growEntries = ((size <= 512) ? size : 512u);
						*__pexit_list_size = size + growEntries;
					}
					catch (System.OutOfMemoryException)
					{
						// When the large growth fails, a second, smaller reallocation is tried. If
						// that one also throws, the outer catch swallows it and the function
						// returns -1 without registering func.
						// The block grows by 4 entries, the same 4 that the size counts below.
						System.IntPtr smallerSize = new System.IntPtr((int)((*__pexit_list_size + 4) * sizeof(delegate*<void>)));
						System.IntPtr oldBlock = new System.IntPtr((void*)begin);
						System.IntPtr newBlock = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(oldBlock, smallerSize);
						// end is rebased to the new block plus its old offset from begin, the same
						// position the first path computes.
						end = (delegate*<void>*)((nint)newBlock.ToPointer() - (nint)begin + (nint)end);
						begin = (delegate*<void>*)newBlock.ToPointer();
						*__pexit_list_size += 4;
					}
				}
				*end = func;
				// Advances past the stored slot, which is one function pointer entry.
				end = (delegate*<void>*)((nint)end + sizeof(delegate*<void>));
				// registered is set only after func is stored, so any throw before this point
				// leads to -1.
				registered = func;
				*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
				*__ponexitend_e = (delegate*<void>*)EncodePointer(end);
			}
			catch (System.OutOfMemoryException)
			{
			}
			finally
			{
				// This finally is reached only after EnterLock returned true, so Enter and Exit
				// stay paired.
				ExitLock();
			}
		}
		int result;
		if (registered == null)
		{
			result = -1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Sets up the module exit list: it needs the lock first, then allocates room for 32 entries.
	/// Returns 1 when the list exists and 0 when no lock object could be set up, leaving the list
	/// fields untouched.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (InitializeLock())
		{
			// The block holds 32 function pointer entries, matching the initial size of 32. Both
			// begin and end start at the same encoded pointer, meaning the list is empty.
			System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(32 * sizeof(delegate*<void>));
			__onexitbegin_m = (delegate*<void>*)EncodePointer(block.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the per-domain list in the app_domain fields, but it returns 1 even when the
	/// lock could not be set up and no block was allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (InitializeLock())
		{
			System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(32 * sizeof(delegate*<void>));
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Identifies this module through the module that contains the ThisModule type.
	/// </summary>
	[DebuggerStepThrough]
	internal static System.ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer value as a metadata method token, resolves it in this module and returns
	/// the method's native entry point; a token this module does not define makes
	/// ResolveMethodHandle throw.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		System.ModuleHandle moduleHandle = GetThisModuleHandle();
		System.RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		System.IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
