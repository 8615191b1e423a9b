/*
 * Drives the module's exported entry points with navigator items and checks what the shared
 * adapter controller, the message handler and WinForms report back. Each test writes an element
 * through Elements, whose arguments after the type follow an element file's lines, and passes its
 * pointer as the item. The run-state tests step one generator through start, pause, continue and
 * stop, while the RTT tests vary the platform and online lines.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using dSPACE.Common.MessageHandler.DotNetAdapter;
using dSPACE.SignalEditor.ControlDeskAdapter;
using dSPACE.SignalEditor.ViewLibrary;
using Xunit;

public unsafe class ConnectionTests
{
	private static AdapterController Controller => AdapterController.Instance;

	[Fact]
	public void RunControlStepsTheGenerator()
	{
		// Type 39 is a signal generator, and the platform=RIG line is what makes the element read
		// back as a generator.
		Item generator = Elements.Write(39, "Run", "sine", "platform=RIG");
		Module1.StartItem(null, Elements.Pointer(generator));
		Assert.Equal(RunState.Running, Controller.GetRunState(generator));
		Module1.PauseItem(null, Elements.Pointer(generator));
		Assert.Equal(RunState.Paused, Controller.GetRunState(generator));
		Module1.ContinueItem(null, Elements.Pointer(generator));
		Assert.Equal(RunState.Running, Controller.GetRunState(generator));
		Module1.StopItem(null, Elements.Pointer(generator));
		Assert.Equal(RunState.Stopped, Controller.GetRunState(generator));
	}

	[Fact]
	public void PauseOnlyFromRunningAndContinueOnlyFromPaused()
	{
		Item generator = Elements.Write(39, "Idle", "sine", "platform=RIG");
		Module1.PauseItem(null, Elements.Pointer(generator));
		// Pausing a generator that is stopped leaves it Stopped. Likewise, continuing a generator
		// that is already running keeps it Running.
		Assert.Equal(RunState.Stopped, Controller.GetRunState(generator));
		Module1.StartItem(null, Elements.Pointer(generator));
		Module1.ContinueItem(null, Elements.Pointer(generator));
		Assert.Equal(RunState.Running, Controller.GetRunState(generator));
	}

	[Fact]
	public void GeneratorNamingAPlatformIsConfiguredForRtt()
	{
		Item generator = Elements.Write(39, "Rtt", "sine", "platform=RIG", "online=true");
		Assert.Equal(1, Module1.IsSignalGeneratorConfiguredForRtt(null, Elements.Pointer(generator), 1));
	}

	[Fact]
	public void RttNeedsAPlatformAndOnlineOnlyWhenRequired()
	{
		Item offline = Elements.Write(39, "Offline", "sine", "platform=RIG");
		Assert.Equal(1, Module1.IsSignalGeneratorConfiguredForRtt(null, Elements.Pointer(offline), 0));
		// The offline file has no online=true line, so it passes with 0 but fails with 2.
		Assert.Equal(0, Module1.IsSignalGeneratorConfiguredForRtt(null, Elements.Pointer(offline), 2));
		// A bare "platform=" reads back as an empty platform. The element still counts as a
		// generator but is rejected, and the type 38 set in the next check has no platform at all.
		Assert.Equal(0, Module1.IsSignalGeneratorConfiguredForRtt(null, Elements.Pointer(Elements.Write(39, "NoPlatform", "sine", "platform=")), 0));
		Assert.Equal(0, Module1.IsSignalGeneratorConfiguredForRtt(null, Elements.Pointer(Elements.Write(38, "Set", "sine")), 0));
	}

	[Fact]
	public void CleanUpStopsGeneratorsAndForgetsOpenedElements()
	{
		Item generator = Elements.Write(39, "Clean", "sine", "platform=RIG");
		Module1.StartItem(null, Elements.Pointer(generator));
		Assert.Equal(0, Module1.OpenElement(null, Elements.Pointer(generator)));
		Module1.CleanUpConnections(null);
		Assert.Equal(RunState.Stopped, Controller.GetRunState(generator));
		Assert.Empty(Controller.OpenItems);
	}

	[Fact]
	public void CreatedControlsAreLiveWindows()
	{
		// Control.FromHandle finds only the handles of created WinForms controls, so a non-null
		// result of the right type shows the window is live.
		Assert.IsType<SegmentSelector>(Control.FromHandle((IntPtr)Module1.CreateSegmentSelector(null)));
		SignalConfigurationControl configuration = (SignalConfigurationControl)Control.FromHandle((IntPtr)Module1.CreateSignalConfigurationControl(null));
		Assert.True(configuration.Initialized);
	}

	[Fact]
	public void MessagesReachTheHandlerShownOrLogged()
	{
		Module1.ShowMessage(null, 7, true);
		fixed (char* code = "C1")
		fixed (char* text = "shown text")
		{
			Module1.ShowCodedMessage(null, code, text);
			Module1.LogCodedMessage(null, code, text);
		}
		MessageHandlerBase handler = Module1.HandlerRootGet((HandlerRoot*)Module1.GetMessageAdapter(Module1.GetSignalEditorHelper()));
		Assert.Equal(69, handler.ApplicationId);
		// Message 7 with isError true and no text gives "SignalEditor: shown error 7 " with a
		// trailing space. Only the last three lines are compared, because Lines keeps every
		// earlier message.
		Assert.Equal(new[] { "SignalEditor: shown error 7 ", "SignalEditor: shown info C1 shown text", "SignalEditor: logged info C1 shown text" }, handler.Lines.Skip(handler.Lines.Count - 3));
	}
}
