/*
 * Tests raise each AdapterController notification for an open item and check Module1's document
 * state: the modified flag, the title, the path and the recent file list. Open writes a one-signal
 * element and opens it, and Document returns the editor's document pointer that the state tables
 * are keyed by. Unusable arguments, and items that have no editor, must leave everything
 * unchanged.
 */
using System;
using System.IO;
using dSPACE.SignalEditor.ControlDeskAdapter;
using Xunit;

public unsafe class NotificationTests
{
	private static AdapterController Controller => AdapterController.Instance;

	private static Item Open(string name)
	{
		Item item = Elements.Write(38, name, "speed");
		Assert.Equal(0, Module1.OpenElement(null, Elements.Pointer(item)));
		return item;
	}

	private static IntPtr Document(Item item)
	{
		return Module1.editors[item].document;
	}

	[Fact]
	public void ModifiedAndSaveStateSetTheDocumentFlag()
	{
		Item item = Open("Modified");
		Controller.RaiseModifiedChanged(item, true);
		// ModifiedChanged true sets the flag to 1; SaveStateChanged false clears it to 0.
		Assert.Equal(1, Module1.DocumentIsModified((CDocument*)Document(item)));
		Controller.RaiseSaveStateChanged(item, false);
		Assert.Equal(0, Module1.DocumentIsModified((CDocument*)Document(item)));
	}

	[Fact]
	public void CloseSavesWhenAskedClosesTheViewAndFreesTheEditor()
	{
		Item item = Open("Close");
		Controller.RaiseModifiedChanged(item, true);
		File.WriteAllText(item.FilePath, "changed on disk");
		// Passing true asks for a save before closing, so the editor's content replaces the
		// overwritten file.
		Controller.RaiseCloseRequested(item, true);
		Assert.Equal(new[] { "Close", "speed" }, File.ReadAllLines(item.FilePath));
		Assert.False(Module1.editors.ContainsKey(item));
		Assert.DoesNotContain(item, Controller.OpenItems);
		Assert.Null(Controller.ActiveView);
		// After closing, the item can be opened again and gets a new editor entry.
		Assert.Equal(0, Module1.OpenElement(null, Elements.Pointer(item)));
		Assert.True(Module1.editors.ContainsKey(item));
	}

	[Fact]
	public void OpenRequestOpensTheEditor()
	{
		Item item = Elements.Write(39, "Requested", "speed", "platform=RIG");
		// An open request alone must open the editor and make its control the active view.
		Controller.RaiseOpenRequested(item, false);
		Assert.Contains(item, Controller.OpenItems);
		Assert.Same(ElementTests.ControlOf(item), Controller.ActiveView);
	}

	[Fact]
	public void NameChangeRetitlesTheDocumentAndOtherPropertiesDoNot()
	{
		Item item = Open("Property");
		// The arguments are the property name, old value and new value; only "Name" retitles, so
		// "Comment" leaves "Renamed" in place.
		Controller.RaisePropertyChanged(item, new object[] { "Name", "Property", "Renamed" });
		Assert.Equal("Renamed", Module1.documentTitles[Document(item)]);
		Controller.RaisePropertyChanged(item, new object[] { "Comment", "Renamed", "Other" });
		Assert.Equal("Renamed", Module1.documentTitles[Document(item)]);
	}

	[Fact]
	public void RenameRetitlesTheDocument()
	{
		Item item = Open("Rename");
		Controller.RaiseItemRenamed(item, new object[] { "New name" });
		Assert.Equal("New name", Module1.documentTitles[Document(item)]);
	}

	[Fact]
	public void RelocationSetsTheDocumentPathWithoutARecentFileEntry()
	{
		Item item = Open("Relocate");
		string path = Path.Combine(Elements.Folder(), "Moved.stz");
		Controller.RaiseItemRelocated(item, new object[] { path });
		Assert.Equal(path, Module1.documentPaths[Document(item)]);
		// The new path goes into documentPaths but must not be added to recentFiles.
		Assert.DoesNotContain(path, Module1.recentFiles);
	}

	[Fact]
	public void EmptyOrMissingArgumentsAndItemsWithoutEditorChangeNothing()
	{
		Item item = Open("Ignored");
		Controller.RaiseItemRenamed(item, null);
		Controller.RaiseItemRenamed(item, new object[] { "" });
		Controller.RaiseItemRelocated(item, null);
		Controller.RaiseItemRelocated(item, new object[] { "" });
		Assert.Equal("Ignored", Module1.documentTitles[Document(item)]);
		Assert.Equal(item.FilePath, Module1.documentPaths[Document(item)]);
		// This item is never opened, so no notification may create an editor for it.
		Item closed = Elements.Write(38, "NoEditor", "speed");
		Controller.RaiseModifiedChanged(closed, true);
		Controller.RaiseCloseRequested(closed, true);
		Controller.RaiseItemRenamed(closed, new object[] { "Other" });
		Controller.RaiseItemRelocated(closed, new object[] { "Other.stz" });
		Controller.RaisePropertyChanged(closed, new object[] { "Name", "NoEditor", "Other" });
		Assert.False(Module1.editors.ContainsKey(closed));
	}
}
