// Stand-in for the C++/CLI start-up that every mixed-mode C++ module carries: the start-up state,
// the exit lists, the module lock, the unload events and the stages that load the module. The
// module's own initializer tables live in src (Module1.Start.cs).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>Holds the GCHandle of the message text that a failed load reports.</summary>
internal struct LanguageSupport
{
	private IntPtr messageText;
}

internal enum __enative_startup_state
{
	__uninitialized,
	__initializing,
	__initialized
}

internal class ThisModule
{
}

internal class ModuleLoadException : Exception
{
	public ModuleLoadException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}

internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
	public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
		: base(message, innerException)
	{
		NestedException = nestedException;
	}

	public Exception NestedException { get; }
}

/// <summary>Calls its handlers once, newest first, on the first of DomainUnload and ProcessExit.</summary>
internal class ModuleUninitializer
{
	internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

	private readonly List<EventHandler> handlers = new List<EventHandler>();

	private int ran;

	private ModuleUninitializer()
	{
		AppDomain.CurrentDomain.DomainUnload += Run;
		AppDomain.CurrentDomain.ProcessExit += Run;
	}

	internal void AddHandler(EventHandler handler)
	{
		lock (handlers)
		{
			handlers.Add(handler);
		}
	}

	private void Run(object source, EventArgs arguments)
	{
		if (Interlocked.Exchange(ref ran, 1) == 0)
		{
			for (int i = handlers.Count - 1; i >= 0; i--)
			{
				handlers[i](source, arguments);
			}
		}
	}
}

internal partial class Module1
{
	/// <summary>The per-domain initializers have run.</summary>
	[FixedAddressValueType]
	internal static bool perAppDomainInitialized;

	/// <summary>The per-process initializers have run.</summary>
	[FixedAddressValueType]
	internal static bool perProcessInitialized;

	/// <summary>The number of domains that have initialized the module.</summary>
	[FixedAddressValueType]
	internal static int domainCount;

	/// <summary>This domain ran the native initialization.</summary>
	[FixedAddressValueType]
	internal static bool nativeInitializedHere;

	[FixedAddressValueType]
	internal static uint __exit_list_size;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_m;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_m;

	[FixedAddressValueType]
	internal static __enative_startup_state __native_startup_state;

	[FixedAddressValueType]
	internal static uint __native_dllmain_reason = uint.MaxValue;

	[FixedAddressValueType]
	internal static uint __native_vcclrit_reason = uint.MaxValue;

	/// <summary>Registers func on the process exit list.</summary>
	internal unsafe static int _atexit_m(delegate*<void> func)
	{
		fixed (uint* size = &__exit_list_size)
		fixed (delegate*<void>** end = &__onexitend_m)
		fixed (delegate*<void>** begin = &__onexitbegin_m)
		{
			return _atexit_helper(func, size, end, begin);
		}
	}

	internal unsafe static void _exit_callback()
	{
		RunExitList(ref __onexitbegin_m, ref __onexitend_m);
	}

	internal unsafe static void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
	}

	/// <summary>Calls the entries of an encoded exit list newest first, then frees it.</summary>
	private unsafe static void RunExitList(ref delegate*<void>* encodedBegin, ref delegate*<void>* encodedEnd)
	{
		if (encodedBegin == null)
		{
			return;
		}
		delegate*<void>* begin = (delegate*<void>*)DecodePointer(encodedBegin);
		delegate*<void>* end = (delegate*<void>*)DecodePointer(encodedEnd);
		encodedBegin = null;
		encodedEnd = null;
		while (end > begin)
		{
			end--;
			(*end)();
		}
		Marshal.FreeHGlobal((IntPtr)begin);
	}

	internal unsafe static void SetLockObject(object lockObject)
	{
		lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(lockObject)).ToPointer();
	}

	internal static object GetLockObject()
	{
		ValueType handle = GetLockHandle();
		return handle == null ? null : ((GCHandle)handle).Target;
	}

	internal unsafe static void FreeLockObject()
	{
		if (lockHandle != null)
		{
			GCHandle.FromIntPtr((IntPtr)lockHandle).Free();
			lockHandle = null;
		}
	}

	internal unsafe static bool HasPerAppDomainInitializers()
	{
		return perDomainInitializers.Length != 0;
	}

	internal unsafe static bool HasPerProcessInitializers()
	{
		return perProcessInitializers.Length != 0;
	}

	internal unsafe static void RunDefaultDomainInitializers()
	{
		_initterm_m(defaultDomainInitializers);
	}

	internal unsafe static void UninitializeDefaultDomain()
	{
		UninitializeNative(null);
	}

	private unsafe static void _initterm_m(delegate*<void>[] initializers)
	{
		for (int i = 0; i < initializers.Length; i++)
		{
			initializers[i]();
		}
	}

	/// <summary>
	/// Runs the load stages in order. Each stage first stores the text that a failed load reports.
	/// </summary>
	internal unsafe static void RunLoadStages(LanguageSupport* o)
	{
		MessageTextRootSet((MessageTextRoot*)o, "The C++ module failed to load during vtable initialization.\n");
		vtableInitProgress = Progress.State.Started;
		_initterm_m(vtableInitializers);
		vtableInitProgress = Progress.State.Finished;
		if (AppDomain.CurrentDomain.IsDefaultAppDomain())
		{
			InitializeDefaultAppDomain(o);
		}
		MessageTextRootSet((MessageTextRoot*)o, "The C++ module failed to load during native initialization.\n");
		nativeInitProgress = Progress.State.Started;
		if (__native_startup_state == __enative_startup_state.__uninitialized)
		{
			__native_startup_state = __enative_startup_state.__initializing;
			_initterm_m(nativeInitializers);
			__native_startup_state = __enative_startup_state.__initialized;
			nativeInitializedHere = true;
		}
		nativeInitProgress = Progress.State.Finished;
		MessageTextRootSet((MessageTextRoot*)o, "The C++ module failed to load during process initialization.\n");
		perProcessInitProgress = Progress.State.Started;
		_initatexit_m();
		_initterm_m(perProcessInitializers);
		perProcessInitialized = true;
		perProcessInitProgress = Progress.State.Finished;
		MessageTextRootSet((MessageTextRoot*)o, "The C++ module failed to load during appdomain initialization.\n");
		perAppDomainInitProgress = Progress.State.Started;
		_initatexit_app_domain();
		_initterm_m(perDomainInitializers);
		perAppDomainInitialized = true;
		perAppDomainInitProgress = Progress.State.Finished;
		RegisterUnloadEvents(o);
		unloadRegistered = 1;
		isInitialized = true;
	}
}
