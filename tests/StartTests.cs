/*
 * Tests check the plug-in's loading and unloading on Module1. They cover the flags and progress
 * state after loading, the ordering of atexit callbacks, the error raised when a load stage fails,
 * and a real host process that shows the unload order. The static constructor forces the module
 * constructor to run before any test reads that state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using dSPACE.SignalEditor.ControlDeskAdapter;
using Xunit;

public unsafe class StartTests
{
	private static readonly List<string> calls = new List<string>();

	static StartTests()
	{
		RuntimeHelpers.RunModuleConstructor(typeof(Module1).Module.ModuleHandle);
	}

	[Fact]
	public void LoadRunsEveryStageAttachesMfcAndStartsTheWrapper()
	{
		Assert.True(Module1.isInitialized);
		Assert.True(Module1.perProcessInitialized);
		Assert.True(Module1.perAppDomainInitialized);
		Assert.Equal(1, Module1.unloadRegistered);
		Assert.Equal(Progress.State.Finished, Module1.perAppDomainInitProgress);
		Assert.Contains("RawDllMain 1", Module1.dllMainCalls);
		Assert.Contains("InternalDllMain 1", Module1.dllMainCalls);
		Assert.True(Module1.adapterWrapper != null);
		foreach (string notification in new[] { "ModifiedChanged", "SaveStateChanged", "CloseRequested", "OpenRequested", "PropertyChanged", "ItemRelocated", "ItemRenamed" })
		{
			// Reflection reads the controller's non-public instance field named after each
			// notification, and the test expects every one of them to be set once loading is done.
			Assert.NotNull(typeof(AdapterController).GetField(notification, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AdapterController.Instance));
		}
	}

	[Fact]
	public void UnloadAtExitFreesTheWrapperAndHelperThenDetachesMfcNewestFirst()
	{
		DirectoryInfo output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
		// The host executable is found relative to the test output folder, using the name of that
		// folder's parent directory.
		string host = Path.Combine(output.FullName, "../../../../example/Host/bin", output.Parent.Name, "net48/Host.exe");
		ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + host + "\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process process = Process.Start(start))
		{
			process.StandardInput.WriteLine("message 1 info");
			// Closing stdin after one command lets the host reach end of input and exit, and
			// reading all output before WaitForExit avoids stalling on a full pipe.
			process.StandardInput.Close();
			string lines = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			Assert.Contains("SignalEditor: shown info 1 ", lines);
			// The unload line shows InternalDllMain detaching before RawDllMain, and then both the
			// helper and the wrapper being freed.
			Assert.Contains("unload: InternalDllMain 0, RawDllMain 0; helper freed, wrapper freed", lines);
		}
	}

	private static void First()
	{
		calls.Add("first");
	}

	private static void Second()
	{
		calls.Add("second");
	}

	private static void Fail()
	{
		throw new InvalidOperationException("vtable");
	}

	[Fact]
	public void ExitListRunsEveryRegistrationNewestFirstPastItsFirstBlock()
	{
		calls.Clear();
		Module1._initatexit_app_domain();
		fixed (uint* size = &Module1.__exit_list_size_app_domain)
		fixed (IntPtr** end = &Module1.__onexitend_app_domain)
		fixed (IntPtr** begin = &Module1.__onexitbegin_app_domain)
		{
			for (int i = 0; i < 40; i++)
			{
				// Forty registrations alternate First and Second, with even i registering First,
				// and each call must return 0.
				Assert.Equal(0, Module1._atexit_helper(i % 2 == 0 ? &First : &Second, size, end, begin));
			}
		}
		Module1._app_exit_callback();
		Assert.Equal(40, calls.Count);
		for (int i = 0; i < 40; i++)
		{
			// Callbacks run newest first, so i = 39, which registered Second, runs first and
			// calls[0] is "second"; the pattern then alternates down to First at index 39.
			Assert.Equal(i % 2 == 0 ? "second" : "first", calls[i]);
		}
	}

	[Fact]
	public void FailingStageGivesModuleLoadExceptionWithItsText()
	{
		IntPtr[] vtableInitializers = Module1.vtableInitializers;
		// The real initializer list is swapped for a single one that throws, and the finally block
		// restores it for the other tests.
		Module1.vtableInitializers = new[] { (IntPtr)(delegate*<void>)&Fail };
		LanguageSupport* languageSupport = stackalloc LanguageSupport[1];
		Module1.LanguageSupportConstruct(languageSupport);
		try
		{
			ModuleLoadException e = Assert.Throws<ModuleLoadException>(() => Module1.Initialize(languageSupport));
			Assert.Equal("The C++ module failed to load during vtable initialization.\n", e.Message);
			// The message names the failing stage, and the original exception is kept as
			// InnerException.
			Assert.Equal("vtable", e.InnerException.Message);
		}
		finally
		{
			Module1.vtableInitializers = vtableInitializers;
			Module1.LanguageSupportDestruct(languageSupport);
		}
	}

	[Fact]
	public void LicenceIsRefused()
	{
		// The licence check returns 1, meaning refused, and the read-only feature check below
		// returns 0.
		Assert.Equal(1, Module1.CheckSignalEditorLicense(null));
	}

	[Fact]
	public void ReadOnlyHandlingIsOn()
	{
		Assert.Equal(0, Module1.CheckFeatureReadOnlyHandling(null));
	}
}
