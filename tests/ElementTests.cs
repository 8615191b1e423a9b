/*
 * Tests drive the plug-in's element entry points on Module1 (open, new, save, import, resize,
 * command checks and commands) with items from Elements. They check the results through the
 * editors table, the AdapterController singleton and the view's control. Opening an element
 * registers an editor whose view pointer these helpers follow to reach the displayed control.
 * Import shows a modal file dialog, so the Import helper answers it from a timer instead of a
 * person.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dSPACE.SignalEditor.ControlDeskAdapter;
using dSPACE.SignalEditor.ViewLibrary;
using Xunit;

public unsafe class ElementTests
{
	private static AdapterController Controller => AdapterController.Instance;

	/// <summary>
	/// Reads a ControlRoot 128 bytes past the editor's view pointer and asks Module1 for its
	/// control, so the item must already have an editor or the dictionary lookup throws.
	/// </summary>
	internal static SignalDescriptionSetControl ControlOf(Item item)
	{
		return Module1.ControlRootGet((ControlRoot*)(Module1.editors[item].view + 128));
	}

	/// <summary>Runs the import while a timer fills in the dialog's file name and presses a button.</summary>
	private static int Import(Item folder, string fileNames, string button)
	{
		// A Forms timer ticks on the calling thread, so it can only fire while ImportElements
		// keeps pumping messages for its dialog; every 200 ms it looks for a window titled "Open".
		using (Timer timer = new Timer { Interval = 200 })
		{
			timer.Tick += (sender, e) =>
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == "Open");
				if (dialog != null)
				{
					// Stopping first keeps later ticks from filling in and clicking a dialog that
					// is already closing.
					timer.Stop();
					// The file names go into the second combo box on the dialog, as one string
					// with each path quoted.
					dialog.Controls.OfType<ComboBox>().ElementAt(1).Text = fileNames;
					dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
				}
			};
			timer.Start();
			return Module1.ImportElements(null, Elements.Pointer(folder));
		}
	}

	[Fact]
	public void OpenShowsTheSetAndTheGeneratorInTheirViews()
	{
		// Each item's file holds its name followed by signal names; the type 39 item carries an
		// extra "platform=RIG" line.
		foreach (Item item in new[] { Elements.Write(38, "OpenSet", "speed", "torque"), Elements.Write(39, "OpenGenerator", "speed", "torque", "platform=RIG") })
		{
			Assert.Equal(0, Module1.OpenElement(null, Elements.Pointer(item)));
			Assert.Contains(item, Controller.OpenItems);
			Assert.Same(ControlOf(item), Controller.ActiveView);
			// The control lists the element name and then each signal indented by two spaces:
			// "OpenSet", "  speed", "  torque".
			Assert.Equal(new object[] { item.Name, "  speed", "  torque" }, ControlOf(item).Items.Cast<object>());
		}
	}

	[Fact]
	public void OpenRefusesOtherTypesMissingFilesAndTheOtherKindOfFile()
	{
		Item folder = new Item(1, "Folder", Elements.Folder());
		Item missing = new Item(38, "Missing", Path.Combine(folder.FilePath, "Missing.stz"));
		Item generatorFile = Elements.Write(38, "GeneratorFile", "speed", "platform=RIG");
		// Each of these must fail with 1 and leave no editor and no open item behind.
		foreach (Item item in new[] { folder, missing, generatorFile })
		{
			Assert.Equal(1, Module1.OpenElement(null, Elements.Pointer(item)));
			Assert.DoesNotContain(item, Controller.OpenItems);
			Assert.False(Module1.editors.ContainsKey(item));
		}
	}

	[Fact]
	public void ReopeningReusesTheView()
	{
		Item item = Elements.Write(38, "Reopen", "speed");
		Module1.OpenElement(null, Elements.Pointer(item));
		IntPtr view = Module1.editors[item].view;
		Assert.Equal(0, Module1.OpenElement(null, Elements.Pointer(item)));
		// A second open returns 0 and keeps the same view pointer instead of creating a new
		// editor.
		Assert.Equal(view, Module1.editors[item].view);
	}

	[Fact]
	public void NewElementCreatesAFreelyNamedChildAndOpensIt()
	{
		Item folder = new Item(1, "Folder", Elements.Folder());
		Assert.Equal(0, Module1.NewElement(null, Elements.Pointer(folder)));
		Assert.Equal(0, Module1.NewElement(null, Elements.Pointer(folder)));
		// Two calls must produce two different child paths that both exist on disk, so the
		// generated names do not collide.
		Assert.Equal(2, folder.Children.Select(child => child.FilePath).Distinct().Count(File.Exists));
		Assert.All(folder.Children, child => Assert.Contains(child, Controller.OpenItems));
	}

	[Fact]
	public void SaveWritesTheOpenElement()
	{
		Item item = Elements.Write(38, "Save", "speed");
		Module1.OpenElement(null, Elements.Pointer(item));
		// Overwriting the file proves that saving writes the editor's content, "Save" and "speed",
		// rather than leaving the disk unchanged.
		File.WriteAllText(item.FilePath, "changed on disk");
		Assert.Equal(0, Module1.SaveElement(null, Elements.Pointer(item)));
		Assert.Equal(new[] { "Save", "speed" }, File.ReadAllLines(item.FilePath));
	}

	[Fact]
	public void SaveRefusesAnElementNotOpenOrReadOnly()
	{
		Item item = Elements.Write(38, "ReadOnly", "speed");
		// An element with no editor cannot be saved and gets 1.
		Assert.Equal(1, Module1.SaveElement(null, Elements.Pointer(item)));
		Module1.OpenElement(null, Elements.Pointer(item));
		File.WriteAllText(item.FilePath, "changed on disk");
		// With the file read-only, saving must fail with 1 and the disk text must stay "changed on
		// disk".
		new FileInfo(item.FilePath).IsReadOnly = true;
		Assert.Equal(1, Module1.SaveElement(null, Elements.Pointer(item)));
		Assert.Equal("changed on disk", File.ReadAllText(item.FilePath));
	}

	[Fact]
	public void ImportCopiesBothChosenFilesIntoTheItem()
	{
		Item first = Elements.Write(38, "ImportFirst", "speed");
		Item second = Elements.Write(38, "ImportSecond", "torque");
		Item folder = new Item(1, "Folder", Elements.Folder());
		Assert.Equal(0, Import(folder, "\"" + first.FilePath + "\" \"" + second.FilePath + "\"", "Open"));
		Assert.Equal(new[] { "ImportFirst", "ImportSecond" }, folder.Children.Select(child => child.Name));
		Assert.All(folder.Children, child => Assert.Equal(folder.FilePath, Path.GetDirectoryName(child.FilePath)));
		// The second child copies ImportSecond's lines into the folder, in the order the names
		// were given.
		Assert.Equal(new[] { "ImportSecond", "torque" }, File.ReadAllLines(folder.Children[1].FilePath));
	}

	[Fact]
	public void NewAndImportRefuseAParentThatIsNoFolder()
	{
		Item set = Elements.Write(38, "NotAFolder", "speed");
		Assert.Equal(1, Module1.NewElement(null, Elements.Pointer(set)));
		Item first = Elements.Write(38, "RefusedFirst", "speed");
		Item second = Elements.Write(38, "RefusedSecond", "torque");
		// A parent of type 38 is refused by both entry points; NewElement returns 1, while Import
		// returns the same negative code as a cancelled dialog.
		Assert.Equal(-2147467259, Import(set, "\"" + first.FilePath + "\" \"" + second.FilePath + "\"", "Open"));
		Assert.Empty(set.Children);
		Assert.DoesNotContain(set, Controller.OpenItems);
	}

	[Fact]
	public void CancelledImportFails()
	{
		Item folder = new Item(1, "Folder", Elements.Folder());
		Assert.Equal(-2147467259, Import(folder, "", "Cancel"));
		Assert.Empty(folder.Children);
	}

	[Fact]
	public void ResizedViewResizesItsControl()
	{
		Item item = Elements.Write(38, "Resize", "speed");
		Module1.OpenElement(null, Elements.Pointer(item));
		Module1.ViewOnSize((DSCSignalEditorView*)Module1.editors[item].view, 0, 300, 200);
		Assert.Equal(new System.Drawing.Size(300, 200), ControlOf(item).Size);
	}

	[Fact]
	public void CommandsAreAllowedOnlyWhileAnEditorShowsAnElement()
	{
		Item item = Elements.Write(38, "Allowed", "speed");
		Module1.OpenElement(null, Elements.Pointer(item));
		// With an editor showing an element, ids 1 to 4 are allowed, and 0 and 5 are refused.
		Assert.Equal(new[] { false, true, true, true, true, false }, Enumerable.Range(0, 6).Select(id => Module1.IsCommandAllowed(null, id)));
		Controller.RaiseCloseRequested(item, false);
		// After the close request removes the editor, every id from 0 to 4 is refused.
		Assert.Equal(new[] { false, false, false, false, false }, Enumerable.Range(0, 5).Select(id => Module1.IsCommandAllowed(null, id)));
	}

	[Fact]
	public void CommandIdsMapToSaveAndSaveAs()
	{
		Item item = Elements.Write(38, "Commands", "speed");
		Module1.OpenElement(null, Elements.Pointer(item));
		File.WriteAllText(item.FilePath, "changed on disk");
		// Id 2 saves, restoring the overwritten file; id 0 reaches the control as SaveAs.
		Module1.DoCommand(null, 2);
		Assert.Equal(new[] { "Commands", "speed" }, File.ReadAllLines(item.FilePath));
		Module1.DoCommand(null, 0);
		Assert.Equal(CommandIDs.SaveAs, ControlOf(item).LastCommand);
		// Id 9 must not reach the control, so LastCommand stays SaveAs from the previous call.
		Module1.DoCommand(null, 9);
		Assert.Equal(CommandIDs.SaveAs, ControlOf(item).LastCommand);
	}
}
