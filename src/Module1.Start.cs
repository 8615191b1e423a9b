using System;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
	/// <summary>net48 lacks this attribute; the compiler only needs it declared.</summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

internal partial class Module1
{
	internal static unsafe DSCAdapterWrapper* adapterWrapper;

	internal static unsafe DSCSignalEditorHelper* signalEditorHelper;

	private static unsafe PostDllMain* postDllMain;

	internal static unsafe delegate*<void>[] vtableInitializers = { };

	internal static unsafe delegate*<void>[] defaultDomainInitializers = { };

	internal static unsafe delegate*<void>[] nativeInitializers = { };

	internal static unsafe delegate*<void>[] perProcessInitializers = { &InitializeRawDllMain, &InitializePostDllMain, &RegisterStaticCleanup, &InitializeAdapterWrapper };

	internal static unsafe delegate*<void>[] perDomainInitializers = { };

	/// <summary>
	/// What the C++ module's constructor does when the assembly loads. A failed stage throws a
	/// ModuleLoadException with that stage's text.
	/// </summary>
	[ModuleInitializer]
	internal unsafe static void ModuleLoad()
	{
		LanguageSupport languageSupport;
		LanguageSupportConstruct(&languageSupport);
		try
		{
			Initialize(&languageSupport);
		}
		finally
		{
			LanguageSupportDestruct(&languageSupport);
		}
	}

	/// <summary>Attaches MFC now; the detach is registered to run at module exit.</summary>
	internal unsafe static void InitializePostDllMain()
	{
		PostDllMain* memory = (PostDllMain*)@new(8u);
		postDllMain = PostDllMainConstruct(memory);
		_atexit_m(&UninitializePostDllMain);
	}

	internal unsafe static void UninitializePostDllMain()
	{
		PostDllMainDestruct(postDllMain);
		delete(postDllMain);
		postDllMain = null;
	}

	/// <summary>Subscribes to the controller's notifications from load on.</summary>
	internal unsafe static void InitializeAdapterWrapper()
	{
		GetAdapterWrapper();
	}

	/// <summary>The static cleanup: frees the adapter wrapper, then the helper with its editors.</summary>
	internal unsafe static void StaticCleanup()
	{
		if (adapterWrapper != null)
		{
			ProxyRoot* proxyRoot = (ProxyRoot*)((nint)adapterWrapper + 4);
			ProxyRootGet(proxyRoot).Detach();
			ProxyRootFree(proxyRoot);
			delete(adapterWrapper);
			adapterWrapper = null;
		}
		if (signalEditorHelper != null)
		{
			foreach (dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem item in new System.Collections.Generic.List<dSPACE.ProjectExperimentInternalLib5.IDSNavigatorItem>(editors.Keys))
			{
				FreeEditor(item);
			}
			DSCMessageAdapter* messageAdapter = GetMessageAdapter(signalEditorHelper);
			HandlerRootFree((HandlerRoot*)messageAdapter);
			delete(messageAdapter);
			delete(signalEditorHelper);
			signalEditorHelper = null;
		}
	}
}
